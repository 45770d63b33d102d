using System;

namespace Meteo
{
    public class grid
    {
        /// <summary>
        /// Ид ячейки.
        /// </summary>
        public Int64 CellId;
        /// <summary>
        /// I. Широта.
        /// </summary>
        public float Lat;
        /// <summary>
        /// j. Долгота.
        /// </summary>
        public float Long;
        /// <summary>
        /// Скорость по широтной составляющей.
        /// </summary>
        public float U;
        /// <summary>
        /// Скорость по долготной составляющей.
        /// </summary>
        public float V;
        /// <summary>
        /// Начальное смещение по долготе.
        /// </summary>
        public Int64 Long1;
        /// <summary>
        /// Начальное смещение по широте.
        /// </summary>
        public Int64 Lat1;
        /// <summary>
        /// Конечное смещение по долготе.
        /// </summary>
        public Int64 Long2;
        /// <summary>
        /// Конечное смещение по широте.
        /// </summary>
        public Int64 Lat2;

        /// <summary>
        /// Распаковка координатных данных для отображения EGRR.
        /// </summary>
        /// <param name="FileUName">Файл U</param>
        /// <param name="FileVName">Файл V</param>
        public void GoGridEgrr(string FileUName, string FileVName)
        {
            Int64 Lat = GRIB_decode.fileU.La1; //Начальное значение широты
            Int64 Long = GRIB_decode.fileU.Lo1;//Начальное значение долготы

            // Longitudes are in thousandths of a degree, so 360000 is a full turn. When the span
            // crosses the zero meridian it is taken modulo a full turn: Lo1 = 350000 and Lo2 =
            // 10000 give 20000 instead of -340000.
            Int64 dLong = GRIB_decode.fileU.Lo2 - GRIB_decode.fileU.Lo1; //Разница (Конечная долгота -  Начальная долгота)
            if ((GRIB_decode.fileU.Lo2 - GRIB_decode.fileU.Lo1) < 0)
                dLong = (GRIB_decode.fileU.Lo2 + 360000 - GRIB_decode.fileU.Lo1);

            float Multi;
            float LongHelp = 0;
            uint SetkaHelp;
            uint ii2 = 0;
            uint i2 = 0;
            uint jj;
            grid newgrid;
            for (i2 = 0; i2 < GRIB_decode.fileU.NJ; i2++)
            {
                LongHelp = GRIB_decode.fileU.Lo1;
                // The node count for a row is looked up by the decimal text of the latitude. A
                // latitude missing from the table gives 0, so that row adds no points and ii2 does
                // not advance.
                for (SetkaHelp = EGRRsetka(System.Convert.ToString(Lat)), jj = 0; jj < SetkaHelp; jj++)
                {
                    newgrid = new grid();

                    newgrid.Lat = Lat;
                    // dLong and SetkaHelp - 1 are both integers, so the step is truncated before
                    // it reaches the float. For example, 358750 / 72 gives 4982 rather than
                    // 4982.6. SetkaHelp must be at least 2 here, or the divisor is zero or wraps
                    // around.
                    Multi = dLong / (SetkaHelp - 1);
                    newgrid.Long = LongHelp;
                    // ii2 runs across all rows without resetting. The U and V value arrays must
                    // therefore hold the values of every row back to back, in the same order.
                    newgrid.U = GRIB_decode.fileU.ArrayOfValues[ii2];
                    newgrid.V = GRIB_decode.fileV.ArrayOfValues[ii2];
                    newgrid.Lat1 = GRIB_decode.fileU.La1;
                    newgrid.Lat2 = GRIB_decode.fileU.La2;
                    newgrid.Long1 = GRIB_decode.fileU.Lo1;
                    newgrid.Long2 = GRIB_decode.fileU.Lo2;
                    //Долгота 359999 вместо 0
                    if (newgrid.Long >= 360000)
                        newgrid.Long -= 360000;
                    LongHelp += Multi;
                    //Добавление в массив объектов для отображения
                    GRIB_decode.UV.NewGrid[ii2] = newgrid;

                    ii2++;
                }
                Lat += GRIB_decode.fileU.Dj;
                //Широта 90,00 градусов
                if (Lat > 90000) { Lat -= 90000; }
            }

            //Интерполяция по широте + долготе

            grid grid2 = new grid();
            // Interpolation reads the thinned points stored in UV.NewGrid above, so it has to run
            // after this loop has filled them. The array is cut to those points: entries past them
            // are empty or left from an earlier pair.
            Array.Resize(ref GRIB_decode.UV.NewGrid, (int)ii2);
            grid2.egrr(FileUName, FileVName);
        }

        /// <summary>
        /// Распаковка координатных данных.
        /// </summary>
        /// <param name="FileUName">Файл U</param>
        /// <param name="FileVName">Файл V</param>
        public void GoGrid(string FileUName, string FileVName)
        {
            Int64 Lat = GRIB_decode.fileU.La1; //Начальное значение широты
            Int64 Long = GRIB_decode.fileU.Lo1;//Начальное значение долготы

            GRIB_decode.UV.p = 0;
            // Index of the current grid point in the value arrays; it counts every point, kept
            // or trimmed.
            long k = 0;

            for (uint i2 = 0; i2 < GRIB_decode.fileU.NJ; i2++)
            {
                Long = GRIB_decode.fileU.Lo1;
                for (uint j2 = 0; j2 < GRIB_decode.fileU.NI; j2++, k++)
                {
                    grid newgrid = new grid();
                    // Stop taking values once the cursor reaches the end of the value array, so
                    // indexing never goes past it.
                    if (k >= GRIB_decode.fileU.ArrayOfValues.Length)
                        break;

                    // Cells are numbered row by row with 288 cells per row, counting from 1. For
                    // example, Lat 2500, Long 3750 and Di = Dj = 1250 give 288*2 + 3 + 1 = 580.
                    newgrid.CellId = 288 * (Lat / GRIB_decode.fileU.Di) + (Long / GRIB_decode.fileU.Dj) + 1;
                    newgrid.Long1 = GRIB_decode.fileU.Lo1;
                    newgrid.Long2 = GRIB_decode.fileU.Lo2;
                    newgrid.Lat1 = GRIB_decode.fileU.La1;
                    newgrid.Lat2 = GRIB_decode.fileU.La2;
                    newgrid.Lat = Lat;
                    newgrid.Long = Long;
                    newgrid.U = GRIB_decode.fileU.ArrayOfValues[k];
                    newgrid.V = GRIB_decode.fileV.ArrayOfValues[k];

                    // Only points inside the configured trim box are stored. p advances only for
                    // kept points, so the stored points stay packed from index 0.
                    if ((newgrid.Lat <= GRIB_decode.Config.TrimNorth) & (newgrid.Lat >= GRIB_decode.Config.TrimSouth) && (newgrid.Long <= GRIB_decode.Config.TrimEast) & (newgrid.Long >= GRIB_decode.Config.TrimWest))
                    {
                        GRIB_decode.UV.NewGrid[GRIB_decode.UV.p] = newgrid;
                        GRIB_decode.UV.p++;
                    }
                    Long = Long + GRIB_decode.fileU.Di;
                    //Долгота 359999 вместо 0
                    if (Long == 360000)
                        Long = Long - 360000;
                }
                Lat = Lat + GRIB_decode.fileU.Dj;
                //Широта 90,00 градусов
                if (Lat == 90000)
                    Lat = Lat - 90000;
            }

            // The two inserts are independent. Each is controlled by its own configuration switch
            // and receives the whole UV set.
            if (GRIB_decode.Config.GetInsBD())
            {
                GRIB_decode.MeteoData.InsertMeteoData(GRIB_decode.UV);
            }

            if (GRIB_decode.Config.GetInsMeteoInf())
            {
                GRIB_decode.MeteoData.InsertMeteoDataInf(GRIB_decode.UV);
            }
        }


        /// <summary>
        /// Количество узлов по долготе. Выбор значения в зависимости от широты.
        /// </summary>
        /// <param name="latitude">Широта</param>
        /// <returns>Количество узлов по долготе</returns>
        private static uint EGRRsetka(string latitude)
        {
            uint i = 0;
            switch (latitude)
            {
                case "0": { i = 73; break; }
                case "1250": { i = 73; break; }
                case "2500": { i = 73; break; }
                case "3750": { i = 73; break; }
                case "5000": { i = 73; break; }
                case "6250": { i = 73; break; }
                case "7500": { i = 73; break; }
                case "8750": { i = 73; break; }

                case "10000": { i = 72; break; }
                case "11250": { i = 72; break; }
                case "12500": { i = 72; break; }

                case "13750": { i = 71; break; }
                case "15000": { i = 71; break; }
                case "16250": { i = 71; break; }

                case "17500": { i = 70; break; }
                case "18750": { i = 70; break; }

                case "20000": { i = 69; break; }
                case "21250": { i = 69; break; }

                case "22500": { i = 68; break; }

                case "23750": { i = 67; break; }
                case "25000": { i = 67; break; }

                case "26250": { i = 66; break; }

                case "27500": { i = 65; break; }
                case "28750": { i = 65; break; }

                case "30000": { i = 64; break; }

                case "31250": { i = 63; break; }

                case "32500": { i = 62; break; }

                case "33750": { i = 61; break; }

                case "35000": { i = 60; break; }
                case "36250": { i = 60; break; }

                case "37500": { i = 59; break; }

                case "38750": { i = 58; break; }

                case "40000": { i = 57; break; }

                case "41250": { i = 56; break; }

                case "42500": { i = 55; break; }

                case "43750": { i = 54; break; }

                case "45000": { i = 52; break; }

                case "46250": { i = 51; break; }

                case "47500": { i = 50; break; }

                case "48750": { i = 49; break; }

                case "50000": { i = 48; break; }

                case "51250": { i = 47; break; }

                case "52500": { i = 45; break; }

                case "53750": { i = 44; break; }

                case "55000": { i = 43; break; }

                case "56250": { i = 42; break; }

                case "57500": { i = 40; break; }

                case "58750": { i = 39; break; }

                case "60000": { i = 38; break; }

                case "61250": { i = 36; break; }

                case "62500": { i = 35; break; }

                case "63750": { i = 33; break; }

                case "65000": { i = 32; break; }

                case "66250": { i = 30; break; }

                case "67500": { i = 29; break; }

                case "68750": { i = 28; break; }

                case "70000": { i = 26; break; }

                case "71250": { i = 25; break; }

                case "72500": { i = 23; break; }

                case "73750": { i = 22; break; }

                case "75000": { i = 20; break; }

                case "76250": { i = 19; break; }

                case "77500": { i = 17; break; }

                case "78750": { i = 16; break; }

                case "80000": { i = 14; break; }

                case "81250": { i = 12; break; }

                case "82500": { i = 11; break; }

                case "83750": { i = 9; break; }
                case "85000": { i = 8; break; }

                case "86250": { i = 6; break; }

                case "87500": { i = 5; break; }

                case "88750": { i = 3; break; }

                case "90000": { i = 2; break; }

            }
            return i;
        }

        /// <summary>
        /// Обработка EGRR факторов.
        /// </summary>
        /// <param name="FileUName">Файл U</param>
        /// <param name="FileVName">Файл V</param>
        public void egrr(string FileUName, string FileVName)
        {
            Int64 Lat = GRIB_decode.fileU.La1; //Начальное значение широты
            Int64 Long = GRIB_decode.fileU.Lo1;//Начальное значение долготы

            GRIB_decode.UV.p = 0;
            float LongSverhuPrevious;
            float LongSverhuNext;

            uint iPrevious = 0;
            uint iNext = 0;

            uint flagPrevious = 0;
            uint flagNext = 0;
            Int64 dLong = GRIB_decode.fileU.Lo2 - GRIB_decode.fileU.Lo1; //Разница (Конечная долгота -  Начальная долгота)
            if ((GRIB_decode.fileU.Lo2 - GRIB_decode.fileU.Lo1) < 0)
                dLong = (GRIB_decode.fileU.Lo2 + 360000 - GRIB_decode.fileU.Lo1);
            // Regular points go to an array of their own, one slot a point of the loops below.
            grid[] regular = new grid[73 * (dLong / GRIB_decode.fileU.Dj + 1)];

            // 73 rows cover latitudes 0 to 90000 in steps of 1250.
            for (uint i2 = 0; i2 < 73; i2++)
            {
                Long = GRIB_decode.fileU.Lo1;
                //Делитель Dj может быть не 1250,хотя таких тоже нет в EGRR
                for (uint j2 = 0; j2 < dLong / GRIB_decode.fileU.Dj + 1; j2++)
                {
                    grid newgrid = new grid();
                    flagPrevious = 0;
                    flagNext = 0;

                    //Долгота 359999 вместо 0
                    if (Long >= 360000)
                        Long -= 360000;

                    newgrid.Lat = Lat;
                    newgrid.Long = Long;

                    //Ид ячеек в облаке точек в котором 288 ячеек в строке по долготе
                    newgrid.CellId = 288 * (Lat / GRIB_decode.fileU.Di) + (Long / GRIB_decode.fileU.Dj) + 1;
                    newgrid.Long1 = GRIB_decode.fileU.Lo1;
                    newgrid.Long2 = GRIB_decode.fileU.Lo2;
                    newgrid.Lat1 = GRIB_decode.fileU.La1;
                    newgrid.Lat2 = GRIB_decode.fileU.La2;

                    // Вызов ClosePrev - минимум долготы существующих меньше данной
                    iPrevious = ClosePrev(newgrid.Lat, newgrid.Long);
                    // Вызов CloseNext - минимум долготы существующих больше данной
                    iNext = CloseNext(newgrid.Lat, newgrid.Long);

                    if (iPrevious == 99999)
                    {
                        LongSverhuPrevious = 0;
                        flagPrevious = 1;
                        // With no node on one side, the distance is set to 0 and the index to 0.
                        // The flag then keeps the value-copy branch from treating that side as an
                        // exact match.
                        iPrevious = 0; //zapas  если левее самой крайней точки чтобы не вычислять потом с 99999 индексом в массиве
                    }
                    else
                    {
                        LongSverhuPrevious = newgrid.Long - GRIB_decode.UV.NewGrid[iPrevious].Long;

                        // A difference below -330000 is taken as a crossing of the zero meridian.
                        // For example, 1250 - 358750 = -357500 becomes 2500.
                        if (LongSverhuPrevious < (-330000))
                        {
                            LongSverhuPrevious += 360000;
                        }
                    }

                    if (iNext == 99999)
                    {
                        LongSverhuNext = 0;
                        flagNext = 1;
                        iNext = 0; //zapas если правее самой крайней точки чтобы не вычислять потом с 99999 индексом в массиве
                    }
                    else
                    {
                        LongSverhuNext = GRIB_decode.UV.NewGrid[iNext].Long - newgrid.Long;

                        if (LongSverhuNext < (-330000))
                        {
                            LongSverhuNext += 360000;
                        }
                    }

                    // A node at exactly the same longitude is copied without interpolating. This
                    // also avoids dividing by a zero sum of distances. With a node on one side only,
                    // that node is copied.
                    if (((LongSverhuPrevious == 0) | (flagNext == 1)) & (flagPrevious != 1))
                    {
                        newgrid.U = GRIB_decode.UV.NewGrid[iPrevious].U;
                        newgrid.V = GRIB_decode.UV.NewGrid[iPrevious].V;
                    }
                    else if (((LongSverhuNext == 0) | (flagPrevious == 1)) & (flagNext != 1))
                    {
                        newgrid.U = GRIB_decode.UV.NewGrid[iNext].U;
                        newgrid.V = GRIB_decode.UV.NewGrid[iNext].V;
                    }
                    else
                    {
                        // Each side's value is weighted by the other side's distance over the sum of
                        // both distances. With a previous distance of 1000 and a next distance of
                        // 3000, the previous node gets 0.75 and the next node gets 0.25.
                        newgrid.U = GRIB_decode.UV.NewGrid[iPrevious].U * LongSverhuNext / (LongSverhuPrevious + LongSverhuNext) + GRIB_decode.UV.NewGrid[iNext].U * LongSverhuPrevious / (LongSverhuPrevious + LongSverhuNext);
                        newgrid.V = GRIB_decode.UV.NewGrid[iPrevious].V * LongSverhuNext / (LongSverhuPrevious + LongSverhuNext) + GRIB_decode.UV.NewGrid[iNext].V * LongSverhuPrevious / (LongSverhuPrevious + LongSverhuNext);
                    }

                    // The longitude is advanced before the trim test, but the test reads
                    // newgrid.Long, which was copied before the step.
                    Long += GRIB_decode.fileU.Di;

                    if ((newgrid.Lat <= GRIB_decode.Config.TrimNorth) & (newgrid.Lat >= GRIB_decode.Config.TrimSouth) && (newgrid.Long <= GRIB_decode.Config.TrimEast) & (newgrid.Long >= GRIB_decode.Config.TrimWest))
                    {
                        // Regular points are written from index 0 into their own array, so the
                        // thinned nodes that ClosePrev and CloseNext search stay as read.
                        regular[GRIB_decode.UV.p] = newgrid;
                        GRIB_decode.UV.p++;
                    }
                }
                Lat = Lat + GRIB_decode.fileU.Dj;
                //Широта 90,00 градусов
                if (Lat > 90000)
                    Lat = Lat - 90000;
            }
            GRIB_decode.UV.NewGrid = regular;

            if (GRIB_decode.Config.GetInsBD())
            {
                GRIB_decode.MeteoData.InsertMeteoData(GRIB_decode.UV);
            }

            if (GRIB_decode.Config.GetInsMeteoInf())
            {
                GRIB_decode.MeteoData.InsertMeteoDataInf(GRIB_decode.UV);
            }
        }

        /// <summary>
        /// Определение минимального расстояния по долготе левее заданной.
        /// </summary>
        /// <param name="Lat">Широта заданной точки</param>
        /// <param name="Long">Долгота заданной точка</param>
        /// <returns>Индекс узла левее заданной долготы (99999, если такого нет)</returns>
        public uint ClosePrev(double Lat, double Long)
        {
            Int64 dLong = GRIB_decode.fileU.Lo2 - GRIB_decode.fileU.Lo1; //Разница (Конечная долгота -  Начальная долгота)
            if ((GRIB_decode.fileU.Lo2 - GRIB_decode.fileU.Lo1) < 0)
                dLong = (GRIB_decode.fileU.Lo2 + 360000 - GRIB_decode.fileU.Lo1);

            double tmpLong;
            // The search starts with the full span as its limit, so a node must be strictly closer
            // than the span to be chosen. If none is, the 99999 sentinel is returned.
            double Min = Convert.ToDouble(dLong); //Начальное значение разницы (Последняя долгота)
            uint q = 99999; //Начальное значение индекса
            for (uint i = 0; i < GRIB_decode.UV.NewGrid.Length; i++)
            {
                if (GRIB_decode.UV.NewGrid[i].Lat == Lat)
                {
                    tmpLong = Long - GRIB_decode.UV.NewGrid[i].Long;
                    if (tmpLong < (-330000))
                    {
                        tmpLong += 360000;
                    }
                    // A distance of 0 is accepted, so a node at the same longitude counts as the
                    // previous node. When two nodes are equally close, the lower index wins.
                    if ((tmpLong >= 0) && (tmpLong < Min))
                    {
                        Min = tmpLong;
                        q = i;
                    }
                }
            }

            return q;
        }

        /// <summary>
        /// Определение минимального расстояния по долготе правее заданной.
        /// </summary>
        /// <param name="Lat">Широта заданной точки</param>
        /// <param name="Long">Долгота заданной точка</param>
        /// <returns>Индекс узла правее заданной долготы (99999, если такого нет)</returns>
        public uint CloseNext(double Lat, double Long)
        {
            Int64 dLong = GRIB_decode.fileU.Lo2 - GRIB_decode.fileU.Lo1; //Разница (Конечная долгота -  Начальная долгота)
            if ((GRIB_decode.fileU.Lo2 - GRIB_decode.fileU.Lo1) < 0)
                dLong = (GRIB_decode.fileU.Lo2 + 360000 - GRIB_decode.fileU.Lo1);

            double tmpLong;
            double Min = Convert.ToDouble(dLong); //Начальное значение разницы (Последняя долгота)
            uint q = 99999; //Начальное значение индекса
            for (uint i = 0; i < GRIB_decode.UV.NewGrid.Length; i++)
            {
                if (GRIB_decode.UV.NewGrid[i].Lat == Lat)
                {
                    // The distance is measured toward the east. Apart from that, the rules match
                    // ClosePrev, including the wrap below -330000 and the 99999 sentinel.
                    tmpLong = GRIB_decode.UV.NewGrid[i].Long - Long;
                    if (tmpLong < (-330000))
                    {
                        tmpLong += 360000;
                    }
                    if ((tmpLong >= 0) && (tmpLong < Min))
                    {
                        Min = tmpLong;
                        q = i;
                    }
                }
            }

            return q;
        }
    }
}
