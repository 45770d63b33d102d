/*
 * Parses a mailing list: an optional doubled-letter priority rank followed by one or more
 * eight-letter recipients. ParseField first runs the search pattern to find the rank and map it to
 * a PriorityRank value. It then runs the parse pattern repeatedly, each time from just past the
 * previous recipient. Every recipient becomes a subfield, tagged by whether it appears in the
 * shared AftnAddress.Addresses list. SetBySubfields runs last, after all subfields exist.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// Mailing list
	/// </summary>
	[Serializable]
	public class MailingListField : Field
	{
		/// <summary>
		/// Stays Undefined unless a rank letter is found in some enum value's attachment text.
		/// </summary>
		protected PriorityRank _priorityRank = PriorityRank.Undefined;

		public MailingListField()
		{
		}

		#region Propertyes

		public PriorityRank PriorityRank
		{
			get { return _priorityRank; }
		}

		#endregion

		#region Protected member functions

		protected override Regex CreateParseRegex(Settings settings)
		{
			return new Regex("(?<mailingList>\\s+ (?<recipient> \\p{L}{8}))", RegexOptions);
		}
		protected override Regex CreateSearchRegex(Settings settings)
		{
			// Only the search pattern has the rank prefix. The parse pattern matches one
			// whitespace-led recipient at a time.
			return new Regex("(?<mailingList>(?<priorityRank> (СС|ДД|ФФ|ГГ|КК|SS|DD|FF|GG|KK))\\s+ (?<recipient> \\p{L}{8}))", RegexOptions);
		}
		protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
		{
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["mailingList"].Success)
			{
				return match.Groups["mailingList"].Index;
			}
			return -1;
		}
		protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
		{
			_priorityRank = PriorityRank.Undefined;

			// The end of the window is fixed once. For example, start 10 and length 30 give 40;
			// after a recipient ending at 22, the remaining length becomes 18.
			int lastIndex = startIndex + length;

			// The search regex is used here on purpose, because only it defines the priorityRank
			// group.
			Match match = GetSearchRegex(settings).Match(text, startIndex, length);

			Group groupPriorityRank = match.Groups["priorityRank"];
			if (groupPriorityRank.Success && groupPriorityRank.Length > 0)
			{
				_subfields.Add(Field.Create(groupPriorityRank, FieldType.PriorityRank));

				// ТОЛЬКО ОДНА ЗАГЛАВНАЯ БУКВА
				char chKey = groupPriorityRank.Value[0];

				// Only the first letter is compared. The first enum value, in enum order, whose
				// attachment contains it wins.
				string key = chKey.ToString();
				// ИЩЕМ ТАКУЮ КОМБИНАЦИЮ В ENUM
				foreach (PriorityRank priorityRank in EnumHandler.GetEnumValues(typeof(PriorityRank)))
				{
					// ПРОВЕРКА НА ВХОЖДЕНИЕ БУКВЫ В НАЗВАНИЕ РАНГА
					if (((String)EnumHandler.GetEnumAttachment(priorityRank)).Contains(key))
					{
						_priorityRank = priorityRank;
						break;
					}
				}
			}

			List<AftnAddress> agtnAddresses;
			// The shared list is copied under its lock, so the matching loop below works on a
			// snapshot and does not hold the lock.
			lock (AftnAddress.Addresses)
			{
				agtnAddresses = new List<AftnAddress>(AftnAddress.Addresses);
			}

			while ((match = parseRegex.Match(text, startIndex, length)).Success)
			{
				Field recipientField = Field.Create(match.Groups["recipient"], FieldType.Recipient);

				_subfields.Add(recipientField);

				// Tag is true only when the recipient text equals a known address exactly.
				if (!ReferenceEquals(null, agtnAddresses.Find(addr => addr.Address == recipientField.Value)))
				{
					recipientField.Tag = true;
				}
				else
				{
					recipientField.Tag = false;
				}

				// Moving the start past each recipient makes the loop find the next one. The loop
				// ends when no whitespace-plus-eight-letter sequence is left in the window.
				startIndex = recipientField.End;
				length = lastIndex - startIndex;
			}

			SetBySubfields(false, false, text);
		}

		#endregion
	}
}
