/*
 * Dialog for a telegram template. On construction it collects the distinct non-empty groups of
 * TelegramTemplate.Templates, sorts them into the group combo box, and makes every change to the
 * name or content box re-evaluate whether OK is enabled. OK and Cancel close the window with the
 * matching DialogResult. The caller then reads TemplateName and Group trimmed, and Description and
 * Content exactly as typed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZENDALOR;

namespace ControlsAndWindows
{
	/// <summary>
	/// Диалог шаблона телеграммы: имя, группа (из существующих или новая), описание, текст.
	/// OK разрешён, когда заданы имя и текст.
	/// </summary>
	public class AddTemplateWindow : ToolWindow
	{
		private TableLayoutPanel _tableLayoutPanel;
		private Label _nameLabel;
		private TextBox _nameTextBox;
		private Label _groupLabel;
		private ComboBox _groupComboBox;
		private Label _descriptionLabel;
		private TextBox _descriptionTextBox;
		private Label _contentLabel;
		private TextBox _contentTextBox;
		private FlowLayoutPanel _buttonsPanel;
		private Button _okButton;
		private Button _cancelButton;

		public AddTemplateWindow()
		{
			InitializeComponent();

			if (DesignMode) return;

			Header = "Новый шаблон";
			ImageKey = "page_add.png";

			// группы существующих шаблонов
			List<string> groups = new List<string>();
			// The shared template list is locked for the scan, and each group is kept once. For
			// example, templates with groups B, A, B and an empty one give the items A, B after
			// the sort.
			lock (TelegramTemplate.Templates)
				foreach (TelegramTemplate template in TelegramTemplate.Templates)
					if (!string.IsNullOrEmpty(template.Group) && !groups.Contains(template.Group))
						groups.Add(template.Group);
			groups.Sort();
			_groupComboBox.Items.AddRange(groups.ToArray());

			_nameTextBox.TextChanged += (s, e) => UpdateOkButton();
			_contentTextBox.TextChanged += (s, e) => UpdateOkButton();
			_okButton.Click += (s, e) => Close(DialogResult.OK);
			_cancelButton.Click += (s, e) => Close(DialogResult.Cancel);

			// Sets the starting state, so with empty boxes OK begins disabled.
			UpdateOkButton();
		}

		public string TemplateName
		{
			get { return _nameTextBox.Text.Trim(); }
			set { _nameTextBox.Text = value; }
		}

		public string Group
		{
			get { return _groupComboBox.Text.Trim(); }
			set { _groupComboBox.Text = value; }
		}

		public string Description
		{
			get { return _descriptionTextBox.Text; }
			set { _descriptionTextBox.Text = value; }
		}

		public string Content
		{
			get { return _contentTextBox.Text; }
			set { _contentTextBox.Text = value; }
		}

		/// <summary>
		/// Заголовок формы диалога
		/// </summary>
		public override string Text
		{
			get { return Header; }
			set { Header = value; }
		}

		private void UpdateOkButton()
		{
			// The name is trimmed by its getter and the content is trimmed here, so text made only
			// of spaces keeps OK disabled.
			_okButton.Enabled = TemplateName.Length > 0 && Content.Trim().Length > 0;
		}

		private void InitializeComponent()
		{
			_tableLayoutPanel = new TableLayoutPanel();
			_nameLabel = new Label();
			_nameTextBox = new TextBox();
			_groupLabel = new Label();
			_groupComboBox = new ComboBox();
			_descriptionLabel = new Label();
			_descriptionTextBox = new TextBox();
			_contentLabel = new Label();
			_contentTextBox = new TextBox();
			_buttonsPanel = new FlowLayoutPanel();
			_okButton = new Button();
			_cancelButton = new Button();
			_tableLayoutPanel.SuspendLayout();
			_buttonsPanel.SuspendLayout();
			SuspendLayout();

			_nameLabel.Text = "Имя";
			_groupLabel.Text = "Группа";
			_descriptionLabel.Text = "Описание";
			_contentLabel.Text = "Текст";
			foreach (Label label in new Label[] { _nameLabel, _groupLabel, _descriptionLabel, _contentLabel })
			{
				label.AutoSize = true;
				label.Dock = DockStyle.Fill;
				label.TextAlign = ContentAlignment.MiddleLeft;
			}

			_nameTextBox.Dock = DockStyle.Fill;
			_nameTextBox.Name = "_nameTextBox";
			_groupComboBox.Dock = DockStyle.Fill;
			_groupComboBox.Name = "_groupComboBox";
			_descriptionTextBox.Dock = DockStyle.Fill;
			_descriptionTextBox.Multiline = true;
			_descriptionTextBox.Name = "_descriptionTextBox";
			_descriptionTextBox.ScrollBars = ScrollBars.Vertical;
			_contentTextBox.Dock = DockStyle.Fill;
			_contentTextBox.Font = new Font(FontFamily.GenericMonospace, 9F);
			_contentTextBox.Multiline = true;
			_contentTextBox.Name = "_contentTextBox";
			_contentTextBox.ScrollBars = ScrollBars.Both;
			_contentTextBox.WordWrap = false;

			LayoutOkCancelButtons(_buttonsPanel, _okButton, _cancelButton);

			_tableLayoutPanel.ColumnCount = 2;
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.RowCount = 5;
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			_tableLayoutPanel.Controls.Add(_nameLabel, 0, 0);
			_tableLayoutPanel.Controls.Add(_nameTextBox, 1, 0);
			_tableLayoutPanel.Controls.Add(_groupLabel, 0, 1);
			_tableLayoutPanel.Controls.Add(_groupComboBox, 1, 1);
			_tableLayoutPanel.Controls.Add(_descriptionLabel, 0, 2);
			_tableLayoutPanel.Controls.Add(_descriptionTextBox, 1, 2);
			_tableLayoutPanel.Controls.Add(_contentLabel, 0, 3);
			_tableLayoutPanel.Controls.Add(_contentTextBox, 1, 3);
			_tableLayoutPanel.Controls.Add(_buttonsPanel, 0, 4);
			_tableLayoutPanel.SetColumnSpan(_buttonsPanel, 2);
			_tableLayoutPanel.Dock = DockStyle.Fill;
			_tableLayoutPanel.Name = "_tableLayoutPanel";

			Controls.Add(_tableLayoutPanel);
			Name = "AddTemplateWindow";
			Size = new Size(450, 380);
			_buttonsPanel.ResumeLayout(false);
			_buttonsPanel.PerformLayout();
			_tableLayoutPanel.ResumeLayout(false);
			_tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
		}
	}//public class AddTemplateWindow
}
