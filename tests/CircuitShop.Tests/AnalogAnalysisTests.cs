using DrawToolsLib;
using Xunit;

namespace CircuitShop.Tests
{
    /// <summary>
    /// The analog analysis job: node equations as the analysis log shows them.
    /// </summary>
    public class AnalogAnalysisTests
    {
        // The analysis log writes each admittance matrix row as tab-separated complex values.
        [Fact]
        public void AdmittanceRowIsLoggedAsComplexValues()
        {
            string row = "";
            new TAugmentedNodeEqn(2).FormatAdmittanceMatrixRow(0, ref row);
            Assert.Equal("0+j0\t0+j0", row);
        }
    }
}
