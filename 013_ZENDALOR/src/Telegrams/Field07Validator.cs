/*
 * Accepts every Field07Field: Validate returns a ValidateResult built with true and never looks at
 * the field.
 */
namespace ZENDALOR.Telegrams
{
    using BaseCommonLibrary;
    using System;
    using System.ComponentModel;

    [TypeConverter(typeof(ExpandConverter)), Serializable]
    public class Field07Validator : FieldValidator<Field07Field>
    {
        public override ValidateResult Validate(Field07Field field)
        {
            return new ValidateResult(true);
        }
    }
}
