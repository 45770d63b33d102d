namespace ZENDALOR.NHibernateModel
{
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Reflection;
    using System.CodeDom.Compiler;

    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Rnwchr
    {
        public virtual decimal RnwchrId { get; set; }
        public virtual decimal? AirportsId { get; set; }
        public virtual int? Directionaxis { get; set; }
        public virtual decimal? Runwaywidth { get; set; }
        public virtual decimal? Runwaylength { get; set; }
        public virtual decimal? Slope { get; set; }
        public virtual bool? Ismeterfut { get; set; }
        public virtual string Pcn { get; set; }
        public virtual int? Narryingstrain { get; set; }
        public virtual string Remarks { get; set; }
        public virtual int? Densitysoil { get; set; }
        public virtual string Categorysoil { get; set; }
        public virtual int? Thickness { get; set; }
        public virtual string Kindcover { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }

        public virtual IList<Runway> Runways { get { return _runways; } set {_runways = value;} }

        public virtual Airport Airports { get; set; }

        private IList<Runway> _runways = new List<Runway>();

        internal static XDocument MappingXml
        {
            get
            {
return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(ZENDALOR.NHibernateModel.Rnwchr).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Rnwchr'
         table='RNWCHR'
         >
    <id name='RnwchrId'
        column='RNWCHR_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AirportsId'
              column='AIRPORTS_ID'
              />
    <property name='Directionaxis'
              column='DIRECTIONAXIS'
              />
    <property name='Runwaywidth'
              column='RUNWAYWIDTH'
              />
    <property name='Runwaylength'
              column='RUNWAYLENGTH'
              />
    <property name='Slope'
              column='SLOPE'
              />
    <property name='Ismeterfut'
              column='ISMETERFUT'
              />
    <property name='Pcn'
              column='PCN'
              />
    <property name='Narryingstrain'
              column='NARRYINGSTRAIN'
              />
    <property name='Remarks'
              column='REMARKS'
              />
    <property name='Densitysoil'
              column='DENSITYSOIL'
              />
    <property name='Categorysoil'
              column='CATEGORYSOIL'
              />
    <property name='Thickness'
              column='THICKNESS'
              />
    <property name='Kindcover'
              column='KINDCOVER'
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
    <bag name='Runways'
          inverse='true'
          >
      <key column='RNWCHR_ID' />
      <one-to-many class='Runway' />
    </bag>
    <many-to-one name='Airports' class='Airport' column='AIRPORTS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
