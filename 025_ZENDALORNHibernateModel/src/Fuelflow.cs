using System;
using System.Reflection;
using System.Xml.Linq;
using System.CodeDom.Compiler;



namespace ZENDALOR.NHibernateModel
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
    public  class Fuelflow
    {

        public virtual decimal FuelflowId {get; set;}
        public virtual decimal AircraftId {get; set;}
        public virtual System.Nullable<bool> Iswinter {get; set;}
        public virtual string FlyTime {get; set;}
        public virtual System.Nullable<int> FuelflowObj {get; set;}
        public virtual System.Nullable<bool> Isdelete {get; set;}
        public virtual string Username {get; set;}
        public virtual System.Nullable<System.DateTime> Updatedate {get; set;}
       
   
        public virtual Aircraft Aircraft {get; set;}

        #region generate
        
        
        internal static XDocument MappingXml
        {
            get 
            {
                return XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>" + System.Environment.NewLine +
"<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'" + System.Environment.NewLine +
"                   assembly='" + typeof(Fuelflow).Assembly.GetName().Name + "'" + System.Environment.NewLine +
"                   namespace='ZENDALOR.NHibernateModel'" + System.Environment.NewLine +
"                   schema='RUSPPVD'" + System.Environment.NewLine +
"                   >" + System.Environment.NewLine +
"  <class name='Fuelflow'" + System.Environment.NewLine +
"         table='FUELFLOW'" + System.Environment.NewLine +
"         >" + System.Environment.NewLine +
"    <id name='FuelflowId'" + System.Environment.NewLine + 
"        column='FUELFLOW_ID'" + System.Environment.NewLine +
"        >" + System.Environment.NewLine +
"      <generator class='assigned'>" + System.Environment.NewLine +
"      </generator>" + System.Environment.NewLine +
"    </id>" + System.Environment.NewLine +
"    <property name='AircraftId'" + System.Environment.NewLine +
"              column='AIRCRAFT_ID'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Iswinter'" + System.Environment.NewLine +
"              column='ISWINTER'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='FlyTime'" + System.Environment.NewLine +
"              column='FLY_TIME'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='FuelflowObj'" + System.Environment.NewLine +
"              column='FUELFLOW'" + System.Environment.NewLine +
 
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
"    <many-to-one name='Aircraft' class='Aircraft' column='AIRCRAFT_ID' insert='false' update='false' />" + System.Environment.NewLine +
"  </class>" + System.Environment.NewLine +
"</hibernate-mapping>");
            }       
        }
        
        #endregion
        
    }
}
