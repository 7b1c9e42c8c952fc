/*
 * Builds reinforcing-bar lists for four kinds of concrete members: tank slabs, tank walls, tie
 * bars and bars around openings. Each method walks the rows of m_parts, reads that row's
 * parameters by key, and parses bar tag strings with clsTag. It fills in a clsSingleJ for each
 * bar, with a shape code and lengths from clsPub.GetJCode, and adds it to a package in
 * m_JPackages. The slab and wall methods open one package per row and always add to the last
 * package, so a row's bars must be added right after that row's AddNewPackage call. The tie-bar
 * and opening methods open a single package and add every bar to the package at index 0.
 */
using System;

using System.Windows.Forms;

using Project;

using PE.Parts;
using PE.Work;

using App;

namespace FenvoRo.LX
{
    public partial class clsLX
    {
        #region 水箱板钢筋计算

        //混凝土水箱板钢筋计算
        private void CaleSXB()
        {
            // jA, jB and jK are reassigned before each GetJCode call, so no value carries over
            // from one bar to the next.
            int jA = 0;							//长筋长度系数
            int jB = 0;							//短筋长度系数
            int jK = 0;							//锚固长度系数

            // Read once from the part-level parameters and passed to every spacing-based GetJNum
            // call in the loop.
            string mKind = m_parts.GetParaValue("CaleKind");		//计算类别

            string mName = "水箱板";

            // Each row is one sub-member and gets its own package; every bar below is added to
            // m_JPackages[Count - 1], which is the package just created for this row.
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)		//子构件循环
            {
                int mRowID = clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                string mNo = m_parts.GetOtherParaValue(i, "Name");		//构件号
                string mPlace = m_parts.GetOtherParaValue(i, "Place");	//位置号

                // With a place value the label is "name(place)", for example Name "SX1" and Place
                // "A" give "SX1(A)"; an empty place leaves the bare name.
                if (mPlace != "") m_JPackages.AddNewPackage(mNo + "(" + mPlace + ")");
                else m_JPackages.AddNewPackage(mNo);

                // A quantity of zero or less is replaced by 1, so a package never carries a zero
                // or negative member count.
                int pNum = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));	//构件数量
                if (pNum <= 0) pNum = 1;
                m_JPackages[m_JPackages.Count - 1].Num = pNum;

                // Only the slab lengths L1 and L2 go through CalExpression, so those fields may
                // hold an expression; the wall widths A1, A2, B1 and B2 are read as plain
                // integers.
                int A1 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "A1"));		//上部侧墙宽度
                int L1 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L1")));	//顶板长度
                int A2 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "A2"));		//下部侧墙宽度

                int B1 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "B1"));		//前侧墙宽度
                int L2 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L2")));	//底板长度
                int B2 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "B2"));		//后侧墙宽度

                // W1 to W4 are passed below as both end lengths of their bar, and a value of zero
                // or less switches that bar to a straight code with no end lengths.
                int W1 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "W1"));			//上部横向筋直径
                int W2 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "W2"));			//下部横向筋直径
                int W3 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "W3"));			//上部纵向筋直径
                int W4 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "W4"));			//下部纵向筋直径

                string mTag_Up1 = m_parts.GetOtherParaValue(i, "J_Up1");		//上部横向筋代号
                string mTag_Up2 = m_parts.GetOtherParaValue(i, "J_Up2");		//上部纵向筋代号
                string mTag_Down1 = m_parts.GetOtherParaValue(i, "J_Down1");	//下部横向筋代号
                string mTag_Down2 = m_parts.GetOtherParaValue(i, "J_Down2");	//下部纵向筋代号
                string mTag_1 = m_parts.GetOtherParaValue(i, "J_1");	//横向加筋代号
                string mTag_2 = m_parts.GetOtherParaValue(i, "J_2");	//纵向加筋代号

                //上部横向筋
                PE.Format.clsTag mTag = new PE.Format.clsTag(mTag_Up1);
                // GetCaleInfo supplies the join kind and join length that are copied onto the bar;
                // the tag's own rate and diameter are copied as well.
                PE.Format.clsCaleInfo caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, mTag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                PE.GJ.clsSingleJ mJ_SX_Up1 = new PE.GJ.clsSingleJ(mTag.TagJ);
                mJ_SX_Up1.Name = "上部横向筋";
                mJ_SX_Up1.Rate = mTag.TagJ.Rate;
                mJ_SX_Up1.Dia = mTag.TagJ.Dia;
                mJ_SX_Up1.Class = m_JClass;
                mJ_SX_Up1.DaJKind = caleInfo.JoinKind;
                mJ_SX_Up1.DaJLen = caleInfo.JoinWffs;
                // An explicit count in the tag wins; otherwise the count comes from the tag
                // spacing over L2 - 100, so these bars run along L1 and are spread across L2.
                if (mTag.TagJ.Num > 0) mJ_SX_Up1.Num = mTag.TagJ.Num;
                else mJ_SX_Up1.Num = clsPub.GetJNum(mKind, L2 - 100, mTag.TagJ.JMSpace);
                // Length runs the top slab plus both side walls, minus m_BHC at each end, for
                // example L1 3000, A1 200, A2 200 and m_BHC 25 give 3350.
                jA = L1 + A1 + A2 - 2 * m_BHC;	//长度
                jB = W1;	//左支座长度
                jK = W1;	//右支座长度
                // Three-way choice: W1 > 0 gives code "210" with W1 at both ends; otherwise
                // GetJRate returning 1 gives "001", and any other rate gives "000", both with the
                // length alone.
                if (W1 > 0) mJ_SX_Up1.Code = clsPub.GetJCode("210", jA, jB, jK);
                else if (App.clsFunction.GetJRate(mJ_SX_Up1.Rate) == 1) mJ_SX_Up1.Code = clsPub.GetJCode("001", jA); //下料长度
                else mJ_SX_Up1.Code = clsPub.GetJCode("000", jA);
                // SetID is called before the bar is added to this row's package.
                mJ_SX_Up1.SetID(mName, "上部横向筋", mTag.TagJ, mRowID);
                m_JPackages[m_JPackages.Count - 1].JCollection.Add(mJ_SX_Up1);

                //上部纵向筋
                mTag = new PE.Format.clsTag(mTag_Up2);
                // Mirrors the upper transverse bar with the axes swapped: length from L2 + B1 +
                // B2, count from spacing over L1 - 100, end lengths W3.
                caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, mTag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                PE.GJ.clsSingleJ mJ_SX_Up2 = new PE.GJ.clsSingleJ(mTag.TagJ);
                mJ_SX_Up2.Name = "上部纵向筋";
                mJ_SX_Up2.Rate = mTag.TagJ.Rate;
                mJ_SX_Up2.Dia = mTag.TagJ.Dia;
                mJ_SX_Up2.Class = m_JClass;
                mJ_SX_Up2.DaJKind = caleInfo.JoinKind;
                mJ_SX_Up2.DaJLen = caleInfo.JoinWffs;
                if (mTag.TagJ.Num > 0) mJ_SX_Up2.Num = mTag.TagJ.Num;
                else mJ_SX_Up2.Num = clsPub.GetJNum(mKind, L1 - 100, mTag.TagJ.JMSpace);
                jA = L2 + B1 + B2 - 2 * m_BHC;	//长度
                jB = W3;	//左支座长度
                jK = W3;	//右支座长度
                if (W3 > 0) mJ_SX_Up2.Code = clsPub.GetJCode("210", jA, jB, jK);
                else if (App.clsFunction.GetJRate(mJ_SX_Up2.Rate) == 1) mJ_SX_Up2.Code = clsPub.GetJCode("001", jA); //下料长度
                else mJ_SX_Up2.Code = clsPub.GetJCode("000", jA);
                mJ_SX_Up2.SetID(mName, "上部纵向筋", mTag.TagJ, mRowID);
                m_JPackages[m_JPackages.Count - 1].JCollection.Add(mJ_SX_Up2);

                //下部横向筋
                mTag = new PE.Format.clsTag(mTag_Down1);
                // Same geometry and count as the upper transverse bar, but W2 > 0 selects code
                // "200" instead of "210".
                caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, mTag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                PE.GJ.clsSingleJ mJ_SX_Down1 = new PE.GJ.clsSingleJ(mTag.TagJ);
                mJ_SX_Down1.Name = "下部横向筋";
                mJ_SX_Down1.Rate = mTag.TagJ.Rate;
                mJ_SX_Down1.Dia = mTag.TagJ.Dia;
                mJ_SX_Down1.Class = m_JClass;
                mJ_SX_Down1.DaJKind = caleInfo.JoinKind;
                mJ_SX_Down1.DaJLen = caleInfo.JoinWffs;
                if (mTag.TagJ.Num > 0) mJ_SX_Down1.Num = mTag.TagJ.Num;
                else mJ_SX_Down1.Num = clsPub.GetJNum(mKind, L2 - 100, mTag.TagJ.JMSpace);
                jA = L1 + A1 + A2 - 2 * m_BHC;	//长度
                jB = W2;		//左支座长度
                jK = W2;		//右支座长度
                if (W2 > 0) mJ_SX_Down1.Code = clsPub.GetJCode("200", jA, jB, jK);
                else if (App.clsFunction.GetJRate(mJ_SX_Down1.Rate) == 1) mJ_SX_Down1.Code = clsPub.GetJCode("001", jA); //下料长度
                else mJ_SX_Down1.Code = clsPub.GetJCode("000", jA);
                mJ_SX_Down1.SetID(mName, "下部横向筋", mTag.TagJ, mRowID);
                m_JPackages[m_JPackages.Count - 1].JCollection.Add(mJ_SX_Down1);

                //下部纵向筋
                mTag = new PE.Format.clsTag(mTag_Down2);
                // Same geometry and count as the upper longitudinal bar, with W4 > 0 selecting
                // code "200".
                caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, mTag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                PE.GJ.clsSingleJ mJ_SX_Down2 = new PE.GJ.clsSingleJ(mTag.TagJ);
                mJ_SX_Down2.Name = "下部纵向筋";
                mJ_SX_Down2.Rate = mTag.TagJ.Rate;
                mJ_SX_Down2.Dia = mTag.TagJ.Dia;
                mJ_SX_Down2.Class = m_JClass;
                mJ_SX_Down2.DaJKind = caleInfo.JoinKind;
                mJ_SX_Down2.DaJLen = caleInfo.JoinWffs;
                if (mTag.TagJ.Num > 0) mJ_SX_Down2.Num = mTag.TagJ.Num;
                else mJ_SX_Down2.Num = clsPub.GetJNum(mKind, L1 - 100, mTag.TagJ.JMSpace);
                jA = L2 + B1 + B2 - 2 * m_BHC;	//长度
                jB = W4;		//左支座长度
                jK = W4;		//右支座长度
                if (W4 > 0) mJ_SX_Down2.Code = clsPub.GetJCode("200", jA, jB, jK);
                else if (App.clsFunction.GetJRate(mJ_SX_Down2.Rate) == 1) mJ_SX_Down2.Code = clsPub.GetJCode("001", jA); //下料长度
                else mJ_SX_Down2.Code = clsPub.GetJCode("000", jA);
                mJ_SX_Down2.SetID(mName, "下部纵向筋", mTag.TagJ, mRowID);
                m_JPackages[m_JPackages.Count - 1].JCollection.Add(mJ_SX_Down2);

                //横向加筋
                mTag = new PE.Format.clsTag(mTag_1);
                // Each entry in the tag list becomes a separate bar, and an empty list adds
                // nothing. The count is the entry's own Num, with no spacing-based fallback.
                for (int j = 0; j < mTag.TagJList.Count; j++)
                {
                    caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, mTag.TagJList[j], m_BH, m_CoeMao, m_CoeDaJ);
                    PE.GJ.clsSingleJ mJ = new PE.GJ.clsSingleJ(mTag.TagJList[j]);
                    mJ.Name = "横向加筋";
                    mJ.Rate = mTag.TagJList[j].Rate;
                    mJ.Dia = mTag.TagJList[j].Dia;
                    mJ.Class = m_JClass;
                    mJ.DaJKind = caleInfo.JoinKind;
                    mJ.DaJLen = caleInfo.JoinWffs;
                    mJ.Num = mTag.TagJList[j].Num;
                    jA = L1 + A1 + A2 - 2 * m_BHC;	//长度
                    // End lengths are 15 times the diameter through clsPub.ROUND, for example
                    // diameter 12 gives 180 at each end. Code "210" is used whatever the rate.
                    jB = clsPub.ROUND(15 * mTag.TagJList[j].Dia);
                    jK = jB;
                    mJ.Code = clsPub.GetJCode("210", jA, jB, jK);  //下料长度
                    mJ.SetID(mName, "横向加筋", mTag.TagJList[j], mRowID);
                    m_JPackages[m_JPackages.Count - 1].JCollection.Add(mJ);
                }

                //纵向加筋
                mTag = new PE.Format.clsTag(mTag_2);
                // Same rules as the transverse extra bars, but the length spans L2 + B1 + B2 minus
                // m_BHC at both ends.
                for (int j = 0; j < mTag.TagJList.Count; j++)
                {
                    caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, mTag.TagJList[j], m_BH, m_CoeMao, m_CoeDaJ);
                    PE.GJ.clsSingleJ mJ = new PE.GJ.clsSingleJ(mTag.TagJList[j]);
                    mJ.Name = "纵向加筋";
                    mJ.Rate = mTag.TagJList[j].Rate;
                    mJ.Dia = mTag.TagJList[j].Dia;
                    mJ.Class = m_JClass;
                    mJ.DaJKind = caleInfo.JoinKind;
                    mJ.DaJLen = caleInfo.JoinWffs;
                    mJ.Num = mTag.TagJList[j].Num;
                    jA = L2 + B1 + B2 - 2 * m_BHC;	//长度
                    jB = clsPub.ROUND(15 * mTag.TagJList[j].Dia);
                    jK = jB;
                    mJ.Code = clsPub.GetJCode("210", jA, jB, jK);  //下料长度
                    mJ.SetID(mName, "纵向加筋", mTag.TagJList[j], mRowID);
                    m_JPackages[m_JPackages.Count - 1].JCollection.Add(mJ);
                }
            }
        }

        #endregion


        #region 水箱墙钢筋计算
        //混凝土水箱墙钢筋计算
        private void CaleSXQ()
        {
            // Same per-bar reuse as in the slab method: each is reassigned before it is read.
            int jA = 0;							//长筋长度系数
            int jB = 0;							//短筋长度系数
            int jK = 0;							//锚固长度系数

            string mKind = m_parts.GetParaValue("CaleKind");		//计算类别

            string mName = "水箱墙";

            // Packaging per row follows the slab method: one package per row, labelled with the
            // place when present, and quantity clamped to at least 1.
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)		//子构件循环
            {
                int mRowID = clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                string mNo = m_parts.GetOtherParaValue(i, "Name");		//构件号
                string mPlace = m_parts.GetOtherParaValue(i, "Place");	//位置号

                if (mPlace != "") m_JPackages.AddNewPackage(mNo + "(" + mPlace + ")");
                else m_JPackages.AddNewPackage(mNo);

                int pNum = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));	//构件数量
                if (pNum <= 0) pNum = 1;
                m_JPackages[m_JPackages.Count - 1].Num = pNum;

                //构件参数
                int B1 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "B1"));				//A侧墙宽度
                // L0, H1 and H2 may hold expressions; B1, B2 and QH are read as plain integers.
                int L0 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L0")));	//墙长度
                int B2 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "B2"));				//B侧墙宽度

                // QH is one side of both the hoop and the tie length below. H1 sets the other hoop
                // side, and H2 sets the bar counts up the wall.
                int QH = clsPub.ToInt(m_parts.GetOtherParaValue(i, "QH"));							//钢筋墙厚（两面墙钢筋中线距离）
                int H1 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "H1")));					//墙高
                int H2 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "H2")));					//墙高

                string mTag_SL = m_parts.GetOtherParaValue(i, "J_SL");		//水平筋代号
                string mTag_GuJ = m_parts.GetOtherParaValue(i, "J_GuJ");	//箍筋代号
                string mTag_LaJie = m_parts.GetOtherParaValue(i, "J_LaJie");//拉接代号
                string mTag_1 = m_parts.GetOtherParaValue(i, "J_1");	//顶部加筋代号
                string mTag_2 = m_parts.GetOtherParaValue(i, "J_2");	//底部加筋代号

                //水平筋
                PE.Format.clsTag mTag = new PE.Format.clsTag(mTag_SL);
                PE.Format.clsCaleInfo caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, mTag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                PE.GJ.clsSingleJ mJ_SL = new PE.GJ.clsSingleJ(mTag.TagJ);
                mJ_SL.Name = "水平筋";
                mJ_SL.Rate = mTag.TagJ.Rate;
                mJ_SL.Dia = mTag.TagJ.Dia;
                mJ_SL.Class = m_JClass;
                mJ_SL.DaJKind = caleInfo.JoinKind;
                mJ_SL.DaJLen = caleInfo.JoinWffs;
                // Without an explicit count, the spacing-based count over height H2 is doubled.
                if (mTag.TagJ.Num > 0) mJ_SL.Num = mTag.TagJ.Num;
                else mJ_SL.Num = 2 * clsPub.GetJNum(mKind, H2, mTag.TagJ.JMSpace);
                // The straight part reaches from one side wall to the other, stopping m_BHC short
                // of each outer face.
                jA = L0 + B1 + B2 - 2 * m_BHC;	//长度
                jB = clsPub.ROUND(15 * mTag.TagJ.Dia);	//左支座长度
                // Each end length is at least 15 times the diameter, raised when needed so that
                // the run into the side wall (B1 - m_BHC) plus the end length equals MaoLen. For
                // example, diameter 10 gives 150, while MaoLen 400, B1 250 and m_BHC 25 give 175,
                // so jB is 175.
                jB = clsPub.Max(jB, caleInfo.MaoLen - B1 + m_BHC);
                jK = clsPub.ROUND(15 * mTag.TagJ.Dia);  //右支座长度
                jK = clsPub.Max(jK, caleInfo.MaoLen - B2 + m_BHC);
                mJ_SL.Code = clsPub.GetJCode("210", jA, jB, jK);  //下料长度
                mJ_SL.SetID(mName, "水平筋", mTag.TagJ, mRowID);
                m_JPackages[m_JPackages.Count - 1].JCollection.Add(mJ_SL);

                //箍筋
                mTag = new PE.Format.clsTag(mTag_GuJ);
                caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, mTag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                PE.GJ.clsSingleJ mJ_GuJ = new PE.GJ.clsSingleJ(mTag.TagJ);
                mJ_GuJ.Name = "箍筋";
                mJ_GuJ.Rate = mTag.TagJ.Rate;
                mJ_GuJ.Dia = mTag.TagJ.Dia;
                // Hoops and tie hooks get "G" appended to m_JClass, while the other bars keep
                // m_JClass unchanged.
                mJ_GuJ.Class = m_JClass + "G";
                mJ_GuJ.DaJKind = caleInfo.JoinKind;
                mJ_GuJ.DaJLen = caleInfo.JoinWffs;
                // Without an explicit count, hoops are spaced along L0 + B2 - 2 * m_BHC.
                if (mTag.TagJ.Num > 0) mJ_GuJ.Num = mTag.TagJ.Num;
                else mJ_GuJ.Num = clsPub.GetJNum(mKind, L0 + B2 - 2 * m_BHC, mTag.TagJ.JMSpace);
                // Both hoop sides come from GetLen_rectangleGuJ, one with QH and one with H1, and
                // feed code "300" with two lengths.
                jA = clsPub.GetLen_rectangleGuJ(QH, m_BHC, mTag.TagJ.Dia);	//长度
                jB = clsPub.GetLen_rectangleGuJ(H1, m_BHC, mTag.TagJ.Dia);	//左支座长度
                mJ_GuJ.Code = clsPub.GetJCode("300", jA, jB);  //下料长度
                // Hoops and tie hooks pass an empty first argument to SetID, whereas the other
                // bars pass mName.
                mJ_GuJ.SetID("", "箍筋", mTag.TagJ, mRowID);
                m_JPackages[m_JPackages.Count - 1].JCollection.Add(mJ_GuJ);

                //拉钩
                mTag = new PE.Format.clsTag(mTag_LaJie);
                caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, mTag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                PE.GJ.clsSingleJ mJ_LaJie = new PE.GJ.clsSingleJ(mTag.TagJ);
                mJ_LaJie.Name = "拉钩";
                mJ_LaJie.Rate = mTag.TagJ.Rate;
                mJ_LaJie.Dia = mTag.TagJ.Dia;
                mJ_LaJie.Class = m_JClass + "G";
                mJ_LaJie.DaJKind = caleInfo.JoinKind;
                mJ_LaJie.DaJLen = caleInfo.JoinWffs;
                // Without an explicit count, tie hooks form a grid: the count along L0 - 100 times
                // the count up H2, for example 10 along and 8 up give 80.
                if (mTag.TagJ.Num > 0) mJ_LaJie.Num = mTag.TagJ.Num;
                else
                {
                    int num1 = clsPub.GetJNum(mKind, L0 - 100, mTag.TagJ.JMSpace);
                    int num2 = clsPub.GetJNum(mKind, H2, mTag.TagJ.JMSpace);
                    mJ_LaJie.Num = num1 * num2;
                }
                // Only the QH side is used for the tie length, with code "002".
                jA = clsPub.GetLen_rectangleGuJ(QH, m_BHC, mTag.TagJ.Dia);	//长度
                mJ_LaJie.Code = clsPub.GetJCode("002", jA);  //下料长度
                mJ_LaJie.SetID("", "拉筋", mTag.TagJ, mRowID);
                m_JPackages[m_JPackages.Count - 1].JCollection.Add(mJ_LaJie);

                //顶部加筋
                mTag = new PE.Format.clsTag(mTag_1);
                // Each tag-list entry becomes one bar with its own count. The length is L0 + B1 +
                // B2 minus m_BHC at both ends, and the end lengths are 15 times the diameter.
                for (int j = 0; j < mTag.TagJList.Count; j++)
                {
                    caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, mTag.TagJList[j], m_BH, m_CoeMao, m_CoeDaJ);
                    PE.GJ.clsSingleJ mJ = new PE.GJ.clsSingleJ(mTag.TagJList[j]);
                    mJ.Name = "顶部加筋";
                    mJ.Rate = mTag.TagJList[j].Rate;
                    mJ.Dia = mTag.TagJList[j].Dia;
                    mJ.Class = m_JClass;
                    mJ.DaJKind = caleInfo.JoinKind;
                    mJ.DaJLen = caleInfo.JoinWffs;
                    mJ.Num = mTag.TagJList[j].Num;
                    jA = L0 + B1 + B2 - 2 * m_BHC;	//长度
                    jB = clsPub.ROUND(15 * mTag.TagJList[j].Dia);
                    jK = jB;
                    mJ.Code = clsPub.GetJCode("210", jA, jB, jK);  //下料长度
                    mJ.SetID(mName, "顶部加筋", mTag.TagJList[j], mRowID);
                    m_JPackages[m_JPackages.Count - 1].JCollection.Add(mJ);
                }

                //底部加筋
                mTag = new PE.Format.clsTag(mTag_2);
                // Computed exactly like the top extra bars; only the name and the SetID label
                // differ.
                for (int j = 0; j < mTag.TagJList.Count; j++)
                {
                    caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, mTag.TagJList[j], m_BH, m_CoeMao, m_CoeDaJ);
                    PE.GJ.clsSingleJ mJ = new PE.GJ.clsSingleJ(mTag.TagJList[j]);
                    mJ.Name = "底部加筋";
                    mJ.Rate = mTag.TagJList[j].Rate;
                    mJ.Dia = mTag.TagJList[j].Dia;
                    mJ.Class = m_JClass;
                    mJ.DaJKind = caleInfo.JoinKind;
                    mJ.DaJLen = caleInfo.JoinWffs;
                    mJ.Num = mTag.TagJList[j].Num;
                    jA = L0 + B1 + B2 - 2 * m_BHC;	//长度
                    jB = clsPub.ROUND(15 * mTag.TagJList[j].Dia);
                    jK = jB;
                    mJ.Code = clsPub.GetJCode("210", jA, jB, jK);  //下料长度
                    mJ.SetID(mName, "底部加筋", mTag.TagJList[j], mRowID);
                    m_JPackages[m_JPackages.Count - 1].JCollection.Add(mJ);
                }
            }
        }

        #endregion


        #region 拉接筋
        /// <summary>
        /// Opens one package named m_name and adds every row's bars to the package at index 0.
        /// </summary>
        public void CaleJ_LJJ()
        {
            string mTag = "拉接筋";

            m_JPackages.AddNewPackage(m_name);
            // The package quantity comes straight from the part-level Num, without the at-least-1
            // default applied to row quantities.
            m_JPackages[0].Num = clsPub.ToInt(m_parts.GetParaValue("Num"));

            for (int i = 0; i < m_parts.Table.Rows.Count; i++)		//子构件循环
            {
                int mRowID = clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                int Num = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                if (Num <= 0) Num = 1;
                string mName = m_parts.GetOtherParaValue(i, "Name");
                int L0 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L0")));
                int L1 = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L1")));
                int H = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "H")));
                int dL1 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "DL1"));
                int dL2 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "DL2"));
                int dL3 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "DL3"));
                int dL4 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "DL4"));
                // Each of DL1 to DL4 that is zero or less falls back to twice L0, for example L0
                // 300 gives 600.
                if (dL1 <= 0) dL1 = 2 * L0;
                if (dL2 <= 0) dL2 = 2 * L0;
                if (dL3 <= 0) dL3 = 2 * L0;
                if (dL4 <= 0) dL4 = 2 * L0;

                int Kind = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Kind"));
                string J = m_parts.GetOtherParaValue(i, "J");
                //拉筋直径	如果有“*”号则分两种钢筋
                string strJ = m_parts.GetOtherParaValue(i, "Size");
                // "Size" may hold two diameters split by '*': "8*6" gives mDia1 8 and mDia2 6,
                // while "8" gives 8 for both. Only the first two parts are read.
                string[] JBuf = strJ.Split('*');
                int mDia1 = 0;
                int mDia2 = 0;
                if (JBuf.Length > 1)
                {
                    mDia1 = clsPub.ToInt(JBuf[0]);
                    mDia2 = clsPub.ToInt(JBuf[1]);
                }
                else
                {
                    mDia1 = clsPub.ToInt(JBuf[0]);
                    mDia2 = mDia1;
                }

                PE.Format.clsTag jTag = new PE.Format.clsTag(J);

                //排数
                int Ramus1 = 2;
                int Ramus2 = 2;
                if (jTag.TagJ.JMRamus != 2)
                {
                    if (jTag.TagJ.JMRamus > 10)
                    {
                        Ramus1 = jTag.TagJ.JMRamus / 10;
                        Ramus2 = jTag.TagJ.JMRamus % 10;
                    }
                    else
                    {
                        Ramus1 = jTag.TagJ.JMRamus;
                        Ramus2 = jTag.TagJ.JMRamus;
                    }
                }

                // The bar is replaced by a GetLJJ result in every Kind branch; a Kind outside 1 to
                // 5 adds nothing for that row.
                PE.GJ.clsSingleJ aJ = new PE.GJ.clsSingleJ();
                // The count passed to GetLJJ is the row quantity times the row count. Kinds 1 and
                // 2 add one bar, with one or two DL lengths respectively, using mDia1.
                if (Kind == 1)
                {
                    aJ = GetLJJ(jTag.TagJ, Num * Ramus1, L1, L0, dL1, mDia1, H);

                    aJ.Name = mName;
                    aJ.SetID(mTag, "拉筋", jTag.TagJ, mRowID);
                    m_JPackages[0].JCollection.Add(aJ);
                }
                else if (Kind == 2)
                {
                    aJ = GetLJJ(jTag.TagJ, Num * Ramus1, L1, L0, dL1, dL2, mDia1, H);

                    aJ.Name = mName;
                    aJ.SetID(mTag, "拉筋", jTag.TagJ, mRowID);
                    m_JPackages[0].JCollection.Add(aJ);
                }
                else if (Kind == 3)
                {
                    // Kinds 3 to 5 add two bars: the first uses Ramus1 and mDia1, the second
                    // Ramus2 and mDia2. The second gets an empty Name, so only the first shows the
                    // row name.
                    aJ = GetLJJ(jTag.TagJ, Num * Ramus1, L1, L0, dL1, mDia1, H);

                    aJ.Name = mName;
                    aJ.SetID(mTag, "拉筋-#1", jTag.TagJ, mRowID);
                    m_JPackages[0].JCollection.Add(aJ);

                    // Kind 3 gives each bar one length: DL1 for the first, DL2 for the second.
                    aJ = GetLJJ(jTag.TagJ, Num * Ramus2, L1, L0, dL2, mDia2, H);
                    aJ.Name = "";
                    aJ.SetID(mTag, "拉筋-#2", jTag.TagJ, mRowID);
                    m_JPackages[0].JCollection.Add(aJ);
                }
                else if (Kind == 4)
                {
                    aJ = GetLJJ(jTag.TagJ, Num * Ramus1, L1, L0, dL1, dL2, mDia1, H);

                    aJ.Name = mName;
                    aJ.SetID(mTag, "拉筋-#1", jTag.TagJ, mRowID);
                    m_JPackages[0].JCollection.Add(aJ);

                    // Kind 4 gives the first bar DL1 and DL2, and the second bar DL3 alone.
                    aJ = GetLJJ(jTag.TagJ, Num * Ramus2, L1, L0, dL3, mDia2, H);
                    aJ.Name = "";
                    aJ.SetID(mTag, "拉筋-#2", jTag.TagJ, mRowID);
                    m_JPackages[0].JCollection.Add(aJ);
                }
                else if (Kind == 5)
                {
                    aJ = GetLJJ(jTag.TagJ, Num * Ramus1, L1, L0, dL1, dL2, mDia1, H);

                    aJ.Name = mName;
                    aJ.SetID(mTag, "拉筋-#1", jTag.TagJ, mRowID);
                    m_JPackages[0].JCollection.Add(aJ);

                    // Kind 5 gives the first bar DL1 and DL2, and the second bar DL3 and DL4.
                    aJ = GetLJJ(jTag.TagJ, Num * Ramus2, L1, L0, dL3, dL4, mDia2, H);
                    aJ.Name = "";
                    aJ.SetID(mTag, "拉筋-#2", jTag.TagJ, mRowID);
                    m_JPackages[0].JCollection.Add(aJ);
                }
            }
        }
        #endregion

        #region 洞口加筋

        /// <summary>
        /// Collects opening bars from all rows into one package at index 0 with quantity fixed at
        /// 1. Row quantities are folded into each bar's count instead.
        /// </summary>
        public void CaleJ_DKJJ()
        {
            string mTag = "洞口加筋";

            m_JPackages.AddNewPackage(m_name);
            m_JPackages[0].Num = 1;

            for (int i = 0; i < m_parts.Table.Rows.Count; i++)		//子构件循环
            {
                int mRowID = clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                int Num = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                if (Num <= 0) Num = 1;
                int KD = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "KD")));
                int L = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L")));
                string J = m_parts.GetOtherParaValue(i, "J");

                PE.Format.clsTag jTag = new PE.Format.clsTag(J);

                // Each tag-list entry becomes one bar; an empty list adds nothing for the row.
                for (int j = 0; j < jTag.TagJList.Count; j++)
                {
                    PE.GJ.clsSingleJ aJ = new PE.GJ.clsSingleJ(jTag.TagJList[j]);
                    // The bar name is taken from the row's "Code" parameter, not from "Name".
                    aJ.Name = m_parts.GetOtherParaValue(i, "Code");
                    // The count is the entry count times the row quantity, for example 2 and 3
                    // give 6.
                    aJ.Num = jTag.TagJList[j].Num * Num;
                    aJ.Rate = jTag.TagJList[j].Rate;	//级别
                    aJ.Dia = jTag.TagJList[j].Dia;		//直径
                    // The size text and the cut length match: KD 1000 and L 400 give "1000+400*2"
                    // and a length of 1800.
                    aJ.Wffs = KD.ToString() + "+" + L.ToString() + "*2";	//尺寸

                    int len = KD + L * 2;
                    // GetJRate returning 1 selects code "001"; any other rate selects "000", both
                    // with the single length.
                    if (clsFunction.GetJRate(aJ.Rate) == 1) aJ.Code = clsPub.GetJCode("001", len); //下料长度
                    else aJ.Code = clsPub.GetJCode("000", len);
                    aJ.SetID(mTag, "洞口加筋", jTag.TagJList[j], mRowID);
                    m_JPackages[0].JCollection.Add(aJ);
                }
            }
        }

        #endregion

    }
}
