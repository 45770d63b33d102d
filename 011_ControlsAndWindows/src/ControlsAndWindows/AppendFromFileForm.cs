/*
 * Reads a text file in a chosen encoding, splits it into telegrams with
 * ZENDALOR.TelegramCutter.Cut, and lists each telegram as a checkable item. An item shows the
 * telegram's first line and keeps the full text in Tag. Checked items are joined into
 * SelectedContent and, outside editor mode, copied into SelectedParts. The rich text box previews
 * the first selected item, or the joined content when nothing is selected. The chosen encoding is
 * stored in Utils.SettingsDictionary and reloads the open file when it changes; a file can also be
 * loaded on Shown through OpenFileName or ShowDialog(fileName).
 */
using System;
using System.Windows.Forms;
using BaseCommonLibrary;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;

namespace ControlsAndWindows
{
    public partial class AppendFromFileForm : Form, ZENDALOR.IVisualStyle
    {
        /// <summary>
        /// Checked telegrams joined with a separator line; rebuilt by UpdateSelectedContent and
        /// reset to empty by Cut.
        /// </summary>
        private string _selectedContent = null;
        /// <summary>
        /// Outside editor mode it is cleared and refilled from the checked items; in editor mode
        /// the code never touches it, so it keeps whatever the caller assigned.
        /// </summary>
        private List<string> _selectedParts = new List<string>();
        /// <summary>
        /// When true, items load unchecked, the list is single-select, the direction radio buttons
        /// are hidden, and _selectedParts is left alone.
        /// </summary>
        private bool _telegramEditorMode = false;
        /// <summary>
        /// Number of ItemChecked events still expected from one change spread over several selected
        /// items; content is rebuilt only when this is zero.
        /// </summary>
        private int _checkCount = 0;
        private OpenFileDialog _openFileDialog = null;
        private string _openFileName = null;
        private Encoding _encoding = null;
        /// <summary>
        /// Assigned only in the constructor; its order matches the combo box items one to one.
        /// </summary>
        private readonly List<Encoding> _encodings = null;

        /// <summary>
        /// Конструктор
        /// </summary>
        public AppendFromFileForm()
        {

            InitializeComponent();

            // Resource images, encoding setup and event wiring are skipped when DesignMode is
            // true.
            if(DesignMode)
                return;

            _checkAllButton.TextImageRelation = _uncheckAllButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            _checkAllButton.Image = ZENDALOR.Resources.CBChecked;
            _uncheckAllButton.Image = ZENDALOR.Resources.CBUnchecked;
            _openFileButton.Image = ZENDALOR.Resources.AllImages["folder_explore.png"];

            EncodingInfo[] ei = Encoding.GetEncodings();
            // The four preferred encodings come first, so UTF-8 sits at index 0 and is the
            // fallback. Every other system code page not yet present is appended, and any code
            // page that GetEncoding rejects is skipped by the empty catch.
            _encodings = new List<Encoding>(new Encoding[] { Encoding.UTF8, Encoding.Unicode, Encoding.ASCII, Encoding.GetEncoding("windows-1251") });
            for(int i = 0; i < ei.Length; i++)
                if(ReferenceEquals(null, _encodings.Find(e => e.CodePage == ei[i].CodePage)))
                    try
                    {
                        _encodings.Add(Encoding.GetEncoding(ei[i].CodePage));
                    }
                    catch { }

            // Combo items are display names in the same order as _encodings; the change handler
            // maps a name back with Find, so two encodings sharing a name both resolve to the
            // first.
            _encodingsComboBox.Items.AddRange(_encodings.ConvertAll<string>(e => e.EncodingName).ToArray());

            // The saved encoding is used only if the key exists, the value is an Encoding, and the
            // list contains it. Otherwise _encodings[0] is used.
            _encoding = (Utils.SettingsDictionary.ContainsKey("AppendFromFileFormEncoding")) ? (Utils.SettingsDictionary["AppendFromFileFormEncoding"] as Encoding) : null;
            if(ReferenceEquals(null, _encoding) || !_encodings.Contains(_encoding))
                _encoding = _encodings[0];
            // Set before InitializeEvents, so the change handler does not run and no file is
            // loaded here.
            _encodingsComboBox.SelectedIndex = _encodings.IndexOf(_encoding);

            _openFileDialog = new OpenFileDialog();
            _openFileDialog.Multiselect = false;
            _openFileDialog.Filter = "All Files (*.*)|*.*";
            _openFileDialog.FilterIndex = 0;
            _openFileDialog.Title = "Выберите файл с телеграммами";
            _openFileDialog.InitialDirectory = Utils.Settings.PathToTelegrams;

            // Overrides the designer's single-select setting; the TelegramEditorMode setter can
            // switch it back.
            _listView.MultiSelect = true;

            InitializeEvents();
        }

        private void InitializeEvents()
        {
            Load += (s, e) =>
            {
                ZENDALOR.VisualStyle.Apply(this);
            };

            // Registered in the constructor, so it runs before any Shown handler added later by
            // ShowDialog(fileName).
            Shown += (s, e) =>
            {
                if(!string.IsNullOrEmpty(_openFileName))
                    OpenFile(_openFileName);
            };

            _cancelButton.Click += (s, e) =>
            {
                DialogResult = DialogResult.Cancel;
                Close();
            };

            _okButton.Click += (s, e) =>
            {
                DialogResult = DialogResult.OK;
                Close();
            };

            _checkAllButton.Click += (s, e) =>
            {
                CheckUnchecktAll(true);
            };

            _uncheckAllButton.Click += (s, e) =>
            {
                CheckUnchecktAll(false);
            };

            _openFileButton.Click += (s, e) =>
            {
                // A file is loaded only when the dialog returns OK; cancelling keeps the current
                // list.
                if(_openFileDialog.ShowDialog() == DialogResult.OK)
                    OpenFile(_openFileDialog.FileName);
            };

            _encodingsComboBox.SelectedIndexChanged += OnEncodingsComboBoxSelectedIndexChanged;

            _listView.ItemChecked += OnListViewItemChecked;
            _listView.SelectedIndexChanged += OnListViewSelectedIndexChanged;
            _listView.PreviewKeyDown += OnListViewPreviewKeyDown;

        }

        private void OnEncodingsComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {

            // Selecting a known name goes through the Encoding setter, which persists the choice
            // and reloads the open file.
            string encodingName = (string)_encodingsComboBox.SelectedItem;
            Encoding encoding = _encodings.Find(en => en.EncodingName == encodingName);
            if(!ReferenceEquals(null, encoding))
            {
                Encoding = encoding;
                return;
            }
            // If the name matched nothing, the combo reverts to the current encoding's entry. The
            // handler is detached during the revert so it does not run again.
            for(int i = 0; i < _encodingsComboBox.Items.Count; i++)
                if((string)_encodingsComboBox.Items[i] == _encoding.EncodingName)
                {
                    _encodingsComboBox.SelectedIndexChanged -= OnEncodingsComboBoxSelectedIndexChanged;
                    _encodingsComboBox.SelectedIndex = i;
                    _encodingsComboBox.SelectedIndexChanged += OnEncodingsComboBoxSelectedIndexChanged;
                    break;
                }

        }

        /// <summary>
        /// Выбранные телеграммы
        /// </summary>
        public string SelectedContent { get { return _selectedContent; } }

        /// <summary>
        /// Старый признак телеграммного редактора(?)
        /// </summary>
        public bool TelegramEditorMode
        {
            get { return _telegramEditorMode; }
            set
            {
                _telegramEditorMode = value;
                // Only the list and radio buttons change here; items already loaded keep their
                // check states until the next Cut.
                _listView.MultiSelect = !_telegramEditorMode;
                _incomingRB.Visible = _outgoingRB.Visible = !_telegramEditorMode;
            }
        }

        /// <summary>
        /// Выбранные телеграммы по одной (только для обратной связи)
        /// </summary>
        public List<string> SelectedParts
        {
            get { return _selectedParts; }
            set { _selectedParts = value; }
        }

        /// <summary>
        /// Имя открываемого файла
        /// </summary>
        public string OpenFileName
        {
            get { return _openFileName; }
            set
            {
                _openFileName = value;
            }
        }

        /// <summary>
        /// Входныые ли телеграммы или исходящие
        /// </summary>
        public bool Incoming { get { return _incomingRB.Checked; } }

        /// <summary>
        /// Кодировка
        /// </summary>
        public Encoding Encoding
        {
            get { return _encoding; }
            // The settings entry is what the constructor reads, so the next instance starts with
            // this encoding. The current file is then re-read with it.
            set { _encoding = value; Utils.SettingsDictionary["AppendFromFileFormEncoding"] = _encoding; if(!string.IsNullOrEmpty(_openFileName)) OpenFile(_openFileName); }
        }

        /// <summary>
        /// Определяет сам ли объект определяет внешний вид или его нужно настраивать через константные данные
        /// </summary>
        public virtual bool ItselfDefinesTheVisualStyle
        {
            get { return false; }
        }

        /// <summary>
        /// Применяет внешний вид
        /// </summary>
        public virtual void ApplyVisualStyle()
        {
        }

        /// <summary>
        /// Изменение выбранных элементов
        /// </summary>
        private void OnListViewSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateRichTextBoxText();
        }

        //Флаг массовой проверки
        private void OnListViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // On the first event from a selected item, this counts how many other selected items
            // still differ from e.Item's new state. Example: three unchecked selected items, one
            // becomes checked, so _checkCount is 2. The next two events decrement it to 0, and
            // only then is content rebuilt. An event from an unselected item resets the count and
            // rebuilds at once.
            if(_listView.SelectedItems.Count > 0 && e.Item.Selected)
            {
                if(_checkCount == 0)
                {//массовое изменение
                    _checkCount = 0;
                    for(int i = 0; i < _listView.SelectedItems.Count; i++)
                        if(_listView.SelectedItems[i].Checked != e.Item.Checked)
                            _checkCount++;
                }
                else
                    _checkCount--;//уменьшаем количество изменений которые нужно обработать

            }
            else
                _checkCount = 0;

            if(_checkCount == 0)
                UpdateSelectedContent();

        }

        private void OnListViewPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Ctrl+A selects every item with SelectedIndexChanged detached, so the preview is not
            // rebuilt once per item.
            if(e.Control && e.KeyCode == Keys.A)
            {
                _listView.SelectedIndexChanged -= OnListViewSelectedIndexChanged;
                for(int i = 0; i < _listView.Items.Count; i++)
                    _listView.Items[i].Selected = true;
                _listView.SelectedIndexChanged += OnListViewSelectedIndexChanged;
            }
        }

        private void CheckUnchecktAll(bool check)
        {
            // ItemChecked is detached so the counting logic in OnListViewItemChecked does not run
            // for each item. Content is then rebuilt once.
            _listView.ItemChecked -= OnListViewItemChecked;
            for(int i = 0; i < _listView.Items.Count; i++)
                _listView.Items[i].Checked = check;
            _listView.ItemChecked += OnListViewItemChecked;
            UpdateSelectedContent();
        }


        /// <summary>
        /// Показывает форму и загружает телеграммы из файла
        /// </summary>
        public DialogResult ShowDialog(string fileName)
        {
            // Each call adds another Shown handler to this instance, capturing fileName.
            Shown += (s, e) =>
            {
                OpenFile(fileName);
            };
            return base.ShowDialog();
        }

        /// <summary>
        /// Открывает файл с телеграммами
        /// </summary>
        /// <param name="fileName">Имя файла</param>
        public void OpenFile(string fileName)
        {
            _fileNameTextBox.Text = fileName;
            _openFileName = fileName;
            // A red path marks a file that does not exist; the read below still runs and then
            // fails into the warning.
            if(!File.Exists(fileName))
                _fileNameTextBox.ForeColor = Color.Red;
            else
                _fileNameTextBox.ForeColor = Color.Black;

            Text = "Открытие файла...";
            _telegramColumnHeader.Text = "Выпоняется загрузка";
            // DoEvents lets the new title and header repaint before the blocking read.
            Application.DoEvents();

            try
            {
                // Any exception from reading or cutting is reported, and the path turns red. In
                // that case the list keeps its previous items because Cut did not finish.
                string content = File.ReadAllText(fileName, _encoding);
                Cut(content);
            }
            catch(Exception)
            {
                MessageBoxWindow.Show(string.Format("Не удалось загрузить файл \"{0}\"", fileName), "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                _fileNameTextBox.ForeColor = Color.Red;
            }

            // The title is restored in both outcomes.
            Text = "Добавить из файла";

        }

        /// <summary>
        /// Вырезает телеграммы из строки
        /// </summary>
        private void Cut(string content)
        {
            List<string> parts = ZENDALOR.TelegramCutter.Cut(content);
            List<ListViewItem> _items = new List<ListViewItem>();
            foreach(string part in parts)
            {
                ListViewItem newItem = new ListViewItem();

                // Item text is the part up to its first CR or LF; for example, "AB\r\nCD" shows
                // "AB", while a part with no line break is shown whole.
                int index = part.IndexOfAny(new char[] { '\r', '\n' });
                newItem.Text = (index == -1) ? part : part.Substring(0, index);

                newItem.Tag = part;
                if(!_telegramEditorMode)
                    newItem.Checked = true;

                _items.Add(newItem);
            }

            // Both handlers are detached so that Clear and AddRange of pre-checked items do not
            // trigger partial rebuilds or preview changes. A single rebuild follows.
            _listView.ItemChecked -= OnListViewItemChecked;
            _listView.SelectedIndexChanged -= OnListViewSelectedIndexChanged;

            _listView.Items.Clear();
            // In editor mode, the parts the caller supplied survive the reload.
            if(!_telegramEditorMode)
                _selectedParts.Clear();
            _selectedContent = _richTextBox.Text = "";
            _listView.Items.AddRange(_items.ToArray());

            _listView.SelectedIndexChanged += OnListViewSelectedIndexChanged;
            _listView.ItemChecked += OnListViewItemChecked;

            _telegramColumnHeader.Text = "Телеграммы - " + parts.Count.ToString("00");

            UpdateSelectedContent();

        }

        /// <summary>
        /// Обновление выбранного контента, если телеграммы отмечены (в зависимости от типа)
        /// </summary>
        private void UpdateSelectedContent()
        {
            // Items are walked in list order. The separator is appended before every checked
            // telegram except the first. Because AppendLine adds a newline after the separator and
            // after each telegram, two checked telegrams A and B give A, newline, separator,
            // newline, B, newline.
            StringBuilder sb = new StringBuilder();
            if(!_telegramEditorMode)
                _selectedParts.Clear();

            int count = 0;
            for(int i = 0; i < _listView.Items.Count; i++)
            {
                if(_listView.Items[i].Checked)
                {
                    count++;
                    if(!_telegramEditorMode)
                        _selectedParts.Add((string)_listView.Items[i].Tag);

                    if(sb.Length > 0)
                        sb.AppendLine("\r\n\r\nНННН\r\n\r\n");

                    sb.AppendLine((string)_listView.Items[i].Tag);
                }
            }
            // Built in both modes; only _selectedParts depends on editor mode.
            _selectedContent = sb.ToString();

            UpdateRichTextBoxText();

            // Shows checked/total, for example 2/5; this replaces the plain count written by Cut.
            _telegramColumnHeader.Text = string.Format("Телеграммы - {0}/{1}", count.ToString(), _listView.Items.Count.ToString());
        }

        private void UpdateRichTextBoxText()
        {
            // Only the first selected item is previewed, even when several are selected.
            if(_listView.SelectedItems.Count > 0)
                _richTextBox.Text = _listView.SelectedItems[0].Tag.ToString();
            else
                _richTextBox.Text = _selectedContent;
        }
    }
}
