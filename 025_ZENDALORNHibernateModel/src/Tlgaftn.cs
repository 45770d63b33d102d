using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Serialization;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;

namespace ZENDALOR.NHibernateModel
{
    /// <summary>
    /// TLG/AFTN телеграммы
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
    public class Tlgaftn
    {
        
        /// <summary>
        /// id записи
        /// </summary>
        public virtual decimal TlgaftnId { get; set; }
        
        /// <summary>
        /// id типа телеграммы
        /// </summary>
        public virtual decimal? TlgtypesId { get; set; }
        
        /// <summary>
        /// Номер РД
        /// </summary>
        public virtual string Numberrd { get; set; }
        
        /// <summary>
        /// Дата телеграммы
        /// </summary>
        public virtual DateTime? Tlgdate { get; set; }
        
        /// <summary>
        /// Следующая дата телеграммы
        /// </summary>
        public virtual DateTime? Nextdate { get; set; }
        
        /// <summary>
        /// Время телеграммы
        /// </summary>
        public virtual string Headertime { get; set; }
        
        /// <summary>
        /// Код канала, по которому получено сообщение
        /// </summary>
        public virtual string Channelmark { get; set; }
        
        /// <summary>
        /// Адрес AFTN
        /// </summary>
        public virtual string Aftnaddress { get; set; }
        
        /// <summary>
        /// Номер канала в Трафаретке
        /// </summary>
        public virtual string Channelnumber { get; set; }
        
        /// <summary>
        /// Статус телеграммы
        /// </summary>
        public virtual string Tlgstatus { get; set; }
        
        /// <summary>
        /// Исходное телеграммы
        /// </summary>
        public virtual string Sourcemessage { get; set; }
        
        /// <summary>
        /// Исходное текста телеграммы
        /// </summary>
        public virtual string Beginsourcemessage { get; set; }
        
        /// <summary>
        /// Разбор с помощью маски (регистр символов)
        /// </summary>
        public virtual bool? Charregister { get; set; }
        
        /// <summary>
        /// Категория срочности
        /// </summary>
        public virtual string Categoryquickly { get; set; }
        
        /// <summary>
        /// Строка адреса
        /// </summary>
        public virtual string Addressline { get; set; }
        
        /// <summary>
        /// Номер процесса обработки телеграммы
        /// </summary>
        public virtual decimal? Tlgprocess { get; set; }
        
        /// <summary>
        /// ID телеграфного сервера, с которого получена телеграмма
        /// </summary>
        public virtual decimal? Aftnserverid { get; set; }
        
        /// <summary>
        /// Дата вылета
        /// </summary>
        public virtual DateTime? FlyDate { get; set; }
        
        /// <summary>
        /// Межполетное сообщение
        /// </summary>
        public virtual bool? Isinterflight { get; set; }
        
        /// <summary>
        /// Пользователь, добавивший запись
        /// </summary>
        public virtual string Username { get; set; }
        
        /// <summary>
        /// Дата внесения записи
        /// </summary>
        public virtual DateTime? Updatedate { get; set; }
        
        /// <summary>
        /// тип сообщения (ATS/NonATS)
        /// </summary>
        public virtual int? Tlgaddtype { get; set; }

        /// <summary>
        /// Persistent field for <see cref="PlanTlgs"/> property
        /// </summary>
        private IList<PlanTlg> _planTlgs = new List<PlanTlg>();

        /// <summary>
        /// ТИП СВЯЗИ: one-to-many&lt;br>
        /// Hibernate mapping: 
        ///             property="PlanTlgs" type="PlanTlg", table="PLAN_TLG"
        /// 
        /// </summary>
        public virtual IList<PlanTlg> PlanTlgs
        {
            get
            {
                return this._planTlgs;
            }
            set
            {
                this._planTlgs = value;
            }
        }
        /// <summary>
        /// Persistent field for <see cref="Tlgqueues"/> property
        /// </summary>
        private IList<Tlgqueue> _tlgqueues = new List<Tlgqueue>();

        /// <summary>
        /// ТИП СВЯЗИ: one-to-many&lt;br>
        /// Hibernate mapping: 
        ///             property="Tlgqueues" type="Tlgqueue", table="TLGQUEUE"
        /// 
        /// </summary>
        public virtual IList<Tlgqueue> Tlgqueues
        {
            get
            {
                return this._tlgqueues;
            }
            set
            {
                this._tlgqueues = value;
            }
        }
        /// <summary>
        /// Persistent field for <see cref="Trnsmsgs"/> property
        /// </summary>
        private IList<Trnsmsg> _trnsmsgs = new List<Trnsmsg>();

        /// <summary>
        /// ТИП СВЯЗИ: one-to-many&lt;br>
        /// Hibernate mapping: 
        ///             property="Trnsmsgs" type="Trnsmsg", table="TRNSMSG"
        /// 
        /// </summary>
        public virtual IList<Trnsmsg> Trnsmsgs
        {
            get
            {
                return this._trnsmsgs;
            }
            set
            {
                this._trnsmsgs = value;
            }
        }
        /// <summary>
        /// Persistent field for <see cref="ClientgrpTlgs"/> property
        /// </summary>
        private IList<ClientgrpTlg> _clientgrpTlgs = new List<ClientgrpTlg>();

        /// <summary>
        /// ТИП СВЯЗИ: one-to-many&lt;br>
        /// Hibernate mapping: 
        ///             property="ClientgrpTlgs" type="ClientgrpTlg", table="CLIENTGRP_TLG"
        /// 
        /// </summary>
        public virtual IList<ClientgrpTlg> ClientgrpTlgs
        {
            get
            {
                return this._clientgrpTlgs;
            }
            set
            {
                this._clientgrpTlgs = value;
            }
        }
        /// <summary>
        /// Persistent field for <see cref="Adrtlgs"/> property
        /// </summary>
        private IList<Adrtlg> _adrtlgs = new List<Adrtlg>();

        /// <summary>
        /// ТИП СВЯЗИ: one-to-many&lt;br>
        /// Hibernate mapping: 
        ///             property="Adrtlgs" type="Adrtlg", table="ADRTLG"
        /// 
        /// </summary>
        public virtual IList<Adrtlg> Adrtlgs
        {
            get
            {
                return this._adrtlgs;
            }
            set
            {
                this._adrtlgs = value;
            }
        }
        /// <summary>
        /// Persistent field for <see cref="RplTlgs"/> property
        /// </summary>
        private IList<RplTlg> _rplTlgs = new List<RplTlg>();

        /// <summary>
        /// ТИП СВЯЗИ: one-to-many&lt;br>
        /// Hibernate mapping: 
        ///             property="RplTlgs" type="RplTlg", table="RPL_TLG"
        /// 
        /// </summary>
        public virtual IList<RplTlg> RplTlgs
        {
            get
            {
                return this._rplTlgs;
            }
            set
            {
                this._rplTlgs = value;
            }
        }
        /// <summary>
        /// Persistent field for <see cref="Msgdiags"/> property
        /// </summary>
        private IList<Msgdiag> _msgdiags = new List<Msgdiag>();

        /// <summary>
        /// ТИП СВЯЗИ: one-to-many&lt;br>
        /// Hibernate mapping: 
        ///             property="Msgdiags" type="Msgdiag", table="MSGDIAG"
        /// 
        /// </summary>
        public virtual IList<Msgdiag> Msgdiags
        {
            get
            {
                return this._msgdiags;
            }
            set
            {
                this._msgdiags = value;
            }
        }
        /// <summary>
        /// Persistent field for <see cref="Notamobjs"/> property
        /// </summary>
        private IList<Notamobj> _notamobjs = new List<Notamobj>();

        /// <summary>
        /// ТИП СВЯЗИ: one-to-many&lt;br>
        /// Hibernate mapping: 
        ///             property="Notamobjs" type="Notamobj", table="NOTAMOBJ"
        /// 
        /// </summary>
        public virtual IList<Notamobj> Notamobjs
        {
            get
            {
                return this._notamobjs;
            }
            set
            {
                this._notamobjs = value;
            }
        }
        /// <summary>
        /// Persistent field for <see cref="Tlgtypes"/> property
        /// </summary>
        private Tlgtype _tlgtypes;

        /// <summary>
        /// ТИП СВЯЗИ: many-to-one&lt;br>
        /// Hibernate mapping: 
        ///             property="Tlgtypes" type="Tlgtype", table="TLGTYPES"
        /// 
        /// </summary>
        public virtual Tlgtype Tlgtypes
        {
            get
            {
                return this._tlgtypes;
            }
            set
            {
                this._tlgtypes = value;
            }
        }

        /// <summary>
        /// Persisted (NH Mapping) XML
        /// </summary>
        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version=""1.0"" encoding=""utf-8"" ?>
<hibernate-mapping xmlns=""urn:nhibernate-mapping-2.2""
                   assembly=""" + typeof(Tlgaftn).Assembly.GetName().Name + @"""
                   namespace=""ZENDALOR.NHibernateModel""
                   schema=""RUSPPVD""
                   >
  <class name=""Tlgaftn""
         table=""TLGAFTN""
         >
    <id name=""TlgaftnId""
        column=""TLGAFTN_ID""
        >
      <generator class=""assigned"">
      </generator>
    </id>
    <property name=""TlgtypesId""
              column=""TLGTYPES_ID""
              />
    <property name=""Numberrd""
              column=""NUMBERRD""
              />
    <property name=""Tlgdate""
              column=""TLGDATE""
              />
    <property name=""Nextdate""
              column=""NEXTDATE""
              />
    <property name=""Headertime""
              column=""HEADERTIME""
              />
    <property name=""Channelmark""
              column=""CHANNELMARK""
              />
    <property name=""Aftnaddress""
              column=""AFTNADDRESS""
              />
    <property name=""Channelnumber""
              column=""CHANNELNUMBER""
              />
    <property name=""Tlgstatus""
              column=""TLGSTATUS""
              />
    <property name=""Sourcemessage""
              column=""SOURCEMESSAGE""
              />
    <property name=""Beginsourcemessage""
              column=""BEGINSOURCEMESSAGE""
              />
    <property name=""Charregister""
              column=""CHARREGISTER""
              />
    <property name=""Categoryquickly""
              column=""CATEGORYQUICKLY""
              />
    <property name=""Addressline""
              column=""ADDRESSLINE""
              />
    <property name=""Tlgprocess""
              column=""TLGPROCESS""
              />
    <property name=""Aftnserverid""
              column=""AFTNSERVERID""
              />
    <property name=""FlyDate""
              column=""FLY_DATE""
              />
    <property name=""Isinterflight""
              column=""ISINTERFLIGHT""
              />
    <property name=""Username""
              column=""USERNAME""
              />
    <property name=""Updatedate""
              column=""UPDATEDATE""
              />
    <property name=""Tlgaddtype""
              column=""TLGADDTYPE""
              />
    <bag name=""PlanTlgs""
          inverse=""true"">
      <key column=""TLGAFTN_ID"" />
      <one-to-many class=""PlanTlg"" />
    </bag>
    <bag name=""Tlgqueues""
          inverse=""true"">
      <key column=""TLGAFTN_ID"" />
      <one-to-many class=""Tlgqueue"" />
    </bag>
    <bag name=""Trnsmsgs""
          inverse=""false"">
      <key column=""TLGAFTN_ID"" />
      <one-to-many class=""Trnsmsg"" />
    </bag>
    <bag name=""ClientgrpTlgs""
          inverse=""false"">
      <key column=""TLGAFTN_ID"" />
      <one-to-many class=""ClientgrpTlg"" />
    </bag>
    <bag name=""Adrtlgs""
          inverse=""true"">
      <key column=""TLGAFTN_ID"" />
      <one-to-many class=""Adrtlg"" />
    </bag>
    <bag name=""RplTlgs""
          inverse=""true"">
      <key column=""TLGAFTN_ID"" />
      <one-to-many class=""RplTlg"" />
    </bag>
    <bag name=""Msgdiags""
          inverse=""false"">
      <key column=""TLGAFTN_ID"" />
      <one-to-many class=""Msgdiag"" />
    </bag>
    <bag name=""Notamobjs""
          inverse=""false"">
      <key column=""TLGAFTN_ID"" />
      <one-to-many class=""Notamobj"" />
    </bag>
    <many-to-one name=""Tlgtypes""
                 class=""Tlgtype""
                 column=""TLGTYPES_ID"" insert=""false"" update=""false""
                 />
  </class>
</hibernate-mapping>");
            }
        }

    }
}
