/*
 * Checks that lastVersionAllowed gives the last release before a licence date, and
 * LAST_FREE_RELEASE for dates before the releases shown here.
 */
using System;
using Xunit;

namespace SPAPane.Tests
{
    public class ReleaseManagerTests
    {
        [Fact]
        public void LicenceDateAllowsTheLastReleaseBeforeIt()
        {
            new ReleaseManager();

            Assert.Equal("0.8.9.0", ReleaseManager.lastVersionAllowed(new DateTime(2006, 11, 11)));
            Assert.Equal("0.8.1.0", ReleaseManager.lastVersionAllowed(new DateTime(2006, 11, 10)));
            Assert.Equal("0.8.1.0", ReleaseManager.lastVersionAllowed(new DateTime(2006, 10, 16)));
            Assert.Equal(ReleaseManager.LAST_FREE_RELEASE, ReleaseManager.lastVersionAllowed(new DateTime(2006, 10, 15)));
        }
    }
}
