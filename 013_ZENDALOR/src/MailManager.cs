/*
 * Keeps three in-memory mail lists as static state: incoming, outgoing and sent. It fetches new
 * incoming messages over POP3 and sends outgoing ones over SMTP, each on its own BackgroundWorker,
 * and saves the incoming list to a binary file. Both workers share one progress handler that feeds
 * Status and one completion handler that schedules the next LoadMailAsync run from the
 * CheckMailsTime setting. Read marks are kept by object reference: selecting an unread item starts
 * a three-second scheduled task that marks it read unless the selection changes first. Status,
 * selection and read-mark changes are announced through static events whose sender is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using ActiveUp.Net.Mail;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    ///  Содержит методы для работы с электронной почтой
    /// </summary>
    public static class MailManager
    {
        /// <summary>
        /// Filled by LoadNewMails and LoadEMailMessages and written by SaveEMailMessages;
        /// LoadNewMails avoids duplicates by comparing MessageId.
        /// </summary>
        private static readonly EventedList<Message> _incomingMails;
        private static readonly EventedList<Message> _outgoingMails;
        private static readonly EventedList<Message> _sentMails;

        /// <summary>
        /// Items are matched by reference only. Nothing here writes this list to disk, so read
        /// marks last only while the process runs.
        /// </summary>
        private static readonly List<object> _readedMails;
        /// <summary>
        /// Typed as object, so the selection need not be a Message; the setter compares it by
        /// reference.
        /// </summary>
        private static object _currentSelectedEmail;

        /// <summary>
        /// Collects per-message send failures from SendNewMails; load errors go to Utils.Log
        /// instead.
        /// </summary>
        private static readonly EventedList<Exception> _problems;

        private static readonly BackgroundWorker _loadWorker;
        private static readonly BackgroundWorker _sendWorker;
        private static string _status;
        private static bool _popLoginNeeded;

        /* Отслежевание необходимости обновление почты */
        private static DateTime _lastCheckTime;
        /// <summary>
        /// The single pending mail-check task; it is removed and replaced on each reschedule, so
        /// this class keeps at most one check queued.
        /// </summary>
        private static ScheduleTask _lastScheduleTask;

        /* Отслежевание необходимости записи состояния писем */
        private static object _updateReadedStateMail;
        /// <summary>
        /// The pending mark-as-read task; UpdateReadedState clears it when the task fires.
        /// </summary>
        private static ScheduleTask _updateLookedStateScheduleTask;

        /// <summary>
        /// Сохраняет в файл почтовые сообщения
        /// </summary>
        public static void SaveEMailMessages()
        {
            // Only the incoming list is saved; outgoing and sent messages are not written here.
            string fileName = Utils.ExtendPathToLocalData("IncomingMails.dat");
            Utils.SaveWithBackup(fileName, SaveEMailMessages);
        }

        /// <summary>
        /// Сохраняет в файл почтовые сообщения
        /// </summary>
        public static bool SaveEMailMessages(string fileName)
        {
            try
            {
                // Serializes the EventedList wrapper itself, the same type that LoadEMailMessages
                // deserializes.
                StaticSerializer.SerializeToBinary(fileName, _incomingMails);
                return true;
            }
            catch (Exception ex)
            {
                // The error is logged and returned as false rather than thrown, so
                // Utils.SaveWithBackup learns the outcome from the callback's result.
                Utils.Log.Add(ex);
                return false;
            }
        }

        /// <summary>
        /// Загружает из файла почтовые сообщения
        /// </summary>
        public static void LoadEMailMessages()
        {
            // With mail turned off in run settings, nothing is read and the incoming list keeps
            // its current contents.
            if (!RunSettings.Settings.UseEMail)
            {
                return;
            }
            string fileName = Utils.ExtendPathToLocalData("IncomingMails.dat");
            Utils.LoadFromBackupAsNeed(fileName, LoadEMailMessages);
        }


        /// <summary>
        /// Загружает из файла почтовые сообщения
        /// </summary>
        public static bool LoadEMailMessages(string fileName)
        {
            try
            {
                Stream fs = FileDataLoader.LoadBinary(fileName);
                // Appends the stored messages to whatever the list already holds; unlike
                // LoadNewMails, it makes no MessageId check here.
                _incomingMails.List.AddRange(StaticSerializer.DeserializeFromBinary<EventedList<Message>>(fs));
                return true;
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
        }

        #region Events

        /* события */
        /// <summary>
        /// Происходит при изменении статуса состояния команды работы с pop3\smtp.
        /// </summary>
        public static event EventHandler StatusChanged;

        /// <summary>
        /// The class is static, so there is no instance to pass as sender; handlers receive null.
        /// </summary>
        private static void RaiseStatusChangedEvent()
        {
            if (!object.ReferenceEquals(null, StatusChanged))
            {
                StatusChanged(null, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Происходит при изменении текущего выбранного почтового сообщения или ПИД сообщения
        /// </summary>
        public static event EventHandler CurrentSelectedEmailChanged;

        private static void RaiseCurrentSelectedEmailChangedEvent()
        {
            if (!object.ReferenceEquals(null, CurrentSelectedEmailChanged))
            {
                CurrentSelectedEmailChanged(null, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Происходит при изменении отметки почтового сообщения.
        /// </summary>
        public static event EventHandler<EmailChangedEventArgs> EmailChanged;

        /// <summary>
        /// Handlers get the marked item through EmailChangedEventArgs.Email.
        /// </summary>
        private static void RaiseEmailChangedEvent(object mail)
        {
            if (!object.ReferenceEquals(null, EmailChanged))
            {
                EmailChanged(null, new EmailChangedEventArgs(mail));
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Входящие почтовые сообщения
        /// </summary>
        public static EventedList<Message> IncomingMails { get { return _incomingMails; } }

        /// <summary>
        /// Неотправленные почтовые сообщения
        /// </summary>
        public static EventedList<Message> OutgoingMails { get { return _outgoingMails; } }

        /// <summary>
        /// Отправленные почтовые сообщения
        /// </summary>
        public static EventedList<Message> SentMails { get { return _sentMails; } }

        /// <summary>
        /// Установленный в текущий момент маркер как выбранный ( почтовое сообщение или ПИД-сообщение) 
        /// </summary>
        public static object CurrentSelectedEmail
        {
            get { return _currentSelectedEmail; }
            set
            {
                // Assigning the instance that is already selected does nothing, so the
                // three-second read timer is not restarted.
                if (!ReferenceEquals(_currentSelectedEmail, value))
                {
                    _currentSelectedEmail = value;
                    // The previous item's pending mark-read task is cancelled before handlers of
                    // the selection event run.
                    UpdateReadedStateScheduleTask(value);
                    RaiseCurrentSelectedEmailChangedEvent();
                }
            }
        }

        /// <summary>
        /// Возникшие во время работы исключения.
        /// </summary>
        public static EventedList<Exception> Problems { get { return _problems; } }

        /// <summary>
        /// Состояние команд работы
        /// </summary>
        public static string Status
        {
            get { return _status; }
            set
            {
                // Every assignment raises StatusChanged, even when the text is unchanged.
                _status = value;
                RaiseStatusChangedEvent();
            }
        }

        public static bool IsLoading { get { return _loadWorker.IsBusy; } }
        public static bool IsSending { get { return _sendWorker.IsBusy; } }

        public static bool PopLoginNeeded
        {
            get { return _popLoginNeeded; }
            set { _popLoginNeeded = value; }
        }

        #endregion

        #region Checking new mail

        /// <summary>
        /// Lists are created before the workers that fill them. Both workers share the same
        /// progress and completion handlers. _lastCheckTime starts at MinValue, which
        /// OnSettingsPropertyChanged reads as "no check finished yet".
        /// </summary>
        static MailManager()
        {
            _readedMails = new List<object>();
            _problems = new EventedList<Exception>();
            _popLoginNeeded = true;
            _lastCheckTime = DateTime.MinValue;

            _incomingMails = new EventedList<Message>();
            _outgoingMails = new EventedList<Message>();
            _sentMails = new EventedList<Message>();

            _loadWorker = new BackgroundWorker();
            _loadWorker.WorkerSupportsCancellation = true;
            _loadWorker.WorkerReportsProgress = true;
            // DoWork ignores its arguments, so LoadNewMails reads _loadWorker.CancellationPending
            // directly to notice cancellation.
            _loadWorker.DoWork += (s, e) => LoadNewMails();
            _loadWorker.ProgressChanged += OnWorkerProgressChanged;
            _loadWorker.RunWorkerCompleted += OnWorkerRunWorkerCompleted;

            _sendWorker = new BackgroundWorker();
            _sendWorker.WorkerSupportsCancellation = true;
            _sendWorker.WorkerReportsProgress = true;
            _sendWorker.DoWork += (s, e) => SendNewMails();
            _sendWorker.ProgressChanged += OnWorkerProgressChanged;
            _sendWorker.RunWorkerCompleted += OnWorkerRunWorkerCompleted;

            Utils.Settings.PropertyChanged += OnSettingsPropertyChanged;
        }

        /// <summary>
        /// Загружает новые входящие сообщения
        /// </summary>
        public static void LoadNewMails()
        {
            MailSettings info = Utils.Settings.PopSettings;

            Pop3Client client = new Pop3Client();
            try
            {
                // A failure here skips to the outer catch; the finally block still calls
                // Disconnect.
                client.Connect(info.MailServerAdress, info.MailServerPort, info.MailUserName, info.MailPassword);

                string attachmentPath = Utils.ExtendPathToLocalData("Attachments");

                if (!Directory.Exists(attachmentPath))
                {
                    Directory.CreateDirectory(attachmentPath);
                }

                // All server ids are fetched first, and each is compared with the MessageId of
                // messages already held.
                List<Pop3Client.PopServerUniqueId> uniqueIds = client.GetUniqueIds();

                foreach (Pop3Client.PopServerUniqueId popServerUniqueId in uniqueIds)
                {
                    try
                    {
                        // Cancellation is checked once per message, so a download in progress
                        // finishes before the loop stops.
                        if (_loadWorker.CancellationPending)
                        {
                            break;
                        }

                        {
                            // This first test skips downloading when the server unique id equals a
                            // stored MessageId. The second test after retrieval compares the
                            // header MessageId. If a server id is "7" but the header id is
                            // "abc@host", the message is downloaded again on every run but is
                            // never added twice.
                            if (_incomingMails.FindAll(delegate(Message m) { return m.MessageId == popServerUniqueId.UniqueId; }).Count == 0)
                            {
                                Message msg = client.RetrieveMessageObject(popServerUniqueId.Index);

                                // Проверка повторной загрузки
                                if (_incomingMails.FindAll(delegate(Message m) { return m.MessageId == msg.MessageId; }).Count > 0)
                                {
                                    continue;
                                }
                                _incomingMails.Add(msg);

                                if (msg.Attachments.Count > 0)
                                {
                                    // Each message with attachments gets its own folder under
                                    // Attachments, named by its MessageId.
                                    string attachmentMailPath = Path.Combine(attachmentPath, msg.MessageId);

                                    // A MessageId that resolves outside Attachments, such as one
                                    // with ".." segments or a rooted path, is rejected. The
                                    // message stays in the incoming list, but its attachments are
                                    // not stored.
                                    if (!IsSubfolderOf(attachmentPath, attachmentMailPath))
                                    {
                                        Utils.Log.Add("Invalid attachment folder for message " + msg.MessageId);
                                        continue;
                                    }

                                    if (!Directory.Exists(attachmentMailPath))
                                    {
                                        Directory.CreateDirectory(attachmentMailPath);
                                    }

                                    msg.Attachments.StoreToFolder(attachmentMailPath);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // A failure on one message is logged with its server id, and the loop
                        // moves on to the next message.
                        Utils.Log.Add("Error in ressiving message " + popServerUniqueId.UniqueId);
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add("Error in ressiving messages: " + ex.Message);
            }
            finally
            {
                // Runs after success, after a failed Connect and after cancellation alike.
                client.Disconnect();
            }
        }

        /// <summary>
        /// Асинхронно загружает новые сообщения и PIDs
        /// </summary>
        public static void LoadMailAsync()
        {
            // A call made while a load is running is ignored; RunWorkerAsync on a busy worker
            // would throw InvalidOperationException.
            if (!_loadWorker.IsBusy)
            {
                _loadWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Оставливает загрузку сообщений и PIDs
        /// </summary>
        public static void CancelLoad()
        {
            if (_loadWorker.IsBusy)
            {
                // CancelAsync only sets CancellationPending; LoadNewMails stops at its next
                // per-message check.
                _loadWorker.CancelAsync();
            }
        }

        #endregion

        #region Sending mail

        public static string EncodeSubject(string subject, Encoding fromEncoding)
        {
            // Builds a MIME encoded word with Base64 ("B") encoding. The charset label is fixed,
            // so the bytes are labelled correctly only when fromEncoding is Encoding.Unicode,
            // which is what SendNewMails passes. Example: "Hi" becomes bytes 48 00 69 00, then
            // "SABpAA==", then "=?utf-16le?B?SABpAA==?=".
            return "=?utf-16le?B?" + Convert.ToBase64String(fromEncoding.GetBytes(subject)) + "?=";
        }

        /// <summary>
        /// Отправляет новые сообщения
        /// </summary>
        public static void SendNewMails()
        {
            // These connect and authenticate steps are outside any try. An exception from them
            // ends DoWork, BackgroundWorker passes it in RunWorkerCompleted's Error, and the
            // completion handler still reschedules the next check.
            MailSettings mailSettingsPop = Utils.Settings.PopSettings;
            MailSettings mailSettingsSMTP = Utils.Settings.SmtpSettings;

            Pop3Client popClient = new Pop3Client();
            SmtpClient smtpClient = new SmtpClient();

            popClient.Connect(
                mailSettingsPop.MailServerAdress,
                mailSettingsPop.MailServerPort,
                mailSettingsPop.MailUserName,
                mailSettingsPop.MailPassword);

            smtpClient.Connect(
                mailSettingsSMTP.MailServerAdress,
                mailSettingsSMTP.MailServerPort);

            // EHLO is tried first; if it throws, the code falls back to HELO.
            try
            {
                smtpClient.Ehlo(mailSettingsSMTP.MailServerAdress);
            }
            catch
            {
                smtpClient.Helo(mailSettingsSMTP.MailServerAdress);
            }
            smtpClient.Noop();
            smtpClient.Authenticate(mailSettingsSMTP.MailUserName, mailSettingsSMTP.MailPassword,
                                    SaslMechanism.Login);

            // The loop below removes items from _outgoingMails, so it works on this separate
            // FindAll result. Messages that ContainsByRE finds in the sent list are left out.
            List<Message> opensMail = _outgoingMails.FindAll(m => !_sentMails.ContainsByRE(m));
            foreach (Message msg in opensMail)
            {
                // The subject is encoded only for transmission and is restored on both success and
                // failure, so the stored message keeps its plain subject.
                string originalSubject = msg.Subject;
                try
                {
                    msg.Subject = EncodeSubject(msg.Subject, Encoding.Unicode);
                    // The sender address is replaced with the POP account's Email, and this change
                    // stays on the stored message.
                    msg.From.Email = mailSettingsPop.Email;

                    smtpClient.MailFrom(msg.From);
                    smtpClient.RcptTo(msg.To);
                    smtpClient.Data(msg.ToMimeString());
                    msg.Subject = originalSubject;

                    // A message moves to sent only after Data returns. On failure it stays in
                    // outgoing for the next run, and the exception goes to Problems.
                    _sentMails.Add(msg);
                    _outgoingMails.Remove(msg);
                }
                catch (Exception ex)
                {
                    msg.Subject = originalSubject;
                    _problems.Add(ex);
                }
            }

            // This is reached unless connecting or authenticating threw, because each send failure
            // is caught inside the loop.
            popClient.Disconnect();
            smtpClient.Disconnect();
        }

        /// <summary>
        /// Асинхронно отправляет новые сообщения и PIDs
        /// </summary>
        public static void SendNewMailsAsync()
        {
            if (!_sendWorker.IsBusy)
            {
                _sendWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Оставливает отправку сообщений и PIDs
        /// </summary>
        public static void CancelSend()
        {
            if (_sendWorker.IsBusy)
            {
                _sendWorker.CancelAsync();
            }
        }

        #endregion

        #region Work with readed mail

        /// <summary>
        /// Устанавливает метку о том что письмо было прочитано
        /// </summary>
        /// <param name="mail"></param>
        public static void MarkAsRedaed(object mail)
        {
            // A linear reference scan; marking an item a second time adds nothing and raises no
            // event.
            for (int i = 0; i < _readedMails.Count; i++)
            {
                if (ReferenceEquals(mail, _readedMails[i]))
                {
                    return;
                }
            }

            _readedMails.Add(mail);
            RaiseEmailChangedEvent(mail);
        }

        /// <summary>
        /// Проверят, что письмо было прочитано
        /// </summary>
        /// <param name="mail"></param>
        public static bool IsReaded(object mail)
        {
            // Null never counts as read.
            if (ReferenceEquals(null, mail))
            {
                return false;
            }

            for (int i = 0; i < _readedMails.Count; i++)
            {
                if (ReferenceEquals(mail, _readedMails[i]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Matches by reference, not by MessageId, so an equal copy of a stored message returns
        /// false; IsOutgoing and IsSent follow the same rule.
        /// </summary>
        public static bool IsIncoming(object mail)
        {
            if (ReferenceEquals(null, mail))
            {
                return false;
            }

            for (int i = 0; i < _incomingMails.Count; i++)
            {
                if (ReferenceEquals(_incomingMails[i], mail))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsOutgoing(object mail)
        {
            if (ReferenceEquals(null, mail))
            {
                return false;
            }

            for (int i = 0; i < _outgoingMails.Count; i++)
            {
                if (ReferenceEquals(_outgoingMails[i], mail))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsSent(object mail)
        {
            if (ReferenceEquals(null, mail))
            {
                return false;
            }

            for (int i = 0; i < _sentMails.Count; i++)
            {
                if (ReferenceEquals(_sentMails[i], mail))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Private methods

        private static bool IsSubfolderOf(string baseFolder, string path)
        {
            // The base path is given exactly one trailing separator so that prefix matching
            // respects folder boundaries. With base C:\data\Attachments, C:\data\AttachmentsX\a
            // fails the prefix test, and the base itself fails the length test. The comparison
            // ignores case.
            string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.Length > basePath.Length && fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private static void OnWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A null UserState shows as an empty status.
            Status = e.UserState != null ? e.UserState.ToString() : "";
        }

        private static void OnWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs when either a load or a send finishes, and sets the next check to now plus
            // CheckMailsTime minutes; with 15, that is 15 minutes after completion.
            Status = "Завершено";
            _lastCheckTime = DateTime.Now;
            UpdateCheckMailsScheduleTask(DateTime.Now.Add(TimeSpan.FromMinutes((double)Utils.Settings.UserSettings.CheckMailsTime)));
        }

        private static void OnSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only CheckMailsTime triggers a reschedule. The new time counts from the last
            // completion: changing from 15 to 5 moves the next check to last check plus 5 minutes.
            // If no check has finished yet, the base time becomes now.
            if (e.PropertyName == "CheckMailsTime")
            {
                if (_lastCheckTime == DateTime.MinValue)
                {
                    _lastCheckTime = DateTime.Now;
                }
                UpdateCheckMailsScheduleTask(_lastCheckTime.Add(TimeSpan.FromMinutes((double)Utils.Settings.UserSettings.CheckMailsTime)));
            }
        }


        #region ScheduleMailChecking

        private static void UpdateCheckMailsScheduleTask(DateTime nextTime)
        {
            if (!ReferenceEquals(null, _lastScheduleTask))
            {
                // The old task is removed before the new one is added, so only one check task
                // stays pending.
                Manager.ScheduleHandler.RemoveTask(_lastScheduleTask);
                _lastScheduleTask = null;
            }
            Manager.ScheduleHandler.AddTask(_lastScheduleTask = new ScheduleTask(LoadMailAsync, nextTime));
        }
        #endregion

        #region ScheduleReadedStateChecking

        private static void UpdateReadedState()
        {
            // Both fields are cleared before marking, so a later selection starts from an empty
            // state.
            _updateLookedStateScheduleTask = null;
            object readedMail = _updateReadedStateMail;
            _updateReadedStateMail = null;
            if (!ReferenceEquals(null, readedMail))
            {
                MailManager.MarkAsRedaed(readedMail);
            }
        }

        private static void UpdateReadedStateScheduleTask(object mail)
        {
            if (!ReferenceEquals(null, _updateLookedStateScheduleTask))
            {
                // Changing the selection within three seconds removes the earlier task. If A is
                // selected and then B two seconds later, A stays unread and only B is scheduled.
                Manager.ScheduleHandler.RemoveTask(_updateLookedStateScheduleTask);
            }
            // Null items and items already read get no new task.
            if (!ReferenceEquals(null, mail) && !MailManager.IsReaded(mail))
            {
                _updateReadedStateMail = mail;
                Manager.ScheduleHandler.AddTask(_updateLookedStateScheduleTask = new ScheduleTask(UpdateReadedState, DateTime.Now.Add(TimeSpan.FromSeconds(3))));
            }
        }
        #endregion


        #endregion
    }


    /// <summary>
    /// Аргументы к событию EmailChanged
    /// </summary>
    public class EmailChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the item passed to MarkAsRedaed, which may be any object rather than only a
        /// Message.
        /// </summary>
        private readonly object _email;
        /// <summary>
        /// Установка значений почтового сообщения или ПИД-сообщения
        /// </summary>
        /// <param name="email"></param>
        public EmailChangedEventArgs(object email)
        {
            _email=email;
        }
        
        /// <summary>
        /// Получение значения почтового сообщения или ПИД-сообщения
        /// </summary>
        public object Email
        {
            get { return _email; }
        }
    }
}
