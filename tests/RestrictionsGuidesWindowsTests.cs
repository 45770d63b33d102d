using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BaseCommonLibrary;
using ControlsAndWindows;
using ZENDALOR;
using Xunit;
using static Tests.WindowHarness;

namespace Tests
{
	// Restrictions and NOTAMs windows with the restriction editor, EditObjectWindow, the guides window's
	// compare/merge; hosted in a form as the OBREREN workstation docks them, on the core tests' map.
	public class RestrictionsGuidesWindowsTests
	{
		private static void InArm(Action<Form> job)
		{
			ZENDALORCoreTests.FlightMap();
			GuiStartTests.GiveImages();
			var started = TestArm.Start();
			var restrictions = RestrictionsManager.Restrictions.ToList();
			var notams = RestrictionsManager.Notams.ToList();
			Form form = new Form { Width = 900, Height = 600 };
			try { job(form); }
			finally
			{
				form.Dispose();
				RestrictionsManager.Restrictions.RemoveAll(r => !restrictions.Contains(r));
				RestrictionsManager.Notams.RemoveAll(n => !notams.Contains(n));
				started.Dispose();
			}
		}

		private static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		private const string NotamText = "ЗЦЗЦ ЛБА201\nГГ УЛЛИЗРЗЬ\n121200 УУУУЮНЬЬ\n(А0123/30 НОТАМН\nЩ) УЛЛИ/ЩМРЛЦ/ИВ/НБО/А/000/999/5948С03016Е005\nА) УЛЛИ Б) 3012140800 Ц) 3012141000\nЕ) ВПП 10/28 ЗАКРЫТА)\n";

		// The restriction and NOTAM a NOTAM telegram gives, stored as the telegrams list's "Создать" stores them.
		private static Restriction NotamRestriction()
		{
			Restriction r = RestrictionsManager.CreateRestrictionFromTelegram(Telegram.CreateTelegram(NotamText));
			RestrictionsManager.AddRestriction(r);
			RestrictionsManager.AddNotam(r.Sources.OfType<Notam>().Single());
			return r;
		}

		// Job: a NOTAM taken from its telegram is listed in the NOTAMs window, its restriction in the restrictions window.
		[Fact]
		public void NotamShownWithItsRestriction()
		{
			InArm(form =>
			{
				NotamRestriction();
				var notams = Host(form, new NotamsListWindow());
				Pump(1000);
				Assert.Contains(notams.NotamsHandler.ListView.Items.Cast<ListViewItem>(), i => i.SubItems["Id"].Text == "А0123/30" && i.SubItems["FieldA"].Text == "УЛЛИ");
				form.Controls.Remove(notams);
				notams.Dispose();
				var list = Host(form, new RestrictionsListWindow());
				Pump(1000);
				Assert.Contains(list.RestrictionsHandler.ListView.Items.Cast<ListViewItem>(), i => ((Restriction)i.Tag).Id == "А0123/30");
			});
		}

		// Job: "Создать" in the restrictions window gives a new restriction in the editor; the editor's add button
		// gives it a time range. Showing a restriction's period in the editor leaves the period as it was.
		[Fact]
		public void RestrictionEditorMakesRestriction()
		{
			InArm(form =>
			{
				Restriction notam = NotamRestriction();
				var list = Host(form, new RestrictionsListWindow());
				int count = RestrictionsManager.Restrictions.Count;
				Field<ToolStripButton>(list, "_createNewTSB").PerformClick();
				Pump(1000);
				Assert.Equal(count + 1, RestrictionsManager.Restrictions.Count);
				var editor = Field<RestrictionEditor>(list, "_restrictionEditor");
				Restriction made = RestrictionsManager.Restrictions.Last();
				Assert.Same(made, editor.Restriction);
				Field<Button>(editor, "_addTimeRangeButton").PerformClick();
				Assert.Single(made.TimeRanges);

				editor.Restriction = notam;
				editor.SelectedTimeRange = notam.TimeRanges[0];
				Assert.Equal(new DateTime(2030, 12, 14, 8, 0, 0), notam.TimeRanges[0].Begin);
				Assert.Equal(new DateTime(2030, 12, 14, 10, 0, 0), notam.TimeRanges[0].End);
			});
		}

		// Job: a time range given to the time range editor before it is shown keeps its kind ("Однократно") when the
		// editor loads.
		[Fact]
		public void TimeRangeEditorKeepsTheKindOfItsTimeRange()
		{
			InArm(form =>
			{
				var range = new TimeRange { Kind = TimeRangeKind.Once };
				var editor = new TimeRangeEditor { TimeRange = range };
				Host(form, editor);
				Assert.Equal(TimeRangeKind.Once, range.Kind);
			});
		}

		// Job: EditObjectWindow's "Редактировать" then "Отменить" gives the object back as it was; "Сохранить" keeps the edit.
		[Fact]
		public void EditObjectWindowEditsObject()
		{
			InArm(form =>
			{
				MapPoint point = new MapPoint(Coordinate.FromGeographical(58, 32)) { Code = "ЛАКЕС", Name = "ЛАКЕС", Type = FacilityType.PDZ };
				var window = Host(form, new EditObjectWindow());
				window.EditObject = point;
				Field<ToolStripButton>(window, "_beginEditTSB").PerformClick();
				point.Name = "ЛАКЕС-2"; // as the property grid sets it
				Field<ToolStripButton>(window, "_cancelEditTSB").PerformClick();
				Assert.Equal("ЛАКЕС", point.Name);
				Field<ToolStripButton>(window, "_beginEditTSB").PerformClick();
				point.Name = "ЛАКЕС-2";
				Field<ToolStripButton>(window, "_saveEditTSB").PerformClick();
				Assert.Equal("ЛАКЕС-2", point.Name);
				Assert.False(window.EditMode);
			});
		}

		// Job: a route typed in the coordinates editor as "POINT AIRWAY POINT" gives the airway's points in the
		// order of travel, both ways along the airway, ending with the end point (airway Б917 ЛОРКА-ЛОРКБ-ЛОРКВ-ЛОРКГ).
		[Fact]
		public void CoordinatesEditorFollowsAnAirwayBothWays()
		{
			InArm(form =>
			{
				var points = new[] { "ЛОРКА", "ЛОРКБ", "ЛОРКВ", "ЛОРКГ" }.Select((code, i) =>
					new MapPoint(Coordinate.FromGeographical(57.5, 35.0 + i)) { Code = code, Type = FacilityType.PDZ }).ToList();
				var airway = new Airway { Code = "Б917", Name = "Б917" };
				foreach (var p in points) airway.Points.Add(p);
				lock (Manager.Map.Points) foreach (var p in points) Manager.Map.Points.Add(p);
				lock (Manager.Map.Airways) Manager.Map.Airways.Add(airway);
				string message = null;
				var close = new Timer { Interval = 200 };
				close.Tick += (s, e) => { foreach (MessageBoxWindow box in Application.OpenForms.OfType<MessageBoxWindow>().ToList()) { message = box.Message; box.Close(); } };
				close.Start();
				try
				{
					var control = Host(form, new EditCoordinatesListControl());
					Field<Button>(control, "_textBoxButton").PerformClick();
					Func<string, string[]> route = text =>
					{
						Field<TextBox>(control, "_textBox").Text = text;
						Field<Button>(control, "_parseButton").PerformClick();
						Pump();
						return control.CoordinateList.OfType<MapPoint>().Select(p => p.Code).ToArray();
					};
					Assert.Equal(new[] { "ЛОРКА", "ЛОРКБ", "ЛОРКВ", "ЛОРКГ" }, route("ЛОРКА Б917 ЛОРКГ"));
					Assert.Equal(new[] { "ЛОРКГ", "ЛОРКВ", "ЛОРКБ", "ЛОРКА" }, route("ЛОРКГ Б917 ЛОРКА"));
					Assert.Equal(new[] { "ЛОРКВ", "ЛОРКБ", "ЛОРКА", "ТУСОС" }, route("ЛОРКВ Б917 ЛОРКА ТУСОС"));
					Assert.Null(message);
				}
				finally
				{
					close.Dispose();
					lock (Manager.Map.Airways) Manager.Map.Airways.Remove(airway);
					lock (Manager.Map.Points) foreach (var p in points) Manager.Map.Points.Remove(p);
				}
			});
		}

		// Job: the guides window compares the map with another version: a point only in the current map shows on the
		// first side; "Заменить" on a changed point takes the new one; the merged list keeps the equal point too.
		[Fact]
		public void GuidesCompareMergeDecisionsApplied()
		{
			InArm(form =>
			{
				Map other = new Map();
				other.Points.Add(new Airport(Coordinate.FromGeographical(55.97, 37.41)) { Code = "УУЕЕ", Type = FacilityType.Airport });
				other.Points.Add(new Airport(Coordinate.FromGeographical(59.80, 30.26)) { Code = "УЛЛИ", Type = FacilityType.Airport, Name = "ПУЛКОВО-1" });
				other.Points.Add(new MapPoint(Coordinate.FromGeographical(58, 32)) { Code = "ЛАКЕС", Type = FacilityType.PDZ });
				var guides = Host(form, new GuidesWindow());
				guides.BeginMergeMode(new Guides { Map = other });
				Pump();
				TreeView tree = Field<TreeView>(guides, "_guidesTreeView");
				TreeNode pdz = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text.StartsWith("ПДЗ"));
				tree.SelectedNode = pdz;
				Pump(1000);
				ListView first = Field<ListView>(guides, "_itemsListView");
				Assert.Contains(first.Items.Cast<ListViewItem>(), i => i.SubItems["Code"].Text == "ТУСОС");

				tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text.StartsWith("Аэродромы"));
				Pump(1000);
				ListViewItem pulkovo = first.Items.Cast<ListViewItem>().Single(i => ((CompareResults<MapPoint>)i.Tag).FirstOrSecond.Code == "УЛЛИ");
				pulkovo.Selected = true;
				Pump();
				Field<List<ToolStripButton>>(guides, "_mergeButtons").Single(b => (CompareDecisionType)b.Tag == CompareDecisionType.ChangeToNew).PerformClick();

				var removed = new List<MapPoint>();
				var saved = new List<MapPoint>();
				List<MapPoint> merged = CompareHandler.GetResultList(guides.GuidesManager.MapPointsCRList, removed, saved);
				Assert.Equal("ПУЛКОВО-1", merged.Single(p => p.Code == "УЛЛИ").Name);
				Assert.Equal(new[] { "ЛАКЕС", "ТУСОС", "УЛЛИ", "УУЕЕ" }, merged.Select(p => p.Code).Where(c => c != null && "ЛАКЕС ТУСОС УЛЛИ УУЕЕ".Contains(c)).OrderBy(c => c));
				Assert.Equal(new[] { "ЛАКЕС", "УЛЛИ" }, saved.Select(p => p.Code).OrderBy(c => c));
				Assert.Empty(removed);
			});
		}
			// The merge's end: the workstation's close saves the map (XML folder and map.dat), then the merged guides;
		// the next start's LoadMap reads the merged map.
		[Fact]
		public void MergedMapIsWhatTheNextStartLoads()
		{
			ZENDALORCoreTests.Host();
			Map previous = Map.Current;
			string path = Utils.Settings.PathToLocalData;
			string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "merged-map-" + Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(dir);
			Coordinate zero = Coordinate.ZeroPoint; // Manager.LoadMap sets it from these settings
			try
			{
				Utils.Settings.PathToLocalData = dir;
				Map.Current = new Map();
				Map.Current.Points.Add(new MapPoint(Coordinate.FromGeographical(57, 34)) { Code = "ТУСОС", Type = FacilityType.PDZ });
				Map.MergedMap = new Map();
				Map.MergedMap.Points.Add(new MapPoint(Coordinate.FromGeographical(58, 32)) { Code = "ЛАКЕС", Type = FacilityType.PDZ });
				Guides.MergedGuides = new Guides { Map = Map.MergedMap };
				Manager.SaveMap();
				Manager.SaveMergedGuides();
				Map.Current = new Map();
				Manager.LoadMap();
				Assert.Equal(new[] { "ЛАКЕС" }, Map.Current.Points.Select(p => p.Code));
			}
			finally
			{
				Guides.MergedGuides = null;
				Map.MergedMap = null;
				Map.Current = previous;
				Utils.Settings.PathToLocalData = path;
				Coordinate.ZeroPoint = zero;
				System.IO.Directory.Delete(dir, true);
			}
		}
	}
}
