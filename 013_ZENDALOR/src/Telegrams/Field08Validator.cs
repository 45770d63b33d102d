/*
 * Accepts every Field08Field: Validate returns a ValidateResult built with true, whatever the
 * field contains.
 */
namespace ZENDALOR.Telegrams
{
    using BaseCommonLibrary;
    using System;
    using System.ComponentModel;

    [Serializable, TypeConverter(typeof(ExpandConverter))]
    public class Field08Validator : FieldValidator<Field08Field>
    {
        public override ValidateResult Validate(Field08Field field)
        {
            return new ValidateResult(true);
        }
    }
}
