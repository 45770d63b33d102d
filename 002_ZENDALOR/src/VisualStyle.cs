using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace ZENDALOR
{
	#region VisualStyle

	/// <summary>
	/// Описывает стиль оформления формы (окна).
	/// </summary>
	[Serializable]
	public class VisualStyle : ICloneable
	{
		#region Static members

		/// <summary>
		/// Get the current visual style.
		/// </summary>
		public static VisualStyle Current
		{
			get
			{
				return _current;
			}
			set
			{
				// A null assignment is ignored, so Current is never null once the type is
				// initialised. Every assignment, even of the same object, reapplies the style to
				// all open forms.
				if (!object.ReferenceEquals(null, value))
				{
					_current = value;
                    Apply();
				}
			}
		}
		/// <summary>
		/// Get the default folder for styles.
		/// </summary>
		/// <returns>String.</returns>
		public static string GetStylesFolder()
		{
			PlatformID pid = Environment.OSVersion.Platform;
			// The value 128 is tested along with Unix and MacOSX as a further Unix platform ID, so
			// each family reads its own subfolder, for example Styles/Linux beside the startup
			// path.
			bool isUnix = pid == PlatformID.Unix || pid == PlatformID.MacOSX || (int)pid == 128;
			return Path.Combine( Resources.Fonts.GetStartupPath(), "Styles", isUnix ? "Linux" : "Windows" );
		}
		/// <summary>
		/// Визуальные стили.
		/// </summary>
		public static List<VisualStyle> Styles { get { return _styles; } }
		/// <summary>
		/// Загрузить визуальные стили.
		/// </summary>
		public static void LoadStyles()
		{
			string dir = GetStylesFolder();
			if (!Directory.Exists(dir))
			{
				try
				{
					Directory.CreateDirectory( dir );
				}
				catch (Exception) { return; }
			}
			string[] files = Directory.GetFiles(dir, "*.style");
			BinaryFormatter formatter = new BinaryFormatter();
			// The binder is set once on the shared formatter and governs every file in the loop.
			// Without it the formatter would build whatever types a .style file names.
			formatter.Binder = new StyleBinder();
			for (int i = 0; i < files.Length; i++)
			{
				string path = files[i];
				Stream stream;
				try { stream = System.IO.File.Open(path, FileMode.Open, FileAccess.Read); }
				catch (Exception) { continue; }
				using ( stream )
				{
					try
					{
						// A file that holds something other than a VisualStyle gives null through
						// "as" and is dropped quietly. A corrupt or rejected file throws and is
						// also dropped, so one bad file does not stop the rest from loading.
						VisualStyle style = formatter.Deserialize(stream) as VisualStyle;
						stream.Close();
						if (!object.ReferenceEquals(null, style))
						{
							// The source path is remembered so that Save writes back to the same
							// file even after the style is renamed.
							style.PathToFile = path;
                            // Styles are appended and never cleared, so calling LoadStyles twice
                            // adds every file a second time.
                            VisualStyle._styles.Add(style);
						}
					}
					catch (Exception) {}
				}
			}
            {
                // The first style flagged IsDefault wins. If several files carry the flag, the
                // later ones stay flagged until a setter clears them.
                VisualStyle style = VisualStyle._styles.Find(delegate(VisualStyle s) { return s.IsDefault; });
			    if (!object.ReferenceEquals(null, style)) VisualStyle.Current = style;
                else if (VisualStyle._styles.Count > 0)
                {
                    // When no file is flagged, the first file found becomes current and is marked
                    // default, so Current is always a loaded style whenever at least one loaded.
                    // With no files, Current stays the built-in style created at type load.
                    VisualStyle.Current = VisualStyle._styles[0];
                    // Setting IsDefault here clears the flag on every other loaded style.
                    VisualStyle.Current.IsDefault = true;
                }
            }
		}
		/// <summary>
		/// Сохранить визуальные стили.
		/// </summary>
		public static void SaveStyles()
		{
			for (int i = 0; i < VisualStyle._styles.Count; i++) VisualStyle._styles[i].Save();
		}
		/// <summary>
		/// Сохранить визуальный стиль в файле.
		/// </summary>
		public void Save()
		{
			// A style never loaded from disk is written to "<Name>.style" in the styles folder. A
			// null or empty Name gives the file ".style", and two such styles with the same Name
			// overwrite each other.
			string path = !string.IsNullOrEmpty( this.PathToFile ) ? this.PathToFile : Path.Combine( GetStylesFolder(), this._name + ".style" );
			try
			{ // Save style to disk
				// FileMode.Create truncates an existing file. Any I/O or serialization error is
				// swallowed, so the caller gets no sign that the save failed.
				using ( Stream stream = System.IO.File.Open(path, FileMode.Create, FileAccess.Write) )
				{
					BinaryFormatter formatter = new BinaryFormatter();
					formatter.Serialize(stream, this);
					stream.Close();
				}
			}
			catch (Exception) {}
		}
		#endregion

		#region Object

		/// <summary>
		/// Возвращает строку, представляющую объект.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this._name;
		}
		#endregion

		#region VisualStyle members

		/// <summary>
		/// Конструктор.
		/// </summary>
		public VisualStyle()
		{
			// Reset runs before the name is set so that a subclass's Reset override sees a fully
			// initialised base. Deserialization does not call this constructor, so loaded styles
			// keep their stored fields.
			this.Reset();

			this._name = "Default";
		}

		/// <summary>
		/// Название стиля.
		/// </summary>
		[Category( "Общие" )]
		[Description( "Название стиля." )]
		[SDisplayName( "Название" )]
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		/// <summary>
		/// Путь к файлу стиля.
		/// </summary>
		[Browsable( false )]
		public string PathToFile
		{
			get
			{
				return this._pathToFile;
			}
			set
			{
				this._pathToFile = value;
			}
		}

		/// <summary>
		/// Признак текущего стиля по умолчанию.
		/// </summary>
		[Category( "Общие" )]
		[Description( "Признак текущего стиля по умолчанию." )]
		[SDisplayName( "Стиль по умолчанию" )]
		public bool IsDefault
		{
			get
			{
				return this._isDefault;
			}
			set
			{
				this._isDefault = value;
				// Only one style in Styles keeps IsDefault at a time. The other styles are cleared
				// through the field, not the property, so clearing does not recurse. Clearing the
				// flag on this style never sets it on another.
				if (this._isDefault)
					for (int i = 0; i < VisualStyle.Styles.Count; i++)
						if (!object.ReferenceEquals(VisualStyle.Styles[i], this) && VisualStyle.Styles[i].IsDefault)
							VisualStyle.Styles[i]._isDefault = false;
			}
		}

		/// <summary>
		/// Шрифт заголовков.
		/// </summary>
		[Category( "Шрифты" )]
		[Description( "Шрифт заголовков." )]
		[SDisplayName( "Заголовки" )]
		public Font HeaderFont
		{
			get
			{
				return this._headerFont;
			}
			set
			{
				this._headerFont = value;
			}
		}

		/// <summary>
		/// Шрифт надписей.
		/// </summary>
		[Category( "Шрифты" )]
		[Description( "Шрифт надписей." )]
		[SDisplayName( "Надписи" )]
		public Font DefaultFont
		{
			get
			{
				return this._defaultFont;
			}
			set
			{
				this._defaultFont = value;
			}
		}

		/// <summary>
		/// Шрифт списков.
		/// </summary>
		[Category( "Шрифты" )]
		[Description( "Шрифт списков." )]
		[SDisplayName( "Списки" )]
		public Font DefaultFontForLists
		{
			get
			{
				return this._defaultFonForLists;
			}
			set
			{
				this._defaultFonForLists = value;
			}
		}

        /// <summary>
		/// Качество вывода шрифтов списков.
		/// </summary>
		[Category( "Дополнительные настройки" )]
		[Description( "Качество вывода Шрифта списков." )]
		[SDisplayName( "Списки" )]
		public System.Drawing.Text.TextRenderingHint SpecialListViewTextRenderingHint
		{
			get
			{
				return this._specialListViewTextRenderingHint;
			}
			set
			{
				this._specialListViewTextRenderingHint = value;
			}
		}


		/// <summary>
		/// Шрифт кнопок
		/// </summary>
		[Category( "Шрифты" )]
		[Description( "Шрифт кнопок" )]
		[SDisplayName( "Кнопки" )]
		public Font ButtonsFont
		{
			get
			{
				return this._buttonsFont;
			}
			set
			{
				this._buttonsFont = value;
			}
		}

		/// <summary>
		/// Шрифт текстовых полей.
		/// </summary>
		[Category( "Шрифты" )]
		[Description( "Шрифт текстовых полей." )]
		[SDisplayName( "Текстовые поля" )]
		public Font TextBoxesFont
		{
			get
			{
				return this._textBoxesFont;
			}
			set
			{
				this._textBoxesFont = value;
			}
		}

		/// <summary>
		/// Шрифт "деревьев".
		/// </summary>
		[Category( "Шрифты" )]
		[Description( "Шрифт \"деревьев\"." )]
		[SDisplayName( "\"Деревья\"" )]
		public Font TreeViewFont
		{
			get
			{
				return this._treeViewFont;
			}
			set
			{
				this._treeViewFont = value;
			}
		}

		/// <summary>
		/// Шрифт редакторов свойств.
		/// </summary>
		[Category( "Шрифты" )]
		[Description( "Шрифт редакторов свойств." )]
		[SDisplayName( "Редакторы свойств" )]
		public Font PropertyGridFont
		{
			get
			{
				return this._propertyGridFont;
			}
			set
			{
				this._propertyGridFont = value;
			}
		}

		/// <summary>
		/// Шрифт пунктов меню.
		/// </summary>
		[Category( "Шрифты" )]
		[Description( "Шрифт пунктов меню." )]
		[SDisplayName( "Меню" )]
		public Font MenuItemsFont
		{
			get
			{
				return this._menuItemsFont;
			}
			set
			{
				this._menuItemsFont = value;
			}
		}

		/// <summary>
		/// Шрифт кнопок панелей инструментов.
		/// </summary>
		[Category( "Шрифты" )]
		[Description( "Шрифт кнопок панелей инструментов." )]
		[SDisplayName( "Кнопки панелей инструментов" )]
		public Font ToolStripButtonsFont
		{
			get
			{
				return this._toolStripButtonsFont;
			}
			set
			{
				this._toolStripButtonsFont = value;
			}
		}

		/// <summary>
		/// Высота заголовков.
		/// </summary>
		[Category( "Разное" )]
		[Description( "Высота заголовков." )]
		[SDisplayName( "Высота заголовков" )]
		public int ToolWindowHeaderLabelHeight
		{
			get
			{
				return this._toolWindowHeaderLabelHeight;
			}
			set
			{
				this._toolWindowHeaderLabelHeight = value;
			}
		}
		#endregion

		#region применение

		/// <summary>
		/// Установить настройки стиля по умолчанию.
		/// </summary>
		public virtual void Reset()
		{
			// Every font uses GDI charset 204, which is Cyrillic. Fonts that a loaded style leaves
			// null are assigned to controls as null.
			this._defaultFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
			this._defaultFonForLists = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
			this._buttonsFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
			this._toolStripButtonsFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
			this._headerFont = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
			this._textBoxesFont = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
			this._treeViewFont = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
			this._propertyGridFont = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
			this._menuItemsFont = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));

			this._toolWindowHeaderLabelHeight = 0;
		}

		/// <summary>
		/// Применить текущий стиль ко всем элементам управления
		/// на всех формах в приложении.
		/// </summary>
		public static void Apply()
		{
			try
			{
                // OpenForms is indexed live rather than copied. The outer catch covers the
                // collection changing during the walk, and the inner catch lets one failing form
                // leave the others styled.
                for (int i = 0; i < Application.OpenForms.Count; i++)
				{
					try
					{
                        Form f = Application.OpenForms[i];
						VisualStyle.Apply(f);
					}
					catch (Exception) {}
				}
			}
			catch (Exception) {}
		}
		/// <summary>
		/// Применить текущий стиль данному элементу управления.
		/// </summary>
		/// <param name="component">Component.</param>
		public static void Apply(Component component)
		{
			if (object.ReferenceEquals(null, component)) return;
			try
			{
				// A component that implements IVisualStyle and reports ItselfDefinesTheVisualStyle
				// styles itself instead. Its children are then not walked here, so it must handle
				// them itself.
				if ( component is IVisualStyle && (component as IVisualStyle).ItselfDefinesTheVisualStyle )
				{
					IVisualStyle vs = (component as IVisualStyle);
					vs.ApplyVisualStyle();
				}
				else VisualStyle.ApplyCurrentStyle(component, true);
			}
			catch (Exception) {}
		}
		/// <summary>
		/// Применить стиль к элементу управления. Устанавливает все атрибуты
		/// оформления данного элемента управления.
		/// </summary>
		/// <param name="component">Элемент управления.</param>
		/// <param name="applyToChilds">Применить данный стиль ко всем
		/// дочерним элементам управления.</param>
		public static void ApplyCurrentStyle(Component component, bool applyToChilds)
		{
			if (object.ReferenceEquals(null, component)) return;
			// The node itself is styled before its children, so a child's own setting (for example
			// a menu item's font) overrides anything inherited from its container.
			Current.ApplyToControl(component);
			if (!applyToChilds) return;
			// A split button is checked first and returns early. Its DropDown items and its
			// DropDownItems are both walked, which may style the same items twice. That is
			// harmless because applying a style only overwrites values.
			if (component is ToolStripSplitButton)
			{
				ToolStripSplitButton tss = (component as ToolStripSplitButton);
				if (!object.ReferenceEquals(null, tss.DropDown))
					for (int i = 0; i < tss.DropDown.Items.Count; i++)
						VisualStyle.Apply(tss.DropDown.Items[i]);
				for (int i = 0; i < tss.DropDownItems.Count; i++)
					VisualStyle.Apply(tss.DropDownItems[i]);
                return;
			}
			// The order of these branches matters: ContextMenuStrip, StatusStrip and MenuStrip all
			// derive from ToolStrip. Only ContextMenuStrip is tested before ToolStrip, so the
			// StatusStrip and MenuStrip branches below are never reached. Both still recurse into
			// Items through the ToolStrip branch.
			if (component is ContextMenuStrip)
			{
				ContextMenuStrip cms = (component as ContextMenuStrip);
				for (int i = 0; i < cms.Items.Count; i++)
					VisualStyle.Apply(cms.Items[i]);
			}
			else if (component is ToolStrip)
			{
				ToolStrip ts = (component as ToolStrip);
				for (int i = 0; i < ts.Items.Count; i++)
					VisualStyle.Apply(ts.Items[i]);
			}
			else if (component is StatusStrip)
			{
				StatusStrip sts = (component as StatusStrip);
				for (int i = 0; i < sts.Items.Count; i++)
					VisualStyle.Apply(sts.Items[i]);
			}
			else if (component is MenuStrip)
			{
				MenuStrip ms = (component as MenuStrip);
				for (int i = 0; i < ms.Items.Count; i++)
					VisualStyle.Apply(ms.Items[i]);
			}
			else if (component is SplitContainer)
			{
				// Only the panels' controls are walked, not the panels themselves, so Panel1 and
				// Panel2 never get ApplyToControl.
				SplitContainer sc = (component as SplitContainer);
				for (int i = 0; i < sc.Panel1.Controls.Count; i++)
					VisualStyle.Apply(sc.Panel1.Controls[i]);
				for (int i = 0; i < sc.Panel2.Controls.Count; i++)
					VisualStyle.Apply(sc.Panel2.Controls[i]);
			}
			else if (component is TabControl)
			{
				TabControl tc = (component as TabControl);
				for (int i = 0; i < tc.TabPages.Count; i++)
					VisualStyle.Apply(tc.TabPages[i]);
			}
			else if (component is ToolStripMenuItem)
			{
				ToolStripMenuItem tsmi = (component as ToolStripMenuItem);
				if (!object.ReferenceEquals(null, tsmi.DropDown))
					for (int i = 0; i < tsmi.DropDown.Items.Count; i++)
						VisualStyle.Apply(tsmi.DropDown.Items[i]);
				for (int i = 0; i < tsmi.DropDownItems.Count; i++)
					VisualStyle.Apply(tsmi.DropDownItems[i]);
			}
			else if (component is Control)
			{
				Control control = (component as Control);
				for (int i = 0; i < control.Controls.Count; i++)
					VisualStyle.Apply(control.Controls[i]);
			}
		}

		/// <summary>
		/// Применить текущий стиль элементу управления.
		/// </summary>
		/// <param name="control">Element.</param>
		public virtual void ApplyToControl(Component control)
		{
			// Every matching test runs, not just the first. A subclass gets each matching
			// base-type method in the order listed, and the last font set wins. For example, a
			// ContextMenuStrip passes both the ToolStrip and ContextMenuStrip tests, and a
			// LinkLabel passes Label then LinkLabel.
			if (control is SplitContainer) ApplyToSplitContainer(control as SplitContainer);
			if (control is TabControl) ApplyToTabControl(control as TabControl);
			if (control is TabPage) ApplyToTabPage(control as TabPage);
			if (control is GroupBox) ApplyToGroupBox(control as GroupBox);

			// MenuStrip, ContextMenuStrip and StatusStrip are also ToolStrips, so ApplyToToolStrip
			// runs for them first and their own method then overrides the shared settings.
			if (control is ToolStrip) ApplyToToolStrip(control as ToolStrip);
			if (control is MenuStrip) ApplyToMenuStrip(control as MenuStrip);
			if (control is ContextMenuStrip) ApplyToContextMenuStrip(control as ContextMenuStrip);
			if (control is StatusStrip) ApplyToStatusStrip(control as StatusStrip);

			if (control is ToolStripLabel) ApplyToToolStripLabel(control as ToolStripLabel);
			if (control is ToolStripStatusLabel) ApplyToToolStripStatusLabel(control as ToolStripStatusLabel);
			// ToolStripStatusLabel derives from ToolStripLabel, so a status label gets DefaultFont
			// twice. ToolStripMenuItem is matched only here, by its own type.
			if (control is ToolStripButton) ApplyToToolStripButton(control as ToolStripButton);
			if (control is ToolStripSplitButton) ApplyToToolStripSplitButton(control as ToolStripSplitButton);
			if (control is ToolStripDropDownButton) ApplyToToolStripDropDownButton(control as ToolStripDropDownButton);
			if (control is ToolStripMenuItem) ApplyToToolStripMenuItem(control as ToolStripMenuItem);
			if (control is ToolStripComboBox) ApplyToToolStripComboBox(control as ToolStripComboBox);
			if (control is ToolStripTextBox) ApplyToToolStripTextBox(control as ToolStripTextBox);
			if (control is ToolStripProgressBar) ApplyToToolStripProgressBar(control as ToolStripProgressBar);

			if (control is Button) ApplyToButton(control as Button);
			if (control is Label) ApplyToLabel(control as Label);
			if (control is LinkLabel) ApplyToLinkLabel(control as LinkLabel);
			if (control is ProgressBar) ApplyToProgressBar(control as ProgressBar);
			if (control is MonthCalendar) ApplyToMonthCalendar(control as MonthCalendar);

			if (control is CheckBox) ApplyToCheckBox(control as CheckBox);
			if (control is RadioButton) ApplyToRadioButton(control as RadioButton);

			// RichTextBox and MaskedTextBox do not derive from TextBox, so each needs its own
			// test.
			if (control is TextBox) ApplyToTextBox(control as TextBox);
			if (control is MaskedTextBox) ApplyToMaskedTextBox(control as MaskedTextBox);
			if (control is RichTextBox) ApplyToRichTextBox(control as RichTextBox);
			if (control is ComboBox) ApplyToComboBox(control as ComboBox);
			if (control is DateTimePicker) ApplyToDateTimePicker(control as DateTimePicker);
			if (control is DataGridView) ApplyToDataGridView(control as DataGridView);
			if (control is NumericUpDown) ApplyToNumericUpDown(control as NumericUpDown);

			if (control is ListView) ApplyToListView(control as ListView);
			if (control is TreeView) ApplyToTreeView(control as TreeView);
			// CheckedListBox derives from ListBox, so both set TextBoxesFont. An override of
			// either method has to allow for the other one running.
			if (control is ListBox) ApplyToListBox(control as ListBox);
			if (control is CheckedListBox) ApplyToCheckedListBox(control as CheckedListBox);
			if (control is PropertyGrid) ApplyToPropertyGrid(control as PropertyGrid);
		}

		private void ApplyToMonthCalendar(MonthCalendar monthCalendar)
		{
			monthCalendar.Font = this.DefaultFont;
		}
		private void ApplyToProgressBar(ProgressBar progressBar)
		{

		}

		/// <summary>
		/// ApplyToControl never calls this method, so ordinary menu items are styled through
		/// ApplyToToolStripMenuItem.
		/// </summary>
		private void ApplyToToolStripItem(ToolStripItem toolStripItem)
		{
			toolStripItem.Font = this.MenuItemsFont;
			toolStripItem.Text = RP(toolStripItem.Text);
		}

		private void ApplyToContextMenuStrip(ContextMenuStrip contextMenuStrip)
		{
			contextMenuStrip.BackColor = SystemColors.Control;
			contextMenuStrip.Font = this.MenuItemsFont;
		}

		/// <summary>
		/// Установить свойства для TabControl.
		/// </summary>
		/// <param name="tc">Элемент управления.</param>
		public virtual void ApplyToTabControl(TabControl tc)
		{
			tc.Appearance = TabAppearance.Normal;
			tc.Margin = new Padding(0);
			tc.Font = this.HeaderFont;
			// The tab control takes the shared image list from Resources, so tab images index into
			// that list.
			tc.ImageList = Resources.ImageList;
		}

		/// <summary>
		/// Установить свойства для TabPage.
		/// </summary>
		/// <param name="tabPage">Элемент управления.</param>
		public virtual void ApplyToTabPage(TabPage tabPage)
		{
			tabPage.Text = RP(tabPage.Text);
		}

		/// <summary>
		/// Установить свойства для SplitContainer.
		/// </summary>
		/// <param name="sc">Элемент управления.</param>
		public virtual void ApplyToSplitContainer(SplitContainer sc)
		{
			sc.SplitterWidth = 4;
			// The chained assignment sets all five paddings and margins to the same zero Padding
			// value.
			sc.Margin = sc.Panel1.Margin = sc.Panel1.Padding = sc.Panel2.Margin = sc.Panel2.Padding = new Padding(0);
		}

		/// <summary>
		/// Установить свойства для GroupBox.
		/// </summary>
		/// <param name="groupBox">Элемент управления.</param>
		public virtual void ApplyToGroupBox(GroupBox groupBox)
		{
			groupBox.Font = this.HeaderFont;
			groupBox.Text = RP( groupBox.Text );
		}

		/// <summary>
		/// Установить свойства для MenuStrip.
		/// </summary>
		/// <param name="menuStrip">Элемент управления.</param>
		public virtual void ApplyToMenuStrip(MenuStrip menuStrip)
		{
			// The minimum height of 30 keeps the strip from collapsing when the menu font is
			// small. The width of 0 leaves horizontal sizing to the layout.
			menuStrip.MinimumSize = new Size(0, 30);
			menuStrip.GripStyle = ToolStripGripStyle.Hidden;
			menuStrip.RenderMode = ToolStripRenderMode.System;
			menuStrip.ShowItemToolTips = true;
			menuStrip.Padding = new Padding(2, 1, 4, 1);
		}

		/// <summary>
		/// Установить свойства для ToolStrip.
		/// </summary>
		/// <param name="toolStrip">Элемент управления.</param>
		public virtual void ApplyToToolStrip(ToolStrip toolStrip)
		{
			toolStrip.MinimumSize = new Size(0, 30);
			toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			toolStrip.RenderMode = ToolStripRenderMode.System;
			toolStrip.ShowItemToolTips = true;
			toolStrip.Padding = new Padding(2, 1, 4, 1);
		}

		/// <summary>
		/// Установить свойства для StatusStrip.
		/// </summary>
		/// <param name="statusStrip">Элемент управления.</param>
		public virtual void ApplyToStatusStrip(StatusStrip statusStrip)
		{
			statusStrip.MinimumSize = new Size(0, 30);
			statusStrip.GripStyle = ToolStripGripStyle.Hidden;
			statusStrip.RenderMode = ToolStripRenderMode.System;
			statusStrip.ShowItemToolTips = true;
			statusStrip.Padding = new Padding(2, 1, 4, 1);
		}

		/// <summary>
		/// Установить свойства для ToolStripLabel.
		/// </summary>
		/// <param name="toolStripLabel">Элемент управления.</param>
		public virtual void ApplyToToolStripLabel(ToolStripLabel toolStripLabel)
		{
			toolStripLabel.Font = this.DefaultFont;
			toolStripLabel.Text = RP( toolStripLabel.Text );
		}

		/// <summary>
		/// Установить свойства для ToolStripStatusLabel.
		/// </summary>
		/// <param name="toolStripStatusLabel">Элемент управления.</param>
		public virtual void ApplyToToolStripStatusLabel(ToolStripStatusLabel toolStripStatusLabel)
		{
			toolStripStatusLabel.Font = this.DefaultFont;
			toolStripStatusLabel.Text = RP( toolStripStatusLabel.Text );
		}

		/// <summary>
		/// Установить свойства для ToolStripButton.
		/// </summary>
		/// <param name="toolStripButton">Элемент управления.</param>
		public virtual void ApplyToToolStripButton(ToolStripButton toolStripButton)
		{
			toolStripButton.Font = this.ToolStripButtonsFont;
			toolStripButton.Text = RP( toolStripButton.Text );
		}

		/// <summary>
		/// Установить свойства для ToolStripSplitButton.
		/// </summary>
		/// <param name="toolStripSplitButton">Элемент управления.</param>
		public virtual void ApplyToToolStripSplitButton(ToolStripSplitButton toolStripSplitButton)
		{
			toolStripSplitButton.Font = this.ToolStripButtonsFont;
			toolStripSplitButton.Text = RP( toolStripSplitButton.Text );
		}

		/// <summary>
		/// Установить свойства для ToolStripDropDownButton.
		/// </summary>
		/// <param name="toolStripDropDownButton">Элемент управления.</param>
		public virtual void ApplyToToolStripDropDownButton(ToolStripDropDownButton toolStripDropDownButton)
		{
			toolStripDropDownButton.Font = this.ToolStripButtonsFont;
			toolStripDropDownButton.Text = RP( toolStripDropDownButton.Text );
		}

		/// <summary>
		/// Установить свойства для ToolStripMenuItem.
		/// </summary>
		/// <param name="toolStripMenuItem">Элемент управления.</param>
		public virtual void ApplyToToolStripMenuItem(ToolStripMenuItem toolStripMenuItem)
		{
			toolStripMenuItem.BackColor = SystemColors.Control;
			toolStripMenuItem.Font = this.MenuItemsFont;
			toolStripMenuItem.Text = RP( toolStripMenuItem.Text );
		}

		/// <summary>
		/// Установить свойства для ToolStripComboBox.
		/// </summary>
		/// <param name="toolStripComboBox">Элемент управления.</param>
		public virtual void ApplyToToolStripComboBox(ToolStripComboBox toolStripComboBox)
		{
			toolStripComboBox.Font = this.TextBoxesFont;
		}

		/// <summary>
		/// Установить свойства для ToolStripTextBox.
		/// </summary>
		/// <param name="toolStripTextBox">Элемент управления.</param>
		public virtual void ApplyToToolStripTextBox(ToolStripTextBox toolStripTextBox)
		{
			toolStripTextBox.Font = this.TextBoxesFont;
		}

		/// <summary>
		/// Установить свойства для ToolStripProgressBar.
		/// </summary>
		/// <param name="toolStripProgressBar">Элемент управления.</param>
		public virtual void ApplyToToolStripProgressBar(ToolStripProgressBar toolStripProgressBar)
		{
		}

		/// <summary>
		/// Установить свойства для Label.
		/// </summary>
		/// <param name="label">Элемент управления.</param>
		public virtual void ApplyToLabel(Label label)
		{
			label.Font = this.DefaultFont;
			label.Text = RP( label.Text );
		}

		/// <summary>
		/// Установить свойства для LinkLabel.
		/// </summary>
		/// <param name="linkLabel">Элемент управления.</param>
		private void ApplyToLinkLabel(LinkLabel linkLabel)
		{
			linkLabel.Font = this.DefaultFont;
			linkLabel.Text = RP(linkLabel.Text);
		}

		/// <summary>
		/// Установить свойства для заголовочной Label.
		/// </summary>
		/// <param name="label">Элемент управления.</param>
		public virtual void ApplyToHeaderLabel(Label label)
		{
			label.Font = this.HeaderFont;
			label.Text = RP( label.Text );
		}

		/// <summary>
		/// Установить свойства для Button.
		/// </summary>
		/// <param name="button">Элемент управления.</param>
		public virtual void ApplyToButton(Button button)
		{
			button.Font = this.ButtonsFont;
			button.Text = RP( button.Text );
		}

		/// <summary>
		/// Установить свойства для CheckBox.
		/// </summary>
		/// <param name="checkBox">Элемент управления.</param>
		public virtual void ApplyToCheckBox(CheckBox checkBox)
		{
			checkBox.Font = this.DefaultFont;
			checkBox.Text = RP( checkBox.Text );
		}

		/// <summary>
		/// Установить свойства для RadioButton.
		/// </summary>
		/// <param name="radioButton">Элемент управления.</param>
		public virtual void ApplyToRadioButton(RadioButton radioButton)
		{
			radioButton.Font = this.DefaultFont;
			radioButton.Text = RP( radioButton.Text );
		}

		/// <summary>
		/// Установить свойства для TextBox.
		/// </summary>
		/// <param name="textBox">Элемент управления.</param>
		public virtual void ApplyToTextBox(TextBox textBox)
		{
			textBox.Font = this.TextBoxesFont;
		}

		/// <summary>
		/// Установить свойства для MaskedTextBox.
		/// </summary>
		/// <param name="maskedTextBox">Элемент управления.</param>
		public virtual void ApplyToMaskedTextBox(MaskedTextBox maskedTextBox)
		{
			maskedTextBox.Font = this.TextBoxesFont;
		}

		/// <summary>
		/// Установить свойства для RichTextBox.
		/// </summary>
		/// <param name="richTextBox">Элемент управления.</param>
		public virtual void ApplyToRichTextBox(RichTextBox richTextBox)
		{
			richTextBox.Font = this.TextBoxesFont;
		}

		/// <summary>
		/// Установить свойства для ComboBox.
		/// </summary>
		/// <param name="comboBox">Элемент управления.</param>
		public virtual void ApplyToComboBox(ComboBox comboBox)
		{
			comboBox.Font = this.TextBoxesFont;
		}

		/// <summary>
		/// Установить свойства для NumericUpDown.
		/// </summary>
		/// <param name="numericUpDown">Элемент управления.</param>
		public virtual void ApplyToNumericUpDown(NumericUpDown numericUpDown)
		{
			numericUpDown.Font = this.TextBoxesFont;
		}

		/// <summary>
		/// Установить свойства для DateTimePicker.
		/// </summary>
		/// <param name="dateTimePicker">Элемент управления.</param>
		public virtual void ApplyToDateTimePicker(DateTimePicker dateTimePicker)
		{
			dateTimePicker.Font = this.TextBoxesFont;
			ArrangeDateTimePicker( dateTimePicker );
		}

		/// <summary>
		/// Установить свойства для DataGridView.
		/// </summary>
		/// <param name="dataGridView">Элемент управления.</param>
		public virtual void ApplyToDataGridView(DataGridView dataGridView)
		{
			dataGridView.Font = this.DefaultFontForLists;
		}

        /// <summary>
        /// Вычислить размер элемента управления DateTimePicker.
        /// </summary>
        /// <param name="dateTimePicker"></param>
        public virtual void ArrangeDateTimePicker(DateTimePicker dateTimePicker)
        {
            // The width is the measured text plus 40 for the drop-down button, floored at
            // MinimumSize.Width, or 200 when that is 0. The height is the measured text plus 10,
            // floored at MinimumSize.Height, or 20. For example, text measuring 150×16 with no
            // minimum gives 200×26.
            Size s = TextRenderer.MeasureText(dateTimePicker.Text, dateTimePicker.Font);
            int minWidth = (dateTimePicker.MinimumSize.Width != 0)? dateTimePicker.MinimumSize.Width : 200;
            int minHeight = (dateTimePicker.MinimumSize.Height != 0)? dateTimePicker.MinimumSize.Height : 20;
            Size newSize = new Size(Math.Max(minWidth, s.Width + 40), Math.Max(minHeight, s.Height + 10));
            // The picker only grows. Its new size also becomes MinimumSize, so later layout and
            // later calls never shrink it below what this font needed.
            if (dateTimePicker.Size.Width < newSize.Width)
            {
                dateTimePicker.Size = newSize;
                dateTimePicker.MinimumSize = newSize;
            }
        }

        /// <summary>
		/// Установить свойства для ListView.
		/// </summary>
		/// <param name="listView">Элемент управления.</param>
		public virtual void ApplyToListView(ListView listView)
		{
			listView.Font = this.DefaultFontForLists;
		}

		/// <summary>
		/// Установить свойства для TreeView.
		/// </summary>
		/// <param name="treeView">Элемент управления.</param>
		public virtual void ApplyToTreeView(TreeView treeView)
		{
			treeView.Font = this.TreeViewFont;
		}

		/// <summary>
		/// Установить свойства для ListBox.
		/// </summary>
		/// <param name="listBox">Элемент управления.</param>
		public virtual void ApplyToListBox(ListBox listBox)
		{
			listBox.Font = this.TextBoxesFont;
		}

		/// <summary>
		/// Установить свойства для CheckedListBox.
		/// </summary>
		/// <param name="checkedListBox">Элемент управления.</param>
		public virtual void ApplyToCheckedListBox(CheckedListBox checkedListBox)
		{
			checkedListBox.Font = this.TextBoxesFont;
		}

		/// <summary>
		/// Установить свойства для PropertyGrid.
		/// </summary>
		/// <param name="propertyGrid">Элемент управления.</param>
		public virtual void ApplyToPropertyGrid(PropertyGrid propertyGrid)
		{
			propertyGrid.Font = this.PropertyGridFont;
			propertyGrid.ToolbarVisible = false;
		}

		/// <summary>
		/// Установить свойства для заголовочной Label элемента управления ShowToolWindow.
		/// </summary>
		/// <param name="label">Заголовочная Label.</param>
		public virtual void ApplyToToolWindowHeaderLabel(Label label)
		{
			this.ApplyToHeaderLabel(label);
			// A height of 0 or below (the Reset value) leaves the label's AutoSize and Dock alone,
			// and only the font, text and colour change.
			if (_toolWindowHeaderLabelHeight > 0)
			{
				label.AutoSize = false;
				label.Dock = DockStyle.Fill;
				label.Height = _toolWindowHeaderLabelHeight;
			}
			
			label.BackColor = SystemColors.Control;
		}
		#endregion

		#region ICloneable

		/// <summary>
		/// Создать копию объекта.
		/// </summary>
		/// <returns>Копия объекта.</returns>
		public virtual object Clone()
		{
			// The font references are shared with the source, not copied, and disposing one font
			// affects both styles. Name, PathToFile, IsDefault and
			// SpecialListViewTextRenderingHint are not copied, so a clone is named "Default" and
			// has no file.
			return new VisualStyle()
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
				ToolWindowHeaderLabelHeight = this.ToolWindowHeaderLabelHeight
			};
		}
		#endregion
		#region Сентенция

		/// <summary>
		/// Сентенция/резолюция/замечание/оговорка.
		/// </summary>
		/// <param name="text">Входящий текст.</param>
		/// <returns>Текст с учётом резолюции.</returns>
		public virtual string RP(string text)
		{
			// Every text setter passes through this hook. The base returns the text unchanged, and
			// a subclass can override it to rewrite captions on every styled control.
			return text;
		}
		#endregion

		#region Чтение файлов стилей

		/// <summary>
		/// Ограничивает типы, допустимые при чтении файла стиля.
		/// </summary>
		private sealed class StyleBinder : SerializationBinder
		{
			/// <summary>
			/// Only VisualStyle and its subclasses, System.Drawing types such as Font, primitives,
			/// enums and strings may come out of a style file. Any other type, or a name that does
			/// not resolve (GetType is asked not to throw), raises SerializationException, so the
			/// file is skipped by the catch in LoadStyles.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				// Subclasses pass the check because IsAssignableFrom is used rather than an exact
				// type match, so a derived style with overridden Apply methods can be stored and
				// read back.
				if (!object.ReferenceEquals(null, type)
					&& (typeof(VisualStyle).IsAssignableFrom(type)
						|| type.Assembly == typeof(Font).Assembly
						|| type.IsPrimitive || type.IsEnum || type == typeof(string)))
					return type;
				throw new SerializationException("Недопустимый тип в файле стиля: " + typeName);
			}
		}
		#endregion

		#region Закрытые данные

		// Current visual style.
		private static VisualStyle _current = new VisualStyle();
		// Available styles.
		private static List<VisualStyle> _styles = new List<VisualStyle>();
		// Style name.
		private string _name = null;
		// Path to file.
		private string _pathToFile = null;
		// Признак стиля по умолчанию.
		private bool _isDefault = false;

		// шрифты:
		// шрифт заголовков.
		protected Font _headerFont = null;
		// шрифт надписей.
		protected Font _defaultFont = null;
		// шрифт списков.
		protected Font _defaultFonForLists = null;
        // качество вывода шрифтов списков.
        protected System.Drawing.Text.TextRenderingHint _specialListViewTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
		// шрифт кнопок.
		protected Font _buttonsFont = null;
		// шрифт текстовых полей.
		protected Font _textBoxesFont = null;
		// шрифт "деревьев".
		protected Font _treeViewFont = null;
		// шрифт редакторов свойств.
		protected Font _propertyGridFont = null;
		// шрифт пунктов меню.
		protected Font _menuItemsFont = null;
		// шрифт кнопок панелей инструментов.
		protected Font _toolStripButtonsFont = null;

		// Высота заголовков.
		private int _toolWindowHeaderLabelHeight = 0;
		#endregion
	}
	#endregion
}
