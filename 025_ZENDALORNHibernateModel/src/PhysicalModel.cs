namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Xml.Linq;
    using System.CodeDom.Compiler;
    
        
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class SchedRplFile
    {
        public virtual decimal RplFilesId
        {
            get;set;
        }
        
        public virtual Nullable<decimal> PrdrplId
        {
            get;set;
        }
        
        public virtual string Crtfilename
        {
            get;set;
        }
        
        public virtual Nullable<DateTime> Crtfiledate
        {
            get;set;
        }
        
        public virtual Nullable<DateTime> Crtfilegotdate
        {
            get;set;
        }
        
        public virtual Nullable<int> Filestatus
        {
            get;set;
        }
        
        public virtual Nullable<decimal> Crtfilesize
        {
            get;set;
        }
        
        public virtual Nullable<decimal> Recs
        {
            get;set;
        }
        
        public virtual Nullable<decimal> Recs2Add
        {
            get;set;
        }
        
        public virtual Nullable<decimal> Recs2Delete
        {
            get;set;
        }
        
        public virtual Nullable<decimal> Domadded
        {
            get;set;
        }
        
        public virtual Nullable<decimal> Domwerrors
        {
            get;set;
        }
        
        public virtual Nullable<decimal> DomSrok
        {
            get;set;
        }
        
        public virtual Nullable<decimal> Domdeleted
        {
            get;set;
        }
        
        public virtual Nullable<decimal> Intadded
        {
            get;set;
        }
        
        public virtual Nullable<decimal> Intwerrors
        {
            get;set;
        }
        
        public virtual Nullable<decimal> IntSrok
        {
            get;set;
        }
        
        public virtual Nullable<decimal> Intdeleted
        {
            get;set;
        }
        
        public virtual string Rplsource
        {
            get;set;
        }
        
        public virtual Nullable<bool> Filecategory
        {
            get;set;
        }
        
        public virtual string Remarks
        {
            get;set;
        }
        
        public virtual Nullable<decimal> Filenumber
        {
            get;set;
        }
        
        public virtual string Fileext
        {
            get;set;
        }
        
        public virtual Nullable<bool> Isdelete
        {
            get;set;
        }
        
        public virtual string Username
        {
            get;set;
        }
        
        public virtual Nullable<DateTime> Updatedate
        {
            get;set;
        }
        
        private IList<SchedInRpl> _schedInRpls = new List<SchedInRpl>();
        
        public virtual IList<SchedInRpl> SchedInRpls
        {
            get { return _schedInRpls; }
            set { _schedInRpls = value; }
        }
    
        // prototype
        public SchedRplFile()
        {
        
        }
    
    #region ORMapping
    
        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                 return XDocument.Parse(
    @"<?xml version='1.0' encoding='utf-8' ?>
    <hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                       assembly='" + typeof(SchedRplFile).Assembly.GetName().Name + @"'
                       namespace='" + typeof(ZENDALOR.NHibernateModel.SchedRplFile).Namespace + @"'
                       schema='PTAPPVD'
                       >
      <class name='SchedRplFile'
             table='SCHED_RPL_FILES'
             >
        <id name='RplFilesId'
            column='RPL_FILES_ID'
            >
          <generator class='identity'>
          </generator>
        </id>
        <property name='PrdrplId'
                  column='PRDRPL_ID'
                  />
        <property name='Crtfilename'
                  column='CRTFILENAME'
                  />
        <property name='Crtfiledate'
                  column='CRTFILEDATE'
                  />
        <property name='Crtfilegotdate'
                  column='CRTFILEGOTDATE'
                  />
        <property name='Filestatus'
                  column='FILESTATUS'
                  />
        <property name='Crtfilesize'
                  column='CRTFILESIZE'
                  />
        <property name='Recs'
                  column='RECS'
                  />
        <property name='Recs2Add'
                  column='RECS2ADD'
                  />
        <property name='Recs2Delete'
                  column='RECS2DELETE'
                  />
        <property name='Domadded'
                  column='DOMADDED'
                  />
        <property name='Domwerrors'
                  column='DOMWERRORS'
                  />
        <property name='DomSrok'
                  column='DOM_SROK'
                  />
        <property name='Domdeleted'
                  column='DOMDELETED'
                  />
        <property name='Intadded'
                  column='INTADDED'
                  />
        <property name='Intwerrors'
                  column='INTWERRORS'
                  />
        <property name='IntSrok'
                  column='INT_SROK'
                  />
        <property name='Intdeleted'
                  column='INTDELETED'
                  />
        <property name='Rplsource'
                  column='RPLSOURCE'
                  />
        <property name='Filecategory'
                  column='FILECATEGORY'
                  />
        <property name='Remarks'
                  column='REMARKS'
                  />
        <property name='Filenumber'
                  column='FILENUMBER'
                  />
        <property name='Fileext'
                  column='FILEEXT'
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
        <bag name='SchedInRpls'
              inverse='false'
              >
          <key column='RPL_FILES_ID' />
          <one-to-many class='SchedInRpl' />
        </bag>
      </class>
    </hibernate-mapping>");
            }
        }
    
    #endregion
    
    }
    
        
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class PlansTlg
    {
        public virtual decimal PlansTlgId
        {
            get;set;
        }
        
        public virtual decimal PlansId
        {
            get;set;
        }
        
        public virtual decimal TelegramId
        {
            get;set;
        }
        
        public virtual string Username
        {
            get;set;
        }
        
        public virtual Nullable<DateTime> Updatedate
        {
            get;set;
        }
        
        public virtual PlansTactic Plans
        {
            get;set;
        }
        
        public virtual Telegram Telegram
        {
            get;set;
        }
    
    #region ORMapping
    
        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                 System.Xml.Linq.XDocument mapXml = XDocument.Parse(
    @"<?xml version='1.0' encoding='utf-8' ?>
    <hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                       assembly='" + typeof(PlansTlg).Assembly.GetName().Name + @"'
                       namespace='" + typeof(ZENDALOR.NHibernateModel.PlansTlg).Namespace + @"'
                       schema='PTAPPVD'
                       >
      <class name='PlansTlg'
             table='PLANS_TLG'
             >
        <id name='PlansTlgId'
            column='PLANS_TLG_ID'
            >
          <generator class='assigned'>
          </generator>
        </id>
        <property name='PlansId'
                  column='PLANS_ID'
                  />
        <property name='TelegramId'
                  column='TELEGRAM_ID'
                  />
        <property name='Username'
                  column='USERNAME'
                  />
        <property name='Updatedate'
                  column='UPDATEDATE'
                  />
        <many-to-one name='Plans' class='PlansTactic' column='PLANS_ID' insert='false' update='false' />
        <many-to-one name='Telegram' class='Telegram' column='TELEGRAM_ID' insert='false' update='false' />
      </class>
    </hibernate-mapping>");
                return mapXml;
            }
        }
    
    #endregion
    }
    
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Telegram
    {
        public virtual decimal TelegramId
        {
            get;set;
        }
        
        public virtual Nullable<decimal> TlgtypesId
        {
            get;set;
        }
        
        public virtual string Numberrd
        {
            get;set;
        }
        
        public virtual Nullable<DateTime> Tlgdate
        {
            get;set;
        }
        
        public virtual Nullable<DateTime> Nextdate
        {
            get;set;
        }
        
        public virtual string Headertime
        {
            get;set;
        }
        
        public virtual string Channelmark
        {
            get;set;
        }
        
        public virtual string Aftnaddress
        {
            get;set;
        }
        
        public virtual string Channelnumber
        {
            get;set;
        }
        
        public virtual string Tlgstatus
        {
            get;set;
        }
        
        public virtual string Sourcemessage
        {
            get;set;
        }
        
        public virtual string Beginsourcemessage
        {
            get;set;
        }
        
        public virtual Nullable<bool> Charregister
        {
            get;set;
        }
        
        public virtual string Categoryquickly
        {
            get;set;
        }
        
        public virtual string Addressline
        {
            get;set;
        }
        
        public virtual Nullable<decimal> Tlgprocess
        {
            get;set;
        }
        
        public virtual Nullable<decimal> Aftnserverid
        {
            get;set;
        }
        
        public virtual Nullable<DateTime> FlyDate
        {
            get;set;
        }
        
        public virtual Nullable<bool> Isinterflight
        {
            get;set;
        }
        
        public virtual string Username
        {
            get;set;
        }
        
        public virtual Nullable<DateTime> Updatedate
        {
            get;set;
        }
        
        public virtual Nullable<int> Tlgaddtype
        {
            get;set;
        }
        
        private IList<PlansTlg> _plansTlgsByTelegram = new List<PlansTlg>();
        
        public virtual IList<PlansTlg> PlansTlgsByTelegram
        {
            get { return _plansTlgsByTelegram; }
            set { _plansTlgsByTelegram = value; }
        }
    
        // prototype
        public Telegram()
        {
        
        }
    
    #region ORMapping
    
        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                 System.Xml.Linq.XDocument mapXml = XDocument.Parse(
    @"<?xml version='1.0' encoding='utf-8' ?>
    <hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                       assembly='" + typeof(Telegram).Assembly.GetName().Name + @"'
                       namespace='" + typeof(ZENDALOR.NHibernateModel.Telegram).Namespace + @"'
                       schema='PTAPPVD'
                       >
      <class name='Telegram'
             table='TELEGRAM'>
        <id name='TelegramId'
            column='TELEGRAM_ID'>
        <generator class='sequence'>
             <param name='sequence'>TELEGRAM_SEQUENCE</param>
        </generator>
        </id>
        <property name='TlgtypesId'
                  column='TLGTYPES_ID'
                  />
        <property name='Numberrd'
                  column='NUMBERRD'
                  />
        <property name='Tlgdate'
                  column='TLGDATE'
                  />
        <property name='Nextdate'
                  column='NEXTDATE'
                  />
        <property name='Headertime'
                  column='HEADERTIME'
                  />
        <property name='Channelmark'
                  column='CHANNELMARK'
                  />
        <property name='Aftnaddress'
                  column='AFTNADDRESS'
                  />
        <property name='Channelnumber'
                  column='CHANNELNUMBER'
                  />
        <property name='Tlgstatus'
                  column='TLGSTATUS'
                  />
        <property name='Sourcemessage'
                  column='SOURCEMESSAGE'
                  />
        <property name='Beginsourcemessage'
                  column='BEGINSOURCEMESSAGE'
                  />
        <property name='Charregister'
                  column='CHARREGISTER'
                  />
        <property name='Categoryquickly'
                  column='CATEGORYQUICKLY'
                  />
        <property name='Addressline'
                  column='ADDRESSLINE'
                  />
        <property name='Tlgprocess'
                  column='TLGPROCESS'
                  />
        <property name='Aftnserverid'
                  column='AFTNSERVERID'
                  />
        <property name='FlyDate'
                  column='FLY_DATE'
                  />
        <property name='Isinterflight'
                  column='ISINTERFLIGHT'
                  />
        <property name='Username'
                  column='USERNAME'
                  />
        <property name='Updatedate'
                  column='UPDATEDATE'
                  />
        <property name='Tlgaddtype'
                  column='TLGADDTYPE'
                  />
        <bag name='PlansTlgsByTelegram'
              inverse='true'
              >
          <key column='TELEGRAM_ID' />
          <one-to-many class='PlansTlg' />
        </bag>
      </class>
    </hibernate-mapping>");
                return mapXml;
            }
        }
    
    #endregion
    }
    
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class TransferBoundary
    {
        public virtual decimal TransferBoundaryId
        {
            get;set;
        }
        
        public virtual decimal SectorfromId
        {
            get;set;
        }
        
        public virtual decimal SectortoId
        {
            get;set;
        }
        
        public virtual decimal PnthistId
        {
            get;set;
        }
        
        public virtual Nullable<decimal> Altitude
        {
            get;set;
        }
        
        public virtual string Remark
        {
            get;set;
        }
        
        public virtual Nullable<DateTime> Updatedate
        {
            get;set;
        }
        
        public virtual string Username
        {
            get;set;
        }
    
        // prototype
        public TransferBoundary()
        {
        
        }
    
    #region ORMapping
    
        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                 System.Xml.Linq.XDocument mapXml = XDocument.Parse(
    @"<?xml version='1.0' encoding='utf-8' ?>
    <hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                       assembly='" + typeof(TransferBoundary).Assembly.GetName().Name + @"'
                       namespace='" + typeof(ZENDALOR.NHibernateModel.TransferBoundary).Namespace + @"'
                       schema='PTAPPVD'
                       >
      <class name='TransferBoundary'
             table='TRANSFER_BOUNDARY'
             >
        <id name='TransferBoundaryId'
            column='TRANSFER_BOUNDARY_ID'
            >
          <generator class='identity'>
          </generator>
        </id>
        <property name='SectorfromId'
                  column='SECTORFROM_ID'
                  />
        <property name='SectortoId'
                  column='SECTORTO_ID'
                  />
        <property name='PnthistId'
                  column='PNTHIST_ID'
                  />
        <property name='Altitude'
                  column='ALTITUDE'
                  />
        <property name='Remark'
                  column='REMARK'
                  />
        <property name='Updatedate'
                  column='UPDATEDATE'
                  />
        <property name='Username'
                  column='USERNAME'
                  />
      </class>
    </hibernate-mapping>");
                return mapXml;
            }
        }
    
    #endregion
    }
    
        
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Sidr
    {
        public virtual decimal SidrId
        {
            get;set;
        }
        
        public virtual string SidrCustArea
        {
            get;set;
        }
        
        public virtual string SidrArptIdent
        {
            get;set;
        }
        
        public virtual string SidrSidIdent
        {
            get;set;
        }
        
        public virtual string SidrRtType
        {
            get;set;
        }
        
        public virtual string SidrTransId
        {
            get;set;
        }
        
        public virtual string SidrFixNumber
        {
            get;set;
        }
        
        public virtual string SidrPathTerm
        {
            get;set;
        }
        
        public virtual string SidrFixIdent
        {
            get;set;
        }
        
        public virtual Nullable<decimal> SidrFixLatitude
        {
            get;set;
        }
        
        public virtual Nullable<decimal> SidrFixLongitude
        {
            get;set;
        }
        
        public virtual string SidrTurnDir
        {
            get;set;
        }
        
        public virtual Nullable<decimal> SidrCentrLatitude
        {
            get;set;
        }
        
        public virtual Nullable<decimal> SidrCentrLongitude
        {
            get;set;
        }
        
        public virtual Nullable<decimal> SidrRadiusDistance
        {
            get;set;
        }
        
        public virtual Nullable<decimal> SidrAlt
        {
            get;set;
        }
        
        public virtual Nullable<decimal> SidrAprtId
        {
            get;set;
        }
        
        public virtual Nullable<decimal> SidrPntHist
        {
            get;set;
        }
    
        // prototype
        public Sidr()
        {
        
        }
    
    #region ORMapping
    
        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                 System.Xml.Linq.XDocument mapXml = XDocument.Parse(
    @"<?xml version='1.0' encoding='utf-8' ?>
                <hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                                   assembly='" + typeof(Sidr).Assembly.GetName().Name + @"'
                                   namespace='" + typeof(ZENDALOR.NHibernateModel.Sidr).Namespace + @"'
                                   schema='NORIS'
                                   >
                  <class name='Sidr'
                         table='SIDR'
                         >
                  <id name='SidrId'
                        column='SIDR_ID'
                        >
                      <generator class='identity'>
                      </generator>
                    </id>
                    <property name='SidrCustArea'
                              column='SIDR_CUST_AREA'
                              />
                    <property name='SidrArptIdent'
                              column='SIDR_ARPT_IDENT'
                              />
                    <property name='SidrSidIdent'
                              column='SIDR_SID_IDENT'
                              />
                    <property name='SidrRtType'
                              column='SIDR_RT_TYPE'
                              />
                    <property name='SidrTransId'
                              column='SIDR_TRANS_ID'
                              />
                    <property name='SidrFixNumber'
                              column='SIDR_FIX_NUMBER'
                              />
                    <property name='SidrPathTerm'
                              column='SIDR_PATH_TERM'
                              />
                    <property name='SidrFixIdent'
                              column='SIDR_FIX_IDENT'
                              />
                    <property name='SidrFixLatitude'
                              column='SIDR_FIX_LATITUDE'
                              />
                    <property name='SidrFixLongitude'
                              column='SIDR_FIX_LONGITUDE'
                              />
                    <property name='SidrRadiusDistance'
                              column='SIDR_RADIUS_DISTANCE'
                              />
                    <property name='SidrTurnDir'
                              column='SIDR_TURN_DIR'
                              />
                    <property name='SidrCentrLatitude'
                              column='SIDR_CENTR_LATITUDE'
                              />
                    <property name='SidrCentrLongitude'
                              column='SIDR_CENTR_LONGITUDE'
                              />
                    <property name='SidrAlt'
                              column='SIDR_ALT'
                              />
                    <property name='SidrAprtId'
                              column='SIDR_APRT_ID'
                              />
                    <property name='SidrPntHist'
                              column='SIDR_PNT_HIST'
                              />
                  </class>
                </hibernate-mapping>");
                return mapXml;
            }
        }
    
    #endregion
    }
    
        
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Starr
    {
        public virtual decimal StarId
        {
            get;set;
        }
        
        public virtual string StarCustArea
        {
            get;set;
        }
        
        public virtual string StarArptIdent
        {
            get;set;
        }
        
        public virtual string StarSidIdent
        {
            get;set;
        }
        
        public virtual string StarRtType
        {
            get;set;
        }
        
        public virtual string StarTransId
        {
            get;set;
        }
        
        public virtual string StarFixNumber
        {
            get;set;
        }
        
        public virtual string StarPathTerm
        {
            get;set;
        }
        
        public virtual string StarFixIdent
        {
            get;set;
        }
        
        public virtual Nullable<decimal> StarFixLatitude
        {
            get;set;
        }
        
        public virtual Nullable<decimal> StarFixLongitude
        {
            get;set;
        }
        
        public virtual string StarTurnDir
        {
            get;set;
        }
        
        public virtual Nullable<decimal> StarCentrLatitude
        {
            get;set;
        }
        
        public virtual Nullable<decimal> StarCentrLongitude
        {
            get;set;
        }
        
        public virtual Nullable<decimal> StarRadiusDistance
        {
            get;set;
        }
        
        public virtual Nullable<decimal> StarAlt
        {
            get;set;
        }
        
        public virtual Nullable<decimal> StarAprtId
        {
            get;set;
        }
        
        public virtual Nullable<decimal> StarPntHist
        {
            get;set;
        }
    
        // prototype
        public Starr()
        {
        
        }
    
    #region ORMapping
    
        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                 System.Xml.Linq.XDocument mapXml = XDocument.Parse(
    @"<?xml version='1.0' encoding='utf-8' ?>
                <hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                                    assembly='" + typeof(Starr).Assembly.GetName().Name + @"'
                                    namespace='" + typeof(ZENDALOR.NHibernateModel.Starr).Namespace + @"'
                                    schema='NORIS'
                                    >
                    <class name='Starr'
                            table='STARR'
                            >
                    <id name='StarId'
                        column='Star_ID'
                        >
                        <generator class='identity'>
                        </generator>
                    </id>
                    <property name='StarCustArea'
                                column='STAR_CUST_AREA'
                                />
                    <property name='StarArptIdent'
                                column='STAR_ARPT_IDENT'
                                />
                    <property name='StarSidIdent'
                                column='STAR_SID_IDENT'
                                />
                    <property name='StarRtType'
                                column='STAR_RT_TYPE'
                                />
                    <property name='StarTransId'
                                column='STAR_TRANS_ID'
                                />
                    <property name='StarFixNumber'
                                column='STAR_FIX_NUMBER'
                                />
                    <property name='StarPathTerm'
                                column='STAR_PATH_TERM'
                                />
                    <property name='StarFixIdent'
                                column='STAR_FIX_IDENT'
                                />
                    <property name='StarFixLatitude'
                                column='STAR_FIX_LATITUDE'
                                />
                    <property name='StarFixLongitude'
                                column='STAR_FIX_LONGITUDE'
                                />
                    <property name='StarTurnDir'
                                column='STAR_TURN_DIR'
                                />
                    <property name='StarCentrLatitude'
                                column='STAR_CENTR_LATITUDE'
                                />
                    <property name='StarCentrLongitude'
                                column='STAR_CENTR_LONGITUDE'
                                />
                    <property name='StarRadiusDistance'
                              column='STAR_RADIUS_DISTANCE'
                              />
                    <property name='StarAlt'
                                column='STAR_ALT'
                                />
                    <property name='StarAprtId'
                                column='STAR_APRT_ID'
                                />
                    <property name='StarPntHist'
                                column='STAR_PNT_HIST'
                                />
                    </class>
                </hibernate-mapping>");
                return mapXml;
            }
        }
    
    #endregion
    }
    
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class MeteoCalc
    {
        public virtual decimal McId
        {
            get;set;
        }
        
        public virtual double U
        {
            get;set;
        }
        
        public virtual double V
        {
            get;set;
        }
        
        public virtual decimal CellId
        {
            get;set;
        }
        
        public virtual decimal Height
        {
            get;set;
        }
        
        public virtual decimal MConfId
        {
            get;set;
        }
        
        public virtual MeteoConfig MeteoConfig
        {
            get;set;
        }
        
        public virtual Cells Cells
        {
            get;set;
        }
    
        // prototype
        public MeteoCalc()
        {
        
        }
    
    #region ORMapping
    
        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                 System.Xml.Linq.XDocument mapXml = XDocument.Parse(
    @"<?xml version='1.0' encoding='utf-8' ?>
    <hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                       assembly='" + typeof(MeteoCalc).Assembly.GetName().Name + @"'
                       namespace='" + typeof(ZENDALOR.NHibernateModel.MeteoCalc).Namespace + @"'
                       schema='PTAPPVD'
                       >
      <class name='MeteoCalc'
             table='METEO_CALC'
             >
        <id name='McId'
            column='MC_ID'
            >
          <generator class='identity'>
          </generator>
        </id>
        <property name='U'
                  column='U'
                  />
        <property name='V'
                  column='V'
                  />
        <property name='CellId'
                  column='CELL_ID'
                  />
        <property name='Height'
                  column='HEIGHT'
                  />
        <property name='MConfId'
                  column='MCONF_ID'
                  />
        <many-to-one name='MeteoConfig' class='MeteoConfig' column='MCONF_ID'  insert='false' update='false'/>
        <many-to-one name='Cells' class='Cells' column='CELL_ID'  insert='false' update='false'/>
      </class>
    </hibernate-mapping>");
                return mapXml;
            }
        }
    
    #endregion
    }
    
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class MeteoStat
    {
        public virtual decimal MsId
        {
            get;set;
        }
        
        public virtual double AvgU
        {
            get;set;
        }
        
        public virtual double AvgV
        {
            get;set;
        }
        
        public virtual decimal Height
        {
            get;set;
        }
        
        public virtual decimal CellId
        {
            get;set;
        }
        
        public virtual decimal MConfId
        {
            get;set;
        }
        
        public virtual MeteoConfig MeteoConfig
        {
            get;set;
        }
        
        public virtual Cells Cells
        {
            get;set;
        }
    
        // prototype
        public MeteoStat()
        {
        
        }
    
    #region ORMapping
    
        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                 System.Xml.Linq.XDocument mapXml = XDocument.Parse(
    @"<?xml version='1.0' encoding='utf-8' ?>
    <hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                       assembly='" + typeof(MeteoStat).Assembly.GetName().Name + @"'
                       namespace='" + typeof(ZENDALOR.NHibernateModel.MeteoStat).Namespace + @"'
                       schema='PTAPPVD'
                       >
      <class name='MeteoStat'
             table='METEO_STAT'
             >
        <id name='MsId'
            column='MS_ID'
            >
          <generator class='identity'>
          </generator>
        </id>
        <property name='AvgU'
                  column='AVG_U'
                  />
        <property name='AvgV'
                  column='AVG_V'
                  />
        <property name='Height'
                  column='HEIGHT'
                  />
        <property name='CellId'
                  column='CELL_ID'
                  />
        <property name='MConfId'
                  column='MCONF_ID'
                  />
        <many-to-one name='MeteoConfig' class='MeteoConfig' column='MCONF_ID'  insert='false' update='false'/>
        <many-to-one name='Cells' class='Cells' column='CELL_ID'  insert='false' update='false'/>
      </class>
    </hibernate-mapping>");
                return mapXml;
            }
        }
    
    #endregion
    }
    
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class MeteoClim
    {
        public virtual decimal MClimId
        {
            get;set;
        }
        
        public virtual double U
        {
            get;set;
        }
        
        public virtual double V
        {
            get;set;
        }
        
        public virtual decimal Height
        {
            get;set;
        }
        
        public virtual decimal CellId
        {
            get;set;
        }
        
        public virtual decimal MConfId
        {
            get;set;
        }
        
        public virtual System.DateTime Date
        {
            get;set;
        }
        
        public virtual MeteoConfig MeteoConfig
        {
            get;set;
        }
        
        public virtual Cells Cells
        {
            get;set;
        }
    
        // prototype
        public MeteoClim()
        {
        
        }
    
    #region ORMapping
    
        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                 System.Xml.Linq.XDocument mapXml = XDocument.Parse(
    @"<?xml version='1.0' encoding='utf-8' ?>
    <hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                       assembly='" + typeof(MeteoClim).Assembly.GetName().Name + @"'
                       namespace='" + typeof(ZENDALOR.NHibernateModel.MeteoClim).Namespace + @"'
                       schema='PTAPPVD'
                       >
      <class name='MeteoClim'
             table='METEO_CLIM'
             >
        <id name='MClimId'
            column='MCLIM_ID'
            >
          <generator class='sequence'>
            <param name='sequence'>METEO_CLIM_PK_SEQ</param>
          </generator>
        </id>
        <property name='U'
                  column='U'
                  />
        <property name='V'
                  column='V'
                  />
        <property name='Height'
                  column='HEIGHT'
                  />
        <property name='CellId'
                  column='CELL_ID'
                  />
        <property name='MConfId'
                  column='MCONF_ID'
                  />    
        <property name='Date'
                  column='DATA'
                  />
        <many-to-one name='MeteoConfig' class='MeteoConfig' column='MCONF_ID'  insert='false' update='false'/>
        <many-to-one name='Cells' class='Cells' column='CELL_ID'  insert='false' update='false'/>
      </class>
    </hibernate-mapping>");
                return mapXml;
            }
        }
    
    #endregion
    }
}
