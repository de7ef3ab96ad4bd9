/*
 * Names the two processor architectures that the tests map from AddressWidth 32 and 64.
 */
namespace TweakAPI.Helper
{
    public enum Architecture
    {
        x86,
        x64
    }
}
