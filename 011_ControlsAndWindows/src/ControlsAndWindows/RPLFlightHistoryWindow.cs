/*
 * Shows the diagnostic records of one Flight as a list, with that flight's timetable beside it.
 * Setting Flight subscribes the window to the flight's Changed event and passes its records to a
 * ListViewHandler. The handler calls UpdateListViewItem for each DiagnosticRecord to fill the
 * icon, date, description and attachment cells. Each Changed event reloads the full record list,
 * and disposing the window unsubscribes it from the flight.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENDALOR;

namespace ControlsAndWindows
{
     ///<summary>Секция с историей процесса управления</summary>
     public partial class RPLFlightHistoryWindow : ToolWindow
     {
          #region Данные
          /// <summary>Взаимодействие с элементами управления в окне. Трансляция событий в свойства</summary>
          protected ListViewHandler _commandsHandler;
          /// <summary>Полёт, диагностику и историю управления которого показываем</summary>
          protected Flight _flight;
          /// <summary>Список записей истории</summary>
          protected ListView _historyListView;
          #endregion

          #region Инициализация
          ///<summary>Конструктор по умолчанию</summary>
          public RPLFlightHistoryWindow()
          {
               InitializeComponent();
               // In design mode the constructor stops here, so no handler or events are set up.
               if (DesignMode)
                    return;
               _commandsHandler = new ListViewHandler("FlightHistory", true);
               // Every record goes into one group, so the list has no grouping by content.
               _commandsHandler.GetItemGroupMethod = f => "История";
               // The handler chooses the fill method by item type, so only DiagnosticRecord items
               // get their cells filled here.
               _commandsHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(DiagnosticRecord), UpdateListViewItem));
               _commandsHandler.Columns = new List<ColumnHeaderInfo>();
               // These Name strings are the same keys that UpdateListViewItem and the selection
               // handler look up in SubItems. A rename must be made in both places.
               _commandsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "SelectionImage", Text = "", DisplayIndex = 0, Width = 25, FixedWidth = true, IsImageColumn = true });
               _commandsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "Image", Text = "", DisplayIndex = 1, Width = 25, FixedWidth = true, IsImageColumn = true });
               _commandsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "Date", Text = "Дата", DisplayIndex = 2, Width = 50 });
               _commandsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "Type", Text = "Тип", DisplayIndex = 3, Width = 70 });
               _commandsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "Description", Text = "Описание", DisplayIndex = 4, Width = 100 });
               _commandsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "Attachment", Text = "", DisplayIndex = 5, Width = 60 });
               _commandsHandler.AutoUpdateOnItemChanges = true;
               _commandsHandler.SupportIconsInColumns = true;
               _commandsHandler.SpecialListView = _specialListView;

               _historyListView = _specialListView.ListView;
               _historyListView.Items.Clear();

               _flightTimetableWindowGC.ImageKey = "table_link.png";
               Header = "История";
               ImageKey = "table.png";
               InitializeEvents();
          }
          private void InitializeEvents()
          {
               Load += (s,e)=> VisualStyle.Apply(this);
               // Detaching here stops a flight that outlives the window from calling
               // OnFlightChanged on a disposed window.
               Disposed += (s, e) =>
                   {
                        if (_flight != null)
                             _flight.Changed -= OnFlightChanged;
                   };
               // Swaps the checkbox image stored in the cell Tag as selection changes.
               // UpdateListViewItem sets the same images, so a redrawn item keeps the right box.
               _historyListView.ItemSelectionChanged +=(s,e)=>
                   {
                        if (e.Item.SubItems.ContainsKey("SelectionImage"))
                             e.Item.SubItems["SelectionImage"].Tag = e.IsSelected ? "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";
                   };
          }
          #endregion
          #region Открытые свойства

          /// <summary>Полёт, диагностику и историю управления которого показываем</summary>
          [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
          [Browsable(false)]
          public Flight Flight
          {
               get { return _flight; }
               set 
               {
                    // A null or repeated value is ignored. Assigning the same flight twice neither
                    // subscribes twice nor reloads, and the current flight cannot be cleared this
                    // way.
                    if (value == null || value == _flight)
                         return;
                    // Detach from the old flight first, so its later changes no longer refill this
                    // list.
                    if (_flight != null)
                         _flight.Changed -= OnFlightChanged;
                    _flight = value;
                    _flightTimetableWindowGC.Flight = value;
                    if (_flight != null)
                    {
                         _flight.Changed += OnFlightChanged;
                         // Loads the current records at once, since Changed only fires on later
                         // edits.
                         _commandsHandler.SetItems(_flight.Diagnostics.Records, null);
                    }
                    else
                         _commandsHandler.SetItems(null, null);
               }
          }
          #endregion
          #region События View

          /// <summary>Получить информацию об элементе списке. Добавить иконку для ошибки или предупреждения</summary>
          /// <param name="listViewItem">Элемент, описывающий предупреждение или ошибку</param>
          /// <param name="item">Само предупреждение или ошибка</param>
          private void UpdateListViewItem(ListViewItem listViewItem, object item)
          {
               // This cast relies on the handler calling this method only for the DiagnosticRecord
               // type registered in the constructor.
               var diagnosticRecord = (DiagnosticRecord)item;
               var imageKey = "";
               // Error maps to error.png and Warning to exclamation.png. Any other type keeps the
               // empty key and shows no icon.
               switch(diagnosticRecord.Type)
               {
                    case DiagnosticType.Error:
                         imageKey = "error.png";
                         break;
                    case DiagnosticType.Warning:
                         imageKey = "exclamation.png";
                         break;
               }
               if (listViewItem.SubItems.ContainsKey("SelectionImage"))
                    listViewItem.SubItems["SelectionImage"].Tag = listViewItem.Selected ? "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";
               if (listViewItem.SubItems.ContainsKey("Image"))
                    listViewItem.SubItems["Image"].Tag = imageKey;
               if (listViewItem.SubItems.ContainsKey("Date"))
                    listViewItem.SubItems["Date"].Text = diagnosticRecord.Time.ToString("dd MMM HH:mm");
               if (listViewItem.SubItems.ContainsKey("Description"))
                    listViewItem.SubItems["Description"].Text = diagnosticRecord.ToString();
               if (listViewItem.SubItems.ContainsKey("Attachment"))
                    listViewItem.SubItems["Attachment"].Text = diagnosticRecord.LinkedObject.ToString();
          }
          #endregion
          #region События данных
          /// <summary>
          /// Any change to the flight replaces the whole list from Diagnostics.Records rather than
          /// updating single items.
          /// </summary>
          private void OnFlightChanged(object sender, EventArgs e)
          {
               if ( _flight!=null)
                    _commandsHandler.SetItems(_flight.Diagnostics.Records, null);
          }
          #endregion
     }
}
