using Xunit;

namespace PE.Tests.Core
{
    // The bar class of a part (021 PE.Parts.clsParts.GetJClass): the code System\PartsKind.XML gives the part's kind,
    // as the calculators take it (clsPartsKind.GetGangJClass). The auxiliary bars of J_<ID>.xml carry it into the
    // bar totals, whose waste lookup reads its first letter.
    public class JClassTests
    {
        [Fact]
        public void PartClass_IsTheClassCodeOfItsKind()
        {
            string save = WorkTests.Start();
            PE.Parts.clsParts p = new PE.Parts.clsParts("框架柱", save, 1);
            Assert.Equal("框架柱", p.GetParaValue("PartsKind"));
            Assert.Equal("X", p.GetJClass());
        }
    }
}
