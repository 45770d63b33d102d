/*
 * Accepts every Field09Field: Validate ignores the field and returns a ValidateResult built with
 * true.
 */
namespace ZENDALOR.Telegrams
{
    using BaseCommonLibrary;
    using System;
    using System.ComponentModel;

    [TypeConverter(typeof(ExpandConverter)), Serializable]
    public class Field09Validator : FieldValidator<Field09Field>
    {
        public override ValidateResult Validate(Field09Field field)
        {
            return new ValidateResult(true);
        }
    }
}
