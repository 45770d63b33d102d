/*
 * Accepts every Field18Field: Validate returns a ValidateResult built with true without checking
 * the field.
 */
namespace ZENDALOR.Telegrams
{
    using BaseCommonLibrary;
    using System;
    using System.ComponentModel;

    [Serializable, TypeConverter(typeof(ExpandConverter))]
    public class Field18Validator : FieldValidator<Field18Field>
    {
        public override ValidateResult Validate(Field18Field field)
        {
            return new ValidateResult(true);
        }
    }
}
