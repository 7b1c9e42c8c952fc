using Xunit;

namespace PE.Tests.Core
{
    // The strip-foundation sections of PE.Shap (019), as 023's clsCakeTJ_WN fills them from a 有梁条基剖面 icon.
    public class ShapTests
    {
        [Fact]
        public void RibbedStripSection_AreaAndHalfGirth()
        {
            PE.Shap.clsEchelonWithRectangle e = new PE.Shap.clsEchelonWithRectangle();
            e.H = 1000; e.H1 = 300; e.H2 = 200; e.W_Down = 1200; e.W_Up = 400;
            // base 1.2*0.2 + slope (1.2+0.4)/2*0.3 + rib 0.4*0.5
            Assert.Equal(0.68, e.GetArea(), 3);
            // base side 0.2 + slope side sqrt(0.3^2+0.4^2) + rib side 0.5
            Assert.Equal(1.2, e.GetHalfGirth(), 3);
            Assert.Equal(0.7, e.GetHalfGirth_WithoutWaist(), 3);
        }

        [Fact]
        public void PlainStrip_CrossingARibbedStrip_FillsTheSlopeAndRibCorners()
        {
            // A 矩形条基剖面 strip (1000 wide, 600 high) meeting a 有梁条基剖面-样式1 strip, as clsCakeTJ_WN fills both.
            PE.Shap.clsRectangle r = new PE.Shap.clsRectangle();
            r.W = 1000; r.H = 600;
            PE.Shap.clsEchelonWithRectangle1 e = new PE.Shap.clsEchelonWithRectangle1();
            e.H = 1000; e.H1 = 300; e.H2 = 200; e.W_Down = 1200; e.W_Up = 400; e.W_L = 200;
            // slope wedge 0.4*0.3/2 and the rib corner 0.4*(0.6-0.5), over the 1.0 width
            Assert.Equal(0.1, r.GetCrossV(e), 3);
        }
    }
}
