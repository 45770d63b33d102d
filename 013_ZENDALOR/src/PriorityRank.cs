/*
 * Priority ranks starting at 1, each with a doubled-letter Description and a mixed Cyrillic-Latin
 * Attachment.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    [Serializable]
    public enum PriorityRank
    {
        [Description("СС")]
        [Attachment("СS")]
        SS = 1,
        [Description("ДД")]
        [Attachment("ДD")]
        DD,
        [Description("ФФ")]
        [Attachment("ФF")]
        FF,
        [Description("ГГ")]
        [Attachment("ГG")]
        GG,
        [Description("КК")]
        [Attachment("КK")]
        KK,
        /// <summary>
        /// Undefined follows KK and so takes 6; zero names no member.
        /// </summary>
        [Description("")]
        [Attachment("")]
        Undefined
    }
}
