using System.Windows.Forms;
using ZENDALOR;

namespace ControlsAndWindows.Flights
{
     ///<summary>Инструмент для создания и редактирования элементов поля 18</summary>
     public partial class Field18TagEditor : UserControl, IVisualStyle
     {
          ///<summary>Конструктор по умолчанию</summary>
          public Field18TagEditor()
          {
               InitializeComponent();
               // In the designer the style is not applied on Load.
               if (DesignMode)
                    return;
               Load += (s, e) => { VisualStyle.Apply(this); };
          }

          ///<summary>Нужно ли приложению применять стиль по умолчанию для данного элемента и его вложенных элементов</summary> 
          public virtual bool ItselfDefinesTheVisualStyle { get { return false; } }
          ///<summary>Применить визуальный стиль</summary>
          public virtual void ApplyVisualStyle() { }
     }
}
