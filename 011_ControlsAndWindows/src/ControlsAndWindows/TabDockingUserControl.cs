using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsAndWindows
{
	/// <summary>
	/// Контейнер DockingUserControl, показывающий дочерние элементы на вкладках.
	/// Создаётся DockingUserControl.CreateTab, которая затем добавляет дочерние элементы через AddChilds.
	/// </summary>
	public class TabDockingUserControl : DockingUserControl
	{
		public TabDockingUserControl(List<DockingUserControl> childControls)
			: base()
		{
			_type = DockingUserControlTypes.Tab;

			// Вкладки принадлежат той же структуре (корню), что и их содержимое
			if (!ReferenceEquals(null, childControls) && childControls.Count > 0)
			{
				_root = childControls[0].Root;
			}

			TabControl tabControl = new TabControl();
			tabControl.Dock = DockStyle.Fill;
			tabControl.Margin = new Padding(0);
			tabControl.Padding = new Point(6, 3);
			tabControl.ImageList = ZENDALOR.Resources.ImageList;

			tabControl.MouseDown += this.OnTabControlMouseDown;
			tabControl.MouseMove += this.OnTabControlMouseMove;
			tabControl.MouseUp += this.OnTabControlMouseUp;

			// свойство подписывается на смену выбранной вкладки
			ChildsTC = tabControl;

			this.Controls.Add(tabControl);
		}
	}//public class TabDockingUserControl
}
