/*
 * Accepts every Field19Field: Validate ignores the field's content and returns a ValidateResult
 * built with true.
 */
namespace ZENDALOR.Telegrams
{
    using BaseCommonLibrary;
    using System;
    using System.ComponentModel;

    [TypeConverter(typeof(ExpandConverter)), Serializable]
    public class Field19Validator : FieldValidator<Field19Field>
    {
        public override ValidateResult Validate(Field19Field field)
        {
            return new ValidateResult(true);
        }
    }
}
