/*
 * Shows analysed RPL files in a form with a file list on the left and the flights of the selected
 * file on the right. A presentation model stores the file list, creates the window and then raises
 * Event_ShowRPLFiles. The window's handler for that event shows the form and loads the files
 * through a ListViewHandler. Selecting a file raises Event_RPLFileSelectedChange and fills the
 * flights pane. The window subscribes to the model's event in its constructor and unsubscribes on
 * close, so the model must build the window before raising the event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;


using ZENDALOR;

namespace ControlsAndWindows.ARM_RPL
{
    public partial class RPLFilesProcessResultsWindow : Form
    {
        /// <summary>
        /// Source of the file list and of the show event this window listens to.
        /// </summary>
        protected RPLFilesProcessResults_PresentModel _PresentationModel;

        protected ListViewHandler _lvhRPLFiles;

        public RPLFilesProcessResultsWindow(RPLFilesProcessResults_PresentModel PresentationModel)
        {
            InitializeComponent();

            if (DesignMode) return;
            
            _PresentationModel = PresentationModel;

            _lvhRPLFiles = new ListViewHandler("AnalizedRPLFiles", true);

            // Every file is put into one group, whatever object is passed.
            _lvhRPLFiles.GetItemGroupMethod = delegate(object f) { return "Файлы"; };

            // Rows whose item is an RPLFile get their cell texts from
            // OnListItemUpdate_RPLFilesList, which looks cells up by the column names added next.
            _lvhRPLFiles.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(RPLFile), OnListItemUpdate_RPLFilesList));

            _lvhRPLFiles.Columns = new List<ColumnHeaderInfo>();
            _lvhRPLFiles.Columns.Add(new ColumnHeaderInfo() { Name = "FileName", Text = "Файл", DisplayIndex = 0, Width = 80 });
            _lvhRPLFiles.Columns.Add(new ColumnHeaderInfo() { Name = "AirCompany", Text = "", DisplayIndex = 1, Width = 60 });

            _lvhRPLFiles.AutoUpdateOnItemChanges = true;
            _lvhRPLFiles.SpecialListView = _lsvRPLFilesList;

            _lsvRPLFlightsInFileList.ImageKey = "table_multiple.png";

            // Runs after _PresentationModel is assigned, because the handlers subscribe to the
            // model's event.
            InitializeEventHandlers();
        }

        protected void InitializeEventHandlers()
        {
            _PresentationModel.Event_ShowRPLFiles += OnEvent_ShowRPLFiles;
            // Removing the handler on close stops the model from calling back into a closed form.
            this.FormClosed += delegate(object s, FormClosedEventArgs e) { _PresentationModel.Event_ShowRPLFiles -= OnEvent_ShowRPLFiles; };

            this.Shown += delegate(object s, EventArgs e)
            {
                // The flights pane starts with an empty list until a file is selected.
                _lsvRPLFlightsInFileList.RPLListToShow = new List<RPLFlight>();
            };

            this.button1.Click += delegate(object s, EventArgs e)
            {
                _lvhRPLFiles.UpdateList(null);
            };

            _lsvRPLFilesList.ListView.SelectedIndexChanged += OnEvent_SelectedRPLFileChange;
        }

        protected virtual void OnEvent_SelectedRPLFileChange(Object Sender, EventArgs e)
        {
            ListView lsv = _lsvRPLFilesList.ListView;

            // SelectedIndexChanged also fires when the old row is deselected and nothing is
            // selected; those calls are ignored.
            if (lsv.SelectedItems.Count == 0) return;

            // Only the first selected row counts, and its Tag is cast to RPLFile, so every row
            // must carry an RPLFile.
            RPLFile rplFile = (RPLFile)lsv.SelectedItems[0].Tag;

            RiseEvent_RPLFileSelectedChange(rplFile);

            _lsvRPLFlightsInFileList.RPLListToShow = rplFile.RPLFlights;
        }

        protected virtual void OnEvent_ShowRPLFiles(Object Sender, EventArgs_ShowRPLFiles ShowRPLFilesParams)
        {
            this.Show();

            // The list is filled from the model's RPLFiles, not from the event arguments.
            _lvhRPLFiles.SetItems(_PresentationModel.RPLFiles, null);
        }

        protected virtual void OnListItemUpdate_RPLFilesList(System.Windows.Forms.ListViewItem listViewItem, object item)
        {
            RPLFile file = (RPLFile)item;

            // A null item leaves the row unchanged; the cast above lets null through without
            // throwing.
            if(ReferenceEquals(item, null)){
                return;
            }

            // Only the name part is shown; for example, a FullFileName of C:\in\a.rpl gives a.rpl.
            FileInfo fileInfo = new FileInfo(file.FullFileName);

            if (listViewItem.SubItems.ContainsKey("FileName"))
            {
                listViewItem.SubItems["FileName"].Text = fileInfo.Name;
            }

            // Without syntax-parse data, the sender-code cell keeps whatever text it already had.
            if (listViewItem.SubItems.ContainsKey("AirCompany") && !ReferenceEquals(file.AnalizeData_SyntaxParseData, null))
            {
                listViewItem.SubItems["AirCompany"].Text = file.AnalizeData_SyntaxParseData.FileSenderCode_InFileHeader;
            }
        }

        public event EventHandler_RPLFileSelectedChange Event_RPLFileSelectedChange;
        public delegate void EventHandler_RPLFileSelectedChange(Object Sender, EventArgs_RPLFileSelectedChange RPLFileSelectedChangeParams);

        protected virtual void RiseEvent_RPLFileSelectedChange(ZENDALOR.RPLFile SelectedRPLFile)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            EventHandler_RPLFileSelectedChange Event = Event_RPLFileSelectedChange;
            if (!ReferenceEquals(Event, null))
            {
                EventArgs_RPLFileSelectedChange e = new EventArgs_RPLFileSelectedChange();
                e.SelectedRPLFile = SelectedRPLFile;
                Event(this, e);
            }
        }
    }

    public class EventArgs_RPLFileSelectedChange : EventArgs
    {

        public ZENDALOR.RPLFile SelectedRPLFile;
    }

    public class EventArgs_ShowRPLFiles : EventArgs
    {

        public List<RPLFile> RPLFiles;
    }

    public class RPLFilesProcessResults_PresentModel
    {

        protected Form _PresentationForm;

        protected List<RPLFile> _RPLFiles;

        protected RPLFile _SelectedRPLFile;

        #region Event EventHandler_ShowRPLFiles
        public event EventHandler_ShowRPLFiles Event_ShowRPLFiles;
        public delegate void EventHandler_ShowRPLFiles(object Sender, EventArgs_ShowRPLFiles ShowRPLFilesParams);
        protected virtual void RiseEvent_ShowRPLFiles(List<RPLFile> RPLFiles)
        {
            EventHandler_ShowRPLFiles Event = Event_ShowRPLFiles;
            if (!ReferenceEquals(Event, null))
            {
                EventArgs_ShowRPLFiles e = new EventArgs_ShowRPLFiles();
                e.RPLFiles = _RPLFiles;
                Event(this, e);
            }
        }
        #endregion

        public List<RPLFile> RPLFiles
        {
            get { return _RPLFiles; }
        }

        public RPLFile SelectedRPLFile {
            get { return _SelectedRPLFile; }
            set { _SelectedRPLFile = value; }
        }

        /// <summary>
        /// The list is stored before the window is built, because the window's handler reads
        /// RPLFiles. The window is built before the event is raised, because its constructor
        /// subscribes. Each call creates a new window.
        /// </summary>
        public void ShowAnalizedRPLFiles(List<RPLFile> RPLFilesToShow)
        {
            _RPLFiles = RPLFilesToShow;
            _PresentationForm = CreatePresentationView();
            RiseEvent_ShowRPLFiles(RPLFilesToShow);
        }

        protected Form CreatePresentationView()
        {
            return new RPLFilesProcessResultsWindow(this);
        }
    }
}
