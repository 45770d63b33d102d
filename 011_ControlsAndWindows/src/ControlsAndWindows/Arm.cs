/*
 * Sets up and runs the main workstation shell. It plans the startup loading, builds the docked
 * tool windows, the main menu, the status strip and the context menus, and saves state on
 * shutdown. GetStartupTasks splits startup work into ordered batches. Once the main form exists,
 * InitializeMainForm creates resources, then windows, then menus and events, and finally restores
 * the saved docking layout. Windows are registered in the inherited Elements dictionary under
 * string keys, and handlers look them up by those keys, mostly doing nothing when a window is
 * absent. Telegram selection, draft display and flight highlighting share instance fields that
 * carry state between chained event handlers.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Atfcm;
using Authentication;
using BaseCommonLibrary;
using Chart.OpenGL;
using ControlsAndWindows.Common;
using Meteo;
using Microsoft.Win32;
using ZENDALOR;
using Visualization.OpenGL;

namespace ControlsAndWindows
{
  /// <summary>
  /// Application subclass for the workstation. Handlers reach the running instance through the
  /// static Current property. Virtual members let a workstation type replace the window set, the
  /// factories and the menus.
  /// </summary>
  public class Arm : App
  {
    /// <summary>
    /// Set once by InitializeMainForm. Menu handlers, dialogs and BeginInvoke marshalling all use
    /// it, so members that touch it need that call to have run first.
    /// </summary>
    protected Form _mainForm;
    /// <summary>
    /// Root docking container. Every top-level tool window gets it as its Root, and LoadStruct puts
    /// it first in the list it restores.
    /// </summary>
    protected DockingUserControl _dockPanel;
    /// <summary>
    /// Entries for the Windows menu. CreateWindows fills the list and InitializeMainMenuStrip
    /// copies it into the main menu strip.
    /// </summary>
    protected List<ToolStripItem> _menuItems;
    /// <summary>
    /// Holds the top-level windows first, then the messages group, then the regular-flights group,
    /// in the order CreateWindows appends them.
    /// </summary>
    protected List<ToolWindow> _toolsWindows;
    protected ContextMenuStrip _newTelegramsCMS;
    protected ToolStripSplitButton _newTelegramsTSSB;
    /// <summary>
    /// Status-strip equipment indicators. Each one may be null, and every user of them checks for
    /// null before touching it.
    /// </summary>
    protected DisplayEquipmentInfoHandler _aftnDEIH;
    protected DisplayEquipmentInfoHandler _arpDEIH;
    protected DisplayEquipmentInfoHandler _subdDEIH;
    protected ToolStripLabel _timesTSL;
    /// <summary>
    /// Created without a due time in InitializeResources, so it stays idle until OnGuiShown gives
    /// it a one-second period.
    /// </summary>
    protected System.Threading.Timer _updateTimeTextTimer;
    /// <summary>
    /// The flight this class last put into FlightManager.SelectedFlights to show its route.
    /// ExecuteUpdateFlightRoute removes it before adding the next one.
    /// </summary>
    protected Flight _tempFlight;
    protected BackgroundWorker _onGuiShownBW;
    protected string _defaultStructFileName = "struct.xml"; // the layout 008 names for WorkplaceType.Default, which the base Arm stands for
    protected ToolStripMenuItem _userTSMI;
    protected ToolStripMenuItem _fileTSMI;
    protected ToolStripMenuItem _exitTSMI;
    protected ToolStripMenuItem _windowsTSMI;
    protected ToolStripMenuItem _loadStructTSMI;
    protected ToolStripMenuItem _saveStructTSMI;
    protected ToolStripMenuItem _resetStructTSMI;
    protected ToolStripMenuItem _mapTSMI;
    protected ToolStripMenuItem _importMapDataTSMI;
    protected ToolStripMenuItem _loadMapDataTSMI;
    protected ToolStripMenuItem _saveMapDataTSMI;
    protected ToolStripMenuItem _loadBackupMapTSMI;
    protected ToolStripMenuItem _recalcStateBorderSpaceMapTSMI;
    protected ToolStripMenuItem _recalcACGSpaceMapTSMI;
    protected ToolStripMenuItem _helpTSMI;
    protected ToolStripMenuItem _showHelpTSMI;
    protected ToolStripMenuItem _showAboutTSMI;
    protected ToolStripMenuItem _changeUserTSMI;
    AboutForm _aboutForm;
		BackgroundWorker _importMapWorker;
    OpenFileDialog _openStructOFD;
    SaveFileDialog _saveStructSFD;
		/// <summary>
		/// Path of the last layout file read that was not the default one. The reset menu item
		/// prefers it over _pathToStruct, and it stays empty until such a file reads without an
		/// exception.
		/// </summary>
		string _lastLoadStruct = "";
		/// <summary>
		/// Default layout path in shared data, set by InitializeMainForm. SaveStruct falls back to
		/// it when no path is given.
		/// </summary>
		string _pathToStruct;

    /// <summary>
    /// Snapshot of the tool windows taken once they are created. LoadStruct applies a layout across
    /// these windows plus the root dock panel.
    /// </summary>
    private readonly List<ToolWindow> _ducControls = new List<ToolWindow>();

    /// <summary>
    /// Static handle of the pending one-minute autosave. AutoStoreSessionLogData replaces it on
    /// each run, and ForceAutoStoreSessionLogData reads its due time.
    /// </summary>
    static BaseCommonLibrary.ScheduleTask _autoStoreSLDTask;
    OpenFileDialog _openFileDialog;
    /// <summary>
    /// Handlers for this menu read the chosen flight from its Tag and return early when the Tag is
    /// null.
    /// </summary>
    protected ContextMenu _flightContextMenu;
    /// <summary>
    /// Carries the draft being shown through the chain OnSelectedDraftTelegram,
    /// OnTelegramsHandlerUpdateWorkerCompletedForDrafts,
    /// TelegramsHandlerAfterSetFilterUpdateWorkerCompleted. The last step clears it. A second draft
    /// that arrives before the chain ends overwrites it.
    /// </summary>
    protected SelectedTelegramEventArgs _selectedDraftTelegramEventArgs;
    protected ContextMenu _telegramsContextMenu;
    /// <summary>
    /// Filter last applied from the filter tree. Comparing it with a new filter tells whether the
    /// view switched between the mail windows and the telegram windows.
    /// </summary>
    protected IFilter _currentFilter;
    /// <summary>
    /// This field and the next mark a telegram as read half a second after it is selected. A new
    /// schedule drops the pending task.
    /// </summary>
    protected Telegram _updateReadedStateTelegram;
    protected BaseCommonLibrary.ScheduleTask _updateReadedStateScheduleTask;

    /// <summary>
    /// Does nothing beyond the base constructor. Setup happens in the Initialize overrides and in
    /// InitializeMainForm.
    /// </summary>
    public Arm() : base()
    {
    }


    public Form MainForm
    {
      get { return _mainForm; }
    }


    public List<ToolWindow> ToolWindows
    {
      get { return _toolsWindows; }
    }


    public List<ToolStripItem> WindowsMenuItems
    {
      get { return _menuItems; }
    }


    /// <summary>
    /// Null when the running App is not an Arm. Many members of this class go through it rather
    /// than through this.
    /// </summary>
    public static Arm Current
    {
      get { return ZENDALOR.App.Current as Arm; }
    }


    /// <summary>
    /// InitializeResources reads it for the save dialog and InitializeMainForm reads it for the
    /// default layout path, so a new value must be set before those run.
    /// </summary>
    public string DefaultStructFileName
    {
      get { return _defaultStructFileName; }
      set { _defaultStructFileName = value; }
    }


    /// <summary>
    /// Gives each guide collection the key under which its changes are flagged. SaveGuides tests
    /// the same keys with Utils.HasCheck, so a key changed here must be changed there too. The
    /// three mail collections share one key, and SaveGuides saves them with one call.
    /// </summary>
    protected override void InitGuides()
    {
      Litera.Literas.KeyForCheckChangesInUtilsServiceDictionary                 = "Litera";
      TelegramTemplate.Templates.KeyForCheckChangesInUtilsServiceDictionary     = "TelegramTemplate";
      AircraftType.Types.KeyForCheckChangesInUtilsServiceDictionary             = "AircraftType";
      DayLightStateTimes.Times.KeyForCheckChangesInUtilsServiceDictionary       = "DayLightStateTimes";
      AftnAddress.Addresses.KeyForCheckChangesInUtilsServiceDictionary          = "AftnAddress";
      Company.Companies.KeyForCheckChangesInUtilsServiceDictionary              = "Company";
      SpecialWord.SpecialWords.KeyForCheckChangesInUtilsServiceDictionary       = "SpecialWord";
      EMailContact.Contacts.KeyForCheckChangesInUtilsServiceDictionary          = "EMailContact";
      MailManager.IncomingMails.KeyForCheckChangesInUtilsServiceDictionary      = "MailManager";
      MailManager.OutgoingMails.KeyForCheckChangesInUtilsServiceDictionary      = "MailManager";
      MailManager.SentMails.KeyForCheckChangesInUtilsServiceDictionary          = "MailManager";
      MeteoGridCell.Cells.KeyForCheckChangesInUtilsServiceDictionary            = "MeteoGridCell";
      Note.Notes.KeyForCheckChangesInUtilsServiceDictionary                     = "Note";
      RestrictionsManager.Restrictions.KeyForCheckChangesInUtilsServiceDictionary  = "Restriction";
    }


    /// <summary>
    /// Saves only the guides whose change flag is set. The restrictions and NOTAMs are tested under
    /// separate keys, but both saves go through RestrictionsManager.
    /// </summary>
    protected override void SaveGuides()
    {
      if (Utils.HasCheck("Litera"))
        Litera.SaveLiteras();

      if (Utils.HasCheck("TelegramTemplate"))
        TelegramTemplate.SaveTemplates();

      if (Utils.HasCheck("AircraftType"))
        AircraftType.SaveTypes();

      if (Utils.HasCheck("DayLightStateTimes"))
        DayLightStateTimes.SaveTimes();

      if (Utils.HasCheck("AftnAddress"))
        AftnAddress.SaveAddresses();

      if (Utils.HasCheck("Company"))
        Company.SaveCompanies();

      if (Utils.HasCheck("SpecialWord"))
        SpecialWord.SaveSpecialWords();

      if (Utils.HasCheck("EMailContact"))
        EMailContact.SaveContacts();

      if (Utils.HasCheck("MailManager"))
        MailManager.SaveEMailMessages();

      if (Utils.HasCheck("MeteoGridCell"))
        MeteoGridCell.SaveCells();

      if (Utils.HasCheck("Note"))
        Note.SaveNotes();

      if (Utils.HasCheck("Restriction"))
        RestrictionsManager.SaveRestrictions();

      if (Utils.HasCheck("Notam"))
        RestrictionsManager.SaveNotams();

      // Message templates have no change flag, so their file is rewritten on every save.
      SaveTelegramsTemplates(null);
    }


    /// <summary>
    /// Null settings leave everything unchanged. Otherwise the options are determined first, and
    /// then the volume types used for intersections are set.
    /// </summary>
    protected override void InitializeRunSettings(RunSettings runSettings)
    {
      if (ReferenceEquals(null, runSettings))
        return;

      runSettings.DetermineOptions();

      // Flights are intersected with these five volume types only.
      FlightManager.VolumeTypesToIntersectWith = new List<VolumeType>() { VolumeType.Daylight, VolumeType.ConstraintsZone, VolumeType.RLP, VolumeType.RLZ, VolumeType.RestrictedZone };
    }


    /// <summary>
    /// Does nothing without DBConnect. In GC mode one manager object serves as both DataConnection
    /// and DAL_RPL, and a pool of Atfcm connections is filled.
    /// </summary>
    protected override void InitializeDBConnection()
    {
      if (!RunSettings.Settings.DBConnect)
        return;

      if (RunSettings.Settings.IsGC)
      {
        Manager.DataConnection = (IDataConnection)(Manager.DAL_RPL = new NHModelManager());
        Manager.AtfcmConnections = new ConcurrentBag<IAtfcmConnection>();
        // The bound is inclusive, so the pool holds ProcessorCount * 8 + 1 connections; with 4
        // processors that makes 33.
        for (int i = 0; i <= Environment.ProcessorCount * 8; i++)
          Manager.AtfcmConnections.Add(new AtfcmConnection());
      }

      // In OBREREN mode the database indicator follows the connection's equipment state. The
      // as-cast gives null when the connection does not implement IEquipmentStateControl.
      if (RunSettings.Settings.IsOBREREN && !ReferenceEquals(null, _subdDEIH))
        _subdDEIH.Equipment = Manager.DataConnection as IEquipmentStateControl;

      // Called after the possible GC replacement above, so the connection opened here is the final
      // DataConnection.
      Manager.DataConnection.Open();
    }


    /// <summary>
    /// Builds data gates from XML files on disk and can add a default database gate.
    /// </summary>
    protected override void InitializeDataGates()
    {
      // Any exception stops the scan and is logged. Gates added before it stay in DataGates.
      try
      {
        // Each *.gate.xml file in the Settings folder beside the executable describes one gate.
        string[] files = Directory.GetFiles(Path.Combine(Application.StartupPath, "Settings"), "*.gate.xml");
        List<string> list = new List<string>();
        // All files are read under the shared loader lock. The gates are built afterwards, outside
        // the lock.
        lock (BaseCommonLibrary.FileDataLoader.LockObject)
          foreach (string s in files)
            list.Add(FileDataLoader.LoadXmlOrText(s, null, false));
        foreach (string s in list)
        {
          // Configs of AFTN type or of an unknown type give null and are skipped.
          DataGate gate = CreateDataGate(s);
          if (!ReferenceEquals(null, gate))
            Manager.DataGates.Add(gate);
        }

        // With database telegram sync on and no database gate configured, a default gate is built
        // with fixed settings. It is stored as DefaultGate and is not added to DataGates.
        if (RunSettings.Settings.DBConnect && RunSettings.Settings.DBTelegramSync)
          if (Manager.DataGates.Find(dg => dg is DatabaseDataGate) == null)
          {
            Manager.DefaultGate = new DatabaseDataGate();
            Manager.DefaultGate.Settings = new DataGateSettings()
            {
              ConnectionString = Utils.Settings.ConnectionString,
              GateType = DataGateType.Database,
              PollPeriod = 10,
              Name = "АФТН"
            };
          }
      }
      catch (Exception ex) { Utils.Log.Add(ex); }
    }


    /// <summary>
    /// Deserializes the XML text into settings and picks a gate class by GateType. The settings
    /// object is attached only when a gate was made.
    /// </summary>
    protected virtual DataGate CreateDataGate(string config)
    {
      DataGateSettings s = StaticSerializer.DeserializeFromXml<DataGateSettings>(XmlReader.Create(new StringReader(config)), true);
      DataGate dg = null;

      switch (s.GateType)
      {
        case DataGateType.Directory: { dg = new DirectoryDataGate(); break; }
        case DataGateType.Database: { dg = new DatabaseDataGate(); break; }
        case DataGateType.AFTN: { break; }
        default: break;
      }

      if (!ReferenceEquals(null, dg))
        dg.Settings = s;
      return dg;
    }


    /// <summary>
    /// Body of the first startup task. It runs the base Initialize, then starts the default gate in
    /// silent mode when a database connection is configured.
    /// </summary>
    public void InitializeAndStartSilentLoading(StartupTask task = null)
    {
      Initialize(task);
      if (RunSettings.Settings.DBConnect)
        Manager.StartDefaultDataGateInSilentMode();
    }


    /// <summary>
    /// Groups startup work into ordered batches, and every batch is marked to run its tasks in
    /// parallel. The batches are: initialization with the map; guides with templates; restrictions,
    /// last-week sessions and one task per GIS file; and finally GIS processing, only when GIS
    /// files were found. Each AddTasks call closes the current batch and returns a fresh list.
    /// </summary>
    public override List<StartupTasks> GetStartupTasks()
    {
      List<StartupTasks> result = new List<StartupTasks>();
      List<StartupTask> list = new List<StartupTask>();

      list.Add(new StartupTaskLVI(InitializeAndStartSilentLoading, "Инициализация приложения", "Выполнение"));

      // Application initialization and the map load share the first batch.
      list.Add(new StartupTaskLVI(LoadMap, "Структура воздушного пространства", "Загрузка"));
      list = AddTasks(result, list, true);

      list.Add(new StartupTaskLVI(LoadGuides, "Справочники", "Загрузка"));
      list.Add(new StartupTaskLVI(LoadTelegramsTemplates, "Шаблоны сообщений", "Загрузка"));

      list = AddTasks(result, list, true);

      list.Add(new StartupTaskLVI(LoadRestrictions, "Ограничения", "Загрузка"));

      if (RunSettings.Settings.LoadLastSession)
        list.Add(new StartupTaskLVI(LoadSessionsFromLastWeek, "Данные за последнюю неделю", "Загрузка"));

      bool gisFilesFound = false;
      // GIS files are looked for only when both GIS loading and the chart are on. A missing folder
      // is created, and that run then yields no GIS tasks.
      if (RunSettings.Settings.LoadGis && RunSettings.Settings.ShowChart)
      {
        string gisPath = Path.Combine(Utils.ApplicationDir, Utils.Settings.PathToGis);
        if (!Directory.Exists(gisPath))
        {
          Directory.CreateDirectory(gisPath);
        }
        else
        {
          List<string> gisFiles = new List<string>(Directory.GetFiles(gisPath, "*.dat"));
          if (gisFilesFound = gisFiles.Count > 0)
          {
            // Each task carries its file path in Tag, which LoadGis reads.
            for (int i = 0; i < gisFiles.Count; i++)
              list.Add(new StartupTaskLVI(LoadGis, Path.GetFileNameWithoutExtension(gisFiles[i]), "Загрузка")
              {
                Tag = gisFiles[i]
              });
          }
        }
      }

      list = AddTasks(result, list, true);

      // Processing runs in its own later batch, after every per-file load of the previous batch.
      if (gisFilesFound)
        list.Add(new StartupTaskLVI((task) => { Map.ProcessGisObjects(Manager.GisMap); }, "Обработка географической подложки", "Ожидание данных"));

      // When no processing task was added the list is empty, and AddTasks adds no batch.
      list = AddTasks(result, list, true);

      return result;
    }


    /// <summary>
    /// An empty list is returned as it is and adds no batch. A non-empty list becomes one batch,
    /// and the caller gets a new empty list to keep filling.
    /// </summary>
    public static List<StartupTask> AddTasks(List<StartupTasks> tasks, List<StartupTask> list, bool executeParallel)
    {
      if (list.Count > 0)
      {
        tasks.Add(new StartupTasks(list, executeParallel));
        list = new List<StartupTask>();
      }

      return list;
    }


    /// <summary>
    /// The order of steps matters. Resources create the context menus and status items the later
    /// steps use. CreateWindows fills the lists the main menu reads. InitializeEvents looks windows
    /// up by key. The layout is loaded last, over the created windows. App.Current must be this
    /// Arm, because several steps read through Current.
    /// </summary>
    public void InitializeMainForm(Form mainForm,
                                   DockingUserControl dockPanel,
                                   StatusStrip statusStrip,
                                   MenuStrip mainMenuStrip,
                                   ToolStrip toolStrip)
    {
      _mainForm = mainForm;
      _dockPanel = dockPanel;

      _mainForm.Text = Current.AppName;
      _mainForm.Icon = Resources.ImageToIcon(Resources.AllImages["Logotype.png"]);

      if (!ReferenceEquals(null, _dockPanel))
      {
        // Marking the panel as root keeps it docked when the LoadStruct fallback floats the other
        // windows.
        _dockPanel.IsRoot = true;
        _dockPanel.Padding = new Padding(2);
      }



      InitializeResources();
      CreateWindows();
      InitializeMainMenuStrip(mainMenuStrip);
      InitializeToolStrip(toolStrip);
      InitializeStatusStrip(statusStrip);
      InitializeEvents();

      // Every registered tool window gets its post-creation hook only once all windows exist.
      PostARMCreatedInitialize();

      mainForm.WindowState = FormWindowState.Maximized;
      // The snapshot is taken after PostARMCreatedInitialize and before the layout is loaded.
      _ducControls.AddRange(Current.ToolWindows);

      // The default layout path is kept for SaveStruct and for the reset menu item.
      _pathToStruct = Utils.ExtendPathToSharedData(Current.DefaultStructFileName);
      Current.LoadStruct(_pathToStruct);
    }


    /// <summary>
    /// Shared flight context menu items. InitializeEvents attaches their handlers, and
    /// FlightContextMenuPopup enables them per flight.
    /// </summary>
    protected readonly ImageMenuItem _dlaItem = new ImageMenuItem("ДЛА") { Image = null };
    protected readonly ImageMenuItem _depItem = new ImageMenuItem("ДЕП") { Image = null };
    protected readonly ImageMenuItem _reportItem = new ImageMenuItem("Доклад") { Image = null };
    protected readonly ImageMenuItem _arrItem = new ImageMenuItem("АPP") { Image = null };
		/// <summary>
		/// OnCnlItemClick reads this Tag back as the report type.
		/// </summary>
		protected readonly ImageMenuItem _cnlItem = new ImageMenuItem("ЦНЛ") { Image = null, Tag = FlightChangedItem.CNL };
    protected readonly ImageMenuItem _addNoteItem = new ImageMenuItem("Заметку") { Image = Resources.AllImages["note_add.png"] };
    protected readonly ImageMenuItem _addFileItem = new ImageMenuItem("Файл") { Image = Resources.AllImages["page_attach.png"] };
    /// <summary>
    /// Tags 1, 2 and 3 select FPL, IFPL and PLN in OnMakePlanItemClick.
    /// </summary>
    protected readonly ImageMenuItem _makeFPLItem = new ImageMenuItem("Создать ФПЛ") { Image = Resources.AllImages["page_add.png"], Tag = 1 };
    protected readonly ImageMenuItem _makeIFPLItem = new ImageMenuItem("Создать IFPL") { Image = Resources.AllImages["page_add.png"], Tag = 2 };
    protected readonly ImageMenuItem _makePLNItem = new ImageMenuItem("Создать ПЛН") { Image = Resources.AllImages["page_add.png"], Tag = 3 };
    protected readonly ImageMenuItem _propertiesItem = new ImageMenuItem("Открыть (подробности)") { Image = Resources.AllImages["page_edit.png"] };
    protected readonly ImageMenuItem _flightReportItem = new ImageMenuItem("Отчет по рейсу") { Image = Resources.AllImages["report_go.png"] };
    protected readonly ImageMenuItem _makeRegularItem = new ImageMenuItem("Сделать регулярным") { Image = Resources.AllImages["calendar.png"] };
    protected readonly ImageMenuItem _rerouteItem = new ImageMenuItem("Редактирование маршрута") { Image = Resources.AllImages["map_edit.png"] };


    /// <summary>
    /// Builds the dialogs, the context menus, the status-strip items and the clock timer. It
    /// registers the menus and the new-messages button in Elements under fixed keys.
    /// </summary>
    protected virtual void InitializeResources()
    {
      _openFileDialog = new OpenFileDialog();
      _openFileDialog.Filter = "All Files (*.*)|*.*";
      _openFileDialog.FilterIndex = 0;
      _openFileDialog.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
      _openFileDialog.Multiselect = true;

      _openStructOFD = new OpenFileDialog()
      {
        Multiselect = false,
        Filter = "Xml files (*.xml)|*.xml",
        FilterIndex = 0,
        InitialDirectory = Application.StartupPath
      };

      _saveStructSFD = new SaveFileDialog()
      {
        Filter = "Xml files (*.xml)|*.xml",
        FilterIndex = 0,
        FileName = Current.DefaultStructFileName,
        InitialDirectory = Application.StartupPath
      };

      // The flight menu is filled before it is registered, so anything that looks it up gets the
      // complete menu.
      _flightContextMenu = new ContextMenu();
      InitializeFlightContextMenu();
      Elements.Add("FlightContextMenu", _flightContextMenu);

      _telegramsContextMenu = new ContextMenu();
      Elements.Add("TelegramContextMenu", _telegramsContextMenu);


      _newTelegramsCMS = GuiUtils.GetNewContextMenuStrip(true);
      _newTelegramsTSSB = new ToolStripSplitButton();
      _newTelegramsTSSB.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
      _newTelegramsTSSB.ImageTransparentColor = Color.Magenta;
      _newTelegramsTSSB.Name = "_newTelegramsTSSB";
      _newTelegramsTSSB.Size = new System.Drawing.Size(16, 20);
      _newTelegramsTSSB.Image = Resources.AllImages["email.png"];
      _newTelegramsTSSB.Text = "Новых сообщений нет";
      _newTelegramsTSSB.DropDown = _newTelegramsCMS;
      // A click on the button face opens the drop-down too, not only a click on the arrow.
      _newTelegramsTSSB.Click += (s, e) => { _newTelegramsTSSB.ShowDropDown(); };
      Elements.Add("NewTelegramsCMS", _newTelegramsCMS);
      Elements.Add("NewTelegramsTSSB", _newTelegramsTSSB);

      // The database indicator exists only with DBConnect. InitializeDBConnection and OnGuiShown
      // bind it to the connection.
      if (RunSettings.Settings.DBConnect)
        _subdDEIH = new DisplayEquipmentInfoHandler()
        {
          CaptionTSL = new ToolStripLabel(),
          StateTSL = new ToolStripLabel(),
          ActivityTSL = new ToolStripLabel(),
          EquipmentInfo = new EquipmentInfo()
          {
            Caption = "СУБД:",
            State = EquipmentState.Inactive
          }
        };

      // The ARP indicator exists only with UsePeleng. OnGuiShown sets its state to Warning.
      if (RunSettings.Settings.UsePeleng)
        _arpDEIH = new DisplayEquipmentInfoHandler()
        {
          CaptionTSL = new ToolStripLabel(),
          StateTSL = new ToolStripLabel(),
          ActivityTSL = new ToolStripLabel(),
          EquipmentInfo = new EquipmentInfo()
          {
            Caption = "АРП:",
            State = EquipmentState.Inactive
          }
        };

      _timesTSL = new ToolStripLabel("00:00:00 / 00:00:00", null, true);
      _timesTSL.Alignment = ToolStripItemAlignment.Right;
      // The one-argument Timer constructor leaves the timer disabled. Each tick marshals
      // UpdateTimeText onto the main form's thread, so MainForm must be set before the timer is
      // started.
      _updateTimeTextTimer = new System.Threading.Timer(state => GuiUtils.BeginInvoke(MainForm, UpdateTimeText, false));
    }


    /// <summary>
    /// Lays out the flight menu: report items, the attach submenu, reroute, plan creation, then
    /// make-regular outside GC mode, and the flight report and properties items at the end.
    /// </summary>
    protected virtual void InitializeFlightContextMenu()
    {
      ImageMenuItem attachItem = new ImageMenuItem("Прикрепить") { Image = Resources.AllImages["email_attach.png"] };
      attachItem.MenuItems.Add(_addNoteItem);
      attachItem.MenuItems.Add(_addFileItem);

      _flightContextMenu.MenuItems.AddRange(new ImageMenuItem[] { 
                _depItem, _dlaItem, _reportItem, _arrItem, _cnlItem,
                new SeparatorMenuItem(), 
                attachItem,
                new SeparatorMenuItem(), 
                _rerouteItem,
                new SeparatorMenuItem(), 
                _makeFPLItem,
								_makeIFPLItem,
                new SeparatorMenuItem() });

      if (!RunSettings.Settings.IsGC)
      {
        _flightContextMenu.MenuItems.Add(_makeRegularItem);
        _flightContextMenu.MenuItems.Add(new SeparatorMenuItem());
      }

      _flightContextMenu.MenuItems.AddRange(new ImageMenuItem[] { _flightReportItem, _propertiesItem });
    }


    /// <summary>
    /// Creates each window named in the workplace list, registers it in Elements by key and wires
    /// its menu entry. Windows end up in three lists: top-level windows docked in the root panel,
    /// the messages group rooted in the messages container, and the regular-flights group rooted in
    /// the RPL container. Creation follows the order of the checks below, not the order of the
    /// list.
    /// </summary>
    protected virtual void CreateWindows()
    {
      _menuItems = new List<ToolStripItem>();
      _toolsWindows = new List<ToolWindow>();

      List<ToolWindow> group = new List<ToolWindow>();
      List<ToolWindow> group2 = new List<ToolWindow>();
      List<string> orderList = GetWindowsForWorkplaceType();
      // Without e-mail the three mail windows are removed from the list, so the mail branches
      // below are skipped.
      if (!RunSettings.Settings.UseEMail)
      {
        orderList.Remove("MailWindow");
        orderList.Remove("MailAttachmentsWindow");
        orderList.Remove("WebBrowserWindow");
        
      }


      WindowContainer rplContainer = null;
      // The RPL container holds the RPL list and properties windows. Its menu entry activates the
      // container and then both children.
      if (orderList.Contains("RplFlightsWindow"))
      {
        rplContainer = new WindowContainer();
        rplContainer.SetId("Регулярные полеты");
        rplContainer.Header = "Список РПЛ";
        rplContainer.ImageKey = "table_multiple.png";
        Elements.Add("RplFlightsWindow", rplContainer);
        ToolStripMenuItem mi = new ToolStripMenuItem(rplContainer.Header);
        mi.ImageKey = rplContainer.ImageKey;
        mi.Image = Resources.AllImages[mi.ImageKey];
        _menuItems.Add(mi);
        mi.Click += (s, e) =>
        {
          WindowContainer wc = App.Current.GetElement<WindowContainer>("RplFlightsWindow");
          if (!ReferenceEquals(null, wc))
            wc.Activate();

          FlightsListWindow fl = App.Current.GetElement<FlightsListWindow>("RplFlightsListWindow");
          if (!ReferenceEquals(null, fl))
            fl.Activate();

          FlightPropertiesWindow fp = App.Current.GetElement<FlightPropertiesWindow>("RplFlightPropertiesWindow");
          if (!ReferenceEquals(null, fp))
            fp.Activate();
        };
        _toolsWindows.Add(rplContainer);
      }

      if (orderList.Contains("RplFlightsListWindow"))
      {
        // GC mode uses the plain RPL list, and other modes use the OBREREN variant.
        FlightsListWindow flw = RunSettings.Settings.IsGC ? new FlightsRPLListWindow() : new FlightsRPLListWindowOBREREN();
        flw.SetId("Список РПЛ");
        Elements.Add("RplFlightsListWindow", flw);

        // Without the container, the list is docked on its own at the top level.
        if (ReferenceEquals(null, rplContainer))
        {
          AddMenuItem(_menuItems, flw);
          _toolsWindows.Add(flw);
        }
				else
          group.Add(flw);
      }

      if (orderList.Contains("RplFlightPropertiesWindow"))
      {
        FlightPropertiesWindow fpw = CreateFlightPropertiesWindow();
        fpw.SetId("Свойства РПЛ");
        fpw.Header = "Свойства РПЛ";
        Elements.Add("RplFlightPropertiesWindow", fpw);
        // The RPL properties window is placed only inside the container. Without the container,
        // the window is registered in Elements but put in no list and no menu.
        if (!ReferenceEquals(null, rplContainer))
          group.Add(fpw);
      }

      if (orderList.Contains("RplFilesListWindow"))
      {
        RPLFilesListWindow rflw = new RPLFilesListWindow();
        rflw.SetId("Файлы РПЛ");
        Elements.Add("RplFilesListWindow", rflw);
        AddMenuItem(_menuItems, rflw);
        _toolsWindows.Add(rflw);
      }

      if (orderList.Contains("FlightsListWindow"))
      {
        FlightsListWindow fl1 = new FlightsListWindowOBREREN();
        fl1.SetId("Текущий план");
        Elements.Add("FlightsListWindow", fl1);
        AddMenuItem(_menuItems, fl1);
        _toolsWindows.Add(fl1);
      }

      // This properties window is reached only through Elements, from the context menu handlers.
      // HideOnClose keeps the instance alive after it is closed.
      if (orderList.Contains("FlightPropertiesWindow"))
      {
        FlightPropertiesWindow fpw2 = CreateFlightPropertiesWindow();
        fpw2.SetId("Свойства плана");
        fpw2.HideOnClose = true;
        Elements.Add("FlightPropertiesWindow", fpw2);
      }

      if (orderList.Contains("ConflictListWindow"))
      {
        ConflictListWindow clw = new ConflictListWindow();
        clw.SetId("Конфликты");
        Elements.Add("ConflictListWindow", clw);
        AddMenuItem(_menuItems, clw);
        _toolsWindows.Add(clw);
      }

      if (orderList.Contains("FlightsGeneratorWindow"))
      {
        FlightsGeneratorWindow fgw = new FlightsGeneratorWindow();
        fgw.SetId("Генератор планов полетов");
        Elements.Add("FlightsGeneratorWindow", fgw);
        _toolsWindows.Add(fgw);

        ToolStripMenuItem mi = new ToolStripMenuItem("Генератор планов полетов");
        mi.ImageKey = "date_add.png";
        mi.Image = Resources.AllImages[mi.ImageKey];
        _menuItems.Add(mi);
        // The generator opens as a modal fixed tool window owned by the main form instead of
        // docking.
        mi.Click += (object s, EventArgs e) =>
        {
          FlightsGeneratorWindow window = App.Current.GetElement<FlightsGeneratorWindow>("FlightsGeneratorWindow");
          if (!ReferenceEquals(null, window))
            window.ShowDialogForm(null, null, false, false, true, FormBorderStyle.FixedToolWindow, MainForm);
        };
      }

      WindowContainer messages = null;
      ToolStripMenuItem messagesMenuItem = null;
      // Its menu item becomes the parent for every window of the messages group below, so those
      // branches need MessagesWindow in the list.
      if (orderList.Contains("MessagesWindow"))
      {
        messages = new WindowContainer();
        messages.SetId("Сообщения");
        messages.Header = "Сообщения";
        messages.ImageKey = "email.png";

        Elements.Add("MessagesWindow", messages);
        messagesMenuItem = AddMenuItem(_menuItems, messages);
        _toolsWindows.Add(messages);
      }

      if (orderList.Contains("TelegramsFiltersTreeWindow"))
      {
        TelegramsFiltersTreeWindow treeWindow = new TelegramsFiltersTreeWindow();
        treeWindow.SetId("Фильтр телеграмм");
        Elements.Add("TelegramsFiltersTreeWindow", treeWindow);
        AddMenuItem(messagesMenuItem.DropDownItems, treeWindow);
        group2.Add(treeWindow);
      }

      if (orderList.Contains("TelegramsErrorsListWindow"))
      {
        DiagnosticsWindow errorsWindow = new DiagnosticsWindow();
        errorsWindow.SetId("Ошибки телеграммы");
        Elements.Add("TelegramsErrorsListWindow", errorsWindow);
        AddMenuItem(messagesMenuItem.DropDownItems, errorsWindow);
        group2.Add(errorsWindow);
      }

      if (orderList.Contains("TelegramsListWindow"))
      {
        TelegramsListWindow tlWindow = new TelegramsListWindow();
        tlWindow.SetId("Телеграммы");
        tlWindow.IsMainTelegramsList = true;
        // A workstation with the restrictions list makes restrictions from regime and NOTAM telegrams.
        tlWindow.CanCreateRestrictionsFromRegimeAndNotams = orderList.Contains("RestrictionsListWindow");
        Elements.Add("TelegramsListWindow", tlWindow);
        AddMenuItem(messagesMenuItem.DropDownItems, tlWindow);
        group2.Add(tlWindow);
      }

      if (orderList.Contains("FlightTimetableWindow"))
      {
        FlightTimetableWindowParent fltw = CreateFlightTimeTableWindow();
        fltw.SetId("План полета");
        fltw.AllowEdit = false;
        Elements.Add("FlightTimetableWindow", fltw);
        AddMenuItem(messagesMenuItem.DropDownItems, fltw);
        group2.Add(fltw);
      }

      if (orderList.Contains("TelegramEditorWindow"))
      {
        TelegramEditor teWindow = new TelegramEditor();
        teWindow.IsMainTelegramEditor = true;
        teWindow.SetId("Редактор телеграмм");
        Elements.Add("TelegramEditorWindow", teWindow);
        AddMenuItem(messagesMenuItem.DropDownItems, teWindow);
        group2.Add(teWindow);
        // The editor is linked to the diagnostics window created just before it. The link is null
        // when that window is not in the list.
        teWindow.DiagnosticsWindow = App.Current.GetElement<DiagnosticsWindow>("TelegramsErrorsListWindow");
      }

      if (orderList.Contains("TelegramTemplatesWindow"))
      {
        TelegramTemplatesWindow ttWindow = new TelegramTemplatesWindow();
        ttWindow.SetId("Шаблоны телеграмм");
        Elements.Add("TelegramTemplatesWindow", ttWindow);
        AddMenuItem(messagesMenuItem.DropDownItems, ttWindow);
        group2.Add(ttWindow);
      }

      if (orderList.Contains("RestrictionsListWindow"))
      {
        RestrictionsListWindow rlw = new RestrictionsListWindow();
        rlw.SetId("Режимы");
        Elements.Add("RestrictionsListWindow", rlw);
        AddMenuItem(_menuItems, rlw);
        _toolsWindows.Add(rlw);
      }

      if (orderList.Contains("NotamsListWindow"))
      {
        NotamsListWindow rlw = new NotamsListWindow();
        rlw.SetId("НОТАМы");
        Elements.Add("NotamsListWindow", rlw);
        AddMenuItem(_menuItems, rlw);
        _toolsWindows.Add(rlw);
      }

      if (orderList.Contains("MailWindow"))
      {
        MailWindow mw = new MailWindow();
        mw.SetId("Электронная почта");
        Elements.Add("MailWindow", mw);
        ToolStripMenuItem mi = new ToolStripMenuItem("Электронная почта");
        mi.ImageKey = !string.IsNullOrEmpty(mw.ImageKey) ? mw.ImageKey : "CheckBoxUnchecked.png";
        mi.Image = Resources.AllImages[mi.ImageKey];
        messagesMenuItem.DropDownItems.Add(mi);
        // The mail entry brings the attachments and browser windows forward and then the mail
        // window, so the mail window ends up on top.
        mi.Click += (object s, EventArgs e) =>
        {
          MailAttachmentsWindow maw = App.Current.GetElement<MailAttachmentsWindow>("MailAttachmentsWindow");
          if (!ReferenceEquals(null, maw))
            maw.Activate();

          WebBrowserWindow wbw = App.Current.GetElement<WebBrowserWindow>("WebBrowserWindow");
          if (!ReferenceEquals(null, wbw))
            wbw.Activate();

          MailWindow mw2 = App.Current.GetElement<MailWindow>("MailWindow");
          if (!ReferenceEquals(null, mw2))
            mw2.Activate();
        };
        group2.Add(App.Current.GetElement<MailWindow>("MailWindow"));
      }

      if (orderList.Contains("MailAttachmentsWindow"))
      {
        MailAttachmentsWindow maw = new MailAttachmentsWindow();
        maw.SetId("Приложения");
        Elements.Add("MailAttachmentsWindow", maw);
        group2.Add(maw);
      }

      if (orderList.Contains("WebBrowserWindow"))
      {
        WebBrowserWindow wbw = new WebBrowserWindow() { Header = "Содержание почты", ImageKey = "emailopen.png" };
        wbw.SetId("Содержание");
        Elements.Add("WebBrowserWindow", wbw);
        group2.Add(wbw);
      }


      // The clock window gets no Root and is added to no window list. Its menu entry toggles
      // visibility, and clicking the time label shows it.
      if (orderList.Contains("ClockWindow"))
      {
        ClockWindow cw = new ClockWindow();
        Elements.Add("ClockWindow", cw);

        ToolStripMenuItem mi = new ToolStripMenuItem("Системная информация");
        mi.ImageKey = "time.png";
        mi.Image = Resources.AllImages[mi.ImageKey];
        _menuItems.Add(mi);
        mi.Click += (s, e) =>
        {
          ClockWindow cww = App.Current.GetElement<ClockWindow>("ClockWindow");
          if (!ReferenceEquals(null, cww))
            cww.Visible = !cww.Visible;
        };
      }

      if (orderList.Contains("GuidesWindow"))
      {
        GuidesWindow gw = new GuidesWindow();
        gw.SetId("Справочники");
        Elements.Add("GuidesWindow", gw);
        AddMenuItem(_menuItems, gw);
        _toolsWindows.Add(gw);
      }

      if (orderList.Contains("SettingsWindow"))
      {
        SettingsWindow sw = new SettingsWindow();
        sw.SetId("Настройки");
        Elements.Add("SettingsWindow", sw);
        AddMenuItem(_menuItems, sw);
        _toolsWindows.Add(sw);
      }

      if (orderList.Contains("LogWindow"))
      {
        LogWindow lw = new LogWindow();
        lw.SetId("История событий");
        Elements.Add("LogWindow", lw);
        AddMenuItem(_menuItems, lw);
        _toolsWindows.Add(lw);
      }

      if (orderList.Contains("ArchivesWindow"))
      {
        ArchivesWindow aw = new ArchivesWindow();
        aw.SetId("Архивы");
        Elements.Add("ArchivesWindow", aw);
        _toolsWindows.Add(aw);

        ToolStripMenuItem archivesTSMI = new ToolStripMenuItem("Архивы");
        archivesTSMI.ImageKey = aw.ImageKey;
        archivesTSMI.Image = Resources.AllImages[archivesTSMI.ImageKey];
        _menuItems.Add(archivesTSMI);
        // Archives open as a separate maximized form, with its size stored under its own key,
        // instead of docking.
        archivesTSMI.Click += (s, e) =>
          {
            ArchivesWindow aw2 = App.Current.GetElement<ArchivesWindow>("ArchivesWindow");
            if (!ReferenceEquals(null, aw2))
            {
              aw2.DockOutToForm(null, true, true, true, FormBorderStyle.Sizable, Current.MainForm, "ArchivesWindowSize");
              if (!ReferenceEquals(null, aw2.Form))
                aw2.Form.WindowState = FormWindowState.Maximized;
            }
          };
      }

      if (orderList.Contains("TelegramsArchivesWindow"))
      {
        TelegramsArchivesWindow taw = new TelegramsArchivesWindow();
        taw.SetId("Архив телеграмм");
        Elements.Add("TelegramsArchivesWindow", taw);
        AddMenuItem(_menuItems, taw);
        _toolsWindows.Add(taw);
      }

      if (orderList.Contains("ReportsWindow"))
      {
        ReportsWindow rw = new ReportsWindow();
        rw.SetId("Отчеты");
        Elements.Add("ReportsWindow", rw);
        AddMenuItem(_menuItems, rw);
        _toolsWindows.Add(rw);
      }

      if (orderList.Contains("EditGisMapObjectsWindow"))
      {
        EditGisMapObjectsWindow gmow = new EditGisMapObjectsWindow();
        gmow.SetId("Обработка файлов Gis-ов");
        Elements.Add("EditGisMapObjectsWindow", gmow);
        AddMenuItem(_menuItems, gmow);
        _toolsWindows.Add(gmow);
      }

      if (orderList.Contains("DistributionWindow"))
      {
        DistributionWindow dw = new DistributionWindow();
        dw.SetId("Рассылка");
        Elements.Add("DistributionWindow", dw);
        AddMenuItem(_menuItems, dw);
        _toolsWindows.Add(dw);
      }

      if (orderList.Contains("RouteMakerWindow"))
      {
        RouteMakerWindow rmw = new RouteMakerWindow();
        rmw.SetId("Подбор маршрута");
        Elements.Add("RouteMakerWindow", rmw);
        AddMenuItem(_menuItems, rmw);
        _toolsWindows.Add(rmw);
      }

      if (orderList.Contains("SectorLoadsWindow"))
      {
        SectorLoadsWindow slw = new SectorLoadsWindow();
        slw.SetId("Загрузка секторов");
        Elements.Add("SectorLoadsWindow", slw);
        AddMenuItem(_menuItems, slw);
        _toolsWindows.Add(slw);
      }

      if (orderList.Contains("AltitudeDiagramWindow"))
      {
        ChartDiagramWindow fdcWindow = new ChartDiagramWindow();
        fdcWindow.ChartManager = new AltitudeDiagramChartManager();
        fdcWindow.SetId("Профиль полета");
        Elements.Add("AltitudeDiagramWindow", fdcWindow);
        AddMenuItem(_menuItems, fdcWindow);
        _toolsWindows.Add(fdcWindow);
      }

      // The statistics main form is created and initialized here, but only its input form is
      // docked and given a menu entry.
      if(orderList.Contains("StatisticsMainForm"))
      {
        DraviTia.StatisticsMainForm statForm = new DraviTia.StatisticsMainForm();
        statForm.initF();

        Elements.Add("StatisticsMainForm", statForm);

        DraviTia.StatisticsInputForm statInput = statForm.InputForm as DraviTia.StatisticsInputForm;
        statInput.SetId("Статистика");
        Elements.Add("StatisticsInputForm", statInput);

        AddMenuItem(_menuItems, statInput);
        _toolsWindows.Add(statInput);

      }

      if (orderList.Contains("VisualStyleEditorWindow"))
      {
        VisualStyleEditorWindow vseWindow = new VisualStyleEditorWindow();
        vseWindow.SetId("Редактор стилей");
        Elements.Add("VisualStyleEditorWindow", vseWindow);
        AddMenuItem(_menuItems, vseWindow);
        _toolsWindows.Add(vseWindow);
      }

      if (orderList.Contains("MapChartVisualStyleEditorWindow"))
      {
        MapChartVisualStyleEditorWindow mcvseWindow = new MapChartVisualStyleEditorWindow();
        mcvseWindow.SetId("Редактор стилей карты");
        Elements.Add("MapChartVisualStyleEditorWindow", mcvseWindow);
        AddMenuItem(_menuItems, mcvseWindow);
        _toolsWindows.Add(mcvseWindow);
      }

      if (orderList.Contains("AltTableWindow"))
      {
        AltTableWindow atw = new AltTableWindow();
        atw.SetId("Таблица эшелонирования");
        Elements.Add("AltTableWindow", atw);
        AddMenuItem(_menuItems, atw);
        _toolsWindows.Add(atw);
      }

      // Null windows are removed before Root is assigned, so the loops below need no checks.
      _toolsWindows.RemoveAll(c => ReferenceEquals(null, c));
      group.RemoveAll(c => ReferenceEquals(null, c));
      group2.RemoveAll(c => ReferenceEquals(null, c));

      for (int i = 0; i < _toolsWindows.Count; i++)
        _toolsWindows[i].Root = _dockPanel;

      for (int i = 0; i < group2.Count; i++)
        group2[i].Root = messages;

      for (int i = 0; i < group.Count; i++)
        group[i].Root = rplContainer;

      // The groups are appended only after the Root loops, so their members keep the container
      // roots instead of getting the dock panel.
      _toolsWindows.AddRange(group2);
      _toolsWindows.AddRange(group);

      // The map window itself is created later by CreateMapWindow. Its entry only activates it and
      // does nothing before it exists.
      if (RunSettings.Settings.ShowChart)
      {
        ToolStripMenuItem mi = new ToolStripMenuItem("Карта");
        mi.ImageKey = "map.png";
        mi.Image = Resources.AllImages[mi.ImageKey];
        mi.Click += (ss, ee) =>
        {
          MapWindow window = App.Current.GetElement<MapWindow>("MapChartWindow");
          if (!ReferenceEquals(null, window))
            window.ActivateWindow();
        };
        _menuItems.Add(new ToolStripSeparator());
        _menuItems.Add(mi);
      }



    }


    /// <summary>
    /// Only membership matters, because CreateWindows checks each name with Contains. Names missing
    /// from this list, such as the generator, telegram archives and distribution windows, are not
    /// created for the base type. MapChartWindow is listed, but the map is built by CreateMapWindow
    /// according to ShowChart.
    /// </summary>
    protected virtual List<string> GetWindowsForWorkplaceType()
    {
      List<string> orderList = new List<string>();
      orderList.AddRange(new string[]{
            "MessagesWindow",
            "TelegramsFiltersTreeWindow",
            "TelegramsErrorsListWindow",
            "TelegramsListWindow",
            "FlightTimetableWindow",
            "TelegramEditorWindow",
            "TelegramTemplatesWindow",
            "MailWindow",
            "MailAttachmentsWindow",
            "WebBrowserWindow",
            "RestrictionsListWindow",
            "NotamsListWindow",
            "FlightsListWindow",
            "FlightPropertiesWindow",
            "ConflictListWindow",
            "RplFlightsListWindow",
            "RplFlightPropertiesWindow",
            "MapChartWindow",
            "ClockWindow",
            "GuidesWindow",
            "SettingsWindow",
            "ReportsWindow",
            "LogWindow",
            "ArchivesWindow",
            "RouteMakerWindow",
            "SectorLoadsWindow",
            "AltitudeDiagramWindow",
            "VisualStyleEditorWindow",
            "MapChartVisualStyleEditorWindow",
            "AltTableWindow"
        });

      return orderList;
    }


    /// <summary>
    /// Builds the File, Windows, Map, Messages, Help and user menus, and adds them to the strip in
    /// that order.
    /// </summary>
    protected virtual void InitializeMainMenuStrip(MenuStrip mainMenuStrip)
    {
      mainMenuStrip.BackColor = SystemColors.Control;
      mainMenuStrip.ImageList = Resources.ImageList;

      _fileTSMI = new ToolStripMenuItem("Файл");
      _exitTSMI = new ToolStripMenuItem("Выход");
      _fileTSMI.DropDownItems.AddRange(new ToolStripItem[] { _exitTSMI });
      _exitTSMI.Click += (s, e) => { _mainForm.Close(); };

      _fileTSMI.Image = Resources.AllImages["page.png"];
      _exitTSMI.Image = Resources.AllImages["door_out.png"];


      _windowsTSMI = new ToolStripMenuItem("Окна");
      _loadStructTSMI = new ToolStripMenuItem("Загрузить структуру окон");
      _saveStructTSMI = new ToolStripMenuItem("Сохранить структуру окон");
      _resetStructTSMI = new ToolStripMenuItem("Восстановить структуру окон");
      _windowsTSMI.DropDownItems.AddRange(new ToolStripItem[] { 
        _loadStructTSMI, 
        _saveStructTSMI, 
        _resetStructTSMI, 
        new ToolStripSeparator() });

      // Clearing drops the three layout items and the separator added just above, so the Windows
      // menu holds only the window entries built by CreateWindows.
      _windowsTSMI.DropDownItems.Clear();
      _windowsTSMI.DropDownItems.AddRange(Current.WindowsMenuItems.ToArray());

      _windowsTSMI.Image = Resources.AllImages["application_double.png"];
      _loadStructTSMI.Image = Resources.AllImages["folder_explore.png"];
      _saveStructTSMI.Image = Resources.AllImages["disk.png"];
      _resetStructTSMI.Image = Resources.AllImages["arrow_refresh.png"];
      _loadStructTSMI.Click += (s, e) =>
      {
        if (_openStructOFD.ShowDialog() == DialogResult.OK)
          LoadStruct(_openStructOFD.FileName);
      };
      _saveStructTSMI.Click += (s, e) =>
      {
        if (_saveStructSFD.ShowDialog() == DialogResult.OK)
          SaveStruct(_saveStructSFD.FileName);
      };
      // Reset reloads the last non-default layout that was read, or the default layout when there
      // is none.
      _resetStructTSMI.Click += (s, e) => { LoadStruct(!string.IsNullOrEmpty(_lastLoadStruct) ? _lastLoadStruct : _pathToStruct); };

      _mapTSMI = new ToolStripMenuItem("Карта");
      _importMapDataTSMI = new ToolStripMenuItem("Импортировать карту");
      _loadMapDataTSMI = new ToolStripMenuItem("Загрузить карту");
      _saveMapDataTSMI = new ToolStripMenuItem("Сохранить карту");
      _loadBackupMapTSMI = new ToolStripMenuItem("Перезагрузить с резервной копией карты");
      _recalcStateBorderSpaceMapTSMI = new ToolStripMenuItem("Пересчитать пространство приграничной полосы");
      _recalcACGSpaceMapTSMI = new ToolStripMenuItem("Пересчитать пространство A/C/G");
      _mapTSMI.DropDownItems.AddRange(new ToolStripItem[] { 
        _importMapDataTSMI,
        _loadMapDataTSMI,
        _saveMapDataTSMI,
        new ToolStripSeparator(),
        _recalcStateBorderSpaceMapTSMI,
        _recalcACGSpaceMapTSMI
        });

      _mapTSMI.Image = Resources.AllImages["map.png"];
      _importMapDataTSMI.Image = Resources.AllImages["folder.png"];
      _loadMapDataTSMI.Image = Resources.AllImages["folder_explore.png"];
      _saveMapDataTSMI.Image = Resources.AllImages["disk.png"];
      _loadBackupMapTSMI.Image = Resources.AllImages["arrow_refresh.png"];
      _recalcStateBorderSpaceMapTSMI.Image = Resources.AllImages["arrow_refresh.png"];
      _recalcACGSpaceMapTSMI.Image = Resources.AllImages["arrow_refresh.png"];
      _importMapDataTSMI.Click += (s, e) => { ImportMapData(); };
      _saveMapDataTSMI.Click += (s, e) => { Manager.SaveMap(); };
      _loadMapDataTSMI.Click += (s, e) => { Manager.LoadMap(); };
      // Setting the flag and then closing makes OnShutdown restore the backup map and return that
      // a restart is needed.
      _loadBackupMapTSMI.Click += (s, e) =>
      {
        Manager.ReloadWithBackupMap = true;
        _mainForm.Close();
      };
      _recalcStateBorderSpaceMapTSMI.Click += (s, e) => 
      {
        // The item stays disabled until the recalculation callback runs, which blocks a second
        // start in the meantime.
        _recalcStateBorderSpaceMapTSMI.Enabled = false;
        Map.Current.RecalcStateBorderSpace(() => 
        {
          _recalcStateBorderSpaceMapTSMI.Enabled = true;
          MessageBoxWindow.Show("Перерасчет пространства приграничной полосы завершен.", "Завершение операции", MessageBoxButtons.OK, MessageBoxIcon.Information); 
        });

      };
      _recalcACGSpaceMapTSMI.Click += (s, e) =>
      {
        _recalcACGSpaceMapTSMI.Enabled = false;
        Map.Current.RecalcACGSpace(() =>
        {
          _recalcACGSpaceMapTSMI.Enabled = true;
          MessageBoxWindow.Show("Перерасчет пространства A/C/G завершен.", "Завершение операции", MessageBoxButtons.OK, MessageBoxIcon.Information);
        });
      };

      _helpTSMI = new ToolStripMenuItem("Помощь");
      _showHelpTSMI = new ToolStripMenuItem("Руководство пользователя");
      _showAboutTSMI = new ToolStripMenuItem("О программе...");
      _helpTSMI.DropDownItems.AddRange(new ToolStripItem[] { _showAboutTSMI });


      _helpTSMI.Image = Resources.AllImages["help.png"];
      _showAboutTSMI.Image = Resources.AllImages["information.png"];
      _showHelpTSMI.Image = Resources.AllImages["help.png"];

      _showAboutTSMI.Click += (s, e) => { ShowAbout(); };
      _showHelpTSMI.Click += (s, e) => { ShowHelp(); };

      _userTSMI = new ToolStripMenuItem("Пользователь") { Alignment = ToolStripItemAlignment.Right };
      _changeUserTSMI = new ToolStripMenuItem("Смена пользователя");
      _userTSMI.Text = BaseCommonLibrary.Session.CurrentSession.UserName;
      _userTSMI.Font = new Font(_userTSMI.Font, FontStyle.Bold);
      _userTSMI.DropDownDirection = ToolStripDropDownDirection.BelowLeft;
      _userTSMI.DropDownItems.AddRange(new ToolStripItem[] { _changeUserTSMI });
      _changeUserTSMI.Click += (s, e) => { ShowСhangeUserDialog(); };


      _userTSMI.Image = Resources.AllImages["user.png"];
      _changeUserTSMI.Image = Resources.AllImages["user.png"];


      // The import and load items are taken off the Map menu after being added. Their click
      // handlers stay attached.
      _mapTSMI.DropDownItems.Remove(_importMapDataTSMI);
      _mapTSMI.DropDownItems.Remove(_loadMapDataTSMI);


      ToolStripMenuItem _loadTelegramsTSMI = new ToolStripMenuItem("Сообщения");
      ToolStripMenuItem _loadTelegramsFromXMLTSI = new ToolStripMenuItem("Загрузить сообщения из XML-архива");
      _loadTelegramsTSMI.Image = Resources.AllImages["email.png"];
      _loadTelegramsFromXMLTSI.Image = Resources.AllImages["email_add.png"];
      _loadTelegramsTSMI.DropDownItems.Add(_loadTelegramsFromXMLTSI);
      _loadTelegramsFromXMLTSI.Click += (s, e) => { LoadTelegramsFromXMLFile(); };
      mainMenuStrip.Items.AddRange(new ToolStripItem[] { _fileTSMI, 
                                                         _windowsTSMI, 
                                                         _mapTSMI, 
                                                         _loadTelegramsTSMI, 
                                                         _helpTSMI, 
                                                         _userTSMI });
      mainMenuStrip.Refresh();
      mainMenuStrip.Update();
    }


    /// <summary>
    /// Reads telegram lists from the chosen XML files on a background task and passes them to the
    /// manager as received text.
    /// </summary>
    private void LoadTelegramsFromXMLFile()
    {
      OpenFileDialog ofd = new OpenFileDialog()
      {
        Multiselect = true,
        Filter = "XML Files (*.xml)|*.xml"
      };

      if (ofd.ShowDialog() != DialogResult.OK)
        return;

      List<string> fileNames = new List<string>(ofd.FileNames);

      ParallelManager.ExecuteAsync(null, () => 
      {
        List<Telegram> telegrams = new List<Telegram>();
        List<Telegram> tempList;

        // A file that fails to deserialize is logged and skipped, and the remaining files still
        // load.
        foreach (string fileName in fileNames)
        {
          ShowProgressHandler.DefaultUpdate(0, string.Format("Загрузка телеграмм из файла: {0}", fileName), 1);
          try
          {
            tempList = StaticSerializer.DeserializeFromXml<List<Telegram>>(fileName);
            telegrams.AddRange(tempList);
          }
          catch (Exception ex)
          {
            Utils.Log.Add(ex);
          }
        }

        if (telegrams.Count == 0)
          return;

        telegrams.ForEach(t => { t.RestoreAfterDeserialization(); });
        // Telegrams received at or after the current UTC time are dropped, so only past traffic is
        // passed on.
        telegrams.RemoveAll(t => t.TelegramReceivingDateTime >= Manager.CurrentUTCTime);
        ShowProgressHandler.DefaultUpdate(100, "Загрузка завершена", 1);
        if (telegrams.Count == 0)
          return;

        // The whole merged list goes to the manager in one call, with false as the second
        // argument.
        Manager.OnTextRecieved(null, new TextRecievedArgs(telegrams, false));
      }, "LoadtlegramsFromXMLFile");
    }


    /// <summary>
    /// A null user leaves the session unchanged. Otherwise the session name, the menu text and the
    /// log all follow the new user.
    /// </summary>
    protected virtual void ShowСhangeUserDialog()
    {
      User user = Authentication.Authentication.Do(BaseCommonLibrary.Session.CurrentSession.UserName);
      if (ReferenceEquals(null, user))
        return;

      BaseCommonLibrary.Session.CurrentSession.UserName = user.Name;
      _userTSMI.Text = BaseCommonLibrary.Session.CurrentSession.UserName;
      Utils.Log.Add(new LogRecord() { Type = LogRecordType.Information, Text = "Смена пользователя на " + BaseCommonLibrary.Session.CurrentSession.UserName, Time = DateTime.UtcNow }, true);
    }


    protected virtual void InitializeToolStrip(ToolStrip toolStrip)
    {
      toolStrip.BackColor = SystemColors.Control;
      toolStrip.ImageList = Resources.ImageList;
      // The tool strip is styled but stays hidden.
      toolStrip.Visible = false;
    }


    /// <summary>
    /// Lays out the status strip: the new-messages button, the time text, then each existing
    /// equipment indicator as caption, state and activity labels. The progress handler is created
    /// last, after all items are on the strip.
    /// </summary>
    protected virtual void InitializeStatusStrip(StatusStrip statusStrip)
    {
      // White text is used for every visual style except the Linux one.
      if (!(VisualStyle.Current is LinuxVisualStyle))
      {
        _newTelegramsTSSB.ForeColor = Color.White;
        _timesTSL.ForeColor = Color.White;
        _timesTSL.LinkColor = Color.White;
      }


      statusStrip.Items.Add(_newTelegramsTSSB);
      statusStrip.Items.Add(new ToolStripSeparator());
      statusStrip.Items.Add(_timesTSL);

      DisplayEquipmentInfoHandler[] handlers = new DisplayEquipmentInfoHandler[] { _subdDEIH, _aftnDEIH, _arpDEIH };

      for (int i = 0; i < handlers.Length; i++)
        if (!ReferenceEquals(null, handlers[i]))
        {
          statusStrip.Items.Add(new ToolStripSeparator());
          statusStrip.Items.Add(handlers[i].CaptionTSL);
          statusStrip.Items.Add(handlers[i].StateTSL);
          statusStrip.Items.Add(handlers[i].ActivityTSL);
        }

      statusStrip.Items.Add(new ToolStripSeparator());

      ShowProgressHandler.Default = new global::ControlsAndWindows.Common.ProgressHandler(statusStrip);
    }


    /// <summary>
    /// Runs after CreateWindows, because the window lookups below find nothing otherwise. Absent
    /// windows are skipped.
    /// </summary>
    protected override void InitializeEvents()
    {
      Manager.StartProcessingLargeAmountsOfData += OnManagerStartProcessingLargeAmountsOfData;
      Manager.EndOfProcessingLargeAmountsOfData += OnManagerEndOfProcessingLargeAmountsOfData;
      // GuiShown may be raised from another thread, so OnGuiShown is queued onto the main form's
      // thread.
      Manager.GuiShown += (s, e) => { GuiUtils.BeginInvoke(_mainForm, OnGuiShown, false); };
      Manager.StartWorking += OnArmStartWorking;
      FlightManager.MapModificatonRequest += OnMapModificatonRequest;
      TelegramManager.SelectedDraftTelegram += (ss, ee) => { OnSelectedDraftTelegram(ee); };
      _flightContextMenu.Popup += FlightContextMenuPopup;
      _depItem.Click += OnDepItemClick;
      _dlaItem.Click += OnDlaItemClick;
      _arrItem.Click += OnArrItemClick;
      _cnlItem.Click += OnCnlItemClick;
      _reportItem.Click += OnReportItemClick;
      _addNoteItem.Click += OnAddNoteItemClick;
      _addFileItem.Click += OnAddFileItemClick;
      _makeFPLItem.Click += OnMakePlanItemClick;
      _makePLNItem.Click += OnMakePlanItemClick;
      _makeIFPLItem.Click += OnMakePlanItemClick;
      _propertiesItem.Click += OnProperiesItemClick;
      _makeRegularItem.Click += OnMakeRegularClick;
      _flightReportItem.Click += OnFlightReportItemClick;
      _rerouteItem.Click += OnRerouteItemClick;

      _timesTSL.Click += new EventHandler((s, e) =>
      {
        ClockWindow window = App.Current.GetElement<ClockWindow>("ClockWindow");
        if (!ReferenceEquals(null, window))
          window.Visible = true;
      });

      TelegramsFiltersTreeWindow tftw = App.Current.GetElement<TelegramsFiltersTreeWindow>("TelegramsFiltersTreeWindow");
      if (!ReferenceEquals(null, tftw))
      {
        // The filter manager is initialized before the change handler is attached.
        tftw.FiltersManager.Initialize(true);
        tftw.CurrentSelectTelegramsFilterChanged += OnTelegramsFiltersTreeWindowCurrentSelectTelegramsFilterChanged;
      }

      TelegramsListWindow tlw = App.Current.GetElement<TelegramsListWindow>("TelegramsListWindow");
      if (!ReferenceEquals(null, tlw))
      {
        tlw.InitializeWindow();
        tlw.CurrentSelectedTelegramChanged += (s, e) => { SelectTelegramAndField(e.Telegram, null, false); };
      }

      DiagnosticsWindow dw = App.Current.GetElement<DiagnosticsWindow>("TelegramsErrorsListWindow");
      if (!ReferenceEquals(null, dw))
      {
        dw.SelectTelegramAndFieldRequest += (s, e) =>
        {
          // The event sender carries the telegram and the field as a tuple.
          Tuple<Telegram, Field> info = (Tuple<Telegram, Field>)s;
          SelectTelegramAndField(info.Item1, info.Item2, true);
        };
      }
    }


    /// <summary>
    /// During bulk processing the per-telegram update handler is detached, and it is reattached
    /// when processing ends, so updates raised in between never reach OnTelegramUpdated. Removing a
    /// handler that is not attached does nothing.
    /// </summary>
    protected virtual void OnManagerStartProcessingLargeAmountsOfData(object sender, EventArgs e)
    {
      TelegramManager.TelegramUpdated -= OnTelegramUpdated;
    }


    protected virtual void OnManagerEndOfProcessingLargeAmountsOfData(object sender, EventArgs e)
    {
      TelegramManager.TelegramUpdated += OnTelegramUpdated;
    }


    /// <summary>
    /// Calls the hook on every ToolWindow in Elements. Other kinds of elements, such as menus, are
    /// skipped.
    /// </summary>
    protected virtual void PostARMCreatedInitialize()
    {
      foreach (KeyValuePair<string, object> pair in Elements)
        if (pair.Value is ToolWindow)
          (pair.Value as ToolWindow).PostARMCreatedInitialize();
    }


    /// <summary>
    /// Sets the indicator states, starts the clock, then refreshes telegram state on a background
    /// worker. When that worker completes, it loads the log, starts the autosave chain in OBREREN
    /// mode and begins working. With the chart on, work begins only once the map window exists.
    /// </summary>
    protected virtual void OnGuiShown()
    {
      if (!ReferenceEquals(null, _aftnDEIH))
        _aftnDEIH.EquipmentInfo.State = EquipmentState.Active;

      if (!ReferenceEquals(null, _arpDEIH))
        _arpDEIH.EquipmentInfo.State = EquipmentState.Warning;

      if (!ReferenceEquals(null, _subdDEIH))
        _subdDEIH.Equipment = Manager.DataConnection as IEquipmentStateControl;

      _updateTimeTextTimer.Change(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
      _onGuiShownBW = new BackgroundWorker();
      _onGuiShownBW.DoWork += (s, e) => { RefreshTelegramsState(); };
      _onGuiShownBW.RunWorkerCompleted += (s, e) =>
      {
        LogWindow lw = App.Current.GetElement<LogWindow>("LogWindow");
        if (!ReferenceEquals(null, lw))
          lw.LoadLog(Utils.Log);

        // The one-minute auto-save chain starts only in OBREREN mode.
        if (RunSettings.Settings.IsOBREREN)
          Manager.ScheduleHandler.AddTask(_autoStoreSLDTask = new BaseCommonLibrary.ScheduleTask(AutoStoreSessionLogData, DateTime.Now.Add(TimeSpan.FromMinutes(1))));

        // Without the chart, work starts at once. With the chart, the map window is built about
        // half a second later on the UI thread, and work starts when the window reports that it is
        // initialized.
        if (!RunSettings.Settings.ShowChart)
        {
          Manager.RaiseManagerStartWorking();
        }
        else
        {
          Manager.ScheduleHandler.AddTask(
            () => 
            {
              Common.GuiUtils.BeginInvoke(MainForm, () => 
              {
                // The handler is attached before CreateMapWindow so the initialization event
                // cannot be missed.
                Manager.MapWindowInitialized += (ss, ee) => { Manager.RaiseManagerStartWorking(); };
                CreateMapWindow();
              });
              

            }, DateTime.Now.AddMilliseconds(500));
        }
      };
      _onGuiShownBW.RunWorkerAsync();
    }


    protected void RefreshTelegramsState()
    {
      TelegramManager.UpdateNewTelegramId();
    }


    /// <summary>
    /// Starting work attaches OnTelegramUpdated and then starts the data gates through
    /// AfterWorkStarted.
    /// </summary>
    protected virtual void OnArmStartWorking(object sender, EventArgs e)
    {
      TelegramManager.TelegramUpdated += OnTelegramUpdated;
      AfterWorkStarted();
    }


    protected virtual void AfterWorkStarted()
    {
      Manager.StartDataGatesWorking();
    }


    /// <summary>
    /// Registers the map window and its chart under fixed keys, which route highlighting and
    /// rerouting look up. It hands the chart to every window that draws on it and then shows the
    /// map.
    /// </summary>
    protected void CreateMapWindow()
    {
      MapWindow window = new MapWindow();
      App.Current.Elements.Add("MapChartWindow", window);
      App.Current.Elements.Add("MapChart", window.Chart);
      window.PostARMCreatedInitialize();

      GuidesWindow gw = App.Current.GetElement<GuidesWindow>("GuidesWindow");
      if (!ReferenceEquals(null, gw))
        gw.EditCoordinatesListControl.Chart = window.Chart;

      FlightPropertiesWindow fp = App.Current.GetElement<FlightPropertiesWindow>("FlightPropertiesWindow");
      if (!ReferenceEquals(null, fp))
        fp.FlightTimetableWindow.Chart = window.Chart;


      fp = App.Current.GetElement<FlightPropertiesWindow>("RplFlightPropertiesWindow");
      if (!ReferenceEquals(null, fp))
        fp.FlightTimetableWindow.Chart = window.Chart;

      FlightTimetableWindowParent fltw = App.Current.GetElement<FlightTimetableWindowParent>("FlightTimetableWindow");
      if (!ReferenceEquals(null, fltw))
        fltw.Chart = window.Chart;
      window.Show();


      // With several screens, the map goes maximized to the first non-primary screen when screen 0
      // is primary, and otherwise to screen 0. On Linux with one screen wider than 1920 pixels, it
      // moves to x = 1921 and maximizes. In all other cases it opens normal-sized and in front.
      if (Screen.AllScreens.Length > 1)
      {
        Screen screen = Screen.AllScreens[0];
        if (screen.Primary)
        {
          for (int i = 1; i < Screen.AllScreens.Length; i++)
            if (!Screen.AllScreens[i].Primary)
            {
              screen = Screen.AllScreens[i];
              break;
            }
        }

        window.Location = screen.Bounds.Location;
        window.WindowState = FormWindowState.Maximized;
      }
      else
        if (RunSettings.Linux)
        {
          Screen screen = Screen.AllScreens[0];
          if (screen.WorkingArea.Width > 1920)
          {
            window.Location = new Point(1921, 0);
            window.WindowState = FormWindowState.Maximized;
          }
        }
        else
        {
          window.WindowState = FormWindowState.Normal;
          window.BringToFront();
        }



      window.Chart.Zoom = 1.0;
    }


    /// <summary>
    /// Each save step has its own try block, so a failure is logged and the remaining steps still
    /// run. Returns true when a backup map was restored or merged guides were saved.
    /// </summary>
    public override bool OnShutdown()
    {
      bool restart = false;

      try
      {
        VisualStyle.SaveStyles();
      }
      catch (Exception e)
      {
        Utils.Log.Add("Не удалось сохранить стили интерфейса", e);
      }

      try
      {
        MapChartStyle.SaveStyles();
      }
      catch (Exception e)
      {
        Utils.Log.Add("Не удалось сохранить стили карты", e);
      }

      try
      {
        MapLayersScheme.SaveSchemes();
      }
      catch (Exception e)
      {
        Utils.Log.Add("Не удалось сохранить схемы слоев карты", e);
      }


      try
      {
        // The map is saved when it was changed in memory or is flagged under the Map key.
        if (Manager.Map.MapChanged || Utils.HasCheck("Map"))
          Manager.SaveMap();
      }
      catch (System.Exception ex)
      {
        Utils.Log.Add("Не удалось сохранить карту", ex);
      }

      if (RunSettings.Settings.SaveLastSession)
        try
        {
          Manager.StoreSessionLogData(false);
        }
        catch (System.Exception ex)
        {
          Utils.Log.Add("Не удалось сохранить файл сессии", ex);
        }

      try
      {
        SaveGuides();
      }
      catch (System.Exception ex)
      {
        Utils.Log.Add("Не удалось сохранить справочники", ex);
      }

      try
      {
        FlightManager.SaveCache();
      }
      catch (Exception e)
      {
        Utils.Log.Add("Не удалось сохранить кэш FlightManager-а", e);
      }

      try
      {
        if (Manager.ReloadWithBackupMap)
        {
          restart = true;
          Manager.RestoreBackupMap();
        }
      }
      catch (System.Exception ex)
      {
        Utils.Log.Add("Не удалось восстановить резервную копию карты", ex);
      }

      try
      {
        if (!ReferenceEquals(null, Guides.MergedGuides))
        {
          restart = true;
          Manager.SaveMergedGuides();
        }
      }
      catch (System.Exception ex)
      {
        Utils.Log.Add("Не удалось сохранить справочники после слияния", ex);
      }

      try
      {
        FlightPropertiesWindow window = App.Current.GetElement<FlightPropertiesWindow>("FlightPropertiesWindow");
        if (!ReferenceEquals(null, window))
        {
          // The old size is removed first, because Add throws on an existing key.
          if (Utils.SettingsDictionary.ContainsKey("FlightPropertiesWindowSize"))
            Utils.SettingsDictionary.Remove("FlightPropertiesWindowSize");
          Utils.SettingsDictionary.Add("FlightPropertiesWindowSize", window.Size);
        }
        // The settings dictionary is saved even when no properties window exists.
        Utils.SaveSettingsDictionary(Utils.ExtendPathToLocalData("SettingsDictionary.xml"));
      }
      catch (System.Exception ex)
      {
        Utils.Log.Add("Не удалось сохранить настройки SettingsDictionary", ex);
      }
      try
      {
        Utils.SaveErrorLog();
      }
      catch (System.Exception ex)
      {
        Utils.Log.Add("Не удалось сохранить лог ошибок", ex);
      }

      return restart;
    }


    public virtual GuidesManager CreateGuidesManager()
    {
      return new GuidesManager();
    }


    public virtual TelegramsFiltersManager CreateTelegramsFiltersManager()
    {
      return new TelegramsFiltersManager();
    }


    /// <summary>
    /// RPL mode, and GC mode on a message-processing workstation or server, get the GC timetable.
    /// All other modes get the OBREREN one.
    /// </summary>
    public virtual FlightTimetableWindowParent CreateFlightTimeTableWindow()
    {
      if (RunSettings.Settings.IsRPL)
        return new FlightTimetableWindowGC();

      if (RunSettings.Settings.IsGC && RunSettings.Settings.IsMessageProcessingArmOrServer)
        return new FlightTimetableWindowGC();

      return new FlightTimetableWindowOBREREN();
    }


    /// <summary>
    /// Exceptions are logged and swallowed, so the lists may then hold only part of the range.
    /// </summary>
    public virtual void LoadArchive(DateTime from, DateTime to, List<Telegram> telegramsList, List<Flight> flightsList, List<RPLFlight> rplFlightsList, List<LogRecord> logRecordsList, BackgroundWorker worker = null)
    {
      try
      {
        Manager.LoadSessions(from, to, telegramsList, flightsList, rplFlightsList, logRecordsList, false, worker);
      }
      catch (Exception ex)
      {
        Utils.Log.Add(ex);
      }
    }


    public virtual FlightPropertiesWindow CreateFlightPropertiesWindow()
    {
      return new FlightPropertiesWindow();
    }


    public virtual List<VolumeType> GetVolumeTypesListForCreateNewVolumeFromMenuOnMapWindow()
    {
      return new List<VolumeType>(new VolumeType[] { VolumeType.RestrictedZone, VolumeType.OMU, VolumeType.RLZ, VolumeType.RLP, VolumeType.ConstraintsZone });
    }


    /// <summary>
    /// GC mode and non-GC mode offer different volume types in the guides.
    /// </summary>
    public virtual List<VolumeType> GetVolumeListForGuides()
    {
      List<VolumeType> result = new List<VolumeType>();

      if (RunSettings.Settings.IsGC)
        result.AddRange(new VolumeType[] { VolumeType.AirportSpace, VolumeType.FRA, VolumeType.OMU, VolumeType.RestrictedZone, 
                                           VolumeType.ConstraintsZone, VolumeType.RLZ, VolumeType.RLP, VolumeType.Daylight, VolumeType.CircleArea });
      else
        result.AddRange(new VolumeType[] { VolumeType.Daylight, VolumeType.CircleArea, VolumeType.AirportSpace, VolumeType.FRA, VolumeType.RAPPZone, VolumeType.ATZCZ, VolumeType.OMU, VolumeType.RestrictedZone, VolumeType.ConstraintsZone, VolumeType.RLZ, VolumeType.RLP, VolumeType.StateBorderSpace, VolumeType.Classification });

      return result;
    }


    public virtual List<VolumeType> GetVolumeTypesListForSelectOnMapWindow()
    {
      return new List<VolumeType>() 
      {
        VolumeType.OMU,
        VolumeType.AirportSpace,
        VolumeType.ConstraintsZone,
        VolumeType.RLZ,
        VolumeType.Daylight,
        VolumeType.RLP,
        VolumeType.FRA,
        VolumeType.RestrictedZone,
        VolumeType.SID,
        VolumeType.STAR,
        VolumeType.CircleArea,
        VolumeType.RAPPZone,
        VolumeType.RAPPZone_TopLimited,
        VolumeType.ATZCZ,
        VolumeType.FlightRoute_SID,
        VolumeType.Route,
        VolumeType.FlightRoute_STAR,
        VolumeType.StateBorderSpace,
        VolumeType.Classification
      };
    }


    public bool MainFormShown { get; set; }


    /// <summary>
    /// The task argument is not used.
    /// </summary>
    public static void LoadMap(StartupTask task = null)
    {
      Manager.LoadMap();
    }


    public static void LoadRestrictions(StartupTask task = null)
    {
      RestrictionsManager.LoadRestrictions();
      RestrictionsManager.LoadNotams();
    }


    /// <summary>
    /// All loaders run at once through Parallel.Invoke. It returns after every loader finishes and
    /// throws an AggregateException when any of them threw. Mail messages are loaded only when
    /// e-mail is on.
    /// </summary>
    public static void LoadGuides(StartupTask task = null)
    {
      List<Action> actions = new List<Action>(new Action[] 
        {
          Utils.LoadSettingsDictionary,
          AircraftType.LoadTypes,
          Note.LoadNotes,
          Litera.LoadLiteras,
          TelegramTemplate.LoadTemplates,
          DayLightStateTimes.LoadTimes,
          AftnAddress.LoadAddresses,
          Company.LoadCompanies,
          SpecialWord.LoadSpecialWords,
          EMailContact.LoadContacts,
          MeteoGridCell.LoadCells
        });

      if (RunSettings.Settings.UseEMail)
        actions.Add(MailManager.LoadEMailMessages);

      Parallel.Invoke(actions.ToArray());
    }


    void CheckObjectsId(StartupTask task)
    {
      string path = Path.Combine(Utils.Settings.PathToLocalData, "Map");
      if (!Directory.Exists(path))
        return;
    }


    void SyncByObjectsId(StartupTask task)
    {
    }


    public static void LoadSessionsFromLastWeek(StartupTask task)
    {
      Manager.LoadSessionsFromLastWeek(task);
    }


    /// <summary>
    /// Reads the GIS file path from the task Tag set in GetStartupTasks.
    /// </summary>
    public static void LoadGis(StartupTask task = null)
    {
      Manager.LoadGis(task.Tag.ToString());
    }


    /// <summary>
    /// Loads interface styles, map styles and layer schemes. Each list that comes back empty gets
    /// one default entry, marked IsDefault and made current.
    /// </summary>
    public static void LoadStyles(StartupTask task = null)
    {
      VisualStyle.LoadStyles();
      if (VisualStyle.Styles.Count == 0)
      {
        VisualStyle.Current = RunSettings.Linux ? (VisualStyle)new LinuxVisualStyle() : new WindowsVisualStyle();
        VisualStyle.Current.IsDefault = true;
        VisualStyle.Styles.Add(VisualStyle.Current);
      }

      MapChartStyle.LoadStyles();
      if (MapChartStyle.Styles.Count == 0)
      {
        MapChartStyle.MapChart = new MapChartStyle();
        MapChartStyle.MapChart.IsDefault = true;
        MapChartStyle.Styles.Add(MapChartStyle.MapChart);
      }
      
      MapLayersScheme.LoadSchemes();
      if (MapLayersScheme.Schemes.Count == 0)
      {
        MapLayersScheme.Current = new MapLayersScheme();
        MapLayersScheme.Current.IsDefault = true;
        MapLayersScheme.Schemes.Add(MapLayersScheme.Current);
      }
    }


    /// <summary>
    /// A missing file is created empty and nothing is loaded, and an error while creating it is
    /// logged. Otherwise the text is cut into messages, parsed in parallel, and added to the
    /// manager as read, outgoing templates.
    /// </summary>
    void LoadTelegramsTemplates(StartupTask task)
    {
      string fileName = Utils.ExtendPathToSharedData("TelegramsTemplates.txt");
      Encoding encoding = Encoding.UTF8;

      if (!File.Exists(fileName))
      {
        try
        {
          using (File.Create(fileName))
            return;
        }
        catch (Exception e)
        {
          Utils.Log.Add(e);
        }

        return;
      }

      if (!ReferenceEquals(null, task))
        task.State = "Загрузка из файла";

			string text = FileDataLoader.LoadXmlOrText(fileName, encoding, true);
      List<string> cutText = TelegramCutter.Cut(text);

      if (!ReferenceEquals(null, task))
        task.State = "Parse сообщений";

      ConcurrentBag<Telegram> telegrams = new ConcurrentBag<Telegram>();
      // ConcurrentBag takes adds from the parallel workers, and the order of the templates is not
      // kept.
      ParallelManager.For<string>(telegramText =>
      {
        Telegram t = Telegram.CreateTelegram(telegramText, true, TelegramSource.File);
        t.SourceFiles.Add(fileName);
        t.IsTemplate = true;
        t.Incoming = false;
        t.Readed = true;
        telegrams.Add(t);
      }, cutText, "ParseTelegramsTemplates");

      TelegramManager.Current.AddTelegrams(telegrams, true);
    }


    /// <summary>
    /// Writes each template's text followed by blank lines, the separator line and more blank
    /// lines, overwriting the file. With no templates the file becomes empty.
    /// LoadTelegramsTemplates reads this file back through TelegramCutter.Cut.
    /// </summary>
    void SaveTelegramsTemplates(StartupTask task)
    {
      string fileName = Utils.ExtendPathToSharedData("TelegramsTemplates.txt");
      Encoding encoding = Encoding.UTF8;

      StringBuilder sb = new StringBuilder();
      List<Telegram> telegramsList = TelegramManager.Telegrams.FindAll(t => t.IsTemplate);


      for (int i = 0; i < telegramsList.Count; i++)
      {
        sb.Append(telegramsList[i].Text);
        sb.Append("\r\n\r\n\r\n");
        sb.Append("НННН");
        sb.Append("\r\n\r\n\r\n");
      }

      try
      {
        File.WriteAllText(fileName, sb.ToString(), encoding);
      }
      catch (Exception ex)
      {
        Utils.Log.Add(string.Format("Не удалось сохранить шаблоны сообщений в файл \"{0}\".", fileName), ex);
      }
    }


    /// <summary>
    /// The worker, and a data connection when none exists, are made on first use. A click while the
    /// worker is busy is ignored.
    /// </summary>
    public void ImportMapData()
    {
      if (ReferenceEquals(null, _importMapWorker))
      {
        if (ReferenceEquals(null, Manager.DataConnection))
          Manager.DataConnection = new NHModelManager();

        _importMapWorker = new BackgroundWorker();
        _importMapWorker.DoWork += (s, e) => { Manager.DataConnection.LoadAirspaceStructure(Manager.Map, Manager.CurrentUTCTime); };
      }

      if (!_importMapWorker.IsBusy)
        _importMapWorker.RunWorkerAsync();
    }


    /// <summary>
    /// Reads a saved docking layout and applies it to the dock panel and the tool windows while
    /// layout is suspended. A read exception is swallowed and leaves info null. A null info or a
    /// restore exception instead sends every window except the unparented root into its own form.
    /// </summary>
    public void LoadStruct(string pathToStruct)
    {
      DockingUCInfo info = null;
      bool error = false;

      try
      {
        info = DockingUserControl.LoadStruct(pathToStruct);

        // Only non-default paths are remembered for the reset item.
        if (pathToStruct != _pathToStruct)
          _lastLoadStruct = pathToStruct;
      }
      catch { }

      List<DockingUserControl> ucList = new List<DockingUserControl>(_ducControls);
      // The root panel goes first in the list passed to RestoreFromStructInfo.
      ucList.Insert(0, _dockPanel);

      if (!error && !ReferenceEquals(null, info))
        try
        {
          _mainForm.SuspendLayout();

          DockingUserControl.RestoreFromStructInfo(ucList, info);

          _dockPanel.AllResumeLayout(0);
          _mainForm.ResumeLayout(false);
          _mainForm.PerformLayout();
        }
        catch (Exception ex)
        {
          Utils.Log.Add(ex);
          error = true;
        }
      else
        error = true;

      if (error)
        for (int i = 0; i < ucList.Count; i++)
          if (!ucList[i].IsRoot || !ReferenceEquals(null, ucList[i].Root))
            ucList[i].DockOutToForm(null, true, true, true, FormBorderStyle.Sizable, null, null, null, true);
    }


    /// <summary>
    /// A null path falls back to the default layout path. Nothing is saved when there is no dock
    /// panel.
    /// </summary>
    public void SaveStruct(string pathToStruct = null)
    {
      if (ReferenceEquals(null, pathToStruct))
        pathToStruct = _pathToStruct;

      if (!ReferenceEquals(null, _dockPanel))
        _dockPanel.SaveToStruct(pathToStruct);
    }


    /// <summary>
    /// Keeps a single About form. A second click activates the open form, and closing it clears the
    /// field so the next click builds a new one.
    /// </summary>
    void ShowAbout()
    {
      GC.Collect();

      if (ReferenceEquals(null, _aboutForm))
      {
        _aboutForm = new AboutForm();
        _aboutForm.FormClosed += (s2, e2) => { _aboutForm = null; };
        _aboutForm.Show();
      }
      else
        _aboutForm.Activate();
    }


    void ShowHelp()
    {
      GC.Collect();
    }


    /// <summary>
    /// Saves at once when no autosave is pending or the pending one is more than 10 seconds away,
    /// and that run also reschedules the chain. Example: with the next run due in 45 s, it saves
    /// now and moves the next run to one minute away. With it due in 5 s, nothing happens.
    /// </summary>
    public static void ForceAutoStoreSessionLogData()
    {
      if (ReferenceEquals(null, _autoStoreSLDTask) || (_autoStoreSLDTask.ExecuteTime.ToLocalTime() - DateTime.Now).TotalSeconds > 10)
        AutoStoreSessionLogData();
    }


    /// <summary>
    /// Removes the pending task and books the next run a minute ahead before saving. The save then
    /// runs on a background thread with true as its argument, so the scheduler is not blocked and
    /// the thread does not keep the process alive.
    /// </summary>
    static void AutoStoreSessionLogData()
    {
      try
      {
        if (!ReferenceEquals(null, _autoStoreSLDTask))
          Manager.ScheduleHandler.RemoveTask(_autoStoreSLDTask);

        Manager.ScheduleHandler.AddTask(_autoStoreSLDTask = new BaseCommonLibrary.ScheduleTask(AutoStoreSessionLogData, DateTime.Now.Add(TimeSpan.FromMinutes(1))));

        Thread saveThread = new Thread(Manager.StoreSessionLogData);
        saveThread.IsBackground = true;
        saveThread.Name = "AutoStoreSessionLogData Thread";
        saveThread.Start(true);
      }
      catch (Exception ex)
      {
        Utils.Log.Add(ex);
      }
    }


    /// <summary>
    /// The request's sender is the point list. A sender of any other type gives the dialog null
    /// points.
    /// </summary>
    void OnMapModificatonRequest(object sender, EventArgs e)
    {
      PointsListDialog pld = new PointsListDialog()
      {
        Points = sender as List<MapPoint>
      };
      pld.ShowDialog();
    }


    /// <summary>
    /// Adds an entry that activates its window through the Tag. A null window adds nothing and
    /// returns null. Windows without an image key get the unchecked box image.
    /// </summary>
    protected ToolStripMenuItem AddMenuItem(IList menuItems, ToolWindow window)
    {
      if (ReferenceEquals(null, window))
        return null;


      ToolStripMenuItem mi = new ToolStripMenuItem(window.Header);
      mi.ImageKey = !string.IsNullOrEmpty(window.ImageKey) ? window.ImageKey : "CheckBoxUnchecked.png";
      mi.Image = Resources.AllImages[mi.ImageKey];
      mi.Tag = window;
      mi.Click += OnWindowsMenuItemClick;
      menuItems.Add(mi);
      return mi;
    }
    void OnWindowsMenuItemClick(object sender, EventArgs e)
    {
      ToolWindow window = (sender as ToolStripMenuItem).Tag as ToolWindow;
      if (!ReferenceEquals(null, window))
        window.Activate();
    }


    /// <summary>
    /// Runs on the UI thread through the timer's BeginInvoke.
    /// </summary>
    void UpdateTimeText()
    {
      _timesTSL.Text = Manager.GetCurrentTimeText();
    }


    /// <summary>
    /// Toggles route editing for the context menu's flight in the OBREREN timetable of the
    /// properties window. The flight, the properties window, the OBREREN timetable, the route
    /// editor and the map chart must all exist, or the click does nothing.
    /// </summary>
    void OnRerouteItemClick(object sender, EventArgs e)
    {
      OpenGLChart chart = App.Current.GetElement<OpenGLChart>("MapChart");
      FlightPropertiesWindow flightPropertiesWindow = App.Current.GetElement<FlightPropertiesWindow>("FlightPropertiesWindow");
      FlightTimetableWindowOBREREN flightTimetableWindow = ReferenceEquals(null, flightPropertiesWindow) ? null : flightPropertiesWindow.FlightTimetableWindow as FlightTimetableWindowOBREREN;
      EditCoordinatesListControl editRouteControl = ReferenceEquals(null, flightTimetableWindow) ? null : flightTimetableWindow.RouteEditor;
      Flight flight = _flightContextMenu.Tag as Flight;
      if (ReferenceEquals(null, flight) ||
        ReferenceEquals(null, flightPropertiesWindow) ||
        ReferenceEquals(null, flightTimetableWindow) ||
        ReferenceEquals(null, editRouteControl) ||
        ReferenceEquals(null, chart))
        return;


      // A click while rerouting is under way ends it.
      if (editRouteControl.IsRerouting)
      {
        editRouteControl.EndRerouting(true);
        return;
      }

      // While the chart is busy with another input, the item is unchecked and the chart's input
      // action text is shown. The handler is detached around the Checked change.
      if (chart.InInputMode)
      {
        _rerouteItem.Click -= OnRerouteItemClick;
        _rerouteItem.Checked = false;
        _rerouteItem.Click += OnRerouteItemClick;
        MessageBoxWindow.Show(chart.InputAction, "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.None);
        return;
      }

      _rerouteItem.Checked = true;

      flightPropertiesWindow.Flight = flight;
      flightPropertiesWindow.Activate();
      flightPropertiesWindow.Form.BringToFront();

      flightTimetableWindow.EditRouteMode = true;
      // OnEndFlightRerouting detaches itself, so each rerouting session holds exactly one
      // subscription.
      editRouteControl.EndFlightRerouting += OnEndFlightRerouting;
      editRouteControl.BeginRerouting();
    }


    private void OnEndFlightRerouting(object sender, EventArgs e)
    {
      EditCoordinatesListControl c = sender as EditCoordinatesListControl;
      c.EndFlightRerouting -= OnEndFlightRerouting;
      _rerouteItem.Checked = false;
    }


    /// <summary>
    /// Opens a crew report window at the cursor, preset to departure. The DLA, ARR and report
    /// handlers below differ only in the report type.
    /// </summary>
    void OnDepItemClick(object sender, EventArgs e)
    {
      if (ReferenceEquals(null, _flightContextMenu.Tag))
        return;

      CrewReportWindow window = new CrewReportWindow();
      window.Flight = _flightContextMenu.Tag as Flight;
      window.SetReportType(FlightChangedItem.DEP);
      GuiUtils.MoveFormToCursor(window, true);
      window.Show();
    }
    void OnDlaItemClick(object sender, EventArgs e)
    {
      if (ReferenceEquals(null, _flightContextMenu.Tag))
        return;

      CrewReportWindow window = new CrewReportWindow();
      window.Flight = _flightContextMenu.Tag as Flight;
      window.SetReportType(FlightChangedItem.DLA);
      GuiUtils.MoveFormToCursor(window, true);
      window.Show();
    }
    void OnArrItemClick(object sender, EventArgs e)
    {
      if (ReferenceEquals(null, _flightContextMenu.Tag))
        return;

      CrewReportWindow window = new CrewReportWindow();
      window.Flight = _flightContextMenu.Tag as Flight;
      window.SetReportType(FlightChangedItem.ARR);
      GuiUtils.MoveFormToCursor(window, true);
      window.Show();
    }
    /// <summary>
    /// After confirmation, applies a cancel report to the flight under its lock, between
    /// BeginUpdate and EndUpdate, and then drafts the operative message. The sender must be a Menu
    /// whose Tag holds the report type; the Tag set on _cnlItem supplies CNL.
    /// </summary>
    protected void OnCnlItemClick(object sender, EventArgs e)
    {
      if (ReferenceEquals(null, _flightContextMenu.Tag))
        return;

      Flight flight = _flightContextMenu.Tag as Flight;
      if (ReferenceEquals(null, flight))
        return;

      FlightChangedItem item = (FlightChangedItem)(sender as Menu).Tag;
      if (MessageBoxWindow.Show("Отменить рейс " + flight.NumberWithReg + " ?", "Подтверждение", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
        lock (flight)
        {
          flight.BeginUpdate();

          try
          {
            FlightReport report = new FlightReport() { Type = item };
            FlightOperationCommand command = new FlightOperationCommand(flight, report);
            command.Perform();

            string _send = Utils.Settings.DefaultAftnMailingList;

            // The message goes to the sender of the flight's first source when that source is a
            // telegram, and otherwise to the default AFTN mailing list.
            if (flight.Sources.Count > 0 &&
              flight.Sources[0] is Telegram)
              _send = (flight.Sources[0] as Telegram).Sender;

            var t = TelegramManager.Current.AddTelegram(flight.GenerateOperativeMessage(report), PriorityRank.FF, _send, flight, false);
            TelegramManager.RaiseSelectedDraftTelegramEvent(t, false);
          }
          catch (Exception ex)
          {
            Utils.Log.Add(ex);
          }

          // EndUpdate and the log record run even when the command or the drafting threw, because
          // the catch above swallows the exception.
          flight.EndUpdate();

          Utils.Log.Add("Рейс " + flight.NumberWithReg + EnumHandler.GetEnumAttachment(item), null, LogRecordType.FlightUpdate);
        }
    }
    void OnReportItemClick(object sender, EventArgs e)
    {
      if (ReferenceEquals(null, _flightContextMenu.Tag))
        return;

      CrewReportWindow window = new CrewReportWindow();
      window.Flight = _flightContextMenu.Tag as Flight;
      window.SetReportType(FlightChangedItem.CrewReport);
      GuiUtils.MoveFormToCursor(window, true);
      window.Show();
    }
    void OnProperiesItemClick(object sender, EventArgs e)
    {
      if (ReferenceEquals(null, _flightContextMenu.Tag))
        return;

      FlightPropertiesWindow window = App.Current.GetElement<FlightPropertiesWindow>("FlightPropertiesWindow");
      if (!ReferenceEquals(null, window))
      {
        window.Flight = _flightContextMenu.Tag as Flight;
        window.Activate();
        window.Form.BringToFront();
      }
    }
    /// <summary>
    /// Builds an RPL from the plan and shows it in the properties window.
    /// </summary>
    void OnMakeRegularClick(object sender, EventArgs e)
    {
      if (ReferenceEquals(null, _flightContextMenu.Tag))
        return;

      //создать РПЛ на основе данного плана
      Flight f = _flightContextMenu.Tag as Flight;
      RPLFlight rpl = new RPLFlight(f);

      FlightPropertiesWindow window = App.Current.GetElement<FlightPropertiesWindow>("FlightPropertiesWindow");
      if (!ReferenceEquals(null, window))
      {
        window.Flight = rpl;
        window.Activate();
      }
    }
    /// <summary>
    /// Loads the flight into the properties window and starts a new note there.
    /// </summary>
    void OnAddNoteItemClick(object sender, EventArgs e)
    {
      if (ReferenceEquals(null, _flightContextMenu.Tag))
        return;

      FlightPropertiesWindow window = App.Current.GetElement<FlightPropertiesWindow>("FlightPropertiesWindow");
      if (!ReferenceEquals(null, window))
      {
        window.Flight = _flightContextMenu.Tag as Flight;
        window.AddNote();
        window.Activate();
      }
    }
    /// <summary>
    /// Copies each chosen file into the local storage folder under a UTC time prefix and records it
    /// as a flight source. If the folder cannot be created, nothing is copied. A file that fails to
    /// copy, such as one whose name is already taken within the same second, is logged and the rest
    /// go on.
    /// </summary>
    void OnAddFileItemClick(object sender, EventArgs e)
    {
      if (ReferenceEquals(null, _flightContextMenu.Tag))
        return;

      Flight flight = (Flight)_flightContextMenu.Tag;

      if (_openFileDialog.ShowDialog() == DialogResult.OK)
      {
        string path = Path.Combine(Utils.Settings.PathToLocalData, Utils.Settings.PathToFilesStorage);
        if (!Directory.Exists(path))
          try
          {
            Directory.CreateDirectory(path);
          }
          catch (Exception ex)
          {
            Utils.Log.Add(ex);
            return;
          }

        string mtp;

        foreach (string ffn in _openFileDialog.FileNames)
        {
          mtp = Path.Combine(path, Manager.CurrentUTCTime.ToString("yyyy.MM.dd HH.mm.ss - ") + Path.GetFileName(ffn));
          try
          {
            File.Copy(ffn, mtp);
            FlightSourceFile fsf = new FlightSourceFile();

            fsf.Text = ffn;
            fsf.Path = mtp;
            fsf.ModificationDate = File.GetLastWriteTimeUtc(ffn);
            flight.Sources.Add(fsf);

            FlightsListWindow window = App.Current.GetElement<FlightsListWindow>("FlightsListWindow");
            if (!ReferenceEquals(null, window))
              window.UpdateList();
          }
          catch (Exception ex)
          {
            Utils.Log.Add(ex);
          }
        }
      }
    }
    /// <summary>
    /// The menu item's Tag picks the message: 1 gives FPL, 2 gives IFPL and 3 gives PLN; any other
    /// value leaves the text empty. The result of planType == 2 is passed as the last AddTelegram
    /// argument, and the new draft is then raised for selection.
    /// </summary>
    protected void OnMakePlanItemClick(object sender, EventArgs e)
    {
      int planType = (int)(sender as Menu).Tag;

      if (ReferenceEquals(null, _flightContextMenu.Tag))
        return;

      try
      {
        Flight flight = (Flight)_flightContextMenu.Tag;
        string messageText = string.Empty;

        switch (planType)
        {
          case 1://fpl
            messageText = flight.GenerateMessage(TelegramType.FPL);
            break;
          case 2://IFPL
            messageText = flight.GenerateIFPL(null);
            break;
          case 3://pln
            messageText = flight.GenerateMessage(TelegramType.PLN);
            break;
        }

        Telegram telegram = TelegramManager.Current.AddTelegram(messageText, PriorityRank.FF, GenerateSendAddress(flight), flight, planType == 2);
        TelegramManager.RaiseSelectedDraftTelegramEvent(telegram, true);
      }
      catch (Exception ex)
      {
        Utils.Log.Add(ex);
      }
    }


    /// <summary>
    /// Virtual so a workstation type can change the recipients. The base version asks the flight.
    /// </summary>
    public virtual string GenerateSendAddress(Flight flight)
    {
      return flight.GenerateSendAddress();
    }


    void OnFlightReportItemClick(object sender, EventArgs e)
    {
      if (ReferenceEquals(null, _flightContextMenu.Tag))
        return;

      Flight flight = _flightContextMenu.Tag as Flight;
      FlightReportMaker maker = new FlightReportMaker();
      maker.Data = flight;
      ReportService.Print(maker.GetHtmlReport(), false);
    }


    /// <summary>
    /// Enables the items for the flight held in the Tag. RPL flights lose every operational item,
    /// and cancelled flights keep only reroute and make-regular. With no next reporting point, the
    /// report items are off. Otherwise the report expected at the next point decides. Example: an
    /// outgoing plan expecting DEP enables DEP and DLA and disables the crew report.
    /// </summary>
    protected virtual void FlightContextMenuPopup(object sender, EventArgs e)
    {
      if (ReferenceEquals(null, _flightContextMenu.Tag))
        return;

      Flight flight = (Flight)_flightContextMenu.Tag;

      if (flight is RPLFlight)
      {
        _makeRegularItem.Enabled =
        _rerouteItem.Enabled =
        _cnlItem.Enabled =
        _depItem.Enabled =
        _dlaItem.Enabled =
        _arrItem.Enabled =
        _reportItem.Enabled = false;

        return;
      }

      _rerouteItem.Enabled =
      _makeRegularItem.Enabled = true;

      if (flight.TelegramState == FlightTelegramState.Canceled)
      {
        _cnlItem.Enabled =
        _depItem.Enabled =
        _dlaItem.Enabled =
        _arrItem.Enabled =
        _reportItem.Enabled = false;

        return;
      }

      FlightPoint point = flight.FlightPlan.GetNextReportingPoint();
      if (ReferenceEquals(null, point))
      {
        _depItem.Enabled =
        _dlaItem.Enabled =
        _arrItem.Enabled =
        _reportItem.Enabled = false;

        return;
      }

      FlightChangedItem result = flight.FlightPlan.ShouldReportLandingOrDeparture(point);

      _cnlItem.Enabled = true;
      // For an incoming plan, a DEP result enables the crew report item instead of DEP.
      _depItem.Enabled = _dlaItem.Enabled = result == FlightChangedItem.DEP ||
                                            (point == flight.FlightPlan.First && flight.FlightPlan.IsOutgoing());
      _reportItem.Enabled = result == FlightChangedItem.CrewReport || result == FlightChangedItem.ARR || 
                            (!flight.FlightPlan.IsOutgoing() && result == FlightChangedItem.DEP);
      _arrItem.Enabled = result == FlightChangedItem.CrewReport || result == FlightChangedItem.ARR ||
                         (point == flight.FlightPlan.Last && flight.FlightPlan.IsIncoming());


      if (!ReferenceEquals(null, point))
      {
        // At a work point the three items get work-period captions instead of report codes.
        if (_arrItem.Enabled)
          _arrItem.Text = point.IsWorkPoint ? "Начало работы" : "APP";

        if (_depItem.Enabled)
          _depItem.Text = point.IsWorkPoint ? "Окончание работы" : "ДЕП";

        if (_dlaItem.Enabled)
          _dlaItem.Text = point.IsWorkPoint ? "Продление работы" : "ДЛА";
      }
    }


    /// <summary>
    /// Rebuilds the telegram context menu for one telegram, and null leaves it empty. The local
    /// incoming flag is true for any telegram that is not a template. Each group below adds its
    /// parent item only when the parent has children.
    /// </summary>
    public virtual void UpdateTelegramsListViewContextMenu(Telegram t)
    {
      _telegramsContextMenu.MenuItems.Clear();
      if (ReferenceEquals(null, t))
        return;

      MenuItem menuItem;
      bool incoming = !t.IsTemplate;

      if (incoming  && t.Type == TelegramType.ACK)
      {
        // For an ACK with a status prefix, each related flight not yet sourced from this telegram
        // gets an item that sets its Liter to that prefix.
        string prefix = t.Sts;
        if (!string.IsNullOrEmpty(prefix))
        {
          List<Flight> flights = FlightManager.GetFlightsByTelegram(t);
          ImageMenuItem itemThree, itemOne = new ImageMenuItem("Установить литеру");
          foreach (Flight f in flights)
            if (!f.Sources.ContainsByRE(t))
            {
              itemThree = new ImageMenuItem()
              {
                Text = f.NumberWithReg + " Дата " + f.DepartureTime.Date.ToString("dd MMM"),
                Tag = f
              };
              itemThree.Click += (sd, ea) => { ((Flight)(sd as MenuItem).Tag).Liter = prefix; };
              itemOne.MenuItems.Add(itemThree);
            }

          if (itemOne.MenuItems.Count != 0)
            _telegramsContextMenu.MenuItems.Add(itemOne);
        }
      }

      if (incoming)
      {
        // Flight-plan telegrams can serve as permission for flights that have none yet. Choosing
        // one stores the telegram identifier and marks the telegram processed.
        if (t.Type == TelegramType.FPL ||
          t.Type == TelegramType.PLN ||
          t.Type == TelegramType.FPL ||
          t.Type == TelegramType.CPL)
        {
          List<Flight> flights = FlightManager.GetFlightsByTelegram(t);
          ImageMenuItem itemThree, itemOne = new ImageMenuItem("Использовать как разрешение ИВП");
          foreach (Flight f in flights)
            if (string.IsNullOrWhiteSpace(f.Permission) && !f.Sources.ContainsByRE(t))
            {
              itemThree = new ImageMenuItem()
              {
                Text = f.NumberWithReg + " Дата " + f.DepartureTime.Date.ToString("dd MMM"),
                Tag = f
              };
              itemThree.Click += (sd, ea) =>
              {
                ((Flight)(sd as MenuItem).Tag).Permission = t.Identifier;
                t.ProcessState = TelegramProcessState.Processed;
                TelegramManager.Current.UpdateTelegram(t, new TelegramChangedEventArgs() { Telegram = t, UpdateReson = TelegramUpdatedReason.TelegramProcessStateChanged });
              };
              itemOne.MenuItems.Add(itemThree);
            }

          if (itemOne.MenuItems.Count != 0)
            _telegramsContextMenu.MenuItems.Add(itemOne);
        }

        // For NOTAMs, each restriction that can be cancelled gets an item that cancels it and
        // records the telegram as its source. The update event is raised while the process state
        // is None, and the state becomes Processed only after that.
        if (t.Type == TelegramType.NOTAM ||
          t.Type == TelegramType.NOTAM ||
          t.Type == TelegramType.NOTAM)
        {
          List<Restriction> restrictions = RestrictionsManager.GetRestrictionForCancel(t);
          ImageMenuItem itemThree, itemOne = new ImageMenuItem("Отмена режима");
          foreach (Restriction r in restrictions)
          {
            itemThree = new ImageMenuItem()
            {
              Text = r.Id + " - " + r.GetElementsString(),
              Tag = new Pair<Telegram, Restriction>(t, r)
            };
            itemThree.Click += (sd, ea) =>
            {
              Pair<Telegram, Restriction> p = (Pair<Telegram, Restriction>)(sd as MenuItem).Tag;
              p.Second.IsCancelled = true;
              p.Second.Sources.List.Add(p.First);
              p.First.ProcessState = TelegramProcessState.None;
              TelegramManager.Current.UpdateTelegram(t, new TelegramChangedEventArgs() { Telegram = p.First, UpdateReson = TelegramUpdatedReason.TelegramProcessStateChanged });
              p.First.ProcessState = TelegramProcessState.Processed;
            };
            itemOne.MenuItems.Add(itemThree);
          }

          if (itemOne.MenuItems.Count != 0)
            _telegramsContextMenu.MenuItems.Add(itemOne);
        }
      }

      if (incoming)
      {
        ImageMenuItem itemOne = new ImageMenuItem("Связать с рейсом"), itemTwo;

        itemTwo = new ImageMenuItem("Выбрать...");
        // The picker shows a clone of the flight list handler with no filter, listing all flights.
        // A flight is linked only on OK with exactly one flight selected.
        itemTwo.Click += (s, e) =>
        {
          FlightsListWindow flightsListWindow = App.Current.GetElement<FlightsListWindow>("FlightsListWindow");
          if (ReferenceEquals(null, flightsListWindow))
            return;

          ListViewHandler listViewHandler = flightsListWindow.FlightsHandler;
          ListViewHandler clone = listViewHandler.Clone("LinkTelegramToFlightLVH", true);
          clone.Filter = null;
          clone.SetItems(FlightManager.Flights);

          SelectElementsWindow window = new SelectElementsWindow();
          window.ListViewHandler = clone;
          window.ShowDialogForm(new Action(() =>
          {
            if (window.Form.DialogResult != DialogResult.OK || clone.ListView.SelectedItems.Count != 1)
              return;

            Flight flight = (clone.ListView.SelectedItems[0].Tag) as Flight;
            if (ReferenceEquals(null, flight))
              return;

            FlightManager.LinkFlightWithTelegram(flight, t);
          }), null, false, false, true, FormBorderStyle.SizableToolWindow, null, "SelectFlightsWindow", new Size(1000, 500));
        };
        itemOne.MenuItems.Add(itemTwo);


        // Direct link items list the flights whose number matches the telegram's search number and
        // that are not already sourced from it.
        foreach (Flight f in FlightManager.Flights)
        {
          if (!f.Sources.ContainsByRE(t) && (f.Number == t.SearchFlightInfo.Number))
          {
            itemTwo = new ImageMenuItem()
            {
              Text = f.NumberWithReg + " Дата " + f.DepartureTime.Date.ToString("dd MMM"),
              Tag = f
            };
            itemTwo.Click += (sd, ea) => { FlightManager.LinkFlightWithTelegram((Flight)(sd as MenuItem).Tag, t); };
            itemOne.MenuItems.Add(itemTwo);
          }
        }

        if (itemOne.MenuItems.Count != 0)
          _telegramsContextMenu.MenuItems.Add(itemOne);
      }

      // The delay item and the show-all item are added only in GC mode.
      if (incoming && AppendDelayMenuItem(t))
      {
        menuItem = new ImageMenuItem("Отложить") { Tag = t };
        menuItem.Click += (ss, ee) => { DelayTelegram((Telegram)(ss as MenuItem).Tag); };
        _telegramsContextMenu.MenuItems.Add(menuItem);
      }

      if (incoming && AppendShowAllTelegramsForFlightMenuItem(t))
      {
        menuItem = new ImageMenuItem("Отобразить все телеграммы по рейсу") { Tag = t };
        menuItem.Click += (ss, ee) => { ShowAllTelegramsForFlight((Telegram)(ss as MenuItem).Tag); };
        _telegramsContextMenu.MenuItems.Add(menuItem);
      }

      menuItem = new ImageMenuItem("Привязанные файлы") { Tag = t };
      (menuItem as ImageMenuItem).Image = Resources.AllImages["page_attach.png"];
      // A telegram without source files opens nothing.
      menuItem.Click += (ss, ee) =>
      {
        Telegram telegram = (Telegram)(ss as MenuItem).Tag;
        if (telegram.SourceFiles.Count == 0)
          return;

        ShowFileListWindow childWindow = new ShowFileListWindow();
        childWindow.ShowDialogForm(null, null, false, false, true, FormBorderStyle.SizableToolWindow, null, "ShowFileListWindow");
        childWindow.FilesHandler.SetItems(telegram.SourceFiles.List);
      };
      _telegramsContextMenu.MenuItems.Add(menuItem);


      if (!t.IsTemplate)
      {
        menuItem = new ImageMenuItem("Сохранить как шаблон") { Tag = t };
        (menuItem as ImageMenuItem).Image = Resources.AllImages["page_save.png"];
        // Makes a new telegram from the text, marks it as an outgoing template and adds it
        // straight to the list. SaveTelegramsTemplates writes it out on shutdown.
        menuItem.Click += (ss, ee) =>
        {
          Telegram telegram = (Telegram)(ss as MenuItem).Tag;
          if (t.IsTemplate)
            return;

          Telegram temp = Telegram.CreateTelegram(telegram.Text);
          temp.IsTemplate = true;
          temp.Incoming = false;
          TelegramManager.Telegrams.Add(temp);
        };
        _telegramsContextMenu.MenuItems.Add(menuItem);
      }
    }


    void DelayTelegram(Telegram telegram)
    {
      if (ReferenceEquals(null, telegram))
        return;
    }


    void ShowAllTelegramsForFlight(Telegram telegram)
    {
    }


    /// <summary>
    /// Both helpers return the GC flag whatever the telegram is.
    /// </summary>
    bool AppendDelayMenuItem(Telegram t)
    {
      return RunSettings.Settings.IsGC;
    }


    bool AppendShowAllTelegramsForFlightMenuItem(Telegram t)
    {
      return RunSettings.Settings.IsGC;
    }


    /// <summary>
    /// Reacts only to process-state changes, and only for a telegram selected in the main list. It
    /// then refreshes that telegram's flight, route and diagram.
    /// </summary>
    protected virtual void OnTelegramUpdated(object sender, TelegramUpdatedEventArgs e)
    {
      if (ReferenceEquals(null, e) ||
        ReferenceEquals(null, e.Telegram) ||
        e.Reason != TelegramUpdatedReason.TelegramProcessStateChanged)
        return;

      TelegramsListWindow window = App.Current.GetElement<TelegramsListWindow>("TelegramsListWindow");
      if (ReferenceEquals(null, window))
        return;

      ListViewItem item = window.TelegramsHandler.FindListViewItem(e.Telegram);
      if (!ReferenceEquals(null, item) && item.Selected)
        UpdateFlightPropertiesTabAndRoute(e.Telegram);
    }
    /// <summary>
    /// Starts the draft chain: it stores the args and brings the list forward. It then waits for
    /// the list's running update to finish, or goes on at once when no update is running.
    /// </summary>
    private void OnSelectedDraftTelegram(SelectedTelegramEventArgs e)
    {
      TelegramsListWindow window = App.Current.GetElement<TelegramsListWindow>("TelegramsListWindow");
      if (ReferenceEquals(null, window))
        return;

      window.Activate();

      _selectedDraftTelegramEventArgs = e;

      if (!ReferenceEquals(null, window.TelegramsHandler.CurrentAction))
        window.TelegramsHandler.UpdateWorkerCompleted += OnTelegramsHandlerUpdateWorkerCompletedForDrafts;
      else
        OnTelegramsHandlerUpdateWorkerCompletedForDrafts(null, EventArgs.Empty);
    }


    /// <summary>
    /// Switching into a mail filter from a telegram filter brings the browser, attachments and mail
    /// windows forward, mail last. Switching back brings the editor, diagnostics and list forward.
    /// A mail filter selects the first MailGroup whose description appears in the filter name. Any
    /// other filter is applied to the list with the selection cleared, and the editor is emptied
    /// unless it shows the still-selected telegram.
    /// </summary>
    private void OnTelegramsFiltersTreeWindowCurrentSelectTelegramsFilterChanged(object sender, EventArgs e)
    {
      TelegramsFiltersTreeWindow treeWindow = App.Current.GetElement<TelegramsFiltersTreeWindow>("TelegramsFiltersTreeWindow");
      if (ReferenceEquals(null, treeWindow))
        return;

      IFilter filter = treeWindow.CurrentFilter;

      if (filter.Name.Contains("Электронная почта"))
      {
        MailWindow mw = App.Current.GetElement<MailWindow>("MailWindow");
        if (!ReferenceEquals(null, _currentFilter) && !_currentFilter.Name.Contains("Электронная почта"))
        {
          WebBrowserWindow wbw = App.Current.GetElement<WebBrowserWindow>("WebBrowserWindow");
          if (!ReferenceEquals(null, wbw))
            wbw.Activate();

          MailAttachmentsWindow maw = App.Current.GetElement<MailAttachmentsWindow>("MailAttachmentsWindow");
          if (!ReferenceEquals(null, maw))
            maw.Activate();

          if (!ReferenceEquals(null, mw))
            mw.Activate();
        }

        _currentFilter = filter;

        if (!ReferenceEquals(null, mw))
          foreach (MailGroup group in EnumHandler.GetEnumValues(typeof(MailGroup)))
            if (filter.Name.Contains(EnumHandler.GetEnumDescription(group)))
            {
              mw.MailGroup = group;
              break;
            }
      }
      else
      {
        TelegramsListWindow tlw = App.Current.GetElement<TelegramsListWindow>("TelegramsListWindow");
        TelegramEditor te = App.Current.GetElement<TelegramEditor>("TelegramEditorWindow");

        if (!ReferenceEquals(null, _currentFilter) && _currentFilter.Name.Contains("Электронная почта"))
        {
          if (!ReferenceEquals(null, te))
            te.Activate();

          DiagnosticsWindow dw = App.Current.GetElement<DiagnosticsWindow>("TelegramsErrorsListWindow");
          if (!ReferenceEquals(null, dw))
            dw.Activate();

          if (!ReferenceEquals(null, tlw))
            tlw.Activate();
        }

        _currentFilter = filter;
        if (!ReferenceEquals(null, tlw))
        {
          tlw.TelegramsHandler.UnselectAll();
          tlw.TelegramsHandler.Filter = filter;

          tlw.UpdateHeaderText();

          if (!ReferenceEquals(null, te))
            if (tlw.TelegramsHandler.ListView.SelectedItems.Count == 0 || !ReferenceEquals(tlw.TelegramsHandler.ListView.SelectedItems[0].Tag, te.Telegram))
              te.Telegram = null;
        }
      }
    }


    /// <summary>
    /// Detaches itself, selects the incoming or outgoing drafts filter to match the telegram,
    /// restores the telegram windows if mail was showing, and sets the filter. The list's next
    /// update completion finishes the chain. Without the list window, the stored args are dropped
    /// here.
    /// </summary>
    private void OnTelegramsHandlerUpdateWorkerCompletedForDrafts(object sender, EventArgs e)
    {
      TelegramsListWindow tlw = App.Current.GetElement<TelegramsListWindow>("TelegramsListWindow");
      if (!ReferenceEquals(null, tlw))
        tlw.TelegramsHandler.UpdateWorkerCompleted -= OnTelegramsHandlerUpdateWorkerCompletedForDrafts;

      IFilter filter = null;
      TelegramsFiltersTreeWindow treeWindow = App.Current.GetElement<TelegramsFiltersTreeWindow>("TelegramsFiltersTreeWindow");
      if (!ReferenceEquals(null, treeWindow))
      {
        treeWindow.SelectDrafts(_selectedDraftTelegramEventArgs.Telegram.Incoming);
        filter = treeWindow.CurrentFilter;
      }

      TelegramEditor editor = App.Current.GetElement<TelegramEditor>("TelegramEditorWindow");
      if (!ReferenceEquals(null, _currentFilter) && _currentFilter.Name.Contains("Электронная почта"))
      {
        if (!ReferenceEquals(null, editor))
          editor.Activate();

        DiagnosticsWindow dw = App.Current.GetElement<DiagnosticsWindow>("TelegramsErrorsListWindow");
        if (!ReferenceEquals(null, dw))
          dw.Activate();

        if (!ReferenceEquals(null, tlw))
          tlw.Activate();
      }

      _currentFilter = filter;

      if (ReferenceEquals(null, tlw))
      {
        _selectedDraftTelegramEventArgs = null;
        return;
      }


      // The handler is attached before the filter is set, so it catches the update that setting
      // the filter starts.
      tlw.TelegramsHandler.UpdateWorkerCompleted += TelegramsHandlerAfterSetFilterUpdateWorkerCompleted;
      tlw.TelegramsHandler.Filter = filter;
    }
    /// <summary>
    /// Final step of the chain: it refreshes the header, selects the draft in the list and the
    /// editor, opens the recipient dialog when the args ask for it, and clears the stored args.
    /// </summary>
    void TelegramsHandlerAfterSetFilterUpdateWorkerCompleted(object sender, UpdateListViewArgs e)
    {
      TelegramsListWindow tlw = App.Current.GetElement<TelegramsListWindow>("TelegramsListWindow");
      if (!ReferenceEquals(null, tlw))
      {
        tlw.TelegramsHandler.UpdateWorkerCompleted -= TelegramsHandlerAfterSetFilterUpdateWorkerCompleted;
        tlw.UpdateHeaderText();
      }

      SelectTelegramAndField(_selectedDraftTelegramEventArgs.Telegram, null, true, _selectedDraftTelegramEventArgs.ShowSelectRecipientsDialog);
      _selectedDraftTelegramEventArgs = null;
    }


    /// <summary>
    /// Selects the telegram in the list when asked and loads it into the editor, read-only unless
    /// its process state is None, with the given field focused. A null telegram empties the editor.
    /// It then schedules the read mark and updates the flight views.
    /// </summary>
    public void SelectTelegramAndField(Telegram telegram, Field field, bool selectInTelegramsListWindow, bool showEditMailingListDialog = false)
    {
      TelegramsListWindow tlw = App.Current.GetElement<TelegramsListWindow>("TelegramsListWindow");
      if (selectInTelegramsListWindow && !ReferenceEquals(null, tlw))
      {
        tlw.BeginSelectionUpdate();
        tlw.TelegramsHandler.UnselectAll();
        tlw.TelegramsHandler.SelectItem(telegram, false);
        tlw.EndSelectionUpdate(true);
      }

      TelegramEditor te = App.Current.GetElement<TelegramEditor>("TelegramEditorWindow");
      if (!ReferenceEquals(null, te))
      {
        if (ReferenceEquals(null, telegram))
          te.Telegram = null;
        else
        {
          te.ReadOnly = telegram.ProcessState != TelegramProcessState.None;
          te.Telegram = telegram;
          te.SelectField(field);
        }

        if (showEditMailingListDialog)
          te.ShowEditMailingListDialog();
      }

      UpdateReadedStateScheduleTask(telegram);
      UpdateFlightPropertiesTabAndRoute(telegram);
    }


    /// <summary>
    /// Uses the first flight FlightManager.FindFlights returns for the telegram, or null when there
    /// is none. That flight is highlighted on the map and shown in the timetable and the altitude
    /// diagram. Exceptions are logged.
    /// </summary>
    public void UpdateFlightPropertiesTabAndRoute(Telegram telegram)
    {
      try
      {
        List<Flight> flights = FlightManager.FindFlights(telegram);
        Flight flight = flights.Count > 0 ? flights[0] : null;
        ExecuteUpdateFlightRoute(flight);

        FlightTimetableWindowParent window = App.Current.GetElement<FlightTimetableWindowParent>("FlightTimetableWindow");
        if (!ReferenceEquals(null, window))
          window.Flight = flight;


        ChartDiagramWindow diagramWindow = App.Current.GetElement<ChartDiagramWindow>("AltitudeDiagramWindow");
        // The diagram takes its flight from the timetable window, not from the local variable.
        if (!ReferenceEquals(null, diagramWindow))
          diagramWindow.ChartManager.Data = window.Flight;
      }
      catch (Exception ex)
      {
        Utils.Log.Add(ex);
      }
    }

    /// <summary>
    /// Keeps at most one flight added by this class in SelectedFlights: the previous one is
    /// removed, and the new one is added unless it is already selected. Does nothing when there is
    /// no map chart.
    /// </summary>
    void ExecuteUpdateFlightRoute(Flight flight)
    {
      OpenGLChart mapChart = App.Current.GetElement<OpenGLChart>("MapChart");
      if (ReferenceEquals(null, mapChart))
        return;

      if (!ReferenceEquals(null, _tempFlight))
        FlightManager.SelectedFlights.Remove(_tempFlight);

      _tempFlight = flight;

      if (!ReferenceEquals(null, _tempFlight) && !FlightManager.IsFlightSelected(_tempFlight))
        FlightManager.SelectedFlights.Add(_tempFlight);
    }


    /// <summary>
    /// Clears both fields before marking, so a selection scheduled during the event starts fresh.
    /// </summary>
    void UpdateReadedState()
    {
      _updateReadedStateScheduleTask = null;

      Telegram telegram = _updateReadedStateTelegram;
      _updateReadedStateTelegram = null;
      if (!ReferenceEquals(null, telegram))
      {
        telegram.Readed = true;
        Telegram.RaiseTelegramLookedStateChangedEvent(telegram);
      }
    }


    /// <summary>
    /// Delays the read mark. Each call removes any pending task, and an unread telegram is marked
    /// read 0.5 s later. Selecting A and then B within half a second marks only B.
    /// </summary>
    void UpdateReadedStateScheduleTask(Telegram telegram)
    {
      if (!ReferenceEquals(null, _updateReadedStateScheduleTask))
        Manager.ScheduleHandler.RemoveTask(_updateReadedStateScheduleTask);

      if (!ReferenceEquals(null, telegram) && !telegram.Readed)
      {
        _updateReadedStateTelegram = telegram;
        Manager.ScheduleHandler.AddTask(_updateReadedStateScheduleTask = new BaseCommonLibrary.ScheduleTask(UpdateReadedState, DateTime.Now.Add(TimeSpan.FromSeconds(0.5))));
      }
    }
  }
}
