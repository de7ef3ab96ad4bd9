/*
 * Names the boot modes: normal, two fail-safe variants and Unknown.
 */
namespace TweakAPI.Helper
{
    public enum BootMode
    {
        Normal,
        FailSafe,
        FailSafeNetwork,
        Unknown
    }
}
