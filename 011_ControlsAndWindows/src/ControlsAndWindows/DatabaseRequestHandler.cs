using System;
using System.ComponentModel;
using System.Data;
using System.Text;

using System.Collections.Generic;

namespace ControlsAndWindows
{
    /// <summary>
    /// Данный класс обрабатывает запрос к базе данных.
    /// 
    /// Запрос присоединяет в себя элементы необходимые для отображения в заголовке и в части WHERE,
    /// которая необходима для правильной работы запроса, ... условий, описанных с помощью фильтров.
    /// </summary>
    public abstract class DatabaseRequestHandler
    {
        /// <summary>
        /// Заголовок запроса к системе получения данных
        /// </summary>
        protected string _requestHeader;

        /// <summary>
        /// Подвал запроса к системе получения данных
        /// </summary>
        protected string _requestFooter;

        /// <summary>
        /// Условия запроса к системе получения данных
        /// </summary>
        protected string _requestConditions;

        /// <summary>
        /// Фильтры запросов к системе получения данных
        /// </summary>
        protected List<BaseCommonLibrary.IFilter> _filters;

        /// <summary>
        /// Флаг перезапуска системы получения данных после отмены
        /// </summary>
        protected bool _restart;

        /// <summary>
        /// Рабочий процесс, выполняющий всю необходимую работу
        /// </summary>
        protected BackgroundWorker _worker;

        /// <summary>
        /// Создает новый экземпляр класса
        /// </summary>
        public DatabaseRequestHandler()
            : base()
        {
            // The worker must report progress and accept cancellation, because the request body
            // reports progress and Execute and Cancel call CancelAsync.
            _worker = new BackgroundWorker();

            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;

            // These three handlers are attached once for the life of this object, so every run
            // raises the same started, progress and completed events.
            _worker.DoWork += OnWorkerDoWork;
            _worker.ProgressChanged += OnWorkerProgressChanged;
            _worker.RunWorkerCompleted += OnWorkerRunWorkerCompleted;
        }

        /// <summary>
        /// Заголовок запроса к системе получения данных
        /// </summary>
        public string RequestHeader
        {
            get
            {
                return _requestHeader;
            }
            set
            {
                _requestHeader = value;
            }
        }

        /// <summary>
        /// Подвал запроса к системе получения данных
        /// </summary>
        public string RequestFooter
        {
            get
            {
                return _requestFooter;
            }
            set
            {
                _requestFooter = value;
            }
        }

        /// <summary>
        /// Условия запроса к системе получения данных
        /// </summary>
        public string RequestConditions
        {
            get
            {
                return _requestConditions;
            }
            set
            {
                _requestConditions = value;
            }
        }

        /// <summary>
        /// Фильтры запросов к системе получения данных
        /// </summary>
        public List<BaseCommonLibrary.IFilter> Filters
        {
            get
            {
                return _filters;
            }
            set
            {
                _filters = value;
            }
        }

        /// <summary>
        /// Список полученных данных при выполнении запроса
        /// </summary>
        protected List<object> _items = new List<object>();

        /// <summary>
        /// Список полученных данных при выполнении запроса
        /// </summary>
        public List<object> Items
        {
            get
            {
                return _items;
            }
        }

        #region Операции, выполняемые в рабочем процессе

        /// <summary>
        /// Действия при выполнении рабочего процесса
        /// </summary>
        /// <param name="sender">отправитель</param>
        /// <param name="e">данные о событии</param>
        protected void OnWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread, so RequestStarted subscribers are called off the UI
            // thread, unlike the progress and completion events.
            RaiseRequestStartedEvent();

            // The percentage is always 0; subscribers should read only the message in UserState.
            _worker.ReportProgress(0, "Начало выполнения запроса к базе данных");

            IDataReader drdList = null;
            // The request text is built before the try block, so an exception thrown while
            // building it is not logged here and ends the run through the worker's error result.
            string request = GetRequest();

            try
            {
                drdList = ExecuteRequest(request);
                
                _worker.ReportProgress(0, "Начало обработки данных");

                // The reader stays open while the derived class parses it, so ParseRequestResult
                // must consume the rows before returning.
                ParseRequestResult(drdList);
            }
            catch (Exception exc)
            {
                // Failures in executing or parsing are logged and swallowed, so RequestCompleted
                // is raised the same way after success and after failure.
                BaseCommonLibrary.Utils.Log.Add(exc);
            }
            finally
            {
                // The reader is null when ExecuteRequest threw, and then there is nothing to
                // close.
                if (!object.ReferenceEquals(null, drdList))
                {
                    drdList.Close();
                    drdList.Dispose();
                }
            }

            // This final message is reported after a failure as well, because the exception was
            // swallowed above.
            _worker.ReportProgress(0, "Запроса к базе данных выполнен");
        }

        /// <summary>
        /// Действия по получению статуса изменения прогресса выполнения рабочего процесса
        /// </summary>
        /// <param name="sender">отправитель</param>
        /// <param name="e">данные о событии</param>
        protected void OnWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            RaiseProgressChangedEvent(e);
        }

        /// <summary>
        /// Действия по получению статуса выполнения рабочего процесса
        /// </summary>
        /// <param name="sender">отправитель</param>
        /// <param name="e">данные о событии</param>
        protected void OnWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RequestCompleted is raised before any restart, so subscribers see the end of the
            // cancelled run first and then a fresh RequestStarted.
            RaiseRequestCompletedEvent();

            // A run requested while the worker was busy is started only here, after the worker is
            // free, because RunWorkerAsync would throw while IsBusy is true.
            if (_restart)
            {
                // The flag is cleared before Execute so that the restarted run does not restart
                // itself again.
                _restart = false;
                Execute();
            }
        }
        #endregion

        #region Выполнение запроса

        /// <summary>
        /// Выполняет запрос к базе данных
        /// </summary>
        /// <param name="request">запрос к базе данных</param>
        /// <returns></returns>
        protected abstract IDataReader ExecuteRequest(string request);

        /// <summary>
        /// Преобразует данные, полученные из базы данных
        /// </summary>
        /// <param name="reader">описывает данные, полученные из базы данных</param>
        protected abstract void ParseRequestResult(IDataReader reader);

        #endregion

        /// <summary>
        /// Возвращает результирующий запрос к базе данных
        /// </summary>
        /// <returns></returns>
        public string GetRequest()
        {
            StringBuilder sb = new StringBuilder();

            // The header, conditions and footer are joined with no separators, so each piece must
            // carry its own spaces and keywords; for example a header ending in "WHERE 1=1", a
            // condition " AND x=1" and an empty footer give "WHERE 1=1 AND x=1".
            sb.Append(_requestHeader);
            sb.Append(GetRequestConditions());
            sb.Append(_requestFooter);

			return sb.ToString();
        }

        /// <summary>
        /// Возвращает условия результирующего запроса к базе данных
        /// </summary>
        /// <returns></returns>
        public string GetRequestConditions()
        {
            // Explicit conditions take priority, and the filters are ignored completely whenever
            // RequestConditions is not empty.
            if (!String.IsNullOrEmpty(_requestConditions))
                return _requestConditions;

            return GetRequestConditionsFromFilters(_filters);
        }

        /// <summary>
        /// Возвращает условия результирующего запроса сформированные из переданных фильтров
        /// </summary>
        /// <param name="filters">фильтры для использования</param>
        /// <returns></returns>
        public static string GetRequestConditionsFromFilters(List<BaseCommonLibrary.IFilter> filters)
        {
            // A null or empty filter list gives an empty string, so the request then consists of
            // the header and footer only.
            if (ReferenceEquals(null, filters) || filters.Count == 0)
                return "";

            StringBuilder sb = new StringBuilder();

            // Filter conditions are concatenated in list order with no joining operator, so each
            // filter must return its own leading connective.
            for (int i = 0; i < filters.Count; i++)
                sb.Append(filters[i].GetRequestCondition());

            return sb.ToString();
        }

        /// <summary>
        /// Выполняет запрос к базе данных
        /// </summary>
        public void Execute()
        {
            // A busy worker cannot be started again; cancellation is only requested, and the new
            // run begins when the completed handler sees _restart.
            if (_worker.IsBusy)
            {
                _restart = true;
                _worker.CancelAsync();
            }
            else
            {
                // The conditions and filters are read when the worker builds the request, so
                // changes made before that point still reach this run.
                _worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Отменяет выполнение запроса к базе данных
        /// </summary>
        public void Cancel()
        {
            if (_worker.IsBusy)
            {
                // Clearing _restart keeps an Execute that is waiting for a restart from starting
                // after an explicit cancel.
                _restart = false;
                _worker.CancelAsync();
            }
        }

        #region Работа с событиями
        /// <summary>
        /// Событие, возникающее при начале запуска рабочего процесса
        /// </summary>
        [NonSerialized]
        private EventHandler RequestStartedEvent;

        /// <summary>
        /// Событие, возникающее при начале запуска рабочего процесса
        /// </summary>
        public event EventHandler RequestStarted
        {
            add
            {
                // Subscribing uses a lock-free compare-and-swap loop; if another thread changes
                // the delegate between the read and the swap, the combine is retried with the
                // newer value.
                EventHandler handler = RequestStartedEvent;
                EventHandler assumed;

                do
                {
                    assumed = handler;
                    EventHandler joined = (EventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref RequestStartedEvent, joined, assumed);
                } while (handler != assumed);
            }

            remove
            {
                EventHandler handler = RequestStartedEvent;
                EventHandler assumed;

                do
                {
                    assumed = handler;
                    EventHandler joined = (EventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref RequestStartedEvent, joined, assumed);
                } while (handler != assumed);
            }
        }

        /// <summary>
        /// Вызывает событие RequestStarted
        /// </summary>
        protected void RaiseRequestStartedEvent()
        {
            // The field is read twice, so a subscriber removed on another thread between the check
            // and the call can leave a null delegate to invoke.
            if (RequestStartedEvent != null)
                RequestStartedEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Событие, возникающее при изменении прогресса рабочего процесса
        /// </summary>
        [NonSerialized]
        private ProgressChangedEventHandler ProgressChangedEvent;

        /// <summary>
        /// Событие, возникающее при изменении прогресса рабочего процесса
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged
        {
            add
            {
                ProgressChangedEventHandler handler = ProgressChangedEvent;
                ProgressChangedEventHandler assumed;

                do
                {
                    assumed = handler;
                    ProgressChangedEventHandler joined = (ProgressChangedEventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<ProgressChangedEventHandler>(ref ProgressChangedEvent, joined, assumed);
                } while (handler != assumed);
            }

            remove
            {
                ProgressChangedEventHandler handler = ProgressChangedEvent;
                ProgressChangedEventHandler assumed;

                do
                {
                    assumed = handler;
                    ProgressChangedEventHandler joined = (ProgressChangedEventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<ProgressChangedEventHandler>(ref ProgressChangedEvent, joined, assumed);
                } while (handler != assumed);
            }
        }

        /// <summary>
        /// Вызывает событие ProgressChangedEvent
        /// </summary>
        /// <param name="args">параметры события</param>
        protected void RaiseProgressChangedEvent(ProgressChangedEventArgs args)
        {
            // Progress events come through the BackgroundWorker, which raises them on the thread
            // that started it, normally the UI thread.
            if (ProgressChangedEvent != null)
                ProgressChangedEvent(this, args);
        }

        /// <summary>
        /// Событие, возникающее при окончании запуска рабочего процесса
        /// </summary>
        [NonSerialized]
        private EventHandler RequestCompletedEvent;

        /// <summary>
        /// Событие, возникающее при окончании запуска рабочего процесса
        /// </summary>
        public event EventHandler RequestCompleted
        {
            add
            {
                EventHandler handler = RequestCompletedEvent;
                EventHandler assumed;

                do
                {
                    assumed = handler;
                    EventHandler joined = (EventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref RequestCompletedEvent, joined, assumed);
                } while (handler != assumed);
            }

            remove
            {
                EventHandler handler = RequestCompletedEvent;
                EventHandler assumed;

                do
                {
                    assumed = handler;
                    EventHandler joined = (EventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref RequestCompletedEvent, joined, assumed);
                } while (handler != assumed);
            }
        }

        /// <summary>
        /// Вызывает событие RequestCompleted
        /// </summary>
        protected void RaiseRequestCompletedEvent()
        {
            if (RequestCompletedEvent != null)
                RequestCompletedEvent(this, EventArgs.Empty);
        }
        #endregion
    }
}
