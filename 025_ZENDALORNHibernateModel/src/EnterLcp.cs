namespace ZENDALOR.NHibernateModel {
    using System;
    using System.Xml.Linq;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class EnterLcp {
        public virtual decimal EnterprId {
            get;
            set;
        }

        public virtual decimal LcpId {
            get;
            set;
        }

        public virtual System.DateTime Begindatelca {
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

        public virtual Lcp Lcp
        {
            get;
            set;
        }

        public override bool Equals(object obj) {
            if (obj == null || obj.GetType() != this.GetType()) {
                return false;
            }

            var other = (EnterLcp)obj;
            if (other.EnterprId != this.EnterprId) {
                return false;
            }
            if (other.LcpId != this.LcpId) {
                return false;
            }
            if (other.Begindatelca != this.Begindatelca) {
                return false;
            }


            return true;
        }

        public override int GetHashCode() {
            int hash = 0;
            unchecked {
                hash = (19 * hash) + EnterprId.GetHashCode();
                hash = (19 * hash) + LcpId.GetHashCode();
                hash = (19 * hash) + Begindatelca.GetHashCode();

            }
            return hash;
        }

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(EnterLcp).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='EnterLcp'
         table='ENTER_LCP'
         >
    <composite-id>
      <key-property name='EnterprId'
                    column='ENTERPR_ID'
                    />
      <key-property name='LcpId'
                    column='LCP_ID'
                    />
      <key-property name='Begindatelca'
                    column='BEGINDATELCA'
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
    <many-to-one name='Lcp' class='Lcp' column='LCP_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
