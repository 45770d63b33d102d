using System;

namespace Meteo
{
    /// <summary>
    /// Один раскодированный GRIB-1 файл (одна компонента ветра U или V): поля частей 0, 1, 2 и 4,
    /// как их читает MeteoFile, и массив значений в узлах сетки.
    /// Координаты и шаги - в тысячных долях градуса.
    /// </summary>
    public class FileStructure
    {
        #region Часть 0
        public uint OveralGribLength;
        public byte GribVersion;
        #endregion

        #region Часть 1
        public uint Part1Length;
        public byte IsInternational;
        /// <summary>Центр-производитель (4 - Москва, 74 - Бракнелл).</summary>
        public byte WhereFrom;
        public string City;
        public byte NumberOfFormation;
        public byte GridType;
        public byte[] InOut2or3Part;
        /// <summary>Указатель параметра (33 - U, 34 - V).</summary>
        public byte ParameterPointer;
        public char WindType;
        public byte LevelType;
        /// <summary>Изобарическая поверхность, гПа.</summary>
        public uint Pressure;
        /// <summary>Высота, соответствующая давлению, м.</summary>
        public int Height;
        public byte Year;
        public byte Months;
        public byte Day;
        public byte Hours;
        public byte Minutes;
        public DateTime DateOfCreation;
        public byte TimeType;
        /// <summary>Заблаговременность прогноза, ч.</summary>
        public byte P1;
        public byte P2;
        public byte TimePointer;
        public uint NumberOfCases;
        public byte NumberOfCasesMissed;
        public byte Century;
        public byte SubCenter;
        /// <summary>Десятичный масштабный коэффициент D.</summary>
        public uint D;
        #endregion

        #region Часть 2
        public uint Part2Length;
        public byte NV;
        public byte PV;
        public byte DataType;
        public long NI;
        public long NJ;
        public byte[] La11;
        public long La1;
        public byte[] Lo11;
        public long Lo1;
        public byte[] ResolutionAndComponents;
        public long La2;
        public long Lo2;
        public long Di;
        public long Dj;
        public byte[] SkanType;
        public uint Reserve;
        #endregion

        #region Часть 4
        public uint Part4Length;
        public byte[] UnusedBits;
        public byte[] ScaleFactor;
        /// <summary>Двоичный масштабный коэффициент E.</summary>
        public double E;
        /// <summary>Начало отсчета R.</summary>
        public float R;
        public byte LengthInBits;
        public long GridPointsNumber;
        public float[] ArrayOfValues;
        #endregion
    }
}
