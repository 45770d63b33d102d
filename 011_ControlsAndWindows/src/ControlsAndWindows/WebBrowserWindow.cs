/*
 * Tool window that shows a report either in an embedded WebBrowser or, when the run settings turn
 * that off, in a read-only multiline TextBox, with save, preview and print buttons. The same
 * setting is read when the controls are built, on load and on every save, and it decides which
 * control's content is written. Preview and print first write the content to _pathToFile, creating
 * a temporary file when no path is set and keeping that path for later clicks, then hand the path
 * to ReportService.PrintFile.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using static BaseCommonLibrary.Utils;
using System.IO;
using ZENDALOR;
using System.Web;
using BaseCommonLibrary;

namespace ControlsAndWindows
{
    public class WebBrowserWindow : ToolWindow
    {
        private IContainer components;
        private WebBrowser _webBrowser;
        private TextBox _textBox;
        private Button _saveButton;
        private Button _previewButton;
        private Button _printButton;
        private Panel panel1;

        private Panel panel2;

        /// <summary>
        /// Empty means there is no file yet. Print and preview then fill it with a temp file path,
        /// and the load handler navigates only when it is non-empty.
        /// </summary>
        private string _pathToFile = string.Empty;

        public WebBrowserWindow()
        {
            this.InitializeComponent();

            // At design time the window skips loading button images from resources and wiring the
            // handlers.
            if (DesignMode)
                return;

            //Иконки для кнопок
            _printButton.Image = ZENDALOR.Resources.AllImages["printer.png"];
            _previewButton.Image = ZENDALOR.Resources.AllImages["report_magnify.png"];
            _saveButton.Image = ZENDALOR.Resources.AllImages["page_save.png"];

            this.InitializeEvents();
        }

        private void InitializeEvents()
        {
            this.Load += new EventHandler(OnFormLoad);
            _saveButton.Click += new EventHandler(OnSaveButtonClick);
            _previewButton.Click += new EventHandler(OnPreviewButtonClick);
            _printButton.Click += new EventHandler(OnPrintButtonClick);
        }

        
        /// <summary>
        /// Проводник по сети (встроенный).
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebBrowser WebBrowser
        {
            // Null when the setting disables the browser, because InitializeComponent creates it
            // only in that case.
            get { return _webBrowser; }
        }

        
        /// <summary>
        /// Текст для вывода. 
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TextBox TextBox
        {
            // Always created, but placed on the window only when the browser is disabled.
            get { return _textBox; }
        }

        /// <summary>
        /// Пусть к файлу. 
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PathToFile
        {
            get { return _pathToFile; }
            set { _pathToFile = value; }
        }

        #region Обработчики контрола

        /// <summary>
        /// Событие загрузки основной формы.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            //Применяем стили к текущей форме.
            VisualStyle.Apply(this);

            if (RunSettings.Settings.UseWinFormsWebBrowser)
            {
                try
                {
                    if (!string.IsNullOrEmpty(_pathToFile))
                    {
                        _webBrowser.Navigate("file://" + _pathToFile);
                    }
                }
                catch
                {
                }
            }
            else if (string.IsNullOrEmpty(_textBox.Text))
            {
                // Placeholder shown when the text view is in use and the box is still empty at
                // load.
                _textBox.Text = "Нет данных";
            }
        }

        #endregion

        /// <summary>
        /// Печать указанного файла.
        /// </summary>
        private void OnPrintButtonClick(object sender, EventArgs e)
        {
            try
            {
                //Сохраняем файл.
                if (string.IsNullOrEmpty(_pathToFile))
                    //Если файла нет, то сохраняем во временный файл.
                    _pathToFile = SaveDocumentToTempFile();
                else
                    //Если файл есть, то сохраняем в указанное место.
                    this.SaveDocumentToFile(this._pathToFile);

                // Print and preview differ only in the second boolean passed to PrintFile;
                // failures in saving or printing are logged, not propagated.
                ReportService.PrintFile(_pathToFile, false, false, true);
            }
            catch (Exception ex)
            {
                Log.Add(ex);
            }
        }

        /// <summary>
        /// Вывод предварительного просмотра указанного файла.
        /// </summary>
        private void OnPreviewButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(_pathToFile))
                    //Если файла нет, то сохраняем во временный файл.
                    _pathToFile = SaveDocumentToTempFile();
                else
                    this.SaveDocumentToFile(this._pathToFile);

                ReportService.PrintFile(_pathToFile, false, true, true);
            }
            catch (Exception ex)
            {
                Log.Add(ex);
            }
        }

        /// <summary>
        /// Сохраняет текущий документ во временный файл.
        /// </summary>
        /// <returns>Путь к временному файлу.</returns>
        private string SaveDocumentToTempFile()
        {
            // GetTempFileName creates an empty file with a unique name, which SaveDocumentToFile
            // then overwrites.
            string tempfile = Path.GetTempFileName();

            SaveDocumentToFile(tempfile);

            return tempfile;
        }

        /// <summary>
        /// Сохраняет текущий документ в указанный файл.
        /// </summary>
        /// <param name="filename">Имя файла.</param>
        private void SaveDocumentToFile(string filename)
        {
            if (RunSettings.Settings.UseWinFormsWebBrowser)
            {
                // In browser mode the saved content is the HTML currently in the browser document,
                // written as UTF-8.
                File.WriteAllText(filename, _webBrowser.DocumentText, Encoding.UTF8);
            }
            else
            {
                string text = "";
                try
                {
                    // Line endings become CRLF in two steps: CRLF to LF, then each LF to CRLF. For
                    // example, a\nb\r\nc becomes a\r\nb\r\nc. The second step alone would turn an
                    // existing CRLF into CR CR LF.
                    text = _textBox.Text.Replace("\r\n", "\n").Replace("\n", "\r\n");
                }
                catch (Exception)
                {
                    text = "";
                }
                File.WriteAllText(filename, text, Encoding.UTF8);
            }
        }

        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dialog = new SaveFileDialog();
                // The dialog lists only .html files, and the chosen name is written directly
                // without changing _pathToFile.
                dialog.Filter = "Файлы HTML (*.html)|*.html";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SaveDocumentToFile(dialog.FileName);
                }
            }
            catch (Exception ex)
            {
                Log.Add(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The run setting decides whether the browser is created and whether panel1 holds the
        /// browser or the text box. The button panel, panel2, docks at the top, and the content
        /// fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            if (RunSettings.Settings.UseWinFormsWebBrowser)
            {
                this._webBrowser = new WebBrowser();
            }
            this._textBox = new TextBox();
            this.panel2 = new Panel();
            this._saveButton = new Button();
            this._printButton = new Button();
            this._previewButton = new Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            if (RunSettings.Settings.UseWinFormsWebBrowser)
            {
                this.panel1.Controls.Add(this._webBrowser);
            }
            else
            {
                this.panel1.Controls.Add(this._textBox);
            }
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1547, 613);
            this.panel1.TabIndex = 3;
            // 
            // _webBrowser
            // 
            if (RunSettings.Settings.UseWinFormsWebBrowser)
            {
                this._webBrowser.Dock = DockStyle.Fill;
                this._webBrowser.Location = new Point(0, 31);
                this._webBrowser.Margin = new Padding(0);
                this._webBrowser.MinimumSize = new Size(20, 20);
                this._webBrowser.Name = "_webBrowser";
                this._webBrowser.Size = new Size(1547, 582);
                this._webBrowser.TabIndex = 1;
            }
            else
            {
                this._textBox.Dock = DockStyle.Fill;
                this._textBox.Location = new Point(0, 31);
                this._textBox.Margin = new Padding(0);
                this._textBox.MinimumSize = new Size(20, 20);
                this._textBox.Name = "_textBox";
                this._textBox.Size = new Size(1547, 582);
                this._textBox.TabIndex = 1;
                this._textBox.Multiline = true;
                this._textBox.ReadOnly = true;
            }
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this._saveButton);
            this.panel2.Controls.Add(this._printButton);
            this.panel2.Controls.Add(this._previewButton);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1547, 31);
            this.panel2.TabIndex = 2;
            // 
            // _saveButton
            // 
            this._saveButton.ImageAlign = ContentAlignment.MiddleLeft;
            this._saveButton.Location = new Point(3, 3);
            this._saveButton.Name = "_saveButton";
            this._saveButton.Size = new Size(137, 23);
            this._saveButton.TabIndex = 2;
            this._saveButton.Text = "Сохранить в файл";
            this._saveButton.TextAlign = ContentAlignment.MiddleLeft;
            this._saveButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this._saveButton.UseVisualStyleBackColor = true;
            // 
            // _printButton
            // 
            this._printButton.ImageAlign = ContentAlignment.MiddleLeft;
            this._printButton.Location = new Point(339, 3);
            this._printButton.Name = "_printButton";
            this._printButton.Size = new Size(77, 23);
            this._printButton.TabIndex = 2;
            this._printButton.Text = "Печать";
            this._printButton.TextAlign = ContentAlignment.MiddleLeft;
            this._printButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this._printButton.UseVisualStyleBackColor = true;
            // 
            // _previewButton
            // 
            this._previewButton.ImageAlign = ContentAlignment.MiddleLeft;
            this._previewButton.Location = new Point(146, 3);
            this._previewButton.Name = "_previewButton";
            this._previewButton.Size = new Size(187, 23);
            this._previewButton.TabIndex = 2;
            this._previewButton.Text = "Предварительный просмотр";
            this._previewButton.TextAlign = ContentAlignment.MiddleLeft;
            this._previewButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this._previewButton.UseVisualStyleBackColor = true;
            // 
            // WebBrowserWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Margin = new Padding(0);
            this.Name = "WebBrowserWindow";
            this.Size = new Size(1553, 639);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
