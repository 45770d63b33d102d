/*
 * Dialog that collects a search text and replacement variants, both forced to upper case as typed.
 * OK stays disabled until both hold non-whitespace text, rechecked on every edit of either box.
 * The two properties give the caller the entered values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsAndWindows
{
	/// <summary>
	/// Диалог шаблона замены: искомый текст и варианты замены (по одному в строке).
	/// </summary>
	public class AddReplacementTemplateWindow : ToolWindow
	{
		private TableLayoutPanel _tableLayoutPanel;
		private Label _searchTextLabel;
		private TextBox _searchTextBox;
		private Label _replaceVariantsLabel;
		private TextBox _replaceVariantsTextBox;
		private FlowLayoutPanel _buttonsPanel;
		private Button _okButton;
		private Button _cancelButton;

		public AddReplacementTemplateWindow()
		{
			InitializeComponent();

			if (DesignMode) return;

			Header = "Шаблон замены";
			ImageKey = "page_white_text.png";

			_searchTextBox.TextChanged += (s, e) => UpdateOkButton();
			_replaceVariantsTextBox.TextChanged += (s, e) => UpdateOkButton();
			_okButton.Click += (s, e) => Close(DialogResult.OK);
			_cancelButton.Click += (s, e) => Close(DialogResult.Cancel);

			UpdateOkButton();
		}

		public string SearchText
		{
			// Trimmed on read, so leading or trailing spaces never reach the OK check or whoever
			// reads this property.
			get { return _searchTextBox.Text.Trim(); }
			set { _searchTextBox.Text = value; }
		}

		public string ReplaceVariants
		{
			// Returned untrimmed, line breaks included; only the OK check trims it.
			get { return _replaceVariantsTextBox.Text; }
			set { _replaceVariantsTextBox.Text = value; }
		}

		private void UpdateOkButton()
		{
			_okButton.Enabled = SearchText.Length > 0 && ReplaceVariants.Trim().Length > 0;
		}

		private void InitializeComponent()
		{
			_tableLayoutPanel = new TableLayoutPanel();
			_searchTextLabel = new Label();
			_searchTextBox = new TextBox();
			_replaceVariantsLabel = new Label();
			_replaceVariantsTextBox = new TextBox();
			_buttonsPanel = new FlowLayoutPanel();
			_okButton = new Button();
			_cancelButton = new Button();
			_tableLayoutPanel.SuspendLayout();
			_buttonsPanel.SuspendLayout();
			SuspendLayout();

			_searchTextLabel.Text = "Текст";
			_replaceVariantsLabel.Text = "Замена";
			foreach (Label label in new Label[] { _searchTextLabel, _replaceVariantsLabel })
			{
				label.AutoSize = true;
				label.Dock = DockStyle.Fill;
				label.TextAlign = ContentAlignment.MiddleLeft;
			}

			_searchTextBox.CharacterCasing = CharacterCasing.Upper;
			_searchTextBox.Dock = DockStyle.Fill;
			_searchTextBox.Name = "_searchTextBox";
			_replaceVariantsTextBox.CharacterCasing = CharacterCasing.Upper;
			_replaceVariantsTextBox.Dock = DockStyle.Fill;
			_replaceVariantsTextBox.Multiline = true;
			_replaceVariantsTextBox.Name = "_replaceVariantsTextBox";
			_replaceVariantsTextBox.ScrollBars = ScrollBars.Vertical;

			LayoutOkCancelButtons(_buttonsPanel, _okButton, _cancelButton);

			_tableLayoutPanel.ColumnCount = 2;
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.RowCount = 3;
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			_tableLayoutPanel.Controls.Add(_searchTextLabel, 0, 0);
			_tableLayoutPanel.Controls.Add(_searchTextBox, 1, 0);
			_tableLayoutPanel.Controls.Add(_replaceVariantsLabel, 0, 1);
			_tableLayoutPanel.Controls.Add(_replaceVariantsTextBox, 1, 1);
			_tableLayoutPanel.Controls.Add(_buttonsPanel, 0, 2);
			_tableLayoutPanel.SetColumnSpan(_buttonsPanel, 2);
			_tableLayoutPanel.Dock = DockStyle.Fill;
			_tableLayoutPanel.Name = "_tableLayoutPanel";

			Controls.Add(_tableLayoutPanel);
			Name = "AddReplacementTemplateWindow";
			Size = new Size(350, 200);
			_buttonsPanel.ResumeLayout(false);
			_buttonsPanel.PerformLayout();
			_tableLayoutPanel.ResumeLayout(false);
			_tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
		}
	}//public class AddReplacementTemplateWindow
}
