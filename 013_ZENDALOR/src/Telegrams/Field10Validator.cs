/*
 * Accepts every Field10Field: Validate returns a ValidateResult built with true and does not
 * inspect the field.
 */
namespace ZENDALOR.Telegrams
{
    using System;
    using BaseCommonLibrary;
    using System.ComponentModel;

    [TypeConverter(typeof(ExpandConverter)), Serializable]
    public class Field10Validator : FieldValidator<Field10Field>
    {
        public override ValidateResult Validate(Field10Field field)
        {
            return new ValidateResult(true);
        }
    }
}
