namespace ZENDALOR.NHibernateModel {
    using System;
    using System.Xml.Linq;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Enterdoc {
        public virtual decimal EnterdocId {
            get;
            set;
        }

        public virtual Nullable<decimal> WhomEnterprId {
            get;
            set;
        }

        public virtual Nullable<decimal> WhoEnterprId {
            get;
            set;
        }

        public virtual Nullable<decimal> AvadminId {
            get;
            set;
        }

        public virtual Nullable<int> Doctype {
            get;
            set;
        }

        public virtual string Docregno {
            get;
            set;
        }

        public virtual Nullable<System.DateTime> Begindate {
            get;
            set;
        }

        public virtual Nullable<System.DateTime> Enddate {
            get;
            set;
        }

        public virtual Nullable<System.DateTime> Prolongdate {
            get;
            set;
        }

        public virtual Nullable<System.DateTime> Breakdate {
            get;
            set;
        }

        public virtual string Doccomment {
            get;
            set;
        }

        public virtual Nullable<bool> Isdelete {
            get;
            set;
        }

        public virtual string Username {
            get;
            set;
        }

        public virtual Nullable<System.DateTime> Updatedate {
            get;
            set;
        }

        public virtual Avadmin Avadmin
        {
            get;
            set;
        }

        public virtual Enterpr WhoEnterpr
        {
            get;
            set;
        }

        public virtual Enterpr WhomEnterpr
        {
            get;
            set;
        }

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Enterdoc).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Enterdoc'
         table='ENTERDOC'
         >
    <id name='EnterdocId'
        column='ENTERDOC_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='WhomEnterprId'
              column='WHOM_ENTERPR_ID'
              />
    <property name='WhoEnterprId'
              column='WHO_ENTERPR_ID'
              />
    <property name='AvadminId'
              column='AVADMIN_ID'
              />
    <property name='Doctype'
              column='DOCTYPE'
              />
    <property name='Docregno'
              column='DOCREGNO'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Prolongdate'
              column='PROLONGDATE'
              />
    <property name='Breakdate'
              column='BREAKDATE'
              />
    <property name='Doccomment'
              column='DOCCOMMENT'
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
    <many-to-one name='Avadmin' class='Avadmin' column='AVADMIN_ID' insert='false' update='false' />
    <many-to-one name='WhoEnterpr' class='Enterpr' column='WHO_ENTERPR_ID' insert='false' update='false' />
    <many-to-one name='WhomEnterpr' class='Enterpr' column='WHOM_ENTERPR_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
