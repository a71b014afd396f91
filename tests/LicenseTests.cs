using GARTATRO;
using Xunit;

namespace Tests {

    /// <summary>The licence as the site builds it: every key is refused, so the edition stays Freeware.</summary>
    public class LicenseTests {

        [Fact]
        public void RefusedKeyLeavesAnInvalidFreewareLicence() {
            var license = new License(true);
            license.TestLicense("ABCDE-FGHIJ-KLMNO-PQRST");
            Assert.NotEqual(LicenseStatus.ValidKey, license.Status);
            Assert.Equal(LicenseType.Freeware, license.Edition);
            Assert.Equal(LicenseStatus.InvalidKey, license.TestAgentLicense("").Key);
        }

        [Fact]
        public void FreewareAllowsAHundredAssets() {
            var license = new License(true);
            Assert.False(license.AboveAssetLimit(100));
            Assert.True(license.AboveAssetLimit(101));
        }
    }
}
