/*
 * A dialog for picking parts from a tree and copying the chosen parts' XML files into a temporary
 * folder. On load it empties the temp1 folder under clsPub.Path and builds the tree from CallPath,
 * if that folder holds worktree.xml. The browse button opens a work file and rebuilds the tree
 * from that work's save folder. On OK, checked nodes go into PartsCollection, and each part's
 * "<ID>.xml" and "J_<ID>.xml" files are copied from CallPath into the temp folder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using PE.Component;
using PE.Work;
using Project;

namespace PE.Form
{
	/// <summary>
	/// frmCallParts 的摘要说明。
	/// </summary>
	public class frmCallParts : PE.FormDir.ImeForm
	{
		private PE.Component.clsTree m_tree;
		public string CallPath
		{
			get{return m_CallPath;}
			set{m_CallPath=value;}
		}
		/// <summary>
		/// File names are appended straight onto CallPath, so it must end with a path separator.
		/// While it is empty, no tree is loaded on form load.
		/// </summary>
		string m_CallPath="";

		private string m_curPath="";

		private System.Windows.Forms.Button btnBrow;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.OpenFileDialog openFile;


		private PE.Work.clsPartsCollection m_partsCollection=new PE.Work.clsPartsCollection();
		public PE.Work.clsPartsCollection PartsCollection
		{
			get{return m_partsCollection;}
		}


		private System.ComponentModel.Container components = null;

		public frmCallParts()
		{
			InitializeComponent();
		}		

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.btnBrow = new System.Windows.Forms.Button();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.openFile = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// btnBrow
			// 
			this.btnBrow.Location = new System.Drawing.Point(88, 326);
			this.btnBrow.Name = "btnBrow";
			this.btnBrow.Size = new System.Drawing.Size(72, 24);
			this.btnBrow.TabIndex = 0;
			this.btnBrow.Text = "浏览...";
			this.btnBrow.Click += new System.EventHandler(this.btnBrow_Click);
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(168, 326);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(72, 24);
			this.btnSure.TabIndex = 1;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(248, 326);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消";
			// 
			// frmCallParts
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(330, 359);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.btnBrow);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCallParts";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "选择构件";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCallParts_KeyDown);
			this.Load += new System.EventHandler(this.frmCallParts_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmCallParts_Load(object sender, System.EventArgs e)
		{
			// The folder is deleted with its contents and recreated on every load, so it only ever
			// holds files copied during the current dialog.
			m_curPath=Project.clsPub.Path+"temp1\\";
			if(System.IO.Directory.Exists(m_curPath))
			{
				System.IO.Directory.Delete(m_curPath,true);
			}
			System.IO.Directory.CreateDirectory(m_curPath);

			LoadTreeByCode();
		}

		//导入构件
		//	按钮  文件 =>加载树
		private void LoadTreeByCode()
		{
			// The previous tree's control is removed first, so a reload never leaves two trees
			// stacked on the form.
			if(m_tree!=null&&this.Controls.Contains(m_tree.Cell))
				this.Controls.Remove(m_tree.Cell);


			if(CallPath!=""&&File.Exists(CallPath+"worktree.xml"))
			{
				
				// A status window stays up while clsTree reads the XML. Refresh paints it before
				// the blocking load starts.
				frmShowInfo frmInfo=new frmShowInfo();
				frmInfo.ShowInfo("正在装载构件!");
				frmInfo.Show();
				frmInfo.Refresh();

				m_tree = new clsTree(CallPath+"worktree.xml",false); 
				this.Controls.Add(m_tree.Cell);
				m_tree.Cell.Left=2;
				m_tree.Cell.Top=2;
				// The size comes from the form's outer size, which leaves a strip along the bottom
				// for the buttons at y=326.
				m_tree.Cell.Height=this.Height-70;
				m_tree.Cell.Width=this.Width-10;
				m_tree.ShowCheckBox();

				frmInfo.Close();
			}
		}
		private void LoadTreeByFile(string p_fileName)
		{
			if(m_tree!=null&&this.Controls.Contains(m_tree.Cell))
				this.Controls.Remove(m_tree.Cell);

			if(File.Exists(p_fileName))
			{
				clsWork tmpWork=new clsWork();
				tmpWork.Open(p_fileName);
				// CallPath is replaced with the opened work's save folder, so OK later copies
				// files from there.
				CallPath=tmpWork.SavePath;

				m_tree = new clsTree(tmpWork.SavePath+"worktree.xml",false); 
				this.Controls.Add(m_tree.Cell);
				m_tree.Cell.Left=2;
				m_tree.Cell.Top=2;
				m_tree.Cell.Height=this.Height-70;
				m_tree.Cell.Width=this.Width-10;
				m_tree.ShowCheckBox();

				tmpWork.CloseWork();

			}

	
		}

		private void btnBrow_Click(object sender, System.EventArgs e)
		{
			openFile.FileName=Project.clsPub.Path+"工程\\*.*";
			openFile.CheckFileExists=true;
			openFile.DefaultExt=".LBGJ";
			DialogResult result=openFile.ShowDialog();
			if(result==DialogResult.OK)
			{
				LoadTreeByFile(openFile.FileName);
			}
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// 检查选择的构件
			if(m_tree!=null&&m_tree.Tree.Nodes.Count>0)
				AddParts(m_tree.Tree.Nodes[0]);
	
			// Copying overwrites existing files. The "J_" file is checked only when the part's own
			// file exists; for part 7, "J_7.xml" is copied only if "7.xml" exists.
			for(int i=0;i<m_partsCollection.Count;i++)
			{
				// BPC构件
				string tmpFileName=m_partsCollection[i].ID.ToString()+".xml";
				if(System.IO.File.Exists(CallPath+tmpFileName))
				{
					System.IO.File.Copy(CallPath+tmpFileName,m_curPath+tmpFileName,true);
					
					tmpFileName="J_"+m_partsCollection[i].ID.ToString()+".xml";
					//BPC钢筋
					if(System.IO.File.Exists(CallPath+tmpFileName))
					{
						System.IO.File.Copy(CallPath+tmpFileName,m_curPath+tmpFileName,true);

					}

				}

			}
		 

		}

		/// <summary>
		/// 递归查找被选择的节点
		/// </summary>
		/// <param name="p_node"></param>
		private void AddParts(TreeNode p_node)
		{
			// A checked Leaf or Dir node is added whole and not descended into. For example, a
			// checked Dir A with three children adds only A. Unchecked nodes, and nodes of any
			// other kind, are searched recursively.
			for(int i=0;i<p_node.Nodes.Count;i++)
			{
				if(m_tree.GetNodeKind(p_node.Nodes[i])=="Leaf"&&p_node.Nodes[i].Checked)
				{
					m_partsCollection.Add(p_node.Nodes[i]);
				}
				else if(m_tree.GetNodeKind(p_node.Nodes[i])=="Dir"&&p_node.Nodes[i].Checked)
				{
					m_partsCollection.Add(p_node.Nodes[i]);
				}
				else
				{
					if(p_node.Nodes[i].Nodes.Count>0)
					{
						AddParts(p_node.Nodes[i]);
					}
				
				}

			}

		}
		/// <summary>
		/// 显示浏览按钮
		/// </summary>
		public void ShowBrowButton()
		{
			btnBrow.Visible=true;
		}
		/// <summary>
		/// 隐藏浏览按钮
		/// </summary>
		public void HideBrowButton()
		{
			btnBrow.Visible=false;
		}

		private void frmCallParts_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Escape)
				Close();
		}


	}
}
