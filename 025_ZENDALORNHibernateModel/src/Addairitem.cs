using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{   
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Addairitem
    {
        
        #region Properties
        
        public virtual decimal AddairitemId { get; set; }
        public virtual decimal MainAiritemId { get; set; }
        public virtual decimal AddAiritemId { get; set; }
        public virtual DateTime Begindate { get; set; }
        public virtual DateTime Enddate { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime Updatedate { get; set; }
        public virtual Boolean Isdelete { get; set; }
        public virtual string Waytype { get; set; }
        public virtual Decimal? Fromlevel { get; set; }
        public virtual string Parmrelator { get; set; }
        
        #endregion
        
        #region Child properties
        
        private IList<Addairitemappl> _addairitemappls = new List<Addairitemappl>();
        private IList<Timerang> _timerangs = new List<Timerang>();
        
        public virtual IList<Addairitemappl> Addairitemappls
        {
            get { return _addairitemappls; }
            set { _addairitemappls = value; }
        }
        
        public virtual IList<Timerang> Timerangs
        {
            get { return _timerangs; }
            set { _timerangs = value; }
        }
        
        #endregion
        
        #region Parent properties
        
        public virtual Airitem AddAiritem { get; set; }
        
        public virtual Airitem MainAiritem { get; set; }
        #endregion
        
        #region Constructors

        public Addairitem()
        {
        }
        #endregion

        #region NHibernate mapping
        
        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Addairitem).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Addairitem'
         table='ADDAIRITEM'
         >
    <id name='AddairitemId'
        column='ADDAIRITEM_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='MainAiritemId'
              column='MAIN_AIRITEM_ID'
              />
    <property name='AddAiritemId'
              column='ADD_AIRITEM_ID'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Waytype'
              column='WAYTYPE'
              />
    <property name='Fromlevel'
              column='FROMLEVEL'
              />
    <property name='Parmrelator'
              column='PARMRELATOR'
              />
    <bag name='Addairitemappls'
          inverse='true'
          >
      <key column='ADDAIRITEM_ID' />
      <one-to-many class='Addairitemappl' />
    </bag>
    <bag name='Timerangs'
          inverse='false'
          >
      <key column='ADDAIRITEM_ID' />
      <one-to-many class='Timerang' />
    </bag>
    <many-to-one name='AddAiritem' class='Airitem' column='ADD_AIRITEM_ID' insert='false' update='false' />
    <many-to-one name='MainAiritem' class='Airitem' column='MAIN_AIRITEM_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
        #endregion
    }
}
