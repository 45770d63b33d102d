/*
 * Lets the user browse, copy, rename, reset, save, delete and apply the visual styles held in the
 * shared VisualStyle.Styles list. On Load the drop-down is filled from that list and the current
 * style is selected. Selecting an item shows that style in the property grid for editing. Every
 * toolbar button and the accept button reads the selected item through GetCurrentStyle and does
 * nothing when no style is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using BaseCommonLibrary;
using ZENDALOR;

namespace ControlsAndWindows {
    /// <summary>
    /// Элемент позволяющий изменять стили.
    /// </summary>
    public partial class VisualStyleEditorWindow : ToolWindow {
        /// <summary>
        /// Объект.
        /// </summary>
        public VisualStyleEditorWindow() {
            // Инициализация.
            InitializeComponent();
            // Сорировка свойств.
            _propertyGridCover.PropertyGrid.PropertySort = PropertySort.CategorizedAlphabetical;
            // Настройка изображений.
            _addTSB.Image = ZENDALOR.Resources.AllImages["add.png"];
            _deleteTSB.Image = ZENDALOR.Resources.AllImages["cross.png"];
            _saveTSB.Image = ZENDALOR.Resources.AllImages["disk.png"];
            _resetTSB.Image = ZENDALOR.Resources.AllImages["arrow_refresh.png"];
            // Корректировка оформления.
            Header = "Редактор стилей";
            ImageKey = "paintbrush.png";
            // Инициализация событий.
            InitializeEvents();
        }
        /// <summary>
        /// Инициализировать события.
        /// </summary>
        private void InitializeEvents() {
            // Загрузка.
            Load += (s, e) => {
                VisualStyle.Apply(this);
                CompleteStylesComboBox();
            };
            // Изменение выбранного элемента в комбо.
            _toolStripComboBox.SelectedIndexChanged += OnTSCBSelectedIndexChanged;
            // Изменение значения в сетке свойств.
            _propertyGridCover.PropertyGrid.PropertyValueChanged += (s, e) => {
                VisualStyle vs = GetCurrentStyle();
                if (ReferenceEquals(null, vs))
                    return;
                // Renaming changes only the object. The style is removed and reinserted at the
                // same index so the list shows the new name. The selection handler is detached
                // meanwhile so the grid is not reloaded mid-edit.
                if (e.ChangedItem.PropertyDescriptor.Name == "Name") {
                    // Имя изменилось - обновить его в списке.
                    _toolStripComboBox.SelectedIndexChanged -= OnTSCBSelectedIndexChanged;
                    int i = _toolStripComboBox.SelectedIndex;
                    _toolStripComboBox.BeginUpdate();
                    _toolStripComboBox.Items.Remove(vs);
                    // If the renamed style was last, removal leaves the index past the end: with 3
                    // items and index 2, the count drops to 2, so it is appended instead of
                    // inserted.
                    if (i >= _toolStripComboBox.Items.Count)
                        _toolStripComboBox.Items.Add(vs);
                    else
                        _toolStripComboBox.Items.Insert(i, vs);
                    _toolStripComboBox.EndUpdate();
                    // Reinsertion can drop the selection, so it is set again before the handler is
                    // reattached.
                    _toolStripComboBox.SelectedItem = vs;
                    _toolStripComboBox.SelectedIndexChanged += OnTSCBSelectedIndexChanged;
                }
            };
            
            // Добавить новый стиль на основе текущего.
            _addTSB.Click += (s, e) => {
                AddNewStyle();
            };
            // Удаление текущего стиля.
            _deleteTSB.Click += (s, e) => {
                DeleteCurrentStyle();
            };
            // Сохранение текущего стиля.
            _saveTSB.Click += (s, e) => {
                SaveCurrentStyle();
            };
            // Сброс текущего стиля.
            _resetTSB.Click += (s, e) => {
                ResetCurrentStyle();
            };
            // Применение текущего стиля.
            _acceptButton.Click += (s, e) => {
                ApplyCurrentStyle();
            };
        }
        /// <summary>
        /// Срабатывает при изменении выбранного элемента в комбо.
        /// </summary>
        /// <param name="sender">Объект, отправляющий сообщение.</param>
        /// <param name="e">Аргументы.</param>
        private void OnTSCBSelectedIndexChanged(object sender, EventArgs e) {
            VisualStyle vs = GetCurrentStyle();
            if (ReferenceEquals(null, vs))
                return;
            _propertyGridCover.SetSelectedObject(vs);
        }
        private void ApplyCurrentStyle() {
            VisualStyle vs = GetCurrentStyle();
            if (ReferenceEquals(null, vs))
                return;
            VisualStyle.Current = vs;
        }
        private void AddNewStyle() {
            VisualStyle vs = GetCurrentStyle();
            if (ReferenceEquals(null, vs))
                return;
            // Clone returns object, so the copy is cast back. Each subclass's Clone builds its own
            // type, so a WindowsVisualStyle copy keeps its colors.
            VisualStyle vs1 = vs.Clone() as VisualStyle;
            vs1.Name = "Копия " + vs.Name;
            // The copy goes into the shared list as well as the drop-down. Selecting it fires the
            // selection handler, which loads it into the grid.
            VisualStyle.Styles.Add(vs1);
            _toolStripComboBox.Items.Add(vs1);
            _toolStripComboBox.SelectedItem = vs1;
        }
        private void ResetCurrentStyle() {
            VisualStyle vs = GetCurrentStyle();
            if (ReferenceEquals(null, vs))
                return;
            // Reset changes the selected object in place. For WindowsVisualStyle it also restores
            // its three colors after the base defaults.
            vs.Reset();
            // Пересоздать причину для того, чтобы произошёл ресет грида.
            _propertyGridCover.SetSelectedObject(null);
            _propertyGridCover.SetSelectedObject(vs);
        }
        private void DeleteCurrentStyle() {
            VisualStyle vs = GetCurrentStyle();
            if (ReferenceEquals(null, vs))
                return;
            // A style with an existing file is removed from the list and the drop-down only after
            // the file is deleted. If deletion throws, a message is shown and the style stays. A
            // style with no path or a missing file is removed from memory only.
            if (!string.IsNullOrEmpty(vs.PathToFile) && File.Exists(vs.PathToFile)) {
                try {
                    File.Delete(vs.PathToFile);
                    VisualStyle.Styles.Remove(vs);
                    _toolStripComboBox.Items.Remove(vs);
                } catch (Exception) {
                    BaseCommonLibrary.MessageBoxWindow.Show("Ошибка при удалении стиля.", "Удаление стиля", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            } else {
                VisualStyle.Styles.Remove(vs);
                _toolStripComboBox.Items.Remove(vs);
            }
        }
        private void SaveCurrentStyle() {
            VisualStyle vs = GetCurrentStyle();
            if (ReferenceEquals(null, vs))
                return;
            // Save is not called from anywhere else here, so edits, renames and copies live only
            // in memory until this button is used.
            vs.Save();
        }
        private VisualStyle GetCurrentStyle() {
            return _toolStripComboBox.SelectedItem as VisualStyle;
        }
        private void CompleteStylesComboBox() {
            _toolStripComboBox.Items.Clear();
            _toolStripComboBox.Items.AddRange(ZENDALOR.VisualStyle.Styles.ToArray());
            // The current style may not be in Styles. It is then added to the drop-down only, not
            // to Styles, so it can still be selected.
            if (!ZENDALOR.VisualStyle.Styles.ContainsByRE(ZENDALOR.VisualStyle.Current))
                _toolStripComboBox.Items.Add(ZENDALOR.VisualStyle.Current);
            // The selection handler is already attached when Load runs, so this also shows the
            // current style in the grid.
            _toolStripComboBox.SelectedItem = ZENDALOR.VisualStyle.Current;
        }
    }
}
