using System;
using System.Reflection;
using System.Xml.Linq;
using System.CodeDom.Compiler;



namespace ZENDALOR.NHibernateModel
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
    public  class Intrekv
    {

        public virtual decimal IntrekvId {get; set;}
        public virtual decimal OrganizId {get; set;}
        public virtual string Namerus {get; set;}
        public virtual string Innpayment {get; set;}
        public virtual string Kpppayment {get; set;}
        public virtual string Rcheckno {get; set;}
        public virtual string Rcheckbank {get; set;}
        public virtual string Addressbank {get; set;}
        public virtual string Rcheckmfo {get; set;}
        public virtual string Rcheckbik {get; set;}
        public virtual string Kcheckno {get; set;}
        public virtual string Kcheckbank {get; set;}
        public virtual string Kcheckmfo {get; set;}
        public virtual string Kchecktown {get; set;}
        public virtual string Paymentaddress {get; set;}
        public virtual string Tcheckbank {get; set;}
        public virtual string Tcheckinn {get; set;}
        public virtual string Tcheckkpp {get; set;}
        public virtual string Tcheckno {get; set;}
        public virtual string Tchecktown {get; set;}
        public virtual System.Nullable<bool> Isdefault {get; set;}
        public virtual System.Nullable<System.DateTime> Begindate {get; set;}
        public virtual System.Nullable<System.DateTime> Enddate {get; set;}
        public virtual System.Nullable<bool> Isdelete {get; set;}
        public virtual string Username {get; set;}
        public virtual System.Nullable<System.DateTime> Updatedate {get; set;}
        public virtual System.Nullable<bool> Ispaydomestic {get; set;}
        public virtual System.Nullable<bool> Ispayinter {get; set;}
        public virtual string Rcheckrurlat {get; set;}
        public virtual string Rcheckbanklat {get; set;}
        public virtual string Rekvfullnamerus {get; set;}
        public virtual string Rekvfullnamelat {get; set;}
        public virtual string Account {get; set;}
       
   
        public virtual Organiz Organiz {get; set;}

        #region generate
        
        
        internal static XDocument MappingXml
        {
            get 
            {
                return XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>" + System.Environment.NewLine +
"<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'" + System.Environment.NewLine +
"                   assembly='" + typeof(Intrekv).Assembly.GetName().Name + "'" + System.Environment.NewLine +
"                   namespace='ZENDALOR.NHibernateModel'" + System.Environment.NewLine +
"                   schema='RUSPPVD'" + System.Environment.NewLine +
"                   >" + System.Environment.NewLine +
"  <class name='Intrekv'" + System.Environment.NewLine +
"         table='INTREKV'" + System.Environment.NewLine +
"         >" + System.Environment.NewLine +
"    <id name='IntrekvId'" + System.Environment.NewLine + 
"        column='INTREKV_ID'" + System.Environment.NewLine +
"        >" + System.Environment.NewLine +
"      <generator class='assigned'>" + System.Environment.NewLine +
"      </generator>" + System.Environment.NewLine +
"    </id>" + System.Environment.NewLine +
"    <property name='OrganizId'" + System.Environment.NewLine +
"              column='ORGANIZ_ID'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Namerus'" + System.Environment.NewLine +
"              column='NAMERUS'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Innpayment'" + System.Environment.NewLine +
"              column='INNPAYMENT'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Kpppayment'" + System.Environment.NewLine +
"              column='KPPPAYMENT'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Rcheckno'" + System.Environment.NewLine +
"              column='RCHECKNO'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Rcheckbank'" + System.Environment.NewLine +
"              column='RCHECKBANK'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Addressbank'" + System.Environment.NewLine +
"              column='ADDRESSBANK'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Rcheckmfo'" + System.Environment.NewLine +
"              column='RCHECKMFO'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Rcheckbik'" + System.Environment.NewLine +
"              column='RCHECKBIK'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Kcheckno'" + System.Environment.NewLine +
"              column='KCHECKNO'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Kcheckbank'" + System.Environment.NewLine +
"              column='KCHECKBANK'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Kcheckmfo'" + System.Environment.NewLine +
"              column='KCHECKMFO'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Kchecktown'" + System.Environment.NewLine +
"              column='KCHECKTOWN'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Paymentaddress'" + System.Environment.NewLine +
"              column='PAYMENTADDRESS'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Tcheckbank'" + System.Environment.NewLine +
"              column='TCHECKBANK'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Tcheckinn'" + System.Environment.NewLine +
"              column='TCHECKINN'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Tcheckkpp'" + System.Environment.NewLine +
"              column='TCHECKKPP'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Tcheckno'" + System.Environment.NewLine +
"              column='TCHECKNO'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Tchecktown'" + System.Environment.NewLine +
"              column='TCHECKTOWN'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Isdefault'" + System.Environment.NewLine +
"              column='ISDEFAULT'" + System.Environment.NewLine +
 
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
"    <property name='Ispaydomestic'" + System.Environment.NewLine +
"              column='ISPAYDOMESTIC'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Ispayinter'" + System.Environment.NewLine +
"              column='ISPAYINTER'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Rcheckrurlat'" + System.Environment.NewLine +
"              column='RCHECKRURLAT'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Rcheckbanklat'" + System.Environment.NewLine +
"              column='RCHECKBANKLAT'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Rekvfullnamerus'" + System.Environment.NewLine +
"              column='REKVFULLNAMERUS'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Rekvfullnamelat'" + System.Environment.NewLine +
"              column='REKVFULLNAMELAT'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Account'" + System.Environment.NewLine +
"              column='ACCOUNT'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <many-to-one name='Organiz' class='Organiz' column='ORGANIZ_ID' insert='false' update='false' />" + System.Environment.NewLine +
"  </class>" + System.Environment.NewLine +
"</hibernate-mapping>");
            }       
        }
        
        #endregion
        
    }
}
