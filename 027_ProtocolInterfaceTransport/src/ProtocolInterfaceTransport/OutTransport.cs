/*
 * Sends a stream of simulated bearing packets over TCP to one endpoint. The constructor falls back
 * to default values for a blank address or zero port and connects unless told not to; otherwise
 * Connect must run before SendData, which throws when the socket is not connected. SendData sends
 * one packet per second, advancing the azimuth each time, until 10000 packets have been sent or
 * _cancel is set. CloseConnection then shuts down, disconnects and closes the socket.
 */
using System;
using System.Net;
using System.Net.Sockets;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SenderApp")]

namespace ProtocolInterfaceTransport
{
    internal class OutTransport
    {
        #region Fields
        private EndPoint _ep;
        private Socket _sender;
        /// <summary>
        /// Checked only after each send, so one more packet goes out after it is set.
        /// </summary>
        public bool _cancel;
        public int _setnCount = 0;
        #endregion

        #region ctors
        public OutTransport(string destIp, int port, bool doNotConnect = false)
        {
            if(String.IsNullOrWhiteSpace(destIp))
                destIp = "192.168.1.254";
            if (port == 0)
                port = 4002;
            _ep = new IPEndPoint(IPAddress.Parse(destIp), port);
            _sender = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            if (!doNotConnect)
                Connect();
        }
        #endregion

        #region Funcs
        public void Connect()
        {
            // Retries with no delay and discards each exception, so this blocks until the endpoint
            // accepts.
            while (!_sender.Connected)
            {
                try { _sender.Connect(_ep); }
                catch (Exception)
                {
                    
                }
            }
        }
        public void SendData()
        {
            if (_sender.Connected)
            {
                Protocol.PelengPacket packet = new Protocol.PelengPacket(
                        chanelNumber: 7, chanelState: true, arpState: false,
                        startCommunicationSign: false, azimuth: 25.340
                        );
                for (int i = 0; i < 10000; i++)
                {
                    // Rebuilt on every pass because the azimuth changes between sends.
                    Byte[] data = Protocol.PelengRawBuilder.BuildRaw(packet);
                    _sender.Send(data);
                    if (_cancel) break;
                    System.Threading.Thread.Sleep(1000);
                    packet.Azimuth += 0.74;
                    // Wraps into range, for example 359.9 + 0.74 = 360.64 becomes 0.64.
                    if (packet.Azimuth > 360) 
                        packet.Azimuth -= 360;
                    packet.StartCommunicationSign = false;
                }
            }
            else
                throw new Exception();
        }
        public void CloseConnection()
        {
            _sender.Shutdown(SocketShutdown.Both);
            _sender.Disconnect(reuseSocket: true);
            if(_sender.Connected)
                Console.WriteLine("We're still connnected");
            else
                Console.WriteLine("We're disconnected");
            _sender.Close();
            Console.WriteLine("We're closed");
            
        }
        #endregion
    }
}
