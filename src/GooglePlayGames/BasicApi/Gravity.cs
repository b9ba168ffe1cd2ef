#if (UNITY_ANDROID || (UNITY_IPHONE &&!NO_GPGS) || NATIVE_PLATFORM_STUB)

using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    public enum Gravity
    {
        TOP =  0x30,
        BOTTOM = 0x50,
        LEFT = 0x03,
        RIGHT = 0x05,
        CENTER_HORIZONTAL = 0x01,
    }
}
#endif
