/*
 * Computes terrain heights at geographic coordinates from one of two sources. The first is a set
 * of raster tiles, each a binary .DEM sample file with a .HDR text header. The second is a single
 * grid held in Relief.Current, loaded from a serialized Relief.dat or parsed from a text file. All
 * shared state lives in Relief's static members: UseNASA picks the source, ReliefFileList holds
 * the tile headers (filled on first lookup when empty), and UseCache decides whether samples read
 * from disk are kept in each header's Cells matrix. A height lookup finds the covering tile or
 * grid cell, reads the four surrounding samples and blends them bilinearly. Runway is a separate
 * Coordinate subclass carrying direction, length and width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using BaseCommonLibrary;
using System.ComponentModel;
using ZENDALOR;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZENDALOR
{
    /// <summary>
    /// Stateless holder of static relief routines; its constructors keep no data, and every lookup
    /// works on the static state of Relief.
    /// </summary>
    public class ReliefManager
    {
        public ReliefManager()
        {
        }

        public ReliefManager(MeteoGridCell other)
            : this()
        {
        }

        /// <summary>
        /// Serialization constructor that reads nothing from info, since the class has no instance
        /// fields.
        /// </summary>
        protected ReliefManager(SerializationInfo info, StreamingContext context)
        {

        }

        /// <summary>
        /// Возвращает высоту рельефа для указанной координаты из НАСА
        /// </summary>
        /// <param name="calcCoord"></param>
        /// <returns></returns>
        private static double? GetHeightNASA(Coordinate calcCoord)
        {
            try
            {
                // When the tile list is empty the folder is scanned first; a missing data folder
                // gives null, but a scan that finds no headers still continues and ends at the
                // null tile check below.
                if (ReferenceEquals(null, Relief.ReliefFileList) ||
                    Relief.ReliefFileList.Count == 0) if (!LoadReliefFromFolderNASA()) return null;
                // Null here means no loaded tile's bounding box contains the point.
                var currentFile = GetCurrentNASAFile(calcCoord);
                if (ReferenceEquals(null, currentFile)) return null;

                int XIndex, YIndex;
                // XIndex counts columns east from the tile's west edge, YIndex counts rows south
                // from its north edge, both truncated to the node at or before the point.
                CalcIndexes(calcCoord, currentFile, out XIndex, out YIndex);
                // OrigX and OrigY are the coordinates of that node, and d1 and d2 are the point's
                // fractional offset from it in steps. Example: west edge 30, XStep 0.01, longitude
                // 30.025 gives XIndex 2, OrigX 30.02 and d1 0.5.
                decimal OrigX = (decimal)currentFile.UpLeftCorner.Longitude + currentFile.XStep * XIndex;
                decimal OrigY = (decimal)currentFile.UpLeftCorner.Latitude - currentFile.YStep * YIndex;
                var d1 = (double)(((decimal)calcCoord.Longitude - OrigX) / currentFile.XStep);
                var d2 = (double)((OrigY - (decimal)calcCoord.Latitude) / currentFile.YStep);

                // A negative fraction means the chosen node lies past the point, so stepping back
                // one cell and adding 1 keeps the same position with d1 in 0..1. For example,
                // index 0 with d1 -0.3 becomes index -1 with d1 0.7.
                if (d1 < 0)
                {
                    XIndex--;
                    d1 = d1 + 1;
                }
                if (d2 < 0)
                {
                    YIndex--;
                    d2 = d2 + 1;
                }

                // Высоты соседних клеток
                var h1 = GetHeightCell(YIndex, XIndex, currentFile);
                // h2 is the east neighbour, h3 the south neighbour (rows grow southward in tiles)
                // and h4 the diagonal one.
                var h2 = GetHeightCell(YIndex, XIndex + 1, currentFile);
                var h3 = GetHeightCell(YIndex + 1, XIndex, currentFile);
                var h4 = GetHeightCell(YIndex + 1, XIndex + 1, currentFile);

                // Bilinear blend: each corner is weighted by the area of the sub-rectangle
                // opposite it, and the weights sum to 1. Example: d1 0.5, d2 0.25 and corners 100,
                // 200, 300, 400 give 37.5 + 75 + 37.5 + 50 = 200.
                return h1 * (1 - d2) * (1 - d1)
                       + h2 * d1 * (1 - d2)
                       + h3 * (1 - d1) * d2
                       + h4 * d2 * d1;
            }

            catch (Exception)
            {
            }
            // Any exception raised during the lookup ends here and yields 0, whereas a point with
            // no covering tile yields null.
            return 0;
        }

        private static void CalcIndexes(Coordinate calcCoord, ReliefHeaderFile currentFile, out int XIndex, out int YIndex)
        {
            // Both indexes stay -1 when no tile was found.
            XIndex = YIndex = -1;
            if (ReferenceEquals(null, currentFile)) return;            
            // Dividing by the step and casting to int truncates toward zero, so with step 0.01 an
            // offset of 0.029 gives index 2.
            XIndex = (int)((decimal)(calcCoord.Longitude - currentFile.UpLeftCorner.Longitude) / currentFile.XStep);
            // The latitude difference is taken from the north edge downward because tile rows are
            // stored north to south.
            YIndex = (int)((decimal)(currentFile.UpLeftCorner.Latitude - calcCoord.Latitude) / currentFile.YStep);
        }

        private static ReliefHeaderFile GetCurrentNASAFile(Coordinate calcCoord)
        {
            // Returns the first header in list order whose box contains the point, edges included,
            // so a point on a shared border goes to the tile added first; null if none matches.
            return Relief.ReliefFileList.Find(hdr =>
                calcCoord.Longitude >= hdr.UpLeftCorner.Longitude
                && calcCoord.Longitude <= hdr.RightDownCorner.Longitude
                && calcCoord.Latitude >= hdr.RightDownCorner.Latitude
                && calcCoord.Latitude <= hdr.UpLeftCorner.Latitude);
        }

        private static short GetHeightCell(int YIndex, int XIndex, ReliefHeaderFile relief)
        {
            // With caching off every sample comes from disk. With caching on and no matrix yet, a
            // rows-by-columns matrix of nullable shorts is allocated, where null marks a sample
            // not read yet, and ReadFromNasaFile then stores into it.
            if (ReferenceEquals(null, relief.Cells) || !Relief.UseCache)
            {
                if (Relief.UseCache) relief.Cells = new short?[relief.RowsCount, relief.ColumsCount];
                return ReadFromNasaFile(YIndex, XIndex, relief);
            }
            else
            {
                try
                {
                    // A cached non-null value is returned without touching the file.
                    var v = relief.Cells[YIndex, XIndex];
                    if (!ReferenceEquals(null, v)) return v.Value;
                }
                catch (Exception exc)
                {
                    // An index outside the matrix is logged and the code falls through to the file
                    // read.
                    Utils.Log.Add("Ошибка чтения рельефа", exc);
                }
                return ReadFromNasaFile(YIndex, XIndex, relief);
            }
        }

        private static short ReadFromNasaFile(int YIndex, int XIndex, ReliefHeaderFile relief)
        {
            Stream fileStream = null;
            string fileName;
            try
            {
                // The sample file is looked up by bare name in the Relief folder under the local
                // data path, with .DEM appended.
                fileName = Path.Combine(Utils.Settings.PathToLocalData, "Relief", relief.FileName) + ".DEM";
                // Only the raw byte stream is used; the reader's encoding plays no part because
                // bytes are read directly.
                fileStream = new StreamReader(File.OpenRead(fileName), Encoding.Default).BaseStream;
            }
            catch (Exception e)
            {
                Utils.Log.Add("Ошибка открытия файла рельефа:" + relief.FileName, e);
                // A file that cannot be opened is logged and read as height 0.
                return 0;
            }

            // Samples are 2 bytes each, stored row by row with ColumsCount per row. Example: 6000
            // columns, row 2, column 5 gives offset 10 + 24000 = 24010.
            var offset = XIndex * 2 + YIndex * 2 * relief.ColumsCount;
            fileStream.Seek(offset, SeekOrigin.Begin);

            var b1 = fileStream.ReadByte();
            var b2 = fileStream.ReadByte();
            // The file is opened and closed again for every uncached sample.
            fileStream.Close();

            // The first byte is the high one (big-endian), and the cast to short makes values
            // above 32767 negative. For example, bytes 1 and 44 give 300, and bytes 255 and 255
            // give -1.
            var res = (short)(b1 * 256 + b2);
            if (Relief.UseCache)
            {
                // Relies on GetHeightCell having allocated Cells when caching is on.
                relief.Cells[YIndex, XIndex] = res;
            }
            return res;
        }      

        private static ReliefHeaderFile ReadNasaHDRFile(string reliefFileName)
        {
            // The extension is stripped so that both .HDR and .DEM can be built from one base
            // path.
            var dirName = Path.GetDirectoryName(reliefFileName);
            reliefFileName = Path.GetFileNameWithoutExtension(reliefFileName);
            var fileName = Path.Combine(dirName, reliefFileName);
            // A tile is accepted only when both its header and its data file exist; otherwise it
            // is logged and null is returned.
            if (!File.Exists(fileName + ".HDR") ||
                !File.Exists(fileName + ".DEM"))
            {
                Utils.Log.Add("Файл не найден " + reliefFileName);
                return null;
            }

            var res = new ReliefHeaderFile();
            // Side effect: ensures Relief.Current exists even though tile data is kept in the
            // returned header.
            if (ReferenceEquals(null, Relief.Current)) Relief.Current = new Relief();
            var reader = new StreamReader(fileName + ".HDR");
            double ULx = 0, ULy = 0, DRx = 0, DRy = 0;
            while (!reader.EndOfStream)
            {
                var line = reader.ReadLine();
                var split = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Each header line is split on spaces, and the first token is the key and the last
                // the value; keys other than the seven listed are ignored.
                switch (split.First())
                {
                    case "NROWS"://количество строк в файле NROW
                        // Integer values are parsed with the current culture, unlike the decimal
                        // values below.
                        res.RowsCount = int.Parse(split.Last());
                        break;
                    case "NCOLS": //количество NROW COL
                        res.ColumsCount = int.Parse(split.Last());
                        break;
                    case "NODATA"://Значение высоты рельефа - нет данных None
                        res.NoData = int.Parse(split.Last());
                        break;
                    case "ULXMAP": //угол долготы для верхнего левого угла
                        // The text is converted to dot decimals and parsed with the invariant
                        // culture, so these values parse the same under any culture.
                        ULx = double.Parse(split.Last().Replace(',', '.'), CultureInfo.InvariantCulture);
                        break;
                    case "ULYMAP": //угол широты для верхнего левого угла
                        ULy = double.Parse(split.Last().Replace(',', '.'), CultureInfo.InvariantCulture);
                        break;
                    case "XDIM":
                        res.XStep = decimal.Parse(split.Last().Replace(',', '.'), CultureInfo.InvariantCulture);
                        break;
                    case "YDIM":
                        res.YStep = decimal.Parse(split.Last().Replace(',', '.'), CultureInfo.InvariantCulture);
                        break;
                }
            }
            reader.Close();
            // The east edge is the last column's node, (cols - 1) steps from the west edge.
            // Example: west 20, XStep 0.5 and 5 columns give 22.
            DRx = ULx + (double)((res.ColumsCount - 1) * res.XStep);
            // Both longitudes are then stored as absolute values, so -20 is kept as 20.
            DRx = DRx < 0 ? DRx * -1 : DRx;
            ULx = ULx < 0 ? ULx * -1 : ULx;
            // The south edge is the last row's node, (rows - 1) steps below the north edge.
            DRy = ULy - (double)((res.RowsCount - 1) * res.YStep);

            // Координаты углов
            res.UpLeftCorner = Coordinate.FromGeographical(latitude: ULy, longitude: ULx);
            res.RightDownCorner = Coordinate.FromGeographical(latitude: DRy, longitude: DRx);
            // Only the bare file name is kept; ReadFromNasaFile rebuilds the path from the Relief
            // folder.
            res.FileName = reliefFileName;
            return res;
        }

        public static short GetMaxHeightInRegion(Coordinate upLeftCorner, Coordinate downRightCorner)
        {
            // -9999 signals that tile data is switched off or could not be loaded.
            if (!Relief.UseNASA) return -9999;
            if (ReferenceEquals(null, Relief.ReliefFileList) ||
                Relief.ReliefFileList.Count == 0) if (!LoadReliefFromFolderNASA()) return -9999;

            // Starting at 0 means the result is never below 0, even when every scanned sample is
            // negative.
            short maxH = 0;
            var upLeftFile = GetCurrentNASAFile(upLeftCorner);
            var downRightFile = GetCurrentNASAFile(downRightCorner);

            int ULrowId, ULcolId;
            // CalcIndexes returns the column first, so the column variable is passed in the first
            // out slot.
            CalcIndexes(upLeftCorner, upLeftFile, out ULcolId, out ULrowId);
            int DRrowId, DRcolId;
            CalcIndexes(downRightCorner, downRightFile, out DRcolId, out DRrowId);

            // Both corners in the same tile: scans rows and columns inclusively from the
            // upper-left cell up to one past the lower-right cell, so the far nodes used by
            // interpolation are also covered.
            if (upLeftFile.FileName == downRightFile.FileName)
            {
                for (int rowId = ULrowId; rowId <= DRrowId + 1; rowId++)
                {
                    for (int colId = ULcolId; colId <= DRcolId + 1; colId++)
                    {
                        maxH = Math.Max(maxH, GetHeightCell(rowId, colId, upLeftFile));
                    }
                }                
            }
            else
            {
                // Corners in different tiles: the upper-left tile is scanned from its start column
                // to its last column.
                for (int rowId = ULrowId; rowId <= DRrowId + 1; rowId++)
                {
                    for (int colId = ULcolId; colId < upLeftFile.ColumsCount; colId++)
                    {
                        maxH = Math.Max(maxH, GetHeightCell(rowId, colId, upLeftFile));
                    }
                }
                // The lower-right tile is then scanned from column 0 to one past its corner
                // column, reusing the row range built from both corners' own row indexes.
                for (int rowId = ULrowId; rowId <= DRrowId + 1; rowId++)
                {
                    for (int colId = 0; colId <= DRcolId + 1; colId++)
                    {
                        maxH = Math.Max(maxH, GetHeightCell(rowId, colId, downRightFile));
                    }
                }
            }
            return maxH;
        }

        public static double? GetHeight(Coordinate calcCoord)
        {
            try
            {
                // With UseNASA on, the tile path is used and Relief.Current is never consulted.
                if (Relief.UseNASA) return GetHeightNASA(calcCoord);

                // The grid is loaded from Relief.dat on first use; a failed load gives null.
                if (ReferenceEquals(null, Relief.Current)) if (!LoadRelief()) return null;

                // Points outside the grid's box, edges included as inside, give null.
                if (calcCoord.Longitude < Relief.Current.LeftDownCorner.Longitude
                    || calcCoord.Longitude > Relief.Current.RightUpCorner.Longitude
                    || calcCoord.Latitude > Relief.Current.RightUpCorner.Latitude
                    || calcCoord.Latitude < Relief.Current.LeftDownCorner.Latitude) return null;

                // Columns count east and rows count north from the south-west corner, the opposite
                // row direction to tiles.
                var iColumn = (int)((decimal)(calcCoord.Longitude - Relief.Current.LeftDownCorner.Longitude)
                    / Relief.Current.XStep);
                var iRow = (int)((decimal)(calcCoord.Latitude - Relief.Current.LeftDownCorner.Latitude)
                    / Relief.Current.YStep);

                // Samples are treated as cell centres at corner + step * (index + 0.5), so d1 and
                // d2 start out between -0.5 and 0.5.
                decimal standardX = (decimal)Relief.Current.LeftDownCorner.Longitude + Relief.Current.XStep * (iColumn + 0.5m);
                decimal standardY = (decimal)Relief.Current.LeftDownCorner.Latitude + Relief.Current.YStep * (iRow + 0.5m);
                var d1 = (double)(((decimal)calcCoord.Longitude - standardX) / Relief.Current.XStep);
                var d2 = (double)(((decimal)calcCoord.Latitude - standardY) / Relief.Current.YStep);

                // Example: corner 0, XStep 10 and longitude 12 give column 1, centre 15 and d1
                // -0.3, which becomes column 0 with d1 0.7, that is between centres 5 and 15.
                if (d1 < 0)
                {
                    iColumn--;
                    d1 = d1 + 1;
                }
                if (d2 < 0)
                {
                    iRow--;
                    d2 = d2 + 1;
                }

                // Высоты соседних клеток
                var h1 = Relief.Current.Cells[iRow, iColumn];
                // Here h3 and h4 come from row + 1, which is the northern neighbour.
                var h2 = Relief.Current.Cells[iRow, iColumn + 1];
                var h3 = Relief.Current.Cells[iRow + 1, iColumn];
                var h4 = Relief.Current.Cells[iRow + 1, iColumn + 1];

                return h1 * (1 - d2) * (1 - d1)
                       + h2 * d1 * (1 - d2)
                       + h3 * (1 - d1) * d2
                       + h4 * d2 * d1;
            }

            catch (Exception)
            {
            }
            // Exceptions, such as reading a neighbour past the grid edge, give 0.
            return 0;
        }

        /// <summary>
        /// Timing helper: calls GetHeight on a latitudePoints-by-longitudePoints lattice, discards
        /// the heights, prints timings and always returns null.
        /// </summary>
        public static double? TestGetHeight(Coordinate leftDownCorner, Coordinate rightUpCorner, int latitudePoints, int longitudePoints)
        {
            var sw = new Stopwatch();
            // Each step is the span divided by the point count, so the lattice starts at the
            // south-west corner and stops one step short of the north-east corner.
            var longStep = (double)((rightUpCorner.Longitude -
                leftDownCorner.Longitude) / longitudePoints);
            var latStep = (double)((rightUpCorner.Latitude -
                leftDownCorner.Latitude) / latitudePoints);
            sw.Start();
            for (int latIndex = 0; latIndex < latitudePoints; latIndex++)
            {
                for (int longIndex = 0; longIndex < longitudePoints; longIndex++)
                {
                    try
                    {
                        GetHeight(Coordinate.FromGeographical(leftDownCorner.Latitude + latStep * latIndex,
                            leftDownCorner.Longitude + longStep * longIndex));
                    }
                    catch (Exception exObj)
                    {
                        Utils.Log.Add("Ошибка вычисления высоты для координаты: " +
                            Coordinate.FromGeographical(leftDownCorner.Latitude + latStep * latIndex,
                                leftDownCorner.Longitude + longStep * longIndex).ToString(), LogRecordType.Error);
                        Utils.Log.Add(exObj, LogRecordType.Error);
                    }
                }

            }
            sw.Stop();

            var elapsed = sw.Elapsed;
            // Elapsed time is printed as hours:minutes:seconds.centiseconds.
            var et = String.Format("{0:00}:{1:00}:{2:00}.{3:00}",
                elapsed.Hours, elapsed.Minutes, elapsed.Seconds, elapsed.Milliseconds / 10);
            
            // The point count is divided by 100 in integer arithmetic. Example: 50 by 40 points
            // gives 2000 / 100 = 20, so elapsed milliseconds are divided by 20; below 100 points
            // the divisor becomes 0.0 and the result is not finite.
            var calcTime = (double)sw.ElapsedMilliseconds / (double)(latitudePoints * longitudePoints / 100);
            Console.WriteLine("Время затраченное на тест: " + et);
            Console.WriteLine("Время затраченное на 100 операций: " + calcTime + " миллисекунд");
            Console.WriteLine("Шаг по долготе: " + longStep);
            Console.WriteLine("Шаг по широте: " + latStep);

            return null;
        }

        /// <summary>
        /// Сохраняет данные рельефов 
        /// </summary>
        public static void SaveRelief()
        {
            // The default grid file is Relief.dat under the local data path.
            var fileName = Utils.ExtendPathToLocalData("Relief.dat");
            SaveRelief(fileName);
        }

        /// <summary>
        /// СОхраняет данные рельефа
        /// </summary>
        /// <param name="fileName"></param>
        public static bool SaveRelief(string fileName)
        {
            // Serializes the current grid instance; the static switches and tile list are not
            // instance data, so they are not included. Returns true whenever the serializer does
            // not throw.
            StaticSerializer.SerializeToBinary(fileName, Relief.Current);
            return true;
        }

        public static bool LoadRelief()
        {
            var fileName = Utils.ExtendPathToLocalData("Relief.dat");
            return LoadRelief(fileName);
        }

        /// <summary>
        /// Читает данные рельефа
        /// </summary>
        /// <param name="fileName"></param>
        public static bool LoadRelief(string fileName)
        {
            try
            {
                // The given name is passed through the local data path helper before use.
                fileName = Utils.ExtendPathToLocalData(fileName);
                if (ReferenceEquals(null, Relief.Current)) Relief.Current = new Relief();
                // If the file holds some other type, the as cast stores null while the method
                // still returns true.
                Relief.Current = StaticSerializer.DeserializeFromBinary(fileName) as Relief;
                return true;
            }
            catch (Exception e)
            {
                try
                {
                    // Fallback: the text format is read from the path cut at its first dot with
                    // .txt added, so a path whose only dot is in Relief.dat ends in Relief.txt.
                    // Its result is returned directly.
                    return ReadReliefFomFile(fileName.Split('.')[0] + ".txt");
                }
                catch (Exception exc)
                {
                    Utils.Log.Add(exc);
                }
                // The original exception is logged only when the text fallback itself throws.
                Utils.Log.Add(e);
            }
            return false;
        }

        public static bool LoadReliefFromFolderNASA()
        {
            var folderName = Utils.Settings.PathToLocalData;
            // Returns false only when the local data folder is missing.
            if (!Directory.Exists(folderName)) return false;

            // Считываем файлы
            var hdrFiles = Directory.GetFiles(Path.Combine(folderName, "Relief"), "*.HDR",
                SearchOption.AllDirectories);
            // Every .HDR file under the Relief folder and its subfolders is read, and headers that
            // fail validation are skipped. Headers are appended without clearing the list, so a
            // second call adds them again. The result is true even if none are found.
            foreach (var fileName in hdrFiles)
            {
                var item = ReadNasaHDRFile(fileName);
                if (!ReferenceEquals(null, item)) Relief.ReliefFileList.Add(item);
            }
            return true;
        }

        public static bool ReadReliefFromNasaDEMFile(string reliefFileName)
        {
            // Считывание файла заголовка
            if (!ReferenceEquals(null, ReadNasaHDRFile(reliefFileName))) return false;
            BinaryReader reader = null;
            try
            {
                reader = new BinaryReader(File.OpenRead(reliefFileName + ".DEM"), Encoding.Default);
            }
            catch (Exception exc)
            {
                Utils.Log.Add("Ошибка открытия файла " + reliefFileName, exc);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Читает данные рельефа из файла в формате txt
        /// </summary>
        /// <param name="reliefFileName"></param>
        /// <returns></returns>
        public static bool ReadReliefFomFile(string reliefFileName)
        {
            // The text parser fills Relief.Current in place.
            if (ReferenceEquals(null, Relief.Current)) Relief.Current = new Relief();

            if (!File.Exists(reliefFileName))
            {
                Console.WriteLine("Файл не найден " + reliefFileName);
                return false;
            }

            StreamReader reader;
            try
            {
                reader = new StreamReader(reliefFileName, Encoding.Default);
            }
            catch (Exception exc)
            {
                Utils.WriteLineToConsole(exc.StackTrace);
                Console.WriteLine("Ошибка открытия файла " + reliefFileName);
                return false;
            }

            // The whole file is read at once and split on '\n'; trimming each line also removes a
            // trailing '\r'.
            string flatLined = reader.ReadToEnd().Trim();
            var lines = flatLined.Split('\n');
            reader.Close();

            for (int ii = 0; ii < lines.Length; ii++) lines[ii] = lines[ii].Trim();

            int sLines = lines.Length;            
            // Line index 8 is the first row of heights, and its space-separated count sets the
            // grid width for all rows.
            int sColumns = lines[8].Split(' ').Length;

            // Координаты в третьей строчке
            string mainLine = lines[2];
            //Координаты юго-западного угла
            int ZXstartIndex = mainLine.IndexOf("X1=") + 3;
            int ZcoordXtempLD;
            // Corner values are read as fixed-width integers right after each marker: 7 characters
            // after X1=, 8 after Y1=, and 7 after X2= and Y2=.
            if (!int.TryParse(mainLine.Substring(ZXstartIndex, 7), out ZcoordXtempLD))
            {
                Console.WriteLine("Не удалось получить значение угла широты LeftDownCorner");
                return false;
            }
            int ZYstartIndex = mainLine.IndexOf("Y1=") + 3;
            int ZcoordYtempLD;
            if (!int.TryParse(mainLine.Substring(ZYstartIndex, 8), out ZcoordYtempLD))
            {
                Console.WriteLine("Не удалось получить значение угловых секунд долготы LeftDownCorner");
                return false;
            }
            //Координаты северо-восток
            ZXstartIndex = mainLine.IndexOf("X2=") + 3;
            int ZcoordXtempRU;
            if (!int.TryParse(mainLine.Substring(ZXstartIndex, 7), out ZcoordXtempRU))
            {
                Console.WriteLine("Не удалось получить значение угла широты RightUpCorner");
                return false;
            }
            ZYstartIndex = mainLine.IndexOf("Y2=") + 3;
            int ZcoordYtempRU;
            if (!int.TryParse(mainLine.Substring(ZYstartIndex, 7), out ZcoordYtempRU))
            {
                Console.WriteLine("Не удалось получить значение угловых секунд долготы RightUpCorner");
                return false;
            }

            //Определение минимальной и максимальной высоты в 5-ой строчке
            ZXstartIndex = lines[4].IndexOf("высоты") + 7;
            // The minimum and maximum heights are the first two space-separated tokens after the
            // marker on line index 4.
            string temp = lines[4].Substring(ZXstartIndex);
            string[] HminMax = temp.Split(' ');
            Relief.Current.MinHeight = int.Parse(HminMax[0]);
            Relief.Current.MaxHeight = int.Parse(HminMax[1]);

            //Заполнение массива высот
            Relief.Current.Cells = new short[sLines - 8, sColumns];
            // По строкам в обратном порядке
            for (int i = sLines - 1; i >= 8; i--)
            {
                // По столбцам
                string[] height = lines[i].Split(' ');
                for (int j = 0; j < sColumns; j++)
                    Relief.Current.Cells[sLines - 1 - i, j] = short.Parse(height[j]);
            }

            //Расчёт шага сетки рельефа относительно градусного исчисления данных
            ZXstartIndex = lines[3].IndexOf(")") + 2;
            // One integer step after ") " on line index 3 is used for both axes.
            Relief.Current.XStep = int.Parse(lines[3].Substring(ZXstartIndex));
            Relief.Current.YStep = int.Parse(lines[3].Substring(ZXstartIndex));
            // Вычисление координат
            Relief.Current.LeftDownCorner = Coordinate.FromGeographical(latitude: ZcoordXtempLD, longitude: ZcoordYtempLD);
            Relief.Current.RightUpCorner = Coordinate.FromGeographical(latitude: ZcoordXtempRU, longitude: ZcoordYtempRU);

            Console.WriteLine("Kolichestvo strok! " + (sLines - 8));
            Console.WriteLine("Shirina massiva! " + sColumns);
            Console.WriteLine("Dlina poly4ennogo massiva " + Relief.Current.Cells.Length);
            Console.WriteLine("Min Visota " + Relief.Current.MinHeight);
            Console.WriteLine("Max Visota " + Relief.Current.MaxHeight);

            // The parsed grid is written to Relief.dat, so the next LoadRelief can use the binary
            // form.
            SaveRelief();

            return true;
        }
    }

    /// <summary>
    /// Класс описывает заголовочный файл распространён в формате NASA
    /// </summary>
    [Serializable]
    public class ReliefHeaderFile
    {
        /// <summary>
        /// Имя файла 
        /// </summary>
        private string _fileName;

        /// <summary>
        /// Координаты верхнего левого квадранта
        /// </summary>
        private Coordinate _upLeftCorner;

        /// <summary>
        /// Координаты от нижнего правого квадранта
        /// </summary>
        private Coordinate _rightDownCorner;

        /// <summary>
        /// Бита информации в файле - нет данных
        /// </summary>
        private int _noData;

        /// <summary>
        /// Количество строк
        /// </summary>
        private int _rowsCount;

        /// <summary>
        /// Количество столбцов в строке
        /// </summary>
        private int _columsCount;

        /// <summary>
        /// Размер одной ячейки рельефа по оси X
        /// </summary>
        private decimal _xStep;

        /// <summary>
        /// Размер одной ячейки рельефа по оси Y
        /// </summary>
        private decimal _yStep;

        /// <summary>
        /// Matrix relief data
        /// </summary>
        [NonSerialized]
        public short?[,] Cells;

        /// <summary>
        /// Holds the header's NODATA value.
        /// </summary>
        public int NoData
        {
            get { return _noData; }
            set { _noData = value; }
        }

        /// <summary>
        /// Строк в файле
        /// </summary>
        public int RowsCount
        {
            get { return _rowsCount; }
            set { _rowsCount = value; }
        }

        /// <summary>
        /// Размер ячейки по оси Y
        /// </summary>
        public decimal YStep
        {
            get { return _yStep; }
            set { _yStep = value; }
        }

        /// <summary>
        /// Размер ячейки по оси X
        /// </summary>
        public decimal XStep
        {
            get { return _xStep; }
            set { _xStep = value; }
        }

        /// <summary>
        /// Столбцов в строке
        /// </summary>
        public int ColumsCount
        {
            get { return _columsCount; }
            set { _columsCount = value; }
        }

        /// <summary>
        /// Нижний правый угол
        /// </summary>
        public Coordinate RightDownCorner
        {
            get { return _rightDownCorner; }
            set { _rightDownCorner = value; }
        }

        /// <summary>
        /// Верхний лево угол
        /// </summary>
        public Coordinate UpLeftCorner
        {
            get { return _upLeftCorner; }
            set { _upLeftCorner = value; }
        }

        /// <summary>
        /// Имя файла
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public override string ToString()
        {
            return String.Format("File:{0} UL={1},DR={2},RowsCount={3},ColsCount={4},XStep={5},YStep={6}", this._fileName,
                          this._upLeftCorner,
                          this._rightDownCorner,
                          this._rowsCount,
                          this._columsCount,
                          this._xStep, this._yStep);
        }
    }

    /// <summary>
    /// Класс описывает рельеф и его работу
    /// </summary>
    [Serializable]
    public class Relief
    {
        /// <summary>
        /// Определяет использовать ли БД NASA
        /// </summary>
        private static bool _useNASA = true;

        /// <summary>
        /// Определяет использовать ли кэширование
        /// </summary>
        private static bool _cache = true;

        /// <summary>
        /// Возвращает данные рельефа с которыми работает программа
        /// </summary>
        private static List<ReliefHeaderFile> _reliefFileList = new List<ReliefHeaderFile>();

        /// <summary>
        /// Координаты юго-западного угла
        /// </summary>
        private Coordinate _leftDownCorner;

        /// <summary>
        /// Координаты северо-восток
        /// </summary>
        private Coordinate _rightUpCorner;

        private decimal _yStep;
        private decimal _xStep;
        private double _minHeight;
        private double _maxHeight;
        /// <summary>
        /// Heights are indexed [row, column], with rows counted north from LeftDownCorner.
        /// </summary>
        private short[,] _cells;

        /// <summary>
        /// Объект с данными рельефа
        /// </summary>
        [NonSerialized]
        public static Relief Current;

        /// <summary>
        /// Возвращает матрицу высот рельефа
        /// </summary>
        public short[,] Cells
        {
            get { return _cells; }
            set { _cells = value; }
        }

        /// <summary>
        /// Used as the north-east bound of the grid in GetHeight.
        /// </summary>
        [Browsable(false)]
        [SDisplayName("Положение нижнего левого угла")]
        [Description("Положение нижнего левого угла рельефа")]
        public Coordinate RightUpCorner
        {
            get { return _rightUpCorner; }
            set { _rightUpCorner = value; }
        }

        /// <summary>
        /// Положение нижнего левого угла рельефа
        /// </summary>
        [Description("Положение нижнего левого угла рельефа")]
        [SDisplayName("Положение нижнего левого угла")]
        [Browsable(false)]
        public Coordinate LeftDownCorner
        {
            get { return _leftDownCorner; }
            set { _leftDownCorner = value; }
        }

        /// <summary>
        /// Высота ячейки рельефа
        /// </summary>
        [SDisplayName("Высота ячейки")]
        [Description("Высота ячейки рельефа")]
        [Browsable(false)]
        public decimal YStep
        {
            get { return _yStep; }
            set
            {
                // The setter stores a value only when it differs, and raises no notification.
                if (!_yStep.Equals(value))
                {
                    _yStep = value;
                }
            }
        }

        /// <summary>
        /// Возвращает ширину ячейки
        /// </summary>
        [SDisplayName("Ширину ячейки")]
        [Browsable(false)]
        [Description("Ширина ячейки рельефа")]
        public decimal XStep
        {
            get { return _xStep; }
            set
            {
                if (!_xStep.Equals(value))
                {
                    _xStep = value;
                }
            }
        }

        /// <summary>
        /// Минимальная высота местоизучения за весь интервал
        /// </summary>
        [Description("Минимальную высоту")]
        [Browsable(false)]
        [SDisplayName("Минимальную высоту")]
        public double MinHeight
        {
            get { return _minHeight; }
            set
            {
                if (!_minHeight.Equals(value))
                {
                    _minHeight = value;
                }
            }
        }

        /// <summary>
        /// Максимальная высота местоизучения за весь интервал
        /// </summary>
        [Browsable(false)]
        [SDisplayName("Максимальную высоту")]
        [Description("Максимальную высоту")]
        public double MaxHeight
        {
            get { return _maxHeight; }
            set
            {
                if (!_maxHeight.Equals(value))
                {
                    _maxHeight = value;
                }
            }
        }

        /// <summary>
        /// Определяет использовать ли БД NASA
        /// </summary>
        public static bool UseNASA
        {
            // Static and on by default, so the single grid is used only after this is set to
            // false.
            get { return _useNASA; }
            set { _useNASA = value; }
        }

        /// <summary>
        /// Определяет использовать ли кэширование
        /// </summary>
        public static bool UseCache
        {
            // Static and on by default, it controls whether tile samples are kept in each header's
            // Cells.
            get { return _cache; }
            set { _cache = value; }
        }

        /// <summary>
        /// Возвращает данные рельефа с которыми работает программа
        /// </summary>
        public static List<ReliefHeaderFile> ReliefFileList
        {
            // One static list shared by all lookups; its order decides which tile wins on shared
            // edges.
            get { return _reliefFileList; }
            set { _reliefFileList = value; }
        }

        public override string ToString()
        {
            return "LD=" + LeftDownCorner + "; RU=" + RightUpCorner + "; Count=" + Cells;
        }
    }

    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class Runway : Coordinate
    {
        /// <summary>
        /// Direction, length and width are kept as int but serialized as 16-bit values.
        /// </summary>
        protected int _direction = 0;
        protected int _length = 0;
        protected int _width = 0;
        public override long SetObjectId(long value = -1, bool returnIfAlreadyHasValue = false)
        {
            return OriginalSetObjectId(value, returnIfAlreadyHasValue);
        }

        public Runway() { }

        public Runway(Runway other)
            : this()
        {
        }

        //
        // Functions for in-process serialization using the .Net Framework.
        //

        protected Runway(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The keys and 16-bit reads must match GetObjectData.
            AirspaceElement.DeserializeData(this, info);
            _direction = info.GetInt16("i");
            _length = info.GetInt16("j");
            _width = info.GetInt16("k");
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            AirspaceElement.SerializeData(this, info);

            // The short casts wrap out-of-range values: a length of 40000 is stored as -25536.
            info.AddValue("i", (short)_direction);
            info.AddValue("j", (short)_length);
            info.AddValue("k", (short)_width);
        }
        /// <summary>
        /// Called when deserialization is complete
        /// </summary>
        /// <param name="context"></param>
        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
        }




        [ReadOnly(false)]
        [Order(0)]
        [SDisplayName("Направление")]
        [Description("Возвращает / Устанавливает направление")]
        [Browsable(true)]
        public virtual int Direction
        {
            get { return _direction; }
            set
            {
                // The change event fires only when the value actually changes; the same holds for
                // Length and Width.
                if (_direction != value)
                {
                    _direction = value;
                    RaisePropertyChangedEvent("Direction");
                }
            }
        }

        [Description("Возвращает / Устанавливает длину")]
        [Order(1)]
        [SDisplayName("Длина")]
        [ReadOnly(false)]
        [Browsable(true)]
        public virtual int Length
        {
            get { return _length; }
            set
            {
                if (_length != value)
                {
                    _length = value;
                    RaisePropertyChangedEvent("Length");
                }
            }
        }

        [Order(2)]
        [Description("Возвращает / Устанавливает ширину")]
        [ReadOnly(false)]
        [SDisplayName("Ширина")]
        [Browsable(true)]
        public virtual int Width
        {
            get
            {
                return _width;
            }
            set
            {
                if (_width != value)
                {
                    _width = value;
                    RaisePropertyChangedEvent("Width");
                }
            }

        }

        public override string ToString()
        {
            // The direction is padded to three digits after the code, so 90 is shown as 090.
            return _code.ToString() + "/" + _direction.ToString("000");
        }

        public override bool ListDetermineOrder
        {
            get { return true; }
        }

        public override List<string> GetProperties()
        {
            // Adds this class's three editable properties to those listed by the base class.
            List<string> list = base.GetProperties();
            list.Add("Length");
            list.Add("Width");
            list.Add("Direction");
            return list;
        }
    }
}
