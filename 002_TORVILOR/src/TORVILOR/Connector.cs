/*
 * Owns one ProtoSocket at a time and forwards its connect, read, send and broken events to an
 * IMsgReciever. Each Connect raises a session id and gives it to a new socket. Every callback
 * drops events whose id no longer matches, so a replaced socket is ignored. Initialize must run
 * before any event arrives, because the callbacks use the receiver without a null check. Send only
 * passes data on after the connect callback has reported success.
 */
using UnityEngine;

namespace TORVILOR
{
    public class Connector
    {
        private IMsgReciever _interfaceMsgReciever;
        protected int mSessionId;
        protected bool mConnected;
        protected ProtoSocket mClient;

        public void Initialize(IMsgReciever reciever)
        {
            _interfaceMsgReciever = reciever;
            mConnected = false;
        }

        public void Connect(string ip, int port)
        {
            // Raised before the old socket is closed, so anything that socket still raises carries
            // a stale id.
            mSessionId++;
            mConnected = false;
            if (mClient != null)
                mClient.Disconnect();
            mClient = new ProtoSocket(mSessionId);
            mClient.OnConnectResult = new ProtoSocket.EventConnectCallBack(OnConnected);
            mClient.OnBrokenResult = new ProtoSocket.EventBrokenCallBack(OnBroken);
            mClient.OnReadResult = new ProtoSocket.EventReadCallBack(OnReaded);
            mClient.OnSendResult = new ProtoSocket.EventSendCallBack(OnSended);
            mClient.Connect(ip, port);
        }

        public void Send(byte[] data)
        {
            // When not connected, or when data is null or empty, the data is logged and dropped,
            // not thrown.
            if (mConnected && data != null && data.Length > 0)
            {
                mClient.Send(data, data.Length);
            }
            else
            {
                Debug.LogError("[Socket] 无法发送数据，原因：未成功连接服务器 或 数据包为空！");
            }
        }

        protected virtual void OnConnected(int sid, bool result)
        {
            // A socket replaced by a later Connect no longer speaks for this connector.
            if (sid != mSessionId) return;
            // Set before the receiver is notified, so it can send from the call.
            mConnected = result;
            _interfaceMsgReciever.OnConnected(this, result);
        }

        protected virtual void OnReaded(int sid, byte[] data)
        {
            if (sid != mSessionId) return;
            _interfaceMsgReciever.OnMsgReaded(this, data);
        }

        protected virtual void OnSended(int sid, int bytesSent)
        {
            if (sid != mSessionId) return;
			_interfaceMsgReciever.OnSended (this, bytesSent);
		}

        protected virtual void OnBroken(int sid, string e)
        {
            if (sid != mSessionId) return;
            Debug.LogError(e);
            _interfaceMsgReciever.OnBroken(this, e);
            // Cleared only after the receiver is told, so inside OnBroken the connector still
            // reads as connected.
            mConnected = false;
        }
    }
}
