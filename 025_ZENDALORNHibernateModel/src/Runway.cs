using System;
using System.Collections;

namespace ZENDALOR.NHibernateModel
{
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Runway
    {
        public virtual decimal RunwayId { set; get; }
        public virtual Nullable<decimal> AiritemId { set; get; }
        public virtual decimal AirportsId { set; get; }
        public virtual decimal RnwchrId { set; get; }
        public virtual string Runwaycodelat { set; get; }
        public virtual string Runwaycoderus { set; get; }
        public virtual Nullable<int> Directionrunway { set; get; }
        public virtual Nullable<decimal> Striplength { set; get; }
        public virtual Nullable<decimal> Stripwidth { set; get; }
        public virtual Nullable<decimal> Longitude { set; get; }
        public virtual Nullable<decimal> Latitude { set; get; }
        public virtual string Remarks { set; get; }
        public virtual Nullable<decimal> Runwaystartlength { set; get; }
        public virtual Nullable<decimal> Runwaydisttakeoff { set; get; }
        public virtual Nullable<decimal> Runwaydistlanding { set; get; }
        public virtual Nullable<decimal> Runwaydistinterrup { set; get; }
        public virtual Nullable<decimal> Widthclearzone { set; get; }
        public virtual Nullable<decimal> Lengthclearzone { set; get; }
        public virtual Nullable<decimal> Lengthstripstop { set; get; }
        public virtual Nullable<decimal> Exceeding { set; get; }
        public virtual Nullable<Boolean> Ismeterfut { set; get; }
        public virtual Nullable<DateTime> Begindate { set; get; }
        public virtual Nullable<DateTime> Enddate { set; get; }
        public virtual Nullable<Boolean> Isdelete { set; get; }
        public virtual string Username { set; get; }
        public virtual Nullable<DateTime> Updatedate { set; get; }

        private System.Collections.Generic.IList<Sid> _sids = new System.Collections.Generic.List<Sid>();
        public virtual System.Collections.Generic.IList<Sid> Sids
        {
            get
            {
                return this._sids;
            }
            set
            {
                this._sids = value;
            }
        }

        private System.Collections.Generic.IList<Notamobj> _notamobjs = new System.Collections.Generic.List<Notamobj>();
        public virtual System.Collections.Generic.IList<Notamobj> Notamobjs
        {
            get
            {
                return this._notamobjs;
            }
            set
            {
                this._notamobjs = value;
            }
        }

        private System.Collections.Generic.IList<Star> _stars = new System.Collections.Generic.List<Star>();
        public virtual System.Collections.Generic.IList<Star> Stars
        {
            get
            {
                return this._stars;
            }
            set
            {
                this._stars = value;
            }
        }
        public virtual Airitem Airitem { set; get; }
        public virtual Airport Airports { set; get; }
        public virtual Rnwchr Rnwchr { set; get; }

        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                return System.Xml.Linq.XDocument.Parse(
                @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Runway).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Runway'
         table='RUNWAY'
         >
    <id name='RunwayId'
        column='RUNWAY_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AiritemId'
              column='AIRITEM_ID'
              />
    <property name='AirportsId'
              column='AIRPORTS_ID'
              />
    <property name='RnwchrId'
              column='RNWCHR_ID'
              />
    <property name='Runwaycodelat'
              column='RUNWAYCODELAT'
              />
    <property name='Runwaycoderus'
              column='RUNWAYCODERUS'
              />
    <property name='Directionrunway'
              column='DIRECTIONRUNWAY'
              />
    <property name='Striplength'
              column='STRIPLENGTH'
              />
    <property name='Stripwidth'
              column='STRIPWIDTH'
              />
    <property name='Longitude'
              column='LONGITUDE'
              />
    <property name='Latitude'
              column='LATITUDE'
              />
    <property name='Remarks'
              column='REMARKS'
              />
    <property name='Runwaystartlength'
              column='RUNWAYSTARTLENGTH'
              />
    <property name='Runwaydisttakeoff'
              column='RUNWAYDISTTAKEOFF'
              />
    <property name='Runwaydistlanding'
              column='RUNWAYDISTLANDING'
              />
    <property name='Runwaydistinterrup'
              column='RUNWAYDISTINTERRUP'
              />
    <property name='Widthclearzone'
              column='WIDTHCLEARZONE'
              />
    <property name='Lengthclearzone'
              column='LENGTHCLEARZONE'
              />
    <property name='Lengthstripstop'
              column='LENGTHSTRIPSTOP'
              />
    <property name='Exceeding'
              column='EXCEEDING'
              />
    <property name='Ismeterfut'
              column='ISMETERFUT'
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
    <bag name='Sids'
          inverse='true'
          >
      <key column='RUNWAY_ID' />
      <one-to-many class='Sid' />
    </bag>
    <bag name='Notamobjs'
          inverse='false'
          >
      <key column='RUNWAY_ID' />
      <one-to-many class='Notamobj' />
    </bag>
    <bag name='Stars'
          inverse='true'
          >
      <key column='RUNWAY_ID' />
      <one-to-many class='Star' />
    </bag>
    <many-to-one name='Airitem' class='Airitem' column='AIRITEM_ID' insert='false' update='false' />
    <many-to-one name='Airports' class='Airport' column='AIRPORTS_ID' insert='false' update='false' />
    <many-to-one name='Rnwchr' class='Rnwchr' column='RNWCHR_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }

}
