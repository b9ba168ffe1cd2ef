// Stand-in for the Facebook SDK (Facebook.Unity): Init, IsInitialized and ShareLink, which answers
// a posted result with a new post id.
using System;

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result);

	public interface IShareResult
	{
		bool Cancelled { get; }
		string Error { get; }
		string PostId { get; }
	}

	public static class FB
	{
		static int posts;

		public static bool IsInitialized { get; private set; }

		public static void Init() { IsInitialized = true; }

		public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, FacebookDelegate<IShareResult> callback)
		{
			posts++;
			UnityEngine.Debug.Log("shared " + contentURL);
			callback?.Invoke(new ShareResult { PostId = "post_" + posts });
		}

		class ShareResult : IShareResult
		{
			public bool Cancelled { get; set; }
			public string Error { get; set; }
			public string PostId { get; set; }
		}
	}
}
