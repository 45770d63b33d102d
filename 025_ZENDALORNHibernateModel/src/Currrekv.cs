namespace ZENDALOR.NHibernateModel
{
    /// <summary>
    /// Іменник, або Об'єкт Currrekv (таблиця: "currrekv")
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Currrekv
    {
        public virtual decimal CurrrekvId
        {
            get;
            set;
        }
        public virtual decimal OrganizId
        {
            get;
            set;
        }
        public virtual string Namerus
        {
            get;
            set;
        }
        public virtual string Rcheckno
        {
            get;
            set;
        }
        public virtual string Rcheckval
        {
            get;
            set;
        }
        public virtual string Addressbank
        {
            get;
            set;
        }
        public virtual string Kcheckval
        {
            get;
            set;
        }
        public virtual System.Nullable<bool> Isdefault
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
        public virtual System.Nullable<bool> Ispayinter
        {
            get;
            set;
        }
        public virtual string Rcheckbankrus
        {
            get;
            set;
        }
        public virtual string Rcheckbanklat
        {
            get;
            set;
        }
        public virtual string Rekvfullnamelat
        {
            get;
            set;
        }

        public virtual Organiz Organiz
        {
            get;
            set;
        }
        internal static System.Xml.Linq.XDocument MappingXml {
            get {
            return System.Xml.Linq.XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Currrekv).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Currrekv'
         table='CURRREKV'
         >
    <id name='CurrrekvId'
        column='CURRREKV_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='OrganizId'
              column='ORGANIZ_ID'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Rcheckno'
              column='RCHECKNO'
              />
    <property name='Rcheckval'
              column='RCHECKVAL'
              />
    <property name='Addressbank'
              column='ADDRESSBANK'
              />
    <property name='Kcheckval'
              column='KCHECKVAL'
              />
    <property name='Isdefault'
              column='ISDEFAULT'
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
    <property name='Ispayinter'
              column='ISPAYINTER'
              />
    <property name='Rcheckbankrus'
              column='RCHECKBANKRUS'
              />
    <property name='Rcheckbanklat'
              column='RCHECKBANKLAT'
              />
    <property name='Rekvfullnamelat'
              column='REKVFULLNAMELAT'
              />
    <many-to-one name='Organiz' class='Organiz' column='ORGANIZ_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
