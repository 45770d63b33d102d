using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsAndWindows
{
	/// <summary>
	/// Базовое окно инструментов рабочего места: DockingUserControl, который Arm создаёт,
	/// стыкует по файлу структуры и донастраивает после создания всех окон.
	/// </summary>
	public class ToolWindow : DockingUserControl
	{
		public ToolWindow()
			: base()
		{
		}

		/// <summary>
		/// Вызывается Arm после того, как созданы все окна рабочего места (Arm.PostARMCreatedInitialize),
		/// чтобы окно могло найти другие окна и подписаться на их события.
		/// </summary>
		public virtual void PostARMCreatedInitialize()
		{
		}

		/// <summary>
		/// Кнопки OK и "Отмена" диалога в панели, справа налево.
		/// </summary>
		protected static void LayoutOkCancelButtons(FlowLayoutPanel panel, Button okButton, Button cancelButton)
		{
			okButton.Name = "_okButton";
			okButton.Size = new Size(75, 23);
			okButton.Text = "OK";
			cancelButton.Name = "_cancelButton";
			cancelButton.Size = new Size(75, 23);
			cancelButton.Text = "Отмена";
			panel.AutoSize = true;
			panel.Dock = DockStyle.Fill;
			panel.FlowDirection = FlowDirection.RightToLeft;
			panel.Name = "_buttonsPanel";
			panel.Controls.Add(cancelButton);
			panel.Controls.Add(okButton);
		}
	}//public class ToolWindow
}
