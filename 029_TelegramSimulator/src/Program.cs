/*
 * Runs a command-line replay of telegrams from a file. It checks three path arguments, loads the
 * general settings and a gate configuration, then splits the telegram file into pieces and parses
 * them in parallel. The parsed telegrams are sorted by receiving time in the static list
 * _telegrams. Every ten seconds, those whose time is earlier than Manager.CurrentUTCTime are
 * removed from the list and sent through the gate, until the list is empty.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZENDALOR;
using BaseCommonLibrary;

namespace TelegramSimulator {
    class Program {
        /// <summary>
        /// Built by CreateDataGate before parsing starts and used by the upload loop for every
        /// send.
        /// </summary>
        static DataGate _dataGate;
        /// <summary>
        /// Holds the telegrams still waiting to be sent. GetUploadTelegrams removes each one as it
        /// is handed over, so a telegram is sent at most once.
        /// </summary>
        static List<Telegram> _telegrams = new List<Telegram>();

        static void Main(string[] args) {
            string startupPath = Path.GetFullPath(".");

            // Arguments are read by position: general settings, gate settings file name, telegrams
            // file. A missing argument becomes an empty string and stops the program below.
            string pathToSettings = (args.Length > 0) ? args[0] : "";
            string pathToDataGateSettings = (args.Length > 1) ? args[1] : "";
            string pathToTelegramsFile = (args.Length > 2) ? args[2] : "";

            if (string.IsNullOrEmpty(pathToSettings)) {
                BaseCommonLibrary.Utils.WriteLineToConsole("Отсутствует параметр: pathToSettings");

                return;
            }

            if (string.IsNullOrEmpty(pathToDataGateSettings)) {
                BaseCommonLibrary.Utils.WriteLineToConsole("Отсутствует параметр: pathToDataGateSettings");

                return;
            }

            if (string.IsNullOrEmpty(pathToTelegramsFile)) {
                BaseCommonLibrary.Utils.WriteLineToConsole("Отсутствует параметр: pathToTelegramsFile");

                return;
            }

            // The gate file name is resolved inside the Settings folder of the working directory.
            // The telegrams file is resolved against the working directory itself.
            pathToDataGateSettings = Path.Combine(startupPath, "Settings", pathToDataGateSettings);

            if (!File.Exists(pathToDataGateSettings)) {
                Utils.WriteLineToConsole("Отсутствует файл настроек DataGate: " + pathToDataGateSettings);

                return;
            }

            pathToTelegramsFile = Path.Combine(startupPath, pathToTelegramsFile);

            if (!File.Exists(pathToTelegramsFile)) {
                Utils.WriteLineToConsole("Отсутствует файл телеграмм: " + pathToTelegramsFile);

                return;
            }

            // The settings are loaded before parsing because the parse loop reads
            // RunSettings.Settings.ShowTelegramParseProgress.
            Utils.LoadSettings(new string[] { pathToSettings });
            RunSettings.Settings.DetermineOptions();
            Manager.LoadMap();

            try {
                _dataGate = CreateDataGate(pathToDataGateSettings);
            }
            catch (Exception) {
                Utils.WriteLineToConsole("Не удалось загрузить файл настроек: " + pathToDataGateSettings);

                return;
            }

            try {
                string text = File.ReadAllText(pathToTelegramsFile);

                List<string> subTexts = TelegramCutter.Cut(text);

                int progressIterationCount = 0;
                int progressStepMaxCount = subTexts.Count;
                // A progress line is printed about every fifth of the pieces, with a step of at
                // least 1 so the modulo never divides by zero. For example, 23 pieces give a step
                // of 4, printing at 4, 8, 12, 16 and 20.
                int progressPercent = Math.Max(1, (progressStepMaxCount / 5));
                DateTime progressTime0 = DateTime.UtcNow;

                // A thread-safe collection is used because up to four workers add to it at once. A
                // piece that fails to parse is logged and skipped, so fewer telegrams than pieces
                // may result.
                BlockingCollection<Telegram> telegrams = new BlockingCollection<Telegram>();

                ParallelOptions options = new ParallelOptions() {
                    MaxDegreeOfParallelism = 4
                };

                Parallel.ForEach(subTexts, options, subText => {
                    try {
                        telegrams.Add(Telegram.CreateTelegram(subText, true, TelegramSource.File));

                        Interlocked.Increment(ref progressIterationCount);

                        if (RunSettings.Settings.ShowTelegramParseProgress && (progressIterationCount % progressPercent == 0)) {
                            Utils.WriteLineToConsole(string.Format("{0} ({1}/{2}); ", "Разбор телеграмм", progressIterationCount, progressStepMaxCount));
                        }
                    }
                    catch (Exception error) {
                        Utils.Log.Add(error);
                    }
                });

                DateTime progressTime1 = DateTime.UtcNow;
                TimeSpan progressSpan = progressTime1 - progressTime0;

                Utils.WriteLineToConsole("Разбор телеграмм завершен за " + progressSpan.TotalSeconds.ToString("00.0"));

                // The telegrams are copied into the shared list only after every worker has
                // finished.
                _telegrams.AddRange(telegrams);
            }
            catch (Exception) {
                Utils.WriteLineToConsole("Не удалось загрузить файл телеграмм: " + pathToTelegramsFile);

                return;
            }

            if (_dataGate.Settings.GateType == DataGateType.Directory) {
                DirectoryDataGate directoryDataGate = _dataGate as DirectoryDataGate;

                string pathOut = directoryDataGate.Settings.DirectoryOut;

                string[] files = Directory.GetFiles(pathOut);
            }

            // The list is sorted by receiving time, and GetUploadTelegrams keeps this order, so
            // each batch is sent oldest first.
            if (_telegrams.Count > 1) {
                _telegrams.Sort((t1, t2) => t1.TelegramReceivingDateTime.CompareTo(t2.TelegramReceivingDateTime));

                if (_telegrams[0].TelegramReceivingDateTime > _telegrams[_telegrams.Count - 1].TelegramReceivingDateTime) {
                    _telegrams.Reverse();
                }
            }

            // Telegrams whose time is still ahead of the manager's clock stay in the list and are
            // checked again on the next pass, ten seconds later.
            while (_telegrams.Count > 0) {
                List<Telegram> telegrams = GetUploadTelegrams(Manager.CurrentUTCTime);

                if (telegrams.Count > 0) {
                    for (int i = 0; i < telegrams.Count; i++) {
                        _dataGate.Send(telegrams[i], null);
                    }
                }

                Thread.Sleep(TimeSpan.FromSeconds(10));
            }

            Utils.WriteLineToConsole("Выгрузка всех телеграмм завершена.");
        }

        /// <summary>
        /// Removes matching items in place. The index is not advanced after RemoveAt because the
        /// next item shifts into the same slot. With times 10:00, 10:05 and 10:10 and a time
        /// argument of 10:06, the first two are returned and 10:10 stays. An item exactly equal to
        /// the time waits for the next pass.
        /// </summary>
        static List<Telegram> GetUploadTelegrams(DateTime time) {
            List<Telegram> telegrams = new List<Telegram>();

            int index = 0;

            while (index < _telegrams.Count) {
                if (_telegrams[index].TelegramReceivingDateTime < time) {
                    telegrams.Add(_telegrams[index]);

                    _telegrams.RemoveAt(index);
                }
                else {
                    index++;
                }
            }

            return telegrams;
        }

        /// <summary>
        /// config is the path of an XML file. The gate class is chosen by GateType, and the
        /// deserialized settings are assigned to the new gate. Exceptions propagate to Main, which
        /// reports them and exits.
        /// </summary>
        static DataGate CreateDataGate(string config) {
            DataGateSettings settings = StaticSerializer.DeserializeFromXml<DataGateSettings>(config);

            DataGate dataGate = null;

            switch (settings.GateType) {
                case DataGateType.Directory:
                    dataGate = new DirectoryDataGate();

                    break;
                case DataGateType.Database:
                    dataGate = new DatabaseDataGate();

                    break;
            }

            dataGate.Settings = settings;

            return dataGate;
        }
    }
}
