/*
 * Lists the purposes of airspace use, numbered 1 to 14. Each member's Description holds its number
 * as text, and its Attachment attribute holds the Russian wording of the purpose. Unlike the other
 * enums here, it has no TypeConverter.
 */
using System;
using BaseCommonLibrary;
using System.ComponentModel;
using System.Xml.Serialization;
namespace ZENDALOR
{
    [Serializable]
    public enum StatePriority
    {
        [Attachment("отражение воздушного нападения, предотвращение и прекращение нарушений Государственной границы Российской Федерации или вооруженного вторжения на территорию Российской Федерации")]
        [Description("1")]Defend = 1,
        [Attachment("оказание помощи при чрезвычайных ситуациях природного и техногенного характера")]
        [Description("2")]Emergency = 2,
        /// <summary>
        /// Some members list Description first and others Attachment first. Attribute order on a
        /// member has no effect, since both are attached either way.
        /// </summary>
        [Description("3")][Attachment("запуск, посадка, поиск и эвакуация космических аппаратов и их экипажей")]
        SpaceOps = 3,
        [Description("4")][Attachment("предотвращение и прекращение нарушений федеральных правил использования воздушного пространства")]
        ATMGuard = 4,
        [Attachment("выполнение полетов воздушных судов, в том числе в интересах обороноспособности и безопасности государства, или иная деятельность по использованию воздушного пространства, осуществляемые в соответствии с решениями Правительства Российской Федерации или в порядке, установленном Правительством Российской Федерации")]
        [Description("5")]NationalGuard = 5,
        [Description("6")][Attachment("выполнение полетов воздушных судов или иная деятельность по использованию воздушного пространства, осуществляемые в соответствии со специальными договорами")]
        SpecialFlights = 6,
        [Attachment("выполнение полетов воздушных судов государственной авиации при внезапных проверках боевой готовности, а также при перебазировании частей и подразделений государственной авиации")]
        [Description("7")]MilitaryAlertFlightsAndMoving = 7,
        [Description("8")][Attachment("осуществление регулярных воздушных перевозок пассажиров и багажа")]
        RegularPassangerFlights = 8,
        [Description("9")][Attachment("выполнение полетов воздушных судов государственной авиации")]
        MilitaryFlights = 9,
        [Attachment("выполнение полетов воздушных судов экспериментальной авиации")]
        [Description("10")]ExperimentalFlights = 10,
        [Description("11")][Attachment("осуществление регулярных воздушных перевозок грузов и почты")]
        RegularCargoFlights = 11,
        [Attachment("осуществление нерегулярных воздушных перевозок, выполнение авиационных работ")]
        [Description("12")]CharterAndWork = 12,
        [Description("13")][Attachment("проведение учебных, спортивных, демонстрационных и иных мероприятий")]
        StudySportDemo = 13,
        [Description("14")][Attachment("выполнение полетов воздушных судов или иная деятельность по использованию воздушного пространства, осуществляемые в целях удовлетворения потребностей граждан")]
        PersonalFlights = 14
    };
}
