/*
 * Nearby message callbacks: each payload arrives with its sender's endpoint id and a reliability
 * flag, and a disconnect closes delivery for that id.
 */
namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Both callbacks identify the peer only by its endpoint id, so any per-peer state an
    /// implementer keeps must be keyed by that id.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Callback to indicate that a message has been received.
        /// </summary>
        /// <param name="remoteEndpointId">Endpoint id of the client exchanging a message.</param>
        /// <param name="data">Message data payload.</param>
        /// <param name="isReliableMessage">
        /// True if the message has been sent with reliable guarantee.
        /// </param>
        void OnMessageReceived(string remoteEndpointId, byte[] data,
                               bool isReliableMessage);

        /// <summary>
        /// Callback to indicate that a previously connected remote client has disconnected.
        /// After this point, no more messages will be sent/delivered to the remote client/endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">Disconnected endpoint id .</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
