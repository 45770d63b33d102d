/*
 * Lists the installed font families whose names appear in a built-in newline-separated list, and
 * previews the selected font in a text box below the list. A ListViewHandler owns the font items
 * and fills each row through UpdateListViewItem. The Load handler builds the items and sets the
 * sample text. List-view events then drive the preview, deletion, de-duplication, copying to the
 * clipboard and setting a default list font. Controls are created by InitializeComponent and must
 * exist before the constructor wires up the handler and events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using BaseCommonLibrary;
using ZENDALOR;

namespace ControlsAndWindows
{
    public partial class FontsWindow : ToolWindow
    {
        #region fields
        private ListViewHandler _fontsHandler = null;
        private IContainer components;
        private SplitContainer _splitContainer;
        private SpecialListView _specialListView;
        private TextBox _textBox;

        /// <summary>
        /// Matched with string.Contains rather than per line, so any family name that is a
        /// substring of this text counts, e.g. a family named "Arial" would match because "Arial
        /// Black" contains it.
        /// </summary>
        private string _rusFonts = @"Myriad Pro
Nimbus Mono L
CMU Serif Extra
Charis SIL
Doulos SIL
CMU Serif
Nimbus Sans L
Century Schoolbook L
CMU Sans Serif Demi Condensed
DejaVu Sans
Utah MT
Lucida Sans
Thorndale AMT
Lucida Sans Typewriter
CMU Concrete
Arial Black
Cumberland AMT
CMU Classical Serif
Liberation Sans
CMU Sans Serif
URW Chancery 
URW Gothic L
CMU Typewriter Text Oblique
Impact
Albany AMT
Liberation Mono
CMU Typewriter Text Variable Wi
DejaVu Serif
Minion Pro
Liberation Serif
CMU Typewriter Text
Nimbus Sans L Condensed
URW Palladio L
FreeMono
Andale Sans
DejaVu Sans Mono
URW Bookman L
Nimbus Roman No9 L
Lucida Bright
CMU Serif Unslanted Italic
FreeSans
FreeSerif
Thryomanes";
        #endregion

        #region constructor

        public FontsWindow()
        {
            InitializeComponent();

            //
            // _fontsHandler
            //
            _fontsHandler = new ListViewHandler("FontsHandler", true);
            // Registers UpdateListViewItem as the row filler for Font items; without this entry
            // the handler has no way to render Font objects into columns.
            _fontsHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(Font), new UpdateListViewItem(UpdateListViewItem)));
            _fontsHandler.Columns = new List<ColumnHeaderInfo>();

            // The column keys "FontFamily", "FontSize" and "FontStyle" must match the sub-item
            // keys looked up in UpdateListViewItem, or those cells stay empty.
            _fontsHandler.AddColumn("FontFamily", "Шрифт", 200, false, false, true);
            _fontsHandler.AddColumn("FontSize", "Размер", 60, false, false, true);
            _fontsHandler.AddColumn("FontStyle", "Стиль", 100, false, false, true);

            _fontsHandler.SetColumnsDisplayIndexes();

            // Columns are added and indexed before the handler is attached to the visible list
            // view.
            _fontsHandler.SpecialListView = _specialListView;

            _specialListView.ListView.MultiSelect = true;

            //
            // Form
            //
            Header = "Шрифты";
            // Runs after InitializeComponent, because the handlers attach to _specialListView and
            // _textBox, which must already exist.
            InitializeEvents();
        }

        private void InitializeEvents()
        {
            Load += (s, e) =>
            {
                VisualStyle.Apply(this);

                // Families are taken for the text box's graphics context, so the list reflects
                // what that control can render.
                List<FontFamily> fontFamilies = new List<FontFamily>(FontFamily.GetFamilies(_textBox.CreateGraphics()));

                EventedList<Font> fonts = new EventedList<Font>();

                // Each matching family yields one Font per size, e.g. "Impact" gives Impact 11
                // Regular and Impact 12 Regular.
                float[] fontSizes = new float[] { 11, 12 };
                float curFontSize;

                foreach (FontFamily fontFamily in fontFamilies)
                {
                    if (_rusFonts.Contains(fontFamily.Name))
                    {
                        foreach (float fontSize in fontSizes)
                        {
                            curFontSize = fontSize;

                            // Every FontStyle value is visited, but only Regular passes the check
                            // below, so at most one font per size is added.
                            foreach (FontStyle enumValue in EnumHandler.GetEnumValues(typeof(FontStyle)))
                            {
                                // The Font constructor throws when a family does not support the
                                // requested style; the empty catch skips that combination instead
                                // of aborting the load.
                                try
                                {
                                    if ((int)enumValue == (int)FontStyle.Regular)
                                        fonts.Add(new Font(fontFamily, curFontSize, enumValue));
                                }
                                catch { }
                            }
                        }
                    }
                }

                // The whole list is handed over at once after building, so the list view is filled
                // in a single step.
                _fontsHandler.SetItems(fonts);

                // Sample text covers Cyrillic upper and lower case, Latin upper and lower case and
                // digits, so the preview shows each character range.
                _textBox.Text = @"АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЬЭЮЯ
абвгдеёжзийклмнопрстуфхцчшщъьэюя
ABCDEFGHIJKLMNOPQRSTUVWXYZ
abcdefghijklmnopqrstuvwxyz
1234567890
";
            };

            _specialListView.ListView.SelectedIndexChanged += new EventHandler(OnListViewSelectedIndexChanged);

            _specialListView.ListView.PreviewKeyDown += (s, e) =>
            {
                // Removes every item sharing the selected item's family name, so both the 11 and
                // 12 point entries of that family disappear.
                if (e.KeyCode == Keys.Delete)
                {
                    //Должен быть выбран хотя ровно 1 элемент!
                    if (_specialListView.ListView.SelectedIndices.Count != 1)
                        return;

                    //Удалим элемент, соответствующий выделенной строке
                    Font font = _fontsHandler.GetSelectedItem<Font>();
                    (_fontsHandler.Items as EventedList<Font>).RemoveAll(f => f.FontFamily.Name == font.FontFamily.Name);
                }
                if (e.KeyCode == Keys.F12)
                {
                    //Уберем все одинаковые элементы (в том числе равный выбранному)
                    EventedList<Font> items = _fontsHandler.Items as EventedList<Font>;

                    // BeginUpdate and EndUpdate bracket the bulk removal on the underlying list.
                    items.BeginUpdate();
                    ListHandler.RemoveEquals<Font>(items.List, delegate (Font f1, Font f2)
                    {
                        // Fonts count as equal by family name alone; size and style are ignored.
                        return f1.FontFamily.Name == f2.FontFamily.Name;
                    });
                    items.EndUpdate(true);
                }
                if (e.Control && e.KeyCode == Keys.C)
                {
                    //Поместим в буфер обмена список шрифтов
                    if (_specialListView.ListView.SelectedIndices.Count == 0)
                        return;
                    List<Font> fonts = _fontsHandler.GetSelectedItems<Font>();
                    // One family name per line, joined with CRLF; a family selected at both sizes
                    // appears twice.
                    string text = string.Join("\r\n", fonts.ConvertAll(new Converter<Font, string>(f => f.FontFamily.Name)).ToArray());
                    // Clipboard.SetText throws on an empty string, hence the check.
                    if (!string.IsNullOrEmpty(text))
                        Clipboard.SetText(text);
                }
                if (e.Control && e.KeyCode == Keys.Return)
                {
                    //Установим выбранный шрифт в качестве основного
                    if (_specialListView.ListView.SelectedIndices.Count != 1)
                        return;

                    //Установим выбранный шрифт в качестве основного для ListView-шных списков
                    Font font = _fontsHandler.GetSelectedItem<Font>();
                    (VisualStyle.Current as LinuxVisualStyle).DefaultFontForLists = font;
                    // Re-applies the current visual style so lists pick up the new
                    // DefaultFontForLists.
                    VisualStyle.Apply();
                }
            };
        }
        #endregion

        #region properties
        /// <summary>
        /// Replacing the handler here does not re-attach it to the list view or re-register the row
        /// filler.
        /// </summary>
        public ListViewHandler FontsHandler { get { return _fontsHandler; } set { _fontsHandler = value; } }
        #endregion

        #region event_handlers
        /// <summary>
        /// Previews the single selected font in the text box; with no selection or a
        /// multi-selection the text box keeps its current font.
        /// </summary>
        private void OnListViewSelectedIndexChanged(object sender, EventArgs e)
        {
            //Если выделения нет
            if (_specialListView.ListView.SelectedIndices.Count != 1)
                return;

            Font font = _fontsHandler.GetSelectedItem<Font>();

            //На всякий случай
            if (object.ReferenceEquals(null, font))
                return;

            _textBox.Font = font;
        }
        #endregion

        #region public_methods
        /// <summary>
        /// Fills only the sub-items whose keys exist, so a row built without one of the columns is
        /// left unchanged for that cell.
        /// </summary>
        public void UpdateListViewItem(ListViewItem listViewItem, object item)
        {
            Font font = item as Font;

            if (listViewItem.SubItems.ContainsKey("FontFamily"))
                listViewItem.SubItems["FontFamily"].Text = font.FontFamily.Name;
            if (listViewItem.SubItems.ContainsKey("FontSize"))
                listViewItem.SubItems["FontSize"].Text = font.Size.ToString();
            if (listViewItem.SubItems.ContainsKey("FontStyle"))
                listViewItem.SubItems["FontStyle"].Text = font.Style.ToString();
        }

        /// <summary>
        /// This window applies its style itself; ApplyVisualStyle is left empty and styling happens
        /// through VisualStyle.Apply(this) in the Load handler.
        /// </summary>
        public override bool ItselfDefinesTheVisualStyle { get { return true; } }
        public override void ApplyVisualStyle() { }
        #endregion

        #region component_designer_generated_code
        /// <summary> 
        /// Clean up any resources being used. 
        /// </summary> 
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components may be null because InitializeComponent never creates it.
            if (disposing && !object.ReferenceEquals(null, components))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._splitContainer = new System.Windows.Forms.SplitContainer();
            this._textBox = new System.Windows.Forms.TextBox();
            this._specialListView = new ControlsAndWindows.SpecialListView();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // _splitContainer
            // 
            this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this._splitContainer.Location = new System.Drawing.Point(0, 0);
            this._splitContainer.Name = "_splitContainer";
            this._splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // _splitContainer.Panel1
            // 
            this._splitContainer.Panel1.Controls.Add(this._specialListView);
            // 
            // _splitContainer.Panel2
            // 
            this._splitContainer.Panel2.Controls.Add(this._textBox);
            this._splitContainer.Size = new System.Drawing.Size(700, 500);
            this._splitContainer.SplitterDistance = 340;
            this._splitContainer.TabIndex = 0;
            // 
            // _textBox
            // 
            this._textBox.AcceptsReturn = true;
            this._textBox.AcceptsTab = true;
            this._textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._textBox.Location = new System.Drawing.Point(0, 0);
            this._textBox.Multiline = true;
            this._textBox.Name = "_textBox";
            this._textBox.Size = new System.Drawing.Size(700, 156);
            this._textBox.TabIndex = 0;
            // 
            // _specialListView
            // 
            this._specialListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._specialListView.Location = new System.Drawing.Point(0, 0);
            this._specialListView.Margin = new System.Windows.Forms.Padding(0);
            this._specialListView.Name = "_specialListView";
            this._specialListView.Size = new System.Drawing.Size(700, 340);
            this._specialListView.TabIndex = 0;
            // 
            // FontsWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._splitContainer);
            this.MinimumSize = new System.Drawing.Size(280, 170);
            this.Name = "FontsWindow";
            this.Size = new System.Drawing.Size(700, 500);
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel2.ResumeLayout(false);
            this._splitContainer.Panel2.PerformLayout();
            this._splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
