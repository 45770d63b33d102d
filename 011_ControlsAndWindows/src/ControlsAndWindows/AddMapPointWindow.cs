/*
 * Dialog body for entering a new map point: its code, Latin code, name, coordinate text and
 * facility type. Every edit of a text box or of the type list re-runs Validate. Validate builds a
 * throwaway MapPoint through GetMapPoint, asks it to check each text property, and tints the
 * matching box pink with a tooltip when a check fails. A caller can prefill the fields from a
 * short code or a name with TryFillValues, and after the OK button closes the hosting form it
 * reads the result with GetMapPoint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BaseCommonLibrary;
using ZENDALOR;

namespace ControlsAndWindows
{
	/// <summary>
	/// Окно добавления точки (маяка)
	/// </summary>
	public class AddMapPointWindow : ToolWindow
	{
		#region Конструктор

		/// <summary>
		/// Конструктор
		/// </summary>
		public AddMapPointWindow()
		{
			// Must run first: every later step touches the combo box and text boxes created here.
			InitializeComponent();

			// The order of this list is the order shown in the drop-down.
			List<FacilityType> types = new List<FacilityType>(
				new []
					{
						FacilityType.Airport,
						FacilityType.PDZ,
						FacilityType.OPRS,
						FacilityType.VORDME,
						FacilityType.GeoPoint,
						FacilityType.POD,
						FacilityType.Obstacle
					});

			// Items are stored as boxed FacilityType values, which is what the PoinFacilityType
			// getter casts SelectedItem back to.
			_typeComboBox.Items.AddRange(types.ConvertAll(t => (object) t).ToArray());
			// Assigning the property to itself selects the fallback type in the combo box: nothing
			// is selected yet, so the getter returns MCP when IsOBREREN is set and MapPoint otherwise.
			PoinFacilityType = PoinFacilityType;

			Header = @"Добавление точки";

			// Handlers are attached only after the initial selection above, so filling the list
			// and selecting a type do not run Validate before the window loads.
			InitializeEvents();
		}

		#region Инициализация

		/// <summary>
		/// Инициализация событий
		/// </summary>
		private void InitializeEvents()
		{
			// Загрузка формы
			Load += (s, e) =>
			        	{
							VisualStyle.Apply(this);
							// Runs once on load so that invalid fields are highlighted as soon as
							// the window appears.
							Validate();
			        	};

			// Изменение кода
			_codeTextBox.TextChanged += OnCodeTextBoxTextChanged;

			// Изменение кода лат
			_codeLatTextBox.TextChanged += OnCodeLatTextBoxTextChanged;

			// Изменение названия
			_nameTextBox.TextChanged += OnNameTextBoxTextChanged;

			// Изменение типа
			_typeComboBox.SelectedIndexChanged += OnTypeComboBoxSelectedIndexChanged;

			// Изменение координат
			_coordinatesTextBox.TextChanged += OnCoordinatesTextBoxTextChanged;
			
			// Клик по кнопке ОК
			_okButton.Click += (s, e) =>
								{
									// With no hosting _form the click does nothing; otherwise the
									// result is set before Close so the caller sees OK.
									if( ReferenceEquals(null, _form) ) return;
									_form.DialogResult = DialogResult.OK;
									_form.Close();
								};

			// Клик по кнопке Отмена
			_cancelButton.Click += (s, e) =>
									{
										if (ReferenceEquals(null, _form)) return;
										_form.DialogResult = DialogResult.Cancel;
										_form.Close();
									};
		}

		#endregion

		#endregion

		#region Свойства

		/// <summary>
		/// Код
		/// </summary>
		public string PointCode
		{
			// Backed directly by the text box, so setting it raises TextChanged and re-runs
			// Validate.
			get { return _codeTextBox.Text; }
			set { _codeTextBox.Text = value; }
		}

		/// <summary>
		/// КОД лат
		/// </summary>
		public string PointCodeLat
		{
			get { return _codeLatTextBox.Text; }
			set { _codeLatTextBox.Text = value; }
		}

		/// <summary>
		///  Название
		/// </summary>
		public string PointName
		{
			get { return _nameTextBox.Text; }
			set { _nameTextBox.Text = value; }
		}

		/// <summary>
		/// Координаты
		/// </summary>
		public string PointCoordinate
		{
			get { return _coordinatesTextBox.Text; }
			set { _coordinatesTextBox.Text = value; }
		}

        /// <summary>
        /// Тип
        /// </summary>
        public FacilityType PoinFacilityType
        {
            get
            {
                // With nothing selected, the type falls back to MCP when IsOBREREN is set and to
                // MapPoint otherwise.
                FacilityType returnValue = RunSettings.Settings.IsOBREREN ? FacilityType.POD : FacilityType.PDZ;
                // In the shown code the fallback is POD when IsOBREREN is set and PDZ otherwise;
                // any selected item overrides it.
                object item = _typeComboBox.SelectedItem;
                if (!ReferenceEquals(null, item))
                    returnValue = (FacilityType)item;

                return returnValue;
            }
            set
            {
                // The boxed value is matched against the list items by equality, so only the seven
                // types added in the constructor can become selected.
                _typeComboBox.SelectedItem = value;
            }
        }

		#endregion

		#region События

		/// <summary>
		/// Изменение кода
		/// </summary>
		private void OnCodeTextBoxTextChanged(object sender, EventArgs e)
		{
			// Each text change re-validates all four fields, not just this one, and rebuilds a new
			// point every time.
			Validate();
		}
		/// <summary>
		/// Изменение кода лат
		/// </summary>
		private void OnCodeLatTextBoxTextChanged(object sender, EventArgs e)
		{
			Validate();
		}
		/// <summary>
		/// Изменение названия
		/// </summary>
		private void OnNameTextBoxTextChanged(object sender, EventArgs e)
		{
			Validate();
		}
		/// <summary>
		/// Изменение типа
		/// </summary>
		private void OnTypeComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			Validate();
		}
		/// <summary>
		/// Изменение координат
		/// </summary>
		private void OnCoordinatesTextBoxTextChanged(object sender, EventArgs e)
		{
			Validate();
		}

		#endregion

		#region Методы

		/// <summary>
		/// Получить точку карты
		/// </summary>
		public MapPoint GetMapPoint()
		{
			// This parameterless point is returned as is for any type the switch below does not
			// list.
			MapPoint point = new MapPoint();
            FacilityType type = PoinFacilityType;

			// Unparsable coordinate text falls back to (0, 0), so a point can still be built and
			// its code and name checked; Validate reports the coordinate error separately.
			Coordinate coordinate = GetCoorinate(PointCoordinate);
			if (ReferenceEquals(null, coordinate))
				coordinate = new Coordinate(0, 0);
		
			// For example, VORDME and OPRS both yield a NavigationPoint, while PDZ, POD and
			// GeoPoint yield a plain MapPoint carrying that type.
			switch (type)
			{
				case FacilityType.Airport:
					point = new Airport(coordinate);
					break;

				case FacilityType.Obstacle:
					point = new Obstacle(coordinate);
					break;

				case FacilityType.OPRS:
				case FacilityType.VORDME:
					point = new NavigationPoint(coordinate);
					break;

				case FacilityType.PDZ:
                case FacilityType.POD:
				case FacilityType.GeoPoint:
                    point = new MapPoint(coordinate); 
                break;
			}

			// Type, codes and name are assigned between BeginUpdate and EndUpdate, after the
			// subclass has been chosen by type.
			point.BeginUpdate();

			point.Type = type;
			point.Code = PointCode;
			point.CodeLat = PointCodeLat;
			point.Name = PointName;

			point.EndUpdate();

			return point;
		}

        /// <summary>
        /// Пытается преобразовать строку в координату
        /// </summary>
        private Coordinate GetCoorinate(string text)
        {
            // Parses the whole string from index 0 to its end; when no field comes back the method
            // returns null, which callers treat as invalid coordinates.
            CoordinateField coordinateField = Field.Parse<CoordinateField>(null, text, 0, text.Length);
            if (!ReferenceEquals(null, coordinateField))
                return coordinateField.Coordinate;

            return null;
        }

		/// <summary>
		/// Проверить корректность значений
		/// </summary>
		public void Validate()
		{
			// Получить точку
			MapPoint point = GetMapPoint();

			// Проверить код
			ValidateResult result = point.ValidateProperty("Code", point.Code);
			// Code, Latin code and name are each checked by the point itself through
			// ValidateProperty, given the property name as a string.
			ApplyValidateResult(_codeTextBox, result);

			// Проверить код лат
			result = point.ValidateProperty("CodeLat", point.CodeLat);
			ApplyValidateResult(_codeLatTextBox, result);

			// Проверить название
			result = point.ValidateProperty("Name", point.Name);
			ApplyValidateResult(_nameTextBox, result);

			// Проверить координаты
			Coordinate coordinate = GetCoorinate(PointCoordinate);
			// The coordinate check is done here rather than on the point, because GetMapPoint has
			// already replaced bad input with (0, 0).
			result = new ValidateResult(!ReferenceEquals(null, coordinate),
										!ReferenceEquals(null, coordinate) ? "" : "Некорректно введены координаты точки");
			ApplyValidateResult(_coordinatesTextBox, result);
		}

		/// <summary>
		/// Выделение успешно/неуспешно прошедшего контроля значения
		/// </summary>
		private void ApplyValidateResult(TextBox textBox, ValidateResult result)
		{
			// Errors while painting or setting the tooltip are logged and swallowed, so they never
			// escape a TextChanged handler.
			try
			{
				// Установить/очистить цвет
				if (result.Ok)
				{
					textBox.BackColor = Color.White;
					_toolTip.SetToolTip(textBox, string.Empty);
				}
				else
				{
					textBox.BackColor = Color.HotPink;
					_toolTip.SetToolTip(textBox, result.Message);
				}
			}
			catch (Exception e)
			{
				Utils.Log.Add(e);
			}
		}
		/// <summary>
		/// Установить значения по умолчанию
		/// </summary>
		/// <param name="pointText"></param>
		public void TryFillValues(string pointText)
		{
			// When the whole text gives no charset, the first character alone decides it.
			TelegramCharset charset = Telegram.DetermineCharset(pointText);

			// Если набор символов не определился используем первый символ
			if (charset == TelegramCharset.None) charset = Telegram.DetermineCharset(pointText.Substring(0, 1));

			// Length picks the type: 5 gives PDZ, 4 Airport, 3 VORDME, 2 OPRS; any other length
			// leaves the current selection.
			if (pointText.Length == 5)
			{
				PoinFacilityType = FacilityType.PDZ;
			}
			else if (pointText.Length == 4)
			{
				PoinFacilityType = FacilityType.Airport;
			}
			else if (pointText.Length == 3)
			{
				PoinFacilityType = FacilityType.VORDME;
			}
			else if (pointText.Length == 2)
			{
				PoinFacilityType = FacilityType.OPRS;
			}

			// Text of at most five characters is treated as a code. For example, "ABCD" in Latin
			// sets type Airport, puts "ABCD" into the Latin code and its Cyrillic transliteration
			// into the code.
			if (pointText.Length <= 5)
			{
				pointText = pointText.ToUpper();
				
				// If the charset is neither Rus nor Lat, neither code box is filled.
				if (charset == TelegramCharset.Rus)
				{
					PointCode = pointText;
					PointCodeLat = Utils.TransliterateToLat(pointText);
				}
				else if (charset == TelegramCharset.Lat)
				{
					PointCodeLat = pointText;
					PointCode = Utils.TransliterateToRus( pointText, false );
				}

				// Переходим к фокус на поле ввода координат
				FormShown += OnAddMapPointWindowFormShown;
			}
			else
			{
				// Longer text is taken as a name, and both codes are cleared so the user types
				// them.
				PointCode = PointCodeLat = "";
				PointName = pointText;

				// Переходим к фокус на поле с кодом
                ActiveControl = _codeTextBox;
				_codeTextBox.Focus();
			}

			// Runs once more after all the fields have been set, although each setter has already
			// validated.
			Validate();
		}

		/// <summary>
		/// После открытия формы переводим фокус на поле ввода координат из-за combobox'а которые дергает фокус
		/// </summary>
		private void OnAddMapPointWindowFormShown(object sender, EventArgs e)
		{
			// Unsubscribes first, so the focus move happens only on the first show after
			// TryFillValues.
			FormShown -= OnAddMapPointWindowFormShown;
			ActiveControl = _coordinatesTextBox;
			_coordinatesTextBox.SelectAll();
			_coordinatesTextBox.Focus();
		}

		#endregion

		#region Освобождение ресурсов

		/// <summary>
		/// Освободить используемые ресурсы
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the container that owns the tooltip before the base class cleans up the
			// controls.
			if (disposing && !ReferenceEquals(null, components))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		private ComboBox _typeComboBox;
		private Label _typeLabel;
		private TextBox _codeTextBox;
		private Label _codeLabel;
		/// <summary>
		/// Outer six-row grid: labels in column 0 and editors in column 1, with the button row
		/// spanning both columns in row 5.
		/// </summary>
		private TableLayoutPanel _bottomTableLayoutPanel;
		private Button _cancelButton;
		private Button _okButton;
		private TextBox _codeLatTextBox;
		private TextBox _nameTextBox;
		private Label _codeLatLabel;
		private Label _nameLabel;
		private Label _coordinatesLabel;
		private TextBox _coordinatesTextBox;
		/// <summary>
		/// Inner two-column panel that holds the OK and Cancel buttons, anchored bottom-right.
		/// </summary>
		private TableLayoutPanel _bottomTLP;
		/// <summary>
		/// Shows the validation message of each failed text box; it is cleared once the check
		/// passes.
		/// </summary>
		private ToolTip _toolTip;

		/// <summary>
		/// Initialize the container
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			_typeComboBox = new ComboBox();
			_typeLabel = new Label();
			_codeLabel = new Label();
			_codeTextBox = new TextBox();
			_bottomTableLayoutPanel = new TableLayoutPanel();
			_codeLatTextBox = new TextBox();
			_nameTextBox = new TextBox();
			_codeLatLabel = new Label();
			_nameLabel = new Label();
			_coordinatesLabel = new Label();
			_coordinatesTextBox = new TextBox();
			_bottomTLP = new TableLayoutPanel();
			_cancelButton = new Button();
			_okButton = new Button();

			// Компонент отображения подсказок
			_toolTip = new ToolTip(components);

			_bottomTableLayoutPanel.SuspendLayout();
			_bottomTLP.SuspendLayout();
			SuspendLayout();

			// Комбо бокс с выбором типа
			_typeComboBox.Dock = DockStyle.Fill;
			_typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			_typeComboBox.FormattingEnabled = true;
			_typeComboBox.Location = new Point(81, 3);
			_typeComboBox.Name = "_typeComboBox";
			_typeComboBox.Size = new Size(196, 21);
			_typeComboBox.TabIndex = 7;

			// Тип
			_typeLabel.AutoSize = true;
			_typeLabel.Dock = DockStyle.Fill;
			_typeLabel.Location = new Point(3, 0);
			_typeLabel.Name = "_typeLabel";
			_typeLabel.Size = new Size(72, 27);
			_typeLabel.TabIndex = 8;
			_typeLabel.Text = @"Тип:";
			_typeLabel.TextAlign = ContentAlignment.MiddleLeft;

			// Код
			_codeLabel.AutoSize = true;
			_codeLabel.Dock = DockStyle.Fill;
			_codeLabel.Location = new Point(3, 27);
			_codeLabel.Name = "_codeLabel";
			_codeLabel.Size = new Size(72, 26);
			_codeLabel.TabIndex = 1;
			_codeLabel.Text = @"Код:";
			_codeLabel.TextAlign = ContentAlignment.MiddleLeft;

			// Текст код
			_codeTextBox.AcceptsReturn = true;
			_codeTextBox.AcceptsTab = true;
			_codeTextBox.Dock = DockStyle.Fill;
			_codeTextBox.Location = new Point(81, 30);
			_codeTextBox.Name = "_codeTextBox";
			_codeTextBox.Size = new Size(196, 20);
			_codeTextBox.TabIndex = 2;

			// Таблица снизу окна
			_bottomTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			_bottomTableLayoutPanel.ColumnCount = 2;
			_bottomTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			_bottomTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_bottomTableLayoutPanel.Controls.Add(_typeLabel, 0, 0);
			_bottomTableLayoutPanel.Controls.Add(_codeLabel, 0, 1);
			_bottomTableLayoutPanel.Controls.Add(_typeComboBox, 1, 0);
			_bottomTableLayoutPanel.Controls.Add(_codeTextBox, 1, 1);
			_bottomTableLayoutPanel.Controls.Add(_codeLatTextBox, 1, 2);
			_bottomTableLayoutPanel.Controls.Add(_nameTextBox, 1, 3);
			_bottomTableLayoutPanel.Controls.Add(_codeLatLabel, 0, 2);
			_bottomTableLayoutPanel.Controls.Add(_nameLabel, 0, 3);
			_bottomTableLayoutPanel.Controls.Add(_coordinatesLabel, 0, 4);
			_bottomTableLayoutPanel.Controls.Add(_coordinatesTextBox, 1, 4);
			_bottomTableLayoutPanel.Controls.Add(_bottomTLP, 0, 5);
			_bottomTableLayoutPanel.Dock = DockStyle.Fill;
			_bottomTableLayoutPanel.Location = new Point(0, 0);
			_bottomTableLayoutPanel.Margin = new Padding(0);
			_bottomTableLayoutPanel.Name = "_bottomTableLayoutPanel";
			_bottomTableLayoutPanel.RowCount = 6;
			_bottomTableLayoutPanel.RowStyles.Add(new RowStyle());
			_bottomTableLayoutPanel.RowStyles.Add(new RowStyle());
			_bottomTableLayoutPanel.RowStyles.Add(new RowStyle());
			_bottomTableLayoutPanel.RowStyles.Add(new RowStyle());
			_bottomTableLayoutPanel.RowStyles.Add(new RowStyle());
			_bottomTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			_bottomTableLayoutPanel.Size = new Size(280, 170);
			_bottomTableLayoutPanel.TabIndex = 10;

			// Текст кода лат
			_codeLatTextBox.AcceptsReturn = true;
			_codeLatTextBox.AcceptsTab = true;
			_codeLatTextBox.Dock = DockStyle.Fill;
			_codeLatTextBox.Location = new Point(81, 56);
			_codeLatTextBox.Name = "_codeLatTextBox";
			_codeLatTextBox.Size = new Size(196, 20);
			_codeLatTextBox.TabIndex = 2;

			// Текст название
			_nameTextBox.AcceptsReturn = true;
			_nameTextBox.AcceptsTab = true;
			_nameTextBox.Dock = DockStyle.Fill;
			_nameTextBox.Location = new Point(81, 82);
			_nameTextBox.Name = "_nameTextBox";
			_nameTextBox.Size = new Size(196, 20);
			_nameTextBox.TabIndex = 2;

			// Код лат
			_codeLatLabel.AutoSize = true;
			_codeLatLabel.Dock = DockStyle.Fill;
			_codeLatLabel.Location = new Point(3, 53);
			_codeLatLabel.Name = "_codeLatLabel";
			_codeLatLabel.Size = new Size(72, 26);
			_codeLatLabel.TabIndex = 1;
			_codeLatLabel.Text = @"Код лат.:";
			_codeLatLabel.TextAlign = ContentAlignment.MiddleLeft;

			// Название
			_nameLabel.AutoSize = true;
			_nameLabel.Dock = DockStyle.Fill;
			_nameLabel.Location = new Point(3, 79);
			_nameLabel.Name = "_nameLabel";
			_nameLabel.Size = new Size(72, 26);
			_nameLabel.TabIndex = 1;
			_nameLabel.Text = @"Название:";
			_nameLabel.TextAlign = ContentAlignment.MiddleLeft;

			// Координаты
			_coordinatesLabel.AutoSize = true;
			_coordinatesLabel.Dock = DockStyle.Fill;
			_coordinatesLabel.Location = new Point(3, 105);
			_coordinatesLabel.Name = "_coordinatesLabel";
			_coordinatesLabel.Size = new Size(72, 26);
			_coordinatesLabel.TabIndex = 1;
			_coordinatesLabel.Text = @"Координаты:";
			_coordinatesLabel.TextAlign = ContentAlignment.MiddleLeft;

			// Текст координаты
			_coordinatesTextBox.AcceptsReturn = true;
			_coordinatesTextBox.AcceptsTab = true;
			_coordinatesTextBox.Dock = DockStyle.Fill;
			_coordinatesTextBox.Location = new Point(81, 108);
			_coordinatesTextBox.Name = "_coordinatesTextBox";
			_coordinatesTextBox.Size = new Size(196, 20);
			_coordinatesTextBox.TabIndex = 2;

			// Лэйаут кнопок внизу формы
			_bottomTLP.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			_bottomTLP.AutoSize = true;
			_bottomTLP.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			_bottomTLP.ColumnCount = 2;
			_bottomTableLayoutPanel.SetColumnSpan(_bottomTLP, 2);
			_bottomTLP.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			_bottomTLP.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			_bottomTLP.Controls.Add(_cancelButton, 1, 0);
			_bottomTLP.Controls.Add(_okButton, 0, 0);
			_bottomTLP.Location = new Point(98, 141);
			_bottomTLP.Margin = new Padding(0);
			_bottomTLP.Name = "_bottomTLP";
			_bottomTLP.RowCount = 1;
			_bottomTLP.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			_bottomTLP.Size = new Size(182, 29);
			_bottomTLP.TabIndex = 9;

			// Кнопка ВЫХОД
			_cancelButton.AutoSize = true;
			_cancelButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			_cancelButton.Dock = DockStyle.Fill;
			_cancelButton.Location = new Point(94, 3);
			_cancelButton.MinimumSize = new Size(85, 0);
			_cancelButton.Name = "_cancelButton";
			_cancelButton.Size = new Size(85, 23);
			_cancelButton.TabIndex = 0;
			_cancelButton.Text = @"Отмена";
			_cancelButton.UseVisualStyleBackColor = true;

			// Кнопка ОК
			_okButton.AutoSize = true;
			_okButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			_okButton.Dock = DockStyle.Fill;
			_okButton.Location = new Point(3, 3);
			_okButton.MinimumSize = new Size(85, 0);
			_okButton.Name = "_okButton";
			_okButton.Size = new Size(85, 23);
			_okButton.TabIndex = 0;
			_okButton.Text = @"Добавить";
			_okButton.UseVisualStyleBackColor = true;

			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(_bottomTableLayoutPanel);

			MinimumSize = new Size(280, 170);

			Name = "AddMapPointWindow";
			Size = new Size(280, 170);
			_bottomTableLayoutPanel.ResumeLayout(false);
			_bottomTableLayoutPanel.PerformLayout();
			_bottomTLP.ResumeLayout(false);
			_bottomTLP.PerformLayout();
			ResumeLayout(false);
		}
		#endregion
	}
}
