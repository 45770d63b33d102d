using System.CodeDom.Compiler;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Avadmin
    {
        #region Properties

        public virtual decimal AvadminId { get; set; }
        public virtual decimal? OrganizId { get; set; }
        public virtual decimal StatesId { get; set; }
        public virtual string Namelat { get; set; }
        public virtual string Namerus { get; set; }
        public virtual string Icaorus4 { get; set; }
        public virtual System.DateTime? Effectdate { get; set; }
        public virtual System.DateTime? Expirydate { get; set; }
        public virtual string Username { get; set; }
        public virtual System.DateTime? Updatedate { get; set; }
        public virtual System.Collections.Generic.IList<Licroute> Licroutes
        {
            get { return _licroutes; }
            set { _licroutes = value; }
        }
        public virtual System.Collections.Generic.IList<Licence> Licences
        {
            get { return _licences; }
            set { _licences = value; }
        }
        public virtual System.Collections.Generic.IList<Enterdoc> Enterdocs
        {
            get { return _enterdocs; }
            set { _enterdocs = value; }
        }
        public virtual System.Collections.Generic.IList<Regctrl> Regctrls
        {
            get { return _regctrls; }
            set { _regctrls = value; }
        }
        public virtual System.Collections.Generic.IList<Airldoc> Airldocs
        {
            get { return _airldocs; }
            set { _airldocs = value; }
        }
        public virtual System.Collections.Generic.IList<Airport> Airports
        {
            get { return _airports; }
            set { _airports = value; }
        }
        public virtual System.Collections.Generic.IList<Airline> Airlines
        {
            get { return _airlines; }
            set { _airlines = value; }
        }
        public virtual Organiz Organiz { get; set; }
        public virtual State States { get; set; }

        private System.Collections.Generic.IList<Licroute> _licroutes = new System.Collections.Generic.List<Licroute>();
        private System.Collections.Generic.IList<Licence> _licences = new System.Collections.Generic.List<Licence>();
        private System.Collections.Generic.IList<Enterdoc> _enterdocs = new System.Collections.Generic.List<Enterdoc>();
        private System.Collections.Generic.IList<Regctrl> _regctrls = new System.Collections.Generic.List<Regctrl>();
        private System.Collections.Generic.IList<Airldoc> _airldocs = new System.Collections.Generic.List<Airldoc>();
        private System.Collections.Generic.IList<Airport> _airports = new System.Collections.Generic.List<Airport>();
        private System.Collections.Generic.IList<Airline> _airlines = new System.Collections.Generic.List<Airline>();

        #endregion
        #region XmlMapping

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" +
                             typeof(Avadmin).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Avadmin'
         table='AVADMIN'
         >
    <id name='AvadminId'
        column='AVADMIN_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='OrganizId'
              column='ORGANIZ_ID'
              />
    <property name='StatesId'
              column='STATES_ID'
              />
    <property name='Namelat'
              column='NAMELAT'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Icaorus4'
              column='ICAORUS4'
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
    <bag name='Licroutes'
          inverse='false'
          >
      <key column='AVADMIN_ID' />
      <one-to-many class='Licroute' />
    </bag>
    <bag name='Licences'
          inverse='false'
          >
      <key column='AVADMIN_ID' />
      <one-to-many class='Licence' />
    </bag>
    <bag name='Enterdocs'
          inverse='false'
          >
      <key column='AVADMIN_ID' />
      <one-to-many class='Enterdoc' />
    </bag>
    <bag name='Regctrls'
          inverse='false'
          >
      <key column='AVADMIN_ID' />
      <one-to-many class='Regctrl' />
    </bag>
    <bag name='Airldocs'
          inverse='false'
          >
      <key column='AVADMIN_ID' />
      <one-to-many class='Airldoc' />
    </bag>
    <bag name='Airports'
          inverse='false'
          >
      <key column='AVADMIN_ID' />
      <one-to-many class='Airport' />
    </bag>
    <bag name='Airlines'
          inverse='false'
          >
      <key column='AVADMIN_ID' />
      <one-to-many class='Airline' />
    </bag>
    <many-to-one name='Organiz' class='Organiz' column='ORGANIZ_ID' insert='false' update='false' />
    <many-to-one name='States' class='State' column='STATES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }

        #endregion
    }
}
