/*
 * These private helpers work out reinforcing-bar extra lengths, counts and bar entries for beams
 * and ring beams. The cross-symbol helpers split a '/'-separated cross string into entries of the
 * form "key" or "key*coefficient". Each key becomes a width, either parsed as a number or looked
 * up from a base table or from a component's parameter. Each entry then gets an extra length from
 * a parameter expression or the anchorage length, capped at that width and weighted by its
 * coefficient. CaleJ_QL and CaleJ_JCL add single bars to the package's JCollection and stirrups
 * through clsPub.AddGuJ, reading m_parts parameters and the shared m_work, m_BH, m_CoeMao,
 * m_CoeDaJ, m_JClass and m_NumCalcKind.
 */
using System;
using System.Collections;
using Project;
using App;
using PE.Work;
using PE.Parts;
using PE.Para;
using PE.Format;
using PE.Ico;
using PE.GJ;

namespace FenvoRo.Other
{
    public partial class clsOtherParts
    {
        #region 私有方法
        /// <summary>
        /// 获取交叉符号下附加筋多余长度，DJ
        /// </summary>
        private int GetCrossFBJMoreLen_DJ(string p_J, string p_Cross)
        {
            #region 参数初始化
            // An empty cross string means no crossings, so the extra length is zero and nothing is
            // split.
            if (p_Cross == "") return 0;

            int _Len = 0;//长度(返回值)
            string[] _JList;//分隔所有交叉
            string _JArr;//详细交叉信息
            int _CoeData;//系数
            string[] _Coe;
            int _DJWidth;//底座宽度
            clsCakeDJs _DJs;
            int _BJLen;
            #endregion

            // Example: "300*2/400" gives two entries, 300 with coefficient 2 and 400 with
            // coefficient 1.
            _JList = p_Cross.Split('/');
            for (int i = 0; i < _JList.Length; i++)
            {
                _JArr = _JList[i];
                _CoeData = 1;
                //筋号、拉筋总长项
                _Coe = _JArr.Split('*');
                // Only a split into exactly two parts sets the coefficient; any other split count
                // keeps the whole entry as the key with coefficient 1.
                if (_Coe.Length == 2)
                {
                    _JArr = _Coe[0];
                    _CoeData = clsPub.ToInt(_Coe[1]);
                }

                _DJWidth = clsPub.ToInt(_JArr);
                // A key that ToInt turns into 0 is treated as a name, and its bottom width comes
                // from the clsCakeDJs table built from m_work.SavePath.
                if (_DJWidth == 0)
                {
                    //如果是筋号只能取底宽（因为DJ里没有尺寸的概念，他是用特殊底座截尺寸的）
                    _DJs = new clsCakeDJs(m_work.SavePath);
                    _DJWidth = _DJs.GetWidth(_JArr);
                }

                // The extra length per side is produced by GetFBJMoreLen_DJ for this width and the
                // bar tag p_J.
                _BJLen = GetFBJMoreLen_DJ(_DJWidth, p_J);
                //是否超出一半，如果超过一半则用底宽
                if (_BJLen * 2 < _DJWidth) _BJLen *= 2;
                else _BJLen = _DJWidth;

                // Each entry adds its capped length times its coefficient, so "500*2" with a cap
                // of 500 adds 1000.
                _Len += _BJLen * _CoeData;
            }
            return _Len;
        }
        /// <summary>
        /// 获取承台上的附加筋，数值计算方式（即数值表达式需要的数值化参数）,T
        /// </summary>
        private int GetFBC_T(int p_B, string p_FBJ)
        {
            #region 参数初始化
            // FBC_T holds an expression that may use B (crossing width) and BHC (the m_BHC value).
            string _FBCPara = m_parts.GetParaValue("FBC_T");

            int _FBCLen = 0;
            #endregion

            // With no expression, the result is the anchorage length MaoLen of the tag's bar, and
            // p_B is not used.
            if (_FBCPara == "")
            {
                PE.Format.clsCaleInfo _calInfo = clsCaleJ.GetCaleInfo(m_work, m_parts, new clsTag(p_FBJ).TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                return _calInfo.MaoLen;
            }
            //参数变化
            ArrayList _Paras = new ArrayList();
            clsBasePara _para = new clsBasePara();
            _para.Name = "B";
            _para.Value = p_B.ToString();
            _Paras.Add(_para);
            _para = new clsBasePara();
            _para.Name = "BHC";
            _para.Value = m_BHC.ToString();
            _Paras.Add(_para);

            // The parameters are substituted into the expression text, which is then evaluated and
            // converted to an int.
            _FBCLen = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(_Paras, _FBCPara)));
            //使用默认公式
            if (_FBCPara == "B") _FBCLen = p_B - m_BHC;
            return _FBCLen;
        }
        /// <summary>
        /// 获取承台上的附加筋，数值计算方式（即数值表达式需要的数值化参数）,L
        /// </summary>
        private int GetFBC_L(int p_B, string p_FBJ)
        {
            #region 参数初始化
            // Works like GetFBC_T but reads the FBC_L parameter instead.
            string _FBCPara = m_parts.GetParaValue("FBC_L");

            int _FBCLen = 0;
            #endregion

            if (_FBCPara == "")
            {
                PE.Format.clsCaleInfo _calInfo = clsCaleJ.GetCaleInfo(m_work, m_parts, new clsTag(p_FBJ).TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                return _calInfo.MaoLen;
            }
            //参数变化
            ArrayList _Paras = new ArrayList();
            clsBasePara _para = new clsBasePara();
            _para.Name = "B";
            _para.Value = p_B.ToString();
            _Paras.Add(_para);
            _para = new clsBasePara();
            _para.Name = "BHC";
            _para.Value = m_BHC.ToString();
            _Paras.Add(_para);

            _FBCLen = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(_Paras, _FBCPara)));
            //使用默认公式
            if (_FBCPara == "B") _FBCLen = p_B - m_BHC;
            return _FBCLen;
        }
        /// <summary>
        /// 获取交叉符号下附加筋多余长度，单层附加筋
        /// </summary>
        private int GetCrossFBC(string p_J, string p_Cross)
        {
            #region 参数初始化
            if (p_Cross == "") return 0;

            int _Len = 0;//长度(返回值)
            string[] _JList;//分隔所有交叉
            string _JArr;//详细交叉信息
            int _CoeData;//系数
            string[] _Coe;
            clsIco _Ico;//交叉构件
            int _B;//交叉构件宽度
            int _BJLen;
            #endregion

            _JList = p_Cross.Split('/');
            for (int i = 0; i < _JList.Length; i++)
            {
                _JArr = _JList[i];
                _CoeData = 1;
                //筋号、拉筋总长项
                _Coe = _JArr.Split('*');
                if (_Coe.Length == 2)
                {
                    _JArr = _Coe[0];
                    _CoeData = clsPub.ToInt(_Coe[1]);
                }

                // The key is first looked up as a component tag in m_parts. If one is found, its
                // B_J parameter gives the width; otherwise the key itself is parsed as a number.
                _Ico = clsPub.GetIcoFormPartsByTagValue(m_parts, _JArr);
                _B = 0;
                if (_Ico != null) _B = clsPub.ToInt(_Ico.GetParaValue("B_J"));
                else _B = clsPub.ToInt(_JArr);

                // The width is passed to GetFBC_T, whose result is then capped at the width
                // exactly as in the DJ version.
                _BJLen = GetFBC_T(_B, p_J);
                //是否超出一半，如果超过一半则用底宽
                if (_BJLen * 2 < _B) _BJLen *= 2;
                else _BJLen = _B;

                _Len += _BJLen * _CoeData;
            }
            return _Len;
        }
        /// <summary>
        /// 获取交叉符号下附加筋多余长度，双层附加筋的上层大于下层的筋，即上层筋需要多几根
        /// </summary>
        private int GetCrossFBC_Up(string p_J, string p_Cross)
        {
            #region 参数初始化
            if (p_Cross == "") return 0;

            int _Len = 0;//长度(返回值)
            string[] _JList;//分隔所有交叉
            string _JArr;//详细交叉信息
            int _CoeData;//系数
            string[] _Coe;
            clsIco _Ico;//交叉构件
            int _B;//交叉构件宽度
            int _BJLen;
            #endregion

            _JList = p_Cross.Split('/');
            for (int i = 0; i < _JList.Length; i++)
            {
                _JArr = _JList[i];
                _CoeData = 1;
                //筋号、拉筋总长项
                _Coe = _JArr.Split('*');
                if (_Coe.Length == 2)
                {
                    _JArr = _Coe[0];
                    _CoeData = clsPub.ToInt(_Coe[1]);
                }

                _Ico = clsPub.GetIcoFormPartsByTagValue(m_parts, _JArr);
                _B = 0;
                // Same as GetCrossFBC except that the width comes from the component's B1_J
                // parameter.
                if (_Ico != null) _B = clsPub.ToInt(_Ico.GetParaValue("B1_J"));
                else _B = clsPub.ToInt(_JArr);

                _BJLen = GetFBC_T(_B, p_J);
                //是否超出一半，如果超过一半则用底宽
                if (_BJLen * 2 < _B) _BJLen *= 2;
                else _BJLen = _B;

                _Len += _BJLen * _CoeData;
            }
            return _Len;
        }

        /// <summary>
        /// 获取附加筋到桩边多余长度(DJ)
        /// </summary>
        private int GetFBJMoreLen_DJ(int p_B, string p_FBJ)
        {
            #region 参数初始化
            // FBJInDJ holds the expression; the calc info is fetched first because its MaoLen is
            // the fallback when the expression is empty.
            string _FBCPara = m_parts.GetParaValue("FBJInDJ");
            PE.Format.clsCaleInfo _calInfo = clsCaleJ.GetCaleInfo(m_work, m_parts, new clsTag(p_FBJ).TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            int _MoreLen = 0;
            #endregion

            if (_FBCPara == "") return _calInfo.MaoLen;
            //参数变化
            ArrayList _Paras = new ArrayList();
            clsBasePara _para = new clsBasePara();
            _para.Name = "B";
            _para.Value = p_B.ToString();
            _Paras.Add(_para);
            _para = new clsBasePara();
            _para.Name = "BHC";
            _para.Value = m_BHC.ToString();
            _Paras.Add(_para);

            // The expression may also use d, the diameter of the tag's bar, alongside B and BHC.
            clsTag _Tag = new clsTag(p_FBJ);
            _para = new clsBasePara();
            _para.Name = "d";
            _para.Value = ((clsJ)_Tag.TagJ).Dia.ToString();
            _Paras.Add(_para);

            _MoreLen = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(_Paras, _FBCPara)));

            return _MoreLen;
        }
        /// <summary>
        /// 圈梁箍筋
        /// </summary>
        private void CaleJ_QL(clsJPackage p_package, int p_B, int p_H, int p_L,
            string p_ZJ, string p_GuJ)
        {
            // p_B / 2 is integer division before ROUND, so a width of 375 gives 187. That value is
            // passed for all four end offsets A1 to A4, with no cross strings.
            int _N = clsPub.ROUND(p_B / 2);
            int _CaiChang1 = _N;
            int _CaiChang2 = _N;
            int _CaiChang3 = _N;

            CaleJ_QL(p_package, p_B, p_H, p_L, _N, _CaiChang1, _CaiChang2, _CaiChang3,
                p_ZJ, p_GuJ, "", "");
        }

        /// <summary>
        /// 圈梁箍筋
        /// </summary>
        private void CaleJ_QL(clsJPackage p_package, int p_B, int p_H, int p_L,
            int p_A1, int p_A2, int p_A3, int p_A4,
            string p_ZJ, string p_GuJ, string p_Cross, string p_Cross_GZ)
        {
            #region 参数初始化
            // BHC_QL is the cover used for both the longitudinal bars and the stirrups.
            int _N = clsPub.ToInt(m_parts.GetParaValue("BHC_QL"));
            clsTag _tag = new clsTag(p_ZJ);
            clsSingleJ _sinJ = new clsSingleJ(_tag.TagJ);
            clsCaleInfo _calInfo;

            // Defaults to 4 longitudinal bars. It is replaced by the first group's Num only when
            // the tag holds more than one bar group.
            int _ZJNum = 4;
            double _ZJDia = 0;
            string _LocParaStr = m_parts.GetParaValue("L_WZ");
            #endregion

            #region 圈梁纵筋
            for (int i = 0; i < _tag.TagJList.Count; i++)
            {
                _calInfo = clsCaleJ.GetCaleInfo(m_work, m_parts, _tag.TagJList[i], m_BH, m_CoeMao, m_CoeDaJ);

                // An end whose offset (A1 left, A4 right) is zero is cut back by cover ("外边减保护层");
                // a non-zero end uses the T-joint rule.
                string _Wffs1 = "T型连接";
                string _Wffs2 = "T型连接";

                if (p_A1 == 0 && p_A4 == 0)
                {
                    _Wffs1 = "外边减保护层";
                    _Wffs2 = "外边减保护层";
                }
                else
                {
                    if (p_A1 == 0)
                    {
                        _Wffs1 = "外边减保护层";
                    }
                    else
                    {
                        if (p_A4 == 0)
                        {
                            _Wffs2 = "外边减保护层";

                        }
                    }
                }
                _sinJ = clsCaleJ.GetSingleJ_QL(_tag.TagJList[i], _N, p_A1, p_A2, p_A3, p_A4, p_L, _Wffs1, _Wffs2, _calInfo, _LocParaStr, "");
                _sinJ.Class = m_JClass;
                p_package.JCollection.Add(_sinJ);

                // _ZJNum and the largest diameter across all groups are passed to AddGuJ to shape
                // the stirrups.
                if (i == 0 && _tag.TagJList.Count > 1) _ZJNum = ((PE.GJ.clsJ)_tag.TagJList[i]).Num;

                if (((PE.GJ.clsJ)_tag.TagJList[i]).Dia > _ZJDia)
                    _ZJDia = ((PE.GJ.clsJ)_tag.TagJList[i]).Dia;
            }
            #endregion

            #region 圈梁箍筋
            _tag = new clsTag(p_GuJ);
            _sinJ = new clsSingleJ(_tag.TagJ);
            _calInfo = clsCaleJ.GetCaleInfo(m_work, m_parts, _tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            _sinJ.Name = "圈梁箍筋";
            //计算箍筋长度
            int _Len = p_L - p_A2 - p_A3 - 100;
            // L_JM is the densified-zone length and Space_JM its spacing. A positive L_JM switches
            // on the densified count.
            int _CaiChang = clsPub.ToInt(m_parts.GetParaValue("L_JM"));
            int _Space = clsPub.ToInt(m_parts.GetParaValue("Space_JM"));
            int _Kind = 2;
            if (p_A1 == 0 && p_A4 == 0)
            {
                _Len = p_L - 2 * _N;
                _Kind = 0;
            }
            else
            {
                if (p_A1 == 0)
                {
                    _Len = p_L - _N - p_A3 - 50;
                    _Kind = 1;
                }
                else
                {
                    if (p_A4 == 0)
                    {
                        _Len = p_L - _N - p_A2 - 50;
                        _Kind = 1;
                    }
                }
            }
            int _Num = 0;
            if (_CaiChang > 0)
            {
                if (p_Cross != "") _Len -= GetCrossLen_QL(p_Cross);

                // The count rule gets "+1" with no joined ends, no suffix with one, and "-1" with
                // two.
                string _KindStr = m_NumCalcKind + "-1";
                if (_Kind == 0) _KindStr = m_NumCalcKind + "+1";
                else if (_Kind == 1) _KindStr = m_NumCalcKind;

                //计算密少所需要的
                if (p_Cross_GZ != "")
                {
                    //3 设计需要的配筋根数=配筋要求（长度50）+长度(配筋要求)
                    int _Cross_GNum = clsCaleJ.GetCrossNodeCount(p_Cross_GZ);
                    // The normal-spacing run drops 100, one densified zone (L_JM - 50) per joined
                    // end, the crossing lengths, and two zones per cross node. Example: L_JM=550
                    // makes each zone 500.
                    int _Cross_GLen = _Len - 100 - (_CaiChang - 50) * _Kind - clsCaleJ.GetCrossLen(p_Cross_GZ) - _Cross_GNum * (_CaiChang - 50) * 2;
                    // The normal count is reduced by one per cross node. Densified counts are then
                    // added once per joined end and twice per cross node.
                    _Num = clsPub.GetJNum(_KindStr, _Cross_GLen, _tag.TagJ.JMSpace) - _Cross_GNum;
                    _Num += clsPub.GetJNum(m_NumCalcKind + "+1", _CaiChang - 50, _Space) * _Kind;
                    _Num += clsPub.GetJNum(m_NumCalcKind + "+1", _CaiChang - 50, _Space) * 2 * _Cross_GNum;
                }
                else
                {
                    //3 设计需要的配筋根数=配筋要求（长度50）+长度(配筋要求)
                    _Num = clsPub.GetJNum(_KindStr, _Len - 100 - (_CaiChang - 50) * _Kind, _tag.TagJ.JMSpace);
                    _Num += clsPub.GetJNum(m_NumCalcKind + "+1", _CaiChang - 50, _Space) * _Kind;
                }
                // Each ring-beam cross node adds one stirrup on top of the length-based count.
                _Num += GetCrossNodeCount(p_Cross);
            }
            else
            {
                //兼容进度
                if (p_Cross != "") _Len -= GetCrossLen_QL(p_Cross);
                if (p_Cross_GZ != "") _Len -= clsCaleJ.GetCrossLen(p_Cross_GZ);
                _Num = clsPub.GetJNum(m_NumCalcKind + "+1", _Len, _tag.TagJ.JMSpace) + GetCrossNodeCount(p_Cross) + clsCaleJ.GetCrossNodeCount(p_Cross_GZ);
            }
            clsPub.AddGuJ(p_package, _Num, p_B, p_H, _N, _ZJNum, _ZJDia, _tag.TagJ.JMRamus, _tag.TagJ, m_JClass);
            #endregion
        }

        /// <summary>
        /// JCL类：构造柱、框架柱 截面计算
        /// 增强构件部分
        /// </summary>
        private void CaleJ_JCL(clsJPackage p_package,
            int p_B, int p_H, int p_L,
            int p_A1, int p_A2, int p_A3, int p_A4,
            string p_J_Top, string p_J_Down, string p_J_Yao, string p_J_GuJ, string p_J_LaJ,
            string p_LeftKind, string p_RightKind, string p_Cross)
        {
            #region 参数初始化
            // The end offsets are copied unchanged and passed to the vertical-anchorage bar
            // builder.
            int _N1 = p_A1, _N2 = p_A2, _N3 = p_A3, _N4 = p_A4;
            // SWZ and XWZ give the top and bottom anchorage positions, and BHC_L is the cover used
            // throughout this method.
            string _LeftP = m_parts.GetParaValue("SWZ");
            string _RightP = m_parts.GetParaValue("XWZ");
            int _N = clsPub.ToInt(m_parts.GetParaValue("BHC_L"));
            #endregion

            #region 上右主筋
            {
                clsTag _tag = new clsTag(p_J_Top);
                clsSingleJ _sinJ = new clsSingleJ(_tag.TagJ);
                clsCaleInfo _calInfo;

                //有两种筋时，检查定位点
                for (int i = 0; i < _tag.TagJList.Count; i++)
                {
                    _calInfo = clsCaleJ.GetCaleInfo(m_work, m_parts, _tag.TagJList[i], m_BH, m_CoeMao, m_CoeDaJ);

                    // Each top bar group becomes its own entry, built with the SWZ position and
                    // the "Up" side.
                    _sinJ = clsCaleJ.GetSingleJWithVerMao(_LeftP,
                        _N, p_L, _N1, _N2, _N3, _N4, _tag.TagJList[i], _calInfo, "Up");
                    _sinJ.Name = "梁上部筋";
                    _sinJ.Class = m_JClass;
                    p_package.JCollection.Add(_sinJ);
                }
            }
            #endregion
            #region 腰筋
            int _N1_Yao = 0;
            {
                clsTag _tag = new clsTag(p_J_Yao);
                clsSingleJ _sinJ;
                clsCaleInfo _calInfo;
                int _YaoLen = 0;

                for (int i = 0; i < _tag.TagJList.Count; i++)
                {
                    _sinJ = new clsSingleJ(_tag.TagJList[i]);
                    _calInfo = clsCaleJ.GetCaleInfo(m_work, m_parts, _tag.TagJList[i], m_BH, m_CoeMao, m_CoeDaJ);
                    _sinJ.Name = "梁腰筋";
                    // An explicit Num on the waist-bar group wins; otherwise the count is derived
                    // from the height p_H.
                    if (((clsJ)_tag.TagJList[i]).Num > 0) _sinJ.Num = ((clsJ)_tag.TagJList[i]).Num;
                    else _sinJ.Num = clsPub.GetLevel_Yao(p_H, _tag.TagJList[i]);
                    _sinJ.Rate = ((clsJ)_tag.TagJList[i]).Rate;
                    _sinJ.Dia = ((clsJ)_tag.TagJList[i]).Dia;
                    _sinJ.DaJKind = _calInfo.JoinKind;
                    _sinJ.DaJLen = _calInfo.JoinWffs;
                    _sinJ.Class = m_JClass;

                    _sinJ.Wffs = p_L.ToString() + "+" + p_A1.ToString() + "+" + p_A4.ToString() + "-2*" + _N;
                    // The waist-bar length runs over both end offsets minus cover at each end.
                    // L=6000, A1=A4=200 and N=25 give 6350.
                    _YaoLen = p_L + p_A1 + p_A4 - 2 * _N;

                    // The shape code prefix is "001" when GetJRate returns 1 and "000" otherwise,
                    // followed by A=length.
                    if (App.clsFunction.GetJRate(_sinJ.Rate) == 1)
                        _sinJ.Code = "001|A=" + _YaoLen.ToString();
                    else _sinJ.Code = "000|A=" + _YaoLen.ToString();
                    p_package.JCollection.Add(_sinJ);

                    // Half of each group's count is added using integer division, so 5 bars add 2.
                    // The total is the number of tie-bar rows.
                    _N1_Yao += _sinJ.Num / 2;
                }
            }
            #endregion
            #region 右下主筋
            int _N2_XWZ = 0;
            double _XWZZJDia = 0;
            {
                clsTag _tag = new clsTag(p_J_Down);
                clsSingleJ _sinJ = new clsSingleJ(_tag.TagJ);
                clsCaleInfo _calInfo;

                //有两种筋时，检查定位点
                for (int i = 0; i < _tag.TagJList.Count; i++)
                {
                    _calInfo = clsCaleJ.GetCaleInfo(m_work, m_parts, _tag.TagJList[i], m_BH, m_CoeMao, m_CoeDaJ);

                    _sinJ = clsCaleJ.GetSingleJWithVerMao(_RightP,
                        _N, p_L, _N1, _N2, _N3, _N4, _tag.TagJList[i], _calInfo, "Down");
                    _sinJ.Name = "梁下部筋";
                    _sinJ.Class = m_JClass;
                    p_package.JCollection.Add(_sinJ);

                    // Only bottom groups at Loc 0 or 2 count toward the longitudinal number handed
                    // to AddGuJ. The largest diameter is taken over all bottom groups.
                    if (_tag.TagJList[i].Loc == 0 || _tag.TagJList[i].Loc == 2)
                        _N2_XWZ += ((clsJ)_tag.TagJList[i]).Num;

                    if (((clsJ)_tag.TagJList[i]).Dia > _XWZZJDia)
                        _XWZZJDia = ((clsJ)_tag.TagJList[i]).Dia;
                }
            }
            #endregion
            #region 箍筋
            //箍筋布置长度，按左右连接方式调整
            int _GuJLen = 0;
            // The left connection kind sets the starting stirrup run. A kind matching none of
            // these leaves it at 0, so only the right-side change applies.
            if (p_LeftKind == "L型连接" || p_LeftKind == "L型连接(端部构造柱)" || p_LeftKind == "L1型连接" || p_LeftKind == "L1型连接(端部构造柱)")
                _GuJLen = p_L + _N1 - _N;
            else if (p_LeftKind == "T型连接" || p_LeftKind == "T型连接(端部构造柱)")
                _GuJLen = p_L - _N2 - 50;
            else if (p_LeftKind == "对接" || p_LeftKind == "对接(端部构造柱)")
                _GuJLen = p_L - 50;
            else if (p_LeftKind == "独立端")
                _GuJLen = p_L + _N1 - _N;
            else if (p_LeftKind == "独立基础")
                _GuJLen = p_L - _N2 - 50;

            // The right connection kind then adds or subtracts its own end allowance in the same
            // way.
            if (p_RightKind == "L型连接" || p_RightKind == "L型连接(端部构造柱)" || p_RightKind == "L1型连接" || p_RightKind == "L1型连接(端部构造柱)")
                _GuJLen = _GuJLen + _N4 - _N;
            else if (p_RightKind == "T型连接" || p_RightKind == "T型连接(端部构造柱)")
                _GuJLen = _GuJLen - _N3 - 50;
            else if (p_RightKind == "对接" || p_RightKind == "对接(端部构造柱)")
                _GuJLen -= 50;
            else if (p_RightKind == "独立端")
                _GuJLen = _GuJLen + _N4 - _N;
            else if (p_RightKind == "独立基础")
                _GuJLen = _GuJLen - _N3 - 50;

            if (p_Cross != "") _GuJLen -= GetCrossLen_JL(p_Cross);

            clsTag _GuJTag = new clsTag(p_J_GuJ);
            // The stirrup count uses the "+1" rule over the adjusted run, plus one per cross node.
            int _GuJNum = clsPub.GetJNum(m_NumCalcKind + "+1", _GuJLen, _GuJTag.TagJ.JMSpace) + GetCrossNodeCount(p_Cross);
            clsPub.AddGuJ(p_package, _GuJNum, p_B, p_H, _N, _N2_XWZ, _XWZZJDia, _GuJTag.TagJ.JMRamus, _GuJTag.TagJ, m_JClass);
            #endregion
            #region 拉筋
            // Tie bars are added only when the waist bars produce at least one row.
            if (_N1_Yao > 0)
            {
                clsTag _Tag = new clsTag(p_J_LaJ);
                clsSingleJ _sinJ = new clsSingleJ(_Tag.TagJ);
                _sinJ.Name = "拉筋";
                //保护层上下各空50
                _sinJ.Num = clsPub.GetJNum(m_NumCalcKind + "+1", _GuJLen - 100, _Tag.TagJ.JMSpace);
                _sinJ.Num = _sinJ.Num * _N1_Yao;
                _sinJ.Rate = ((clsJ)_Tag.TagJ).Rate;
                _sinJ.Dia = ((clsJ)_Tag.TagJ).Dia;
                // Tie bars get the bar class with a "G" suffix. Their length comes from the beam
                // width and cover through GetLen_rectangleGuJ.
                _sinJ.Class = m_JClass + "G";
                int _CalLen = clsPub.GetLen_rectangleGuJ(p_B, _N, _Tag.TagJ);
                _sinJ.Code = "001|A=" + _CalLen.ToString();

                p_package.JCollection.Add(_sinJ);
            }
            #endregion
        }
        #endregion
    }
}
