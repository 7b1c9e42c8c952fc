/*
 * Builds bar entries for two layouts as methods of clsOtherParts. Each method reads dimensions and
 * tag strings from m_parts, adds one package to m_JPackages and appends clsSingleJ entries to
 * JCollection of the package at index 0. For every entry, clsTag parses a tag string into TagJ,
 * and clsCaleJ.GetCaleInfo returns the MaoLen, MaoWffs and join values from m_work, m_parts, m_BH
 * and the coefficient fields. Project.clsPub then turns spans into counts and lengths into a shape
 * code. CaleJ_DKJSJ2 covers slab, side, floor and sloped groups, while CaleJ_JSJ1 covers a
 * trapezoid layout and passes its slope faces to FillSingleJ_X_TwoSize.
 */
using System;
using System.Collections;
using App;
using Project;
using PE.Parts;
using PE.Work;
using PE.GJ;
using PE.Format;
using PE.Para;

namespace FenvoRo.Other
{
	public partial class clsOtherParts
	{
        /// <summary>
        /// Fills the package with entries in a fixed order: top slab, bottom slab, side, floor,
        /// then sloped bars, so JCollection follows the order of the steps below. Every dimension
        /// goes through ToInt alone, without CalExpression, which CaleJ_JSJ1 applies to some of its
        /// values.
        /// </summary>
        private void CaleJ_DKJSJ2()
        {
            // Scratch values that each entry reassigns before its GetJCode call; len, mao and wf
            // are passed in the order that the chosen shape text expects.
            int len = 0;
            int mao = 0;
            int wf = 0;

            // CaleKind is passed unchanged to every GetJNum call, together with a span and the
            // tag's JMSpace.
            string CaleKind = m_parts.GetParaValue("CaleKind");

            int L1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("L1"));
            int L2 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("L2"));
            int L3 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("L3"));
            int L4 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("L4"));
            int A1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A1"));
            int B1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("B1"));
            int C1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("C1"));
            int D1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("D1"));
            int H1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("H1"));
            int H2 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("H2"));
            int H3 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("H3"));

            // Each J_ value is a tag string for clsTag; its TagJ supplies the diameter, the rate,
            // the spacing and, for the side bars, an explicit Num.
            string J_Up1 = m_parts.GetIcoParaValue("J_Up1");
            string J_Up2 = m_parts.GetIcoParaValue("J_Up2");
            string J_Down1 = m_parts.GetIcoParaValue("J_Down1");
            string J_Down2 = m_parts.GetIcoParaValue("J_Down2");
            string J_C1 = m_parts.GetIcoParaValue("J_C1");
            string J_C2 = m_parts.GetIcoParaValue("J_C2");
            string J_D = m_parts.GetIcoParaValue("J_D");
            string J_Blow1 = m_parts.GetIcoParaValue("J_Blow1");
            string J_Blow2 = m_parts.GetIcoParaValue("J_Blow2");

            // Every entry below goes to index 0, so the new package receives them only when
            // m_JPackages held no package before this call.
            this.m_JPackages.AddNewPackage(m_name);
            this.m_JPackages[0].Num = m_num;

            clsTag tmpTag = new clsTag(J_Up1);
            clsSingleJ singlej = new clsSingleJ(tmpTag.TagJ);
            // caleinfo is fetched once per tag and reused by the next entry that shares the tag,
            // so both entries carry the same join kind, join length and MaoLen.
            clsCaleInfo caleinfo = clsCaleJ.GetCaleInfo(this.m_work, this.m_parts, tmpTag.TagJ, m_BH, this.m_CoeMao, this.m_CoeDaJ);
            singlej.Name = "板面横向筋";
            singlej.Num = Project.clsPub.GetJNum(CaleKind, B1, tmpTag.TagJ.JMSpace);
            singlej.Dia = tmpTag.TagJ.Dia;
            singlej.Rate = tmpTag.TagJ.Rate;
            singlej.Class = this.m_JClass;
            singlej.DaJKind = caleinfo.JoinKind;
            singlej.DaJLen = caleinfo.JoinWffs;
            // txt holds one substitution pair, d set to the bar diameter; it fills the W templates
            // before CalExpression and ToInt turn them into the integer wf.
            ArrayList txt = new ArrayList();
            clsBasePara wpara = new clsBasePara();
            wpara.Name = "d";
            wpara.Value = tmpTag.TagJ.Dia.ToString();
            txt.Add(wpara);
            // Both ends lose m_BHC: L1=1000, C1=300, D1=200 and m_BHC=25 give len 1450; with
            // H3=500 and MaoLen 300, mao is 500-25+300 = 775.
            len = L1 + C1 + D1 - 2 * m_BHC;
            mao = H3 - m_BHC + caleinfo.MaoLen;
            string w = Project.clsPub.GetWffsBySwapPara(txt, m_parts.GetIcoParaValue("W1"));
            wf = Project.clsPub.ToInt(Project.clsPub.CalExpression(w));
            // Wffs keeps the formula as text beside the numeric Code and is built from the
            // parameters, not from len, so a change to one of them does not update the other.
            singlej.Wffs = H3.ToString() + "-" + m_BHC.ToString() + "+" + caleinfo.MaoWffs + "+" + L1.ToString() + "+" + C1.ToString() + "+" + D1.ToString() + "+" + w;
            singlej.Code = Project.clsPub.GetJCode("210", len, mao, wf);
            this.m_JPackages[0].JCollection.Add(singlej);

            // The second top transverse entry reuses the tag, caleinfo and txt of the first, but
            // spans only L3 with m_BHC off both ends and fills the W3 template.
            singlej = new clsSingleJ(tmpTag.TagJ);
            singlej.Name = "板面横向筋";
            singlej.Num = Project.clsPub.GetJNum(CaleKind, B1, tmpTag.TagJ.JMSpace);
            singlej.Dia = tmpTag.TagJ.Dia;
            singlej.Rate = tmpTag.TagJ.Rate;
            singlej.Class = this.m_JClass;
            singlej.DaJKind = caleinfo.JoinKind;
            singlej.DaJLen = caleinfo.JoinWffs;
            w = Project.clsPub.GetWffsBySwapPara(txt, m_parts.GetIcoParaValue("W3"));
            len = L3 - 2 * m_BHC;
            mao = H3 - m_BHC + caleinfo.MaoLen;
            wf = Project.clsPub.ToInt(Project.clsPub.CalExpression(w));
            singlej.Wffs = H3.ToString() + "-" + m_BHC.ToString() + "+" + caleinfo.MaoWffs + "+" + L3.ToString() + "-2*" + m_BHC.ToString() + "+" + w;
            singlej.Code = Project.clsPub.GetJCode("210", len, mao, wf);
            this.m_JPackages[0].JCollection.Add(singlej);

            //板面纵向筋
            tmpTag = new clsTag(J_Up2);
            singlej = new clsSingleJ(tmpTag.TagJ);
            caleinfo = clsCaleJ.GetCaleInfo(this.m_work, this.m_parts, tmpTag.TagJ, this.m_BH, this.m_CoeMao, this.m_CoeDaJ);
            singlej.Name = "板面纵向筋";
            // Longitudinal top bars are counted across A1, while the transverse ones were counted
            // across B1.
            singlej.Num = Project.clsPub.GetJNum(CaleKind, A1, tmpTag.TagJ.JMSpace);
            singlej.Dia = tmpTag.TagJ.Dia;
            singlej.Rate = tmpTag.TagJ.Rate;
            singlej.Class = this.m_JClass;
            singlej.DaJKind = caleinfo.JoinKind;
            singlej.DaJLen = caleinfo.JoinWffs;
            txt = new ArrayList();
            wpara = new clsBasePara();
            wpara.Name = "d";
            wpara.Value = tmpTag.TagJ.Dia.ToString();
            txt.Add(wpara);
            // Same shape as the transverse entry, with L2 in place of L1: L2=900, C1=300, D1=200
            // and m_BHC=25 give 1350.
            len = L2 + C1 + D1 - 2 * m_BHC;
            mao = H3 - m_BHC + caleinfo.MaoLen;
            w = Project.clsPub.GetWffsBySwapPara(txt, m_parts.GetIcoParaValue("W1"));
            wf = Project.clsPub.ToInt(Project.clsPub.CalExpression(w));
            singlej.Wffs = H3.ToString() + "-" + m_BHC.ToString() + "+" + caleinfo.MaoWffs + "+" + L2.ToString() + "+" + C1.ToString() + "+" + D1.ToString() + "-2*" + m_BHC.ToString() + "+" + w;
            singlej.Code = Project.clsPub.GetJCode("210", len, mao, wf);
            this.m_JPackages[0].JCollection.Add(singlej);

            // This entry keeps w from the W1 template evaluated above and changes only the span to
            // L4, so its wf equals the previous entry's wf.
            singlej = new clsSingleJ(tmpTag.TagJ);
            singlej.Name = "板面纵向筋";
            singlej.Num = Project.clsPub.GetJNum(CaleKind, A1, tmpTag.TagJ.JMSpace);
            singlej.Dia = tmpTag.TagJ.Dia;
            singlej.Rate = tmpTag.TagJ.Rate;
            singlej.Class = this.m_JClass;
            singlej.DaJKind = caleinfo.JoinKind;
            singlej.DaJLen = caleinfo.JoinWffs;
            len = L4 + C1 + D1 - 2 * m_BHC;
            mao = H3 - m_BHC + caleinfo.MaoLen;
            wf = Project.clsPub.ToInt(Project.clsPub.CalExpression(w));
            singlej.Wffs = H3.ToString() + "-" + m_BHC.ToString() + "+" + caleinfo.MaoWffs + "+" + L4.ToString() + "+" + C1.ToString() + "+" + D1.ToString() + "-2*" + m_BHC.ToString() + "+" + w;
            singlej.Code = Project.clsPub.GetJCode("210", len, mao, wf);
            this.m_JPackages[0].JCollection.Add(singlej);

            //板底横向筋
            tmpTag = new clsTag(J_Down1);
            singlej = new clsSingleJ(tmpTag.TagJ);
            caleinfo = clsCaleJ.GetCaleInfo(m_work, m_parts, tmpTag.TagJ, m_BH, this.m_CoeMao, m_CoeDaJ);
            singlej.Name = "板底横向筋";
            // Bottom transverse bars are counted over B1 + 2*D1 + 2*C1: B1=1500, D1=200 and C1=300
            // give a span of 2500 for GetJNum.
            singlej.Num = Project.clsPub.GetJNum(CaleKind, B1 + 2 * D1 + 2 * C1, tmpTag.TagJ.JMSpace);
            singlej.Dia = tmpTag.TagJ.Dia;
            singlej.Rate = tmpTag.TagJ.Rate;
            singlej.Class = this.m_JClass;
            singlej.DaJKind = caleinfo.JoinKind;
            singlej.DaJLen = caleinfo.JoinWffs;
            txt = new ArrayList();
            wpara = new clsBasePara();
            wpara.Name = "d";
            wpara.Value = tmpTag.TagJ.Dia.ToString();
            txt.Add(wpara);
            // Only one end is reduced by m_BHC and the other is extended by MaoLen: L1=1000,
            // m_BHC=25 and MaoLen=300 give 1275. Shape 100 takes just len and wf.
            len = L1 - m_BHC + caleinfo.MaoLen;
            w = Project.clsPub.GetWffsBySwapPara(txt, m_parts.GetIcoParaValue("W2"));
            wf = Project.clsPub.ToInt(Project.clsPub.CalExpression(w));
            singlej.Wffs = L1.ToString() + "-" + m_BHC.ToString() + "+" + caleinfo.MaoWffs + "+" + w;
            singlej.Code = Project.clsPub.GetJCode("100", len, wf);
            this.m_JPackages[0].JCollection.Add(singlej);

            tmpTag = new clsTag(J_Down2);
            singlej = new clsSingleJ(tmpTag.TagJ);
            caleinfo = clsCaleJ.GetCaleInfo(m_work, m_parts, tmpTag.TagJ, m_BH, this.m_CoeMao, m_CoeDaJ);
            singlej.Name = "板底纵向筋";
            // Both bottom longitudinal entries count over A1 + D1 + C1 + L3 - m_BHC and differ
            // only in using L2 or L4 for the length.
            singlej.Num = Project.clsPub.GetJNum(CaleKind, A1 + D1 + C1 + L3 - m_BHC, tmpTag.TagJ.JMSpace);
            singlej.Dia = tmpTag.TagJ.Dia;
            singlej.Rate = tmpTag.TagJ.Rate;
            singlej.Class = this.m_JClass;
            singlej.DaJKind = caleinfo.JoinKind;
            singlej.DaJLen = caleinfo.JoinWffs;
            txt = new ArrayList();
            wpara = new clsBasePara();
            wpara.Name = "d";
            wpara.Value = tmpTag.TagJ.Dia.ToString();
            txt.Add(wpara);
            len = L2 - m_BHC + caleinfo.MaoLen;
            w = Project.clsPub.GetWffsBySwapPara(txt, m_parts.GetIcoParaValue("W2"));
            wf = Project.clsPub.ToInt(Project.clsPub.CalExpression(w));
            singlej.Wffs = L2.ToString() + "-" + m_BHC.ToString() + "+" + caleinfo.MaoWffs + "+" + w;
            singlej.Code = Project.clsPub.GetJCode("100", len, wf);
            this.m_JPackages[0].JCollection.Add(singlej);

            // Reuses the caleinfo of J_Down2; txt is rebuilt but holds the same diameter pair as
            // before.
            singlej = new clsSingleJ(tmpTag.TagJ);
            singlej.Name = "板底纵向筋";
            singlej.Num = Project.clsPub.GetJNum(CaleKind, A1 + D1 + C1 + L3 - m_BHC, tmpTag.TagJ.JMSpace);
            singlej.Dia = tmpTag.TagJ.Dia;
            singlej.Rate = tmpTag.TagJ.Rate;
            singlej.Class = this.m_JClass;
            singlej.DaJKind = caleinfo.JoinKind;
            singlej.DaJLen = caleinfo.JoinWffs;
            txt = new ArrayList();
            wpara = new clsBasePara();
            wpara.Name = "d";
            wpara.Value = tmpTag.TagJ.Dia.ToString();
            txt.Add(wpara);
            len = L4 - m_BHC + caleinfo.MaoLen;
            w = Project.clsPub.GetWffsBySwapPara(txt, m_parts.GetIcoParaValue("W2"));
            wf = Project.clsPub.ToInt(Project.clsPub.CalExpression(w));
            singlej.Wffs = L4.ToString() + "-" + m_BHC.ToString() + "+" + caleinfo.MaoWffs + "+" + w;
            singlej.Code = Project.clsPub.GetJCode("100", len, wf);
            this.m_JPackages[0].JCollection.Add(singlej);

            //井侧横向筋
            tmpTag = new clsTag(J_C1);
            singlej = new clsSingleJ(tmpTag.TagJ);
            caleinfo = clsCaleJ.GetCaleInfo(m_work, m_parts, tmpTag.TagJ, m_BH, this.m_CoeMao, m_CoeDaJ);
            singlej.Name = "井侧横向筋";
            // An explicit count on the tag takes precedence over spacing; either result is
            // doubled, so a tag Num of 6 gives 12, and with Num 0 the span H3 - m_BHC goes to
            // GetJNum.
            if (tmpTag.TagJ.Num > 0)
                singlej.Num = 2 * tmpTag.TagJ.Num;
            else
                singlej.Num = 2 * Project.clsPub.GetJNum(CaleKind, H3 - m_BHC, tmpTag.TagJ.JMSpace);
            singlej.Dia = tmpTag.TagJ.Dia;
            singlej.Rate = tmpTag.TagJ.Rate;
            singlej.Class = this.m_JClass;
            singlej.DaJKind = caleinfo.JoinKind;
            singlej.DaJLen = caleinfo.JoinWffs;
            // One end is extended by MaoLen and the other reduced by m_BHC: A1=1200, MaoLen=300,
            // L3=800 and m_BHC=25 give 2275.
            len = A1 + caleinfo.MaoLen + L3 - m_BHC;
            singlej.Wffs = A1.ToString() + "+" + caleinfo.MaoWffs + "+" + L3.ToString() + "-" + m_BHC.ToString();
            // A GetJRate result of 1 switches the straight shape from 000 to 001; the same test
            // repeats for each straight entry below.
            if (App.clsFunction.GetJRate(tmpTag.TagJ.Rate) == 1)
                singlej.Code = Project.clsPub.GetJCode("001", len);
            else
                singlej.Code = Project.clsPub.GetJCode("000", len);
            this.m_JPackages[0].JCollection.Add(singlej);

            tmpTag = new clsTag(J_C2);
            singlej = new clsSingleJ(tmpTag.TagJ);
            caleinfo = clsCaleJ.GetCaleInfo(m_work, m_parts, tmpTag.TagJ, m_BH, this.m_CoeMao, m_CoeDaJ);
            singlej.Name = "井侧纵向筋";
            if (tmpTag.TagJ.Num > 0)
                singlej.Num = 2 * tmpTag.TagJ.Num;
            else
                singlej.Num = 2 * Project.clsPub.GetJNum(CaleKind, H3 - m_BHC, tmpTag.TagJ.JMSpace);
            singlej.Dia = tmpTag.TagJ.Dia;
            singlej.Rate = tmpTag.TagJ.Rate;
            singlej.Class = this.m_JClass;
            singlej.DaJKind = caleinfo.JoinKind;
            singlej.DaJLen = caleinfo.JoinWffs;
            // Both ends are extended by MaoLen: B1=1500 and MaoLen=300 give 2100.
            len = B1 + caleinfo.MaoLen * 2;
            singlej.Wffs = B1.ToString() + "+2*" + caleinfo.MaoWffs;
            if (App.clsFunction.GetJRate(tmpTag.TagJ.Rate) == 1)
                singlej.Code = Project.clsPub.GetJCode("001", len);
            else
                singlej.Code = Project.clsPub.GetJCode("000", len);
            this.m_JPackages[0].JCollection.Add(singlej);

            //井底横向筋
            tmpTag = new clsTag(J_D);
            singlej = new clsSingleJ(tmpTag.TagJ);
            caleinfo = clsCaleJ.GetCaleInfo(m_work, m_parts, tmpTag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            singlej.Name = "井底横向筋";
            // J_D feeds both floor entries with one caleinfo. The transverse entry counts over B1
            // and runs A1 + MaoLen + L3 - m_BHC, and the longitudinal one counts over A1 and runs
            // B1 + 2*MaoLen.
            singlej.Num = Project.clsPub.GetJNum(CaleKind, B1, tmpTag.TagJ.JMSpace);
            singlej.Dia = tmpTag.TagJ.Dia;
            singlej.Rate = tmpTag.TagJ.Rate;
            singlej.Class = this.m_JClass;
            singlej.DaJKind = caleinfo.JoinKind;
            singlej.DaJLen = caleinfo.JoinWffs;
            len = A1 + caleinfo.MaoLen + L3 - m_BHC;
            singlej.Wffs = A1.ToString() + "+" + caleinfo.MaoWffs + "+" + L3.ToString() + "-" + m_BHC.ToString();
            if (App.clsFunction.GetJRate(tmpTag.TagJ.Rate) == 1)
                singlej.Code = Project.clsPub.GetJCode("001", len);
            else
                singlej.Code = Project.clsPub.GetJCode("000", len);
            this.m_JPackages[0].JCollection.Add(singlej);

            singlej = new clsSingleJ(tmpTag.TagJ);
            singlej.Name = "井底纵向筋";
            singlej.Num = Project.clsPub.GetJNum(CaleKind, A1, tmpTag.TagJ.JMSpace);
            singlej.Dia = tmpTag.TagJ.Dia;
            singlej.Rate = tmpTag.TagJ.Rate;
            singlej.Class = this.m_JClass;
            singlej.DaJKind = caleinfo.JoinKind;
            singlej.DaJLen = caleinfo.JoinWffs;
            len = B1 + caleinfo.MaoLen * 2;
            singlej.Wffs = B1.ToString() + "+2*" + caleinfo.MaoWffs;
            if (App.clsFunction.GetJRate(tmpTag.TagJ.Rate) == 1)
                singlej.Code = Project.clsPub.GetJCode("001", len);
            else
                singlej.Code = Project.clsPub.GetJCode("000", len);
            this.m_JPackages[0].JCollection.Add(singlej);

            //斜边的筋
            int l1 = A1 + D1 + L3;
            int l2 = B1 + 2 * D1;
            // The slope angle comes from rise H2 over run C1 and is scaled by 180/3.14: H2 = C1
            // gives 0.7854*180/3.14 ≈ 45.02. The division is done in double, so C1 = 0 throws
            // nothing and yields an angle of about 90.03.
            double ang = Math.Atan((double)H2 / (double)C1) / 3.14 * 180;
            tmpTag = new clsTag(J_Blow1);
            singlej = new clsSingleJ(tmpTag.TagJ);
            caleinfo = clsCaleJ.GetCaleInfo(m_work, m_parts, tmpTag.TagJ, m_BH, this.m_CoeMao, m_CoeDaJ);
            singlej.Name = "横向底筋";
            singlej.Num = Project.clsPub.GetJNum(CaleKind, l2 - 2 * m_BHC, tmpTag.TagJ.JMSpace);
            singlej.Dia = tmpTag.TagJ.Dia;
            singlej.Rate = tmpTag.TagJ.Rate;
            singlej.Class = this.m_JClass;
            singlej.DaJKind = caleinfo.JoinKind;
            singlej.DaJLen = caleinfo.JoinWffs;
            txt = new ArrayList();
            wpara = new clsBasePara();
            wpara.Name = "d";
            wpara.Value = tmpTag.TagJ.Dia.ToString();
            txt.Add(wpara);
            w = Project.clsPub.GetWffsBySwapPara(txt, m_parts.GetIcoParaValue("W4"));
            len = l1 - 2 * m_BHC;
            wf = Project.clsPub.ToInt(Project.clsPub.CalExpression(w));
            // mao is the sloped run, C1 divided by COS of ang plus MaoLen and rounded by ROUND.
            // Shape 216 receives len, wf and mao in that order, unlike the 210 entries. Neither
            // sloped entry sets Wffs.
            mao = Project.clsPub.ROUND(C1 / Project.clsPub.COS(ang) + caleinfo.MaoLen);
            singlej.Code = Project.clsPub.GetJCode("216", len, wf, mao);
            this.m_JPackages[0].JCollection.Add(singlej);

            tmpTag = new clsTag(J_Blow2);
            singlej = new clsSingleJ(tmpTag.TagJ);
            caleinfo = clsCaleJ.GetCaleInfo(m_work, m_parts, tmpTag.TagJ, m_BH, this.m_CoeMao, m_CoeDaJ);
            singlej.Name = "纵向底筋";
            // Count and length are crossed between the two tags: J_Blow1 counts over l2 and runs
            // along l1, and J_Blow2 counts over l1 and runs along l2, each with m_BHC off both
            // ends.
            singlej.Num = Project.clsPub.GetJNum(CaleKind, l1 - 2 * m_BHC, tmpTag.TagJ.JMSpace);
            singlej.Dia = tmpTag.TagJ.Dia;
            singlej.Rate = tmpTag.TagJ.Rate;
            singlej.Class = this.m_JClass;
            singlej.DaJKind = caleinfo.JoinKind;
            singlej.DaJLen = caleinfo.JoinWffs;
            len = l2 - 2 * m_BHC;
            mao = Project.clsPub.ROUND(C1 / Project.clsPub.COS(ang) + caleinfo.MaoLen);
            // wf is copied from mao, so shape 206 receives the same rounded sloped length twice.
            wf = mao;
            singlej.Code = Project.clsPub.GetJCode("206", len, mao, wf);
            this.m_JPackages[0].JCollection.Add(singlej);

            tmpTag = new clsTag(J_Blow1);
            // The tags are parsed again from the same strings and passed with the package to
            // FillSingleJ_X. The two calls use different argument lists: 2, C1, A1 + 2*D1, L3, H2
            // for the first and 1, C1, B1 + 2*D1, H2 for the second.
            FillSingleJ_X(this.m_JPackages[0], tmpTag.TagJ, 2, C1, A1 + 2 * D1, L3, H2, "坡面横向底筋");

            tmpTag = new clsTag(J_Blow2);
            FillSingleJ_X(this.m_JPackages[0], tmpTag.TagJ, 1, C1, B1 + 2 * D1, H2, "坡面纵向底筋");
        }

        #region===梯形下井=================
        /// <summary>
        /// ***梯形下井法计算钢筋
        /// </summary>
        private void CaleJ_JSJ1()
        {
            // Fills the package with two top entries, two sloped bottom entries and then two
            // FillSingleJ_X_TwoSize calls. L1, L2 and H go through CalExpression before ToInt,
            // while C1 and C2 go through ToInt alone.
            int len = 0;
            int mao = 0;
            int wf = 0;

            string CaleKind = m_parts.GetParaValue("CaleKind");

            int L1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("L1")));
            int L2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("L2")));
            int C1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("C1"));
            int C2 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("C2"));
            int H = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("H")));

            string J_Up1 = m_parts.GetIcoParaValue("J_Up1");
            string J_Up2 = m_parts.GetIcoParaValue("J_Up2");
            string J_Down1 = m_parts.GetIcoParaValue("J_Down1");
            string J_Down2 = m_parts.GetIcoParaValue("J_Down2");

            this.m_JPackages.AddNewPackage(m_name);
            this.m_JPackages[0].Num = m_num;

            clsTag tmpTag = new clsTag(J_Up1);
            clsSingleJ singlej = new clsSingleJ(tmpTag.TagJ);
            clsCaleInfo caleinfo = clsCaleJ.GetCaleInfo(this.m_work, this.m_parts, tmpTag.TagJ, m_BH, this.m_CoeMao, this.m_CoeDaJ);
            singlej.Name = "上层横向筋";
            singlej.Num = Project.clsPub.GetJNum(CaleKind, L2, tmpTag.TagJ.JMSpace);
            singlej.Dia = tmpTag.TagJ.Dia;
            singlej.Rate = tmpTag.TagJ.Rate;
            singlej.Class = this.m_JClass;
            singlej.DaJKind = caleinfo.JoinKind;
            singlej.DaJLen = caleinfo.JoinWffs;
            // txt carries two pairs here: d for the diameter and M for the MaoWffs text, so the
            // DaJie template can use both.
            ArrayList txt = new ArrayList();
            clsBasePara wpara = new clsBasePara();
            wpara.Name = "d";
            wpara.Value = tmpTag.TagJ.Dia.ToString();
            txt.Add(wpara);
            wpara = new clsBasePara();
            wpara.Name = "M";
            wpara.Value = caleinfo.MaoWffs;
            txt.Add(wpara);
            string w = m_parts.GetIcoParaValue("DaJie");
            w = Project.clsPub.GetWffsBySwapPara(txt, w);
            int l = Project.clsPub.ToInt(Project.clsPub.CalExpression(w));
            // Each end adds l, the evaluated DaJie text: L1=2000 and l=350 give len 2700. Wffs
            // records L1 plus twice the substituted text.
            len = L1 + 2 * l;
            singlej.Wffs = L1.ToString() + "+2*" + w;
            if (App.clsFunction.GetJRate(tmpTag.TagJ.Rate) == 1)
                singlej.Code = Project.clsPub.GetJCode("001", len);
            else
                singlej.Code = Project.clsPub.GetJCode("000", len);
            this.m_JPackages[0].JCollection.Add(singlej);

            tmpTag = new clsTag(J_Up2);
            singlej = new clsSingleJ(tmpTag.TagJ);
            caleinfo = clsCaleJ.GetCaleInfo(this.m_work, this.m_parts, tmpTag.TagJ, m_BH, this.m_CoeMao, this.m_CoeDaJ);
            singlej.Name = "上层纵向筋";
            // Mirrors the transverse entry with L1 and L2 swapped between the count span and the
            // length, and rebuilds txt for this tag's diameter and MaoWffs.
            singlej.Num = Project.clsPub.GetJNum(CaleKind, L1, tmpTag.TagJ.JMSpace);
            singlej.Dia = tmpTag.TagJ.Dia;
            singlej.Rate = tmpTag.TagJ.Rate;
            singlej.Class = this.m_JClass;
            singlej.DaJKind = caleinfo.JoinKind;
            singlej.DaJLen = caleinfo.JoinWffs;
            txt = new ArrayList();
            wpara = new clsBasePara();
            wpara.Name = "d";
            wpara.Value = tmpTag.TagJ.Dia.ToString();
            txt.Add(wpara);
            wpara = new clsBasePara();
            wpara.Name = "M";
            wpara.Value = caleinfo.MaoWffs;
            txt.Add(wpara);
            w = m_parts.GetIcoParaValue("DaJie");
            w = Project.clsPub.GetWffsBySwapPara(txt, w);
            l = Project.clsPub.ToInt(Project.clsPub.CalExpression(w));
            len = L2 + l * 2;
            singlej.Wffs = L2.ToString() + "+2*" + w;
            if (App.clsFunction.GetJRate(tmpTag.TagJ.Rate) == 1)
                singlej.Code = Project.clsPub.GetJCode("001", len);
            else
                singlej.Code = Project.clsPub.GetJCode("000", len);
            this.m_JPackages[0].JCollection.Add(singlej);

            // Each sloped bottom entry has its own angle: rise H over run C1 here and over C2 for
            // J_Down2, both scaled by 180/3.14, so H=600 and C1=600 give about 45.02.
            double ang = Math.Atan((double)H / (double)C1) / 3.14 * 180;
            tmpTag = new clsTag(J_Down1);
            singlej = new clsSingleJ(tmpTag.TagJ);
            caleinfo = clsCaleJ.GetCaleInfo(this.m_work, this.m_parts, tmpTag.TagJ, m_BH, this.m_CoeMao, this.m_CoeDaJ);
            singlej.Name = "横向底筋";
            // Counted over L2 and running along L1, each less m_BHC at both ends; mao and wf both
            // carry the rounded C1 / COS(ang) + MaoLen.
            singlej.Num = Project.clsPub.GetJNum(CaleKind, L2 - 2 * m_BHC, tmpTag.TagJ.JMSpace);
            singlej.Dia = tmpTag.TagJ.Dia;
            singlej.Rate = tmpTag.TagJ.Rate;
            singlej.Class = this.m_JClass;
            singlej.DaJKind = caleinfo.JoinKind;
            singlej.DaJLen = caleinfo.JoinWffs;
            len = L1 - 2 * m_BHC;
            mao = Project.clsPub.ROUND(C1 / Project.clsPub.COS(ang) + caleinfo.MaoLen);
            wf = mao;
            singlej.Code = Project.clsPub.GetJCode("206", len, mao, wf);
            this.m_JPackages[0].JCollection.Add(singlej);

            ang = Math.Atan((double)H / (double)C2) / 3.14 * 180;
            tmpTag = new clsTag(J_Down2);
            singlej = new clsSingleJ(tmpTag.TagJ);
            caleinfo = clsCaleJ.GetCaleInfo(this.m_work, this.m_parts, tmpTag.TagJ, m_BH, this.m_CoeMao, this.m_CoeDaJ);
            singlej.Name = "纵向底筋";
            singlej.Num = Project.clsPub.GetJNum(CaleKind, L1 - 2 * m_BHC, tmpTag.TagJ.JMSpace);
            singlej.Dia = tmpTag.TagJ.Dia;
            singlej.Rate = tmpTag.TagJ.Rate;
            singlej.Class = this.m_JClass;
            singlej.DaJKind = caleinfo.JoinKind;
            singlej.DaJLen = caleinfo.JoinWffs;
            len = L2 - 2 * m_BHC;
            mao = Project.clsPub.ROUND(C2 / Project.clsPub.COS(ang) + caleinfo.MaoLen);
            wf = mao;
            // Only this sloped entry checks the rate: a GetJRate result of 1 for singlej.Rate,
            // which was copied from the tag above, selects shape 207, and any other result selects
            // 206.
            if (App.clsFunction.GetJRate(singlej.Rate) == 1)
                singlej.Code = Project.clsPub.GetJCode("207", len, mao, wf);
            else
                singlej.Code = Project.clsPub.GetJCode("206", len, mao, wf);
            this.m_JPackages[0].JCollection.Add(singlej);

            tmpTag = new clsTag(J_Down1);
            // The two calls pass C1 and C2 in opposite order, and each call puts first the run
            // that its tag's angle used above; L1 and L2 pair with J_Down1 and J_Down2 as in the
            // bottom entries.
            FillSingleJ_X_TwoSize(this.m_JPackages[0], tmpTag.TagJ, 2, C1, C2, L1, H, "坡面横向底筋");

            tmpTag = new clsTag(J_Down2);
            FillSingleJ_X_TwoSize(this.m_JPackages[0], tmpTag.TagJ, 2, C2, C1, L2, H, "坡面纵向底筋");
        }
        #endregion
	}
}
