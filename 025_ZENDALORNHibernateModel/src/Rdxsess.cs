namespace ZENDALOR.NHibernateModel
{
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Reflection;
    using System.CodeDom.Compiler;

    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Rdxsess
    {
        public virtual string RdxsessId { get; set; }
        public virtual decimal WebadresId { get; set; }
        public virtual DateTime Started { get; set; }
        public virtual DateTime? Finished { get; set; }
        public virtual int Reason { get; set; }
        public virtual decimal Bytessent { get; set; }
        public virtual decimal Bytesreceived { get; set; }
        public virtual string Username { get; set; }
        public virtual bool Isdelete { get; set; }
        public virtual DateTime Updatedate { get; set; }

        public virtual IList<Trnsuser> Trnsusers { get { return _trnsusers; } set {_trnsusers = value;} }

        public virtual Webadre Webadres { get; set; }

        private IList<Trnsuser> _trnsusers = new List<Trnsuser>();

        internal static XDocument MappingXml
        {
            get
            {
return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(ZENDALOR.NHibernateModel.Rdxsess).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Rdxsess'
         table='RDXSESS'
         >
    <id name='RdxsessId'
        column='RDXSESS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='WebadresId'
              column='WEBADRES_ID'
              />
    <property name='Started'
              column='STARTED'
              />
    <property name='Finished'
              column='FINISHED'
              />
    <property name='Reason'
              column='REASON'
              />
    <property name='Bytessent'
              column='BYTESSENT'
              />
    <property name='Bytesreceived'
              column='BYTESRECEIVED'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <bag name='Trnsusers'
          inverse='false'
          >
      <key column='RDXSESS_ID' />
      <one-to-many class='Trnsuser' />
    </bag>
    <many-to-one name='Webadres' class='Webadre' column='WEBADRES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
