#if UNITY_ANDROID

using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.Nearby
{
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when a remote endpoint has been discovered.
        /// </summary>
        /// <param name="discoveredEndpoint">Details of the discovered endpoint.</param>
        void OnEndpointFound (EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when a previously discovered endpoint is no longer available.
        /// </summary>
        /// <param name="lostEndpointId">Lost endpoint identifier.</param>
        void OnEndpointLost (string lostEndpointId);
    }

    public interface IMessageListener
    {
        /// <summary>
        /// Called when the message has been received from the remote endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        /// <param name="data">The message payload.</param>
        /// <param name="isReliableMessage">If set to <c>true</c> is reliable message.</param>
        void OnMessageReceived (string remoteEndpointId, byte[] data,
                                bool isReliableMessage);

        /// <summary>
        /// Called when a remote endpoint has disconnected.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        void OnRemoteEndpointDisconnected (string remoteEndpointId);
    }

    public enum InitializationStatus
    {
        Success,
        VersionUpdateRequired,
        InternalError
    }
}
#endif
