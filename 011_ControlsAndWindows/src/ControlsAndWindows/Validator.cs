/*
 * Validation for WinForms input controls. Validator<T> holds a check, supplied either as a
 * delegate or by overriding Validate. ValidatorHandler<T> binds one control to either a Validator
 * or a bare delegate. A handler's Validate runs the check on its control, then Customize shows or
 * hides the optional message label, and each control-specific subclass also switches the control
 * between its saved colours and the shared error colours. Subclass constructors save the control's
 * colours first and then subscribe to a change event, so the first check runs on the first change
 * or on an explicit Validate call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ControlsAndWindows
{
    /// <summary>
    /// Валидатор, позволяющий задавать метод валидации через конструктор, либо переопределяя Validate
    /// </summary>
    public class Validator<T> : IValidator
    {
        /// <summary>
        /// Null when the parameterless constructor is used; a subclass must then override Validate,
        /// otherwise the base Validate throws.
        /// </summary>
        private readonly BaseCommonLibrary.ValidateMethod<T> _validatorHandler;

        /// <summary>
        /// For subclasses that supply the check by overriding Validate; the delegate stays null.
        /// </summary>
        public Validator()
        {
        }

        /// <summary>
        /// A null delegate is accepted here and only fails later, when the base Validate runs.
        /// </summary>
        public Validator(BaseCommonLibrary.ValidateMethod<T> validatorHandler)
        {
            _validatorHandler = validatorHandler;
        }

        /// <summary>
        /// Virtual so a subclass can supply the check itself; the base version needs the delegate
        /// and returns its result unchanged.
        /// </summary>
        public virtual BaseCommonLibrary.ValidateResult Validate(T o)
        {
            if (null == _validatorHandler)
                throw ( new Exception("Необходимо либо задать validatorHandler в конструкторе Validator(ValidatorHandler<T> validatorHandler), \r\nлибо переопределить метод Validate(T o) в классе наследнике.") );
            // Exceptions thrown by the delegate reach the caller as they are.
            return _validatorHandler(o);
        }

        #region IValidator Members

        /// <summary>
        /// Untyped entry point for IValidator callers. The cast throws InvalidCastException when
        /// the object is not a T, before any check runs.
        /// </summary>
        BaseCommonLibrary.ValidateResult IValidator.Validate(object o)
        {
            return Validate((T)o);
        }

        #endregion
    }

    /// <summary>
    /// Базовая реализация методов валидации.
    /// </summary>
    public abstract class ValidatorHandler<T> : IValidatorHandler
    {
        /// <summary>
        /// The control being validated; both constructors reject null, so it is set after
        /// construction.
        /// </summary>
        protected T _control;
        /// <summary>
        /// Optional. When it is null, Customize makes no label changes, and only the subclass
        /// colour changes apply.
        /// </summary>
        protected Label _showMessageLabel;
        /// <summary>
        /// Each constructor sets exactly one of _validator and _validateMethod and rejects null for
        /// it; Validate prefers _validator.
        /// </summary>
        protected Validator<T> _validator;
        protected BaseCommonLibrary.ValidateMethod<T> _validateMethod;

        /// <summary>
        /// Colours that subclass constructors read from the control before any validation, put back
        /// when a result is Ok.
        /// </summary>
        protected Color _backColor;
        protected Color _foreColor;

        /// <summary>
        /// Original tool tip, saved only by the ToolStripTextBox handler, so that messages are
        /// appended to it freshly each time.
        /// </summary>
        protected string _toolTipText;

        /// <summary>
        /// The label may be null, but a null control or validator throws ArgumentNullException
        /// before any field is assigned.
        /// </summary>
        public ValidatorHandler(T control, Label message, Validator<T> validator)
        {
            if (object.ReferenceEquals(null, control))
                throw new ArgumentNullException("control");
            if (object.ReferenceEquals(null, validator))
                throw new ArgumentNullException("validator");

            _control = control;
            _showMessageLabel = message;
            _validator = validator;
        }

        /// <summary>
        /// Конструктор методом.
        /// </summary>
        public ValidatorHandler(T control, Label message, BaseCommonLibrary.ValidateMethod<T> validateMethod)
        {
            // Same null rules as the Validator constructor, with the delegate required instead.
            if (object.ReferenceEquals(null, control))
                throw new ArgumentNullException("control");
            if (object.ReferenceEquals(null, validateMethod))
                throw new ArgumentNullException("validateMethod");

            _control = control;
            _showMessageLabel = message;
            _validateMethod = validateMethod;
        }

        /// <summary>
        /// Метод валидации данных. 
        /// </summary>
        public BaseCommonLibrary.ValidateResult Validate()
        {
            BaseCommonLibrary.ValidateResult result;

            // A Validator takes precedence; otherwise the delegate given to the second constructor
            // is called directly.
            if (null != _validator)
                result = _validator.Validate(_control);
            else
                result = _validateMethod(_control);

            // The display is updated before returning, so the control and label reflect the latest
            // result, including runs started by change events.
            Customize(result);

            return result;
        }

        /// <summary>
        /// Virtual hook; every override calls this first, so the label is updated before the
        /// colours change.
        /// </summary>
        protected virtual void Customize(BaseCommonLibrary.ValidateResult result)
        {
            // Without braces the else pairs with the inner if, so a missing label means no label
            // change at all, whatever the result.
            if (!object.ReferenceEquals(null, _showMessageLabel))
                if (result.Ok)
                {
                    // The text is cleared as well as the label hidden, so no old message stays in
                    // it.
                    _showMessageLabel.Text = string.Empty;
                    _showMessageLabel.Hide();
                }
                else
                {
                    // A failing result shows its message, even an empty one; the label becomes
                    // visible either way.
                    _showMessageLabel.Text = result.Message;
                    _showMessageLabel.Show();
                }
        }
    }


    /// <summary>
    /// Валидация TextBox´а.
    /// </summary>
    public class TextBoxValidatorHandler : ValidatorHandler<TextBox>
    {
        /// <summary>
        /// Colours are read before subscribing, so a later TextChanged can always restore the
        /// original look. Every text change then runs Validate and its display update.
        /// </summary>
        public TextBoxValidatorHandler(TextBox control, Label message, Validator<TextBox> validator)
            : base(control, message, validator)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.TextChanged += delegate { Validate(); };
        }

        /// <summary>
        /// Delegate variant with the same capture-then-subscribe order; the base stores the method
        /// instead of a Validator.
        /// </summary>
        public TextBoxValidatorHandler(TextBox control, Label message, BaseCommonLibrary.ValidateMethod<TextBox> validateMethod)
            : base(control, message, validateMethod)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.TextChanged += delegate { Validate(); };
        }

        /// <summary>
        /// Error colours come from the shared resource colour set. An Ok result puts back the
        /// colours saved at construction, so colour changes made to the control after that are
        /// overwritten.
        /// </summary>
        protected override void Customize(BaseCommonLibrary.ValidateResult result)
        {
            base.Customize(result);

            if (result.Ok)
            {
                this._control.ForeColor = _foreColor;
                this._control.BackColor = _backColor;
            }
            else
            {
                this._control.ForeColor = ZENDALOR.Resources.Colors.ControlValidationErrorForeColor;
                this._control.BackColor = ZENDALOR.Resources.Colors.ControlValidationErrorBackColor;
            }
        }
    }

    /// <summary>
    /// Валидация ToolStripTextBox´а.
    /// </summary>
    public class ToolStripTextBoxValidatorHandler : ValidatorHandler<ToolStripTextBox>
    {
        /// <summary>
        /// Also saves the item's current tool tip, the base text to which validation messages are
        /// appended.
        /// </summary>
        public ToolStripTextBoxValidatorHandler(ToolStripTextBox control, Label message, Validator<ToolStripTextBox> validator)
            : base(control, message, validator)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            _toolTipText = this._control.ToolTipText;

            control.TextChanged += delegate { Validate(); };
        }

        /// <summary>
        /// Delegate variant with the same setup as the Validator constructor.
        /// </summary>
        public ToolStripTextBoxValidatorHandler(ToolStripTextBox control, Label message, BaseCommonLibrary.ValidateMethod<ToolStripTextBox> validateMethod)
            : base(control, message, validateMethod)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            _toolTipText = this._control.ToolTipText;

            control.TextChanged += delegate { Validate(); };
        }

        protected override void Customize(BaseCommonLibrary.ValidateResult result)
        {
            base.Customize(result);

            // Built from the saved tool tip each time, so messages do not pile up. For example, a
            // saved tip of 'Name' and the message 'Required' give 'Name - Required'; an empty
            // saved tip gives just 'Required'; an empty message restores 'Name'.
            string toolTipText = _toolTipText;
            if (!string.IsNullOrEmpty(result.Message))
                toolTipText += (string.IsNullOrEmpty(toolTipText) ? "" : " - ") + result.Message;

            // The message is appended whenever it is non-empty, whether or not the result is Ok.
            this._control.ToolTipText = toolTipText;

            if (result.Ok)
            {
                this._control.ForeColor = _foreColor;
                this._control.BackColor = _backColor;
            }
            else
            {
                this._control.ForeColor = ZENDALOR.Resources.Colors.ControlValidationErrorForeColor;
                this._control.BackColor = ZENDALOR.Resources.Colors.ControlValidationErrorBackColor;
            }
        }
    }

    /// <summary>
    /// Валидация RichTextBox´а.
    /// </summary>
    public class RichTextBoxValidatorHandler : ValidatorHandler<RichTextBox>
    {
        /// <summary>
        /// Same pattern as the TextBox handler: save the colours, then validate on every
        /// TextChanged.
        /// </summary>
        public RichTextBoxValidatorHandler(RichTextBox control, Label message, Validator<RichTextBox> validator)
            : base(control, message, validator)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.TextChanged += delegate { Validate(); };
        }

        /// <summary>
        /// Delegate variant; same setup order.
        /// </summary>
        public RichTextBoxValidatorHandler(RichTextBox control, Label message, BaseCommonLibrary.ValidateMethod<RichTextBox> validateMethod)
            : base(control, message, validateMethod)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.TextChanged += delegate { Validate(); };
        }

        /// <summary>
        /// Label first through the base, then the error or saved colours, chosen by result.Ok.
        /// </summary>
        protected override void Customize(BaseCommonLibrary.ValidateResult result)
        {
            base.Customize(result);

            if (result.Ok)
            {
                this._control.ForeColor = _foreColor;
                this._control.BackColor = _backColor;
            }
            else
            {
                this._control.ForeColor = ZENDALOR.Resources.Colors.ControlValidationErrorForeColor;
                this._control.BackColor = ZENDALOR.Resources.Colors.ControlValidationErrorBackColor;
            }
        }
    }

    /// <summary>
    /// Валидация MaskedTextBox´а.
    /// </summary>
    public class MaskedTextBoxValidatorHandler : ValidatorHandler<MaskedTextBox>
    {
        /// <summary>
        /// TextChanged drives validation, so each change to the displayed text runs the check
        /// again.
        /// </summary>
        public MaskedTextBoxValidatorHandler(MaskedTextBox control, Label message, Validator<MaskedTextBox> validator)
            : base(control, message, validator)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.TextChanged += delegate { Validate(); };
        }

        /// <summary>
        /// Delegate variant; same setup order.
        /// </summary>
        public MaskedTextBoxValidatorHandler(MaskedTextBox control, Label message, BaseCommonLibrary.ValidateMethod<MaskedTextBox> validateMethod)
            : base(control, message, validateMethod)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.TextChanged += delegate { Validate(); };
        }

        /// <summary>
        /// Only the colours and the optional label change; the control's content is not touched.
        /// </summary>
        protected override void Customize(BaseCommonLibrary.ValidateResult result)
        {
            base.Customize(result);

            if (result.Ok)
            {
                this._control.ForeColor = _foreColor;
                this._control.BackColor = _backColor;
            }
            else
            {
                this._control.ForeColor = ZENDALOR.Resources.Colors.ControlValidationErrorForeColor;
                this._control.BackColor = ZENDALOR.Resources.Colors.ControlValidationErrorBackColor;
            }
        }
    }

    /// <summary>
    /// Валидация ComboBox´а.
    /// </summary>
    public class ComboBoxValidatorHandler : ValidatorHandler<ComboBox>
    {
        /// <summary>
        /// Validation is tied to TextChanged rather than to a selection event, so it runs whenever
        /// the displayed text changes.
        /// </summary>
        public ComboBoxValidatorHandler(ComboBox control, Label message, Validator<ComboBox> validator)
            : base(control, message, validator)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.TextChanged += delegate { Validate(); };
        }

        /// <summary>
        /// Delegate variant; same setup order.
        /// </summary>
        public ComboBoxValidatorHandler(ComboBox control, Label message, BaseCommonLibrary.ValidateMethod<ComboBox> validateMethod)
            : base(control, message, validateMethod)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.TextChanged += delegate { Validate(); };
        }

        /// <summary>
        /// The base handles the label, then result.Ok picks the colour pair.
        /// </summary>
        protected override void Customize(BaseCommonLibrary.ValidateResult result)
        {
            base.Customize(result);

            if (result.Ok)
            {
                this._control.ForeColor = _foreColor;
                this._control.BackColor = _backColor;
            }
            else
            {
                this._control.ForeColor = ZENDALOR.Resources.Colors.ControlValidationErrorForeColor;
                this._control.BackColor = ZENDALOR.Resources.Colors.ControlValidationErrorBackColor;
            }
        }
    }

    /// <summary>
    /// Валидация DateTimePicker´а.
    /// </summary>
    public class DateTimePickerValidatorHandler : ValidatorHandler<DateTimePicker>
    {
        /// <summary>
        /// Hooked to TextChanged rather than ValueChanged, so validation runs whenever the picker
        /// raises TextChanged.
        /// </summary>
        public DateTimePickerValidatorHandler(DateTimePicker control, Label message, Validator<DateTimePicker> validator)
            : base(control, message, validator)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.TextChanged += delegate { Validate(); };
        }

        /// <summary>
        /// Delegate variant; same setup order.
        /// </summary>
        public DateTimePickerValidatorHandler(DateTimePicker control, Label message, BaseCommonLibrary.ValidateMethod<DateTimePicker> validateMethod)
            : base(control, message, validateMethod)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.TextChanged += delegate { Validate(); };
        }

        /// <summary>
        /// Label first, then colours, the same order as every other handler.
        /// </summary>
        protected override void Customize(BaseCommonLibrary.ValidateResult result)
        {
            base.Customize(result);

            if (result.Ok)
            {
                this._control.ForeColor = _foreColor;
                this._control.BackColor = _backColor;
            }
            else
            {
                this._control.ForeColor = ZENDALOR.Resources.Colors.ControlValidationErrorForeColor;
                this._control.BackColor = ZENDALOR.Resources.Colors.ControlValidationErrorBackColor;
            }
        }
    }

    /// <summary>
    /// Валидация NumericUpDown´а.
    /// </summary>
    public class NumericUpDownValidatorHandler : ValidatorHandler<NumericUpDown>
    {
        /// <summary>
        /// Validation follows the up-down control's TextChanged event.
        /// </summary>
        public NumericUpDownValidatorHandler(NumericUpDown control, Label message, Validator<NumericUpDown> validator)
            : base(control, message, validator)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.TextChanged += delegate { Validate(); };
        }

        /// <summary>
        /// Delegate variant; same setup order.
        /// </summary>
        public NumericUpDownValidatorHandler(NumericUpDown control, Label message, BaseCommonLibrary.ValidateMethod<NumericUpDown> validateMethod)
            : base(control, message, validateMethod)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.TextChanged += delegate { Validate(); };
        }

        /// <summary>
        /// Same Ok/error colour switch as the other handlers.
        /// </summary>
        protected override void Customize(BaseCommonLibrary.ValidateResult result)
        {
            base.Customize(result);

            if (result.Ok)
            {
                this._control.ForeColor = _foreColor;
                this._control.BackColor = _backColor;
            }
            else
            {
                this._control.ForeColor = ZENDALOR.Resources.Colors.ControlValidationErrorForeColor;
                this._control.BackColor = ZENDALOR.Resources.Colors.ControlValidationErrorBackColor;
            }
        }
    }

    /// <summary>
    /// Валидация DomainUpDown´а.
    /// </summary>
    public class DomainUpDownValidatorHandler : ValidatorHandler<DomainUpDown>
    {
        /// <summary>
        /// Tied to TextChanged, so the check runs again whenever the up-down control raises it.
        /// </summary>
        public DomainUpDownValidatorHandler(DomainUpDown control, Label message, Validator<DomainUpDown> validator)
            : base(control, message, validator)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.TextChanged += delegate { Validate(); };
        }

        /// <summary>
        /// Delegate variant; same setup order.
        /// </summary>
        public DomainUpDownValidatorHandler(DomainUpDown control, Label message, BaseCommonLibrary.ValidateMethod<DomainUpDown> validateMethod)
            : base(control, message, validateMethod)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.TextChanged += delegate { Validate(); };
        }

        protected override void Customize(BaseCommonLibrary.ValidateResult result)
        {
            base.Customize(result);

            if (result.Ok)
            {
                this._control.ForeColor = _foreColor;
                this._control.BackColor = _backColor;
            }
            else
            {
                this._control.ForeColor = ZENDALOR.Resources.Colors.ControlValidationErrorForeColor;
                this._control.BackColor = ZENDALOR.Resources.Colors.ControlValidationErrorBackColor;
            }
        }
    }

    /// <summary>
    /// Валидация TrackBar´а.
    /// </summary>
    public class TrackBarValidatorHandler : ValidatorHandler<TrackBar>
    {
        /// <summary>
        /// Uses ValueChanged instead of a text event, so each change of the track bar's value runs
        /// validation again.
        /// </summary>
        public TrackBarValidatorHandler(TrackBar control, Label message, Validator<TrackBar> validator)
            : base(control, message, validator)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.ValueChanged += delegate { Validate(); };
        }

        /// <summary>
        /// Delegate variant; same setup order.
        /// </summary>
        public TrackBarValidatorHandler(TrackBar control, Label message, BaseCommonLibrary.ValidateMethod<TrackBar> validateMethod)
            : base(control, message, validateMethod)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.ValueChanged += delegate { Validate(); };
        }

        /// <summary>
        /// Same Ok/error colour switch as the other handlers.
        /// </summary>
        protected override void Customize(BaseCommonLibrary.ValidateResult result)
        {
            base.Customize(result);

            if (result.Ok)
            {
                this._control.ForeColor = _foreColor;
                this._control.BackColor = _backColor;
            }
            else
            {
                this._control.ForeColor = ZENDALOR.Resources.Colors.ControlValidationErrorForeColor;
                this._control.BackColor = ZENDALOR.Resources.Colors.ControlValidationErrorBackColor;
            }
        }
    }

    /// <summary>
    /// Валидация MonthCalendar´а.
    /// </summary>
    public class MonthCalendarValidatorHandler : ValidatorHandler<MonthCalendar>
    {
        /// <summary>
        /// DateChanged is the trigger, so each change of the calendar's date runs validation again.
        /// </summary>
        public MonthCalendarValidatorHandler(MonthCalendar control, Label message, Validator<MonthCalendar> validator)
            : base(control, message, validator)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.DateChanged += delegate { Validate(); };
        }

        /// <summary>
        /// Delegate variant; same capture-then-subscribe order.
        /// </summary>
        public MonthCalendarValidatorHandler(MonthCalendar control, Label message, BaseCommonLibrary.ValidateMethod<MonthCalendar> validateMethod)
            : base(control, message, validateMethod)
        {
            _foreColor = this._control.ForeColor;
            _backColor = this._control.BackColor;
            control.DateChanged += delegate { Validate(); };
        }

        /// <summary>
        /// Base label handling first, then the saved or error colours on the calendar.
        /// </summary>
        protected override void Customize(BaseCommonLibrary.ValidateResult result)
        {
            base.Customize(result);

            if (result.Ok)
            {
                this._control.ForeColor = _foreColor;
                this._control.BackColor = _backColor;
            }
            else
            {
                this._control.ForeColor = ZENDALOR.Resources.Colors.ControlValidationErrorForeColor;
                this._control.BackColor = ZENDALOR.Resources.Colors.ControlValidationErrorBackColor;
            }
        }
    }
}
