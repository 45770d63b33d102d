/*
 * Holds decoded wind components (U, V) in memory in two stores, one for forecasts and one for
 * climate, both static on MeteoStorage, and writes them to a binary file, a text file or the
 * database. MeteoDataManager nests height, then forecast step, then cell id; MeteoClimManger nests
 * cell id, then height, then date. SetWind fills a store and keeps the first value for each key.
 * UploadAllToBase inserts a configuration row, then one row per stored cell under its id, then
 * updates that configuration. The Save and Load pairs serialize or replace a whole store, with
 * default file names in the working directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BaseCommonLibrary;
using ZENDALOR;

namespace Meteo
{
    [Serializable]
    public class BaseMeteoCell
    {
        public BaseMeteoCell() { }
        public BaseMeteoCell(float U, float V)
        {
            this.U = U;
            this.V = V;
        }

        public float U;
        public float V;

        public override string ToString()
        {
            return "U=" + U + " V=" + V;
        }
        /// <summary>
        /// Возвращает строку представляющую ветер в SQL функций
        /// </summary>
        public string ToSQLString()
        {
            // Joins the values with ':', e.g. U=1.5, V=-2 gives "1.5:-2"; number formatting
            // follows the current culture.
            return U + ":" + V;
        }
    }


    /// <summary>
    /// Класс метеопрогноза в одной точке
    /// </summary>
    [Serializable]
    public class MeteoCellData : BaseMeteoCell
    {
        public MeteoCellData() { }
        public MeteoCellData(float U, float V, int height, int cellId, int forecast) : base(U, V)
        {
            Height = height;
            CellId = cellId;
            Forecast = forecast;
        }

        /// <summary>
        /// Copies only U and V from UV; the given cell object itself is not kept.
        /// </summary>
        public MeteoCellData(BaseMeteoCell UV, int height, int cellId, int forecast) : base(UV.U, UV.V)
        {
            Height = height;
            CellId = cellId;
            Forecast = forecast;
        }

        public int Height;
        public int CellId;
        public int Forecast;
    }

    /// <summary>
    /// Класс метеопрогноза в одной точке
    /// </summary>
    [Serializable]
    public class MeteoCellClim : BaseMeteoCell
    {
        public MeteoCellClim() { }
        public MeteoCellClim(float U, float V, int height, int cellId, DateTime data) : base(U, V)
        {
            Height = height;
            CellId = cellId;
            Data = data;
        }

        public int Height;
        public int CellId;
        public DateTime Data;
    }
    [Serializable]
    public static class MeteoStorage
    {
        /// <summary>
        /// Writes MeteoDataStorage to MeteoData.dat in the working directory; any failure is
        /// printed to the console and reported as false instead of thrown.
        /// </summary>
        public static bool SaveMeteoData()
        {
            try
            {
                string fileName = "MeteoData.dat";
                StaticSerializer.SerializeToBinary(fileName, MeteoDataStorage);
                return true;
            }
            catch (Exception error)
            {
                Console.WriteLine(error.Message);
                return false;
            }
        }
        public static bool SaveMeteoData(string fileName)
        {
            try
            {
                StaticSerializer.SerializeToBinary(fileName, MeteoDataStorage);
                return true;
            }
            catch (Exception error)
            {
                Console.WriteLine(error.Message);
                return false;
            }
        }
        public static bool SaveMeteoClim()
        {
            try
            {
                string fileName = "MeteoClim.dat";
                StaticSerializer.SerializeToBinary(fileName, MeteoClimStorage);
                return true;
            }
            catch (Exception error)
            {
                Console.WriteLine(error.Message);
                return false;
            }
        }
        public static bool SaveMeteoClim(string fileName)
        {
            try
            {
                StaticSerializer.SerializeToBinary(fileName, MeteoClimStorage);
                return true;
            }
            catch (Exception error)
            {
                Console.WriteLine(error.Message);
                return false;
            }
        }
        /// <summary>
        /// Replaces MeteoDataStorage with the deserialized object. If reading or the cast fails,
        /// the message is printed, false is returned and the current store stays in place.
        /// </summary>
        public static bool LoadMeteoData()
        {
            try
            {
                string fileName = "MeteoData.dat";
                MeteoDataStorage = (MeteoDataManager)StaticSerializer.DeserializeFromBinary(fileName);
                return true;
            }
            catch (Exception error)
            {
                Console.WriteLine(error.Message);
                return false;
            }            
        }
        public static bool LoadMeteoData(string fileName)
        {
            try
            {
                MeteoDataStorage = (MeteoDataManager)StaticSerializer.DeserializeFromBinary(fileName);
                return true;
            }
            catch (Exception error)
            {
                Console.WriteLine(error.Message);
                return false;
            }
        }
        public static bool LoadMeteoClim()
        {
            try
            {
                string fileName = "MeteoClim.dat";
                MeteoClimStorage = (MeteoClimManger)StaticSerializer.DeserializeFromBinary(fileName);
                return true;
            }
            catch (Exception error)
            {
                Console.WriteLine(error.Message);
                return false;
            }
        }
        public static bool LoadMeteoClim(string fileName)
        {
            try
            {
                MeteoClimStorage = (MeteoClimManger)StaticSerializer.DeserializeFromBinary(fileName);
                return true;
            }
            catch (Exception error)
            {
                Console.WriteLine(error.Message);
                return false;
            }
        }
        /// <summary>
        /// Process-wide stores that DBWorks fills and the Load methods replace; they start empty.
        /// </summary>
        public static MeteoDataManager MeteoDataStorage = new MeteoDataManager();
        public static MeteoClimManger MeteoClimStorage = new MeteoClimManger();
    }

    [Serializable]
    public abstract class BaseMeteoInformation
    {
        protected BaseMeteoInformation() { }

        /// <summary>
        /// Spacing between grid points, used by DecodeCellId.
        /// </summary>
        public double GridStep;

        public int MeteoConfigId;

        public DateTime AnalizDate;
        public abstract void LoadData(IMeteoDataConnection mConnection);

        public abstract List<Tuple<Coordinate, BaseMeteoCell>> GetLayer(int height, int forecast);

        /// <summary>
        /// Cell ids start at 1 and run in rows of 288: the row index (cellId - 1) / 288 and the
        /// column index (cellId - 1) % 288 are each multiplied by GridStep. With GridStep 1.25, id
        /// 1 gives (0, 0), and id 290 gives row 1, column 1, so (1.25, 1.25).
        /// </summary>
        public Coordinate DecodeCellId(int cellId)
        {
            return Coordinate.FromGeographical((((cellId - 1) / 288) * GridStep), (((cellId - 1) % 288) * GridStep));
        }
    }

    [Serializable]
    public class MeteoDataManager : BaseMeteoInformation
    {
        /// <summary>
        /// Creates the height and forecast levels on first use, then adds the cell only if it is
        /// not stored yet, so a repeated key keeps its first wind and the new one is dropped. Key
        /// checks scan the key collections with Any instead of using a hash lookup.
        /// </summary>
        public void SetWind(float U, float V, 
            int cellId, int height, int forecast)
        {
            if (!Data.Keys.Any(i => i == height)) Data.Add(height,
                new Dictionary<int, Dictionary<int, BaseMeteoCell>>());
            if (!Data[height].Keys.Any(i => i == forecast)) Data[height].Add(forecast,
                new Dictionary<int, BaseMeteoCell>());
            if (!Data[height][forecast].Keys.Any(i => i == cellId)) Data[height][forecast].Add(cellId,
                new BaseMeteoCell(U, V));

        }
        /// <summary>
        /// Returns null when any of the three keys is missing.
        /// </summary>
        public BaseMeteoCell GetWind(int cellId, int height, int forecast)
        {
            if (!Data.Keys.Any(i => i == height)) return null;
            if (!Data[height].Keys.Any(i => i == forecast)) return null;
            if (!Data[height][forecast].Keys.Any(i => i == cellId)) return null;
            return Data[height][forecast][cellId];
        }
        /// <summary>
        /// The configuration row is inserted before the cells so that each cell row can carry its
        /// id, and it is updated after the last cell. Iteration runs under a lock on Data, and the
        /// row count and elapsed time are logged.
        /// </summary>
        public void UploadAllToBase()
        {
            GRIB_decode.Logwr.AddLog("Данные добавляются в базу данных", true, false, GRIB_decode.WrCons.Insert);
            DateTime t1 = DateTime.Now;
            int count = 0;
            decimal MC_id = GRIB_decode.MeteoConfig.InsertMeteoConfig(GridStep, AnalizDate);
            lock (Data)
            {
                foreach (var height in Data.Keys)
                {
                    foreach (var forecast in Data[height].Keys)
                    {
                        foreach (var cell in Data[height][forecast].Keys)
                        {
                            count++;
                            GRIB_decode.MeteoData.InsertAll(MC_id,
                                new MeteoCellData(Data[height][forecast][cell],
                                height, cell, forecast));
                        }
                    }
                }
            }
            GRIB_decode.MeteoConfig.MeteoConfigUpdate(MC_id);
            GRIB_decode.Logwr.AddLog("Добавленно " + count + " строк", true, false, GRIB_decode.WrCons.Insert);
            DateTime t2 = DateTime.Now;
            TimeSpan b = t2 - t1;
            GRIB_decode.Logwr.AddLog("Обработка заняла " + b, true, false, GRIB_decode.WrCons.Insert);
        }

        public void GenerateTextFile()
        {
            GRIB_decode.Logwr.AddLog("Формируется Текстовый файл", true, false, GRIB_decode.WrCons.Insert);
            DateTime t1 = DateTime.Now;
            int count = 0;
            // The old file is deleted first, so the writer below, opened in append mode, starts on
            // an empty file.
            if (File.Exists("Meteo_data.txt"))
            {
                File.Delete("Meteo_data.txt");
            }
            string NamePath = String.Empty;
            StreamWriter Wr = new StreamWriter(NamePath + "Meteo_data.txt", true);
            // With database insertion on, a configuration row is created first and its id ends
            // each line. Otherwise MC_id is -1, and the literal text ":/mconf_id/" is written in
            // its place.
            decimal MC_id = GRIB_decode.Config.GetInsBD() ? GRIB_decode.MeteoConfig.InsertMeteoConfig(GridStep, AnalizDate) : -1;
            string ConfigId = MC_id >= 0 ? ":" + MC_id : ":/mconf_id/";
            
            lock (Data)
            {
                foreach (var height in Data.Keys)
                {
                    string PartOfString = ":" + Convert.ToString(height) + ":";
                    foreach (var forecast in Data[height].Keys)
                    {
                        string PartOfString2 = PartOfString + forecast + ":";
                        foreach (var cell in Data[height][forecast].Keys)
                        {
                            count++;
                            // Each line reads U:V:height:forecast:cell:config; e.g. U=1.5, V=-2,
                            // height 850, forecast 6, cell 42 and id 7 give "1.5:-2:850:6:42:7".
                            Wr.WriteLine(Data[height][forecast][cell].ToSQLString() + PartOfString2 + cell + ConfigId);
                        }
                    }
                }
            }
            // The configuration row is updated only when it was created above.
            if (GRIB_decode.Config.GetInsBD())
            { 
                GRIB_decode.MeteoConfig.MeteoConfigUpdate(MC_id); 
            }
            Wr.Close();
                       
            GRIB_decode.Logwr.AddLog("Добавленно " + count + " строк", true, false, GRIB_decode.WrCons.Insert);
            DateTime t2 = DateTime.Now;
            TimeSpan b = t2 - t1;
            GRIB_decode.Logwr.AddLog("Генерация текстового файла заняла" + b, true, false, GRIB_decode.WrCons.Insert);     
        }

        #region Фабричные методы
        public List<int> GetHights()
        {
            return Data.Keys.ToList();
        }
        /// <summary>
        /// Cells and forecasts are read from the first height (and its first forecast) only, so
        /// they assume every level holds the same keys; on an empty store, First throws
        /// InvalidOperationException.
        /// </summary>
        public List<int> GetCells()
        {
            return Data.First().Value.First().Value.Keys.ToList();
        }
        public List<int> GetForecasts()
        {
            return Data.First().Value.Keys.ToList();
        }
        #endregion

        /// <summary>
        /// Calls GetAllMeteo on the given connection; a failure is logged and rethrown to the
        /// caller.
        /// </summary>
        public override void LoadData(IMeteoDataConnection mConnection)
        {
            try
            {
                mConnection.GetAllMeteo();
            }
            catch(Exception er)
            {
                Utils.Log.Add("Ошибка загрузки метео-прогноза", er);
                throw;
            }
        }

        /// <summary>
        /// Returns null when the height or forecast is absent. Otherwise it returns one entry per
        /// stored cell with its decoded coordinate, and the list is empty only if the level exists
        /// but holds no cells.
        /// </summary>
        public override List<Tuple<Coordinate, BaseMeteoCell>> GetLayer(int height, int forecast)
        {
            if (!Data.ContainsKey(height)) return null;
            if (!Data[height].ContainsKey(forecast)) return null;
            List<Tuple<Coordinate, BaseMeteoCell>> a = new List<Tuple<Coordinate, BaseMeteoCell>>();
            foreach (var key in Data[height][forecast].Keys)
            {
                a.Add(new Tuple<Coordinate, BaseMeteoCell>(DecodeCellId(key), Data[height][forecast][key]));
            }
            return a;
        }

        /// <summary>
        /// Counts come from the first height and its first forecast, and First throws on an empty
        /// store.
        /// </summary>
        public override string ToString()
        {
            return "HeightsCount=" + Data.Count + " ForecastCount=" + Data.First().Value.Keys.Count +
                " CellsCount=" + Data.First().Value.First().Value.Keys.Count;
        }

        private Dictionary<int, Dictionary<int, Dictionary<int, BaseMeteoCell>>> Data = new Dictionary<int, Dictionary<int, Dictionary<int, BaseMeteoCell>>>();

    }

    /// <summary>
    /// Класс описывает метеопрогноз на сетке для одной координаты
    /// </summary>
    [Serializable]
    public class MeteoClimManger : BaseMeteoInformation
    {
        /// <summary>
        /// Keys are cell id, then height, then date; as in MeteoDataManager.SetWind, an existing
        /// key keeps its first value. The stored MeteoCellClim carries its own keys, which
        /// UploadAllToBase passes on unchanged.
        /// </summary>
        public void SetWind(float U, float V,
            int cellId, int height, DateTime date)
        {
            if (!Climate.Keys.Any(i => i == cellId)) Climate.Add(cellId,
                new Dictionary<int, Dictionary<DateTime, MeteoCellClim>>());
            if (!Climate[cellId].Keys.Any(i => i == height)) Climate[cellId].Add(height,
                new Dictionary<DateTime, MeteoCellClim>());
            if (!Climate[cellId][height].Keys.Any(i => i == date)) Climate[cellId][height].Add(date,
                new MeteoCellClim(U, V, height, cellId, date));

        }
        /// <summary>
        /// Returns null when any of the three keys is missing.
        /// </summary>
        public MeteoCellClim GetWind(int cellId, int height, DateTime date)
        {
            if (!Climate.Keys.Any(i => i == cellId)) return null;
            if (!Climate[cellId].Keys.Any(i => i == height)) return null;
            if (!Climate[cellId][height].Keys.Any(i => i == date)) return null;
            return Climate[cellId][height][date];
        }

        /// <summary>
        /// Follows the same order as MeteoDataManager.UploadAllToBase, but the configuration row
        /// gets no analysis date and each stored MeteoCellClim is sent as it is.
        /// </summary>
        public void UploadAllToBase()
        {
            GRIB_decode.Logwr.AddLog("Данные добавляются в базу данных", true, false, GRIB_decode.WrCons.Insert);
            DateTime t1 = DateTime.Now;
            int count = 0;
            decimal MC_id = GRIB_decode.MeteoConfig.InsertMeteoConfig(GridStep, null);
            lock (Climate)
            {
                foreach (var list_of_h in Climate.Values)
                {
                    foreach (var list_of_d in list_of_h.Values)
                    {
                        foreach (var clim in list_of_d.Values)
                        {
                            count++;
                            GRIB_decode.MeteoClim.InsertAll(MC_id, clim);
                        }
                    }
                }
            }
            GRIB_decode.MeteoConfig.MeteoConfigUpdate(MC_id);
            GRIB_decode.Logwr.AddLog("Добавленно " + count + " строк", true, false, GRIB_decode.WrCons.Insert);
            DateTime t2 = DateTime.Now;
            TimeSpan b = t2 - t1;
            GRIB_decode.Logwr.AddLog("Обработка заняла " + b, true, false, GRIB_decode.WrCons.Insert);
        }
        #region Фабричные методы
        /// <summary>
        /// Heights come from the first cell and dates from that cell's first height; on an empty
        /// store, these and GetDatas throw InvalidOperationException.
        /// </summary>
        public List<int> GetHights()
        {
            return Climate.First().Value.Keys.ToList();
        }
        public List<int> GetCells()
        {
            return Climate.Keys.ToList();
        }
        public List<DateTime> GetDatas()
        {
            return Climate.First().Value.First().Value.Keys.ToList();
        }
        #endregion

        private Dictionary<int, Dictionary<int, Dictionary<DateTime, MeteoCellClim>>> Climate =
            new Dictionary<int, Dictionary<int, Dictionary<DateTime, MeteoCellClim>>>();

        public override void LoadData(IMeteoDataConnection mConnection)
        {
        }

        /// <summary>
        /// Returns a new empty list for every height and forecast.
        /// </summary>
        public override List<Tuple<Coordinate, BaseMeteoCell>> GetLayer(int height, int forecast)
        {
            return new List<Tuple<Coordinate, BaseMeteoCell>>();
        }
    }
}
