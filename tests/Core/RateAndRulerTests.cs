/*
 * Loads grade codes from the shipped files and looks up anchorage lengths in a three-row table
 * written to a temporary folder.
 */
using System;
using System.IO;
using Xunit;

namespace PE.Tests.Core
{
    // The grade codes (003 App) and the anchorage length (022 Ruler), read from the files the program ships or makes.
    public class RateAndRulerTests
    {
        [Fact]
        public void GradeCodes_FromShippedCodeXml()
        {
            // AppPath is set before IniRateInfo, which reads the grade codes from under it.
            App.clsFunction.AppPath = TestDirs.AppDir;
            App.clsFunction.IniRateInfo();
            string b = App.clsFunction.GetWithRate("B");
            Assert.Equal("\uE001", b);
            Assert.Equal(2, App.clsFunction.GetJRate(b));
            Assert.Equal(4, App.clsFunction.GetJRate("L"));
            // An unknown letter gives 0.
            Assert.Equal(0, App.clsFunction.GetJRate("X"));
            Assert.Equal("4\uE002" + "20+2\uE000" + "12", App.clsFunction.GetStringBySwapRate("4C20+2A12"));
        }

        [Fact]
        public void AnchorageLength_FirstMatchingRowWins_DefaultAndCoefficient()
        {
            App.clsFunction.AppPath = TestDirs.AppDir;
            App.clsFunction.IniRateInfo();
            string dir = TestDirs.NewTemp();
            File.WriteAllText(dir + "Mao03G101.xml",
                "<Mao>" +
                "<Row Rate=\"B\" JRate=\"12\" Dia=\"≤25\" BH=\"≥C30\" Mao=\"31*d\"/>" +
                "<Row Rate=\"B\" JRate=\"12\" Dia=\"\" BH=\"≥C20\" Mao=\"38*d\"/>" +
                "<Row Rate=\"B\" JRate=\"0\" Dia=\"\" BH=\"C25\" Mao=\"34*d\"/>" +
                "</Mao>");
            string b = App.clsFunction.GetWithRate("B");
            // Grade C30 with diameter 20 meets row 1 (≤25, ≥C30); at diameter 28 the ≤25 test
            // fails and row 2 applies.
            Assert.Equal("31*d", Ruler.clsFunction.MaoGuLen("一级抗震", "C30", b, 20, "图集03G101", dir));
            Assert.Equal("38*d", Ruler.clsFunction.MaoGuLen("二级抗震", "C30", b, 28, "图集03G101", dir));
            // 非抗震 with C25 gets row 3, the row with JRate 0.
            Assert.Equal("34*d", Ruler.clsFunction.MaoGuLen("非抗震", "C25", b, 20, "图集03G101", dir));
            // No row of this file holds 30*d.
            Assert.Equal("30*d", Ruler.clsFunction.MaoGuLen("三级抗震", "C25", b, 20, "图集03G101", dir));
            Assert.Equal("", Ruler.clsFunction.MaoGuLen("三级抗震", "", b, 20, "图集03G101", dir));
            // A coefficient other than "1" is put in front as "1.1*"; "1" leaves the length as
            // read.
            Assert.Equal("1.1*31*d", Ruler.clsFunction.MaoGuLen("一级抗震", "C35", b, 20, "图集03G101", dir, "1.1"));
            Assert.Equal("31*d", Ruler.clsFunction.MaoGuLen("一级抗震", "C35", b, 20, "图集03G101", dir, "1"));
            Directory.Delete(dir, true);
        }
    }
}
