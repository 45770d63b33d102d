using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Meteo
{
    /// <summary>
    /// Декодер GRIB-1 файлов ветра: общее состояние разбора (файлы U и V, пара UV, сетка,
    /// настройки, таблицы БД), журнал и запуск.
    /// Запуск: Main(new[] { "файл настроек.xml" }) или Decode(файл настроек, соединение с БД).
    /// Файлы из папки GRIBsPath раскодируются парами U/V; при Ins_Meteo_Inform="True" ветер
    /// попадает в MeteoStorage (и сохраняется в MeteoData.dat / MeteoClim.dat рабочей папки),
    /// при InsBD="True" - в БД через переданное IMeteoDataConnection.
    /// </summary>
    public static class GRIB_decode
    {
        /// <summary>Раскодированный файл U.</summary>
        public static FileStructure fileU = new FileStructure();
        /// <summary>Раскодированный файл V.</summary>
        public static FileStructure fileV = new FileStructure();
        /// <summary>Пара U/V для записи.</summary>
        public static file UV = new file();
        public static ConfigurationFile_XML Config;
        public static grid Grid = new grid();
        public static DBWorks.TableMeteoConfig MeteoConfig = new DBWorks.TableMeteoConfig();
        public static DBWorks.TableMeteoData MeteoData = new DBWorks.TableMeteoData();
        public static DBWorks.TableMeteoClim MeteoClim = new DBWorks.TableMeteoClim();
        /// <summary>Запись METEO_CONFIG для текущего запуска уже сделана.</summary>
        public static bool already;
        /// <summary>Число ошибок за запуск.</summary>
        public static int Error;

        /// <summary>
        /// Что выводить в консоль (атрибуты Useful, Decoding, Errors, InsertDB настроек).
        /// </summary>
        public static class WrCons
        {
            public static bool Useful;
            public static bool Decoding;
            public static bool Errors;
            public static bool Insert;
        }

        /// <summary>
        /// Журнал декодера: файл LogPath из настроек и консоль.
        /// </summary>
        public static class Logwr
        {
            private static readonly object _lock = new object();

            /// <param name="message">Текст</param>
            /// <param name="toFile">Писать в файл журнала</param>
            /// <param name="isError">Это ошибка</param>
            /// <param name="toConsole">Выводить в консоль</param>
            public static void AddLog(string message, bool toFile, bool isError, bool toConsole)
            {
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + (isError ? " ERROR " : " ") + message;
                if (toConsole)
                    Console.WriteLine(line);
                if (!toFile || ReferenceEquals(null, Config) || string.IsNullOrEmpty(Config.GetPathToBigLog()))
                    return;
                try
                {
                    lock (_lock)
                        File.AppendAllText(Config.GetPathToBigLog(), line + Environment.NewLine);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }

        /// <summary>
        /// Учет ошибок: каждая ошибка считается в Error и пишется в журнал.
        /// </summary>
        public static class ErrorMessage
        {
            public static void ErrorFound(string place, Exception ex)
            {
                Error++;
                Logwr.AddLog(place + ": " + ex.Message, true, true, WrCons.Errors);
            }
        }

        /// <summary>
        /// Запуск декодера. args[0] - файл настроек (по умолчанию Settings/GRIB_decode.xml рядом с программой).
        /// Возвращает 0, если раскодирована хотя бы одна пара и ошибок не было.
        /// </summary>
        public static int Main(string[] args)
        {
            string settings = args.Length > 0
                ? args[0]
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings", "GRIB_decode.xml");
            int pairs = Decode(settings, null);
            Console.WriteLine("Пар раскодировано: " + pairs + ", ошибок: " + Error);
            return pairs > 0 && Error == 0 ? 0 : 1;
        }

        /// <summary>
        /// Читает настройки и раскодирует все пары файлов папки GRIBsPath.
        /// connection нужен, только если в настройках InsBD="True".
        /// Возвращает число раскодированных пар.
        /// </summary>
        public static int Decode(string settingsFile, IMeteoDataConnection connection)
        {
            Error = 0;
            already = false;
            Config = new ConfigurationFile_XML(settingsFile);
            Config.GetWriteConsole();
            Config.GetTrimCoordinates();
            if (Config.GetInsBD())
            {
                if (ReferenceEquals(null, connection))
                    throw new ArgumentNullException("connection", "InsBD=\"True\" требует соединения с БД");
                new DBWorks(connection);
            }

            // MeteoFile checks its files with FileIOPermission, which needs an absolute path.
            string path = Path.GetFullPath(Config.GetPathToFiles());
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()) && !path.EndsWith("\\"))
                path += Path.DirectorySeparatorChar;
            Logwr.AddLog("Папка с файлами: " + path, true, false, WrCons.Useful);

            // Файлы GRIB получают имена по содержимому (MakeName), по которым U находит свой V.
            foreach (string name in Directory.GetFiles(path).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToList())
            {
                if (IsDecodedFile(name))
                    continue;
                string newName;
                using (BinaryReader binr = new BinaryReader(File.OpenRead(path + name)))
                    newName = new MeteoFile(path, name).MakeName(binr, name);
                if (!string.IsNullOrEmpty(newName) && newName != name && !File.Exists(path + newName))
                    File.Move(path + name, path + newName);
            }

            int pairs = 0;
            bool data = false, clim = false;
            HashSet<string> done = new HashSet<string>();
            foreach (string name in Directory.GetFiles(path).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToList())
            {
                if (done.Contains(name))
                    continue;
                try
                {
                    MeteoFile meteoFile = new MeteoFile(path, name);
                    string ext = Path.GetExtension(name).ToLowerInvariant();
                    if (IsDecodedFile(name))
                        meteoFile.TakeUVNamesDecoded();
                    else
                        meteoFile.TakeUVNames();
                    string uName = meteoFile.GetFileUName(), vName = meteoFile.GetFileVName();
                    if (string.IsNullOrEmpty(uName) || string.IsNullOrEmpty(vName) || !meteoFile.ReadyToRead())
                        continue;
                    done.Add(uName);
                    done.Add(vName);
                    UV.FileUName = uName;
                    UV.FileVName = vName;
                    Logwr.AddLog("Пара файлов: " + uName + " и " + vName, true, false, WrCons.Useful);

                    if (ext == ".bin" || ext == ".gis")
                    {
                        MeteoFile.Decoded decoded = new MeteoFile.Decoded();
                        decoded.OpenRead(path, uName, vName);
                        UV.Allocate(new FileInfo(path + uName).Length / 4);
                        try
                        {
                            if (ext == ".bin")
                            {
                                decoded.DecodeBinFiles(uName, vName);
                                MeteoStorage.MeteoDataStorage.AnalizDate = fileU.DateOfCreation;
                                data = true;
                            }
                            else
                            {
                                decoded.DecodeGisFiles(uName, vName);
                                clim = true;
                            }
                        }
                        finally
                        {
                            decoded.Close();
                        }
                    }
                    else
                    {
                        meteoFile.OpenRead();
                        try
                        {
                            meteoFile.ReadParts012();
                            meteoFile.ReadPart4();
                            if (ReferenceEquals(null, fileU.ArrayOfValues) || ReferenceEquals(null, fileV.ArrayOfValues))
                                continue;
                            UV.Allocate(Math.Max(fileU.NI * fileU.NJ, fileU.ArrayOfValues.Length));
                            if (!already && Config.GetInsBD())
                                MeteoConfig.InsertMeteoConfig(UV);
                            meteoFile.BDInsert();
                            MeteoStorage.MeteoDataStorage.AnalizDate = fileU.DateOfCreation;
                            data = true;
                        }
                        finally
                        {
                            meteoFile.Close();
                        }
                    }
                    pairs++;

                    if (Config.MoveFiles() && !string.IsNullOrEmpty(Config.GetPathToNewPlace()))
                    {
                        Directory.CreateDirectory(Config.GetPathToNewPlace());
                        foreach (string n in new[] { uName, vName })
                            File.Move(path + n, Path.Combine(Config.GetPathToNewPlace(), n));
                    }
                }
                catch (Exception ex)
                {
                    ErrorMessage.ErrorFound("MP.Error IN GRIB_decode.Decode " + name, ex);
                }
            }

            // Прогноз считается загруженным в БД после последней пары.
            if (data && already && Config.GetInsBD())
                MeteoConfig.MeteoConfigUpdate(Error, UV);
            if (Config.GetInsMeteoInf())
            {
                if (data) MeteoStorage.SaveMeteoData();
                if (clim) MeteoStorage.SaveMeteoClim();
            }
            Logwr.AddLog("Раскодировано пар: " + pairs + ", ошибок: " + Error, true, false, WrCons.Useful);
            return pairs;
        }

        private static bool IsDecodedFile(string name)
        {
            string ext = Path.GetExtension(name).ToLowerInvariant();
            return ext == ".bin" || ext == ".gis";
        }
    }
}
