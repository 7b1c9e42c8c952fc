/*
 * Declares the enumerations of the Project namespace. Most take implicit values numbered from
 * zero, while enumJRate, enumStandard, enumSingleJTableKind and enumStruct give every member an
 * explicit value.
 */
using System.Windows.Forms;

namespace Project
{
    //枚举 *************************************************************
    public enum enumParaClass
    {
        抽筋类, 算量类,通用类,铁件类
    }//参数类别

    public enum enum03Circs
    {
        一类环境, 二类环境a, 二类环境b, 三类环境
    }

    public enum enumCircs
    {
        室内正常环境, 露天或室内高湿度环境
    }

    public enum IcoState
    {
        设计, 输入
    }

    /// <summary>
    /// Values run from 0 to 4 with no gaps, so casting any integer in that range yields a defined
    /// member.
    /// </summary>
    public enum enumJRate
    {
        非抗震 = 0,
        一级抗震 = 1,
        二级抗震 = 2,
        三级抗震 = 3,
        四级抗震 = 4
    }

    public enum enumStandard
    {
        图集03G101 = 0, 图集00G101 = 1, 清华图集 = 2
    }

    /// <summary>
    /// 单筋的工作状态
    /// </summary>
    public enum enumSingleJTableKind               
    {
        选择单筋模式=0, 编辑单筋模式= 1, 输入单筋模式 = 2, 添加辅筋模式=3,自定义箍筋 = 4
    }
    /// <summary>
    /// 钢筋工程之结构类型
    /// </summary>
    public enum enumStruct
    {
        框架结构 = 0, 框架剪力墙 = 1, 剪力墙结构 = 2, 单层厂房结构 = 3, 其它 = 4
    }
    public enum ParaKind//参数类型
    {
        /// <summary>
        /// ParaKind has no explicit values, so each member's number is its position. Inserting a
        /// member anywhere but the end renumbers every member after it.
        /// </summary>
        字符串, 钢筋信息, 楼层, 砼标号, 搭接方式, 焊接方式, 构件类型, 选择单筋, 图元, 柱箍筋图元, 模型, 参考模型, 节点模型, 表格, 带底色列A, 带底色列B, 集中标注值, 含参考值, 公式, 定额, 定额类型, 更多列, 自定义单筋, 算量设置, 单位, 位置, 门窗, 工程量调整, 其他表, 构件编号, 可调式编号,建筑做法,异型柱截面,表格制图,计算结果设置, 钢材表, 构件工作量表
    }
}
