using System;
namespace ZENDALOR
{
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using BaseCommonLibrary;

    /// <summary>Тип объекта карты</summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum GisMapObjectType
    {
        /// <summary>Тип не определен</summary>
        [Attachment("Тип не определен")]
        [Description("")]
        None,

        /// <summary>Шоссе</summary>
        [Attachment("Дороги")]
        [Description("Шоссе")]
        Highway,

        /// <summary>Грунтовая дорога</summary>
        [Attachment("Дороги")]
        [Description("Грунтовая дорога")]
        EarthRoad,

        /// <summary>Улучшенная грунтовая дорога</summary>
        [Attachment("Дороги")]
        [Description("Улучшенная грунтовая дорога")]
        ImproveEarthRoad,

        /// <summary>Железная дорога</summary>
        [Attachment("Дороги")]
        [Description("Железная дорога")]
        Railroad,

        /// <summary>Озеро</summary>
        [Attachment("Озера")]
        [Description("Озеро")]
        Lake,

        /// <summary>Остров</summary>
        [Attachment("Острова")]
        [Description("Остров")]
        Island,

        /// <summary>Лес</summary>
        [Attachment("Леса")]
        [Description("Лес")]
        Forest,

        /// <summary>
        /// Low forest shares the "Леса" group with Forest but has its own label, so a list or
        /// property editor shows the two as separate entries. Values in this enum are implicit and
        /// follow declaration order: None is 0, Forest 7 and LowForest 8. Inserting or reordering a
        /// member shifts every later number and changes what stored or serialized values mean. New
        /// kinds belong at the end, after Captions.
        /// </summary>
        [Attachment("Леса")]
        [Description("Мелколесье")]
        LowForest,

        /// <summary>Населенный пункт</summary>
        [Attachment("Населенные пункты")]
        [Description("Населенный пункт")]
        Settlement,
        /// <summary>Населенный пункт</summary>
        [Attachment("Населенные пункты")]
        [Description("Населенный пункт")]
        Quarter,

        /// <summary>Строение</summary>
        [Attachment("Строения")]
        [Description("Строение")]
        Building,

        /// <summary>Река/канал</summary>
        [Attachment("Реки")]
        [Description("Река/канал")]
        River,

        /// <summary>Море/океан</summary>
        [Attachment("Моря и океаны")]
        [Description("Море/океан")]
        SeaOrOcean,

        /// <summary>Газопровод</summary>
        [Attachment("Газопроводы")]
        [Description("Газопровод")]
        GasPipeline,

        /// <summary>Нефтепровод</summary>
        [Attachment("Нефтепроводы")]
        [Description("Нефтепровод")]
        OilPipeline,

        /// <summary>Линия электропередач</summary>
        [Attachment("Линии электропередач")]
        [Description("Линия электропередач")]
        TransmissionFacilities,

        /// <summary>Просека</summary>
        [Attachment("Просеки")]
        [Description("Просека")]
        Glade,

        /// <summary>Мост</summary>
        [Attachment("Мосты")]
        [Description("Мост")]
        Bridge,

        /// <summary>Изолиния</summary>
        [Attachment("Изолинии")]
        [Description("Изолиния")]
        Isoline,

        /// <summary>Скала</summary>
        [Attachment("Скалы")]
        [Description("Скала")]
        Rock,

        /// <summary>Болото</summary>
        [Attachment("Болота")]
        [Description("Болото")]
        Bog,

        /// <summary>Надпись</summary>
        [Attachment("Надписи")]
        [Description("Надпись")]
        Captions
    }
}
