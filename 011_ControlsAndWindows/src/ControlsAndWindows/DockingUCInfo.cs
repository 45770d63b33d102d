using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ControlsAndWindows
{
    /// <summary>
    /// Структура, описывающая свойства пользовательских компонентов расположения компонентов
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.TypeConverter(typeof(BaseCommonLibrary.ExpandConverter))]
    public class DockingUCInfo
    {
        /// <summary>
        /// Создает новый экземпляр класса
        /// </summary>
        public DockingUCInfo()
        {
            // Childs starts empty rather than null, so code reading an empty layout can iterate
            // without checking.
            Childs = new List<DockingUCInfo>();
        }

        /// <summary>
        /// Идентификатор компонента расположения компонентов
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Является ли компонент корневым компонентом расположения компонентов
        /// </summary>
        public bool IsRoot { get; set; }

        /// <summary>
        /// Тип компонента расположения компонентов
        /// </summary>
        public DockingUserControlTypes Type { get; set; }

        /// <summary>
        /// Расстояние разделения по x и по y
        /// </summary>
        public int SplitterDistance { get; set; }

        /// <summary>
        /// Ориентация разделения
        /// </summary>
        public Orientation Orientation { get; set; }

        /// <summary>
        /// Единственный дочерний компонент
        /// </summary>
        public DockingUCInfo Child { get; set; }

        /// <summary>
        /// Первый дочерний компонент из двух
        /// </summary>
        public DockingUCInfo Child1 { get; set; }

        /// <summary>
        /// Второй дочерний компонент из двух
        /// </summary>
        public DockingUCInfo Child2 { get; set; }

        /// <summary>
        /// Несколько дочерних компонентов
        /// </summary>
        public List<DockingUCInfo> Childs { get; set; }

        /// <summary>
        /// Местоположение компонента расположения компонентов
        /// </summary>
        public Point Location { get; set; }

        /// <summary>
        /// Состояние компонента расположения компонентов
        /// </summary>
        public FormWindowState WindowState { get; set; }

        /// <summary>
        /// Размер компонента расположения компонентов
        /// </summary>
        public Size Size { get; set; }

        /// <summary>
        /// Индекс выбранного элемента
        /// </summary>
        public int SelectedIndex { get; set; }

        /// <summary>
        /// Размер формы компонента расположения компонентов
        /// </summary>
        public Size FormSize { get; set; }
    }
}
