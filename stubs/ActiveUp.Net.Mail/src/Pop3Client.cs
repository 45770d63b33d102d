// Stands in for ActiveUp.Net.Mail (MailSystem.NET, not on NuGet); hands on to MailKit's Pop3Client.
using System;
using System.Collections.Generic;
using System.IO;
using MailKit.Security;
using MKPop3 = MailKit.Net.Pop3;

namespace ActiveUp.Net.Mail
{
	/// <summary>A POP3 session (plain connection, as the callers' Connect(host, port, user, password) asks).</summary>
	public class Pop3Client
	{
		/// <summary>One message on the server: its UIDL and its POP3 message number (1-based).</summary>
		public class PopServerUniqueId
		{
			internal PopServerUniqueId(int index, string uniqueId)
			{
				Index = index;
				UniqueId = uniqueId;
			}

			public int Index { get; private set; }
			public string UniqueId { get; private set; }
		}

		private readonly MKPop3.Pop3Client _client = new MKPop3.Pop3Client();

		/// <summary>Connects and logs in.</summary>
		public void Connect(string host, int port, string username, string password)
		{
			_client.Connect(host, port, SecureSocketOptions.None);
			_client.Authenticate(username, password);
		}

		/// <summary>Every message in the mailbox (UIDL).</summary>
		public List<PopServerUniqueId> GetUniqueIds()
		{
			IList<string> uids = _client.GetMessageUids();
			List<PopServerUniqueId> result = new List<PopServerUniqueId>(uids.Count);
			for (int i = 0; i < uids.Count; i++) result.Add(new PopServerUniqueId(i + 1, uids[i]));
			return result;
		}

		/// <summary>Fetches message number index (1-based, as PopServerUniqueId.Index) and parses it.</summary>
		public Message RetrieveMessageObject(int index)
		{
			using (Stream stream = _client.GetStream(index - 1))
			using (MemoryStream ms = new MemoryStream())
			{
				stream.CopyTo(ms);
				return Message.Parse(ms.ToArray());
			}
		}

		/// <summary>Says QUIT and closes; does nothing when not connected.</summary>
		public void Disconnect()
		{
			if (_client.IsConnected) _client.Disconnect(true);
		}
	}
}
