using System;
using System.Collections.Generic;
using System.Linq;
using BaseCommonLibrary;
using BaseCommonLibrary.Authenticaton;
using Xunit;

namespace Tests
{
	public class BaseCommonLibraryTests
	{
		[Theory]
		[InlineData("ABC*", "abcdef", true)]
		[InlineData("ABC*", "xabc", false)]
		[InlineData("*DEF", "abcdef", true)]
		[InlineData("B-D", "C", true)]
		[InlineData("B-D", "E", false)]
		[InlineData("UUEE;ULLI", "ULLI", true)]
		[InlineData("UUEE;ULLI", "UUWW", false)]
		[InlineData(">M", "N", true)]
		[InlineData("bc", "ABCD", true)]
		public void CheckTextFilterGrammar(string condition, string value, bool expected)
		{
			Assert.Equal(expected, Utils.CheckText(condition, value));
		}

		private class AppendCommand : UserCommand
		{
			private readonly List<string> _list;
			private readonly string _item;
			public AppendCommand(CommandHistory history, List<string> list, string item) : base(history) { _list = list; _item = item; }
			protected override void PerformCore() { _list.Add(_item); }
			protected override void UndoCore() { _list.Remove(_item); }
		}

		[Fact]
		public void HistoryUndoesAndRedoesInOrder()
		{
			var history = new CommandHistory();
			var list = new List<string>();
			new AppendCommand(history, list, "a").Perform();
			new AppendCommand(history, list, "b").Perform();
			history.Undo(2);
			Assert.Empty(list);
			Assert.False(history.CanBeUndone());
			history.Redo(1);
			Assert.Equal(new[] { "a" }, list);
			Assert.Throws<ArgumentException>(() => history.Redo(2));
			// A new command after an undo drops the redo branch.
			new AppendCommand(history, list, "c").Perform();
			Assert.False(history.CanBeRedone());
			Assert.Equal(new[] { "a", "c" }, list);
		}

		[Fact]
		public void CommandCannotBeUndoneTwice()
		{
			var list = new List<string>();
			var command = new AppendCommand(new CommandHistory(), list, "a");
			command.Perform();
			command.Undo();
			Assert.Throws<InvalidOperationException>(() => command.Undo());
		}

		[Fact]
		public void OnceRangeIntersectsOnlyInsideItsSpan()
		{
			var range = new TimeRange { Kind = TimeRangeKind.Once, IntervalOfClosing = true };
			range.Begin = new DateTime(2026, 1, 1);
			range.End = new DateTime(2026, 1, 2);
			Assert.True(range.IsIntersect(new DateTime(2026, 1, 1, 12, 0, 0)));
			Assert.False(range.IsIntersect(new DateTime(2026, 1, 3)));
			Assert.True(range.IsClosed(new DateTime(2026, 1, 1, 12, 0, 0)));
			Assert.False(range.IsClosed(new DateTime(2026, 1, 3)));
		}

		[Fact]
		public void StartTimeReadsBackWhatItWrites()
		{
			var settings = new BaseApplicationSettings();
			settings.StartTime = "05.03.24 14:30";
			settings.StartTime = settings.StartTime;
			Assert.Equal("05.03.24 14:30", settings.StartTime);
			// a settings file saved with no start time set gives none when read back (Manager then runs on the clock)
			var unset = new BaseApplicationSettings();
			unset.StartTime = unset.StartTime;
			Assert.Equal(DateTime.MinValue, unset.GetStartTime());
		}

		// Tasks already due are added from several threads, as TelegramManager, MailManager and the windows do while
		// the timer runs the earlier ones: every task runs once.
		[Fact]
		public void ScheduleHandlerRunsTasksAddedFromSeveralThreads()
		{
			var handler = new ScheduleHandler();
			int ran = 0;
			System.Threading.Tasks.Parallel.For(0, 2000, i => handler.AddTask(() => System.Threading.Interlocked.Increment(ref ran), DateTime.Now));
			for (int i = 0; i < 100 && ran < 2000; i++) System.Threading.Thread.Sleep(50);
			Assert.Equal(2000, ran);
			Assert.Empty(handler.Tasks);
		}

		[Fact]
		public void UserSettingsAreReadFromTheUserFile()
		{
			string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "usersettings-" + Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(dir);
			string appFile = System.IO.Path.Combine(dir, "Settings.xml");
			Utils.LoadSettings(appFile);
			var user = new ZENDALOR.UserSettings { CheckMailsTime = 17 };
			ApplicationSettings.Save(user, Utils.ExtendPathToUserData("Settings.xml"));
			try
			{
				Utils.LoadSettings(appFile);
				Assert.Equal(17, Utils.Settings.UserSettings.CheckMailsTime);
			}
			finally
			{
				System.IO.File.Delete(Utils.ExtendPathToUserData("Settings.xml"));
			}
		}
		// Manager's clock is a ScalableTimer: its first tick moves the model time by one interval, not by the machine's uptime.
		[Fact]
		public void ScaledClockStartsAtTheCurrentTime()
		{
			var timer = new ScalableTimer(50);
			DateTime first = DateTime.MinValue;
			var ticked = new System.Threading.ManualResetEvent(false);
			timer.TimerTick += (s, e) => { if (first == DateTime.MinValue) { first = e.Time; ticked.Set(); } };
			timer.Timer.Start();
			try
			{
				Assert.True(ticked.WaitOne(5000));
			}
			finally
			{
				timer.Timer.Stop();
			}
			Assert.True((first - DateTime.UtcNow).Duration() < TimeSpan.FromMinutes(1));
		}

		// A 22:00-02:00 window on Mondays is open on Tuesday from midnight to 02:00.
		[Fact]
		public void NightWindowCoversTheMorningOfTheNextDay()
		{
			var range = new TimeSpanRange { Begin = TimeSpan.FromHours(22), End = TimeSpan.FromHours(2), Days = Days.Monday };
			Assert.True(range.IsIntersect(new DateTime(2026, 1, 6), new DateTime(2026, 1, 7)));
			Assert.False(range.IsIntersect(new DateTime(2026, 1, 7), new DateTime(2026, 1, 8)));
		}

		private class PropertyContext : System.ComponentModel.ITypeDescriptorContext
		{
			public PropertyContext(object instance, string property) { Instance = instance; PropertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(instance)[property]; }
			public System.ComponentModel.IContainer Container { get { return null; } }
			public object Instance { get; private set; }
			public System.ComponentModel.PropertyDescriptor PropertyDescriptor { get; private set; }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
			public object GetService(Type serviceType) { return null; }
		}

		// Map zoom steps typed with a decimal comma under a culture whose decimal mark is the dot.
		[Fact]
		public void ZoomStepsWithDecimalCommaReadUnderDotCulture()
		{
			var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
			try
			{
				var context = new PropertyContext(new BaseApplicationSettings(), "ChartZoomValues");
				var values = (List<double>)context.PropertyDescriptor.Converter.ConvertFrom(context, System.Globalization.CultureInfo.CurrentCulture, "2,5; 10");
				Assert.Equal(new List<double> { 2.5, 10 }, values);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void BoxInsideAnotherIntersectsAndVerticalLineCrossesCircle()
		{
			Assert.True(RegionService.IsRectanglesIntersects(0, 0, 10, 10, -5, -5, 20, 20));
			var points = RegionService.GetIntersectsPointsForLineAndCircle(new Line(null, 3), 0, 0, 5);
			Assert.Equal(2, points.Count);
			foreach (var p in points)
			{
				Assert.Equal(3, p.X, 6);
				Assert.Equal(4, Math.Abs(p.Y), 6);
			}
		}

		// An ellipse with semi-axes 5 (along Y) and 3 around (10, 20) is bounded by the box 7..13 by 15..25.
		[Fact]
		public void EllipseBoundsSpanItsAxes()
		{
			Assert.Equal(System.Drawing.RectangleF.FromLTRB(7, 15, 13, 25), new EllipseRegion(5, 3, 10, 20, 0).GetBounds(null));
		}

		// The a-axis of an ellipse at orientation 0 runs along Y, at a quarter turn along X; an ellipse whose axis end lies inside another meets it.
		[Fact]
		public void EllipseHoldsThePointsAlongItsAxes()
		{
			var ellipse = new EllipseRegion(5, 3, 10, 20, 0);
			Assert.True(ellipse.IsPointInside(10, 24));
			Assert.False(ellipse.IsPointInside(14, 20));
			var turned = new EllipseRegion(5, 3, 10, 20, Math.PI / 2);
			Assert.True(turned.IsPointInside(14, 20));
			Assert.False(turned.IsPointInside(10, 24));
			Assert.True(ellipse.IsIntersects(new EllipseRegion(1, 1, 10, 25.5, 0)));
			// a box whose side crosses the ellipse near the end of its a-axis
			Assert.True(ellipse.IsRectangleIntersect(5, 24.5, 15, 30));
			Assert.True(turned.IsRectangleIntersect(14.5, 15, 20, 25));
			Assert.True(ellipse.IsIntersects(new CircleRegion(10, 20, 1)));
		}

		// A daily range offers its working times in the property grid.
		[Fact]
		public void DailyRangeOffersItsWorkingTimes()
		{
			var range = new TimeRange { Kind = TimeRangeKind.Daily };
			Assert.NotNull(new ExpandConverter().GetProperties(null, range, null)["TimeSpanRanges"]);
		}

		private class FiringScheduleHandler : ScheduleHandler
		{
			public void Fire() { OnTimerCallback(null); }
		}

		// A task 60 days ahead is scheduled, and the timer running out before it (it waits at most about 49.7 days) does not run it.
		[Fact]
		public void TaskMonthsAheadWaitsForItsTime()
		{
			var handler = new FiringScheduleHandler();
			bool ran = false;
			handler.AddTask(() => ran = true, DateTime.Now.AddDays(60));
			handler.Fire();
			Assert.False(ran);
			Assert.Single(handler.Tasks);
		}

		// A copy of configured settings keeps them.
		[Fact]
		public void SettingsCopyKeepsTheSource()
		{
			var source = new BaseApplicationSettings { PathToGis = "/srv/gis", ConnectionString = "Server=db1", TimeZone = 3, ZCAddress = "УУУУЗДЗЦ", PelengatorPort = 4005, MaximumSpeed = 900 };
			source.PopSettings.MailServerAdress = "127.0.0.1";
			var copy = new BaseApplicationSettings(source);
			Assert.Equal("/srv/gis", copy.PathToGis);
			Assert.Equal(new object[] { "Server=db1", 3, "УУУУЗДЗЦ", 4005, 900.0, "127.0.0.1" }, new object[] { copy.ConnectionString, copy.TimeZone, copy.ZCAddress, copy.PelengatorPort, copy.MaximumSpeed, copy.PopSettings.MailServerAdress });
		}

		// The text of the mail settings, shown in the settings grid, leaves the password out.
		[Fact]
		public void MailSettingsTextLeavesThePasswordOut()
		{
			var mail = new MailSettings { MailUserName = "zmail", MailPassword = "secret", MailServerPort = 25 };
			Assert.DoesNotContain("secret", mail.ToString());
			Assert.Contains("Port: 25", mail.ToString());
		}

		private static object Authentication(string type, params object[] args)
		{
			return Activator.CreateInstance(typeof(Utils).Assembly.GetType("BaseCommonLibrary.Authenticaton." + type), args);
		}

		private static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method).Invoke(target, args);
		}

		// A user file and a role file as the user and role stores write them, one role and one user "ivanov".
		private static string[] SaveUsersAndRoles(string password)
		{
			string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "auth-" + Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(dir);
			string users = System.IO.Path.Combine(dir, "users.dat"), roles = System.IO.Path.Combine(dir, "roles.dat");
			object user = Authentication("User");
			user.GetType().GetProperty("Login").SetValue(user, "ivanov");
			user.GetType().GetProperty("Password").SetValue(user, password);
			var list = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(user.GetType().GetInterfaces()[0]));
			list.Add(user);
			Call(Authentication("UserStorer", users), "SaveUsers", list);
			Call(Authentication("RoleStorer", roles), "SaveRoles", new List<IRole> { new Role { Id = 1 } });
			return new[] { users, roles };
		}

		// A user made through the authentication manager logs in with the password given, which is not kept as typed.
		[Fact]
		public void CreatedUserLogsInAndItsPasswordIsNotKeptAsTyped()
		{
			string[] files = SaveUsersAndRoles("old");
			object manager = Authentication("AuthenticationManager", Authentication("UserStorer", files[0]), Authentication("RoleStorer", files[1]));
			object user = Authentication("User");
			user.GetType().GetProperty("Login").SetValue(user, "petrov");
			user.GetType().GetProperty("Password").SetValue(user, "secret");
			user.GetType().GetProperty("RoleId").SetValue(user, 1L);
			user.GetType().GetProperty("Role").SetValue(user, new Role { Id = 1 });
			Assert.Same(user, Call(manager, "CtreateUser", user));
			Assert.NotEqual("secret", user.GetType().GetProperty("Password").GetValue(user));
			Assert.Same(user, Call(manager, "Authenticate", "petrov", "secret"));
			Assert.Null(Call(manager, "Authenticate", "petrov", "other"));
			// a user of the file, whose password is kept as typed, still logs in
			Assert.NotNull(Call(manager, "Authenticate", "ivanov", "old"));
		}

		// The role store reads back the roles it saved; a user file given as the role file is refused.
		[Fact]
		public void RoleStoreReadsItsRolesAndRefusesAUserFile()
		{
			string[] files = SaveUsersAndRoles("old");
			var roles = (List<IRole>)Call(Authentication("RoleStorer", files[1]), "LoadRoles");
			Assert.Equal(1, roles.Single().Id);
			var error = Assert.Throws<System.Reflection.TargetInvocationException>(() => Call(Authentication("RoleStorer", files[0]), "LoadRoles"));
			Assert.IsType<System.Runtime.Serialization.SerializationException>(error.InnerException);
		}
	}
}
