using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.CodeDom.Compiler;

namespace ZENDALOR.NHibernateModel {
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Prdrpl {
    #region Persistent properties

    public virtual decimal PrdrplId { get; set; }
    public virtual decimal? StatesId { get; set; }
    public virtual DateTime? Begindate { get; set; }
    public virtual DateTime? Enddate { get; set; }
    public virtual bool? Iswinter { get; set; }
    public virtual bool? Isdelete { get; set; }
    public virtual string Username { get; set; }
    public virtual DateTime? Updatedate { get; set; }

    #endregion

    #region Composite properties

    public virtual IList<Crtfile> Crtfiles {
      get { return _crtfiles; }
      set { _crtfiles = value; }
    }

    #endregion

    #region Parent references

    public virtual State States { get; set; }
    #endregion

    #region Lists defaults

    private IList<Crtfile> _crtfiles = new List<Crtfile>();
    #endregion

    #region Mapping as XML
    internal static XDocument MappingXml { get {
      String mapping = String.Format(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='{0}'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Prdrpl'
         table='PRDRPL'
         >
    <id name='PrdrplId'
        column='PRDRPL_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='StatesId'
              column='STATES_ID'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Iswinter'
              column='ISWINTER'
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
    <bag name='Crtfiles'
          inverse='false'
          >
      <key column='PRDRPL_ID' />
      <one-to-many class='Crtfile' />
    </bag>
    <many-to-one name='States' class='State' column='STATES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>", typeof(Prdrpl).Assembly.GetName().Name);
        return XDocument.Parse(mapping);
      }}
      #endregion
  }
}
