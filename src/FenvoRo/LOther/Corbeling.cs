/*
 * Derives the inner and outer parts of an overhang width, and builds text formulas in metres for
 * the concrete volume and formwork area of a cast-in-place wall on a cantilever beam. clsCorbeling
 * does its work in the constructor. It takes a width either from a tagged part found for the join
 * code or by parsing the join code itself, then splits it. clsCakeGL_WN holds sizes in millimetres
 * and produces expression strings. These come either from a section string parsed by clsIco or
 * from its own W, H and BH fields.
 */
namespace FenvoRo.LOther
{
     
    /// <summary>
    /// 挑檐详图
    /// </summary>
    public class clsCorbeling
    {

         /// <summary>
         /// Outer part of the overhang width. When DocKind is "独立端" it ends up holding the whole
         /// width.
         /// </summary>
         public int B_Out;

        public int B_In;

        public int B;

        public string DocKind = "";
      
     
      /// <summary>
      /// If a part matches p_JoinCode, its B parameter, or B1 when B is 0, is halved between inner
      /// and outer. Otherwise the join code is parsed, with p_Place deciding which side of the
      /// slash is outer.
      /// </summary>
      public   clsCorbeling(PE.Parts.clsParts p_Parts, string p_JoinCode, string p_DocKind, string p_Place)
        {
            PE.Ico.clsIco TagIco;

            TagIco = Project.clsPub.GetIcoFormPartsByTagValue(p_Parts, p_JoinCode);

            DocKind = p_DocKind;
            if (TagIco == null)
            {
                if (p_Place == "Left")
                {
                    string[] strs = p_JoinCode.Split('/');
                    if (strs.Length >= 2)
                    {
                        // With "Left" the code reads outer/inner, so "300/200" gives B_Out 300,
                        // B_In 200 and B 500.
                        this.B_Out = Project.clsPub.ToInt(strs[0]);
                        this.B_In = Project.clsPub.ToInt(strs[1]);
                        this.B = this.B_In + this.B_Out;

                    }
                    else
                    {
                        this.B = Project.clsPub.ToInt(p_JoinCode);
                        // The halving is integer division before ROUND, so B = 255 passes 127 and
                        // B_In + B_Out can be one less than B.
                        this.B_In = Project.clsPub.ROUND(this.B / 2);
                        this.B_Out = this.B_In;
                    }
                }
                else
                {
                    // Any other place reads inner/outer, the reverse order of the Left branch.
                    string[] strs = p_JoinCode.Split('/');
                    if (strs.Length >= 2)
                    {
                        this.B_In = Project.clsPub.ToInt(strs[0]);
                        this.B_Out = Project.clsPub.ToInt(strs[1]);
                        this.B = this.B_In + this.B_Out;

                    }
                    else
                    {
                        this.B = Project.clsPub.ToInt(p_JoinCode);
                        this.B_In = Project.clsPub.ROUND(this.B / 2);
                        this.B_Out = this.B_In;
                    }
                }



            }
            else
            {
                this.B = Project.clsPub.ToInt(TagIco.GetParaValue("B"));

                if (this.B == 0)
                {
                    this.B = Project.clsPub.ToInt(TagIco.GetParaValue("B1"));
                }

                this.B_In = Project.clsPub.ROUND(this.B / 2);

                this.B_Out = this.B_In;

            }

            // This runs after every branch, so for "独立端" the full width always moves to the outer
            // side and the inner side becomes 0.
            if (p_DocKind == "独立端")
            {
                this.B_Out = this.B_In + this.B_Out;
                this.B_In = 0;

            }
            
        }

    }


    /// <summary>
    /// 现浇板出挑梁上的挡土墙
    /// </summary>
    public class clsCakeGL_WN
    {
        /// <summary>
        /// 梁的宽度
        /// </summary>
        public int W=0;
        /// <summary>
        /// 梁的总高度
        /// </summary>
        public int H = 0;      
        /// <summary>
        /// 挡土墙的长度
        /// </summary>
        public int L = 0;
        /// <summary>
        /// 与板顶高差
        /// </summary>
        public int BH = 0;
       /// <summary>
       /// 到支座边的距离
       /// </summary>
        public int L_Out1 = 250;
       /// <summary>
       /// 出梁长度
       /// </summary>
        public int L_Out2 = 250;
      /// <summary>
       /// 挑梁支座底高差
       /// </summary>
        public int ByH_TY = 0;
      /// <summary>
      /// 外挑方向 0为左，1为右
      /// </summary>
        public int OutGL = 0;
        /// <summary>
        /// Count of identical walls. Every formula and GetTotalLen multiply by it.
        /// </summary>
        public int Num = 1;
     
        /// <summary>
        /// 截面信息
        /// </summary>
        public string JMStr = "";

        public clsCakeGL_WN()
        {

        }

        /// <summary>
        /// Returns a volume expression such as W*H*L*Num in metres. A section name other than
        /// styles 1 to 5 returns an empty string.
        /// </summary>
        public string GetWffs_V(string p_caleKind)
        {
           
           
            string strXJ = "";

            // The length includes both overhangs, so L 3000 with the default 250 and 250 gives
            // 3.5.
            double L = (this.L + this.L_Out1 + this.L_Out2) / 1000.0;

            
            if (this.JMStr!="" )
            {
                // When a section string is set, its parameters replace the W, H and BH fields, so
                // BH is not subtracted in these branches.
                PE.Ico.clsIco TagIco = new PE.Ico.clsIco(this.JMStr);

                if (TagIco.Name == "GL截面样式1" || TagIco.Name == "GL截面样式4")
                {
                    double W = Project.clsPub.ToInt(TagIco.GetParaValue("B")) / 1000.0 ;
                    double H = Project.clsPub.ToInt(TagIco.GetParaValue("H")) / 1000.0 ;
                    strXJ = W.ToString() + "*" + H.ToString() + "*" + L.ToString() + "*" + this.Num.ToString();
                }
                else if (TagIco.Name == "GL截面样式2" || TagIco.Name == "GL截面样式5")
                {
                    double W1 = Project.clsPub.ToInt(TagIco.GetParaValue("B1")) / 1000.0;
                    double W2 = Project.clsPub.ToInt(TagIco.GetParaValue("B2")) / 1000.0;
                    double H = Project.clsPub.ToInt(TagIco.GetParaValue("H")) / 1000.0;
                    double H1 = Project.clsPub.ToInt(TagIco.GetParaValue("H1")) / 1000.0;

                    // Styles 2 and 5 sum two rectangles, B1 over height H and B2 over height H1.
                    strXJ = "(" + W1.ToString() + "*" + H.ToString()+"+"+W2.ToString()+"*"+H1.ToString() + ")*" + L.ToString() + "*" + this.Num.ToString();
                }
                else if (TagIco.Name == "GL截面样式3")
                {
                    double W1 = Project.clsPub.ToInt(TagIco.GetParaValue("B1")) / 1000.0;
                    double W2 = Project.clsPub.ToInt(TagIco.GetParaValue("B2")) / 1000.0;
                    double W3 = Project.clsPub.ToInt(TagIco.GetParaValue("B3")) / 1000.0;
                    double H = Project.clsPub.ToInt(TagIco.GetParaValue("H")) / 1000.0;
                    double H1 = Project.clsPub.ToInt(TagIco.GetParaValue("H1")) / 1000.0;
                    double W = W1 + W3;
                    // The middle W2 runs the full height H and the two sides B1 + B3 the lower H1.
                    strXJ = "(" + W2.ToString() + "*" + H.ToString() + "+" + W.ToString() + "*" + H1.ToString() + ")*" + L.ToString() + "*" + this.Num.ToString();
                }
            
            }
            else
            {
                // Without a section, the height above the slab is H - BH. W 200, H 600 and BH 100
                // with the default lengths give "0.2*0.5*3.5*1".
                double W = this.W / 1000.0 ;
                double H = (this.H - this.BH) / 1000.0;
                strXJ = W.ToString() + "*" + H.ToString() + "*" + L.ToString() + "*" + this.Num.ToString();

            }

            return strXJ;

        }

        /// <summary>
        /// 获取现浇挡墙的总长度
        /// </summary>
        public int GetTotalLen()
        {
            // Length is in millimetres, not metres. For example (3000 + 250 + 250) * 1 = 3500.
            return (this.L + this.L_Out1 + this.L_Out2) * this.Num;
        }

        /// <summary>
        /// 获取现浇挡土墙模板计算式
        /// </summary>
        /// <param name="p_caleKind"></param>
        public string GetWffs_M(string p_caleKind)
        {
          


            string strXJ = "";
            if (this.JMStr != "")
            {
                PE.Ico.clsIco TagIco = new PE.Ico.clsIco(this.JMStr);

                if (TagIco.Name == "GL截面样式1" || TagIco.Name == "GL截面样式4")
                {
                    // This overwrites the W and H fields with section values, so they stay changed
                    // after the call.
                    this.W = Project.clsPub.ToInt(TagIco.GetParaValue("B")) ;
                    this.H = Project.clsPub.ToInt(TagIco.GetParaValue("H")) ;
                  
                }
                else if (TagIco.Name == "GL截面样式2" ||  TagIco.Name == "GL截面样式5")
                {
                    this.W = Project.clsPub.ToInt(TagIco.GetParaValue("B1")) + Project.clsPub.ToInt(TagIco.GetParaValue("B2"));
                    this.H = Project.clsPub.ToInt(TagIco.GetParaValue("H"));

                  
                }
                else if (TagIco.Name == "GL截面样式3")
                {
                    this.W = Project.clsPub.ToInt(TagIco.GetParaValue("B1")) + Project.clsPub.ToInt(TagIco.GetParaValue("B2")) + Project.clsPub.ToInt(TagIco.GetParaValue("B3"));
                    this.H = Project.clsPub.ToInt(TagIco.GetParaValue("H"));

                 
             

                }

            }


            double W1 = this.W/1000.0 ;
            double H1 = (this.H - this.BH)/1000.0;
            // H1 and H2 are the two side faces and start equal. Only H1 is adjusted below.
            double H2 =  (this.H - this.BH)/1000.0;
            double L3 = (this.L + this.L_Out1 + this.L_Out2) / 1000.0;
            double L4= this.L/1000.0;
            if (this.OutGL == 1)
            {
                // On a rightward overhang, H1 uses the full beam height without subtracting BH.
                H1 = this.H/1000.0;
            }

            // A nonzero ByH_TY lowers only H1, making the two side faces differ.
            H1 = H1 - this.ByH_TY/1000.0;


            // Both values come from the same division, so with OutGL 0 and ByH_TY 0 they compare
            // equal and the shorter doubled form is used.
            if (H1 == H2)
            {
                // H 600, BH 100, W 200 and L 3000 give "(0.5*3.5*2+0.2*3)*1". The width term uses
                // L alone, without the overhangs.
                strXJ = "(" + H1.ToString() + "*" + L3.ToString() + "*2+" + W1.ToString() + "*" + L4.ToString() + ")*" + this.Num.ToString();


            }
            else
            {
                // Unequal sides are written as two separate height terms over the same length L3.
                strXJ = "(" + H1.ToString() + "*" + L3.ToString() + "+" + H2.ToString() + "*" + L3.ToString() +"+"+W1.ToString() + "*" + L4.ToString() + ")*" + this.Num.ToString();


            }

            return strXJ;

        }



    }
}
