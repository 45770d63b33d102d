/*
 * Lists the workplace kinds as bit flags. Each member carries three attribute values: a display
 * text in Attachment, the same text in Description, and an XML file name in Attachment2, all read
 * per member by other code. Members can be OR-ed together, for example MessageProcessing | RPL =
 * 3, to describe a workplace that holds several roles.
 */
namespace ZENDALOR
{
    using System;
    using System.ComponentModel;
    using BaseCommonLibrary;

    /// <summary>
    /// With Flags, Enum.ToString lists combined values by member name, e.g. 3 prints as
    /// "MessageProcessing, RPL"; text conversion is handed to EnumTypeConverter.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    [Flags]
    public enum WorkplaceType
    {
        /// <summary>
        /// Zero sets no bit, so HasFlag(Default) is true for every value; compare with Default by
        /// equality instead.
        /// </summary>
        [Attachment("АРМ")]
        [Description("АРМ")]
        [Attachment2("struct.xml")]
        Default = 0,

        [Attachment("КСА ПИВП ГЦ - АРМ ЦСОПП")]
        [Description("КСА ПИВП ГЦ - АРМ ЦСОПП")]
        [Attachment2("struct_MessageProcessing.xml")]
        MessageProcessing = 1,

        [Attachment("КСА ПИВП ГЦ - АРМ РПЛ")]
        [Description("КСА ПИВП ГЦ - АРМ РПЛ")]
        [Attachment2("struct_RPL.xml")]
        RPL = 2,

        [Attachment("КСА ПИВП ГЦ - Штурман")]
        [Description("КСА ПИВП ГЦ - Штурман")]
        [Attachment2("struct_Navigator.xml")]
        Navigator = 4,

        [Attachment("КСА ПИВП ГЦ - Внетрассовый сектор")]
        [Description("КСА ПИВП ГЦ - Внетрассовый сектор")]
        [Attachment2("struct_OffRoutes.xml")]
        OffRoutes = 8,

        [Attachment("КСА ПИВП ГЦ - Стратег ОПВД")]
        [Description("КСА ПИВП ГЦ - Стратег ОПВД")]
        [Attachment2("struct_OpvdStrategic.xml")]
        OpvdStrategic = 16,

        [Attachment("КСА ПИВП ГЦ - Предтактик ОПВД")]
        [Description("КСА ПИВП ГЦ - Предтактик ОПВД")]
        [Attachment2("struct_OpvdPretactic.xml")]
        OpvdPretactic = 32,

        [Attachment("КСА ПИВП ГЦ - Тактик ОПВД")]
        [Description("КСА ПИВП ГЦ - Тактик ОПВД")]
        [Attachment2("struct_OpvdTactic.xml")]
        OpvdTactic = 64,

        [Attachment("КСА ПИВП ГЦ - Посттактик ОПВД")]
        [Description("КСА ПИВП ГЦ - Посттактик ОПВД")]
        [Attachment2("struct_OpvdPostactic.xml")]
        OpvdPostactic = 128,

        /// <summary>
        /// The bit for 256 is not used here, so values jump from 128 to 512; a new member must take
        /// a power of two that no member already uses.
        /// </summary>
        [Attachment("КСА ПИВП ГЦ - АРМ Взаимодействия")]
        [Description("КСА ПИВП ГЦ - АРМ Взаимодействия")]
        [Attachment2("struct_Interaction.xml")]
        Interaction = 512,

        [Attachment("КСА ПИВП МДП")]
        [Description("КСА ПИВП МДП")]
        [Attachment2("struct_OBREREN.xml")]
        OBREREN = 1024,

        /// <summary>
        /// The bit for 2048 is also unused between OBREREN and ARMGC.
        /// </summary>
        [Attachment("АРМ ПИВ ГЦ")]
        [Description("АРМ ПИВ ГЦ")]
        [Attachment2("struct_ARMGC.xml")]
        ARMGC = 4096,

        [Attachment("АРМ ПИВ ЗЦ/УРЦ")]
        [Description("АРМ ПИВ ЗЦ/УРЦ")]
        [Attachment2("struct_ARMZCUC.xml")]
        ARMZCUC = 8192, 

        [Attachment("АРМ ПИВ РЦ")]
        [Description("АРМ ПИВ РЦ")]
        [Attachment2("struct_ARMRC.xml")]
        ARMRC = 16384,

        [Attachment("АРМ ПИВ МДП")]
        [Description("АРМ ПИВ МДП")]
        [Attachment2("struct_ARMMDP.xml")]
        ARMMDP = 32768,

        [Attachment("АРМ ПИВ АДП")]
        [Description("АРМ ПИВ АДП")]
        [Attachment2("struct_ARMADP.xml")]
        ARMADP = 65536,

        /// <summary>
        /// Has the same Attachment2 file name as MessageProcessing, so a lookup by that file name
        /// cannot tell the two apart.
        /// </summary>
        [Attachment("КСА ПИВП ГЦ - АРМ ЦСОПП Сервер")]
        [Description("КСА ПИВП ГЦ - АРМ ЦСОПП Сервер")]
        [Attachment2("struct_MessageProcessing.xml")]
        MessageProcessingServer = 131072,

        /// <summary>
        /// The highest bit, 2^18, which still fits the default int type; shares "struct.xml" with
        /// Default.
        /// </summary>
        [Attachment("Имитатор приема телеграмм")]
        [Description("Имитатор приема телеграмм")]
        [Attachment2("struct.xml")]
        TelegramSimulator = 262144
    }
}
