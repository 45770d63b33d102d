namespace ZENDALOR.NHibernateModel
{
    /// <summary>
    /// Іменник, або Об'єкт Daterang (таблиця: "daterang")
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Daterang
    {
        public virtual decimal DaterangId
        {
            get;
            set;
        }
        public virtual System.Nullable<decimal> AiritemId
        {
            get;
            set;
        }
        public virtual System.Nullable<System.DateTime> Begindate
        {
            get;
            set;
        }
        public virtual System.Nullable<System.DateTime> Enddate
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
        public virtual bool Iscalcenddate
        {
            get;
            set;
        }

        public virtual System.Collections.Generic.IList<Timerang> Timerangs
        {
            get { return _timerangs; }
            set { _timerangs = value; }
        }
        private System.Collections.Generic.IList<Timerang> _timerangs = new System.Collections.Generic.List<Timerang>();

        public virtual Airitem Airitem
        {
            get;
            set;
        }
        internal static System.Xml.Linq.XDocument MappingXml {
            get {
            return System.Xml.Linq.XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Daterang).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Daterang'
         table='DATERANG'
         >
    <id name='DaterangId'
        column='DATERANG_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AiritemId'
              column='AIRITEM_ID'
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
    <property name='Iscalcenddate'
              column='ISCALCENDDATE'
              />
    <bag name='Timerangs'
          inverse='false'
          >
      <key column='DATERANG_ID' />
      <one-to-many class='Timerang' />
    </bag>
    <many-to-one name='Airitem' class='Airitem' column='AIRITEM_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
