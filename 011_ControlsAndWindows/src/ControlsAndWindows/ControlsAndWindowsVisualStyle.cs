using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENDALOR;
using BaseCommonLibrary;

namespace ControlsAndWindows {
    /// <summary>
    /// Визуальный стиль приложения для библиотеки "Стандартные элементы и окна".
    /// </summary>
    [Serializable]
    public class ControlsAndWindowsVisualStyle : VisualStyle {
        /// <summary>
        /// Визуальный стиль, который должен использоваться в настоящее время.
        /// </summary>
        public static new ControlsAndWindowsVisualStyle Current {
            get {
                // Null when the current style is not this type or a type derived from it.
                return VisualStyle.Current as ControlsAndWindowsVisualStyle;
            }
        }
        /// <summary>
        /// Объект.
        /// </summary>
        public ControlsAndWindowsVisualStyle() {
        }
        /// <summary>
        /// Клонировать объект.
        /// </summary>
        /// <returns>Объект - клон.</returns>
        public override object Clone() {
            // Only the font properties are carried over, and the clone shares the same Font
            // instances. Name is not set here; AddNewStyle assigns it.
            return new ControlsAndWindowsVisualStyle() {
                ButtonsFont = ButtonsFont,
                DefaultFont = DefaultFont,
                DefaultFontForLists = DefaultFontForLists,
                HeaderFont = HeaderFont,
                MenuItemsFont = MenuItemsFont,
                PropertyGridFont = PropertyGridFont,
                TextBoxesFont = TextBoxesFont,
                ToolStripButtonsFont = ToolStripButtonsFont,
                TreeViewFont = TreeViewFont
            };
        }
    }
    /// <summary>
    /// Визуальный стиль "Виндовс".
    /// </summary>
    [Serializable]
    public class WindowsVisualStyle : ControlsAndWindowsVisualStyle {
        private Color _toolWindowHeaderBackColor;
        private Color _splitterControlBackColor;
        private Color _toolStripBackColor;

        /// <summary>
        /// Объект.
        /// </summary>
        public WindowsVisualStyle() {
            // The constructor sets only the name. The three colours below are assigned in Reset,
            // so before Reset runs they keep the Color default.
            Name = "WindowsDefault";
        }
        /// <summary>
        /// Сбросить все значения к значениям по умолчанию.
        /// </summary>
        public override void Reset() {
            // Base values are reset first, then this style's colours are set on top of them.
            base.Reset();
            // Цвета
            _toolWindowHeaderBackColor = Color.FromArgb(61, 82, 119);
            _splitterControlBackColor = Color.FromArgb(41, 57, 85);
            _toolStripBackColor = Color.FromArgb(188, 199, 216);
        }
        /// <summary>
        /// Цвет заголовков.
        /// </summary>
        [Description("Цвет заголовков.")]
        [SDisplayName("Заголовки")]
        [Category("Цвета")]
        public Color ToolWindowHeaderBackColor {
            get {
                return _toolWindowHeaderBackColor;
            }
            set {
                _toolWindowHeaderBackColor = value;
            }
        }
        /// <summary>
        /// Цвет задника для разделителей.
        /// </summary>
        [Description("Цвет разделителей.")]
        [Category("Цвета")]
        [SDisplayName("Разделители")]
        public Color SplitterControlBackColor {
            get {
                return _splitterControlBackColor;
            }
            set {
                _splitterControlBackColor = value;
            }
        }
        /// <summary>
        /// Цвет задника панелей инструментов и меню.
        /// </summary>
        [Category("Цвета")]
        [SDisplayName("Панели инструментов и меню")]
        [Description("Цвет панелей инструментов и меню.")]
        public Color ToolStripBackColor {
            get {
                return _toolStripBackColor;
            }
            set {
                _toolStripBackColor = value;
            }
        }
        /// <summary>
        /// Клонировать объект.
        /// </summary>
        /// <returns>Объект - клон.</returns>
        public override object Clone() {
            // Every settable property must be listed here; a property left out falls back to its
            // default in copies made by the editor's Create button.
            return new WindowsVisualStyle() {
                ButtonsFont = ButtonsFont,
                DefaultFont = DefaultFont,
                DefaultFontForLists = DefaultFontForLists,
                HeaderFont = HeaderFont,
                MenuItemsFont = MenuItemsFont,
                PropertyGridFont = PropertyGridFont,
                TextBoxesFont = TextBoxesFont,
                ToolStripButtonsFont = ToolStripButtonsFont,
                TreeViewFont = TreeViewFont,
                ToolWindowHeaderBackColor = ToolWindowHeaderBackColor,
                SplitterControlBackColor = SplitterControlBackColor,
                ToolStripBackColor = ToolStripBackColor
            };
        }
        /// <summary>
        /// Применить стиль к метке для заголовков окон.
        /// </summary>
        /// <param name="label">Метка.</param>
        public override void ApplyToToolWindowHeaderLabel(Label label) {
            base.ApplyToToolWindowHeaderLabel(label);
            label.BackColor = ToolWindowHeaderBackColor;
            // Color equality also compares known-colour identity. A colour built from the same
            // ARGB as SystemColors.Control does not count as equal, so such a label gets white
            // text.
            label.ForeColor = label.BackColor == SystemColors.Control ? Color.Black : Color.White;
        }

        /// <summary>
        /// Применить стиль к CTab.
        /// </summary>
        /// <param name="tc">CTab.</param>
        public override void ApplyToTabControl(TabControl tc) {
            base.ApplyToTabControl(tc);
            // Tab controls use the header colour so they blend with window headers.
            tc.BackColor = ToolWindowHeaderBackColor;
        }

        /// <summary>
        /// Применить стиль к сплиттеру.
        /// </summary>
        /// <param name="sc">Сплиттер.</param>
        public override void ApplyToSplitContainer(SplitContainer sc) {
            base.ApplyToSplitContainer(sc);
            // In a SplitContainer the gap between the panels shows the container's BackColor, so
            // the bar gets the splitter colour while both panels get the header colour.
            sc.BackColor = SplitterControlBackColor;
            sc.Panel1.BackColor = ToolWindowHeaderBackColor;
            sc.Panel2.BackColor = ToolWindowHeaderBackColor;
        }
        /// <summary>
        /// Применить стиль к элементу меню приложения.
        /// </summary>
        /// <param name="menuStrip">Меню.</param>
        public override void ApplyToMenuStrip(MenuStrip menuStrip) {
            base.ApplyToMenuStrip(menuStrip);
            menuStrip.BackColor = ToolStripBackColor;
        }
        /// <summary>
        /// Применить стиль к панели инструментов.
        /// </summary>
        /// <param name="toolStrip">Панель.</param>
        public override void ApplyToToolStrip(ToolStrip toolStrip) {
            base.ApplyToToolStrip(toolStrip);
            toolStrip.BackColor = ToolStripBackColor;
        }
        /// <summary>
        /// Применить стиль к строке состояния.
        /// </summary>
        /// <param name="statusStrip">Строка состояния.</param>
        public override void ApplyToStatusStrip(StatusStrip statusStrip) {
            base.ApplyToStatusStrip(statusStrip);
            // The status strip uses the splitter colour rather than the toolbar and menu colour.
            statusStrip.BackColor = SplitterControlBackColor;
        }
    }
}
