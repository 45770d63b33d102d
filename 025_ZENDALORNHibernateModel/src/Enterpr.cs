namespace ZENDALOR.NHibernateModel {
    using System;
    using System.Xml.Linq;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Enterpr {
        private System.Collections.Generic.IList<EnterRc> _enterRcs = new System.Collections.Generic.List<EnterRc>();

        private System.Collections.Generic.IList<EnterLcp> _enterLcps = new System.Collections.Generic.List<EnterLcp>();

        private System.Collections.Generic.IList<Enterpr> _enterprs = new System.Collections.Generic.List<Enterpr>();

        private System.Collections.Generic.IList<Enterdoc> _enterdocsByWhoEnterpr = new System.Collections.Generic.List<Enterdoc>();

        private System.Collections.Generic.IList<Enterdoc> _enterdocsByWhomEnterpr = new System.Collections.Generic.List<Enterdoc>();

        private System.Collections.Generic.IList<Assign> _assignsByAssEnterpr = new System.Collections.Generic.List<Assign>();

        private System.Collections.Generic.IList<Assign> _assignsByOrgEnterpr = new System.Collections.Generic.List<Assign>();

        private System.Collections.Generic.IList<EnterAp> _enterAps = new System.Collections.Generic.List<EnterAp>();

        public virtual decimal EnterprId {
            get;
            set;
        }

        public virtual Nullable<decimal> StatesId {
            get;
            set;
        }

        public virtual Nullable<decimal> EntEnterprId {
            get;
            set;
        }

        public virtual Nullable<decimal> OrganizId {
            get;
            set;
        }

        public virtual string Namerus {
            get;
            set;
        }

        public virtual string Fullnamerus {
            get;
            set;
        }

        public virtual string Namelat {
            get;
            set;
        }

        public virtual string Fullnamelat {
            get;
            set;
        }

        public virtual Nullable<int> Typeenterpise {
            get;
            set;
        }

        public virtual Nullable<System.DateTime> Effectdate {
            get;
            set;
        }

        public virtual Nullable<System.DateTime> Expirydate {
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

        public virtual System.Collections.Generic.IList<EnterRc> EnterRcs
        {
            get {
                return _enterRcs;
            }
            set {
                _enterRcs = value;
            }
        }

        public virtual System.Collections.Generic.IList<EnterLcp> EnterLcps
        {
            get {
                return _enterLcps;
            }
            set {
                _enterLcps = value;
            }
        }

        public virtual System.Collections.Generic.IList<Enterpr> Enterprs
        {
            get {
                return _enterprs;
            }
            set {
                _enterprs = value;
            }
        }

        public virtual System.Collections.Generic.IList<Enterdoc> EnterdocsByWhoEnterpr
        {
            get {
                return _enterdocsByWhoEnterpr;
            }
            set {
                _enterdocsByWhoEnterpr = value;
            }
        }

        public virtual System.Collections.Generic.IList<Enterdoc> EnterdocsByWhomEnterpr
        {
            get {
                return _enterdocsByWhomEnterpr;
            }
            set {
                _enterdocsByWhomEnterpr = value;
            }
        }

        public virtual System.Collections.Generic.IList<Assign> AssignsByAssEnterpr
        {
            get {
                return _assignsByAssEnterpr;
            }
            set {
                _assignsByAssEnterpr = value;
            }
        }

        public virtual System.Collections.Generic.IList<Assign> AssignsByOrgEnterpr
        {
            get {
                return _assignsByOrgEnterpr;
            }
            set {
                _assignsByOrgEnterpr = value;
            }
        }

        public virtual System.Collections.Generic.IList<EnterAp> EnterAps
        {
            get {
                return _enterAps;
            }
            set {
                _enterAps = value;
            }
        }

        public virtual Enterpr EntEnterpr
        {
            get;
            set;
        }

        public virtual Organiz Organiz
        {
            get;
            set;
        }

        public virtual State States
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
                   assembly='" + typeof(Enterpr).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Enterpr'
         table='ENTERPR'
         >
    <id name='EnterprId'
        column='ENTERPR_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='StatesId'
              column='STATES_ID'
              />
    <property name='EntEnterprId'
              column='ENT_ENTERPR_ID'
              />
    <property name='OrganizId'
              column='ORGANIZ_ID'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Fullnamerus'
              column='FULLNAMERUS'
              />
    <property name='Namelat'
              column='NAMELAT'
              />
    <property name='Fullnamelat'
              column='FULLNAMELAT'
              />
    <property name='Typeenterpise'
              column='TYPEENTERPISE'
              />
    <property name='Effectdate'
              column='EFFECTDATE'
              />
    <property name='Expirydate'
              column='EXPIRYDATE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <bag name='EnterRcs'
          inverse='true'
          >
      <key column='ENTERPR_ID' />
      <one-to-many class='EnterRc' />
    </bag>
    <bag name='EnterLcps'
          inverse='true'
          >
      <key column='ENTERPR_ID' />
      <one-to-many class='EnterLcp' />
    </bag>
    <bag name='Enterprs'
          inverse='false'
          >
      <key column='ENT_ENTERPR_ID' />
      <one-to-many class='Enterpr' />
    </bag>
    <bag name='EnterdocsByWhoEnterpr'
          inverse='false'
          >
      <key column='WHO_ENTERPR_ID' />
      <one-to-many class='Enterdoc' />
    </bag>
    <bag name='EnterdocsByWhomEnterpr'
          inverse='false'
          >
      <key column='WHOM_ENTERPR_ID' />
      <one-to-many class='Enterdoc' />
    </bag>
    <bag name='AssignsByAssEnterpr'
          inverse='false'
          >
      <key column='ASS_ENTERPR_ID' />
      <one-to-many class='Assign' />
    </bag>
    <bag name='AssignsByOrgEnterpr'
          inverse='false'
          >
      <key column='ORG_ENTERPR_ID' />
      <one-to-many class='Assign' />
    </bag>
    <bag name='EnterAps'
          inverse='true'
          >
      <key column='ENTERPR_ID' />
      <one-to-many class='EnterAp' />
    </bag>
    <many-to-one name='EntEnterpr' class='Enterpr' column='ENT_ENTERPR_ID' insert='false' update='false' />
    <many-to-one name='Organiz' class='Organiz' column='ORGANIZ_ID' insert='false' update='false' />
    <many-to-one name='States' class='State' column='STATES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
