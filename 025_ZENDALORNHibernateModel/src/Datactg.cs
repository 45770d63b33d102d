namespace ZENDALOR.NHibernateModel
{
    /// <summary>
    /// Іменник, або Об'єкт Datactg (таблиця: "datactg")
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Datactg
    {
        public virtual decimal DatactgId
        {
            get;
            set;
        }
        public virtual decimal DataclasId
        {
            get;
            set;
        }
        public virtual string Programname
        {
            get;
            set;
        }
        public virtual string Displayname
        {
            get;
            set;
        }
        public virtual System.Nullable<bool> Isincoming
        {
            get;
            set;
        }
        public virtual System.Nullable<bool> Isarbitary
        {
            get;
            set;
        }
        public virtual System.Nullable<bool> Isregular
        {
            get;
            set;
        }
        public virtual System.Nullable<bool> Isrequestable
        {
            get;
            set;
        }
        public virtual string Remarks
        {
            get;
            set;
        }
        public virtual string Tpemsg
        {
            get;
            set;
        }
        public virtual string Tpaftn
        {
            get;
            set;
        }
        public virtual string DataproducerGuid
        {
            get;
            set;
        }
        public virtual System.Nullable<int> Trnskeepdays
        {
            get;
            set;
        }
        public virtual string NewtrnsparamsGuid
        {
            get;
            set;
        }
        public virtual System.Nullable<int> Priority
        {
            get;
            set;
        }
        public virtual System.Nullable<bool> Isdelete
        {
            get;
            set;
        }
        public virtual string Username
        {
            get;
            set;
        }
        public virtual System.Nullable<System.DateTime> Updatedate
        {
            get;
            set;
        }

        public virtual System.Collections.Generic.IList<Adrctg> Adrctgs
        {
            get { return _adrctgs; }
            set { _adrctgs = value; }
        }
        private System.Collections.Generic.IList<Adrctg> _adrctgs = new System.Collections.Generic.List<Adrctg>();

        public virtual System.Collections.Generic.IList<Contrelm> Contrelms
        {
            get { return _contrelms; }
            set { _contrelms = value; }
        }
        private System.Collections.Generic.IList<Contrelm> _contrelms = new System.Collections.Generic.List<Contrelm>();

        public virtual System.Collections.Generic.IList<Datafield> Datafields
        {
            get { return _datafields; }
            set { _datafields = value; }
        }
        private System.Collections.Generic.IList<Datafield> _datafields = new System.Collections.Generic.List<Datafield>();

        public virtual System.Collections.Generic.IList<Ctgfmt> Ctgfmts
        {
            get { return _ctgfmts; }
            set { _ctgfmts = value; }
        }
        private System.Collections.Generic.IList<Ctgfmt> _ctgfmts = new System.Collections.Generic.List<Ctgfmt>();

        public virtual System.Collections.Generic.IList<Paramfrm> Paramfrms
        {
            get { return _paramfrms; }
            set { _paramfrms = value; }
        }
        private System.Collections.Generic.IList<Paramfrm> _paramfrms = new System.Collections.Generic.List<Paramfrm>();

        public virtual Datacla Dataclas
        {
            get;
            set;
        }
        internal static System.Xml.Linq.XDocument MappingXml {
            get {
            return System.Xml.Linq.XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Datactg).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Datactg'
         table='DATACTG'
         >
    <id name='DatactgId'
        column='DATACTG_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='DataclasId'
              column='DATACLAS_ID'
              />
    <property name='Programname'
              column='PROGRAMNAME'
              />
    <property name='Displayname'
              column='DISPLAYNAME'
              />
    <property name='Isincoming'
              column='ISINCOMING'
              />
    <property name='Isarbitary'
              column='ISARBITARY'
              />
    <property name='Isregular'
              column='ISREGULAR'
              />
    <property name='Isrequestable'
              column='ISREQUESTABLE'
              />
    <property name='Remarks'
              column='REMARKS'
              />
    <property name='Tpemsg'
              column='TPEMSG'
              />
    <property name='Tpaftn'
              column='TPAFTN'
              />
    <property name='DataproducerGuid'
              column='DATAPRODUCER_GUID'
              />
    <property name='Trnskeepdays'
              column='TRNSKEEPDAYS'
              />
    <property name='NewtrnsparamsGuid'
              column='NEWTRNSPARAMS_GUID'
              />
    <property name='Priority'
              column='PRIORITY'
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
    <bag name='Adrctgs'
          inverse='true'
          >
      <key column='DATACTG_ID' />
      <one-to-many class='Adrctg' />
    </bag>
    <bag name='Contrelms'
          inverse='true'
          >
      <key column='DATACTG_ID' />
      <one-to-many class='Contrelm' />
    </bag>
    <bag name='Datafields'
          inverse='true'
          >
      <key column='DATACTG_ID' />
      <one-to-many class='Datafield' />
    </bag>
    <bag name='Ctgfmts'
          inverse='true'
          >
      <key column='DATACTG_ID' />
      <one-to-many class='Ctgfmt' />
    </bag>
    <bag name='Paramfrms'
          inverse='false'
          >
      <key column='DATACTG_ID' />
      <one-to-many class='Paramfrm' />
    </bag>
    <many-to-one name='Dataclas' class='Datacla' column='DATACLAS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
