/*
 * Polls a database connection for telegrams newer than the ones TelegramManager already holds and
 * hands them to DataReceived listeners. ExecutePoll fixes the date window and the starting id,
 * then runs ThreadWork on a background thread. ThreadWork queries Manager.DataConnection, parses
 * the result while delivery is held back and raises the event once. ExecuteSend turns a string or
 * a Telegram into a telegram and sends it over the same connection.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;

using BaseCommonLibrary;

#endregion

namespace ZENDALOR
{
	public class DatabaseDataGate : DataGate
	{
		protected DateTime _dateFrom;
		protected DateTime _dateTo;

		protected bool _polling;
		private bool _firstLoad = true;

		#region Методы

		public DatabaseDataGate()
		{

		}

		public DateTime DateFrom
		{
			get { return _dateFrom; }
			set
			{
				if (_dateFrom != value)
				{
					_dateFrom = value;
				}
			}
		}

		public DateTime DateTo
		{
			get { return _dateTo; }
			set
			{
				if (_dateTo != value)
				{
					_dateTo = value;
				}
			}
		}

		#region Методы

		public override void ExecutePoll()
		{
			if (_polling)
			{
				return;
			}
			// Ids run from one past the highest held id to long.MaxValue, so with a held maximum
			// of 100 the query asks for 101 onward.
			Tuple<long, long, bool> parameters = new Tuple<long, long, bool>(TelegramManager.Current.GetMaxId() + 1, long.MaxValue, false);

			#region Окна сбора от 7 дней назад до +1 от текущего

			// If today in UTC is day D, the window runs from D-6 00:00 to D+1 00:00, seven whole
			// days.
			_dateFrom = Manager.CurrentUTCTime.Date - TimeSpan.FromDays(6);
			_dateTo = Manager.CurrentUTCTime.Date + TimeSpan.FromDays(1);

			#endregion
			Thread thread = new Thread(ThreadWork) { IsBackground = true, Name = IdManager.Common.GetId("DatabaseDataGate.Poll") };
			thread.Start(parameters);
		}

		public override void ExecuteSend(object data, Settings settings = null)
		{
			Telegram telegram = null;

			if (data is string)
			{
				telegram = Telegram.CreateTelegram(data as string, true, TelegramSource.Manual);
			}
			else if (data is Telegram)
			{
				telegram = data as Telegram;
			}

			if (!ReferenceEquals(null, telegram))
			{
				Manager.DataConnection.SendTelegram(telegram);
				Utils.Log.Add(string.Format("Сообщение {0} отправлено", telegram.Identifier), LogRecordType.Event);
			}
			else
			{
				Utils.Log.Add("Невозможно отправить данные " + data.ToString());
			}
		}

		#endregion

		#region Работа в отдельном потоке

		public virtual void ThreadWork(object obj)
		{
			#region Проверки

			if (ReferenceEquals(null, Manager.DataConnection))
			{
				return;
			}

			#endregion

			_polling = true;
			try
			{
				Tuple<long, long, bool> parameters = obj as Tuple<long, long, bool>;

				var startQueryTime = DateTime.Now;
				List<Telegram> telegrams = Manager.DataConnection.GetTelegrams(_dateFrom, _dateTo, parameters.Item1, parameters.Item2);
				var finishQueryTime = DateTime.Now;

				if (_firstLoad)
				{
					_firstLoad = false;

					Utils.Log.Add(string.Format(
						"Первоначальная загрузка телеграмм выполнена за {0} сек.",
						(finishQueryTime - startQueryTime).TotalSeconds
						), LogRecordType.Debug);
				}

				bool telegramsAreParsed = false;

				if (telegrams.Count > 0)
				{
					try
					{
						// While delivery is disallowed, the telegrams are parsed once in parallel
						// and the thread then waits in 200 ms steps. If delivery is allowed from
						// the start, they are raised unparsed with Parsed false.
						while (!AllowRaiseDataReceivedEvent)
						{
							if (telegramsAreParsed)
							{
								Thread.Sleep(200);
							}
							else
							{
								ParallelManager.For<Telegram>(tg => tg.Parse(true, true), telegrams, "ParseTelegrams");
								telegramsAreParsed = true;
							}
						}
						RaiseDataReceivedEvent(new TextRecievedArgs(telegrams, telegramsAreParsed));
					}
					catch (Exception ex)
					{
						Utils.Log.Add("Ошибка обработки", ex);
					}
				}
			}
			catch (Exception ex)
			{
				Utils.Log.Add("Ошибка запроса сообщений", ex);
			}
			finally
			{
				// Cleared in every outcome, including a failed query, so later polls are not
				// skipped forever.
				_polling = false;
			}
		}

		#endregion

		#endregion
	}
}
