/*
 * Hosts a DateTimePicker on a tool strip and re-raises the picker's ValueChanged event from the
 * host, so handlers receive the host as sender. The base class calls the subscribe and unsubscribe
 * overrides with the hosted control, and they attach and detach the forwarding handler.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;

namespace ControlsAndWindows
{
    public class ToolStripDateTimePicker : System.Windows.Forms.ToolStripControlHost
    {
        public event EventHandler ValueChanged;

        private void OnDateTimePickerValueChanged(object sender, EventArgs e)
        {
            // Forwarding is skipped when nobody has subscribed, and the picker's EventArgs are
            // passed on unchanged.
            if (object.ReferenceEquals(null, ValueChanged) == false)
                ValueChanged.Invoke(this, e);
        }

        public ToolStripDateTimePicker()
            : base(new DateTimePicker())
        {
        }

        /// <summary>
        /// Выпадающий список дат.
        /// </summary>
        public DateTimePicker DateTimePicker
        {
            get { return Control as DateTimePicker; }
        }

        /// <summary>
        /// Значение даты.
        /// </summary>
        public DateTime Value
        {
            get { return DateTimePicker.Value; }
            set { DateTimePicker.Value = value; }
        }

        protected override void OnSubscribeControlEvents(Control c)
        {
            base.OnSubscribeControlEvents(c);

            // Add event handlers for the Control object's events here.
            DateTimePicker dateTimePicker = (DateTimePicker)c;
            dateTimePicker.ValueChanged += new EventHandler(OnDateTimePickerValueChanged);
        }

        protected override void OnUnsubscribeControlEvents(Control c)
        {
            base.OnUnsubscribeControlEvents(c);

            // Remove event handlers for the Control object's events here.
            DateTimePicker dateTimePicker = (DateTimePicker)c;
            // Removal builds a delegate equal to the one added, with the same method and target,
            // so it detaches exactly that subscription.
            dateTimePicker.ValueChanged -= new EventHandler(OnDateTimePickerValueChanged);
        }

    }
}
