namespace PE.Model_J
{
	/// <summary>
	/// 钢筋所在排，与 clsTagJ.Loc 比较：不分排的标注 Loc 为0(上)，"4/2"式分排标注第一排 Loc 为1(上排)
	/// </summary>
	public static class SpaceKind
	{
		public const int 上 = 0;
		public const int 上排 = 1;
	}
}
