using System;
using System.Reflection;
using System.Xml.Linq;
using System.CodeDom.Compiler;



namespace ZENDALOR.NHibernateModel
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
    public  class Interorg
    {

        public virtual decimal InterorgId {get; set;}
        public virtual System.Nullable<decimal> OrganizId {get; set;}
        public virtual string Namelat {get; set;}
        public virtual string Namerus {get; set;}
        public virtual System.Nullable<System.DateTime> Expirydate {get; set;}
        public virtual System.Nullable<System.DateTime> Effectdate {get; set;}
        public virtual string Username {get; set;}
        public virtual System.Nullable<System.DateTime> Updatedate {get; set;}
       
   
        public virtual Organiz Organiz {get; set;}

        #region generate
        
        
        internal static XDocument MappingXml
        {
            get 
            {
                return XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>" + System.Environment.NewLine +
"<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'" + System.Environment.NewLine +
"                   assembly='" + typeof(Interorg).Assembly.GetName().Name + "'" + System.Environment.NewLine +
"                   namespace='ZENDALOR.NHibernateModel'" + System.Environment.NewLine +
"                   schema='RUSPPVD'" + System.Environment.NewLine +
"                   >" + System.Environment.NewLine +
"  <class name='Interorg'" + System.Environment.NewLine +
"         table='INTERORG'" + System.Environment.NewLine +
"         >" + System.Environment.NewLine +
"    <id name='InterorgId'" + System.Environment.NewLine + 
"        column='INTERORG_ID'" + System.Environment.NewLine +
"        >" + System.Environment.NewLine +
"      <generator class='assigned'>" + System.Environment.NewLine +
"      </generator>" + System.Environment.NewLine +
"    </id>" + System.Environment.NewLine +
"    <property name='OrganizId'" + System.Environment.NewLine +
"              column='ORGANIZ_ID'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Namelat'" + System.Environment.NewLine +
"              column='NAMELAT'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Namerus'" + System.Environment.NewLine +
"              column='NAMERUS'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Expirydate'" + System.Environment.NewLine +
"              column='EXPIRYDATE'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Effectdate'" + System.Environment.NewLine +
"              column='EFFECTDATE'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Username'" + System.Environment.NewLine +
"              column='USERNAME'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Updatedate'" + System.Environment.NewLine +
"              column='UPDATEDATE'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <many-to-one name='Organiz' class='Organiz' column='ORGANIZ_ID' insert='false' update='false' />" + System.Environment.NewLine +
"  </class>" + System.Environment.NewLine +
"</hibernate-mapping>");
            }       
        }
        
        #endregion
        
    }
}
