/*
 * Accepts every Field13Field: Validate ignores its argument and returns a ValidateResult built
 * with true.
 */
namespace ZENDALOR.Telegrams
{
    using System;
    using BaseCommonLibrary;
    using System.ComponentModel;

    [Serializable, TypeConverter(typeof(ExpandConverter))]
    public class Field13Validator : FieldValidator<Field13Field>
    {
        public override ValidateResult Validate(Field13Field field)
        {
            return new ValidateResult(true);
        }
    }
}
