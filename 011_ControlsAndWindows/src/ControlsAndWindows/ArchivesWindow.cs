/*
 * Shows telegrams, flights and log records for a past range in a docked tool window. The data
 * comes either from the data stores for a chosen range of days or from a compressed .pts session
 * file, and the window can write it back to a session file or pass it to the burn-dvd.sh script.
 * Each load runs in a BackgroundWorker whose DoWork starts a separate thread for the reading and
 * joins it, so the cancel path can abort that inner thread. Results go into the *DownloadList
 * copies first, and RunWorkerCompleted copies them into the evented lists shown by the list
 * handlers, the filter tree and the log window only when the run was not cancelled. The
 * constructor builds helpers in order: the handlers and toolbar boxes before the Initialize*SLW
 * methods that configure them, and all of it before InitializeEvents wires the events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Diagnostics;

using BaseCommonLibrary;
using ZENDALOR;

namespace ControlsAndWindows
{
    /// <summary>
    /// The left pane stacks the day-range picker and the export, disc and import buttons above the
    /// filter tree. The right pane has flights above telegrams, with a tab control of flight,
    /// telegram and log views beside them. Readonly fields can only be assigned in the constructor,
    /// so the constructor creates the toolbar boxes and the flights handler. _telegramsHandler
    /// stays writable because InitializeTelegramsSLW assigns it.
    /// </summary>
    public class ArchivesWindow : ToolWindow
    {
        /// <summary>
        /// Список телеграмм архива
        /// </summary>
        private readonly EventedList<Telegram> _telegrams = new EventedList<Telegram>();
        /// <summary>
        /// Список полетов архива
        /// </summary>
        private readonly EventedList<Flight> _flights = new EventedList<Flight>();
        /// <summary>
        /// Список записей логов
        /// </summary>
        private readonly EventedList<LogRecord> _logRecords = new EventedList<LogRecord>();
        /// <summary>
        /// Копия списка телеграмм архива при загрузке
        /// </summary>
        private readonly List<Telegram> _telegramsDownloadList = new List<Telegram>();
        /// <summary>
        /// Копия списка полетов архива при загрузке
        /// </summary>
        private readonly List<Flight> _flightsDownloadList = new List<Flight>();
        /// <summary>
        /// Копия списка записей логов
        /// </summary>
        private readonly List<LogRecord> _recordsDownloadList = new List<LogRecord>();

        /// <summary>
        /// Главный разделитель
        /// </summary>
        private SplitContainer _mainSC;

        /// <summary>
        /// ContextMenuStrip для телеграмм
        /// </summary>
        private readonly ContextMenuStrip _telegramsCMS;
        /// <summary>
        /// Обработчик телеграмм архива
        /// </summary>
        private ListViewHandler _telegramsHandler;
        /// <summary>
        /// Список телеграмм архива
        /// </summary>
        private readonly ListView _telegramsListView;
        /// <summary>
        /// Окно редактирования телеграмм
        /// </summary>
        private readonly TelegramEditor _telegramEditorWindow;
        /// <summary>
        /// Контрол с текстом имени текущего фильтра телеграмм
        /// </summary>
        private readonly ToolStripTextBox _telegramsTSTB;
        /// <summary>
        /// Кнопка сброса фильтра телеграмм по полету
        /// </summary>
        private readonly ToolStripButton _clearTelegramsFilterTSB;
        /// <summary>
        /// Фильтр телеграмм по полету
        /// </summary>
        private readonly IFilter _telegramsByFlightFilter;
        /// <summary>
        /// Менеджер оповещений телеграмм
        /// </summary>
        private readonly ListViewSelectionManager _telegramsLVSM;

        /// <summary>
        /// Обработчик полетов архива
        /// </summary>
        private readonly ListViewHandler _flightsHandler;
        /// <summary>
        /// Список полетов архива
        /// </summary>
        private readonly ListView _flightsListView;
        /// <summary>
        /// ContextMenuStrip для полетов
        /// </summary>
        private readonly ContextMenuStrip _flightsCMS;
        /// <summary>
        /// Окно редактирования полетов
        /// </summary>
        private readonly FlightPropertiesWindow _flightPropertiesWindow;
        /// <summary>
        /// Контрол с текстом имени текущего фильтра полетов
        /// </summary>
        private readonly ToolStripTextBox _flightsTSTB;
        /// <summary>
        /// Кнопка сброса фильтра полетов по телеграмме
        /// </summary>
        private readonly ToolStripButton _clearFlightsFilterTSB;
        /// <summary>
        /// Фильтр полетов по телеграмме
        /// </summary>
        private readonly IFilter _flightsByTelegramFilter;
        /// <summary>
        /// Менеджер оповещений полетов
        /// </summary>
        private readonly ListViewSelectionManager _flightsLVSM;

        /// <summary>
        /// Окно журнала лога
        /// </summary>
        private readonly LogWindow _logWindow;

        /// <summary>
        /// Обработчик фонового потока загрузки архива
        /// </summary>
        private readonly BackgroundWorker _downloadWorker;
        /// <summary>
        /// Диалог открытия файла
        /// </summary>
        private readonly OpenFileDialog _openFileDialog;
        /// <summary>
        /// Диалог сохранения файла
        /// </summary>
        private readonly SaveFileDialog _saveFileDialog;

        /// <summary>
        /// Имя файла для фоновой загрузки из файла сессии
        /// </summary>
        private string _downloadFromFile;
        /// <summary>
        /// Поток загрузки архива
        /// </summary>
        private Thread _downloadThread;

        #region Компоненты

        /// <summary>
        /// Container released in Dispose; InitializeComponent never assigns it, so it stays null
        /// and Dispose skips it.
        /// </summary>
        private IContainer components;
        private SplitContainer _listsAndEditorsSC;
        private SplitContainer _flightsAndTelegramsListSC;
        /// <summary>
        /// Both SpecialListView hosts supply the inner ListView that the constructor stores in
        /// _telegramsListView and _flightsListView.
        /// </summary>
        private SpecialListView _telegramsListSLW;
        private SpecialListView _flightsListSLW;
        private TelegramsFiltersTreeWindow _telegramsFiltersTreeWindow;
        private SplitContainer _telegramsFiltersTreeWindowSC;
        private TableLayoutPanel _chooseFromToTLP;
        private ChooseTimeRangeControl _chooseTimeRangeControl;
        private TabControl _editorsTC;
        private TabPage _flightEditorTP;
        private TabPage _telegramEditorTP;
        private TabPage _logWindowTP;
        /// <summary>
        /// Click handlers for these three buttons are attached in InitializeEvents, and their
        /// images are set in the constructor.
        /// </summary>
        private Button _exportToFolderButton;
        private Button _exportToDVDButton;
        private Button _importFromFileButton;

        #endregion Компоненты

        /// <summary>
        /// Конструктор
        /// </summary>
        public ArchivesWindow()
        {
            // Инициализация компонентов
            InitializeComponent();

            // In design mode the window stops after layout, before any lookup through Arm.Current;
            // InitializeTelegramsSLW would throw if the main telegram window did not exist.
            if (DesignMode)
            {
                return;
            }

            #region Настройка главного разделителя

            // The picker's OK button starts a load. Cancel stays disabled until a load runs, and
            // RunWorkerCompleted swaps both buttons back.
            _chooseTimeRangeControl.ShowOkCancelButton = true;
            _chooseTimeRangeControl.OkButton.Text = "Загрузить";
            _chooseTimeRangeControl.OkButton.Enabled = true;
            _chooseTimeRangeControl.CancelButton.Enabled = false;
            // Keeps the left pane at least as wide as the range picker, in place of the designer's
            // fixed minimum of 200.
            _mainSC.Panel1MinSize = _chooseTimeRangeControl.Width;

            #endregion Настройка главного разделителя

            #region Телеграммы

            // Clear button for the flight-based telegram filter, built in code rather than in
            // InitializeComponent because the field is readonly.
            _clearTelegramsFilterTSB = new ToolStripButton();
            _clearTelegramsFilterTSB.Alignment = ToolStripItemAlignment.Left;
            _clearTelegramsFilterTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
            _clearTelegramsFilterTSB.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            _clearTelegramsFilterTSB.ImageTransparentColor = Color.Magenta;
            _clearTelegramsFilterTSB.Name = "_clearTelegramsFilterTSB";
            _clearTelegramsFilterTSB.Size = new Size(23, 22);
            _clearTelegramsFilterTSB.Text = "x";
            _clearTelegramsFilterTSB.TextAlign = ContentAlignment.MiddleRight;

            // Read-only box for the name of the flight used as the telegram filter.
            // InitializeTelegramsSLW sets its size and border, so it must exist before that call,
            // as must _telegramsListView, which is taken just below.
            _telegramsTSTB = new ToolStripTextBox();

            // Initializing tree of filters
            _telegramsFiltersTreeWindow.FiltersManager.Initialize(false);
            // Points the filter tree at the archive's own telegram list, so the tree's filters
            // work on what was downloaded; Initialize(false) runs before the list is assigned.
            _telegramsFiltersTreeWindow.FiltersManager.Telegrams = _telegrams.List;

            // Получение списка телеграмм архива
            _telegramsListView = _telegramsListSLW.ListView;

            // Инициализация окна телеграмм
            InitializeTelegramsSLW();

            #endregion Телеграммы

            #region Редактирование телеграмм

            // Selection manager under the same key as the cloned handler; InitializeEvents
            // subscribes to its SelectedIndexChanged to drive the telegram editor.
            _telegramsLVSM = new ListViewSelectionManager(_telegramsListView, "ArchiveTelegrams");

            // The telegram editor sits in its own tab and is set read-only, so archived telegrams
            // are shown but not changed from this window.
            _telegramEditorWindow = new TelegramEditor();
            _telegramEditorTP.Controls.Add(_telegramEditorWindow);
            _telegramEditorWindow.OwnerTabPage = _telegramEditorTP;
            _telegramEditorWindow.Dock = DockStyle.Fill;
            _telegramEditorWindow.ReadOnly = true;

            #endregion Редактирование телеграмм

            #region Лог - журнал

            // логовское окно
            _logWindow = new LogWindow();
            // Log view that RunWorkerCompleted fills through LoadLog after each completed load;
            // its refresh button is hidden.
            _logWindowTP.Controls.Add(_logWindow);
            _logWindow.OwnerTabPage = _logWindowTP;
            _logWindow.Dock = DockStyle.Fill;
            _logWindow.Orientation = Orientation.Horizontal;
            _logWindow.RefreshTSB.Visible = false;

            #endregion Лог - журнал

            #region Полеты

            // Counterpart of the telegram clear button, for the telegram-based flight filter.
            _clearFlightsFilterTSB = new ToolStripButton();
            _clearFlightsFilterTSB.Alignment = ToolStripItemAlignment.Left;
            _clearFlightsFilterTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
            _clearFlightsFilterTSB.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            _clearFlightsFilterTSB.ImageTransparentColor = Color.Magenta;
            _clearFlightsFilterTSB.Name = "_clearFlightsFilterTSB";
            _clearFlightsFilterTSB.Size = new Size(23, 22);
            _clearFlightsFilterTSB.Text = "x";
            _clearFlightsFilterTSB.TextAlign = ContentAlignment.MiddleRight;

            // Read-only box for the telegram used as the flight filter; InitializeFlightsSLW
            // configures it, so it is created first.
            _flightsTSTB = new ToolStripTextBox();

            // Fresh flights handler under the key "ArchiveFlights", with icons allowed in columns.
            // InitializeFlightsSLW fills its columns and row-update methods, so it must exist
            // before that call.
            _flightsHandler = new ListViewHandler("ArchiveFlights", true) { SupportIconsInColumns = true };

            // Получение списка полетов архива
            _flightsListView = _flightsListSLW.ListView;

            // Инициализация окна полетов
            InitializeFlightsSLW();

            // Selection manager for flights; its SelectedIndexChanged drives the flight properties
            // tab.
            _flightsLVSM = new ListViewSelectionManager(_flightsListView, "ArchiveFlights");

            // The flight view comes from Arm.Current's factory, with timetable editing switched
            // off for archived flights.
            _flightPropertiesWindow = Arm.Current.CreateFlightPropertiesWindow();
            _flightEditorTP.Controls.Add(_flightPropertiesWindow);
            _flightPropertiesWindow.OwnerTabPage = _flightEditorTP;
            _flightPropertiesWindow.Dock = DockStyle.Fill;
            _flightPropertiesWindow.FlightTimetableWindow.AllowEdit = false;

            #endregion Полеты

            #region Фоновая загрузка

            // Progress reporting and cancellation are both enabled. ProgressChanged has an empty
            // handler, and cancellation reaches DoWork through CancellationPending and through the
            // inner-thread abort set up in InitializeEvents.
            _downloadWorker = new BackgroundWorker();
            _downloadWorker.WorkerReportsProgress = true;
            _downloadWorker.WorkerSupportsCancellation = true;
            _downloadWorker.DoWork += OnDownloadWorkerDoWork;
            _downloadWorker.ProgressChanged += OnDownloadWorkerProgressChanged;
            _downloadWorker.RunWorkerCompleted += OnDownloadWorkerRunWorkerCompleted;

            #endregion Фоновая загрузка

            #region Фильтры

            // Фильтр телеграмм по полету
            _telegramsByFlightFilter = new Filter<Telegram>("", delegate(Telegram telegram, Filter<Telegram> filter)
            {
                // With no flight in Tag every telegram passes. Otherwise a telegram passes only if
                // that same object, matched by reference, is in the flight's Sources.
                if (Object.ReferenceEquals(null, filter.Tag))
                {
                    return true;
                }

                // Example: a flight whose Sources hold telegrams A and B lets A and B through and
                // hides C, even if C has identical text, because the match is by reference.
                var flight = (Flight)filter.Tag;
                if (!Object.ReferenceEquals(null, flight.Sources.Find(s =>
                    Object.ReferenceEquals(s, telegram))))
                {
                    return true;
                }

                return false;
            });
            // Фильтр полетов по телеграмме
            _flightsByTelegramFilter = new Filter<Flight>("", delegate(Flight flight, Filter<Flight> filter)
            {
                // Mirror predicate for flights: a null Tag passes all flights, otherwise a flight
                // passes only if its Sources contain that exact telegram object.
                if (Object.ReferenceEquals(null, filter.Tag))
                {
                    return true;
                }

                Telegram telegram = (Telegram)filter.Tag;
                if (!Object.ReferenceEquals(null, flight.Sources.Find(s =>
                    Object.ReferenceEquals(s, telegram))))
                {
                    return true;
                }

                return false;
            });

            #endregion Фильтры

            #region Диалоги открытия/сохранения файла сессии

            // Диалог для открытия файла сессии
            _openFileDialog = new OpenFileDialog();
            // Both dialogs list only .pts session files and open in the logs folder under the
            // startup path.
            _openFileDialog.Filter = "Файлы сессий (*.pts)|*.pts";
            _openFileDialog.FilterIndex = 0;
            _openFileDialog.InitialDirectory = Path.Combine(Utils.GetStartupPath(), Utils.Settings.PathToLogs);
            _openFileDialog.Multiselect = false;

            // Диалог для сохранения файла сессии
            _saveFileDialog = new SaveFileDialog();
            _saveFileDialog.Filter = "Файлы сессий (*.pts)|*.pts";
            _saveFileDialog.FilterIndex = 0;
            _saveFileDialog.Title = "Выберите файл для сохранения архива";
            _saveFileDialog.InitialDirectory = Path.Combine(Utils.GetStartupPath(), Utils.Settings.PathToLogs);

            #endregion Диалоги открытия/сохранения файла сессии

            // Button images are looked up by key in the shared image resources; Header and
            // ImageKey set the tool window's caption and icon.
            _exportToFolderButton.Image = Resources.AllImages["drive_go.png"];
            _exportToDVDButton.Image = Resources.AllImages["cd_burn.png"];
            _importFromFileButton.Image = Resources.AllImages["folder_explore.png"];
            Header = "Архивы";
            ImageKey = "date_magnify.png";

            // Инициализация событий
            InitializeEvents();

            #region Задание интревалов дат для фильтра по дате

            // The default range ends at the current UTC time and starts seven days earlier. A load
            // uses only the date parts, so it covers eight whole days: seven days ago through
            // today.
            _chooseTimeRangeControl.To = Manager.CurrentUTCTime;
            _chooseTimeRangeControl.From = Manager.CurrentUTCTime.AddDays(-7);

            #endregion Задание интревалов дат для фильтра по дате
        }

        /// <summary>
        /// Инициализирует окно телеграмм
        /// </summary>
        private void InitializeTelegramsSLW()
        {
            // Looks up the live telegram window and clones its handler under "ArchiveTelegrams" so
            // the archive list formats telegrams the same way. Without that window the constructor
            // throws.
            TelegramsListWindow telegramsListWindow = Arm.Current.GetElement<TelegramsListWindow>("TelegramsListWindow");
            if (Object.ReferenceEquals(null, telegramsListWindow))
            {
                throw new Exception("Для работы окна архива должно быть создано окно TelegramsListWindow");
            }

            // Создание копии обработчика окна телеграмм
            _telegramsHandler = telegramsListWindow.TelegramsHandler.Clone("ArchiveTelegrams",
                true);

            // For printing, each item yields the telegram's text, or an empty string for anything
            // that is not a Telegram. Items are joined by the separator set on the next line.
            _telegramsListSLW.PrintItemContent = new ParamMethod<string, object>(item =>
            {
                return item is Telegram ? (item as Telegram).Text : "";
            });
            _telegramsListSLW.PrintItemContentSeparator = "\r\n\r\nНННН\r\n\r\n";
            _telegramsListSLW.UpdateFilters();

            // Связывание обработчика телеграмм и списка телеграмм
            _telegramsHandler.SpecialListView = _telegramsListSLW;

            // Single selection, because the selection handlers and the filter-change check read
            // only SelectedItems[0].
            _telegramsListView.MultiSelect = false;
            _telegramsTSTB.ReadOnly = true;
            _telegramsTSTB.BorderStyle = BorderStyle.None;
            // The filter-name box is display-only: read-only, borderless and 150 pixels wide.
            _telegramsTSTB.Size = new Size(150, 25);

            // Выставить список телеграмм в качестве источника
            _telegramsHandler.SetItems(_telegrams, null);
        }

        /// <summary>
        /// Инициализирует окно полетов
        /// </summary>
        private void InitializeFlightsSLW()
        {
            // Same lookup for the live flights window; its row-update methods are copied so
            // archive cells are filled the same way as live ones.
            FlightsListWindow flightsListWindow = Arm.Current.GetElement<FlightsListWindow>("FlightsListWindow");
            if (Object.ReferenceEquals(null, flightsListWindow))
            {
                throw new Exception("Для работы окна архива должно быть создано окно FlightsListWindow");
            }

            // Копирование обработчиков колонок окна полетов
            _flightsHandler.UpdateListViewItemMethods.AddRange(flightsListWindow.FlightsHandler.UpdateListViewItemMethods);

            // Группировать полеты в одну группу
            _flightsHandler.GetItemGroupMethod = f => "Полеты";

            // Заменить колонки на архивные
            _flightsHandler.Columns = new List<ColumnHeaderInfo>();
            // The columns are rebuilt from scratch with archive keys. The first three narrow
            // untitled columns are image columns, and OnItemSelectionChanged depends on the
            // "SelectionImage" key being present.
            _flightsHandler.AddColumn("SelectionImage", "", 25, true, true, true);
            _flightsHandler.AddColumn("FlightViewerImage", "", 25, true, true, true);
            _flightsHandler.AddColumn("FlightViewerAttachment", "", 25, true, true, true);
            _flightsHandler.AddColumn("FlightViewerDate", "Дата", 46, false, false, true);
            _flightsHandler.AddColumn("FlightViewerFlightState", "Сост.", 40, false, false, true);
            _flightsHandler.AddColumn("FlightViewerFlightNumber", "Рейс", 60, false, false, true);
            _flightsHandler.AddColumn("FlightViewerFlightReg", "РЕГ", 50, false, false, true);
            _flightsHandler.AddColumn("FlightViewerFlightPermission", "Разр.ИВП", 115, false, false, true);
            _flightsHandler.AddColumn("FlightViewerCraftType", "ТВС", 60, false, false, true);
            _flightsHandler.AddColumn("FlightViewerDeparture", "Авыл", 72, false, false, true);
            _flightsHandler.AddColumn("FlightViewerETD_ATD", "ETD/ATD", 70, false, false, true);
            _flightsHandler.AddColumn("FlightViewerPointIn", "Тчк. вх.", 72, false, false, true);
            _flightsHandler.AddColumn("FlightViewerTimeIn", "ETO/ATO", 70, false, false, true);
            _flightsHandler.AddColumn("FlightViewerPointOut", "Тчк.вых.", 72, false, false, true);
            _flightsHandler.AddColumn("FlightViewerTimeOut", "ETO/ATO", 70, false, false, true);
            _flightsHandler.AddColumn("FlightViewerArrivial", "Апос", 72, false, false, true);
            _flightsHandler.AddColumn("FlightViewerLiter", "Статус", 50, false, false, true);
            _flightsHandler.AddColumn("FlightViewerWarning", "Предупреждение", 100, false, false, true);
            _flightsHandler.AddColumn("FlightViewerRemark", "РМК", 170, false, false, true);
            // Display indexes are assigned after the last AddColumn, so they cover every column
            // added above.
            _flightsHandler.SetColumnsDisplayIndexes();

            _flightsHandler.AutoUpdateOnItemChanges = true;

            // Связывание обработчика полетов и списка полетов
            _flightsHandler.SpecialListView = _flightsListSLW;

            // Single selection here too, because OnFlightsListViewSelectedIndexChanged uses only
            // the first selected row.
            _flightsListView.MultiSelect = false;

            _flightsTSTB.ReadOnly = true;
            _flightsTSTB.BorderStyle = BorderStyle.None;
            _flightsTSTB.Size = new Size(150, 25);

            // Выставить список полетов в качестве источника
            _flightsHandler.SetItems(_flights, null); ;
        }

        /// <summary>
        /// Инициализирует события
        /// </summary>
        private void InitializeEvents()
        {

            // On Load the current visual style is applied. On Linux the filter-tree counters are
            // refreshed for both values of the first argument, and any failure is logged so Load
            // still completes.
            Load += (s, e) =>
            {
                VisualStyle.Apply(this);
                if (RunSettings.Linux)
                {
                    try
                    {
                        _telegramsFiltersTreeWindow.FiltersManager.UpdateCounters(true, true);
                        _telegramsFiltersTreeWindow.FiltersManager.UpdateCounters(false, true);
                    }
                    catch (Exception ex) { Utils.Log.Add(ex); };
                }
            };
            
            // Saves the currently loaded archive to a session file chosen by the user.
            _exportToFolderButton.Click += (s, e) =>
            {
                ExportToFolder();
            };

            // Starts the disc script with the monthly session file.
            _exportToDVDButton.Click += (s, e) =>
            {
                ExportToDVD();
            };

            // Import from a session file: the click is ignored while a load runs, and cancelling
            // the file dialog leaves everything as it was.
            _importFromFileButton.Click += (s, e) =>
            {
                if (_downloadWorker.IsBusy)
                {
                    // Игнорировать 
                    return;
                }

                if (_openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // A non-empty _downloadFromFile tells DoWork to read this file instead of the day
                // range; RunWorkerCompleted clears it. The import button is disabled here and
                // re-enabled only in RunWorkerCompleted.
                _downloadFromFile = _openFileDialog.FileName;
                // Запужать
                _chooseTimeRangeControl.OkButton.Enabled = false;
                _chooseTimeRangeControl.CancelButton.Enabled = true;
                _importFromFileButton.Enabled = false;
                _downloadWorker.RunWorkerAsync();
            };

            #region Связывание разделителей

            // 'Съезжает' фильтр телеграмм
            _telegramsFiltersTreeWindowSC.SplitterMoved += delegate(object s, SplitterEventArgs e)
            {
                // Keeps the splitters of the left and list panes level. Setting SplitterDistance
                // raises SplitterMoved on the other container, whose handler finds the distances
                // equal and stops, so the inequality checks prevent an endless back-and-forth.
                if (_flightsAndTelegramsListSC.SplitterDistance != _telegramsFiltersTreeWindowSC.SplitterDistance)
                {
                    _flightsAndTelegramsListSC.SplitterDistance = _telegramsFiltersTreeWindowSC.SplitterDistance;
                }
            };
            // 'Съезжает' список
            _flightsAndTelegramsListSC.SplitterMoved += delegate(object s, SplitterEventArgs e)
            {
                // Same sync in the other direction, guarded the same way.
                if (_telegramsFiltersTreeWindowSC.SplitterDistance != _flightsAndTelegramsListSC.SplitterDistance)
                {
                    _telegramsFiltersTreeWindowSC.SplitterDistance = _flightsAndTelegramsListSC.SplitterDistance;
                }
            };

            #endregion Связывание разделителей

            #region События телеграмм

            // Изменение выделения в списке телеграмм
            _telegramsLVSM.SelectedIndexChanged += OnTelegramsListViewSelectedIndexChanged;
            // Изменение значка выделения в списке телеграмм
            _telegramsListView.ItemSelectionChanged += OnItemSelectionChanged;

            #endregion События телеграмм

            #region События полетов

            // Изменение выделения в списке полетов
            _flightsLVSM.SelectedIndexChanged += OnFlightsListViewSelectedIndexChanged;
            // Изменение значка выделения в списке полетов
            _flightsListView.ItemSelectionChanged += OnItemSelectionChanged;

            #endregion События полетов

            #region Фильтры

            // The filter chosen in the tree becomes the telegram list's filter.
            _telegramsFiltersTreeWindow.CurrentSelectTelegramsFilterChanged += (s, e) =>
            {
                IFilter filter = _telegramsFiltersTreeWindow.CurrentFilter;

                // Filters whose name contains "Электронная почта" are skipped, so the list keeps
                // its previous filter.
                if (filter.Name.Contains("Электронная почта"))
                {
                    return;
                }

                // Сбрасывание фильтра на обработчик списка
                _telegramsHandler.Filter = filter;

                // After refiltering, the editor keeps its telegram only if that telegram is still
                // the selected row. With no selection, or a different object selected, the editor
                // is emptied.
                if (_telegramsListView.SelectedItems.Count == 0 ||
                    !ReferenceEquals(_telegramsListView.SelectedItems[0].Tag, _telegramEditorWindow.Telegram))
                {
                    _telegramEditorWindow.Telegram = null;
                }
            };

            #endregion Фильтры

            #region Загрузка

            // The running load thread is aborted and the worker is asked to stop.
            Action cancelDownload = () =>
            {
                // Отмена
                try
                {
                    // Aborts the inner load thread only while its state is Running or Background;
                    // a running background thread reports Background. Any exception from the abort
                    // is swallowed so CancelAsync still runs.
                    if (!Object.ReferenceEquals(null, _downloadThread))
                    {
                        if (_downloadThread.ThreadState == System.Threading.ThreadState.Running ||
                            _downloadThread.ThreadState == System.Threading.ThreadState.Background)
                        {
                            _downloadThread.Abort();
                        }
                    }
                }
                catch { }
                // CancelAsync sets CancellationPending, which a range load copies into e.Cancel at
                // the end of DoWork.
                _downloadWorker.CancelAsync();
            };

            _chooseTimeRangeControl.OkButtonClick += (s, e) =>
            {
                // Only days are compared. From and To on the same day are accepted even when From
                // is later in that day.
                if (_chooseTimeRangeControl.From.Date > _chooseTimeRangeControl.To.Date)
                {
                    MessageBoxWindow.Show("Некорректный интервал \"От/До\"", "Ошибка",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // While a load runs, OK cancels it instead of starting a second run, since
                // RunWorkerAsync throws on a busy worker.
                if (_downloadWorker.IsBusy)
                {
                    cancelDownload();
                    return;
                }

                // Запужать
                _chooseTimeRangeControl.OkButton.Enabled = false;
                // Cancel is active for this run; RunWorkerCompleted restores both buttons.
                _chooseTimeRangeControl.CancelButton.Enabled = true;
                _downloadWorker.RunWorkerAsync();
            };

            // Cancel does nothing when no load is running.
            _chooseTimeRangeControl.CancelButton.Click += (s, e) =>
            {
                if (_downloadWorker.IsBusy)
                    cancelDownload();
            };

            #endregion Загрузка

            // Ctrl+S passes the whole last downloaded telegram list, not just the filtered rows,
            // to the shared XML save.
            _telegramsListView.PreviewKeyDown += (s, e) =>
            {
                if (e.Control && e.KeyCode == Keys.S)
                {
                    // Сохранить в XML
                    TelegramsListWindow.SaveTelegramsToXML(_telegramsDownloadList);
                }
            };
        }

        #region Индикация выделения

        /// <summary>
        /// Обработчик события изменения выделения в списке
        /// </summary>
        private void OnItemSelectionChanged(
            object sender,
            ListViewItemSelectionChangedEventArgs e)
        {
            // Shared by both lists. A row's "SelectionImage" cell gets "CheckBoxMiddle.png" when
            // the row is selected and "CheckBoxUnchecked.png" otherwise; rows without that cell
            // are left alone.
            if (e.Item.SubItems.ContainsKey("SelectionImage"))
            {
                e.Item.SubItems["SelectionImage"].Tag = e.IsSelected ?
                    "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";
            }
        }

        #endregion Индикация выделения

        #region Свойства

        /// <summary>
        /// Список телеграмм архива
        /// </summary>
        public EventedList<Telegram> Telegrams
        {
            // Returns the list instance the window shows, so items added by callers appear in the
            // view until the next completed load replaces them.
            get { return _telegrams; }
        }
        /// <summary>
        /// Список полетов архива
        /// </summary>
        public EventedList<Flight> Flight
        {
            get { return _flights; }
        }
        /// <summary>
        /// Список записей логов
        /// </summary>
        public EventedList<LogRecord> LogRecords
        {
            // The same list that the log window's Logger is built from after each completed load.
            get { return _logRecords; }
        }

        /// <summary>
        /// Дерево фильтров
        /// </summary>
        public TelegramsFiltersTreeWindow TelegramsFiltersTreeWindow
        {
            get { return _telegramsFiltersTreeWindow; }
        }

        /// <summary>
        /// Кнопка экспорта
        /// </summary>
        public Button ExportToFolderButton
        {
            get { return _exportToFolderButton; }
        }
        /// <summary>
        /// Кнопка записи диска ДВД
        /// </summary>
        public Button ExportToDVDButton
        {
            get { return _exportToDVDButton; }
        }
        /// <summary>
        /// Кнопка импорта
        /// </summary>
        public Button ImportFromFileButton
        {
            get { return _importFromFileButton; }
        }

        #endregion Свойства

        #region Выделение телеграмм и полетов

        /// <summary>
        /// Обработчик события изменения выделения в списке телеграмм
        /// </summary>
        private void OnTelegramsListViewSelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            // The first selected row's Tag is the telegram; a Tag that is not a Telegram gives
            // null and empties the editor. A selection also switches to the telegram tab, while a
            // cleared selection empties the editor without changing tabs.
            if (_telegramsListView.SelectedItems.Count > 0)
            {
                _telegramEditorWindow.Telegram = _telegramsListView.SelectedItems[0].Tag as Telegram;
                _editorsTC.SelectedTab = _telegramEditorTP;
            }
            else
            {
                _telegramEditorWindow.Telegram = null;
            }
        }

        /// <summary>
        /// Обработчик события изменения выделения в списке полетов
        /// </summary>
        private void OnFlightsListViewSelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            // Same pattern for flights: the selected flight goes to the properties view and its
            // tab is brought forward.
            if (_flightsListView.SelectedItems.Count > 0)
            {
                _flightPropertiesWindow.Flight = _flightsListView.SelectedItems[0].Tag as Flight;
                _editorsTC.SelectedTab = _flightEditorTP;
            }
            else
            {
                _flightPropertiesWindow.Flight = null;
            }
        }

        #endregion Выделение телеграмм и полетов

        #region Методы обработки событий фонового потока загрузки архива

        /// <summary>
        /// Обработчик события выполнения фоновой работы
        /// </summary>
        private void OnDownloadWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // File-import branch. The download copies are cleared first, so a failed or aborted
            // read leaves them empty.
            if (!String.IsNullOrEmpty(_downloadFromFile))
            {
                string fileName = _downloadFromFile;

                _telegramsDownloadList.Clear();
                _flightsDownloadList.Clear();
                _recordsDownloadList.Clear();

                // Выполнение потока
                bool cancelled = false;
                SessionLogData session = null;
                try
                {
                    // The file is read on its own thread while the worker thread waits in Join;
                    // cancelDownload aborts this inner thread. After loading, OnDeserializedMethod
                    // is run on every telegram in the session.
                    _downloadThread = new Thread(() =>
                        {
                            session = Manager.LoadSessionLogData(fileName);

                            if (!Object.ReferenceEquals(null, session))
                            {
                                for (int t = 0; t < session.Telegrams.Count; t++)
                                {
                                    Telegram telegram = session.Telegrams[t];
                                    telegram.OnDeserializedMethod(null, null);
                                }
                            }
                        });
                    // A background thread, so it does not keep the process alive; IdManager
                    // supplies its name.
                    _downloadThread.IsBackground = true;
                    _downloadThread.Name = IdManager.Common.GetId("ArchivesWindow.DownloadSessionLogData");
                    _downloadThread.Start();
                    _downloadThread.Join();
                    // After Join, an Aborted state means Cancel stopped the read. A
                    // ThreadAbortException reaching this thread is treated the same way.
                    cancelled = _downloadThread.ThreadState == System.Threading.ThreadState.Aborted;
                }
                catch (ThreadAbortException)
                {
                    cancelled = true;
                }

                // A cancelled run drops the thread reference and sets e.Cancel, so
                // RunWorkerCompleted leaves the shown lists untouched.
                if (cancelled)
                {
                    _downloadThread = null;
                    e.Cancel = true;
                    return;
                }

                // A null session is logged and reported in a message box. DoWork returns without
                // cancelling, so RunWorkerCompleted copies the emptied download lists and the
                // window then shows no data.
                if (Object.ReferenceEquals(null, session))
                {
                    Utils.Log.Add("Не удалось загрузить файл архива \"" + fileName + "\"", LogRecordType.Error);
                    MessageBoxWindow.Show("Не удалось загрузить файл архива \"" + fileName + "\"",
                        "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.None);
                    return;
                }

                _telegramsDownloadList.AddRange(session.Telegrams);
                _flightsDownloadList.AddRange(session.Flights);
                // Log records are copied only when Log and its Records exist and hold at least one
                // record. RunWorkerCompleted uses the first and last of them to set the range
                // picker.
                if (!Object.ReferenceEquals(null, session.Log) &&
                    !Object.ReferenceEquals(null, session.Log.Records) &&
                    session.Log.Records.Count > 0)
                {
                    _recordsDownloadList.AddRange(session.Log.Records);
                }

                return;
            }

            // Range branch. Example: From at 14:30 on day D and To at 09:00 on day D+2 give from =
            // D 00:00 and end = D+2 23:59:59.9999999.
            DateTime from = _chooseTimeRangeControl.From.Date;
            // The end of the last chosen day: the stores take the range with both ends in.
            DateTime end = _chooseTimeRangeControl.To.Date.AddDays(1).AddTicks(-1);

            // Collectors that the inner threads fill; they are read only after both threads have
            // been joined.
            var telegrams = new List<Telegram>();
            var flights = new List<Flight>();
            var rplFlights = new List<RPLFlight>();
            var records = new List<LogRecord>();

            // Выполнение потока
            bool cancelled2 = false;
            try
            {
                // First pass: LoadArchive fills all four lists for the range and also receives the
                // worker. The worker thread joins it before starting the telegram pass, so the two
                // passes never overlap.
                _downloadThread = new Thread(() =>
                        {
                            Arm.Current.LoadArchive(from, end,
                                telegrams, flights, rplFlights, records,
                                sender as BackgroundWorker);
                        });
                _downloadThread.IsBackground = true;
                _downloadThread.Name = IdManager.Common.GetId("ArchivesWindow.DownloadSessions");
                _downloadThread.Start();
                _downloadThread.Join();
                // Загрузка и разбор телеграмм
                _downloadThread = new Thread(() =>
                {
                    // Second pass: reads telegrams for the same range from the data connection,
                    // parses them in parallel and appends them after those from LoadArchive. Any
                    // failure is logged and this pass adds nothing, so the load still completes.
                    try
                    {
                        List<Telegram> read = Manager.DataConnection.GetTelegrams(
                            from, end,
                            0, Int64.MaxValue);
                        ParallelManager.For<Telegram>(t => t.Parse(true, true), read, "ParseTelegrams");
                        telegrams.AddRange(read);
                    }
                    catch (Exception ex)
                    {
                        Utils.Log.Add("Ошибка обработки", ex);
                    }
                });
                _downloadThread.IsBackground = true;
                _downloadThread.Name = IdManager.Common.GetId("ArchivesWindow.DownloadTelegrams");
                _downloadThread.Start();
                _downloadThread.Join();
                // cancelled2 reflects the state of the telegram pass; a cancel requested through
                // CancelAsync also shows up in CancellationPending at the end.
                cancelled2 = _downloadThread.ThreadState == System.Threading.ThreadState.Aborted;
            }
            catch (ThreadAbortException)
            {
                cancelled2 = true;
            }

            if (cancelled2)
            {
                _downloadThread = null;
                e.Cancel = true;
                return;
            }

            // Drops telegrams received before the first chosen day; there is no upper bound check
            // here, so anything returned after end is kept.
            List<Telegram> tel_list = telegrams.FindAll(t =>
            {
                return t.TelegramReceivingDateTime.Date >= from;
            }
                                                    );

            // Same lower-day cut for log records, by their Time.
            List<LogRecord> rec_list = records.FindAll(r =>
            {
                return r.Time.Date >= from;
            }
                                                    );

            // A flight is kept if it flies on any day of the range. The loop walks midnights: for
            // days D to D+2 it tests D, D+1 and D+2, then stops because D+3 00:00 is past end.
            List<Flight> flights_list = flights.FindAll(f =>
            {
                for (DateTime day = from; day <= end; day = day.AddDays(1))
                {
                    if (f.FliesOnDate(day))
                    {
                        return true;
                    }
                }

                return false;
            }
                                                    );

            // The download copies are replaced only here, after both passes, so a cancelled range
            // load leaves the previous copies in place. Inserting at index 0 into the cleared list
            // is the same as appending.
            _telegramsDownloadList.Clear();
            _flightsDownloadList.Clear();
            _recordsDownloadList.Clear();

            _telegramsDownloadList.AddRange(tel_list);
            _flightsDownloadList.AddRange(flights_list);

            _recordsDownloadList.InsertRange(0, rec_list);

            // A cancel that came too late to abort a thread still marks the run cancelled here,
            // and RunWorkerCompleted then discards the result.
            e.Cancel = _downloadWorker.CancellationPending;
        }
        /// <summary>
        /// Обработчик события движения прогресса
        /// </summary>
        private void OnDownloadWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        /// <summary>
        /// Обработчик события окончания фоновой работы
        /// </summary>
        private void OnDownloadWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after DoWork, on the thread that started the worker; the buttons are restored
            // whatever the outcome.
            _importFromFileButton.Enabled = true;
            _chooseTimeRangeControl.OkButton.Enabled = true;
            _chooseTimeRangeControl.CancelButton.Enabled = false;
            // After a file import the flag is cleared. If the file had log records, the range
            // picker is set to the first and last record times, and the filter tree receives that
            // range below.
            if (!String.IsNullOrEmpty(_downloadFromFile))
            {
                _downloadFromFile = null;

                if (_recordsDownloadList.Count > 0)
                {
                    DateTime first = _recordsDownloadList[0].Time;
                    DateTime last = _recordsDownloadList[_recordsDownloadList.Count - 1].Time;
                    _chooseTimeRangeControl.From = first;
                    _chooseTimeRangeControl.To = last;
                }
            }

            // A cancelled run stops here and keeps the previous archive on screen. Otherwise each
            // shown list is cleared and refilled from its download copy between BeginUpdate and
            // EndUpdate.
            if (!e.Cancelled)
            {
                // Копирование в имеющиеся списки телеграмм
                _telegrams.BeginUpdate();
                _telegrams.Clear();
                _telegrams.AddRange(_telegramsDownloadList);
                _telegrams.EndUpdate();

                // Копирование в имеющиеся списки полетов
                _flights.BeginUpdate();
                _flights.Clear();
                _flights.AddRange(_flightsDownloadList);
                _flights.EndUpdate();

                // Копирование в имеющийся список записей логов
                _logRecords.BeginUpdate();
                _logRecords.Clear();
                _logRecords.AddRange(_recordsDownloadList);
                _logRecords.EndUpdate();

                // Загрузить в логовское окно
                _logWindow.LoadLog(new Logger(_logRecords));

                // The log window has been given a new Logger over the refreshed records. The
                // filter tree now gets the picker's range and rebuilds its filters with
                // CompleteFilters once the telegrams are in place.
                _telegramsFiltersTreeWindow.FiltersManager.FromDate = _chooseTimeRangeControl.From;
                _telegramsFiltersTreeWindow.FiltersManager.ToDate = _chooseTimeRangeControl.To;
                _telegramsFiltersTreeWindow.FiltersManager.CompleteFilters();
            }
        }

        #endregion Методы обработки событий фонового потока загрузки архива

        #region Методы

        /// <summary>
        /// Выставляет фильтр по телеграмме
        /// </summary>
        private void SetTelegramAsFilterForFlights(Telegram telegram)
        {
            // Задать телеграмму как контрол фильтра полетов по телеграмме
            _flightsByTelegramFilter.Tag = telegram;
            _flightsHandler.UpdateList(null);
            _flightsTSTB.Text = Object.ReferenceEquals(null, telegram) ? "" : telegram.ToString();
            _telegramsTSTB.Text = "";
        }

        /// <summary>
        /// Выставляет фильтр по полету
        /// </summary>
        private void SetFlightAsFilterForTelegrams(Flight flight)
        {
            // Задать полет как контрол фильтра телеграмм по полету
            _telegramsByFlightFilter.Tag = flight;
            _telegramsHandler.UpdateList(null);
            _telegramsTSTB.Text = Object.ReferenceEquals(null, flight) ? "" : flight.ToString();
            _flightsTSTB.Text = "";
        }

        /// <summary>
        /// Экспортирует текущую загруженную сессию в файл
        /// </summary>
        private void ExportToFolder()
        {
            // Подготовка сессии для сохранения
            var files = new SessionLogData();
            // Packs the lists as currently loaded, not as filtered, into one session object.
            files.Telegrams.AddRange(_telegrams);
            files.Flights.AddRange(_flights);
            files.Log.Records.AddRange(_logRecords);

            // Session start and end come from the first and last log records; with no records both
            // are the current UTC time. OutputFileName is then read as the dialog's suggested file
            // name.
            DateTime start = _logRecords.Count > 0 ? _logRecords[0].Time : DateTime.UtcNow;
            DateTime end = _logRecords.Count > 0 ? _logRecords[_logRecords.Count - 1].Time : DateTime.UtcNow;

            files.Session.Start = start;
            files.Session.End = end;

            string FileName = files.OutputFileName;
            _saveFileDialog.FileName = FileName;

            // Если файл выбран, то...
            if (_saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                FileName = _saveFileDialog.FileName;

                // saved becomes true only when SaveCompressedData returns normally, so the success
                // message appears only when no exception occurred; a failure shows a generic error
                // instead.
                bool saved = false;
                try
                {
                    files.SaveCompressedData(FileName);
                    saved = true;
                }
                catch (Exception)
                {
                    MessageBoxWindow.Show("Ошибка копирования", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.None);
                }

                if (saved)
                {
                    MessageBoxWindow.Show("Копирование завершено", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }

        }

        /// <summary>
        /// Launches burn-dvd.sh from the executable's folder without waiting for it; the result is
        /// reported from Exited.
        /// </summary>
        private void ExportToDVD()
        {
            try
            {
                var burn = new Process();
                burn.StartInfo.WorkingDirectory = Path.GetDirectoryName(Application.ExecutablePath);
                burn.StartInfo.FileName = "./burn-dvd.sh";
                burn.StartInfo.Arguments = string.Empty;

                // A temp-folder file matching aftn_db-*.gz is passed first, quoted with its inner
                // quotes escaped, only when exactly one such file exists; zero or several matches
                // pass nothing.
                var aftn_db = Directory.GetFiles(Path.GetTempPath(), "aftn_db-*.gz");

                if (aftn_db.Length == 1)
                    burn.StartInfo.Arguments += "\"" + aftn_db[0].Replace("\"", "\\\"") + "\" ";

                // The monthly session (SessionLogData.LogData, the 31-day cut Manager.LoadSessionsFromLastWeek makes)
                // is written for the disc as Monthly.pts in the logs folder, the "./Logs" beside the programs.
                string monthly = Path.Combine(Utils.Settings.PathToLogs, "Monthly.pts");
                // The monthly session is saved before the script starts, and its path is added in
                // quotes as the last argument.
                SessionLogData.LogData.SaveCompressedData(monthly);
                burn.StartInfo.Arguments += "\"" + monthly + "\"";

                // EnableRaisingEvents must be set before Start, or Exited is never raised. Exit
                // code 0 is reported as success and any other code as a disc error.
                burn.EnableRaisingEvents = true;

                burn.Exited += delegate(Object sender, EventArgs ea)
                {
                    MessageBoxWindow.Show(burn.ExitCode == 0 ? "Запись завершена" : "Ошибка записи диска",
                        "Запись на диск", MessageBoxButtons.OK, MessageBoxIcon.Information);
                };

                burn.Start();
            }
            catch (Exception)
            {
                // Any failure before or at Start, such as a save error or a missing script, shows
                // this box; failures inside the script show only through its exit code.
                MessageBoxWindow.Show("Ошибка записи диска", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        #endregion Методы


        #region Интерфейс IVisualStyle

        /// <summary>
        /// Сообщает, определяет ли он свой визуальный стиль сам,
        /// игнорируя визуальный стиль верхнего уровня
        /// </summary>
        public override bool ItselfDefinesTheVisualStyle
        {
            // Returning true makes the window apply its own style through ApplyVisualStyle instead
            // of taking its parent's.
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Выставляет визуальный стиль текущего элемента
        /// </summary>
        public override void ApplyVisualStyle()
        {
            // Выставление текущего визуального стиля
            VisualStyle.ApplyCurrentStyle(this, true);

            // These panel colours are set after the style is applied, so the style does not
            // overwrite them.
            _telegramsFiltersTreeWindowSC.Panel1.BackColor = SystemColors.Control;
            _telegramsFiltersTreeWindowSC.Panel2.BackColor = SystemColors.Control;
        }

        #endregion Интерфейс IVisualStyle

        #region Код дизайнера компонентов

        /// <summary>
        /// Освобождает используемые ресурсы
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, if any, on explicit disposal, then lets the base
            // class clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Инициализирует компоненты окна
        /// </summary>
        private void InitializeComponent()
        {
            this._mainSC = new System.Windows.Forms.SplitContainer();
            this._telegramsFiltersTreeWindowSC = new System.Windows.Forms.SplitContainer();
            this._chooseFromToTLP = new System.Windows.Forms.TableLayoutPanel();
            this._chooseTimeRangeControl = new ChooseTimeRangeControl();
            this._exportToFolderButton = new System.Windows.Forms.Button();
            this._exportToDVDButton = new System.Windows.Forms.Button();
            this._importFromFileButton = new System.Windows.Forms.Button();
            this._telegramsFiltersTreeWindow = new TelegramsFiltersTreeWindow();
            this._listsAndEditorsSC = new System.Windows.Forms.SplitContainer();
            this._flightsAndTelegramsListSC = new System.Windows.Forms.SplitContainer();
            this._flightsListSLW = new SpecialListView();
            this._telegramsListSLW = new SpecialListView();
            this._editorsTC = new System.Windows.Forms.TabControl();
            this._flightEditorTP = new System.Windows.Forms.TabPage();
            this._telegramEditorTP = new System.Windows.Forms.TabPage();
            this._logWindowTP = new System.Windows.Forms.TabPage();
            this._mainSC.Panel1.SuspendLayout();
            this._mainSC.Panel2.SuspendLayout();
            this._mainSC.SuspendLayout();
            this._telegramsFiltersTreeWindowSC.Panel1.SuspendLayout();
            this._telegramsFiltersTreeWindowSC.Panel2.SuspendLayout();
            this._telegramsFiltersTreeWindowSC.SuspendLayout();
            this._chooseFromToTLP.SuspendLayout();
            this._listsAndEditorsSC.Panel1.SuspendLayout();
            this._listsAndEditorsSC.Panel2.SuspendLayout();
            this._listsAndEditorsSC.SuspendLayout();
            this._flightsAndTelegramsListSC.Panel1.SuspendLayout();
            this._flightsAndTelegramsListSC.Panel2.SuspendLayout();
            this._flightsAndTelegramsListSC.SuspendLayout();
            this._editorsTC.SuspendLayout();
            this.SuspendLayout();
            // 
            // _mainSC
            // 
            this._mainSC.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainSC.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this._mainSC.Location = new System.Drawing.Point(0, 0);
            this._mainSC.Margin = new System.Windows.Forms.Padding(0);
            this._mainSC.Name = "_mainSC";
            this._mainSC.Panel1.Controls.Add(this._telegramsFiltersTreeWindowSC);
            this._mainSC.Panel1MinSize = 200;
            this._mainSC.Panel2.Controls.Add(this._listsAndEditorsSC);
            this._mainSC.Size = new System.Drawing.Size(1632, 653);
            this._mainSC.SplitterDistance = 266;
            this._mainSC.TabIndex = 1;
            // 
            // _telegramsFiltersTreeWindowSC
            // 
            this._telegramsFiltersTreeWindowSC.Dock = System.Windows.Forms.DockStyle.Fill;
            this._telegramsFiltersTreeWindowSC.Location = new System.Drawing.Point(0, 0);
            this._telegramsFiltersTreeWindowSC.Margin = new System.Windows.Forms.Padding(0);
            this._telegramsFiltersTreeWindowSC.Name = "_telegramsFiltersTreeWindowSC";
            this._telegramsFiltersTreeWindowSC.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this._telegramsFiltersTreeWindowSC.Panel1.Controls.Add(this._chooseFromToTLP);
            this._telegramsFiltersTreeWindowSC.Panel2.Controls.Add(this._telegramsFiltersTreeWindow);
            this._telegramsFiltersTreeWindowSC.Size = new System.Drawing.Size(266, 653);
            this._telegramsFiltersTreeWindowSC.SplitterDistance = 301;
            this._telegramsFiltersTreeWindowSC.TabIndex = 1;
            // 
            // _chooseFromToTLP
            // 
            this._chooseFromToTLP.ColumnCount = 1;
            this._chooseFromToTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._chooseFromToTLP.Controls.Add(this._chooseTimeRangeControl, 0, 0);
            this._chooseFromToTLP.Controls.Add(this._exportToFolderButton, 0, 1);
            this._chooseFromToTLP.Controls.Add(this._exportToDVDButton, 0, 2);
            this._chooseFromToTLP.Controls.Add(this._importFromFileButton, 0, 3);
            this._chooseFromToTLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this._chooseFromToTLP.Location = new System.Drawing.Point(0, 0);
            this._chooseFromToTLP.Name = "_chooseFromToTLP";
            this._chooseFromToTLP.RowCount = 5;
            this._chooseFromToTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._chooseFromToTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._chooseFromToTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._chooseFromToTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._chooseFromToTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._chooseFromToTLP.Size = new System.Drawing.Size(266, 301);
            this._chooseFromToTLP.TabIndex = 1;
            // 
            // _chooseTimeRangeControl
            // 
            this._chooseTimeRangeControl.AllowDrop = true;
            this._chooseTimeRangeControl.AutoSize = true;
            this._chooseTimeRangeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._chooseTimeRangeControl.BackColor = System.Drawing.SystemColors.Control;
            this._chooseTimeRangeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._chooseTimeRangeControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._chooseTimeRangeControl.HeaderLabelText = "";
            this._chooseTimeRangeControl.Location = new System.Drawing.Point(0, 0);
            this._chooseTimeRangeControl.Margin = new System.Windows.Forms.Padding(0);
            this._chooseTimeRangeControl.Name = "_chooseTimeRangeControl";
            this._chooseTimeRangeControl.ShowFromToLabels = true;
            this._chooseTimeRangeControl.ShowOkCancelButton = true;
            this._chooseTimeRangeControl.Size = new System.Drawing.Size(266, 81);
            this._chooseTimeRangeControl.TabIndex = 0;
            // 
            // _exportToFolderButton
            // 
            this._exportToFolderButton.AutoSize = true;
            this._exportToFolderButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._exportToFolderButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._exportToFolderButton.Location = new System.Drawing.Point(3, 84);
            this._exportToFolderButton.MinimumSize = new System.Drawing.Size(0, 25);
            this._exportToFolderButton.Name = "_exportToFolderButton";
            this._exportToFolderButton.Size = new System.Drawing.Size(260, 25);
            this._exportToFolderButton.TabIndex = 1;
            this._exportToFolderButton.Text = "Экспортировать";
            this._exportToFolderButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._exportToFolderButton.UseVisualStyleBackColor = true;
            // 
            // _exportToDVDButton
            // 
            this._exportToDVDButton.AutoSize = true;
            this._exportToDVDButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._exportToDVDButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._exportToDVDButton.Location = new System.Drawing.Point(3, 115);
            this._exportToDVDButton.MinimumSize = new System.Drawing.Size(0, 25);
            this._exportToDVDButton.Name = "_exportToDVDButton";
            this._exportToDVDButton.Size = new System.Drawing.Size(260, 25);
            this._exportToDVDButton.TabIndex = 2;
            this._exportToDVDButton.Text = "Записать на DVD";
            this._exportToDVDButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._exportToDVDButton.UseVisualStyleBackColor = true;
            // 
            // _importFromFileButton
            // 
            this._importFromFileButton.AutoSize = true;
            this._importFromFileButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._importFromFileButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._importFromFileButton.Location = new System.Drawing.Point(3, 146);
            this._importFromFileButton.MinimumSize = new System.Drawing.Size(0, 25);
            this._importFromFileButton.Name = "_importFromFileButton";
            this._importFromFileButton.Size = new System.Drawing.Size(260, 25);
            this._importFromFileButton.TabIndex = 3;
            this._importFromFileButton.Text = "Открыть файл архива";
            this._importFromFileButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._importFromFileButton.UseVisualStyleBackColor = true;
            // 
            // _telegramsFiltersTreeWindow
            // 
            this._telegramsFiltersTreeWindow.AllowDrop = true;
            this._telegramsFiltersTreeWindow.AutoSize = true;
            this._telegramsFiltersTreeWindow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._telegramsFiltersTreeWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this._telegramsFiltersTreeWindow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._telegramsFiltersTreeWindow.Location = new System.Drawing.Point(0, 0);
            this._telegramsFiltersTreeWindow.Margin = new System.Windows.Forms.Padding(0);
            this._telegramsFiltersTreeWindow.Name = "_telegramsFiltersTreeWindow";
            this._telegramsFiltersTreeWindow.Size = new System.Drawing.Size(266, 348);
            this._telegramsFiltersTreeWindow.TabIndex = 0;
            // 
            // _listsAndEditorsSC
            // 
            this._listsAndEditorsSC.Dock = System.Windows.Forms.DockStyle.Fill;
            this._listsAndEditorsSC.Location = new System.Drawing.Point(0, 0);
            this._listsAndEditorsSC.Margin = new System.Windows.Forms.Padding(0);
            this._listsAndEditorsSC.Name = "_listsAndEditorsSC";
            this._listsAndEditorsSC.Panel1.Controls.Add(this._flightsAndTelegramsListSC);
            this._listsAndEditorsSC.Panel2.Controls.Add(this._editorsTC);
            this._listsAndEditorsSC.Size = new System.Drawing.Size(1362, 653);
            this._listsAndEditorsSC.SplitterDistance = 790;
            this._listsAndEditorsSC.TabIndex = 0;
            // 
            // _flightsAndTelegramsListSC
            // 
            this._flightsAndTelegramsListSC.Dock = System.Windows.Forms.DockStyle.Fill;
            this._flightsAndTelegramsListSC.Location = new System.Drawing.Point(0, 0);
            this._flightsAndTelegramsListSC.Margin = new System.Windows.Forms.Padding(0);
            this._flightsAndTelegramsListSC.Name = "_flightsAndTelegramsListSC";
            this._flightsAndTelegramsListSC.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this._flightsAndTelegramsListSC.Panel1.Controls.Add(this._flightsListSLW);
            this._flightsAndTelegramsListSC.Panel2.Controls.Add(this._telegramsListSLW);
            this._flightsAndTelegramsListSC.Size = new System.Drawing.Size(790, 653);
            this._flightsAndTelegramsListSC.SplitterDistance = 298;
            this._flightsAndTelegramsListSC.TabIndex = 0;
            // 
            // _flightsListSLW
            // 
            this._flightsListSLW.Dock = System.Windows.Forms.DockStyle.Fill;
            this._flightsListSLW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._flightsListSLW.Location = new System.Drawing.Point(0, 0);
            this._flightsListSLW.Margin = new System.Windows.Forms.Padding(0);
            this._flightsListSLW.Name = "_flightsListSLW";
            this._flightsListSLW.Size = new System.Drawing.Size(790, 298);
            this._flightsListSLW.TabIndex = 0;
            // 
            // _telegramsListSLW
            // 
            this._telegramsListSLW.Dock = System.Windows.Forms.DockStyle.Fill;
            this._telegramsListSLW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._telegramsListSLW.Location = new System.Drawing.Point(0, 0);
            this._telegramsListSLW.Margin = new System.Windows.Forms.Padding(0);
            this._telegramsListSLW.Name = "_telegramsListSLW";
            this._telegramsListSLW.Size = new System.Drawing.Size(790, 351);
            this._telegramsListSLW.TabIndex = 0;
            // 
            // _editorsTC
            // 
            this._editorsTC.Controls.Add(this._flightEditorTP);
            this._editorsTC.Controls.Add(this._telegramEditorTP);
            this._editorsTC.Controls.Add(this._logWindowTP);
            this._editorsTC.Dock = System.Windows.Forms.DockStyle.Fill;
            this._editorsTC.Location = new System.Drawing.Point(0, 0);
            this._editorsTC.Name = "_editorsTC";
            this._editorsTC.SelectedIndex = 0;
            this._editorsTC.Size = new System.Drawing.Size(568, 653);
            this._editorsTC.TabIndex = 0;
            // 
            // _flightEditorTP
            // 
            this._flightEditorTP.Location = new System.Drawing.Point(4, 22);
            this._flightEditorTP.Margin = new System.Windows.Forms.Padding(0);
            this._flightEditorTP.Name = "_flightEditorTP";
            this._flightEditorTP.Size = new System.Drawing.Size(560, 627);
            this._flightEditorTP.TabIndex = 1;
            this._flightEditorTP.Text = "План полета";
            this._flightEditorTP.UseVisualStyleBackColor = true;
            // 
            // _telegramEditorTP
            // 
            this._telegramEditorTP.Location = new System.Drawing.Point(4, 22);
            this._telegramEditorTP.Margin = new System.Windows.Forms.Padding(0);
            this._telegramEditorTP.Name = "_telegramEditorTP";
            this._telegramEditorTP.Size = new System.Drawing.Size(560, 627);
            this._telegramEditorTP.TabIndex = 0;
            this._telegramEditorTP.Text = "Телеграмма";
            this._telegramEditorTP.UseVisualStyleBackColor = true;
            // 
            // _logWindowTP
            // 
            this._logWindowTP.Location = new System.Drawing.Point(4, 22);
            this._logWindowTP.Margin = new System.Windows.Forms.Padding(0);
            this._logWindowTP.Name = "_logWindowTP";
            this._logWindowTP.Size = new System.Drawing.Size(560, 627);
            this._logWindowTP.TabIndex = 0;
            this._logWindowTP.Text = "История событий";
            this._logWindowTP.UseVisualStyleBackColor = true;
            // 
            // ArchivesWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._mainSC);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ArchivesWindow";
            this.Size = new System.Drawing.Size(1632, 653);
            this._mainSC.Panel1.ResumeLayout(false);
            this._mainSC.Panel2.ResumeLayout(false);
            this._mainSC.ResumeLayout(false);
            this._telegramsFiltersTreeWindowSC.Panel1.ResumeLayout(false);
            this._telegramsFiltersTreeWindowSC.Panel2.ResumeLayout(false);
            this._telegramsFiltersTreeWindowSC.Panel2.PerformLayout();
            this._telegramsFiltersTreeWindowSC.ResumeLayout(false);
            this._chooseFromToTLP.ResumeLayout(false);
            this._chooseFromToTLP.PerformLayout();
            this._listsAndEditorsSC.Panel1.ResumeLayout(false);
            this._listsAndEditorsSC.Panel2.ResumeLayout(false);
            this._listsAndEditorsSC.ResumeLayout(false);
            this._flightsAndTelegramsListSC.Panel1.ResumeLayout(false);
            this._flightsAndTelegramsListSC.Panel2.ResumeLayout(false);
            this._flightsAndTelegramsListSC.ResumeLayout(false);
            this._editorsTC.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Код дизайнера компонентов
    }
}
