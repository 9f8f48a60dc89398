/*
 * Declares two listener contracts for nearby connections: one told when endpoints are found or
 * lost, the other told of incoming messages, with a reliability flag, and of remote disconnects.
 */
namespace GooglePlayGames.BasicApi.Nearby
{
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.OurUtils;
    using GooglePlayGames.Native.PInvoke;

    public interface IDiscoveryListener
    {
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        void OnEndpointLost(string lostEndpointId);
    }

    public interface IMessageListener
    {
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
