using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsAndWindows
{
	/// <summary>
	/// Контейнер из двух DockingUserControl, разделённых сплиттером. Над каждым дочерним элементом
	/// заголовок, за который его можно перетащить. Создаётся DockingUserControl.CreateSplit.
	/// </summary>
	public class SplitDockingUserControl : DockingUserControl
	{
		private Point _labelMouseDownPoint;
		private bool _labelMouseDown;

		public SplitDockingUserControl(DockingUserControl child1, DockingUserControl child2, Orientation orientation)
			: base()
		{
			_type = DockingUserControlTypes.Split;

			// разделённые элементы принадлежат той же структуре (корню), что и первый из них
			_root = child1.Root;

			SplitContainer splitContainer = new SplitContainer();
			splitContainer.Dock = DockStyle.Fill;
			splitContainer.Margin = new Padding(0);
			splitContainer.Orientation = orientation;
			ChildsSC = splitContainer;

			_label1 = CreateHeaderLabel();
			_label2 = CreateHeaderLabel();

			_childUIPanel = CreateChildPanel(_label1);
			_child2UIPanel = CreateChildPanel(_label2);

			splitContainer.Panel1.Controls.Add(_childUIPanel);
			splitContainer.Panel2.Controls.Add(_child2UIPanel);

			this.Controls.Add(splitContainer);

			SetChild1(child1);
			SetChild2(child2);
		}

		private Label CreateHeaderLabel()
		{
			Label label = new Label();
			label.AutoSize = false;
			label.Dock = DockStyle.Fill;
			label.Height = 18;
			label.Margin = new Padding(0);
			label.TextAlign = ContentAlignment.MiddleLeft;
			label.AutoEllipsis = true;

			// перетаскивание начинается, когда мышь с нажатой кнопкой сдвинулась за пределы DragSize
			label.MouseDown += (s, e) =>
			{
				if (e.Button == MouseButtons.Left)
				{
					_labelMouseDown = true;
					_labelMouseDownPoint = e.Location;
				}
			};
			label.MouseUp += (s, e) => { _labelMouseDown = false; };
			label.MouseMove += (s, e) =>
			{
				if (_labelMouseDown && e.Button == MouseButtons.Left &&
					(Math.Abs(e.X - _labelMouseDownPoint.X) > SystemInformation.DragSize.Width ||
					Math.Abs(e.Y - _labelMouseDownPoint.Y) > SystemInformation.DragSize.Height))
				{
					_labelMouseDown = false;
					OnLabelDrag(s, e);
				}
			};

			return label;
		}

		/// <summary>
		/// Панель из строки заголовка (строка 0) и строки с содержимым (строка 1)
		/// </summary>
		private static TableLayoutPanel CreateChildPanel(Label label)
		{
			TableLayoutPanel panel = new TableLayoutPanel();
			panel.Dock = DockStyle.Fill;
			panel.Margin = new Padding(0);
			panel.Padding = new Padding(0);
			panel.ColumnCount = 1;
			panel.RowCount = 2;
			panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			panel.Controls.Add(label, 0, 0);

			return panel;
		}
	}//public class SplitDockingUserControl
}
