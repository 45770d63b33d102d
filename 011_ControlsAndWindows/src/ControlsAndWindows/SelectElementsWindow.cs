/*
 * Tool window that shows a SpecialListView with item checkboxes for picking elements, with Ok and
 * Cancel buttons below it. An assigned ListViewHandler is given this window's list view to work
 * with, and the buttons store a DialogResult on _form and then close the window.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ZENDALOR;

namespace ControlsAndWindows
{
	///<summary>
	///Класс реализует вспмогательное окно выделения объектов из ListView
	///</summary>
	public class SelectElementsWindow : ControlsAndWindows.ToolWindow
	{
		private ListViewHandler _listViewHandler;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.TableLayoutPanel _buttonsTLP;
		private System.Windows.Forms.Button _okButton;
		private System.Windows.Forms.Button _cancelButton;
		private bool _okCancelButtonsVisible = true;
		private SpecialListView _specialListView;

		public SelectElementsWindow()
		{
			InitializeComponent();

			if (DesignMode)
			{
				return;
			}

			// Turns on item checkboxes in the inner ListView so elements can be marked.
			_specialListView.ListView.CheckBoxes = true;

			InitializeEvents();
		}

		///<summary>
		///Метод инициализации событий
		///</summary>
		private void InitializeEvents()
		{
			Load += delegate(object s, EventArgs e) { VisualStyle.Apply(this); };

			_okButton.Click += delegate(object s, EventArgs e)
			{
				// When _form is null the click does nothing and the window stays open; otherwise
				// the result is stored on _form before Close.
				if (object.ReferenceEquals(null, _form))
				{
					return;
				}
				_form.DialogResult = DialogResult.OK;
				Close();
			};

			_cancelButton.Click += delegate(object s, EventArgs e)
			{
				if (object.ReferenceEquals(null, _form))
				{
					return;
				}
				_form.DialogResult = DialogResult.Cancel;
				Close();
			};
		}

		///<summary>
		///Свойство задает обработчик списка отображения
		///</summary>
		public ListViewHandler ListViewHandler
		{
			get { return _listViewHandler; }
			set
			{
				// Points the handler at this window's list view. Assigning null drops the
				// reference but leaves the previous handler linked to the list view.
				_listViewHandler = value;
				if (!object.ReferenceEquals(null, _listViewHandler))
				{
					_listViewHandler.SpecialListView = _specialListView;
				}
			}
		}

		///<summary>
		///Свойство определяет видимость кнопок Ok и Cancel
		///</summary>
		public bool OkCancelButtonsVisible
		{
			get { return _okCancelButtonsVisible; }
			set
			{
				_okCancelButtonsVisible = value;
				// Hides the whole button row; that row uses an auto-size style, so the list view's
				// 100 percent row fills the freed space.
				_buttonsTLP.Visible = _okCancelButtonsVisible;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		///<summary>
		///Required method for Designer support - do not modify 
		///the contents of this method with the code editor.
		///</summary>
		private void InitializeComponent()
		{
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._buttonsTLP = new System.Windows.Forms.TableLayoutPanel();
			this._okButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			_specialListView = new ControlsAndWindows.SpecialListView();
			this._tableLayoutPanel.SuspendLayout();
			this._buttonsTLP.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tableLayoutPanel
			// 
			this._tableLayoutPanel.ColumnCount = 1;
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanel.Controls.Add(this._buttonsTLP, 0, 1);
			this._tableLayoutPanel.Controls.Add(_specialListView, 0, 0);
			this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			this._tableLayoutPanel.RowCount = 2;
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.Size = new System.Drawing.Size(700, 350);
			this._tableLayoutPanel.TabIndex = 0;
			// 
			// _buttonsTLP
			// 
			this._buttonsTLP.AutoSize = true;
			this._buttonsTLP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._buttonsTLP.ColumnCount = 2;
			this._buttonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._buttonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._buttonsTLP.Controls.Add(this._okButton, 0, 0);
			this._buttonsTLP.Controls.Add(this._cancelButton, 1, 0);
			this._buttonsTLP.Dock = System.Windows.Forms.DockStyle.Right;
			this._buttonsTLP.Location = new System.Drawing.Point(528, 319);
			this._buttonsTLP.Margin = new System.Windows.Forms.Padding(0);
			this._buttonsTLP.Name = "_buttonsTLP";
			this._buttonsTLP.RowCount = 1;
			this._buttonsTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._buttonsTLP.Size = new System.Drawing.Size(172, 31);
			this._buttonsTLP.TabIndex = 0;
			// 
			// _okButton
			// 
			this._okButton.AutoSize = true;
			this._okButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._okButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this._okButton.Location = new System.Drawing.Point(3, 3);
			this._okButton.MinimumSize = new System.Drawing.Size(80, 25);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(80, 25);
			this._okButton.TabIndex = 0;
			this._okButton.Text = "Ok";
			this._okButton.UseVisualStyleBackColor = true;
			// 
			// _cancelButton
			// 
			this._cancelButton.AutoSize = true;
			this._cancelButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._cancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this._cancelButton.Location = new System.Drawing.Point(89, 3);
			this._cancelButton.MinimumSize = new System.Drawing.Size(80, 25);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(80, 25);
			this._cancelButton.TabIndex = 1;
			this._cancelButton.Text = "Отмена";
			this._cancelButton.UseVisualStyleBackColor = true;
			// 
			// _specialListView
			// 
			_specialListView.Dock = System.Windows.Forms.DockStyle.Fill;
			_specialListView.Location = new System.Drawing.Point(0, 0);
			_specialListView.Margin = new System.Windows.Forms.Padding(0);
			_specialListView.Name = "_specialListView";
			_specialListView.Size = new System.Drawing.Size(700, 319);
			_specialListView.TabIndex = 1;
			// 
			// SelectElementsWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._tableLayoutPanel);
			this.Name = "SelectElementsWindow";
			this.Size = new System.Drawing.Size(700, 350);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._buttonsTLP.ResumeLayout(false);
			this._buttonsTLP.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
