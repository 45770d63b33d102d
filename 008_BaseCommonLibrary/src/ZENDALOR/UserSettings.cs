/*
 * Holds per-user application settings as a serializable object whose public properties carry
 * display metadata (description, category, display name, order) for an editor. Each property keeps
 * its value in a private field with a default, and most setters report the change through
 * RaisePropertyChangedEvent, inherited from ApplicationSettings. GetProperties overrides the base
 * list to choose which property names are exposed. ValidateProperty, from IValidateProperty,
 * checks a proposed value by property name and returns a ValidateResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class UserSettings : ApplicationSettings, IValidateProperty
    {
        /// <summary>
        /// These are the defaults a newly constructed instance starts with. Units follow the
        /// Description attributes: alarm time and mail checks are in minutes, the report alarm
        /// sound period is in seconds, and the conflict interval is in kilometres.
        /// </summary>
        bool _useIcaoAmmendment = true;
        bool _useAdexp = true;
        bool _autoAcceptTelegrams = false;
        int _alarmTime = 10;
        int _reportAlarmSoundPeriod = 30;
        int _сonflictInterval = 30;
        int _checkMailsTime = 2;
        bool _correctPelengByMagneticDeclination = false;
        bool _colorfulTelegramHighlightsScheme = true;
        bool _toStringMapPointByCode = true;
        bool _showAirwaySegmentLevelsOnMap = false;



        /// <summary>
        /// The Category strings begin with numbers, so sorting categories alphabetically keeps the
        /// sections in numeric order. This property and UseAdexp share Order(14), so that value
        /// alone does not set which of the two comes first.
        /// </summary>
        [Description("Использование поправки №1 ИКАО 4444")]
        [Category("3. Телеграммы")]
        [SDisplayName("Использование поправки №1 ИКАО 4444")]
        [BooleanType(True = "Разрешить", False = "Запретить")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [Order(14)]
        public bool UseIcaoAmmendment
        {
            get
            {
                return this._useIcaoAmmendment;
            }
            set
            {
                // The event is raised on every assignment, even when the value does not change.
                // ToStringMapPointByCode, by contrast, compares first.
                this._useIcaoAmmendment = value;
                this.RaisePropertyChangedEvent("UseIcaoAmmendment");
            }
        }

        [Description("Использование формата ADEXP")]
        [Category("3. Телеграммы")]
        [SDisplayName("Использование формата ADEXP")]
        [BooleanType(True = "Разрешить", False = "Запретить")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [Order(14)]
        public bool UseAdexp
        {
            get
            {
                return this._useAdexp;
            }
            set
            {
                this._useAdexp = value;
                this.RaisePropertyChangedEvent("UseAdexp");
            }
        }

        [Description("Автоматически утверждать планы от ЗЦ")]
        [Category("4. АФТН")]
        [SDisplayName("Автоматически утверждать планы от ЗЦ")]
        [BooleanType(True = "Вкл.", False = "Выкл.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [Order(53)]
        public bool AutoAcceptTelegrams
        {
            get
            {
                return this._autoAcceptTelegrams;
            }
            set
            {
                this._autoAcceptTelegrams = value;
                this.RaisePropertyChangedEvent("AutoAcceptTelegrams");
            }
        }

        /// <summary>
        /// The value is stored as given: neither this setter nor ValidateProperty bounds it, so 0
        /// or a negative number is kept.
        /// </summary>
        [Description("Интервал между проверками электронной почты, мин.")]
        [Category("6. Электронная почта")]
        [SDisplayName("Регулярность проверки почты, мин.")]
        [Order(37)]
        public int CheckMailsTime
        {
            get
            {
                return this._checkMailsTime;
            }
            set
            {
                this._checkMailsTime = value;
                this.RaisePropertyChangedEvent("CheckMailsTime");
            }
        }

        /// <summary>
        /// The alarm time is in minutes, with a default of 10. Like the other int settings, it
        /// accepts any value.
        /// </summary>
        [Description("Допустимое время отсутствия доклада экипажа, мин.")]
        [Category("8. Разное")]
        [SDisplayName("Время тревоги, мин.")]
        [Order(44)]
        public int AlarmTime
        {
            get
            {
                return this._alarmTime;
            }
            set
            {
                this._alarmTime = value;
                this.RaisePropertyChangedEvent("AlarmTime");
            }
        }



        

        /// <summary>
        /// The conflict distance is in kilometres, with a default of 30, and is stored without any
        /// range check.
        /// </summary>
        [Description("Интервал между ВС для отображения ПКС, км")]
        [Category("8. Разное")]
        [SDisplayName("Минимально допустимое сближение ВС, км")]

        [Order(46)]
        public int ConflictInterval
        {
            get
            {
                return this._сonflictInterval;
            }
            set
            {
                this._сonflictInterval = value;
                this.RaisePropertyChangedEvent("ConflictInterval");
            }
        }

        /// <summary>
        /// схема подсветки полей телеграмм, true - цветная, false - обычная.
        /// </summary>
        [Description("Схема подсветки полей телеграмм.")]
        [Category("8. Разное")]
        [SDisplayName("Схема подсветки телеграмм")]
        [BooleanType(True = "Цветная", False = "Обычная")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [Order(47)]
        public bool ColorfulTelegramHighlightsScheme
        {
            get
            {
                return this._colorfulTelegramHighlightsScheme;
            }
            set
            {
                this._colorfulTelegramHighlightsScheme = value;
                this.RaisePropertyChangedEvent("ColorfulTelegramHighlightsScheme");
            }
        }

        [Description("Период звуковой сигнализации об отсутствии доклада, сек.")]
        [Category("8. Разное")]
        [SDisplayName("Период звуковой сигнализации, сек.")]
        [Order(45)]
        public int ReportAlarmSoundPeriod
        {
            get
            {
                return this._reportAlarmSoundPeriod;
            }
            set
            {
                this._reportAlarmSoundPeriod = value;
                this.RaisePropertyChangedEvent("AlarmSoundPeriod");
            }
        }

        /// <summary>
        /// Корректировка пеленга с учетом магнитного склонения
        /// </summary>
        [Description("Корректировать пеленг с учетом магнитного склонения")]
        [Category("5. Пеленгатор")]
        [SDisplayName("Коррекция пеленга")]
        [BooleanType(True = "Корректировать с учетом магнитного склонения", False = "Не корректировать")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [Order(46)]
        public bool CorrectPelengByMagneticDeclination
        {
            get
            {
                return this._correctPelengByMagneticDeclination;
            }
            set
            {
                this._correctPelengByMagneticDeclination = value;
            }
        }

        [Description("Формат отображения точек воздушного пространства на карте")]
        [Category("6. Карта")]
        [SDisplayName("Отображение точек")]
        [BooleanType(True = "Отображать коды точек", False = "Отображать имена точек")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [Order(47)]
        public bool ToStringMapPointByCode
        {
            get
            {
                return this._toStringMapPointByCode;
            }
            set
            {
                // The setter compares before storing, so assigning the current value raises
                // nothing. For example, setting true while the field is already true leaves
                // listeners untouched.
                if (this._toStringMapPointByCode != value)
                {
                    this._toStringMapPointByCode = value;
                    this.RaisePropertyChangedEvent("ToStringMapPointByCode");
                }
            }
        }

        [Description("Отображать диапазоны высот для маршрутов на карте")]
        [Category("6. Карта")]
        [SDisplayName("Отображать диапазоны высот")]
        [BooleanType(True = "Да", False = "Нет")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [Order(48)]
        public bool ShowAirwaySegmentLevelsOnMap
        {
            get
            {
                return this._showAirwaySegmentLevelsOnMap;
            }
            set
            {
                // The same compare-then-store pattern applies here: an event fires only when the
                // flag actually flips.
                if (this._showAirwaySegmentLevelsOnMap != value)
                {
                    this._showAirwaySegmentLevelsOnMap = value;
                    this.RaisePropertyChangedEvent("ShowAirwaySegmentLevelsOnMap");
                }
            }
        }

        #region Override methods

        /// <summary>
        /// The list the base returns is reused, but clearing it drops every base name. The result
        /// is therefore exactly the eight names added below, in this order.
        /// </summary>
        public override List<string> GetProperties()
        {
            List<string> list = base.GetProperties();
            list.Clear();


            list.Add("UseIcaoAmmendment");
            list.Add("CheckMailsTime");

            list.Add("ColorfulTelegramHighlightsScheme");

            list.Add("AlarmTime");
            list.Add("ConflictInterval");

            list.Add("ReportAlarmSoundPeriod");
            list.Add("CorrectPelengByMagneticDeclination");
            list.Add("AutoAcceptTelegrams");
            return list;
        }

        #endregion

        #region IValidateProperty Members

        public ValidateResult ValidateProperty(string propertyName, object newValue)
        {
            // The result starts as valid. A property name not matched below, or a value inside its
            // range, therefore comes back as success.
            ValidateResult result = new ValidateResult(true);
            if (propertyName == "MaximumSpeed")
            {
                // newValue must be a boxed double. An int or null makes this unboxing cast throw
                // instead of returning a failed result.
                double val = (double)newValue;
                // The bounds are inclusive: 200 and 5000 pass, while 199.9 and 5000.1 fail with
                // the message below.
                if (val < 200.0 || val > 5000.0)
                {
                    result = new ValidateResult(false, "Максимальная скорость должна быть в пределах от 200 до 5 000 включительно");
                }
            }
            if (propertyName == "MaximumAltitude")
            {
                // This is the same inclusive check: 1000 and 100000 pass, while 999 or 100000.5
                // fail.
                double val = (double)newValue;
                if (val < 1000.0 || val > 100000.0)
                {
                    result = new ValidateResult(false, "Максимальная высота должна быть в пределах от 1000 до 100 000 включительно");
                }
            }
            if (propertyName == "AftnMeteoAddressPattern")
            {
                // The as operator yields null for a value that is not a string, and the next check
                // then rejects it.
                var val = newValue as string;
                // Null, empty and whitespace-only text are rejected. Any other string passes,
                // whatever its length or characters.
                if (string.IsNullOrEmpty(val) || string.IsNullOrWhiteSpace(val))
                {
                    result = new ValidateResult(false, "Шаблон должен состоять из четырех букв");
                }
            }
            // Each branch tests a different name, so at most one of them can replace the default
            // result before it is returned.
            return result;
        }

        #endregion
    }
}
