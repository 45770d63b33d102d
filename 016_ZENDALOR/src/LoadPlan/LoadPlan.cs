/*
 * Console entry point that picks one of three jobs from the first argument: a tactic-flight
 * correction run, a direct call of the database plan-loading procedure, or, by default, a run of
 * the message processing server for a day followed by that same procedure. The static Day field
 * carries the parsed date from Main to ProcessingPlanStages. LoadPlans opens its own NHibernate
 * session, builds a one-weekday mask and calls the stored procedure. Failures are logged rather
 * than thrown, so the process ends normally after an error.
 */
using System;
using BaseCommonLibrary;
using ZENDALOR.TacticFlightsCorrect;
using ZENDALOR.NHibernateModel;
using NHibernate;
using Zentenor.Navigation.NHibernateModel;



namespace LoadPlan
{
    class LoadPlan
    {
        #region Содержимое LoadPlan.exe
        /// <summary>
        /// The job chosen by Main; notSet is only the starting value and is always replaced before
        /// the switch.
        /// </summary>
        [Serializable]
        private enum WhatToDo
        {
            [AttachmentAttribute("")]
            processPlanStages = 0,

            correctTacticFlights,

            LoadPlans,

            notSet

        }

        /// <summary>
        /// Written by TryParse in Main as a side effect, then set again in ProcessingPlanStages,
        /// which parses args[0] itself.
        /// </summary>
        static DateTime Day;

        static void Main(string[] args)
        {

            WhatToDo whatToDo = WhatToDo.notSet;
            // The keyword branch runs only when an argument exists and does not parse as a date. A
            // successful parse also stores the date in Day. Keywords are compared after ToUpper,
            // so "loadplan" also matches.
            if(args.Length > 0 && !DateTime.TryParse(args[0], out Day))
            {
                if(args[0].ToUpper() == "LOADPLAN")
                {
                    whatToDo = WhatToDo.LoadPlans;
                }
                else if(args[0].ToUpper() == "TACTICCORRECT")
                {
                    whatToDo = WhatToDo.correctTacticFlights;
                }
                else
                {
                    // Any other non-date word prints the two accepted keywords and then still runs
                    // the tactic correction, just as TACTICCORRECT does.
                    Console.WriteLine("LOADPLAN");
                    Console.WriteLine("TACTICCORRECT");
                    whatToDo = WhatToDo.correctTacticFlights;
                }
            }
            else
            {
                // whatToDo starts as notSet, so with a date or no argument this branch switches
                // to processPlanStages.
                if(whatToDo == WhatToDo.notSet)
                {
                    whatToDo = WhatToDo.processPlanStages;
                }
            }

            switch(whatToDo)
            {
                case WhatToDo.correctTacticFlights:
                    TacticFlightsCorrector.RunCorrection();

                    break;
                case WhatToDo.processPlanStages:

                    ProcessingPlanStages(args);
                    break;

                case WhatToDo.LoadPlans:
                    // LOADPLAN always targets five days from now; it reads no date from the
                    // arguments.
                    LoadPlans(DateTime.Now.AddDays(5));
                    break;

            }
        }


        static void ProcessingPlanStages(string[] args)
        {
            Utils.Log.Add("Ver. 2.0 with Nhibernate", LogRecordType.Information);
            // This path is reached only with no argument or with a parseable date, so the reparse
            // either keeps this five-day default or replaces it with that date.
            Day = DateTime.Now.AddDays(5);
            if(args.Length > 0)
                DateTime.TryParse(args[0], out Day);

            // If the message processing server throws, the error is logged and the plan load is
            // skipped. Otherwise LoadPlans runs for the same Day, and its time part is ignored
            // there because only the date fields and weekday are read.
            try
            {
                RunMessageProcessing(Day.Date);
            }
            catch(Exception exc)
            {
                Utils.Log.Add("Error running other application", exc);
                return;
            }
            LoadPlans(Day);
        }


        /// <summary>
        /// Runs the message processing server in-process by calling its Main directly with "RPL"
        /// and the date in the current culture's short date pattern. The banners and the progress
        /// updates at 0 and 100 only frame that call on the console. The parameter Day hides the
        /// static field.
        /// </summary>
        static void RunMessageProcessing(DateTime Day)
        {
            Console.WriteLine();
            ShowProgressHandler.DefaultUpdate(0, "M.start.Запуск программы обработки планов полетов", 1);
            Console.WriteLine();
            Console.WriteLine("**************************************************************");
            Console.WriteLine("*------------------------------------------------------------*");
            Console.WriteLine("*---------------MessageProcessingServer----------------------*");
            Console.WriteLine("*-----------------------Start--------------------------------*");
            Console.WriteLine("**************************************************************");

            Console.WriteLine();

            string[] MessageProcessingArgs = new string[] {"RPL", Day.Date.ToString("d")};

            MessageProcessingServer.Program.Main(MessageProcessingArgs);

            Console.WriteLine();
            ShowProgressHandler.DefaultUpdate(100, "M.stop.Завершение работы обработки планов полетов", 1);
            Console.WriteLine();

            Console.WriteLine("**************************************************************");
            Console.WriteLine("*-----------------------Stop---------------------------------*");
            Console.WriteLine("*---------------MessageProcessingServer----------------------*");
            Console.WriteLine("*------------------------------------------------------------*");
            Console.WriteLine("**************************************************************");

            Console.WriteLine();
        }




        public static void LoadPlans(DateTime Date)
        {
            // Stays null if OpenSession throws, which sends control to the not-connected log at
            // the end.
            ISession session = null;

            Console.WriteLine();
            ShowProgressHandler.DefaultUpdate(0, "L.start.Запуск программы переноса планов полетов", 1);
            Console.WriteLine();

            try
            {
                Utils.Log.Add("Connecting...", LogRecordType.Information);
                session = SessionHelper.OpenSession;
            }
            catch (Exception e)
            {
                Utils.Log.Add("Error.Connecting.Ошибка при подключении", e);
            }

            if (session != null && session.IsOpen)
            {
                Utils.Log.Add("Connected", LogRecordType.Information);

                // Used only for the log line; the parts are not zero-padded, unlike the dd.MM.yyyy
                // value bound to the query.
                String DayOfMonth = Date.Day + "." + Date.Month + "." + Date.Year;
                Utils.Log.Add("Loading date on " + DayOfMonth, LogRecordType.Information);
                string days = string.Empty;
                // Builds a seven-character mask with the weekday number at its own position,
                // Monday first. A Wednesday gives "__3____" and a Sunday gives "______7". Every
                // DayOfWeek value has a case, so days is never left empty.
                switch (Date.DayOfWeek)
                {
                    case DayOfWeek.Monday:
                        days = "1______";
                        break;
                    case DayOfWeek.Tuesday:
                        days = "_2_____";
                        break;
                    case DayOfWeek.Wednesday:
                        days = "__3____";
                        break;
                    case DayOfWeek.Thursday:
                        days = "___4___";
                        break;
                    case DayOfWeek.Friday:
                        days = "____5__";
                        break;
                    case DayOfWeek.Saturday:
                        days = "_____6_";
                        break;
                    case DayOfWeek.Sunday:
                        days = "______7";
                        break;

                }
                try
                {
                    Console.WriteLine("Calling procedure PROCESSING_PLANS_STAGES.LOADPLANS...");
                    // The measured span covers only ExecuteUpdate. It is logged in seconds with
                    // the format 00.00, so 3.5 s appears as "03.50".
                    DateTime DBLoadingDate = DateTime.Now;
                    // The mask is concatenated into the SQL. The "?" is the argument of
                    // TO_DATE.
                    ISQLQuery query = session.CreateSQLQuery("CALL PTAPPVD.PROCESSING_PLANS_STAGES.LOADPLANS(TO_DATE(?,'dd.mm.yyyy'),'" + days + "')");
                    // The bound value is the Date argument.
                    query.SetString(0, Date.ToString("dd.MM.yyyy"));
                    query.ExecuteUpdate();
                    TimeSpan Elapsed = DateTime.Now - DBLoadingDate;
                    Utils.Log.Add("Data succesfully loaded", LogRecordType.Information);
                    Utils.Log.Add("Estimated time.Загрузка заняла: " + (DateTime.Now - DBLoadingDate).TotalSeconds.ToString("00.00") + " сек.", LogRecordType.Information);

                    Console.WriteLine();
                    ShowProgressHandler.DefaultUpdate(100, "L.stop.Завершение работы по переносу планов полетов", 1);
                    Console.WriteLine();
                }
                catch (Exception exc)
                {
                    // Procedure errors are logged and swallowed, so the completion progress update
                    // is not reported in that case.
                    Utils.Log.Add("Error.calling procedure.Ошибка при вызове процедуры PTAPPVD.PROCESSING_PLANS_STAGES.LOADPLANS", exc);
                }

            }
            else
                Utils.Log.Add("Connection closed.Не удалось подключиться", LogRecordType.Error);

        }
        #endregion
    }
}
