/*
 * Writes the flights in FlightManager.Flights to storage through a subclass's insertUploader, one
 * flight at a time. upload stores the manager it is given before the loop, and insertUploader uses
 * that manager, so upload must set it before any insert runs. With uploadFlights set, flights are
 * grouped into transactions of transactionPeriod flights: the previous transaction is ended before
 * the next begins, and the last one is ended after the loop. Otherwise each flight's zone
 * intersections are cleared and the flight is detached. Progress is printed every percent flights,
 * and a failure on one flight is logged without stopping the others.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;
using ZENDALOR;
using NHibernate;

namespace MessageProcessingServer
{
    abstract class BaseUploader
    {
        protected NHModelManager NHManager;
        
        /// <summary>
        /// Выгружает список полетов
        /// </summary>
        public void upload(bool uploadFlights, bool commitAfterEvery, NHModelManager NHManager, DateTime? dateFrom = null, DateTime? dateTo = null)
        {
            this.NHManager = NHManager;
            BackgroundWorker _worker = null;
            // Invalid flights are left out of the total, e.g. 1000 flights with 50 invalid give
            // count = 950.
            int count = FlightManager.Flights.Count - FlightManager.Flights.FindAll(flight => flight.ExecuteState == FlightExecuteState.Invalid).Count;

            int i = 0;
            // Progress step is a hundredth of the count but at least 10, so 950 gives 10 and 5000
            // gives 50.
            int percent = Math.Max(10, (int)((double)count / 100));
            // Flights per transaction, at least 10: 950 / 10 gives 95 and 5000 / 50 gives 100.
            int transactionPeriod = Math.Max((int)((double)count / (double)percent), 10);
            DateTime start = DateTime.Now;

            Log.Enabled = true;
            ITransaction tr = null;
            // Flights are processed one at a time, so the shared counter and transaction are not
            // contended.
            Parallel.ForEach(FlightManager.Flights, new ParallelOptions(){MaxDegreeOfParallelism = 1}, flight =>
            {
                try
                {
                    if (uploadFlights)
                    {
                        if (i % transactionPeriod == 0)
                        {
                            if (!ReferenceEquals(null, tr))
                            {
                                NHManager.EndTransaction(tr);
                            }

                            tr = NHManager.BeginTransaction();
                        }

                        insertUploader(flight, commitAfterEvery);
                    }
                    else
                    {
                        flight.ZoneIntersects.Clear();
                        flight.Detach();
                        // A flight read from FlightManager.Flights is there already and is not added again.
                        if (!FlightManager.Flights.ContainsByRE(flight))
                            FlightManager.Flights.Add(flight);
                    }
                    Interlocked.Increment(ref i);
                    // The loop also visits invalid flights, so i can pass count; raising count
                    // keeps i / count at or below 100 percent.
                    if (count < i) Interlocked.Increment(ref count);
                    if (i % percent == 0 || i == count)
                    {
                        string progress = string.Format("{0} ({1}/{2}); Прошло {3} сек.",
                            "Выгрузка планов", i, count,
                            (DateTime.Now - start).TotalSeconds.ToString("00"));
                        if (ReferenceEquals(null, _worker))
                        {
                            Console.WriteLine(progress);
                        }
                        else
                        {
                            _worker.ReportProgress(i * 100 / count, progress);
                        }
                    }
                    if (i % 100 == 0)
                    {
                        GC.Collect();
                    }
                }
                catch (Exception ex)
                {
                    // The session is cleared and the loop goes on with the next flight; the open
                    // transaction is kept.
                    Log.Add(ex);
                    NHManager.ClearSession();
                }
            });
            // Ends the transaction still open from the last group, because the check inside the
            // loop only ends one when the next begins.
            if (uploadFlights && !ReferenceEquals(null, tr))
            {
                NHManager.EndTransaction(tr);
            }
        }
        protected abstract bool insertUploader(Flight flight, bool commitAfterEvery = false);
    }
}
