namespace PE.Form
{
	/// <summary>
	/// Picks the slab model of a part's 板集 icon among the children of 板模型图元 in
	/// System\IcoDir.xml and fills in its parameters. ToString gives the picked icon with its
	/// values ("name|p1=v1,...").
	/// </summary>
	public class frmSelectB : frmSelectIcoByName
	{
		public override string ToString()
		{
			return IcoString;
		}

		public frmSelectB() : base(Project.clsPub.GetBModelString(),"")
		{
			this.Name = "frmSelectB";
			this.Text = "选择板模型";
		}
	}
}
