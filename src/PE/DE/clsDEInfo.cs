/*
 * Looks up a description for a code and key through clsMainClass.GetDEInfo, then splits that
 * description at its last space into a name and a unit. Both stay empty when nothing is found.
 */
namespace PE.DE
{
	/// <summary>
	/// clsDEInfo 的摘要说明。
	/// </summary>
	public class clsDEInfo
	{
		private string m_DEName = "";
		public string DEName
		{
			get
			{
				return m_DEName;
			}
			set
			{
				m_DEName = value;
			}
		}
		private string m_DEUnit = "";
		public string DEUnit
		{
			get
			{
				return m_DEUnit;
			}
			set
			{
				m_DEUnit = value;
			}
		}

		public clsDEInfo()
		{}

		/// <summary>
		/// 构造函数
		/// </summary>
		public clsDEInfo( string p_DECode , string p_DEKey )
		{
			View.clsMainClass cls = new View.clsMainClass();
			cls.DEKey = p_DEKey;
			cls.PublicPath = Project.clsPub.WithDEPath;
			string s = p_DECode;

			// For keys AD and AB, a leading digit 1 to 8 is turned into a Roman numeral, so "2101"
			// is looked up as "Ⅱ101"; any other first character is kept as it is.
			if( ( p_DEKey == "AD" || p_DEKey == "AB" ) && s.Length > 1 )
			{
				string levelName = p_DECode.Substring( 0 , 1 );
				if( levelName == "1" )
					levelName = "Ⅰ";
				else if( levelName == "2" )
					levelName = "Ⅱ";
				else if( levelName == "3" )
					levelName = "Ⅲ";
				else if( levelName == "4" )
					levelName = "Ⅳ";
				else if( levelName == "5" )
					levelName = "Ⅴ";
				else if( levelName == "6" )
					levelName = "Ⅵ";
				else if( levelName == "7" )
					levelName = "Ⅶ";
				else if( levelName == "8" )
					levelName = "Ⅷ";
				s = levelName + p_DECode.Substring( 1 );
			}
			string des = cls.GetDEInfo( s );
			if( des != "" )
			{
				// Scans from the end, so the last space divides the text: "Wall 10 m3" gives name
				// "Wall 10" and unit "m3". A space at index 0 is never used, and with no space
				// both fields stay empty.
				for( int i = des.Length - 1 ; i > 0 ; i-- )
				{
					if( des.Substring( i , 1 ) == " " )
					{
						m_DEName = des.Substring( 0 , i );
						m_DEUnit = des.Substring( i + 1 );
						break;
					}
				}
			}
		}
	}
}
