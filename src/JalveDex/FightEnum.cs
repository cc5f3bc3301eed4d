/// <summary>
/// Declares force and target-search enums. The trailing End and ESGS_Max take the implicit values 2
/// and 8, the counts of members before them.
/// </summary>
public enum ForceType
{
	Force0 = 0,
	Force1,
	End
}

namespace JalveDex
{
	// search网格排列顺序
	public enum ESearchGridSort
	{
		ESGS_FrontLeft1_2 = 0,
		ESGS_FrontLeft3_4,
		ESGS_FrontRight1_2,
		ESGS_FrontRight3_4,
		ESGS_BackLeft1_2,
		ESGS_BackLeft3_4,
		ESGS_BackRight1_2,
		ESGS_BackRight3_4,
		ESGS_Max,
	}

	//扇形方向
	public enum ESSpaceDir
	{
		ESD_Front = 0,
		ESD_Left,
		ESD_Right,
		ESD_Back,
	}

	public enum SearchTargetType
	{

		InPointArea,
		ScanFromOBB,

		Scan360RectFilter,
		ScanFromEntityEngineAndFilter,
	}

}
