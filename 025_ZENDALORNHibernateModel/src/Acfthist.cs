using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{   
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Acfthist
    {
        
        #region Properties
        
        public virtual decimal AcfthistId { get; set; }
        public virtual decimal AircraftId { get; set; }
        public virtual Nullable<DateTime> Acftbegindate { get; set; }
        public virtual Nullable<DateTime> Enddate { get; set; }
        public virtual string Icaolat4 { get; set; }
        public virtual string TacftType { get; set; }
        public virtual string Coment { get; set; }
        public virtual Boolean? Isarch { get; set; }
        public virtual Boolean? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual Nullable<DateTime> Updatedate { get; set; }
        
        #endregion
        
        #region Child properties
        
        private IList<InRpl> _inRpls = new List<InRpl>();
        private IList<Plan> _plans = new List<Plan>();
        private IList<Altacft> _altacfts = new List<Altacft>();
        private IList<Planarch> _planarches = new List<Planarch>();
        private IList<Limdep> _limdeps = new List<Limdep>();
        private IList<Rplarch> _rplarches = new List<Rplarch>();
        private IList<Rpl> _rpls = new List<Rpl>();
        
        public virtual IList<InRpl> InRpls
        {
            get { return _inRpls; }
            set { _inRpls = value; }
        }
        
        public virtual IList<Plan> Plans
        {
            get { return _plans; }
            set { _plans = value; }
        }
        
        public virtual IList<Altacft> Altacfts
        {
            get { return _altacfts; }
            set { _altacfts = value; }
        }
        
        public virtual IList<Planarch> Planarches
        {
            get { return _planarches; }
            set { _planarches = value; }
        }
        
        public virtual IList<Limdep> Limdeps
        {
            get { return _limdeps; }
            set { _limdeps = value; }
        }
        
        public virtual IList<Rplarch> Rplarches
        {
            get { return _rplarches; }
            set { _rplarches = value; }
        }
        
        public virtual IList<Rpl> Rpls
        {
            get { return _rpls; }
            set { _rpls = value; }
        }
        
        #endregion
        
        #region Parent properties
        
        public virtual Aircraft Aircraft { get; set; }
        #endregion
        
        #region Constructors

        public Acfthist()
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
                   assembly='" + typeof(Acfthist).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Acfthist'
         table='ACFTHIST'
         >
    <id name='AcfthistId'
        column='ACFTHIST_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AircraftId'
              column='AIRCRAFT_ID'
              />
    <property name='Acftbegindate'
              column='ACFTBEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Icaolat4'
              column='ICAOLAT4'
              />
    <property name='TacftType'
              column='TACFT_TYPE'
              />
    <property name='Coment'
              column='COMENT'
              />
    <property name='Isarch'
              column='ISARCH'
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
    <bag name='InRpls'
          inverse='false'
          >
      <key column='ACFTHIST_ID' />
      <one-to-many class='InRpl' />
    </bag>
    <bag name='Plans'
          inverse='false'
          >
      <key column='ACFTHIST_ID' />
      <one-to-many class='Plan' />
    </bag>
    <bag name='Altacfts'
          inverse='true'
          >
      <key column='ACFTHIST_ID' />
      <one-to-many class='Altacft' />
    </bag>
    <bag name='Planarches'
          inverse='false'
          >
      <key column='ACFTHIST_ID' />
      <one-to-many class='Planarch' />
    </bag>
    <bag name='Limdeps'
          inverse='false'
          >
      <key column='ACFTHIST_ID' />
      <one-to-many class='Limdep' />
    </bag>
    <bag name='Rplarches'
          inverse='false'
          >
      <key column='ACFTHIST_ID' />
      <one-to-many class='Rplarch' />
    </bag>
    <bag name='Rpls'
          inverse='false'
          >
      <key column='ACFTHIST_ID' />
      <one-to-many class='Rpl' />
    </bag>
    <many-to-one name='Aircraft' class='Aircraft' column='AIRCRAFT_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
        #endregion
    }
}
