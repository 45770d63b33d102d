namespace ZENDALOR.NHibernateModel
{
    /// <summary>
    /// Іменник, або Об'єкт Datacla (таблиця: "dataclas")
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Datacla
    {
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
        public virtual string Remarks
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

        public virtual System.Collections.Generic.IList<Dtaclsusr> Dtaclsusrs
        {
            get { return _dtaclsusrs; }
            set { _dtaclsusrs = value; }
        }
        private System.Collections.Generic.IList<Dtaclsusr> _dtaclsusrs = new System.Collections.Generic.List<Dtaclsusr>();

        public virtual System.Collections.Generic.IList<Datactg> Datactgs
        {
            get { return _datactgs; }
            set { _datactgs = value; }
        }
        private System.Collections.Generic.IList<Datactg> _datactgs = new System.Collections.Generic.List<Datactg>();
        internal static System.Xml.Linq.XDocument MappingXml {
            get {
            return System.Xml.Linq.XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Datacla).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Datacla'
         table='DATACLAS'
         >
    <id name='DataclasId'
        column='DATACLAS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Programname'
              column='PROGRAMNAME'
              />
    <property name='Displayname'
              column='DISPLAYNAME'
              />
    <property name='Remarks'
              column='REMARKS'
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
    <bag name='Dtaclsusrs'
          inverse='true'
          >
      <key column='DATACLAS_ID' />
      <one-to-many class='Dtaclsusr' />
    </bag>
    <bag name='Datactgs'
          inverse='true'
          >
      <key column='DATACLAS_ID' />
      <one-to-many class='Datactg' />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }
    }
}
