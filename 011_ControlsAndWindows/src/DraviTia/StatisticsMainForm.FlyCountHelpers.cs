/*
 * Two static count helpers; both return the argument's Count unchanged, so they currently give
 * identical results.
 */
using System;
using System.Windows.Forms;

namespace DraviTia
{
	/// <summary>
	/// Форма статистики.
	/// </summary>
	public partial class StatisticsMainForm : Form
	{
		#region Вспомогательные функции

		private	static int	GetFlyCount(				eq<DateTime?, int>	x)	{ return x.Count; }
		private	static int	GetFlyCountWithoutLocal(	eq<DateTime?, int>	x)	{ return x.Count; }

		#endregion
	}
}
