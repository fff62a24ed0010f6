using Xunit;

namespace QUARORO.Sci.Tests
{
    /// <summary>
    /// Tests of the IDralaBex calls made through CDralaBex as a caller makes them.
    /// </summary>
    public class CDralaBexTests
    {
        [Fact]
        public void GetSciVersionReportsTheSciVersionParts()
        {
            Assert.Equal("1.0.2.0", new CDralaBex().GetSciVersion());
        }

        [Fact]
        public void CallsBeforeAnyClaimReturnNoService()
        {
            Assert.Equal("No Service", new CDralaBex().GetState("u1"));
        }
    }
}
