using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;
using System.Reflection;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Timerang
    {
        #region Properties
        
        public virtual decimal TimerangId { get; set; }
        public virtual decimal? DaterangId { get; set; }
        public virtual bool? Isopen { get; set; }
        public virtual bool? Iswinter { get; set; }
        public virtual bool? Issummer { get; set; }
        public virtual string Timefrom { get; set; }
        public virtual string Timeto { get; set; }
        public virtual bool? Isopenondemand { get; set; }
        public virtual bool? Isopenonrpl { get; set; }
        public virtual bool? Effecthol { get; set; }
        public virtual bool? Effectmon { get; set; }
        public virtual bool? Effecttue { get; set; }
        public virtual bool? Effectwed { get; set; }
        public virtual bool? Effectthu { get; set; }
        public virtual bool? Effectfri { get; set; }
        public virtual bool? Effectsat { get; set; }
        public virtual bool? Effectsun { get; set; }
        public virtual bool? Islighttimebegin { get; set; }
        public virtual bool? Islighttimeend { get; set; }
        public virtual string Commenttimerang { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        public virtual decimal? AddairitemId { get; set; }
        #region Associations
        
        public virtual Addairitem Addairitem { get; set; }
        
        public virtual Daterang Daterang { get; set; }
        
        #endregion
        #endregion
        #region Mapping

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Timerang).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Timerang'
         table='TIMERANG'
         >
    <id name='TimerangId'
        column='TIMERANG_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='DaterangId'
              column='DATERANG_ID'
              />
    <property name='Isopen'
              column='ISOPEN'
              />
    <property name='Iswinter'
              column='ISWINTER'
              />
    <property name='Issummer'
              column='ISSUMMER'
              />
    <property name='Timefrom'
              column='TIMEFROM'
              />
    <property name='Timeto'
              column='TIMETO'
              />
    <property name='Isopenondemand'
              column='ISOPENONDEMAND'
              />
    <property name='Isopenonrpl'
              column='ISOPENONRPL'
              />
    <property name='Effecthol'
              column='EFFECTHOL'
              />
    <property name='Effectmon'
              column='EFFECTMON'
              />
    <property name='Effecttue'
              column='EFFECTTUE'
              />
    <property name='Effectwed'
              column='EFFECTWED'
              />
    <property name='Effectthu'
              column='EFFECTTHU'
              />
    <property name='Effectfri'
              column='EFFECTFRI'
              />
    <property name='Effectsat'
              column='EFFECTSAT'
              />
    <property name='Effectsun'
              column='EFFECTSUN'
              />
    <property name='Islighttimebegin'
              column='ISLIGHTTIMEBEGIN'
              />
    <property name='Islighttimeend'
              column='ISLIGHTTIMEEND'
              />
    <property name='Commenttimerang'
              column='COMMENTTIMERANG'
              />
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <property name='AddairitemId'
              column='ADDAIRITEM_ID'
              />
    <many-to-one name='Addairitem' class='Addairitem' column='ADDAIRITEM_ID' insert='false' update='false' />
    <many-to-one name='Daterang' class='Daterang' column='DATERANG_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }

        #endregion
        #region Constructors

        public Timerang()
        {
        }

        #endregion
    }
}
