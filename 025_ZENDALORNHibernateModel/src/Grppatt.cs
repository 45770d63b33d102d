using System;
using System.Reflection;
using System.Xml.Linq;
using System.CodeDom.Compiler;



namespace ZENDALOR.NHibernateModel
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
    public  class Grppatt
    {

        public virtual decimal GrppattId {get; set;}
        public virtual System.Nullable<decimal> TlgfrmtId {get; set;}
        public virtual decimal GrpadrId {get; set;}
        public virtual System.Nullable<decimal> PattmsgId {get; set;}
        public virtual System.Nullable<bool> Isdelete {get; set;}
        public virtual string Username {get; set;}
        public virtual System.Nullable<System.DateTime> Updatedate {get; set;}
       
   
        public virtual Grpadr Grpadr {get; set;}
        public virtual Pattmsg Pattmsg {get; set;}
        public virtual Tlgfrmt Tlgfrmt {get; set;}

        #region generate
        
        
        internal static XDocument MappingXml
        {
            get 
            {
                return XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>" + System.Environment.NewLine +
"<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'" + System.Environment.NewLine +
"                   assembly='" + typeof(Grppatt).Assembly.GetName().Name + "'" + System.Environment.NewLine +
"                   namespace='ZENDALOR.NHibernateModel'" + System.Environment.NewLine +
"                   schema='RUSPPVD'" + System.Environment.NewLine +
"                   >" + System.Environment.NewLine +
"  <class name='Grppatt'" + System.Environment.NewLine +
"         table='GRPPATT'" + System.Environment.NewLine +
"         >" + System.Environment.NewLine +
"    <id name='GrppattId'" + System.Environment.NewLine + 
"        column='GRPPATT_ID'" + System.Environment.NewLine +
"        >" + System.Environment.NewLine +
"      <generator class='assigned'>" + System.Environment.NewLine +
"      </generator>" + System.Environment.NewLine +
"    </id>" + System.Environment.NewLine +
"    <property name='TlgfrmtId'" + System.Environment.NewLine +
"              column='TLGFRMT_ID'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='GrpadrId'" + System.Environment.NewLine +
"              column='GRPADR_ID'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='PattmsgId'" + System.Environment.NewLine +
"              column='PATTMSG_ID'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Isdelete'" + System.Environment.NewLine +
"              column='ISDELETE'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Username'" + System.Environment.NewLine +
"              column='USERNAME'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Updatedate'" + System.Environment.NewLine +
"              column='UPDATEDATE'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <many-to-one name='Grpadr' class='Grpadr' column='GRPADR_ID' insert='false' update='false' />" + System.Environment.NewLine +
"    <many-to-one name='Pattmsg' class='Pattmsg' column='PATTMSG_ID' insert='false' update='false' />" + System.Environment.NewLine +
"    <many-to-one name='Tlgfrmt' class='Tlgfrmt' column='TLGFRMT_ID' insert='false' update='false' />" + System.Environment.NewLine +
"  </class>" + System.Environment.NewLine +
"</hibernate-mapping>");
            }       
        }
        
        #endregion
        
    }
}
