namespace ZENDALOR.NHibernateModel {
    using System;
    using System.Xml.Linq;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Facility {
        private System.Collections.Generic.IList<Point> _points = new System.Collections.Generic.List<Point>();

        private System.Collections.Generic.IList<Pnthist> _pnthists = new System.Collections.Generic.List<Pnthist>();

        public virtual decimal FacilityId {
            get;
            set;
        }

        public virtual string Facilityname {
            get;
            set;
        }

        public virtual Nullable<decimal> Maxdistance {
            get;
            set;
        }

        public virtual Nullable<bool> Freqencytype {
            get;
            set;
        }

        public virtual Nullable<int> Facilityclass {
            get;
            set;
        }

        public virtual Nullable<bool> Facilitytype {
            get;
            set;
        }

        public virtual string Coment {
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

        public virtual System.Collections.Generic.IList<Point> Points
        {
            get {
                return _points;
            }
            set {
                _points = value;
            }
        }

        public virtual System.Collections.Generic.IList<Pnthist> Pnthists
        {
            get {
                return _pnthists;
            }
            set {
                _pnthists = value;
            }
        }

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Facility).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Facility'
         table='FACILITY'
         >
    <id name='FacilityId'
        column='FACILITY_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Facilityname'
              column='FACILITYNAME'
              />
    <property name='Maxdistance'
              column='MAXDISTANCE'
              />
    <property name='Freqencytype'
              column='FREQENCYTYPE'
              />
    <property name='Facilityclass'
              column='FACILITYCLASS'
              />
    <property name='Facilitytype'
              column='FACILITYTYPE'
              />
    <property name='Coment'
              column='COMENT'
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
    <bag name='Points'
          inverse='false'
          >
      <key column='FACILITY_ID' />
      <one-to-many class='Point' />
    </bag>
    <bag name='Pnthists'
          inverse='false'
          >
      <key column='FACILITY_ID' />
      <one-to-many class='Pnthist' />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }
    }
}
