#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using BaseCommonLibrary;

#endregion

namespace ZENDALOR
{
	/// <summary>
	/// Passes each input file's text to DataGate once, either by polling or through
	/// FileSystemWatcher, and writes outgoing messages as files.
	/// </summary>
	public class DirectoryDataGate : DataGate
	{
		private FileSystemWatcher _watcher;
		/// <summary>
		/// Keeps track of files already delivered by full path. The list only grows, and a file
		/// rewritten under the same name is not read again.
		/// </summary>
		private List<string> _fileNamesCache = new List<string>();

		#region Методы

		public DirectoryDataGate()
		{

		}

		public override void ExecutePoll()
		{
			#region Проверки

			if (!Directory.Exists(Settings.DirectoryIn))
			{
				return;
			}

			#endregion

			string[] fileNames = Directory.GetFiles(Settings.DirectoryIn);
			foreach (var fileName in fileNames)
			{
				// Contains scans the list, so each poll costs time in proportion to the files
				// already seen.
				if (!_fileNamesCache.Contains(fileName))
				{
					StringBuilder text = new StringBuilder();
					string[] fileText = File.ReadAllLines(fileName, Encoding.UTF8);
					for (int i = 0; i < fileText.Length; ++i)
					{
						if (i > 0)
						{
							text.AppendLine();
						}
						// Null characters are stripped and the lines are joined with the platform
						// newline, so the original line endings are not preserved.
						text.Append(fileText[i].Replace("\0", ""));
					}
					string str = text.ToString();

					RaiseDataReceivedEvent(new TextRecievedArgs(fileName, str, TelegramSource.File, true));
					// The file is cached only after the event returns, so a handler that throws
					// leaves it to be retried on the next poll.
					_fileNamesCache.Add(fileName);
				}
			}
		}

		/// <summary>
		/// Отправить данные
		/// </summary>
		/// <remarks>
		/// Параметр settings может быть объектом типа <see cref="DirectoryDataGateSendSettings"/>.
		/// Текст для отправки берется из <see cref="DirectoryDataGateSendSettings.ToStringMethod"/>,
		/// свойства <see cref="Telegram.Text"/> или самого string-объекта.
		///		Полученные данные сохраняются согласно параметрам
		///		1. имя файла
		///		2. подкаталог конфигурации
		///		3. кодировка данных
		/// </remarks>
		/// <param name="data"></param>
		/// <param name="settings"></param>
		public override void ExecuteSend(object data, Settings settings = null)
		{
			#region Проверки

			var ddgss = settings as DirectoryDataGateSendSettings;
			bool ddgssIsNotNull = !ReferenceEquals(null, ddgss);

			#endregion

			#region Настройки

			string path = Settings.DirectoryOut;

			// SubfolderPath is combined under DirectoryOut; an absolute path there replaces
			// DirectoryOut entirely.
			if (ddgssIsNotNull && !string.IsNullOrEmpty(ddgss.SubfolderPath))
			{
				path = Path.Combine(path, ddgss.SubfolderPath);
			}
			if (!Directory.Exists(path))
			{
				try
				{
					Directory.CreateDirectory(path);
				}
				catch (Exception ex)
				{
					Utils.Log.Add(ex);
					return;
				}
			}
			#endregion

			#region Сформировать данные для отправки

			// Data of any other type, or null, is written as an empty file.
			string toSend = string.Empty; //Текст телеграммы для отправки
			string toSendIdentifier = string.Empty;
			if (ddgssIsNotNull && (!ReferenceEquals(null, ddgss.ToStringMethod)))
			{
				toSend = ddgss.ToStringMethod(data);
			}
			else if ((data is Telegram))
			{
				toSend = (data as Telegram).Text;
				toSendIdentifier = (data as Telegram).Identifier;
			}
			else if (data is string)
			{
				toSend = data as string;
			}

			#endregion

			#region Сохранить в файл

			try
			{
				// The name is timestamped down to a ten-thousandth of a second, so two sends in
				// the same tick write to the same file.
				string fileName = Manager.CurrentUTCTime.ToString("yyMMddHHmmssffff") + ".txt"; //каждое отдельное сообщение сохранять в отдельный файл последовательного формата
				// A fixed FileName is overwritten on every send.
				if (ddgssIsNotNull && !string.IsNullOrEmpty(ddgss.FileName))
				{
					fileName = ddgss.FileName;
				}

				Encoding encoding = Encoding.UTF8;

				if (ddgssIsNotNull && !ReferenceEquals(null, ddgss.Encoding))
				{
					encoding = ddgss.Encoding;
				}
				File.WriteAllText(Path.Combine(path, fileName), toSend, encoding);
				// Only Telegram data gives an identifier; for any other data it is logged as
				// empty.
				Utils.Log.Add(string.Format("Сообщение {0} отправлено", toSendIdentifier), LogRecordType.Event);
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
			}

			#endregion
		}

		public override void ExecuteStartWatcher()
		{
			if (ReferenceEquals(null, _watcher))
			{
				string directoryIn = Path.GetFullPath(Settings.DirectoryIn);
				if (!Directory.Exists(directoryIn))
				{
					try
					{
						Directory.CreateDirectory(directoryIn);
					}
					catch (Exception ex)
					{
						Utils.Log.Add(ex);
						return;
					}
				}
				// The watcher is built only once; later starts reuse it.
				_watcher = new FileSystemWatcher(Settings.DirectoryIn);
				_watcher.Changed += new FileSystemEventHandler(OnFileChanged);
				_watcher.Created += new FileSystemEventHandler(OnFileCreated);
				_watcher.Deleted += new FileSystemEventHandler(OnFileDeleted);
				_watcher.Renamed += new RenamedEventHandler(OnFileRenamed);
			}
			// The existing files are read in a background poll. The watcher adds a file to the
			// cache only after delivering it, so a new file that arrives during this poll can
			// still be delivered twice.
			if (RunSettings.Settings.LoadTelegrams)
			{
				ParallelManager.ExecuteAsync(null, () => { ExecutePoll(); }, "DirectoryDataGate.ExecutePoll");
			}
			// If creating the folder failed, the method has already returned before this line and
			// the watcher is never enabled.
			_watcher.EnableRaisingEvents = true;
		}

		public override void ExecuteStopWatcher()
		{
			if (!ReferenceEquals(null, _watcher))
			{
				_watcher.EnableRaisingEvents = false;
			}
		}

		private void OnFileRenamed(object sender, RenamedEventArgs e)
		{
			Utils.WriteLineToConsole("FileRenamed " + e.OldName + "->" + e.OldFullPath);
		}

		private void OnFileDeleted(object sender, FileSystemEventArgs e)
		{
			Utils.WriteLineToConsole("FileDeleted " + e.FullPath);
		}

		private void OnFileCreated(object sender, FileSystemEventArgs e)
		{
			string text = null;
			int tries = 0;
			// Retries every half second until the file can be read, because the writer may still
			// hold it open. A deleted file ends it, and so does a file still unreadable after ten
			// tries: it is left in the folder, not delivered.
			while (ReferenceEquals(null, text))
			{
				try
				{
					text = File.ReadAllText(e.FullPath, Encoding.UTF8);
				}
				catch (Exception ex)
				{
					Utils.Log.Add(ex);
					text = null;
					if (!File.Exists(e.FullPath) || ++tries == 10)
					{
						return;
					}
					System.Threading.Thread.Sleep(500);
				}
			}
			RaiseDataReceivedEvent(new TextRecievedArgs(e.FullPath, text, TelegramSource.File, true));
			_fileNamesCache.Add(e.FullPath);
		}

		private void OnFileChanged(object sender, FileSystemEventArgs e)
		{
			Utils.WriteLineToConsole("FileChanged " + e.FullPath);
		}

		#endregion
	}
}
