using System;
using System.Collections.Generic;
using System.Xml.Linq;

#region Generated with NHibernateModelGenerator version 1.0.0.0

namespace ZENDALOR.NHibernateModel
{
   [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
   public class Plotfile
   {
      public virtual decimal PlotfilesId {
         get;
         set;
      }
      public virtual string Filename {
         get;
         set;
      }
      public virtual System.Nullable<DateTime> Filegotdate {
         get;
         set;
      }
      public virtual System.Nullable<DateTime> Filemodifydate {
         get;
         set;
      }
      public virtual System.Nullable<decimal> Filenumber {
         get;
         set;
      }
      public virtual string Regno {
         get;
         set;
      }
      public virtual System.Nullable<decimal> Lastrecord {
         get;
         set;
      }
      public virtual System.Nullable<bool> Isdelete {
         get;
         set;
      }
      public virtual string Username {
         get;
         set;
      }
      public virtual System.Nullable<DateTime> Updatedate {
         get;
         set;
      }
      public virtual System.Collections.Generic.IList<Plot> Plots {
         get {
            return _plots;
         }
         set {
            _plots = value;
         }
      }
      
      private IList<Plot> _plots = new List<Plot>();
      
      public Plotfile()
      {
      }
      
      internal static XDocument MappingXml
      {
         get {
            return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Plotfile).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Plotfile'
         table='PLOTFILES'
         >
    <id name='PlotfilesId'
        column='PLOTFILES_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Filename'
              column='FILENAME'
              />
    <property name='Filegotdate'
              column='FILEGOTDATE'
              />
    <property name='Filemodifydate'
              column='FILEMODIFYDATE'
              />
    <property name='Filenumber'
              column='FILENUMBER'
              />
    <property name='Regno'
              column='REGNO'
              />
    <property name='Lastrecord'
              column='LASTRECORD'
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
    <bag name='Plots'
          inverse='true'
          >
      <key column='PLOTFILES_ID' />
      <one-to-many class='Plot' />
    </bag>
  </class>
</hibernate-mapping>");
         }
      }
   }
}
#endregion
