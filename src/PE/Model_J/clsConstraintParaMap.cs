/*
 * Declares two enums in PE.Model_J, with four members and two members.
 */
using PE.Sys;

namespace PE.Model_J
{
    public enum CaleKind_DiJin
    {
        轴线长, 外边减保护层, 净跨长加锚固, 压梁三分之二
    }

    public enum CaleKind_FuJin_OutSide
    {
        锚固, 板厚减保护层
    }
}
