namespace ZENDALOR.NHibernateModel
{
    /// <summary>
    /// Іменник, або Об'єкт Ctgfmt (таблиця: "ctgfmt")
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Ctgfmt
    {
        public virtual decimal CtgfmtId
        {
            get;
            set;
        }
        public virtual decimal DatactgId
        {
            get;
            set;
        }
        public virtual decimal DatafmtId
        {
            get;
            set;
        }
        public virtual System.Nullable<decimal> Datafmtno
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

        public virtual System.Collections.Generic.IList<Elmfmt> Elmfmts
        {
            get { return _elmfmts; }
            set { _elmfmts = value; }
        }
        private System.Collections.Generic.IList<Elmfmt> _elmfmts = new System.Collections.Generic.List<Elmfmt>();

        public virtual Datactg Datactg
        {
            get;
            set;
        }

        public virtual Datafmt Datafmt
        {
            get;
            set;
        }
        internal static System.Xml.Linq.XDocument MappingXml {
            get {
            return System.Xml.Linq.XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Ctgfmt).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Ctgfmt'
         table='CTGFMT'
         >
    <id name='CtgfmtId'
        column='CTGFMT_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='DatactgId'
              column='DATACTG_ID'
              />
    <property name='DatafmtId'
              column='DATAFMT_ID'
              />
    <property name='Datafmtno'
              column='DATAFMTNO'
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
    <bag name='Elmfmts'
          inverse='true'
          >
      <key column='CTGFMT_ID' />
      <one-to-many class='Elmfmt' />
    </bag>
    <many-to-one name='Datactg' class='Datactg' column='DATACTG_ID' insert='false' update='false' />
    <many-to-one name='Datafmt' class='Datafmt' column='DATAFMT_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
