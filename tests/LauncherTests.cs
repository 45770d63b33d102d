using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZENDALOR;

namespace Tests
{
	public class LauncherTests
	{
		// Job: the launcher window lists every workplace type by its description.
		[Fact]
		public void WindowListsWorkplaceTypes()
		{
			using (var form = new Launcher.LauncherForm())
			{
				ListBox list = form.Controls.OfType<ListBox>().Single();
				// The list is bound to the types when the window is shown, as Program does.
				form.Show();
				Assert.Equal(Enum.GetValues(typeof(WorkplaceType)).Length, list.Items.Count);
				int obreren = list.Items.IndexOf(WorkplaceType.OBREREN);
				Assert.Equal("КСА ПИВП МДП", list.GetItemText(list.Items[obreren]));
			}
		}
	}
}
