using System;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{   
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class AcftGrp
    {
        
        #region Properties
        
        public virtual decimal AcftGrpId { get; set; }
        public virtual decimal AcftgrpId { get; set; }
        public virtual decimal AircraftId { get; set; }
        public virtual Boolean? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual Nullable<DateTime> Updatedate { get; set; }
        
        #endregion
        
        #region Child properties
        #endregion
        
        #region Parent properties
        
        public virtual Acftgrp Acftgrp { get; set; }
        
        public virtual Aircraft Aircraft { get; set; }
        #endregion
        
        #region Constructors

        public AcftGrp()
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
                   assembly='" + typeof(AcftGrp).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='AcftGrp'
         table='ACFT_GRP'
         >
    <id name='AcftGrpId'
        column='ACFT_GRP_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AcftgrpId'
              column='ACFTGRP_ID'
              />
    <property name='AircraftId'
              column='AIRCRAFT_ID'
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
    <many-to-one name='Acftgrp' class='Acftgrp' column='ACFTGRP_ID' insert='false' update='false' />
    <many-to-one name='Aircraft' class='Aircraft' column='AIRCRAFT_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
        #endregion
    }
}
