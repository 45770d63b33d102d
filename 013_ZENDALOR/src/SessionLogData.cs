/*
 * Holds one recorded session (its session object, flights, RPL flights, telegrams and logger) and
 * moves it to and from disk as a binary-serialized object inside a zip stream. SaveCompressedData
 * writes the object as a single "SessionData" entry, and LoadCompressedData finds that entry and
 * deserializes it. Export gathers the session list entries whose start falls in a time range, plus
 * their session files, into one archive. Import either merges such an archive into the logs folder
 * or registers a single .pts session file. The static LogData instance and the shared
 * Session.SessionLog list are the state these methods read and replace.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ICSharpCode.SharpZipLib.Zip;
using BaseCommonLibrary;
using ICSharpCode.SharpZipLib.Core;

namespace ZENDALOR
{
    /// <summary>
    /// Serialization goes through GetObjectData and the protected constructor, so the keys written
    /// and read there must stay identical.
    /// </summary>
    [Serializable]
    public class SessionLogData : ISerializable
    {

        [NonSerialized]
        string _outputFileName;

        [NonSerialized]
        List<Telegram> _telegrams;

        #region Static fields

        /// <summary>
        /// Created when the type is first used, so it captures whatever Utils.Log and
        /// Session.CurrentSession hold at that moment; a .pts import replaces it.
        /// </summary>
        public static SessionLogData LogData = new SessionLogData();

        #endregion

        public SessionLogData()
        {
            Flights = new List<Flight>();
            Log = Utils.Log;
            Session = Session.CurrentSession;
            Telegrams = new List<Telegram>();
            RplFlights = new List<RPLFlight>();
        }

        #region Properties

        public Session Session { get; set; }
        public List<Flight> Flights { get; set; }
        /// <summary>
        /// The backing field is marked NonSerialized, but GetObjectData still writes this list
        /// under "t".
        /// </summary>
        public List<Telegram> Telegrams { get { return _telegrams; } set { _telegrams = value; } }
        public Logger Log { get; set; }
        public List<RPLFlight> RplFlights { get; set; }

        /// <summary>
        /// Only null falls back to the session's own file name; an empty string is returned as it
        /// is.
        /// </summary>
        [XmlIgnore]
        public string OutputFileName
        {
            get
            {
                if (object.ReferenceEquals(null, _outputFileName))
                    return Session.GetFullSessionFileName();
                return _outputFileName;
            }

            set
            {
                _outputFileName = value;
            }
        }

        #endregion

        #region Serialization

        /// <summary>
        /// This constructor does not run the default constructor, so any field it leaves unset
        /// stays null. "f" and "s" are required, and a missing key throws. A missing "l" or "r" is
        /// swallowed, which leaves Log or RplFlights null. A missing "t" leaves Telegrams as an
        /// empty list.
        /// </summary>
        protected SessionLogData(SerializationInfo info, StreamingContext context)
        {
            Flights = (List<Flight>)info.GetValue("f", typeof(List<Flight>));
            try
            {
                Log = (BaseCommonLibrary.Logger)info.GetValue("l", typeof(Logger));
            }
            catch
            {
            }
            Session = (BaseCommonLibrary.Session)info.GetValue("s", typeof(BaseCommonLibrary.Session));
            Telegrams = new List<Telegram>();
            // Files written before telegrams were stored have no "t".
            try { Telegrams = (List<Telegram>)info.GetValue("t", typeof(List<Telegram>)); } catch { }
            try
            {
                RplFlights = (List<RPLFlight>)info.GetValue("r", typeof(List<RPLFlight>));
            }
            catch
            {
            }
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These keys must match the ones read in the deserialization constructor.
            info.AddValue("f", Flights);
            info.AddValue("l", Log);
            info.AddValue("s", Session);
            info.AddValue("r", RplFlights);
            info.AddValue("t", Telegrams);
        }

        [OnDeserialized()]
        protected void OnDeserializedMethod(StreamingContext context)
        {
        }
        #endregion

        #region Methods

        public void SaveCompressedData()
        {
            SaveCompressedData(OutputFileName);
        }

        /// <summary>
        /// Save compressed data to file fileName (binary data - serialized SessionLogData object).
        /// </summary>
        /// <param name="fileName"></param>
        public void SaveCompressedData(string fileName)
        {
            // A bare name such as "a.pts" has no directory part, so the method returns without
            // writing anything and without raising an error.
            string path = Path.GetDirectoryName(fileName);
            if (string.IsNullOrEmpty(path))
                return;
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            try
            {
                using (ZipOutputStream zipStream = new ZipOutputStream(File.Create(fileName)))
                {
                    zipStream.SetLevel(9);
                    // LoadCompressedData searches for this exact entry name, so the two must stay
                    // the same.
                    zipStream.PutNextEntry(new ZipEntry("SessionData"));
                    StaticSerializer.SerializeToBinary(zipStream, this, true);
                }
            }
            catch (Exception ex)
            {
                BaseCommonLibrary.Logger.Log.Add(ex);
                // Logged first, then rethrown with the original stack trace to the caller.
                throw;
            }
        }

        public static SessionLogData LoadCompressedData(string fileName)
        {
            Stream stream = FileDataLoader.LoadBinary(fileName, true);
            ZipInputStream zipStream = new ZipInputStream(stream);
            ZipEntry entry;

            // Entries are skipped until one is named "SessionData". The zip stream is then
            // positioned at that entry's data, and deserialization reads from there.
            do
            {
                entry = zipStream.GetNextEntry();
            }
            while (entry != null && entry.Name != "SessionData");
            if (entry == null) throw new Exception("Не найдена запись SessionData");
            return StaticSerializer.DeserializeFromBinary<SessionLogData>(zipStream, true);
        }

        /// <summary>
        /// Only session-list records whose Session.Start lies within start..end, both ends
        /// inclusive, go into the archive, together with each matching session's file.
        /// </summary>
        public static void Export(DateTime start, DateTime end, string exportFileName)
        {
            Logger sessionLogs = new Logger();
            // ищем все файлы которые в указанном временном диапазоне и вкидываем в отдельный список
            sessionLogs.LoadFromXml(Path.Combine(Utils.Settings.PathToLogs, "SessionLogs.xml"));
            sessionLogs.Records.RemoveAll(r => !((r.Attachment as Session).Start >= start && (r.Attachment as Session).Start <= end));
            List<string> sessionLogFiles = sessionLogs.Records.ConvertAll(r => ((r.Attachment as Session).GetFullSessionFileName()));
            try
            {
                // The filtered logger is serialized to memory first, then copied into the archive
                // as the first entry, "SessionLogs".
                MemoryStream ms = new MemoryStream();
                StaticSerializer.SerializeToBinary(ms, sessionLogs, false);
                // Rewinding is needed because serialization leaves the position at the end, and
                // the copy would otherwise add zero bytes.
                ms.Position = 0;
                // A 65536-byte copy buffer (1 << 16) is shared by all the entries.
                byte[] buffer = new byte[1 << 16];
                using (ZipOutputStream sessionLogsZipStream = new ZipOutputStream(File.Create(exportFileName)))
                {

                    sessionLogsZipStream.SetLevel(9);
                    ZipEntry entry = new ZipEntry("SessionLogs");
                    sessionLogsZipStream.PutNextEntry(entry);
                    StreamUtils.Copy(ms, sessionLogsZipStream, buffer);
                    ms.Close();
                    // Each session file is stored under its bare file name, which Import later
                    // uses as the target name in the logs folder.
                    foreach (var i in sessionLogFiles)
                    {
                        string fn = Path.GetFileName(i);
                        entry = new ZipEntry(fn);
                        sessionLogsZipStream.PutNextEntry(entry);
                        using (FileStream fs = File.OpenRead(i))
                        {
                            StreamUtils.Copy(fs, sessionLogsZipStream, buffer);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BaseCommonLibrary.Logger.Log.Add(ex);
                throw;
            }
        }

        /// <summary>
        /// The extension check is case-sensitive. Any extension other than ".zendalor-archive" or
        /// ".pts" makes this method do nothing.
        /// </summary>
        public static void Import(string importFileName)
        {
            string ext = Path.GetExtension(importFileName);
            if (ext == ".zendalor-archive")
            {
                using (ZipInputStream s = new ZipInputStream(File.OpenRead(importFileName)))
                {
                    byte[] buffer = new byte[1 << 16];
                    try
                    {
                        ZipEntry entry;
                        while ((entry = s.GetNextEntry()) != null)
                        {

                            // The session list is merged into the local SessionLogs.xml. Every
                            // other entry is treated as a session file.
                            if (entry.Name == "SessionLogs")
                            {
                                Logger importLogRecords = new Logger();
                                // only the types of the session list that Export writes are admitted
                                importLogRecords.Records.AddRange(StaticSerializer.DeserializeFromBinary<Logger>(new BinaryFormatter { Binder = new TypeListBinder(typeof(Logger), typeof(EventedList<LogRecord>), typeof(List<LogRecord>), typeof(LogRecord), typeof(LogRecordType), typeof(Session)) }, s, false).Records);
                                Session.SessionLog.LogPath = Path.Combine(Utils.Settings.PathToLogs, "SessionLogs.xml");
                                // SessionLogs.xml is written only here and in the .pts import below, so the first import finds none.
                                if (File.Exists(Session.SessionLog.LogPath))
                                    Session.SessionLog.LoadFromXml();
                                Session.SessionLog.Records.AddRange(importLogRecords.Records);
                                // Sorting by Session.CompareTo puts the merged records in session
                                // order before duplicates are removed.
                                Session.SessionLog.Records.Sort((r1, r2) => (r1.Attachment as Session).CompareTo(r2.Attachment));
                                List<Session> sessions = Session.SessionLog.Records.ConvertAll(r => r.Attachment as Session);
                                // For each session i, later sessions that are Equal to it are
                                // removed, so the first occurrence is kept. sessions and Records
                                // are removed at the same index to keep them aligned, and j is not
                                // advanced after a removal because the next item shifts into j.
                                // Example: [A, A', B] with A equal to A' first becomes [A, B];
                                // then j=1 compares A with B and moves on.
                                for (int i = 0; i < sessions.Count; ++i)
                                {
                                    for (int j = i + 1; j < sessions.Count; /* пусто */)
                                    {
                                        if (sessions[i].Equals(sessions[j]))
                                        {
                                            sessions.RemoveAt(j);
                                            Session.SessionLog.Records.RemoveAt(j);
                                        }
                                        else
                                            ++j;
                                    }
                                }
                                Session.SessionLog.SaveToXml(false);
                            }
                            else
                            {
                                // FileMode.Create overwrites any file of the same name already in
                                // the logs folder.
                                using (FileStream fs = new FileStream(
                                    Path.Combine(Utils.Settings.PathToLogs, entry.Name),
                                    FileMode.Create))
                                {
                                    StreamUtils.Copy(s, fs, buffer);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        BaseCommonLibrary.Logger.Log.Add(ex);
                        throw;
                    }
                }
            }
            if (ext == ".pts")
            {
                // The static LogData is replaced even when the check below finds the session
                // already listed.
                LogData = LoadCompressedData(importFileName);
                // проверка на случай если файл перетащили на главную форму, а он (session)
                // уже загружен в список и отображается на карте (например)
                if (Session.SessionLog.Records.Find(r => ((Session)r.Attachment) == LogData.Session) == null)
                {
                    Session.SessionLog.LogPath = Path.Combine(Utils.Settings.PathToLogs, "SessionLogs.xml");
                    if (File.Exists(Session.SessionLog.LogPath))
                        Session.SessionLog.LoadFromXml();
                    // The session is added only after the existing XML list has been loaded, so
                    // the save that follows keeps the earlier records.
                    Session.SessionLog.Add(LogData.Session);
                    Session.SessionLog.Records.Sort((r1, r2) => (r1.Attachment as Session).CompareTo(r2.Attachment));
                    Session.SessionLog.SaveToXml(false);
                    string fn = Path.GetFileName(importFileName);
                    if (string.IsNullOrEmpty(fn)) return;
                    string fullName = Path.Combine(Utils.Settings.PathToLogs, fn);
                    // A file that already exists in the logs folder is kept, not overwritten.
                    if (!File.Exists(fullName))
                        File.Copy(importFileName, fullName);

                }
            }
        }
        #endregion
    }
}
