/*
 * Defines named string parameters. clsBasePara holds a name, a value, a kind, a class and an SM
 * string; kind and class default to the names of Project.ParaKind.字符串 and
 * Project.enumParaClass.抽筋类. clsL_Base builds one of these to supply d when it evaluates hook
 * formulas. clsPara adds layout data for an owning clsIco: position, alignment, tooltip, tab
 * order, border and fixed width.
 */
namespace PE.Para
{
	/// <summary>
	/// clsPara 的摘要说明。
	/// </summary>
	public class clsBasePara
	{
		private string m_name;
		private string m_value;
        /// <summary>
        /// ToString on an enum member stores the member's name as the text.
        /// </summary>
        private string m_paraKind = Project.ParaKind.字符串.ToString();
        private string m_paraClass = Project.enumParaClass.抽筋类.ToString();
        private string m_SM = "";
		public clsBasePara()
		{}
		public clsBasePara(string p_name)
		{
			m_name = p_name;
		}
		public string Name
		{
			set{m_name = value;}
			get{return m_name;}
		}
		public string Value
		{
			set{m_value = value;}
			get{return m_value;}
		}
		public string ParaKind
		{
			set {m_paraKind = value;}
			get{return m_paraKind;}
		}

        public string ParaClass
		{
			set {m_paraClass = value;}
			get{return m_paraClass;}
		}
		
        public string SM
		{
			set {m_SM = value;}
			get{return m_SM;}
		}

	}

	public class clsPara : clsBasePara
	{
		private PE.Ico.clsIco m_parentIco;
		private string m_var = "";
		private int m_locationX = 10;
		private int m_locationY = 10;
		private string m_align = "居左";
		private string m_toolTip = "";
		private int m_tabIndex = 0;
		private int m_showBorder = 1;
		private int m_fixWidth = 0;
		/// <summary>
		/// Var starts as a copy of Name but is stored separately, so later changes to Name do not
		/// reach it.
		/// </summary>
		public clsPara(string Name, string Value, PE.Ico.clsIco parentIco)
		{
			this.Name = Name;
			this.Value = Value;
			m_var = Name;
			m_parentIco = parentIco;
		}
		public string Var
		{
			set{m_var = value;}
			get{return m_var;}
		}
		public int LocationX
		{
			set{m_locationX = value;}
			get{return m_locationX;}
		}
		public int LocationY
		{
			set{m_locationY = value;}
			get{return m_locationY;}
		}
		public string Align
		{
			set{m_align = value;}
			get{return m_align;}
		}
		public string ToolTip
		{
			set{m_toolTip = value;}
			get{return m_toolTip;}
		}
		public int TabIndex
		{
			set{m_tabIndex = value;}
			get{return m_tabIndex;}
		}
		public int ShowBorder
		{
			set{m_showBorder = value;}
			get{return m_showBorder;}
		}
		public int FixWidth
		{
			set{m_fixWidth = value;}
			get{return m_fixWidth;}
		}
		public PE.Ico.clsIco ParentIco
		{
			set{m_parentIco = value;}
			get{return m_parentIco;}
		}
	}
}
