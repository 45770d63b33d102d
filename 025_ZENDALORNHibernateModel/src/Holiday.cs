using System;
using System.Reflection;
using System.Xml.Linq;
using System.CodeDom.Compiler;



namespace ZENDALOR.NHibernateModel
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
    public  class Holiday
    {

        public virtual decimal HolidayId {get; set;}
        public virtual decimal StatesId {get; set;}
        public virtual string Fullnamerus {get; set;}
        public virtual System.Nullable<System.DateTime> Begindate {get; set;}
        public virtual System.Nullable<System.DateTime> Enddate {get; set;}
        public virtual System.Nullable<bool> Isdelete {get; set;}
        public virtual string Username {get; set;}
        public virtual System.Nullable<System.DateTime> Updatedate {get; set;}
        public virtual System.Nullable<System.DateTime> Transholidate {get; set;}
       
   
        public virtual State States {get; set;}

        #region generate
        
        
        internal static XDocument MappingXml
        {
            get 
            {
                return XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>" + System.Environment.NewLine +
"<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'" + System.Environment.NewLine +
"                   assembly='" + typeof(Holiday).Assembly.GetName().Name + "'" + System.Environment.NewLine +
"                   namespace='ZENDALOR.NHibernateModel'" + System.Environment.NewLine +
"                   schema='RUSPPVD'" + System.Environment.NewLine +
"                   >" + System.Environment.NewLine +
"  <class name='Holiday'" + System.Environment.NewLine +
"         table='HOLIDAY'" + System.Environment.NewLine +
"         >" + System.Environment.NewLine +
"    <id name='HolidayId'" + System.Environment.NewLine + 
"        column='HOLIDAY_ID'" + System.Environment.NewLine +
"        >" + System.Environment.NewLine +
"      <generator class='assigned'>" + System.Environment.NewLine +
"      </generator>" + System.Environment.NewLine +
"    </id>" + System.Environment.NewLine +
"    <property name='StatesId'" + System.Environment.NewLine +
"              column='STATES_ID'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Fullnamerus'" + System.Environment.NewLine +
"              column='FULLNAMERUS'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Begindate'" + System.Environment.NewLine +
"              column='BEGINDATE'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Enddate'" + System.Environment.NewLine +
"              column='ENDDATE'" + System.Environment.NewLine +
 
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
"    <property name='Transholidate'" + System.Environment.NewLine +
"              column='TRANSHOLIDATE'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <many-to-one name='States' class='State' column='STATES_ID' insert='false' update='false' />" + System.Environment.NewLine +
"  </class>" + System.Environment.NewLine +
"</hibernate-mapping>");
            }       
        }
        
        #endregion
        
    }
}
