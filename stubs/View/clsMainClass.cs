// Stands in for View.clsMainClass, the quota (定额) lookup of the pricing program that PE.DE.clsDEInfo and
// clsPrintTable call. The quota library of the pricing program (under PublicPath, chosen by DEKey) is not
// installed with this program, so a lookup finds no quota and answers "".
namespace View
{
	public class clsMainClass
	{
		/// <summary>The key of the quota library to look in.</summary>
		public string DEKey { get; set; }
		/// <summary>The pricing program's folder that holds the quota libraries.</summary>
		public string PublicPath { get; set; }

		/// <summary>The quota's "name unit" for p_code, or "" when the code is not found.</summary>
		public string GetDEInfo(string p_code)
		{
			return "";
		}
	}
}
