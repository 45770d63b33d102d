namespace ZENDALOR.NHibernateModel.OBREREN
{
    using System;
    using NHibernate;
    using NHibernate.Type;
    using System.Xml.Linq;
    using Iesi.Collections;
    using ZENDALOR.NHibernateModel.OBREREN;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public  partial class TblMsg 
    {
    /// <summary>
    /// Идентификатор. является единственным идентификатором сообщения на все время его жизни
    /// </summary>
        public virtual int KeyId
        {
            get;
            set;
        }
    /// <summary>
    /// тип сообщения ( информация, запрос, ответ)
    /// </summary>
        public virtual string MsgType
        {
            get;
            set;
        }
    /// <summary>
    /// вид сообщения (общее, типовое, свободное, адресное)
    /// </summary>
        public virtual string KindMsg
        {
            get;
            set;
        }
    /// <summary>
    /// Состояние входящего 	IN 	сообщения
    /// состояние исходящего 	SEND 	сообщения
    /// Если версия 2 - то состояния:  #  MsgSend, MsgReceive
    /// </summary>
        public virtual string MsgStatus
        {
            get;
            set;
        }
    /// <summary>
    /// DATETIME_PRM
    /// </summary>
        public virtual DateTime? DatetimePrm
        {
            get;
            set;
        }
    /// <summary>
    /// DATETIME_PRD
    /// </summary>
        public virtual DateTime? DatetimePrd
        {
            get;
            set;
        }
    /// <summary>
    /// ключ канала #
    /// </summary>
        public virtual int KeyChannel
        {
            get;
            set;
        }
    /// <summary>
    /// Битовая маска для алгоритмов
    /// </summary>
        public virtual int? MsgFlags
        {
            get;
            set;
        }
    /// <summary>
    /// вид канала OP_VHOD OP_VIHOD
    /// </summary>
        public virtual string OpChannel
        {
            get;
            set;
        }
    /// <summary>
    /// #Уникальный порядковый номер сообщения (для телетайпной и факсимильной связи)
    /// </summary>
        public virtual short? Kn
        {
            get;
            set;
        }
    /// <summary>
    /// #Индекс многоадресной строки, для мультиадресного сообщения содержит номер коллективного адреса
    /// </summary>
        public virtual string AdvMark
        {
            get;
            set;
        }
    /// <summary>
    /// #Строка стандарта телеграфной связи с требуемой категории и уровня важности
    /// </summary>
        public virtual string StrRating
        {
            get;
            set;
        }
    /// <summary>
    /// #Строка адресов получателей и Адрес отправителя сообщения
    /// </summary>
        public virtual string StrAdrs
        {
            get;
            set;
        }
    /// <summary>
    /// #Строка даты и времени сообщения
    /// </summary>
        public virtual string StrDatetime
        {
            get;
            set;
        }
    /// <summary>
    /// #Строка, в которой записана терминальная надпись отправителя, Строка стандарта телеграфной связи та же разметка. номер конца линии телетайпной или факсимильной связи, на которую должно производиться отправление
    /// </summary>
        public virtual string StrOtpr
        {
            get;
            set;
        }
    /// <summary>
    /// #Строка, в которой записана терминальная надпись отправителя и номер конца линии телетайп- ной или факсимильной связи, на которую должно производиться отправление
    /// </summary>
        public virtual string SlgInfoField
        {
            get;
            set;
        }
    /// <summary>
    /// #Текст сообщения не включая все служебные поля сообщения
    /// </summary>
        public virtual string MsgText
        {
            get;
            set;
        }
    /// <summary>
    /// #Строка всех полей и текста сообщения, полностью готового к выдаче
    /// </summary>
        public virtual string FullText
        {
            get;
            set;
        }
    /// <summary>
    /// Момент последнего изменения записи
    /// </summary>
        public virtual DateTime? LastUpdate
        {
            get;
            set;
        }
    /// <summary>
    /// Ключ. Хранит идентификатор для контрольных ссылок.
    /// </summary>
        public virtual int? OrigKeyId
        {
            get;
            set;
        }
    /// <summary>
    /// #
    /// Ключ для писем на/от РосАвиа
    /// </summary>
        public virtual int? AdexpKey
        {
            get;
            set;
        }
    /// <summary>
    /// имя обработчика ТШ без расширения
    /// </summary>
        public virtual string ArmProcess
        {
            get;
            set;
        }
        internal static XDocument MappingXml
        {
            get{
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(TblMsg).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel.OBREREN'
                   >
  <class name='TblMsg'
         table='`tbl_msg`'
         >
    <id name='KeyId'
        column='`key_id`'
        >
      <generator class='native'>
      </generator>
    </id>
    <property name='MsgType'
              column='`msg_type`'
              />
    <property name='KindMsg'
              column='`kind_msg`'
              />
    <property name='MsgStatus'
              column='`msg_status`'
              />
    <property name='DatetimePrm'
              column='`datetime_prm`'
              />
    <property name='DatetimePrd'
              column='`datetime_prd`'
              />
    <property name='KeyChannel'
              column='`key_channel`'
              />
    <property name='MsgFlags'
              column='`msg_flags`'
              />
    <property name='OpChannel'
              column='`op_channel`'
              />
    <property name='Kn'
              column='`Kn`'
              />
    <property name='AdvMark'
              column='`adv_mark`'
              />
    <property name='StrRating'
              column='`str_rating`'
              />
    <property name='StrAdrs'
              column='`str_adrs`'
              />
    <property name='StrDatetime'
              column='`str_datetime`'
              />
    <property name='StrOtpr'
              column='`str_otpr`'
              />
    <property name='SlgInfoField'
              column='`slg_info_field`'
              />
    <property name='MsgText'
              column='`msg_text`'
              />
    <property name='FullText'
              column='`full_text`'
              />
    <property name='LastUpdate'
              column='`last_update`'
              />
    <property name='OrigKeyId'
              column='`orig_key_id`'
              />
    <property name='AdexpKey'
              column='`adexp_key`'
              />
    <property name='ArmProcess'
              column='`arm_process`'
              />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
