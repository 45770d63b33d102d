/*
 * Writes decoded GRIB wind data either straight to the database or into the in-memory stores of
 * MeteoStorage. The nested table classes have no state of their own: all of them share the static
 * Conn set by the DBWorks constructor. A DBWorks must therefore be constructed before any nested
 * method that uses Conn is called, and a later construction switches every instance to the new
 * connection. Each method that takes a file calls its MakeWindFile before using its data.
 */
using System;
using BaseCommonLibrary;

/// <summary>
/// Пространство имен работы с базой данных
/// </summary>
namespace Meteo
{
    public class DBWorks
    {
        /// <summary>
        /// Соединение с базой данных
        /// </summary>
        private static IMeteoDataConnection Conn;

        /// <summary>
        /// Конструктор 
        /// </summary>
        /// <param name="Connection">класс соединения</param>
        public DBWorks(IMeteoDataConnection Connection)
        {
            Conn = Connection;
        }

        public class TableMeteoConfig
        {
            /// <summary>
            /// Inserts the configuration row and keeps the returned id on UV. For any file type
            /// other than "1a", it also sets the GRIB_decode.already flag.
            /// </summary>
            public void InsertMeteoConfig(file UV)
            {
                UV.MakeWindFile();
                UV.MeteoConfigId = Conn.InsertMeteoConfig(UV);
                if (GRIB_decode.Config.GetFileType() != "1a")
                {
                    GRIB_decode.already = true;
                }
            }
            /// <summary>
            /// Used by the bulk uploads in MeteoStorage: it returns the new configuration id, which
            /// every later InsertAll call and the closing MeteoConfigUpdate must receive.
            /// AnalizDate is null for climate uploads.
            /// </summary>
            public decimal InsertMeteoConfig(double GridStep, DateTime? AnalizDate)
            {
                return Conn.InsertMeteoConfig(GridStep, AnalizDate);
            }
            public void MeteoConfigUpdate(decimal MC_id)
            {
                Conn.MeteoConfigUpdate(MC_id);
            }
            /// <summary>
            /// Reports an error code for the configuration of UV; InsertMeteoClim calls this with
            /// GRIB_decode.Error when database insertion is on.
            /// </summary>
            public void MeteoConfigUpdate(int Error, file UV)
            {
                UV.MakeWindFile();
                Conn.MeteoConfigUpdate(Error, UV);
            }
        }

        /// <summary>
        /// Класс для выгрузки данных GRIB-файлов
        /// в таблицу с метео-данными в БД.
        /// </summary>
        public class TableMeteoData
        {
            /// <summary>
            /// Метод записывающий данные ветра в таблицу meteo_data
            /// </summary>
            /// <param name="UV">обертка для хранения различных данных GRIB-файла</param>
            public void InsertMeteoData(file UV)
            {
                UV.MakeWindFile();
                Conn.InsertMeteoData(UV);
            }
            /// <summary>
            /// Добавляет данные ветра из GRIB-файлов в словарь метео-прогноза.
            /// </summary> 
            /// <param name="UV">обертка для хранения различных данных GRIB-файла</param>
            public void InsertMeteoDataInf(file UV)
            {
                UV.MakeWindFile();
                try
                {
                    GRIB_decode.Logwr.AddLog("Данные добавляются в словарь из файлов: " + UV.FileUName + " и " + UV.FileVName,
                                 true, false, GRIB_decode.WrCons.Insert);
                    DateTime t1 = DateTime.Now;

                    // Each file overwrites the store's grid step, so it reflects the last file
                    // added.
                    MeteoStorage.MeteoDataStorage.GridStep = UV.GridStep;

                    // Copies the first UV.p points of NewGrid, using UV.P1 as the forecast key and
                    // casting CellId to int. A point whose height, forecast and cell are already
                    // stored keeps its first value, because SetWind never overwrites.
                    for (uint i = 0; i < UV.p; i++)
                    {
                        MeteoStorage.MeteoDataStorage.SetWind(
                                UV.NewGrid[i].U, 
                                UV.NewGrid[i].V, 
                                (int)UV.NewGrid[i].CellId, 
                                UV.Height, 
                                UV.P1
                            );
                    }

                    GRIB_decode.Logwr.AddLog("Добавленно " + UV.p + " строк", true, false, GRIB_decode.WrCons.Insert);
                    DateTime t2 = DateTime.Now;
                    TimeSpan b = t2 - t1;
                    GRIB_decode.Logwr.AddLog("Обработка заняла " + b, true, false, GRIB_decode.WrCons.Insert);
                }
                catch (Exception e)
                {
                    // Logs the exception, then follows the InnerException chain to its innermost
                    // exception and logs that too; nothing is rethrown to the caller.
                    Utils.Log.Add(e);
                    while (!ReferenceEquals(null, e.InnerException))
                        e = e.InnerException;
                    Utils.Log.Add(e);
                }
            }
            /// <summary>
            /// Inserts one stored cell under the id from InsertMeteoConfig(GridStep, AnalizDate);
            /// MeteoDataManager.UploadAllToBase calls it once per cell.
            /// </summary>
            public void InsertAll(decimal MC_id, MeteoCellData UV)
            {
                Conn.InsertMeteoDataInf(MC_id, UV);
            }
        }
        public class TableMeteoClim
        {
            /// <summary>
            /// Метод записывающий климатические данные ветра в таблицу meteo_clim
            /// </summary>
            /// <param name="UV">обертка для хранения различных данных GRIB-файла</param>
            public void InsertMeteoClim(file UV)
            {
                UV.MakeWindFile();
                Conn.InsertMeteoClim(UV);
                // Afterwards, when database insertion is enabled, the configuration of UV is
                // updated with the current GRIB_decode.Error code.
                if (GRIB_decode.Config.GetInsBD())
                {
                    GRIB_decode.MeteoConfig.MeteoConfigUpdate(GRIB_decode.Error, UV);
                }
            }
            /// <summary>
            /// Добавляет климатические данные ветра из GRIB-файлов в словарь климата.
            /// </summary>
            /// <param name="UV">обертка для хранения различных данных GRIB-файла</param>
            public void InsertMeteoClimInf(file UV)
            {
                UV.MakeWindFile();
                try
                {
                    GRIB_decode.Logwr.AddLog("Данные добавляются в словарь из файлов: " + UV.FileUName + " и " + UV.FileVName,
                                 true, false, GRIB_decode.WrCons.Insert);
                    DateTime t1 = DateTime.Now;
                    MeteoStorage.MeteoClimStorage.GridStep = UV.GridStep;
                    for (uint i = 0; i < UV.p; i++)
                    {
                        // Works like InsertMeteoDataInf, but fills the climate store and keys each
                        // point by UV.DateOfCreation instead of a forecast step.
                        MeteoStorage.MeteoClimStorage.SetWind(UV.NewGrid[i].U,
                            UV.NewGrid[i].V,
                            (int)(UV.NewGrid[i].CellId),
                            UV.Height,
                            UV.DateOfCreation);
                    }
                    GRIB_decode.Logwr.AddLog("Добавленно " + UV.p + " строк", true, false, GRIB_decode.WrCons.Insert);
                    DateTime t2 = DateTime.Now;
                    TimeSpan b = t2 - t1;
                    GRIB_decode.Logwr.AddLog("Обработка заняла " + b, true, false, GRIB_decode.WrCons.Insert);
                }
                catch (Exception e)
                {
                    Utils.Log.Add(e);
                    while (!ReferenceEquals(null, e.InnerException))
                        e = e.InnerException;
                    Utils.Log.Add(e);
                }
            }
            /// <summary>
            /// MeteoClimManger.UploadAllToBase calls this once per stored climate cell.
            /// </summary>
            public void InsertAll(decimal MC_id, MeteoCellClim UV)
            {
                Conn.InsertMeteoClimInf(MC_id, UV);
            }
        }
    }
}
