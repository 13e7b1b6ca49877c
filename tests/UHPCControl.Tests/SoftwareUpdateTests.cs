using UHPC_Control.Services;
using Xunit;

namespace UHPCControl.Tests
{
    /// <summary>
    /// The version comparison under the update check and the start-up migrations
    /// (SoftwareUpdatesService.IsLessThanVersion): the configuration's "Version: x.y.z" or a bare
    /// "x.y.z" against a major, minor and build number; an unreadable version counts as older.
    /// </summary>
    public class SoftwareUpdateTests
    {
        [Theory]
        [InlineData("Version: 2.14.9", 2, 14, 10, true)]
        [InlineData("2.12.5", 2, 13, 1, true)]
        [InlineData("Version: 1.20.20", 2, 9, 1, true)]
        [InlineData("2.16.0", 2, 16, 0, false)]
        [InlineData("", 2, 9, 1, true)]
        [InlineData("2.16", 2, 9, 1, true)]
        [InlineData("Version: 2.x.1", 2, 9, 1, true)]
        public void ComparesVersions(string previousVersion, int major, int minor, int build, bool isLess)
        {
            Assert.Equal(isLess, SoftwareUpdatesService.IsLessThanVersion(previousVersion, major, minor, build));
        }
    }
}
