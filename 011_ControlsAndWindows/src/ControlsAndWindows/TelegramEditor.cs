/*
 * Edits a single Telegram in a tool window: a header editor above a rich text box that shows the
 * part of the telegram text from TelegramField.StartIndex onwards, plus a toolbar and a context
 * menu. Every text change goes through SetNewText or the TextChanged handler into the telegram.
 * BeginEdit then opens an edit session, recording how long the undo history is so that Cancel can
 * roll back to that point. Parsing runs later on a BackgroundWorker, started by a one-shot timer
 * or by StartUpdate. The result is applied only if no newer edit has been stamped in
 * _lastChangeTime in the meantime. The context menu links the field under the caret to
 * IntelliSense replacements and to map windows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using ZENDALOR;
using System.Diagnostics;
using BaseCommonLibrary;
using ControlsAndWindows.Common;
using Visualization.OpenGL;
using Path = System.IO.Path;

namespace ControlsAndWindows
{
  public partial class TelegramEditor : ToolWindow
  {
    #region Fields

    /// <summary>
    /// The telegram being shown. Null is allowed: ReadOnly then reports true and most toolbar
    /// buttons are disabled.
    /// </summary>
    private Telegram _telegram;

    /// <summary>
    /// This is only the caller's read-only flag. The effective value comes from the ReadOnly
    /// getter, which also counts source-text view and a missing telegram.
    /// </summary>
    private bool _readOnly;
    private bool _showStructureTree;
    private bool _showHelpPanel;
    private bool _showSourceText;

    /// <summary>
    /// Encoding used by ShowSaveDialog when it writes the file. It can be replaced through
    /// SaveFileEncoding.
    /// </summary>
    private Encoding _encoding = Encoding.UTF8;

    /// <summary>
    /// Debounce interval for reparsing after typing. OnRichTextBoxTextChanged reschedules the
    /// one-shot timer by this amount on every change.
    /// </summary>
    private readonly TimeSpan _delay = TimeSpan.FromMilliseconds(1000);
    /// <summary>
    /// Runs TelegramManager.HandleTelegram off the UI thread. Only one run is active at a time, and
    /// a run requested while busy is queued in _restartWorkerArgs.
    /// </summary>
    private readonly BackgroundWorker _worker;
    /// <summary>
    /// Holds the args of a parse requested while the worker was busy. OnWorkerRunWorkerCompleted
    /// starts it and sets this back to null.
    /// </summary>
    private TelegramChangedEventArgs _restartWorkerArgs;

    /// <summary>
    /// Stamped when the telegram accepts new text and copied into each parse request's Tag. A
    /// finished parse is applied only if its Tag still equals this value, so results for older text
    /// are dropped.
    /// </summary>
    private DateTime _lastChangeTime = DateTime.MinValue;

    private bool _editMode;
    private bool _isMainTelegramEditor;
    private DiagnosticsWindow _diagnosticsWindow;

    private readonly ImageMenuItem _addReplacementTemplateMI;
    private readonly ImageMenuItem _addToSpecialWordsMI;
    private readonly SeparatorMenuItem _copyMISeparator;
    private readonly ImageMenuItem _copyMI;
    private readonly ImageMenuItem _cutMI;
    private readonly ImageMenuItem _pasteMI;

    private readonly SeparatorMenuItem _intelliSenseListSeparator;
    private readonly SeparatorMenuItem _showCoordinateOnMapSeparator;
    private readonly ToolStripMenuItem _printPreviewTSMI;
    private readonly ToolStripMenuItem _convertToRusCharsetTSMI;
    private readonly ToolStripMenuItem _convertToLatCharsetTSMI;

    /// <summary>
    /// A one-shot timer, changed to fire after _delay or immediately. Its callback runs on a
    /// thread-pool thread, which is why it hands StartUpdate to GuiUtils.BeginInvoke rather than
    /// calling it directly.
    /// </summary>
    readonly System.Threading.Timer _timer;
    /// <summary>
    /// Args of the parse currently running or queued on the worker. Setting CancelObject.Canceled
    /// on it tells OnWorkerDoWork to report cancellation when it finishes.
    /// </summary>
    TelegramChangedEventArgs _telegramChangedEventArgs;
    /// <summary>
    /// Length of the telegram's undo list when the current edit session began, or -1 outside a
    /// session. Cancel undoes back to this length, and in edit mode the Undo button stays enabled
    /// only while the list is longer than it.
    /// </summary>
    int _undoListCount = -1;
    /// <summary>
    /// Map objects this editor has asked MapChartManager to select. UnselectSelectedObjects clears
    /// them when the telegram changes.
    /// </summary>
    List<object> _selectedObjects = new List<object>();
    private ReportMaker<Telegram> _reportMaker;
    #endregion //Fields

    #region Constructor

    public TelegramEditor()
      : base()
    {
      InitializeComponent();
      // In the designer only the generated layout is built. The timer, worker and menu items stay
      // unassigned, so none of the runtime members may be used there.
      if (DesignMode)
        return;

      _reportMaker = new TelegramDefaultReportMaker();
      _timer = new System.Threading.Timer((state) =>
      {
        // The third argument, true, makes StartUpdate copy the rich text box contents into the
        // telegram before parsing. ForceReparse reaches this same path with a zero delay.
        GuiUtils.BeginInvoke<bool>(this, StartUpdate, true, false);
      });
      _worker = new BackgroundWorker();
      _worker.DoWork += OnWorkerDoWork;
      _worker.RunWorkerCompleted += OnWorkerRunWorkerCompleted;
      _worker.WorkerReportsProgress = false;
      // Cancellation has to be supported because StartUpdate calls CancelAsync when a new parse
      // arrives while one is running.
      _worker.WorkerSupportsCancellation = true;

      _richTextBox.ContextMenu = _richTextBoxContextMenu;
      // The control's built-in shortcuts are turned off, so copy, paste, cut, select-all and save
      // are handled in OnRichTextBoxPreviewKeyDown. Those handlers route every change through
      // SetNewText.
      _richTextBox.ShortcutsEnabled = false;
      _richTextBox.EnableAutoDragDrop = true;
      _richTextBox.AllowDrop = true;

      _charsetCMS = GuiUtils.GetNewContextMenuStrip(true);
      _charsetTSDDB.DropDown = _charsetCMS;
      _printPreviewTSMI = new ToolStripMenuItem("Предварительный просмотр");
      _printTSSB.DropDownItems.Add(_printPreviewTSMI);
      // The Tag holds the target charset. The _charsetCMS ItemClicked handler casts it back and
      // passes it to ChangeCharset.
      _convertToRusCharsetTSMI = new ToolStripMenuItem("Рус") { Tag = TelegramCharset.Rus };
      _convertToLatCharsetTSMI = new ToolStripMenuItem("Лат") { Tag = TelegramCharset.Lat };

      _addReplacementTemplateMI = new ImageMenuItem("Добавить шаблон замены", (s, e) => AddReplacementTemplate());
      _addToSpecialWordsMI = new ImageMenuItem("Добавить в специальные слова", (s, e) => AddToSpecialWords());
      _copyMISeparator = new SeparatorMenuItem();
      _copyMI = new ImageMenuItem("Копировать", (s, e) => CopyToClipboard());
      _cutMI = new ImageMenuItem("Вырезать", (s, e) => CutToClipboard());
      _pasteMI = new ImageMenuItem("Вставить", (s, e) => PasteFromClipboard());

      _intelliSenseListSeparator = new SeparatorMenuItem();
      _showCoordinateOnMapSeparator = new SeparatorMenuItem();

      // This replaces the designer's Courier New font with the current visual style's text box
      // font family at 12 pt bold.
      _richTextBox.Font = new Font(VisualStyle.Current.TextBoxesFont.FontFamily, 12f, FontStyle.Bold);

      _saveFileDialog.InitialDirectory = Path.GetFullPath(Utils.Settings.PathToTelegrams);
      _openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

      _undoTSB.Image = Resources.AllImages["EditUndo.png"];
      _redoTSB.Image = Resources.AllImages["EditRedo.png"];

      _printTSSB.Image = Resources.AllImages["printer.png"];
      _saveTSB.Image = Resources.AllImages["page_save.png"];
      _reparseTSB.Image = Resources.AllImages["arrow_refresh.png"];
      _appendFromFileTSB.Image = Resources.AllImages["folder_page.png"];
      _showSourceTextTSB.Image = Resources.CBUnchecked;

      _wordWrapTSB.Image = Resources.AllImages["wordwrap.png"];
      _wordWrapTSB.BackColor = Color.White;

      _printPreviewTSMI.Image = Resources.AllImages["report_magnify.png"];
      
      _templatesTSB.Image = Resources.AllImages["text_signature.png"];
      _templatesTSB.BackColor = Color.White;

      _copyMI.Image = Resources.AllImages["page_copy.png"];
      _cutMI.Image = Resources.AllImages["cut.png"];
      _pasteMI.Image = Resources.AllImages["page_paste.png"];

      _cancelTSB.Image = Resources.AllImages["cross.png"];
      _acceptTSB.Image = Resources.AllImages["disk.png"];

      _statusLabel.Visible = false;

      // Each backing field is first set to the opposite of the wanted value so that the property
      // setter sees a change. ReadOnly, ShowSourceText and WordWrap only run their side effects
      // (label visibility, header editor, tooltip, saved setting) when the value actually changes.
      _readOnly = true;
      ReadOnly = false;
      _showSourceText = true;
      ShowSourceText = false;
      _richTextBox.WordWrap = false;
      WordWrap = true;
      // The EditMode and IsMainTelegramEditor setters run unconditionally. Setting them to false
      // here hides Accept/Cancel, shows the print, save and append buttons, and recomputes the
      // templates button visibility.
      _editMode = true;
      EditMode = false;
      _isMainTelegramEditor = true;
      IsMainTelegramEditor = false;

      UpdateButtonsStates();

      Header = "Редактор телеграмм";
      ImageKey = "page_edit.png";
      InitializeEvents();
    }

    private void InitializeEvents()
    {
      // The saved word-wrap choice is applied on Load, after the constructor has forced WordWrap
      // to true. The setter writes the value back to SettingsDictionary whenever it changes.
      Load += (s, e) =>
      {
        VisualStyle.Apply(this);
      
        if (Utils.SettingsDictionary.ContainsKey("TelegramEditor.WordWrap"))
          WordWrap = (bool)Utils.SettingsDictionary["TelegramEditor.WordWrap"];
      };

      _undoTSB.Click += (s, e) => UndoRedo(true);
      _redoTSB.Click += (s, e) => UndoRedo(false);

      _cancelTSB.Click += (s, e) => EndEdit(true);
      _acceptTSB.Click += (s, e) => EndEdit(false);

      _richTextBox.PreviewKeyDown += OnRichTextBoxPreviewKeyDown;
      // Each typed character is upper-cased (culture-sensitive Char.ToUpper) before the box
      // inserts it. Pasted, dropped and template text do not pass through this handler.
      _richTextBox.KeyPress += (s, e) =>
      {
        try
        {
          e.KeyChar = (Char.ToUpper(e.KeyChar));
        }
        catch(Exception exception)
        {
          Utils.LogErrorOnce("TelegramEditor[_richTextBox.KeyPress]", exception, "");
        }
      };

      _richTextBoxContextMenu.MenuItems.Add(_addToSpecialWordsMI);
      _richTextBoxContextMenu.MenuItems.Add(_addReplacementTemplateMI);
      _richTextBoxContextMenu.Popup += OnRichTextBoxContextMenuPopup;

      _printPreviewTSMI.Click += (s, e) => ShowPrintDialog(true);
      _printTSSB.ButtonClick += (s, e) => ShowPrintDialog();
      _saveTSB.Click += (s, e) => ShowSaveDialog();
      _showSourceTextTSB.Click += (s, e) => ShowSourceText = !ShowSourceText;
      _wordWrapTSB.Click += (s, e) => WordWrap = !WordWrap;
      _templatesTSB.Click += (s, e) => ShowTemplatesWindow();
      _appendFromFileTSB.Click += (s, e) => AppendFromFile();
      _reparseTSB.Click += (s, e) => ForceReparse();

      BaseCommonLibrary.Utils.Settings.PropertyChanged += OnSettingsPropertyChanged;
      Manager.MainFormShown += OnManagerMainFormShown;

      // The clicked item's Tag is always a TelegramCharset, because UpdateCharset only puts the
      // two Tag-carrying conversion items into this strip.
      _charsetCMS.ItemClicked += (s, e) => ChangeCharset((TelegramCharset)e.ClickedItem.Tag);
    }
    /// <summary>
    /// The templates button is shown again once the application's elements exist. It needs both a
    /// registered TelegramTemplatesWindow and this being the main editor.
    /// </summary>
    public override void PostARMCreatedInitialize()
    {
      base.PostARMCreatedInitialize();
      var ttw = Arm.Current.GetElement<TelegramTemplatesWindow>("TelegramTemplatesWindow");
      _templatesTSB.Visible = (!ReferenceEquals(null, ttw) && IsMainTelegramEditor);
    }

    void OnManagerMainFormShown(object sender, EventArgs e)
    {
      // The handler unsubscribes itself first, so restoring the templates panel's collapsed state
      // happens only on the first MainFormShown.
      Manager.MainFormShown -= OnManagerMainFormShown;
      ShowTemplatesWindow(true);
    }

    #endregion // Constructor

    #region Props

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Telegram Telegram
    {
      get { return _telegram; }
      set
      {
        // The swap work runs only when a different instance is assigned. ClearFields is called on
        // the outgoing telegram, and the header editor, diagnostics window and rich text are
        // re-pointed.
        if (_telegram != value)
        {
          if (!ReferenceEquals(null, _telegram))
            _telegram.ClearFields();
          _telegram = value;

          _telegramHeaderEditor.Telegram = _telegram;

          if (!ReferenceEquals(null, _diagnosticsWindow))
          {
            _diagnosticsWindow.Telegram = _telegram;
            _diagnosticsWindow.Diagnostics = ReferenceEquals(_telegram, null) ? null : _telegram.Diagnostics;
          }

          UpdateRtf();
          // Map selections made for the previous telegram's fields are dropped.
          UnselectSelectedObjects();
        }
        // These refreshes run even when the same telegram is assigned again, so reassigning it
        // refreshes read-only state and buttons.
        UpdateReadOnlyStates();
        UpdateStructureTree();
        UpdateButtonsStates();
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ReadOnly
    {
      // Source-text view and a missing telegram always make the editor read-only, whatever
      // _readOnly holds.
      get { return _readOnly || _showSourceText || ReferenceEquals(null, _telegram); }
      set
      {
        if (_readOnly != value)
        {
          _readOnly = value;
          UpdateReadOnlyStates();
        }
        // Button states depend on the effective ReadOnly, so they are refreshed even when the flag
        // did not change.
        UpdateButtonsStates();
      }
    }
    public bool IsMainTelegramEditor
    {
      get { return _isMainTelegramEditor; }
      set
      {
        _isMainTelegramEditor = value;
        // The templates button appears only for the main editor, and only when the application has
        // a TelegramTemplatesWindow.
        _templatesTSB.Visible = (!ReferenceEquals(null, Arm.Current.GetElement<TelegramTemplatesWindow>("TelegramTemplatesWindow")) && _isMainTelegramEditor);
      }
    }

    public DiagnosticsWindow DiagnosticsWindow
    {
      get { return _diagnosticsWindow; }
      set { _diagnosticsWindow = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool EditMode
    {
      get { return _editMode; }
      set
      {
        _editMode = value;
        
        // While the main editor is in edit mode, the telegrams list and the filters tree are
        // disabled, and they are re-enabled when edit mode ends.
        if (IsMainTelegramEditor)
        {
          var tlw = App.Current.GetElement<TelegramsListWindow>("TelegramsListWindow");
          if (!ReferenceEquals(null, tlw))
            tlw.Enabled = !_editMode;
          var tw = App.Current.GetElement<TelegramsFiltersTreeWindow>("TelegramsFiltersTreeWindow");
          if (!ReferenceEquals(null, tw))
            tw.Enabled = !_editMode;
        }

        // Editing always happens on the parsed text, so entering edit mode leaves source-text
        // view.
        if (_editMode && _showSourceText)
          ShowSourceText = false;

        // Accept/Cancel and the print/save/append/source-text group are mutually exclusive:
        // exactly one group is visible, depending on _editMode.
        _acceptCancelTSS.Visible = _cancelTSB.Visible = _acceptTSB.Visible = _editMode;
        _printButtonTSS.Visible = _printTSSB.Visible = _saveButonTSS.Visible = _saveTSB.Visible = _appendFromFileTSS.Visible = _appendFromFileTSB.Visible = _showSourceTextTSB.Visible = !_editMode;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ShowSourceText
    {
      get { return _showSourceText; }
      set
      {
        if (_showSourceText != value)
        {
          _showSourceText = value;
          _showSourceTextTSB.Image = _showSourceText ? Resources.CBChecked : Resources.CBUnchecked;
          // The header editor is hidden in source-text view. Because the ReadOnly getter includes
          // _showSourceText, that view is also read-only.
          bool showHeader = !_showSourceText;
          _telegramHeaderEditor.Visible = showHeader;
          if (showHeader && RunSettings.Linux)
            _telegramHeaderEditor.UpdateHeight();
          UpdateReadOnlyStates();
          UpdateButtonsStates();
          // GetRTFText receives _showSourceText, so the box switches between source and parsed
          // rendering.
          UpdateRtf();
        }
      }
    }


    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    protected bool WordWrap
    {
      get { return _richTextBox.WordWrap; }
      set
      {
        if (_richTextBox.WordWrap != value)
        {
          _richTextBox.WordWrap = value;
          _wordWrapTSB.ToolTipText =
            value ? "Не переносить текст" : "Использовать перенос текста";
          _wordWrapTSB.Checked = value;
          // The new value is persisted so the Load handler can restore it next time.
          BaseCommonLibrary.Utils.SettingsDictionary["TelegramEditor.WordWrap"] = value;
        }
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Encoding SaveFileEncoding
    {
      get { return _encoding; }
      set { _encoding = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public ReportMaker<Telegram> Reportmaker
    {
      get { return _reportMaker; }
      set { _reportMaker = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ToolStripButton UndoTSB
    {
      get { return _undoTSB; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ToolStripButton RedoTSB
    {
      get { return _redoTSB; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public ToolStripSplitButton PrintTSSB
    {
      get { return _printTSSB; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ToolStripButton SaveTSB
    {
      get { return _saveTSB; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ToolStripButton ReparseTSB
    {
      get { return _reparseTSB; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ToolStripButton AppendFromFileTSB
    {
      get { return _appendFromFileTSB; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public ToolStripButton ShowSourceTextTSB
    {
      get { return _showSourceTextTSB; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public ToolStripButton WordWrapTSB
    {
      get { return _wordWrapTSB; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public ToolStripButton CancelTSB
    {
      get { return _cancelTSB; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ToolStripButton AcceptTSB
    {
      get { return _acceptTSB; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public ToolStripDropDownButton CharsetTSDDB
    {
      get { return _charsetTSDDB; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ToolStripSeparator PrintButtonTSS
    {
      get { return _printButtonTSS; }
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ToolStripSeparator SaveButonTSS
    {
      get { return _saveButonTSS; }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public ToolStripSeparator ReparseTSS
    {
      get { return _reparseTSS; }
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ToolStripSeparator AppendFromFileTSS
    {
      get { return _appendFromFileTSS; }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public ToolStripSeparator CharsetTSS
    {
      get { return _charsetTSS; }
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ToolStripSeparator AcceptCancelTSS
    {
      get { return _acceptCancelTSS; }
    }

    #endregion //Props

    #region Methods

    /// <summary>
    /// Builds the tree recursively: every subfield becomes a child node. The label has the form
    /// DisplayName: "Value", so a field named Code with value ABC shows as Code: "ABC", and the
    /// Field itself is kept in Tag for OnTreeViewAfterSelect.
    /// </summary>
    public TreeNode GetTreeNode(Field field)
    {
      var t = new TreeNode();
      t.Tag = field;
      t.ToolTipText = field.Info;
      t.Text = string.Format("{0}: \"{1}\"", field.DisplayName, field.Value);

      t.Expand();

      foreach (Field fi in field.Subfields)
        t.Nodes.Add(GetTreeNode(fi));

      return t;
    }
 
    private void ForceReparse()
    {
      // A zero due time with an infinite period fires the debounce timer once, right away, so a
      // reparse goes through the same StartUpdate(true) path as typing.
      if (!ReferenceEquals(_telegram, null))
        _timer.Change(TimeSpan.Zero, Timeout.InfiniteTimeSpan);      
    }

    private void ShowHelp()
    {
      if (ReferenceEquals(null, _telegram) || ReferenceEquals(null, _telegram.TelegramField))
      {
        _statusLabel.Text = "";
        return;
      }
      try
      {
        // The box starts at TelegramField.StartIndex in the telegram text, so caret positions are
        // shifted by that offset. For example, caret 5 with StartIndex 40 looks up fields at
        // telegram index 45.
        var selStart = _richTextBox.SelectionStart;
        if (_telegram.TelegramField.StartIndex > 0)
          selStart += _telegram.TelegramField.StartIndex;
        var fields = _telegram.TelegramField.GetFieldsAtIndex(selStart);
        var s = "";
        if (fields.Count > 0)
        {
          // Joins the descriptions of the nested fields found at that index with "->". Two fields
          // described as Route and Point give "Route->Point", and no fields give an empty status
          // text.
          for (int i = 0; i < fields.Count; i++)
            s += string.Format("{0}{1}", i > 0 ? "->" : "", fields[i].Description);
        }

        _statusLabel.Text = s;
      }
      catch (Exception e)
      {
        Utils.LogErrorOnce("TelegramEditor.ShowHelp", e, "");
      }
    }

    /// <summary>
    /// Computes every toolbar button's Enabled state from three conditions: whether a telegram
    /// exists, the effective ReadOnly and _editMode. It ends by rebuilding the charset menu.
    /// </summary>
    private void UpdateButtonsStates()
    {
      if (ReferenceEquals(_telegram, null))
      {
        _undoTSB.Enabled = false;
        _redoTSB.Enabled = false;
        _printTSSB.Enabled = false;
        _saveTSB.Enabled = false;
        _reparseTSB.Enabled = false;
        _appendFromFileTSB.Enabled = false;
        _charsetTSDDB.Enabled = false;
      }
      else
      {
        _printTSSB.Enabled = true;
        _saveTSB.Enabled = true;

        if (ReadOnly)
        {
          _undoTSB.Enabled = false;
          _redoTSB.Enabled = false;
          _reparseTSB.Enabled = false;
          _appendFromFileTSB.Enabled = false;
          _charsetTSDDB.Enabled = false;
        }
        else
        {
          if (_editMode)
          {
            // Inside an edit session undo stops at the snapshot. With a snapshot of 3, an undo
            // list of 5 enables the button, while a list of 3 disables it even if older history
            // exists.
            _undoTSB.Enabled = _telegram.ChangesHistory.UndoList.Count > _undoListCount;
            _redoTSB.Enabled = _telegram.ChangesHistory.CanRedo;
          }
          else
          {
            _undoTSB.Enabled = _telegram.ChangesHistory.CanUndo;
            _redoTSB.Enabled = _telegram.ChangesHistory.CanRedo;
          }
          _reparseTSB.Enabled = !string.IsNullOrEmpty(_telegram.Text) && _telegram.Text.Length > 0;
          _appendFromFileTSB.Enabled = true;
          _charsetTSDDB.Enabled = true;
        }
      }

      UpdateCharset();
    }

    private void UpdateReadOnlyStates()
    {
      _readonlyLabel.Visible = ReadOnly;
      // The header editor and the text box always share the effective read-only state. StartUpdate
      // temporarily forces both to true, and this method is what undoes that after a parse.
      _telegramHeaderEditor.ReadOnly = _richTextBox.ReadOnly = ReadOnly;
    }

    private void UpdateStructureTree()
    {
      if (!_showStructureTree)
        return;
    }

    private void OnTreeViewAfterSelect(object sender, TreeViewEventArgs e)
    {
      SelectField(e.Node.Tag as Field);
    }
    private void OnSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Only a change of the highlight colour scheme requires re-rendering the RTF and the header.
      // Other settings are ignored.
      if (e.PropertyName != "ColorfulTelegramHighlightsScheme")
        return;
      try
      {
        UpdateRtf();
        _telegramHeaderEditor.UpdateData();
      }
      catch (Exception ex)
      {
        Utils.LogErrorOnce("TelegramEditor.OnSettingsPropertyChanged", ex, "");
      }
    }
    public void ShowEditMailingListDialog()
    {
      // The dialog is opened through GuiUtils.BeginInvoke rather than directly inside this call.
      Common.GuiUtils.BeginInvoke(this, ExecuteShowEditMailingListDialog);
    }
    private void ExecuteShowEditMailingListDialog()
    {
      _telegramHeaderEditor.ShowEditMailingListDialog();
    }

    private void OnRichTextBoxDragEnter(object sender, DragEventArgs e)
    {
      //Sender - Панель, на которую перетаскивают объект типа what.
      //e - данные (типа DragEventArgs) о перетаскиваемом объекте.

      if (e.Data.GetDataPresent(typeof(TelegramTemplate)))
      {
        //Производим ассоциацию между объектом, перетаскиваемым на форму
        //(в данном случае - в textBox) и нужным нам типом объекта. Это делается для 
        //того, чтобы иметь возможность разнообразить перетаскиваемые элементы.

        //Теперь указываем курсору соответствующую эффектам иконку.
        //Разные иконки на курсоре будут показывать тип операции при перетаскивании объекта.

        e.Effect = DragDropEffects.Move;           //Перемещение - курсор показывает "перемещение"
        // Only TelegramTemplate data is accepted; any other dragged data gets
        // DragDropEffects.None.
        _richTextBox.Cursor = Cursors.IBeam;
      }
      else
      {
        e.Effect = System.Windows.Forms.DragDropEffects.None;
        _richTextBox.Cursor = Cursors.Default;
      }
    }

    private void OnRichTextBoxDragDrop(object sender, DragEventArgs e)
    {
      try
      {
        _richTextBox.Cursor = Cursors.IBeam;
        if (e.Data.GetDataPresent(typeof(TelegramTemplate)))
        {
          e.Effect = DragDropEffects.Move;    //В результате выполнения операции object перемещается.
          //Если позволить объекту выполнить операцию копирования,
          //объект просто копируется на форму - и все.
          var telTempl = (TelegramTemplate)e.Data.GetData(typeof(TelegramTemplate));

          Point textBoxPosition = _richTextBox.PointToClient(new Point(e.X, e.Y));
          //Назначаем величину координатам курсора из DragEventArgs, чтобы знать, где 
          //на форме опустили мышь в результате перетаскивания.

          int index = _richTextBox.GetCharIndexFromPosition(textBoxPosition);
          try
          {
            // If the drop point lies more than 20 px below the last character's line, or on or
            // below that line and to its right, the template goes at the end of the text instead
            // of at the nearest character index.
            var lastPosition = _richTextBox.GetPositionFromCharIndex(_richTextBox.Text.Length - 1);
            if (textBoxPosition.Y > lastPosition.Y + 20 || (textBoxPosition.Y >= lastPosition.Y && textBoxPosition.X > lastPosition.X))
              index = _richTextBox.TextLength;
          }
          catch(Exception exception)
          {
            Utils.LogErrorOnce("TelegramEditor.OnRichTextBoxDragDrop[lastPosition = _richTextBox.GetPositionFromCharIndex(_richTextBox.Text.Length - 1)]", exception, "");
            try
            {
              var lastPosition = _richTextBox.GetPositionFromCharIndex(_richTextBox.TextLength - 1);
              if (textBoxPosition.Y > lastPosition.Y + 20 || (textBoxPosition.Y >= lastPosition.Y && textBoxPosition.X > lastPosition.X))
                index = _richTextBox.Text.Length;
            }
            catch (Exception )
            {
              Utils.LogErrorOnce("TelegramEditor.OnRichTextBoxDragDrop[lastPosition = _richTextBox.GetPositionFromCharIndex(_richTextBox.TextLength - 1)]", exception, "");
            }
          }

          // The index is clamped to the text length before the Substring calls below.
          if (index > _richTextBox.Text.Length)
            index = _richTextBox.Text.Length;
          
          // Splices the template value in at the drop index. For example, text ABCDEF, index 2 and
          // value XY give ABXYCDEF, and a caret at 4 moves to 6 because it was after the insertion
          // point.
          string newText = index == 0 ? "" : _richTextBox.Text.Substring(0, index);
          newText += telTempl.Value;
          if (index < _richTextBox.Text.Length)
            newText += _richTextBox.Text.Substring(index);
          int selectionStart = _richTextBox.SelectionStart;
          if (selectionStart > index)
            selectionStart += telTempl.Value.Length;
          // The spliced text is box-relative; SetNewText adds the header back and starts an edit
          // session.
          SetNewText(newText, selectionStart);
        }
      }
      catch(Exception exception)
      {
        Utils.LogErrorOnce("TelegramEditor.OnRichTextBoxDragDrop", exception, "");
      } 
    }

    private void OnRichTextBoxContextMenuPopup(object sender, EventArgs e)
    {
      if (ReferenceEquals(null, _telegram))
        return;

      try
      {
        // Click handlers attached by earlier popups are detached before the item list is rebuilt.
        // The fixed items never get these handlers.
        for (int i = 0; i < _richTextBoxContextMenu.MenuItems.Count; i++)
        {
          var item = _richTextBoxContextMenu.MenuItems[i];
          item.Click -= OnFilterFlightAndTelegrmasByFlightNumberClick;
          item.Click -= OnIntelliSenseListTSMIClick;
          item.Click -= OnShowCoordinateOnMapClick;
          item.Click -= OnShowObjectOnMapClick;
          item.Click -= OnAddPointOnMapClick;
        }
        _richTextBoxContextMenu.MenuItems.Clear();
        // The fixed items always come first. IntelliSense suggestions and map actions are appended
        // after them, each group behind its own separator.
        _richTextBoxContextMenu.MenuItems.AddRange(new [] { _addToSpecialWordsMI, _addReplacementTemplateMI, _copyMISeparator, _copyMI, _cutMI, _pasteMI });
        var selStart = _richTextBox.SelectionStart;
        selStart += ReferenceEquals(null, _telegram) ? 0 : (ReferenceEquals(null, _telegram.TelegramField) ? 0 : _telegram.TelegramField.StartIndex);
        // Each suggestion's Item1 is the menu text and Item2 is stored in Tag.
        // OnIntelliSenseListTSMIClick inserts Tag.ToString() into the text.
        var items = _telegram.GetIntelliSenseList(selStart).ConvertAll(t => new ImageMenuItem() { Text = t.Item1, Tag = t.Item2 });
        if (items.Count  > 0)
        {
          _richTextBoxContextMenu.MenuItems.Add(_intelliSenseListSeparator);
          for (var i = 0; i < items.Count; i++)
            items[i].Click += OnIntelliSenseListTSMIClick;

          _richTextBoxContextMenu.MenuItems.AddRange(items.ToArray());
        }

        var mapWindow = App.Current.GetElement<MapWindow>("MapChartWindow");
        // Map-related items are offered only when a map window is registered.
        if (ReferenceEquals(null, mapWindow))
          return;

        var telPosInfo = _telegram.GetTelegramPositionInfo(selStart);
        // The field at the caret is used; if the caret is in no field, the field just to its left
        // is used, but only when CloseToLeft is set.
        if (ReferenceEquals(null, telPosInfo.On) && !telPosInfo.CloseToLeft)
          return;

        var cf = ReferenceEquals(null, telPosInfo.On) ? telPosInfo.Left : telPosInfo.On;
        var searchable = new List<object>();
        var field07 = cf.GetParentField<Field07Field>();
        var pointField = cf.GetParentField<PointField>();
        var traceField = cf.GetParentField<TraceField>();
        var zoneField = cf.GetParentField<ZoneField>();
        var coordinateField = cf.GetParentField<CoordinateField>();
        // A flight-number field gets only the filter item, and the method returns early so no map
        // items follow.
        if (!ReferenceEquals(field07, null))
        {
          _richTextBoxContextMenu.MenuItems.Add(new SeparatorMenuItem());
          var filterItem = new ImageMenuItem(string.Format("Отфильтровать планы и сообщения по \"{0}\"", field07.FlightNumber.Value)) { Tag = field07.FlightNumber.Value };
          filterItem.Click += OnFilterFlightAndTelegrmasByFlightNumberClick;
          filterItem.Image = Resources.AllImages["zoom.png"];
          _richTextBoxContextMenu.MenuItems.Add(filterItem);
          return;
        }
        if (!ReferenceEquals(pointField, null))
        {
          // A point that diagnostics report as not found gets an "add to map" item instead of a
          // search. Otherwise FindPointOnMap is called, and either the single resolved point or
          // all candidate points become searchable.
          var needDefaultSearchable = true;
          if (!ReferenceEquals(pointField.Diagnostics, null))
          {
            var record = pointField.Diagnostics.Records.Find(r => r.Content == DiagnosticRecordContent.PointNotFound);
            if (!ReferenceEquals(record, null))
            {
              needDefaultSearchable = false;
              _richTextBoxContextMenu.MenuItems.Add(new SeparatorMenuItem());
              var addItem = new ImageMenuItem(string.Format("Добавить точку \"{0}\" на карту", pointField.Point.ToString())) { Tag = pointField.Point };
              addItem.Click += OnAddPointOnMapClick;
              addItem.Image = Resources.AllImages["add.png"];
              _richTextBoxContextMenu.MenuItems.Add(addItem);
            }
          }
          if (needDefaultSearchable)
          {
            pointField.FindPointOnMap();
            if (!ReferenceEquals(pointField.Point, null))
              searchable.Add(pointField.Point);
            else
              searchable.AddRange(pointField.Points);
          }
        }
        else if (!ReferenceEquals(traceField, null))
        {
          var airway = traceField.Airway;
          if (!ReferenceEquals(airway, null))
            searchable.Add(airway);
        }
        else if (!ReferenceEquals(zoneField, null))
        {
          zoneField.FindZoneOnMap();
          var zone = zoneField.AirspaceVolume;
          if (!ReferenceEquals(zone, null))
            searchable.Add(zone);
        }
        else if (cf.FieldType == FieldType.Point || cf.FieldType == FieldType.Point || cf.FieldType == FieldType.Point || cf.FieldType == FieldType.Point)
          searchable.AddRange(Map.Current.FindPoints(cf.Value));
        else if (cf.FieldType == FieldType.Trace)
        {
          var airway = Map.Current.FindAirway(cf.Value);
          if (!ReferenceEquals(airway, null))
            searchable.Add(airway);
        }
        else if (cf.FieldType == FieldType.SpecialWord)
        {
          if ((cf as SpecialWordField).SpecialWord.Type == SpecialWordType.RouteName)
          {
            var route = Map.Current.FindRoute(cf.Value);
            if (!ReferenceEquals(route, null))
              searchable.Add(route);
          }
        }
        else if (cf.FieldType == FieldType.Zone)
        {
          var zone = Map.Current.FindVolume(cf.Value);
          if (!ReferenceEquals(zone, null))
            searchable.Add(zone);
        }
        else if (!ReferenceEquals(coordinateField, null))
          searchable.Add(coordinateField.Coordinate);

        if (searchable.Count <= 0)
          return;
        _richTextBoxContextMenu.MenuItems.Add(_showCoordinateOnMapSeparator);
        var cs = "";
        var search = "";
        for (int i = 0; i < searchable.Count; i++)
        {
          var obj = searchable[i];
          var byRE = false;
          // If the map window has search text for the object, the item selects that object on the
          // map. Otherwise a Coordinate is formatted as Telegram11a text and sent to the map's
          // bottom text box.
          search = mapWindow.GetSearchTextForObject(obj);
          if (!string.IsNullOrEmpty(search))
          {
            byRE = true;
            cs = obj.ToString();
          }
          else if (obj is Coordinate)
            cs = search = CoordinateFormat.Telegram11a.ToString((Coordinate)obj);
          var item = new ImageMenuItem(string.Format("Показать \"{0}\" на карте", cs)) { Tag = search };
          if (byRE)
          {
            item.Tag = obj;
            item.Click += OnShowObjectOnMapClick;
          }
          else
            item.Click += OnShowCoordinateOnMapClick;
          item.Image = Resources.AllImages["map_go.png"];
          _richTextBoxContextMenu.MenuItems.Add(item);
        }
      }
      catch (Exception ex)
      {
        Utils.LogErrorOnce("TelegramEditor.OnRichTextBoxContextMenuPopup", ex, "");
      }
    }

    private void OnFilterFlightAndTelegrmasByFlightNumberClick(object sender, EventArgs e)
    {
      try
      {
        // The Tag holds the flight number stored when the popup built this item. It is applied as
        // the common filter of both the telegrams list and the flights list, when each exists.
        var str = (sender as ImageMenuItem).Tag as string;

        var tlw = App.Current.GetElement<TelegramsListWindow>("TelegramsListWindow");
        if (!ReferenceEquals(null, tlw))
          tlw.TelegramsHandler.SpecialListView.SetCommonFilter(str);

        var flw = App.Current.GetElement<FlightsListWindow>("FlightsListWindow");
        if (!ReferenceEquals(null, flw))
          flw.FlightsHandler.SpecialListView.SetCommonFilter(str);
      }
      catch (Exception exception)
      {
        Utils.Log.Add(exception);
      }
    }

    void UnselectSelectedObjects()
    {
      if (_selectedObjects.Count == 0)
        return;

      _selectedObjects.Clear();

      var mapChartManager = App.Current.GetElement<MapChartManager>("MapChartManager");
      if (ReferenceEquals(null, mapChartManager))
        return;

      // All map selections this editor made are released in one call, using the editor itself as
      // the appender key.
      mapChartManager.UnselectAllObjectsForSpecifiedAppender(this);
    }
    private void OnShowObjectOnMapClick(object sender, EventArgs e)
    {
      try
      {
        var tag = (sender as ImageMenuItem).Tag;
        if (ReferenceEquals(null, tag))
          return;
        var mapChartManager = App.Current.GetElement<MapChartManager>("MapChartManager");
        if (ReferenceEquals(null, mapChartManager))
          return;
        // An object already selected is first removed and unselected, then added and selected
        // again.
        if (_selectedObjects.ContainsByRE(tag))
        {
          _selectedObjects.Remove(tag);
          mapChartManager.UnSelectObject(tag, this);
        }
        _selectedObjects.Add(tag);
        mapChartManager.SelectObject(tag, this, true);
      }
      catch (Exception exception)
      {
        Utils.Log.Add(exception);
      }
    }

    private void OnShowCoordinateOnMapClick(object sender, EventArgs e)
    {
      try
      {
        // The Tag is a search string, either from the map window or a Telegram11a coordinate, and
        // it is placed in the map's bottom text box.
        var str = (sender as ImageMenuItem).Tag as string;

        var mapWindow = App.Current.GetElement<MapWindow>("MapChartWindow");
        if (!ReferenceEquals(null, mapWindow))
          mapWindow.SetBottomToolStripTextBox(str);
      }
      catch (Exception exception)
      {
        Utils.Log.Add(exception);
      }
    }

    private void OnIntelliSenseListTSMIClick(object sender, EventArgs e)
    {
      if (ReferenceEquals(null, _telegram))
        return;

      try
      {
        // The caret is converted to a telegram offset by adding TelegramField.StartIndex.
        var selStart = _richTextBox.SelectionStart;
        selStart += ReferenceEquals(null, _telegram.TelegramField) ? 0 : _telegram.TelegramField.StartIndex;

        var telPosInfo = _telegram.GetTelegramPositionInfo(selStart);
        if (ReferenceEquals(null, telPosInfo.On) && !telPosInfo.CloseToLeft)
          return;

        Field cf = null;
        var field = ReferenceEquals(null, telPosInfo.On)
                      ? telPosInfo.Left
                      : telPosInfo.On;
        // A point nested inside another point is replaced by its owner, so the replacement covers
        // the outer point field.
        if (!ReferenceEquals(field, null))
          if (field.FieldType == FieldType.Point &&
                !ReferenceEquals(field.Owner, null) &&
                field.Owner.FieldType == FieldType.Point)
            field = field.Owner;

        PointField pointField = null;
        // Only a point field with at least one candidate point, or a special word, can be
        // replaced. Anything else ends the method without changing text.
        if (!ReferenceEquals(field, null) && field.FieldType == FieldType.Point)
        {
          pointField = (PointField)field;
          if (!ReferenceEquals(pointField.Points, null) && pointField.Points.Count > 0)
            cf = pointField;
        }
        if (!ReferenceEquals(field, null) && field.FieldType == FieldType.SpecialWord)
          cf = field;
        if (ReferenceEquals(cf, null))
          return;

        var s = "";
        if (sender is ToolStripMenuItem)
          s = ((ToolStripMenuItem)sender).Tag.ToString();
        if (sender is MenuItem)
          s = ((MenuItem)sender).Tag.ToString();

        if (pointField == null)
          field = cf;
        else
          field = pointField[FieldType.Point, false] ?? pointField;
        selStart = ReferenceEquals(null, _telegram.TelegramField) ? 0 : _telegram.TelegramField.StartIndex;
        // Telegram offsets are converted back to box offsets. With StartIndex 40 and a field
        // spanning 52 to 57, the box range 12 to 17 is replaced; a 4-letter suggestion then leaves
        // the caret at 16.
        var sIndex = field.StartIndex - selStart;
        var eIndex = field.End - selStart;
        var newText = _richTextBox.Text.Substring(0, sIndex) + s + _richTextBox.Text.Substring(eIndex);
        SetNewText(newText, sIndex + s.Length);
      }
      catch (Exception exception)
      {
        Utils.Log.Add(exception);
      }
    }

    private void OnAddPointOnMapClick(object sender, EventArgs e)
    {
      try
      {
        var mapPoint = (sender as ImageMenuItem).Tag as MapPoint;
        var window = new AddMapPointWindow();
        window.TryFillValues(mapPoint.Code);
        window.PointCoordinate = CoordinateFormat.Telegram15sp.ToString(mapPoint);
        window.ShowDialogForm(() =>
          {
            if (ReferenceEquals(null, window.Form) || window.Form.DialogResult != DialogResult.OK)
              return;
            var newPoint = window.GetMapPoint();
            Map.Current.Points.Add(newPoint);
            ForceReparse();
          }, null, false, false, false, FormBorderStyle.SizableToolWindow, this, "AddMapPointWindow", null, false);
      }
      catch (Exception exception)
      {
        Utils.Log.Add(exception);
      }
    }

    private void OnRichTextBoxPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      // Ctrl+P is handled before the null-telegram check, and ShowPrintDialog returns on its own
      // when there is no telegram.
      if (e.Control && e.KeyCode == Keys.P)
      {
        ShowPrintDialog();
        return;
      }
      if (ReferenceEquals(null, _telegram))
        return;
      try
      {
        if (e.Control && e.KeyCode == Keys.S)
          ShowSaveDialog();
        if (e.Control && e.KeyCode == Keys.A)
          _richTextBox.SelectAll();
        if (e.Control && (e.KeyCode == Keys.C || e.KeyCode == Keys.Insert))
          CopyToClipboard();
        // Both Ctrl+V and Shift+Insert paste, and both Ctrl+X and Shift+Delete cut. On Linux a
        // plain Delete goes through ExecuteDelete, so the deletion also passes through SetNewText.
        if ((e.Control && e.KeyCode == Keys.V) || (e.Shift && e.KeyCode == Keys.Insert))
          PasteFromClipboard();
        if ((e.Control && e.KeyCode == Keys.X) || (e.Shift && e.KeyCode == Keys.Delete))
          CutToClipboard();
        else if (e.KeyCode == Keys.Delete && RunSettings.Linux)
          ExecuteDelete();
      }
      catch (Exception ex)
      {
        Utils.LogErrorOnce("TelegramEditor.OnRichTextBoxPreviewKeyDown", ex, "");
      }
    }

    /// <summary>
    /// Copying only reads the selection, so unlike paste and cut it also works in read-only mode.
    /// </summary>
    private void CopyToClipboard()
    {
      var txt = _richTextBox.SelectedText;
      if (string.IsNullOrEmpty(txt))
        return;
      try
      {
        Clipboard.SetText(txt);
      }
      catch (Exception exception)
      {
        Utils.Log.Add(exception);
      }
    }

    private void PasteFromClipboard()
    {
      if (_richTextBox.ReadOnly)
        return;

      try
      {
        var str = _richTextBox.Text;
        var addStr = Clipboard.GetText();
        // CRLF line breaks are turned into LF before insertion, and an empty clipboard changes
        // nothing.
        if (!string.IsNullOrEmpty(addStr))
          addStr = addStr.Replace("\r\n", "\n");
        if (string.IsNullOrEmpty(addStr))
          return;
        // The pasted text replaces the selection, and the caret lands after it. For example, HELLO
        // WORLD with a selection at 6 of length 5 and a clipboard of THERE gives HELLO THERE with
        // the caret at 11.
        var selectionStart = _richTextBox.SelectionStart + addStr.Length;
        var insPos = _richTextBox.SelectionStart;
        if (insPos > str.Length)
          insPos = str.Length;
        var newStr = insPos == 0 ? "" : str.Substring(0, insPos);
        newStr += addStr;
        insPos = _richTextBox.SelectionStart + _richTextBox.SelectionLength;
        if (insPos < str.Length)
          newStr += str.Substring(insPos);
        SetNewText(newStr, selectionStart);
      }
      catch (Exception ex)
      {
        Utils.LogErrorOnce("TelegramEditor.PasteFromClipboard", ex, "");
      }
    }

    private void CutToClipboard()
    {
      if (_richTextBox.ReadOnly)
        return;

      try
      {
        var selStart = _richTextBox.SelectionStart;
        var selLength = _richTextBox.SelectedText.Length;
        if (selLength > 0)
        {
          var selText = _richTextBox.Text.Substring(selStart, selLength);
          if (!string.IsNullOrEmpty(selText))
          {
            // If the clipboard cannot be written, the method returns before removing the selected
            // text.
            try
            {
              Clipboard.SetText(selText);
            }
            catch (Exception exception)
            {
              Utils.Log.Add(exception);
              return;
            }
            var str = _richTextBox.Text.Substring(0, selStart) + _richTextBox.Text.Substring(selStart + selLength);
            SetNewText(str, selStart);
          }
        }
      }
      catch (Exception ex)
      {
        Utils.LogErrorOnce("TelegramEditor.CutToClipboard", ex, "");
      }
    }

    private void ExecuteDelete()
    {
      if (_richTextBox.ReadOnly)
        return;

      try
      {
        var selStart = _richTextBox.SelectionStart;
        var selLength = _richTextBox.SelectionLength;
        // With no selection, one character at the caret is removed. For example, ABC with the
        // caret at 0 becomes BC.
        if (selLength == 0)
          selLength = 1;
        if (selStart < _richTextBox.Text.Length - 1)
        {
          var str = _richTextBox.Text.Substring(0, selStart) + _richTextBox.Text.Substring(selStart + selLength);
          SetNewText(str, selStart);
        }
      }
      catch (Exception ex)
      {
        Utils.LogErrorOnce("TelegramEditor.ExecuteDelete", ex, "");
      }
    }

    private void AppendFromFile()
    {
      if (_openFileDialog.ShowDialog() != DialogResult.OK)
        return;
      var fileName = _openFileDialog.FileName;
      {
        var form = new AppendFromFileForm();
        form.TelegramEditorMode = true;
        form.OpenFileName = fileName;
        WindowsHandler.ShowDialogForm(form, () =>
          {
            try
            {
              // The chosen content is appended to the end of the box text, and the caret is put at
              // position 0.
              if (form.DialogResult == DialogResult.OK)
              {
                var str = form.SelectedContent;
                form.Dispose();
                var newStr = _richTextBox.Text + str;
                SetNewText(newStr, 0);
              }
            }
            catch (Exception ex)
            {
              Utils.Log.Add(ex);
            }
          }, null, "AppendFromFileForm", null);
      }
    }

    private void AddToTemplates()
    {
      string templateContent;
      // With nothing selected, the whole box text becomes the template content.
      if (_richTextBox.SelectionLength == 0)
        templateContent = _richTextBox.Text;
      else
      {
        try
        {
          templateContent = _richTextBox.SelectedText;
        }
        catch
        {
          // If reading the selection throws, the lengths and selection bounds are written to the
          // console and no window is shown.
          var info = string.Format("_richTextBox.Text.Length = {0}; {1} + {2}; {3}", _richTextBox.Text.Length, _richTextBox.SelectionStart, _richTextBox.SelectionLength, _richTextBox.SelectedText.Length);
          Utils.WriteLineToConsole(info);
          return;
        }
      }
      var addTemplateWindow = new AddTemplateWindow();
      addTemplateWindow.Content = templateContent;
      addTemplateWindow.ShowDialogForm(() =>
        {
          try
          {
            if (addTemplateWindow.Form.DialogResult == DialogResult.OK)
            {
              templateContent = addTemplateWindow.Content;
              var name = addTemplateWindow.TemplateName;
              var description = addTemplateWindow.Description;
              var group = addTemplateWindow.Group;
              var template = ZENDALOR.TelegramTemplate.Create(name, description, templateContent, group);
              TelegramTemplate.Templates.Add(template);
            }
          }
          catch (Exception ex)
          {
            Utils.Log.Add(ex);
          }
        }, null, false, false, true, FormBorderStyle.SizableToolWindow, this, "AddTemplateWindow", null, true);
    }

    private void AddReplacementTemplate()
    {
      if (_richTextBox.SelectedText.Length == 0)
        return;
      var selectedText = _richTextBox.SelectedText;
      var form = new AddReplacementTemplateWindow();
      form.SearchText = selectedText;
      form.ShowDialogForm(() =>
        {
          try
          {
            if (form.Form.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
              // The search text and replacement variants from the window become a new SpecialWord
              // in the global SpecialWords list.
              var newSpecWord = new SpecialWord(form.SearchText, form.ReplaceVariants);
              SpecialWord.SpecialWords.Add(newSpecWord);
            }
          }
          catch (Exception ex)
          {
            Utils.Log.Add(ex);
          }
        }, null, false, false, true, FormBorderStyle.SizableToolWindow, this, "AddReplacementTemplateWindow", null, true);
    }

    private void AddToSpecialWords()
    {
      if (_richTextBox.SelectedText.Length == 0)
        return;
      var selectedText = _richTextBox.SelectedText;
      var form = new AddSpecialWordWindow();
      form.SearchText = selectedText;
      form.ShowDialogForm(() =>
      {
        try
        {
          if (form.Form.DialogResult == System.Windows.Forms.DialogResult.OK)
          {
            var newSpecWord = new SpecialWord(form.Type, form.SearchText);
            SpecialWord.SpecialWords.Add(newSpecWord);
            // When the new word is linked to a map point, its search text is also added to that
            // point's names, unless the point already has it.
            if (!ReferenceEquals(null, form.LinkedObject) && form.LinkedObject is MapPoint)
            {
              var mp = form.LinkedObject as MapPoint;
              if(!mp.Names.Contains(newSpecWord.SearchText))
                mp.Names.Add(newSpecWord.SearchText);
            }
            
          }
        }
        catch (Exception ex)
        {
          Utils.Log.Add(ex);
        }
      }, null, false, false, true, FormBorderStyle.SizableToolWindow, this, "AddSpecialWordWindow", null, true);
    }
    
    private void ShowSaveDialog()
    {
      if (ReferenceEquals(null, _telegram))
        return;
      if (_saveFileDialog.ShowDialog() != DialogResult.OK) 
        return;
      try
      {
        // The saved text follows the current view: source text in source view, otherwise the
        // parsed text. It is written in _encoding, and write errors are only logged.
        var str = _showSourceText ? _telegram.SourceText : _telegram.Text;
        File.WriteAllText(_saveFileDialog.FileName, str, _encoding);
      }
      catch (Exception exception)
      {
        BaseCommonLibrary.Utils.Log.Add(exception);
      }
    }

    private void ShowPrintDialog(bool showPreview = false)
    {
      if (ReferenceEquals(null, _telegram))
        return;

      // Source view prints the raw source text. Otherwise HTML is printed, taken from the report
      // maker or, when none is set, from the telegram itself.
      if (_showSourceText)
      {
        ReportService.Print(_telegram.SourceText, false, showPreview, false);
        return;
      }

      ReportService.Print(ReferenceEquals(_reportMaker, null) ? _telegram.GetHTMLText() : _reportMaker.GetHtmlReport(_telegram), false, showPreview, false);
    }

    public void SelectField(Field field)
    {
      if (ReferenceEquals(null, field))
        return;
      try
      {
        // The field's telegram offset is turned into a box offset by subtracting a positive
        // TelegramField.StartIndex, and the field's length is selected.
        var selStart = field.StartIndex;
        if (!ReferenceEquals(null, _telegram.TelegramField) && _telegram.TelegramField.StartIndex > 0)
          selStart -= _telegram.TelegramField.StartIndex;
        _richTextBox.Select(selStart, field.Length);
      }
      catch (Exception exception)
      {
        BaseCommonLibrary.Utils.Log.Add(exception);
      }
    }

    public void UpdateView()
    {
      UpdateRtf();
      UpdateReadOnlyStates();
      UpdateStructureTree();
      UpdateButtonsStates();
      _telegramHeaderEditor.UpdateData();
    }
    private void UpdateRtf()
    {
      // The TextChanged handler is detached while Rtf is replaced, so redrawing does not count as
      // a user edit and restart the debounce. It is attached again at the end.
      _richTextBox.TextChanged -= OnRichTextBoxTextChanged;
      var oldReadOnly = _richTextBox.ReadOnly;
      // The box is made read-only for the assignment and then put back exactly as it was.
      if (!_richTextBox.ReadOnly)
        _richTextBox.ReadOnly = true;
      try
      {
        var str = ReferenceEquals(null, _telegram) ? "" : _telegram.GetRTFText(_showSourceText);
        // The assignment is skipped when the RTF is identical.
        if (!_richTextBox.Rtf.Equals(str))
          _richTextBox.Rtf = str;
      }
      catch (Exception ex)
      {
        Utils.LogErrorOnce("TelegramEditor.UpdateRtf", ex, "");
      }
      if (_richTextBox.ReadOnly != oldReadOnly)
        _richTextBox.ReadOnly = oldReadOnly;
      _telegramHeaderEditor.UpdateData();
      _richTextBox.TextChanged += OnRichTextBoxTextChanged;
    }
    #endregion //

    #region TextChanged
    /// <summary>
    /// Rebuilds full telegram text from box text by putting back the header part that precedes
    /// TelegramField.StartIndex. With StartIndex 0 or no field, the text is returned unchanged.
    /// </summary>
    private string GetNewTextWithHeader(string newText)
    {
      if (!ReferenceEquals(null, _telegram) && !ReferenceEquals(null, _telegram.TelegramField) && _telegram.TelegramField.StartIndex > 0)
        return _telegram.Text.Substring(0, _telegram.TelegramField.StartIndex) + newText;
      return newText;
    }
    private void SetNewTelegramText(string newText)
    {
      if (ReadOnly)
        return;

      try
      {
        // _lastChangeTime is stamped only when the telegram reports that it took the text, and any
        // parse result carrying an older stamp is then ignored.
        if (_telegram.SetNewText(newText, false))
        {
          _lastChangeTime = DateTime.UtcNow;
          ControlsAndWindows.Common.GuiUtils.BeginInvoke(this, UpdateButtonsStates);
        }
      }
      catch (Exception ex)
      {
        Utils.LogErrorOnce("TelegramEditor.SetNewTelegramText", ex, "");
      }
    }
    /// <summary>
    /// Shared path for every programmatic edit. It opens an edit session, stores the text,
    /// re-renders, places the caret, and starts a parse with false because the telegram already
    /// holds the new text.
    /// </summary>
    private void SetNewText(string newText, int selectionStart, bool textAlreadyWithHeader = false)
    {
      BeginEdit();
      SetNewTelegramText(textAlreadyWithHeader ? newText : GetNewTextWithHeader(newText));
      UpdateRtf();
      UpdateStructureTree();
      _richTextBox.Select(selectionStart, 0);
      _richTextBox.Focus();
      StartUpdate(false);
    }

    private void UndoRedo(bool undo)
    {
      // && binds tighter than ||, so this returns when read-only, or when undo is asked with
      // nothing to undo, or redo with nothing to redo.
      if (ReadOnly || undo && !_telegram.ChangesHistory.CanUndo || (!undo && !_telegram.ChangesHistory.CanRedo))
        return;
      try
      {
        // The change record is read before applying it, so its offsets describe the edit being
        // undone or redone.
        var od = undo ? _telegram.ChangesHistory.GetFirstUndo() : _telegram.ChangesHistory.GetFirstRedo();
        if (undo)
          _telegram.Undo();
        else
          _telegram.Redo();
        var selectionStart = _richTextBox.SelectionStart;
        UpdateRtf();
        UpdateStructureTree();
        // The caret is moved by the size difference of the change. With Start 10, NewEnd 15,
        // OldText of 2 and NewText of 5 characters, a caret at 20 moves to 17, one at 12 snaps to
        // 10, and one at 5 stays where it is.
        if (selectionStart >= od.Start)
        {
          if (selectionStart >= od.NewEnd)
            selectionStart += od.OldText.Length - od.NewText.Length;
          else
            selectionStart = od.Start;
        }
        _richTextBox.Select(selectionStart, 0);
        _richTextBox.Focus();
        UpdateButtonsStates();
      }
      catch (Exception ex)
      {
        Utils.LogErrorOnce("TelegramEditor.UndoRedo; undo=" + undo, ex, "");
      }
    }
    private void UpdateCharset()
    {
      _charsetCMS.Items.Clear();
      if (ReferenceEquals(null, _telegram))
        return;
      _charsetTSDDB.Text = _telegram.Charset.GetEnumDescription();
      // The menu offers conversion to the other charset, and both for Mixed; any other charset
      // value leaves the menu empty.
      switch (_telegram.Charset)
      {
        case TelegramCharset.Rus:
          _charsetCMS.Items.Add(_convertToLatCharsetTSMI);
          break;
        case TelegramCharset.Lat:
          _charsetCMS.Items.Add(_convertToRusCharsetTSMI);
          break;
        case TelegramCharset.Mixed:
          _charsetCMS.Items.Add(_convertToRusCharsetTSMI);
          _charsetCMS.Items.Add(_convertToLatCharsetTSMI);
          break;
          
      }
    }

    private void ChangeCharset(TelegramCharset newCharset)
    {
      // Mixed is never a conversion target.
      if (ReferenceEquals(null, _telegram) || newCharset == TelegramCharset.Mixed)
        return;
      try
      {
        var selStart = _richTextBox.SelectionStart;
        // The whole telegram text, header included, is transliterated, so SetNewText is told the
        // text already has its header.
        var str = newCharset == TelegramCharset.Rus ? Utils.TransliterateToRus(_telegram.Text) : Utils.TransliterateToLat(_telegram.Text);
        SetNewText(str, selStart, true);
      }
      catch (Exception exception)
      {
        Utils.Log.Add(exception);
      }
    }
    #endregion //TextChanged

    #region UpdateIfStopped

    private void OnRichTextBoxTextChanged(object sender, EventArgs e)
    {
      // Read-only changes come only from rendering and are not treated as edits.
      if (ReadOnly)
        return;
      try
      {
        // The box's own undo buffer is cleared after every change, so undo and redo always come
        // from the telegram's ChangesHistory.
        _richTextBox.ClearUndo();
      }
      catch (Exception ex)
      {
        Utils.LogErrorOnce("TelegramEditor.OnRichTextBoxTextChanged[_richTextBox.ClearUndo]", ex, "");
      }
      if (ReferenceEquals(null, _telegram))
        return;
      BeginEdit();
      // Any parse already running or queued is marked as cancelled, because its text is now out of
      // date.
      if (!ReferenceEquals(null, _telegramChangedEventArgs))
        _telegramChangedEventArgs.CancelObject.Canceled = true;
      // The reparse is debounced. Each keystroke pushes the one-shot timer back by _delay (1000
      // ms), so parsing starts only after a one-second pause in typing. The infinite period keeps the
      // timer from repeating.
      _timer.Change(_delay, Timeout.InfiniteTimeSpan);
    }


    public void BeginEdit()
    {
      // A session opens at most once; while _editMode is true, further edits keep the original
      // undo snapshot.
      if (ReferenceEquals(null, _telegram) || _editMode)
        return;
      _undoListCount = _telegram.ChangesHistory.UndoList.Count;
      _telegram.IsEditing = true;
      EditMode = true;
    }

    public void EndEdit(bool cancel)
    {
      if (!_editMode)
        return;
      if (cancel)
      {
        if (!ReferenceEquals(null, _telegram))
        {
          // Cancel undoes changes until the undo list is back to the snapshot length and drops the
          // redo list, leaving the telegram as it was when the session began. It then re-renders
          // and reparses.
          while(_telegram.ChangesHistory.UndoList.Count > _undoListCount)
            _telegram.Undo(_undoListCount);
          _telegram.ChangesHistory.RedoList.Clear();
        }
        UpdateRtf();
        UpdateStructureTree();
        StartUpdate(false);
      }
      _undoListCount = -1;
      if (!ReferenceEquals(null, _telegram))
      {
        _telegram.IsEditing = false;
        // Only an accepted edit marks the telegram as locally changed.
        if (!cancel)
          _telegram.LocalChange = true;
      }
      EditMode = false;
      UpdateButtonsStates();
      if (!ReferenceEquals(null, _telegram))
      {
        // An accepted edit is handed to TelegramManager.UpdateTelegram, while a cancelled one only
        // raises the updated event with reason TelegramTextChanged.
        if (!cancel)
          TelegramManager.Current.UpdateTelegram(_telegram, new TelegramChangedEventArgs(_telegram, TelegramUpdatedReason.TelegramTextChanged));
        else
          TelegramManager.RaiseTelegramUpdatedEvent(_telegram, TelegramUpdatedReason.TelegramTextChanged);
      }
    }

    private void StartUpdate(bool callUpdateTelegram = true)
    {
      if (ReferenceEquals(null, _telegram))
        return;

      try
      {
        // Both editors stay read-only while a parse runs. UpdateReadOnlyStates in
        // OnWorkerRunWorkerCompleted restores them once no restart is pending.
        _richTextBox.ReadOnly = _telegramHeaderEditor.ReadOnly = true;
        if(callUpdateTelegram)
          SetNewTelegramText(GetNewTextWithHeader(_richTextBox.Text));
        // The request carries the current _lastChangeTime in Tag, so its result can later be
        // matched against newer edits.
        var args = new TelegramChangedEventArgs()
        {
          Telegram = _telegram,
          UpdateReson = TelegramUpdatedReason.TelegramTextChanged,
          Tag = _lastChangeTime
        };
        // A busy worker cannot be started again, so the new request is parked and the running one
        // is cancelled. The completion handler then starts the parked request.
        if (_worker.IsBusy)
        {
          _restartWorkerArgs = args;
          _telegramChangedEventArgs.CancelObject.Canceled = true;
          _worker.CancelAsync();
        }
        else
          _worker.RunWorkerAsync(_telegramChangedEventArgs = args);
      }
      catch (Exception ex)
      {
        Utils.LogErrorOnce("TelegramEditor.StartUpdate", ex, "");
      }
    }

    private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
    {
      if (ReferenceEquals(null, _telegram))
        return;
      try
      {
        var worker = (BackgroundWorker)sender;
        var args = (TelegramChangedEventArgs)e.Argument;
        // This runs on the worker thread and parses the _telegram field directly, not
        // args.Telegram.
        TelegramManager.Current.HandleTelegram(_telegram, args);

        _telegram.UpdateStatus();
        e.Result = args;
        // Cancellation is reported after the work has finished, so a cancelled run still completes
        // the parse but its result is not applied.
        if (worker.CancellationPending || args.CancelObject.Canceled)
          e.Cancel = true;
      }
      catch (Exception ex)
      {
        Utils.LogErrorOnce("TelegramEditor.OnWorkerDoWork", ex, "");
      }
    }

    private void OnWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      try
      {
        _telegramChangedEventArgs = null;
        // Cancelled or Error is checked before Result is read, because
        // RunWorkerCompletedEventArgs.Result throws in those cases. The Tag comparison then
        // rejects results parsed from text older than the latest change.
        if (!e.Cancelled && ReferenceEquals(e.Error, null) && !ReferenceEquals(e.Result, null) && (DateTime)((TelegramChangedEventArgs)e.Result).Tag == _lastChangeTime)
        {
          // The caret position is kept across re-rendering so that a reparse does not move the
          // cursor.
          var selectionStart = _richTextBox.SelectionStart;
          UpdateRtf();
          UpdateStructureTree();
          if (!ReferenceEquals(_diagnosticsWindow, null))
            _diagnosticsWindow.UpdateErrorsList();
          _richTextBox.Select(selectionStart, 0);
          _richTextBox.Focus();
        }

        // With no parked request, the read-only states set by StartUpdate are restored; otherwise
        // the parked request starts at once and the box stays read-only.
        if (ReferenceEquals(_restartWorkerArgs, null))
          UpdateReadOnlyStates();
        else
        {
          var args = _restartWorkerArgs;
          _restartWorkerArgs = null;
          _worker.RunWorkerAsync(_telegramChangedEventArgs = args);
        }
      }
      catch (Exception ex)
      {
        Utils.LogErrorOnce("TelegramEditor.OnWorkerRunWorkerCompleted", ex, "");
      }
    }
    #endregion //UpdateIfStopped

    #region HideShowControls
    private void ShowTemplatesWindow(bool applyAfterStartup = false)
    {
      var window = Arm.Current.GetElement<TelegramTemplatesWindow>("TelegramTemplatesWindow");
      if (ReferenceEquals(null, window))
        return;

      SplitContainer splitContainer = null;
      var isFirstPanel = true;
      GetTTW(window, ref splitContainer, ref isFirstPanel);
      if (ReferenceEquals(null, splitContainer))
        return;

      // At startup the saved collapsed state is applied; a missing or non-bool setting is ignored
      // by the empty catch. Otherwise the panel is toggled and the new state is saved.
      if (applyAfterStartup)
      {
        try
        {
          var isCollapsed = (bool)Utils.SettingsDictionary["TelegramTemplatesWindowCollapsed"];
          if (isFirstPanel)
            splitContainer.Panel1Collapsed = isCollapsed;
          else
            splitContainer.Panel2Collapsed = isCollapsed;
        }
        catch
        {
        }
      }
      else
      {
        if (isFirstPanel)
        {
          splitContainer.Panel1Collapsed = !splitContainer.Panel1Collapsed;
          Utils.SettingsDictionary["TelegramTemplatesWindowCollapsed"] = splitContainer.Panel1Collapsed;
        }
        else
        {
          splitContainer.Panel2Collapsed = !splitContainer.Panel2Collapsed;
          Utils.SettingsDictionary["TelegramTemplatesWindowCollapsed"] = splitContainer.Panel2Collapsed;
        }
      }
    }

    /// <summary>
    /// Walks up the parents of the templates window to the nearest SplitterPanel. It reports that
    /// panel's SplitContainer and whether it is Panel1. When no SplitterPanel is found, sc keeps
    /// its incoming value, which the caller passes as null.
    /// </summary>
    private static void GetTTW(TelegramTemplatesWindow window, ref SplitContainer sc, ref bool firstPanel)
    {
      Control parent = window;
      while((parent = parent.Parent) != null)
        if (parent is SplitterPanel)
        {
          sc = parent.Parent as SplitContainer;
          firstPanel = ReferenceEquals(parent, sc.Panel1);
          return;
        }
    }

    #endregion //HideShowControls
  }
}
