namespace TORVILOR
{
    /// <summary>
    /// Receives a Connector's socket events. The caller hands one to Connector.Initialize.
    /// </summary>
    public interface IMsgReciever
    {
        void OnConnected(Connector connector, bool result);
        void OnMsgReaded(Connector connector, byte[] data);
        void OnSended(Connector connector, int bytesSent);
        void OnBroken(Connector connector, string e);
    }
}
