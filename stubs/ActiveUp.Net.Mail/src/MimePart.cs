// Stands in for ActiveUp.Net.Mail (MailSystem.NET, not on NuGet); hands on to MailKit/MimeKit.
// An attachment keeps its bytes itself, so a message stays whole when MailManager serializes it.
using System;
using System.Collections.Generic;
using System.IO;
using MK = MimeKit;

namespace ActiveUp.Net.Mail
{
	/// <summary>An attachment of a message.</summary>
	[Serializable]
	public class MimePart
	{
		private readonly string _contentType;
		private readonly byte[] _content;
		private readonly string _contentId;

		internal MimePart(string filename, string contentType, byte[] content, string contentId)
		{
			Filename = filename;
			_contentType = contentType;
			_content = content;
			_contentId = contentId;
		}

		/// <summary>The path given to Attachments.Add, or the file name a received message names.</summary>
		public string Filename { get; private set; }

		internal byte[] Content { get { return _content; } }

		internal MK.MimePart ToMimeKit()
		{
			MK.MimePart part = new MK.MimePart(_contentType);
			part.Content = new MK.MimeContent(new MemoryStream(_content, false));
			part.ContentDisposition = new MK.ContentDisposition(MK.ContentDisposition.Attachment);
			part.FileName = Path.GetFileName(Filename);
			part.ContentTransferEncoding = MK.ContentEncoding.Base64;
			if (_contentId != null) part.ContentId = _contentId;
			return part;
		}

		internal static MimePart FromMimeKit(MK.MimeEntity entity, int number)
		{
			string name = entity.ContentDisposition != null ? entity.ContentDisposition.FileName : null;
			if (string.IsNullOrEmpty(name)) name = entity.ContentType.Name;
			using (MemoryStream ms = new MemoryStream())
			{
				MK.MessagePart message = entity as MK.MessagePart;
				if (message != null)
				{
					message.Message.WriteTo(ms);
					if (string.IsNullOrEmpty(name)) name = "attachment" + number + ".eml";
				}
				else
				{
					((MK.MimePart)entity).Content.DecodeTo(ms);
					if (string.IsNullOrEmpty(name)) name = "attachment" + number;
				}
				return new MimePart(name, entity.ContentType.MimeType, ms.ToArray(), entity.ContentId);
			}
		}
	}

	/// <summary>The attachments of a message.</summary>
	[Serializable]
	public class AttachmentCollection : List<MimePart>
	{
		/// <summary>Reads the file now and attaches it under its path; with generateContentId the part gets a Content-ID.</summary>
		public void Add(string path, bool generateContentId)
		{
			Add(new MimePart(path, MK.MimeTypes.GetMimeType(path), File.ReadAllBytes(path),
				generateContentId ? MK.Utils.MimeUtils.GenerateMessageId() : null));
		}

		/// <summary>Whether a part with this Filename is attached.</summary>
		public bool Contains(string filename)
		{
			return Exists(p => p.Filename == filename);
		}

		/// <summary>Writes every attachment into the folder under its file name (without any directory part).</summary>
		public void StoreToFolder(string folder)
		{
			foreach (MimePart part in this)
			{
				File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(part.Filename)), part.Content);
			}
		}
	}
}
