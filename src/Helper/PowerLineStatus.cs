/*
 * Names the power-line states; Unknown comes first, so it is the enum's default value.
 */
namespace TweakAPI.Helper
{
    public enum PowerLineStatus
    {
        Unknown,
        IsBeingCharged,
        Online,
        Offline
    }
}
