using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PE.Form
{
	/// <summary>
	/// Quantity adjustment (工程量调整) of one table row. The string is "item,value" entries joined
	/// by '|' (the parameter's RefValue lists the items, e.g. "模板|超高模板"). ResultStr is that
	/// string with the values typed here; TagStr, the cell the calculators read, is the values
	/// joined by ' ' in item order (an empty value is written "0" so the places stay), or "" when
	/// every value is empty. A value starting with an operator is applied as it is ("*0.9",
	/// "-0.5"); one without is added.
	/// </summary>
	public class frmWorkNumTuneUp : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.Panel pnl;
		private System.Windows.Forms.Label lblSM;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		private ArrayList m_names=new ArrayList();
		private ArrayList m_texts=new ArrayList();
		private string m_tagStr="";
		private string m_resultStr="";

		public string TagStr
		{
			get{return m_tagStr;}
		}
		public string ResultStr
		{
			get{return m_resultStr;}
		}

		public frmWorkNumTuneUp(string p_str)
		{
			InitializeComponent();
			m_resultStr=p_str;
			int top=4;
			// With no item listed, one adjustment of the row's quantity is offered.
			string str=(p_str.Trim('|')=="")?"工程量":p_str;
			foreach(string item in str.Split('|'))
			{
				if(item=="")continue;
				string[] strs=item.Split(',');
				Label lbl=new Label();
				lbl.Text=strs[0]+"：";
				lbl.TextAlign=ContentAlignment.MiddleRight;
				lbl.SetBounds(4,top,110,20);
				TextBox txt=new TextBox();
				txt.Text=(strs.Length>1)?strs[1]:"";
				txt.SetBounds(118,top,150,20);
				txt.KeyDown+=new KeyEventHandler(txt_KeyDown);
				pnl.Controls.Add(lbl);
				pnl.Controls.Add(txt);
				m_names.Add(strs[0]);
				m_texts.Add(txt);
				top+=26;
			}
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
			this.pnl = new System.Windows.Forms.Panel();
			this.lblSM = new System.Windows.Forms.Label();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pnl
			// 
			this.pnl.AutoScroll = true;
			this.pnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnl.Location = new System.Drawing.Point(8, 8);
			this.pnl.Name = "pnl";
			this.pnl.Size = new System.Drawing.Size(296, 140);
			this.pnl.TabIndex = 0;
			// 
			// lblSM
			// 
			this.lblSM.Location = new System.Drawing.Point(8, 152);
			this.lblSM.Name = "lblSM";
			this.lblSM.Size = new System.Drawing.Size(296, 30);
			this.lblSM.TabIndex = 1;
			this.lblSM.Text = "调整值以运算符开头时直接参与运算(如*0.9)，否则累加。";
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(144, 186);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(76, 24);
			this.btnSure.TabIndex = 2;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(228, 186);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(76, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			// 
			// frmWorkNumTuneUp
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(312, 218);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.lblSM);
			this.Controls.Add(this.pnl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWorkNumTuneUp";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "工程量调整";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			string result="";
			string tag="";
			bool haveValue=false;
			for(int i=0;i<m_texts.Count;i++)
			{
				string v=((TextBox)m_texts[i]).Text.Trim().Replace(",","").Replace("|","").Replace(" ","");
				if(v!="")haveValue=true;
				if(result!="")result+="|";
				result+=(string)m_names[i]+","+v;
				if(tag!="")tag+=" ";
				tag+=(v=="")?"0":v;
			}
			m_resultStr=result;
			m_tagStr=haveValue?tag:"";
		}

		/// <summary>
		/// Enter moves to the next value; on the last one it presses OK.
		/// </summary>
		private void txt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Return)
			{
				e.SuppressKeyPress=true;
				int i=m_texts.IndexOf(sender);
				if(i<m_texts.Count-1)
					((TextBox)m_texts[i+1]).Focus();
				else
					btnSure.PerformClick();
			}
		}
	}
}
