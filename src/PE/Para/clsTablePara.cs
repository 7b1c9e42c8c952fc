/*
 * Holds the settings of one table column as plain fields with defaults; SpanTable in
 * clsOtherParaTable writes the grid's column widths back into these objects.
 */
namespace PE.Para
{
	/// <summary>
	/// 表格参数（集中标注/原位标注表的一列定义，由构件模板 MainPara/OtherPara 载入）
	/// </summary>
	public class clsTablePara : clsBasePara
	{
		private string m_caption = "";
		private string m_refValue = "";
		/// <summary>
		/// Alignment starts as left; the setter accepts any string and does not check it against
		/// the three listed choices.
		/// </summary>
		private string m_align = "居左";
		private string m_autoFillParaLst = "";
		private string m_skipTo = "";
		/// <summary>
		/// Width and Rate stay 0 until set; Width is later overwritten by SpanTable with the grid
		/// column's current width.
		/// </summary>
		private int m_width = 0;
		private int m_rate = 0;

		public clsTablePara()
		{
		}
		/// <summary>
		/// 显示标题
		/// </summary>
		public string Caption
		{
			set{m_caption = value;}
			get{return m_caption;}
		}
		/// <summary>
		/// 参考值（下拉列表等）
		/// </summary>
		public string RefValue
		{
			set{m_refValue = value;}
			get{return m_refValue;}
		}
		/// <summary>
		/// 对齐方式：居左|居中|居右
		/// </summary>
		public string Align
		{
			set{m_align = value;}
			get{return m_align;}
		}
		/// <summary>
		/// 自动填充的参数列表
		/// </summary>
		public string AutoFillParaLst
		{
			set{m_autoFillParaLst = value;}
			get{return m_autoFillParaLst;}
		}
		/// <summary>
		/// 回车后跳转到的参数
		/// </summary>
		public string SkipTo
		{
			set{m_skipTo = value;}
			get{return m_skipTo;}
		}
		/// <summary>
		/// 列宽
		/// </summary>
		public int Width
		{
			set{m_width = value;}
			get{return m_width;}
		}
		public int Rate
		{
			set{m_rate = value;}
			get{return m_rate;}
		}
	}
}
