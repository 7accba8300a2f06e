/*
 * Nearby discovery callbacks: a found endpoint arrives with its details and may then be connected
 * to, while a lost one is reported only by its id.
 */
namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Lost endpoints come back as an id string alone, so an implementer that tracks found
    /// endpoints must be able to find them by that id.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Callback to indicate that a remote endpoint has been found.
        /// This means that a connection can be initiated to the endpoint.
        /// </summary>
        /// <param name="discoveredEndpoint">Discovered endpoint details.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Callback to indicate that the connection to a previously discovered endpoint
        /// has been lost. This means that we can no longer safely communicate with this
        /// endpoint.
        /// </summary>
        /// <param name="lostEndpointId">
        /// The unique endpoint id that has been lost.
        /// </param>
        void OnEndpointLost(string lostEndpointId);
    }
}
