/*
 * Builds a fixed-size About dialog whose one-column table stacks the logo in the stretching row,
 * then the application name, the version and an OK button; image and texts are set only outside
 * design mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZENDALOR;

namespace ControlsAndWindows
{
	/// <summary>
	/// Окно "О программе" (меню Помощь): логотип, название рабочего места, версия.
	/// </summary>
	public class AboutForm : Form
	{
		private PictureBox _pictureBox;
		private Label _armNameLabel;
		private Label _versionLabel;
		private Button _okButton;
		private TableLayoutPanel _tableLayoutPanel;

		public AboutForm()
		{
			InitializeComponent();

			if (DesignMode) return;

			Text = "О программе";
			_pictureBox.BackgroundImage = Resources.AllImages["Logotype.png"];
			_armNameLabel.Text = ReferenceEquals(null, App.Current) ? "" : App.Current.AppName;
			// GetEntryAssembly can return null, so the executing assembly's version is shown
			// instead.
			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetEntryAssembly() ?? System.Reflection.Assembly.GetExecutingAssembly();
			_versionLabel.Text = string.Format("Версия {0}", assembly.GetName().Version);

			_okButton.Click += (s, e) => { Close(); };
			Load += (s, e) => { VisualStyle.Apply(this); };
		}

		private void InitializeComponent()
		{
			_pictureBox = new PictureBox();
			_armNameLabel = new Label();
			_versionLabel = new Label();
			_okButton = new Button();
			_tableLayoutPanel = new TableLayoutPanel();
			_tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			//
			// _pictureBox
			//
			_pictureBox.BackgroundImageLayout = ImageLayout.Zoom;
			_pictureBox.Dock = DockStyle.Fill;
			_pictureBox.Name = "_pictureBox";
			//
			// _armNameLabel
			//
			_armNameLabel.Dock = DockStyle.Fill;
			_armNameLabel.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
			_armNameLabel.Name = "_armNameLabel";
			_armNameLabel.TextAlign = ContentAlignment.MiddleCenter;
			//
			// _versionLabel
			//
			_versionLabel.Dock = DockStyle.Fill;
			_versionLabel.Name = "_versionLabel";
			_versionLabel.TextAlign = ContentAlignment.MiddleCenter;
			//
			// _okButton
			//
			_okButton.Anchor = AnchorStyles.None;
			_okButton.DialogResult = DialogResult.OK;
			_okButton.Name = "_okButton";
			_okButton.Size = new Size(90, 25);
			_okButton.Text = "OK";
			//
			// _tableLayoutPanel
			//
			_tableLayoutPanel.ColumnCount = 1;
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.RowCount = 4;
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
			_tableLayoutPanel.Controls.Add(_pictureBox, 0, 0);
			_tableLayoutPanel.Controls.Add(_armNameLabel, 0, 1);
			_tableLayoutPanel.Controls.Add(_versionLabel, 0, 2);
			_tableLayoutPanel.Controls.Add(_okButton, 0, 3);
			_tableLayoutPanel.Dock = DockStyle.Fill;
			_tableLayoutPanel.Name = "_tableLayoutPanel";
			//
			// AboutForm
			//
			AcceptButton = _okButton;
			CancelButton = _okButton;
			ClientSize = new Size(400, 260);
			Controls.Add(_tableLayoutPanel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "AboutForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			_tableLayoutPanel.ResumeLayout(false);
			ResumeLayout(false);
		}
	}//public class AboutForm
}
