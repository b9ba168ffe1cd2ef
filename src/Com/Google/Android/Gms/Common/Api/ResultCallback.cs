namespace Com.Google.Android.Gms.Common.Api {

  /// <summary>
  /// A callback that is used to receive a <see cref="Result"/> when calling
  /// setResultCallback. The callback should be invoked to return a Result if setResultCallback is
  /// invoked with this callback, and the Result has not been returned to the caller through any
  /// other means.
  /// </summary>
  public interface ResultCallback<R> where R : Result {
    /// <summary>
    /// Handles the Result passed to this callback.
    /// </summary>
    /// <param name="result">
    /// The Result that is passed to this callback.
    /// </param>
    void onResult(R result);
  } //ResultCallback
}
