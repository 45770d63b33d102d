/*
 * Accepts every Field16Field: Validate never reads the field and returns a ValidateResult built
 * with true.
 */
namespace ZENDALOR.Telegrams
{
    using BaseCommonLibrary;
    using System;
    using System.ComponentModel;

    [TypeConverter(typeof(ExpandConverter)), Serializable]
    public class Field16Validator : FieldValidator<Field16Field>
    {
        public override ValidateResult Validate(Field16Field field)
        {
            return new ValidateResult(true);
        }
    }
}
