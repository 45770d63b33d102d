using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;
using System.Reflection;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Telfax
    {
        #region Properties
        
        public virtual decimal TelfaxId { get; set; }
        public virtual decimal OrganizId { get; set; }
        public virtual decimal? DepartId { get; set; }
        public virtual decimal? EmployeeId { get; set; }
        public virtual string Phone { get; set; }
        public virtual bool? Isphone { get; set; }
        public virtual bool? Ischeck { get; set; }
        public virtual bool? Ischeckval { get; set; }
        public virtual bool? Ischeckval2 { get; set; }
        public virtual bool? Isjp { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        #region Associations
        
        public virtual Depart Depart { get; set; }
        
        public virtual Employee Employee { get; set; }
        
        public virtual Organiz Organiz { get; set; }
        
        #endregion
        #endregion
        #region Mapping

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Telfax).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Telfax'
         table='TELFAX'
         >
    <id name='TelfaxId'
        column='TELFAX_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='OrganizId'
              column='ORGANIZ_ID'
              />
    <property name='DepartId'
              column='DEPART_ID'
              />
    <property name='EmployeeId'
              column='EMPLOYEE_ID'
              />
    <property name='Phone'
              column='PHONE'
              />
    <property name='Isphone'
              column='ISPHONE'
              />
    <property name='Ischeck'
              column='ISCHECK'
              />
    <property name='Ischeckval'
              column='ISCHECKVAL'
              />
    <property name='Ischeckval2'
              column='ISCHECKVAL2'
              />
    <property name='Isjp'
              column='ISJP'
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
    <many-to-one name='Depart' class='Depart' column='DEPART_ID' insert='false' update='false' />
    <many-to-one name='Employee' class='Employee' column='EMPLOYEE_ID' insert='false' update='false' />
    <many-to-one name='Organiz' class='Organiz' column='ORGANIZ_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }

        #endregion
        #region Constructors

        public Telfax()
        {
        }

        #endregion
    }
}
