using System;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{   
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Addairitemappl
    {
        
        #region Properties
        
        public virtual decimal AddairitemapplId { get; set; }
        public virtual decimal AddairitemId { get; set; }
        public virtual decimal AirwaysId { get; set; }
        public virtual Boolean Isdelete { get; set; }
        public virtual DateTime Updatedate { get; set; }
        public virtual string Username { get; set; }
        
        #endregion
        
        #region Child properties
        #endregion
        
        #region Parent properties
        
        public virtual Addairitem Addairitem { get; set; }
        
        public virtual Airway Airways { get; set; }
        #endregion
        
        #region Constructors

        public Addairitemappl()
        {
        }
        #endregion

        #region NHibernate mapping
        
        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Addairitemappl).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Addairitemappl'
         table='ADDAIRITEMAPPL'
         >
    <id name='AddairitemapplId'
        column='ADDAIRITEMAPPL_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AddairitemId'
              column='ADDAIRITEM_ID'
              />
    <property name='AirwaysId'
              column='AIRWAYS_ID'
              />
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <many-to-one name='Addairitem' class='Addairitem' column='ADDAIRITEM_ID' insert='false' update='false' />
    <many-to-one name='Airways' class='Airway' column='AIRWAYS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
        #endregion
    }
}
