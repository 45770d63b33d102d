using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Collections.Generic;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// Описывает уровень высоты
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(EnumTypeConverter))]
	public class Level
	{
		/// <summary>
		/// Единица измерения высоты
		/// </summary>
		private AltitudeUnit _unit;

		/// <summary>
		/// Эквиваламентный эшелон полета (ft/100)
		/// </summary>
		private double _fl;

		/// <summary>
		/// Высота в метрах
		/// </summary>
		private double _meters;

		/// <summary>
		/// Высота является эшелоном полета 
		/// </summary>
		private bool _isFL;

		/// <summary>
		/// Высота, измеренная при полете в соответствии с ПВП
		/// </summary>
		private bool _vfr;

        /// <summary>
        /// Высота от уровня земли
        /// </summary>
        private bool _agl;

		/// <summary>
		/// Высота является эшелоном полета в прямом направлении 
		/// </summary>
		private bool _forwardDirection;

		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		protected Level()
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="unit"><see cref="Unit"/>Единица измерения высоты</param>
		/// <param name="value"><see cref="Meters"/>Высота, записанная в указанных единицах измерения</param>
		/// <param name="vfr">Высота, измеренная при полете в соответствии с ПВП</param>
		public Level(AltitudeUnit unit, double value, bool vfr = false, bool agl = false)
		{
			// Only one of metres and FL is taken from input; the other is derived, via F2M when
			// the value is a table entry, so both stay consistent.
			switch(unit)
			{
				case AltitudeUnit.Meters:
					Meters = value;
					FL = MetersToFL(Meters);
					break;
				case AltitudeUnit.Meters10:
                    // Meters10 holds tens of metres: an input of 300 means 3000 m.
                    Meters = value*10;
                    FL = MetersToFL(Meters);
					break;
				case AltitudeUnit.FL:
					FL = value;
					Meters = FLToMeters(FL);
					break;
                case AltitudeUnit.Feet:
					// Feet are stored as FL (hundreds of feet): 5500 ft becomes FL 55.
					FL = value / 100;
					Meters = FLToMeters(FL);
					break;
			}
			Unit = unit;
            VFR = vfr;
            AGL = agl;

			// Align runs with IsFL still false so it searches the table rather than returning this
			// object.
			Level aLevel = this.Align(vfr);
			// The level counts as standard only if its value exactly equals the nearest table
			// entry in the input's own units.
			if (unit == AltitudeUnit.Feet || unit == AltitudeUnit.FL ) IsFL		  = FL == aLevel.FL; else
				                                                       IsFL		  = Meters == aLevel.Meters;
			// VFR is overwritten from the table only for standard levels; elsewhere the caller's
			// flag stays.
			if (IsFL) 
				VFR = aLevel.VFR;
			ForwardDirection =  aLevel.ForwardDirection;
		}
		
		/// <summary>
		/// Возвращает высоту в метрах
		/// </summary>
		/// <returns>Высота в метрах</returns>
		public override string ToString()
		{
			switch(Unit)
			{
                case AltitudeUnit.FL: return string.Format("{0}", GetValue());
                    case AltitudeUnit.Feet: return string.Format("{0}", GetValue());
                case AltitudeUnit.Meters10: return string.Format("{0}", GetValue());
			}
            return string.Format("{0}", GetValue());
		}

        /// <summary>
        /// Возвращает высоту в метрах
        /// </summary>
        /// <param name="format">Формат для вывода высоты</param>
        /// <returns>Высота в метрах</returns>
        public string ToString(AltitudeUnit unit, string format = "0")
        {
            double value = GetValue(unit);
            switch (unit)
            {
                case AltitudeUnit.FL: return string.Format("{0}", value.ToString(format));
                case AltitudeUnit.Feet: return string.Format("{0}", value.ToString(format));
                case AltitudeUnit.Meters10: return string.Format("{0}", value.ToString(format));
            }
            return string.Format("{0}", value.ToString(format));
        }

		/// <summary>
		/// Единица измерения высоты
		/// </summary>
		public AltitudeUnit Unit
		{
			get
			{
				return _unit;
			}

			set
			{
				_unit = value;
			}
		}

        /// <summary>
        /// Уровень полета
        /// </summary>
        public double FL
		{
			get
			{
				return _fl;
			}

			set
			{
				_fl = value;
			}
		}

		/// <summary>
		/// Высота в метрах
		/// </summary>
		public double Meters
		{
			get
			{
				return _meters;
			}

			set
			{
				_meters = value;
			}
		}

		/// <summary>
        /// Высота является уровнем полета 
		/// </summary>
		public bool IsFL
		{
			get
			{
				return _isFL;
			}

            private set
			{
				_isFL = value;
			}
		}

		/// <summary>
		/// Высота, измеренная при полете в соответствии с ПВП
		/// </summary>
		public bool VFR
		{
			get
			{
				return _vfr;
			}

			set
			{
				_vfr = value;
			}
		}

        /// <summary>
        /// Высота от уровня земли
        /// </summary>
		public bool AGL
		{
			get
			{
				return _agl;
			}

			set
			{
				_agl = value;
			}
		}

		/// <summary>
		/// Высота является эшелоном полета в прямом направлении
		/// </summary>
		public bool ForwardDirection
		{
			get
			{
				return _forwardDirection;
			}

            private set
			{
				_forwardDirection = value;
			}
		}

		/// <summary>
		/// Возвращает высоту в текущих единицах измерения
		/// </summary>
		/// <returns>Высота в единицах <see cref="Unit"/></returns>
		public double GetValue()
		{
			return GetValue(Unit);
		}

		/// <summary>
		/// Возвращает высоту в указанных единицах измерения
		/// </summary>
		/// <param name="unit">Единица измерения</param>
		/// <returns>Высота в указанных единицах измерения</returns>
		public double GetValue(AltitudeUnit unit)
		{
			switch(unit)
			{
				case AltitudeUnit.FL: return FL;
				// Feet are derived from FL, so a value that arrived in metres is converted through
				// FL, not directly.
				case AltitudeUnit.Feet: return FL * 100;
				case AltitudeUnit.Meters10: return Meters / 10;
			}
			return Meters;
		}

		/// <summary>
		/// Соответствие FL метрам
		/// </summary>
		public static int[,] F2M = new int[,] 
			{
                { 10, 300,   -1,  1}, // 0 - не ПВП, ничего, 1 - ПВП, -1 - Всё равно
                { 20, 600,   -1,  0}, // 0 - не ПВП, ничего, 1 - ПВП, -1 - Всё равно
                { 30, 900,   -1,  1}, // 0 - не ПВП, ничего, 1 - ПВП, -1 - Всё равно
                { 40, 1200,  -1,  0}, // 0 - не ПВП, ничего, 1 - ПВП, -1 - Всё равно
                { 50, 1500,   0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
                { 55, 1700,   1,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
                { 60, 1850,   0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
                { 65, 2000,   1,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
                { 70, 2150,   0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
                { 75, 2300,   1,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
                { 80, 2450,   0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
                { 85, 2600,   1,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
                { 90, 2750,   0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
                { 95, 2900,   1,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 100, 3050,   0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 105, 3200,   1,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 110, 3350,   0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 115, 3500,   1,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 120, 3650,   0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 125, 3800,   1,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 130, 3950,   0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 135, 4100,   1,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 140, 4250,   0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 145, 4400,   1,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 150, 4550,   0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 155, 4700,   1,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 160, 4900,   0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 165, 5050,   1,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 170, 5200,   0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 175, 5350,   1,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 180, 5500,   0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 185, 5650,   1,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 190, 5800,   0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 195, 5950,   1,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 200, 6100,   0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 205, 6250,   1,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 210, 6400,   0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 215, 6550,   1,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 220, 6700,   0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 225, 6850,   1,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 230, 7000,   0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 235, 7150,   1,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 240, 7300,   0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 245, 7450,   1,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 250, 7600,   0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 255, 7750,   1,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 260, 7900,   0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 265, 8100,   1,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 270, 8250,   0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 275, 8400,   1,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 280, 8550,   0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 285, 8700,   1,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 290, 8850,   0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 300, 9150,   0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 310, 9450,   0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 320, 9750,   0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 330, 10050,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 340, 10350,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 350, 10650,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 360, 10950,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 370, 11300,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 380, 11600,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 390, 11900,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 400, 12200,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 410, 12500,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 430, 13100,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 450, 13700,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 470, 14350,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 490, 14950,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 510, 15550,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 530, 16150,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 550, 16750,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 570, 17350,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 590, 18000,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 610, 18600,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 630, 19200,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 650, 19800,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 670, 20400,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 690, 21050,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 710, 21650,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 730, 22250,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 750, 22850,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 770, 23450,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 790, 24100,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 810, 24700,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 830, 25300,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 850, 25900,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 870, 26500,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 890, 27150,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 910, 27750,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 930, 28350,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 950, 28950,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 970, 29550,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               { 990, 30200,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               {1010, 30800,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               {1030, 31400,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               {1050, 32000,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               {1070, 32600,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               {1090, 33200,  0,  1}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
               {1110, 33850,  0,  0}, // 0 - не ПВП, 1 - ПВП, -1 - Всё равно
				};

		/// <summary>
		/// Приводит высоту в соответствие, возвращет эшелон полета
		/// </summary>
		/// <param name="vfr">true - ПВП</param>
		/// <param name="direction">Привязка к направлению полета</param>
		/// <returns>Эшелон полета</returns>
		public Level Align(bool vfr = false, PartDirection direction = PartDirection.Both)
		{
			// A level already on the table is returned itself, not a copy.
			if(IsFL)
			{
				return this;
			}

			return Align(Unit, GetValue(), vfr, direction);
		}

		/// <summary>
		/// Приводит высоту в соответствие, возвращет эшелон полета
		/// </summary>
		/// <param name="unit">Единица измерения</param>
		/// <param name="value">Высота</param>
		/// <param name="vfr">true - ПВП</param>
		/// <param name="direction">Привязка к направлению полета</param>
		/// <returns>Эшелон полета</returns>
		public static Level Align(AltitudeUnit unit, double value, bool vfr = false, PartDirection direction = PartDirection.Both)
		{
			Level res = null;
			double dif;
			double dm = double.MaxValue;

			// Список возможных высот
			List<Level> lst = GetLevels(unit, vfr, direction);

			foreach (Level fl in lst)
			{
				double curValue = fl.GetValue();
				// An exact table match ends the search at once.
				if (curValue == value) return fl;
				dif = Math.Abs(curValue - value);
				// Strict less-than keeps the first of two equally distant entries, the lower one
				// since F2M ascends.
				if (dif < dm)
				{
					res = fl;
					dm  = dif;
				}
			}
			// Null when the filtered list is empty.
			return res;
		}

		/// <summary>
		/// Конвертирует FL в метры
		/// </summary>
		/// <param name="fl">FL</param>
		/// <returns>метры</returns>
        public static int FLToMeters(double fl)
		{
			// Table values take precedence so standard levels convert to the agreed metres, for
			// example FL 60 gives 1850 instead of 1828.
			for(int i=0; i<F2M.GetLength(0); i++)
				if(F2M[i, 0] == fl) return F2M[i, 1];
			// Off-table FL is converted as FL*100 ft at 0.3048 m per foot, truncated: FL 15 gives
			// 457.
			return (int)(fl * 0.3048 * 100);
		}

		/// <summary>
		/// Конвертирует метры в FL
		/// </summary>
		/// <param name="meters">метры</param>
		/// <returns>FL</returns>
        public static int MetersToFL(double meters)
		{
			for(int i=0; i<F2M.GetLength(0); i++)
				if(F2M[i, 1] == meters) return F2M[i, 0];
            // Off-table metres are converted at 0.032808 FL per metre, truncated: 1000 m gives FL
            // 32.
            return (int)(meters * 0.032808);
		}

		/// <summary>Дополняет значениями Level стандартную структуру F2M</summary>
		/// <param name="unit">Единица измерения возвращаемых высот</param>
		/// <param name="vfr">true  - анализируется только ПВП-часть F2M</param>
		public static List<Level> GetLevels(AltitudeUnit unit, bool vfr, PartDirection direction)
		{
            List<Level> list = new List<Level>();
			for (int i = 0; i < F2M.GetLength(0); i++)
			{
                bool F2Mvfr;
				// -1 in column 2 means the row fits either rule set, so it takes the requested
				// flag and always passes the check below.
				if (F2M[i, 2] == -1)
					F2Mvfr = vfr;
				else
					F2Mvfr = F2M[i, 2] == 1;

                if (vfr != F2Mvfr)
				{
					continue;
				}

				// Column 3 is 1 for forward-direction levels; Both keeps rows of either direction.
				bool F2Md = F2M[i, 3] == 1;
				if ((direction == PartDirection.Forward && !F2Md) || (direction == PartDirection.Backward && F2Md))
					continue;

                // Table levels are flagged standard so Align on them returns immediately.
                Level l = new Level() { Unit = unit, FL = F2M[i, 0], Meters = F2M[i, 1], IsFL = true, VFR = F2Mvfr, ForwardDirection = F2Md };
				list.Add(l);
			}
            return list;
		}

		/// <summary>
		/// Парсит высоту
		/// </summary>
		/// <param name="alt">Высота</param>
		/// <returns>Высота, -1 - неопознанный формат</returns>
		public static double Parse(string alt)
		{
		    // Throws on null input.
		    alt = alt.ToUpper();
            // VFR text maps to a fixed 200 regardless of any number in the string.
            if (alt.Contains("ПВП") || alt.Contains("VFR"))
                return 200; // Здесь не учитывается ествественная высота - границами которой является 150.

            double res = 0;
			// Strings of two characters or fewer return 0, not -1.
			if(alt.Length <= 2)
			{
				return res;
			}
			switch(alt[0])
			{
                    //ЭшелонПолёта
				case 'C':
                case 'M':
				case 'S':
				case 'М':
				case 'С':
                    // A failed parse leaves 0; the digits are in tens of metres, so "S150" gives
                    // 1500.
                    double.TryParse(alt.Substring(1,alt.Length - 1),out res);
					res *= 10;
					break;
                    //Футы
				case 'F':
				case 'Ф':
					int x = 0;
                    // An optional L after F is skipped, so "FL100" and "F100" both give 3050 m via
                    // the table.
                    if (alt[1] == 'L') int.TryParse(alt.Substring(2, alt.Length - 2), out x); else int.TryParse(alt.Substring(1, alt.Length - 1), out x);
                    // A zero or unparsable number leaves the result at 0.
                    if (x == 0) 
					{
						break;
					}
					res = FLToMeters(x);
					break;
                    //Метры
				default:
					//неизвестный формат
					if('0' > alt[1] || alt[1] > '9') 
					{
						return -1;
					}
					double.TryParse(alt, out res);
					res *= 10;
					break;
			}
			return res;
		}
	}
}
