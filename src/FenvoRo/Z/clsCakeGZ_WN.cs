/*
 * Builds a volume expression and a formwork-area expression for a constructional column, both as
 * text in metres worked out from millimetre fields. SetB and SetH parse the section annotations
 * into B and H and, when a bracket is present, into the masonry projections B_Q and H_Q. Both
 * expression methods read these values, so the setters need to run first. Each method picks a
 * shape icon from StyleCode or Style and reads the wall widths W, or W1 to W4, from that icon. It
 * then builds the formula for that shape, choosing a branch by projection, and appends the
 * matching adjustment text.
 */
using System;
using System.Windows.Forms;

using PE;
using PE.Para;
using PE.Ico;

using Project;


namespace FenvoRo.Z
{
	/// <summary>
	/// 构造柱工艺简图公式定义类
	/// </summary>
	public class clsCakeGZ_WN
	{
		/// <summary>
		/// Section width in millimetres, set by SetB from clsPub.ToInt on the whole annotation
		/// text.
		/// </summary>
		public int B=0;				//截面宽度
	    /// <summary>
	    /// Section depth in millimetres. The old formula, the 一B shape and the cross shape leave it
	    /// out of the perimeter unless H_Q is above zero.
	    /// </summary>
	    public int H=0;				//截面高度

		/// <summary>
		/// Storey height in millimetres. Hl is subtracted from it for every calculation kind except
		/// "层高", so Hc=3000 and Hl=400 give 2.6 m.
		/// </summary>
		public int Hc = 0;				//层高
		public int Hl = 0;				//露出梁高
		public int BH = 0;				//梁高

		/// <summary>
		/// Appended to the volume expression. Text that starts with "-" is joined directly, and any
		/// other text is joined with "+".
		/// </summary>
		public string T_Concrete = "";	//柱体积、砼调整的文本
		public string T_Template = "";	//模板面积调整时的文本

        public string Style = "";		//构造柱形状
        /// <summary>
        /// Codes "1" to "5" select 一A, 一B, L, T and cross in both expression methods, in that
        /// order.
        /// </summary>
        public string StyleCode = "";	//构造柱形状编码
		/// <summary>
		/// Set only through SetB and SetH. A value above zero changes the shape formulas.
		/// </summary>
		private int B_Q = 0;		        //砌体凸出量
		/// <summary>
		/// Only the 一A, L, T and cross branches check this value. The old formula and 一B ignore
		/// both projections.
		/// </summary>
		private int H_Q = 0;		        //砌体凸出量

		public clsCakeGZ_WN()
		{
		}

		/// <summary>
		/// 实体项目宽度计算
		/// </summary>
		/// <param name="p_BStr">构件标注</param>
		public void SetB(string p_BStr)
		{
			this.B = Project.clsPub.ToInt(p_BStr);
			// For text such as "240(60)", the part after '(' is passed to ToInt as the masonry
			// projection. Text with no bracket leaves the previous projection in place.
			string[] ss = p_BStr.Split('(');
			// Only the text between the first '(' and any second '(' is read as the projection.
			if(ss.Length > 1)
			{
				B_Q=Project.clsPub.ToInt(ss[1]);
			}
		}

		/// <summary>
		/// 实体项目高度计算
		/// </summary>
		/// <param name="p_HStr">构件标注</param>
		public void SetH(string p_HStr)
		{
			// Mirrors SetB. H_Q stays unchanged when the text has no bracket.
			this.H = Project.clsPub.ToInt(p_HStr);
			string[] ss = p_HStr.Split('(');
			if(ss.Length >1)
			{
				H_Q=Project.clsPub.ToInt(ss[1]);
			}
		}

		/// <summary>
		/// 体积计算式
		/// </summary>
		/// <param name="p_caleKind">计算类型</param>
		public string GetWffs_V(string p_caleKind)
		{
			string mStr = "";
			// Dividing by 1000.0 keeps the result a double, so 240 becomes 0.24 instead of 0 from
			// integer division.
			double mB = this.B / 1000.0;
			double mH = this.H / 1000.0;
            double mBQ = this.B_Q / 1000.0;//砌体的凸出量
            double mHQ = this.H_Q / 1000.0;//砌体的凸出量
			double mHeight = 0;
			// Only "层高" uses the full Hc. Any other value deducts Hl.
			if(p_caleKind == "层高")
				mHeight = this.Hc / 1000.0;
			else
				mHeight = (this.Hc - this.Hl) / 1000.0;

            // A StyleCode from 1 to 5 replaces the shape given by Style. Any other code keeps
            // Style.
            clsIco mIco = new clsIco(Style);
            // The codes are compared as exact strings, so a code such as "01" falls back to the
            // icon named by Style.
            if (StyleCode == "1")
            {
                mIco = new clsIco("构造柱型式_一A型");
            }
            else if (StyleCode == "2")
            {
                mIco = new clsIco("构造柱型式_一B型");
            }
            else if (StyleCode == "3")
            {
                mIco = new clsIco("构造柱型式_L型");
            }
            else if (StyleCode == "4")
            {
                mIco = new clsIco("构造柱型式_T型");
            }
            else if (StyleCode == "5")
            {
                mIco = new clsIco("构造柱型式_十字型");
            }

            // With no shape name, the old formula is used with W1 and W2 from the icon.
            if (mIco.Name == "")//按照老公式计算
            {
                // Half of each wall width is added to B. For example, B=240 with W1=W2=300 gives a
                // width of 0.24+0.15+0.15 = 0.54 m.
                double mLeft = Project.clsPub.ToInt(mIco.GetParaValue("W1"));
                mLeft /= 1000;
                double mRight = Project.clsPub.ToInt(mIco.GetParaValue("W2"));
                mRight /= 1000;
                double bBH = mB + mLeft / 2 + mRight / 2;
                double bHH = mH;
                mStr = bBH + "*" + bHH + "*" + mHeight;
            }
            else if (mIco.Name == "构造柱型式_一A型")
            {
                // Type 一A reads a single parameter, W, not W1 and W2.
                double mLeft = Project.clsPub.ToInt(mIco.GetParaValue("W"));
                mLeft /= 1000;
                double bBH = mB + mLeft / 2;
                double bHH = mH;
                // B_Q plays no part in this shape. Only H_Q changes the formula.
                if (H_Q > 0)
                {
                    // With H_Q=120, B=H=240 and W=300, the expression is
                    // (0.24*0.24+0.12*0.15)*height. The strip is then the projection deep, not the
                    // full H.
                    double bBH1 = H_Q / 1000.0;
                    double bHH1 = mLeft / 2;

                    // Only half of each wall width is counted into the column.
                    mStr = "(" + mB + "*" + mH + "+" + bBH1 + "*" + bHH1 + ")*" + mHeight;
                }
                else
                {
                    mStr = bBH + "*" + bHH + "*" + mHeight;
                }
            }
            else if (mIco.Name == "构造柱型式_一B型")
            {
                // 一B has no projection branch and gives the same expression as the old formula.
                double mLeft = Project.clsPub.ToInt(mIco.GetParaValue("W1"));
                mLeft /= 1000;
                double mRight = Project.clsPub.ToInt(mIco.GetParaValue("W2"));
                mRight /= 1000;
                double bBH = mB + mLeft / 2 + mRight / 2;
                double bHH = mH;
                mStr = bBH + "*" + bHH + "*" + mHeight;
            }
            else if (mIco.Name == "构造柱型式_L型")
            {
                double mLeft = Project.clsPub.ToInt(mIco.GetParaValue("W1"));
                mLeft /= 1000;
                double mRight = Project.clsPub.ToInt(mIco.GetParaValue("W2"));
                mRight /= 1000;
                //判断凸出量B,H
                if (mBQ > 0)
                {
                    double bBH = mB + mLeft / 2;
                    double bHH = mRight / 2;
                    mStr = "(" + bBH + "*" + mH + "+" + mBQ + "*" + bHH + ")*" + mHeight;
                }
                else if (mHQ > 0)
                {
                    // Here the roles swap. H is lengthened by half of W2, and the strip along half
                    // of W1 is mHQ thick.
                    double bBH = mH + mRight / 2;
                    double bHH = mLeft / 2;
                    mStr = "(" + mB + "*" + bBH + "+" + mHQ + "*" + bHH + ")*" + mHeight;
                }
                else
                {
                    double bBH = mB + mLeft / 2;
                    double bHH = mRight / 2;
                    // For example, B=H=240 with W1=W2=300 and height 2.8 gives
                    // "(0.39*0.24+0.24*0.15)*2.8".
                    mStr = "(" + bBH + "*" + mH + "+" + mB + "*" + bHH + ")*" + mHeight;
                }
            }
            else if (mIco.Name == "构造柱型式_T型")
            {
                double mLeft = Project.clsPub.ToInt(mIco.GetParaValue("W1"));
                mLeft /= 1000;
                double mRight = Project.clsPub.ToInt(mIco.GetParaValue("W2"));
                mRight /= 1000;
                double mBottom = Project.clsPub.ToInt(mIco.GetParaValue("W3"));
                mBottom /= 1000;
                //判断凸出量B,H
                if (mBQ > 0)
                {
                    // W1 and W2 both lengthen B. W3 forms the stem, whose thickness is mBQ when
                    // B_Q is above zero and B otherwise.
                    double bBH = mB + mLeft / 2 + mRight / 2;
                    double bHH = mBottom / 2;
                    mStr = "(" + bBH + "*" + mH + "+" + mBQ + "*" + bHH + ")*" + mHeight;
                }
                else if (mHQ > 0)
                {
                    double bBH = mH + mBottom / 2;
                    double bHH = mLeft / 2 + mRight / 2;
                    mStr = "(" + mB + "*" + bBH + "+" + mHQ + "*" + bHH + ")*" + mHeight;
                }
                else
                {
                    double bBH = mB + mLeft / 2 + mRight / 2;
                    double bHH = mBottom / 2;
                    mStr = "(" + bBH + "*" + mH + "+" + mB + "*" + bHH + ")*" + mHeight;
                }
            }
            else if (mIco.Name == "构造柱型式_十字型")
            {
                double mLeft = Project.clsPub.ToInt(mIco.GetParaValue("W1"));
                mLeft /= 1000;
                double mRight = Project.clsPub.ToInt(mIco.GetParaValue("W2"));
                mRight /= 1000;
                double mBottom = Project.clsPub.ToInt(mIco.GetParaValue("W3"));
                mBottom /= 1000;
                double mTop = Project.clsPub.ToInt(mIco.GetParaValue("W4"));
                mTop /= 1000;
                //判断凸出量B,H
                if (mBQ > 0)
                {
                    // W1 and W3 lengthen B. W2 and W4 form the crossing strip.
                    double bBH = mB + mLeft / 2 + mBottom / 2;
                    double bHH = mRight / 2 + mTop / 2;
                    mStr = "(" + bBH + "*" + mH + "+" + mBQ + "*" + bHH + ")*" + mHeight;
                }
                else if (mHQ > 0)
                {
                    double bBH = mH + mRight / 2 + mTop / 2;
                    double bHH = mLeft / 2 + mBottom / 2;
                    mStr = "(" + mB + "*" + bBH + "+" + mHQ + "*" + bHH + ")*" + mHeight;
                }
                else
                {
                    double bBH = mB + mLeft / 2 + mBottom / 2;
                    double bHH = mRight / 2 + mTop / 2;
                    mStr = "(" + bBH + "*" + mH + "+" + mB + "*" + bHH + ")*" + mHeight;
                }
            }


			// The empty check must come first, because Substring(0,1) throws on an empty string.
			if(this.T_Concrete != "")
			{
				if(this.T_Concrete.Substring(0,1) == "-")
					mStr += this.T_Concrete;
				else
					mStr = mStr + "+" + this.T_Concrete;
			}
			return mStr;
		}

		/// <summary>
		/// 模板计算式
		/// </summary>
		/// <param name="p_caleKind">计算类型</param>
		public string GetWffs_M(string p_caleKind)
		{
			string mStr = "";
			double mB = this.B / 1000.0;
			double mH = this.H / 1000.0;
            double mBQ = this.B_Q / 1000.0;//砌体的凸出量
            double mHQ = this.H_Q / 1000.0;//砌体的凸出量
			double mHeight = 0;
            //层高
			if(p_caleKind == "层高")
				mHeight = this.Hc / 1000.0;
            else//净高
				mHeight = (this.Hc - this.Hl) / 1000.0;

            // The shape is chosen here the same way as in GetWffs_V. Both lists must be kept in
            // step.
            clsIco mIco = new clsIco(Style);
            if (StyleCode == "1")
            {
                mIco = new clsIco("构造柱型式_一A型");
            }
            else if (StyleCode == "2")
            {
                mIco = new clsIco("构造柱型式_一B型");
            }
            else if (StyleCode == "3")
            {
                mIco = new clsIco("构造柱型式_L型");
            }
            else if (StyleCode == "4")
            {
                mIco = new clsIco("构造柱型式_T型");
            }
            else if (StyleCode == "5")
            {
                mIco = new clsIco("构造柱型式_十字型");
            }

            if (mIco.Name == "")//按照老公式计算
            {
                double mLeft = Project.clsPub.ToInt(mIco.GetParaValue("W1"));
                mLeft /= 1000;
                double mRight = Project.clsPub.ToInt(mIco.GetParaValue("W2"));
                mRight /= 1000;
                // Perimeter 2*(B+W1+W2), with H left out. For example, B=240 with W1=W2=300 gives
                // 1.68.
                double mHeixht3 = (mB + mLeft + mRight) * 2;
                mStr = mHeixht3 + "*" + mHeight;
            }
            else if (mIco.Name == "构造柱型式_一A型")
            {
                double mLeft = Project.clsPub.ToInt(mIco.GetParaValue("W"));
                mLeft /= 1000;
                // For B=H=240 and W=300 this is 2*(0.24+0.3)+0.24 = 1.32. The branch below adds
                // 0.12 more when H_Q=120.
                double mHeixht3 = (mB + mLeft) * 2 + mH;//计算模板面积长度
                if (H_Q > 0)//计算长度变化
                {
                    // The H projection lengthens the perimeter by H less the projection.
                    mHeixht3 = mHeixht3 + (mH - H_Q / 1000.0);
                }
                mStr = mHeixht3 + "*" + mHeight;
            }
            else if (mIco.Name == "构造柱型式_一B型")
            {
                double mLeft = Project.clsPub.ToInt(mIco.GetParaValue("W1"));
                mLeft /= 1000;
                double mRight = Project.clsPub.ToInt(mIco.GetParaValue("W2"));
                mRight /= 1000;
                // Same perimeter as the old formula. Neither projection changes it.
                double mHeixht3 = (mB + mLeft + mRight) * 2;
                mStr = mHeixht3 + "*" + mHeight;
            }
            else if (mIco.Name == "构造柱型式_L型")
            {
                double mLeft = Project.clsPub.ToInt(mIco.GetParaValue("W1"));
                mLeft /= 1000;
                double mRight = Project.clsPub.ToInt(mIco.GetParaValue("W2"));
                mRight /= 1000;
                double mHeixht3 = 0;
                if (mBQ > 0)//计算长度变化
                {
                    // B and H are counted once and W1 and W2 twice each. For example, B=H=240 with
                    // W1=W2=300 gives 1.68 before any projection term.
                    mHeixht3 = mB + mLeft + mH + mRight + mLeft + mRight + (mB - mBQ);
                }
                else if (mHQ > 0)//计算长度变化
                {
                    mHeixht3 = mB + mLeft + mH + mRight + mLeft + mRight + (mH - mHQ);
                }
                else
                {
                    mHeixht3 = mB + mLeft + mH + mRight + mLeft + mRight;
                }
                mStr = mHeixht3 + "*" + mHeight;
            }
            else if (mIco.Name == "构造柱型式_T型")
            {
                double mLeft = Project.clsPub.ToInt(mIco.GetParaValue("W1"));
                mLeft /= 1000;
                double mRight = Project.clsPub.ToInt(mIco.GetParaValue("W2"));
                mRight /= 1000;
                double mBottom = Project.clsPub.ToInt(mIco.GetParaValue("W3"));
                mBottom /= 1000;
                double bHH = 0;
                if (mBQ > 0)//计算长度变化
                {
                    // A B_Q projection adds (B-B_Q) once, while an H_Q projection adds (H-H_Q)
                    // twice.
                    bHH = mB + mLeft + mRight + mLeft + mRight + mBottom + mBottom + (mB - mBQ);
                }
                else if (mHQ > 0)//计算长度变化
                {
                    bHH = mB + mLeft + mRight + mLeft + mRight + mBottom + mBottom + (mH - mHQ) * 2;
                }
                else
                {
                    bHH = mB + mLeft + mRight + mLeft + mRight + mBottom + mBottom;
                }
                // Only the T shape rounds its perimeter to 3 decimals. The other shapes write the
                // raw double.
                bHH = Math.Round(bHH, 3);
                mStr = bHH + "*" + mHeight;
            }
            else if (mIco.Name == "构造柱型式_十字型")
            {
                double mLeft = Project.clsPub.ToInt(mIco.GetParaValue("W1"));
                mLeft /= 1000;
                double mRight = Project.clsPub.ToInt(mIco.GetParaValue("W2"));
                mRight /= 1000;
                double mBottom = Project.clsPub.ToInt(mIco.GetParaValue("W3"));
                mBottom /= 1000;
                double mTop = Project.clsPub.ToInt(mIco.GetParaValue("W4"));
                mTop /= 1000;
                double bHH = 0;
                if (mBQ > 0)//计算长度变化
                {
                    // The cross-shape perimeter uses only the wall widths and the projection term,
                    // not B or H themselves.
                    bHH = mLeft * 2 + mRight * 2 + mBottom * 2 + mTop * 2 + (mB - mBQ) * 2;
                }
                else if (mHQ > 0)//计算长度变化
                {
                    bHH = mLeft * 2 + mRight * 2 + mBottom * 2 + mTop * 2 + (mH - mHQ) * 2; 
                }
                else
                {
                    // Only the four wall widths count here, each twice. With all four at 300 the
                    // perimeter is 2.4 whatever B and H are.
                    bHH = mLeft * 2 + mRight * 2 + mBottom * 2 + mTop * 2;
                }
                mStr = bHH + "*" + mHeight;
            }

			// As with the volume, the empty check guards the Substring call. A leading "-" is
			// joined directly, and any other text is joined with "+".
			if(this.T_Template != "")
			{
                // Unlike the frame-column rectangle, the whole adjustment text is appended here,
                // not just its first token.
                if (this.T_Template.Substring(0, 1) == "-")
					mStr += this.T_Template;
				else
					mStr = mStr + "+" + this.T_Template;
			}

			// The expression is returned as text and is not evaluated here.
			return mStr;
		}
	}
}
