/*
 * Checks that codec enumeration returns the descriptions stored under the drivers.desc registry
 * key. It writes two test values, which RegistryValues removes again on dispose.
 */
using Microsoft.Win32;
using TweakAPI.Info;
using Xunit;

namespace TweakAPI.Tests
{
    public class AudioTests
    {
        [Fact]
        public void EnumerateCodecsReturnsEveryDriverDescription()
        {
            using (var values = new RegistryValues(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\drivers.desc"))
            {
                values.Set("test-codec-a.acm", "Test Codec A");
                values.Set("test-codec-b.acm", "Test Codec B");

                string[] codecs = Audio.EnumerateCodecs();

                // Assert.Single passes only if the description appears exactly once.
                Assert.Single(codecs, "Test Codec A");
                Assert.Single(codecs, "Test Codec B");
            }
        }
    }
}
