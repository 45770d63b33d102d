/*
 * Builds and maintains a WinForms tree of telegram filters (unprocessed, urgent, literal, drafts,
 * templates, faulty, per-day, all, e-mail folders) and keeps each node's text updated with a match
 * count. Initialize sets the mode and calls CompleteFilters, which rebuilds every node from filter
 * objects stored in the node tags. Some nodes are kept in _incomingTreeNodes and get category
 * children that CompleteIncomingTreeNode adds or removes as telegrams arrive. Change events from
 * the telegram, mail and flight managers go through UpdateCounters, which hands the recount to the
 * UI thread with BeginInvoke. The same code also fills the "new messages" context menu and imports
 * directories from directory telegrams into GuidesWindow.
 */
using BaseCommonLibrary;
using ControlsAndWindows.Common;
using ZENDALOR;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ControlsAndWindows
{
    /// <summary>
    /// Менеджер фильтров, отображающих телеграммы, сгруппированные по, например, архивности, адресации и т.д.
    /// </summary>
    public class TelegramsFiltersManager : FiltersTreeViewManager, IFilterTreeViewManager
    {
        /// <summary>
        /// Tree the manager fills; CompleteFilters and the counter code use it without a null
        /// check, so it must be assigned first.
        /// </summary>
        protected TreeView _treeView;
        /// <summary>
        /// Main mode uses the manager's global telegram list, a rolling seven-day set of nodes, the
        /// extra top nodes, event subscriptions and the e-mail branch; otherwise the days come from
        /// _fromDate.._toDate and the caller supplies Telegrams.
        /// </summary>
        protected bool _isMainFiltersTree;
        /// <summary>
        /// Telegrams being counted; null is allowed and makes the counter pass only reset node
        /// texts.
        /// </summary>
        protected List<Telegram> _telegrams;
        /// <summary>
        /// Category filters shown as children of incoming nodes and as entries in the new-messages
        /// menu; CompleteFilters clears and refills it on each rebuild.
        /// </summary>
        protected readonly List<IFilter> _noneProcessingFilters = new List<IFilter>();
        /// <summary>
        /// The three mail folder filters; each Tag holds the MailManager collection that is counted
        /// for unread messages.
        /// </summary>
        protected readonly List<IFilter> _mailsFilters = new List<IFilter>();
        /// <summary>
        /// Фильтр для телеграмм, относящихся к текущему рейсу.
        /// </summary>
        protected IFilter _isOperativeFilter;
        /// <summary>
        /// Selects incoming, non-template telegrams whose ProcessState is None; also the base list
        /// for the new-messages menu.
        /// </summary>
        protected IFilter _noneProcessingFilter;
        /// <summary>
        /// Selects template telegrams only.
        /// </summary>
        protected IFilter _isTemplateFilter;
        /// <summary>
        /// Default day range for the non-main tree: the seven days before today, counted from the
        /// UTC date.
        /// </summary>
        protected DateTime _fromDate = System.DateTime.UtcNow.Date.AddDays(-7);
        protected DateTime _toDate = System.DateTime.UtcNow.Date;
        /// <summary>
        /// Menu attached to the tree by the TreeView setter; it offers only the directory import.
        /// </summary>
        private ContextMenuStrip _treeViewContextMenuStrip;
        private ToolStripMenuItem _importGuidesNoteMenuItem;

        /// <summary>
        /// Pending task that rebuilds the filters at the next day change; removed before a new one
        /// is added so only one is pending.
        /// </summary>
        private ScheduleTask _updateFilterTask;

        /// <summary>
        /// Nodes whose category children are rebuilt from the current telegrams each time their
        /// counter is updated.
        /// </summary>
        protected readonly List<TreeNode> _incomingTreeNodes = new List<TreeNode>();
        protected TreeNode _draftsTreeNode;
        protected TreeNode _emailsTreeNode;
        protected TreeNode _noneProcessingTreeNode;
        protected TreeNode _isTemplateTreeNode;

        /// <summary>
        /// When set, counter updates return early; SuspendUpdateCounters and ResumeUpdateCounters
        /// switch it.
        /// </summary>
        private bool _suspendUpdateCounters;

        /// <summary>
        /// Builds the tree's context menu. The tree itself is assigned later through the TreeView
        /// property.
        /// </summary>
        public TelegramsFiltersManager()
        {
            _treeViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            _importGuidesNoteMenuItem = new ToolStripMenuItem("Импортировать справочники");
            // The anonymous handler ignores the sender and always imports for the tree's currently
            // selected node.
            _importGuidesNoteMenuItem.Click += delegate { ImportGuides(); };
            _treeViewContextMenuStrip.Items.Add(_importGuidesNoteMenuItem);
            // Cancels opening unless the selected node's text starts with "Справочники".
            // StartsWith is used because counters add " (n)" to node texts.
            _treeViewContextMenuStrip.Opening += delegate(object s, System.ComponentModel.CancelEventArgs e)
            {
                // The tree's current selection decides whether the menu opens.
                if (object.ReferenceEquals(null, _treeView.SelectedNode) || 
                    !_treeView.SelectedNode.Text.StartsWith("Справочники"))
                {
                    e.Cancel = true;
                }
            };
        }

        /// <summary>
        /// Collects the telegrams that the selected directory node's filter matches, turns them
        /// into a Guides object and hands it to GuidesWindow in merge mode.
        /// </summary>
        private void ImportGuides()
        {
            // Checks the selection again when the menu item is clicked, not only when the menu
            // opens.
            if (object.ReferenceEquals(null, _treeView.SelectedNode) ||
                !_treeView.SelectedNode.Text.StartsWith("Справочники"))
            {
                return;
            }

            // Without a registered GuidesWindow element nothing is imported.
            GuidesWindow guidesWindow = ZENDALOR.App.Current.GetElement<GuidesWindow>("GuidesWindow");
            if (object.ReferenceEquals(null, guidesWindow)) return;

            // The node's filter is read back from the tree, so the import selects exactly the
            // telegrams that node counts.
            IFilter filter = GetFilterForNode(_treeView.SelectedNode);
            // Filters work on List<object>, so the telegrams are widened to object and the result
            // is cast back; the cast assumes GetSubList returns a List<object> of telegrams.
            List<Telegram> guidesTelegrams = ((List<object>)filter.GetSubList(_telegrams.ConvertAll<object>(t => { return t; }))).ConvertAll<Telegram>(t => { return (Telegram)t; });
            Guides guides = CreateGuidesFromGuidesTelegrams(guidesTelegrams);

            // Activates the window before merge mode begins.
            guidesWindow.Activate();
            guidesWindow.BeginMergeMode(guides);

        }

        /// <summary>
        /// Builds a Guides object from the typed fields of directory telegrams. Each region finds
        /// telegrams of one type, casts each matching field and appends its payload. Order is kept
        /// and duplicates are not removed.
        /// </summary>
        private Guides CreateGuidesFromGuidesTelegrams(List<Telegram> guidesTelegrams)
        {
            // All four collections start empty, so types that are missing leave empty lists rather
            // than nulls.
            Guides result = new Guides()
            {
                Map = new Map(),
                CompaniesList = new List<Company>(),
                TypesList = new List<AircraftType>(),
                FleetList = new List<Fleet>()
            };

            #region Импорт точек

            // The cast on the next lines depends on GetFields returning only fields of the
            // requested FieldType.
            List<Telegram> type82 = guidesTelegrams.FindAll(t => { return t.Type == TelegramType.ARD; });
            foreach (Telegram telegram in type82)
            {
                foreach (Field field in telegram.TelegramField.GetFields(FieldType.ARDField))
                {
                    ARDField ardField = (ARDField)field;
                    // ARD fields and, further down, TVT fields both add to Map.Points, so points
                    // from both telegram types end up in one list.
                    result.Map.Points.Add(ardField.Airport);
                }
            }

            #endregion

            #region Импорт компаний

            // KMP telegrams supply companies.
            List<Telegram> type83 = guidesTelegrams.FindAll(t => { return t.Type == TelegramType.KMP; });
            foreach (Telegram telegram in type83)
            {
                foreach (Field field in telegram.TelegramField.GetFields(FieldType.KMPField))
                {
                    KMPField kmpField = (KMPField)field;
                    result.CompaniesList.Add(kmpField.Company);
                }
            }

            #endregion

            #region Импорт маршрутов

            // MPL telegrams supply map routes.
            List<Telegram> type87 = guidesTelegrams.FindAll(t => { return t.Type == TelegramType.MPL; });
            foreach (Telegram telegram in type87)
            {
                foreach (Field field in telegram.TelegramField.GetFields(FieldType.MPLField))
                {
                    MPLField mplField = (MPLField)field;
                    result.Map.Routes.Add(mplField.FlightRoute);
                }
            }

            #endregion

            #region Импорт авиатрасс

            // TRS telegrams supply airways.
            List<Telegram> type86 = guidesTelegrams.FindAll(t => { return t.Type == TelegramType.TRS; });
            foreach (Telegram telegram in type86)
            {
                foreach (Field field in telegram.TelegramField.GetFields(FieldType.TRSField))
                {
                    TRSField trsField = (TRSField)field;
                    result.Map.Airways.Add(trsField.Airway);
                }
            }

            #endregion

            #region Импорт типов ВС

            // TVS telegrams supply aircraft types.
            List<Telegram> type81 = guidesTelegrams.FindAll(t => { return t.Type == TelegramType.TVS; });
            foreach (Telegram telegram in type81)
            {
                foreach (Field field in telegram.TelegramField.GetFields(FieldType.TVSField))
                {
                    TVSField tvsField = (TVSField)field;
                    result.TypesList.Add(tvsField.AircraftType);
                }
            }

            #endregion

            #region Импорт координат точек

            // TVT telegrams supply more map points, appended after the ARD ones.
            List<Telegram> type84 = guidesTelegrams.FindAll(t => { return t.Type == TelegramType.TVT; });
            foreach (Telegram telegram in type84)
            {
                foreach (Field field in telegram.TelegramField.GetFields(FieldType.TVTField))
                {
                    TVTField tvtField = (TVTField)field;
                    result.Map.Points.Add(tvtField.MapPoint);
                }
            }

            #endregion

            // Telegrams of any other type add nothing.
            return result;

        }

        /// <summary>
        /// Entry point after TreeView is assigned: CompleteFilters calls _treeView.BeginUpdate, so
        /// the order tree-then-Initialize is required.
        /// </summary>
        public void Initialize(bool isMainFiltersTree)
        {
            _isMainFiltersTree = isMainFiltersTree;
            // Filters are built before Telegrams is set, so the counter pass triggered by the
            // setter finds the nodes already in place.
            CompleteFilters();
            if (_isMainFiltersTree)
            {
                // Only the main tree binds to the manager's global list; a non-main tree waits for
                // the caller to set Telegrams.
                Telegrams = TelegramManager.Telegrams.List;
                InitializeEvents();
            }
        }

        /// <summary>
        /// Subscribes the main tree to data changes. Every handler ends in a counter refresh,
        /// except the flight handler, which recounts only the unprocessed node.
        /// </summary>
        protected virtual void InitializeEvents()
        {
            // Mail events are wired only when e-mail is enabled, which matches the e-mail branch
            // CompleteFilters builds.
            if (RunSettings.Settings.UseEMail)
            {
                MailManager.IncomingMails.AfterChanged += (ss, ee) => { UpdateMailsCounters(); };
                MailManager.OutgoingMails.AfterChanged += (ss, ee) => { UpdateMailsCounters(); };
                MailManager.SentMails.AfterChanged += (ss, ee) => { UpdateMailsCounters(); };
                MailManager.EmailChanged += (ss, ee) => { UpdateMailsCounters(); };
            }
            // Changes to the whole list and updates to a single telegram both lead to a full
            // recount.
            TelegramManager.Telegrams.AfterChanged += OnTelegramsAfterChanged;
            TelegramManager.TelegramUpdated += OnTelegramUpdated;

            // During bulk processing the per-telegram and flight handlers are detached so that
            // each item does not trigger a recount. The end event reattaches them and does one
            // recount.
            Manager.StartProcessingLargeAmountsOfData += (s1, e1) =>
            {
                TelegramManager.TelegramUpdated -= OnTelegramUpdated;
                FlightManager.Flights.AfterChanged -= OnFlightsAfterChanged;
            };
            // Reattaching here also wires the flight handler, which the initial subscription above
            // does not add.
            Manager.EndOfProcessingLargeAmountsOfData += (s1, e1) =>
            {
                TelegramManager.TelegramUpdated += OnTelegramUpdated;
                FlightManager.Flights.AfterChanged += OnFlightsAfterChanged;
                UpdateCounters(false);
            };

            // The new-messages menu opens above and to the right. Its items select tree nodes, and
            // it is filled right away.
            ContextMenuStrip cms = ZENDALOR.App.Current.GetElement<ContextMenuStrip>("NewTelegramsCMS");
            if (!object.ReferenceEquals(null, cms))
            {
                cms.DefaultDropDownDirection = ToolStripDropDownDirection.AboveRight;
                cms.ItemClicked += OnNewTelegramsCMSItemClicked;
                CompleteNewTelegramsCMS();
            }
        }

        /// <summary>
        /// Assigning a tree also attaches the import context menu to it; assigning null only clears
        /// the reference.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeView TreeView
        {
            get { return _treeView; }
            set
            {
                // The context menu handlers read this field at event time, so they always see the
                // latest tree.
                _treeView = value;
                if (!object.ReferenceEquals(null, _treeView))
                {
                    // A tree can have only one ContextMenuStrip, so any menu it already had is
                    // replaced.
                    _treeView.ContextMenuStrip = _treeViewContextMenuStrip;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsMainFiltersTree
        {
            get { return _isMainFiltersTree; }
            set { _isMainFiltersTree = value; }
        }

        /// <summary>
        /// Setting the list triggers a counter refresh, so assigning the list is enough to update
        /// the display.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Telegram> Telegrams
        {
            get { return _telegrams; }
            set
            {
                // The reference is stored, not copied; ExecuteUpdateCounters later locks this same
                // list while it copies it.
                _telegrams = value;
                UpdateCounters(false);
            }
        }

        /// <summary>
        /// Only read by CompleteFilters for a non-main tree; changing it takes effect on the next
        /// rebuild.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime FromDate
        {
            get { return _fromDate; }
            set { _fromDate = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime ToDate
        {
            get { return _toDate; }
            set { _toDate = value; }
        }

        /// <summary>
        /// Rebuilds every filter and node from scratch. It creates day filters, category filters
        /// and mail filters, then fills the tree, selects the first node, schedules the next
        /// rebuild at the day change in the main tree, and forces a counter pass that ignores
        /// suspension.
        /// </summary>
        public virtual void CompleteFilters()
        {
            List<IFilter> timeFilters = new List<IFilter>();
            List<IFilter> incomingFilters = new List<IFilter>();

            // Day filters test the receiving time, not the sending time.
            GetDateTimeMethod<Telegram> getter = (t) => t.TelegramReceivingDateTime;

            if (_isMainFiltersTree)
            {
                DateTime currentDate = ZENDALOR.Manager.CurrentUTCTime;
                // i runs 0, -1, ..., -6, giving seven day filters, newest first: "Сегодня",
                // "Вчера", then five named by date.
                for (int i = 0; i > -7; i--)
                {
                    string name = i == 0 ? "Сегодня" : i == -1 ? "Вчера" : currentDate.AddDays(i).ToString("dd MMMM");
                    // A day starts at the configured TimeOfDateChanging, not at midnight. With an
                    // offset T, the filter for i = -1 covers yesterday+T up to today+T, the end
                    // being set by to = from + 1 day.
                    DateTime from = currentDate.Date.AddDays(i).Add(BaseCommonLibrary.Utils.Settings.TimeOfDateChanging);
                    DateTime to = from.AddDays(1);
                    timeFilters.Add(new DateTimeFilter<Telegram>(name, getter, from, to));
                }
            }
            else
            {
                // Swaps a reversed range so the loop below always runs.
                if (_toDate.Date < _fromDate.Date)
                {
                    DateTime date = _toDate;
                    _toDate = _fromDate;
                    _fromDate = date;
                }
                // Walks from _toDate back to _fromDate by whole days. A three-day range D-2..D
                // gives three filters in the order D, D-1, D-2.
                for (DateTime i = _toDate; i.Date >= _fromDate.Date; i = i.AddDays(-1))
                {
                    string name = i.ToString("dd MMMM");
                    DateTime from = i.Date.Add(BaseCommonLibrary.Utils.Settings.TimeOfDateChanging);
                    DateTime to = from.AddDays(1);
                    timeFilters.Add(new DateTimeFilter<Telegram>(name, getter, from, to));
                }
            }

            // Base filter for the day nodes: processed, non-template telegrams only.
            IFilter allFilter = new Filter<Telegram>("", (t, f) =>
                {
                    return t.ProcessState != TelegramProcessState.None && !t.IsTemplate;
                });

            IFilter outgoingFilter = new Filter<Telegram>("На отправку", (t, f) =>
            {
                return !t.Incoming && !t.IsTemplate && t.ProcessState == TelegramProcessState.None;
            });

            // Incoming, non-template telegrams whose ProcessState is None; stored in a field
            // because the menu and GetDraftsTreeNode also use it.
            _noneProcessingFilter = new Filter<Telegram>("Необработанные", (t, f) =>
            {
                return t.Incoming && !t.IsTemplate && t.ProcessState == TelegramProcessState.None;
            });

            _isTemplateFilter = new Filter<Telegram>("Шаблоны", (t, f) =>
            {
                return t.IsTemplate;
            });

            // Counts only incoming non-template telegrams with PriorityRank DD. The top-level node
            // wraps it with an extra age limit.
            IFilter priorityRankFilter = new Filter<Telegram>("Срочные", (t, f) =>
                {
                    return t.Incoming && !t.IsTemplate && t.PriorityRank == PriorityRank.DD;
                });
            IFilter literFilter = new Filter<Telegram>("Литерные", (t, f) => { return t.IsLiter; });
            IFilter faultyFilter = new Filter<Telegram>("Сбойные", (t, f) =>
            {
                return t.Faulty && t.Incoming && t.ProcessState == TelegramProcessState.None;
            });

            // Category filters are rebuilt each time; nodes from earlier builds hold the old
            // instances and are discarded when the tree is cleared below.
            _noneProcessingFilters.Clear();
            _noneProcessingFilters.Add(priorityRankFilter);
            _noneProcessingFilters.Add(literFilter);
            _noneProcessingFilters.Add(faultyFilter);
            _noneProcessingFilters.Add(new Filter<Telegram>("Текстовые", (t, f) =>
                {
                    return !t.Faulty && !t.IsMeteo && t.Type == TelegramType.Undefined;
                }));
            _noneProcessingFilters.Add(new Filter<Telegram>("Режимы", (t, f) => { return t.IsRegime; }));
            _noneProcessingFilters.Add(new Filter<Telegram>("Справочники", (t, f) => { return Telegram.IsGuidesType(t.Type); }));
            _noneProcessingFilters.Add(new Filter<Telegram>("НОТАМы", (t, f) => { return t.Type == TelegramType.NOTAM; }));
            _noneProcessingFilters.Add(new Filter<Telegram>("Метео", (t, f) => { return t.IsMeteo; }));
            _noneProcessingFilters.Add(new Filter<Telegram>("Служебные", (t, f) => { return t.Type == TelegramType.SVC; }));
            _noneProcessingFilters.Add(new Filter<Telegram>("Дежурные", (t, f) => { return t.IsDuty; }));
            // Matches operative telegram types only if a flight with the same number exists, so
            // its count depends on flight data as well as the telegrams.
            _isOperativeFilter = new Filter<Telegram>("Оперативные", (t, f) =>
            {
                return Telegram.IsOperativeType(t.Type) && FlightManager.HasFlights(new SearchFlightInfo() { Number = t.SearchFlightInfo.Number });
            });
            // The operative category exists only in the main tree, and CompleteIncomingTreeNode
            // shows it only under the unprocessed node.
            if (_isMainFiltersTree)
            {
                _noneProcessingFilters.Add(_isOperativeFilter);
            }

            // Adds one category per telegram type. It skips Undefined, NOTAM and SVC, which have
            // their own entries above, and the regime and directory types, which appear as
            // children of the "Режимы" and "Справочники" nodes.
            foreach (TelegramType type in (List<object>)EnumHandler.GetEnumValues(typeof(TelegramType)))
            {
                if (type == TelegramType.Undefined ||
                    type == TelegramType.NOTAM ||
                    type == TelegramType.SVC ||
                    Telegram.IsRegimeType(type) ||
                    Telegram.IsGuidesType(type)) continue;
                // All type filters share one lambda that reads the type from the filter's own Tag
                // (f), so it does not depend on the loop variable.
                _noneProcessingFilters.Add(new Filter<Telegram>(EnumHandler.GetEnumDescription(type), (t, f) =>
                    {
                        return t.Type == (TelegramType)f.Tag;
                    })
                    {
                        Tag = type
                    });
            }

            // Children of each day node split telegrams into received, sent and ignored; an
            // ignored telegram shows only under the third.
            incomingFilters.Add(new Filter<Telegram>("Принятые", (t, f) => { return t.Incoming && !t.IsIgnored; }));
            incomingFilters.Add(new Filter<Telegram>("Отправленные", (t, f) => { return !t.Incoming && !t.IsIgnored; }));
            incomingFilters.Add(new Filter<Telegram>("Игнорированные", (t, f) => { return t.IsIgnored; }));

            // The mail predicates test the mail item, while the Tag lets counters read the
            // folder's collection directly.
            _mailsFilters.Clear();
            _mailsFilters.Add(new Filter("Входящие", (m, f) => { return MailManager.IsIncoming(m); })
            {
                Tag = MailManager.IncomingMails
            });
            _mailsFilters.Add(new Filter("Исходящие", (m, f) => { return MailManager.IsOutgoing(m); })
            {
                Tag = MailManager.OutgoingMails
            });
            _mailsFilters.Add(new Filter("Отправленные", (m, f) => { return MailManager.IsSent(m); })
                {
                    Tag = MailManager.SentMails
                });

            // BeginUpdate/EndUpdate wraps the full rebuild so the tree repaints once.
            _treeView.BeginUpdate();
            _treeView.Nodes.Clear();
            _incomingTreeNodes.Clear();
            if (_isMainFiltersTree)
            {
                // In the main tree the unprocessed node comes first; OnNewTelegramsCMSItemClicked
                // relies on this by searching only Nodes[0].
                _treeView.Nodes.Add(_noneProcessingTreeNode = CreateNode(_noneProcessingFilter));
                _incomingTreeNodes.Add(_noneProcessingTreeNode);
                // The top-level urgent node uses the urgent filter plus an age limit, while the
                // category version has no age limit.
                _treeView.Nodes.Add(CreateNode(new Filter<Telegram>(priorityRankFilter.Name, (t, f) =>
                {
                    if (priorityRankFilter.Match(t) && !t.IsTemplate)
                    {
                        DateTime currentTime = ZENDALOR.Manager.CurrentUTCTime;
                        // Compares calendar dates: a telegram received up to five days before
                        // today counts, one received six days before does not.
                        return (currentTime.Date - t.TelegramReceivingDateTime.Date).TotalDays <= 5;
                    }
                    return false;
                })));
                _treeView.Nodes.Add(CreateNode(new Filter<Telegram>(literFilter.Name, (t, f) =>
                {
                    if (literFilter.Match(t) && !t.IsTemplate)
                    {
                        DateTime currentTime = ZENDALOR.Manager.CurrentUTCTime;
                        return (currentTime.Date - t.TelegramReceivingDateTime.Date).TotalDays <= 5;
                    }
                    return false;
                })));
                // The "На отправку" node (outgoing, unprocessed, non-template) is the one
                // GetDraftsTreeNode returns for outgoing.
                _treeView.Nodes.Add(_draftsTreeNode = CreateNode(outgoingFilter));
                _treeView.Nodes.Add(_isTemplateTreeNode = CreateNode(_isTemplateFilter));
                _incomingTreeNodes.Add(_isTemplateTreeNode);
            }
            // Faulty telegrams get a top-level node in both modes.
            _treeView.Nodes.Add(CreateNode(faultyFilter));
            foreach (IFilter timeFilter in timeFilters)
            {
                TreeNode timeNode;
                // Each day node's filter is composed from allFilter and that day's time filter, so
                // its children count within processed telegrams of that day.
                _treeView.Nodes.Add(timeNode = CreateNode(new Filter(timeFilter.Name, true, new IFilter[] { allFilter, timeFilter })));
                foreach (IFilter incomingFilter in incomingFilters)
                {
                    timeNode.Nodes.Add(CreateNode(incomingFilter));
                    // Only the "Принятые" child of each day is registered for category children;
                    // the node just added is the last child.
                    if (incomingFilter.Name == "Принятые")
                    {
                        _incomingTreeNodes.Add(timeNode.Nodes[timeNode.Nodes.Count - 1]);
                    }
                }
            }
            // "Все" counts every non-template telegram and also gets category children.
            TreeNode allNode = CreateNode(new Filter<Telegram>("Все", (t, f) => { return !t.IsTemplate; }));
            _incomingTreeNodes.Add(allNode);
            _treeView.Nodes.Add(allNode);
            // Builds the category children of each registered node before the counters run.
            foreach (TreeNode node in _incomingTreeNodes)
            {
                CompleteIncomingTreeNode(node);
            }
            // The e-mail branch exists only in the main tree with e-mail enabled. Its filter
            // matches everything, and counts come from the folder collections in the child tags.
            if (_isMainFiltersTree && RunSettings.Settings.UseEMail)
            {
                _treeView.Nodes.Add(_emailsTreeNode = CreateNode(new Filter("Электронная почта", (m, f) => { return true; })));
                foreach (IFilter filter in _mailsFilters)
                {
                    _emailsTreeNode.Nodes.Add(CreateNode(filter));
                }
            }
            _treeView.EndUpdate();
            // After a rebuild the first node is selected.
            _treeView.SelectedNode = _treeView.Nodes[0];
            if (_isMainFiltersTree)
            {
                // Removes the previous day-change task so that rebuilds do not pile up tasks.
                if (!object.ReferenceEquals(null, _updateFilterTask))
                {
                    ZENDALOR.Manager.ScheduleHandler.RemoveTask(_updateFilterTask);
                }
                DateTime currentDateTime = ZENDALOR.Manager.CurrentUTCTime;
                // Next day change: today plus the offset, or tomorrow plus the offset if that time
                // has already passed.
                DateTime time = currentDateTime.Date.Add(BaseCommonLibrary.Utils.Settings.TimeOfDateChanging);
                if (time < currentDateTime) time = time.AddDays(1);
                // Converts the delay to a time on System.DateTime.UtcNow plus 200 ms. With app
                // time 22:00 and offset 3 h, the delay is 5 h, so the task runs at UtcNow+5h+0.2s.
                time = System.DateTime.UtcNow.Add(time - currentDateTime).AddMilliseconds(200);
                ZENDALOR.Manager.ScheduleHandler.AddTask(_updateFilterTask = new ScheduleTask(() =>
                {
                    GuiUtils.BeginInvoke(_treeView, new Action(CompleteFilters), false);
                }, time));
            }
            // ignoreSuspend lets the counter pass through even if counters are suspended at call
            // time.
            UpdateCounters(false, true);
        }

        /// <summary>
        /// Brings baseNode's category children in line with the telegrams its filter matches. One
        /// node is kept per category with a nonzero count. Nodes whose filter is still present are
        /// kept in place, and the previous selection is restored by filter reference.
        /// </summary>
        public virtual void CompleteIncomingTreeNode(TreeNode baseNode)
        {
            IFilter baseFilter = GetFilterForNode(baseNode);
            // With no list, an empty one is used, so every child is removed below.
            List<object> telegrams = object.ReferenceEquals(null, _telegrams) ? new List<object>() :
                _telegrams.ConvertAll<object>(t => { return t; });
            if (!object.ReferenceEquals(null, baseFilter))
            {
                telegrams = baseFilter.GetSubList(telegrams);
            }
            // No matching telegrams means no categories, so all children are dropped.
            if (telegrams.Count == 0)
            {
                baseNode.Nodes.Clear();
                return;
            }
            List<TreeNode> expectedNodes = new List<TreeNode>();
            List<IFilter> filters = new List<IFilter>();
            // Builds candidate nodes, with counts, for each category that matches at least one
            // telegram of this node.
            foreach (IFilter filter in _noneProcessingFilters)
            {
                // The operative category is offered only under the unprocessed node.
                if ((object.ReferenceEquals(filter, _isOperativeFilter) &&
                    !object.ReferenceEquals(baseNode, _noneProcessingTreeNode)))
                {
                    continue;
                }
                // Each category counts within this node's subset, so a child count never exceeds
                // its parent's.
                int count = filter.GetSubList(telegrams).Count;
                if (count == 0) continue;
                TreeNode node;
                expectedNodes.Add(node = CreateNode(filter, string.Format("{0} ({1})", filter.Name, count)));
                filters.Add(filter);
                // The regime node gets one child per regime type (NOTAM excluded) that has a
                // nonzero count.
                if (filter.Name == "Режимы")
                {
                    foreach (TelegramType type in (List<object>)EnumHandler.GetEnumValues(typeof(TelegramType)))
                    {
                        if (type == TelegramType.NOTAM || !Telegram.IsRegimeType(type)) continue;
                        AddTypeNode(node, type, telegrams);
                    }
                }
                // The directory node gets one child per directory type that has a nonzero count.
                if (filter.Name == "Справочники")
                {
                    foreach (TelegramType type in (List<object>)EnumHandler.GetEnumValues(typeof(TelegramType)))
                    {
                        if (!Telegram.IsGuidesType(type)) continue;
                        AddTypeNode(node, type, telegrams);
                    }
                }
            }

            // All categories empty: the node's children are cleared, the same as with no
            // telegrams.
            if (expectedNodes.Count == 0)
            {
                baseNode.Nodes.Clear();
                return;
            }

            // The selection is remembered only if it is a direct child of this node, because only
            // those may be replaced.
            TreeNode selectedItem = _treeView.SelectedNode;
            if (!baseNode.Nodes.Contains(selectedItem))
            {
                selectedItem = null;
            }
            // Merges by position. At index i a differing node gets the expected node inserted
            // before it. The old node is removed if its filter is gone; otherwise it is pushed
            // down. Example: old [A,B,C], expected [A,C]: A is kept; C is inserted and B removed,
            // giving [A,C',C]; the trim leaves [A,C'].
            for (int i = 0; i < expectedNodes.Count; i++)
            {
                TreeNode expectedNode = expectedNodes[i];
                IFilter expectedFilter = (IFilter)expectedNode.Tag;
                if (i < baseNode.Nodes.Count)
                {
                    TreeNode node = baseNode.Nodes[i];
                    IFilter nodeFilter = (IFilter)node.Tag;
                    // A node whose text starts with "Справочники" is always replaced by the fresh
                    // one, so its per-type children come from this pass.
                    if (!object.ReferenceEquals(expectedFilter, nodeFilter) || node.Text.StartsWith("Справочники"))
                    {
                        baseNode.Nodes.Insert(i, expectedNode);
                        // Compares by reference, because filters are matched by identity, not by
                        // name.
                        if (!filters.ContainsByRE(nodeFilter))
                        {
                            baseNode.Nodes.Remove(node);
                        }
                    }
                }
                else
                {
                    baseNode.Nodes.Add(expectedNode);
                }
            }
            // Drops leftover old nodes that were pushed past the expected count.
            while (baseNode.Nodes.Count > expectedNodes.Count)
            {
                baseNode.Nodes.RemoveAt(baseNode.Nodes.Count - 1);
            }
            // Reselects the new node carrying the same filter instance as the previously selected
            // child, if that category still exists.
            if (expectedNodes.Count > 0 && !object.ReferenceEquals(null, selectedItem))
            {
                IFilter selectedFilter;
                if (filters.ContainsByRE(selectedFilter = (IFilter)(selectedItem.Tag)))
                {
                    for (int i = 0; i < baseNode.Nodes.Count; i++)
                    {
                        if (object.ReferenceEquals(baseNode.Nodes[i].Tag, selectedFilter))
                        {
                            _treeView.SelectedNode = baseNode.Nodes[i];
                            baseNode.Nodes[i].EnsureVisible();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a child to baseNode for one telegram type with its count, or nothing when no
        /// telegram in subItems has that type.
        /// </summary>
        private static void AddTypeNode(TreeNode baseNode, TelegramType type, List<object> subItems)
        {
            // A null node or an empty list adds nothing.
            if (object.ReferenceEquals(null, baseNode) || object.ReferenceEquals(null, subItems) || subItems.Count == 0) return;
            IFilter subFilter = new Filter<Telegram>(EnumHandler.GetEnumDescription(type), (t, ff) =>
                {
                    return t.Type == (TelegramType)ff.Tag;
                })
                {
                    Tag = type
                };
            int count = subFilter.GetSubList(subItems).Count;
            if (count > 0)
            {
                baseNode.Nodes.Add(CreateNode(subFilter, string.Format("{0} ({1})", subFilter.Name, count)));
            }
        }

        /// <summary>
        /// Rebuilds the new-messages menu: one item per category among unprocessed telegrams, plus
        /// one item per mail folder with unread mail. It also sets the split button's total.
        /// </summary>
        private void CompleteNewTelegramsCMS()
        {
            ContextMenuStrip newTelegramsCMS = ZENDALOR.App.Current.GetElement<ContextMenuStrip>("NewTelegramsCMS");
            // Works only in the main tree, with a list and with the menu registered.
            if (object.ReferenceEquals(null, _telegrams) || object.ReferenceEquals(null, newTelegramsCMS) || !_isMainFiltersTree) return;
            int count;
            int totalCount = 0;
            newTelegramsCMS.Items.Clear();
            // The categories are counted within unprocessed telegrams only.
            List<object> list = _noneProcessingFilter.GetSubList(_telegrams.ConvertAll<object>(t => { return t; }));
            // The total adds the unprocessed count once, not the sum of the category counts, since
            // one telegram can match several categories. Four unprocessed, two urgent, plus three
            // unread incoming mails shows total 7.
            totalCount += list.Count;
            foreach (IFilter filter in _noneProcessingFilters)
            {
                if ((count = filter.GetSubList(list).Count) > 0)
                {
                    newTelegramsCMS.Items.Add(new ToolStripMenuItem(string.Format("{0} ({1})", filter.Name, count))
                        {
                            Tag = filter
                        });
                }
            }
            if (RunSettings.Settings.UseEMail)
            {
                foreach (IFilter filter in _mailsFilters)
                {
                    // The folder collection is copied into a List<object> so that FindAll can
                    // count unread items.
                    IList col = (IList)filter.Tag;
                    List<object> tList = new List<object>(col.Count);
                    for (int i = 0; i < col.Count; i++)
                    {
                        tList.Add(col[i]);
                    }
                    // Only unread mails count; a folder with none gets no item.
                    if ((count = tList.FindAll(m => { return !MailManager.IsReaded(m); }).Count) > 0)
                    {
                        totalCount += count;
                        newTelegramsCMS.Items.Add(new ToolStripMenuItem(string.Format("EMails: {0} ({1})", filter.Name, count))
                            {
                                Tag = filter
                            });
                    }
                }
            }

            // The split button shows either "none" or the total, taken from the same counts as the
            // menu.
            ToolStripSplitButton tssb = ZENDALOR.App.Current.GetElement<ToolStripSplitButton>("NewTelegramsTSSB");
            if (!object.ReferenceEquals(null, tssb))
            {
                tssb.Text = (totalCount == 0)
                                ? "Новых сообщений нет"
                                : "Новых сообщений: " + totalCount;
            }
        }

        /// <summary>
        /// The clicked item's Tag is the filter of a category or mail folder, and the node with
        /// that same filter instance is selected.
        /// </summary>
        private void OnNewTelegramsCMSItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (_treeView.Nodes.Count == 0) return;
            // Searches only the children of the first root node, which in the main tree is the
            // unprocessed node the menu counts.
            foreach (TreeNode node in _treeView.Nodes[0].Nodes)
            {
                if (object.ReferenceEquals(e.ClickedItem.Tag, node.Tag))
                {
                    _treeView.SelectedNode = node;
                    node.EnsureVisible();
                    break;
                }
            }
            // E-mail items are matched among the mail folder nodes.
            if (!object.ReferenceEquals(null, _emailsTreeNode))
            {
                foreach (TreeNode node in _emailsTreeNode.Nodes)
                {
                    if (object.ReferenceEquals(e.ClickedItem.Tag, node.Tag))
                    {
                        _treeView.SelectedNode = node;
                        node.EnsureVisible();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Any change to the telegram list triggers a full counter refresh.
        /// </summary>
        private void OnTelegramsAfterChanged(object sender, ListEventArgs e)
        {
            UpdateCounters(false);
        }

        /// <summary>
        /// Skips refreshes before work has started and while the telegram is being edited.
        /// </summary>
        private void OnTelegramUpdated(object sender, TelegramUpdatedEventArgs e)
        {
            // Updates that arrive before work starts are ignored.
            if (!Manager.WorkStarted) return;
            if (object.ReferenceEquals(null, e)) return;
            if (object.ReferenceEquals(null, e.Telegram)) return;
            // Edits in progress are not counted; a later update will refresh the counts.
            if (e.Telegram.IsEditing) return;
            UpdateCounters(false);
        }

        /// <summary>
        /// Flight changes affect only the operative category, which appears only under the
        /// unprocessed node, so only that node is recounted.
        /// </summary>
        private void OnFlightsAfterChanged(object sender, ListEventArgs e)
        {
            // Unlike ExecuteUpdateCounters, this runs on the caller's thread and converts
            // _telegrams without taking the lock.
            UpdateCounterInNode(_noneProcessingTreeNode, _telegrams.ConvertAll<object>(t => { return t; }));
        }

        /// <summary>
        /// While suspended, the counter methods return early.
        /// </summary>
        public void SuspendUpdateCounters()
        {
            _suspendUpdateCounters = true;
        }

        /// <summary>
        /// The flag is cleared whether or not a refresh is requested.
        /// </summary>
        public void ResumeUpdateCounters(bool updateCounters)
        {
            _suspendUpdateCounters = false;
            if (updateCounters)
            {
                UpdateCounters(false);
            }
        }

        /// <summary>
        /// Schedules a counter pass on the UI thread. cleanNodesNames resets the texts instead of
        /// counting them.
        /// </summary>
        public void UpdateCounters(bool cleanNodesNames = false, bool ignoreSuspend = false)
        {
            // ignoreSuspend skips only this check; ExecuteUpdateCounters checks the flag again
            // when it runs.
            if (_suspendUpdateCounters && !ignoreSuspend) return;
            // Invokes through the main form when there is one, otherwise through the tree.
            Control control = Arm.Current.MainForm;
            if (object.ReferenceEquals(null, control))
            {
                control = _treeView;
            }
            // The update runs asynchronously, so the texts change after this call returns.
            GuiUtils.BeginInvoke(control, new Action<bool>(ExecuteUpdateCounters), cleanNodesNames);
        }

        /// <summary>
        /// Does the recount on the UI thread. It resets all node texts, recounts every non-mail
        /// root recursively, then the mail folders and the menu. On Linux it also forces a redraw.
        /// </summary>
        private void ExecuteUpdateCounters(bool cleanNodesNames = false)
        {
            // A suspend between scheduling and execution still cancels the pass.
            if (_suspendUpdateCounters) return;
            try
            {
                // Without a list, or when asked to clean, the node texts are reset and nothing is
                // counted.
                if (object.ReferenceEquals(null, _telegrams) || cleanNodesNames)
                {
                    foreach (TreeNode node in _treeView.Nodes)
                    {
                        ClearNodesNames(node);
                    }
                }
                else
                {
                    List<object> copyList;
                    // Copies under a lock on the list, so the recursive count works on a snapshot.
                    lock (_telegrams)
                    {
                        copyList = _telegrams.ConvertAll<object>(t => { return t; });
                    }
                    foreach (TreeNode node in _treeView.Nodes)
                    {
                        ClearNodesNames(node);
                    }
                    // Roots whose text contains "почта" are skipped; their counts come from
                    // ExecuteUpdateMailsCounters.
                    foreach (TreeNode node in _treeView.Nodes)
                    {
                        if (!node.Text.Contains("почта"))
                        {
                            UpdateCounterInNode(node, copyList);
                        }
                    }
                }
                // Mail counters and the menu are refreshed in both branches.
                UpdateMailsCounters(cleanNodesNames);
                // The Linux-only block suspends the window's AfterSelect handling so that
                // re-adding nodes and restoring the selection does not act as a new selection.
                if (RunSettings.Linux) // В Windows это лаги
                {
                    TelegramsFiltersTreeWindow window = Arm.Current.GetElement<TelegramsFiltersTreeWindow>("TelegramsFiltersTreeWindow");
                    if (!object.ReferenceEquals(null, window))
                    {
                        window.SuspendTelegramsFilterTreeViewAfterSelect();
                    }
                    // Setting the font to a smaller size and back, then clearing and re-adding the
                    // same root nodes, makes the tree lay out the new texts again.
                    _treeView.BeginUpdate();
                    System.Drawing.Font font = _treeView.Font;
                    _treeView.Font = new System.Drawing.Font(font.FontFamily, font.Size - 1);
                    _treeView.Font = font;
                    // The scroll position and selection are saved because Nodes.Clear resets them.
                    TreeNode topNode = _treeView.TopNode;
                    TreeNode selectedNode = _treeView.SelectedNode;
                    List<TreeNode> nodes = new List<TreeNode>(_treeView.Nodes.Count);
                    for (int i = 0; i < _treeView.Nodes.Count; i++)
                    {
                        nodes.Add(_treeView.Nodes[i]);
                    }
                    // The same node objects are re-added, so tags and children are kept.
                    _treeView.Nodes.Clear();
                    _treeView.Nodes.AddRange(nodes.ToArray());
                    _treeView.TopNode = topNode;
                    _treeView.SelectedNode = selectedNode;
                    _treeView.EndUpdate();
                    if (!object.ReferenceEquals(null, window))
                    {
                        window.ResumeTelegramsFilterTreeViewAfterSelect();
                    }
                }
            }
            catch (Exception exception)
            {
                BaseCommonLibrary.Utils.Log.Add(exception);
            }
        }

        /// <summary>
        /// Recursively writes "Name (count)" on node and its children. Each level counts within its
        /// parent's subset, and registered nodes get their categories rebuilt first.
        /// </summary>
        public void UpdateCounterInNode(TreeNode node, List<object> items)
        {
            if (_suspendUpdateCounters) return;
            if (object.ReferenceEquals(null, node) || object.ReferenceEquals(null, items)) return;
            // An empty list resets the texts here; the steps below then leave plain names.
            if (items.Count == 0)
            {
                ClearNodesNames(node);
            }
            // Registered nodes rebuild their category children from _telegrams before they are
            // counted.
            if (_incomingTreeNodes.Contains(node))
            {
                CompleteIncomingTreeNode(node);
            }
            IFilter filter = (IFilter)node.Tag;
            List<object> filteredList = filter.GetSubList(items);
            // A count of 12 shows "Name (12)"; zero shows the plain name with no brackets.
            node.Text = (filteredList.Count == 0) ? filter.Name : string.Format("{0} ({1})", filter.Name, filteredList.Count);
            // When nothing matches, the children are reset instead of being counted against an
            // empty list.
            if (filteredList.Count == 0)
            {
                foreach (TreeNode subNode in node.Nodes)
                {
                    ClearNodesNames(subNode);
                }
            }
            else
            {
                // Children are counted against this node's subset, not the full list.
                foreach (TreeNode subNode in node.Nodes)
                {
                    UpdateCounterInNode(subNode, filteredList);
                }
            }
        }

        /// <summary>
        /// Schedules the mail folder recount on the tree's UI thread; it also rebuilds the
        /// new-messages menu.
        /// </summary>
        public void UpdateMailsCounters(bool cleanNodesNames = false)
        {
            if (_suspendUpdateCounters) return;
            // Runs asynchronously, like UpdateCounters.
            GuiUtils.BeginInvoke(_treeView, new Action<bool>(ExecuteUpdateMailsCounters), cleanNodesNames);
        }

        /// <summary>
        /// For each mail folder node, counts unread and total items in the collection stored in its
        /// filter's Tag.
        /// </summary>
        private void ExecuteUpdateMailsCounters(bool cleanNodesNames = false)
        {
            if (_suspendUpdateCounters) return;
            if (!object.ReferenceEquals(null, _emailsTreeNode))
            {
                foreach (TreeNode node in _emailsTreeNode.Nodes)
                {
                    IFilter filter = (IFilter)node.Tag;
                    IList col = (IList)filter.Tag;
                    List<object> list = new List<object>(col.Count);
                    for (int i = 0; i < col.Count; i++)
                    {
                        list.Add(col[i]);
                    }
                    int count = 0;
                    if (!cleanNodesNames)
                    {
                        count = list.FindAll(m => { return !MailManager.IsReaded(m); }).Count;
                    }
                    // Text shows unread/total: 2 unread of 10 gives "Входящие (2/10)"; with
                    // cleanNodesNames the unread part is 0, giving "(0/10)".
                    node.Text = filter.Name + " (" + count + "/" + list.Count + ")";
                }
            }
            // The menu is rebuilt after every mail recount, and through it after every telegram
            // recount as well.
            CompleteNewTelegramsCMS();
        }

        #region IFilterTreeViewManager Members

        /// <summary>
        /// Returns the unprocessed node for incoming and the outgoing-drafts node otherwise; both
        /// are only assigned when the main tree is built.
        /// </summary>
        public TreeNode GetDraftsTreeNode(bool incoming)
        {
            if (!incoming)
            {
                return _draftsTreeNode;
            }
            return _noneProcessingTreeNode;
        }

        #endregion
    }
}
