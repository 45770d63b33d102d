using System.CodeDom.Compiler;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Brdzone
    {
        #region Properties

        public virtual decimal BrdzoneId { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual System.DateTime? Updatedate { get; set; }
        public virtual System.Collections.Generic.IList<Zc> Zcs
        {
            get { return _zcs; }
            set { _zcs = value; }
        }
        public virtual System.Collections.Generic.IList<State> States
        {
            get { return _states; }
            set { _states = value; }
        }
        public virtual System.Collections.Generic.IList<Sector> Sectors
        {
            get { return _sectors; }
            set { _sectors = value; }
        }
        public virtual System.Collections.Generic.IList<Lcp> Lcps
        {
            get { return _lcps; }
            set { _lcps = value; }
        }
        public virtual System.Collections.Generic.IList<Brdparm> Brdparms
        {
            get { return _brdparms; }
            set { _brdparms = value; }
        }
        public virtual System.Collections.Generic.IList<Regctrl> Regctrls
        {
            get { return _regctrls; }
            set { _regctrls = value; }
        }
        public virtual System.Collections.Generic.IList<Fir> Firs
        {
            get { return _firs; }
            set { _firs = value; }
        }
        public virtual System.Collections.Generic.IList<Airport> Airports
        {
            get { return _airports; }
            set { _airports = value; }
        }
        public virtual System.Collections.Generic.IList<Rstrarea> Rstrareas
        {
            get { return _rstrareas; }
            set { _rstrareas = value; }
        }

        private System.Collections.Generic.IList<Zc> _zcs = new System.Collections.Generic.List<Zc>();
        private System.Collections.Generic.IList<State> _states = new System.Collections.Generic.List<State>();
        private System.Collections.Generic.IList<Sector> _sectors = new System.Collections.Generic.List<Sector>();
        private System.Collections.Generic.IList<Lcp> _lcps = new System.Collections.Generic.List<Lcp>();
        private System.Collections.Generic.IList<Brdparm> _brdparms = new System.Collections.Generic.List<Brdparm>();
        private System.Collections.Generic.IList<Regctrl> _regctrls = new System.Collections.Generic.List<Regctrl>();
        private System.Collections.Generic.IList<Fir> _firs = new System.Collections.Generic.List<Fir>();
        private System.Collections.Generic.IList<Airport> _airports = new System.Collections.Generic.List<Airport>();
        private System.Collections.Generic.IList<Rstrarea> _rstrareas = new System.Collections.Generic.List<Rstrarea>();

        #endregion
        #region XmlMapping

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" +
                             typeof(Brdzone).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Brdzone'
         table='BRDZONE'
         >
    <id name='BrdzoneId'
        column='BRDZONE_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <bag name='Zcs'
          inverse='false'
          >
      <key column='BRDZONE_ID' />
      <one-to-many class='Zc' />
    </bag>
    <bag name='States'
          inverse='false'
          >
      <key column='BRDZONE_ID' />
      <one-to-many class='State' />
    </bag>
    <bag name='Sectors'
          inverse='false'
          >
      <key column='BRDZONE_ID' />
      <one-to-many class='Sector' />
    </bag>
    <bag name='Lcps'
          inverse='false'
          >
      <key column='BRDZONE_ID' />
      <one-to-many class='Lcp' />
    </bag>
    <bag name='Brdparms'
          inverse='true'
          >
      <key column='BRDZONE_ID' />
      <one-to-many class='Brdparm' />
    </bag>
    <bag name='Regctrls'
          inverse='false'
          >
      <key column='BRDZONE_ID' />
      <one-to-many class='Regctrl' />
    </bag>
    <bag name='Firs'
          inverse='false'
          >
      <key column='BRDZONE_ID' />
      <one-to-many class='Fir' />
    </bag>
    <bag name='Airports'
          inverse='false'
          >
      <key column='BRDZONE_ID' />
      <one-to-many class='Airport' />
    </bag>
    <bag name='Rstrareas'
          inverse='false'
          >
      <key column='BRDZONE_ID' />
      <one-to-many class='Rstrarea' />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }

        #endregion
    }
}
