/*
 * Checks Helper_VersionHandler: comparing three-field version strings, and the codes it returns
 * when a string has the wrong number of fields. Also checks how a device's WP10 version is graded
 * against the bundled one. Wp10 builds the two VersionNumbers objects the grading call takes by
 * ref.
 */
using RallaRex.Helpers;
using RallaRex.Repository;
using Xunit;

namespace Tests.RallaRex
{
    /// <summary>
    /// Version order and the accessory update grades the firmware check acts on.
    /// </summary>
    public class VersionHandlerTests
    {
        [Fact]
        public void VersionsCompareFieldByFieldAsNumbers()
        {
            // Fields compare as numbers, so 15 beats 9 although "15" sorts before "9" as text.
            Assert.Equal(1, Helper_VersionHandler.Helper_IsVersionAHigherThanVersionB("5.15.0", "5.9.7"));
            Assert.Equal(-1, Helper_VersionHandler.Helper_IsVersionAHigherThanVersionB("3.10.2", "3.11.0"));
            Assert.Equal(0, Helper_VersionHandler.Helper_IsVersionAHigherThanVersionB("1.7.0", "1.7.0"));
        }

        [Fact]
        public void MalformedVersionIsReportedByWhichSideIsWrong()
        {
            // 9 means A is malformed (two fields), and -9 means B is malformed (four fields).
            Assert.Equal(9, Helper_VersionHandler.Helper_IsVersionAHigherThanVersionB("5.15", "5.9.7"));
            Assert.Equal(-9, Helper_VersionHandler.Helper_IsVersionAHigherThanVersionB("5.15.0", "5.9.7.1"));
        }

        [Fact]
        public void AccessoryImageOlderThanTheBundledOneIsGradedByTheFieldThatDiffers()
        {
            // Device 2.1.0 against bundled 2.3.0 differs in the minor field and is Optional. 1.9.9
            // against 2.0.0 differs in the major field and is Compulsory. A device newer than the
            // bundled image, 2.0.5 against 2.0.4, is Unsupported.
            Assert.Equal(Helper_VersionHandler.VersionUpdateTypeEnum.Optional, Wp10(2, 1, 0, 2, 3, 0));
            Assert.Equal(Helper_VersionHandler.VersionUpdateTypeEnum.Compulsory, Wp10(1, 9, 9, 2, 0, 0));
            Assert.Equal(Helper_VersionHandler.VersionUpdateTypeEnum.Unsupported, Wp10(2, 0, 5, 2, 0, 4));
            Assert.Equal(Helper_VersionHandler.VersionUpdateTypeEnum.NoUpdateRequired, Wp10(2, 0, 4, 2, 0, 4));
        }

        private static Helper_VersionHandler.VersionUpdateTypeEnum Wp10(int major, int minor, int build, int bundledMajor, int bundledMinor, int bundledBuild)
        {
            RepoConfig.VersionNumbers device = new RepoConfig.VersionNumbers();
            RepoConfig.VersionNumbers bundled = new RepoConfig.VersionNumbers();
            device.WP10 = new RepoConfig.Version_Object { Major = major, Minor = minor, Build = build };
            bundled.WP10 = new RepoConfig.Version_Object { Major = bundledMajor, Minor = bundledMinor, Build = bundledBuild };
            return Helper_VersionHandler.Helper_CheckWP10VersionCompatibility(ref device, ref bundled);
        }
    }
}
