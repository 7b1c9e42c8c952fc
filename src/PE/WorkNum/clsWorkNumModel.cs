/*
 * Holds Acreage, Volume, FaceAcreage and Weight as plain strings with no parsing or checks; each
 * reads as null until it is assigned.
 */
namespace PE.WorkNum
{
	/// <summary>
	/// Summary description for clsWorkNumModel.
	/// </summary>
	public class clsWorkNumModel
	{
		private string m_Acreage;
		private string m_Volume;
		private string m_FaceAcreage;
		private string m_Weight;

		public clsWorkNumModel()
		{
		}
		public string Acreage
		{
			set{m_Acreage=value;}
			get{return m_Acreage;}
		}
		public string Volume
		{
			set{m_Volume=value;}
			get{return m_Volume;}
		}
		public string FaceAcreage
		{
			set{m_FaceAcreage=value;}
			get{return m_FaceAcreage;}
		}
		public string Weight
		{
			set{m_Weight=value;}
			get{return m_Weight;}
		}

	}
}
