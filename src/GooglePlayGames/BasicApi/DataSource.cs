#if (UNITY_ANDROID || (UNITY_IPHONE && !NO_GPGS) || NATIVE_PLATFORM_STUB)

namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }
}
#endif
