using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Xml.Linq;



namespace ZENDALOR.NHibernateModel {
  /// <summary>
  /// Класс сущности Paramfrm (отображает таблицу: PARAMFRM)
  /// </summary>
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Paramfrm {
    
    public virtual decimal ParamfrmId { get; set; }
    
    public virtual decimal? DatactgId { get; set; }
    
    public virtual decimal? CommtechId { get; set; }
    
    public virtual string Programname { get; set; }
    
    public virtual string Displayname { get; set; }
    
    public virtual bool? Paramtype { get; set; }
    
    public virtual bool? Paramchoicetype { get; set; }
    
    public virtual string Parambody { get; set; }
    
    public virtual bool? Isaccessuser { get; set; }
    
    public virtual bool? Isdublparameter { get; set; }
    
    public virtual bool? Iscrypt { get; set; }
    
    public virtual bool? Isdelete { get; set; }
    
    public virtual string Username { get; set; }
    
    public virtual DateTime? Updatedate { get; set; }
    
    public virtual bool Isoptional { get; set; }
    
    public virtual IList<Paramfct> Paramfcts {
      get { return _paramfcts; }
      set { _paramfcts = value; }
    }
    private IList<Paramfct> _paramfcts = new List<Paramfct>();
    
    public virtual Commtech Commtech { get; set; }
    
    public virtual Datactg Datactg { get; set; }
    
    internal static XDocument MappingXml {
      get {
        return XDocument.Parse(
            @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Paramfrm).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Paramfrm'
         table='PARAMFRM'
         >
    <id name='ParamfrmId'
        column='PARAMFRM_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='DatactgId'
              column='DATACTG_ID'
              />
    <property name='CommtechId'
              column='COMMTECH_ID'
              />
    <property name='Programname'
              column='PROGRAMNAME'
              />
    <property name='Displayname'
              column='DISPLAYNAME'
              />
    <property name='Paramtype'
              column='PARAMTYPE'
              />
    <property name='Paramchoicetype'
              column='PARAMCHOICETYPE'
              />
    <property name='Parambody'
              column='PARAMBODY'
              />
    <property name='Isaccessuser'
              column='ISACCESSUSER'
              />
    <property name='Isdublparameter'
              column='ISDUBLPARAMETER'
              />
    <property name='Iscrypt'
              column='ISCRYPT'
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
    <property name='Isoptional'
              column='ISOPTIONAL'
              />
    <bag name='Paramfcts'
          inverse='true'
          >
      <key column='PARAMFRM_ID' />
      <one-to-many class='Paramfct' />
    </bag>
    <many-to-one name='Commtech' class='Commtech' column='COMMTECH_ID' insert='false' update='false' />
    <many-to-one name='Datactg' class='Datactg' column='DATACTG_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
      }
    }
  }
}
