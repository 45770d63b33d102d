using System.CodeDom.Compiler;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Brdparm
    {
        #region Properties

        public virtual decimal BrdparmsId { get; set; }
        public virtual decimal? AiritemId { get; set; }
        public virtual decimal BrdzoneId { get; set; }
        public virtual string Namerus { get; set; }
        public virtual decimal? Lowlevel { get; set; }
        public virtual decimal? Highlevel { get; set; }
        public virtual bool? Unitaltitude { get; set; }
        public virtual decimal? Latitudec { get; set; }
        public virtual decimal? Longitudec { get; set; }
        public virtual decimal? Maxlatitude { get; set; }
        public virtual decimal? Maxlongtitude { get; set; }
        public virtual decimal? Minlatitude { get; set; }
        public virtual decimal? Minlongtitude { get; set; }
        public virtual decimal? Latitudepict { get; set; }
        public virtual decimal? Longitudepict { get; set; }
        public virtual decimal? Scale { get; set; }
        public virtual bool? Isuseupper { get; set; }
        public virtual string Brdzonetype { get; set; }
        public virtual string Coment { get; set; }
        public virtual decimal? Brdnumberpage { get; set; }
        public virtual string Brdnumberpunkt { get; set; }
        public virtual bool? Isclosedbrd { get; set; }
        public virtual System.DateTime? Begindate { get; set; }
        public virtual System.DateTime? Enddate { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual System.DateTime? Updatedate { get; set; }
        public virtual System.Collections.Generic.IList<Secnorm> Secnorms
        {
            get { return _secnorms; }
            set { _secnorms = value; }
        }
        public virtual System.Collections.Generic.IList<Brdpnt> Brdpnts
        {
            get { return _brdpnts; }
            set { _brdpnts = value; }
        }
        public virtual Airitem Airitem { get; set; }
        public virtual Brdzone Brdzone { get; set; }

        private System.Collections.Generic.IList<Secnorm> _secnorms = new System.Collections.Generic.List<Secnorm>();
        private System.Collections.Generic.IList<Brdpnt> _brdpnts = new System.Collections.Generic.List<Brdpnt>();

        #endregion
        #region XmlMapping

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" +
                             typeof(Brdparm).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Brdparm'
         table='BRDPARMS'
         >
    <id name='BrdparmsId'
        column='BRDPARMS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AiritemId'
              column='AIRITEM_ID'
              />
    <property name='BrdzoneId'
              column='BRDZONE_ID'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Lowlevel'
              column='LOWLEVEL'
              />
    <property name='Highlevel'
              column='HIGHLEVEL'
              />
    <property name='Unitaltitude'
              column='UNITALTITUDE'
              />
    <property name='Latitudec'
              column='LATITUDEC'
              />
    <property name='Longitudec'
              column='LONGITUDEC'
              />
    <property name='Maxlatitude'
              column='MAXLATITUDE'
              />
    <property name='Maxlongtitude'
              column='MAXLONGTITUDE'
              />
    <property name='Minlatitude'
              column='MINLATITUDE'
              />
    <property name='Minlongtitude'
              column='MINLONGTITUDE'
              />
    <property name='Latitudepict'
              column='LATITUDEPICT'
              />
    <property name='Longitudepict'
              column='LONGITUDEPICT'
              />
    <property name='Scale'
              column='SCALE'
              />
    <property name='Isuseupper'
              column='ISUSEUPPER'
              />
    <property name='Brdzonetype'
              column='BRDZONETYPE'
              />
    <property name='Coment'
              column='COMENT'
              />
    <property name='Brdnumberpage'
              column='BRDNUMBERPAGE'
              />
    <property name='Brdnumberpunkt'
              column='BRDNUMBERPUNKT'
              />
    <property name='Isclosedbrd'
              column='ISCLOSEDBRD'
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
    <bag name='Secnorms'
          inverse='true'
          >
      <key column='BRDPARMS_ID' />
      <one-to-many class='Secnorm' />
    </bag>
    <bag name='Brdpnts'
          inverse='true'
          >
      <key column='BRDPARMS_ID' />
      <one-to-many class='Brdpnt' />
    </bag>
    <many-to-one name='Airitem' class='Airitem' column='AIRITEM_ID' insert='false' update='false' />
    <many-to-one name='Brdzone' class='Brdzone' column='BRDZONE_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }

        #endregion
    }
}
