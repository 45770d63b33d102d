namespace ZENDALOR.NHibernateModel
{
  using System;  
  using System.Collections.Generic;
  using System.Xml.Linq;
  
  [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]  
  public class InRpl  
  {  
    private IList<InRplPm> _inRplPmsByMinusInRpl = new List<InRplPm>();  
    private IList<InRplPm> _inRplPmsByPlusInRpl = new List<InRplPm>();  
    public virtual decimal InRplId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? DepAprthistId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? AirlhistId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? CrtfilesId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? InPnthistId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? OutPnthistId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? RplId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? AcfthistId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? DestAprthistId  
    {  
      get;  
      set;  
    }  
    public virtual string AcftIdent  
    {  
      get;  
      set;  
    }  
    public virtual string AcftIdentS  
    {  
      get;  
      set;  
    }  
    public virtual DateTime? Fromrpl  
    {  
      get;  
      set;  
    }  
    public virtual DateTime? Untilrpl  
    {  
      get;  
      set;  
    }  
    public virtual string DepDays  
    {  
      get;  
      set;  
    }  
    public virtual string DepTimePlan  
    {  
      get;  
      set;  
    }  
    public virtual string FlyTime  
    {  
      get;  
      set;  
    }  
    public virtual bool? Isinterflight  
    {  
      get;  
      set;  
    }  
    public virtual string DepAd  
    {  
      get;  
      set;  
    }  
    public virtual string DestAd  
    {  
      get;  
      set;  
    }  
    public virtual string Aircraft  
    {  
      get;  
      set;  
    }  
    public virtual string Airline  
    {  
      get;  
      set;  
    }  
    public virtual string RplText  
    {  
      get;  
      set;  
    }  
    public virtual string TxtErr  
    {  
      get;  
      set;  
    }  
    public virtual string Action  
    {  
      get;  
      set;  
    }  
    public virtual decimal? Fileline  
    {  
      get;  
      set;  
    }  
    public virtual decimal? RoutecrtIsn  
    {  
      get;  
      set;  
    }  
    public virtual decimal? DomesticIsn  
    {  
      get;  
      set;  
    }  
    public virtual decimal? InterIsn  
    {  
      get;  
      set;  
    }  
    public virtual string Routemessage  
    {  
      get;  
      set;  
    }  
    public virtual string Eet  
    {  
      get;  
      set;  
    }  
    public virtual string PointIn  
    {  
      get;  
      set;  
    }  
    public virtual string PointOut  
    {  
      get;  
      set;  
    }  
    public virtual decimal? Flylevel  
    {  
      get;  
      set;  
    }  
    public virtual decimal? Speed  
    {  
      get;  
      set;  
    }  
    public virtual string TimeIn  
    {  
      get;  
      set;  
    }  
    public virtual string TimeOut  
    {  
      get;  
      set;  
    }  
    public virtual string PointsInOut  
    {  
      get;  
      set;  
    }  
    public virtual string Equipment  
    {  
      get;  
      set;  
    }  
    public virtual decimal? Planprocess  
    {  
      get;  
      set;  
    }  
    public virtual bool? Sts  
    {  
      get;  
      set;  
    }  
    public virtual bool? Isdelete  
    {  
      get;  
      set;  
    }  
    public virtual string Username  
    {  
      get;  
      set;  
    }  
    public virtual DateTime? Updatedate  
    {  
      get;  
      set;  
    }  
  
    public virtual IList<InRplPm> InRplPmsByMinusInRpl  
    {  
      get  
      {  
        return _inRplPmsByMinusInRpl;  
      }  
      set  
      {  
        _inRplPmsByMinusInRpl= value;  
      }  
    }  
  
    public virtual IList<InRplPm> InRplPmsByPlusInRpl  
    {  
      get  
      {  
        return _inRplPmsByPlusInRpl;  
      }  
      set  
      {  
        _inRplPmsByPlusInRpl= value;  
      }  
    }  
  
    public virtual Acfthist Acfthist  
    {  
      get;  
      set;  
    }  
    public virtual Airlhist Airlhist  
    {  
      get;  
      set;  
    }  
    public virtual Aprthist DepAprthist  
    {  
      get;  
      set;  
    }  
    public virtual Aprthist DestAprthist  
    {  
      get;  
      set;  
    }  
    public virtual Crtfile Crtfiles  
    {  
      get;  
      set;  
    }  
    public virtual Pnthist InPnthist  
    {  
      get;  
      set;  
    }  
    public virtual Pnthist OutPnthist  
    {  
      get;  
      set;  
    }  
    public virtual Rpl Rpl  
    {  
      get;  
      set;  
    }  
  
    internal static XDocument MappingXml  
    {  
      get  
      {  
        return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(InRpl).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='InRpl'
         table='IN_RPL'
         >
    <id name='InRplId'
        column='IN_RPL_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='DepAprthistId'
              column='DEP_APRTHIST_ID'
              />
    <property name='AirlhistId'
              column='AIRLHIST_ID'
              />
    <property name='CrtfilesId'
              column='CRTFILES_ID'
              />
    <property name='InPnthistId'
              column='IN_PNTHIST_ID'
              />
    <property name='OutPnthistId'
              column='OUT_PNTHIST_ID'
              />
    <property name='RplId'
              column='RPL_ID'
              />
    <property name='AcfthistId'
              column='ACFTHIST_ID'
              />
    <property name='DestAprthistId'
              column='DEST_APRTHIST_ID'
              />
    <property name='AcftIdent'
              column='ACFT_IDENT'
              />
    <property name='AcftIdentS'
              column='ACFT_IDENT_S'
              />
    <property name='Fromrpl'
              column='FROMRPL'
              />
    <property name='Untilrpl'
              column='UNTILRPL'
              />
    <property name='DepDays'
              column='DEP_DAYS'
              />
    <property name='DepTimePlan'
              column='DEP_TIME_PLAN'
              />
    <property name='FlyTime'
              column='FLY_TIME'
              />
    <property name='Isinterflight'
              column='ISINTERFLIGHT'
              />
    <property name='DepAd'
              column='DEP_AD'
              />
    <property name='DestAd'
              column='DEST_AD'
              />
    <property name='Aircraft'
              column='AIRCRAFT'
              />
    <property name='Airline'
              column='AIRLINE'
              />
    <property name='RplText'
              column='RPL_TEXT'
              />
    <property name='TxtErr'
              column='TXT_ERR'
              />
    <property name='Action'
              column='ACTION'
              />
    <property name='Fileline'
              column='FILELINE'
              />
    <property name='RoutecrtIsn'
              column='ROUTECRT_ISN'
              />
    <property name='DomesticIsn'
              column='DOMESTIC_ISN'
              />
    <property name='InterIsn'
              column='INTER_ISN'
              />
    <property name='Routemessage'
              column='ROUTEMESSAGE'
              />
    <property name='Eet'
              column='EET'
              />
    <property name='PointIn'
              column='POINT_IN'
              />
    <property name='PointOut'
              column='POINT_OUT'
              />
    <property name='Flylevel'
              column='FLYLEVEL'
              />
    <property name='Speed'
              column='SPEED'
              />
    <property name='TimeIn'
              column='TIME_IN'
              />
    <property name='TimeOut'
              column='TIME_OUT'
              />
    <property name='PointsInOut'
              column='POINTS_IN_OUT'
              />
    <property name='Equipment'
              column='EQUIPMENT'
              />
    <property name='Planprocess'
              column='PLANPROCESS'
              />
    <property name='Sts'
              column='STS'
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
    <bag name='InRplPmsByMinusInRpl'
          inverse='false'
          >
      <key column='MINUS_IN_RPL_ID' />
      <one-to-many class='InRplPm' />
    </bag>
    <bag name='InRplPmsByPlusInRpl'
          inverse='false'
          >
      <key column='PLUS_IN_RPL_ID' />
      <one-to-many class='InRplPm' />
    </bag>
    <many-to-one name='Acfthist' class='Acfthist' column='ACFTHIST_ID' insert='false' update='false' />
    <many-to-one name='Airlhist' class='Airlhist' column='AIRLHIST_ID' insert='false' update='false' />
    <many-to-one name='DepAprthist' class='Aprthist' column='DEP_APRTHIST_ID' insert='false' update='false' />
    <many-to-one name='DestAprthist' class='Aprthist' column='DEST_APRTHIST_ID' insert='false' update='false' />
    <many-to-one name='Crtfiles' class='Crtfile' column='CRTFILES_ID' insert='false' update='false' />
    <many-to-one name='InPnthist' class='Pnthist' column='IN_PNTHIST_ID' insert='false' update='false' />
    <many-to-one name='OutPnthist' class='Pnthist' column='OUT_PNTHIST_ID' insert='false' update='false' />
    <many-to-one name='Rpl' class='Rpl' column='RPL_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");  
      }  
    }  
  }  
}  
