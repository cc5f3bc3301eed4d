namespace JalveDex
{
	public enum SearchListType // 搜索之前取得物体列表的方式
	{
		None = -1,
		EntityEngineTrafficManager,	// 通过EntityEngine和TrafficManager的Scan得到物体列表，搜索物体为Monster和Player
		GobalList,	// 从Gobal里得到列表（GobalMonsterList和GobalPartnerList）
		AIManager,	// 调用AIManager 的 GetEnemyLifes
		StaticList, // 调用LifeMgr的静态列表
		RuntimeList, // 调用LifeMgr的动态列表
		Length,
	}

	//////////////////////////////////////////////////////////////////////////

	public enum SearchEnemytype	// 索敌方式：找自己的③找目标的①找N范围内的敌对物体
	{
		/// <summary>
		/// Negative values are modes; FromType3 and FromType4 are the ways really used to search.
		/// </summary>
		None = -2,
		FromSelf = -1,  // 从 自己①
		FromEnumer = 0, // 从 枚举②
		FromTarget = 1, //  从 目标①（找目标的武器的发射口找周围）
		ToAi = 2, // 当有枚举索敌成功时，自身AI将其列入敌对列表。（为自己增加仇恨）

		FromType3 = 3, // 真正寻找的方式：从自己找
		FromType4 = 4, // 真正寻找的方式：从目标找
		Length,
	}

	public enum SearchRangeType // 索敌范围类型：圆的cos小角度表示法、起点为前方N米处
	{
		None = -1,
		CirleDegPostive,    // 形状：圆、表示方式：向上打Cos值（小角度表示法）
		CirleDegNegative,   // 形状：圆、表示方式：向下打Cos值（小角度表示法）
		Square,   // 形状：正方形、表示方式：起点增加向前偏移的 N 米
		Rectangle, // 形状：长方形
		CirleDegPostive4,    // 形状：圆、表示方式：向上下左右打Cos值（小角度表示法）
		CirleDegPostive5,    // 形状：扇形、表示方式：扇形区域内缩,但只向前打Cos值（小角度表示法）
		Sector,     // 形状：前后左右扇形范围扫描  球状范围扫描

		CONE,				// 椭圆
		CIRCLE_TOP,			// 圆弧

		Polygon,			//多边形范围

		ReverseCIRCLE,      //倒置圆筒

		SphereRing,         // 环形 有最小范围

		Length,
	}

	public enum SearchPosType // 索敌参考点：自己的中心、自己的н点+本体的高
	{
		Self = 1,   //(包括高度) 
		SelfBodyCenter, 
		SelfHead, 
		SelfGun, 
		Target, //(包括高度)
		TargetBody, 
		TargetHead,
		TargetGun, 
	}

	public enum ObbSearchType // 索敌补充做检测的方式：碰撞盒、距离判定、通过射线检测探测障碍物防穿射线
	{
		ReachPosFromSelfObb = 1,	// 判定：A.碰撞盒.中心—>B.碰撞盒
		ReachPosFromSelfTarget = 2,	// 判定：A._Target()—>B.碰撞盒
		CheckDis = 3,	// 碰撞盒范围求降维距离之有效+距离判定
        ObbandDis = 4,
	}
    //////////////////////////////////////////////////////////////////

    //////////////////////////////////////////////////////////////////

    #region Agressive
    /// <summary>
    /// 搜索阵营判断方式
    /// </summary>
    public enum SearchCampType
    {
        /// <summary>
        /// Members have no explicit values, so their order sets the number.
        /// </summary>
        ForceType,      // ForceType
        IDLIST,         // Enemy List
        NONE        // 不检查
    }
    #endregion

}
