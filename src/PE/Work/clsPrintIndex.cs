/*
 * Plain data holder with defaults: kind "Title", row 0, column 1.
 */
namespace PE.Work {
	public class clsPrintIndex {
		public string M_Kind = "Title";
		public int M_WithRow = 0;
		public int M_Col = 1;
	}
}
