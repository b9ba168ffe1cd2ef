using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats {
  /// <summary>
  /// The stats arrive through the returned PendingResult. Read getPlayerStats only after checking
  /// getStatus.
  /// </summary>
  public interface Stats {

     /// <summary>
     /// Retrieves the Player's stats for the currently signed in account. If successful,
     /// the listener will return a PlayerStats object containing the stats. 
     /// </summary>
     PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient apiClient,
            bool forceReload);

  } // Stats

    /// <summary>
    /// The result of a loadPlayerStats query.
    /// </summary> 
    public interface Stats_LoadPlayerStatsResult : Result { 

      /// <summary>
      /// The PlayerStats for the currently signed in account.
      /// </summary>
      PlayerStats getPlayerStats();
    } // Stats_LoadPlayerStatsResult
} // namespace
