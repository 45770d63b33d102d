namespace ZENDALOR.NHibernateModel
{
    /// <summary>
    /// Іменник, або Об'єкт Datafield (таблиця: "datafields")
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Datafield
    {
        public virtual decimal DatafieldsId
        {
            get;
            set;
        }
        public virtual decimal DatactgId
        {
            get;
            set;
        }
        public virtual string Fieldname
        {
            get;
            set;
        }
        public virtual System.Nullable<int> Fieldtype
        {
            get;
            set;
        }
        public virtual System.Nullable<int> Fieldsize
        {
            get;
            set;
        }
        public virtual System.Nullable<bool> Isdelete
        {
            get;
            set;
        }
        public virtual System.Nullable<System.DateTime> Updatedate
        {
            get;
            set;
        }
        public virtual string Username
        {
            get;
            set;
        }

        public virtual Datactg Datactg
        {
            get;
            set;
        }
        internal static System.Xml.Linq.XDocument MappingXml {
            get {
            return System.Xml.Linq.XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Datafield).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Datafield'
         table='DATAFIELDS'
         >
    <id name='DatafieldsId'
        column='DATAFIELDS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='DatactgId'
              column='DATACTG_ID'
              />
    <property name='Fieldname'
              column='FIELDNAME'
              />
    <property name='Fieldtype'
              column='FIELDTYPE'
              />
    <property name='Fieldsize'
              column='FIELDSIZE'
              />
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <many-to-one name='Datactg' class='Datactg' column='DATACTG_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
