/*
 * Runs one IPv4 TCP connection with SocketAsyncEventArgs and reports through four delegates, each
 * tagged with the session id given at construction. After a successful connect, a receive loop
 * copies each chunk out of a shared 64 KB buffer, hands it to OnReadResult and posts the next
 * receive. Send copies the data into fresh event args and resends any remainder until all bytes go
 * out. Exceptions and socket errors go to DoError, which prefixes the session id and calls
 * OnBrokenResult. Completions can arrive on thread-pool threads instead of the caller's.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace TORVILOR
{
    public class ProtoSocket
    {
        // 处理连接
        private SocketAsyncEventArgs mConnectAsync;
        // 处理接收
        private SocketAsyncEventArgs mReceiveAsync;
        // 当前处理的Socket
        private Socket mSocket;
        // 会话标识
        protected int mSessionId;
        // Socket发生错误的回调
        public EventBrokenCallBack OnBrokenResult;
        // 读取完毕数据的回调
        public EventReadCallBack OnReadResult; 
        // 发送完毕数据的回调   
        public EventSendCallBack OnSendResult;
        // 连接完毕的回调
        public EventConnectCallBack OnConnectResult;

        public delegate void EventBrokenCallBack(int sid, string e);
        public delegate void EventReadCallBack(int sid, byte[] data);
        public delegate void EventSendCallBack(int sid, int bytesSent );
        public delegate void EventConnectCallBack(int sid, bool result );

        /// <summary>
        /// Shared by every receive. OnReceived copies the bytes read out of it before the next
        /// receive can overwrite it.
        /// </summary>
        private byte[] _RecvBuffer = new byte[1024 * 64]; 


        public ProtoSocket(int sessionId)
        {
            mSessionId = sessionId;
        }

        public void Connect(string ip, int port)
        {
            mReceiveAsync = new SocketAsyncEventArgs();
            mReceiveAsync.Completed += this.OnReceived;
            // Built once per connect and reused, so only one receive is outstanding at a time.
            mReceiveAsync.SetBuffer(_RecvBuffer, 0, _RecvBuffer.Length);

            mConnectAsync = new SocketAsyncEventArgs();
            // IPAddress.Parse runs outside the try, so a malformed address throws to the caller
            // instead of reaching DoError.
            mConnectAsync.RemoteEndPoint = new IPEndPoint(IPAddress.Parse(ip), port);
            mConnectAsync.Completed += this.OnConnected;

            mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                // A call that completes at once returns false and raises no Completed event.
                if (!mSocket.ConnectAsync(mConnectAsync)) OnConnected(mSocket, mConnectAsync);
            }
            catch (Exception e){ DoError("ConnectAsync Error : " + e.Message);}
        }

        /// <summary>
        /// A size above pack.Length, or a null mSocket before Connect or after Disconnect, throws
        /// inside the try and is passed to DoError.
        /// </summary>
        public void Send(byte[] pack, int size)
        {
            try
            {
                // Copies the first size bytes, so the caller may reuse its array while the send is
                // pending. Each send has its own event args, as the last one may still be in use.
                byte[] buff = new byte[size];
                Buffer.BlockCopy(pack, 0, buff, 0, size);
                SocketAsyncEventArgs sendAsync = new SocketAsyncEventArgs();
                sendAsync.Completed += this.OnSended;
                sendAsync.SetBuffer(buff, 0, buff.Length);
                if (!mSocket.SendAsync(sendAsync)) OnSended(mSocket, sendAsync);

            }
            catch (Exception e){ DoError("SendAsync Error : " + e.Message); }

        }

        /// <summary>
        /// Clears the delegates before closing, so events from this socket no longer reach the old
        /// owner.
        /// </summary>
        public void Disconnect()
        {
            this.OnConnectResult = null;
            this.OnBrokenResult = null;
            this.OnReadResult = null;
            this.OnSendResult = null;

            if (mSocket != null)
            {
                mSocket.Close();
            }
            mSocket = null;
        }



        /// <summary>
        /// Called after connect and after each chunk. A synchronous completion goes straight into
        /// OnReceived.
        /// </summary>
        private void BeginReceive()
        {
            try
            {
                if (!mSocket.ReceiveAsync(mReceiveAsync)) OnReceived(mSocket, mReceiveAsync);
            }
            catch (Exception e) { DoError("ReceiveAsync Error : " + e.Message); }
        }
        
        /// <summary>
        /// Every error path ends here. Once Disconnect has cleared OnBrokenResult, the error
        /// reaches no one.
        /// </summary>
        private void DoError(string error)
        {
			error = "[Socket]  [SessionID:" + mSessionId.ToString() + "] ---- " + error;
            if (OnBrokenResult != null)
                OnBrokenResult(mSessionId, error);
        }

        private void OnConnected(object sender, SocketAsyncEventArgs e)
        {
            if (e.SocketError == SocketError.Success)
            {
                if (OnConnectResult != null)
                    OnConnectResult(mSessionId, true);
                BeginReceive();
            }
            else
            {
                DoError("OnConnected Error : " + e.SocketError.ToString());
                if (OnConnectResult != null)
                    OnConnectResult(mSessionId, false);
            }
        }

        private void OnReceived(object sender, SocketAsyncEventArgs e)
        {
            // Zero bytes with Success means the peer closed the connection. This goes to DoError
            // like a socket error, and the receive loop stops.
            if (e.SocketError == SocketError.Success && e.BytesTransferred > 0 )
            {
                try
                {
                    // Example: when 300 bytes arrive, a 300-byte array is copied from offset 0 of
                    // the shared buffer.
                    byte[] buff = new byte[e.BytesTransferred];
                    Buffer.BlockCopy(e.Buffer, 0, buff, 0, e.BytesTransferred);
                    OnReadResult(mSessionId, buff);
                    this.BeginReceive();
                }
                catch (Exception ex){ DoError("OnReceived Error : " + ex.Message); }
            }
            else { DoError("OnReceived Error : " + e.SocketError.ToString()); }
        }

        private void OnSended(object sender, SocketAsyncEventArgs e)
        {
            if (e.SocketError == SocketError.Success && e.BytesTransferred > 0)
            {
                // Example: Count 1000 with 600 sent moves the window to Offset 600, Count 400, and
                // the same args is sent again.
                if (e.BytesTransferred < e.Count)
                {
                    try
                    {
                        e.SetBuffer(e.Offset + e.BytesTransferred, e.Count - e.BytesTransferred);
                        if (!mSocket.SendAsync(e)) OnSended(mSocket, e);
                    }
                    catch (Exception ex) { DoError("OnSended-SendAsync Error : " + ex.Message); }
                }
                else
                {
                    // After partial sends, Offset plus Count equals the full copied length, so the
                    // callback gets the original send size.
                    if (OnSendResult != null)
                        OnSendResult(mSessionId, e.Offset + e.Count);
                }
            }
            else{ DoError("OnSended Error : " + e.SocketError.ToString()); }
        }
    }
}
