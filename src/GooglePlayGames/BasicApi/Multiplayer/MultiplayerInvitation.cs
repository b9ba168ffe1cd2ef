#if (UNITY_ANDROID || (UNITY_IPHONE && !NO_GPGS) || NATIVE_PLATFORM_STUB)


namespace GooglePlayGames.BasicApi.Multiplayer {
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
#endif
