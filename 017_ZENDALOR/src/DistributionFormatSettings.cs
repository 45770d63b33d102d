/*
 * Holds the one choice of message format for distribution: a flag that selects ADEXP when true and
 * ТС-95 when false, shown in a property grid through its attributes.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Описывает параметры рассылки
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class DistributionFormatSettings
    {
        public DistributionFormatSettings()
        {
        }

        public DistributionFormatSettings(DistributionFormatSettings other)
        {
            this._useAdexp = other._useAdexp;
        }

        private bool _useAdexp;

        [SDisplayName("Формат")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [BooleanType(True = "ADEXP", False = "ТС-95")]
        [Description("Возвращает формат сообшений для рассылки")]
        public bool UseAdexp
        {
            get { return _useAdexp; }
            set { _useAdexp = value; }
        }

        public override string ToString()
        {
            // Returns the same labels as the BooleanType attribute, and
            // DistributionSettings.ToString puts this text as the last field of its summary.
            return _useAdexp ? "ADEXP" : "ТС-95";
        }
    }
}
