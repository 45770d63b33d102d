// Stands in for ActiveUp.Net.Mail (MailSystem.NET, not on NuGet); hands on to MailKit/MimeKit.
// Message holds plain data only (MailManager keeps its lists in a BinaryFormatter file); MimeKit builds
// the MIME text in ToMimeString and parses what Pop3Client fetches.
using System;
using System.IO;
using System.Linq;
using System.Text;
using MK = MimeKit;

namespace ActiveUp.Net.Mail
{
	public enum MessagePriority
	{
		Low,
		Normal,
		High
	}

	/// <summary>The plain-text or HTML body of a message.</summary>
	[Serializable]
	public class MimeBody
	{
		public string Text { get; set; } = "";

		/// <summary>Charset of this body; when empty the message's Charset, then utf-8.</summary>
		public string Charset { get; set; }
	}

	/// <summary>A mail message.</summary>
	[Serializable]
	public class Message
	{
		// bytes <-> string one to one: ToMimeString gives 7-bit text, SmtpClient.Data turns it back
		internal static readonly Encoding Latin1 = Encoding.GetEncoding("iso-8859-1");

		public Message()
		{
			MessageId = MK.Utils.MimeUtils.GenerateMessageId();
			Date = DateTime.Now;
			Priority = MessagePriority.Normal;
			From = new Address();
			To = new AddressCollection();
			Cc = new AddressCollection();
			BodyText = new MimeBody();
			BodyHtml = new MimeBody();
			Attachments = new AttachmentCollection();
		}

		/// <summary>Message-ID without angle brackets; null for a received message that has none.</summary>
		public string MessageId { get; private set; }
		public string Subject { get; set; }
		public Address From { get; private set; }
		public Address ReplyTo { get; private set; }
		public AddressCollection To { get; private set; }
		public AddressCollection Cc { get; private set; }
		public DateTime Date { get; private set; }
		public MessagePriority Priority { get; private set; }
		public string Charset { get; set; }
		public MimeBody BodyText { get; private set; }
		public MimeBody BodyHtml { get; private set; }
		public AttachmentCollection Attachments { get; private set; }

		/// <summary>The message as fetched from the server; null for a message made here.</summary>
		public byte[] OriginalData { get; private set; }

		public int Size { get { return OriginalData == null ? 0 : OriginalData.Length; } }

		/// <summary>The message as MIME text (7-bit, ready for SMTP DATA).</summary>
		public string ToMimeString()
		{
			MK.MimeMessage mime = new MK.MimeMessage();
			mime.MessageId = MessageId;
			mime.Date = Date;
			if (From != null && !string.IsNullOrEmpty(From.Email)) mime.From.Add(MK.MailboxAddress.Parse(From.Email));
			if (ReplyTo != null && !string.IsNullOrEmpty(ReplyTo.Email)) mime.ReplyTo.Add(MK.MailboxAddress.Parse(ReplyTo.Email));
			foreach (Address a in To) mime.To.Add(MK.MailboxAddress.Parse(a.Email));
			foreach (Address a in Cc) mime.Cc.Add(MK.MailboxAddress.Parse(a.Email));
			mime.Headers.Replace(MK.HeaderId.Subject, Encoding.GetEncoding(Charset ?? "utf-8"), Subject ?? "");
			// a subject already in RFC 2047 words (MailManager.EncodeSubject) goes out as it is
			if (Subject != null && Subject.StartsWith("=?") && Subject.EndsWith("?="))
				mime.Headers[mime.Headers.IndexOf(MK.HeaderId.Subject)].SetRawValue(Latin1.GetBytes(" " + Subject + "\r\n"));
			if (Priority != MessagePriority.Normal)
				mime.Importance = Priority == MessagePriority.High ? MK.MessageImportance.High : MK.MessageImportance.Low;

			MK.MimeEntity body = null;
			if (!string.IsNullOrEmpty(BodyText.Text) || string.IsNullOrEmpty(BodyHtml.Text))
				body = MakeTextPart("plain", BodyText);
			if (!string.IsNullOrEmpty(BodyHtml.Text))
			{
				MK.TextPart html = MakeTextPart("html", BodyHtml);
				body = body == null ? (MK.MimeEntity)html : new MK.Multipart("alternative") { body, html };
			}
			if (Attachments.Count > 0)
			{
				MK.Multipart mixed = new MK.Multipart("mixed") { body };
				foreach (MimePart part in Attachments) mixed.Add(part.ToMimeKit());
				body = mixed;
			}
			mime.Body = body;
			mime.Prepare(MK.EncodingConstraint.SevenBit);

			using (MemoryStream ms = new MemoryStream())
			{
				mime.WriteTo(ms);
				return Latin1.GetString(ms.ToArray());
			}
		}

		private MK.TextPart MakeTextPart(string subtype, MimeBody source)
		{
			MK.TextPart part = new MK.TextPart(subtype);
			part.SetText(source.Charset ?? Charset ?? "utf-8", source.Text ?? "");
			return part;
		}

		/// <summary>Reads a received message (raw RFC 822 bytes).</summary>
		internal static Message Parse(byte[] data)
		{
			MK.MimeMessage mime;
			using (MemoryStream ms = new MemoryStream(data, false)) mime = MK.MimeMessage.Load(ms);

			Message msg = new Message();
			msg.OriginalData = data;
			msg.MessageId = mime.MessageId;
			msg.Subject = mime.Subject;
			msg.Date = mime.Date == DateTimeOffset.MinValue ? DateTime.MinValue : mime.Date.LocalDateTime;
			MK.MailboxAddress from = mime.From.Mailboxes.FirstOrDefault();
			msg.From = from == null ? null : new Address(from.Address);
			MK.MailboxAddress replyTo = mime.ReplyTo.Mailboxes.FirstOrDefault();
			msg.ReplyTo = replyTo == null ? null : new Address(replyTo.Address);
			foreach (MK.MailboxAddress a in mime.To.Mailboxes) msg.To.Add(a.Address);
			foreach (MK.MailboxAddress a in mime.Cc.Mailboxes) msg.Cc.Add(a.Address);

			if (mime.Importance != MK.MessageImportance.Normal)
				msg.Priority = mime.Importance == MK.MessageImportance.High ? MessagePriority.High : MessagePriority.Low;
			else if (mime.XPriority != MK.XMessagePriority.Normal)
				msg.Priority = mime.XPriority < MK.XMessagePriority.Normal ? MessagePriority.High : MessagePriority.Low;

			MK.TextPart[] texts = mime.BodyParts.OfType<MK.TextPart>().Where(p => !p.IsAttachment).ToArray();
			SetBody(msg.BodyText, texts.FirstOrDefault(p => p.IsPlain));
			SetBody(msg.BodyHtml, texts.FirstOrDefault(p => p.IsHtml));
			msg.Charset = msg.BodyText.Charset ?? msg.BodyHtml.Charset;

			int number = 0;
			foreach (MK.MimeEntity entity in mime.Attachments)
				msg.Attachments.Add(MimePart.FromMimeKit(entity, ++number));
			return msg;
		}

		private static void SetBody(MimeBody body, MK.TextPart part)
		{
			if (part == null) return;
			body.Text = part.Text;
			body.Charset = part.ContentType.Charset;
		}
	}
}
