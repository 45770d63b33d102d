using System;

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
	}//public class ToolWindow
}
