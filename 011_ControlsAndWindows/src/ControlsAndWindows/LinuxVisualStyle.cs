/*
 * A visual style named "LinuxDefault" that keeps the base style's behaviour but overrides
 * split-container colours, the tool-strip text box border and a text substitution. Clone builds a
 * new instance that carries over its font settings.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ControlsAndWindows
{
    [System.Serializable]
    public class LinuxVisualStyle : ControlsAndWindowsVisualStyle
    {
        public LinuxVisualStyle()
        {
            Name = "LinuxDefault";
        }

        public override void Reset()
        {
            base.Reset();
            
        }
        /// <summary>
        /// Only the font properties are copied; Name comes from the new instance's constructor, as
        /// do any settings not listed here.
        /// </summary>
        public override object Clone()
        {
            return new LinuxVisualStyle()
            {
                ButtonsFont = this.ButtonsFont,
                DefaultFont = this.DefaultFont,
                DefaultFontForLists = this.DefaultFontForLists,
                HeaderFont = this.HeaderFont,
                MenuItemsFont = this.MenuItemsFont,
                PropertyGridFont = this.PropertyGridFont,
                TextBoxesFont = this.TextBoxesFont,
                ToolStripButtonsFont = this.ToolStripButtonsFont,
                TreeViewFont = this.TreeViewFont,
            };
        }
        public override void ApplyToSplitContainer(SplitContainer sc)
        {
            base.ApplyToSplitContainer(sc);
            // The container's own colour shows in the gap between the two panels, so the splitter
            // bar looks darker than the panels.
            sc.BackColor = SystemColors.ControlDark;
            sc.Panel1.BackColor = SystemColors.Control;
            sc.Panel2.BackColor = SystemColors.Control;
        }
        public override string RP(string text)
        {
            // Each occurrence of the first literal is replaced with "P"; a null text throws
            // NullReferenceException.
            return text.Replace("Р", "P");
        }
        public override void ApplyToToolStripTextBox(ToolStripTextBox toolStripTextBox)
        {
            base.ApplyToToolStripTextBox(toolStripTextBox);
            toolStripTextBox.TextBox.BorderStyle = BorderStyle.FixedSingle;
        }
    }
}
