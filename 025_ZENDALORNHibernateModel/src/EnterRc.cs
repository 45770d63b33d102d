namespace ZENDALOR.NHibernateModel {
    using System;
    using System.Xml.Linq;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class EnterRc {
        public virtual decimal EnterprId {
            get;
            set;
        }

        public virtual decimal FirsId {
            get;
            set;
        }

        public virtual System.DateTime Begindaterc {
            get;
            set;
        }

        public virtual Nullable<System.DateTime> Enddate {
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

        public virtual Enterpr Enterpr
        {
            get;
            set;
        }

        public virtual Fir Firs
        {
            get;
            set;
        }

        public override bool Equals(object obj) {
            if (obj == null || obj.GetType() != this.GetType()) {
                return false;
            }

            var other = (EnterRc)obj;
            if (other.EnterprId != this.EnterprId) {
                return false;
            }
            if (other.FirsId != this.FirsId) {
                return false;
            }
            if (other.Begindaterc != this.Begindaterc) {
                return false;
            }


            return true;
        }

        public override int GetHashCode() {
            int hash = 0;
            unchecked {
                hash = (19 * hash) + EnterprId.GetHashCode();
                hash = (19 * hash) + FirsId.GetHashCode();
                hash = (19 * hash) + Begindaterc.GetHashCode();

            }
            return hash;
        }

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(EnterRc).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='EnterRc'
         table='ENTER_RC'
         >
    <composite-id>
      <key-property name='EnterprId'
                    column='ENTERPR_ID'
                    />
      <key-property name='FirsId'
                    column='FIRS_ID'
                    />
      <key-property name='Begindaterc'
                    column='BEGINDATERC'
                    />
    </composite-id>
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
    <many-to-one name='Enterpr' class='Enterpr' column='ENTERPR_ID' insert='false' update='false' />
    <many-to-one name='Firs' class='Fir' column='FIRS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
