/*
 * Dialog for a special word: an upper-case search text, a type chosen from every SpecialWordType
 * value shown by its description, and, for PointName, a point code resolved on OK. UpdateView runs
 * again on each type or text change, enabling the code box only for PointName and OK only for
 * non-blank text. On OK a given code is looked up in Manager.Map and the first match is kept in
 * LinkedObject; no match shows an error and leaves the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BaseCommonLibrary;
using ZENDALOR;

namespace ControlsAndWindows
{
	/// <summary>
	/// Диалог специального слова: текст поиска, тип (SpecialWordType) и, для названия точки,
	/// связанная точка карты (по коду, Manager.Map.FindPoints).
	/// </summary>
	public class AddSpecialWordWindow : ToolWindow
	{
		private TableLayoutPanel _tableLayoutPanel;
		private Label _searchTextLabel;
		private TextBox _searchTextBox;
		private Label _typeLabel;
		private ComboBox _typeComboBox;
		private Label _linkedObjectLabel;
		private TextBox _linkedObjectTextBox;
		private FlowLayoutPanel _buttonsPanel;
		private Button _okButton;
		private Button _cancelButton;

		private object _linkedObject;

		public AddSpecialWordWindow()
		{
			InitializeComponent();

			if (DesignMode) return;

			Header = "Специальное слово";
			ImageKey = "page_white_text.png";

			foreach (SpecialWordType type in Enum.GetValues(typeof(SpecialWordType)))
				_typeComboBox.Items.Add(new KeyValuePair<SpecialWordType, string>(type, EnumHandler.GetEnumDescription(type)));
			_typeComboBox.DisplayMember = "Value";
			// Selects the first type so Type starts on a real entry; with an empty enum nothing is
			// selected and Type falls back to the default value.
			_typeComboBox.SelectedIndex = _typeComboBox.Items.Count > 0 ? 0 : -1;

			_typeComboBox.SelectedIndexChanged += (s, e) => UpdateView();
			_searchTextBox.TextChanged += (s, e) => UpdateView();
			_okButton.Click += OnOkButtonClick;
			_cancelButton.Click += (s, e) => Close(DialogResult.Cancel);

			UpdateView();
		}

		public string SearchText
		{
			get { return _searchTextBox.Text.Trim(); }
			set { _searchTextBox.Text = value; }
		}

		/// <summary>
		/// Declared new, hiding an inherited member named Type. Reading gives
		/// default(SpecialWordType) while nothing is selected; setting a value not in the list
		/// leaves the selection unchanged.
		/// </summary>
		public new SpecialWordType Type
		{
			get
			{
				return _typeComboBox.SelectedItem is KeyValuePair<SpecialWordType, string> ?
					((KeyValuePair<SpecialWordType, string>)_typeComboBox.SelectedItem).Key : default(SpecialWordType);
			}
			set
			{
				for (int i = 0; i < _typeComboBox.Items.Count; i++)
					if (((KeyValuePair<SpecialWordType, string>)_typeComboBox.Items[i]).Key == value)
						_typeComboBox.SelectedIndex = i;
			}
		}

		/// <summary>
		/// Точка карты, к названиям которой добавляется слово (только для названия точки)
		/// </summary>
		public object LinkedObject
		{
			get { return _linkedObject; }
		}

		private void OnOkButtonClick(object sender, EventArgs e)
		{
			// Cleared first, so a failed lookup or a type other than PointName never keeps a point
			// from an earlier OK.
			_linkedObject = null;
			string code = _linkedObjectTextBox.Text.Trim();
			if (Type == SpecialWordType.PointName && code.Length > 0)
			{
				// With no map loaded, the code counts as not found.
				List<MapPoint> points = ReferenceEquals(null, Manager.Map) ? new List<MapPoint>() : Manager.Map.FindPoints(code);
				if (points.Count == 0)
				{
					MessageBoxWindow.Show(string.Format("Точка \"{0}\" не найдена", code), "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				_linkedObject = points[0];
			}

			Close(DialogResult.OK);
		}

		private void UpdateView()
		{
			bool pointName = Type == SpecialWordType.PointName;
			_linkedObjectLabel.Enabled = _linkedObjectTextBox.Enabled = pointName;
			_okButton.Enabled = SearchText.Length > 0;
		}

		private void InitializeComponent()
		{
			_tableLayoutPanel = new TableLayoutPanel();
			_searchTextLabel = new Label();
			_searchTextBox = new TextBox();
			_typeLabel = new Label();
			_typeComboBox = new ComboBox();
			_linkedObjectLabel = new Label();
			_linkedObjectTextBox = new TextBox();
			_buttonsPanel = new FlowLayoutPanel();
			_okButton = new Button();
			_cancelButton = new Button();
			_tableLayoutPanel.SuspendLayout();
			_buttonsPanel.SuspendLayout();
			SuspendLayout();

			_searchTextLabel.Text = "Слово";
			_typeLabel.Text = "Тип";
			_linkedObjectLabel.Text = "Код точки";
			foreach (Label label in new Label[] { _searchTextLabel, _typeLabel, _linkedObjectLabel })
			{
				label.AutoSize = true;
				label.Dock = DockStyle.Fill;
				label.TextAlign = ContentAlignment.MiddleLeft;
			}

			_searchTextBox.CharacterCasing = CharacterCasing.Upper;
			_searchTextBox.Dock = DockStyle.Fill;
			_searchTextBox.Name = "_searchTextBox";
			_typeComboBox.Dock = DockStyle.Fill;
			_typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			_typeComboBox.Name = "_typeComboBox";
			_linkedObjectTextBox.CharacterCasing = CharacterCasing.Upper;
			_linkedObjectTextBox.Dock = DockStyle.Fill;
			_linkedObjectTextBox.Name = "_linkedObjectTextBox";

			LayoutOkCancelButtons(_buttonsPanel, _okButton, _cancelButton);

			_tableLayoutPanel.ColumnCount = 2;
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.RowCount = 4;
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.Controls.Add(_searchTextLabel, 0, 0);
			_tableLayoutPanel.Controls.Add(_searchTextBox, 1, 0);
			_tableLayoutPanel.Controls.Add(_typeLabel, 0, 1);
			_tableLayoutPanel.Controls.Add(_typeComboBox, 1, 1);
			_tableLayoutPanel.Controls.Add(_linkedObjectLabel, 0, 2);
			_tableLayoutPanel.Controls.Add(_linkedObjectTextBox, 1, 2);
			_tableLayoutPanel.Controls.Add(_buttonsPanel, 0, 3);
			_tableLayoutPanel.SetColumnSpan(_buttonsPanel, 2);
			_tableLayoutPanel.Dock = DockStyle.Fill;
			_tableLayoutPanel.Name = "_tableLayoutPanel";

			Controls.Add(_tableLayoutPanel);
			Name = "AddSpecialWordWindow";
			Size = new Size(350, 140);
			_buttonsPanel.ResumeLayout(false);
			_buttonsPanel.PerformLayout();
			_tableLayoutPanel.ResumeLayout(false);
			_tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
		}
	}//public class AddSpecialWordWindow
}
