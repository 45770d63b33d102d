/*
 * A tool window lists the files saved for the currently selected email, shows a chosen file in a
 * shared WebBrowser, and offers context-menu actions to process an RPL file or to load telegrams
 * from a text file. Whenever MailManager reports a new selected email, the list is rebuilt from a
 * per-message folder named by the message id under local data, and each row keeps the full file
 * path in its Tag. Selecting a row navigates the browser, if one is set, to that path;
 * PostARMCreatedInitialize can take the browser from the WebBrowserWindow element. The context
 * menu is rebuilt each time it opens so that it holds only the actions that fit the selected
 * file's extension. Each action checks the file again before acting; the telegram action shows
 * AppendFromFileForm and, on OK, passes the chosen text to Manager.OnTextRecieved through
 * ParallelManager.ExecuteAsync.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ActiveUp.Net.Mail;

using BaseCommonLibrary;
using ControlsAndWindows.Common;
using ZENDALOR;

namespace ControlsAndWindows
{
    public class MailAttachmentsWindow : ToolWindow
    {
        /// <summary>
        /// Extensions are stored lower-case with the leading dot and compared with
        /// Path.GetExtension(...).ToLower(), so "DATA.RPL" matches ".rpl".
        /// </summary>
        protected List<string> _rplFileExtensions = new List<string>();
        protected List<string> _telegramsFileExtensions = new List<string>();
        /// <summary>
        /// A browser this window does not create; while it is null, selecting a file navigates
        /// nowhere.
        /// </summary>
        protected WebBrowser _webBrowser;

        #region Components
        
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView _attachmentsListView;
        private System.Windows.Forms.ContextMenuStrip _contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem _parseRPLFile;
        private System.Windows.Forms.ToolStripMenuItem _parseTelegramsFile;
        private System.Windows.Forms.ColumnHeader _attachmentsCH;
        private System.Windows.Forms.ColumnHeader _sizeCH;
        
        #endregion  

        public MailAttachmentsWindow()
        {
            InitializeComponent();
            // In the designer only the layout is built; menus, image lists and event subscriptions
            // are skipped.
            if (DesignMode) return;
            GuiUtils.SetupContextMenuStrip(_contextMenuStrip, true);
            
            _rplFileExtensions.Add(".rpl");

            _telegramsFileExtensions.Add(".txt");
            _telegramsFileExtensions.Add(".tlg");

            _attachmentsListView.SmallImageList = ZENDALOR.Resources.ImageList;
            _attachmentsListView.ContextMenuStrip = _contextMenuStrip;

            _parseRPLFile.Image = ZENDALOR.Resources.AllImages["arrow_refresh.png"];
            _parseTelegramsFile.Image = ZENDALOR.Resources.AllImages["arrow_refresh.png"];

            Header = "Приложения";
            ImageKey = "email_attach.png";

            InitializeEvents();
        }

        private void InitializeEvents()
        {
            Load += (s, e) => { VisualStyle.Apply(this); };

            _attachmentsListView.SelectedIndexChanged += new EventHandler(OnAttachmentsListViewSelectedIndexChanged);

            _contextMenuStrip.Opening += new CancelEventHandler(OnContextMenuStripOpening);

            _parseRPLFile.Click += (s, e) => { ParseRPLFile(); };
            _parseTelegramsFile.Click += (s, e) => { AppendFromFile(); };

            // The list is rebuilt on every change of the selected email, including a change to no
            // email, which leaves it empty.
            MailManager.CurrentSelectedEmailChanged += (s, e) => { CompleteAttachmentsListView(); };
        }

        public override void PostARMCreatedInitialize()
        {
            base.PostARMCreatedInitialize();

            // The browser is looked up only when the settings select the WinForms browser; if the
            // element is not found, WebBrowser keeps its current value.
            if (RunSettings.Settings.UseWinFormsWebBrowser)
            {
                var bw = ZENDALOR.App.Current.GetElement<WebBrowserWindow>("WebBrowserWindow");
                if (!ReferenceEquals(null, bw))
                {
                    WebBrowser = bw.WebBrowser;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebBrowser WebBrowser
        {
            get
            {
                return _webBrowser;
            }
            set
            {
                // When the browser is replaced, the old browser's Url is read first and then
                // assigned to the new one, so the file being shown stays shown; setting null only
                // drops the reference.
                if (!ReferenceEquals(_webBrowser, value))
                {
                    var url = !ReferenceEquals(null, _webBrowser) ? _webBrowser.Url : null;

                    _webBrowser = value;

                    if (!ReferenceEquals(null, _webBrowser) && !ReferenceEquals(null, url))
                    {
                        _webBrowser.Url = url;
                    }
                }
            }
        }

        private void CompleteAttachmentsListView()
        {
            // The list is cleared first, so it stays empty when no email is selected, when the
            // selection is not a Message, when it has no MessageId, or when its folder is missing.
            _attachmentsListView.Items.Clear();

            if (!ReferenceEquals(null, ZENDALOR.MailManager.CurrentSelectedEmail) &&
                ZENDALOR.MailManager.CurrentSelectedEmail is ActiveUp.Net.Mail.Message)
            {
                try
                {
                    var mail = ZENDALOR.MailManager.CurrentSelectedEmail as ActiveUp.Net.Mail.Message;

                    var dir = Utils.ExtendPathToLocalData("Attachments");
                    if (ReferenceEquals(null, mail.MessageId)) return;
                    // The MessageId is used verbatim as the folder name, e.g. <local
                    // data>\Attachments\<MessageId>.
                    var messageDir = System.IO.Path.Combine(dir, mail.MessageId);

                    if (System.IO.Directory.Exists(messageDir))
                    {
                        var files = new List<string>(System.IO.Directory.GetFiles(messageDir));

                        for (int i = 0; i < files.Count; i++)
                        {
                            long size = 0;
                            // The size is read by opening the file for reading, sharing it with other
                            // programs. A file that still cannot be opened throws, and the catch below
                            // then ends the loop, so only the items added before that file remain.
                            using (var stream = new System.IO.FileStream(files[i], System.IO.FileMode.Open,
                                System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite | System.IO.FileShare.Delete))
                            {
                                size = stream.Length;
                                stream.Close();
                            }

                            // Each row shows the file name and its size in bytes, e.g. "plan.rpl"
                            // and "2048"; the Tag keeps the full path for the selection and menu
                            // handlers.
                            var item = new ListViewItem(new string[] { System.IO.Path.GetFileName(files[i]), size.ToString() });
                            item.Tag = files[i];
                            _attachmentsListView.Items.Add(item);
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Errors are only written to the log; the user sees whatever rows were added
                    // before the failure.
                    Utils.Log.Add(exc);
                }
            }
        }

        private void OnAttachmentsListViewSelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected; clearing the selection also
            // raises this event and ends here.
            if (_attachmentsListView.SelectedItems.Count == 0) return;
            var item = _attachmentsListView.SelectedItems[0];
            string file = item.Tag as string;

            if (System.IO.File.Exists(file) && !ReferenceEquals(null, _webBrowser))
            {
                // The local path becomes an absolute file Uri, so the browser opens the file
                // straight from disk.
                _webBrowser.Url = new Uri(file, UriKind.Absolute);
            }
        }

        private void OnContextMenuStripOpening(object sender, CancelEventArgs e)
        {
            // Both actions are removed on each opening and added back only when they apply, so the
            // menu matches the current selection.
            _contextMenuStrip.Items.Remove(_parseRPLFile);
            _contextMenuStrip.Items.Remove(_parseTelegramsFile);

            if (_attachmentsListView.SelectedItems.Count > 0)
            {
                var item = _attachmentsListView.SelectedItems[0];
                var file = item.Tag as string;
                var ext = System.IO.Path.GetExtension(file).ToLower();

                // The file may have been deleted since the list was built, so neither action is
                // offered for a file that no longer exists.
                if (System.IO.File.Exists(file))
                {
                    if (_rplFileExtensions.Contains(ext))
                    {
                        _contextMenuStrip.Items.Add(_parseRPLFile);
                    }

                    if (_telegramsFileExtensions.Contains(ext))
                    {
                        _contextMenuStrip.Items.Add(_parseTelegramsFile);
                    }
                }
            }
            // Opening is cancelled when no action applies, e.g. for a .pdf or when nothing is
            // selected, so an empty menu never appears.
            e.Cancel = _contextMenuStrip.Items.Count == 0;
        }

        private void ParseRPLFile()
        {
            if (_attachmentsListView.SelectedItems.Count == 0) return;
            var item = _attachmentsListView.SelectedItems[0];
            var file = item.Tag as string;
            var ext = System.IO.Path.GetExtension(file).ToLower();

            // The selection and the file are checked again on click, because the file may have
            // changed on disk after the menu was shown.
            if (System.IO.File.Exists(file) && _rplFileExtensions.Contains(ext))
            {
                FlightManager.ParseRplFile(file);
            }
        }

        private void AppendFromFile()
        {
            if (_attachmentsListView.SelectedItems.Count == 0) return;
            var item = _attachmentsListView.SelectedItems[0];
            var file = item.Tag as string;
            var ext = System.IO.Path.GetExtension(file).ToLower();

            if (!System.IO.File.Exists(file))
            {
                return;
            }

            if (!_telegramsFileExtensions.Contains(ext))
            {
                return;
            }

            // The form is preset to the attachment's path, with TelegramEditorMode off.
            AppendFromFileForm appendFromFileForm = new AppendFromFileForm();
            appendFromFileForm.TelegramEditorMode = false;
            appendFromFileForm.OpenFileName = file;

            WindowsHandler.ShowDialogForm(appendFromFileForm,
                () =>
                    {
                        if (appendFromFileForm.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            // The form's values are copied into locals before the form is
                            // disposed, so the deferred action uses these copies and never touches
                            // the disposed form.
                            string openFileName = appendFromFileForm.OpenFileName;
                            bool incoming = appendFromFileForm.Incoming;
                            string selectedContent = appendFromFileForm.SelectedContent;

                            appendFromFileForm.Dispose();

                            // The text is reported with TelegramSource.File and the incoming flag
                            // from the form; the last argument is a label for the queued action.
                            ParallelManager.ExecuteAsync(null, () =>
                                {
                                    ZENDALOR.Manager.OnTextRecieved(true, null,
                                        new TextRecievedArgs(openFileName, selectedContent, TelegramSource.File, incoming));
                                },
                                "AppendFromFileForm.Manager.OnTextRecieved");
                        }
                    },
                null,
                "AppendFromFileForm"
                );
        }

        #region Component Designer generated code
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._attachmentsListView = new System.Windows.Forms.ListView();
            this._attachmentsCH = new System.Windows.Forms.ColumnHeader();
            this._sizeCH = new System.Windows.Forms.ColumnHeader();
            this._contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._parseRPLFile = new System.Windows.Forms.ToolStripMenuItem();
            this._parseTelegramsFile = new System.Windows.Forms.ToolStripMenuItem();
            this._contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _attachmentsListView
            // 
            this._attachmentsListView.AllowColumnReorder = true;
            this._attachmentsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._attachmentsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._attachmentsCH,
            this._sizeCH});
            this._attachmentsListView.ContextMenuStrip = this._contextMenuStrip;
            this._attachmentsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._attachmentsListView.FullRowSelect = true;
            this._attachmentsListView.HideSelection = false;
            this._attachmentsListView.Location = new System.Drawing.Point(0, 0);
            this._attachmentsListView.Margin = new System.Windows.Forms.Padding(0);
            this._attachmentsListView.MultiSelect = false;
            this._attachmentsListView.Name = "_attachmentsListView";
            this._attachmentsListView.Size = new System.Drawing.Size(269, 390);
            this._attachmentsListView.TabIndex = 1;
            this._attachmentsListView.UseCompatibleStateImageBehavior = false;
            this._attachmentsListView.View = System.Windows.Forms.View.Details;
            // 
            // _attachmentsCH
            // 
            this._attachmentsCH.Text = "Приложения";
            this._attachmentsCH.Width = 180;
            // 
            // _sizeCH
            // 
            this._sizeCH.Text = "Размер (байт)";
            this._sizeCH.Width = 100;
            // 
            // _contextMenuStrip
            // 
            this._contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._parseRPLFile,
            this._parseTelegramsFile});
            this._contextMenuStrip.Name = "_contextMenuStrip";
            this._contextMenuStrip.Size = new System.Drawing.Size(252, 48);
            // 
            // _parseRPLFile
            // 
            this._parseRPLFile.Name = "_parseRPLFile";
            this._parseRPLFile.Size = new System.Drawing.Size(251, 22);
            this._parseRPLFile.Text = "Обработать файл РПЛ";
            // 
            // _parseTelegramsFile
            // 
            this._parseTelegramsFile.Name = "_parseTelegramsFile";
            this._parseTelegramsFile.Size = new System.Drawing.Size(251, 22);
            this._parseTelegramsFile.Text = "Добавить телеграммы из файла";
            // 
            // MailAttachmentsWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._attachmentsListView);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MailAttachmentsWindow";
            this.Size = new System.Drawing.Size(269, 390);
            this._contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
