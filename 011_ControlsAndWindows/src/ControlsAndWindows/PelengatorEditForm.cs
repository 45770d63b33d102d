/*
 * Dialog for picking a pelengator: the combo box lists every entry of the shared PelengatorInfos
 * collection, and each new selection passes through the Current setter, which shows that entry's
 * frequencies in the text box and its color on the panel. Ok and Cancel close the dialog with the
 * matching DialogResult, and the visual style is applied when the form loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENDALOR;

namespace ControlsAndWindows
{
	public class PelengatorEditForm : Form, IVisualStyle
	{
		#region Поля
		protected PelengatorInfo _current;

		private IContainer components;
		private ComboBox _codeComboBox;
		private Label label1;
		private Label label2;
		private TextBox _textBox;
		private ColorDialog _colorDialog;
		private Panel _colorPanel;
		private Button _okButton;
		private Button _cancelButton;
		#endregion

		#region Свойства
		public PelengatorInfo Current
		{
			get { return
				_current;
				}
			set
			{
				_current     = value;
				_textBox.Text = _current.Frequencies;

				// Orange is the fallback for any value the switch does not list; for example,
				// Green maps to Color.Green and Empty to Color.Empty.
				Color colorValue = Color.Orange;
				switch (_current.Color)
				{
					case     ZENDALOR.Common.Color.Blue: colorValue = Color.Blue; break;
					case     ZENDALOR.Common.Color.Green: colorValue = Color.Green; break;
					case     ZENDALOR.Common.Color.Gray: colorValue = Color.Gray; break;
					case     ZENDALOR.Common.Color.Brown: colorValue = Color.Brown; break;
					case     ZENDALOR.Common.Color.Red: colorValue = Color.Red; break;
					case     ZENDALOR.Common.Color.Purple: colorValue = Color.Purple; break;
					case     ZENDALOR.Common.Color.Orange: colorValue = Color.Orange; break;
					case     ZENDALOR.Common.Color.Black: colorValue = Color.Black; break;
					case     ZENDALOR.Common.Color.Empty: colorValue = Color.Empty; break;
				}

				_colorPanel.BackColor = colorValue;
			}
		}
		#endregion

		public PelengatorEditForm()
		{
			InitializeComponent();

			if (DesignMode)
				return;

			for(int i=0; i<ZENDALOR.PelengatorInfo.PelengatorInfos.Count; i++)
			{
				PelengatorInfo pelengatorInfo = ZENDALOR.PelengatorInfo.PelengatorInfos[i];
				_codeComboBox.Items.Add(pelengatorInfo);
			}

			// The handler is attached before SelectedIndex is set to 0, so that assignment fires
			// it and fills the text box and color panel from the first entry.
			_codeComboBox.SelectedIndexChanged +=new EventHandler(
				OnCodeComboBoxSelectedIndexChanged);
			_codeComboBox.SelectedIndex =0;

			// Styling is deferred to Load, when the form and all its controls already exist.
			Load += 
				new EventHandler(
					(s,e) =>
						{
							ZENDALOR.VisualStyle.Apply(this);
						});
		}

		private void OnCodeComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{	
			// A missing selection becomes null; otherwise the item is cast back to the
			// PelengatorInfo the constructor added.
			Current = object.ReferenceEquals(null, _codeComboBox.SelectedItem)?
				null:
				(PelengatorInfo)_codeComboBox.SelectedItem;
		}

		#region IVisualStyle Members

		public virtual bool ItselfDefinesTheVisualStyle
		{
			get { return false; }
		}

		public virtual void ApplyVisualStyle()
		{
			
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._codeComboBox = new ComboBox();
			this.label1        = new Label();
			this.label2        = new Label();
			this._textBox      = new TextBox();
			this._colorDialog  = new ColorDialog();
			this._colorPanel   = new Panel();
			this._okButton     = new Button();
			this._cancelButton = new Button();
			this.SuspendLayout();

			this._codeComboBox.DropDownStyle     = ComboBoxStyle.DropDownList;
			this._codeComboBox.FormattingEnabled = true;
			this._codeComboBox.Location          = new Point(12, 12);
			this._codeComboBox.Name              = "_codeComboBox";
			this._codeComboBox.Size              = new Size(210, 21);
			this._codeComboBox.TabIndex          = 0;

			this.label1.AutoSize = true;
			this.label1.Location = new Point(9, 45);
			this.label1.Name     = "label1";
			this.label1.Size     = new Size(51, 13);
			this.label1.TabIndex = 1;
			this.label1.Text     = "Частоты";

			this.label2.AutoSize = true;
			this.label2.Location = new Point(9, 74);
			this.label2.Name     = "label2";
			this.label2.Size     = new Size(32, 13);
			this.label2.TabIndex = 2;
			this.label2.Text     = "Цвет";

			this._textBox.Location = new Point(66, 42);
			this._textBox.Name     = "_textBox";
			this._textBox.Size     = new Size(156, 20);
			this._textBox.TabIndex = 3;

			this._colorPanel.BorderStyle = BorderStyle.FixedSingle;
			this._colorPanel.Location    = new Point(66, 71);
			this._colorPanel.Name        = "_colorPanel";
			this._colorPanel.Size        = new Size(156, 20);
			this._colorPanel.TabIndex    = 4;

			this._okButton.Location                = new Point(65, 100);
			this._okButton.Name                    = "_okButton";
			this._okButton.Size                    = new Size(75, 23);
			this._okButton.TabIndex                = 5;
			this._okButton.Text                    = "Ok";
			this._okButton.UseVisualStyleBackColor = true;
			this._okButton.DialogResult            = DialogResult.OK;

			this._cancelButton.Location                = new Point(148, 100);
			this._cancelButton.Name                    = "_cancelButton";
			this._cancelButton.Size                    = new Size(75, 23);
			this._cancelButton.TabIndex                = 6;
			this._cancelButton.Text                    = "Отмена";
			this._cancelButton.UseVisualStyleBackColor = true;
			this._cancelButton.DialogResult            = DialogResult.Cancel;

			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode       = AutoScaleMode.Font;
			this.ClientSize          = new Size(234, 132);
			this.ControlBox          = false;
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._okButton);
			this.Controls.Add(this._colorPanel);
			this.Controls.Add(this._textBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._codeComboBox);
			this.AcceptButton        = this._okButton;
			this.CancelButton        = this._cancelButton;
			this.Name                = "PelengatorEditForm";
			this.Text                = "Пеленгатор";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
