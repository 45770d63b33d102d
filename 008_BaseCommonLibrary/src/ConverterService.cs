/*
 * Shared conversion step used by this library's converters. It runs a base conversion, lets the
 * edited object validate the result, and reports problems through the static ShowErrorMessage
 * event instead of throwing. Because the event is static, every subscriber hears errors from every
 * converter that routes through here.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace BaseCommonLibrary
{
        public static class ConverterService
        {
                [field: NonSerialized]
                public static event EventHandler<ShowErrorMessageEventArgs> ShowErrorMessage;

                public static void RaiseShowErrorMessageEvent(string message, Object o, PropertyDescriptor propertyDescriptor)
                {
                        // Sender is null; the arguments carry the message, the edited object and
                        // the property descriptor.
                        if (ShowErrorMessage != null)
                                ShowErrorMessage(null, new ShowErrorMessageEventArgs(message, o, propertyDescriptor));
                }

                public static object ConvertFrom(ConvertFromDelegate baseConvertFrom, ITypeDescriptorContext context, CultureInfo culture, object value)
                {
                        object newValue = null;
                        ValidateResult vres = new ValidateResult(true);

                        try
                        {
                                newValue = baseConvertFrom(context, culture, value);

                                // Validation runs only when the edited object implements
                                // IValidateProperty, and it receives the property name and the
                                // converted value.
                                if (vres.Ok && context.Instance is IValidateProperty)
                                        vres = ((IValidateProperty)context.Instance).ValidateProperty(context.PropertyDescriptor.Name, newValue);
                        }
                        catch (Exception e)
                        {
                                // Any exception from conversion or from validation becomes a
                                // failed result that carries the exception message.
                                vres = new ValidateResult(false, e.Message);
                        }

                        // A message is reported even when the result is Ok, so a validator can
                        // warn without rejecting the value.
                        if (!vres.Ok || !String.IsNullOrEmpty(vres.Message))
                                RaiseShowErrorMessageEvent(vres.Message, context.Instance, context.PropertyDescriptor);

                        // On failure the property's current value is returned, so the caller gets
                        // the old value back instead of the rejected one. The context and its
                        // PropertyDescriptor are dereferenced here outside the try block.
                        if (!vres.Ok)
                                return context.PropertyDescriptor.GetValue(context.Instance);
                        return newValue;
                }
        }//public static class ConverterService
}//namespace BaseCommonLibrary
