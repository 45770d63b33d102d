using System;
using System.Reflection;
using System.Xml.Linq;
using System.CodeDom.Compiler;



namespace ZENDALOR.NHibernateModel
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
    public  class Inout
    {

        public virtual decimal InoutId {get; set;}
        public virtual string PointIn {get; set;}
        public virtual string PointInLat {get; set;}
        public virtual string PointInOld {get; set;}
        public virtual string PointOut {get; set;}
        public virtual string PointOutLat {get; set;}
        public virtual string PointOutOld {get; set;}
        public virtual System.Nullable<decimal> Greatcirclelen {get; set;}
        public virtual System.Nullable<decimal> Factlength {get; set;}
        public virtual System.Nullable<decimal> FactlengthOld {get; set;}
        public virtual string Routemessage {get; set;}
        public virtual string RoutemessageLat {get; set;}
        public virtual string RoutemessageKarat {get; set;}
        public virtual string RoutemessageKaratLat {get; set;}
        public virtual string Routemessagenew {get; set;}
        public virtual string RoutemessagenewLat {get; set;}
        public virtual System.Nullable<bool> Isvalid {get; set;}
        public virtual System.Nullable<bool> Isdecomposition {get; set;}
        public virtual string Routecomment {get; set;}
        public virtual string Routecommentnew {get; set;}
        public virtual string Routeusage {get; set;}
        public virtual System.Nullable<bool> Isglobalreplace {get; set;}
        public virtual System.Nullable<System.DateTime> Globalreplacedate {get; set;}
        public virtual System.Nullable<bool> Isusevsuvd {get; set;}
        public virtual System.Nullable<decimal> Isuseuvd {get; set;}
        public virtual System.Nullable<bool> Isdelete {get; set;}
        public virtual string Username {get; set;}
        public virtual System.Nullable<System.DateTime> Updatedate {get; set;}
        public virtual System.Nullable<decimal> GreatcirclelenRf {get; set;}
        public virtual string PointInNew {get; set;}
        public virtual string PointOutNew {get; set;}
        public virtual System.Nullable<decimal> FactlengthNew {get; set;}
        public virtual System.Nullable<decimal> GreatcirclelenNew {get; set;}
        public virtual System.Nullable<decimal> GreatcirclelenRfNew {get; set;}
        public virtual System.Nullable<decimal> IsuseuvdNew {get; set;}
        public virtual string RouteusageNew {get; set;}
       
   
        public virtual System.Collections.Generic.IList<Arzinout> Arzinouts{
            get { return _arzinouts; }
            set { _arzinouts = value; }
        }
        public virtual System.Collections.Generic.IList<Route> Routes{
            get { return _routes; }
            set { _routes = value; }
        }
        private System.Collections.Generic.IList<Arzinout> _arzinouts = new System.Collections.Generic.List<Arzinout>();
        private System.Collections.Generic.IList<Route> _routes = new System.Collections.Generic.List<Route>();
        #region generate
        
        
        internal static XDocument MappingXml
        {
            get 
            {
                return XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>" + System.Environment.NewLine +
"<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'" + System.Environment.NewLine +
"                   assembly='" + typeof(Inout).Assembly.GetName().Name + "'" + System.Environment.NewLine +
"                   namespace='ZENDALOR.NHibernateModel'" + System.Environment.NewLine +
"                   schema='RUSPPVD'" + System.Environment.NewLine +
"                   >" + System.Environment.NewLine +
"  <class name='Inout'" + System.Environment.NewLine +
"         table='INOUT'" + System.Environment.NewLine +
"         >" + System.Environment.NewLine +
"    <id name='InoutId'" + System.Environment.NewLine + 
"        column='INOUT_ID'" + System.Environment.NewLine +
"        >" + System.Environment.NewLine +
"      <generator class='assigned'>" + System.Environment.NewLine +
"      </generator>" + System.Environment.NewLine +
"    </id>" + System.Environment.NewLine +
"    <property name='PointIn'" + System.Environment.NewLine +
"              column='POINT_IN'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='PointInLat'" + System.Environment.NewLine +
"              column='POINT_IN_LAT'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='PointInOld'" + System.Environment.NewLine +
"              column='POINT_IN_OLD'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='PointOut'" + System.Environment.NewLine +
"              column='POINT_OUT'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='PointOutLat'" + System.Environment.NewLine +
"              column='POINT_OUT_LAT'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='PointOutOld'" + System.Environment.NewLine +
"              column='POINT_OUT_OLD'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Greatcirclelen'" + System.Environment.NewLine +
"              column='GREATCIRCLELEN'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Factlength'" + System.Environment.NewLine +
"              column='FACTLENGTH'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='FactlengthOld'" + System.Environment.NewLine +
"              column='FACTLENGTH_OLD'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Routemessage'" + System.Environment.NewLine +
"              column='ROUTEMESSAGE'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='RoutemessageLat'" + System.Environment.NewLine +
"              column='ROUTEMESSAGE_LAT'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='RoutemessageKarat'" + System.Environment.NewLine +
"              column='ROUTEMESSAGE_KARAT'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='RoutemessageKaratLat'" + System.Environment.NewLine +
"              column='ROUTEMESSAGE_KARAT_LAT'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Routemessagenew'" + System.Environment.NewLine +
"              column='ROUTEMESSAGENEW'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='RoutemessagenewLat'" + System.Environment.NewLine +
"              column='ROUTEMESSAGENEW_LAT'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Isvalid'" + System.Environment.NewLine +
"              column='ISVALID'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Isdecomposition'" + System.Environment.NewLine +
"              column='ISDECOMPOSITION'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Routecomment'" + System.Environment.NewLine +
"              column='ROUTECOMMENT'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Routecommentnew'" + System.Environment.NewLine +
"              column='ROUTECOMMENTNEW'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Routeusage'" + System.Environment.NewLine +
"              column='ROUTEUSAGE'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Isglobalreplace'" + System.Environment.NewLine +
"              column='ISGLOBALREPLACE'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Globalreplacedate'" + System.Environment.NewLine +
"              column='GLOBALREPLACEDATE'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Isusevsuvd'" + System.Environment.NewLine +
"              column='ISUSEVSUVD'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Isuseuvd'" + System.Environment.NewLine +
"              column='ISUSEUVD'" + System.Environment.NewLine +
 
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
"    <property name='GreatcirclelenRf'" + System.Environment.NewLine +
"              column='GREATCIRCLELEN_RF'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='PointInNew'" + System.Environment.NewLine +
"              column='POINT_IN_NEW'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='PointOutNew'" + System.Environment.NewLine +
"              column='POINT_OUT_NEW'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='FactlengthNew'" + System.Environment.NewLine +
"              column='FACTLENGTH_NEW'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='GreatcirclelenNew'" + System.Environment.NewLine +
"              column='GREATCIRCLELEN_NEW'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='GreatcirclelenRfNew'" + System.Environment.NewLine +
"              column='GREATCIRCLELEN_RF_NEW'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='IsuseuvdNew'" + System.Environment.NewLine +
"              column='ISUSEUVD_NEW'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='RouteusageNew'" + System.Environment.NewLine +
"              column='ROUTEUSAGE_NEW'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <bag name='Arzinouts'" + System.Environment.NewLine +
"          inverse='false'" + System.Environment.NewLine +
"          >" + System.Environment.NewLine +
"      <key column='INOUT_ID' />" + System.Environment.NewLine +
"      <one-to-many class='Arzinout' />" + System.Environment.NewLine +
"    </bag>" + System.Environment.NewLine +
"    <bag name='Routes'" + System.Environment.NewLine +
"          inverse='false'" + System.Environment.NewLine +
"          >" + System.Environment.NewLine +
"      <key column='INOUT_ID' />" + System.Environment.NewLine +
"      <one-to-many class='Route' />" + System.Environment.NewLine +
"    </bag>" + System.Environment.NewLine +
"  </class>" + System.Environment.NewLine +
"</hibernate-mapping>");
            }       
        }
        
        #endregion
        
    }
}
