/*
 * Carries data received by a gate in one of two shapes. One is a file's text with its name, source
 * and direction; the other is a list of telegrams with a flag telling whether they are already
 * parsed. Fields of the other shape keep their defaults, so Telegrams is null for file text and
 * Incoming stays true for telegram lists.
 */
#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace ZENDALOR
{
	public class TextRecievedArgs : EventArgs
	{
		protected List<Telegram> _telegrams;
		protected string _text;
		protected string _fileName;
		protected TelegramSource _source;
		private bool _parsed;
		protected bool _incoming = true;

		public TextRecievedArgs(string fileName, string text, TelegramSource source, bool incoming)
		{
			_text = text;
			_fileName = fileName;
			_source = source;
			_incoming = incoming;
		}

		public TextRecievedArgs(List<Telegram> telegrams, bool parsed = false)
		{
			_telegrams = telegrams;
			_parsed = parsed;
		}

		public string FileName
		{
			get { return _fileName; }
		}

		public string Text
		{
			get { return _text; }
		}

		public TelegramSource Source
		{
			get { return _source; }
		}

		public List<Telegram> Telegrams
		{
			get { return _telegrams; }
		}

		public bool Incoming
		{
			get { return _incoming; }
		}

		public bool Parsed
		{
			get { return _parsed; }
		}
	}
}
