/*
 * Queues flight plans and analyses them on a background thread, storing each result's diagnostics
 * under the Guid handed back to the caller. ProcessFlightInfo pushes onto a stack under _sync and
 * raises an event whose handler starts a worker if none is running. The worker pops plans until
 * the stack is empty, then clears _worker and exits. Results are kept in a dictionary guarded by
 * _readSync, so readers do not wait on the queue lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Emit;
using System.Threading;

namespace RoutingService.Worker
{
    public class RplProcessor
    {
        private readonly Object _sync;
        private readonly Object _readSync;
        private readonly Dictionary<Guid, ZENDALOR.Diagnostics> _diagnostics;

        private Thread _worker;
        /// <summary>
        /// This is a stack, so the most recently queued plan is analysed first.
        /// </summary>
        private readonly Stack<Tuple<Guid, ZENDALOR.FlightInfo>> _processing;

        private event EventHandler ProcessingRequered;

        private void RiseProcessingRequered()
        {
            var t = ProcessingRequered;
            if (t != null)
                t(this, null);
        }

        public RplProcessor()
        {
            _sync = new Object();
            _readSync = new Object();
            
            _diagnostics = new Dictionary<Guid, ZENDALOR.Diagnostics>();
            _processing = new Stack<Tuple<Guid, ZENDALOR.FlightInfo>>();

            // The thread is created but not started; RplProcessorStarter replaces it with a fresh
            // thread when the first plan is queued.
            _worker = new Thread(Dowork);

            // Settings and the server App must be loaded before any plan is analysed. A fixed
            // Windows path is used unless the directory separator is not a backslash.
            string settingsFile = @"C:\RSServer\Settings.xml";
            // Off Windows there is no drive C: the RSServer's own settings beside the exe
            if (Path.DirectorySeparatorChar != '\\') settingsFile = Path.Combine(BaseCommonLibrary.Utils.GetStartupPath(), "Settings", "Settings_RSServer.xml");
            BaseCommonLibrary.Utils.LoadSettings(settingsFile);
            
            ZENDALOR.App.Current = new Server.RSServer();
            ZENDALOR.App.Current.ExecuteStartupTasks();

            ProcessingRequered += RplProcessorStarter;
        }

        private void Dowork()
        {
            while (true)
            {
                Guid currentId;
                ZENDALOR.FlightInfo info;
                // The analysis itself runs inside this lock, so pushes from ProcessFlightInfo wait
                // until the current plan is done.
                lock (_sync)
                {
                    if (_processing.Count > 0)
                    {
                        Tuple<Guid, ZENDALOR.FlightInfo> current = _processing.Pop();
                        currentId = current.Item1;
                        info = current.Item2;
                    }
                    else
                    {
                        // Cleared under _sync so the starter knows a new thread is needed.
                        _worker = null;
                        break;
                    }

                    ZENDALOR.Flight flight = new ZENDALOR.RPLFlight();
                    // ProcessInfo would analyse a flight of its own and keep it (RPLFlights or
                    // NotAcceptedFlights), so this one is analysed here as ProcessInfo does a new plan
                    flight.Diagnostics = info.GetDiagnostics();
                    ZENDALOR.FlightManager.UpdateFlight(flight, info);

                    lock (_readSync)
                    {
                        _diagnostics.Add(currentId, flight.Diagnostics);
                    }
                }
            }
        }

        private void RplProcessorStarter(object sender, EventArgs e)
        {
            lock (_sync)
            {
                if (_processing.Count > 0)
                {
                    // A worker that has just exited leaves _worker null, and a finished thread
                    // cannot be restarted, so in either case a new thread is created.
                    if (_worker == null || !_worker.IsAlive)
                    {
                        _worker = new Thread(Dowork);
                        _worker.Start();
                    }
                }
            }
        }

        public Guid ProcessFlightInfo(ZENDALOR.FlightInfo info)
        {
            Guid id = Guid.NewGuid();
            lock (_sync)
            {
                _processing.Push(new Tuple<Guid, ZENDALOR.FlightInfo>(id, info));
                // The event is raised while _sync is still held; the starter's own lock on _sync
                // re-enters on the same thread.
                RiseProcessingRequered();
            }

            return id;
        }

        public ZENDALOR.Diagnostics GetDiagnosticsInfo(Guid id)
        {
            ZENDALOR.Diagnostics diag;
            lock (_readSync)
            {
                // TryGetValue leaves diag null when the id is unknown or its plan is still queued.
                _diagnostics.TryGetValue(id, out diag);
            }

            return diag;
        }

        public ZENDALOR.Diagnostics GetDiagnosticsInfo(string id)
        {
            Guid guid;
            // An unparseable id returns null, the same as an unknown one.
            if (!Guid.TryParse(id, out guid))
                return null;

            return GetDiagnosticsInfo(guid);
        }
    }
}
