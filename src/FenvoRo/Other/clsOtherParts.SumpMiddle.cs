/*
 * Builds the rebar list for one part from its stored parameters: it reads the integer dimensions
 * and nine bar tag strings from m_parts, adds one package, and appends bar entries to
 * m_JPackages[0] in a fixed order. The order is top-face bars, bottom bars, pit side bars, pit
 * bottom bars and sloped bars, and the method ends with two FillSingleJ_X calls. Each entry parses
 * its tag with clsTag and gets a clsCaleInfo from Project.clsCaleJ.GetCaleInfo. It then sets a
 * count through GetJNum, a Wffs text formula and a shape code from GetJCode. The shape code is
 * picked by whether the bar rate maps to App.JRate.JFHPB235.
 */
using System;

namespace FenvoRo.Other
{
    public partial class clsOtherParts
    {
        //根据参数计算箱型盖板的钢筋量
        private void CaleJ_DKJSJ1()
        {
            // The three integers are reused as the numeric segment lengths passed to GetJCode.
            // Each bar entry overwrites only the ones its code string needs.
            int i_Wffs1 = 0;//钢筋外放放
            int i_Wffs2 = 0;//钢筋外放放
            int i_Wffs3 = 0;//钢筋外放放
            // CaleKind is passed unchanged to every GetJNum call below, so it selects the counting
            // rule for every spacing-based count in this method.
            string strCaleKind = m_parts.GetParaValue("CaleKind");
            // Every dimension goes through Project.clsPub.ToInt before any arithmetic, so all
            // later length sums are integer sums.
            int i_L1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("L1"));
            int i_L2 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("L2"));
            int i_L3 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("L3"));
            int i_L4 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("L4"));
            int i_A1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A1"));
            int i_B1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("B1"));
            int i_C1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("C1"));
            int i_D1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("D1"));
            int i_H1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("H1"));
            int i_H2 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("H2"));
            int i_H3 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("H3"));
            // Each tag string is later parsed by PE.Format.clsTag, and its TagJ supplies Dia,
            // Rate, JMSpace and, for the pit side bars, an explicit Num.
            string strJ_Up1 = m_parts.GetIcoParaValue("J_Up1");//板面纵筋
            string strJ_Up2 = m_parts.GetIcoParaValue("J_Up2");//板面横筋
            string strJ_Down1 = m_parts.GetIcoParaValue("J_Down1");//板底纵筋
            string strJ_Down2 = m_parts.GetIcoParaValue("J_Down2");//板底横筋
            string strJ_C1 = m_parts.GetIcoParaValue("J_C1");//井侧横向筋
            string strJ_C2 = m_parts.GetIcoParaValue("J_C2");//井侧纵向筋
            string strJ_D = m_parts.GetIcoParaValue("J_D");//井底横筋
            string strJ_Blow1 = m_parts.GetIcoParaValue("J_Blow1");//横向底筋
            string strJ_Blow2 = m_parts.GetIcoParaValue("J_Blow2");//纵向底筋
            //生成钢筋包
            m_JPackages.AddNewPackage(m_name);
            m_JPackages[0].Num = m_num;
            //板面筋
            //板面横向筋--上侧
            PE.Format.clsTag tagJ = new PE.Format.clsTag(strJ_Up1);
            PE.GJ.clsSingleJ jTag = new PE.GJ.clsSingleJ(tagJ.TagJ);
            // caleInfo depends on the tag, so it is fetched again whenever tagJ changes. It
            // supplies JoinKind, JoinWffs, MaoLen and MaoWffs, and the lower-side entry that
            // follows reuses it as is.
            PE.Format.clsCaleInfo caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            jTag.Name = "板面横向筋";//钢筋名称
            // The count comes from the span B1 and the tag spacing JMSpace. The lower-side entry
            // uses the same span, so both entries get equal counts.
            jTag.Num = Project.clsPub.GetJNum(strCaleKind, i_B1, tagJ.TagJ.JMSpace);//钢筋根数
            jTag.Dia = tagJ.TagJ.Dia;//钢筋直径
            jTag.Rate = tagJ.TagJ.Rate;//钢筋设计强度
            jTag.Class = m_JClass;//钢筋等级
            jTag.DaJKind = caleInfo.JoinKind;//搭接类型
            jTag.DaJLen = caleInfo.JoinWffs;//搭接长度
            // The one-entry list pairs the name d with the bar diameter. It is handed with the W1
            // value to GetWffsBySwapPara, and the returned strWffs1 is used twice: evaluated into
            // i_Wffs3 and appended to the Wffs text.
            System.Collections.ArrayList pubParaList = new System.Collections.ArrayList();
            PE.Para.clsBasePara bsPara = new PE.Para.clsBasePara();
            bsPara.Name = "d";//参数名称
            bsPara.Value = tagJ.TagJ.Dia.ToString();//参数值
            pubParaList.Add(bsPara);
            // Three segments feed the three-number code. For example, L1 = 1000, D1 = 200, C1 =
            // 300 and m_BHC = 25 give i_Wffs1 = 1000 + 200 + 300 - 50 = 1450. With H3 = 500 and
            // MaoLen = 300, i_Wffs2 = 500 - 25 + 300 = 775.
            i_Wffs1 = i_L1 + i_D1 + i_C1 - 2 * m_BHC;
            i_Wffs2 = i_H3 - m_BHC + caleInfo.MaoLen;
            string strWffs1 = Project.clsPub.GetWffsBySwapPara(pubParaList, m_parts.GetIcoParaValue("W1"));
            i_Wffs3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(strWffs1) );
            // The text restates i_Wffs2 + i_Wffs1 + the W1 result as a readable formula. It uses
            // MaoWffs where the numeric segment uses MaoLen, so the text and the numbers must be
            // kept in step when either is changed.
            jTag.Wffs = i_H3.ToString() + "-" + m_BHC.ToString() + "+" + caleInfo.MaoWffs + "+" + i_L1.ToString()+"+" + i_C1.ToString() + "+" + i_D1.ToString() + "-2*" + m_BHC.ToString() + "+" + strWffs1;//钢筋外放放
            // The code string depends only on the rate: "262" when GetJRate maps it to JFHPB235
            // and "210" otherwise. The same three segments are passed either way.
            if (App.clsFunction.GetJRate(jTag.Rate) == App.JRate.JFHPB235)
            {
                jTag.Code = Project.clsPub.GetJCode("262", i_Wffs1, i_Wffs2, i_Wffs3);
            }
            else
            {
                jTag.Code = Project.clsPub.GetJCode("210", i_Wffs1, i_Wffs2, i_Wffs3);
            }
            m_JPackages[0].JCollection.Add(jTag);
            //下侧
            jTag = new PE.GJ.clsSingleJ(tagJ.TagJ);
            jTag.Name = "板面横向筋";//钢筋名称
            jTag.Num = Project.clsPub.GetJNum(strCaleKind, i_B1, tagJ.TagJ.JMSpace);//钢筋根数
            jTag.Dia = tagJ.TagJ.Dia;//钢筋直径
            jTag.Rate = tagJ.TagJ.Rate;//钢筋设计强度
            jTag.Class = m_JClass;//钢筋等级
            jTag.DaJKind = caleInfo.JoinKind;//搭接类型
            jTag.DaJLen = caleInfo.JoinWffs;//搭接长度
            i_Wffs1 = i_L3 + i_D1 + i_C1 - 2 * m_BHC;
            i_Wffs2 = i_H3 - m_BHC + caleInfo.MaoLen;
            // strWffs1 was not rebuilt, so this re-evaluation yields the same i_Wffs3 as the upper
            // entry.
            i_Wffs3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(strWffs1));
            jTag.Wffs = i_H3.ToString() + "-" + m_BHC.ToString() + "+" + caleInfo.MaoWffs + "+" + i_L3.ToString() + "+" + i_C1.ToString() + "+" + i_D1.ToString() +  "-2*" + m_BHC.ToString() + "+" + strWffs1;//钢筋外放放
            if (App.clsFunction.GetJRate(jTag.Rate) == App.JRate.JFHPB235)
            {
                jTag.Code = Project.clsPub.GetJCode("262", i_Wffs1, i_Wffs2, i_Wffs3);
            }
            else
            {
                jTag.Code = Project.clsPub.GetJCode("210", i_Wffs1, i_Wffs2, i_Wffs3);
            }
            m_JPackages[0].JCollection.Add(jTag);
            //板面纵向筋
            //上侧
            tagJ = new PE.Format.clsTag(strJ_Up2);
            jTag = new PE.GJ.clsSingleJ(tagJ.TagJ);
            caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            jTag.Name = "板面纵向筋";//钢筋名称
            jTag.Num = Project.clsPub.GetJNum(strCaleKind, i_A1, tagJ.TagJ.JMSpace);//钢筋根数
            jTag.Dia = tagJ.TagJ.Dia;//钢筋直径
            jTag.Rate = tagJ.TagJ.Rate;//钢筋设计强度
            jTag.Class = m_JClass;//钢筋等级
            jTag.DaJKind = caleInfo.JoinKind;//搭接类型
            jTag.DaJLen = caleInfo.JoinWffs;//搭接长度
            // The list is rebuilt here because the diameter now comes from the J_Up2 tag, and W1
            // must be resolved with that diameter.
            pubParaList = new System.Collections.ArrayList();
            bsPara = new PE.Para.clsBasePara();
            bsPara.Name = "d";//参数名称
            bsPara.Value = tagJ.TagJ.Dia.ToString();//参数值
            pubParaList.Add(bsPara);
            i_Wffs1 = i_L2 + i_D1 + i_C1 - 2 * m_BHC;
            i_Wffs2 = i_H3 - m_BHC + caleInfo.MaoLen;
            strWffs1 = Project.clsPub.GetWffsBySwapPara(pubParaList, m_parts.GetIcoParaValue("W1"));
            i_Wffs3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(strWffs1) );
            jTag.Wffs = i_H3.ToString() + "-" + m_BHC.ToString() + "+" + caleInfo.MaoWffs + "+" + i_L2.ToString() + "+" + i_C1.ToString() + "+" + i_D1.ToString() + "-2*" + m_BHC.ToString() + "+" + strWffs1;//钢筋外放放
            if (App.clsFunction.GetJRate(jTag.Rate) == App.JRate.JFHPB235)
            {
                jTag.Code = Project.clsPub.GetJCode("262", i_Wffs1, i_Wffs2, i_Wffs3);
            }
            else
            {
                jTag.Code = Project.clsPub.GetJCode("210", i_Wffs1, i_Wffs2, i_Wffs3);
            }
            m_JPackages[0].JCollection.Add(jTag);
            //下侧
            jTag = new PE.GJ.clsSingleJ(tagJ.TagJ);
            jTag.Name = "板面纵向筋";//钢筋名称
            jTag.Num = Project.clsPub.GetJNum(strCaleKind, i_A1, tagJ.TagJ.JMSpace);//钢筋根数
            jTag.Dia = tagJ.TagJ.Dia;//钢筋直径
            jTag.Rate = tagJ.TagJ.Rate;//钢筋设计强度
            jTag.Class = m_JClass;//钢筋等级
            jTag.DaJKind = caleInfo.JoinKind;//搭接类型
            jTag.DaJLen = caleInfo.JoinWffs;//搭接长度
            i_Wffs1 = i_L4 + i_D1 + i_C1 - 2 * m_BHC;
            i_Wffs2 = i_H3 - m_BHC + caleInfo.MaoLen;
            i_Wffs3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(strWffs1));
            jTag.Wffs = i_H3.ToString() + "-" + m_BHC.ToString() + "+" + caleInfo.MaoWffs + "+" + i_L4.ToString() + "+" + i_C1.ToString() + "+" + i_D1.ToString() + "-2*" + m_BHC.ToString() + "+" + strWffs1;//钢筋外放放
            if (App.clsFunction.GetJRate(jTag.Rate) == App.JRate.JFHPB235)
            {
                jTag.Code = Project.clsPub.GetJCode("262", i_Wffs1, i_Wffs2, i_Wffs3);
            }
            else
            {
                jTag.Code = Project.clsPub.GetJCode("210", i_Wffs1, i_Wffs2, i_Wffs3);
            }
            m_JPackages[0].JCollection.Add(jTag);
            //板底筋
            //板底横向筋
            //上侧
            tagJ = new PE.Format.clsTag(strJ_Down1);
            jTag = new PE.GJ.clsSingleJ(tagJ.TagJ);
            caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            jTag.Name = "板底横向筋";//钢筋名称
            // The count span adds D1 and C1 on both sides. For example, B1 = 800, D1 = 200 and C1
            // = 300 give 800 + 400 + 600 = 1800 to be divided by JMSpace.
            jTag.Num = Project.clsPub.GetJNum(strCaleKind, i_B1 + 2 * i_D1 + 2 * i_C1, tagJ.TagJ.JMSpace);//钢筋根数
            jTag.Dia = tagJ.TagJ.Dia;//钢筋直径
            jTag.Rate = tagJ.TagJ.Rate;//钢筋设计强度
            jTag.Class = m_JClass;//钢筋等级
            jTag.DaJKind = caleInfo.JoinKind;//搭接类型
            jTag.DaJLen = caleInfo.JoinWffs;//搭接长度
            pubParaList = new System.Collections.ArrayList();
            bsPara = new PE.Para.clsBasePara();
            bsPara.Name = "d";//参数名称
            bsPara.Value = tagJ.TagJ.Dia.ToString();//参数值
            pubParaList.Add(bsPara);
            // Only one length segment is used here. For example, L1 = 1000, m_BHC = 25 and MaoLen
            // = 300 give 1275, which is paired with the evaluated W2 value.
            i_Wffs1 = i_L1 - m_BHC + caleInfo.MaoLen;
            strWffs1 = Project.clsPub.GetWffsBySwapPara(pubParaList, m_parts.GetIcoParaValue("W2"));
            i_Wffs3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(strWffs1));
            jTag.Wffs = i_L1.ToString() + "-" + m_BHC.ToString() + "+" + caleInfo.MaoWffs + "+" + strWffs1;//钢筋外放放
            if (App.clsFunction.GetJRate(jTag.Rate) == App.JRate.JFHPB235)
            {
                jTag.Code = Project.clsPub.GetJCode("102", i_Wffs1,  i_Wffs3);
            }
            else
            {
                jTag.Code = Project.clsPub.GetJCode("100", i_Wffs1,  i_Wffs3);
            }
            m_JPackages[0].JCollection.Add(jTag);
            //下侧
            jTag = new PE.GJ.clsSingleJ(tagJ.TagJ);
            jTag.Name = "板底横向筋";//钢筋名称
            jTag.Num = Project.clsPub.GetJNum(strCaleKind, i_B1 + 2 * i_D1 + 2 * i_C1, tagJ.TagJ.JMSpace);//钢筋根数
            jTag.Dia = tagJ.TagJ.Dia;//钢筋直径
            jTag.Rate = tagJ.TagJ.Rate;//钢筋设计强度
            jTag.Class = m_JClass;//钢筋等级
            jTag.DaJKind = caleInfo.JoinKind;//搭接类型
            jTag.DaJLen = caleInfo.JoinWffs;//搭接长度
            // Unlike the top-face lower entries, the bottom lower entries rebuild the d list and
            // re-resolve W2 even though the tag is unchanged, so they give the same result as the
            // upper entry.
            pubParaList = new System.Collections.ArrayList();
            bsPara = new PE.Para.clsBasePara();
            bsPara.Name = "d";//参数名称
            bsPara.Value = tagJ.TagJ.Dia.ToString();//参数值
            pubParaList.Add(bsPara);
            i_Wffs1 = i_L3 - m_BHC + caleInfo.MaoLen;
            strWffs1 = Project.clsPub.GetWffsBySwapPara(pubParaList, m_parts.GetIcoParaValue("W2"));
            i_Wffs3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(strWffs1));
            jTag.Wffs = i_L3.ToString() + "-" + m_BHC.ToString() + "+" + caleInfo.MaoWffs + "+" + strWffs1;//钢筋外放放
            if (App.clsFunction.GetJRate(jTag.Rate) == App.JRate.JFHPB235)
            {
                jTag.Code = Project.clsPub.GetJCode("102", i_Wffs1, i_Wffs3);
            }
            else
            {
                jTag.Code = Project.clsPub.GetJCode("100", i_Wffs1, i_Wffs3);
            }
            m_JPackages[0].JCollection.Add(jTag);
            //板底纵向筋
            //上侧
            tagJ = new PE.Format.clsTag(strJ_Down2);
            jTag = new PE.GJ.clsSingleJ(tagJ.TagJ);
            caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            jTag.Name = "板底纵向筋";//钢筋名称
            // The longitudinal bottom count widens A1 the same way: A1 + 2*D1 + 2*C1.
            jTag.Num = Project.clsPub.GetJNum(strCaleKind, i_A1 + 2 * i_D1 + 2 * i_C1, tagJ.TagJ.JMSpace);//钢筋根数
            jTag.Dia = tagJ.TagJ.Dia;//钢筋直径
            jTag.Rate = tagJ.TagJ.Rate;//钢筋设计强度
            jTag.Class = m_JClass;//钢筋等级
            jTag.DaJKind = caleInfo.JoinKind;//搭接类型
            jTag.DaJLen = caleInfo.JoinWffs;//搭接长度
            pubParaList = new System.Collections.ArrayList();
            bsPara = new PE.Para.clsBasePara();
            bsPara.Name = "d";//参数名称
            bsPara.Value = tagJ.TagJ.Dia.ToString();//参数值
            pubParaList.Add(bsPara);
            i_Wffs1 = i_L2 - m_BHC + caleInfo.MaoLen;
            strWffs1 = Project.clsPub.GetWffsBySwapPara(pubParaList, m_parts.GetIcoParaValue("W2"));
            i_Wffs3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(strWffs1));
            jTag.Wffs = i_L2.ToString() + "-" + m_BHC.ToString() + "+" + caleInfo.MaoWffs + "+" + strWffs1;//钢筋外放放
            if (App.clsFunction.GetJRate(jTag.Rate) == App.JRate.JFHPB235)
            {
                jTag.Code = Project.clsPub.GetJCode("102", i_Wffs1, i_Wffs3);
            }
            else
            {
                jTag.Code = Project.clsPub.GetJCode("100", i_Wffs1, i_Wffs3);
            }
            m_JPackages[0].JCollection.Add(jTag);
            //下侧
            jTag = new PE.GJ.clsSingleJ(tagJ.TagJ);
            jTag.Name = "板底纵向筋";//钢筋名称
            jTag.Num = Project.clsPub.GetJNum(strCaleKind, i_A1 + 2 * i_D1 + 2 * i_C1, tagJ.TagJ.JMSpace);//钢筋根数
            jTag.Dia = tagJ.TagJ.Dia;//钢筋直径
            jTag.Rate = tagJ.TagJ.Rate;//钢筋设计强度
            jTag.Class = m_JClass;//钢筋等级
            jTag.DaJKind = caleInfo.JoinKind;//搭接类型
            jTag.DaJLen = caleInfo.JoinWffs;//搭接长度
            pubParaList = new System.Collections.ArrayList();
            bsPara = new PE.Para.clsBasePara();
            bsPara.Name = "d";//参数名称
            bsPara.Value = tagJ.TagJ.Dia.ToString();//参数值
            pubParaList.Add(bsPara);
            // The last bottom entry takes L4, matching the L2 and L4 pairing used by the top-face
            // longitudinal bars.
            i_Wffs1 = i_L4 - m_BHC + caleInfo.MaoLen;
            strWffs1 = Project.clsPub.GetWffsBySwapPara(pubParaList, m_parts.GetIcoParaValue("W2"));
            i_Wffs3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(strWffs1));
            jTag.Wffs = i_L4.ToString() + "-" + m_BHC.ToString() + "+" + caleInfo.MaoWffs + "+" + strWffs1;//钢筋外放放
            if (App.clsFunction.GetJRate(jTag.Rate) == App.JRate.JFHPB235)
            {
                jTag.Code = Project.clsPub.GetJCode("102", i_Wffs1, i_Wffs3);
            }
            else
            {
                jTag.Code = Project.clsPub.GetJCode("100", i_Wffs1, i_Wffs3);
            }
            m_JPackages[0].JCollection.Add(jTag);
            //井侧
            //井侧横向筋
            tagJ = new PE.Format.clsTag(strJ_C1);
            jTag = new PE.GJ.clsSingleJ(tagJ.TagJ);
            caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            jTag.Name = "井侧横向筋";//钢筋名称
            // A positive Num in the tag overrides spacing-based counting. In both branches the
            // count is doubled, so Num = 4 gives 8. Otherwise the count runs over H3 - m_BHC at
            // JMSpace, then is doubled.
            if (tagJ.TagJ.Num > 0)
            {
                jTag.Num = 2 * tagJ.TagJ.Num;//钢筋根数
            }
            else
            {
                jTag.Num = 2 * Project.clsPub.GetJNum(strCaleKind, i_H3 - m_BHC, tagJ.TagJ.JMSpace);//钢筋根数
            }
            jTag.Dia = tagJ.TagJ.Dia;//钢筋直径
            jTag.Rate = tagJ.TagJ.Rate;//钢筋设计强度
            jTag.Class = m_JClass;//钢筋等级
            jTag.DaJKind = caleInfo.JoinKind;//搭接类型
            jTag.DaJLen = caleInfo.JoinWffs;//搭接长度
            // The straight bar length is A1 plus MaoLen at each end. For example, A1 = 1200 and
            // MaoLen = 300 give 1800 for the single segment of code "001" or "000".
            i_Wffs1 = i_A1 + caleInfo.MaoLen * 2;
            jTag.Wffs = i_A1.ToString() + "+2*" + caleInfo.MaoWffs;//钢筋外放放
            // The rate is read from tagJ.TagJ here rather than from jTag. jTag.Rate was just set
            // from the same value, so the branch is the same.
            if (App.clsFunction.GetJRate(tagJ.TagJ.Rate) == App.JRate.JFHPB235)
            {
                jTag.Code = Project.clsPub.GetJCode("001", i_Wffs1);
            }
            else
            {
                jTag.Code = Project.clsPub.GetJCode("000", i_Wffs1);
            }
            m_JPackages[0].JCollection.Add(jTag);
            //井侧纵向筋
            tagJ = new PE.Format.clsTag(strJ_C2);
            jTag = new PE.GJ.clsSingleJ(tagJ.TagJ);
            caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            jTag.Name = "井侧纵向筋";//钢筋名称
            if (tagJ.TagJ.Num > 0)
            {
                jTag.Num = 2 * tagJ.TagJ.Num;//钢筋根数
            }
            else
            {
                // Like the transverse side bars, this count is doubled and falls back to the H3 -
                // m_BHC span when the tag has no positive Num. The length uses B1 instead of A1.
                jTag.Num = 2 * Project.clsPub.GetJNum(strCaleKind, i_H3 - m_BHC, tagJ.TagJ.JMSpace);//钢筋根数
            }
            jTag.Dia = tagJ.TagJ.Dia;//钢筋直径
            jTag.Rate = tagJ.TagJ.Rate;//钢筋设计强度
            jTag.Class = m_JClass;//钢筋等级
            jTag.DaJKind = caleInfo.JoinKind;//搭接类型
            jTag.DaJLen = caleInfo.JoinWffs;//搭接长度
            i_Wffs1 = i_B1 + caleInfo.MaoLen * 2;
            jTag.Wffs = i_B1.ToString() + "+2*" + caleInfo.MaoWffs;//钢筋外放放
            if (App.clsFunction.GetJRate(tagJ.TagJ.Rate) == App.JRate.JFHPB235)
            {
                jTag.Code = Project.clsPub.GetJCode("001", i_Wffs1);
            }
            else
            {
                jTag.Code = Project.clsPub.GetJCode("000", i_Wffs1);
            }
            m_JPackages[0].JCollection.Add(jTag);
            //井底
            //井底横向筋
            tagJ = new PE.Format.clsTag(strJ_D);
            jTag = new PE.GJ.clsSingleJ(tagJ.TagJ);
            caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            jTag.Name = "井底横向筋";//钢筋名称
            jTag.Num = Project.clsPub.GetJNum(strCaleKind, i_B1, tagJ.TagJ.JMSpace);//钢筋根数
            jTag.Dia = tagJ.TagJ.Dia;//钢筋直径
            jTag.Rate = tagJ.TagJ.Rate;//钢筋设计强度
            jTag.Class = m_JClass;//钢筋等级
            jTag.DaJKind = caleInfo.JoinKind;//搭接类型
            jTag.DaJLen = caleInfo.JoinWffs;//搭接长度
            i_Wffs1 = i_A1 + caleInfo.MaoLen * 2;
            jTag.Wffs = i_A1.ToString() + "+2*" + caleInfo.MaoWffs;//钢筋外放放
            if (App.clsFunction.GetJRate(tagJ.TagJ.Rate) == App.JRate.JFHPB235)
            {
                jTag.Code = Project.clsPub.GetJCode("001", i_Wffs1);
            }
            else
            {
                jTag.Code = Project.clsPub.GetJCode("000", i_Wffs1);
            }
            m_JPackages[0].JCollection.Add(jTag);
            //井底纵向筋
            jTag = new PE.GJ.clsSingleJ(tagJ.TagJ);
            jTag.Name = "井底纵向筋";//钢筋名称
            // Unlike the transverse pit-bottom entry, this count is doubled. It is taken over A1,
            // and the length uses B1 + 2*MaoLen.
            jTag.Num = 2 * Project.clsPub.GetJNum(strCaleKind, i_A1, tagJ.TagJ.JMSpace);//钢筋根数
            jTag.Dia = tagJ.TagJ.Dia;//钢筋直径
            jTag.Rate = tagJ.TagJ.Rate;//钢筋设计强度
            jTag.Class = m_JClass;//钢筋等级
            jTag.DaJKind = caleInfo.JoinKind;//搭接类型
            jTag.DaJLen = caleInfo.JoinWffs;//搭接长度
            i_Wffs1 = i_B1 + caleInfo.MaoLen * 2;
            jTag.Wffs = i_B1.ToString() + "+2*" + caleInfo.MaoWffs;//钢筋外放放
            if (App.clsFunction.GetJRate(tagJ.TagJ.Rate) == App.JRate.JFHPB235)
            {
                jTag.Code = Project.clsPub.GetJCode("001", i_Wffs1);
            }
            else
            {
                jTag.Code = Project.clsPub.GetJCode("000", i_Wffs1);
            }
            m_JPackages[0].JCollection.Add(jTag);
            //斜壁筋量计算准备
            int i1 = i_A1 + i_D1 * 2;//纵向长度
            int i2 = i_B1 + i_D1 * 2;//横向长度
            // The slope angle comes from rise H2 over run C1 and is converted to degrees by
            // dividing by 3.14. With H2 = C1 it gives 0.7854 / 3.14 * 180, about 45.02. When C1 =
            // 0 and H2 > 0, the double division gives infinity and Atan returns pi/2.
            double dblAangle = Math.Atan((double)i_H2 / (double)i_C1) / 3.14 * 180;
            //自动生成斜壁钢筋
            tagJ = new PE.Format.clsTag(strJ_Blow1);
            jTag = new PE.GJ.clsSingleJ(tagJ.TagJ);
            caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            jTag.Name = "横向底筋";//钢筋名称
            // The transverse sloped bar is counted across i2 - 2*m_BHC and runs along i1 -
            // 2*m_BHC. The longitudinal one below swaps the two.
            jTag.Num = Project.clsPub.GetJNum(strCaleKind, i2 - 2 * m_BHC, tagJ.TagJ.JMSpace);//钢筋根数
            jTag.Dia = tagJ.TagJ.Dia;//钢筋直径
            jTag.Rate = tagJ.TagJ.Rate;//钢筋设计强度
            jTag.Class = m_JClass;//钢筋等级
            jTag.DaJKind = caleInfo.JoinKind;//搭接类型
            jTag.DaJLen = caleInfo.JoinWffs;//搭接长度
            i_Wffs1 = i1 - 2 * m_BHC;
            // The end segment is C1 divided by COS of the slope angle, plus MaoLen, rounded by
            // ROUND. Both end segments of the three-number code "207" or "206" use this one value.
            i_Wffs2 = Project.clsPub.ROUND(i_C1 / Project.clsPub.COS(dblAangle) + caleInfo.MaoLen);
            i_Wffs3 = i_Wffs2;
            if (App.clsFunction.GetJRate(jTag.Rate) == App.JRate.JFHPB235)
            {
                jTag.Code = Project.clsPub.GetJCode("207", i_Wffs1, i_Wffs2, i_Wffs3);
            }
            else
            {
                jTag.Code = Project.clsPub.GetJCode("206", i_Wffs1, i_Wffs2, i_Wffs3);
            }
            m_JPackages[0].JCollection.Add(jTag);

            tagJ = new PE.Format.clsTag(strJ_Blow2);
            jTag = new PE.GJ.clsSingleJ(tagJ.TagJ);
            caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            jTag.Name = "纵向底筋";//钢筋名称
            jTag.Num = Project.clsPub.GetJNum(strCaleKind, i1 - 2 * m_BHC, tagJ.TagJ.JMSpace);//钢筋根数
            jTag.Dia = tagJ.TagJ.Dia;//钢筋直径
            jTag.Rate = tagJ.TagJ.Rate;//钢筋设计强度
            jTag.Class = m_JClass;//钢筋等级
            jTag.DaJKind = caleInfo.JoinKind;//搭接类型
            jTag.DaJLen = caleInfo.JoinWffs;//搭接长度
            // The middle segment now uses i2, and the count above used i1, which is the reverse of
            // the transverse sloped entry.
            i_Wffs1 = i2 - 2 * m_BHC;
            i_Wffs2 = Project.clsPub.ROUND(i_C1 / Project.clsPub.COS(dblAangle) + caleInfo.MaoLen);
            i_Wffs3 = i_Wffs2;
            if (App.clsFunction.GetJRate(jTag.Rate) == App.JRate.JFHPB235)
            {
                jTag.Code = Project.clsPub.GetJCode("207", i_Wffs1, i_Wffs2, i_Wffs3);
            }
            else
            {
                jTag.Code = Project.clsPub.GetJCode("206", i_Wffs1, i_Wffs2, i_Wffs3);
            }
            m_JPackages[0].JCollection.Add(jTag);
            //坡面横向底筋
            tagJ = new PE.Format.clsTag(strJ_Blow1);
            FillSingleJ_X(m_JPackages[0], tagJ.TagJ, 2, i_C1, i_A1 + 2 * i_D1, i_H2, "坡面横向底筋");
            //坡面纵向底筋
            tagJ = new PE.Format.clsTag(strJ_Blow2);
            // The second call differs only by passing B1 + 2*D1 (equal to i2) and the J_Blow2 tag,
            // so the two sloped-face calls mirror the two directions above.
            FillSingleJ_X(m_JPackages[0], tagJ.TagJ, 2, i_C1, i_B1 + 2 * i_D1, i_H2, "坡面纵向底筋");
        }
    }
}
