/*
 * Expects the installed font families to include DejaVu Sans on the test host.
 */
using TweakAPI.Info;
using Xunit;

namespace TweakAPI.Tests
{
    public class FontsTests
    {
        [Fact]
        public void EnumerateFontsListsInstalledFamilies()
        {
            Assert.Contains("DejaVu Sans", Fonts.EnumerateFonts());
        }
    }
}
