using System;

namespace Meteo
{
    /// <summary>
    /// Пара файлов U и V одного уровня и срока: общие сведения о прогнозе и узлы сетки,
    /// отобранные для записи (первые p элементов NewGrid).
    /// </summary>
    public class file
    {
        /// <summary>Узлы сетки с ветром.</summary>
        public grid[] NewGrid = new grid[0];
        /// <summary>Число заполненных узлов в NewGrid.</summary>
        public uint p;

        public string FileUName;
        public string FileVName;

        /// <summary>Высота уровня, м.</summary>
        public int Height;
        /// <summary>Заблаговременность прогноза, ч.</summary>
        public byte P1;
        /// <summary>Дата и время базового срока.</summary>
        public DateTime DateOfCreation;
        /// <summary>Id записи METEO_CONFIG.</summary>
        public decimal MeteoConfigId;
        /// <summary>Шаг сетки, градусы.</summary>
        public double GridStep;
        /// <summary>Откуда получены данные.</summary>
        public string City;

        /// <summary>
        /// Готовит пару к записи: берет сведения об уровне, сроке, шаге и источнике из
        /// раскодированного файла U (GRIB_decode.fileU).
        /// </summary>
        public void MakeWindFile()
        {
            FileStructure u = GRIB_decode.fileU;
            Height = u.Height;
            P1 = u.P1;
            DateOfCreation = u.DateOfCreation;
            City = u.City;
            // Шаг хранится в тысячных долях градуса: 1250 -> 1.25
            GridStep = u.Di / 1000.0;
        }

        /// <summary>
        /// Выделяет место под узлы сетки и сбрасывает счетчик.
        /// </summary>
        public void Allocate(long count)
        {
            if (NewGrid.Length < count)
                NewGrid = new grid[count];
            p = 0;
        }
    }
}
