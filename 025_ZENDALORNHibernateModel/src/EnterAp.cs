namespace ZENDALOR.NHibernateModel {
    using System;
    using System.Xml.Linq;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class EnterAp {
        public virtual decimal EnterprId {
            get;
            set;
        }

        public virtual decimal AirportsId {
            get;
            set;
        }

        public virtual System.DateTime Begindateap {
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

        public virtual Airport Airports
        {
            get;
            set;
        }

        public virtual Enterpr Enterpr
        {
            get;
            set;
        }

        public override bool Equals(object obj) {
            if (obj == null || obj.GetType() != this.GetType()) {
                return false;
            }

            var other = (EnterAp)obj;
            if (other.EnterprId != this.EnterprId) {
                return false;
            }
            if (other.AirportsId != this.AirportsId) {
                return false;
            }
            if (other.Begindateap != this.Begindateap) {
                return false;
            }


            return true;
        }

        public override int GetHashCode() {
            int hash = 0;
            unchecked {
                hash = (19 * hash) + EnterprId.GetHashCode();
                hash = (19 * hash) + AirportsId.GetHashCode();
                hash = (19 * hash) + Begindateap.GetHashCode();

            }
            return hash;
        }

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(EnterAp).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='EnterAp'
         table='ENTER_AP'
         >
    <composite-id>
      <key-property name='EnterprId'
                    column='ENTERPR_ID'
                    />
      <key-property name='AirportsId'
                    column='AIRPORTS_ID'
                    />
      <key-property name='Begindateap'
                    column='BEGINDATEAP'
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
    <many-to-one name='Airports' class='Airport' column='AIRPORTS_ID' insert='false' update='false' />
    <many-to-one name='Enterpr' class='Enterpr' column='ENTERPR_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
