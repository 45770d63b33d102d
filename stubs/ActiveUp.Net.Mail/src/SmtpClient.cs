// Stands in for ActiveUp.Net.Mail (MailSystem.NET, not on NuGet); hands on to MailKit's SmtpClient.
// MailKit greets on connect; Ehlo/Helo send the command again through it. MailKit sends MAIL FROM,
// RCPT TO and DATA in one Send, so MailFrom and RcptTo keep the envelope and Data hands it on with the message.
using System;
using System.Collections.Generic;
using System.IO;
using MailKit.Net.Smtp;
using MailKit.Security;
using MK = MimeKit;

namespace ActiveUp.Net.Mail
{
	public enum SaslMechanism
	{
		Login
	}

	/// <summary>An SMTP session (plain connection, as the callers' Connect(host, port) asks).</summary>
	public class SmtpClient
	{
		private sealed class Transport : MailKit.Net.Smtp.SmtpClient
		{
			public void Command(string command)
			{
				SmtpResponse response = SendCommand(command);
				if ((int)response.StatusCode >= 400)
					throw new SmtpCommandException(SmtpErrorCode.UnexpectedStatusCode, response.StatusCode, response.Response);
			}
		}

		private readonly Transport _client = new Transport();
		private MK.MailboxAddress _sender;
		private readonly List<MK.MailboxAddress> _recipients = new List<MK.MailboxAddress>();

		public void Connect(string host, int port)
		{
			_client.Connect(host, port, SecureSocketOptions.None);
		}

		public void Ehlo(string domain)
		{
			_client.Command("EHLO " + domain);
		}

		public void Helo(string domain)
		{
			_client.Command("HELO " + domain);
		}

		public void Noop()
		{
			_client.NoOp();
		}

		public void Authenticate(string username, string password, SaslMechanism mechanism)
		{
			// SaslMechanism has only Login
			_client.Authenticate(new SaslMechanismLogin(username, password));
		}

		/// <summary>Starts an envelope with this sender.</summary>
		public void MailFrom(Address from)
		{
			_sender = MK.MailboxAddress.Parse(from.Email);
			_recipients.Clear();
		}

		/// <summary>Adds these recipients to the envelope.</summary>
		public void RcptTo(AddressCollection to)
		{
			foreach (Address a in to) _recipients.Add(MK.MailboxAddress.Parse(a.Email));
		}

		/// <summary>Sends the MIME text (as Message.ToMimeString gives it) to the envelope's recipients.</summary>
		public void Data(string mimeText)
		{
			if (_sender == null) throw new InvalidOperationException("MailFrom must come before Data.");
			MK.MimeMessage message;
			using (MemoryStream ms = new MemoryStream(Message.Latin1.GetBytes(mimeText), false))
				message = MK.MimeMessage.Load(ms);
			try
			{
				_client.Send(message, _sender, _recipients);
			}
			finally
			{
				_sender = null;
				_recipients.Clear();
			}
		}

		/// <summary>Says QUIT and closes; does nothing when not connected.</summary>
		public void Disconnect()
		{
			if (_client.IsConnected) _client.Disconnect(true);
		}
	}
}
