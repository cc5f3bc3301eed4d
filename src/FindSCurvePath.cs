/*
 * On each Space key press, samples a curve through the begin, control and end transforms' current
 * positions into points via PathFinder.GetBeizerPosList, with _cnt as the count.
 */
using UnityEngine;

public class FindSCurvePath : MonoBehaviour
{
    [SerializeField]
    private Transform _beginTrans;
    [SerializeField]
    private Transform _endTrans;
    [SerializeField]
    private Transform _ctrlTrans;
    [SerializeField]
    private int _cnt = 10;

    private Vector3[] points;

    private Vector3 BeginPos
    {
        get
        {
            return _beginTrans.position;
        }
    }
    private Vector3 EndPos
    {
        get
        {
            return _endTrans.position;
        }
    }
    private Vector3 CtrlPos
    {
        get
        {
            return _ctrlTrans.position;
        }
    }

    void Update()
    {
        MyUpdate();
    }

    void MyUpdate()
    {
        //按空格重新计算曲线路径点
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Positions are read only at key-press time, so moving the transforms later leaves
            // points unchanged until Space is pressed again.
            points = PathFinder.GetBeizerPosList(BeginPos, CtrlPos, EndPos, _cnt);
        }
    }
}
