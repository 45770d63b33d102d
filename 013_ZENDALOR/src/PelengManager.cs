/*
 * Receives bearing packets from a direction finder over TCP and reports device health. The
 * constructor opens a binary log and starts two background threads that share an auto-reset event.
 * RecieveData keeps a connection and reassembles 4-byte packets that begin with 0xFF, then logs
 * them; for accepted channels it stores the packet in _current, updates Pelengator.Current and
 * sets the event. PelengStateWatcher checks the age of _current every 500 ms, or sooner when
 * woken, and sets PelengState to Relevant or Dead. Connection health goes out through
 * EquipmentStateChanged, which is raised on the receive thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
    /// Менеджер, обеспечивающий ресив пеленгов.
	/// </summary>
	public class PelengManager : IEquipmentStateControl
	{
		/// <summary>
		/// The receive thread owns _listenSocket and _logfs, and closes the log when it exits.
		/// </summary>
		private readonly Thread _ressiver;
		private Socket _listenSocket;
		private EndPoint _ep;
		private FileStream _logfs;

		public event EventHandler PelengAdded;
		protected void RaisePelengAdded()
		{
			if (PelengAdded != null)
				PelengAdded(this, EventArgs.Empty);
		}
		
		private bool _stopConnecting;
		private bool _stopListening;
		/// <summary>
		/// Остановить прослушивание
		/// </summary>
		public bool StopListening
		{
			get { return _stopListening; }
			set { _stopListening = value; }
		}
		private bool _stopWatch;
		
		/// <summary>
		/// Остановить мониторинг состояния пеленгатора
		/// </summary>
		public bool StopWatch
		{
			get { return _stopWatch; }
			set { _stopWatch = value; }
		}
		/// <summary>
		/// Last accepted packet, written by the receive thread and read by the watcher. Until the
		/// first one arrives it is null and PelengState keeps its initial Dead.
		/// </summary>
		private PelengPacket _current;
		
		static PelengManager _manager;
        public static PelengManager Manager
        {
        	get { return PelengManager._manager; }
        	set { PelengManager._manager = value; }
        }

        public static void PelengManagerInit()
         {
               // When UsePeleng is off, Manager is left unchanged.
               if (!RunSettings.Settings.UsePeleng)
                     return;
               
               _manager = new PelengManager(Utils.Settings.PelengatorPort, Utils.Settings.PelengatorAddress);
         }
		
		/// <summary>
		/// Replaced by the constructor's port argument.
		/// </summary>
		int _port = 4002;
		
		public PelengManager(int port, string address = "192.168.1.254")
		{
			_stopListening = false;
			_stopConnecting = false;
			_port = port;
			// The log opens with an 8-byte buffer and write-through, so each record reaches disk
			// at once.
			_logfs = new FileStream(Path.Combine(Utils.Settings.PathToLogs, "peleng.dat"),
			                        FileMode.Append, FileAccess.Write, FileShare.Read, 8, FileOptions.WriteThrough);
            _ep = new IPEndPoint(IPAddress.Parse(address), _port);
			
			AddToLog("Конфигурация пеленгатора:address=" + address + ", port=" + port);
			
			// The receiver sets this event after each accepted packet, so the watcher checks again
			// at once instead of waiting out its 500 ms.
			EventWaitHandle evt = new EventWaitHandle(false, EventResetMode.AutoReset);
			
			_ressiver= new Thread(RecieveData)
				{IsBackground = true, Name = IdManager.Common.GetId("Peleng Recieve Data")};
			_ressiver.Start(evt);
			
			Thread wathcer= new Thread(PelengStateWatcher)
				{IsBackground = true, Name = "Peleng State Watcher"};
			wathcer.Start(evt);
		}
		
		/// <summary>
		/// Остановить переподключения
		/// </summary>
		public bool StopConnecting
		{
			get { return _stopConnecting; }
			set { _stopConnecting = value; }
		}

		PelengState _pelengState = PelengState.Dead;
		
		/// <summary>
		/// Состояние пеленгатора
		/// </summary>
		public PelengState PelengState
		{
			get { return _pelengState; }
			// Each set is mirrored to Pelengator.Current, so the two agree after every change made
			// here.
			protected set 
			{
				_pelengState = value;
			    Pelengator.Current.PelengState = _pelengState;
			}
		}

	    private readonly StringBuilder _log = new StringBuilder();

		/// <summary>
		/// Лог
		/// </summary>
		public StringBuilder Log { get { return _log; } }
		
		/// <summary>
		/// Добавить сообщение в лог
		/// </summary>
		/// <param name="text">Сообщение</param>
		public void AddToLog(string text)
		{
			// The buffer gets the bare text. Only the console copy carries a UTC timestamp.
			lock (_log) _log.AppendLine(text);
			Console.WriteLine(DateTime.UtcNow.ToString("yyyy.MM.dd HH:mm:ss.fff ") + text);
		}
		
		/// <summary>
		/// Сохранить лог
		/// </summary>
		public void SaveLog()
		{
			string text;
			
			// The text is taken and the buffer cleared under one lock, so lines added while the
			// file is written go to the next save. If the write fails, the exception is logged and
			// the taken text is not restored.
			lock (_log)
			{
				text = _log.ToString();
				_log.Clear();
			}

		    try
		    {
		        string fileName = Utils.ExtendPathToSharedData("pelengs.txt");
		        if (!File.Exists(fileName))
		        {
		            File.Create(fileName).Dispose();
		        }
		        File.AppendAllText(fileName, text, Encoding.UTF8);
		    }
		    catch (Exception ex)
		    {
		        Utils.Log.Add(ex);
		    }
		}

		/// <summary>
		/// Приём пеленгов
		/// </summary>
		/// <param name="p">Параметр воркера</param>
		void RecieveData(Object p)
		{
			EventWaitHandle waitWithPelengHandle = (EventWaitHandle)p;
			// Each pass is one session: connect, read until the link ends, close, wait 10 s and
			// retry. Setting StopConnecting ends the loop only after the current session and wait.
			while (! _stopConnecting)
			{
				try
				{
                    // A 10 s receive timeout makes Receive throw on a silent link; this shows up
                    // as Warning, not as a drop.
                    _listenSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { ReceiveTimeout = 10000 };
					_listenSocket.Connect(_ep);
					
					try
					{
						// A fresh connection counts as Warning until the first byte arrives.
						RaiseEquipmentStateChanged(EquipmentState.Warning);
						while (_listenSocket.Connected)
						{
						    byte[] packet_byte = new byte[4];
						    byte[] buffer = new byte[1];
						    bool isReceived = false;
						    try
						    {
						        // Active is raised when a byte arrives and again after it has
						        // been handled, unless its packet carried a fault flag.
						        // 0 bytes: the device closed the link; the session ends and is rebuilt.
						        if (_listenSocket.Receive(buffer) == 0)
						            break;
						        RaiseEquipmentStateChanged(EquipmentState.Active);
                                isReceived = true;
						    }
						    catch (Exception)
						    {
						        // A receive timeout lands here. If the socket has also lost its
						        // link, it is replaced by a new connected one and reading goes on
						        // in the same session.
						        RaiseEquipmentStateChanged(EquipmentState.Warning);
						        if (!_listenSocket.Connected)
						        {
						            _listenSocket.Shutdown(SocketShutdown.Both);
                                    _listenSocket.Close();

						            _listenSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { ReceiveTimeout = 10000 };
						            _listenSocket.Connect(_ep);
						        }
						    }
						    
						    
                            if(isReceived)
                            {
						        // Bytes other than 0xFF are dropped, so the stream resynchronises
						        // on the next marker. The three bytes after the marker complete
						        // the packet.
						        if (buffer[0] == 0xff)
						        {
						            packet_byte[0] = buffer[0];
						            for (int j = 1; j < 4; j++)
						            {
						                _listenSocket.Receive(buffer);
						                packet_byte[j] = buffer[0];
						            }
						            
						            var pel = PelengBuilder.Build(packet_byte);
						            
						            _logfs.Write(BitConverter.GetBytes(DateTime.UtcNow.ToOADate()), 0, 4);
						            _logfs.Write(packet_byte, 0, 4);
						            
						            AddToLog("Принят пеленг " + packet_byte[0].ToString("X2") + packet_byte[1].ToString("X2") + packet_byte[2].ToString("X2") + packet_byte[3].ToString("X2"));
						            
						            // A fault flag in the packet marks the device Warning. Packets
						            // from channels not in the filter still raise PelengAdded.
						            if (!pel.ArpState || !pel.ChannelState)
						            {
						                RaiseEquipmentStateChanged(EquipmentState.Warning);
						            }
						            else if (!pel.Service && !pel.IsChannelServiceInfo)
						            {
						                // An empty channel list accepts every channel. Otherwise
						                // only listed channel numbers update _current and
						                // Pelengator.Current.
						                if (Utils.Settings.PelengatorListeningChannel.Count == 0 || Utils.Settings.PelengatorListeningChannel.Contains(pel.ChannelNumber))
						                {
						                    _current = pel;
						                    
						                    Pelengator.Current.BeginUpdate();
						                    Pelengator.Current.Azimuth = pel.Azimuth;
						                    Pelengator.Current.Code = pel.ChannelNumber;
						                    Pelengator.Current.EndUpdate();
						                    
						                    waitWithPelengHandle.Set();
						                }
						            }
						            
						            // Raised for every complete packet, including service and
						            // fault packets.
						            RaisePelengAdded();
						        }
						        
						        // After a fault packet, Warning stays until the next byte is
						        // received at the top of the loop.
						        if (EquipmentState != EquipmentState.Warning)
						            RaiseEquipmentStateChanged(EquipmentState.Active);
						    }
						}
					}
					catch (Exception ex)
					{
						Utils.Log.Add(String.Format("Проблемы с подключением: {0}", ex.Message), ex);
						AddToLog(String.Format("Проблемы с подключением: {0}", ex.Message));
					}
					finally
					{
                        // Error is raised on any end of a session, clean or not.
                        RaiseEquipmentStateChanged(EquipmentState.Error);
						_listenSocket.Shutdown(SocketShutdown.Both);
						_listenSocket.Close();
					}
				}
				catch (SocketException ex)
				{
                    RaiseEquipmentStateChanged(EquipmentState.Error);
					// Code 10061 is the case the log reports as a closed port. Other socket errors
					// only raise Error.
					if(ex.ErrorCode == 10061)
					{
						AddToLog("Порт подключения закрыт!");
					}
				}
				finally
				{
				    try
				    {
				        // Shutdown is tried only on a connected socket, and its failure is logged
				        // so that Close still runs.
				        if (_listenSocket.Connected)
				        {
				            _listenSocket.Shutdown(SocketShutdown.Both);
				        }
				    }
				    catch (Exception ex)
				    {
				        Utils.Log.Add(ex);
				    }
                    _listenSocket.Close();
				}

				// Sets the retry pace after both failed connects and ended sessions.
				Thread.Sleep(10000);
			}

			_logfs.Close();
		}

		/// <summary>
		/// Вотчер за состоянием пеленга (мёртвый/актуальный)
		/// </summary>
		/// <param name="p">Параметр воркера</param>
		void PelengStateWatcher(Object p)
		{
			EventWaitHandle evt = (EventWaitHandle)p;
			while(!_stopWatch)
			{
				if(!ReferenceEquals(null, _current))
				{
					// Both sides use local time, because RessivingTime comes from DateTime.Now.
					// For example, a packet 12 s old gives Dead and one 3 s old gives Relevant.
					TimeSpan span = DateTime.Now - _current.RessivingTime;
					if(span.TotalMilliseconds > 10000)
					{
						PelengState = PelengState.Dead;
					}
					else if(span.TotalMilliseconds <= 10000)
					{
						PelengState = PelengState.Relevant;
					}
				}
				evt.WaitOne(500);
			}
		}

	
		#region IEquipmentStateControl
		public EquipmentState EquipmentState { get; set; }

		public event EventHandler<EquipmentStateEventArgs> EquipmentStateChanged;

		/// <summary>
		/// The state is stored before raising, so handlers that read EquipmentState see the new
		/// value. Handlers run on the calling thread.
		/// </summary>
		public void RaiseEquipmentStateChanged(EquipmentState state)
		{
			EquipmentState = state;
			if (!ReferenceEquals(null, EquipmentStateChanged))
			{
				EquipmentStateChanged(this, new EquipmentStateEventArgs(state));
			}
		}
		#endregion
	}
}
