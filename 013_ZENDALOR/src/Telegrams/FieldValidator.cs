/*
 * Base class for a validator of one Field type T. Each subclass implements Validate, and the class
 * itself derives from Settings.
 */
namespace ZENDALOR.Telegrams
{
    using BaseCommonLibrary;
    using System;
    using System.ComponentModel;

    [TypeConverter(typeof(ExpandConverter)), Serializable]
    public abstract class FieldValidator<T> : Settings where T: Field
    {
        protected FieldValidator()
        {
        }

        public abstract ValidateResult Validate(T field);
    }
}
