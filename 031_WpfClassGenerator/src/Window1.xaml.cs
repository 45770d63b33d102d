/*
 * Runs a WPF editor where the user builds lists of class descriptions and table descriptions,
 * edits their properties and fields, and shows the text from the selected item's Generate method
 * in classCodeTextBox. The constructor wires the button and key handlers, fills two lists of
 * suggested type names and builds the two type context menus from them. Those type lists are
 * merged from settings XML files in the startup folder when the window loads, and written back
 * when it closes. Classes.xml and Tables.xml in the current directory seed the class and table
 * lists, and the load and save buttons move whole collections through StaticSerializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using BaseCommonLibrary;

namespace WpfClassGenerator
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// Live list of class descriptions. Every load path appends to it rather than replacing it,
        /// so loading the same file twice adds its classes twice.
        /// </summary>
        protected ObservableCollection<ClassInfo> _classes = new ObservableCollection<ClassInfo>();
        /// <summary>
        /// Suggested property type names. Each change rebuilds typeBorderContextMenu through the
        /// CollectionChanged handler attached in the constructor, and the list is persisted to
        /// Settings.xml.
        /// </summary>
        protected ObservableCollection<string> _types = new ObservableCollection<string>();

        protected ObservableCollection<TableInfo> _tables = new ObservableCollection<TableInfo>();
        /// <summary>
        /// Suggested column types. They are mirrored into tableFieldTypeBorderContextMenu in the
        /// same way and persisted to TablesSettings.xml.
        /// </summary>
        protected ObservableCollection<string> _tableFieldTypes = new ObservableCollection<string>();

        /// <summary>
        /// One open dialog and one save dialog serve both classes and tables, so both start from
        /// the settings set in the constructor, including the default name Classes.xml.
        /// </summary>
        protected Microsoft.Win32.OpenFileDialog _openFileDialog = new Microsoft.Win32.OpenFileDialog();
        protected Microsoft.Win32.SaveFileDialog _saveFileDialog = new Microsoft.Win32.SaveFileDialog();

        /// <summary>
        /// Set in the constructor to the executable's folder; the two settings paths are combined
        /// from it.
        /// </summary>
        protected string _startFolderName = "";
        protected string _classesSettingsFileName = "";
        protected string _tablesSettingsFileName = "";

        public Window1()
        {
            InitializeComponent();

            addClassButton.Click += new RoutedEventHandler((s, e) => { _classes.Add(new ClassInfo()); });
            loadClassesButton.Click += new RoutedEventHandler((s, e) => { LoadClasses(); });
            saveClassesButton.Click += new RoutedEventHandler((s, e) => { SaveClasses(); });

            addTableButton.Click += new RoutedEventHandler((s, e) =>
            {
                TableInfo table = new TableInfo();
                // Every new table starts with a primary-key, not-null NUMBER column named _ID. Its
                // TableName copies table.Name as it is at this moment.
                table.TableFields.Add(new TableField { Name = "_ID", PrimaryKey = true, NotNull = true, Type = "NUMBER", TableName = table.Name });
                _tables.Add(table);
            });
            loadTablesButton.Click += new RoutedEventHandler((s, e) => { LoadTables(); });
            saveTablesButton.Click += new RoutedEventHandler((s, e) => { SaveTables(); });
            
            addPropertyButton.Click += new RoutedEventHandler((s, e) => 
            {  
                // This handler and the ones below act on the list box's current selection and do
                // nothing when nothing is selected.
                if(classesListBox.SelectedValue != null)
                {
                    ClassInfo cl = classesListBox.SelectedValue as ClassInfo;
                    cl.Properties.Add(new PropertyInfo());
                }
            });

            addTableFieldButton.Click += new RoutedEventHandler((s, e) =>
            {
                if (tablesListBox.SelectedValue != null)
                {
                    TableInfo ti = tablesListBox.SelectedValue as TableInfo;
                    // The new field gets only the owning table's current name; everything else
                    // keeps TableField's defaults.
                    ti.TableFields.Add(new TableField { TableName = ti.Name });
                }
            });

            generateClassButton.Click += new RoutedEventHandler((s, e) =>
            {
                if(classesListBox.SelectedValue != null)
                {
                    ClassInfo cl = classesListBox.SelectedValue as ClassInfo;
                    // Class and table generation both write into classCodeTextBox, so generating
                    // one replaces whatever the other put there.
                    string text = cl.Generate();
                    classCodeTextBox.Text = text;
                }
            });

            generateTableButton.Click += new RoutedEventHandler((s, e) =>
            {
                if (tablesListBox.SelectedValue != null)
                {
                    TableInfo ti = tablesListBox.SelectedValue as TableInfo;
                    string text = ti.Generate();
                    classCodeTextBox.Text = text;
                }
            });

            classesListBox.KeyDown += new KeyEventHandler((s, e) =>
            {
                if (e.Key == Key.Delete)
                {
                    if (classesListBox.SelectedValue != null)
                    {
                        ClassInfo cl = classesListBox.SelectedValue as ClassInfo;
                        // Removing the ClassInfo drops its Properties with it, since they live on
                        // that object.
                        _classes.Remove(cl);
                    }
                }
            });

            tablesListBox.KeyDown += new KeyEventHandler((s, e) =>
            {
                if (e.Key == Key.Delete)
                {
                    if (tablesListBox.SelectedValue != null)
                    {
                        TableInfo ti = tablesListBox.SelectedValue as TableInfo;
                        _tables.Remove(ti);
                    }
                }
            });

            // Delete removes the selected property. Numeric keypad plus and minus (Key.Add,
            // Key.Subtract) move it one place down or up within the selected class's Properties.
            propertiesListBox.KeyDown += new KeyEventHandler((s, e) =>
            {
                if (classesListBox.SelectedValue != null)
                {
                    ClassInfo cl = classesListBox.SelectedValue as ClassInfo;
                    if (propertiesListBox.SelectedValue != null)
                    {
                        PropertyInfo pi = propertiesListBox.SelectedValue as PropertyInfo;
                        if (e.Key == Key.Delete)
                        {
                            cl.Properties.Remove(pi);
                        }
                        else if (e.Key == Key.Add || e.Key == Key.Subtract)
                        {
                            // For example, with three properties and index 2 selected, plus leaves
                            // newIndex at 2 so nothing moves, while minus gives 1 and Move(2, 1)
                            // swaps it with the one above. The bound comes from the list box's
                            // item count, so this expects propertiesListBox to list exactly
                            // cl.Properties.
                            int index = propertiesListBox.SelectedIndex;
                            int newIndex = index;
                            if (e.Key == Key.Add)
                            {
                                if (index < propertiesListBox.Items.Count - 1) newIndex++;
                            }
                            else if (e.Key == Key.Subtract)
                            {
                                if (index > 0) newIndex--;
                            }
                            if (index != newIndex) cl.Properties.Move(index, newIndex);
                        }
                    }
                }
            });


            // Applies the same delete and plus/minus reordering to the selected table's fields.
            // Move keeps the same TableField objects and only changes their positions.
            tableFieldsListBox.KeyDown += new KeyEventHandler((s, e) =>
            {
                if (tablesListBox.SelectedValue != null)
                {
                    TableInfo ti = tablesListBox.SelectedValue as TableInfo;
                    if (tableFieldsListBox.SelectedValue != null)
                    {
                        TableField tf = tableFieldsListBox.SelectedValue as TableField;
                        if (e.Key == Key.Delete)
                        {
                            ti.TableFields.Remove(tf);
                        }
                        else if (e.Key == Key.Add || e.Key == Key.Subtract)
                        {
                            int index = tableFieldsListBox.SelectedIndex;
                            int newIndex = index;
                            if (e.Key == Key.Add)
                            {
                                if (index < tableFieldsListBox.Items.Count - 1) newIndex++;
                            }
                            else if (e.Key == Key.Subtract)
                            {
                                if (index > 0) newIndex--;
                            }
                            if (index != newIndex) ti.TableFields.Move(index, newIndex);
                        }
                    }
                }
            });

            

            // Multiselect lets LoadClasses and LoadTables read several XML files in one pass.
            _openFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            _openFileDialog.Filter = "Xml Files (*.xml)|*.xml";
            _openFileDialog.FilterIndex = 1;
            _openFileDialog.FileName = "Classes.xml";
            _openFileDialog.Multiselect = true;

            _saveFileDialog.InitialDirectory = ".";
            _saveFileDialog.Filter = "Xml Files (*.xml)|*.xml";
            _saveFileDialog.FilterIndex = 1;
            _saveFileDialog.FileName = "Classes.xml";

            // The settings files live in the startup folder, whereas LoadSettings reads
            // Classes.xml and Tables.xml by relative name from the current directory.
            _startFolderName = System.Windows.Forms.Application.StartupPath;
            _classesSettingsFileName = System.IO.Path.Combine(_startFolderName, "Settings.xml");
            _tablesSettingsFileName = System.IO.Path.Combine(_startFolderName, "TablesSettings.xml");

            // Built-in defaults. LoadSettings later adds only those names from Settings.xml that
            // are not already in this list.
            _types.Add("string");
            _types.Add("bool");
            _types.Add("int");
            _types.Add("double");
            _types.Add("decimal");
            _types.Add("DateTime");
            _types.Add("TimeSpan");
            _types.Add("List<>");
            _types.Add("EventedList<>");

            // Column-type defaults, merged in the same way with names from TablesSettings.xml.
            _tableFieldTypes.Add("NUMBER");
            _tableFieldTypes.Add("VARCHAR2()");
            _tableFieldTypes.Add("DATE");
            _tableFieldTypes.Add("CHAR()");
            _tableFieldTypes.Add("NUMBER()");

            // Closing writes both type lists back unconditionally, so types added or removed
            // through the menus persist to the next run.
            Loaded += new RoutedEventHandler((s, e) => { LoadSettings(); });
            Closing += new System.ComponentModel.CancelEventHandler((s, e) => { SaveSettings(); SaveTablesSettings(); });

            // Clicking either border opens its type menu; picking a plain name there fills the
            // matching text box.
            typeBorder.MouseDown += new MouseButtonEventHandler((s, e) => { typeBorderContextMenu.IsOpen = true; });
            tableFieldTypeBorder.MouseDown += new MouseButtonEventHandler((s, e) => { tableFieldTypeBorderContextMenu.IsOpen = true; });

            // The defaults above are added before these subscriptions exist, which is why both
            // menus are also built explicitly right after.
            _types.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler((s, e) => { CompleteTypeBorderContextMenu(); });
            _tableFieldTypes.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler((s, e) => { CompleteTableFieldTypeBorderContextMenu(); });

            CompleteTypeBorderContextMenu();
            CompleteTableFieldTypeBorderContextMenu();
        }

        /// <summary>
        /// Rebuilds the menu from scratch: one item per type name, then a separator, then two fixed
        /// command items. OnTypeBorderContextMenuClick compares against those two headers.
        /// </summary>
        protected void CompleteTypeBorderContextMenu()
        {
            typeBorderContextMenu.Items.Clear();
            foreach (string type in _types) typeBorderContextMenu.Items.Add(type);
            typeBorderContextMenu.Items.Add(new Separator());
            typeBorderContextMenu.Items.Add(new MenuItem { Header = "Добавить в список" });
            typeBorderContextMenu.Items.Add(new MenuItem { Header = "Удалить из списка" });
        }

        protected void CompleteTableFieldTypeBorderContextMenu()
        {
            tableFieldTypeBorderContextMenu.Items.Clear();
            foreach (string type in _tableFieldTypes) tableFieldTypeBorderContextMenu.Items.Add(type);
            tableFieldTypeBorderContextMenu.Items.Add(new Separator());
            tableFieldTypeBorderContextMenu.Items.Add(new MenuItem { Header = "Добавить в список" });
            tableFieldTypeBorderContextMenu.Items.Add(new MenuItem { Header = "Удалить из списка" });
        }

        /// <summary>
        /// Dispatches on the clicked item's header text. The add command copies typeTextBox.Text
        /// into _types unless it is empty or already present, and the remove command deletes that
        /// text if it is listed. Any other header is taken as a type name and written into
        /// typeTextBox. A change to _types rebuilds the menu.
        /// </summary>
        private void OnTypeBorderContextMenuClick(object sender, RoutedEventArgs e)
        {
            MenuItem mi = (MenuItem)sender;
            string header = mi.Header.ToString();
            if(header == "Добавить в список")
            {
                string type = typeTextBox.Text;
                if (!string.IsNullOrEmpty(type) && !_types.Contains(type)) _types.Add(type);
            }
            else if(header == "Удалить из списка")
            {
                if (_types.Contains(typeTextBox.Text)) _types.Remove(typeTextBox.Text);
            }
            else typeTextBox.Text = header;
        }

        /// <summary>
        /// Same dispatch as OnTypeBorderContextMenuClick, applied to tableFieldTypeTextBox and
        /// _tableFieldTypes.
        /// </summary>
        private void OnTableFieldTypeBorderContextMenuClick(object sender, RoutedEventArgs e)
        {
            MenuItem mi = (MenuItem)sender;
            string header = mi.Header.ToString();
            if (header == "Добавить в список")
            {
                string type = tableFieldTypeTextBox.Text;
                if (!string.IsNullOrEmpty(type) && !_tableFieldTypes.Contains(type)) _tableFieldTypes.Add(type);
            }
            else if (header == "Удалить из списка")
            {
                if (_tableFieldTypes.Contains(tableFieldTypeTextBox.Text)) _tableFieldTypes.Remove(tableFieldTypeTextBox.Text);
            }
            else tableFieldTypeTextBox.Text = header;
        }

        /// <summary>
        /// These return the same collection instances the window works on, not copies.
        /// </summary>
        public ObservableCollection<ClassInfo> Classes { get { return _classes; } }
        public ObservableCollection<string> Types { get { return _types; } }

        public ObservableCollection<TableInfo> Tables { get { return _tables; } }
        public ObservableCollection<string> TableFieldTypes { get { return _tableFieldTypes; } }

        protected void LoadClasses()
        {
            // Each selected file is read on its own. A file that fails to deserialize or cast is
            // skipped silently while the rest still load, and the loaded classes are appended
            // after the existing ones.
            if(_openFileDialog.ShowDialog().Value)
            {
                foreach (string filename in _openFileDialog.FileNames)
                {
                    try
                    {
                        ObservableCollection<ClassInfo> classes = (ObservableCollection<ClassInfo>)StaticSerializer.DeserializeFromXml(filename, typeof(ObservableCollection<ClassInfo>));
                        classes.ToList().ForEach(c => _classes.Add(c));
                    }
                    catch
                    { 
                    }
                }
            }
        }

        protected void SaveClasses()
        {
            // The try covers both the dialog and the write; a failure is shown to the user.
            try
            {
                if(_saveFileDialog.ShowDialog().Value) StaticSerializer.SerializeToXml(_saveFileDialog.FileName, _classes);
            }
            catch (Exception ex)
            { 
                MessageBox.Show(ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        protected void LoadTables()
        {
            // Same per-file handling as LoadClasses. A failed file is skipped, and the tables are
            // appended.
            if (_openFileDialog.ShowDialog().Value)
            {
                foreach (string filename in _openFileDialog.FileNames)
                {
                    try
                    {
                        ObservableCollection<TableInfo> tables = (ObservableCollection<TableInfo>)StaticSerializer.DeserializeFromXml(filename, typeof(ObservableCollection<TableInfo>));
                        tables.ToList().ForEach(c => _tables.Add(c));
                    }
                    catch
                    {
                    }
                }
            }
        }

        protected void SaveTables()
        {
            try
            {
                // The whole _tables list goes into the one chosen file, and an error is reported
                // in a message box as in SaveClasses.
                if (_saveFileDialog.ShowDialog().Value) StaticSerializer.SerializeToXml(_saveFileDialog.FileName, _tables);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        protected void LoadSettings()
        {
            // If Settings.xml is missing, it is created from the current defaults. If it exists,
            // its names are merged without duplicates, and a read failure leaves the defaults
            // untouched.
            if (System.IO.File.Exists(_classesSettingsFileName))
            {
                try
                {
                    ObservableCollection<string> types = (ObservableCollection<string>)StaticSerializer.DeserializeFromXml(_classesSettingsFileName, typeof(ObservableCollection<string>));
                    types.ToList().ForEach(c => { if (!_types.Contains(c)) _types.Add(c); });
                }
                catch
                {

                }
            }
            else SaveSettings();

            // Same rules for the column-type settings file.
            if (System.IO.File.Exists(_tablesSettingsFileName))
            {
                try
                {
                    ObservableCollection<string> types = (ObservableCollection<string>)StaticSerializer.DeserializeFromXml(_tablesSettingsFileName, typeof(ObservableCollection<string>));
                    types.ToList().ForEach(c => { if (!_tableFieldTypes.Contains(c)) _tableFieldTypes.Add(c); });
                }
                catch
                {
                }
            }
            else SaveTablesSettings();
            
            // Looked up relative to the current directory; a read error leaves _classes as it was.
            if (System.IO.File.Exists("Classes.xml"))
            {
                try
                {
                    ObservableCollection<ClassInfo> classes = (ObservableCollection<ClassInfo>)StaticSerializer.DeserializeFromXml("Classes.xml", typeof(ObservableCollection<ClassInfo>));
                    classes.ToList().ForEach(c => _classes.Add(c));
                }
                catch
                {
                }
            }

            // Tables.xml seeds _tables from the current directory in the same way.
            if (System.IO.File.Exists("Tables.xml"))
            {
                ObservableCollection<TableInfo> tables = (ObservableCollection<TableInfo>)StaticSerializer.DeserializeFromXml("Tables.xml", typeof(ObservableCollection<TableInfo>));
                tables.ToList().ForEach(c => _tables.Add(c));
            }
        }

        /// <summary>
        /// Writes _types to Settings.xml and swallows any error, so a failed write does not
        /// interrupt closing.
        /// </summary>
        protected void SaveSettings()
        {
            try
            {
                StaticSerializer.SerializeToXml(_classesSettingsFileName, _types);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes _tableFieldTypes to TablesSettings.xml with the same swallowed-error behaviour.
        /// </summary>
        protected void SaveTablesSettings()
        {
            try
            {
                StaticSerializer.SerializeToXml(_tablesSettingsFileName, _tableFieldTypes);
            }
            catch
            {
            }
        }

    }
}
