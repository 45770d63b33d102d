using System;
using System.Collections.Generic;

using System.Xml.Linq;
using System.CodeDom.Compiler;


namespace ZENDALOR.NHibernateModel
{
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Segment 
  {

      
    public virtual decimal SegmentsId { get; set; }
    
    public virtual decimal Points2Id { get; set; }
    
    public virtual decimal Points1Id { get; set; }
    
    public virtual Nullable<decimal> Distance { get; set; }
    
    public virtual Nullable<decimal> Distancekarat { get; set; }
    
    public virtual Nullable<decimal> Distancemil { get; set; }
    
    public virtual Nullable<decimal> Directmagnetictrac { get; set; }
    
    public virtual Nullable<decimal> Returnmagnetictrac { get; set; }
    
    public virtual Nullable<decimal> Directtruetrack { get; set; }
    
    public virtual Nullable<decimal> Returntruetrack { get; set; }
    
    public virtual Nullable<bool> Issegmmvl { get; set; }
    
    public virtual string IsnKarat { get; set; }
    
    public virtual Nullable<bool> Isdelete { get; set; }
    
    public virtual string Username { get; set; }
    
    public virtual Nullable<DateTime> Updatedate { get; set; }
    
    public virtual Nullable<decimal> RecoveryId { get; set; }
    
    private IList<Routcompfact> _routcompfacts = new List<Routcompfact>();
    public virtual IList<Routcompfact> Routcompfacts
    {
    	set
    	{
    		_routcompfacts = value;
    	}
    	get
    	{
    		return _routcompfacts;
    	}
    }

    private IList<Segmhist> _segmhists = new List<Segmhist>();
    public virtual IList<Segmhist> Segmhists
    {
    	set
    	{
    		_segmhists = value;
    	}
    	get
    	{
    		return _segmhists;
    	}
    }

    private IList<Segmsec> _segmsecs = new List<Segmsec>();
    public virtual IList<Segmsec> Segmsecs
    {
    	set
    	{
    		_segmsecs = value;
    	}
    	get
    	{
    		return _segmsecs;
    	}
    }

    private IList<Airwsegm> _airwsegms = new List<Airwsegm>();
    public virtual IList<Airwsegm> Airwsegms
    {
    	set
    	{
    		_airwsegms = value;
    	}
    	get
    	{
    		return _airwsegms;
    	}
    }

    private IList<Routcomp> _routcomps = new List<Routcomp>();
    public virtual IList<Routcomp> Routcomps
    {
    	set
    	{
    		_routcomps = value;
    	}
    	get
    	{
    		return _routcomps;
    	}
    }

    public virtual Point Points1 { get; set; }

    public virtual Point Points2 { get; set; }

    public virtual Recovery Recovery { get; set; }
    
    internal static XDocument MappingXml
    {
      get
      {
        return XDocument.Parse(
          @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Segment).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Segment'
         table='SEGMENTS'
         >
    <id name='SegmentsId'
        column='SEGMENTS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Points2Id'
              column='POINTS2_ID'
              />
    <property name='Points1Id'
              column='POINTS1_ID'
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
    <property name='Directmagnetictrac'
              column='DIRECTMAGNETICTRAC'
              />
    <property name='Returnmagnetictrac'
              column='RETURNMAGNETICTRAC'
              />
    <property name='Directtruetrack'
              column='DIRECTTRUETRACK'
              />
    <property name='Returntruetrack'
              column='RETURNTRUETRACK'
              />
    <property name='Issegmmvl'
              column='ISSEGMMVL'
              />
    <property name='IsnKarat'
              column='ISN_KARAT'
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
    <bag name='Routcompfacts'
          inverse='false'
          >
      <key column='SEGMENTS_ID' />
      <one-to-many class='Routcompfact' />
    </bag>
    <bag name='Segmhists'
          inverse='true'
          >
      <key column='SEGMENTS_ID' />
      <one-to-many class='Segmhist' />
    </bag>
    <bag name='Segmsecs'
          inverse='true'
          >
      <key column='SEGMENTS_ID' />
      <one-to-many class='Segmsec' />
    </bag>
    <bag name='Airwsegms'
          inverse='true'
          >
      <key column='SEGMENTS_ID' />
      <one-to-many class='Airwsegm' />
    </bag>
    <bag name='Routcomps'
          inverse='false'
          >
      <key column='SEGMENTS_ID' />
      <one-to-many class='Routcomp' />
    </bag>
    <many-to-one name='Points1' class='Point' column='POINTS1_ID' insert='false' update='false' />
    <many-to-one name='Points2' class='Point' column='POINTS2_ID' insert='false' update='false' />
    <many-to-one name='Recovery' class='Recovery' column='RECOVERY_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
      }
    }
  }
}
