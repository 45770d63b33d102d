/*
 * Serves telegram messages from a MySQL table over one shared connection, and reports connection
 * health through EquipmentState and its change event. Each database method follows the same order:
 * CheckConnected reopens a closed or broken connection, WaitIfBusyThenContinue takes the mutex
 * with a timeout, the command runs, and SetFree releases the mutex, either in a finally block or
 * at the end. Reads go through the private GetTelegrams, which turns rows into Telegram objects
 * using the GetString and GetMySqlDateTime helpers. Writes map Telegram flags and process states
 * to the text codes stored in tbl_msg, and the bulk state changes wrap all their updates in one
 * transaction. The flight methods throw NotSupportedException and LoadAirspaceStructure does
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Security.Cryptography;
using System.Security;
using System.Threading;

using BaseCommonLibrary;
using System.Windows.Forms;

using ZENDALOR;
using MySql.Data.MySqlClient;

namespace Zentenor.Navigation
{
    public class DataAccessLayer_OBREREN : IDataConnection, IEquipmentStateControl
    {
        # region Работа с подключением

        // Подключение к БД через MySqlClient
        private MySqlConnection _connection;

        /// <summary>
        /// Мьютекс для синхронизации доступа частей приложения к БД.
        /// </summary>
        protected Mutex _waitHandle = null;

        /// <summary>
        /// Счетчики для определения производительности загрузки
        /// </summary>
        private int _count = 0;
        private int _addCount = 0;
        private DateTime _start;

        /// <summary>
        /// When true, SendTelegram, AddOrUpdateTelegram, UploadTelegram and the three Change
        /// methods return at once without touching the database. Reads are not affected.
        /// </summary>
        private bool RestrictUpdate;

        /// <summary>
        /// Состояние оборудования.
        /// </summary>
        public EquipmentState EquipmentState { get; set; }

        /// <summary>
        /// Событие, возникающее при изменении состояния оборудования.
        /// </summary>
        public event EventHandler<EquipmentStateEventArgs> EquipmentStateChanged;

        /// <summary>
        /// Вызывает событие EquipmentStateChanged.
        /// </summary>
        /// <param name="state">Новое состояние оборудования.</param>
        public void RaiseEquipmentStateChanged(EquipmentState state)
        {
            // The property is set before subscribers run, so a handler reading EquipmentState sees
            // the new value. The event fires on every call, even when the state has not changed.
            // Handlers run synchronously on the caller's thread, in several methods while the
            // database mutex is held.
            this.EquipmentState = state;

            if (!ReferenceEquals(null, EquipmentStateChanged))
            {
                EquipmentStateChanged(this, new EquipmentStateEventArgs(state));
            }
        }

        public DataAccessLayer_OBREREN()
        {
            // The connection is only constructed here, not opened; the first CheckConnected or
            // Open does that. The connection string is read once, so later changes to
            // Utils.Settings affect only a new instance.
            this._waitHandle = new Mutex();
            this._connection = new MySqlConnection(Utils.Settings.ConnectionString);
        }

        public bool Open()
        {
            try
            {
                // Closing first lets Open be called on a connection that is already open, as a
                // forced reconnect.
                if (!ReferenceEquals(null, this._connection))
                {
                    this._connection.Close();
                }

                DateTime szBeg = DateTime.Now;
                // The state is Warning while connecting, then Active on success or Error on
                // failure, so a listener can show a pending connection.
                RaiseEquipmentStateChanged(EquipmentState.Warning);

                ShowProgressHandler.DefaultUpdate(-1, "Подключение...", 1);
                this._connection.Open();
                // The elapsed TimeSpan is printed as seconds and milliseconds; for example, 1250
                // ms shows as 01.250.
                ShowProgressHandler.DefaultUpdate(-1, "Подключен, подключение заняло " + (DateTime.Now - szBeg).ToString("ss\\.fff"), 1);

                RaiseEquipmentStateChanged(EquipmentState.Active);
            }
            catch (Exception ex)
            {
                // The progress window may not exist when an error occurs, so the failure message
                // is shown only when ShowProgressHandler.Default is set.
                if (!ReferenceEquals(null, ShowProgressHandler.Default))
                {
                    ShowProgressHandler.DefaultUpdate(-1, "Ошибка подключения к БД", 1);
                }
                RaiseEquipmentStateChanged(EquipmentState.Error);
                // Failures are reported through the return value rather than rethrown.
                // CheckConnected passes false on, and its callers turn it into an empty result or
                // an early return.
                Utils.LogErrorOnce("DataAccessLayer_OBREREN.Open", ex, "");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Проверяет соединение с БД и в случае необходимости соеднияется с ним.
        /// Должен вызываться перед использованием соединения.
        /// В случае неудачного подключения и необходиости переподключения, производится 
        /// попытка переподключения и в случае если не получилось, возвращается false.
        /// </summary>
        /// <returns>
        /// true - соединение рабочее (в случае необходимости было автоматически переустановлено).
        /// false - необходимо переподключиться. В этом случае рекомендуется вызвать метод Open.
        /// </returns>
        public bool CheckConnected()
        {
            // Only Closed and Broken trigger a reconnect. Open, Connecting, Executing and Fetching
            // pass straight through and are reported as Active. The Error raised before
            // reconnecting is followed by Warning, then Active or Error, inside Open.
            if (_connection.State == System.Data.ConnectionState.Closed || _connection.State == System.Data.ConnectionState.Broken)
            {
                RaiseEquipmentStateChanged(EquipmentState.Error);
                if (!Open())
                {
                    return false;
                }
            }

            RaiseEquipmentStateChanged(EquipmentState.Active);

            return true;
        }

        /// <summary>
        /// Определяет, занято ли соединение.
        /// </summary>
        /// <returns>true - если соединение занято, иначе false.</returns>
        public bool IsBusy()
        {
            // Probes the mutex with a zero timeout: if it can be taken, it is released at once and
            // the connection counts as free. The answer may be out of date as soon as it returns.
            // A thread that already holds the mutex gets false because the mutex is reentrant.
            if (this._waitHandle.WaitOne(0))
            {
                this._waitHandle.ReleaseMutex();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ждет, если соединение занято, либо сразу захватывает и возвращает результат.
        /// </summary>
        /// <param name="timeoutms">Время ожидания в миллисекундах (-1 - ждать бесконечно).</param>
        /// <returns>true - ресурс свободен (с ним можно работать), false - нельзя работать с базой.</returns>
        protected bool WaitIfBusyThenContinue(int timeoutms = -1)
        {
            // True means the caller now owns the mutex and must call SetFree exactly once, on the
            // same thread. False means the timeout in milliseconds ran out and nothing is held.
            // Callers here use 1000 for reads, 3000 for sending and 10000 for writes.
            return this._waitHandle.WaitOne(timeoutms);
        }

        /// <summary>
        /// Освобождает ресурс.
        /// Всегда должен вызываться, если был вызван метод WaitIfBusyThenContinue.
        /// </summary>
        protected void SetFree()
        {
            // ReleaseMutex throws if the calling thread does not own the mutex. It must therefore
            // follow a successful WaitIfBusyThenContinue and run only once for it.
            this._waitHandle.ReleaseMutex();
        }

        /// <summary>
        /// Begins a transaction on the connection. If that fails (a connection the server dropped),
        /// the lock taken by WaitIfBusyThenContinue is freed and the error is passed on.
        /// </summary>
        private MySqlTransaction BeginTransactionOrSetFree()
        {
            try
            {
                return _connection.BeginTransaction();
            }
            catch
            {
                // The mutex is released before rethrowing, so callers that catch this exception
                // must not call SetFree again.
                SetFree();
                throw;
            }
        }

        /// <summary>
        /// Получает значение из MySqlDataReader, заменяет DBNUll на default(T),
        /// преобразовывает к типу T и возвращает.
        /// В случае возникновения ошибки выводит ее и возвращает default(T) типа значения.
        /// </summary>
        /// <typeparam name="T">Тип, в который нужно преобразовать значение.</typeparam>
        /// <param name="reader">MySqlDataReader, из которого нужно получить значение.</param>
        /// <param name="prmName">Имя параметра, который нужно получить.</param>
        /// <returns>Значение prmName или default(T), если одно из условий было выполнено:
        /// 1) Значение равно null; 2) Значение равно DBNull.Value; 3) Возникло какое либо исключение</returns>
        protected T GetValue<T>(MySqlDataReader reader, string prmName)
        {
            try
            {
                // The cast below unboxes, so T must match the value's runtime type exactly. For
                // example, a value boxed as int read with GetValue<long> throws
                // InvalidCastException, which is logged and yields 0.
                var obj = reader[prmName];
                if (ReferenceEquals(null, obj) || ReferenceEquals(DBNull.Value, obj))
                {
                    return default(T);
                }
                return (T)obj;
            }
            catch (Exception e)
            {
                Utils.LogErrorOnce("DataAccessLayer_OBREREN.GetValue<T>" + String.Format("; T={0}; prmName={1}", typeof(T).ToString(), prmName), e, "");
                return default(T);
            }
        }

        /// <summary>
        /// Uses the same lookup as GetValue, but null, DBNull and any error give String.Empty
        /// rather than null, so callers can compare the result without a null check. A non-string
        /// value fails the cast and also yields an empty string after logging.
        /// </summary>
        protected string GetString(MySqlDataReader reader, string prmName)
        {
            try
            {
                var obj = reader[prmName];
                if (ReferenceEquals(null, obj) || ReferenceEquals(DBNull.Value, obj))
                {
                    return String.Empty;
                }
                return (string)obj;
            }
            catch (Exception e)
            {
                Utils.LogErrorOnce("DataAccessLayer_OBREREN.GetString" + ";prmName=" + prmName, e, "");
                return String.Empty;
            }
        }

        /// <summary>
        /// Получает значение из MySqlDataReader, заменяет DBNUll на DateTime.MinValue,
        ///  и преобразовывает к DateTime.
        /// В случае возникновения ошибки выводит ее и возвращает DateTime.MinValue.
        /// </summary>
        /// <param name="reader">MySqlDataReader, из которого нужно получить значение.</param>
        /// <param name="prmName">Имя параметра, который нужно получить.</param>
        /// <returns>Значение prmName или DateTime.MinValue, если одно из условий было выполнено:
        /// 1) Значение равно null; 2) Значение равно DBNull.Value; 3) Возникло какое либо исключение</returns>
        protected DateTime GetMySqlDateTime(MySqlDataReader reader, string prmName)
        {
            try
            {
                var obj = reader[prmName];
                if (ReferenceEquals(null, obj) || ReferenceEquals(DBNull.Value, obj))
                {
                    return DateTime.MinValue;
                }
                // The reader may hand back either a plain DateTime or a MySqlDateTime, so both are
                // accepted. Any other type fails the cast and gives MinValue.
                if (obj is DateTime)
                {
                    return (DateTime)obj;
                }

                return ((MySql.Data.Types.MySqlDateTime)obj).Value;
            }
            catch (Exception e)
            {
                Utils.LogErrorOnce("DataAccessLayer_OBREREN.GetMySqlDateTime" + ";prmName=" + prmName, e, "");
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Делает строку с датой и временем. Используется для запроса по БД
        /// </summary>
        protected string MakeDateString(DateTime date)
        {
            // The literal is quoted and has one-second precision, so fractions of a second are
            // dropped. The result is spliced directly into SQL text rather than bound as a
            // parameter.
            return "'" + date.ToString("yyyy-MM-dd HH:mm:ss") + "'";
        }

        #endregion

        # region Работа с сообщениями

        public Telegram GetTelegram(decimal id)
        {
            // An ID of zero or less marks a telegram that has no row yet (UploadTelegram inserts
            // in that case), so no query is run.
            if (id <= 0)
            {
                return null;
            }

            const string query = "SELECT key_id, msg_type, msg_status, full_text, Msg_Text, arm_process, last_update, datetime_prm, str_datetime " +
                                 "FROM tbl_msg " +
                                 "WHERE key_id = {0}";

            // The shared reader returns an empty list on a connection or lock failure as well as
            // when nothing matches, so null here does not tell those cases apart.
            List<Telegram> tlgs = GetTelegrams(String.Format(query, id));
            if (tlgs.Count > 0)
            {
                return tlgs[0];
            }
            else
            {
                return null;
            }
        }

        public List<Telegram> GetTelegrams(DateTime dateFrom, DateTime dateTo, long startID, long endID)
        {
            // The named markers are replaced as text, not bound as parameters. Both BETWEEN ranges
            // include their end points, so startID 5 and endID 5 return only key_id 5, and only if
            // its datetime_prm is in range. Only kind_msg 'TLG' rows are returned, ordered by
            // key_id.
            const string query = "SELECT key_id, msg_type, msg_status, full_text, msg_text, arm_process, last_update, datetime_prm, str_datetime " +
                       "FROM tbl_msg WHERE \r\n" +
                       "(key_id BETWEEN @startID AND @endID) AND (datetime_prm BETWEEN @dateFrom AND @dateTo) " +
                       "AND kind_msg = 'TLG' order by key_id";

            string tmp = query;
            tmp = tmp.Replace("@startID", startID.ToString());
            tmp = tmp.Replace("@endID", endID.ToString());
            tmp = tmp.Replace("@dateFrom", MakeDateString(dateFrom));
            tmp = tmp.Replace("@dateTo", MakeDateString(dateTo));

            return GetTelegrams(tmp);
        }

        /// <summary>
        /// Получение сообщений. Метод общий. Из него да него обращеют другие методы (дядя внутренних пользователей - GetTelegram
        /// и внешних - GetTelegrams). В нем, собственно, и 
        /// осуществляется работа с БД
        /// </summary>
        /// <param name="query">Запрос</param>
        /// <returns>Список телеграмм</returns>
        private List<Telegram> GetTelegrams(String query)
        {
            // This list is returned in every case. It is empty when the connection cannot be made
            // or the mutex is not free within 1000 ms. If a row fails midway, it holds the rows
            // read so far, because the catch below ends the loop without clearing it.
            List<Telegram> list = new List<Telegram>();

            if (!CheckConnected())
            {
                return list;
            }

            if (!WaitIfBusyThenContinue(1000))
            {
                return list;
            }

            Telegram telegram = null; 
            MySqlCommand com = new MySqlCommand(query, _connection);
            MySqlDataReader reader = null;

            try
            {
                RaiseEquipmentStateChanged(EquipmentState.Active);
                reader = com.ExecuteReader();
                while (reader.Read())
                {
                    // Считываем данные
                    uint key_id = (uint)reader["key_id"];
                    // The key_id just read is unboxed directly to uint without the GetValue guard,
                    // so a different column type or NULL throws and ends the whole load. The text
                    // columns use GetString, so a NULL there becomes an empty string.
                    var str_type = GetString(reader, "msg_type");
                    var str_State = GetString(reader, "msg_status");
                    var str_fullText = GetString(reader, "full_text");
                    var str_msgText = GetString(reader, "msg_text");
                    string str_process = GetString(reader, "arm_process");

                    // Any arm_process value other than ACCEPTED or IGNORED, including NONE or
                    // empty, becomes None. A stored ACCEPTED always reads back as Accepted, and a
                    // stored AutoIgnored state reads back as Ignored.
                    var processState = TelegramProcessState.None;
                    
                    switch (str_process)
                    {
                        case "ACCEPTED":
                            processState = TelegramProcessState.Accepted;
                            break;
                        case "IGNORED":
                            processState = TelegramProcessState.Ignored;
                            break;
                    }

                    var str_lastUpdate = GetMySqlDateTime(reader, "last_update");
                    var str_datetime = GetMySqlDateTime(reader, "datetime_prm");
                    // Every telegram loaded here is given the AFTN source.
                    TelegramSource tsource = TelegramSource.AFTN;
                    DateTime datetimeAppendation = str_datetime;
                    string strDatetimeAddAppendation = GetString(reader, "str_datetime");
                    // str_datetime holds six digits in the ddHHmm shape that UploadTelegram writes
                    // for new rows. Each two-digit pair is parsed and passed, with datetime_prm,
                    // to Telegram.GetSendTimeByReceiveTime; for "120830" the values are 12, 8 and
                    // 30. A shorter or non-numeric string throws and stops the load. An empty one
                    // leaves datetimeAppendation equal to datetime_prm.
                    if (!String.IsNullOrEmpty(strDatetimeAddAppendation))
                    {
                        int bufY = Int32.Parse(strDatetimeAddAppendation.Substring(0, 2));
                        int bufH = Int32.Parse(strDatetimeAddAppendation.Substring(2, 2));
                        int bufM = Int32.Parse(strDatetimeAddAppendation.Substring(4, 2));
                        datetimeAppendation = Telegram.GetSendTimeByReceiveTime(str_datetime, bufY, bufH, bufM);
                    }

                    // Создаем телеграмму.
                    telegram = Telegram.CreateTelegram(str_fullText, str_msgText, key_id,
                        str_type != "OUT", str_State == "READED",
                        processState, str_lastUpdate, str_datetime, datetimeAppendation, tsource);

                    // The telegram added here counts as incoming for any msg_type other than OUT,
                    // and as read only for exactly READED. These are the same codes UploadTelegram
                    // writes.
                    list.Add(telegram);
                }
            }
            catch (Exception e)
            {
                RaiseEquipmentStateChanged(EquipmentState.Warning);
                Utils.Log.Add(new Exception("Ошибка загрузки сообщений"));
                // After the generic message, only the innermost exception is logged, recording the
                // root cause rather than its wrappers.
                while (!ReferenceEquals(null, e.InnerException))
                    e = e.InnerException;
                Utils.Log.Add(e);
            }
            finally 
            {
                // The reader must be closed before SetFree, because a MySqlConnection allows only
                // one open reader at a time and the next holder of the lock would fail otherwise.
                if (!ReferenceEquals(null, reader))
                {
                    reader.Close();
                }
                com.Dispose();
                RaiseEquipmentStateChanged(EquipmentState.Active);
                SetFree();
            }

            return list;
        }

        public void SendTelegram(Telegram tlg)
        {
            if (RestrictUpdate)
            {
                return;
            }

            // Записываем в БД
            AddOrUpdateTelegram(tlg);

            // AddOrUpdateTelegram above has already stored the telegram; for a new one, that sets
            // tlg.ID from LastInsertedId. The queue row below refers to that ID, so the order
            // matters. The lock is then taken separately, with a 3000 ms wait.
            if (!CheckConnected())
            {
                return;
            }

            if (!WaitIfBusyThenContinue(3000))
            {
                return;
            }

            RaiseEquipmentStateChanged(EquipmentState.Active);
            String query;
            MySqlCommand com;
            MySqlTransaction transaction = null;
            
            // Queues the message on channel 1 with tx_state WAIT, no send date and auto_delete 0.
            // The priority is written as the ToString text of PriorityRank, while UploadTelegram
            // stores its enum description in str_rating.
            query = "INSERT INTO tbl_queue (key_channel, msg_id, rating, tx_state, date_send, auto_delete)";
            query += String.Format(" VALUES ({0}, {1}, '{2}', '{3}', {4}, {5})", 
                        1, tlg.ID, tlg.PriorityRank, "WAIT", "NULL", 0);
            com = new MySqlCommand(query, _connection);
            
            try
            {
                transaction = _connection.BeginTransaction(); 
                com.Transaction = transaction; 
                com.ExecuteNonQuery(); 
                transaction.Commit();
                RaiseEquipmentStateChanged(EquipmentState.Active);
            }
            catch (Exception e)
            {
                transaction.Rollback();
                RaiseEquipmentStateChanged(EquipmentState.Warning);
                Utils.Log.Add(new Exception("Ошибка отправки сообщения"));
                while (!ReferenceEquals(null, e.InnerException))
                    e = e.InnerException;
                Utils.Log.Add(e);
            }
            finally
            {
                SetFree();
            }
        }

        public void AddOrUpdateTelegram(Telegram tlg)
        {
            if (RestrictUpdate)
            {
                return;
            }

            RaiseEquipmentStateChanged(EquipmentState.Active);
            Telegram tmp = null;
            // For a stored telegram, the row is re-read and the upload is skipped when the
            // database copy has a set LastUpdate that is the same or newer. For example, with
            // 10:00 stored, an incoming 09:59 or 10:00 is skipped and 10:01 updates. New telegrams
            // with ID 0 or less go straight to the upload.
            if (tlg.ID > 0)
            {
                tmp = GetTelegram(tlg.ID);

                // A stored MinValue, which is what a NULL last_update reads as, never blocks the
                // upload. The Change methods stamp last_update with the current UTC time, so an
                // in-memory copy older than that stamp is skipped here afterwards.
                if (!ReferenceEquals(null, tmp) && tmp.LastUpdate != DateTime.MinValue && tmp.LastUpdate >= tlg.LastUpdate)
                {
                    return;
                }
            }

            UploadTelegram(tlg);
            RaiseEquipmentStateChanged(EquipmentState.Active);
        }

        public void UploadTelegram(Telegram tlg)
        {
            if (RestrictUpdate)
            {
                return;
            }

            if (!CheckConnected())
            {
                return;
            }

            if (!WaitIfBusyThenContinue(10000))
            {
                return;
            }

            RaiseEquipmentStateChanged(EquipmentState.Active);
            String query = String.Empty;

            // A positive ID updates the existing row and leaves full_text, str_datetime and
            // str_otpr as stored. Otherwise a new TLG row is inserted on channel 1, with msg_flags
            // and kn set to 0.
            if (tlg.ID > 0)
            {
                query = "UPDATE tbl_msg SET msg_type = @msg_type, msg_status = @msg_status, str_rating = @str_rating, str_adrs = @str_adrs, " +
                        "msg_text = @msg_text, arm_process = @arm_process, last_update = @last_update WHERE key_id = @key_id";
            }
            else
            {
                query = "INSERT INTO tbl_msg (msg_type, msg_status, key_channel, msg_flags, kn, kind_msg, str_rating, str_adrs, str_datetime, str_otpr, " +
                        "msg_text, full_text, arm_process, last_update) " +
                        "VALUES (@msg_type, @msg_status, 1, 0, 0, 'TLG', @str_rating, @str_adrs, @str_datetime, @str_otpr, @msg_text, @full_text, @arm_process, @last_update)";
            }

            StringBuilder sbAddrs = new StringBuilder();
            // Recipient values are joined with single spaces and trimmed when bound below, so
            // recipients with values A and B are stored as "A B".
            tlg.Recepients.ForEach(f => sbAddrs.Append(f.Value + " "));

            string arm_process = "NONE";
            
            // Accepted and Processed both map to ACCEPTED, and Ignored and AutoIgnored both map
            // to IGNORED. Every other state is stored as NONE.
            switch (tlg.ProcessState)
            {
                case TelegramProcessState.Accepted:
                case TelegramProcessState.Processed:
                    arm_process = "ACCEPTED";
                    break;
                case TelegramProcessState.Ignored:
                case TelegramProcessState.AutoIgnored:
                    arm_process = "IGNORED";
                    break;
            }

            // These markers are substituted as text before the command is built; the rest are
            // bound as parameters. @key_id appears only in the UPDATE. @str_datetime is filled
            // only for the INSERT, with the current UTC time as ddHHmm, which GetTelegrams later
            // parses back.
            query = query.Replace("@last_update", MakeDateString(tlg.LastUpdate));
            query = query.Replace("@key_id", tlg.ID.ToString());
            if (tlg.ID <= 0)
            {
                query = query.Replace("@str_datetime", "'" + Manager.CurrentUTCTime.ToString("ddHHmm") + "'");
            }

            MySqlCommand com = new MySqlCommand(query, _connection);
            com.Parameters.AddWithValue("@str_adrs", sbAddrs.ToString().Trim());
            com.Parameters.AddWithValue("@str_otpr", Utils.Settings.AftnAddress ?? String.Empty);
            com.Parameters.AddWithValue("@msg_text", tlg.TelegramField.Value ?? String.Empty);
            // Incoming telegrams keep their received source text in full_text. Outgoing ones store
            // the telegram field text in both msg_text and full_text.
            com.Parameters.AddWithValue("@full_text", (tlg.Incoming ? tlg.SourceText : tlg.TelegramField.Value) ?? String.Empty);
            com.Parameters.AddWithValue("@msg_type", tlg.Incoming ? "IN" : "OUT");
            com.Parameters.AddWithValue("@msg_status", tlg.Readed ? "READED" : "NOTREADED");
            com.Parameters.AddWithValue("@str_rating", EnumHandler.GetEnumDescription(tlg.PriorityRank) ?? String.Empty);
            com.Parameters.AddWithValue("@arm_process", arm_process);

            MySqlTransaction transaction = null;

            try
            {
                transaction = _connection.BeginTransaction();
                com.Transaction = transaction;
                com.ExecuteNonQuery();
                transaction.Commit();

                // The new key_id is copied back only after a successful commit. Later calls for
                // this object therefore take the UPDATE branch, and SendTelegram's queue row gets
                // the stored ID.
                if (tlg.ID <= 0)
                {
                    tlg.ID = com.LastInsertedId;
                }

                RaiseEquipmentStateChanged(EquipmentState.Active);
            }
            catch (Exception e)
            {
                // A rollback is needed only when a transaction was begun. If BeginTransaction
                // itself threw, there is nothing to undo.
                if (transaction != null)
                    transaction.Rollback();
                RaiseEquipmentStateChanged(EquipmentState.Warning);
                Utils.Log.Add(new Exception("Ошибка выгрузки сообщения " + tlg.Identifier));
                while (!ReferenceEquals(null, e.InnerException))
                    e = e.InnerException;
                Utils.Log.Add(e);
            }
            finally
            {
                SetFree();
            }
        }

        public void ChangeTelegramReadedState(List<Telegram> tlgs, bool readed)
        {
            if (RestrictUpdate)
            {
                return;
            }

            if (!CheckConnected())
            {
                return;
            }

            if (!WaitIfBusyThenContinue(10000))
            {
                return;
            }

            RaiseEquipmentStateChanged(EquipmentState.Active);

            var state = readed ? "READED" : "NOTREADED";
            // The status code is quoted here because String.Format splices it into the SQL. The
            // values match what GetTelegrams compares against.
            state = '\'' + state + '\'';

            bool commit = true;

            // One transaction covers every telegram in the list, so the status change applies to
            // all of them or to none. If starting it throws, the mutex has already been released
            // and the exception leaves this method.
            MySqlTransaction transaction = BeginTransactionOrSetFree();

            foreach (Telegram tlg in tlgs)
            {
                // Telegrams with ID 0 or less have no row and are skipped. Each update also stamps
                // last_update with the current UTC time.
                if (tlg.ID > 0)
                {
                    string query = "UPDATE tbl_msg SET msg_status = {0}, last_update = {1} WHERE key_id = {2}";
                    query = String.Format(query, state, MakeDateString(Manager.CurrentUTCTime), tlg.ID);
                    MySqlCommand com = new MySqlCommand(query, _connection);

                    try
                    {
                        com.Transaction = transaction;
                        com.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        commit = false;
                        RaiseEquipmentStateChanged(EquipmentState.Warning);
                        Utils.Log.Add(new Exception("Ошибка обновления сообщения"));
                        while (!ReferenceEquals(null, e.InnerException))
                            e = e.InnerException;
                        Utils.Log.Add(e);
                        // The first failure stops the loop, and the rollback below then undoes the
                        // updates that had already run.
                        break;
                    }
                }
            }

            // An empty list, or one holding only new telegrams, still begins and commits an empty
            // transaction.
            if (!commit)
            {
                transaction.Rollback();
            }
            else
            {
                transaction.Commit();
                RaiseEquipmentStateChanged(EquipmentState.Active);
            }

            SetFree();
        }

        public void ChangeTelegramProcessState(List<Telegram> tlgs, TelegramProcessState state)
        {
            if (RestrictUpdate)
            {
                return;
            }

            if (!CheckConnected())
            {
                return;
            }

            if (!WaitIfBusyThenContinue(10000))
            {
                return;
            }

            RaiseEquipmentStateChanged(EquipmentState.Active);

            // This is the same state mapping as in UploadTelegram, so all writers store identical
            // codes. GetTelegrams reads ACCEPTED back as Accepted and IGNORED as Ignored.
            var stateString = "NONE";
            switch (state)
            {
                case TelegramProcessState.Accepted:
                case TelegramProcessState.Processed:
                    stateString = "ACCEPTED";
                    break;
                case TelegramProcessState.Ignored:
                case TelegramProcessState.AutoIgnored:
                    stateString = "IGNORED";
                    break;
            }
            stateString = '\'' + stateString + '\'';

            bool commit = true;

            // As in ChangeTelegramReadedState, all updates share one transaction, and the first
            // failing row rolls back every earlier one.
            MySqlTransaction transaction = BeginTransactionOrSetFree();

            foreach (Telegram tlg in tlgs)
            {
                if (tlg.ID > 0)
                {
                    string query = "UPDATE tbl_msg SET arm_process = {0}, last_update = {1} WHERE key_id = {2}";
                    query = String.Format(query, stateString, MakeDateString(Manager.CurrentUTCTime), tlg.ID);
                    MySqlCommand com = new MySqlCommand(query, _connection);

                    try
                    {
                        com.Transaction = transaction;
                        com.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        commit = false;
                        RaiseEquipmentStateChanged(EquipmentState.Warning);
                        Utils.Log.Add(new Exception("Ошибка обновления сообщения"));
                        while (!ReferenceEquals(null, e.InnerException))
                            e = e.InnerException;
                        Utils.Log.Add(e);
                        break;
                    }
                }
            }

            if (!commit)
            {
                transaction.Rollback();
            }
            else
            {
                transaction.Commit();
                RaiseEquipmentStateChanged(EquipmentState.Active);
            }

            SetFree();
        }

        public void ChangeTelegramState(List<Telegram> tlgs, bool readed, TelegramProcessState state)
        {
            if (RestrictUpdate)
            {
                return;
            }

            if (!CheckConnected())
            {
                return;
            }

            if (!WaitIfBusyThenContinue(10000))
            {
                return;
            }

            RaiseEquipmentStateChanged(EquipmentState.Active);

            var readedState = readed ? "READED" : "NOTREADED";
            readedState = '\'' + readedState + '\'';

            var otherState = "NONE";
            switch (state)
            {
                case TelegramProcessState.Accepted:
                case TelegramProcessState.Processed:
                    otherState = "ACCEPTED";
                    break;
                case TelegramProcessState.Ignored:
                case TelegramProcessState.AutoIgnored:
                    otherState = "IGNORED";
                    break;
            }
            otherState = '\'' + otherState + '\'';

            bool commit = true;
            MySqlTransaction transaction = BeginTransactionOrSetFree();

            foreach (Telegram tlg in tlgs)
            {
                if (tlg.ID > 0)
                {
                    // A single UPDATE per telegram writes msg_status and arm_process together,
                    // using the same codes as the two methods above, and also stamps last_update
                    // with the current UTC time.
                    string query = "UPDATE tbl_msg SET msg_status = {0}, arm_process = {1}, last_update = {2} WHERE key_id = {3}";
                    query = String.Format(query, readedState, otherState, MakeDateString(Manager.CurrentUTCTime), tlg.ID);
                    MySqlCommand com = new MySqlCommand(query, _connection);

                    try
                    {
                        com.Transaction = transaction;
                        com.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        RaiseEquipmentStateChanged(EquipmentState.Warning);
                        Utils.Log.Add(new Exception("Ошибка обновления сообщения"));
                        while (!ReferenceEquals(null, e.InnerException))
                            e = e.InnerException;
                        Utils.Log.Add(e);
                    }
                }
            }

            if (!commit)
            {
                transaction.Rollback();
            }
            else
            {
                transaction.Commit();
                RaiseEquipmentStateChanged(EquipmentState.Active);
            }
            SetFree();
        }

        #endregion

        /// <summary>
        /// Every call to taxi-time or flight members of this class fails with
        /// NotSupportedException; only messages are served from this database.
        /// </summary>
        public int GetTaxiTime(int ID, DateTime Date)
        {
            throw new NotSupportedException();
        }

        #region Плановые данные

        public List<Flight> GetFlights(DateTime? flyDate = null, string number = null, string depAP = null, string destAP = null, string acft = null, string reg = null)
        {
            throw new NotSupportedException();
        }

        public void AddOrUpdateFlight(Flight flight, bool doTransaction = true)
        {
            throw new NotSupportedException();
        }

        public void LinkFlightWithTelegram(Flight f, Telegram telegram)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Работа с картами

        /// <summary>
        /// Загрузка структуры воздушного пространства. В данной реализации ничего не загружается.
        /// </summary>
        /// <param name="map">Карта.</param>
        /// <param name="date">Дата.</param>
        public void LoadAirspaceStructure(Map map, DateTime date)
        {
            // Leaves the map unchanged and returns, so callers get no airspace data from here.
            return;
        }

        #endregion
    }
}
