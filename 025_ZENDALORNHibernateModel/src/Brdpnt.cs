using System.CodeDom.Compiler;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Brdpnt
    {
        #region Properties

        public virtual decimal BrdpntsId { get; set; }
        public virtual decimal BrdparmsId { get; set; }
        public virtual decimal? Brdpointno { get; set; }
        public virtual decimal? Longitude { get; set; }
        public virtual decimal? Latitude { get; set; }
        public virtual string Linetype { get; set; }
        public virtual bool? Isbeginpoint { get; set; }
        public virtual decimal? Longitudearc { get; set; }
        public virtual decimal? Latitudearc { get; set; }
        public virtual decimal? Azimutarc { get; set; }
        public virtual decimal? Radiusarcmile { get; set; }
        public virtual decimal? Radiusarckm { get; set; }
        public virtual decimal? Diambig { get; set; }
        public virtual decimal? Diamlit { get; set; }
        public virtual string Inbrdlist { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual System.DateTime? Updatedate { get; set; }
        public virtual System.Collections.Generic.IList<Recvitem> Recvitems
        {
            get { return _recvitems; }
            set { _recvitems = value; }
        }
        public virtual Brdparm Brdparms { get; set; }

        private System.Collections.Generic.IList<Recvitem> _recvitems = new System.Collections.Generic.List<Recvitem>();

        #endregion
        #region XmlMapping

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" +
                             typeof(Brdpnt).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Brdpnt'
         table='BRDPNTS'
         >
    <id name='BrdpntsId'
        column='BRDPNTS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='BrdparmsId'
              column='BRDPARMS_ID'
              />
    <property name='Brdpointno'
              column='BRDPOINTNO'
              />
    <property name='Longitude'
              column='LONGITUDE'
              />
    <property name='Latitude'
              column='LATITUDE'
              />
    <property name='Linetype'
              column='LINETYPE'
              />
    <property name='Isbeginpoint'
              column='ISBEGINPOINT'
              />
    <property name='Longitudearc'
              column='LONGITUDEARC'
              />
    <property name='Latitudearc'
              column='LATITUDEARC'
              />
    <property name='Azimutarc'
              column='AZIMUTARC'
              />
    <property name='Radiusarcmile'
              column='RADIUSARCMILE'
              />
    <property name='Radiusarckm'
              column='RADIUSARCKM'
              />
    <property name='Diambig'
              column='DIAMBIG'
              />
    <property name='Diamlit'
              column='DIAMLIT'
              />
    <property name='Inbrdlist'
              column='INBRDLIST'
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
    <bag name='Recvitems'
          inverse='false'
          >
      <key column='BRDPNTS_ID' />
      <one-to-many class='Recvitem' />
    </bag>
    <many-to-one name='Brdparms' class='Brdparm' column='BRDPARMS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }

        #endregion
    }
}
