using System;

using System.Xml.Linq;
using System.CodeDom.Compiler;


namespace ZENDALOR.NHibernateModel
{
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Segmhist 
  {

      
    public virtual decimal SegmhistId { get; set; }
    
    public virtual decimal SegmentsId { get; set; }
    
    public virtual Nullable<decimal> Directmagnetictrac { get; set; }
    
    public virtual Nullable<decimal> Directtruetrack { get; set; }
    
    public virtual Nullable<decimal> Distance { get; set; }
    
    public virtual Nullable<decimal> Distancekarat { get; set; }
    
    public virtual Nullable<decimal> Distancemil { get; set; }
    
    public virtual Nullable<decimal> Returnmagnetictrac { get; set; }
    
    public virtual Nullable<decimal> Returntruetrack { get; set; }
    
    public virtual Nullable<DateTime> Begindate { get; set; }
    
    public virtual Nullable<DateTime> Enddate { get; set; }
    
    public virtual bool Isdelete { get; set; }
    
    public virtual string Username { get; set; }
    
    public virtual Nullable<DateTime> Updatedate { get; set; }
    
    public virtual Nullable<decimal> RecoveryId { get; set; }
    

    public virtual Recovery Recovery { get; set; }

    public virtual Segment Segments { get; set; }
    
    internal static XDocument MappingXml
    {
      get
      {
        return XDocument.Parse(
          @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Segmhist).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Segmhist'
         table='SEGMHIST'
         >
    <id name='SegmhistId'
        column='SEGMHIST_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='SegmentsId'
              column='SEGMENTS_ID'
              />
    <property name='Directmagnetictrac'
              column='DIRECTMAGNETICTRAC'
              />
    <property name='Directtruetrack'
              column='DIRECTTRUETRACK'
              />
    <property name='Distance'
              column='DISTANCE'
              />
    <property name='Distancekarat'
              column='DISTANCEKARAT'
              />
    <property name='Distancemil'
              column='DISTANCEMIL'
              />
    <property name='Returnmagnetictrac'
              column='RETURNMAGNETICTRAC'
              />
    <property name='Returntruetrack'
              column='RETURNTRUETRACK'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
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
    <property name='RecoveryId'
              column='RECOVERY_ID'
              />
    <many-to-one name='Recovery' class='Recovery' column='RECOVERY_ID' insert='false' update='false' />
    <many-to-one name='Segments' class='Segment' column='SEGMENTS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
      }
    }
  }
}
