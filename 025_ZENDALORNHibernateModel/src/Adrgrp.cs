using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Adrgrp
  {
    public virtual decimal AdrgrpId { get; set; }
    public virtual decimal? PattmsgId { get; set; }
    public virtual decimal? GrpadrId { get; set; }
    public virtual decimal? TlgfrmtId { get; set; }
    public virtual string Aftnaddress { get; set; }
    public virtual bool? Isdelete { get; set; }
    public virtual string Username { get; set; }
    public virtual DateTime? Updatedate { get; set; }
    public virtual Grpadr Grpadr { get; set; }
    public virtual Pattmsg Pattmsg { get; set; }
    public virtual Tlgfrmt Tlgfrmt { get; set; }

    internal static XDocument MappingXml
    {
      get
      {
        return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof (Adrgrp).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Adrgrp'
         table='ADRGRP'
         >
    <id name='AdrgrpId'
        column='ADRGRP_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='PattmsgId'
              column='PATTMSG_ID'
              />
    <property name='GrpadrId'
              column='GRPADR_ID'
              />
    <property name='TlgfrmtId'
              column='TLGFRMT_ID'
              />
    <property name='Aftnaddress'
              column='AFTNADDRESS'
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
    <many-to-one name='Grpadr' class='Grpadr' column='GRPADR_ID' insert='false' update='false' />
    <many-to-one name='Pattmsg' class='Pattmsg' column='PATTMSG_ID' insert='false' update='false' />
    <many-to-one name='Tlgfrmt' class='Tlgfrmt' column='TLGFRMT_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
      }
    }
  }
}
