/*
 * Enumerates onboard surveillance equipment codes as a serializable enum bound to
 * EnumTypeConverter. It has a type-level Attachment, and each member has an Attachment naming its
 * equipment group plus a Russian Description of the capability. Values run without gaps from 0x00
 * to 0x11, and the members of each group sit in one contiguous range.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// The enum-level Attachment is SUR, separate from the group texts that each member carries.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    [Attachment("SUR")]
    public enum VrlEquipmentType
    {
        /// <summary>
        /// N is 0, the value an unassigned field holds, and its Description covers absent or
        /// unserviceable equipment for the route.
        /// </summary>
        [Attachment("")]
        [Description("в случае отсутствия или неисправности бортового оборудования наблюдения для данного маршрута полета")]
        N = 0x00,

        /// <summary>
        /// A and C share the group text for modes A and C; the Description of C adds mode C to mode
        /// A.
        /// </summary>
        [Attachment("ВОРЛ режимов А и С")]
        [Description("приемоответчик – режим А (4 цифры – 4096 кодов)")]
        A = 0x01,

        [Attachment("ВОРЛ режимов А и С")]
        [Description("приемоответчик – режим А (4 цифры – 4096 кодов) и режим С")]
        C = 0x02,

        /// <summary>
        /// E through X, values 0x03 to 0x09, form the mode S group; their Descriptions differ in
        /// whether identity, pressure altitude, ADS-B and enhanced surveillance are included.
        /// </summary>
        [Attachment("ВОРЛ режима S")]
        [Description("приемоответчик – режим S с возможностью передачи опознавательного индекса воздушного судна, данных о барометрической высоте и удлиненного самогенерируемого сигнала (ADS-B)")]
        E = 0x03,

        [Attachment("ВОРЛ режима S")]
        [Description("приемоответчик – режим S с возможностью передачи опознавательного индекса воздушного судна, данных о барометрической высоте и возможностью усовершенствованного наблюдения")]
        H = 0x04,

        [Attachment("ВОРЛ режима S")]
        [Description("приемоответчик – режим S с возможностью передачи опознавательного индекса воздушного судна, но без передачи данных о барометрической высоте")]
        I = 0x05,

        [Attachment("ВОРЛ режима S")]
        [Description("приемоответчик – режим S с возможностью передачи опознавательного индекса воздушного судна, данных о барометрической высоте, удлиненного самогенерируемого сигнала (ADS-B) и возможностью усовершенствованного наблюдения")]
        L = 0x06,

        [Attachment("ВОРЛ режима S")]
        [Description("приемоответчик – режим S с возможностью передачи данных о барометрической высоте, но без передачи опознавательного индекса воздушного судна")]
        P = 0x07,

        [Attachment("ВОРЛ режима S")]
        [Description("приемоответчик – режим S с возможностью передачи опознавательного индекса воздушного судна и данных о барометрической высоте")]
        S = 0x08,

        [Attachment("ВОРЛ режима S")]
        [Description("приемоответчик – режим S, без возможности передачи опознавательного индекса воздушного судна и данных о барометрической высоте")]
        X = 0x09,

        /// <summary>
        /// B1 to V2, values 0x0a (10) to 0x0f (15), form the ADS-B group as out and out-plus-in
        /// pairs over 1090 MHz, UAT and VDL mode 4.
        /// </summary>
        [Attachment("АЗН – В (ADS-B)")]
        [Description("ADS-B с возможностью ADS-B \"out\" на выделенной частоте 1090 МГц")]
        B1 = 0x0a,

        [Attachment("АЗН – В (ADS-B)")]
        [Description("ADS-B с возможностями ADS-B \"out\" и \"in\" на выделенной частоте 1090 МГц")]
        B2 = 0x0b,

        [Attachment("АЗН – В (ADS-B)")]
        [Description("возможности ADS-B \"out\" при использовании UAT")]
        U1 = 0x0c,

        [Attachment("АЗН – В (ADS-B)")]
        [Description("возможности ADS-B \"out\" и \"in\" при использовании UAT")]
        U2 = 0x0d,

        [Attachment("АЗН – В (ADS-B)")]
        [Description("возможности ADS-B \"out\" при использовании VDL режима 4")]
        V1 = 0x0e,

        [Attachment("АЗН – В (ADS-B)")]
        [Description("возможности ADS-B \"out\" и \"in\" при использовании VDL режима 4")]
        V2 = 0x0f,

        /// <summary>
        /// D1 (0x10, 16) and G1 (0x11, 17) form the ADS-C group and close the enum, so the next
        /// free value without a gap is 0x12.
        /// </summary>
        [Attachment("АЗН – К (ADS-С)")]
        [Description("ADS-С с возможностями FANS 1/А")]
        D1 = 0x10,

        [Attachment("АЗН – К (ADS-С)")]
        [Description("ADS-С с возможностями ATN")]
        G1 = 0x11,
    }
}
