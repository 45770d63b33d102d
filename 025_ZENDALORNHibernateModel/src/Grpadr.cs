using System;
using System.Reflection;
using System.Xml.Linq;
using System.CodeDom.Compiler;



namespace ZENDALOR.NHibernateModel
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
    public  class Grpadr
    {

        public virtual decimal GrpadrId {get; set;}
        public virtual decimal TechprocId {get; set;}
        public virtual string Namegroup {get; set;}
        public virtual System.Nullable<bool> Isdelete {get; set;}
        public virtual string Username {get; set;}
        public virtual System.Nullable<System.DateTime> Updatedate {get; set;}
       
   
        public virtual System.Collections.Generic.IList<Grppatt> Grppatts{
            get { return _grppatts; }
            set { _grppatts = value; }
        }
        public virtual System.Collections.Generic.IList<Adrgrp> Adrgrps{
            get { return _adrgrps; }
            set { _adrgrps = value; }
        }
        private System.Collections.Generic.IList<Grppatt> _grppatts = new System.Collections.Generic.List<Grppatt>();
        private System.Collections.Generic.IList<Adrgrp> _adrgrps = new System.Collections.Generic.List<Adrgrp>();
        #region generate
        
        
        internal static XDocument MappingXml
        {
            get 
            {
                return XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>" + System.Environment.NewLine +
"<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'" + System.Environment.NewLine +
"                   assembly='" + typeof(Grpadr).Assembly.GetName().Name + "'" + System.Environment.NewLine +
"                   namespace='ZENDALOR.NHibernateModel'" + System.Environment.NewLine +
"                   schema='RUSPPVD'" + System.Environment.NewLine +
"                   >" + System.Environment.NewLine +
"  <class name='Grpadr'" + System.Environment.NewLine +
"         table='GRPADR'" + System.Environment.NewLine +
"         >" + System.Environment.NewLine +
"    <id name='GrpadrId'" + System.Environment.NewLine + 
"        column='GRPADR_ID'" + System.Environment.NewLine +
"        >" + System.Environment.NewLine +
"      <generator class='assigned'>" + System.Environment.NewLine +
"      </generator>" + System.Environment.NewLine +
"    </id>" + System.Environment.NewLine +
"    <property name='TechprocId'" + System.Environment.NewLine +
"              column='TECHPROC_ID'" + System.Environment.NewLine +
 
"              />" + System.Environment.NewLine +
"    <property name='Namegroup'" + System.Environment.NewLine +
"              column='NAMEGROUP'" + System.Environment.NewLine +
 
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
"    <bag name='Grppatts'" + System.Environment.NewLine +
"          inverse='true'" + System.Environment.NewLine +
"          >" + System.Environment.NewLine +
"      <key column='GRPADR_ID' />" + System.Environment.NewLine +
"      <one-to-many class='Grppatt' />" + System.Environment.NewLine +
"    </bag>" + System.Environment.NewLine +
"    <bag name='Adrgrps'" + System.Environment.NewLine +
"          inverse='false'" + System.Environment.NewLine +
"          >" + System.Environment.NewLine +
"      <key column='GRPADR_ID' />" + System.Environment.NewLine +
"      <one-to-many class='Adrgrp' />" + System.Environment.NewLine +
"    </bag>" + System.Environment.NewLine +
"  </class>" + System.Environment.NewLine +
"</hibernate-mapping>");
            }       
        }
        
        #endregion
        
    }
}
