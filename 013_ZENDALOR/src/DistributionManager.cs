/*
 * Runs mailing jobs for a Distribution on two BackgroundWorker objects, one for telegrams and one
 * for guides, both created and wired in the static constructor. A public SendTelegrams or
 * SendGuides call starts its worker only when that worker is idle. The telegram worker's DoWork
 * loads flights through DataProvider. For each airspace volume in the distribution, it then
 * filters the flights, crops clones of their plans to the volume, and hands them to a data gate
 * together with a text formatter. Progress goes to ShowProgressHandler. When a run finishes,
 * DistributionCompleted is raised with the Distribution as sender. All of this state is static and
 * shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

using BaseCommonLibrary;



namespace ZENDALOR
{
	/// <summary>
	/// Описывает текущий сеанс рассылок
	/// </summary>
	[
		Serializable,
		TypeConverter(typeof(ExpandConverter))
	]
	public static class DistributionManager
	{
        #region Fields
        

		/// <summary>
		/// ДП рассылки
		/// </summary>
		private static DistributionDataProvider _dataProvider;

        /// <summary>
        /// Рабочий объект для данных рассылки
        /// </summary>
        private static BackgroundWorker _sendTelegramsWorker;

        /// <summary>
        /// Рабочий объект для данных рассылки
        /// </summary>
        private static BackgroundWorker _sendGuidesWorker;


        #endregion //Fields


        #region Events

        /// <summary>
        /// Raised by the completion handler of either worker, with the Distribution given to
        /// RunWorkerAsync as sender and empty event args. Subscribers must cast sender to learn
        /// which distribution finished.
        /// </summary>
        [field: NonSerialized()]
        public static event EventHandler DistributionCompleted;

        #endregion // Events


        #region Event Raisers

        private static void RaiseDistributionCompletedEvent(Distribution d)
        {
            // With no subscribers the event field is null and nothing is raised.
            if (DistributionCompleted != null)
            {
                DistributionCompleted(d, EventArgs.Empty);
            }
        }

        #endregion //Event Raisers


        #region Static Constructor

        /// <summary>
        /// Статический конструктор
        /// </summary>
		static DistributionManager()
		{
            // Until DataProvider is assigned, flights are read from a LocalDataProvider.
            _dataProvider = new LocalDataProvider();

            _sendTelegramsWorker = new BackgroundWorker();
            _sendTelegramsWorker.WorkerSupportsCancellation = true;
            // Progress reporting must be enabled because DoWork calls ReportProgress, which throws
            // InvalidOperationException otherwise. ProgressChanged and RunWorkerCompleted are
            // raised through the synchronization context that is current when RunWorkerAsync is
            // called, so a run started from a UI thread reports on that thread.
            _sendTelegramsWorker.WorkerReportsProgress = true;
            _sendTelegramsWorker.DoWork += OnSendTelegramsWorkerDoWork;
            _sendTelegramsWorker.ProgressChanged += OnSendTelegramsWorkerProgressChanged;
            _sendTelegramsWorker.RunWorkerCompleted += OnSendTelegramsWorkerRunWorkerCompleted;

            // The guide worker is set up the same way, with its own three handlers.
            _sendGuidesWorker = new BackgroundWorker();
            _sendGuidesWorker.WorkerSupportsCancellation = true;
            _sendGuidesWorker.WorkerReportsProgress = true;
            _sendGuidesWorker.DoWork += OnSendGuidesWorkerDoWork;
            _sendGuidesWorker.ProgressChanged += OnSendGuidesWorkerProgressChanged;
            _sendGuidesWorker.RunWorkerCompleted += OnSendGuidesWorkerRunWorkerCompleted;
        }


        #endregion //Static Constructor   


        #region Properties

        /// <summary>
        /// Указатель на ДП рассылки
        /// </summary>
		public static DistributionDataProvider DataProvider
		{
			get
			{
                return _dataProvider;
			}
			set
			{
                // Read by the telegram DoWork on the worker thread, so a new provider takes effect
                // at the next GetFlights call.
                _dataProvider = value;
			}
        }

        /// <summary>
        /// Рабочий объект для данных рассылки
        /// </summary>
        public static BackgroundWorker SendTelegramsWorker
        {
            get
            {
                return _sendTelegramsWorker;
            }
            set
            {
                // A worker assigned here replaces the one wired in the static constructor and has
                // none of its DoWork, ProgressChanged or RunWorkerCompleted handlers unless the
                // caller adds them.
                _sendTelegramsWorker = value;
            }
        }

        /// <summary>
        /// Рабочий объект для данных рассылки
        /// </summary>
        public static BackgroundWorker SendGuidesWorker
        {
            get
            {
                return _sendGuidesWorker;
            }
            set
            {
                // Same rule as SendTelegramsWorker: a replacement gets no handlers from the static
                // constructor.
                _sendGuidesWorker = value;
            }
        }

        #endregion //Properties   


        #region Methods

        /// <summary>
        /// Запускает рассылку
        /// </summary>
        public static void SendTelegrams(Distribution d)
        {
            // Если операция рассылки телеграмм уже запущенна, то ничего не делать
            if (_sendTelegramsWorker.IsBusy)
                return;
            //
            // Запустить операцию рассылки
            _sendTelegramsWorker.RunWorkerAsync(d);
        }

        /// <summary>
        /// Запускает рассылку
        /// </summary>
        public static void SendGuides(Distribution d)
        {
            // Если операция рассылки уже запущенна, то ничего не делать
            if (_sendGuidesWorker.IsBusy)
                return;
            //
            // Запустить операцию рассылки
            _sendGuidesWorker.RunWorkerAsync(d);
        }

        /// <summary>
        /// Рассылка телеграмм
        /// </summary>
        private static void SendTelegrams(Distribution d, AirspaceVolume zc, List<Flight> flights)
        {
            // dSettings is captured by the formatter delegate below, so the zone's format and
            // mailing list are read when the gate calls ToStringMethod.
            DistributionSettings dSettings = zc.DistributionSettings;
            //
            List<Flight> succesFlights = new List<Flight>();
            for (int i = 0; i < flights.Count; i++)
            {
                Flight fl = flights[i];
                // Only flights that IsFlightFromVolume accepts for this zone are sent, and their
                // order in flights is kept.
                bool fligthIsSucces = fl.IsFlightFromVolume(zc);
                if (fligthIsSucces)
                {
                    succesFlights.Add(fl);
                }
            }
            //
            List<Flight> succesCroppedFlights = new List<Flight>();
            for (int i = 0; i < succesFlights.Count; i++)
            {
                // Cropping is called on a clone because the DoWork loop passes the same flights
                // list again for every later zone.
                Flight fl = (Flight)succesFlights[i].Clone();
                fl.FlightPlan.CropPlanByZone(zc);
                succesCroppedFlights.Add(fl);
            }
            //
            DirectoryDataGateSendSettings settings = null;
            // Output goes to a subfolder named by the zone code, and the gate turns the flight
            // list into text through ToStringMethod.
            settings = new DirectoryDataGateSendSettings()
            {
                SubfolderPath = zc.Code,
                ToStringMethod = delegate(object data)
                {
                    string divider = "\r\n====\r\n";
                    //
                    StringBuilder sb = new StringBuilder();
                    // The delegate expects the List<Flight> passed to Send. With any other object
                    // the as cast yields null and l.Count throws NullReferenceException.
                    List<Flight> l = data as List<Flight>;
                    for (int j = 0; j < l.Count; j++)
                    {
                        Flight fl = l[j];
                        // When the zone uses ADEXP, the text comes from GenerateIFPL with the
                        // mailing list; otherwise a PLN telegram is generated.
                        string t = "";
                        //
                        if (dSettings.FormatSettings.UseAdexp)
                        {
                            t = fl.GenerateIFPL(dSettings.MailingList);
                        }
                        else
                        {
                            t = fl.GenerateMessage(TelegramType.PLN);
                        }
                        // Each message and then the divider go on their own lines. For two flights
                        // the text is message one, divider, message two, divider, so it also ends
                        // with a divider.
                        sb.AppendLine(t);
                        sb.AppendLine(divider);
                    }
                    return sb.ToString();
                }
            };
            //
            DataGate gate = Manager.DefaultGate;
            if (dSettings.ChannelType == ChannelType.Directory)
            {
                // A Directory channel picks the first registered DirectoryDataGate that supports
                // sending, and any other channel type keeps Manager.DefaultGate. When Find matches
                // nothing it returns null, and the zone is then skipped without sending or
                // logging.
                gate =
                    Manager.DataGates.Find(
                                            delegate(DataGate dg)
                                                {
                                                    return dg is DirectoryDataGate && dg.Settings.SupportDataSending;
                                                });
            }
            //
            if (!object.ReferenceEquals(null, gate))
            {
                gate.Send(succesCroppedFlights, settings);
            }
        }

        #endregion //Methods


        #region Event Handlers

        /// <summary>
        /// Процесс выполнения рассылки
        /// </summary>
        private static void OnSendTelegramsWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            Distribution d = e.Argument as Distribution;
            // The result is set before the try block so the completion handler receives the
            // Distribution even when loading or sending throws.
            e.Result = d;
            //
            try
            {
                // BeginTime is stamped on the worker thread before flights are loaded.
                d.BeginTime = Manager.CurrentUTCTime;
                List<AirspaceVolume> zcs = d.ZCList;
                //
                // Получение из базы планов полетов в рассылку
                _sendTelegramsWorker.ReportProgress(0, "Получение планов полетов");
                // Flights are loaded once per run and shared by all zones.
                List<Flight> flights = _dataProvider.GetFlights(d);
                //
                for (int i = 0; i < zcs.Count; i++)
                {
                    // A failure for one zone is logged and the loop moves on, so one bad zone does
                    // not stop the rest.
                    try
                    {
                        AirspaceVolume zc = zcs[i];
                        //
                        _sendTelegramsWorker.ReportProgress(0, "Подготовка планов для " + zc);
                        SendTelegrams(d, zc, flights);
                    }
                    catch (Exception exc)
                    {
                        Utils.Log.Add(exc);
                    }
                }
                // 100 percent is reported even if some zones failed, since those failures were
                // only logged.
                _sendTelegramsWorker.ReportProgress(100, "Рассылка завершена");
            }
            catch (Exception exc)
            {
                // Errors outside the zone loop, such as from GetFlights or a null argument, are
                // logged and end the run. RunWorkerCompleted still follows.
                Utils.Log.Add(exc);
            }
        }

        /// <summary>
        /// Обрабатывает изменение состояния процесса выполнения рассылки
        /// </summary>
        private static void OnSendTelegramsWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is the message text given to ReportProgress; a report without state would
            // make this line throw.
            string s = e.UserState.ToString();
            //
            if (!object.ReferenceEquals(null, ShowProgressHandler.Default))
            {
                // Updates are skipped when ShowProgressHandler.Default is null.
                ShowProgressHandler.DefaultUpdate(e.ProgressPercentage, s, 1);
            }
        }

        /// <summary>
        /// Обрабатывает окончание процесса рассылки
        /// </summary>
        private static void OnSendTelegramsWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Result is the Distribution stored at the start of DoWork. CompleteTime is stamped
            // here, on the thread that raises RunWorkerCompleted, before subscribers are told.
            Distribution d = e.Result as Distribution;
            d.CompleteTime = Manager.CurrentUTCTime;
            //
            RaiseDistributionCompletedEvent(d);
        }


        #region SendGuides

        /// <summary>
        /// Процесс выполнения рассылки
        /// </summary>
        private static void OnSendGuidesWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            Distribution d = e.Argument as Distribution;
            // Stores the Distribution as result so the completion handler can pass it on.
            e.Result = d;
        }

        /// <summary>
        /// Обрабатывает изменение состояния процесса выполнения рассылки
        /// </summary>
        private static void OnSendGuidesWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // As in the telegram handler, the message comes from UserState and is shown only when
            // a default progress handler exists.
            string s = e.UserState.ToString();
            if (!object.ReferenceEquals(null, ShowProgressHandler.Default))
            {
                ShowProgressHandler.DefaultUpdate(e.ProgressPercentage, s, 1);
            }
        }

        /// <summary>
        /// Обрабатывает окончание процесса рассылки
        /// </summary>
        private static void OnSendGuidesWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Unlike the telegram path, CompleteTime is not set before the event is raised.
            Distribution d = e.Result as Distribution;
            //
            RaiseDistributionCompletedEvent(d);
        }

        #endregion //SendGuides

        #endregion //Event Handlers
    }
}
