/*
 * Accepts every Field15Field: Validate returns a ValidateResult built with true, whatever the
 * field holds.
 */
namespace ZENDALOR.Telegrams
{
    using BaseCommonLibrary;
    using System;
    using System.ComponentModel;

    [TypeConverter(typeof(ExpandConverter)), Serializable]
    public class Field15Validator : FieldValidator<Field15Field>
    {
        public override ValidateResult Validate(Field15Field field)
        {
            return new ValidateResult(true);
        }
    }
}
