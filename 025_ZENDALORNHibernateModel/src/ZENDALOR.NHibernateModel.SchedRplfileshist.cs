namespace ZENDALOR.NHibernateModel {
    using NHibernate;
    using System.Xml.Linq;
    using System;
    using System.Linq;

    
    
    /// <summary>
    /// Class of SCHED_RPLFILESHIST table from DataBase.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
    public class SchedRplfileshist {
        
        public virtual decimal RplfileshistId { get; set; }
        
        public virtual decimal RplFilesId { get; set; }
        
        public virtual System.Nullable<decimal> RplId { get; set; }
        
        public virtual string Action { get; set; }
        
        public virtual string RplText { get; set; }
        
        public virtual System.Nullable<bool> Isdelete { get; set; }
        
        public virtual string Username { get; set; }
        
        public virtual System.Nullable<DateTime> Updatedate { get; set; }
        
        internal static XDocument MappingXml
        {
            get
            {
            return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(SchedRplfileshist).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='PTAPPVD'
                   >
  <class name='SchedRplfileshist'
         table='SCHED_RPLFILESHIST'
         >
    <id name='RplfileshistId'
        column='RPLFILESHIST_ID'
        >
      <generator class='identity'>
      </generator>
    </id>
    <property name='RplFilesId'
              column='RPL_FILES_ID'
              />
    <property name='RplId'
              column='RPL_ID'
              />
    <property name='Action'
              column='ACTION'
              />
    <property name='RplText'
              column='RPL_TEXT'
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
  </class>
</hibernate-mapping>");
            }
        }
    }
}
