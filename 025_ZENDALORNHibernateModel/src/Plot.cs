using System;
using System.Xml.Linq;

#region Generated with NHibernateModelGenerator version 1.0.0.0

namespace ZENDALOR.NHibernateModel
{
   [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
   public class Plot
   {
      public virtual decimal PlotsId {
         get;
         set;
      }
      public virtual decimal PlotfilesId {
         get;
         set;
      }
      public virtual System.Nullable<decimal> PackNumber {
         get;
         set;
      }
      public virtual System.Nullable<DateTime> PackDate {
         get;
         set;
      }
      public virtual System.Nullable<decimal> Latitude {
         get;
         set;
      }
      public virtual System.Nullable<decimal> Longitude {
         get;
         set;
      }
      public virtual System.Nullable<decimal> PlotAltitude {
         get;
         set;
      }
      public virtual System.Nullable<decimal> PlotSpeed {
         get;
         set;
      }
      public virtual System.Nullable<decimal> PlotCourse {
         get;
         set;
      }
      public virtual System.Nullable<decimal> PlotFlyTime {
         get;
         set;
      }
      public virtual System.Nullable<decimal> PassedWay {
         get;
         set;
      }
      public virtual System.Nullable<bool> PackStatus {
         get;
         set;
      }
      public virtual System.Nullable<decimal> Plansid {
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
      public virtual Plotfile Plotfiles {
         get;
         set;
      }
      
      public Plot()
      {
      }
      
      internal static XDocument MappingXml
      {
         get {
            return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Plot).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Plot'
         table='PLOTS'
         >
    <id name='PlotsId'
        column='PLOTS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='PlotfilesId'
              column='PLOTFILES_ID'
              />
    <property name='PackNumber'
              column='PACK_NUMBER'
              />
    <property name='PackDate'
              column='PACK_DATE'
              />
    <property name='Latitude'
              column='LATITUDE'
              />
    <property name='Longitude'
              column='LONGITUDE'
              />
    <property name='PlotAltitude'
              column='PLOT_ALTITUDE'
              />
    <property name='PlotSpeed'
              column='PLOT_SPEED'
              />
    <property name='PlotCourse'
              column='PLOT_COURSE'
              />
    <property name='PlotFlyTime'
              column='PLOT_FLY_TIME'
              />
    <property name='PassedWay'
              column='PASSED_WAY'
              />
    <property name='PackStatus'
              column='PACK_STATUS'
              />
    <property name='Plansid'
              column='PLANSID'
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
    <many-to-one name='Plotfiles' class='Plotfile' column='PLOTFILES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
         }
      }
   }
}
#endregion
