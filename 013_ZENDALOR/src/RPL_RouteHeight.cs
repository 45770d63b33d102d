/*
 * Holds one route flight level as a label (S, M, A, F, VFR or Undef) plus a zero-padded digit
 * string, and renders it as label text followed by those digits. Every value write goes through
 * TryParseHeightValue. That method pads the digits to the current label's width, or keeps the
 * previous value when the input is rejected. Setting Label reruns it on the stored digits. The
 * label text depends on Language, and the Parse extension maps text back to a label.
 */
using System;
using System.Collections.Generic;

namespace ZENDALOR
{
    public class RPL_RouteHeight
    {
        /// <summary>
        /// Russian and English label texts; the Parse extension maps both sets back to the same
        /// label.
        /// </summary>
        protected internal const string HeightMark_S_RU = "С"; 
        protected internal const string HeightMark_M_RU = "М";
        protected internal const string HeightMark_S_EN = "S";
        protected internal const string HeightMark_M_EN = "M";
        
        protected internal const string HeightMark_A_RU = "А";
        protected internal const string HeightMark_F_RU = "F";
        protected internal const string HeightMark_A_EN = "A";
        protected internal const string HeightMark_F_EN = "F";
        
        protected internal const string HeightMark_VFR_RU = "ПВП";
        protected internal const string HeightMark_VFR_EN = "VFR";

        public ELanguage Language;
        private ERPLRoute_HeighLabels _Label;
        /// <summary>
        /// Digit string as last accepted: it is padded for the label at the time it was accepted,
        /// and left unpadded while the label is Undef.
        /// </summary>
        string _HeighValue;      
        /// <summary>
        /// МЕТРЫ или ЭШ, может быть VFR. EH.M0000.F0000.VFR 
        /// </summary>
        public ERPLRoute_HeighLabels Label
        {
            set
            {
                // Re-pads the stored digits for the new label. For example, "0350" under M becomes
                // "350" after switching to A. If the digits no longer fit, for instance an Undef
                // "12345" switched to M, the old string stays. VFR skips this step and keeps its
                // digits as they are.
                _Label = value;
                //При смене метки следует пересмотреть значение высоты
                if (_Label != ERPLRoute_HeighLabels.VFR)
                    _HeighValue = TryParseHeightValue(_HeighValue);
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
                // Unlike Label, this setter does not re-pad the stored digits. TryParseHeightLabel
                // also assigns _Label itself, and unknown text becomes A.
                _Label = TryParseHeightLabel(value);
            }
            get
            {
                // Undef, or a Language other than RU and EN, yields an empty string.
                string LabelAsString = string.Empty;
                switch (_Label)
                {
                    case ERPLRoute_HeighLabels.S:
                        switch (Language)
                        { 
                            case ELanguage.RU:
                                LabelAsString = HeightMark_S_RU;
                                break;
                            case ELanguage.EN:
                                LabelAsString = HeightMark_S_EN;
                                break;                                                  
                        }
                    break;
                    case ERPLRoute_HeighLabels.M:
                        switch (Language)
                        {
                            case ELanguage.RU:
                                LabelAsString = HeightMark_M_RU;
                                break;
                            case ELanguage.EN:
                                LabelAsString = HeightMark_M_EN;
                                break;
                        }
                    break;
                    case ERPLRoute_HeighLabels.A:
                        switch (Language)
                        {
                            case ELanguage.RU:
                                LabelAsString = HeightMark_A_RU;
                                break;
                            case ELanguage.EN:
                                LabelAsString = HeightMark_A_EN;
                                break;
                        }
                        break;

                    case ERPLRoute_HeighLabels.F:
                        switch (Language)
                        {
                            case ELanguage.RU:
                                LabelAsString = HeightMark_F_EN;
                                break;
                            case ELanguage.EN:
                                LabelAsString = HeightMark_F_RU;
                                break;
                        }
                        break;

                    case ERPLRoute_HeighLabels.VFR:
                        switch (Language)
                        {
                            case ELanguage.RU:
                                LabelAsString = HeightMark_VFR_RU;
                                break;
                            case ELanguage.EN:
                                LabelAsString = HeightMark_VFR_EN;
                                break;
                        }
                        break;

                }
                return LabelAsString;
            }
        }
        /// <summary>
        /// Значение высоты в строком представлении.
        /// Все лепящие в нулях опущены при записи, но выводятся при чтении.
        /// Данное значение RО, отношение AI.
        /// level ::= [“F” “0000”]| [“S” dual_digit dual_digit dual_digit] | [“M” quadruple_digit] | [“A” triple_digit] | [“VFR”]
        /// </summary>
        public string HeightValue
        {
            set
            {
                _HeighValue = TryParseHeightValue(value);
            }
            get
            {            
                // VFR contributes no digits, so the combined text for VFR is the label alone.
                switch(_Label)
                {
                    case ERPLRoute_HeighLabels.VFR:
                        return string.Empty;
                    default:
                        return _HeighValue;
                }
            }
        }

        public int HeighValueAsInt
        {
            set
            {
                // An int takes the same string route: 350 under M is stored as "0350", and
                // negative or too-wide values are refused.
                _HeighValue = TryParseHeightValue(System.Convert.ToString(value));
            }
            get
            {
                
                // Converts the padded digits back to a number, e.g. "0350" gives 350.
                return System.Convert.ToInt32(_HeighValue);
            }
        }

        public RPL_RouteHeight()
        {
            // Starts in Russian with an undefined label; because Undef skips padding, the stored
            // value is the bare string "0".
            Language = ELanguage.RU;
            _Label = ERPLRoute_HeighLabels.Undef;
            // The default object's value is zero.
            _HeighValue = TryParseHeightValue("0");
        }

        public RPL_RouteHeight(ERPLRoute_HeighLabels LabelMark)
        {
            // Goes through the Label setter, so the still-null stored value converts to 0 and is
            // padded, e.g. S gives "0000". Language is not set here and keeps its default.
            Label = LabelMark;
        }
        public RPL_RouteHeight(ERPLRoute_HeighLabels LabelMark, string HeightValueStr)
        {
            // The label is set first so the value is padded for it; a rejected string leaves the
            // value null.
            _Label = LabelMark;
            _HeighValue = TryParseHeightValue(HeightValueStr);        
        }

        public static implicit operator string(RPL_RouteHeight LabelMark)
        {
            // Concatenates label text and digits, e.g. label M with digits "0350" in English gives
            // "M0350", and VFR gives "VFR".
            return LabelMark.LabelAsStr + LabelMark.HeightValue;
        }

        public static IEnumerable<RPL_RouteHeight> AllVariants()
        {
            RPL_RouteHeight ret;
            ret = new RPL_RouteHeight(ERPLRoute_HeighLabels.S);
            yield return ret;
            ret = new RPL_RouteHeight(ERPLRoute_HeighLabels.M);
            yield return ret;
            ret = new RPL_RouteHeight(ERPLRoute_HeighLabels.A);
            yield return ret;
            ret = new RPL_RouteHeight(ERPLRoute_HeighLabels.F);
            yield return ret;
            ret = new RPL_RouteHeight(ERPLRoute_HeighLabels.VFR);
            yield return ret;        
        }

        protected string TryParseHeightValue(string HeightValueStr)
        {
            string Error = string.Empty;
            return TryParseHeightValue(HeightValueStr, Error);
        }

        protected string TryParseHeightValue(string HeightValueStr, string Error)
        {
            int HeightValue = 0;

            // VFR has no digits, so any input is ignored and the current value is returned.
            if (_Label == ERPLRoute_HeighLabels.VFR)
            {
                return _HeighValue;
            }

            try
            {
                // Non-numeric text throws here and the current value is kept; null converts to 0.
                HeightValue = System.Convert.ToInt32(HeightValueStr);
            }
            catch (Exception)
            {
                Error = "Ошибка записи высоты.";
                return _HeighValue;
            }

            if (HeightValue < 0)
            {
                Error = "Отрицательные значения не допускаются.";
                return _HeighValue;
            }

            // Without a label there is no width, so an accepted number is returned exactly as
            // given, with no padding.
            if (_Label == ERPLRoute_HeighLabels.Undef)
            {
                return HeightValueStr;
            }

            int MinCharsCount = 0;
            // Digit count is 1 for zero and floor(log10)+1 otherwise, e.g. 350 gives 3.
            int NumCharsCount = HeightValue == 0 ? 1 : (int)(Math.Truncate(Math.Log10(HeightValue)) + 1);

            // Widths: S and M take four digits, A and F take three.
            switch (_Label)
            {
                case ERPLRoute_HeighLabels.S:
                    MinCharsCount = 4;
                    break;
                case ERPLRoute_HeighLabels.M:
                    MinCharsCount = 4;
                    break;
                case ERPLRoute_HeighLabels.A:
                    MinCharsCount = 3;
                    break;
                case ERPLRoute_HeighLabels.F:
                    MinCharsCount = 3;
                    break;
                default:
                    MinCharsCount = 0;
                    break;
            }

            // Too many digits keeps the previous value, e.g. 1234 under A.
            if (MinCharsCount < NumCharsCount)
            {
                Error = "Слишком большое значение высоты.";
                return _HeighValue;
            }

            // Left-pads with zeros, e.g. 35 under M becomes "0035".
            int ExtraCharsCount = MinCharsCount - NumCharsCount;
            return new string('0', ExtraCharsCount) + System.Convert.ToString(HeightValue);
        }
           

        public override string ToString()
        {
            // Uses the implicit string conversion above.
            return this;
        }

        protected ERPLRoute_HeighLabels TryParseHeightLabel(string LabelStr)
        {
            // Assigns _Label as well as returning it.
            return _Label = _Label.Parse(LabelStr);
        }
    }
}
