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
    /// TLG/AFTN форматы
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
    public class Tlgfrmt
    {
        
        /// <summary>
        /// Идентификатор формата
        /// </summary>
        public virtual decimal TlgfrmtId { get; set; }
        
        /// <summary>
        /// id типа телеграммы
        /// </summary>
        public virtual decimal? TlgtypesId { get; set; }
        
        /// <summary>
        /// Отзыв русскими буквами
        /// </summary>
        public virtual string Tlgmarkrus { get; set; }
        
        /// <summary>
        /// Отзыв латинскими буквами
        /// </summary>
        public virtual string Tlgmarklat { get; set; }
        
        /// <summary>
        /// Возможна запись для межпольетного сообщения
        /// </summary>
        public virtual bool? Isinterflight { get; set; }
        
        /// <summary>
        /// Возможна запись для местного сообщения
        /// </summary>
        public virtual bool? Isdomesticflight { get; set; }
        
        /// <summary>
        /// Отображение опознавательного индекса ВС 7 str
        /// </summary>
        public virtual bool? Isflident { get; set; }
        
        /// <summary>
        /// Отображение опознавательного индекса ВС 18 str
        /// </summary>
        public virtual bool? Isflrt { get; set; }
        
        /// <summary>
        /// Отображение типа ВС
        /// </summary>
        public virtual bool? Isacfttype { get; set; }
        
        /// <summary>
        /// Отображение информации об оборудовании
        /// </summary>
        public virtual bool? Isequip { get; set; }
        
        /// <summary>
        /// Отображение аэродрома вылета
        /// </summary>
        public virtual bool? Isdepad { get; set; }
        
        /// <summary>
        /// Отображение времени вылета
        /// </summary>
        public virtual bool? Isdeptime { get; set; }
        
        /// <summary>
        /// Отображение маршрута полета
        /// </summary>
        public virtual bool? Isroute { get; set; }
        
        /// <summary>
        /// Отображение аэродрома назначения по РПЛ
        /// </summary>
        public virtual bool? Isarrad { get; set; }
        
        /// <summary>
        /// Отображение предполагаемого полетного времени 18
        /// </summary>
        public virtual bool? Isarrtimeleft { get; set; }
        
        /// <summary>
        /// Отображение предполагаемого полетного времени PLN 16
        /// </summary>
        public virtual bool? Isarrtime { get; set; }
        
        /// <summary>
        /// Отображение альтернативного аэродрома
        /// </summary>
        public virtual bool? Isarraltad { get; set; }
        
        /// <summary>
        /// Отображение свободного поля, начинающаяся с DOF/
        /// </summary>
        public virtual bool? Isadddof { get; set; }
        
        /// <summary>
        /// Отображение свободного поля, начинающаяся с EET/
        /// </summary>
        public virtual bool? Isaddeet { get; set; }
        
        /// <summary>
        /// Отображение свободного поля, начинающаяся с RMK/
        /// </summary>
        public virtual bool? Isaddrmk { get; set; }
        
        /// <summary>
        /// Отображение свободного поля, начинающаяся с STS/
        /// </summary>
        public virtual bool? Isaddsts { get; set; }
        
        /// <summary>
        /// Отображение свободного поля, начинающаяся с RMK/CASH/
        /// </summary>
        public virtual bool? Isaddrmkcash { get; set; }
        
        /// <summary>
        /// Отображение свободного поля, начинающаяся с REG/
        /// </summary>
        public virtual bool? Isaddreg { get; set; }
        
        /// <summary>
        /// Признак, возможна запись обновлений
        /// </summary>
        public virtual bool? Ischanges { get; set; }
        
        /// <summary>
        /// Отображение адреса POЛК
        /// </summary>
        public virtual bool? Isaddressdep { get; set; }
        
        /// <summary>
        /// Отображение адреса предыдущего аэропорта вылета
        /// </summary>
        public virtual bool? Isaddresspdspdep { get; set; }
        
        /// <summary>
        /// Отображение адреса POПП
        /// </summary>
        public virtual bool? Isaddressdest { get; set; }
        
        /// <summary>
        /// Отображение адреса предыдущего аэропорта захода на посадку
        /// </summary>
        public virtual bool? Isaddresspdspdest { get; set; }
        
        /// <summary>
        /// Отображение информации о раскрытии
        /// </summary>
        public virtual bool? Isaddresseet { get; set; }
        
        /// <summary>
        /// Отображение адреса оператора ВС
        /// </summary>
        public virtual bool? Isaddressowneracft { get; set; }
        
        /// <summary>
        /// Отображение интевала дат полётного плана от вылета
        /// </summary>
        public virtual bool? Isfromuntildepdays { get; set; }
        
        /// <summary>
        /// Признак удаления записи
        /// </summary>
        public virtual bool? Isdelete { get; set; }
        
        /// <summary>
        /// Пользователь внёс запись
        /// </summary>
        public virtual string Username { get; set; }
        
        /// <summary>
        /// Дата внесения записи на сервер
        /// </summary>
        public virtual DateTime? Updatedate { get; set; }
        
        /// <summary>
        /// информация об эксплуатанте ALTN
        /// </summary>
        public virtual bool Isaddopr { get; set; }
        
        /// <summary>
        /// Отображение id планируемого маршрута ITI/
        /// </summary>
        public virtual bool Isaddcpduno { get; set; }

        /// <summary>
        /// Persistent field for <see cref="Grppatts"/> property
        /// </summary>
        private IList<Grppatt> _grppatts = new List<Grppatt>();

        /// <summary>
        /// ТИП СВЯЗИ: one-to-many&lt;br>
        /// Hibernate mapping: 
        ///             property="Grppatts" type="Grppatt", table="GRPPATT"
        /// 
        /// </summary>
        public virtual IList<Grppatt> Grppatts
        {
            get
            {
                return this._grppatts;
            }
            set
            {
                this._grppatts = value;
            }
        }
        /// <summary>
        /// Persistent field for <see cref="Adrgrps"/> property
        /// </summary>
        private IList<Adrgrp> _adrgrps = new List<Adrgrp>();

        /// <summary>
        /// ТИП СВЯЗИ: one-to-many&lt;br>
        /// Hibernate mapping: 
        ///             property="Adrgrps" type="Adrgrp", table="ADRGRP"
        /// 
        /// </summary>
        public virtual IList<Adrgrp> Adrgrps
        {
            get
            {
                return this._adrgrps;
            }
            set
            {
                this._adrgrps = value;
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
                   assembly=""" + typeof(Tlgfrmt).Assembly.GetName().Name + @"""
                   namespace=""ZENDALOR.NHibernateModel""
                   schema=""RUSPPVD""
                   >
  <class name=""Tlgfrmt""
         table=""TLGFRMT""
         >
    <id name=""TlgfrmtId""
        column=""TLGFRMT_ID""
        >
      <generator class=""assigned"">
      </generator>
    </id>
    <property name=""TlgtypesId""
              column=""TLGTYPES_ID""
              />
    <property name=""Tlgmarkrus""
              column=""TLGMARKRUS""
              />
    <property name=""Tlgmarklat""
              column=""TLGMARKLAT""
              />
    <property name=""Isinterflight""
              column=""ISINTERFLIGHT""
              />
    <property name=""Isdomesticflight""
              column=""ISDOMESTICFLIGHT""
              />
    <property name=""Isflident""
              column=""ISFLIDENT""
              />
    <property name=""Isflrt""
              column=""ISFLRT""
              />
    <property name=""Isacfttype""
              column=""ISACFTTYPE""
              />
    <property name=""Isequip""
              column=""ISEQUIP""
              />
    <property name=""Isdepad""
              column=""ISDEPAD""
              />
    <property name=""Isdeptime""
              column=""ISDEPTIME""
              />
    <property name=""Isroute""
              column=""ISROUTE""
              />
    <property name=""Isarrad""
              column=""ISARRAD""
              />
    <property name=""Isarrtimeleft""
              column=""ISARRTIMELEFT""
              />
    <property name=""Isarrtime""
              column=""ISARRTIME""
              />
    <property name=""Isarraltad""
              column=""ISARRALTAD""
              />
    <property name=""Isadddof""
              column=""ISADDDOF""
              />
    <property name=""Isaddeet""
              column=""ISADDEET""
              />
    <property name=""Isaddrmk""
              column=""ISADDRMK""
              />
    <property name=""Isaddsts""
              column=""ISADDSTS""
              />
    <property name=""Isaddrmkcash""
              column=""ISADDRMKCASH""
              />
    <property name=""Isaddreg""
              column=""ISADDREG""
              />
    <property name=""Ischanges""
              column=""ISCHANGES""
              />
    <property name=""Isaddressdep""
              column=""ISADDRESSDEP""
              />
    <property name=""Isaddresspdspdep""
              column=""ISADDRESSPDSPDEP""
              />
    <property name=""Isaddressdest""
              column=""ISADDRESSDEST""
              />
    <property name=""Isaddresspdspdest""
              column=""ISADDRESSPDSPDEST""
              />
    <property name=""Isaddresseet""
              column=""ISADDRESSEET""
              />
    <property name=""Isaddressowneracft""
              column=""ISADDRESSOWNERACFT""
              />
    <property name=""Isfromuntildepdays""
              column=""ISFROMUNTILDEPDAYS""
              />
    <property name=""Isdelete""
              column=""ISDELETE""
              />
    <property name=""Username""
              column=""USERNAME""
              />
    <property name=""Updatedate""
              column=""UPDATEDATE""
              />
    <property name=""Isaddopr""
              column=""ISADDOPR""
              />
    <property name=""Isaddcpduno""
              column=""ISADDCPDUNO""
              />
    <bag name=""Grppatts""
          inverse=""false"">
      <key column=""TLGFRMT_ID"" />
      <one-to-many class=""Grppatt"" />
    </bag>
    <bag name=""Adrgrps""
          inverse=""false"">
      <key column=""TLGFRMT_ID"" />
      <one-to-many class=""Adrgrp"" />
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
