/*
 * Holds one route speed as a label (K, M or N) and a zero-padded digit string, rendered as label
 * text plus digits in the chosen Language. Value writes pass through TryParseSpeedValue. It pads
 * the digits to the label's width and keeps the previous value on bad, negative or too-long input.
 * Setting Label re-pads the stored digits, but LabelAsStr does not.
 */
using System;
using System.Collections.Generic;

namespace ZENDALOR
{
    public class RPL_RouteSpeed
    {    
        /// <summary>
        /// Russian and English label texts; both N constants hold the same string, so Parse lists
        /// it only once.
        /// </summary>
        protected internal const string SpeedMark_K_RU = "К";
        protected internal const string SpeedMark_M_RU = "М";    
        protected internal const string SpeedMark_N_EN = "N";
        protected internal const string SpeedMark_N_RU = "N";    
        
        protected internal const string SpeedMark_K_EN = "K";
        protected internal const string SpeedMark_M_EN = "M";
        
        

        public ELanguage Language;
        private ERPLRoute_SpeedLabels _Label;
        /// <summary>
        /// Digit string as last accepted; it stays null after the one-argument constructor until a
        /// value is set.
        /// </summary>
        string _SpeedValue;
        public ERPLRoute_SpeedLabels Label
        {
            set
            {
                // Re-pads the stored digits for the new width. For example, "0450" under K becomes
                // "450" under M; if the digits no longer fit, the old string stays.
                _Label = value;
                //При смене метки следует пересмотреть значение скорости
                _SpeedValue = TryParseSpeedValue(_SpeedValue);
            }
            get
            {
                return _Label;
            }
        }
        public string LabelAsStr
        {
            set
            {
                // Does not re-pad the value. Unknown text maps to K, and TryParseSpeedLabel
                // assigns _Label too.
                _Label = TryParseSpeedLabel(value);
            }
            get
            {
                // A Language other than RU and EN yields an empty label.
                string LabelAsString = string.Empty;
                switch (_Label)
                {
                    case ERPLRoute_SpeedLabels.K:
                        switch (Language)
                        {
                            case ELanguage.RU:
                                LabelAsString = SpeedMark_K_RU;
                                break;
                            case ELanguage.EN:
                                LabelAsString = SpeedMark_K_EN;
                                break;
                        }
                    break;
                    case ERPLRoute_SpeedLabels.M:
                        switch (Language)
                        {
                            case ELanguage.RU:
                                LabelAsString = SpeedMark_M_RU;
                                break;
                            case ELanguage.EN:
                                LabelAsString = SpeedMark_M_EN;
                                break;
                        }
                    break;
                    case ERPLRoute_SpeedLabels.N:
                        switch (Language)
                        {
                            case ELanguage.RU:
                                LabelAsString = SpeedMark_N_RU;
                                break;
                            case ELanguage.EN:
                                LabelAsString = SpeedMark_N_EN;
                                break;
                        }
                    break;
                }
                return LabelAsString;
            }
        }
        /// <summary>
        /// Значение скорости в строковом представлении.
        /// </summary>
        public string SpeedValue
        {
            set
            {
                _SpeedValue = TryParseSpeedValue(value);
            }
            get
            {
                return _SpeedValue;
            }
        }

        public int SpeedValueAsInt
        {
            get
            {
                // Converts the padded string back, e.g. "0450" gives 450; a null value converts to
                // 0.
                return System.Convert.ToInt32(_SpeedValue);
            }
        }

        public RPL_RouteSpeed()
        {
            Language = ELanguage.RU;
            _Label = ERPLRoute_SpeedLabels.K;
            // The default object's value is zero, padded to the label's width.
            _SpeedValue = TryParseSpeedValue("0");        
        }

        public RPL_RouteSpeed(ERPLRoute_SpeedLabels LabelMark)
        {
            // Sets only the label: the value stays null, and Language keeps its default.
            _Label = LabelMark;       
        }
        public RPL_RouteSpeed(ERPLRoute_SpeedLabels LabelMark, string SpeedValueStr)
        {
            _Label = LabelMark;
            // The label is set first so padding uses its width; a rejected string leaves the value
            // null.
            _SpeedValue = TryParseSpeedValue(SpeedValueStr);        
        }

        public static implicit operator string(RPL_RouteSpeed LabelMark)
        {
            // For example, K with "0450" in English gives "K0450".
            return LabelMark.LabelAsStr + LabelMark.SpeedValue;
        }

        public static IEnumerable<RPL_RouteSpeed> AllVariants()
        {
            RPL_RouteSpeed ret;
            ret = new RPL_RouteSpeed(ERPLRoute_SpeedLabels.K);
            yield return ret;
            ret = new RPL_RouteSpeed(ERPLRoute_SpeedLabels.M);
            yield return ret;
            ret = new RPL_RouteSpeed(ERPLRoute_SpeedLabels.N);
            yield return ret;
        }

        protected string TryParseSpeedValue(string HeightValueStr)
        {
            string Error = string.Empty;
            return TryParseSpeedValue(HeightValueStr, Error);
        }

        protected string TryParseSpeedValue(string SpeedValueStr, string Error)
        {
            int HeightValue = 0;

            try
            {
                // Non-numeric text keeps the current value; null converts to 0.
                HeightValue = System.Convert.ToInt32(SpeedValueStr);
            }
            catch (Exception)
            {
                Error = "Ошибка записи высоты.";
                return _SpeedValue;
            }

            if (HeightValue < 0)
            {
                Error = "Отрицательные значения не допускаются.";
                return _SpeedValue;
            }

            int MinCharsCount = 0;
            // Digit count is 1 for zero and floor(log10)+1 otherwise, e.g. 450 gives 3.
            int NumCharsCount = HeightValue == 0 ? 1 : (int)(Math.Truncate(Math.Log10(HeightValue)) + 1);

            // Widths: K and N take four digits, M takes three. A label outside these three gets
            // width 0, which rejects every value.
            switch (_Label)
            {
                case ERPLRoute_SpeedLabels.K:
                    MinCharsCount = 4;
                    break;
                case ERPLRoute_SpeedLabels.M:
                    MinCharsCount = 3;
                    break;
                case ERPLRoute_SpeedLabels.N:
                    MinCharsCount = 4;
                    break;
                default:
                    MinCharsCount = 0;
                    break;
            }

            // Too many digits keeps the previous value, e.g. 1200 under M.
            if (MinCharsCount < NumCharsCount)
            {
                Error = "Слишком большое значение скорости.";
                return _SpeedValue;
            }

            // Left-pads with zeros, e.g. 85 under K becomes "0085".
            int ExtraCharsCount = MinCharsCount - NumCharsCount;
            return new string('0', ExtraCharsCount) + System.Convert.ToString(HeightValue);
        }
           

        public override string ToString()
        {
            return this;
        }

        protected ERPLRoute_SpeedLabels TryParseSpeedLabel(string LabelStr)
        {
            // Assigns _Label as well as returning it.
            return _Label = _Label.Parse(LabelStr);
        }
    }
}
