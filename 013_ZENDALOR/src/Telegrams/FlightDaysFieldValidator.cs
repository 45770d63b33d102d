/*
 * Accepts every FlightDaysField: Validate returns a ValidateResult built with true, whatever the
 * field's content.
 */
namespace ZENDALOR.Telegrams
{
    using System;
    using BaseCommonLibrary;
    using System.ComponentModel;

    [TypeConverter(typeof(ExpandConverter)), Serializable]
    public class FlightDaysFieldValidator : FieldValidator<FlightDaysField>
    {
        public override ValidateResult Validate(FlightDaysField field)
        {
            return new ValidateResult(true);
        }
    }
}
