/*
 * A small tool window that asks for one line of text under a header label, reports the user's
 * choice through _form.DialogResult and then closes itself. Enter in the text box or the Ok button
 * gives OK, while Escape anywhere in the window or the Cancel button gives Cancel. Callers preset
 * and read the text through InputString, and set the prompt through InputHeaderText.
 */
namespace ControlsAndWindows
{
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  public class InputStringWindow : ToolWindow
  {
    private IContainer components;
    private Label _label;
    private TextBox _textBox;
    private Button _okButton;
    private Button _cancelButton;

    public InputStringWindow()
    {
      InitializeComponent();

      if (DesignMode)
        return;

      InitializeEvents();
    }

    private void InitializeEvents()
    {
      Load += (s, e) =>
      {
        ZENDALOR.VisualStyle.Apply(this);
      };

      _textBox.PreviewKeyDown += (s, e) =>
      {
        if (e.KeyCode == Keys.Return)
        {
          _form.DialogResult = DialogResult.OK;

          this.Close();
        }
      };

      _okButton.Click += (s, e) =>
      {
        // The buttons act only when a hosting form is set; otherwise a click does nothing.
        if (!ReferenceEquals(null, _form))
        {
          _form.DialogResult = DialogResult.OK;

          this.Close();
        }
      };

      _cancelButton.Click += (s, e) =>
      {
        if (!ReferenceEquals(null, _form))
        {
          _form.DialogResult = DialogResult.Cancel;

          this.Close();
        }
      };

      // Escape is handled on each control and on the window itself, so Cancel works wherever focus
      // sits. The text box ends up with two PreviewKeyDown handlers, one for each key.
      _textBox.PreviewKeyDown += OnPreviewKeyDown;
      _okButton.PreviewKeyDown += OnPreviewKeyDown;
      _cancelButton.PreviewKeyDown += OnPreviewKeyDown;
      this.PreviewKeyDown += OnPreviewKeyDown;
    }

    private void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      if (e.KeyCode == Keys.Escape)
      {
        _form.DialogResult = DialogResult.Cancel;

        this.Close();
      }
    }

    public string InputString
    {
      get { return _textBox.Text; }
      set { _textBox.Text = value; }
    }

    public string InputHeaderText
    {
      get { return _label.Text; }
      set { _label.Text = value; }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      _label = new Label();
      _textBox = new TextBox();
      _okButton = new Button();
      _cancelButton = new Button();
      SuspendLayout();

      _label.AutoSize = true;
      _label.Location = new Point(4, 7);
      _label.Name = "_label";
      _label.Size = new Size(69, 13);
      _label.TabIndex = 0;
      _label.Text = "Параметры:";

      _textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _textBox.Location = new Point(79, 4);
      _textBox.Name = "_textBox";
      _textBox.Size = new Size(218, 20);
      _textBox.TabIndex = 0;

      _okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _okButton.Location = new Point(141, 30);
      _okButton.Name = "_okButton";
      _okButton.Size = new Size(75, 23);
      _okButton.TabIndex = 1;
      _okButton.Text = "Ok";
      _okButton.UseVisualStyleBackColor = true;

      _cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _cancelButton.Location = new Point(222, 30);
      _cancelButton.Name = "_cancelButton";
      _cancelButton.Size = new Size(75, 23);
      _cancelButton.TabIndex = 2;
      _cancelButton.Text = "Отмена";
      _cancelButton.UseVisualStyleBackColor = true;

      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(_cancelButton);
      Controls.Add(_okButton);
      Controls.Add(_textBox);
      Controls.Add(_label);
      MaximumSize = new Size(1000, 60);
      MinimumSize = new Size(300, 60);
      Name = "InsertStringWindow";
      Size = new Size(300, 60);
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
