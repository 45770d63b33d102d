/*
 * Accepts every Field22Field: Validate returns a ValidateResult built with true and leaves the
 * field unread.
 */
namespace ZENDALOR.Telegrams
{
    using BaseCommonLibrary;
    using System;
    using System.ComponentModel;

    [TypeConverter(typeof(ExpandConverter)), Serializable]
    public class Field22Validator : FieldValidator<Field22Field>
    {
        public override ValidateResult Validate(Field22Field field)
        {
            return new ValidateResult(true);
        }
    }
}
