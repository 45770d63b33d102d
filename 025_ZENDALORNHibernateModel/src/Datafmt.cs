namespace ZENDALOR.NHibernateModel
{
    /// <summary>
    /// Іменник, або Об'єкт Datafmt (таблиця: "datafmt")
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Datafmt
    {
        public virtual decimal DatafmtId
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
        public virtual string DataformaterGuid
        {
            get;
            set;
        }
        public virtual System.Nullable<bool> Isdataproducer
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

        public virtual System.Collections.Generic.IList<Ctgfmt> Ctgfmts
        {
            get { return _ctgfmts; }
            set { _ctgfmts = value; }
        }
        private System.Collections.Generic.IList<Ctgfmt> _ctgfmts = new System.Collections.Generic.List<Ctgfmt>();
        internal static System.Xml.Linq.XDocument MappingXml {
            get {
            return System.Xml.Linq.XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Datafmt).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Datafmt'
         table='DATAFMT'
         >
    <id name='DatafmtId'
        column='DATAFMT_ID'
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
    <property name='DataformaterGuid'
              column='DATAFORMATER_GUID'
              />
    <property name='Isdataproducer'
              column='ISDATAPRODUCER'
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
    <bag name='Ctgfmts'
          inverse='true'
          >
      <key column='DATAFMT_ID' />
      <one-to-many class='Ctgfmt' />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }
    }
}
