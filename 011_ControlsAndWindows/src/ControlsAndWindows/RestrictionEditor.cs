/*
 * Shows and edits one restriction in a dockable tool window: its identifier, the map elements it
 * covers and its time periods, with a nested time-range editor for the chosen period. Assigning
 * Restriction unhooks the previous restriction's events, refills every control through UpdateView
 * and then hooks the new one, so later changes to its elements or time periods rebuild the
 * matching list. Element changes also push the restriction's elements to the map chart manager and
 * start a background redraw. Picking an element in the list highlights it on the map through
 * SelectObject, and the returned selection info is kept in _soi for UnselectObject. Each map
 * action looks up the chart manager by name at call time and does nothing when it is not
 * registered.
 */
using BaseCommonLibrary;
using Chart.OpenGL;
using ControlsAndWindows.Common;
using ZENDALOR;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Visualization.OpenGL;
using App = ZENDALOR.App;

namespace ControlsAndWindows
{
    /// <summary>
    /// Класс для окна редактирования ограничений.
    /// </summary>
    public class RestrictionEditor : ToolWindow
    {
        #region Объявления

        /// <summary>
        /// Режим, который редактируется в текущий момент времени.
        /// </summary>
        private ZENDALOR.Restriction _restriction;
        /// <summary>
        /// Выбранный элемент, границы которого выделены на карте.
        /// </summary>
        private object _selectedElement;
        /// <summary>
        /// Текущий выбранный временной период.
        /// </summary>
        private RestrictionTimeRange _selectedTimeRange;
        /// <summary>
        /// Информация о том, каким образом выделен текущий выбранный объект.
        /// </summary>
        private SelectObjectinfo _soi;
        #endregion

        #region Конструкторы, инициализация
        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public RestrictionEditor()
        {
            // Must run first, because every later step in the constructor touches controls that it
            // creates.
            InitializeComponent();

            // Inside the designer the constructor stops here, so no images, context menu, header
            // or event handlers are set up.
            if (DesignMode) return;

            // Zeroes the border width of all four flat icon buttons in one chained assignment, so
            // only their images show.
            _addElementButton.FlatAppearance.BorderSize = _addTimeRangeButton.FlatAppearance.BorderSize = _removeElementButton.FlatAppearance.BorderSize = _removeTimeRangeButton.FlatAppearance.BorderSize = 0;
            // Both add buttons share one image and both remove buttons share another, each taken
            // by file name from the shared image dictionary.
            _addElementButton.Image = _addTimeRangeButton.Image = ZENDALOR.Resources.AllImages["add.png"];
            _removeElementButton.Image = _removeTimeRangeButton.Image = ZENDALOR.Resources.AllImages["cross.png"];

            _timeRangeEditor.TimeRangeOfRestriction = true;
            // A single click both selects a period and toggles its check box, instead of the
            // default two clicks.
            _timeRangesChLB.CheckOnClick = true;
            // The add-element button does not add anything itself; it opens the menu built here.
            CompleteAddElementsContextMenu();

            Header = "Редактор режимов";
            ImageKey = "lock_edit.png";

            // At this point _restriction is still null, so UpdateView empties the id box and both
            // lists and detaches the nested editor. Handlers are attached only after this, so the
            // first fill triggers none of this class's handlers.
            UpdateView();
            InitializeEvents();
        }

        /// <summary>
        /// Menu shown under the add-element button. CompleteAddElementsContextMenu replaces this
        /// instance with a fresh one.
        /// </summary>
        ContextMenu _addElementsCM = new ContextMenu();
        /// <summary>
        /// Заполняет содержимым контекстное меню для добавления элементов.
        /// </summary>
        private void CompleteAddElementsContextMenu()
        {
            //Для добавления кнопок элементов с картографическими элементами
            List<IFilter> fList = new List<IFilter>();

            // The filter decides which airspace volumes the guide window offers. Example: a
            // Rectangle volume passes, while a Polygon volume, or any type the switch does not
            // name, is rejected.
            IFilter filter = new Filter<AirspaceVolume>("Добавить зону", delegate (AirspaceVolume volume, Filter<AirspaceVolume> f)
            {
                switch (volume.Type)
                {
                    case VolumeType.SpaceA:
                    case VolumeType.Classification:
                    case VolumeType.SpaceC:
                    case VolumeType.AirspaceVolumeSpaceG:
                    case VolumeType.FIR:
                    case VolumeType.DangerousZone:
                    case VolumeType.RestrictedZone:
                    case VolumeType.TempRestriction:
                    case VolumeType.Hippodrome:
                    case VolumeType.Arc:
                    // These types are named only to reject them explicitly; the result is the same
                    // as for unnamed types.
                    case VolumeType.Polygon: return false;
                    case VolumeType.AngleRange:
                    case VolumeType.IsosceleTriangle:
                    case VolumeType.Rectangle:
                    case VolumeType.ConstraintsZone:
                    case VolumeType.Rhombus:
                    case VolumeType.Trapezium: return true;
                }
                // Any volume type the switch does not name ends up here and is excluded.
                return false;
            })
            {
                // OnAddElementButtonClick casts this tag to GuidesListEnum to choose which guide
                // list to open.
                Tag = GuidesListEnum.AirspaceVolume
            };
            fList.Add(filter);

            // Accepts airports, landing grounds and the other listed facility types. Radar
            // stations and any facility type not named in the switch are excluded.
            filter = new Filter<MapPoint>("Добавить точку", delegate (MapPoint mapPoint, Filter<MapPoint> f)
            {
                switch (mapPoint.Type)
                {
                    case FacilityType.LandingGround:
                    case FacilityType.Airport:
                    case FacilityType.FAC:
                    case FacilityType.POD:
                    case FacilityType.VORDME:
                    case FacilityType.PAR:
                    case FacilityType.PDZ:
                    case FacilityType.GeoPoint: return true;
                    case FacilityType.RadarStation: return false;
                }
                return false;
            })
            {
                // Same role as the volume filter's tag: it selects the map point guide list.
                Tag = GuidesListEnum.MapPoint
            };
            fList.Add(filter);

            _addElementsCM = new ContextMenu();

            // One menu item per filter. The filter itself is stored in Tag, so the shared click
            // handler can branch on the tag's type.
            foreach (IFilter f in fList)
            {
                _addElementsCM.MenuItems.Add(new ImageMenuItem(f.Name, OnAddElementButtonClick) { Tag = f });
            }

            // Separates the items that pick existing objects from the items that create new
            // volumes.
            _addElementsCM.MenuItems.Add(new SeparatorMenuItem());

            // Adds a create item for each VolumeType value that IsRestrictionType accepts. The
            // enum value becomes the item's Tag, which is how OnAddElementButtonClick tells these
            // items apart from filter items.
            foreach (VolumeType volumeType in EnumHandler.GetEnumValues(typeof(VolumeType)))
            {
                if (ZENDALOR.AirspaceVolume.IsRestrictionType(volumeType))
                {
                    _addElementsCM.MenuItems.Add(new ImageMenuItem("Создать: " +
                        EnumHandler.GetEnumAttachment(volumeType), OnAddElementButtonClick) { Tag = volumeType });
                }
            }
        }

        /// <summary>
        /// Инициализирует обработчики событий.
        /// </summary>
        private void InitializeEvents()
        {
            // При загрузке
            Load += (s, e) => { ZENDALOR.VisualStyle.Apply(this); };

            // The identifier is committed both when focus leaves the box and when Enter is
            // pressed; both paths go through SetRestrictionId.
            _idTextBox.Leave += OnIdTextBoxLeave;
            _idTextBox.PreviewKeyDown += OnIdTextBoxPreviewKeyDown;

            // Selection change drives the map highlight, double click opens the object editor, and
            // Enter or Space centres the map.
            _elementsListBox.SelectedIndexChanged += OnElementsListBoxSelectedIndexChanged;
            _elementsListBox.MouseDoubleClick += OnElementsListBoxMouseDoubleClick;
            _elementsListBox.PreviewKeyDown += OnElementsListBoxPreviewKeyDown;

            _addTimeRangeButton.Click += OnAddTimeRangeButtonClick;
            _removeTimeRangeButton.Click += OnRemoveTimeRangeButtonClick;
            _timeRangesChLB.SelectedIndexChanged += OnTimeRangesChLBSelectedIndexChanged;

            // The button only opens the prepared context menu; the menu items perform the actual
            // add.
            _addElementButton.Click += delegate (object s, EventArgs e)
            {
                // Opens the menu at the button's bottom-right corner, with the menu aligned to the
                // right.
                _addElementsCM.Show(_addElementButton, new Point(_addElementButton.Width, _addElementButton.Height), LeftRightAlignment.Right);
            };

            _removeElementButton.Click += OnRemoveElementButtonClick;
        }
        #endregion

        #region Свойства
        /// <summary>
        /// Ограничения, которое отображается в текущий момент времени.
        /// </summary>
        public ZENDALOR.Restriction Restriction
        {
            get { return _restriction; }
            set
            {
                // Detaches from the previous restriction first, so its later changes no longer
                // rebuild this window's lists or redraw the map on its behalf.
                if (!ReferenceEquals(null, _restriction))
                {
                    _restriction.Elements.AfterChanged -= OnElementsAfterChanged;
                    _restriction.TimeRanges.AfterChanged -= OnTimeRangesAfterChanged;
                    _restriction.Changed -= OnRestrictionChanged;
                }

                _restriction = value;

                // Refills the lists before subscribing. Filling the lists can fire the list
                // selection handlers, which set SelectedElement and SelectedTimeRange from the new
                // restriction.
                UpdateView();

                // Subscribing after the fill means every later change to the elements, the time
                // periods or the restriction itself reaches this editor. Assigning the same
                // restriction again only detaches it and reattaches it.
                if (!ReferenceEquals(null, _restriction))
                {
                    _restriction.Elements.AfterChanged += OnElementsAfterChanged;
                    _restriction.TimeRanges.AfterChanged += OnTimeRangesAfterChanged;
                    _restriction.Changed += OnRestrictionChanged;
                }
            }
        }
        /// <summary>
        /// Обновляет отображение всех ограничений.
        /// </summary>
        private void OnRestrictionChanged (object sender, EventArgs e)
        {
            // The chart manager is looked up by name on each call; if it is not registered, the
            // map is not updated.
            MapChartManager mapChartManager = App.Current.GetElement<MapChartManager>("MapChartManager");
            if (ReferenceEquals(null, mapChartManager)) return;

            // Hands the restriction's current element collection to UpdateRestrictions, then
            // starts a background chart redraw with the Change reason, so the map reflects the
            // edit.
            mapChartManager.UpdateRestrictions(true, _restriction.Elements);
            mapChartManager.Chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
        }
        /// <summary>
        /// Возвращает или задает текущий выделенный объект на карте.
        /// </summary>
        public object SelectedElement
        {
            get
            {
                return _selectedElement;
            }
            set
            {
                // The old element must be unselected before the field is replaced, because
                // UnselectObject reads _selectedElement. Swapping the order would unhighlight the
                // new element instead.
                if (!ReferenceEquals(null, _selectedElement))
                {
                    UnselectObject();
                }
                
                _selectedElement = value;
                
                // Assigning null only removes the old highlight.
                if (!ReferenceEquals(null, _selectedElement))
                {
                    SelectObject();
                }
            }
        }
        /// <summary>
        /// Возвращает или задает выбранный временной промежуток.
        /// </summary>
        public RestrictionTimeRange SelectedTimeRange
        {
            get
            {
                return _selectedTimeRange;
            }
            set
            {
                if (!ReferenceEquals(null, _selectedTimeRange))
                {
                    // Moves the Changed subscription from the old period to the new one. As a
                    // result, only the period currently shown in the nested editor notifies the
                    // restrictions list window.
                    _selectedTimeRange.Changed -= OnSelectedTimeRangeChanged;
                }
                _selectedTimeRange = value;
                // The nested editor receives both the period and its owning restriction. A null
                // period clears the editor but still passes the current restriction as owner.
                _timeRangeEditor.TimeRange = _selectedTimeRange;
                _timeRangeEditor.Owner = _restriction;
                if (!ReferenceEquals(null, _selectedTimeRange))
                {
                    _selectedTimeRange.Changed += OnSelectedTimeRangeChanged;
                }
            }
        }
        /// <summary>
        /// Обновление времени действия выделенного на карте объекта.
        /// </summary>
        private void OnSelectedTimeRangeChanged(object sender, EventArgs e)
        {
            // Finds the restrictions list window by name and asks its handler to refresh the
            // current restriction's entry. Nothing happens when that window is not registered.
            RestrictionsListWindow restrictionsListWindow = Arm.Current.GetElement<RestrictionsListWindow>("RestrictionsListWindow");
            if (!ReferenceEquals(null, restrictionsListWindow))
            {
                restrictionsListWindow.RestrictionsHandler.UpdateItem(_restriction, null, false, false);
            }
        }
        #endregion

        #region События

        /// <summary>
        /// При изменении списка временных промежутков.
        /// </summary>
        private void OnTimeRangesAfterChanged(object sender, ListEventArgs e)
        {
            // Any insert, removal or other change to the restriction's time periods rebuilds the
            // checked list, keeping the selection where it still exists.
            CompleteTimeRangesCheckedListBox();
        }
        /// <summary>
        /// При изменении списка элементов.
        /// </summary>
        private void OnElementsAfterChanged(object sender, ListEventArgs e)
        {
            // After an insert, the inserted target becomes the selection; after any other
            // operation, the current selection is kept if it is still listed. The map is then
            // redrawn with the new element set.
            CompleteElementsListBox(e.Operation == ListOperation.Insert ? e.Target : null);
            OnRestrictionChanged(_restriction, EventArgs.Empty);
        }
        /// <summary>
        /// Заполняет содержимым список элементов.
        /// </summary>
        private void CompleteElementsListBox(object selectElement = null)
        {
            // The selection is captured before Clear, which would lose it. Example: inserting B
            // into a list holding A gives selected = B, so B is selected after the rebuild.
            // Removing a selected A from [A, B] keeps selected = A, which is no longer listed, so
            // the list falls back to B at index 0.
            object selected = ReferenceEquals(null, selectElement) ? _elementsListBox.SelectedItem : selectElement;
            _elementsListBox.Items.Clear();

            // Without a restriction the list stays empty and nothing is selected.
            if (ReferenceEquals(null, _restriction)) return;

            List<object> items = new List<object>(_restriction.Elements);
            // Null entries in the element collection are skipped, so the list shows only real
            // objects.
            items.RemoveAll(delegate (object e) { return ReferenceEquals(null, e); });
            if (items.Count > 0)
            {
                _elementsListBox.Items.AddRange(items.ToArray());
            }

            // The remembered item is reselected only if the rebuilt list still contains it.
            if (!ReferenceEquals(null, selected) && _elementsListBox.Items.Contains(selected))
            {
                _elementsListBox.SelectedItem = selected;
            }
            else
            {
                // Otherwise the first item is selected; an empty list is left with no selection.
                if (_elementsListBox.Items.Count > 0)
                {
                    _elementsListBox.SelectedItem = _elementsListBox.Items[0];
                }
            }
        }
        /// <summary>
        /// Заполняет содержимым список доступных временных промежутков.
        /// </summary>
        private void CompleteTimeRangesCheckedListBox()
        {
            // Remembered before rebuilding, using the same restore rule as the element list.
            object selected = _timeRangesChLB.SelectedItem;

            // Detaches the Changed handler from every period currently listed, before clearing.
            // This way a period that was removed from the restriction stops notifying this window,
            // and the rebuild does not subscribe the same period twice.
            for (int i = 0; i < _timeRangesChLB.Items.Count; i++)
            {
                RestrictionTimeRange timeRange = _timeRangesChLB.Items[i] as RestrictionTimeRange;
                if (!ReferenceEquals(null, timeRange))
                {
                    timeRange.Changed -= OnTimeRangeChanged;
                }
            }

            _timeRangesChLB.Items.Clear();

            if (ReferenceEquals(null, _restriction)) return;

            // Null periods are dropped, just as null elements are dropped from the element list.
            List<RestrictionTimeRange> items = new List<RestrictionTimeRange>(_restriction.TimeRanges);
            items.RemoveAll(delegate (RestrictionTimeRange tr) { return ReferenceEquals(null, tr); });
            if (items.Count > 0)
            {
                _timeRangesChLB.Items.AddRange(items.ToArray());
            }

            // Reattaches to each listed period, so an edit to any period, not only the selected
            // one, refreshes its row through OnTimeRangeChanged.
            for (int i = 0; i < _timeRangesChLB.Items.Count; i++)
            {
                RestrictionTimeRange timeRange = _timeRangesChLB.Items[i] as RestrictionTimeRange;
                if (!ReferenceEquals(null, timeRange))
                {
                    timeRange.Changed += OnTimeRangeChanged;
                }
            }

            // Restores the previous selection if it is still listed, otherwise selects the first
            // period, or nothing when the list is empty.
            if (!ReferenceEquals(null, selected) && _timeRangesChLB.Items.Contains(selected))
            {
                _timeRangesChLB.SelectedItem = selected;
            }
            else
            {
                if (_timeRangesChLB.Items.Count > 0)
                {
                    _timeRangesChLB.SelectedItem = _timeRangesChLB.Items[0];
                }
            }
        }

        /// <summary>
        /// При уходе фокуса ввода из текстового поля идентификатора ограничения.
        /// </summary>
        private void OnIdTextBoxLeave(object sender, EventArgs e)
        {
            SetRestrictionId(_idTextBox.Text);
        }
        /// <summary>
        /// При нажатии какой-либо клавиши в текстовом поле идентификатора ограничения.
        /// </summary>
        private void OnIdTextBoxPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Only Enter commits; any other key just edits the text.
            if (e.KeyCode == Keys.Return)
            {
                SetRestrictionId(_idTextBox.Text);
            }
        }
        /// <summary>
        /// Задает идентификатор ограничения.
        /// </summary>
        /// <param name="newId">Новый идентификатор ограничения.</param>
        private void SetRestrictionId(string newId)
        {
            // With no restriction shown, the typed text is discarded.
            if (ReferenceEquals(null, _restriction)) return;

            // The comparison ignores case, so only a change in spelling is written. Example: Id
            // "R1" with text "r1" compares as 0, so the Id stays "R1".
            if (String.Compare(_restriction.Id, newId, true) != 0)
            {
                _restriction.Id = newId;
            }
        }
        /// <summary>
        /// При нажатии кнопки добавления элемента ограничения.
        /// </summary>
        private void OnAddElementButtonClick(object sender, EventArgs e)
        {
            if (ReferenceEquals(null, _restriction)) return;

            ImageMenuItem menuItem = sender as ImageMenuItem;
            // Only menu items that carry a tag are handled: either a filter or a volume type.
            if (ReferenceEquals(null, menuItem) || ReferenceEquals(null, menuItem.Tag)) return;

            if (menuItem.Tag is IFilter)
            {
                IFilter filter = (IFilter)menuItem.Tag;
                // Every filter built in CompleteAddElementsContextMenu carries a GuidesListEnum
                // tag, which is what makes this cast hold.
                GuidesListEnum guidesListEnum = (GuidesListEnum)filter.Tag;
                // The guide window receives the filter and the restriction's current element
                // collection.
                GuidesWindow guide = new GuidesWindow(guidesListEnum, filter, _restriction.Elements);
                guide.AllowMultipleChecking = true;
                guide.ShowDialogForm
                (
                    delegate
                    {
                        // Only OK with at least one checked item changes the restriction.
                        // Cancelling or checking nothing leaves the elements as they were.
                        if (guide.DialogResult == System.Windows.Forms.DialogResult.OK && guide.SelectedItems.Count > 0)
                        {
                            List<AirspaceElement> elements = guide.SelectedItems.ConvertAll<AirspaceElement>(delegate(object el) { return (AirspaceElement)el; });

                            // The element collection is replaced, not merged: the checked items
                            // become the whole list, so an element left unchecked is removed from
                            // the restriction.
                            _restriction.Elements.BeginUpdate();
                            _restriction.Elements.Clear();
                            _restriction.Elements.AddRange(elements);
                            _restriction.Elements.EndUpdate();
                        }

                        // Cleanup runs whatever the dialog result was.
                        guide.UnselectAll();
                        guide.Dispose();
                    },
                    null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.AIP", new Size(700, 350), true);
            }
            else if (menuItem.Tag is VolumeType)
            {
                // A new volume of the chosen type gets a code made of the type's description, a
                // hyphen and the current tick count, so two volumes of the same type created at
                // different ticks get different codes.
                AirspaceVolume volume = new AirspaceVolume();
                volume.Type = (VolumeType)menuItem.Tag;
                volume.Code = EnumHandler.GetEnumDescription(volume.Type) + "-" + DateTime.Now.Ticks;

                // The volume is added to the current map's volumes before joining the restriction.
                // Adding it to the restriction fires OnElementsAfterChanged, which selects the new
                // volume and redraws the map.
                ZENDALOR.Map.Current.Volumes.Add(volume);

                _restriction.Elements.Add(volume);
            }
        }
        /// <summary>
        /// При нажатии кнопки удаления элемента ограничения.
        /// </summary>
        private void OnRemoveElementButtonClick(object sender, EventArgs e)
        {
            if (ReferenceEquals(null, _restriction)) return;

            object item = _elementsListBox.SelectedItem;
            if (ReferenceEquals(null, item)) return;

            // The AfterChanged handler then rebuilds the list and selects the first remaining
            // element.
            _restriction.Elements.Remove(item);
        }
        /// <summary>
        /// При нажатии кнопки добавления временного периода действия ограничения.
        /// </summary>
        private void OnAddTimeRangeButtonClick(object sender, EventArgs e)
        {
            if (ReferenceEquals(null, _restriction)) return;

            // Adds a period with default values. The rebuild triggered by the insert restores the
            // previous selection, so the next line is needed to make the new period current in the
            // nested editor.
            RestrictionTimeRange timeRange = new RestrictionTimeRange();

            _restriction.TimeRanges.Add(timeRange);
            _timeRangesChLB.SelectedItem = timeRange;
        }
        /// <summary>
        /// При нажатии кнопки удаления временного периода действия ограничения.
        /// </summary>
        private void OnRemoveTimeRangeButtonClick(object sender, EventArgs e)
        {
            if (ReferenceEquals(null, _restriction)) return;

            RestrictionTimeRange timeRange = _timeRangesChLB.SelectedItem as RestrictionTimeRange;
            if (ReferenceEquals(null, timeRange)) return;

            // The rebuild that follows selects the first remaining period, or nothing if the list
            // is now empty.
            _restriction.TimeRanges.Remove(timeRange);
        }
        /// <summary>
        /// При изменении выбранного элемента.
        /// </summary>
        private void OnElementsListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler also fires while the list is cleared during a rebuild. With no
            // restriction, the selection is not forwarded.
            if (ReferenceEquals(null, _restriction)) return;

            // The SelectedElement setter moves the map highlight from the old element to the new
            // one.
            SelectedElement = _elementsListBox.SelectedItem;
        }
        /// <summary>
        /// При изменении выбранного временного промежутка.
        /// </summary>
        private void OnTimeRangesChLBSelectedIndexChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(null, _restriction)) return;

            // The as-cast yields null when nothing is selected, which clears the nested editor.
            SelectedTimeRange = _timeRangesChLB.SelectedItem as RestrictionTimeRange;
        }
        /// <summary>
        /// Выделяет на карте выбранный в текущий момент элемент.
        /// </summary>
        private void SelectObject()
        {
            // Nothing to highlight without a selected element.
            if (ReferenceEquals(null, _selectedElement)) return;

            MapChartManager mapChartManager = App.Current.GetElement<MapChartManager>("MapChartManager");
            if (ReferenceEquals(null, mapChartManager)) return;

            // The returned selection info is kept in _soi, because UnselectObject needs it to
            // restore the background visualizers.
            _soi = mapChartManager.SelectObject(_selectedElement, this, false);
        }
        /// <summary>
        /// Убирает выделение с выбранного в текущий момент элемента.
        /// </summary>
        private void UnselectObject()
        {
            // Nothing to unhighlight without a selected element or a chart manager.
            if (ReferenceEquals(null, _selectedElement)) return;

            MapChartManager mapChartManager = App.Current.GetElement<MapChartManager>("MapChartManager");
            if (ReferenceEquals(null, mapChartManager)) return;

            try
            {
                // Only an element that SelectObject actually highlighted, leaving info in _soi, is
                // unselected.
                if (!ReferenceEquals(null, _soi))
                {
                    mapChartManager.UnSelectObject(_selectedElement, this);
                    // ShowBackgroundObjectVisualizers reports whether the background changed; the
                    // chart is redrawn only in that case.
                    bool backgroundNeedUpdate = _soi.ShowBackgroundObjectVisualizers();
                    if (backgroundNeedUpdate)
                    {
                        mapChartManager.Chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
                    }
                }
            }
            catch (Exception ex)
            {

                // Failures are logged and not rethrown, so changing the selection carries on even
                // if unhighlighting fails.
                BaseCommonLibrary.Utils.Log.Add(ex);
            }
        }
        /// <summary>
        /// При двойном клике на одном из элементов списка - запускает окно 
        /// редактирования информации об элементе.
        /// </summary>
        private void OnElementsListBoxMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The editor opens only when exactly one item is selected.
            if (_elementsListBox.SelectedItems.Count != 1) return;

            MapChartManager mapChartManager = App.Current.GetElement<MapChartManager>("MapChartManager");
            if (ReferenceEquals(null, mapChartManager)) return;
            object element = _elementsListBox.SelectedItems[0];
            // Removes the map highlight of the current selection before the edit window takes over
            // the object.
            UnselectObject();

            EditObjectWindow window = new EditObjectWindow();
            window.ShowCancelButton = false;
            window.AutoSelectOnSetEditObject = true;
            // Binds the coordinate list to the map chart, so coordinates can be edited against the
            // map.
            window.EditCoordinatesListControl.Chart = mapChartManager.Chart;
            window.EditObject = element;
            window.HideOnClose = false;
            // The close callback disables appending from the map, unbinds the chart, clears the
            // edited object and disposes the window, so no link to the chart or the element
            // remains after closing.
            window.ShowDialogForm(
                delegate
                {
                    window.EditCoordinatesListControl.AllowAppendFromMapChart = false;
                    window.EditCoordinatesListControl.Chart = null;
                    window.EditObject = null;
                    window.Dispose();
                },
                null, false, false, true, FormBorderStyle.SizableToolWindow, this, "EditObjectWindow", null, true);
        }
        /// <summary>
        /// При нажатии клавиши, когда на элемент в списке курсор установлен.
        /// </summary>
        private void OnElementsListBoxPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Enter or Space centres the map on the selected element. Nothing happens without a
            // restriction, a selected element or a chart manager.
            if (e.KeyCode == Keys.Return ||
                e.KeyCode == Keys.Space)
            {
                if (ReferenceEquals(null, _restriction)) return;
                if (ReferenceEquals(null, _selectedElement)) return;

                MapChartManager mapChartManager = App.Current.GetElement<MapChartManager>("MapChartManager");
                if (ReferenceEquals(null, mapChartManager)) return;

                mapChartManager.CenterByObject(_selectedElement);
            }
        }
        #endregion

        #region Отображение

        /// <summary>
        /// Заполняет поля элементами выбранного режима.
        /// </summary>
        private void UpdateView()
        {
            // The id box is emptied when no restriction is shown.
            _idTextBox.Text = ReferenceEquals(null, _restriction) ? "" : _restriction.Id;
            CompleteElementsListBox();
            CompleteTimeRangesCheckedListBox();

            // With no restriction, the nested editor is detached and the map highlight is cleared
            // through the SelectedElement setter.
            if (ReferenceEquals(null, _restriction))
            {
                _timeRangeEditor.TimeRange = null;
                _timeRangeEditor.Owner = null;

                SelectedElement = null;
            }
        }
        /// <summary>
        /// При изменении одного из временных диапазонов.
        /// </summary>
        private void OnTimeRangeChanged(object sender, EventArgs e)
        {
            // Only RestrictionTimeRange senders are handled; any other sender is ignored.
            RestrictionTimeRange currentTimeRange = sender as RestrictionTimeRange;
            if (ReferenceEquals(null, currentTimeRange)) return;

            // The row refresh is queued through GuiUtils.BeginInvoke against this control instead
            // of running inside the Changed event.
            GuiUtils.BeginInvoke<RestrictionTimeRange>(this, ExecuteOnTimeRangeChanged, currentTimeRange, false);
        }

        /// <summary>
        /// Обновляет отображение изменённого временного промежутка в списке.
        /// </summary>
        /// <param name="currentTimeRange">Изменённый временной промежуток.</param>
        private void ExecuteOnTimeRangeChanged(TimeRange currentTimeRange)
        {
            // Removing the period and reinserting it at the same index makes the list redraw its
            // text from the changed period while keeping its position. Example: a period edited at
            // index 2 is removed, reinserted at index 2 and selected again.
            int index = _timeRangesChLB.Items.IndexOf(currentTimeRange);
            // The selection handler is detached during the swap, so the temporary removal does not
            // reassign SelectedTimeRange or reset the nested editor. It is reattached afterwards.
            _timeRangesChLB.SelectedIndexChanged -= OnTimeRangesChLBSelectedIndexChanged;
            _timeRangesChLB.Items.Remove(currentTimeRange);
            _timeRangesChLB.Items.Insert(index, currentTimeRange);
            _timeRangesChLB.SelectedItem = currentTimeRange;

            _timeRangesChLB.SelectedIndexChanged += OnTimeRangesChLBSelectedIndexChanged;
            
            BaseCommonLibrary.Utils.SetCheck("Restriction");
        }
        /// <summary>
        /// Снимает выделение со всех элементов списка.
        /// </summary>
        public void UnselectElements()
        {
            // Clearing the selection fires SelectedIndexChanged. With a restriction shown, that
            // sets SelectedElement to null, which removes the map highlight.
            _elementsListBox.SelectedItems.Clear();
        }

        #endregion

        #region Обработчики внешних событий

        /// <summary>
        /// Возвращает или задает признак того, что класс реализует функции
        /// задания стиля контролов внутри себя - необходимо для исключения 
        /// повторного задания стиля элементам окна при задании его главным
        /// окном.
        /// </summary>
        public override bool ItselfDefinesTheVisualStyle
        {
            // Styling happens in the Load handler through VisualStyle.Apply, which is why
            // ApplyVisualStyle below has an empty body.
            get { return true; }
        }
        /// <summary>
        /// Задает стиль для элементов управления.
        /// </summary>
        public override void ApplyVisualStyle()
        {
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on the managed path; the base class is disposed
            // in both cases.
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {            
            this._addTimeRangeButton = new System.Windows.Forms.Button();
            this._removeTimeRangeButton = new System.Windows.Forms.Button();
            this._periodsLabel = new System.Windows.Forms.Label();
            this._idTextBox = new System.Windows.Forms.TextBox();
            this._idLabel = new System.Windows.Forms.Label();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._topTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._timeRangesTLP = new System.Windows.Forms.TableLayoutPanel();
            this._timeRangesChLB = new System.Windows.Forms.CheckedListBox();
            this._linkedObjectsTLP = new System.Windows.Forms.TableLayoutPanel();
            this._removeElementButton = new System.Windows.Forms.Button();
            this._linkedObjectsLabel = new System.Windows.Forms.Label();
            this._addElementButton = new System.Windows.Forms.Button();
            this._elementsListBox = new System.Windows.Forms.ListBox();
            this._timeRangeEditor = new ControlsAndWindows.TimeRangeEditor();
            this._tableLayoutPanel.SuspendLayout();
            this._topTableLayoutPanel.SuspendLayout();
            this._timeRangesTLP.SuspendLayout();
            this._linkedObjectsTLP.SuspendLayout();
            this.SuspendLayout();
            // 
            // _addTimeRangeButton
            // 
            this._addTimeRangeButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._addTimeRangeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._addTimeRangeButton.Location = new System.Drawing.Point(259, 3);
            this._addTimeRangeButton.Name = "_addTimeRangeButton";
            this._addTimeRangeButton.Size = new System.Drawing.Size(16, 16);
            this._addTimeRangeButton.TabIndex = 2;
            this._addTimeRangeButton.UseVisualStyleBackColor = true;
            // 
            // _removeTimeRangeButton
            // 
            this._removeTimeRangeButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._removeTimeRangeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._removeTimeRangeButton.Location = new System.Drawing.Point(237, 3);
            this._removeTimeRangeButton.Name = "_removeTimeRangeButton";
            this._removeTimeRangeButton.Size = new System.Drawing.Size(16, 16);
            this._removeTimeRangeButton.TabIndex = 3;
            this._removeTimeRangeButton.UseVisualStyleBackColor = true;
            // 
            // _periodsLabel
            // 
            this._periodsLabel.AutoSize = true;
            this._periodsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._periodsLabel.Location = new System.Drawing.Point(3, 0);
            this._periodsLabel.Name = "_periodsLabel";
            this._periodsLabel.Size = new System.Drawing.Size(228, 22);
            this._periodsLabel.TabIndex = 0;
            this._periodsLabel.Text = "Периоды действия";
            this._periodsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _idTextBox
            // 
            this._idTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._idTextBox.Location = new System.Drawing.Point(70, 3);
            this._idTextBox.Name = "_idTextBox";
            this._idTextBox.Size = new System.Drawing.Size(205, 20);
            this._idTextBox.TabIndex = 0;
            // 
            // _idLabel
            // 
            this._idLabel.AutoSize = true;
            this._idLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._idLabel.Location = new System.Drawing.Point(3, 0);
            this._idLabel.Name = "_idLabel";
            this._idLabel.Size = new System.Drawing.Size(61, 26);
            this._idLabel.TabIndex = 0;
            this._idLabel.Text = "ID режима";
            this._idLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.AutoSize = true;
            this._tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._timeRangeEditor, 0, 3);
            this._tableLayoutPanel.Controls.Add(this._topTableLayoutPanel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._timeRangesTLP, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._linkedObjectsTLP, 0, 1);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 4;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.Size = new System.Drawing.Size(278, 604);
            this._tableLayoutPanel.TabIndex = 2;
            // 
            // _topTableLayoutPanel
            // 
            this._topTableLayoutPanel.AutoSize = true;
            this._topTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._topTableLayoutPanel.ColumnCount = 2;
            this._topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._topTableLayoutPanel.Controls.Add(this._idLabel, 0, 0);
            this._topTableLayoutPanel.Controls.Add(this._idTextBox, 1, 0);
            this._topTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._topTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._topTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._topTableLayoutPanel.Name = "_topTableLayoutPanel";
            this._topTableLayoutPanel.RowCount = 1;
            this._topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this._topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this._topTableLayoutPanel.Size = new System.Drawing.Size(278, 26);
            this._topTableLayoutPanel.TabIndex = 6;
            // 
            // _timeRangesTLP
            // 
            this._timeRangesTLP.AutoSize = true;
            this._timeRangesTLP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._timeRangesTLP.ColumnCount = 3;
            this._timeRangesTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._timeRangesTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._timeRangesTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._timeRangesTLP.Controls.Add(this._removeTimeRangeButton, 1, 0);
            this._timeRangesTLP.Controls.Add(this._periodsLabel, 0, 0);
            this._timeRangesTLP.Controls.Add(this._addTimeRangeButton, 2, 0);
            this._timeRangesTLP.Controls.Add(this._timeRangesChLB, 0, 1);
            this._timeRangesTLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this._timeRangesTLP.Location = new System.Drawing.Point(0, 119);
            this._timeRangesTLP.Margin = new System.Windows.Forms.Padding(0);
            this._timeRangesTLP.Name = "_timeRangesTLP";
            this._timeRangesTLP.RowCount = 2;
            this._timeRangesTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._timeRangesTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._timeRangesTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._timeRangesTLP.Size = new System.Drawing.Size(278, 93);
            this._timeRangesTLP.TabIndex = 7;
            // 
            // _timeRangesChLB
            // 
            this._timeRangesTLP.SetColumnSpan(this._timeRangesChLB, 3);
            this._timeRangesChLB.Dock = System.Windows.Forms.DockStyle.Fill;
            this._timeRangesChLB.FormattingEnabled = true;
            this._timeRangesChLB.HorizontalScrollbar = true;
            this._timeRangesChLB.IntegralHeight = false;
            this._timeRangesChLB.Location = new System.Drawing.Point(3, 25);
            this._timeRangesChLB.MinimumSize = new System.Drawing.Size(4, 65);
            this._timeRangesChLB.Name = "_timeRangesChLB";
            this._timeRangesChLB.Size = new System.Drawing.Size(272, 65);
            this._timeRangesChLB.TabIndex = 5;
            // 
            // _linkedObjectsTLP
            // 
            this._linkedObjectsTLP.AutoSize = true;
            this._linkedObjectsTLP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._linkedObjectsTLP.ColumnCount = 3;
            this._linkedObjectsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._linkedObjectsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._linkedObjectsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._linkedObjectsTLP.Controls.Add(this._removeElementButton, 1, 0);
            this._linkedObjectsTLP.Controls.Add(this._linkedObjectsLabel, 0, 0);
            this._linkedObjectsTLP.Controls.Add(this._addElementButton, 2, 0);
            this._linkedObjectsTLP.Controls.Add(this._elementsListBox, 0, 1);
            this._linkedObjectsTLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this._linkedObjectsTLP.Location = new System.Drawing.Point(0, 26);
            this._linkedObjectsTLP.Margin = new System.Windows.Forms.Padding(0);
            this._linkedObjectsTLP.Name = "_linkedObjectsTLP";
            this._linkedObjectsTLP.RowCount = 2;
            this._linkedObjectsTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._linkedObjectsTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._linkedObjectsTLP.Size = new System.Drawing.Size(278, 93);
            this._linkedObjectsTLP.TabIndex = 7;
            // 
            // _removeElementButton
            // 
            this._removeElementButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._removeElementButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._removeElementButton.Location = new System.Drawing.Point(237, 3);
            this._removeElementButton.Name = "_removeElementButton";
            this._removeElementButton.Size = new System.Drawing.Size(16, 16);
            this._removeElementButton.TabIndex = 3;
            this._removeElementButton.UseVisualStyleBackColor = true;
            // 
            // _linkedObjectsLabel
            // 
            this._linkedObjectsLabel.AutoSize = true;
            this._linkedObjectsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._linkedObjectsLabel.Location = new System.Drawing.Point(3, 0);
            this._linkedObjectsLabel.Name = "_linkedObjectsLabel";
            this._linkedObjectsLabel.Size = new System.Drawing.Size(228, 22);
            this._linkedObjectsLabel.TabIndex = 0;
            this._linkedObjectsLabel.Text = "Элементы";
            this._linkedObjectsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _addElementButton
            // 
            this._addElementButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._addElementButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._addElementButton.Location = new System.Drawing.Point(259, 3);
            this._addElementButton.Name = "_addElementButton";
            this._addElementButton.Size = new System.Drawing.Size(16, 16);
            this._addElementButton.TabIndex = 2;
            this._addElementButton.UseVisualStyleBackColor = true;
            // 
            // _elementsListBox
            // 
            this._linkedObjectsTLP.SetColumnSpan(this._elementsListBox, 3);
            this._elementsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._elementsListBox.FormattingEnabled = true;
            this._elementsListBox.HorizontalScrollbar = true;
            this._elementsListBox.IntegralHeight = false;
            this._elementsListBox.Location = new System.Drawing.Point(3, 25);
            this._elementsListBox.MinimumSize = new System.Drawing.Size(4, 65);
            this._elementsListBox.Name = "_elementsListBox";
            this._elementsListBox.Size = new System.Drawing.Size(272, 65);
            this._elementsListBox.TabIndex = 4;
            // 
            // _timeRangeEditor
            // 
            this._timeRangeEditor.AllowDrop = true;
            this._timeRangeEditor.AutoSize = true;
            this._timeRangeEditor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._timeRangeEditor.BackColor = System.Drawing.SystemColors.Control;
            this._timeRangeEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this._timeRangeEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._timeRangeEditor.Location = new System.Drawing.Point(0, 212);
            this._timeRangeEditor.Margin = new System.Windows.Forms.Padding(0);
            this._timeRangeEditor.Name = "_timeRangeEditor";
            this._timeRangeEditor.Size = new System.Drawing.Size(278, 392);
            this._timeRangeEditor.TabIndex = 5;
            // 
            // RestrictionEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(245, 280);
            this.Name = "RestrictionEditor";
            this.Size = new System.Drawing.Size(278, 604);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._topTableLayoutPanel.ResumeLayout(false);
            this._topTableLayoutPanel.PerformLayout();
            this._timeRangesTLP.ResumeLayout(false);
            this._timeRangesTLP.PerformLayout();
            this._linkedObjectsTLP.ResumeLayout(false);
            this._linkedObjectsTLP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Never assigned by InitializeComponent, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button _addTimeRangeButton;
        private System.Windows.Forms.Button _removeTimeRangeButton;
        private System.Windows.Forms.Label _periodsLabel;
        private System.Windows.Forms.TextBox _idTextBox;
        private System.Windows.Forms.Label _idLabel;
        private System.Windows.Forms.TableLayoutPanel _timeRangesTLP;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel _topTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel _linkedObjectsTLP;
        private System.Windows.Forms.Button _removeElementButton;
        private System.Windows.Forms.Label _linkedObjectsLabel;
        private System.Windows.Forms.Button _addElementButton;
        /// <summary>
        /// Holds the restriction's element objects themselves, so Contains, SelectedItem and Remove
        /// all work on the same references as the restriction.
        /// </summary>
        private System.Windows.Forms.ListBox _elementsListBox;
        /// <summary>
        /// Holds the restriction's RestrictionTimeRange objects directly; the selected one feeds
        /// the nested editor through SelectedTimeRange.
        /// </summary>
        private System.Windows.Forms.CheckedListBox _timeRangesChLB;
        /// <summary>
        /// Receives the selected period and its owning restriction from the SelectedTimeRange
        /// setter, and both are cleared when no restriction is shown.
        /// </summary>
        private TimeRangeEditor _timeRangeEditor;
        
        #endregion
    }
}
