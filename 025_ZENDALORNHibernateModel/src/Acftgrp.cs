namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using NHibernate;
    using NHibernate.Type;
    using System.Xml.Linq;
    using Iesi.Collections;
    using ZENDALOR.NHibernateModel;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public  partial class Acftgrp 
    {
        public virtual decimal AcftgrpId
        {
            get;
            set;
        }
        public virtual string Namelat
        {
            get;
            set;
        }
        public virtual string Namerus
        {
            get;
            set;
        }
        public virtual string Coment
        {
            get;
            set;
        }
        public virtual DateTime? Begindate
        {
            get;
            set;
        }
        public virtual DateTime? Enddate
        {
            get;
            set;
        }
        public virtual bool? Isdelete
        {
            get;
            set;
        }
        public virtual string Username
        {
            get;
            set;
        }
        public virtual DateTime? Updatedate
        {
            get;
            set;
        }
        public virtual IList<LicAcft> LicAcfts 
        {
            get { return _licAcfts; }
            set { _licAcfts = value; }
        }
        public virtual IList<AcftGrp> AcftGrps 
        {
            get { return _acftGrps; }
            set { _acftGrps = value; }
        }
        public virtual IList<AprtV> AprtVs 
        {
            get { return _aprtVs; }
            set { _aprtVs = value; }
        }
        internal static XDocument MappingXml
        {
            get{
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Acftgrp).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Acftgrp'
         table='ACFTGRP'
         >
    <id name='AcftgrpId'
        column='ACFTGRP_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Namelat'
              column='NAMELAT'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Coment'
              column='COMENT'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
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
    <bag name='LicAcfts'
          inverse='false'
          >
      <key column='ACFTGRP_ID' />
      <one-to-many class='LicAcft' />
    </bag>
    <bag name='AcftGrps'
          inverse='true'
          >
      <key column='ACFTGRP_ID' />
      <one-to-many class='AcftGrp' />
    </bag>
    <bag name='AprtVs'
          inverse='false'
          >
      <key column='ACFTGRP_ID' />
      <one-to-many class='AprtV' />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }
        private IList<LicAcft> _licAcfts = new List<LicAcft>();
        private IList<AcftGrp> _acftGrps = new List<AcftGrp>();
        private IList<AprtV> _aprtVs = new List<AprtV>();
    }
}
