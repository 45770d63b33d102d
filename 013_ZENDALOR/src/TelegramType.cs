/*
 * Lists the telegram kinds as an enum whose members carry metadata attributes. Each has a
 * Description with its short Cyrillic name and an Attachment text giving the Cyrillic and, for
 * most members, Latin spellings separated by a bar. Some also carry an Attachment2 rank. The enum
 * is serializable and bound to EnumTypeConverter, so other code can see both the numeric value and
 * the member name.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// тип телеграммы
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(EnumTypeConverter))]
	public enum TelegramType
	{
		/// <summary>
		/// Undefined is 0, the value of any TelegramType field that was never assigned, and its
		/// Description is "---". Only ten members carry Attachment2: this one, CNL, PLN and ARR
		/// with GG, and FPL, PPL, CHG, PPN, DEP and DLA with FF.
		/// </summary>
		[Description("---")]
        [Attachment2(PriorityRank.GG)]
        [Attachment("")]
		Undefined = 0,

		[Attachment("РЯС | RQS"), Description("РЯС")]
		RQS = 8,

		[Attachment("СПЛ | SPL"), Description("СПЛ")]
		SPL = 9,
		
		[Attachment2(PriorityRank.FF)]
        [Attachment("ФПЛ | FPL"), Description("ФПЛ")]
		FPL = 10,

        [Attachment2(PriorityRank.FF)]
		[Attachment("ППЛ | PPL"), Description("ППЛ")]
		PPL = 11,

		[Attachment("ЦХГ | CHG")]
        [Attachment2(PriorityRank.FF)]
		[Description("ЦХГ")]
		CHG = 12,
		
		[Attachment("ПЦХ | PCH"), Description("ПЦХ")]
		PCH = 13,

        [Attachment("ЦНЛ | CNL")]
        [Attachment2(PriorityRank.GG)]
		[Description("ЦНЛ")]
		CNL = 14,
		
		/// <summary>
		/// PCN, PLP, PRC, PLR and the members from AER to MPL list only a Cyrillic spelling in
		/// Attachment, while ACK, REJ, MAN and CPR list only a Latin one.
		/// </summary>
		[Attachment("ПЦН"), Description("ПЦН")]
		PCN = 15,
		
		[Attachment("ППН | PPN")]
        [Attachment2(PriorityRank.FF)]
		[Description("ППН")]
		PPN = 16,
		
		[Attachment("УЛС | ULS"), Description("УЛС")]
		ULS = 17,
		
		[Attachment("ПЛН | PLN")]
        [Attachment2(PriorityRank.GG)]
		[Description("ПЛН")]
		PLN = 18,

        [Attachment("СВР | SVR"), Description("СВР")]
        SVR = 19,
        
        [Attachment("ЦПЛ | CPL"), Description("ЦПЛ")]
        CPL = 20,
		
		[Attachment("ЕСТ | EST"), Description("ЕСТ")]
		EST = 21,
		
		[Attachment("ЦДН | CDN"), Description("ЦДН")]
		CDN = 22,
		
		[Attachment("АЦП | ACP"), Description("АЦП")]
		ACP = 23,
		
		[Attachment("ЛАМ | LAM"), Description("ЛАМ")]
		LAM = 24,
		
        [Attachment2(PriorityRank.FF)]
		[Attachment("ДЕП | DEP"), Description("ДЕП")]
		DEP = 25,
		
        [Attachment2(PriorityRank.FF)]
		[Attachment("ДЛА | DLA"), Description("ДЛА")]
		DLA = 26,

        [Attachment2(PriorityRank.GG)]
		[Attachment("АРР | ARR"), Description("АРР")]
		ARR = 27,

        [Attachment("СРЯ | SRQ"), Description("СРЯ")]
        SRQ = 28,

        [Attachment("СЛТ | SLT"), Description("СЛТ")]
        SLT = 29,

		[Attachment("СЛП | SLP"), Description("СЛП")]
		SLP = 30,
		
		[Attachment("ФЛИ | FLI"), Description("ФЛИ")]
		FLI = 31,
		
		[Attachment("ФЛА | FLA"), Description("ФЛА")]
		FLA = 32,
		
		[Attachment("АПЗ | APZ"), Description("АПЗ")]
		APZ = 33,
		
		[Attachment("АПВ | APV"), Description("АПВ")]
		APV = 34,
		
		[Attachment("РТС | RTS"), Description("РТС")]
		RTS = 35,
		
		[Attachment("РДР | RDR"), Description("РДР")]
		RDR = 36,
		
		[Attachment("РМС | RMS"), Description("РМС")]
		RMS = 37,
		
		[Attachment("РЖМ | RVM"), Description("РЖМ")]
		RVM = 38,
		
		[Attachment("РЖИ | RVI"), Description("РЖИ")]
		RVI = 39,
		
		[Attachment("РТО | RTO"), Description("РТО")]
		RTO = 40,
		
		[Attachment("СЦН | SCN"), Description("СЦН")]
		SCN = 41,
		
		[Attachment("АНМ | ANM"), Description("АНМ")]
		ANM = 42,
		
		[Attachment("СПС | SPS"), Description("СПС")]
		SPS = 43,
		
		[Attachment("САМ | SAM"), Description("САМ")]
		SAM = 44,
		
		/// <summary>
		/// Values are not contiguous and several are negative (NOTAM -8, SVC -4, CRP -23, RPL -24,
		/// UTP -100, PLR -101, AHR -102), so no code may assume a range. A new member needs an
		/// unused value, since a duplicate would make two names share one value.
		/// </summary>
		[Attachment("НОТАМ | NOTAM"), Description("НОТАМ")]
		NOTAM = -8,

        [Attachment("ACK"), Description("ACK")]
        ACK = 73,

        [Attachment("REJ"), Description("REJ")]
        REJ = 74,

        [Attachment("MAN"), Description("MAN")]
        MAN = 75,

		[Attachment("ПЛС | PLS"), Description("ПЛС")]
		PLS = 78,
		
		[Attachment("ПЛП"), Description("ПЛП")]
		PLP = 79,
			
		[Attachment("ПРЦ"), Description("ПРЦ")]
		PRC = 80,

        [Attachment("РПЛ | RPL"), Description("РПЛ")]
        RPL = -24,

        /// <summary>
        /// Read as a regular expression, this verbatim text also matches the pair ЦНЛ-РПЛ or
        /// CNL-RPL with any whitespace around the hyphen, so CRP covers more text than its own two
        /// spellings.
        /// </summary>
        [Attachment(@"ЦРП | CRP | (ЦНЛ | CNL) \s* - \s* (РПЛ | RPL)"), Description("ЦРП")]
        CRP = -23,

        [Attachment("УТП | UTP"), Description("УТП")]
        UTP = -100,

        [Attachment("ПЛР"), Description("ПЛР")]
        PLR = -101,

        [Attachment("СЖЦ | SVC"), Description("СЖЦ")]
        SVC = -4,

        [Attachment(@"AHR | АХР"), Description("АХР")]
        AHR = -102,

		[Attachment("АЭР"), Description("АЭР")]
		AER = 66,

        [Attachment("ШАР"), Description("ШАР")]
        SHAR = 67,

		[Attachment("СПВ"), Description("СПВ")]
		SPV = 68,

		[Attachment("РЦФ"), Description("РЦФ")]
		RCF = 69,

		[Attachment("АЛР"), Description("АЛР")]
		ALR = 70,

		[Attachment("АНП"), Description("АНП")]
		ANP = 71,

		[Attachment("АНВ"), Description("АНВ")]
		ANV = 72,

		[Attachment("ТВС"), Description("ТВС")]
		TVS = 81,

		[Attachment("АРД"), Description("АРД")]
		ARD = 82,

		[Attachment("КМП"), Description("КМП")]
		KMP = 83,

		[Attachment("ТВТ"), Description("ТВТ")]
		TVT = 84,

		[Attachment("СГМ"), Description("СГМ")]
		SGM = 85,
		
		[Attachment("ТРС"), Description("ТРС")]
		TRS = 86,

		[Attachment("МПЛ"), Description("МПЛ")]
		MPL = 87,

		/// <summary>
		/// CPR, value 88, is a different member from CRP, value -23, despite the similar name.
		/// </summary>
		[Attachment("CPR"), Description("CPR")]
		CPR = 88
	}
}
