namespace ZENDALOR.NHibernateModel.OBREREN
{
    using System;
    using NHibernate;
    using NHibernate.Type;
    using System.Xml.Linq;
    using Iesi.Collections;
    using ZENDALOR.NHibernateModel.OBREREN;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public  partial class TblQueue 
    {
    /// <summary>
    /// Идентификатор
    /// </summary>
        public virtual uint KeyId
        {
            get;
            set;
        }
    /// <summary>
    /// идентификатор канала
    /// </summary>
        public virtual int? KeyChannel
        {
            get;
            set;
        }
    /// <summary>
    /// идентификатор сообщения
    /// </summary>
        public virtual int? MsgId
        {
            get;
            set;
        }
    /// <summary>
    /// контрольная строка (для выдачи на телетайп)
    /// </summary>
        public virtual short? Rating
        {
            get;
            set;
        }
    /// <summary>
    /// состояние сообщения для ушедших в свой адрес
    /// </summary>
        public virtual string TxState
        {
            get;
            set;
        }
    /// <summary>
    /// Индекс многоадресной строки
    /// </summary>
        public virtual string AdvText
        {
            get;
            set;
        }
    /// <summary>
    /// Текст сообщения
    /// </summary>
        public virtual string OutText
        {
            get;
            set;
        }
    /// <summary>
    /// UTC datetime
    /// </summary>
        public virtual DateTime? DateSend
        {
            get;
            set;
        }
    /// <summary>
    /// Требуется удалить сообщение, выданное из исходящей очереди
    /// </summary>
        public virtual sbyte? AutoDelete
        {
            get;
            set;
        }
        internal static XDocument MappingXml
        {
            get{
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(TblQueue).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel.OBREREN'
                   >
  <class name='TblQueue'
         table='`tbl_queue`'
         >
    <id name='KeyId'
        column='`key_id`'
        >
      <generator class='native'>
      </generator>
    </id>
    <property name='KeyChannel'
              column='`key_channel`'
              />
    <property name='MsgId'
              column='`msg_id`'
              />
    <property name='Rating'
              column='`Rating`'
              />
    <property name='TxState'
              column='`tx_state`'
              />
    <property name='AdvText'
              column='`adv_text`'
              />
    <property name='OutText'
              column='`out_text`'
              />
    <property name='DateSend'
              column='`date_send`'
              />
    <property name='AutoDelete'
              column='`auto_delete`'
              />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
