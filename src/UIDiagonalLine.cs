/*
 * Places objects along a slanted line drawn from a top point. CalculaTanValue stores the top point
 * and the slope (x change per unit of y) in static fields. The position methods shift x by the
 * slope times the vertical distance below the top point. Those statics are shared, so
 * CalculaTanValue must run before CalculaPos and before the CalculaCurPos overload without topPos.
 */
using System.Collections.Generic;
using UnityEngine;
//斜线。左右对称。 给个定点和到达点。给到左右加减位移量
public class UIDiagonalLine
{   //角度正切
	private static float TanValue;
	private static Vector3 TopPos;
	//计算当前正切角
	public static float CalculaTanValue(Vector3 topPos, Vector3 endPos, LineType lineType)
	{
		Vector3 t = new Vector3();
		t = topPos - endPos;
		TopPos = topPos;
		// Example: top (0,10) and end (5,0) give t=(-5,10) and a tangent of -0.5; LeftDown flips
		// it to 0.5.
		TanValue = t.x / t.y;
		if (lineType == LineType.LeftDown)
			TanValue = -TanValue;
		return TanValue;
	}

	//按比例缩放 （目标定点坐标，终点坐标，偏移大小，正切角）
	public static Vector3 CalculaCurPos(Vector3 PartnerPos, Vector3 topPos, float OffsetX = 0, float OffsetY = 0, float tanValue = 0)
	{
		Vector3 pos;
		pos = new Vector3();
		// Example: top (0,10), partner y 4 and tan 0.5 give w=6 and x=3, so pos is (3+OffsetX,
		// 4+OffsetY).
		float w = topPos.y - PartnerPos.y;
		float x = tanValue * w;
		pos.x = topPos.x + x + OffsetX;
		pos.y = PartnerPos.y + OffsetY;
		pos.z = PartnerPos.z;
		return pos;
	}
	// 依赖CalculaTanValue，调用完之后可以后续调用
	public static Vector3 CalculaCurPos(Vector3 PartnerPos, float OffsetX = 0, float OffsetY = 0, float tanValue = 0)
	{
		return CalculaCurPos(PartnerPos, TopPos, OffsetX, OffsetY, tanValue);
	}

	public static void CalculaPos(List<GameObject> changList, float OffsetX = 0, float OffsetY = 0, float tanValue = 0, bool isChildGo = true)
	{
		foreach (GameObject item in changList)
		{
			Vector3 pos = Vector3.zero;
			if (item == null)
			{
				continue;
			}
			if (isChildGo)
			{
				if (item.transform.parent != null)
					pos = CalculaCurPos(item.transform.parent.transform.position, TopPos, OffsetX, OffsetY, tanValue);
			}
			else
			{
				pos = CalculaCurPos(item.transform.position, TopPos, OffsetX, OffsetY, tanValue);
			}
			// Only the computed x is kept; y becomes OffsetY and z becomes 0. A child with no
			// parent keeps pos zero, so it lands at (0, OffsetY, 0).
			item.transform.localPosition = new Vector3(pos.x, OffsetY, 0);
		}
	}
}
