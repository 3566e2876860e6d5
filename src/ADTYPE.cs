/// <summary>
/// What PlatformControl asks of the Android activity; each goes across as its name.
/// </summary>
public enum ADTYPE
{
    CHANNEL,
    BANNER,
    NATIVE,
    NATIVECLICK,
    FULLSCREEN,
    INTER,
    REWARD,
    NONE
}
