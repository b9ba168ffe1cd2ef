namespace Com.Google.Android.Gms.Common.Api {
    /// <summary>
    /// Each result type, such as Stats_LoadPlayerStatsResult, reports its outcome here.
    /// </summary>
    public interface Result {

    /// <summary>
    /// Returns the status for this result
    /// </summary>
    Status getStatus();

  }//Result
}
