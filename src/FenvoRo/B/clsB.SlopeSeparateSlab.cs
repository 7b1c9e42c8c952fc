/*
 * Builds reinforcement bar lists for sloped roof slabs from part parameters, in two ways.
 * CaleB_Slope2 works per table row of m_parts. For each row it adds a package, reads the slope
 * geometry and bar tags, derives slope ratios, and adds bottom, negative, hidden-beam, horizontal
 * and distribution bars to that row's package. CaleSingleB_1 reads one slab's icon parameters into
 * one package and delegates bar creation to the AddSingleJ_* helpers. GetUpOtherParaValue searches
 * earlier rows for the nearest non-empty value. All three read m_parts; the two calculators write
 * to m_JPackages and subtract m_BHC from lengths and heights.
 */
using System;
using System.Collections;
using Project;
using PE.Para;
using PE.GJ;
using PE.Format;
using PE.Parts;
using Ruler;
using Editor;
namespace FenvoRo.B
{
    public partial class clsB
    {
        //*************************************************************************************
        //函数名:CaleB_Slope2
        //功  能:坡屋面的算法
        //参  数:
        //      无
        //返回值:
        //      无
        //异常描述:
        //       
        //**************************************************************************************
        private void CaleB_Slope2()
        {
            

            //初始化
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                //行号
                int p_rowID = clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));

                //加入一个集合
                m_JPackages.AddNewPackage(m_parts.GetOtherParaValue(i, "Name"));
                // The row's Num becomes the package multiplier, and a value that converts to zero
                // is raised to 1 so the package still counts once.
                int p_num = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                if (p_num == 0) p_num = 1;
                // The package is addressed by the row index i, so this loop expects the package
                // created for row i to sit at position i in m_JPackages; every bar below for this
                // row goes through the same index.
                m_JPackages[i].Num = p_num;
                
                #region 获取参数
                //获取安进层数
                String p_layNum = m_parts.GetParaValue("WZ_AnJin");//算层数

                //获取坡度
                int p_slope_A1 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "A1")));//左1
                // A2 and A3 shorten the left and right longitudinal bar spreads below, while A4 is
                // added to L2 to form the right slope's horizontal run.
                int p_slope_A2 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "A2")));//左2
                int p_slope_A3 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "A3")));//右1
                int p_slope_A4 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "A4")));//右2

                //获取长度
                int p_length_L1 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L1")));//左1
                int p_length_L2 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L2")));//左2
                
                //获取宽度
                int p_width_B1 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B1")));//左1
                int p_width_B2 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B2")));//左2
                int p_width_B3 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B3")));//右1
                int p_width_B4 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B4")));//右2
                // B is the total width; every transverse bar count in this method is built from
                // the expression B - B2 - B3 - 100.
                int p_width_B = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B")));//总宽度

                //获取高度
                int p_h_H1 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "H1")));//左1
                int p_h_H2 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "H2")));//左2
                int p_h_H3 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "H3")));//右1
                // HD is converted directly without expression evaluation, and a zero result falls
                // back to the member m_H.
                int p_h_H = clsPub.ToInt(m_parts.GetOtherParaValue(i, "HD"));//板厚
                if (p_h_H == 0) p_h_H = m_H;

                //获取单筋
                String p_singleJ_DiJin_Left = m_parts.GetOtherParaValue(i, "J_X_Left");
                String p_singleJ_DiJin_Left_Y = m_parts.GetOtherParaValue(i, "J_Y_Left");
                String p_singleJ_DiJin_Right = m_parts.GetOtherParaValue(i, "J_X_Right");
                String p_singleJ_DiJin_Right_Y = m_parts.GetOtherParaValue(i, "J_Y_Right");
                String p_singleJ_Fujin = m_parts.GetOtherParaValue(i, "FJ_X");

                //获取附筋的弯折
                String p_FJ = m_parts.GetOtherParaValue(i, "WZ_FJ");       
                String p_wz_fjLeft = p_FJ;
                String p_wz_fjRight = p_FJ;
                // The split happens only when a slash appears after the first character: "a/b"
                // gives left "a" and right "b". A string with no slash, or one starting with a
                // slash, is used whole for both sides, and anything after a second slash is
                // ignored.
                if (p_FJ.IndexOf("/") > 0) //有分割符
                {
                    String[] strArray = p_FJ.Split('/');
                    p_wz_fjLeft = strArray[0];
                    p_wz_fjRight = strArray[1];
                }

                //获取附筋1、2
                String p_singleJ_Fujin_Left1 = m_parts.GetOtherParaValue(i, "FJ_Y_Left");
                String p_singleJ_Fujin_Right1 = m_parts.GetOtherParaValue(i, "FJ_Y_Right");


                //获取暗梁筋
                String p_singleJ_JoinLiang = m_parts.GetOtherParaValue(i, "J_AJ");
                String p_singleJ_JiaJ = m_parts.GetOtherParaValue(i, "J_JiaJ");

                //分布筋 
                String p_singleJ_FenBuJin_DiJin = m_parts.GetOtherParaValue(i, "J_FBJ");

                //获取埋深
                String p_maoShen = m_parts.GetOtherParaValue(i, "ML");
                String p_maoShen1 = m_parts.GetOtherParaValue(i, "ML1");
                String p_maoShen_c = p_maoShen;
                String p_maoShen_c2 = p_maoShen;
                String p_maoShen1_c = p_maoShen1;
                String p_maoShen1_c2 = p_maoShen1;
                // ML follows the same slash rule; its first part sets the left bottom bar bend and
                // its second part the right one.
                if (p_maoShen.IndexOf("/") > 0)
                {
                    String[] strArray = p_maoShen.Split('/');
                    p_maoShen_c = strArray[0];
                    p_maoShen_c2 = strArray[1];
                }
                // ML1 follows the same slash rule; its two parts become the left and right bends
                // of the horizontal bars.
                if (p_maoShen1.IndexOf("/") > 0)
                {
                    String[] strArray = p_maoShen1.Split('/');
                    p_maoShen1_c = strArray[0];
                    p_maoShen1_c2 = strArray[1];
                }

                //定义计算中的变量
                int p_lenCtrl = 0;
                int p_width_realJ = 0;

                // One fixed count mode is used for every bar count in this method; CaleSingleB_1
                // instead reads its mode from the part parameters.
                String p_paraLenKind = "四舍五入+1";
                //各参数的csc值
                double p_slope_csc_A1B1 = (double)p_h_H1 / (double)(p_length_L1 + p_slope_A1);
                // The hypotenuse is rounded to a whole number before dividing, so for 300 and 400
                // it is exactly 500 and sin is 0.6, while other sizes give slightly approximate
                // ratios.
                double p_slope_sin_A1B1 = p_h_H1 / Math.Round(Math.Sqrt(p_h_H1 * p_h_H1 + (p_length_L1 + p_slope_A1) * (p_length_L1 + p_slope_A1)));
                // Cosine of the left slope, run over rounded hypotenuse: 400 / 500 = 0.8. Dividing
                // a horizontal length by it gives the length along the slope.
                double p_slope_cos_A1B1 = (p_length_L1 + p_slope_A1) / Math.Round(Math.Sqrt(p_h_H1 * p_h_H1 + (p_length_L1 + p_slope_A1) * (p_length_L1 + p_slope_A1)));

                // The right slope pairs H2 with L2 + A4; with H2 = 300 and L2 + A4 = 300 the ratio
                // is 1.0, and the rounded hypotenuse 424 gives sin and cos of about 0.7075.
                double p_slope_csc_A2B2 = (double)p_h_H2 / (double)(p_length_L2 + p_slope_A4);
                double p_slope_sin_A2B2 = p_h_H2 / Math.Round(Math.Sqrt(p_h_H2 * p_h_H2 + (p_length_L2 + p_slope_A4) * (p_length_L2 + p_slope_A4)));
                double p_slope_cos_A2B2 = (p_length_L2 + p_slope_A4) / Math.Round(Math.Sqrt(p_h_H2 * p_h_H2 + (p_length_L2 + p_slope_A4) * (p_length_L2 + p_slope_A4)));

                // Tangent addition formula applied to the two rise-over-run ratios: 0.75 and 1.0
                // give 1.75 / (1 - 0.75) = 7.
                double p_h_H3H = (p_slope_csc_A1B1 + p_slope_csc_A2B2) / (1 - p_slope_csc_A1B1 * p_slope_csc_A2B2);
                // Sine addition formula sin a cos b + cos a sin b, the sine of the summed slope
                // angles: 0.6 * 0.7075 + 0.8 * 0.7075 is about 0.9905. The bottom bars divide the
                // thickness term by this value.
                double p_scale_bHD_1 = p_slope_sin_A1B1 * p_slope_cos_A2B2 + p_slope_cos_A1B1 * p_slope_sin_A2B2;


                #endregion
                #region 底筋

                // Each bar group is created only when its tag string is non-empty; an empty tag
                // adds nothing for that group.
                if (p_singleJ_DiJin_Left != "")
                {
                    
                    // The tag string is parsed into a clsTag, and GetCaleInfo supplies the
                    // calculation data whose MaoLen is passed on as M.
                    PE.Format.clsTag p_pTag_DiJin_Left = new clsTag(p_singleJ_DiJin_Left);
                    clsCaleInfo p_infoDiJin_Left = GetCaleInfo(p_pTag_DiJin_Left.TagJ);
                    // The diameter as d and MaoLen as M are handed with the ML expression to
                    // GetWffsBySwapPara, and the returned string is evaluated to an integer bend
                    // length.
                    ArrayList cParas = new ArrayList();//创建一些参数
                    PE.Para.clsBasePara cPara = new PE.Para.clsBasePara();
                    cPara.Name = "d";
                    cPara.Value = p_pTag_DiJin_Left.TagJ.Dia.ToString();
                    cParas.Add(cPara);
                    cPara = new PE.Para.clsBasePara();
                    cPara.Name = "M";
                    cPara.Value = p_infoDiJin_Left.MaoLen.ToString();
                    cParas.Add(cPara);
                    int p_wz_DiJin_Left = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(cParas, p_maoShen_c)));

                    // Sloped length of L1 plus the thickness less m_BHC divided by the
                    // summed-angle sine. With L1 = 360, cos 0.8, HD = 120, m_BHC = 20 and sine
                    // 0.9905: 450 + 100.96 = 550.96, which the int cast truncates to 550.
                    p_lenCtrl = (int)(p_length_L1 / p_slope_cos_A1B1 + (p_h_H - m_BHC) / p_scale_bHD_1);
                    p_width_realJ = p_width_B - p_width_B2 - p_width_B3 - 100;
                    PE.GJ.clsSingleJ p_jDiJin_Left = new clsSingleJ(p_pTag_DiJin_Left.TagJ, p_infoDiJin_Left);
                    p_jDiJin_Left.Name = "横向底筋-左板";
                    // The count is kept as an expression string such as "3000-200-200-100" for B =
                    // 3000 and B2 = B3 = 200, and the next line evaluates it into Num.
                    p_jDiJin_Left.NumWffs = clsPub.GetNumWffs(p_paraLenKind, p_width_B+"-"+p_width_B2+"-"+p_width_B3+"-100", p_pTag_DiJin_Left.TagJ.JMSpace);   
                    p_jDiJin_Left.Num = clsPub.ToInt(clsPub.CalExpression(p_jDiJin_Left.NumWffs));
                    // The rate check only chooses between shape codes 125 and 124; length and bend
                    // are the same in both branches.
                    if (App.clsFunction.GetJRate(p_jDiJin_Left.Rate) == 1)
                    {
                        p_jDiJin_Left.Code = clsPub.GetJCode("125", p_lenCtrl, p_wz_DiJin_Left);
                    }
                    else
                    {
                        p_jDiJin_Left.Code = clsPub.GetJCode("124", p_lenCtrl, p_wz_DiJin_Left);
                    }
                    m_JPackages[i].JCollection.Add(p_jDiJin_Left);
                    // After each Add, FillSingleID is called with the method label, a per-group
                    // label and the row id, so the labels here distinguish the four bottom bar
                    // groups.
                    m_JPackages[i].JCollection.FillSingleID("坡屋面2", "底筋-#1", p_rowID);
                }



                //********************
                if (p_singleJ_DiJin_Right != "")
                {

                    PE.Format.clsTag p_pTag_DiJin_Right = new clsTag(p_singleJ_DiJin_Right);
                    clsCaleInfo p_infoDiJin_Right = GetCaleInfo(p_pTag_DiJin_Right.TagJ);
                    ArrayList cParas = new ArrayList();//创建一些参数
                    PE.Para.clsBasePara cPara = new PE.Para.clsBasePara();
                    cPara.Name = "d";
                    cPara.Value = p_pTag_DiJin_Right.TagJ.Dia.ToString();
                    cParas.Add(cPara);
                    cPara = new PE.Para.clsBasePara();
                    cPara.Name = "M";
                    cPara.Value = p_infoDiJin_Right.MaoLen.ToString();
                    cParas.Add(cPara);
                    int p_wz_DiJin_Right = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(cParas, p_maoShen_c2)));

                    // The right bottom bar uses L2 and the right cosine, but shares the
                    // summed-angle thickness term with the left bar and takes its bend from the
                    // second ML part.
                    p_lenCtrl = (int)(p_length_L2 / p_slope_cos_A2B2 + (p_h_H - m_BHC) / p_scale_bHD_1);
                    p_width_realJ = p_width_B - p_width_B2 - p_width_B3 - 100;
                    PE.GJ.clsSingleJ p_jDiJin_Right = new clsSingleJ(p_pTag_DiJin_Right.TagJ, p_infoDiJin_Right);
                    p_jDiJin_Right.Name = "横向底筋-右板";
                    p_jDiJin_Right.NumWffs = clsPub.GetNumWffs(p_paraLenKind, p_width_B + "-" + p_width_B2 + "-" + p_width_B3 + "-100", p_pTag_DiJin_Right.TagJ.JMSpace);
                    p_jDiJin_Right.Num = clsPub.ToInt(clsPub.CalExpression(p_jDiJin_Right.NumWffs));
                    if (App.clsFunction.GetJRate(p_jDiJin_Right.Rate) == 1)
                    {
                        p_jDiJin_Right.Code = clsPub.GetJCode("125", p_lenCtrl, p_wz_DiJin_Right);
                    }
                    else
                    {
                        p_jDiJin_Right.Code = clsPub.GetJCode("124", p_lenCtrl, p_wz_DiJin_Right);
                    }
                    m_JPackages[i].JCollection.Add(p_jDiJin_Right);
                    m_JPackages[i].JCollection.FillSingleID("坡屋面2", "底筋-#3", p_rowID);
                }

                //***************************************


                if (p_singleJ_DiJin_Left_Y != "")
                {

                    PE.Format.clsTag p_pTag_DiJin_Left_Y = new clsTag(p_singleJ_DiJin_Left_Y);
                    clsCaleInfo p_infoDiJin_Left_Y  = GetCaleInfo(p_pTag_DiJin_Left_Y.TagJ);
                  


                    // Longitudinal bars on the left slope run the full width B. They are spread
                    // over the sloped length of L1 - A2, less 50 and half the diameter: L1 = 360,
                    // A2 = 40, cos 0.8 and diameter 12 give 400 - 50 - 6 = 344.
                    p_lenCtrl = (int)(p_width_B);
                    p_width_realJ = (int)((p_length_L1 - p_slope_A2) / p_slope_cos_A1B1 - 50 - p_pTag_DiJin_Left_Y.TagJ.Dia / 2);
                    // GetSingleJ_Ortho builds the bar from length, spread, count mode and tag, and
                    // no bend expression is passed for these bars.
                    PE.GJ.clsSingleJ p_jDiJin_Left_Y = clsCaleJ.GetSingleJ_Ortho(p_lenCtrl, p_width_realJ, p_paraLenKind, p_pTag_DiJin_Left_Y, p_infoDiJin_Left_Y);
                    p_jDiJin_Left_Y.Name = "纵向底筋-左板";
                    m_JPackages[i].JCollection.Add(p_jDiJin_Left_Y);
                    m_JPackages[i].JCollection.FillSingleID("坡屋面2", "底筋-#2", p_rowID);
                }

                //*********************
                if (p_singleJ_DiJin_Right_Y != "")
                {

                    PE.Format.clsTag p_pTag_DiJin_Right_Y = new clsTag(p_singleJ_DiJin_Right_Y);
                    clsCaleInfo p_infoDiJin_Right_Y = GetCaleInfo(p_pTag_DiJin_Right_Y.TagJ);



                    p_lenCtrl = (int)(p_width_B);
                    // The right longitudinal spread uses L2 - A3 and the right slope cosine.
                    p_width_realJ = (int)((p_length_L2 - p_slope_A3) / p_slope_cos_A2B2 - 50 - p_pTag_DiJin_Right_Y.TagJ.Dia / 2);
                    PE.GJ.clsSingleJ p_jDiJin_Right_Y = clsCaleJ.GetSingleJ_Ortho(p_lenCtrl, p_width_realJ, p_paraLenKind, p_pTag_DiJin_Right_Y, p_infoDiJin_Right_Y);
                    p_jDiJin_Right_Y.Name = "纵向底筋-右板";
                    p_jDiJin_Right_Y.SetID("坡屋面2", "底筋-#4", p_pTag_DiJin_Right_Y.TagJ, 0);
                    m_JPackages[i].JCollection.Add(p_jDiJin_Right_Y);
                    m_JPackages[i].JCollection.FillSingleID("坡屋面2", "底筋-#4", p_rowID);
                }


                #endregion
                #region 负筋

                //负筋*****************************************************************
                if (p_singleJ_Fujin != "")
                {
                    // A single transverse negative bar crosses both slopes, with its own bend at
                    // each end.
                    ArrayList cParas = new ArrayList();//创建一些参数
                    PE.Format.clsTag p_pTag_Fujin = new clsTag(p_singleJ_Fujin);
                    clsCaleInfo p_infoFujin = GetCaleInfo(p_pTag_Fujin.TagJ);

                    PE.Para.clsBasePara cPara = new PE.Para.clsBasePara();
                    cPara.Name = "d";
                    cPara.Value = p_pTag_Fujin.TagJ.Dia.ToString();
                    cParas.Add(cPara);
                    cPara = new PE.Para.clsBasePara();
                    cPara.Name = "M";
                    cPara.Value = p_infoFujin.MaoLen.ToString();
                    cParas.Add(cPara);

                    // The left bend comes from the first WZ_FJ part and the right bend from the
                    // second, both evaluated with the same d and M values.
                    int p_wz_Fujin_Left = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(cParas, p_wz_fjLeft)));
                    int p_wz_Fujin_Right = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(cParas, p_wz_fjRight)));

                    // Sloped length of the left run less m_BHC: (400 - 20) / 0.8 = 475.
                    int p_lenCtrl_Left = (int)((p_length_L1 + p_slope_A1 - m_BHC) / p_slope_cos_A1B1);
                    // The right leg uses L2 + A4 and the right cosine, so asymmetric slopes give
                    // legs of different lengths.
                    int p_lenCtrl_Right = (int)((p_length_L2 + p_slope_A4 - m_BHC) / p_slope_cos_A2B2);
                    p_width_realJ = p_width_B - p_width_B2 - p_width_B3 - 100;
                    
                    PE.GJ.clsSingleJ p_jFujin = new clsSingleJ(p_pTag_Fujin.TagJ, p_infoFujin);
                    p_jFujin.NumWffs = clsPub.GetNumWffs(p_paraLenKind, p_width_B + "-" + p_width_B2 + "-" + p_width_B3 + "-100", p_pTag_Fujin.TagJ.JMSpace);   
                    p_jFujin.Num = clsPub.ToInt(clsPub.CalExpression(p_jFujin.NumWffs));
                    p_jFujin.Name = "横向负筋";
                    if (App.clsFunction.GetJRate(p_jFujin.Rate) == 1)
                    {
                        // The code values go in order: left bend, left length, right length, right
                        // bend. Only the rate check decides between 361-2 and 361.
                        p_jFujin.Code = clsPub.GetJCode("361-2", p_wz_Fujin_Left, p_lenCtrl_Left, p_lenCtrl_Right, p_wz_Fujin_Right);
                    }
                    else
                    {
                        p_jFujin.Code = clsPub.GetJCode("361", p_wz_Fujin_Left, p_lenCtrl_Left, p_lenCtrl_Right, p_wz_Fujin_Right);
                    }
                    m_JPackages[i].JCollection.Add(p_jFujin);
                    m_JPackages[i].JCollection.FillSingleID("坡屋面2", "负筋-#1", p_rowID);
                }

                //***********
                if (p_singleJ_Fujin_Left1 != "")
                {

                    PE.Format.clsTag p_pTag_Fujin_Left1 = new clsTag(p_singleJ_Fujin_Left1);
                    clsCaleInfo p_infoFujin_Left1 = GetCaleInfo(p_pTag_Fujin_Left1.TagJ);


                    // Longitudinal negative bars span B + B1 + B4 less m_BHC at both ends: 3000 +
                    // 300 + 300 - 40 = 3560.
                    p_lenCtrl = (int)(p_width_B + p_width_B1 + p_width_B4 - 2*m_BHC);
                    p_width_realJ = (int)((p_length_L1 - p_slope_A2) / p_slope_cos_A1B1 - 50 - p_pTag_Fujin_Left1.TagJ.Dia / 2);
                    PE.GJ.clsSingleJ p_jFujin_Left1 = new clsSingleJ(p_pTag_Fujin_Left1.TagJ,p_infoFujin_Left1);
             

                    // The count comes straight from GetJNum on the integer spread, rather than
                    // from a stored expression string as for the transverse bars.
                    p_jFujin_Left1.Num = clsPub.GetJNum(p_paraLenKind, p_width_realJ, p_pTag_Fujin_Left1.TagJ.JMSpace);
                    p_jFujin_Left1.Name = "纵向负筋-左板";
                    // Both end legs equal the thickness less two m_BHC, for example 120 - 40 = 80,
                    // with direction "Up".
                    p_jFujin_Left1.Code = clsCaleJ.GetJCode_VerMao(p_jFujin_Left1.Rate, "Up", p_lenCtrl, p_h_H - 2 * m_BHC, p_h_H - 2 * m_BHC);
                    m_JPackages[i].JCollection.Add(p_jFujin_Left1);
                    m_JPackages[i].JCollection.FillSingleID("坡屋面2", "负筋-#2", p_rowID);
                }


                //*******
                if (p_singleJ_Fujin_Right1 != "")
                {

                    PE.Format.clsTag p_pTag_Fujin_Right1 = new clsTag(p_singleJ_Fujin_Right1);
                    clsCaleInfo p_infoFujin_Right1 = GetCaleInfo(p_pTag_Fujin_Right1.TagJ);


                    p_lenCtrl = (int)(p_width_B + p_width_B1 + p_width_B4 - 2 * m_BHC);
                    p_width_realJ = (int)((p_length_L2 - p_slope_A3) / p_slope_cos_A2B2 - 50 - p_pTag_Fujin_Right1.TagJ.Dia / 2);
                    PE.GJ.clsSingleJ p_jFujin_Right1 = new clsSingleJ(p_pTag_Fujin_Right1.TagJ, p_infoFujin_Right1);
                    
                    p_jFujin_Right1.Num = clsPub.GetJNum(p_paraLenKind, p_width_realJ, p_pTag_Fujin_Right1.TagJ.JMSpace);
                    p_jFujin_Right1.Name = "纵向负筋-右板";
                    p_jFujin_Right1.Code = clsCaleJ.GetJCode_VerMao(p_jFujin_Right1.Rate, "Up", p_lenCtrl, p_h_H - 2 * m_BHC, p_h_H - 2 * m_BHC);
                    m_JPackages[i].JCollection.Add(p_jFujin_Right1);
                    m_JPackages[i].JCollection.FillSingleID("坡屋面2", "负筋-#3", p_rowID);
                }
                #endregion

                #region 暗梁筋

                //横向暗梁钢筋*****************************************************************
                if (p_singleJ_JoinLiang != "")
                {
                    // The hidden beam bar uses the same full length as the longitudinal negative
                    // bars.
                    p_lenCtrl = p_width_B + p_width_B1 + p_width_B4 - 2 * m_BHC;
                    
                    ArrayList cParas = new ArrayList();//创建一些参数
                    PE.Para.clsBasePara cPara = new PE.Para.clsBasePara();
                  

                    //暗梁钢筋
                    PE.Format.clsTag p_pTag_Liang = new clsTag(p_singleJ_JoinLiang);
                    clsCaleInfo p_infoLiang = GetCaleInfo(p_pTag_Liang.TagJ);
             
                    // Only d is added to the parameter list here; the other bend calculations also
                    // supply M.
                    cPara.Name = "d";
                    cPara.Value = p_pTag_Liang.TagJ.Dia.ToString();
                    cParas.Add(cPara);

                    int p_wz_JoinLiang = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(cParas, p_layNum)));
                   
                    PE.GJ.clsSingleJ p_jJoinLiang = new clsSingleJ(p_pTag_Liang.TagJ, p_infoLiang);
                    // Both ends get the same bend, evaluated from the part-level WZ_AnJin
                    // expression.
                    p_jJoinLiang.Code = clsCaleJ.GetJCode_VerMao(p_jJoinLiang.Rate, "Up", p_lenCtrl, p_wz_JoinLiang, p_wz_JoinLiang);
                    p_jJoinLiang.Name = "暗梁筋";                   
                    // The count is taken from the tag's own Num, not derived from a spacing.
                    p_jJoinLiang.Num = p_pTag_Liang.TagJ.Num;

                    m_JPackages[i].JCollection.Add(p_jJoinLiang);
                    m_JPackages[i].JCollection.FillSingleID("坡屋面2", "暗梁筋", p_rowID);
                }

                //加强筋*****************************************************************
                if (p_singleJ_JiaJ != "")
                {
                    // The length is the height H3 less two m_BHC, divided by each slope's
                    // rise-over-run ratio and summed: with H3 = 300 and m_BHC = 20, 260 / 0.75 +
                    // 260 / 1.0 is about 606.7, truncated to 606.
                    p_lenCtrl = (int)((p_h_H3 - m_BHC * 2) / p_slope_csc_A1B1 + (p_h_H3 - m_BHC * 2) / p_slope_csc_A2B2);
                
                    ArrayList cParas = new ArrayList();//创建一些参数
                    PE.Para.clsBasePara cPara = new PE.Para.clsBasePara();
                    
                    PE.Format.clsTag p_pTag_JiaJ = new clsTag(p_singleJ_JiaJ);
                    clsCaleInfo p_infoJiaj = GetCaleInfo(p_pTag_JiaJ.TagJ);

                    cPara.Name = "d";
                    cPara.Value = p_pTag_JiaJ.TagJ.Dia.ToString();
                    cParas.Add(cPara);
                    cPara = new PE.Para.clsBasePara();
                    cPara.Name = "M";
                    cPara.Value = p_infoJiaj.MaoLen.ToString();
                    cParas.Add(cPara);

                    // The left and right bends come from the two parts of ML1, each evaluated with
                    // the same d and M values.
                    int p_wz_JiaJ_Left = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(cParas, p_maoShen1_c)));
                    int p_wz_JiaJ_Right = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(cParas, p_maoShen1_c2)));

                    PE.GJ.clsSingleJ p_jJiaJ = new clsSingleJ(p_pTag_JiaJ.TagJ, p_infoJiaj);
                     p_jJiaJ.NumWffs = clsPub.GetNumWffs(p_paraLenKind, p_width_B + "-" + p_width_B2 + "-" + p_width_B3 + "-100", p_pTag_JiaJ.TagJ.JMSpace);   
                    p_jJiaJ.Num = clsPub.ToInt(clsPub.CalExpression(p_jJiaJ.NumWffs));
                    p_jJiaJ.Name = "水平加筋";
                    if (App.clsFunction.GetJRate(p_jJiaJ.Rate) == 1)
                    {
                        // The rate check picks code 207 or 206; both take the length followed by
                        // the left and right bends.
                        p_jJiaJ.Code = clsPub.GetJCode("207",  p_lenCtrl,p_wz_JiaJ_Left, p_wz_JiaJ_Right);
                    }
                    else
                    {
                        p_jJiaJ.Code = clsPub.GetJCode("206", p_lenCtrl,p_wz_JiaJ_Left, p_wz_JiaJ_Right);
                    }
                    m_JPackages[i].JCollection.Add(p_jJiaJ);
                    m_JPackages[i].JCollection.FillSingleID("坡屋面2", "水平加筋-#1", p_rowID);
                }



                #endregion

                #region  分布筋
                //分布筋*****************************************************************
                if (p_singleJ_FenBuJin_DiJin != "")
                {

                    // Distribution bars run the same full length as the longitudinal negative
                    // bars.
                    p_lenCtrl = p_width_B + p_width_B1 + p_width_B4 - m_BHC * 2;
                    // Both terms subtract the thickness measured along the left slope, HD / cos1,
                    // from H3. With H3 = 300, HD = 120 and cos1 = 0.8 that gives 150, and 150 /
                    // 0.75 + 150 / 1.0 - 100 = 250.
                    p_width_realJ = (int)((p_h_H3 - p_h_H / p_slope_cos_A1B1) / p_slope_csc_A1B1 + (p_h_H3 - p_h_H / p_slope_cos_A1B1) / p_slope_csc_A2B2) - 100;
            

                    PE.Format.clsTag p_pTag_FenBuJin_DiJin = new clsTag(p_singleJ_FenBuJin_DiJin);
                    clsCaleInfo p_infoFenBuJin_DiJin = GetCaleInfo(p_pTag_FenBuJin_DiJin.TagJ);
                    PE.GJ.clsSingleJ p_jFenBuJin_DiJin = new clsSingleJ(p_pTag_FenBuJin_DiJin.TagJ, p_infoFenBuJin_DiJin);
                    p_jFenBuJin_DiJin.Name = "分布筋";
                    p_jFenBuJin_DiJin.Num = clsPub.GetJNum(p_paraLenKind, p_width_realJ, p_pTag_FenBuJin_DiJin.TagJ.JMSpace);
                    // GetJCode_Orth takes only the rate and the length, so these bars have no
                    // bends.
                    p_jFenBuJin_DiJin.Code = clsCaleJ.GetJCode_Orth(p_jFenBuJin_DiJin.Rate, p_lenCtrl);
                    m_JPackages[i].JCollection.Add(p_jFenBuJin_DiJin);
                    m_JPackages[i].JCollection.FillSingleID("坡屋面2", "分布筋-#1", p_rowID);

                }
                #endregion



            }
        }
        //*************************************************************************************
        //函数名:GetUpOtherParaValue
        //功  能:向上查找其他参数的值
        //参  数:
        //      p_curRow     输入  当前行
        //      p_paraName   输入  参数名
        //返回值:
        //      String  返回结果
        //异常描述:
        //       
        //**************************************************************************************
        private String GetUpOtherParaValue(int p_curRow, String p_paraName)
        {
            String result = "";
            // The search starts at the row above p_curRow and walks back to row 0. For p_curRow 3
            // it checks rows 2, 1 and 0 and returns the first non-empty value; for p_curRow 0, or
            // when all those rows are empty, it returns "".
            for (int i = p_curRow - 1; i >= 0; i--)
            {
                String strv = m_parts.GetOtherParaValue(i, p_paraName);
                if (strv != "")
                {
                    result = strv;
                    break;
                }

            }

            return result;
        }
        //*************************************************************************************
        //函数名:CaleSingleB_1
        //功  能:独立坡屋面计算框架
        //参  数:
        //      无
        //返回值:
        //      无
        //异常描述:
        //       
        //**************************************************************************************
        private void CaleSingleB_1()
        {
            

            //加入一个集合
            m_JPackages.AddNewPackage(m_name);
            // Only the Num of the last package is set here, from m_num; the bars below are all
            // added through m_JPackages[0].
            m_JPackages[m_JPackages.Count - 1].Num = m_num;

            #region 获取参数

            //获取坡度
            int p_slope_A1 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("A1", "B")));//左1
            int p_slope_A2 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("A2", "B")));//左2
            int p_slope_A3 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("A3", "B")));//右1
            int p_slope_A4 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("A4", "B")));//右2

            //获取宽度
            int p_width_B1 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("B1", "B")));//左1
            int p_width_B2 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("B2", "B")));//左2
            int p_width_B3 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("B3", "B")));//右1
            int p_width_B4 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("B4", "B")));//右2
                        
            //获取长
            int p_length_X = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("X", "B")));//X
            int p_length_Y = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("Y", "B")));//Y

            //获取边距
            int p_edgeMaoDist_LF1 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("LF1", "B")));//LF1
            int p_edgeMaoDist_LF2 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("LF2", "B")));//LF2
            int p_edgeMaoDist_LF3 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("LF3", "B")));//LF3
            int p_edgeMaoDist_LF4 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("LF4", "B")));//LF4

            //获取长度
            int p_length_L1 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("L1", "B")));//左1
            int p_length_L2 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("L2", "B")));//左2
            int p_length_L3 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("L3", "B")));//右1
            int p_length_L4 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("L4", "B")));//右2

            int p_edgeMaoLen_LD1 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("LD1", "B")));//LD1
            int p_edgeMaoLen_LD2 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("LD2", "B")));//LD2
            int p_edgeMaoLen_LD3 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("LD3", "B")));//LD3
            int p_edgeMaoLen_LD4 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("LD4", "B")));//LD4

            //获取高度
            int p_h = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("H", "B")));//H
            int p_h_H1 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("H1", "B")));//左1
            int p_h_H2 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("H2", "B")));//左2
            int p_h_H3 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("H3", "B")));//右1
            int p_h_H4 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("H4", "B")));//右2
            // A zero edge height falls back to the general height H. These per-edge heights reach
            // the negative bar helper only when that edge's LF distance is positive.
            if (p_h_H1 == 0) p_h_H1 = p_h;
            if (p_h_H2 == 0) p_h_H2 = p_h;
            if (p_h_H3 == 0) p_h_H3 = p_h;
            if (p_h_H4 == 0) p_h_H4 = p_h;

            //获取单筋
            String p_singleJ_Fujin_Left = m_parts.GetIcoParaValue("JF1", "B");
            String p_singleJ_Fujin_Right = m_parts.GetIcoParaValue("JF2", "B");
            String p_singleJ_Fujin_Up = m_parts.GetIcoParaValue("JF3", "B");
            String p_singleJ_Fujin_Down = m_parts.GetIcoParaValue("JF4", "B");
            String p_singleJ_DiJin_X = m_parts.GetIcoParaValue("JX", "B");
            String p_singleJ_DiJin_Y = m_parts.GetIcoParaValue("JY", "B");

            //分布筋 
            String p_singleJ_FenBuJin_FuJin = m_parts.GetIcoParaValue("JFB_FuJin", "B");
            

            #endregion

            #region 底筋
            int p_lenCtrl = 0;
            int p_width_realJ = 0;
            // The three known length-kind labels become the codes "1", "2" and "3"; any other
            // value is passed on unchanged.
            string p_paraLenKind = m_parts.GetParaValue("LenKind_DiJin");
            if (p_paraLenKind == "梁外侧-2*保护层")
            {
                p_paraLenKind = "1";
            }
            else if (p_paraLenKind == "中心线")
            {
                p_paraLenKind = "2";
            }
            else if (p_paraLenKind == "净长+2*锚固")
            {
                p_paraLenKind = "3";
            }

            //加入横向底筋，使用clsCaleJ类的方法
            if (p_singleJ_DiJin_X!="")
            {
                // Transverse bottom bars run the length X, and their spread is described by
                // GetLf_String from Y, B2 and B3.
                p_lenCtrl = p_length_X;

                string p_npara=clsCaleJ.GetLf_String(p_length_Y,p_width_B2,p_width_B3);
                AddSingleJ_DiJin(m_JPackages[0], "横向底筋", p_paraLenKind,1, p_singleJ_DiJin_X, p_lenCtrl, p_npara, p_edgeMaoLen_LD1, p_edgeMaoLen_LD3,
                    p_slope_A1, p_slope_A2, p_slope_A3, p_slope_A4);
                
                // Bottom distribution bars are added only when one direction of bottom bars is
                // given; their length is Y - B2 - B3, for example 6000 - 400 = 5600.
                if (p_singleJ_DiJin_Y == "")
                {
                    //添加分布筋
                    p_lenCtrl = p_length_Y - p_width_B2 - p_width_B3;

                    String p_singleJ_FenBuJin_DiJin = m_parts.GetIcoParaValue("JFB_DiJin", "B");
                    p_npara = clsCaleJ.GetLf_String(p_length_X, p_slope_A2, p_slope_A3);
                    AddSingleJ_FenBuJin(m_JPackages[0], "底筋分布筋", 1, p_singleJ_FenBuJin_DiJin, p_lenCtrl, p_npara);

                    // When LD1 or LD3 is positive, another distribution set is added with the same
                    // length and spread string as the main set, under its own name.
                    if (p_edgeMaoLen_LD1 > 0)
                    {
                        p_lenCtrl = p_length_Y - p_width_B2 - p_width_B3;
                        p_width_realJ = p_edgeMaoLen_LD1;
                        AddSingleJ_FenBuJin(m_JPackages[0], "底筋分布筋(左边板)", 1, p_singleJ_FenBuJin_DiJin, p_lenCtrl, p_npara);
                    }
                    if (p_edgeMaoLen_LD3 > 0)
                    {
                        p_lenCtrl = p_length_Y - p_width_B2 - p_width_B3 ;
                        p_width_realJ = p_edgeMaoLen_LD3;
                        AddSingleJ_FenBuJin(m_JPackages[0], "底筋分布筋(右边板)", 1, p_singleJ_FenBuJin_DiJin, p_lenCtrl, p_npara);
                    }

                    
                }
            }
            if (p_singleJ_DiJin_Y != "")
            {
                p_lenCtrl = p_length_Y;

                string p_npara = clsCaleJ.GetLf_String(p_length_X, p_slope_A2, p_slope_A3);
                AddSingleJ_DiJin(m_JPackages[0], "纵向底筋",p_paraLenKind, 1, p_singleJ_DiJin_Y, p_lenCtrl, p_npara, p_edgeMaoLen_LD2, p_edgeMaoLen_LD4,
                   p_width_B1, p_width_B2, p_width_B3, p_width_B4);

                // This mirrors the X case: if only Y bottom bars exist, the distribution bars run
                // X - A2 - A3 and are spread using Y, B2 and B3.
                if (p_singleJ_DiJin_X == "")
                {
                    p_lenCtrl = p_length_X - p_slope_A2 - p_slope_A3;

                    String p_singleJ_FenBuJin_DiJin = m_parts.GetIcoParaValue("JFB_DiJin", "B");
                    p_npara = clsCaleJ.GetLf_String(p_length_Y, p_width_B2, p_width_B3);
                    AddSingleJ_FenBuJin(m_JPackages[0], "底筋分布筋", 1, p_singleJ_FenBuJin_DiJin, p_lenCtrl, p_npara);

                    // LD2 and LD4 add extra named distribution sets in the same way that LD1 and
                    // LD3 do for the other direction.
                    if (p_edgeMaoLen_LD2 > 0)
                    {
                        p_lenCtrl = p_length_X - p_slope_A2 - p_slope_A3;
                        p_width_realJ = p_edgeMaoLen_LD2;
                        AddSingleJ_FenBuJin(m_JPackages[0], "底筋分布筋(上边板)", 1, p_singleJ_FenBuJin_DiJin, p_lenCtrl, p_npara);
                    }
                    if (p_edgeMaoLen_LD4 > 0)
                    {
                        p_lenCtrl = p_length_X - p_slope_A2 - p_slope_A3 ;
                        p_width_realJ = p_edgeMaoLen_LD4;
                        AddSingleJ_FenBuJin(m_JPackages[0], "底筋分布筋(下边板)", 1, p_singleJ_FenBuJin_DiJin, p_lenCtrl, p_npara);
                    }

                    
                }
            }

          

            #endregion

            #region 负筋

            // These three values are reassigned by each of the four negative bar blocks before
            // use, so no value carries over from one edge to the next.
            int p_mj = 0;
            int p_wz = 0;
            int p_wz_fj = 0;
           

            //第一负筋***************************************
            if (p_singleJ_Fujin_Left != "")
            {

                p_mj = p_edgeMaoDist_LF1;
                // The left edge bar length control is A1 + A2, and its bend or extension value
                // p_wz is L1.
                p_lenCtrl = p_slope_A1 + p_slope_A2;
                p_wz = p_length_L1;

     
                string p_npara = clsCaleJ.GetLf_String(p_length_Y,p_width_B2,p_width_B3);


                // A positive edge distance selects the helper overload that also takes the edge
                // height; otherwise the shorter overload gets the general height H and an empty
                // string.
                if (p_mj > 0)
                {
                    AddSingleJ_FuJin(m_JPackages[0], "横向负筋(左)", 1, p_singleJ_Fujin_Left, p_lenCtrl, p_mj, p_wz, p_npara, p_h_H1, p_h);
                }
                else
                {
                    AddSingleJ_FuJin(m_JPackages[0], "横向负筋(左)",1,  p_singleJ_Fujin_Left, p_lenCtrl, p_wz, p_npara, p_h, "");
                }

                //加分布筋
                p_wz_fj = p_length_Y - p_width_B2 - p_width_B3;
                if (p_singleJ_Fujin_Right != "") p_wz_fj -= p_length_L2;
                if (p_singleJ_Fujin_Down != "") p_wz_fj -= p_length_L4;

                // A positive edge distance adds a distribution set whose spread is that distance
                // less 50, for example LF1 = 600 gives 550.
                if (p_mj > 0)//上板
                {
                    p_width_realJ = p_mj - 50;
                    AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], "负筋分布筋", 1, p_singleJ_FenBuJin_FuJin, p_wz_fj, p_width_realJ);
                }

                // A positive L1 adds a second distribution set spread over L1 less 50, so an edge
                // can get zero, one or two sets.
                if (p_wz > 0)//下板
                {
                    p_width_realJ = p_wz - 50;
                    AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], "负筋分布筋", 1, p_singleJ_FenBuJin_FuJin, p_wz_fj, p_width_realJ);
                }
            }

            //第二负筋***************************************
            if (p_singleJ_Fujin_Right != "")
            {
                p_mj = p_edgeMaoDist_LF2;
                // The upper longitudinal bar uses B1 + B2 as length control, L2 as p_wz, and a
                // spread string built from X, A2 and A3.
                p_lenCtrl = p_width_B1 + p_width_B2;
                p_wz = p_length_L2;

              
                string p_npara = clsCaleJ.GetLf_String(p_length_X, p_slope_A2, p_slope_A3);

                if (p_mj > 0)
                {
                    AddSingleJ_FuJin(m_JPackages[0], "纵向负筋(上)", 1, p_singleJ_Fujin_Right, p_lenCtrl, p_mj, p_wz, p_npara, p_h_H2, p_h);
                }
                else
                {
                    AddSingleJ_FuJin(m_JPackages[0], "纵向负筋(上)", 1, p_singleJ_Fujin_Right, p_lenCtrl, p_wz, p_npara, p_h, "");
                }

                //加分布筋
                p_wz_fj = p_length_X - p_slope_A2 - p_slope_A3;
                if (p_singleJ_Fujin_Left != "") p_wz_fj -= p_length_L1;
                if (p_singleJ_Fujin_Up != "") p_wz_fj -= p_length_L3;

                if (p_mj > 0)//上板
                {
                    p_width_realJ = p_mj - 50;
                    AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], "负筋分布筋", 1, p_singleJ_FenBuJin_FuJin, p_wz_fj, p_width_realJ);
                }

                if (p_wz > 0)//下板
                {
                    p_width_realJ = p_wz - 50;
                    AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], "负筋分布筋", 1, p_singleJ_FenBuJin_FuJin, p_wz_fj, p_width_realJ);
                }
            }

            //第三负筋***************************************
            if (p_singleJ_Fujin_Up != "")
            {
                p_mj = p_edgeMaoDist_LF3;
                // The right transverse edge uses A3 + A4 and L3 and follows the same pattern as
                // the left edge, including the same distribution length deductions.
                p_lenCtrl = p_slope_A3 + p_slope_A4;
                p_wz = p_length_L3;
       
                string p_npara = clsCaleJ.GetLf_String(p_length_Y, p_width_B2, p_width_B3);

                if (p_mj > 0)
                {
                    AddSingleJ_FuJin(m_JPackages[0], "横向负筋(右)", 1, p_singleJ_Fujin_Up, p_lenCtrl, p_mj, p_wz, p_npara, p_h_H3, p_h);
                }
                else
                {
                    AddSingleJ_FuJin(m_JPackages[0], "横向负筋(右)",1,  p_singleJ_Fujin_Up, p_lenCtrl, p_wz, p_npara, p_h, "");
                }

                //加分布筋
                p_wz_fj = p_length_Y - p_width_B2 - p_width_B3;
                if (p_singleJ_Fujin_Right != "") p_wz_fj -= p_length_L2;
                if (p_singleJ_Fujin_Down != "") p_wz_fj -= p_length_L4;

                if (p_mj > 0)//上板
                {
                    p_width_realJ = p_mj - 50;
                    AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], "负筋分布筋", 1, p_singleJ_FenBuJin_FuJin, p_wz_fj, p_width_realJ);
                }

                if (p_wz > 0)//下板
                {
                    p_width_realJ = p_wz - 50;
                    AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], "负筋分布筋", 1, p_singleJ_FenBuJin_FuJin, p_wz_fj, p_width_realJ);
                }
            }

            //第四负筋***************************************
            if (p_singleJ_Fujin_Down != "")
            {
                p_mj = p_edgeMaoDist_LF4;
                // The lower longitudinal edge uses B3 + B4 and L4 and follows the same pattern as
                // the upper edge, with the same distribution length deductions.
                p_lenCtrl = p_width_B3 + p_width_B4;
                p_wz = p_length_L4;
          

                string p_npara = clsCaleJ.GetLf_String(p_length_X, p_slope_A2, p_slope_A3);

                if (p_mj > 0)
                {
                    AddSingleJ_FuJin(m_JPackages[0], "纵向负筋(下)", 1, p_singleJ_Fujin_Down, p_lenCtrl, p_mj, p_wz, p_npara, p_h_H4, p_h);
                }
                else
                {
                    AddSingleJ_FuJin(m_JPackages[0], "纵向负筋(下)", 1, p_singleJ_Fujin_Down, p_lenCtrl, p_wz, p_npara, p_h, "");
                }

                //加分布筋
                p_wz_fj = p_length_X - p_slope_A2 - p_slope_A3;
                if (p_singleJ_Fujin_Left != "") p_wz_fj -= p_length_L1;
                if (p_singleJ_Fujin_Up != "") p_wz_fj -= p_length_L3;

                if (p_mj > 0)//上板
                {
                    p_width_realJ = p_mj - 50;
                    AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], "负筋分布筋", 1, p_singleJ_FenBuJin_FuJin, p_wz_fj, p_width_realJ);
                }

                if (p_wz > 0)//下板
                {
                    p_width_realJ = p_wz - 50;
                    AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], "负筋分布筋", 1, p_singleJ_FenBuJin_FuJin, p_wz_fj, p_width_realJ);
                }
            }
           
            #endregion

            }
            
        
    }
}
