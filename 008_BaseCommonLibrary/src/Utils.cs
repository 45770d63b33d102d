/*
 * Static helpers shared by the whole application: global settings and logs, persistence of a
 * free-form settings dictionary, path normalization, text filters, transliteration, interval tests
 * and clipping of PointD polygons. LoadSettings has to run before most other members, because
 * ExtendPathToLocalData, the backup routines and the log writers all read the static Settings
 * (paths, WorkplaceType, MaxBackupCount). SaveSettingsDictionary and LoadSettingsDictionary pass
 * their file-level overloads as delegates to SaveWithBackup and LoadFromBackupAsNeed, which add
 * temp-file writing and timestamped copies in a "backup" folder. Polygon clipping runs
 * IntersectRegions, then MakeClockwise, then AppendIntersectPoints, which sets the Common flags,
 * and then GetSubRegion, which walks the two outlines in turn. Caught exceptions go to the shared
 * Log, and LogErrorOnce counts repeats.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;

#endregion

namespace BaseCommonLibrary
{
	/// <summary>
	/// Класс с различными вспомогательными методами.
	/// </summary>
	public static class Utils
	{
		/// <summary>
		/// Shared sink for nearly every exception caught in this class. DumpLog writes it to a file
		/// named after the session, and SaveErrorLog reads its Error records when ErrorsLog is
		/// null.
		/// </summary>
		public static Logger Log = new Logger();
		/// <summary>
		/// SaveErrorLog moves all of its records into a new logger and clears the list while
		/// holding a lock on this object. Code that adds records from other threads needs to lock
		/// on the same instance.
		/// </summary>
		public static Logger ErrorsLog = new Logger();
		public static MemoryStream SessionDataStream = new MemoryStream();


		public static string ApplicationDir = ".";

		public static string RPLFileExamplesDir = "RPLFiles";

		public static BaseApplicationSettings Settings;
		public static bool CriticalErrorsOccured = false;
		/// <summary>
		/// Read once, when the type is initialized, from the culture current at that moment. Later
		/// changes to CurrentCulture do not update it, so CorrectDecimalSepartor keeps the
		/// separator captured at startup.
		/// </summary>
		public static char DecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
		/// <summary>
		/// Values may be of any type. Saving collects their runtime types for the serializer by
		/// itself, but loading only knows the types listed in ExtraTypesForSettingsDictionary.
		/// </summary>
		static Dictionary<string, Object> _settingsDictionary = new Dictionary<string, Object>();
		public static Dictionary<string, Object> SettingsDictionary { get { return _settingsDictionary; } }
		
		/// <summary>
		/// Must be filled before LoadSettingsDictionary runs. A stored value whose type is missing
		/// here deserializes as XmlNode[], and it is then logged as a warning and left out of the
		/// dictionary.
		/// </summary>
		public static List<Type> ExtraTypesForSettingsDictionary = new List<Type>();

		public static void SaveSettingsDictionary()
		{
			// Only the file name is kept and joined to Settings.PathToLocalData, so this depends
			// on settings being loaded. The file is written through the temp-file and backup
			// sequence of SaveWithBackup.
			string fileName = Utils.ExtendPathToLocalData("SettingsDictionary.xml");
			SaveWithBackup(fileName, SaveSettingsDictionary);
		}

		public static bool SaveSettingsDictionary(string fileName)
		{
			try
			{
				// The list of extra types is rebuilt on each save from the values actually
				// present. For example, a dictionary holding a Size and a string gives the
				// serializer {Size, String}, so each value is written with its real type. A null
				// value throws at GetType; the catch turns that into false, and SaveWithBackup
				// treats false as a failed attempt.
				List<Type> extraTypesForSettingsDictionary = new List<Type>();
				List<KeyValuePair> sd = new List<KeyValuePair>();
				foreach (var kvp in _settingsDictionary)
				{
					sd.Add(new KeyValuePair { Key = kvp.Key, Value = kvp.Value });
					if (!extraTypesForSettingsDictionary.Contains(kvp.Value.GetType()))
						extraTypesForSettingsDictionary.Add(kvp.Value.GetType());
				}
				var xs = new XmlSerializer(sd.GetType(), extraTypesForSettingsDictionary.ToArray());
				StaticSerializer.SerializeToXml(xs, fileName, sd);
				return true;
			}
			catch (Exception ex) 
			{ 
				Log.Add(ex); 
				return false;
			}
		}

		/// <summary>
		/// If the data file is older than the executable, the file and all of its timestamped
		/// backups are deleted and nothing is loaded, so the dictionary keeps whatever it already
		/// held. Only a file newer than the executable, or a missing file, reaches
		/// LoadFromBackupAsNeed.
		/// </summary>
		public static void LoadSettingsDictionary()
		{
			string fileName = Utils.ExtendPathToLocalData("SettingsDictionary.xml");
			if (File.Exists(fileName))
			{
				DateTime fileDate = File.GetLastWriteTimeUtc(fileName);
				DateTime exeDate = File.GetLastWriteTimeUtc(Utils.GetExecutableFileName());
				if (fileDate < exeDate)
				{
					// файл с данными устарел -> удалить
					string backupDir = Path.Combine(Path.GetDirectoryName(fileName), "backup");
					List<string> backupFiles = new List<string>();
					if (Directory.Exists(backupDir))
						backupFiles.AddRange(Directory.GetFiles(backupDir, "backup_*_" + Path.GetFileName(fileName)));
					// GetFiles returns only files inside the backup folder, so the main file is
					// added separately to get the same delete-and-log treatment.
					if (!backupFiles.Contains(fileName))
						backupFiles.Add(fileName);
					for (int i = 0; i < backupFiles.Count; i++)
					{
						try
						{
							File.Delete(backupFiles[i]);
						}
						catch (Exception ex)
						{
							Log.Add(ex);
						}
					}
					return;
				}
			}
			// загрузка из файла или из второй копии, если не удалось загрузить из первой копии
			LoadFromBackupAsNeed(fileName, LoadSettingsDictionary);
		}

		/// <summary>
		/// Entries are merged with Add. A key that is already present throws; the exception is
		/// logged and false is returned, which makes LoadFromBackupAsNeed go on to the backups.
		/// Entries added before the throw stay in the dictionary.
		/// </summary>
		public static bool LoadSettingsDictionary(string fileName)
		{
			try
			{
				XmlSerializer xs = new XmlSerializer(typeof(List<KeyValuePair>), ExtraTypesForSettingsDictionary.ToArray());
				XmlReader xr = XmlReader.Create((new StringReader(FileDataLoader.LoadXmlOrText(fileName, null, true))));
				var sd = StaticSerializer.DeserializeFromXml<List<KeyValuePair>>(xs, xr, true);
				foreach (var kvp in sd)
				{
					// XmlSerializer returns an XmlNode[] for an object-typed value whose declared
					// xsi:type it cannot map to a known type. Such entries are recorded in the log
					// with their raw XML and skipped, so one unknown type does not fail the whole
					// load.
					if (kvp.Value.GetType() == typeof(XmlNode[]))
					{
						// не удалось загрузить
						var xmlNodes = new List<XmlNode>(kvp.Value as XmlNode[]);
						var xmlNodesStr = String.Join("\r\n", xmlNodes.ConvertAll(n => n.OuterXml).ToArray());
						Log.Add("Не удалось восстановить элемент SettingsDictionary c Key = " + kvp.Key,
							xmlNodesStr, LogRecordType.Warning);
					}
					else
						_settingsDictionary.Add(kvp.Key, kvp.Value);
				}
				return true;
			}
			catch (Exception ex)
			{
				Log.Add(ex);
				return false;
			}
		}

		/// <summary>
		/// Used as a set of switch flags. The stored value is always true, and only the presence of
		/// a key is ever checked.
		/// </summary>
		private static readonly Dictionary<string, object> _serviceDictionary = new Dictionary<string, object>();

		public static Dictionary<string, object> ServiceDictionary
		{
			get { return _serviceDictionary; }
		}

		/// <summary>
		/// Adding the same key again changes nothing, and a null or empty key is ignored. There is
		/// no way to clear a flag here other than through ServiceDictionary.
		/// </summary>
		public static void SetCheck(string key)
		{
			//устанавливает признак переключателя
			if (String.IsNullOrEmpty(key)) return;
			if (!_serviceDictionary.ContainsKey(key))
				_serviceDictionary.Add(key, true);
		}

		/// <summary>
		/// A null or empty key always reports false, matching SetCheck, which never stores such
		/// keys.
		/// </summary>
		public static bool HasCheck(string key)
		{
			//возвращает признак переключателя
			if (String.IsNullOrEmpty(key)) return false;
			return _serviceDictionary.ContainsKey(key);
		}

		/// <summary>
		/// Both ',' and '.' become the current separator. With ',' as the separator, "3.14" becomes
		/// "3,14", and "1.234,5" becomes "1,234,5", so digit grouping is not kept apart from the
		/// decimal mark.
		/// </summary>
		public static string CorrectDecimalSepartor(string str)
		{
			return str.Replace(',', Utils.DecimalSeparator).Replace('.', Utils.DecimalSeparator);
		}

		public static string GetStartupPath()
		{
			// The program's own folder: under Mono the process's main module is the mono runtime itself.
			var path = AppDomain.CurrentDomain.BaseDirectory;
			// Only one trailing separator character is trimmed, so callers get a directory path
			// without a final slash and combine it with Path.Combine.
			path = path.TrimEnd(Path.DirectorySeparatorChar);
			return path;
		}

		public static string GetExecutableFileName()
		{
			// Given the comment in GetStartupPath, under Mono this is the runtime's own file, not
			// the program. The ".vshost.exe" replacement maps the hosting process file name back
			// to the program's .exe, whose write time LoadSettingsDictionary compares with the
			// data file.
			var path = Process.GetCurrentProcess().MainModule.FileName;
			path = path.Replace(".vshost.exe", ".exe");
			return path;
		}

		public static void DumpLog()
		{
			try
			{
				// Needs Settings and a current session; the log file is named after the session ID
				// inside PathToLogs. The exception is logged and then rethrown, so the caller
				// still sees the failure.
				Log.LogPath = Path.Combine(Settings.PathToLogs, Session.CurrentSession.GetSessionID() + ".xml");
				Log.SaveToXml(false);
			}
			catch (Exception ex)
			{
				Log.Add(ex);
				throw;
			}
		}

		public static void LoadSettings(string[] args = null)
		{
			string settingsPath = null;
			// The first argument chooses a settings profile. For example, args {"test"} gives
			// <startup>/Settings/Settings_test.xml; with no arguments the default
			// ApplicationSettings.SettingsPath is used.
			if (args != null && args.Length > 0)
				settingsPath = Path.Combine(GetStartupPath(), "Settings", "Settings_" + args[0] + ".xml");
			else
				settingsPath = ApplicationSettings.SettingsPath;
			LoadSettings(settingsPath);
		}

		public static void LoadSettings(string settingsPath)
		{
			// Order matters: the application settings must exist before the user settings, because
			// ExtendPathToUserData reads Settings.WorkplaceType to build the user settings path.
			ApplicationSettings.Settings = new BaseApplicationSettings();
			ApplicationSettings.Load(ApplicationSettings.Settings, settingsPath);
			Utils.Settings = (BaseApplicationSettings)ApplicationSettings.Settings;

			Settings.UserSettings = new ZENDALOR.UserSettings();
			ApplicationSettings.Load(Settings.UserSettings, ExtendPathToUserData("Settings.xml"));
			Settings.UserSettings = (ZENDALOR.UserSettings)ApplicationSettings.Settings;

			//исправляем слеши
			BaseApplicationSettings appSet = Settings;
			// Both slash kinds are turned into the platform separator before IsPathRooted is
			// tested, so a value written as "data\\local" is handled the same on Windows and
			// Linux.
			appSet.PathToFilesStorage = appSet.PathToFilesStorage.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
			appSet.PathToGis = appSet.PathToGis.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
			appSet.PathToLocalData = appSet.PathToLocalData.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
			appSet.PathToSharedData = appSet.PathToSharedData.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
			appSet.PathToLogs = appSet.PathToLogs.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
			appSet.PathToTelegrams = appSet.PathToTelegrams.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
			appSet.PathToSendingTelegrams = appSet.PathToSendingTelegrams.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);

			//корректируем если путь не везде абсолютный
			if (!Path.IsPathRooted(Settings.PathToLocalData) && !Settings.PathToLocalData.Contains("%"))
				Settings.PathToLocalData = Path.Combine(ApplicationDir, Settings.PathToLocalData);
			if (!Path.IsPathRooted(Settings.PathToSharedData) && !Settings.PathToSharedData.Contains("%"))
				Settings.PathToSharedData = Path.Combine(ApplicationDir, Settings.PathToSharedData);
			if (!Path.IsPathRooted(Settings.PathToTelegrams) && !Settings.PathToTelegrams.Contains("%"))
				Settings.PathToTelegrams = Path.Combine(ApplicationDir, Settings.PathToTelegrams);
			if (!Path.IsPathRooted(Settings.PathToSendingTelegrams) && !Settings.PathToSendingTelegrams.Contains("%"))
				Settings.PathToSendingTelegrams = Path.Combine(ApplicationDir, Settings.PathToSendingTelegrams);
			if (!Path.IsPathRooted(Settings.PathToLogs) && !Settings.PathToLogs.Contains("%"))
				Settings.PathToLogs = Path.Combine(ApplicationDir, Settings.PathToLogs);

			//применяем необходимые преобразования для путей если они есть
			Settings.PathToLocalData = Path.GetFullPath(Settings.PathToLocalData);
			Settings.PathToSharedData = Path.GetFullPath(Settings.PathToSharedData);
			Settings.PathToTelegrams = Path.GetFullPath(Settings.PathToTelegrams);
			Settings.PathToSendingTelegrams = Path.GetFullPath(Settings.PathToSendingTelegrams);
			Settings.PathToLogs = Path.GetFullPath(Settings.PathToLogs);
			Settings.PathToGis = Path.GetFullPath(Settings.PathToGis);
			Settings.PathToFilesStorage = Path.GetFullPath(Settings.PathToFilesStorage);
		}

		public static void SaveSettings()
		{
			// Settings are always written to ApplicationSettings.SettingsPath, even when
			// LoadSettings read a profile file chosen by a command-line argument.
			ApplicationSettings.Save(Settings, ApplicationSettings.SettingsPath);
			ApplicationSettings.Save(Settings.UserSettings, ExtendPathToUserData("Settings.xml"));
		}

		public static string ExtendPathToUserData(string FileName)
		{
			// Directories in FileName are dropped and only the name is kept: "x/y/Settings.xml"
			// becomes <Personal folder>/<WorkplaceType>/Settings.xml. Unlike the two methods
			// below, there is no guard for Settings being null.
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
					Settings.WorkplaceType, Path.GetFileName(FileName));
		}

		public static string ExtendPathToLocalData(this string FileName)
		{
			// Returns an empty string until settings are loaded, instead of throwing. Callers
			// therefore get an empty path before LoadSettings has run.
			if ((object)Settings == null) return string.Empty;
			return Path.Combine(Settings.PathToLocalData, Path.GetFileName(FileName));
		}

		public static string ExtendPathToSharedData(string FileName)
		{
			if ((object)Settings == null) return String.Empty;
			return Path.Combine(Settings.PathToSharedData, Path.GetFileName(FileName));
		}

		public static DateTime Min(DateTime d1, DateTime d2)
		{
			// On equal values the first argument is returned, here and in the other Min and Max
			// overloads.
			if (d1 <= d2) return d1;
			else return d2;
		}

		public static DateTime Max(DateTime d1, DateTime d2)
		{
			if (d1 >= d2) return d1;
			else return d2;
		}

		public static Object Max(IComparable d1, IComparable d2)
		{
			// Comparer.Default requires at least one argument to implement IComparable, otherwise
			// it throws ArgumentException. Ties return d1.
			if (Comparer.Default.Compare(d1, d2) < 0) return d2;
			else return d1;
		}

		public static Object Min(Object d1, Object d2)
		{
			if (Comparer.Default.Compare(d1, d2) > 0) return d2;
			else return d1;
		}

		public static Boolean ValueBetween(this DateTime value, DateTime t1, DateTime t2)
		{
			// The bounds may be given in either order, and both ends are inclusive:
			// ValueBetween(5, 10, 1) and ValueBetween(5, 1, 10) are both true.
			if (t1 < t2)
				return (t1 <= value) && (value <= t2);
			else return (t2 <= value) && (value <= t1);
		}

		public static Boolean ValueBetween(this Double t, Double t1, Double t2)
		{
			if (t1 < t2)
				return (t1 <= t) && (t <= t2);
			else return (t2 <= t) && (t <= t1);
		}

		public static void Swap<T>(ref T a, ref T b)
		{
			T c = a;
			a = b;
			b = c;
		}

		public static Boolean TimeEquals(DateTime Time1, DateTime Time2, Double MinutesPrecision)
		{
			// Compares the absolute difference in minutes. 10:00 against 10:02:30 gives 2.5, so
			// the result is true with a precision of 3 and false with 2.
			return Math.Abs((Time1 - Time2).TotalMinutes) <= MinutesPrecision;
		}

		/// <summary>
		/// Определяет пересекаются ли отрезки, заданные величинами с ПОРЯДКОМ
		/// </summary>
		/// <param name="begin1"></param>
		/// <param name="end1"></param>
		/// <param name="begin2"></param>
		/// <param name="end2"></param>
		/// <returns></returns>
		public static Boolean IsLengthIntersect(this Object begin1, Object end1, Object begin2, Object end2)
		{
			Object t1begin = begin1;
			Object t1end = end1;
			Object t2begin = begin2;
			Object t2end = end2;
			// Each interval is first put in ascending order. They overlap when the larger start is
			// not past the smaller end, and touching ends count: [1,5] and [5,9] give begin 5 and
			// end 5, so the result is true.
			if (Comparer.Default.Compare(t1begin, t1end) > 0) Swap(ref t1begin, ref t1end);
			if (Comparer.Default.Compare(t2begin, t2end) > 0) Swap(ref t2begin, ref t2end);
			Object begin = Utils.Max((IComparable)t1begin, (IComparable)t2begin);
			Object end = Utils.Min(t1end, t2end);
			return Comparer.Default.Compare(begin, end) <= 0;
		}

		/// <summary>
		/// Определяет пересекаются ли отрезки, заданные величинами с ПОРЯДКОМ
		/// </summary>
		/// <param name="begin1"></param>
		/// <param name="end1"></param>
		/// <param name="begin2"></param>
		/// <param name="end2"></param>
		/// <returns></returns>
		public static Boolean LengthIntersect<T>(T begin1, T end1, T begin2, T end2, ref T begin, ref T end)
		{
			T t1begin = begin1;
			T t1end = end1;
			T t2begin = begin2;
			T t2end = end2;
			// Works like IsLengthIntersect but also returns the overlap through begin and end. If
			// the first interval was reversed, the overlap is reversed to match it. Example: (9,2)
			// with (4,12) gives overlap [4,9], returned as begin 9, end 4, with true. When there
			// is no overlap, begin > end is still written and the result is false.
			if (Comparer.Default.Compare(t1begin, t1end) > 0) Swap(ref t1begin, ref t1end);
			if (Comparer.Default.Compare(t2begin, t2end) > 0) Swap(ref t2begin, ref t2end);
			begin = (T)Utils.Max((IComparable)t1begin, (IComparable)t2begin);
			end = (T)Utils.Min(t1end, t2end);
			bool ret = Comparer.Default.Compare(begin, end) <= 0;
			if (Comparer.Default.Compare(begin1, end1) > 0) Swap(ref begin, ref end);
			return ret;
		}

		/// <summary>
		/// Перевод английского текста в транслит
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public static string Transliterate(string text)
		{
			string rez = "";
			// isrc is the column searched and idest the column emitted. They start as 1 and 0
			// (Latin to Cyrillic). Characters up to '9' in code order, such as digits, spaces and
			// punctuation, are copied as they are.
			int isrc = 1, idest = 0;
			int j = 0;
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] > '9') // не симв. цифра
				{
					for (j = 0; j < 27; j++)
					{
						if (TransTable[j, isrc] == text[i])
						{

							rez += TransTable[j, idest];
							break;
						}
					}
					// j reaching 27 means the character was not found. Only for the very first
					// character does this swap the columns and step i back, so the same character
					// is looked up again in the Cyrillic column. The direction of the whole string
					// therefore depends on its first character: "KOT" becomes Cyrillic "КОТ", and
					// a Cyrillic first letter turns the rest into Latin.
					if (j == 27)
					{
						if (i == 0 && isrc == 1)
						{
							Swap(ref isrc, ref idest);
							i--;
						}
						else
							rez += text[i];
					}
				}
				else
					rez += text[i];
			}
			return rez;
		}
		/// <summary>
		/// Перевод английского и русского текстов в транслит
		/// Длинные слова на русском, к которым приставка "в", "к" и.т.д. переводятся как английские, а не русские. Это г-но, но пришлось так поступить и даже сунуть этот метод в ядро библиотеки. Нех пользовать, пока можно без этого топорства.
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public static string TransliterateMixed(string text)
		{
			string rez = "";
			// The input is uppercased so that the table, which holds only capitals, can match.
			// When both Latin and Cyrillic capitals occur, every Latin letter is converted to
			// Cyrillic and Cyrillic letters are left alone. Otherwise the direction is chosen by
			// Transliterate from the first character.
			text = text.ToUpper();
			bool bRus = false, bEng = false;
			for (int i = 0; i < text.Length; i++)
			{
				Char c = text[i];
				if ('A' <= c && c <= 'Z')
					bEng = true;
				if ('А' <= c && c <= 'Я')
					bRus = true;
			}
			if (bRus && bEng)
			{
				for (int i = 0; i < text.Length; i++)
				{
					int j = 0;
					for (j = 0; j < 27; j++)
					{
						if (TransTable[j, 1] == text[i])
						{

							rez += TransTable[j, 0];
							break;
						}
					}
					if (j == 27)
					{
						rez += text[i];
					}
				}
			}
			else
				rez = Transliterate(text);
			return rez;
		}

		public static string TransliterateToRus(string text, bool force = false)
		{
			// A first character up to 'Z' (Latin capitals, digits, punctuation) sends the text to
			// Transliterate, which then converts Latin to Cyrillic. With force and a Cyrillic
			// first letter, the first pass turns the Cyrillic letters into Latin and leaves the
			// Latin ones, and the second pass turns everything back into Cyrillic, so mixed text
			// ends up Cyrillic. Empty text is returned unchanged.
			if (text.Length > 0)
			{
				if (text[0] <= 'Z')
					return Transliterate(text);
				else if (force)
					return Transliterate(Transliterate(text));
			}
			return text;
		}

		public static string TransliterateToLat(string text)
		{
			string rez = "";
			// Here column 0 is searched and column 1 emitted, so Cyrillic becomes Latin whatever
			// the variable names suggest. A letter between А and Я that has no table row adds
			// nothing to the result; all other characters are copied.
			int idest = 0, isrc = 1;
			text = text.ToUpper();
			for (int i = 0; i < text.Length; i++)
			{
				if ('А' <= text[i] && text[i] <= 'Я')
				{
					int j = 0;
					for (j = 0; j < 27; j++) //пробегаем по всем латинским символам
					{
						if (TransTable[j, idest] == text[i])
						{
							rez += TransTable[j, isrc];
							break;
						}
					}
				}
				else
					rez += text[i];
			}
			return rez;
		}


		/// <summary>
		/// Each row is a {Cyrillic, Latin} pair: column 0 is Cyrillic and column 1 Latin. E and Q
		/// each appear in two rows, so a Latin-to-Cyrillic lookup takes the first matching row: E
		/// gives Е and Q gives Щ.
		/// </summary>
		internal static char[,] TransTable =
		{
			{'А', 'A'},{'О', 'O'},{'Б', 'B'},{'П', 'P'},{'В', 'W'},{'Р', 'R'},{'Г', 'G'},{'С', 'S'},{'Д', 'D'},{'Т', 'T'},
			{'Е', 'E'},{'У', 'U'},{'Ж', 'V'},{'Ф', 'F'},{'З', 'Z'},{'Х', 'H'},{'И', 'I'},{'Ц', 'C'},{'Й', 'J'},{'Щ', 'Q'},
			{'К', 'K'},{'Ы', 'Y'},{'Л', 'L'},{'Ь', 'X'},{'М', 'M'},{'Э', 'E'},{'Н', 'N'},{'Я', 'Q'}
		};

		public static string TrimStartEndString(string text)
		{
			if (String.IsNullOrEmpty(text))
				return text;

			// Spaces, CR, LF, tabs and double quotes are removed from both ends only. Null or
			// empty input is returned as is.
			return text.Trim(new char[] { ' ', '\r', '\n', '\t', '\"' });
		}

		public static bool IsLetters(string text)
		{
			// An empty string returns true because no character fails the test. Null input throws.
			for (int i = 0; i < text.Length; i++)
				if (!Char.IsLetter(text[i]))
					return false;
			return true;
		}

		public static string TimeSpanToString(this TimeSpan time, string format)
		{
			// Builds a DateTime from the span's ticks, so format strings behave as they do for a
			// time of day. One hour thirty minutes with "HH:mm" gives "01:30"; whole days go into
			// the date part and are not shown by "HH". A negative span throws.
			DateTime dt = new DateTime(time.Ticks);
			return dt.ToString(format);
		}

		public static bool StringContainsWords(string text, params string[] words)
		{
			bool result = false;
			// True if any word occurs, with case-sensitive matching. An empty word list gives
			// false. Every word is tested; there is no early exit.
			foreach (string word in words)
				result |= text.Contains(word);
			return result;
		}

		public static string RemoveLineContainingWords(string text, string[] words, int deep, bool fromBegining)
		{
			// Splitting on '\n' leaves any '\r' at the end of each line, and joining with "\n"
			// keeps it. Only the first matching line found within deep lines of the chosen end is
			// removed. If no line matches, the original text is returned unchanged.
			List<string> lines = new List<string>(text.Split(new char[] { '\n' }));
			int index = 0;
			if (fromBegining)
			{
				for (; index < deep && index < lines.Count; index++)
				{
					if (StringContainsWords(lines[index], words))
					{
						lines.RemoveAt(index);
						return String.Join("\n", lines.ToArray());
					}
				}
			}
			else
			{
				index = lines.Count - 1;
				// The test lines.Count - index <= deep checks exactly deep lines counting from the
				// last. With five lines and deep 2, indexes 4 and 3 are checked.
				for (; lines.Count - index <= deep && index >= 0; index--)
				{
					if (StringContainsWords(lines[index], words))
					{
						lines.RemoveAt(index);
						return String.Join("\n", lines.ToArray());
					}
				}
			}
			return text;
		}

		// проверяет, что диапазоны t1begin-t1end и t2begin-t2end имеют пересечение
		public static bool CheckDatesIntersect(DateTime t1begin, DateTime t1end, DateTime t2begin, DateTime t2end)
		{
			// Each range is put in order first. Ends are inclusive, so ranges that only touch
			// count as intersecting.
			DateTime a1 = t1begin < t1end ? t1begin : t1end;
			DateTime b1 = t1begin > t1end ? t1begin : t1end;
			DateTime a2 = t2begin < t2end ? t2begin : t2end;
			DateTime b2 = t2begin > t2end ? t2begin : t2end;
			if ((b1 < a2) || (b2 < a1))
				return false;
			return true;
		}

		/// <summary>
		/// Загружает картинки по указанному пути и возвращает их в словаре
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static Dictionary<string, Image> LoadImages(string path)
		{
			Dictionary<string, Image> result = new Dictionary<string, Image>();
			if (Directory.Exists(path))
			{
				// Keys are file names without extension, so a.png and a.jpg collide. The second
				// Add throws, is logged, and that image is left out. ".db" files are skipped by a
				// case-sensitive suffix test, and non-image files are logged and skipped.
				// Image.FromFile keeps each file open while the image exists.
				List<string> files = new List<string>(Directory.GetFiles(path, "*.*"));
				foreach (string f in files)
					if (!f.EndsWith(".db"))
					{
						try
						{
							Image bmp = Image.FromFile(f);
							string name = Path.GetFileNameWithoutExtension(f);
							result.Add(name, bmp);
						}
						catch (Exception e)
						{
							Utils.Log.Add(e);
						}
					}
			}
			return result;
		}

		/// <summary>
		/// Wildcard markers recognized by CheckText at the start or end of a condition. Every
		/// occurrence is removed, including ones in the middle of the condition.
		/// </summary>
		static List<string> _startsEndsWithConditionStrings = new List<string>(new string[] { ".", "*" });

		/// <summary>
		/// если condition нач с "*" и оканчивается "*" - это любое вхожедение
		/// если нач с "*" то это поиск с конца этого слова (например"СВ" для "СВ" и "СВРД")
		/// если оканчивается "*" то это поиск с начала этого слова (например"СВ" до "0" для "СВ РД" и "СВРД")
		/// если "I" то любое совпадение целиком (для слов)
		/// "AAAA-BBBB"-диапазон для времени и для строк, "AAAA>" - для "не меньше, т.е. >""
		/// "AAAA;BBBB;CCCC;DDDD" - несколько вариантов для условий и дат, комбинируя конкретное и
		/// интервалы получаемые с использованием "-" и ">"
		/// </summary>
		/// <param name="condition"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static bool CheckText(string condition, string value)
		{
			// Trace: "*СВ" sets starts and matches values ending with "СВ"; "СВ*" matches values
			// starting with it. "*СВ*" sets both, so after the markers are removed it falls
			// through to a substring search. A condition that is only markers, such as "*",
			// matches everything. Comparisons here ignore case.
			bool ends = false;
			bool starts = false;
			for (int i = 0; i < _startsEndsWithConditionStrings.Count; i++)
			{
				if (condition.StartsWith(_startsEndsWithConditionStrings[i]))
					starts = true;
				if (condition.EndsWith(_startsEndsWithConditionStrings[i]))
					ends = true;
			}

			if (ends || starts)
			{
				for (int i = 0; i < _startsEndsWithConditionStrings.Count; i++)
					condition = condition.Replace(_startsEndsWithConditionStrings[i], "");
				if (String.IsNullOrEmpty(condition) || String.IsNullOrWhiteSpace(condition))
				{
					return true;
				}
				if (ends != starts)
				{
					if (ends)
					{
						return value.StartsWith(condition, StringComparison.OrdinalIgnoreCase);
					}
					else
					{
						return value.EndsWith(condition, StringComparison.OrdinalIgnoreCase);
					}
				}
			}
			// A leading '>' means value >= the bound and '<' means value <= the bound. '-' marks a
			// range, while ';' or ',' make a list of alternatives and take precedence over '-'.
			bool? largeSmall = null;
			if (condition.StartsWith(">"))
				largeSmall = true;
			if (condition.StartsWith("<"))
				largeSmall = false;
			bool? interval = null;
			if (condition.Contains("-"))
				interval = true;
			if (condition.Contains(";"))
				interval = false;
			if (condition.Contains(","))
				interval = false;
			// Separators are split off and each part trimmed. str1 and str2 are the first two
			// parts, and an empty first part accepts any value.
			string[] strs = condition.Split(new char[] { '-', '>', '<', ';', ',' },
					StringSplitOptions.RemoveEmptyEntries);
			string[] strs2 = new string[strs.Length];
			for (int i = 0; i < strs.Length; i++)
				strs2[i] = strs[i].Trim();
			string str1 = strs2.Length > 0 ? strs2[0] : "";
			string str2 = strs2.Length > 1 ? strs2[1] : "";
			if (String.IsNullOrEmpty(str1)) return true;
			//если до где-то появляется разделитель интервала, то это интервал, то исправим это недоразумение
			if (interval == true)
			{
				// A range with a missing side, such as "A-", is treated as a plain condition. The
				// final branch then searches the value for the whole condition text, separator
				// included.
				if (String.IsNullOrEmpty(str1) || String.IsNullOrEmpty(str2))
				{
					interval = null;
				}
			}

			try
			{
				// All comparisons use String.Compare with case ignored, so ranges follow culture
				// string order, not numeric order. For example, "0100-0200" accepts "0130" but
				// also "01ZZ". A list returns true as soon as any part occurs in the value.
				if (largeSmall != null)
				{
					if (largeSmall == true) return String.Compare(str1, value, true) <= 0;
					else return String.Compare(str1, value, true) >= 0;
				}
				else if (interval != null)
				{
					if (interval == true)
					{
						return String.Compare(str1, value, true) <= 0 && String.Compare(value, str2, true) <= 0;
					}
					else
					{
						for (int i = 0; i < strs2.Length; i++)
						{
							if (value.IndexOf(strs2[i], StringComparison.OrdinalIgnoreCase) >= 0)
							{
								return true;
							}
						}
						return false;
					}
				}
				else if (!String.IsNullOrEmpty(str1))
					return value.IndexOf(condition, StringComparison.OrdinalIgnoreCase) >= 0;
			}
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Для времени 0100-0156
		/// поля (начало пусто) и (конец пусто) - показывать записи с любым временем
		/// Соотвественно с   и без
		/// </summary>
		/// <param name="condition"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static bool CheckTime(string condition, string value)
		{
			// Trace: ">100" gives largeSmall true and str1 "0100". "100-156" becomes "0100" and
			// "0156", and "013000" is cut to "0130". Padding and truncation to four characters
			// only happen for ranges and comparisons. A condition such as "-0156" moves its only
			// value into str1.
			bool? largeSmall = null;
			if (condition.StartsWith(">") || condition.StartsWith("<"))
				largeSmall = condition.StartsWith(">");
			var temp = condition.Split(new char[] { '-', '>', '<' });
			string str1 = temp.Length > 0 ? temp[0].Trim() : "";
			string str2 = temp.Length > 1 ? temp[1].Trim() : "";

			if (String.IsNullOrEmpty(str1) && !String.IsNullOrEmpty(str2))
			{
				str1 = str2;
				str2 = "";
			}
			if (!String.IsNullOrEmpty(str2) || largeSmall != null)
			{
				if (str1.Length < 4)
					str1 = new String('0', 4 - str1.Length) + str1;
				if (str1.Length > 4)
					str1 = str1.Substring(0, 4);
				if (!String.IsNullOrEmpty(str2))
				{
					if (str2.Length < 4)
						str2 = new String('0', 4 - str2.Length) + str2;
					if (str2.Length > 4)
						str2 = str2.Substring(0, 4);
				}
			}

			if (String.IsNullOrEmpty(str1)) return true; //для записей с пустым временем
			try
			{
				if (largeSmall != null)
				{
					if (largeSmall == true) return String.Compare(str1, value, true) <= 0;
					else return String.Compare(str1, value, true) >= 0;
				}
				else if (!String.IsNullOrEmpty(str1) && !String.IsNullOrEmpty(str2))
					return String.Compare(str1, value, true) <= 0 && String.Compare(value, str2, true) <= 0;
				else if (!String.IsNullOrEmpty(str1))
					return value.IndexOf(condition, StringComparison.OrdinalIgnoreCase) >= 0;
			}
			catch { return false; }
			return true;
		}

		public static bool CheckTelegramDate(string condition, string value)
		{
			// Same parsing as CheckTime but without padding to four digits, so bounds are compared
			// exactly as typed.
			bool? largeSmall = null;
			if (condition.StartsWith(">") || condition.StartsWith("<"))
				largeSmall = condition.StartsWith(">");
			var temp = condition.Split(new char[] { '-', '>', '<' });
			string str1 = temp.Length > 0 ? temp[0].Trim() : "";
			string str2 = temp.Length > 1 ? temp[1].Trim() : "";

			if (String.IsNullOrEmpty(str1) && !String.IsNullOrEmpty(str2))
			{
				str1 = str2;
				str2 = "";
			}

			if (String.IsNullOrEmpty(str1)) return true; //для записей с пустым временем
			try
			{
				if (largeSmall != null)
				{
					if (largeSmall == true) return String.Compare(str1, value, true) <= 0;
					else return String.Compare(str1, value, true) >= 0;
				}
				else if (!String.IsNullOrEmpty(str1) && !String.IsNullOrEmpty(str2))
					return String.Compare(str1, value, true) <= 0 && String.Compare(value, str2, true) <= 0;
				else if (!String.IsNullOrEmpty(str1))
					return value.IndexOf(condition, StringComparison.OrdinalIgnoreCase) >= 0;
			}
			catch { return false; }
			return true;
		}

		public static bool CheckFlightDate(string condition, string value)
		{
			bool? largeSmall = null;
			if (condition.StartsWith(">") || condition.StartsWith("<"))
				largeSmall = condition.StartsWith(">");
			var temp = condition.Split(new char[] { '-', '>', '<' });
			string str1 = temp.Length > 0 ? temp[0].Trim() : "";
			string str2 = temp.Length > 1 ? temp[1].Trim() : "";

			if (String.IsNullOrEmpty(str1) && !String.IsNullOrEmpty(str2))
			{
				str1 = str2;
				str2 = "";
			}
			//ddmmyy -> yymmdd
			if (!String.IsNullOrEmpty(str1) && str1.Length == 6)
			{
				str1 = str1.Substring(4, 2) + str1.Substring(2, 2) + str1.Substring(0, 2);
			}
			if (!String.IsNullOrEmpty(str2) && str2.Length == 6)
			{
				str2 = str2.Substring(4, 2) + str2.Substring(2, 2) + str2.Substring(0, 2);
			}

			if (String.IsNullOrEmpty(str1)) return true; //для записей с пустым временем
			try
			{
				if (largeSmall != null)
				{
					//condition спецально не обрабатывается для 
					//yyyy.mm.dd > -> ddmmyy > 
					if (largeSmall == true) return String.Compare(str1, value, true) <= 0;
					else return String.Compare(str1, value, true) >= 0;
				}
				else if (!String.IsNullOrEmpty(str1) && !String.IsNullOrEmpty(str2))
					return String.Compare(str1, value, true) <= 0 && String.Compare(value, str2, true) <= 0;
				else if (!String.IsNullOrEmpty(str1))
					return value.IndexOf(condition, StringComparison.OrdinalIgnoreCase) >= 0;
			}
			catch { return false; }
			return true;
		}

		public static void GetBorderPoints(List<PointD> points, out PointD minX, out PointD minY, out PointD maxX, out PointD maxY)
		{
			// An empty list sets all four results to null. On ties the earliest point is kept,
			// because only strictly smaller or larger coordinates replace the current one.
			if (points.Count == 0)
			{
				minX = maxY = minY = maxX = null;
				return;
			}
			minX = minY = maxX = maxY = points[0];
			for (int i = 1; i < points.Count; i++)
			{
				if (points[i].X < minX.X) minX = points[i];
				if (points[i].X > maxX.X) maxX = points[i];
				if (points[i].Y < minY.Y) minY = points[i];
				if (points[i].Y > maxY.Y) maxY = points[i];
			}
		}

		//Делает первой точкой точку которая находится по индексу startIndex
		public static void MakePointsStartFromIndex(List<PointD> points, int startIndex)
		{
			// For a closed ring, the duplicated first point is dropped, the list is rotated, and
			// it is closed again with a copy of the new first point. Example: [A,B,C,A] with
			// startIndex 2 becomes [B,C,A] with start 1, then [C,A,B], then [C,A,B,C]. An open
			// list also gets a copy of its new first point appended. startIndex 0 changes nothing.
			if (startIndex > 0)
			{
				if (points[0].Equals(points[points.Count - 1]))
				{
					points.RemoveAt(0);
					startIndex--;
				}
				if (startIndex > 0)
				{
					List<PointD> subList = points.GetRange(0, startIndex);
					points.RemoveRange(0, startIndex);
					points.AddRange(subList);
				}
				points.Add(new PointD() { X = points[0].X, Y = points[0].Y, Common = points[0].Common });
			}
		}

		//Обходим по хронометражке
		public static void MakeClockwise(List<PointD> points)
		{
			PointD minX, minY, maxX, maxY;
			GetBorderPoints(points, out minX, out minY, out maxX, out maxY); //У маленьких минимумы и максимумы совпадают

			// IndexOf relies on PointD.Equals, so a duplicate point resolves to its first
			// position.
			int minXIndex = points.IndexOf(minX);
			int minYIndex = points.IndexOf(minY);
			int maxXIndex = points.IndexOf(maxX);
			int maxYIndex = points.IndexOf(maxY);

			// The ring is rotated to start at the min-X point, and the extremes are found again.
			// The list is then reversed when the min-Y point comes before the max-Y point, which
			// gives every outline the same vertex order before clipping.
			MakePointsStartFromIndex(points, minXIndex);

			GetBorderPoints(points, out minX, out minY, out maxX, out maxY);

			minXIndex = points.IndexOf(minX);
			minYIndex = points.IndexOf(minY);
			maxXIndex = points.IndexOf(maxX);
			maxYIndex = points.IndexOf(maxY);

			bool? reverse = null;

			if (maxYIndex < minYIndex) reverse = false;
			else reverse = true;
			if (reverse == true) points.Reverse();
		}

		//Вычисляет точку пересечения отрезков, если она есть, z координата обнуляется
		public static PointD GetIntersectPoint(PointD segment1p1, PointD segment1p2, PointD segment2p1, PointD segment2p2)
		{
			// The supporting lines are intersected first, and the point is then rejected if it
			// falls outside either segment's bounding box. It is also rejected if it equals any
			// endpoint, so segments that meet only at a shared vertex give null.
			PointD res = Line.GetInteresectionPoint(Line.LineFromTwoPoints(segment1p1, segment1p2), Line.LineFromTwoPoints(segment2p1, segment2p2));
			if (!Object.ReferenceEquals(null, res)) // Если нашли точку пересечения
			{
				if ((res.X < Math.Min(segment1p1.X, segment1p2.X))
				|| (res.X > Math.Max(segment1p1.X, segment1p2.X))
				|| (res.X < Math.Min(segment2p1.X, segment2p2.X))
				|| (res.X > Math.Max(segment2p1.X, segment2p2.X))
				|| (res.Y < Math.Min(segment1p1.Y, segment1p2.Y))
				|| (res.Y > Math.Max(segment1p1.Y, segment1p2.Y))
				|| (res.Y < Math.Min(segment2p1.Y, segment2p2.Y))
				|| (res.Y > Math.Max(segment2p1.Y, segment2p2.Y))
				|| (res.Equals(segment1p1))
				|| (res.Equals(segment1p2))
				|| (res.Equals(segment2p1))
				|| (res.Equals(segment2p2)))
					res = null;
			}
			return res;
		}

		//Для массивов точек добавляет недостающие точки пересечения, возвращает количество таких точек (каждая точка добавляется два раза, в обоих массивах)
		public static int AppendIntersectPoints(List<PointD> polyline1, List<PointD> polyline2)
		{
			//intersectPoints отдельный массив отвечает за первый многоугольник
			List<PointD> intersectPoints = new List<PointD>();
			PointD segment1p1, segment1p2, segment2p1, segment2p2;//Точки двух отрезков, которые мы рассматриваем
			// Each segment of polyline1 is tested against every segment of polyline2. Hits are
			// inserted into polyline2 at once and into polyline1 after sorting. The same PointD
			// object goes into both lists, so the Common flag set later is seen from both.
			for (int i = 0; i < polyline1.Count - 1; i++)
			{
				segment1p1 = polyline1[i];
				segment1p2 = polyline1[i + 1];
				for (int j = 0; j < polyline2.Count - 1; j++)
				{
					segment2p1 = polyline2[j];
					segment2p2 = polyline2[j + 1];
					PointD intersect = GetIntersectPoint(segment1p1, segment1p2, segment2p1, segment2p2);
					if (!Object.ReferenceEquals(null, intersect))
					{
						intersectPoints.Add(intersect);
						// j moves onto the newly inserted point, and the loop's own j++ then skips
						// the piece from it to the old segment end. Two straight segments cross at
						// most once, so no hit is lost.
						j++;
						polyline2.Insert(j, intersect);
						segment2p1 = polyline2[j];//Переходим к следующему отрезку
						segment2p2 = polyline2[j + 1];
					}
				}
				// Hits on this segment are ordered by Euclidean distance from its start, so they
				// are inserted in walking order. i is advanced past them, so the inserted points
				// are not tested again as segment starts.
				intersectPoints.Sort((p1, p2) => (Math.Sqrt(Math.Pow(p1.X - segment1p1.X, 2) + Math.Pow(p1.Y - segment1p1.Y, 2))).CompareTo(Math.Sqrt(Math.Pow(p2.X - segment1p1.X, 2) + Math.Pow(p2.Y - segment1p1.Y, 2))));
				int pointCountInsertedOnIteration = intersectPoints.Count;
				for (int j = 0; j < intersectPoints.Count; j++)
				{
					i++;
					polyline1.Insert(i, intersectPoints[j]);
				}
				intersectPoints.Clear();
			}
			int count = 0;
			// Counts pairs of equal points in the two lists and flags both as Common. The last
			// element of each list is excluded, which for closed rings skips the duplicated
			// closing point.
			for (int i = 0; i < polyline1.Count - 1; i++)
			{
				PointD temp = polyline1[i];
				for (int j = 0; j < polyline2.Count - 1; j++)
					if (polyline2[j].Equals(temp))
					{
						count++;
						temp.Common = true;
						polyline2[j].Common = true;
					}
			}
			return count;
		}

		public static void IntersectRegions(List<PointD> region, List<PointD> borderPoints, List<List<PointD>> resultRegions, bool spec = false, bool spec2 = false)
		{
			// A region counts as a polygon only if it has more than two points and its first and
			// last points are equal; otherwise it is treated as an open polyline. The spec flags
			// skip reordering for outlines that are already ordered.
			bool isPolygon = region.Count > 2 && region[0].Equals(region[region.Count - 1]);

			if (isPolygon)
			{
				if (!spec)
					MakeClockwise(region);//Patch для заливки зон, чтобы точки регионов правильно упорядочивались
				if (!spec2)
					MakeClockwise(borderPoints);//Patch для заливки зон, чтобы точки многоугольников правильно упорядочивались
			}

			int intersectPointCount = AppendIntersectPoints(region, borderPoints);
			//Добавляем все необходимые точки пересечения

			float multiple = 100f;
			//Создаем полилинии
			PolylineRegion polyline = new PolylineRegion(borderPoints.ConvertAll(p => new PointF((float)p.X * multiple, (float)p.Y * multiple)), true);
			PolylineRegion polylineRegion = !isPolygon ? null : new PolylineRegion(region.ConvertAll(p => new PointF((float)p.X * multiple, (float)p.Y * multiple)), true);
			// With no crossings, the result is the region if its first point lies inside the
			// border, or the border if it lies inside a polygon region. Otherwise resultRegions is
			// cleared, which also drops any regions added to it earlier.
			if (intersectPointCount == 0)
			{
				if (polyline.IsPointInside(region[0].X * multiple, region[0].Y * multiple))
				{
					resultRegions.Add(region);
					return;
				}
				if (isPolygon && polylineRegion.IsPointInside(borderPoints[0].X * multiple, borderPoints[0].Y * multiple))
				{
					resultRegions.Add(borderPoints);
					return;
				}
				resultRegions.Clear();
				return;//пересечений нет, заносить в паре нет смысла, поэтому обнуляем результат
			}
			//ищем точку входа из region в polyline
			int enterPoint = -1;
			bool inversed = false; //Если заходим с другого полигона то inversed = true
			if (isPolygon)
			{
				// The entry point is a Common vertex whose next vertex lies inside the other
				// outline. If none is found on the region, the border is searched against the
				// region, and inversed swaps which list is walked first.
				for (int i = 0; i < region.Count - 1; i++)
				{
					if (region[i].Common && polyline.IsPointInside((float)region[i + 1].X * multiple, (float)region[i + 1].Y * multiple))
					{
						enterPoint = i;
						break;
					}
				}
				if (enterPoint == -1)
				{
					for (int i = 0; i < borderPoints.Count - 1; i++)
					{
						if (borderPoints[i].Common && polylineRegion.IsPointInside((float)borderPoints[i + 1].X * multiple, (float)borderPoints[i + 1].Y * multiple))
						{
							enterPoint = i;
							inversed = true;
							break;
						}
					}
				}
			}
			else
			{
				for (int i = 0; i < region.Count - 1; i++)
				{
					// For an open polyline, the entry is the first Common vertex followed by
					// another Common or inside vertex, or simply the first vertex that lies
					// inside. It is flagged Common so that GetSubRegion can start there.
					if (region[i].Common && (region[i + 1].Common || polyline.IsPointInside((float)region[i + 1].X * multiple, (float)region[i + 1].Y * multiple)) || polyline.IsPointInside((float)region[i].X * multiple, (float)region[i].Y * multiple))
					{
						enterPoint = i;
						region[i].Common = true;
						break;
					}
				}
			}
			if (enterPoint == -1)
			{
				resultRegions.Clear();
				return;//Такого быть не должно
			}
			List<PointD> rreg1 = inversed ? borderPoints : region;
			List<PointD> rreg2 = !inversed ? borderPoints : region;
			if (isPolygon)
				MakePointsStartFromIndex(rreg1, enterPoint);
			List<PointD> subRegion;
			List<int> indexes = new List<int>();
			// indexes holds the positions of rreg1 not yet visited: all of them for a polygon, and
			// those from the entry on for a polyline. GetSubRegion removes the positions it walks
			// through, and each pass of the loop starts at the next remaining Common point.
			if (isPolygon)
				for (int i = 0; i < rreg1.Count - 1; i++)
					indexes.Add(i);
			else
				for (int i = enterPoint; i < rreg1.Count - 1; i++)
					indexes.Add(i);
			int index = 0;
			while (indexes.Count > 0)
			{
				index = indexes[0];
				while (indexes.Count > 0 && (!rreg1[index].Common))
				{//поиск следующей общей точки - с которой обычно начинают остальные регионы
					indexes.Remove(index);
					if (indexes.Count > 0)
						index = indexes[0];
				}
				if (indexes.Count == 0) return;
				subRegion = GetSubRegion(rreg1, rreg2, rreg1[index], indexes);
				resultRegions.Add(subRegion);
				// After each sub-region, every remaining index not directly followed by its
				// successor is dropped, leaving only runs of consecutive unvisited positions.
				for (int i = 0; i < indexes.Count - 1; )
					if (indexes[i + 1] != indexes[i] + 1)
						indexes.Remove(indexes[i]);
					else i++;
			}
		}

		//Возвращает общую область между многоугольниками
		public static List<PointD> GetSubRegion(List<PointD> polygon1, List<PointD> polygon2, PointD fromPoint, List<int> indexes)
		{
			// For a polygon, the walk starts at fromPoint and switches to the other outline at
			// each Common point after the first, continuing from that point's position there. It
			// stops once the result has more than two points and ends on its first point.
			bool isPolygon = polygon1[0].Equals(polygon1[polygon1.Count - 1]);
				//determines is polygon1 is really polygon or just polyline

			List<PointD> result = new List<PointD>();//Выделяем память под результат
			List<PointD> currPol = polygon1, nextPol = polygon2;//currPol - текущий для работы, nextPol - дополнительный для работы
			int pointIndex = currPol.IndexOf(currPol.Find(p => p.Equals(fromPoint)));//Найдем индекс первой точки в currPol
			if (isPolygon)
				while (result.Count <= 2 || !result[0].Equals(result[result.Count - 1]))
				{
					// Index 0 repeats the last point of a closed ring, so the walk wraps to 1 to
					// avoid adding the same vertex twice.
					if (pointIndex == currPol.Count) pointIndex = 1;
					PointD point = currPol[pointIndex];
					result.Add(point);
					// Only positions in polygon1 are removed from indexes, because indexes refers
					// to polygon1 alone.
					if (ReferenceEquals(currPol, polygon1)) indexes.Remove(pointIndex); //удаляем чтобы можно было эту точку не проходить повторно
					if (point.Common && result.Count > 1)//Если эта точка общая для многоугольников то меняем их
					{
						List<PointD> temp = currPol;
						currPol = nextPol;
						nextPol = temp;
						pointIndex = currPol.IndexOf(currPol.Find(p => p.Equals(point)));//Определим индекс найденой точки
					}
					pointIndex++;
				}
			else
				while (pointIndex < currPol.Count)
				{
					PointD point = currPol[pointIndex];
					result.Add(point);
					indexes.Remove(pointIndex); //удаляем чтобы можно было эту точку не проходить повторно
					pointIndex++;
					if (point.Common && result.Count > 1)//Если эта точка общая для многоугольников то конец
					{
						break;
					}
				}
			return result;
		}

		//Возвращает строчку, состоящую x y common точек многоугольника для отладки
		public static string GetStr(List<PointD> polygon)
		{
			// One line per point, with X, Y and Common separated by tabs, so the output can be
			// pasted into a spreadsheet.
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < polygon.Count; i++)
				sb.AppendLine(String.Format("{0}\t{1}\t{2}", polygon[i].X, polygon[i].Y, polygon[i].Common));
			return sb.ToString();
		}

		public static PointF[] GetPointsFromRectangle(RectangleF rectangle)
		{
			// Five points clockwise from the top-left corner in screen orientation, with the first
			// repeated to close the ring.
			return new PointF[] {   new PointF(rectangle.Left, rectangle.Top),
									new PointF(rectangle.Right, rectangle.Top),
									new PointF(rectangle.Right, rectangle.Bottom),
									new PointF(rectangle.Left, rectangle.Bottom),
									new PointF(rectangle.Left, rectangle.Top)   };
		}


		public static void GetCenterPoint(PointD[] points, out double x, out double y)
		{
			// The center of the bounding box, not the average of the points. For (0,0), (10,0) and
			// (10,2) this gives (5,1).
			Bounds b = GetBounds(points);
			x = (b.MinX + b.MaxX) / 2;
			y = (b.MinY + b.MaxY) / 2;
		}

		public static Bounds GetBounds(List<PointD> points)
		{
			// An empty list returns min values of MaxValue and max values of MinValue, so the
			// bounds are inverted rather than zero.
			double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
			for (int i = 0; i < points.Count; i++)
			{
				if (minX > points[i].X) minX = points[i].X;
				if (maxX < points[i].X) maxX = points[i].X;
				if (minY > points[i].Y) minY = points[i].Y;
				if (maxY < points[i].Y) maxY = points[i].Y;
			}
			return new Bounds(minX, minY, maxX, maxY);
		}

		public static Bounds GetBounds(PointD[] points)
		{
			double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
			for (int i = 0; i < points.Length; i++)
			{
				if (minX > points[i].X) minX = points[i].X;
				if (maxX < points[i].X) maxX = points[i].X;
				if (minY > points[i].Y) minY = points[i].Y;
				if (maxY < points[i].Y) maxY = points[i].Y;
			}
			return new Bounds(minX, minY, maxX, maxY);
		}
		public static RectangleF GetBounds(PointF[] points)
		{
			// Same scan as the PointD overloads, but the result is packed into a RectangleF
			// through FromLTRB. An empty array gives a rectangle with negative width and height.
			float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
			for (int i = 0; i < points.Length; i++)
			{
				if (minX > points[i].X) minX = points[i].X;
				if (maxX < points[i].X) maxX = points[i].X;
				if (minY > points[i].Y) minY = points[i].Y;
				if (maxY < points[i].Y) maxY = points[i].Y;
			}
			return RectangleF.FromLTRB(minX, minY, maxX, maxY);
		}

		public static RectangleF GetBounds(Point[] points)
		{
			int minX = int.MaxValue, minY = int.MaxValue, maxX = int.MinValue, maxY = int.MinValue;
			for (int i = 0; i < points.Length; i++)
			{
				if (minX > points[i].X) minX = points[i].X;
				if (maxX < points[i].X) maxX = points[i].X;
				if (minY > points[i].Y) minY = points[i].Y;
				if (maxY < points[i].Y) maxY = points[i].Y;
			}
			return RectangleF.FromLTRB(minX, minY, maxX, maxY);
		}

		public static Rectangle ExtendRectangle(Rectangle bounds, int border)
		{
			// Grows the rectangle by border on every side, so width and height grow by twice that
			// amount. A negative border shrinks it.
			return new Rectangle(bounds.Left - border, bounds.Top - border,
				bounds.Width + border + border, bounds.Height + border + border);
		}

		public static RectangleF ExtendRectangleF(RectangleF bounds, float border)
		{
			return new RectangleF(bounds.Left - border, bounds.Top - border,
				bounds.Width + border + border, bounds.Height + border + border);
		}

		public static RectangleF ScaleRectangle(Rectangle bounds, float scale, bool scaleWidthHeight)
		{
			// The origin is always scaled; width and height only when scaleWidthHeight is true.
			// Example: (10,20,30,40) with scale 2 gives (20,40,60,80), or (20,40,30,40) without
			// size scaling.
			if (scaleWidthHeight)
				return new RectangleF(bounds.Left * scale, bounds.Top * scale, bounds.Width *
					scale, bounds.Height * scale);
			else
				return new RectangleF(bounds.Left * scale, bounds.Top * scale, bounds.Width, bounds.Height);
		}

		public static RectangleF ScaleRectangleF(RectangleF bounds, float scale, bool scaleWidthHeight)
		{
			if (scaleWidthHeight)
				return new RectangleF(bounds.Left * scale, bounds.Top * scale, bounds.Width *
					scale, bounds.Height * scale);
			else
				return new RectangleF(bounds.Left * scale, bounds.Top * scale, bounds.Width,
					bounds.Height);
		}

		public static bool IsXFullyInsideY(RectangleF x, RectangleF y)
		{
			// Edges are inclusive, so a rectangle is fully inside itself.
			return y.Left <= x.Left && x.Right <= y.Right && y.Top <= x.Top && x.Bottom <= y.Bottom;
		}


		public static bool IsValidEmail(string email)
		{
			if (String.IsNullOrWhiteSpace(email))
				return false;

			string strRegex = @"[.\-_a-z0-9]+@([a-z0-9][\-a-z0-9]+\.)+[a-z]{2,6}";
			System.Text.RegularExpressions.Match m = Regex.Match(email, strRegex, RegexOptions.IgnoreCase);
			return m.Success;
		}


		/// <summary>
		///1. Save file with specified method to xxxx.xml.tmp
		///2. Save the last archive file 
		///3. Copy xxxx.xml.tmp into destination file - xxxx.xml
		///4. Save current (xxxx.xml) into archive file if it does not exists
		///5. delete xxxx.xml.tmp
		/// </summary>
		public static ValidateResult SaveWithBackup(string saveToFileName, ParamMethod<bool, string> saveMethod, int repeatCount = 0)
		{
			DateTime dtStart = DateTime.UtcNow;
			ValidateResult vr = new ValidateResult(false, "Не удалось сохранить файл \"" + saveToFileName + "\"");
			string tempFileName = saveToFileName + ".tmp";
			string backupDir = Path.Combine(Path.GetDirectoryName(saveToFileName), "backup");
			if (!Directory.Exists(backupDir))
			{
				try
				{
					Directory.CreateDirectory(backupDir);
				}
				catch (Exception ex)
				{
					Utils.Log.Add(ex);
				}
			}
			string backupName =
				Path.Combine(backupDir, String.Format("backup_{0}_{1}_{2}",
					dtStart.ToString("yyyy.MM.dd"),
					dtStart.ToString("HH.mm.ss"),
					Path.GetFileName(saveToFileName)));

			//копирование предыдущей версии первого файла, хотя логичнее делать это далее в выполнении процедуры
			//но на случай если что-то пойдет не так и будет много повторов - не забить всю память файлами (но практически 
			//это не помогает, так как если запись в файл будет осуществляться постоянно - файлы перезапишутся )
			try
			{
				if (File.Exists(saveToFileName))
					File.Copy(saveToFileName, backupName, true);
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
			}

			// A repeatCount of 2 allows three attempts. Each attempt first deletes a leftover temp
			// file, then calls saveMethod. A false result without an exception keeps the default
			// failure message.
			for (int i = 0; i < repeatCount + 1; i++)
			{
				try
				{
					if (File.Exists(tempFileName))
						File.Delete(tempFileName);
				}
				catch (Exception ex)
				{
					Utils.Log.Add(ex);
				}
				try
				{

					if (saveMethod(tempFileName))
					{
						vr = new ValidateResult(true);
						break;
					}
				}
				catch (Exception ex)
				{
					vr = new ValidateResult(false, ex.Message);
					Utils.Log.Add(ex);
				}
			}

			// The target file is replaced only after a successful save to the temp file, so a
			// failed save leaves the previous version in place. If the final copy fails, the
			// result becomes a failure, but the temp file is still deleted.
			if (vr.Ok)
			{

				//копирование успешного сохранения в постоянный файл, если результат не успешный, то не делаем - чтобы не затереть 
				//старую версию, возможно он понадобится для ручного востановления
				try
				{
					File.Copy(tempFileName, saveToFileName, true);
				}
				catch (Exception ex)
				{
					vr = new ValidateResult(false, ex.Message);
					Utils.Log.Add(ex);
				}
				try
				{
					File.Delete(tempFileName);
				}
				catch (Exception ex)
				{
					Utils.Log.Add(ex);
				}


				//копирование текущей версии файла в бекап
				try
				{
					// The new content is copied into the backup only if the pre-save copy was not
					// made, for example when the target did not exist yet. Otherwise the backup
					// keeps the previous version.
					if (!File.Exists(backupName))
						File.Copy(saveToFileName, backupName, true);
				}
				catch (Exception ex)
				{
					Utils.Log.Add(ex);
				}

			}
			else
				vr = new ValidateResult(false, "Не удалось сохранить файл \"" + saveToFileName + "\"");
			return vr;
		}

		/// <summary>
		///0. if file exists - try to load information from it - fin
		///1. load from the last successfull archive file
		///2. if not loaded load from xxxx.xml.tmp - fin
		///3. if not loaded try archive files (xxx.xml_dt.xml0..xxx.xml_dt.xml9) - else fin
		/// </summary>
		public static ValidateResult LoadFromBackupAsNeed(string loadFromFileName, ParamMethod<bool, string> loadMethod)
		{
			// Returns null, not a failed result, when nothing could be loaded, so callers must
			// test for null. The main file is tried first; backups are only pruned and, if needed,
			// tried afterwards.
			ValidateResult vr = null;
			bool loaded = false;
			#region try to load from original file
			try
			{
				if (File.Exists(loadFromFileName))
				{
					loaded = loadMethod(loadFromFileName);
				}
			}
			catch (Exception ex)
			{
				Utils.Log.Add("Не удалось загрузить данные из файла: \r\n" + loadFromFileName, ex);
				loaded = false;
			}
			#endregion

			#region try to load from backup files
			string backupDir = Path.Combine(Path.GetDirectoryName(loadFromFileName), "backup");
			List<string> backupFiles = new List<string>();
			if (Directory.Exists(backupDir))
			{
				backupFiles.AddRange(
					Directory.GetFiles(backupDir, "backup_*_" + Path.GetFileName(loadFromFileName)));
			}

			List<Tuple<DateTime, string>> backupDates = new List<Tuple<DateTime, string>>(backupFiles.Count);
			for (int i = 0; i < backupFiles.Count; i++)
			{
				//backup_yyyy.MM.dd_HH.mm.ss_Name
				string fileName = Path.GetFileName(backupFiles[i]);
				string[] arrSplitted = fileName.Split(new char[] { '_' });
				string[] ymd = arrSplitted[1].Split(new char[] { '.' });
				string[] hms = arrSplitted[2].Split(new char[] { '.' });
				DateTime dt = new DateTime(
					int.Parse(ymd[0]),
					int.Parse(ymd[1]),
					int.Parse(ymd[2]),
					int.Parse(hms[0]),
					int.Parse(hms[1]),
					int.Parse(hms[2])
				);
				backupDates.Add(new Tuple<DateTime, string>(dt, backupFiles[i]));
			}
			// Sorting is ascending, and the list is then reversed, so the newest backup comes
			// first.
			if (backupDates.Count > 1)
			{
				backupDates.Sort((t1, t2) => t1.Item1.CompareTo(t2.Item1));
				if (backupDates[0].Item1 < backupDates[backupDates.Count - 1].Item1)
					backupDates.Reverse();
			}

			// Pruning runs on every call. With MaxBackupCount 3 and five backups, index 3 is
			// deleted twice, which removes the fourth and fifth newest and leaves the three
			// newest.
			int index = Settings.MaxBackupCount;
			while (backupDates.Count > Settings.MaxBackupCount)
			{
				if (File.Exists(backupDates[index].Item2))
				{
					try
					{
						File.Delete(backupDates[index].Item2);
					}
					catch { }
				}
				backupDates.RemoveAt(index);
			}

			if (!loaded)
			{
				// Backups are tried newest first. The first one that loads is copied over the main
				// file, so the next start reads it directly.
				for (int i = 0; i < backupDates.Count; i++)
				{
					try
					{
						if (File.Exists(backupDates[i].Item2))
						{
							loaded = loadMethod(backupDates[i].Item2);
						}
						if (loaded)
						{
							try
							{
								File.Copy(backupDates[i].Item2, loadFromFileName, true);
							}
							catch (Exception ex)
							{
								Utils.Log.Add(ex);
							}
							break;
						}
					}
					catch (Exception ex)
					{
						Utils.Log.Add(ex);
						loaded = false;
					}
				}
			}
			#endregion
			if (loaded)
				vr = new ValidateResult(true);
			return vr;
		}



		public static void PrintFile(string fileName)
		{
		}

		public static void PrintPreview(string fileName)
		{

		}

		public static void SaveErrorLog()
		{
			try
			{
				// After LoadSettings, PathToLogs is absolute, and Path.Combine then returns it
				// unchanged; the startup path only matters for a relative value. The file name
				// carries the UTC time to the second. Any exception is swallowed.
				string errorsFolder = Path.Combine(GetStartupPath(), Settings.PathToLogs);
				if (!Directory.Exists(errorsFolder)) Directory.CreateDirectory(errorsFolder);
				Logger log = new Logger();
				if (ErrorsLog != null)
				{
					// Records are copied and the source list cleared under one lock, so a record
					// added concurrently by code that locks the same object is neither lost nor
					// written twice.
					lock (ErrorsLog)
					{
						log.AddRange(ErrorsLog.Records);
						ErrorsLog.Records.List.Clear();
					}
				}
				else
					log.AddRange(Log.Records.FindAll(r => r.Type == LogRecordType.Error));



				if (log.Records.Count > 0)
					log.SaveToXml(Path.Combine(errorsFolder,
						String.Format("ErrorLog - {0}.xml", DateTime.UtcNow.ToString("yyyy.MM.dd HH.mm.ss"))), false);
			}
			catch
			{ }
		}

		public static String ObjetcsListToString(IList points)
		{
			// Null or empty input gives "", and a single item gives its ToString(). Otherwise the
			// items are joined with ", ".
			if (Object.ReferenceEquals(null, points) || points.Count == 0) return "";
			if (points.Count == 1) return points[0].ToString();
			object[] objects = new object[points.Count];
			for (int i = 0; i < points.Count; i++)
				objects[i] = points[i];
			return String.Join(", ", objects);
		}

		private static void Execute8<T1, T2, T3, T4, T5, T6, T7, T8>(Action<T1, T2, T3, T4, T5, T6, T7, T8> executeMethod,
				T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6, T7 args7, T8 args8)
		{
			// The Execute helpers all invoke the delegate with the given arguments only when it is
			// not null, so a missing handler is silently skipped.
			if ((executeMethod != null))
				executeMethod(args1, args2, args3, args4, args5, args6, args7, args8);
		}

		private static void Execute7<T1, T2, T3, T4, T5, T6, T7>(Action<T1, T2, T3, T4, T5, T6, T7> executeMethod,
				T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6, T7 args7)
		{
			if ((executeMethod != null))
				executeMethod(args1, args2, args3, args4, args5, args6, args7);
		}

		private static void Execute6<T1, T2, T3, T4, T5, T6>(Action<T1, T2, T3, T4, T5, T6> executeMethod,
				T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6)
		{
			if ((executeMethod != null))
				executeMethod(args1, args2, args3, args4, args5, args6);
		}

		private static void Execute5<T1, T2, T3, T4, T5>(Action<T1, T2, T3, T4, T5> executeMethod,
				T1 args1, T2 args2, T3 args3, T4 args4, T5 args5)
		{
			if ((executeMethod != null))
				executeMethod(args1, args2, args3, args4, args5);
		}

		private static void Execute4<T1, T2, T3, T4>(Action<T1, T2, T3, T4> executeMethod, T1 args1, T2 args2,
				T3 args3, T4 args4)
		{
			if ((executeMethod != null))
				executeMethod(args1, args2, args3, args4);
		}

		private static void Execute3<T1, T2, T3>(Action<T1, T2, T3> executeMethod, T1 args1, T2 args2, T3 args3)
		{
			if ((executeMethod != null))
				executeMethod(args1, args2, args3);
		}

		private static void Execute2<T1, T2>(Action<T1, T2> executeMethod, T1 args1, T2 args2)
		{
			if ((executeMethod != null))
				executeMethod(args1, args2);
		}

		private static void Execute1<T1>(Action<T1> executeMethod, T1 args1)
		{
			if ((executeMethod != null))
				executeMethod(args1);
		}

		private static void Execute0(Action executeMethod)
		{
			if ((executeMethod != null))
				executeMethod();
		}

		public static string RP(this string text)
		{
			if (String.IsNullOrEmpty(text))
				return text;
			// Only on Linux, the Cyrillic Р and р are replaced by the Latin letters P and p, which
			// look the same. On other platforms the text is returned unchanged.
			if (RunSettings.Linux)
				return text.Replace("Р", "P").Replace("р", "p");
			return text;
		}

		public static string RPNLT(this string text)
		{
			// Null input comes back as null here, while ReplaceNewLinesAndTabs alone would return
			// "". Non-empty text always has its line breaks and tabs flattened, with the Р
			// replacement added on Linux.
			if (String.IsNullOrEmpty(text))
				return text;
			if (RunSettings.Linux)
				return ReplaceNewLinesAndTabs(text.Replace("Р", "P").Replace("р", "p"));
			return ReplaceNewLinesAndTabs(text);
		}

		public static string ReplaceNewLinesAndTabs(this string text)
		{
			if (String.IsNullOrEmpty(text))
				return "";
			// "\r\n" is replaced before the single characters, so a CRLF becomes one space instead
			// of two.
			return text.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ").Replace("\t", " ");
		}

		public static string RemoveNewLinesTabsOthersAndTrim(string text, params string[] others)
		{
			if (String.IsNullOrEmpty(text))
				return text;
			// Each extra string is replaced by a space before the final Trim, so "\tA;B\n" with
			// others ";" gives "A B". Null or empty input is returned unchanged.
			string ret = ReplaceNewLinesAndTabs(text);
			for (int i = 0; i < others.Length; i++)
				ret = ret.Replace(others[i], " ");
			ret = ret.Trim();
			return ret;
		}

		public static int GetIndexByRE(IList items, object item)
		{
			for (int i = 0; i < items.Count; i++)
			{
				// Matches by reference only, so a different but equal object gives -1.
				// ContainsByRE below applies the same rule.
				if (Object.ReferenceEquals(item, items[i]))
					return i;
			}
			return -1;
		}

		public static bool ContainsByRE(this IList items, object item)
		{
			for (int i = 0; i < items.Count; i++)
			{
				if (Object.ReferenceEquals(item, items[i]))
					return true;
			}
			return false;
		}

		public static void WriteLineToConsole(string text, DateTime? time = null)
		{
			// When no time is given, the current UTC time is shown with milliseconds. Empty or
			// null text is printed as "".
			DateTime dt = time.HasValue ? time.Value : DateTime.UtcNow;
			System.Console.WriteLine(String.Format("[{0}]: {1}", dt.ToString("HH:mm:ss.fff"), !String.IsNullOrEmpty(text) ? text : "\"\""));
		}

		public static bool IsApplicationRunningOnMono()
		{
			// Looks through every process named "mono" and counts module paths that contain this
			// process's name. One match is enough for true.
			string name = Process.GetCurrentProcess().ProcessName;
			int count = 0;
			Process[] processes = Process.GetProcessesByName("mono");
			for (int i = 0; i <= processes.GetUpperBound(0); i++)
			{
				ProcessModuleCollection modules = processes[i].Modules;
				for (int j = 0; j < modules.Count; j++)
				{
					if (modules[j].FileName.Contains(name))
					{
						count++;
					}
				}
			}
			return count > 0;
		}

		public static Size? GetSizeFromSettingsDictionary(string key, Size? defaultSize)
		{
			// A stored value is cast to Size, which throws if the key holds another type. When the
			// key is missing or its size is empty, a non-empty default is stored under the key and
			// returned. If the default is also empty or null, the result is null. Example: a
			// missing key with default 800x600 stores and returns 800x600.
			Size? result = null;
			if (SettingsDictionary.ContainsKey(key))
				result = (Size)SettingsDictionary[key];

			if (result == null || result.Value.IsEmpty)
			{
				if (defaultSize != null && !defaultSize.Value.IsEmpty)
					SettingsDictionary[key] = result = defaultSize;
			}

			return result;
		}


		public static string PrintMatrix(this System.Drawing.Drawing2D.Matrix matrix)
		{
			string str = "";
			// Elements has six values, printed as three rows of two: the linear part first, then
			// the translation.
			for (int i = 0; i < matrix.Elements.Length / 2; i++)
				str += matrix.Elements[2 * i] + "; " + matrix.Elements[2 * i + 1] + "\r\n";
			return str;
		}


		public static PointF GetCenterPoint(this Rectangle rec)
		{
			return new PointF((rec.Left + rec.Right) / 2f, (rec.Top + rec.Bottom) / 2f);
		}

		public static PointF GetCenterPoint(this RectangleF rec)
		{
			return new PointF((rec.Left + rec.Right) / 2f, (rec.Top + rec.Bottom) / 2f);
		}


		public static string GetAllProperties(object obj, ParamMethod<string, PropertyInfo> prToString)
		{
			string result = "";


			Type objType = obj.GetType();


			// Public properties are sorted by name and grouped by the type that declares them.
			// Output runs from the runtime type down its base types and stops at the first base
			// type that declares no public property.
			List<PropertyInfo> list = new List<PropertyInfo>(objType.GetProperties());

			list.Sort((p1, p2) => p1.Name.CompareTo(p2.Name));

			Dictionary<Type, List<PropertyInfo>> prListAllByDeclaringType = new Dictionary<Type, List<PropertyInfo>>();

			foreach (PropertyInfo pr in list)
			{
				if (!prListAllByDeclaringType.ContainsKey(pr.DeclaringType))
					prListAllByDeclaringType.Add(pr.DeclaringType, new List<PropertyInfo>());
				prListAllByDeclaringType[pr.DeclaringType].Add(pr);
			}

			for (Type t = objType; prListAllByDeclaringType.ContainsKey(t); t = t.BaseType)
			{
				string s = "// " + t.Name + " ";
				// Each group starts with a header of the type name followed by dashes up to the
				// length of the template line, separated from the previous group by a blank line.
				s = (result.Length > 0 ? "\r\n" : "") + s + new string('-', "//------------------------------------------------------------------------".Length - s.Length) + "\r\n\r\n";
				result += s;
				foreach (PropertyInfo pr in prListAllByDeclaringType[t])
				{
					result += prToString(pr) + "\r\n";
				}
			}
			return result;
		}

		public static string GetAllUsedImages(string content)
		{
			string result = "";
			string toFind = "Resources.AllImages[";
			string divider = "]";
			int startIndex = 0;
			int pos;
			// Each text between "Resources.AllImages[" and the next ']' is trimmed of spaces, tabs
			// and quotes and added as one line. For example, Resources.AllImages["Plane"] gives
			// Plane. Without a closing ']', the rest of the content is taken.
			while ((pos = content.IndexOf(toFind, startIndex)) != -1)
			{
				pos += toFind.Length;
				int end = content.IndexOf(divider, pos);
				if (end == -1)
					end = content.Length;
				result += content.Substring(pos, end - pos).Trim(new char[] { ' ', '\t', '\"' }) + "\r\n";
				startIndex = end + divider.Length;
			}
			return result;
		}


		public static RectangleF GetRectangle(RectangleF rec, double zoom, double distance = 0)
		{
			// Keeps the center and divides the size by zoom, then adds distance/zoom to each side
			// length. Example: 100x50 with zoom 2 and distance 10 gives 55x30 around the same
			// center.
			float x = (rec.Left + rec.Right) / 2;
			float y = (rec.Top + rec.Bottom) / 2;
			float w = (float)(rec.Width / zoom);
			float h = (float)(rec.Height / zoom);
			if (distance != 0)
			{
				distance /= zoom;
				w += (float)distance;
				h += (float)distance;
			}
			return new RectangleF(x - w / 2, y - h / 2, w, h);
		}


		public static DateTime RoundToSeconds(DateTime t)
		{
			// Truncates rather than rounds: 10:15:42.900 becomes 10:15:42. The new DateTime has
			// Kind Unspecified, whatever the input's Kind. RoundToMinutes below behaves the same
			// way.
			return new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
		}

		public static DateTime RoundToMinutes(DateTime t)
		{
			return new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, 0);
		}

		public static R Max<T, R>(IEnumerable<T> list, Convert<T, R> converter, IsLarger<R> comparer, R defaultValue)
		{
			// comparer(current, candidate) returning true lets the candidate replace the current
			// best. An empty sequence returns defaultValue, and defaultValue also takes part in
			// the comparison, so it acts as a floor.
			R result = defaultValue;

			foreach (T t in list)
			{
				R r;
				if (comparer(result, r = converter(t)))
				{
					result = r;
				}
			}

			return result;
		}



		public static PointF[] GetBoundsListFromPoints(double minx, double maxX, double minY, double maxY, bool close = true)
		{
			// Corners run min/min, min/max, max/max, max/min. With close true the first corner is
			// repeated as a fifth point.
			if (close)
				return new PointF[]{
					new PointF((float)minx, (float)minY),
					new PointF((float)minx, (float)maxY),
					new PointF((float)maxX, (float)maxY),
					new PointF((float)maxX, (float)minY),
					new PointF((float)minx, (float)minY)
					};
			else
				return new PointF[]{
					new PointF((float)minx, (float)minY),
					new PointF((float)minx, (float)maxY),
					new PointF((float)maxX, (float)maxY),
					new PointF((float)maxX, (float)minY)
					};
		}



		static Dictionary<string, long> _errorsCounterDictionary = new Dictionary<string, long>();
		/// <summary>
		/// Only the first report for a key is logged. The outer exception is logged, with text if
		/// given, followed by the innermost exception, which is the same object when there is no
		/// inner one. Later reports only increase the counter.
		/// </summary>
		public static void LogErrorOnce(string key, Exception error, string text = "")
		{
			lock (_errorsCounterDictionary)
			{
				bool containsKey = _errorsCounterDictionary.ContainsKey(key);
				if (containsKey)
				{
					_errorsCounterDictionary[key]++;
				}
				else
				{
					_errorsCounterDictionary.Add(key, 1);
					if (error != null)
					{
						if (!string.IsNullOrEmpty(text))
							Log.Add(text, error);
						else
							Log.Add(error);
						while (error.InnerException != null)
							error = error.InnerException;
						Log.Add(error);
					}
					else if (!string.IsNullOrEmpty(text))
						Log.Add(new LogRecord() { Type = LogRecordType.Error, Text = text }, true);
				}
			}
		}

		public static void WriteErrorsCounterDictionaryToConsole()
		{
			#region if(_errorsCounterDictionary.Count == 0) return;
			// Nothing is printed when no error has been counted.
			if (_errorsCounterDictionary.Count == 0)
				return;
			#endregion

			StringBuilder sb = new StringBuilder();
			sb.AppendLine("\r\n\r\n//------------------------------------------------------------------------");
			sb.AppendLine("// Данные по часто возникающим ошибкам -----------------------------------");
			sb.AppendLine("//------------------------------------------------------------------------\r\n");
			lock (_errorsCounterDictionary)
			{
				int maxKeyLength = 0;
				foreach (var kvp in _errorsCounterDictionary)
					maxKeyLength = Math.Max(maxKeyLength, kvp.Key.Length);
				// One extra column, so even the longest key is separated by a space after padding.
				maxKeyLength++;
				foreach (var kvp in _errorsCounterDictionary)
					sb.AppendLine(String.Format("Ошибка {0} - {1}", AlignString(kvp.Key, maxKeyLength), kvp.Value.ToString()));
			}
			sb.AppendLine("\r\n\r\n//------------------------------------------------------------------------");
			Console.WriteLine(sb.ToString());
		}

		public static string AlignString(string value, int requaredLenght, bool? leftRightCenter = true)
		{
			// true pads on the left (right-aligned), false pads on the right, and null centers
			// with the odd space on the right. Example: "ab" to length 5 with null gives " ab  ".
			// Values already long enough are returned unchanged.
			if (requaredLenght <= value.Length)
				return value;
			string spaces = new string(' ', requaredLenght - value.Length);
			if (leftRightCenter == null)
			{
				return spaces.Substring(0, spaces.Length / 2) + value + spaces.Substring(0, spaces.Length - spaces.Length / 2);
			}
			else if (leftRightCenter.Value)
				return spaces + value;
			return value + spaces;
		}
	}
}
