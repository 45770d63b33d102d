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
    /// Типы телеграммы
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
    public class Tlgtype
    {
        
        /// <summary>
        /// Ид для таблицы типов телеграмм
        /// </summary>
        public virtual decimal TlgtypesId { get; set; }
        
        /// <summary>
        /// Номер и название телеграммы
        /// </summary>
        public virtual string Nametypetlg { get; set; }
        
        /// <summary>
        /// Чать название телеговлатинском транслите
        /// </summary>
        public virtual string Keywordlat { get; set; }
        
        /// <summary>
        /// Чать название телеграммы на русском языке
        /// </summary>
        public virtual string Keywordrus { get; set; }
        
        /// <summary>
        /// TLG-формат
        /// </summary>
        public virtual int? Tlgformat { get; set; }
        
        /// <summary>
        /// Признак автоматической телеграммы
        /// </summary>
        public virtual bool? Isauto { get; set; }
        
        /// <summary>
        /// Коментарий телеграммы
        /// </summary>
        public virtual string Coment { get; set; }
        
        public virtual string Listtp { get; set; }
        
        /// <summary>
        /// Признак множественности телеграмм
        /// </summary>
        public virtual bool? Isallowmultiple { get; set; }
        
        /// <summary>
        /// Признак прменения маски для форматирования сообщений
        /// </summary>
        public virtual bool? Ispatternformat { get; set; }
        
        /// <summary>
        /// Удаление записи телеграммы
        /// </summary>
        public virtual bool? Isdelete { get; set; }
        
        /// <summary>
        /// Пользователь внес запись телеграммы
        /// </summary>
        public virtual string Username { get; set; }
        
        public virtual DateTime? Updatedate { get; set; }

        /// <summary>
        /// Persistent field for <see cref="Pattmsgs"/> property
        /// </summary>
        private IList<Pattmsg> _pattmsgs = new List<Pattmsg>();

        /// <summary>
        /// ТИП СВЯЗИ: one-to-many&lt;br>
        /// Hibernate mapping: 
        ///             property="Pattmsgs" type="Pattmsg", table="PATTMSG"
        /// 
        /// </summary>
        public virtual IList<Pattmsg> Pattmsgs
        {
            get
            {
                return this._pattmsgs;
            }
            set
            {
                this._pattmsgs = value;
            }
        }
        /// <summary>
        /// Persistent field for <see cref="Tlgaftns"/> property
        /// </summary>
        private IList<Tlgaftn> _tlgaftns = new List<Tlgaftn>();

        /// <summary>
        /// ТИП СВЯЗИ: one-to-many&lt;br>
        /// Hibernate mapping: 
        ///             property="Tlgaftns" type="Tlgaftn", table="TLGAFTN"
        /// 
        /// </summary>
        public virtual IList<Tlgaftn> Tlgaftns
        {
            get
            {
                return this._tlgaftns;
            }
            set
            {
                this._tlgaftns = value;
            }
        }
        /// <summary>
        /// Persistent field for <see cref="Tlgfrmts"/> property
        /// </summary>
        private IList<Tlgfrmt> _tlgfrmts = new List<Tlgfrmt>();

        /// <summary>
        /// ТИП СВЯЗИ: one-to-many&lt;br>
        /// Hibernate mapping: 
        ///             property="Tlgfrmts" type="Tlgfrmt", table="TLGFRMT"
        /// 
        /// </summary>
        public virtual IList<Tlgfrmt> Tlgfrmts
        {
            get
            {
                return this._tlgfrmts;
            }
            set
            {
                this._tlgfrmts = value;
            }
        }
        /// <summary>
        /// Persistent field for <see cref="Elmfmts"/> property
        /// </summary>
        private IList<Elmfmt> _elmfmts = new List<Elmfmt>();

        /// <summary>
        /// ТИП СВЯЗИ: one-to-many&lt;br>
        /// Hibernate mapping: 
        ///             property="Elmfmts" type="Elmfmt", table="ELMFMT"
        /// 
        /// </summary>
        public virtual IList<Elmfmt> Elmfmts
        {
            get
            {
                return this._elmfmts;
            }
            set
            {
                this._elmfmts = value;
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
                   assembly=""" + typeof(Tlgtype).Assembly.GetName().Name + @"""
                   namespace=""ZENDALOR.NHibernateModel""
                   schema=""RUSPPVD""
                   >
  <class name=""Tlgtype""
         table=""TLGTYPES""
         >
    <id name=""TlgtypesId""
        column=""TLGTYPES_ID""
        >
      <generator class=""assigned"">
      </generator>
    </id>
    <property name=""Nametypetlg""
              column=""NAMETYPETLG""
              />
    <property name=""Keywordlat""
              column=""KEYWORDLAT""
              />
    <property name=""Keywordrus""
              column=""KEYWORDRUS""
              />
    <property name=""Tlgformat""
              column=""TLGFORMAT""
              />
    <property name=""Isauto""
              column=""ISAUTO""
              />
    <property name=""Coment""
              column=""COMENT""
              />
    <property name=""Listtp""
              column=""LISTTP""
              />
    <property name=""Isallowmultiple""
              column=""ISALLOWMULTIPLE""
              />
    <property name=""Ispatternformat""
              column=""ISPATTERNFORMAT""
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
    <bag name=""Pattmsgs""
          inverse=""false"">
      <key column=""TLGTYPES_ID"" />
      <one-to-many class=""Pattmsg"" />
    </bag>
    <bag name=""Tlgaftns""
          inverse=""false"">
      <key column=""TLGTYPES_ID"" />
      <one-to-many class=""Tlgaftn"" />
    </bag>
    <bag name=""Tlgfrmts""
          inverse=""false"">
      <key column=""TLGTYPES_ID"" />
      <one-to-many class=""Tlgfrmt"" />
    </bag>
    <bag name=""Elmfmts""
          inverse=""false"">
      <key column=""TLGTYPES_ID"" />
      <one-to-many class=""Elmfmt"" />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }

    }
}
