/*
 * Connects as a TCP client to a device endpoint and collects its packets. The constructor starts a
 * foreground receiver thread that reads four-byte frames, decodes them with PelengBuilder, appends
 * them to a shared list and raises PelengAdded. It also starts a background watcher that rates the
 * age of the newest packet every 500 ms. That list is the state shared by both threads and outside
 * callers; appends lock on it. Both threads start inside the constructor, so a PelengAdded handler
 * attached afterwards can miss the first packets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Protocol;

namespace Protocol
{
    public class PelengManager
    {
        private Thread _ressiver;
        private Thread _worker;
        private Socket _listenSocket;
        private EndPoint _ep;
        private List<PelengPacket> _pelengs;
        private bool _stopListening;
        private Dictionary<int, bool> _channelClosed;
        private int port = 4001;
        private int backlog = 10; //число ожидания входящих соединений
        /// <param name="address">The device's address (a setting of the caller; 127.0.0.1 here).</param>
        public PelengManager(int port, int backlog, string address = "192.168.1.254")
        {
            _stopListening = false;
            this.port = port;
            _pelengs = new List<PelengPacket>();
            this.backlog = backlog;
            IPAddress ipAddr = IPAddress.Parse(address); 
            // конечная точка
            _ep = new IPEndPoint(ipAddr, this.port);
            // This is not a background thread, so it keeps the process running until the
            // connection ends.
            _ressiver = new Thread(ResiveData);
            _ressiver.Name = "Main Listener";
            _ressiver.Start();

            var watcher = new Thread(PelengStateWatcher) {IsBackground = true, Name = "Peleng State Watcher"};
            watcher.Start();

        }

        public event EventHandler PelengAdded;

        public bool StopListening
        {
            get
            {
                return _stopListening;
            }
            set
            {
                _stopListening = value;
            }
            
        }

        public void RaisePelengAdded()
        {
            if (PelengAdded != null)
            {
                PelengAdded(this, EventArgs.Empty);
            }
        }

        private void ResiveData()
        {
            try
            {
                // Connect opens an outgoing connection; if nothing accepts at the endpoint, the
                // resulting SocketException reaches the outer catch.
                _listenSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                _listenSocket.Connect(_ep);
                int packetCounter = 0;
                try
                {
                    // Each Receive asks for four bytes but may return fewer; a short read leaves
                    // zero bytes in the buffer and fails the check byte. A read of nothing means
                    // the device closed the connection, which ends the loop.
                    while (_listenSocket.Connected)
                    {
                        byte[] pelengRaw = new byte[4];
                        if (_listenSocket.Receive(pelengRaw) == 0)
                            break;
                        // A bad frame makes Build throw, which the catch below logs before the
                        // connection is closed. The same happens if a PelengAdded handler throws,
                        // since handlers run on this thread.
                        var peleng = PelengBuilder.Build(pelengRaw);
                        AddPeleng(peleng);
                        RaisePelengAdded();
                        packetCounter++;
                    }

                }

                catch (Exception e)
                {
                    Console.WriteLine($"Проблемы с подключением: {e.Message}");
                }
                finally
                {
                    _listenSocket.Shutdown(SocketShutdown.Both);
                    _listenSocket.Close();
                }

            }
            catch (SocketException socketExc)
            {
                // 10061 is the Winsock connection-refused code; any other socket error ends the
                // thread without a message.
                if (socketExc.ErrorCode == 10061 /*No connection*/)
                {
                    Console.WriteLine("Порт подключения закрыт!");
                }
            }
            finally
            {
                // The inner finally has shut the socket down already; Close is harmless twice.
                _listenSocket.Close();
            }

        }

        /// <summary>
        /// The argument is cast to Socket before the try, so any other object throws
        /// InvalidCastException uncaught. Decoded packets are added to the list, but PelengAdded is
        /// not raised.
        /// </summary>
        private void ListnetSocket(object input)
        {
            Socket listenSocket = (Socket) input;
            try
            {
                while (listenSocket.Connected)
                {

                    byte[] pelengRaw = new byte[4];
                    listenSocket.Receive(pelengRaw);
                    var peleng = PelengBuilder.Build(pelengRaw);
                    AddPeleng(peleng);
                }

            }
            catch (Exception e)
            {
                Console.WriteLine($"Проблемы с подключением: {e.Message}");
            }
            finally
            {
                listenSocket.Shutdown(SocketShutdown.Both);
                listenSocket.Close();
            }
        }

        private bool _stopWatch = false;

        public bool StopWatch
        {
            get { return _stopWatch; }
            set { _stopWatch = value; }
        }

        public PelengState PelengState { get; private set; }

        /// <summary>
        /// Each pass rates the age of Current against thresholds checked in rising order, so the
        /// last match wins: 9000 ms passes 1000 and 8000 and gives ancient, and over 16000 ms gives
        /// dead. PelengState keeps its default, relevant, until a packet arrives. Setting StopWatch
        /// ends the loop within about 500 ms.
        /// </summary>
        private void PelengStateWatcher()
        {
            while (!_stopWatch)
            {
                if (Current != null)
                {
                    var currentTime = DateTime.Now;
                    // RessivingTime is set when PelengBuilder creates the packet, so age is
                    // measured from decoding.
                    var dif = currentTime - Current.RessivingTime;
                    PelengState = PelengState.relevant;
                    if (dif.TotalMilliseconds > 1000)
                    {
                        PelengState = PelengState.outdated;
                    }

                    if (dif.TotalMilliseconds > 8000)
                    {
                        PelengState = PelengState.ancient;
                    }

                    if (dif.TotalMilliseconds > 16000)
                    {
                        PelengState = PelengState.dead;
                    }
                }
                Thread.Sleep(500);
                
            }
        }

        private void AddPeleng(PelengPacket peleng)
        {
            // Locks on the list object itself, which is the same list that Pelengs hands out.
            lock (_pelengs)
            {
                _pelengs.Add(peleng);
            }
        }

        public List<PelengPacket> GetPelengForChannel(int channel)
        {
            // Filters the live list and sorts it by receive time into a new list. Entries with
            // equal times keep insertion order, since OrderBy is stable.
            return Pelengs.Where(o => o.ChannelNumber == channel).OrderBy(o=>o.RessivingTime).ToList();
        } 

        public List<PelengPacket> Pelengs
        {
            get { return _pelengs; }
        }

        public PelengPacket Current
        {
            get
            {
                // The newest packet is the last one appended; null while the list is empty.
                if (_pelengs != null && _pelengs.Count > 0)
                {
                    return _pelengs.Last();
                }
                return null;
            }
        }

    }
}
