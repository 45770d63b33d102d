using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{   
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Zc
    {
        
        #region Properties
        
        public virtual decimal ZcId { get; set; }
        public virtual Decimal? AiritemId { get; set; }
        public virtual Decimal? ZcZcId { get; set; }
        public virtual Decimal? OrganizId { get; set; }
        public virtual decimal StatesId { get; set; }
        public virtual Decimal? BrdzoneId { get; set; }
        public virtual string Icaorus4 { get; set; }
        public virtual string Icaolat4 { get; set; }
        public virtual string Namerus { get; set; }
        public virtual string Namelat { get; set; }
        public virtual Boolean? Typezc { get; set; }
        public virtual Nullable<DateTime> Effectdate { get; set; }
        public virtual Nullable<DateTime> Expirydate { get; set; }
        public virtual string Username { get; set; }
        public virtual Nullable<DateTime> Updatedate { get; set; }
        public virtual Decimal? RegctrlId { get; set; }
        
        #endregion
        
        #region Child properties
        
        private IList<Licroute> _licroutes = new List<Licroute>();
        private IList<Zc> _zcs = new List<Zc>();
        private IList<Lcp> _lcps = new List<Lcp>();
        private IList<Notam> _notams = new List<Notam>();
        private IList<Fir> _firs = new List<Fir>();
        
        public virtual IList<Licroute> Licroutes
        {
            get { return _licroutes; }
            set { _licroutes = value; }
        }
        
        public virtual IList<Zc> Zcs
        {
            get { return _zcs; }
            set { _zcs = value; }
        }
        
        public virtual IList<Lcp> Lcps
        {
            get { return _lcps; }
            set { _lcps = value; }
        }
        
        public virtual IList<Notam> Notams
        {
            get { return _notams; }
            set { _notams = value; }
        }
        
        public virtual IList<Fir> Firs
        {
            get { return _firs; }
            set { _firs = value; }
        }
        
        #endregion
        
        #region Parent properties
        
        public virtual Zc ZcZc { get; set; }
        
        public virtual Airitem Airitem { get; set; }
        
        public virtual Brdzone Brdzone { get; set; }
        
        public virtual Organiz Organiz { get; set; }
        
        public virtual Regctrl Regctrl { get; set; }
        
        public virtual State States { get; set; }
        #endregion
        
        #region Constructors

        public Zc()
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
                   assembly='" + typeof(Zc).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Zc'
         table='ZC'
         >
    <id name='ZcId'
        column='ZC_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AiritemId'
              column='AIRITEM_ID'
              />
    <property name='ZcZcId'
              column='ZC_ZC_ID'
              />
    <property name='OrganizId'
              column='ORGANIZ_ID'
              />
    <property name='StatesId'
              column='STATES_ID'
              />
    <property name='BrdzoneId'
              column='BRDZONE_ID'
              />
    <property name='Icaorus4'
              column='ICAORUS4'
              />
    <property name='Icaolat4'
              column='ICAOLAT4'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Namelat'
              column='NAMELAT'
              />
    <property name='Typezc'
              column='TYPEZC'
              />
    <property name='Effectdate'
              column='EFFECTDATE'
              />
    <property name='Expirydate'
              column='EXPIRYDATE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <property name='RegctrlId'
              column='REGCTRL_ID'
              />
    <bag name='Licroutes'
          inverse='false'
          >
      <key column='ZC_ID' />
      <one-to-many class='Licroute' />
    </bag>
    <bag name='Zcs'
          inverse='false'
          >
      <key column='ZC_ZC_ID' />
      <one-to-many class='Zc' />
    </bag>
    <bag name='Lcps'
          inverse='false'
          >
      <key column='ZC_ID' />
      <one-to-many class='Lcp' />
    </bag>
    <bag name='Notams'
          inverse='false'
          >
      <key column='ZC_ID' />
      <one-to-many class='Notam' />
    </bag>
    <bag name='Firs'
          inverse='false'
          >
      <key column='ZC_ID' />
      <one-to-many class='Fir' />
    </bag>
    <many-to-one name='ZcZc' class='Zc' column='ZC_ZC_ID' insert='false' update='false' />
    <many-to-one name='Airitem' class='Airitem' column='AIRITEM_ID' insert='false' update='false' />
    <many-to-one name='Brdzone' class='Brdzone' column='BRDZONE_ID' insert='false' update='false' />
    <many-to-one name='Organiz' class='Organiz' column='ORGANIZ_ID' insert='false' update='false' />
    <many-to-one name='Regctrl' class='Regctrl' column='REGCTRL_ID' insert='false' update='false' />
    <many-to-one name='States' class='State' column='STATES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
        #endregion
    }
}
