-- The Oracle flight-planning database (schemas RUSPPVD, PTAPPVD, NORIS) on PostgreSQL, for 025
-- ZENDALOR.NHibernateModel (hibernate.cfg.xml: PostgreSQL83Dialect, Npgsql). Loaded by
-- db/postgres-setup.sh as the role ptappvd into the database rusppvd.
--
-- Made once from NHibernate's SchemaExport over ConfigurationHelper.CreateConfiguration() (all 202
-- mappings), then: no DROP statements (the schemas are dropped and made again below, so loading
-- it again gives the same empty schemas); varchar(255) -> varchar(4000) (Oracle's VARCHAR2 limit;
-- the mappings give no lengths); decimal(19,5) -> numeric (Oracle's NUMBER: ids come back as 77,
-- not 77.00000); the id columns of the 'identity' mappings (SchedInRpl,
-- SchedRplarch, SchedRplfileshist, SchedRplFile, TransferBoundary, Sidr, Starr, MeteoCalc,
-- MeteoStat) and of the 'trigger-identity' ones (MeteoConfig, MeteoTstConfig, whose ids an Oracle
-- trigger filled) take a sequence default instead of serial, so that the
-- numeric foreign keys that point at them can be made. Unquoted names fold to lower case.
SET client_min_messages = warning;
DROP SCHEMA IF EXISTS RUSPPVD, PTAPPVD, NORIS CASCADE;
CREATE SCHEMA RUSPPVD;
CREATE SCHEMA PTAPPVD;
CREATE SCHEMA NORIS;

create table RUSPPVD.ACFTGRP (
        ACFTGRP_ID numeric not null,
       NAMELAT varchar(4000),
       NAMERUS varchar(4000),
       COMENT varchar(4000),
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ACFTGRP_ID)
    );

create table RUSPPVD.ZC (
        ZC_ID numeric not null,
       AIRITEM_ID numeric,
       ZC_ZC_ID numeric,
       ORGANIZ_ID numeric,
       STATES_ID numeric,
       BRDZONE_ID numeric,
       ICAORUS4 varchar(4000),
       ICAOLAT4 varchar(4000),
       NAMERUS varchar(4000),
       NAMELAT varchar(4000),
       TYPEZC boolean,
       EFFECTDATE timestamp,
       EXPIRYDATE timestamp,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       REGCTRL_ID numeric,
       primary key (ZC_ID)
    );

create table RUSPPVD.ACFTHIST (
        ACFTHIST_ID numeric not null,
       AIRCRAFT_ID numeric,
       ACFTBEGINDATE timestamp,
       ENDDATE timestamp,
       ICAOLAT4 varchar(4000),
       TACFT_TYPE varchar(4000),
       COMENT varchar(4000),
       ISARCH boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ACFTHIST_ID)
    );

create table RUSPPVD.ACFTMOD (
        ACFTMOD_ID numeric not null,
       AIRCRAFT_ID numeric,
       IATALAT3 varchar(4000),
       SIRENA varchar(4000),
       MODIFICATION varchar(4000),
       MODIFICATIONRUS varchar(4000),
       MAXIMUMWEIGHT int4,
       MAXLANDINGWEIGHT int4,
       WEIGHTEMPTYPLAN int4,
       LENGTH numeric,
       CHASSISBASE numeric,
       RUTWIDTH numeric,
       SPAN numeric,
       METEOMINIMUM varchar(4000),
       LOADINGCOMMERC int4,
       PASSENGERCOUNT int4,
       TURNRADIUS numeric,
       WINDSIDE int4,
       COUNTMAHLIMIT numeric,
       BANKLIMIT int4,
       ISPASSENGER boolean,
       ISCARGO boolean,
       ISBASMODEL boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ACFTMOD_ID)
    );

create table RUSPPVD.ACFT_GRP (
        ACFT_GRP_ID numeric not null,
       ACFTGRP_ID numeric,
       AIRCRAFT_ID numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ACFT_GRP_ID)
    );

create table RUSPPVD.ADDAIRITEM (
        ADDAIRITEM_ID numeric not null,
       MAIN_AIRITEM_ID numeric,
       ADD_AIRITEM_ID numeric,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ISDELETE boolean,
       WAYTYPE varchar(4000),
       FROMLEVEL numeric,
       PARMRELATOR varchar(4000),
       primary key (ADDAIRITEM_ID)
    );

create table RUSPPVD.ADDAIRITEMAPPL (
        ADDAIRITEMAPPL_ID numeric not null,
       ADDAIRITEM_ID numeric,
       AIRWAYS_ID numeric,
       ISDELETE boolean,
       UPDATEDATE timestamp,
       USERNAME varchar(4000),
       primary key (ADDAIRITEMAPPL_ID)
    );

create table RUSPPVD.ADRAFTN (
        ADRAFTN_ID numeric not null,
       AFTNADDRESSRUS varchar(4000),
       AFTNADDRESSLAT varchar(4000),
       CHANNELMARK varchar(4000),
       REMARKS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ADRAFTN_ID)
    );

create table RUSPPVD.ADRCTG (
        ADRCTG_ID numeric not null,
       EADDRESS_ID numeric,
       ADRAFTN_ID numeric,
       DATACTG_ID numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ADRCTG_ID)
    );

create table RUSPPVD.ADRELM (
        ADRELM_ID numeric not null,
       WEBADRES_ID numeric,
       ELMFMT_ID numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ADRELM_ID)
    );

create table RUSPPVD.ADRGRP (
        ADRGRP_ID numeric not null,
       PATTMSG_ID numeric,
       GRPADR_ID numeric,
       TLGFRMT_ID numeric,
       AFTNADDRESS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ADRGRP_ID)
    );

create table RUSPPVD.ADRTLG (
        ADRTLG_ID numeric not null,
       TLGAFTN_ID numeric,
       ADRAFTN_ID numeric,
       ISWASTE boolean,
       ISPRINT boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ADRTLG_ID)
    );

create table RUSPPVD.AFTNSITA (
        AFTNSITA_ID numeric not null,
       DEPART_ID numeric,
       ORGANIZ_ID numeric,
       AFTN varchar(4000),
       ISAFTN boolean,
       ISCHECK boolean,
       ISCHECKVAL boolean,
       ISCHECKVAL2 boolean,
       ISJP boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (AFTNSITA_ID)
    );

create table RUSPPVD.AIRCRAFT (
        AIRCRAFT_ID numeric not null,
       NAMELAT varchar(4000),
       NAMERUS varchar(4000),
       DESCRIPTION varchar(4000),
       MAXIMUMWEIGHT int4,
       CRUISINGSPEED numeric,
       RANGEAPPLIED numeric,
       ALTITUDEMAXCRUISING numeric,
       FUELCLOCK int4,
       MAXFLYLEVEL numeric,
       ICAOCLASS varchar(4000),
       ACFTCAT varchar(4000),
       ASCENDRATE numeric,
       DESCENDRATE numeric,
       TURBULENCECAT varchar(4000),
       TIMELEADOUT int4,
       TIMELEADIN int4,
       AIRCRAFTGROUP int4,
       ACNEMPTYK150 numeric,
       ACNEMPTYK80 numeric,
       ACNEMPTYK40 numeric,
       ACNEMPTYK20 numeric,
       ACNEMPTYCBR15 numeric,
       ACNEMPTYCBR10 numeric,
       ACNEMPTYCBR6 numeric,
       ACNEMPTYCBR3 numeric,
       ACNLANDK150 numeric,
       ACNLANDK80 numeric,
       ACNLANDK40 numeric,
       ACNLANDK20 numeric,
       ACNLANDCBR15 numeric,
       ACNLANDCBR10 numeric,
       ACNLANDCBR6 numeric,
       ACNLANDCBR3 numeric,
       MINLENGTHRUNWAYTAKEOFF numeric,
       MAXLENGTHRUNWAYTAKEOFF numeric,
       MINLENGTHRUNWAYLANDING numeric,
       MAXLENGTHRUNWAYLANDING numeric,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       LANDINGSPEED numeric,
       primary key (AIRCRAFT_ID)
    );

create table RUSPPVD.AIRITEM (
        AIRITEM_ID numeric not null,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (AIRITEM_ID)
    );

create table RUSPPVD.AIRLBASE (
        AIRLBASE_ID numeric not null,
       AIRLINES_ID numeric,
       AIRPORTS_ID numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (AIRLBASE_ID)
    );

create table RUSPPVD.AIRLCHRT (
        AIRLCHRT_ID numeric not null,
       AIRLINES_ID numeric,
       DIGITALNO1_CHRTS varchar(4000),
       DIGITALNO2_CHRTS varchar(4000),
       ISDOMESTICFLIGHT boolean,
       ISINTERFLIGHT boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (AIRLCHRT_ID)
    );

create table RUSPPVD.AIRLDEN (
        AIRLDEN_ID numeric not null,
       AIRLINES_ID numeric,
       AIRPORTS_ID numeric,
       ISINTERFLIGHT boolean,
       ISDOMESTICFLIGHT boolean,
       ISRPL boolean,
       ISCHARTER boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       BEGINTIME varchar(4000),
       ENDTIME varchar(4000),
       ISPERMISSION boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (AIRLDEN_ID)
    );

create table RUSPPVD.AIRLDOC (
        AIRLDOC_ID numeric not null,
       AIRLINES_ID numeric,
       AVADMIN_ID numeric,
       CESTATUS_ID numeric,
       DOCTYPE int4,
       DOCREGNO varchar(4000),
       BEGINDATE timestamp,
       PROLONGDATE timestamp,
       ENDDATE timestamp,
       INTERCEENDDATE timestamp,
       CESTATDATE timestamp,
       DOCCOMMENT varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       CUR_CESTATUS_ID numeric,
       primary key (AIRLDOC_ID)
    );

create table RUSPPVD.AIRLFLT (
        AIRLFLT_ID numeric not null,
       AIRLINES_ID numeric,
       OWNERTYPE_ID numeric,
       FLEET_ID numeric,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       COMENT varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (AIRLFLT_ID)
    );

create table RUSPPVD.AIRLHIST (
        AIRLHIST_ID numeric not null,
       AIRLINES_ID numeric,
       AIRLBEGINDATE timestamp,
       ENDDATE timestamp,
       CISCODE varchar(4000),
       NAMERUS varchar(4000),
       ICAOLAT3 varchar(4000),
       ICAORUS3 varchar(4000),
       COMENT varchar(4000),
       ISARCH boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (AIRLHIST_ID)
    );

create table RUSPPVD.AIRLINES (
        AIRLINES_ID numeric not null,
       AIR_AIRLINES_ID numeric,
       REGCTRL_ID numeric,
       AVADMIN_ID numeric,
       STATES_ID numeric,
       ORGFORM_ID numeric,
       ORGANIZ_ID numeric,
       IATALAT2 varchar(4000),
       NAMELAT varchar(4000),
       SHORTNAMELAT varchar(4000),
       SHORTNAMERUS varchar(4000),
       FULLNAMELAT varchar(4000),
       FULLNAMERUS varchar(4000),
       ISCHARTERONLY boolean,
       ISINTERCIS boolean,
       COMENT varchar(4000),
       OPERTYPE varchar(4000),
       ISAON boolean,
       ISBUSINESS boolean,
       FAS_ISN numeric,
       ISMUSTCE boolean,
       ISUSEFULLNAMELAT boolean,
       EFFECTDATE timestamp,
       EXPIRYDATE timestamp,
       BUSINESSTYPE boolean,
       SENDTYPE boolean,
       EXPIRYTYPE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       NAMEJP varchar(4000),
       ISUSEFULLNAMERUS boolean,
       AVST_TYPE_ID numeric,
       AIRLCOMENT varchar(4000),
       ISSBORNIK boolean,
       ISLANGRUSSTAFF boolean,
       primary key (AIRLINES_ID)
    );

create table RUSPPVD.AIRLVRF (
        AIRLVRF_ID numeric not null,
       AIRLINES_ID numeric,
       NUMVERIFY numeric,
       ISRPL boolean,
       ISCHARTER boolean,
       ISINTERFLIGHT boolean,
       ISDOMESTICFLIGHT boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (AIRLVRF_ID)
    );

create table RUSPPVD.AIRPORTS (
        AIRPORTS_ID numeric not null,
       AIR_AIRPORTS_ID numeric,
       BRDZONE_ID numeric,
       FIRS_ID numeric,
       ARDMCLASS_ID numeric,
       REGCTRL_ID numeric,
       AVADMIN_ID numeric,
       STATES_ID numeric,
       TOWN_ID numeric,
       ORGANIZ_ID numeric,
       SPCCLASS_ID numeric,
       APRTCLASS_ID numeric,
       AIRITEM_ID numeric,
       SIRENA varchar(4000),
       IATALAT3 varchar(4000),
       NAMELAT varchar(4000),
       NAMERUS varchar(4000),
       FULLNAMELAT varchar(4000),
       FULLNAMERUS varchar(4000),
       APRTTYPE varchar(4000),
       USAGETYPEAPRT varchar(4000),
       CIVMILAPRT varchar(4000),
       ISINAIP boolean,
       ADLISTNO varchar(4000),
       ISALTERNATE boolean,
       ISFEDERALPORT boolean,
       ISLOCALPORT boolean,
       ISINREESTRCA boolean,
       ISJOINUSE boolean,
       ISJOINBASE boolean,
       ARDMRELIEFTYPE varchar(4000),
       HEIGHTPASSAGE numeric,
       UNITALTITUDE boolean,
       FLPASSAGE numeric,
       COMMENTPASSAGE varchar(4000),
       ISTRUEMAGN boolean,
       ISSUMMERTIMENO boolean,
       ISN_ZC numeric,
       METEOMINIMUM varchar(4000),
       EFFECTDATE timestamp,
       EXPIRYDATE timestamp,
       MASKA numeric,
       GNSS boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ADFIRESAFETY varchar(4000),
       RECOVERY_ID numeric,
       ISTECHNOLOGINFO boolean,
       primary key (AIRPORTS_ID)
    );

create table RUSPPVD.AIRWAYS (
        AIRWAYS_ID numeric not null,
       AIRITEM_ID numeric,
       ICAOLAT6 varchar(4000),
       ICAORUS6 varchar(4000),
       NAMERUS varchar(4000),
       WAYTYPE varchar(4000),
       ISINAIP boolean,
       RNP numeric,
       ISCROSPOLAR boolean,
       ISTRANSPOLAR boolean,
       ISTRANSSIBIR boolean,
       ISTRANSAZIA boolean,
       ISAZIA boolean,
       TYPELEVEL boolean,
       ISLEVELCISICAO boolean,
       ISEXCEPTION boolean,
       ISCOMPLETION boolean,
       ISKARAT boolean,
       ISKARATDOUBLE boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       RECOVERY_ID numeric,
       primary key (AIRWAYS_ID)
    );

create table RUSPPVD.AIRWSEGM (
        AIRWSEGM_ID numeric not null,
       SID_ID numeric,
       STAR_ID numeric,
       AIRITEM_ID numeric,
       SEGMENTS_ID numeric,
       AIRPORTS_ID numeric,
       SPCCLASS_ID numeric,
       AIRWAYS_ID numeric,
       SEGMENTNO numeric,
       WIDTH numeric,
       TIMEINTERVAL numeric,
       TIMEINTERVALCROSS numeric,
       ISINAIP boolean,
       ISLEADER boolean,
       ISCNS boolean,
       MAXCOUNTMAH numeric,
       MINCOUNTMAH numeric,
       RNP numeric,
       ISGAP boolean,
       DIRECTION varchar(4000),
       ISUSEVSUVD boolean,
       COMENT varchar(4000),
       ISLEVELCISICAO boolean,
       ISEXCEPTION boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       RECOVERY_ID numeric,
       ROUTES_NOPLAN_ID numeric,
       primary key (AIRWSEGM_ID)
    );

create table RUSPPVD.ALTACFT (
        ALTACFT_ID numeric not null,
       RPLARCH_ID numeric,
       ACFTHIST_ID numeric,
       RPL_ID numeric,
       FIRSTCLASS numeric,
       BUSINESSCLASS numeric,
       ECONOMCLASS numeric,
       WEIGHTCARGO int4,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       PLANS_ID numeric,
       primary key (ALTACFT_ID)
    );

create table RUSPPVD.ALTAPRT (
        ALTAPRT_ID numeric not null,
       APRTHIST_ID numeric,
       PLANS_ID numeric,
       PLANARCH_ID numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ALTAPRT_ID)
    );

create table RUSPPVD.ALTREGNO (
        ALTREGNO_ID numeric not null,
       PLANS_ID numeric,
       REGNO varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ALTREGNO_ID)
    );

create table RUSPPVD.APPCONTR (
        APPCONTR_ID numeric not null,
       CONTRTYPE_ID numeric,
       APPUSERS_ID numeric,
       ACCESSTYPE boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (APPCONTR_ID)
    );

create table RUSPPVD.APRTCLAS (
        APRTCLASS_ID numeric not null,
       APRTCLASSNO varchar(4000),
       REMARKS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (APRTCLASS_ID)
    );

create table RUSPPVD.APRTHIST (
        APRTHIST_ID numeric not null,
       AIRPORTS_ID numeric,
       PORTBEGINDATE timestamp,
       ENDDATE timestamp,
       ISARCH boolean,
       ICAOLAT4 varchar(4000),
       ICAORUS4 varchar(4000),
       COMENT varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       RECOVERY_ID numeric,
       FIRS_ID numeric,
       primary key (APRTHIST_ID)
    );

create table RUSPPVD.APRT_VS (
        APRTVS_ID numeric not null,
       ACFTMOD_ID numeric,
       ACFTGRP_ID numeric,
       AIRPORTS_ID numeric,
       AIRCRAFT_ID numeric,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISPERMISSION boolean,
       TIMELEADOUT int4,
       TIMELEADIN int4,
       APRTVSCOMMENT varchar(4000),
       ISAGREED boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       AIRITEM_ID numeric,
       primary key (APRTVS_ID)
    );

create table RUSPPVD.ARCHINQ (
        ARCHINQ_ID numeric not null,
       ARCHINQSHORTDESC varchar(4000),
       ARCHINQTEXT varchar(4000),
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISARCHINSP boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ARCHREPTITLE varchar(4000),
       ARCHREPNO varchar(4000),
       primary key (ARCHINQ_ID)
    );

create table RUSPPVD.ARCHREPT (
        ARCHREPT_ID numeric not null,
       ARCHINQ_ID numeric,
       ARCHINQRECDATE timestamp,
       ARCHREPORTDATE timestamp,
       ARCHINQSOURCE varchar(4000),
       ARCHREPORTDESC varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ARCHREPNO varchar(4000),
       primary key (ARCHREPT_ID)
    );

create table RUSPPVD.ARDMCLAS (
        ARDMCLASS_ID numeric not null,
       ARDMCLASSNO varchar(4000),
       MAXRUNWAYLENGTH numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ARDMCLASS_ID)
    );

create table RUSPPVD.ARZCOR (
        ARZCOR_ID numeric not null,
       OUT_POINTS_ID numeric,
       AIRPORTS_ID numeric,
       IN_POINTS_ID numeric,
       MINFLYLEVEL numeric,
       MAXFLYLEVEL numeric,
       TYPEINPUT boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ARZCOR_ID)
    );

create table RUSPPVD.ARZINOUT (
        ARZINOUT_ID numeric not null,
       INOUT_ID numeric,
       AIRPORTS_ID numeric,
       ISTRANSIT boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ARZINOUT_ID)
    );

create table RUSPPVD.ASSIGNS (
        ASSIGNS_ID numeric not null,
       ORG_AIRLINES_ID numeric,
       ORG_ENTERPR_ID numeric,
       ASS_ENTERPR_ID numeric,
       ASS_AIRLINES_ID numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ASSIGNS_ID)
    );

create table RUSPPVD.AVADMIN (
        AVADMIN_ID numeric not null,
       ORGANIZ_ID numeric,
       STATES_ID numeric,
       NAMELAT varchar(4000),
       NAMERUS varchar(4000),
       ICAORUS4 varchar(4000),
       EFFECTDATE timestamp,
       EXPIRYDATE timestamp,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (AVADMIN_ID)
    );

create table RUSPPVD.AVST_TYPE (
        AVST_TYPE_ID numeric not null,
       NAMELAT varchar(4000),
       NAMERUS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (AVST_TYPE_ID)
    );

create table RUSPPVD.BESTFL (
        BESTFL_ID numeric not null,
       FLLEVELS_ID numeric,
       AIRCRAFT_ID numeric,
       RANGEABILITYFROM numeric,
       RANGEABILITYTO numeric,
       ISEASTBOUND boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (BESTFL_ID)
    );

create table RUSPPVD.BRDPARMS (
        BRDPARMS_ID numeric not null,
       AIRITEM_ID numeric,
       BRDZONE_ID numeric,
       NAMERUS varchar(4000),
       LOWLEVEL numeric,
       HIGHLEVEL numeric,
       UNITALTITUDE boolean,
       LATITUDEC numeric,
       LONGITUDEC numeric,
       MAXLATITUDE numeric,
       MAXLONGTITUDE numeric,
       MINLATITUDE numeric,
       MINLONGTITUDE numeric,
       LATITUDEPICT numeric,
       LONGITUDEPICT numeric,
       SCALE numeric,
       ISUSEUPPER boolean,
       BRDZONETYPE varchar(4000),
       COMENT varchar(4000),
       BRDNUMBERPAGE numeric,
       BRDNUMBERPUNKT varchar(4000),
       ISCLOSEDBRD boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (BRDPARMS_ID)
    );

create table RUSPPVD.BRDPNTS (
        BRDPNTS_ID numeric not null,
       BRDPARMS_ID numeric,
       BRDPOINTNO numeric,
       LONGITUDE numeric,
       LATITUDE numeric,
       LINETYPE varchar(4000),
       ISBEGINPOINT boolean,
       LONGITUDEARC numeric,
       LATITUDEARC numeric,
       AZIMUTARC numeric,
       RADIUSARCMILE numeric,
       RADIUSARCKM numeric,
       DIAMBIG numeric,
       DIAMLIT numeric,
       INBRDLIST varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (BRDPNTS_ID)
    );

create table RUSPPVD.BRDZONE (
        BRDZONE_ID numeric not null,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (BRDZONE_ID)
    );

create table RUSPPVD.CESTATUS (
        CESTATUS_ID numeric not null,
       CESTATUSNAME varchar(4000),
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (CESTATUS_ID)
    );

create table RUSPPVD.CLAIRAC (
        CLAIRAC_ID numeric not null,
       AIRACDATE varchar(4000),
       AIRACDATEDATE timestamp,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (CLAIRAC_ID)
    );

create table RUSPPVD.CLIENTGRP (
        CLIENTGRP_ID numeric not null,
       NAMERUS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ISTLGBINDING boolean,
       primary key (CLIENTGRP_ID)
    );

create table RUSPPVD.CLIENTGRP_TLG (
        CLIENTGRP_TLG_ID numeric not null,
       CLIENTGRP_ID numeric,
       TLGAFTN_ID numeric,
       TLGPROCESS numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (CLIENTGRP_TLG_ID)
    );

create table RUSPPVD.COMMTECH (
        COMMTECH_ID numeric not null,
       PROGRAMNAME varchar(4000),
       DISPLAYNAME varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (COMMTECH_ID)
    );

create table RUSPPVD.CONTRELM (
        CONTRELM_ID numeric not null,
       ADRCTG_ID numeric,
       CONTRWEB_ID numeric,
       DATACTG_ID numeric,
       CONTRACTDESCRIPTION varchar(4000),
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISACTIVECONTRELM boolean,
       ISACK boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (CONTRELM_ID)
    );

create table RUSPPVD.CONTRSHD (
        CONTRSHD_ID numeric not null,
       CONTRELM_ID numeric,
       DAYS_SCHED varchar(4000),
       TIMEOFDAY varchar(4000),
       TIMEINT int4,
       ISAUTOSCHED boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (CONTRSHD_ID)
    );

create table RUSPPVD.CONTRTYPE (
        CONTRTYPE_ID numeric not null,
       NAMERUS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (CONTRTYPE_ID)
    );

create table RUSPPVD.CONTRWEB (
        CONTRWEB_ID numeric not null,
       CONTRTYPE_ID numeric,
       WEBUSERS_ID numeric,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       COMENT varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (CONTRWEB_ID)
    );

create table RUSPPVD.CRTFILES (
        CRTFILES_ID numeric not null,
       PRDRPL_ID numeric,
       CRTFILENAME varchar(4000),
       CRTFILEDATE timestamp,
       CRTFILEGOTDATE timestamp,
       FILESTATUS int4,
       CRTFILESIZE numeric,
       RECS numeric,
       RECS2ADD numeric,
       RECS2DELETE numeric,
       DOMADDED numeric,
       DOMWERRORS numeric,
       DOM_SROK numeric,
       DOMDELETED numeric,
       INTADDED numeric,
       INTWERRORS numeric,
       INT_SROK numeric,
       INTDELETED numeric,
       RPLSOURCE varchar(4000),
       FILECATEGORY boolean,
       REMARKS varchar(4000),
       FILENUMBER numeric,
       FILEEXT varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (CRTFILES_ID)
    );

create table RUSPPVD.CTGFMT (
        CTGFMT_ID numeric not null,
       DATACTG_ID numeric,
       DATAFMT_ID numeric,
       DATAFMTNO numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (CTGFMT_ID)
    );

create table RUSPPVD.CURRREKV (
        CURRREKV_ID numeric not null,
       ORGANIZ_ID numeric,
       NAMERUS varchar(4000),
       RCHECKNO varchar(4000),
       RCHECKVAL varchar(4000),
       ADDRESSBANK varchar(4000),
       KCHECKVAL varchar(4000),
       ISDEFAULT boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ISPAYINTER boolean,
       RCHECKBANKRUS varchar(4000),
       RCHECKBANKLAT varchar(4000),
       REKVFULLNAMELAT varchar(4000),
       primary key (CURRREKV_ID)
    );

create table RUSPPVD.DATACLAS (
        DATACLAS_ID numeric not null,
       PROGRAMNAME varchar(4000),
       DISPLAYNAME varchar(4000),
       REMARKS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (DATACLAS_ID)
    );

create table RUSPPVD.DATACTG (
        DATACTG_ID numeric not null,
       DATACLAS_ID numeric,
       PROGRAMNAME varchar(4000),
       DISPLAYNAME varchar(4000),
       ISINCOMING boolean,
       ISARBITARY boolean,
       ISREGULAR boolean,
       ISREQUESTABLE boolean,
       REMARKS varchar(4000),
       TPEMSG varchar(4000),
       TPAFTN varchar(4000),
       DATAPRODUCER_GUID varchar(4000),
       TRNSKEEPDAYS int4,
       NEWTRNSPARAMS_GUID varchar(4000),
       PRIORITY int4,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (DATACTG_ID)
    );

create table RUSPPVD.DATAFIELDS (
        DATAFIELDS_ID numeric not null,
       DATACTG_ID numeric,
       FIELDNAME varchar(4000),
       FIELDTYPE int4,
       FIELDSIZE int4,
       ISDELETE boolean,
       UPDATEDATE timestamp,
       USERNAME varchar(4000),
       primary key (DATAFIELDS_ID)
    );

create table RUSPPVD.DATAFMT (
        DATAFMT_ID numeric not null,
       PROGRAMNAME varchar(4000),
       DISPLAYNAME varchar(4000),
       REMARKS varchar(4000),
       DATAFORMATER_GUID varchar(4000),
       ISDATAPRODUCER boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (DATAFMT_ID)
    );

create table RUSPPVD.DATERANG (
        DATERANG_ID numeric not null,
       AIRITEM_ID numeric,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ISCALCENDDATE boolean,
       primary key (DATERANG_ID)
    );

create table RUSPPVD.DAY_PROT (
        DAY_PROT_ID numeric not null,
       MSG varchar(4000),
       CNT numeric,
       ISINTERFLIGHT boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (DAY_PROT_ID)
    );

create table RUSPPVD.DEPART (
        DEPART_ID numeric not null,
       ORGANIZ_ID numeric,
       DEP_DEPART_ID numeric,
       NAMERUS varchar(4000),
       NAMELAT varchar(4000),
       POSITIONLEVEL int4,
       REMARKS varchar(4000),
       ISSBORNIK boolean,
       ISJP boolean,
       ISCONTAKT boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (DEPART_ID)
    );

create table RUSPPVD.DTACLSUSR (
        DTACLSUSR_ID numeric not null,
       DATACLAS_ID numeric,
       APPUSERS_ID numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (DTACLSUSR_ID)
    );

create table RUSPPVD.EADDRESS (
        EADDRESS_ID numeric not null,
       COMMTECH_ID numeric,
       ADDRESSLINE varchar(4000),
       REMARKS varchar(4000),
       MAXSIZEMSG numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (EADDRESS_ID)
    );

create table RUSPPVD.ELMFMT (
        ELMFMT_ID numeric not null,
       TLGTYPES_ID numeric,
       CTGFMT_ID numeric,
       CONTRELM_ID numeric,
       ISACTIVEFMT boolean,
       CATEGORYQUICKLY varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ELMFMT_ID)
    );

create table RUSPPVD.EMAIL (
        EMAIL_ID numeric not null,
       ORGANIZ_ID numeric,
       EMPLOYEE_ID numeric,
       DEPART_ID numeric,
       MAIL varchar(4000),
       ISCHECK boolean,
       ISCHECKVAL boolean,
       ISCHECKVAL2 boolean,
       ISJP boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (EMAIL_ID)
    );

create table RUSPPVD.EMPLOYEE (
        EMPLOYEE_ID numeric not null,
       DEPART_ID numeric,
       EMPLRANK_ID numeric,
       ORGANIZ_ID numeric,
       EMPLPOSITIONLAT varchar(4000),
       EMPLPOSITIONRUS varchar(4000),
       FIOLAT varchar(4000),
       FIORUS varchar(4000),
       REMARKS varchar(4000),
       ISJP boolean,
       ISANC boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (EMPLOYEE_ID)
    );

create table RUSPPVD.EMPLRANK (
        EMPLRANK_ID numeric not null,
       SHORTNAMERUS varchar(4000),
       RANK int4,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (EMPLRANK_ID)
    );

create table RUSPPVD.EMSG (
        EMSG_ID varchar(4000) not null,
       EADDRESS_ID numeric,
       MSGTYPES_ID numeric,
       COMMTECH_ID numeric,
       ADDRESSLINE varchar(4000),
       EMSGDATE timestamp,
       SOURCEMESSAGE varchar(4000),
       CATEGORYQUICKLY varchar(4000),
       TOLIST varchar(4000),
       CCLIST varchar(4000),
       BCCLIST varchar(4000),
       SUBJECTMSG varchar(4000),
       EMSGSTATUS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (EMSG_ID)
    );

create table RUSPPVD.ENTERDOC (
        ENTERDOC_ID numeric not null,
       WHOM_ENTERPR_ID numeric,
       WHO_ENTERPR_ID numeric,
       AVADMIN_ID numeric,
       DOCTYPE int4,
       DOCREGNO varchar(4000),
       BEGINDATE timestamp,
       ENDDATE timestamp,
       PROLONGDATE timestamp,
       BREAKDATE timestamp,
       DOCCOMMENT varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ENTERDOC_ID)
    );

create table RUSPPVD.ENTERPR (
        ENTERPR_ID numeric not null,
       STATES_ID numeric,
       ENT_ENTERPR_ID numeric,
       ORGANIZ_ID numeric,
       NAMERUS varchar(4000),
       FULLNAMERUS varchar(4000),
       NAMELAT varchar(4000),
       FULLNAMELAT varchar(4000),
       TYPEENTERPISE int4,
       EFFECTDATE timestamp,
       EXPIRYDATE timestamp,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ENTERPR_ID)
    );

create table RUSPPVD.ENTER_AP (
        ENTERPR_ID numeric not null,
       AIRPORTS_ID numeric not null,
       BEGINDATEAP timestamp not null,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ENTERPR_ID, AIRPORTS_ID, BEGINDATEAP)
    );

create table RUSPPVD.ENTER_LCP (
        ENTERPR_ID numeric not null,
       LCP_ID numeric not null,
       BEGINDATELCA timestamp not null,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ENTERPR_ID, LCP_ID, BEGINDATELCA)
    );

create table RUSPPVD.ENTER_RC (
        ENTERPR_ID numeric not null,
       FIRS_ID numeric not null,
       BEGINDATERC timestamp not null,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ENTERPR_ID, FIRS_ID, BEGINDATERC)
    );

create table RUSPPVD.FACILITY (
        FACILITY_ID numeric not null,
       FACILITYNAME varchar(4000),
       MAXDISTANCE numeric,
       FREQENCYTYPE boolean,
       FACILITYCLASS int4,
       FACILITYTYPE boolean,
       COMENT varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (FACILITY_ID)
    );

create table RUSPPVD.FIRS (
        FIRS_ID numeric not null,
       ZC_ID numeric,
       REGCTRL_ID numeric,
       AIRITEM_ID numeric,
       ORGANIZ_ID numeric,
       BRDZONE_ID numeric,
       FIR_FIRS_ID numeric,
       STATES_ID numeric,
       TIMEZONE_ID numeric,
       ICAOLAT4 varchar(4000),
       ICAORUS4 varchar(4000),
       ISICAOASSIGNED boolean,
       NAMERUS varchar(4000),
       NAMELAT varchar(4000),
       ISATCNO boolean,
       ISONESECTORFIR boolean,
       ISENGLREADY boolean,
       UNITSPEED boolean,
       UNITALTITUDE boolean,
       ISLEVELCISICAO boolean,
       ISEXCEPTION boolean,
       EFFECTDATE timestamp,
       EXPIRYDATE timestamp,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       RECOVERY_ID numeric,
       ISTECHNOLOGINFO boolean,
       primary key (FIRS_ID)
    );

create table RUSPPVD.FLEET (
        FLEET_ID numeric not null,
       ACFTMOD_ID numeric,
       REGNO varchar(4000),
       SERIALNO varchar(4000),
       REGISTRNO varchar(4000),
       REGISTRDATE timestamp,
       PRODDATE int4,
       TOTALFLIGHTTIME int4,
       TOTALFLIGHTYEAR int4,
       MAXIMUMWEIGHT int4,
       ACFTOWNER varchar(4000),
       ACFTFACTORY varchar(4000),
       ISINTERFLIGHT boolean,
       CERTIFACFTNO varchar(4000),
       CERTIFACFTENDDATE timestamp,
       SPECIALREMARK varchar(4000),
       OBO varchar(4000),
       ACFTCOMMENT varchar(4000),
       BEGINDATE timestamp,
       ENDDATE timestamp,
       FAS_ISN numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ACFTFUNCTION varchar(4000),
       RSST_TYPE_ID numeric,
       REGNO_OLD varchar(4000),
       MAXIMUMWEIGHT_ORG int4,
       ACFTOWNERINFO varchar(4000),
       primary key (FLEET_ID)
    );

create table RUSPPVD.FLLEVELS (
        FLLEVELS_ID numeric not null,
       ISLEVELCISICAO boolean,
       FLLEVELNUMBER numeric,
       ISEXCEPTION boolean,
       ISEASTBOUND boolean,
       ISTRUEMAGN boolean,
       FROMLEVEL numeric,
       VERTLEVEL numeric,
       TOLEVEL numeric,
       ISMETERFUT boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (FLLEVELS_ID)
    );

create table RUSPPVD.FRECWORK (
        FRECWORK_ID numeric not null,
       AIRITEM_ID numeric,
       FREQENCYWORK numeric,
       FREQENCYTYPE boolean,
       ISFREQENCYQUERY boolean,
       ISFREQENCYPLAN boolean,
       ISFREQENCYRESERVE boolean,
       ISFREQENCYWORK boolean,
       FREQENCYTYPEUSE varchar(4000),
       REMARKS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (FRECWORK_ID)
    );

create table RUSPPVD.FRRPL (
        FRRPL_ID numeric not null,
       RPLARCH_ID numeric,
       RPL_ID numeric,
       BEGINDATE timestamp,
       CONCLUSION varchar(4000),
       RESOLUTION varchar(4000),
       EXECUTOR varchar(4000),
       ISSIGNED boolean,
       ISSIGNED_DATE timestamp,
       ENDDATE timestamp,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (FRRPL_ID)
    );

create table RUSPPVD.FUELFLOW (
        FUELFLOW_ID numeric not null,
       AIRCRAFT_ID numeric,
       ISWINTER boolean,
       FLY_TIME varchar(4000),
       FUELFLOW int4,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (FUELFLOW_ID)
    );

create table RUSPPVD.GRPADR (
        GRPADR_ID numeric not null,
       TECHPROC_ID numeric,
       NAMEGROUP varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (GRPADR_ID)
    );

create table RUSPPVD.GRPPATT (
        GRPPATT_ID numeric not null,
       TLGFRMT_ID numeric,
       GRPADR_ID numeric,
       PATTMSG_ID numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (GRPPATT_ID)
    );

create table RUSPPVD.HOLIDAY (
        HOLIDAY_ID numeric not null,
       STATES_ID numeric,
       FULLNAMERUS varchar(4000),
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       TRANSHOLIDATE timestamp,
       primary key (HOLIDAY_ID)
    );

create table RUSPPVD.INOUT (
        INOUT_ID numeric not null,
       POINT_IN varchar(4000),
       POINT_IN_LAT varchar(4000),
       POINT_IN_OLD varchar(4000),
       POINT_OUT varchar(4000),
       POINT_OUT_LAT varchar(4000),
       POINT_OUT_OLD varchar(4000),
       GREATCIRCLELEN numeric,
       FACTLENGTH numeric,
       FACTLENGTH_OLD numeric,
       ROUTEMESSAGE varchar(4000),
       ROUTEMESSAGE_LAT varchar(4000),
       ROUTEMESSAGE_KARAT varchar(4000),
       ROUTEMESSAGE_KARAT_LAT varchar(4000),
       ROUTEMESSAGENEW varchar(4000),
       ROUTEMESSAGENEW_LAT varchar(4000),
       ISVALID boolean,
       ISDECOMPOSITION boolean,
       ROUTECOMMENT varchar(4000),
       ROUTECOMMENTNEW varchar(4000),
       ROUTEUSAGE varchar(4000),
       ISGLOBALREPLACE boolean,
       GLOBALREPLACEDATE timestamp,
       ISUSEVSUVD boolean,
       ISUSEUVD numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       GREATCIRCLELEN_RF numeric,
       POINT_IN_NEW varchar(4000),
       POINT_OUT_NEW varchar(4000),
       FACTLENGTH_NEW numeric,
       GREATCIRCLELEN_NEW numeric,
       GREATCIRCLELEN_RF_NEW numeric,
       ISUSEUVD_NEW numeric,
       ROUTEUSAGE_NEW varchar(4000),
       primary key (INOUT_ID)
    );

create table RUSPPVD.INTERORG (
        INTERORG_ID numeric not null,
       ORGANIZ_ID numeric,
       NAMELAT varchar(4000),
       NAMERUS varchar(4000),
       EXPIRYDATE timestamp,
       EFFECTDATE timestamp,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (INTERORG_ID)
    );

create table RUSPPVD.INTREKV (
        INTREKV_ID numeric not null,
       ORGANIZ_ID numeric,
       NAMERUS varchar(4000),
       INNPAYMENT varchar(4000),
       KPPPAYMENT varchar(4000),
       RCHECKNO varchar(4000),
       RCHECKBANK varchar(4000),
       ADDRESSBANK varchar(4000),
       RCHECKMFO varchar(4000),
       RCHECKBIK varchar(4000),
       KCHECKNO varchar(4000),
       KCHECKBANK varchar(4000),
       KCHECKMFO varchar(4000),
       KCHECKTOWN varchar(4000),
       PAYMENTADDRESS varchar(4000),
       TCHECKBANK varchar(4000),
       TCHECKINN varchar(4000),
       TCHECKKPP varchar(4000),
       TCHECKNO varchar(4000),
       TCHECKTOWN varchar(4000),
       ISDEFAULT boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ISPAYDOMESTIC boolean,
       ISPAYINTER boolean,
       RCHECKRURLAT varchar(4000),
       RCHECKBANKLAT varchar(4000),
       REKVFULLNAMERUS varchar(4000),
       REKVFULLNAMELAT varchar(4000),
       ACCOUNT varchar(4000),
       primary key (INTREKV_ID)
    );

create table RUSPPVD.IN_RPL (
        IN_RPL_ID numeric not null,
       DEP_APRTHIST_ID numeric,
       AIRLHIST_ID numeric,
       CRTFILES_ID numeric,
       IN_PNTHIST_ID numeric,
       OUT_PNTHIST_ID numeric,
       RPL_ID numeric,
       ACFTHIST_ID numeric,
       DEST_APRTHIST_ID numeric,
       ACFT_IDENT varchar(4000),
       ACFT_IDENT_S varchar(4000),
       FROMRPL timestamp,
       UNTILRPL timestamp,
       DEP_DAYS varchar(4000),
       DEP_TIME_PLAN varchar(4000),
       FLY_TIME varchar(4000),
       ISINTERFLIGHT boolean,
       DEP_AD varchar(4000),
       DEST_AD varchar(4000),
       AIRCRAFT varchar(4000),
       AIRLINE varchar(4000),
       RPL_TEXT varchar(4000),
       TXT_ERR varchar(4000),
       ACTION varchar(4000),
       FILELINE numeric,
       ROUTECRT_ISN numeric,
       DOMESTIC_ISN numeric,
       INTER_ISN numeric,
       ROUTEMESSAGE varchar(4000),
       EET varchar(4000),
       POINT_IN varchar(4000),
       POINT_OUT varchar(4000),
       FLYLEVEL numeric,
       SPEED numeric,
       TIME_IN varchar(4000),
       TIME_OUT varchar(4000),
       POINTS_IN_OUT varchar(4000),
       EQUIPMENT varchar(4000),
       PLANPROCESS numeric,
       STS boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (IN_RPL_ID)
    );

create table RUSPPVD.IN_RPL_PM (
        IN_RPL_PM_ID numeric not null,
       CRTFILES_ID numeric,
       MINUS_IN_RPL_ID numeric,
       PLUS_IN_RPL_ID numeric,
       RATING numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (IN_RPL_PM_ID)
    );

create table RUSPPVD.LCP (
        LCP_ID numeric not null,
       TIMEZONE_ID numeric,
       AIRPORTS_ID numeric,
       STATES_ID numeric,
       SPCCLASS_ID numeric,
       AIRITEM_ID numeric,
       ORGANIZ_ID numeric,
       LCP_LCP_ID numeric,
       ZC_ID numeric,
       BRDZONE_ID numeric,
       ICAOLAT4 varchar(4000),
       ICAORUS4 varchar(4000),
       NAMELAT varchar(4000),
       NAMERUS varchar(4000),
       FULLNAMELAT varchar(4000),
       FULLNAMERUS varchar(4000),
       ISENGLREADY boolean,
       EFFECTDATE timestamp,
       EXPIRYDATE timestamp,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       RECOVERY_ID numeric,
       primary key (LCP_ID)
    );

create table RUSPPVD.LICENCES (
        LICENCES_ID numeric not null,
       REGCTRL_ID numeric,
       FLAG_AIRLINES_ID numeric,
       AIRLINES_ID numeric,
       AVADMIN_ID numeric,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISINTERFLIGHT boolean,
       ISRPL boolean,
       LICENCENO varchar(4000),
       LICDOP varchar(4000),
       COMENT varchar(4000),
       PROBLEMTEXT varchar(4000),
       ISWINTER boolean,
       ISSUMMER boolean,
       ISPASSENGER boolean,
       ISCARGO boolean,
       ISBUSINESS boolean,
       ISRISKCARGO boolean,
       ISANOTHERFLAG boolean,
       CRT_ISN numeric,
       BREAKDATE timestamp,
       PROLONGDATE timestamp,
       ISONCEPERMISION boolean,
       ISECONOMCLASS boolean,
       ISBISNESCLASS boolean,
       ISFIRSTCLASS boolean,
       ISVIPCLASS boolean,
       TYPEFREQMOV varchar(4000),
       TYPETERMS varchar(4000),
       ISQUOTA boolean,
       ISPROMBRON boolean,
       TYPESOURCEMESSAGE varchar(4000),
       ISMAINLIC boolean,
       CANCELDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (LICENCES_ID)
    );

create table RUSPPVD.LICROUTE (
        LICROUTE_ID numeric not null,
       LICENCES_ID numeric,
       AVADMIN_ID numeric,
       AIRPORTS_ID numeric,
       REGCTRL_ID numeric,
       TOWN_ID numeric,
       STATES_ID numeric,
       ZC_ID numeric,
       ISBREAK boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       REMARKS varchar(4000),
       ISCARGO boolean,
       ISPASSENGER boolean,
       TYPESOURCEMESSAGE varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (LICROUTE_ID)
    );

create table RUSPPVD.LICTERMS (
        LICTERMS_ID numeric not null,
       AIRCRAFT_ID numeric,
       LICENCES_ID numeric,
       BEGIN_AIRPORTS_ID numeric,
       BEGIN_TOWN_ID numeric,
       END_TOWN_ID numeric,
       END_AIRPORTS_ID numeric,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       COUNTFLIGHT numeric,
       COUNTCHAIR numeric,
       PERCENTQUOTA numeric,
       COUNTINTERVAL int4,
       TYPEINTERVAL varchar(4000),
       TYPESOURCEMESSAGE varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (LICTERMS_ID)
    );

create table RUSPPVD.LIC_ACFT (
        LIC_ACFT_ID numeric not null,
       AIRCRAFT_ID numeric,
       FLEET_ID numeric,
       LICENCES_ID numeric,
       ACFTMOD_ID numeric,
       ACFTGRP_ID numeric,
       ISBREAK boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       REMARKS varchar(4000),
       ISECONOMCLASS boolean,
       ISBISNESCLASS boolean,
       ISFIRSTCLASS boolean,
       ISVIPCLASS boolean,
       TYPESOURCEMESSAGE varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (LIC_ACFT_ID)
    );

create table RUSPPVD.LIMCOMP (
        LIMCOMP_ID numeric not null,
       AIRLINES_ID numeric,
       LIMDEP_ID numeric,
       DEP_APRTHIST_ID numeric,
       DEST_APRTHIST_ID numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       REGNO varchar(4000),
       primary key (LIMCOMP_ID)
    );

create table RUSPPVD.LIMDEP (
        LIMDEP_ID numeric not null,
       ACFTHIST_ID numeric,
       PLANSTATUS varchar(4000),
       FIRS_ID numeric,
       NAMELIMDEP varchar(4000),
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDOMESTICINTERFLIGHT boolean,
       ACFT_IDENT varchar(4000),
       REGNO varchar(4000),
       BEGINDEPT varchar(4000),
       ENDDEPT varchar(4000),
       BEGINLANDING varchar(4000),
       ENDLANDING varchar(4000),
       ISEXCEPTIONDEP boolean,
       ISEXCEPTIONDEST boolean,
       ISEXCEPTIONAIRL boolean,
       REMARKS varchar(4000),
       ISEXCEPTION boolean,
       TEXTSOURCE varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       STATES_ID numeric,
       STATEGRP_ID numeric,
       ISRPLCHARTER boolean,
       ISEXCEPTIONREG boolean,
       primary key (LIMDEP_ID)
    );

create table RUSPPVD.MSGDIAG (
        MSGDIAG_ID numeric not null,
       PLANS_ID numeric,
       RPL_ID numeric,
       TLGAFTN_ID numeric,
       PLANARCH_ID numeric,
       MSGTEXT varchar(4000),
       EXPERTQUERY varchar(4000),
       QUERYPARAMS varchar(4000),
       ERRORLEVEL boolean,
       ERROROFF numeric,
       ERRORLEN numeric,
       ERRORCODE numeric,
       TAG boolean,
       FIELDNUMTC int4,
       COMPNAME varchar(4000),
       ROUTES_ISN numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (MSGDIAG_ID)
    );

create table RUSPPVD.MSGERR (
        MSGERR_ID numeric not null,
       ERRORCODE numeric,
       MSGERRNO numeric,
       MSGERRSOURCE int4,
       MSGERRDIAG varchar(4000),
       MSGERRDIAGPPN varchar(4000),
       REMARKS varchar(4000),
       ISPPN boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       MSGERRDIAGREJ varchar(4000),
       primary key (MSGERR_ID)
    );

create table RUSPPVD.MSGTYPES (
        MSGTYPES_ID numeric not null,
       NAMERUS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (MSGTYPES_ID)
    );

create table RUSPPVD.NOTAM (
        NOTAM_ID numeric not null,
       NOTAMOBC_ID numeric,
       ZC_ID numeric,
       STATES_ID numeric,
       NOT_NOTAM_ID numeric,
       AIRPORTS_ID numeric,
       FIRS_ID numeric,
       NOTAMCODE varchar(4000),
       BEGINDATE timestamp,
       ENDDATE timestamp,
       BEGINTIME varchar(4000),
       ENDTIME varchar(4000),
       NOTAMYEAR int4,
       ISNOTAMPLAN boolean,
       ISNOTAM boolean,
       ISNOTAMARCH boolean,
       NOTAMSENDER varchar(4000),
       NOTAMTEXT varchar(4000),
       ISCANCEL boolean,
       NOTAMSENDDATE timestamp,
       NOTAMPLANDATE timestamp,
       NOTAMCORRECTDATE timestamp,
       TLGID numeric,
       SOURCEMESSAGE varchar(4000),
       ISNOTAMSET boolean,
       ISPERMESTNOTAM boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (NOTAM_ID)
    );

create table RUSPPVD.NOTAMCAT (
        NOTAMCAT_ID numeric not null,
       ICAOLAT3 varchar(4000),
       ICAORUS3 varchar(4000),
       NAMERUS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (NOTAMCAT_ID)
    );

create table RUSPPVD.NOTAMOBC (
        NOTAMOBC_ID numeric not null,
       NOTAMSBC_ID numeric,
       ICAOLAT2 varchar(4000),
       ICAORUS2 varchar(4000),
       NAMERUS varchar(4000),
       ISOBJRC boolean,
       ISOBJADM boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (NOTAMOBC_ID)
    );

create table RUSPPVD.NOTAMOBJ (
        NOTAMOBJ_ID numeric not null,
       FIRS_ID numeric,
       AIRWAYS_ID numeric,
       RUNWAY_ID numeric,
       NOTAM_ID numeric,
       AIRITEM_ID numeric,
       AIRPORTS_ID numeric,
       POINTS_ID numeric,
       AIRWSEGM_ID numeric,
       ISDELETE boolean,
       LOWLEVEL numeric,
       HIGHLEVEL numeric,
       DIRECTION varchar(4000),
       UNITALTITUDE int4,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       TLGAFTN_ID numeric,
       primary key (NOTAMOBJ_ID)
    );

create table RUSPPVD.NOTAMSBC (
        NOTAMSBC_ID numeric not null,
       NOTAMCAT_ID numeric,
       ICAOLAT1 varchar(4000),
       ICAORUS1 varchar(4000),
       NAMERUS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (NOTAMSBC_ID)
    );

create table RUSPPVD.NOTAMSOB (
        NOTAMSOB_ID numeric not null,
       NOTAMOBC_ID numeric,
       ICAOLAT2 varchar(4000),
       ICAORUS2 varchar(4000),
       NAMERUS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (NOTAMSOB_ID)
    );

create table RUSPPVD.ORGANIZ (
        ORGANIZ_ID numeric not null,
       ADR1RUS varchar(4000),
       ADR1LAT varchar(4000),
       ADR2LAT varchar(4000),
       ADR2RUS varchar(4000),
       ADRANC varchar(4000),
       MAIL varchar(4000),
       ATEL varchar(4000),
       TELEX varchar(4000),
       INTERNET varchar(4000),
       INN varchar(4000),
       KPP varchar(4000),
       OKONH varchar(4000),
       OKPO varchar(4000),
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       OGRN varchar(4000),
       OKATO varchar(4000),
       primary key (ORGANIZ_ID)
    );

create table RUSPPVD.ORGFORM (
        ORGFORM_ID numeric not null,
       NAMEORGFORM varchar(4000),
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ORGFORM_ID)
    );

create table RUSPPVD.OWNRTYPE (
        OWNERTYPE_ID numeric not null,
       OWNERTYPENAME varchar(4000),
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (OWNERTYPE_ID)
    );

create table RUSPPVD.PARAMFCT (
        PARAMFCT_ID numeric not null,
       TRNSUSER_ID varchar(4000),
       CONTRELM_ID numeric,
       EADDRESS_ID numeric,
       PARAMFRM_ID numeric,
       DISPLAYVALUE varchar(4000),
       PARAMVALUE varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (PARAMFCT_ID)
    );

create table RUSPPVD.PARAMFRM (
        PARAMFRM_ID numeric not null,
       DATACTG_ID numeric,
       COMMTECH_ID numeric,
       PROGRAMNAME varchar(4000),
       DISPLAYNAME varchar(4000),
       PARAMTYPE boolean,
       PARAMCHOICETYPE boolean,
       PARAMBODY varchar(4000),
       ISACCESSUSER boolean,
       ISDUBLPARAMETER boolean,
       ISCRYPT boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ISOPTIONAL boolean,
       primary key (PARAMFRM_ID)
    );

create table RUSPPVD.PARMINQ (
        PARMINQ_ID numeric not null,
       ARCHINQ_ID numeric,
       FIELDNAMEBDINQ varchar(4000),
       FIELDNAMEBD varchar(4000),
       FIELDNAMEPARAM varchar(4000),
       INQPARAMNAME varchar(4000),
       INQPARAMSHOWNAME varchar(4000),
       PARMCHOICETYPE varchar(4000),
       PARMVALUETYPE varchar(4000),
       ISDUBLPARAMETER boolean,
       ISINSERTSUBQUERY boolean,
       PARMRELATOR varchar(4000),
       ARCHINQTEXT varchar(4000),
       INQTEXTADD varchar(4000),
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ISINSERTVAR boolean,
       ISSINGLE boolean,
       ISREQUIRED boolean,
       primary key (PARMINQ_ID)
    );

create table RUSPPVD.PARMREPT (
        PARMREPT_ID numeric not null,
       ARCHREPT_ID numeric,
       PARMINQ_ID numeric,
       PARMVALUE varchar(4000),
       PARMRELATOR varchar(4000),
       PARMSHOWVALUE varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (PARMREPT_ID)
    );

create table RUSPPVD.PATTMSG (
        PATTMSG_ID numeric not null,
       TLGTYPES_ID numeric,
       PATTTYPE_ID numeric,
       TECHPROC_ID numeric,
       NAMEPATTERN varchar(4000),
       CATEGORYQUICKLY varchar(4000),
       TEXTPATTERN varchar(4000),
       ISINTERFLIGHT boolean,
       ISDOMESTICFLIGHT boolean,
       ISDIAGMSGERR boolean,
       ISDIAGNAVIG boolean,
       ISADDRESSSOURCE boolean,
       ISADDRESSDEP boolean,
       ISADDRESSOWNERACFT boolean,
       ISADDRESSEET boolean,
       ISTEXTSOURCE boolean,
       ISNUMBERRD boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ISDIAGROUTES boolean,
       primary key (PATTMSG_ID)
    );

create table RUSPPVD.PATTTYPE (
        PATTTYPE_ID numeric not null,
       NAMEPATTERNTYPE varchar(4000),
       TYPEPATT int4,
       LISTTP varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (PATTTYPE_ID)
    );

create table RUSPPVD.PLANARCH (
        PLANARCH_ID numeric not null,
       PLANSTATUS varchar(4000),
       CALC_AIRLHIST_ID numeric,
       FACTDEST_APRTHIST_ID numeric,
       ACFTHIST_ID numeric,
       DEP_APRTHIST_ID numeric,
       ARCH_AIRLHIST_ID numeric,
       DEST_APRTHIST_ID numeric,
       PLANSID numeric,
       RPLID numeric,
       PLANFLY_DATE timestamp,
       FLY_DATE timestamp,
       ACFT_IDENT varchar(4000),
       ISDOMINTAIRL boolean,
       ISINTERFLIGHT boolean,
       ISTRANSIT boolean,
       ISZONEIN boolean,
       DEP_TIME_PLAN varchar(4000),
       DEP_TIME_CHANGE varchar(4000),
       FLY_TIME varchar(4000),
       REALDEPT varchar(4000),
       LANDINGTIME varchar(4000),
       REGNO varchar(4000),
       MAXIMUMWEIGHT int4,
       PASSENGERCOUNT int4,
       WEIGHTCARGO int4,
       NUMBERACFT int4,
       NUMINGROUP int4,
       CPDUNO varchar(4000),
       ROUTECHARGES varchar(4000),
       OPR varchar(4000),
       TURBULENCECAT varchar(4000),
       EQUIPMENT varchar(4000),
       PLANPROCESS numeric,
       EXECUTIONPLAN int4,
       PLANSOURCE varchar(4000),
       RULEFLIGHT varchar(4000),
       TYPEFLIGHT varchar(4000),
       CODEVRL varchar(4000),
       ISLEADER boolean,
       CODEBREAK varchar(4000),
       ISRECALCULATION boolean,
       INCLUDECHECKTYPE varchar(4000),
       COMMENTPLAN varchar(4000),
       REMARKPLAN varchar(4000),
       ONTESTS numeric,
       OFFTESTS numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (PLANARCH_ID)
    );

create table RUSPPVD.PLANS (
        PLANS_ID numeric not null,
       STATES_ID numeric,
       PLANSTATUS varchar(4000),
       FACTDEST_APRTHIST_ID numeric,
       DEP_APRTHIST_ID numeric,
       ACFTHIST_ID numeric,
       DEST_APRTHIST_ID numeric,
       AIRLHIST_ID numeric,
       RPL_ID numeric,
       PLANFLY_DATE timestamp,
       FLY_DATE timestamp,
       ACFT_IDENT varchar(4000),
       ISDOMINTAIRL boolean,
       ISINTERFLIGHT boolean,
       ISZONEIN boolean,
       ISTRANSIT boolean,
       DEP_TIME_PLAN varchar(4000),
       DEP_TIME_CHANGE varchar(4000),
       FLY_TIME varchar(4000),
       REALDEPT varchar(4000),
       LANDINGTIME varchar(4000),
       REGNO varchar(4000),
       MAXIMUMWEIGHT int4,
       PASSENGERCOUNT int4,
       WEIGHTCARGO int4,
       NUMBERACFT int4,
       CPDUNO varchar(4000),
       ROUTECHARGES varchar(4000),
       OPR varchar(4000),
       EQUIPMENT varchar(4000),
       TURBULENCECAT varchar(4000),
       ISLEADER boolean,
       NUMINGROUP int4,
       PLANPROCESS numeric,
       EXECUTIONPLAN int4,
       ISCPDU boolean,
       ISPPN boolean,
       ISCONTROL boolean,
       PLANSOURCE varchar(4000),
       PLANTYPE boolean,
       TYPEFLIGHT varchar(4000),
       RULEFLIGHT varchar(4000),
       CODEVRL varchar(4000),
       CODEBREAK varchar(4000),
       REMARKPLAN varchar(4000),
       COMMENTPLAN varchar(4000),
       COMPNAME varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       WHOFLIES varchar(4000),
       PLAN_STATUS varchar(4000),
       primary key (PLANS_ID)
    );

create table RUSPPVD.PLANSTS (
        PLANSTATUS varchar(4000) not null,
       NAMERUS varchar(4000),
       ISLITER boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       PLAN_STATUS varchar(4000),
       primary key (PLANSTATUS)
    );

create table RUSPPVD.PLAN_TLG (
        PLAN_TLG_ID numeric not null,
       PLANARCH_ID numeric,
       TLGAFTN_ID numeric,
       PLANS_ID numeric,
       ISAUTOLINK boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (PLAN_TLG_ID)
    );

create table RUSPPVD.PLOTFILES (
        PLOTFILES_ID numeric not null,
       FILENAME varchar(4000),
       FILEGOTDATE timestamp,
       FILEMODIFYDATE timestamp,
       FILENUMBER numeric,
       REGNO varchar(4000),
       LASTRECORD numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (PLOTFILES_ID)
    );

create table RUSPPVD.PLOTS (
        PLOTS_ID numeric not null,
       PLOTFILES_ID numeric,
       PACK_NUMBER numeric,
       PACK_DATE timestamp,
       LATITUDE numeric,
       LONGITUDE numeric,
       PLOT_ALTITUDE numeric,
       PLOT_SPEED numeric,
       PLOT_COURSE numeric,
       PLOT_FLY_TIME numeric,
       PASSED_WAY numeric,
       PACK_STATUS boolean,
       PLANSID numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (PLOTS_ID)
    );

create table RUSPPVD.PNTHIST (
        PNTHIST_ID numeric not null,
       POINTS_ID numeric,
       PNTBEGINDATE timestamp,
       ENDDATE timestamp,
       ICAOLAT5 varchar(4000),
       ICAORUS5 varchar(4000),
       ICAOLAT6 varchar(4000),
       ICAORUS6 varchar(4000),
       ISMVL boolean,
       COMENT varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ISACP boolean,
       ISGATEWAY boolean,
       LATITUDE numeric,
       LATITUDEKARAT numeric,
       LONGITUDE numeric,
       LONGITUDEKARAT numeric,
       MAGNDEVIATION numeric,
       RECOVERY_ID numeric,
       FACILITY_ID numeric,
       NAMELAT varchar(4000),
       NAMERUS varchar(4000),
       RSBNCH varchar(4000),
       SIGNALCODE varchar(4000),
       FREQENCYTYPE boolean,
       FREQENCYWORK numeric,
       primary key (PNTHIST_ID)
    );

create table RUSPPVD.POINTS (
        POINTS_ID numeric not null,
       AIRPORTS_ID numeric,
       TIMEZONE_ID numeric,
       FIRS_ID numeric,
       FACILITY_ID numeric,
       AIRITEM_ID numeric,
       ISINAIP boolean,
       NAMELAT varchar(4000),
       NAMERUS varchar(4000),
       LATITUDE numeric,
       LONGITUDE numeric,
       LATITUDETH numeric,
       LONGITUDETH numeric,
       LATITUDEKARAT numeric,
       LONGITUDEKARAT numeric,
       MAGNDEVIATION numeric,
       SIGNALCODE varchar(4000),
       FREQENCYWORK numeric,
       FREQENCYTYPE boolean,
       ISRPTONQRY boolean,
       ISACP boolean,
       ISINOUT boolean,
       ISINOUTSNG boolean,
       ISGATEWAY boolean,
       ISTRANSFERPOINT boolean,
       ISTRANSFERPOINT_APRT boolean,
       ISMVL boolean,
       ISINARZ boolean,
       ISOUTARZ boolean,
       ISPNTRA boolean,
       ISPNTAIRWAY boolean,
       NUMBERCORRIDOR varchar(4000),
       RSBNCH varchar(4000),
       BEGINDATE timestamp,
       ENDDATE timestamp,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       RECOVERY_ID numeric,
       primary key (POINTS_ID)
    );

create table RUSPPVD.PRDRPL (
        PRDRPL_ID numeric not null,
       STATES_ID numeric,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISWINTER boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (PRDRPL_ID)
    );

create table RUSPPVD.PRMATMOS (
        PRMATMOS_ID numeric not null,
       ALTITUDEATMOS numeric,
       PRESSUREMMRTST numeric,
       PRESSUREGPA numeric,
       TEMPERATURE numeric,
       DENSITYATMOS numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (PRMATMOS_ID)
    );

create table RUSPPVD.PRMPRFL (
        PRMPRFL_ID numeric not null,
       FLLEVELS_ID numeric,
       AIRCRAFTGROUP int4,
       ASCENDSPEED numeric,
       DESCENDSPEED numeric,
       DISTANCEASCEND numeric,
       DISTANCEDESCEND numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ASCENDRATE numeric,
       DESCENDRATE numeric,
       primary key (PRMPRFL_ID)
    );

create table RUSPPVD.RDXSESS (
        RDXSESS_ID varchar(4000) not null,
       WEBADRES_ID numeric,
       STARTED timestamp,
       FINISHED timestamp,
       REASON int4,
       BYTESSENT numeric,
       BYTESRECEIVED numeric,
       USERNAME varchar(4000),
       ISDELETE boolean,
       UPDATEDATE timestamp,
       primary key (RDXSESS_ID)
    );

create table RUSPPVD.RECOVERY (
        RECOVERY_ID numeric not null,
       NUMORDER varchar(4000),
       DATEORDER timestamp,
       DATERECOVERY timestamp,
       NUMRECOVERY varchar(4000),
       REMARKS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       RECOVERYTYPE boolean,
       primary key (RECOVERY_ID)
    );

create table RUSPPVD.RECVITEM (
        RECVITEM_ID numeric not null,
       POINTS_ID numeric,
       AIRWAYS_ID numeric,
       RULELEVL_ID numeric,
       SEGMSEC_ID numeric,
       BRDPNTS_ID numeric,
       RECOVERY_ID numeric,
       AIRWSEGM_ID numeric,
       TYPERECOVERY varchar(4000),
       LONGITUDE numeric,
       LATITUDE numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (RECVITEM_ID)
    );

create table RUSPPVD.REGCTRL (
        REGCTRL_ID numeric not null,
       STATES_ID numeric,
       ORGANIZ_ID numeric,
       REG_REGCTRL_ID numeric,
       AVADMIN_ID numeric,
       ICAORUS4 varchar(4000),
       REGCTRLTYPE boolean,
       NAMERUS varchar(4000),
       DIGITALNO1 varchar(4000),
       DIGITALNO2 varchar(4000),
       CODEAON varchar(4000),
       EFFECTDATE timestamp,
       EXPIRYDATE timestamp,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       BRDZONE_ID numeric,
       primary key (REGCTRL_ID)
    );

create table RUSPPVD.RNWCHR (
        RNWCHR_ID numeric not null,
       AIRPORTS_ID numeric,
       DIRECTIONAXIS int4,
       RUNWAYWIDTH numeric,
       RUNWAYLENGTH numeric,
       SLOPE numeric,
       ISMETERFUT boolean,
       PCN varchar(4000),
       NARRYINGSTRAIN int4,
       REMARKS varchar(4000),
       DENSITYSOIL int4,
       CATEGORYSOIL varchar(4000),
       THICKNESS int4,
       KINDCOVER varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (RNWCHR_ID)
    );

create table RUSPPVD.ROUTCOMP (
        ROUTCOMP_ID numeric not null,
       BEGIN_PNTHIST_ID numeric,
       AIRWAYS_ID numeric,
       SEGMENTS_ID numeric,
       ROUTES_ID numeric,
       FIRS_ID numeric,
       SECTORS_ID numeric,
       END_PNTHIST_ID numeric,
       AIRPORTS_ID numeric,
       SEGMPARTNO numeric,
       BEGINLATITUDE numeric,
       BEGINLONGITUDE numeric,
       ENDLATITUDE numeric,
       ENDLONGITUDE numeric,
       TIMEBEGIN varchar(4000),
       TIMEEND varchar(4000),
       FLYLEVEL numeric,
       SPEED numeric,
       SUMMADISTAIRPORT numeric,
       SUMMADISTFIRS numeric,
       ORTDROMBREAK numeric,
       ISCLIMB boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ROUTCOMP_ID)
    );

create table RUSPPVD.ROUTCOMPFACT (
        ROUTCOMPFACT_ID numeric not null,
       AIRWAYS_ID numeric,
       FIRS_ID numeric,
       PNTHIST_ID numeric,
       SEGMENTS_ID numeric,
       ROUTES_ID numeric,
       ROUTCOMP_ID numeric,
       SEGMPARTNO numeric,
       LATITUDE numeric,
       LONGITUDE numeric,
       FLYLEVEL numeric,
       SPEED numeric,
       FACTTIME varchar(4000),
       SUMMADISTFIRS numeric,
       ISCLIMB boolean,
       ISCONTROLPOINT boolean,
       REMARKS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ROUTCOMPFACT_ID)
    );

create table RUSPPVD.ROUTE (
        ROUTE_ID numeric not null,
       PNTHIST_ID numeric,
       AIRWAYS_ID numeric,
       INOUT_ID numeric,
       FIRS_ID numeric,
       POINT_NBR numeric,
       SUMMADISTFIRS numeric,
       ISDECOMPOSITION boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ISROUTE_NEW boolean,
       primary key (ROUTE_ID)
    );

create table RUSPPVD.ROUTES (
        ROUTES_ID numeric not null,
       BEGIN_PNTHIST_ID numeric,
       END_PNTHIST_ID numeric,
       RPL_ID numeric,
       PLANARCH_ID numeric,
       IN_GATEWAYS_ID numeric,
       OUT_GATEWAYS_ID numeric,
       PLANS_ID numeric,
       RPLARCH_ID numeric,
       GREATCIRCLELEN numeric,
       FACTLENGTH numeric,
       ROUTEMESSAGE varchar(4000),
       ISMAINROUTE boolean,
       ISMAINROUTEARCH boolean,
       ISFACTROUTE boolean,
       ISVALID boolean,
       EET varchar(4000),
       LISTZC varchar(4000),
       ROUTECOMMENT varchar(4000),
       ROUTEWARNING varchar(4000),
       FLYLEVEL numeric,
       SPEED numeric,
       TIMEEND varchar(4000),
       TIMEBEGIN varchar(4000),
       ROUTECRT_ISN numeric,
       COMPNAME varchar(4000),
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ROUTES_ID)
    );

create table RUSPPVD.ROUTES_NOPLAN (
        ROUTES_NOPLAN_ID numeric not null,
       AIRITEM_ID numeric,
       NAMELAT varchar(4000),
       NAMERUS varchar(4000),
       DESCRIPTIONROUTES varchar(4000),
       ISCOMPLETION boolean,
       EFFECTDATE timestamp,
       EXPIRYDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ROUTES_NOPLAN_ID)
    );

create table RUSPPVD.RPL (
        RPL_ID numeric not null,
       BEGIN_APRTHIST_ID numeric,
       RPL_RPL_ID numeric,
       PLANSTATUS varchar(4000),
       DEP_APRTHIST_ID numeric,
       DEST_APRTHIST_ID numeric,
       AIRLHIST_ID numeric,
       ACFTHIST_ID numeric,
       STATES_ID numeric,
       ACFT_IDENT varchar(4000),
       ACFT_IDENT_BACK varchar(4000),
       ISINTERFLIGHT boolean,
       ISTRANSIT boolean,
       ISZONEIN boolean,
       DEP_DAYS varchar(4000),
       FROMRPL timestamp,
       UNTILRPL timestamp,
       FLY_TIME varchar(4000),
       DEP_TIME_PLAN varchar(4000),
       REMARKS varchar(4000),
       RPLSOURCE varchar(4000),
       PLANPROCESS numeric,
       CODEBREAK varchar(4000),
       COMMENTPLAN varchar(4000),
       ISTEMPORAL boolean,
       FIRSTCLASS numeric,
       BUSINESSCLASS numeric,
       ECONOMCLASS numeric,
       WEIGHTCARGO int4,
       ISCOMMERRIGHT boolean,
       EQUIPMENT varchar(4000),
       RPLCAT boolean,
       FLYORDER boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       RPL_UPDATEDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (RPL_ID)
    );

create table RUSPPVD.RPLARCH (
        RPLARCH_ID numeric not null,
       RPL_RPLARCH_ID numeric,
       ACFTHIST_ID numeric,
       STATES_ID numeric,
       DEP_APRTHIST_ID numeric,
       AIRLHIST_ID numeric,
       BEGIN_APRTHIST_ID numeric,
       DEST_APRTHIST_ID numeric,
       PLANSTATUS varchar(4000),
       RPLID numeric,
       ACFT_IDENT varchar(4000),
       ISINTERFLIGHT boolean,
       ISTRANSIT boolean,
       ISZONEIN boolean,
       DEP_DAYS varchar(4000),
       FROMRPL timestamp,
       UNTILRPL timestamp,
       FLY_TIME varchar(4000),
       DEP_TIME_PLAN varchar(4000),
       REMARKS varchar(4000),
       RPLSOURCE varchar(4000),
       PLANPROCESS numeric,
       CODEBREAK varchar(4000),
       COMMENTPLAN varchar(4000),
       ISTEMPORAL boolean,
       FIRSTCLASS numeric,
       BUSINESSCLASS numeric,
       ECONOMCLASS numeric,
       WEIGHTCARGO int4,
       ISCOMMERRIGHT boolean,
       EQUIPMENT varchar(4000),
       RPLCAT boolean,
       FLYORDER boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       RPL_UPDATEDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (RPLARCH_ID)
    );

create table RUSPPVD.RPLCRTHIST (
        RPLCRTHIST_ID numeric not null,
       CRTFILES_ID numeric,
       RPL_ID numeric,
       ACTION varchar(4000),
       RPL_TEXT varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (RPLCRTHIST_ID)
    );

create table RUSPPVD.RPLINLIMS (
        RPLINLIMS_ID numeric not null,
       AIRLINES_ID numeric,
       LIMITTYPE boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (RPLINLIMS_ID)
    );

create table RUSPPVD.RPL_TLG (
        RPL_TLG_ID numeric not null,
       RPL_ID numeric,
       RPLARCH_ID numeric,
       TLGAFTN_ID numeric,
       ISAUTOLINK boolean,
       RPL_REGIM int4,
       RETRANSMIT int4,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (RPL_TLG_ID)
    );

create table RUSPPVD.RSST_TYPE (
        RSST_TYPE_ID numeric not null,
       SHORTNAMERUS varchar(4000),
       SHORTNAMELAT varchar(4000),
       REMARKS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (RSST_TYPE_ID)
    );

create table RUSPPVD.RSTRAREA (
        RSTRAREA_ID numeric not null,
       BRDZONE_ID numeric,
       AIRITEM_ID numeric,
       STATES_ID numeric,
       NAMERUS varchar(4000),
       AREACODE varchar(4000),
       AREATYPE numeric,
       RSTRTYPE varchar(4000),
       TYPELEVEL boolean,
       COMMENTRSTRAREA varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (RSTRAREA_ID)
    );

create table RUSPPVD.RULELEVL (
        RULELEVL_ID numeric not null,
       SECTORS_ID numeric,
       AIRITEM_ID numeric,
       AIRWSEGM_ID numeric,
       LOWLEVEL numeric,
       HIGHLEVEL numeric,
       UNITALTITUDE boolean,
       DIRECTION varchar(4000),
       ISUSEVSUVD boolean,
       ISRF boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       RECOVERY_ID numeric,
       primary key (RULELEVL_ID)
    );

create table RUSPPVD.RUNWAY (
        RUNWAY_ID numeric not null,
       AIRITEM_ID numeric,
       AIRPORTS_ID numeric,
       RNWCHR_ID numeric,
       RUNWAYCODELAT varchar(4000),
       RUNWAYCODERUS varchar(4000),
       DIRECTIONRUNWAY int4,
       STRIPLENGTH numeric,
       STRIPWIDTH numeric,
       LONGITUDE numeric,
       LATITUDE numeric,
       REMARKS varchar(4000),
       RUNWAYSTARTLENGTH numeric,
       RUNWAYDISTTAKEOFF numeric,
       RUNWAYDISTLANDING numeric,
       RUNWAYDISTINTERRUP numeric,
       WIDTHCLEARZONE numeric,
       LENGTHCLEARZONE numeric,
       LENGTHSTRIPSTOP numeric,
       EXCEEDING numeric,
       ISMETERFUT boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (RUNWAY_ID)
    );

create table RUSPPVD.SECNORM (
        SECNORM_ID numeric not null,
       BRDPARMS_ID numeric,
       SECNORMATIV numeric,
       SECMAXNORMATIV numeric,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (SECNORM_ID)
    );

create table RUSPPVD.SECTORS (
        SECTORS_ID numeric not null,
       SPCCLASS_ID numeric,
       AIRPORTS_ID numeric,
       FIRS_ID numeric,
       LCP_ID numeric,
       AIRITEM_ID numeric,
       BRDZONE_ID numeric,
       ICAOLAT6 varchar(4000),
       ICAORUS6 varchar(4000),
       NAMELAT varchar(4000),
       NAMERUS varchar(4000),
       ISENGLREADY boolean,
       SECTORDATA varchar(4000),
       SIGNALCODESECTORLA varchar(4000),
       SIGNALCODESECTORRU varchar(4000),
       ISREPEATED boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       RECOVERY_ID numeric,
       primary key (SECTORS_ID)
    );

create table RUSPPVD.SEGMENTS (
        SEGMENTS_ID numeric not null,
       POINTS2_ID numeric,
       POINTS1_ID numeric,
       DISTANCE numeric,
       DISTANCEKARAT numeric,
       DISTANCEMIL numeric,
       DIRECTMAGNETICTRAC numeric,
       RETURNMAGNETICTRAC numeric,
       DIRECTTRUETRACK numeric,
       RETURNTRUETRACK numeric,
       ISSEGMMVL boolean,
       ISN_KARAT varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       RECOVERY_ID numeric,
       primary key (SEGMENTS_ID)
    );

create table RUSPPVD.SEGMHIST (
        SEGMHIST_ID numeric not null,
       SEGMENTS_ID numeric,
       DIRECTMAGNETICTRAC numeric,
       DIRECTTRUETRACK numeric,
       DISTANCE numeric,
       DISTANCEKARAT numeric,
       DISTANCEMIL numeric,
       RETURNMAGNETICTRAC numeric,
       RETURNTRUETRACK numeric,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       RECOVERY_ID numeric,
       primary key (SEGMHIST_ID)
    );

create table RUSPPVD.SEGMSEC (
        SEGMSEC_ID numeric not null,
       SEGMENTS_ID numeric,
       AIRITEM_ID numeric,
       SECTORS_ID numeric,
       MAXFLYLEVEL numeric,
       MINFLYLEVEL numeric,
       ISRETURNLEVEL boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISKARAT boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       RECOVERY_ID numeric,
       primary key (SEGMSEC_ID)
    );

create table RUSPPVD.SID (
        SID_ID numeric not null,
       AIRITEM_ID numeric,
       RUNWAY_ID numeric,
       ICAOLAT6 varchar(4000),
       ICAORUS6 varchar(4000),
       NAMELAT varchar(4000),
       NAMERUS varchar(4000),
       DISTANCE numeric,
       ISCOMPLETION boolean,
       DESCRIPTIONSIDSTAR varchar(4000),
       TYPEROUTEINOUT boolean,
       EFFECTDATE timestamp,
       EXPIRYDATE timestamp,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       RECOVERY_ID numeric,
       primary key (SID_ID)
    );

create table RUSPPVD.SPCCLASS (
        SPCCLASS_ID numeric not null,
       SPCCLASSNO varchar(4000),
       COMENT varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (SPCCLASS_ID)
    );

create table RUSPPVD.SPEEDVS (
        SPEEDVS_ID numeric not null,
       AIRCRAFT_ID numeric,
       LENGTHREIS numeric,
       SPEED numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (SPEEDVS_ID)
    );

create table RUSPPVD.SPEED_MAH (
        SPEED_MAH_ID numeric not null,
       SPEED numeric,
       SPEED_MAH numeric,
       ALTITUDEATMOS numeric,
       ISDELETE boolean,
       UPDATEDATE timestamp,
       USERNAME varchar(4000),
       primary key (SPEED_MAH_ID)
    );

create table RUSPPVD.STAR (
        STAR_ID numeric not null,
       RUNWAY_ID numeric,
       AIRITEM_ID numeric,
       ICAOLAT6 varchar(4000),
       ICAORUS6 varchar(4000),
       NAMELAT varchar(4000),
       NAMERUS varchar(4000),
       DISTANCE numeric,
       ISCOMPLETION boolean,
       DESCRIPTIONSIDSTAR varchar(4000),
       TYPEROUTEINOUT boolean,
       EFFECTDATE timestamp,
       EXPIRYDATE timestamp,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       RECOVERY_ID numeric,
       primary key (STAR_ID)
    );

create table RUSPPVD.STATEGRP (
        STATEGRP_ID numeric not null,
       NAMERUS varchar(4000),
       BEGINDATE timestamp,
       ENDDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (STATEGRP_ID)
    );

create table RUSPPVD.STATES (
        STATES_ID numeric not null,
       BRDZONE_ID numeric,
       IATALAT2 varchar(4000),
       CPDU varchar(4000),
       ICAOLAT3 varchar(4000),
       CODEBANK varchar(4000),
       NAMELAT varchar(4000),
       NAMERUS varchar(4000),
       BEGINDATESUMMER timestamp,
       ENDDATESUMMER timestamp,
       AMENDMENTSUMMER int4,
       EFFECTDATE timestamp,
       EXPIRYDATE timestamp,
       REMARKS varchar(4000),
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (STATES_ID)
    );

create table RUSPPVD.STAT_GRP (
        STATEGRP_ID numeric not null,
       STATES_ID numeric not null,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (STATEGRP_ID, STATES_ID)
    );

create table RUSPPVD.TABBLOB (
        TABBLOB_ID numeric not null,
       AIRPORTS_ID numeric,
       TRNSUSER_ID varchar(4000),
       AIRCRAFT_ID numeric,
       STAR_ID numeric,
       SID_ID numeric,
       NAMETABLOB varchar(4000),
       DATATABBLOB bytea,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (TABBLOB_ID)
    );

create table RUSPPVD.TELFAX (
        TELFAX_ID numeric not null,
       ORGANIZ_ID numeric,
       DEPART_ID numeric,
       EMPLOYEE_ID numeric,
       PHONE varchar(4000),
       ISPHONE boolean,
       ISCHECK boolean,
       ISCHECKVAL boolean,
       ISCHECKVAL2 boolean,
       ISJP boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (TELFAX_ID)
    );

create table RUSPPVD.TIMERANG (
        TIMERANG_ID numeric not null,
       DATERANG_ID numeric,
       ISOPEN boolean,
       ISWINTER boolean,
       ISSUMMER boolean,
       TIMEFROM varchar(4000),
       TIMETO varchar(4000),
       ISOPENONDEMAND boolean,
       ISOPENONRPL boolean,
       EFFECTHOL boolean,
       EFFECTMON boolean,
       EFFECTTUE boolean,
       EFFECTWED boolean,
       EFFECTTHU boolean,
       EFFECTFRI boolean,
       EFFECTSAT boolean,
       EFFECTSUN boolean,
       ISLIGHTTIMEBEGIN boolean,
       ISLIGHTTIMEEND boolean,
       COMMENTTIMERANG varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ADDAIRITEM_ID numeric,
       primary key (TIMERANG_ID)
    );

create table RUSPPVD.TIMEZONE (
        TIMEZONE_ID numeric not null,
       TIMEZONECODE varchar(4000),
       OFFSETFROMUTC numeric,
       MINLONGTITUDE numeric,
       MAXLONGTITUDE numeric,
       REMARKS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (TIMEZONE_ID)
    );

create table RUSPPVD.TLGAFTN (
        TLGAFTN_ID numeric not null,
       TLGTYPES_ID numeric,
       NUMBERRD varchar(4000),
       TLGDATE timestamp,
       NEXTDATE timestamp,
       HEADERTIME varchar(4000),
       CHANNELMARK varchar(4000),
       AFTNADDRESS varchar(4000),
       CHANNELNUMBER varchar(4000),
       TLGSTATUS varchar(4000),
       SOURCEMESSAGE varchar(4000),
       BEGINSOURCEMESSAGE varchar(4000),
       CHARREGISTER boolean,
       CATEGORYQUICKLY varchar(4000),
       ADDRESSLINE varchar(4000),
       TLGPROCESS numeric,
       AFTNSERVERID numeric,
       FLY_DATE timestamp,
       ISINTERFLIGHT boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       TLGADDTYPE int4,
       primary key (TLGAFTN_ID)
    );

create table RUSPPVD.TLGFRMT (
        TLGFRMT_ID numeric not null,
       TLGTYPES_ID numeric,
       TLGMARKRUS varchar(4000),
       TLGMARKLAT varchar(4000),
       ISINTERFLIGHT boolean,
       ISDOMESTICFLIGHT boolean,
       ISFLIDENT boolean,
       ISFLRT boolean,
       ISACFTTYPE boolean,
       ISEQUIP boolean,
       ISDEPAD boolean,
       ISDEPTIME boolean,
       ISROUTE boolean,
       ISARRAD boolean,
       ISARRTIMELEFT boolean,
       ISARRTIME boolean,
       ISARRALTAD boolean,
       ISADDDOF boolean,
       ISADDEET boolean,
       ISADDRMK boolean,
       ISADDSTS boolean,
       ISADDRMKCASH boolean,
       ISADDREG boolean,
       ISCHANGES boolean,
       ISADDRESSDEP boolean,
       ISADDRESSPDSPDEP boolean,
       ISADDRESSDEST boolean,
       ISADDRESSPDSPDEST boolean,
       ISADDRESSEET boolean,
       ISADDRESSOWNERACFT boolean,
       ISFROMUNTILDEPDAYS boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ISADDOPR boolean,
       ISADDCPDUNO boolean,
       primary key (TLGFRMT_ID)
    );

create table RUSPPVD.TLGQUEUE (
        TLGQUEUE_ID numeric not null,
       TLGAFTN_ID numeric,
       ACFT_IDENT varchar(4000),
       TLGSTATUS varchar(4000),
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (TLGQUEUE_ID)
    );

create table RUSPPVD.TLGTYPES (
        TLGTYPES_ID numeric not null,
       NAMETYPETLG varchar(4000),
       KEYWORDLAT varchar(4000),
       KEYWORDRUS varchar(4000),
       TLGFORMAT int4,
       ISAUTO boolean,
       COMENT varchar(4000),
       LISTTP varchar(4000),
       ISALLOWMULTIPLE boolean,
       ISPATTERNFORMAT boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (TLGTYPES_ID)
    );

create table RUSPPVD.TOWN (
        TOWN_ID numeric not null,
       STATES_ID numeric,
       IATALAT3 varchar(4000),
       SIRENA varchar(4000),
       NAMELAT varchar(4000),
       NAMERUS varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (TOWN_ID)
    );

create table RUSPPVD.TRNSMSG (
        TRNSMSG_ID numeric not null,
       TRNSUSER_ID varchar(4000),
       TLGAFTN_ID numeric,
       ELMFMT_ID numeric,
       EMSG_ID varchar(4000),
       PARNUMBER numeric,
       ISLASTPART boolean,
       ISCOMPLETION boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (TRNSMSG_ID)
    );

create table RUSPPVD.TRNSUSER (
        TRNSUSER_ID varchar(4000) not null,
       DATA_TRNSUSER_ID varchar(4000),
       CONTRELM_ID numeric,
       TRANSDATE timestamp,
       TRANSSTATUS int4,
       TRANSTYPE boolean,
       ISCOMPLETION boolean,
       RECCOUNT numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       RDXSESS_ID varchar(4000),
       primary key (TRNSUSER_ID)
    );

create table RUSPPVD.USERCLIENTGRP (
        USERCLIENTGRP_ID numeric not null,
       CLIENTGRP_ID numeric,
       COMPUTERS_ID numeric,
       APPUSERS_ID numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (USERCLIENTGRP_ID)
    );

create table RUSPPVD.USEREADDRESS (
        USEREADDRESS_ID numeric not null,
       APPUSERS_ID numeric,
       EADDRESS_ID numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (USEREADDRESS_ID)
    );

create table RUSPPVD.WEBADRES (
        WEBADRES_ID numeric not null,
       COMMTECH_ID numeric,
       WEBUSERS_ID numeric,
       ADDRESSLINE varchar(4000),
       REMARKS varchar(4000),
       MAXSIZEMSG numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (WEBADRES_ID)
    );

create table RUSPPVD.WEBUSERS (
        WEBUSERS_ID numeric not null,
       WEBUSERTYPE_ID numeric,
       USERNAME varchar(4000),
       MD5PSWD varchar(4000),
       PARAMUSER varchar(4000),
       REMARKS varchar(4000),
       ISDELETE boolean,
       USERNAMEADM varchar(4000),
       UPDATEDATE timestamp,
       primary key (WEBUSERS_ID)
    );

create table RUSPPVD.WEBUSERTYPE (
        WEBUSERTYPE_ID numeric not null,
       PROGRAMNAME varchar(4000),
       DISPLAYNAME varchar(4000),
       ISDELETE boolean,
       UPDATEDATE timestamp,
       USERNAME varchar(4000),
       primary key (WEBUSERTYPE_ID)
    );

create table PTAPPVD.ROUTECOMP_STRATEG (
        ROUTECOMP_ID numeric not null,
       PLANS_ID numeric,
       PNTHIST_ID numeric,
       SEGMENTS_ID numeric,
       SIDSTARPNT_ID numeric,
       SECTOR_IN_ID numeric,
       SECTOR_OUT_ID numeric,
       LATITUDE numeric,
       LONGITUDE numeric,
       ICAORUS6 varchar(4000),
       NAMERUS varchar(4000),
       SPEED numeric,
       ALTITUDE numeric,
       POINTTIME timestamp,
       DIRECTMAGNETICAZIMUTH numeric,
       RETURNMAGNETICAZIMUTH numeric,
       DIRECTTRUEAZIMUTH numeric,
       RETURNTRUEAZIMUTH numeric,
       DISTANCE numeric,
       POINTTYPE int4,
       TOTALDISTANCE numeric,
       UPDATEDATE timestamp,
       PLANSTS_ID numeric,
       primary key (ROUTECOMP_ID)
    );

create table PTAPPVD.PLANS_STRATEG (
        PLANS_ID numeric not null,
       STATES_ID numeric,
       PLANSTS_ID numeric,
       FACTDEST_APRTHIST_ID numeric,
       DEP_APRTHIST_ID numeric,
       ACFTTYPE varchar(4000),
       ACFTHIST_ID numeric,
       DEST_APRTHIST_ID numeric,
       AIRLHIST_ID numeric,
       RPL_ID numeric,
       PLANFLY_DATE timestamp,
       FLY_DATE timestamp,
       ACFT_IDENT varchar(4000),
       ISDOMINTAIRL boolean,
       ISINTERFLIGHT boolean,
       ISZONEIN boolean,
       ISTRANSIT boolean,
       DEP_TIME_PLAN varchar(4000),
       DEP_TIME_CHANGE varchar(4000),
       FLY_TIME varchar(4000),
       REALDEPT varchar(4000),
       DEPDATETIME timestamp,
       LANDINGTIME timestamp,
       ARRTIME varchar(4000),
       REGNO varchar(4000),
       MAXIMUMWEIGHT int4,
       PASSENGERCOUNT int4,
       WEIGHTCARGO int4,
       NUMBERACFT int4,
       CPDUNO varchar(4000),
       ROUTECHARGES varchar(4000),
       OPR varchar(4000),
       EQUIPMENT varchar(4000),
       TURBULENCECAT varchar(4000),
       ISLEADER boolean,
       NUMINGROUP int4,
       PLANPROCESS numeric,
       EXECUTIONPLAN int4,
       ISCPDU boolean,
       ISPPN boolean,
       ISCONTROL boolean,
       PLANSOURCE varchar(4000),
       PLANTYPE boolean,
       TYPEFLIGHT varchar(4000),
       RULEFLIGHT varchar(4000),
       CODEVRL varchar(4000),
       RVSMREADY boolean,
       NONRVSM boolean,
       FIELD10_TRNSP varchar(4000),
       FIELD15 varchar(4000),
       FIELD16_ALTAD1 varchar(4000),
       FIELD16_ALTAD2 varchar(4000),
       FIELD18_EET varchar(4000),
       FIELD18_MIN varchar(4000),
       FIELD18_DOF varchar(4000),
       FIELD18_TRE varchar(4000),
       FIELD18_TYP varchar(4000),
       FIELD18_LCE varchar(4000),
       FIELD18_RAZR varchar(4000),
       FIELD18_RALT varchar(4000),
       FIELD18_RTF varchar(4000),
       FIELD18_RTG varchar(4000),
       FIELD18_FIO varchar(4000),
       FIELD18_PBN varchar(4000),
       FIELD18_COM varchar(4000),
       FIELD18_NAV varchar(4000),
       FIELD18_DAT varchar(4000),
       FIELD18_SUR varchar(4000),
       SENDER varchar(4000),
       CREATIONDATE timestamp,
       CODEBREAK varchar(4000),
       REMARKPLAN varchar(4000),
       COMMENTPLAN varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (PLANS_ID)
    );

create table PTAPPVD.PLANSTS (
        PLANSTS_ID numeric not null,
       STS varchar(4000),
       ISLITER boolean,
       NAMERUS varchar(4000),
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (PLANSTS_ID)
    );

create table PTAPPVD.PLANS_TACTIC (
        PLANS_ID numeric not null,
       STATES_ID numeric,
       PLANSTS_ID numeric,
       FACTDEST_APRTHIST_ID numeric,
       DEP_APRTHIST_ID numeric,
       ACFTTYPE varchar(4000),
       ACFTHIST_ID numeric,
       DEST_APRTHIST_ID numeric,
       AIRLHIST_ID numeric,
       RPL_ID numeric,
       PLANFLY_DATE timestamp,
       FLY_DATE timestamp,
       ACFT_IDENT varchar(4000),
       ISDOMINTAIRL boolean,
       ISINTERFLIGHT boolean,
       ISZONEIN boolean,
       ISTRANSIT boolean,
       DEP_TIME_PLAN varchar(4000),
       DEP_TIME_CHANGE varchar(4000),
       FLY_TIME varchar(4000),
       REALDEPT varchar(4000),
       DEPDATETIME timestamp,
       LANDINGTIME timestamp,
       ARRTIME varchar(4000),
       REGNO varchar(4000),
       MAXIMUMWEIGHT int4,
       PASSENGERCOUNT int4,
       WEIGHTCARGO int4,
       NUMBERACFT int4,
       CPDUNO varchar(4000),
       ROUTECHARGES varchar(4000),
       OPR varchar(4000),
       EQUIPMENT varchar(4000),
       TURBULENCECAT varchar(4000),
       ISLEADER boolean,
       NUMINGROUP int4,
       PLANPROCESS numeric,
       EXECUTIONPLAN int4,
       ISCPDU boolean,
       ISPPN boolean,
       ISCONTROL boolean,
       PLANSOURCE varchar(4000),
       PRIORITY int4,
       PLANTYPE boolean,
       TYPEFLIGHT varchar(4000),
       RULEFLIGHT varchar(4000),
       CODEVRL varchar(4000),
       FIELD10_TRNSP varchar(4000),
       FIELD15 varchar(4000),
       FIELD16_ALTAD1 varchar(4000),
       FIELD16_ALTAD2 varchar(4000),
       FIELD18_EET varchar(4000),
       FIELD18_MIN varchar(4000),
       FIELD18_DOF varchar(4000),
       FIELD18_TRE varchar(4000),
       FIELD18_TYP varchar(4000),
       FIELD18_LCE varchar(4000),
       FIELD18_RAZR varchar(4000),
       FIELD18_RALT varchar(4000),
       FIELD18_RTF varchar(4000),
       FIELD18_RTG varchar(4000),
       FIELD18_FIO varchar(4000),
       SENDER varchar(4000),
       CREATIONDATE timestamp,
       CODEBREAK varchar(4000),
       REMARKPLAN varchar(4000),
       COMMENTPLAN varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (PLANS_ID)
    );

create table PTAPPVD.ROUTECOMP_TACTIC (
        ROUTECOMP_ID numeric not null,
       PLANS_ID numeric,
       PNTHIST_ID numeric,
       SEGMENTS_ID numeric,
       SIDSTARPNT_ID numeric,
       SECTOR_IN_ID numeric,
       SECTOR_OUT_ID numeric,
       LATITUDE numeric,
       LONGITUDE numeric,
       ICAORUS6 varchar(4000),
       NAMERUS varchar(4000),
       SPEED numeric,
       ALTITUDE numeric,
       POINTTIME timestamp,
       ISCALCWITHMETEO boolean,
       TIMEFACT timestamp,
       DIRECTMAGNETICAZIMUTH numeric,
       RETURNMAGNETICAZIMUTH numeric,
       DIRECTTRUEAZIMUTH numeric,
       RETURNTRUEAZIMUTH numeric,
       DISTANCE numeric,
       POINTTYPE int4,
       TOTALDISTANCE numeric,
       UPDATEDATE timestamp,
       primary key (ROUTECOMP_ID)
    );

create table PTAPPVD.SCHED_ALTERNATE_ACFT (
        ALTERNATE_ACFT_ID numeric not null,
       RPL_ID numeric,
       ACFTHIST_ID numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (ALTERNATE_ACFT_ID)
    );

create sequence PTAPPVD.SCHED_IN_RPL_IN_RPL_ID_SEQ;

create table PTAPPVD.SCHED_IN_RPL (
        IN_RPL_ID numeric not null default nextval('PTAPPVD.SCHED_IN_RPL_IN_RPL_ID_SEQ'),
       DEP_APRTHIST_ID numeric,
       AIRLHIST_ID numeric,
       RPL_FILES_ID numeric,
       IN_PNTHIST_ID numeric,
       OUT_PNTHIST_ID numeric,
       RPL_ID numeric,
       ACFTHIST_ID numeric,
       DEST_APRTHIST_ID numeric,
       ACFT_IDENT varchar(4000),
       ACFT_IDENT_S varchar(4000),
       FROMRPL timestamp,
       UNTILRPL timestamp,
       DEP_DAYS varchar(4000),
       DEP_TIME_PLAN varchar(4000),
       FLY_TIME varchar(4000),
       ISINTERFLIGHT boolean,
       DEP_AD varchar(4000),
       DEST_AD varchar(4000),
       AIRCRAFT varchar(4000),
       AIRLINE varchar(4000),
       RPL_TEXT varchar(4000),
       TXT_ERR varchar(4000),
       ACTION varchar(4000),
       FILELINE numeric,
       ROUTECRT_ISN numeric,
       DOMESTIC_ISN numeric,
       INTER_ISN numeric,
       ROUTEMESSAGE varchar(4000),
       EET varchar(4000),
       POINT_IN varchar(4000),
       POINT_OUT varchar(4000),
       FLYLEVEL numeric,
       SPEED numeric,
       TIME_IN varchar(4000),
       TIME_OUT varchar(4000),
       POINTS_IN_OUT varchar(4000),
       EQUIPMENT varchar(4000),
       PLANPROCESS numeric,
       STS boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (IN_RPL_ID)
    );

create table PTAPPVD.SCHED_RPL (
        RPL_ID numeric not null,
       BEGIN_APRTHIST_ID numeric,
       RPL_RPL_ID numeric,
       RPL_HIST_ID numeric,
       PLANSTATUS varchar(4000),
       DEP_APRTHIST_ID numeric,
       DEST_APRTHIST_ID numeric,
       AIRLHIST_ID numeric,
       ACFTHIST_ID numeric,
       STATES_ID numeric,
       FLIGHTCODE varchar(4000),
       FLIGHTCODE_BACK varchar(4000),
       ISINTERFLIGHT boolean,
       ISTRANSIT boolean,
       ISZONEIN boolean,
       PRDRPL_ID numeric,
       DEP_DAYS varchar(4000),
       FROMDATE timestamp,
       UNTILDATE timestamp,
       FLY_TIME varchar(4000),
       DEP_TIME_PLAN varchar(4000),
       REMARKS varchar(4000),
       RPLSOURCE varchar(4000),
       PLANPROCESS numeric,
       CODEBREAK varchar(4000),
       COMMENTPLAN varchar(4000),
       ISTEMPORAL boolean,
       EQUIPMENT varchar(4000),
       RPLCAT boolean,
       FLYORDER numeric,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       RPL_UPDATEDATE timestamp,
       IsRestricted boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (RPL_ID)
    );

create table PTAPPVD.SCHED_RPL_ROUTECOMP (
        ROUTECOMP_RPL_ID numeric not null,
       RPL_ID numeric,
       PNTHIST_ID numeric,
       SEGMENTS_ID numeric,
       SIDSTARPNT_ID numeric,
       SECTOR_IN_ID numeric,
       SECTOR_OUT_ID numeric,
       LATITUDE numeric,
       LONGITUDE numeric,
       ICAORUS6 varchar(4000),
       NAMERUS varchar(4000),
       SPEED numeric,
       ALTITUDE numeric,
       POINTTIME timestamp,
       DIRECTMAGNETICAZIMUTH numeric,
       RETURNMAGNETICAZIMUTH numeric,
       DIRECTTRUEAZIMUTH numeric,
       RETURNTRUEAZIMUTH numeric,
       DISTANCE numeric,
       POINTTYPE int4,
       TOTALDISTANCE numeric,
       UPDATEDATE timestamp,
       primary key (ROUTECOMP_RPL_ID)
    );

create table PTAPPVD.SCHED_PORTS_TECHNICAL (
        PORTS_TECHNICAL_ID numeric not null,
       RPL_ROUTE_ID numeric,
       APRTHIST_ID numeric,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (PORTS_TECHNICAL_ID)
    );

create sequence PTAPPVD.SCHED_RPLARCH_RPLARCH_ID_SEQ;

create table PTAPPVD.SCHED_RPLARCH (
        RPLARCH_ID numeric not null default nextval('PTAPPVD.SCHED_RPLARCH_RPLARCH_ID_SEQ'),
       RPL_RPLARCH_ID numeric,
       ACFTHIST_ID numeric,
       STATES_ID numeric,
       DEP_APRTHIST_ID numeric,
       AIRLHIST_ID numeric,
       BEGIN_APRTHIST_ID numeric,
       DEST_APRTHIST_ID numeric,
       PLANSTATUS varchar(4000),
       RPLID numeric,
       ACFT_IDENT varchar(4000),
       ISINTERFLIGHT boolean,
       ISTRANSIT boolean,
       ISZONEIN boolean,
       DEP_DAYS varchar(4000),
       FROMRPL timestamp,
       UNTILRPL timestamp,
       FLY_TIME varchar(4000),
       DEP_TIME_PLAN varchar(4000),
       REMARKS varchar(4000),
       RPLSOURCE varchar(4000),
       PLANPROCESS numeric,
       CODEBREAK varchar(4000),
       COMMENTPLAN varchar(4000),
       ISTEMPORAL boolean,
       FIRSTCLASS numeric,
       BUSINESSCLASS numeric,
       ECONOMCLASS numeric,
       WEIGHTCARGO int4,
       ISCOMMERRIGHT boolean,
       EQUIPMENT varchar(4000),
       RPLCAT boolean,
       FLYORDER boolean,
       BEGINDATE timestamp,
       ENDDATE timestamp,
       RPL_UPDATEDATE timestamp,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (RPLARCH_ID)
    );

create sequence PTAPPVD.SCHED_RPLFILESHIST_RPLFILESHIST_ID_SEQ;

create table PTAPPVD.SCHED_RPLFILESHIST (
        RPLFILESHIST_ID numeric not null default nextval('PTAPPVD.SCHED_RPLFILESHIST_RPLFILESHIST_ID_SEQ'),
       RPL_FILES_ID numeric,
       RPL_ID numeric,
       ACTION varchar(4000),
       RPL_TEXT varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (RPLFILESHIST_ID)
    );

create sequence PTAPPVD.SCHED_RPL_FILES_RPL_FILES_ID_SEQ;

create table PTAPPVD.SCHED_RPL_FILES (
        RPL_FILES_ID numeric not null default nextval('PTAPPVD.SCHED_RPL_FILES_RPL_FILES_ID_SEQ'),
       PRDRPL_ID numeric,
       CRTFILENAME varchar(4000),
       CRTFILEDATE timestamp,
       CRTFILEGOTDATE timestamp,
       FILESTATUS int4,
       CRTFILESIZE numeric,
       RECS numeric,
       RECS2ADD numeric,
       RECS2DELETE numeric,
       DOMADDED numeric,
       DOMWERRORS numeric,
       DOM_SROK numeric,
       DOMDELETED numeric,
       INTADDED numeric,
       INTWERRORS numeric,
       INT_SROK numeric,
       INTDELETED numeric,
       RPLSOURCE varchar(4000),
       FILECATEGORY boolean,
       REMARKS varchar(4000),
       FILENUMBER numeric,
       FILEEXT varchar(4000),
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (RPL_FILES_ID)
    );

create table PTAPPVD.SCHED_RPL_ROUTE (
        RPL_ROUTE_ID numeric not null,
       RPL_ID numeric,
       ROUTE_MSG varchar(4000),
       ISMAINROUTE boolean,
       ISDELETE boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       ISVALID boolean,
       EET varchar(4000),
       FLYLEVEL numeric,
       FLYLEVELUNITMARK varchar(4000),
       SPEED numeric,
       SPEEDUNITMARK varchar(4000),
       PNTHIST_IN_ID numeric,
       TIME_IN varchar(4000),
       PNTHIST_OUT_ID numeric,
       TIME_OUT varchar(4000),
       ListZC varchar(4000),
       RouteComment varchar(4000),
       RouteWarning varchar(4000),
       IN_GATEWAYS_ID numeric,
       OUT_GATEWAYS_ID numeric,
       primary key (RPL_ROUTE_ID)
    );

create sequence PTAPPVD.TRANSFER_BOUNDARY_TRANSFER_BOUNDARY_ID_SEQ;

create table PTAPPVD.TRANSFER_BOUNDARY (
        TRANSFER_BOUNDARY_ID numeric not null default nextval('PTAPPVD.TRANSFER_BOUNDARY_TRANSFER_BOUNDARY_ID_SEQ'),
       SECTORFROM_ID numeric,
       SECTORTO_ID numeric,
       PNTHIST_ID numeric,
       ALTITUDE numeric,
       REMARK varchar(4000),
       UPDATEDATE timestamp,
       USERNAME varchar(4000),
       primary key (TRANSFER_BOUNDARY_ID)
    );

create table PTAPPVD.TELEGRAM (
        TELEGRAM_ID numeric not null,
       TLGTYPES_ID numeric,
       NUMBERRD varchar(4000),
       TLGDATE timestamp,
       NEXTDATE timestamp,
       HEADERTIME varchar(4000),
       CHANNELMARK varchar(4000),
       AFTNADDRESS varchar(4000),
       CHANNELNUMBER varchar(4000),
       TLGSTATUS varchar(4000),
       SOURCEMESSAGE varchar(4000),
       BEGINSOURCEMESSAGE varchar(4000),
       CHARREGISTER boolean,
       CATEGORYQUICKLY varchar(4000),
       ADDRESSLINE varchar(4000),
       TLGPROCESS numeric,
       AFTNSERVERID numeric,
       FLY_DATE timestamp,
       ISINTERFLIGHT boolean,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       TLGADDTYPE int4,
       primary key (TELEGRAM_ID)
    );

create table PTAPPVD.PLANS_TLG (
        PLANS_TLG_ID numeric not null,
       PLANS_ID numeric,
       TELEGRAM_ID numeric,
       USERNAME varchar(4000),
       UPDATEDATE timestamp,
       primary key (PLANS_TLG_ID)
    );

create sequence NORIS.SIDR_SIDR_ID_SEQ;

create table NORIS.SIDR (
        SIDR_ID numeric not null default nextval('NORIS.SIDR_SIDR_ID_SEQ'),
       SIDR_CUST_AREA varchar(4000),
       SIDR_ARPT_IDENT varchar(4000),
       SIDR_SID_IDENT varchar(4000),
       SIDR_RT_TYPE varchar(4000),
       SIDR_TRANS_ID varchar(4000),
       SIDR_FIX_NUMBER varchar(4000),
       SIDR_PATH_TERM varchar(4000),
       SIDR_FIX_IDENT varchar(4000),
       SIDR_FIX_LATITUDE numeric,
       SIDR_FIX_LONGITUDE numeric,
       SIDR_RADIUS_DISTANCE numeric,
       SIDR_TURN_DIR varchar(4000),
       SIDR_CENTR_LATITUDE numeric,
       SIDR_CENTR_LONGITUDE numeric,
       SIDR_ALT numeric,
       SIDR_APRT_ID numeric,
       SIDR_PNT_HIST numeric,
       primary key (SIDR_ID)
    );

create sequence NORIS.STARR_STAR_ID_SEQ;

create table NORIS.STARR (
        Star_ID numeric not null default nextval('NORIS.STARR_STAR_ID_SEQ'),
       STAR_CUST_AREA varchar(4000),
       STAR_ARPT_IDENT varchar(4000),
       STAR_SID_IDENT varchar(4000),
       STAR_RT_TYPE varchar(4000),
       STAR_TRANS_ID varchar(4000),
       STAR_FIX_NUMBER varchar(4000),
       STAR_PATH_TERM varchar(4000),
       STAR_FIX_IDENT varchar(4000),
       STAR_FIX_LATITUDE numeric,
       STAR_FIX_LONGITUDE numeric,
       STAR_TURN_DIR varchar(4000),
       STAR_CENTR_LATITUDE numeric,
       STAR_CENTR_LONGITUDE numeric,
       STAR_RADIUS_DISTANCE numeric,
       STAR_ALT numeric,
       STAR_APRT_ID numeric,
       STAR_PNT_HIST numeric,
       primary key (Star_ID)
    );

create sequence PTAPPVD.METEO_CALC_MC_ID_SEQ;

create table PTAPPVD.METEO_CALC (
        MC_ID numeric not null default nextval('PTAPPVD.METEO_CALC_MC_ID_SEQ'),
       U float8,
       V float8,
       CELL_ID numeric,
       HEIGHT numeric,
       MCONF_ID numeric,
       primary key (MC_ID)
    );

create sequence PTAPPVD.METEO_STAT_MS_ID_SEQ;

create table PTAPPVD.METEO_STAT (
        MS_ID numeric not null default nextval('PTAPPVD.METEO_STAT_MS_ID_SEQ'),
       AVG_U float8,
       AVG_V float8,
       HEIGHT numeric,
       CELL_ID numeric,
       MCONF_ID numeric,
       primary key (MS_ID)
    );

create table PTAPPVD.METEO_CLIM (
        MCLIM_ID numeric not null,
       U float8,
       V float8,
       HEIGHT numeric,
       CELL_ID numeric,
       MCONF_ID numeric,
       DATA timestamp,
       primary key (MCLIM_ID)
    );

create sequence PTAPPVD.METEO_CONFIG_MCONF_ID_SEQ;

create table PTAPPVD.METEO_CONFIG (
        MCONF_ID numeric not null default nextval('PTAPPVD.METEO_CONFIG_MCONF_ID_SEQ'),
       NET_TYPE numeric,
       WHERE_FROM varchar(4000),
       RECEIPT_TIME timestamp,
       DATE_FORCST timestamp,
       STATUS varchar(4000),
       primary key (MCONF_ID)
    );

-- HEIGHT, FORECAST, CELL_ID: Oracle's NUMBER(9), which Devart reads as int (MeteoDataConnection.GetAllMeteo)
create table PTAPPVD.METEO_DATA (
        MD_ID numeric not null,
       U float8,
       V float8,
       HEIGHT integer,
       FORECAST integer,
       CELL_ID integer,
       MCONF_ID numeric,
       primary key (MD_ID)
    );

create table PTAPPVD.CELLS (
        CELL_ID numeric not null,
       LATITUDE float8,
       LONGITUDE float8,
       primary key (CELL_ID)
    );

create sequence PTAPPVD.METEO_TST_CONFIG_MCONF_ID_SEQ;

create table PTAPPVD.METEO_TST_CONFIG (
        MCONF_ID numeric not null default nextval('PTAPPVD.METEO_TST_CONFIG_MCONF_ID_SEQ'),
       NET_TYPE numeric,
       WHERE_FROM varchar(4000),
       RECEIPT_TIME timestamp,
       DATE_FORCST timestamp,
       STATUS varchar(4000),
       primary key (MCONF_ID)
    );

create table PTAPPVD.METEO_TST_DATA (
        MD_ID numeric not null,
       U float8,
       V float8,
       HEIGHT numeric,
       FORECAST numeric,
       CELL_ID numeric,
       MCONF_ID numeric,
       primary key (MD_ID)
    );

alter table RUSPPVD.ZC 
        add constraint FK_6C51F1C2 
        foreign key (ZC_ZC_ID) 
        references RUSPPVD.ZC;

alter table RUSPPVD.ZC 
        add constraint FK_F5461656 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.ZC 
        add constraint FK_53C9F034 
        foreign key (BRDZONE_ID) 
        references RUSPPVD.BRDZONE;

alter table RUSPPVD.ZC 
        add constraint FK_570E7B82 
        foreign key (ORGANIZ_ID) 
        references RUSPPVD.ORGANIZ;

alter table RUSPPVD.ZC 
        add constraint FK_860F899E 
        foreign key (REGCTRL_ID) 
        references RUSPPVD.REGCTRL;

alter table RUSPPVD.ZC 
        add constraint FK_70E5CCFE 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.ACFTHIST 
        add constraint FK_536B00E8 
        foreign key (AIRCRAFT_ID) 
        references RUSPPVD.AIRCRAFT;

alter table RUSPPVD.ACFTMOD 
        add constraint FK_EAE6572E 
        foreign key (AIRCRAFT_ID) 
        references RUSPPVD.AIRCRAFT;

alter table RUSPPVD.ACFT_GRP 
        add constraint FK_BD4FC4B0 
        foreign key (ACFTGRP_ID) 
        references RUSPPVD.ACFTGRP;

alter table RUSPPVD.ACFT_GRP 
        add constraint FK_B94C2034 
        foreign key (AIRCRAFT_ID) 
        references RUSPPVD.AIRCRAFT;

alter table RUSPPVD.ADDAIRITEM 
        add constraint FK_456FDD44 
        foreign key (ADD_AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.ADDAIRITEM 
        add constraint FK_24B97934 
        foreign key (MAIN_AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.ADDAIRITEMAPPL 
        add constraint FK_25D4FD67 
        foreign key (ADDAIRITEM_ID) 
        references RUSPPVD.ADDAIRITEM;

alter table RUSPPVD.ADDAIRITEMAPPL 
        add constraint FK_82DB7B42 
        foreign key (AIRWAYS_ID) 
        references RUSPPVD.AIRWAYS;

alter table RUSPPVD.ADRCTG 
        add constraint FK_9853B666 
        foreign key (ADRAFTN_ID) 
        references RUSPPVD.ADRAFTN;

alter table RUSPPVD.ADRCTG 
        add constraint FK_47EDB058 
        foreign key (DATACTG_ID) 
        references RUSPPVD.DATACTG;

alter table RUSPPVD.ADRCTG 
        add constraint FK_6003074 
        foreign key (EADDRESS_ID) 
        references RUSPPVD.EADDRESS;

alter table RUSPPVD.ADRELM 
        add constraint FK_432C7CEA 
        foreign key (ELMFMT_ID) 
        references RUSPPVD.ELMFMT;

alter table RUSPPVD.ADRELM 
        add constraint FK_799A6CC1 
        foreign key (WEBADRES_ID) 
        references RUSPPVD.WEBADRES;

alter table RUSPPVD.ADRGRP 
        add constraint FK_3D473713 
        foreign key (GRPADR_ID) 
        references RUSPPVD.GRPADR;

alter table RUSPPVD.ADRGRP 
        add constraint FK_769D0F85 
        foreign key (PATTMSG_ID) 
        references RUSPPVD.PATTMSG;

alter table RUSPPVD.ADRGRP 
        add constraint FK_E5310F09 
        foreign key (TLGFRMT_ID) 
        references RUSPPVD.TLGFRMT;

alter table RUSPPVD.ADRTLG 
        add constraint FK_6FF46520 
        foreign key (ADRAFTN_ID) 
        references RUSPPVD.ADRAFTN;

alter table RUSPPVD.ADRTLG 
        add constraint FK_B7110394 
        foreign key (TLGAFTN_ID) 
        references RUSPPVD.TLGAFTN;

alter table RUSPPVD.AFTNSITA 
        add constraint FK_6956785C 
        foreign key (DEPART_ID) 
        references RUSPPVD.DEPART;

alter table RUSPPVD.AFTNSITA 
        add constraint FK_8AD5EF44 
        foreign key (ORGANIZ_ID) 
        references RUSPPVD.ORGANIZ;

alter table RUSPPVD.AIRLBASE 
        add constraint FK_247617BC 
        foreign key (AIRLINES_ID) 
        references RUSPPVD.AIRLINES;

alter table RUSPPVD.AIRLBASE 
        add constraint FK_7CEDE527 
        foreign key (AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.AIRLCHRT 
        add constraint FK_9EFAC80F 
        foreign key (AIRLINES_ID) 
        references RUSPPVD.AIRLINES;

alter table RUSPPVD.AIRLDEN 
        add constraint FK_419914EC 
        foreign key (AIRLINES_ID) 
        references RUSPPVD.AIRLINES;

alter table RUSPPVD.AIRLDEN 
        add constraint FK_7CB684F5 
        foreign key (AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.AIRLDOC 
        add constraint FK_90255160 
        foreign key (AIRLINES_ID) 
        references RUSPPVD.AIRLINES;

alter table RUSPPVD.AIRLDOC 
        add constraint FK_DE73EFBA 
        foreign key (AVADMIN_ID) 
        references RUSPPVD.AVADMIN;

alter table RUSPPVD.AIRLDOC 
        add constraint FK_FB2967FD 
        foreign key (CUR_CESTATUS_ID) 
        references RUSPPVD.CESTATUS;

alter table RUSPPVD.AIRLDOC 
        add constraint FK_3369C4B9 
        foreign key (CESTATUS_ID) 
        references RUSPPVD.CESTATUS;

alter table RUSPPVD.AIRLFLT 
        add constraint FK_FC1BF7E4 
        foreign key (AIRLINES_ID) 
        references RUSPPVD.AIRLINES;

alter table RUSPPVD.AIRLFLT 
        add constraint FK_8A2815E1 
        foreign key (FLEET_ID) 
        references RUSPPVD.FLEET;

alter table RUSPPVD.AIRLFLT 
        add constraint FK_66DB4633 
        foreign key (OWNERTYPE_ID) 
        references RUSPPVD.OWNRTYPE;

alter table RUSPPVD.AIRLHIST 
        add constraint FK_9E15BC6E 
        foreign key (AIRLINES_ID) 
        references RUSPPVD.AIRLINES;

alter table RUSPPVD.AIRLINES 
        add constraint FK_967B90E3 
        foreign key (AIR_AIRLINES_ID) 
        references RUSPPVD.AIRLINES;

alter table RUSPPVD.AIRLINES 
        add constraint FK_DFDFD978 
        foreign key (AVADMIN_ID) 
        references RUSPPVD.AVADMIN;

alter table RUSPPVD.AIRLINES 
        add constraint FK_EED5F0BA 
        foreign key (AVST_TYPE_ID) 
        references RUSPPVD.AVST_TYPE;

alter table RUSPPVD.AIRLINES 
        add constraint FK_C2DE2133 
        foreign key (ORGANIZ_ID) 
        references RUSPPVD.ORGANIZ;

alter table RUSPPVD.AIRLINES 
        add constraint FK_3B901C5A 
        foreign key (ORGFORM_ID) 
        references RUSPPVD.ORGFORM;

alter table RUSPPVD.AIRLINES 
        add constraint FK_DAF197D4 
        foreign key (REGCTRL_ID) 
        references RUSPPVD.REGCTRL;

alter table RUSPPVD.AIRLINES 
        add constraint FK_F49E56F5 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.AIRLVRF 
        add constraint FK_8C0273C6 
        foreign key (AIRLINES_ID) 
        references RUSPPVD.AIRLINES;

alter table RUSPPVD.AIRPORTS 
        add constraint FK_E5C480C6 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.AIRPORTS 
        add constraint FK_87775A07 
        foreign key (AIR_AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.AIRPORTS 
        add constraint FK_A8D09751 
        foreign key (APRTCLASS_ID) 
        references RUSPPVD.APRTCLAS;

alter table RUSPPVD.AIRPORTS 
        add constraint FK_195CB9B5 
        foreign key (ARDMCLASS_ID) 
        references RUSPPVD.ARDMCLAS;

alter table RUSPPVD.AIRPORTS 
        add constraint FK_F441562 
        foreign key (AVADMIN_ID) 
        references RUSPPVD.AVADMIN;

alter table RUSPPVD.AIRPORTS 
        add constraint FK_A507CDAD 
        foreign key (BRDZONE_ID) 
        references RUSPPVD.BRDZONE;

alter table RUSPPVD.AIRPORTS 
        add constraint FK_E7827CE7 
        foreign key (FIRS_ID) 
        references RUSPPVD.FIRS;

alter table RUSPPVD.AIRPORTS 
        add constraint FK_4044F79E 
        foreign key (ORGANIZ_ID) 
        references RUSPPVD.ORGANIZ;

alter table RUSPPVD.AIRPORTS 
        add constraint FK_1586F71A 
        foreign key (RECOVERY_ID) 
        references RUSPPVD.RECOVERY;

alter table RUSPPVD.AIRPORTS 
        add constraint FK_6DB2C627 
        foreign key (REGCTRL_ID) 
        references RUSPPVD.REGCTRL;

alter table RUSPPVD.AIRPORTS 
        add constraint FK_653C540E 
        foreign key (SPCCLASS_ID) 
        references RUSPPVD.SPCCLASS;

alter table RUSPPVD.AIRPORTS 
        add constraint FK_E14DEE67 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.AIRPORTS 
        add constraint FK_80AAEFA0 
        foreign key (TOWN_ID) 
        references RUSPPVD.TOWN;

alter table RUSPPVD.AIRWAYS 
        add constraint FK_5DB3910E 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.AIRWAYS 
        add constraint FK_42B6A116 
        foreign key (RECOVERY_ID) 
        references RUSPPVD.RECOVERY;

alter table RUSPPVD.AIRWSEGM 
        add constraint FK_38089103 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.AIRWSEGM 
        add constraint FK_FEC12E4B 
        foreign key (AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.AIRWSEGM 
        add constraint FK_6A0A9461 
        foreign key (AIRWAYS_ID) 
        references RUSPPVD.AIRWAYS;

alter table RUSPPVD.AIRWSEGM 
        add constraint FK_A5A06DD5 
        foreign key (RECOVERY_ID) 
        references RUSPPVD.RECOVERY;

alter table RUSPPVD.AIRWSEGM 
        add constraint FK_67861CA0 
        foreign key (ROUTES_NOPLAN_ID) 
        references RUSPPVD.ROUTES_NOPLAN;

alter table RUSPPVD.AIRWSEGM 
        add constraint FK_5081680B 
        foreign key (SEGMENTS_ID) 
        references RUSPPVD.SEGMENTS;

alter table RUSPPVD.AIRWSEGM 
        add constraint FK_C855A4F7 
        foreign key (SID_ID) 
        references RUSPPVD.SID;

alter table RUSPPVD.AIRWSEGM 
        add constraint FK_277D50AB 
        foreign key (SPCCLASS_ID) 
        references RUSPPVD.SPCCLASS;

alter table RUSPPVD.AIRWSEGM 
        add constraint FK_D0E68DA1 
        foreign key (STAR_ID) 
        references RUSPPVD.STAR;

alter table RUSPPVD.ALTACFT 
        add constraint FK_93AB8E08 
        foreign key (ACFTHIST_ID) 
        references RUSPPVD.ACFTHIST;

alter table RUSPPVD.ALTACFT 
        add constraint FK_ED115833 
        foreign key (PLANS_ID) 
        references RUSPPVD.PLANS;

alter table RUSPPVD.ALTACFT 
        add constraint FK_5017BAF4 
        foreign key (RPL_ID) 
        references RUSPPVD.RPL;

alter table RUSPPVD.ALTACFT 
        add constraint FK_C5A33886 
        foreign key (RPLARCH_ID) 
        references RUSPPVD.RPLARCH;

alter table RUSPPVD.ALTAPRT 
        add constraint FK_1C3E1FED 
        foreign key (APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table RUSPPVD.ALTAPRT 
        add constraint FK_9BC43B4 
        foreign key (PLANARCH_ID) 
        references RUSPPVD.PLANARCH;

alter table RUSPPVD.ALTAPRT 
        add constraint FK_64E69D0E 
        foreign key (PLANS_ID) 
        references RUSPPVD.PLANS;

alter table RUSPPVD.ALTREGNO 
        add constraint FK_4BA605CA 
        foreign key (PLANS_ID) 
        references RUSPPVD.PLANS;

alter table RUSPPVD.APPCONTR 
        add constraint FK_C2C77999 
        foreign key (CONTRTYPE_ID) 
        references RUSPPVD.CONTRTYPE;

alter table RUSPPVD.APRTHIST 
        add constraint FK_FAEF7C45 
        foreign key (AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.APRTHIST 
        add constraint FK_3ADDD167 
        foreign key (FIRS_ID) 
        references RUSPPVD.FIRS;

alter table RUSPPVD.APRTHIST 
        add constraint FK_BD78A889 
        foreign key (RECOVERY_ID) 
        references RUSPPVD.RECOVERY;

alter table RUSPPVD.APRT_VS 
        add constraint FK_639295F5 
        foreign key (ACFTGRP_ID) 
        references RUSPPVD.ACFTGRP;

alter table RUSPPVD.APRT_VS 
        add constraint FK_DAEC7686 
        foreign key (ACFTMOD_ID) 
        references RUSPPVD.ACFTMOD;

alter table RUSPPVD.APRT_VS 
        add constraint FK_CD86D841 
        foreign key (AIRCRAFT_ID) 
        references RUSPPVD.AIRCRAFT;

alter table RUSPPVD.APRT_VS 
        add constraint FK_33D87A10 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.APRT_VS 
        add constraint FK_D0594910 
        foreign key (AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.ARCHREPT 
        add constraint FK_A77D9FF8 
        foreign key (ARCHINQ_ID) 
        references RUSPPVD.ARCHINQ;

alter table RUSPPVD.ARZCOR 
        add constraint FK_BF32F60C 
        foreign key (AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.ARZCOR 
        add constraint FK_448363C1 
        foreign key (IN_POINTS_ID) 
        references RUSPPVD.POINTS;

alter table RUSPPVD.ARZCOR 
        add constraint FK_C9E6783C 
        foreign key (OUT_POINTS_ID) 
        references RUSPPVD.POINTS;

alter table RUSPPVD.ARZINOUT 
        add constraint FK_E76B3025 
        foreign key (AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.ARZINOUT 
        add constraint FK_99527977 
        foreign key (INOUT_ID) 
        references RUSPPVD.INOUT;

alter table RUSPPVD.ASSIGNS 
        add constraint FK_E4B3CBE2 
        foreign key (ASS_AIRLINES_ID) 
        references RUSPPVD.AIRLINES;

alter table RUSPPVD.ASSIGNS 
        add constraint FK_EA419F2D 
        foreign key (ORG_AIRLINES_ID) 
        references RUSPPVD.AIRLINES;

alter table RUSPPVD.ASSIGNS 
        add constraint FK_E1882826 
        foreign key (ASS_ENTERPR_ID) 
        references RUSPPVD.ENTERPR;

alter table RUSPPVD.ASSIGNS 
        add constraint FK_30AFB294 
        foreign key (ORG_ENTERPR_ID) 
        references RUSPPVD.ENTERPR;

alter table RUSPPVD.AVADMIN 
        add constraint FK_AE00972F 
        foreign key (ORGANIZ_ID) 
        references RUSPPVD.ORGANIZ;

alter table RUSPPVD.AVADMIN 
        add constraint FK_BB789E7E 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.BESTFL 
        add constraint FK_9AE96CDA 
        foreign key (AIRCRAFT_ID) 
        references RUSPPVD.AIRCRAFT;

alter table RUSPPVD.BESTFL 
        add constraint FK_BDDF5CFE 
        foreign key (FLLEVELS_ID) 
        references RUSPPVD.FLLEVELS;

alter table RUSPPVD.BRDPARMS 
        add constraint FK_3FDE7934 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.BRDPARMS 
        add constraint FK_AE7F0DED 
        foreign key (BRDZONE_ID) 
        references RUSPPVD.BRDZONE;

alter table RUSPPVD.BRDPNTS 
        add constraint FK_A93776DB 
        foreign key (BRDPARMS_ID) 
        references RUSPPVD.BRDPARMS;

alter table RUSPPVD.CLIENTGRP_TLG 
        add constraint FK_5B497005 
        foreign key (CLIENTGRP_ID) 
        references RUSPPVD.CLIENTGRP;

alter table RUSPPVD.CLIENTGRP_TLG 
        add constraint FK_31BA370C 
        foreign key (TLGAFTN_ID) 
        references RUSPPVD.TLGAFTN;

alter table RUSPPVD.CONTRELM 
        add constraint FK_7370B78C 
        foreign key (ADRCTG_ID) 
        references RUSPPVD.ADRCTG;

alter table RUSPPVD.CONTRELM 
        add constraint FK_BF77C9C7 
        foreign key (CONTRWEB_ID) 
        references RUSPPVD.CONTRWEB;

alter table RUSPPVD.CONTRELM 
        add constraint FK_8E8BADC9 
        foreign key (DATACTG_ID) 
        references RUSPPVD.DATACTG;

alter table RUSPPVD.CONTRSHD 
        add constraint FK_BA8C218A 
        foreign key (CONTRELM_ID) 
        references RUSPPVD.CONTRELM;

alter table RUSPPVD.CONTRWEB 
        add constraint FK_AB3B344 
        foreign key (CONTRTYPE_ID) 
        references RUSPPVD.CONTRTYPE;

alter table RUSPPVD.CONTRWEB 
        add constraint FK_6A84B318 
        foreign key (WEBUSERS_ID) 
        references RUSPPVD.WEBUSERS;

alter table RUSPPVD.CRTFILES 
        add constraint FK_B35AB930 
        foreign key (PRDRPL_ID) 
        references RUSPPVD.PRDRPL;

alter table RUSPPVD.CTGFMT 
        add constraint FK_BF6A99DC 
        foreign key (DATACTG_ID) 
        references RUSPPVD.DATACTG;

alter table RUSPPVD.CTGFMT 
        add constraint FK_C45F4C30 
        foreign key (DATAFMT_ID) 
        references RUSPPVD.DATAFMT;

alter table RUSPPVD.CURRREKV 
        add constraint FK_8E67D936 
        foreign key (ORGANIZ_ID) 
        references RUSPPVD.ORGANIZ;

alter table RUSPPVD.DATACTG 
        add constraint FK_909132D0 
        foreign key (DATACLAS_ID) 
        references RUSPPVD.DATACLAS;

alter table RUSPPVD.DATAFIELDS 
        add constraint FK_C47D1330 
        foreign key (DATACTG_ID) 
        references RUSPPVD.DATACTG;

alter table RUSPPVD.DATERANG 
        add constraint FK_7EDF4CF4 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.DEPART 
        add constraint FK_9FCE68E2 
        foreign key (DEP_DEPART_ID) 
        references RUSPPVD.DEPART;

alter table RUSPPVD.DEPART 
        add constraint FK_9127E6CC 
        foreign key (ORGANIZ_ID) 
        references RUSPPVD.ORGANIZ;

alter table RUSPPVD.DTACLSUSR 
        add constraint FK_E3941A9C 
        foreign key (DATACLAS_ID) 
        references RUSPPVD.DATACLAS;

alter table RUSPPVD.EADDRESS 
        add constraint FK_A0604C82 
        foreign key (COMMTECH_ID) 
        references RUSPPVD.COMMTECH;

alter table RUSPPVD.ELMFMT 
        add constraint FK_171F390D 
        foreign key (CONTRELM_ID) 
        references RUSPPVD.CONTRELM;

alter table RUSPPVD.ELMFMT 
        add constraint FK_C8D4D0F1 
        foreign key (CTGFMT_ID) 
        references RUSPPVD.CTGFMT;

alter table RUSPPVD.ELMFMT 
        add constraint FK_12825EA9 
        foreign key (TLGTYPES_ID) 
        references RUSPPVD.TLGTYPES;

alter table RUSPPVD.EMAIL 
        add constraint FK_29417763 
        foreign key (DEPART_ID) 
        references RUSPPVD.DEPART;

alter table RUSPPVD.EMAIL 
        add constraint FK_763ACEC1 
        foreign key (EMPLOYEE_ID) 
        references RUSPPVD.EMPLOYEE;

alter table RUSPPVD.EMAIL 
        add constraint FK_34E0982E 
        foreign key (ORGANIZ_ID) 
        references RUSPPVD.ORGANIZ;

alter table RUSPPVD.EMPLOYEE 
        add constraint FK_58DECC4A 
        foreign key (DEPART_ID) 
        references RUSPPVD.DEPART;

alter table RUSPPVD.EMPLOYEE 
        add constraint FK_3FEE68FE 
        foreign key (EMPLRANK_ID) 
        references RUSPPVD.EMPLRANK;

alter table RUSPPVD.EMPLOYEE 
        add constraint FK_CF6CC62C 
        foreign key (ORGANIZ_ID) 
        references RUSPPVD.ORGANIZ;

alter table RUSPPVD.EMSG 
        add constraint FK_823704E3 
        foreign key (COMMTECH_ID) 
        references RUSPPVD.COMMTECH;

alter table RUSPPVD.EMSG 
        add constraint FK_896E1608 
        foreign key (EADDRESS_ID) 
        references RUSPPVD.EADDRESS;

alter table RUSPPVD.EMSG 
        add constraint FK_E24F85F6 
        foreign key (MSGTYPES_ID) 
        references RUSPPVD.MSGTYPES;

alter table RUSPPVD.ENTERDOC 
        add constraint FK_1CA8A519 
        foreign key (AVADMIN_ID) 
        references RUSPPVD.AVADMIN;

alter table RUSPPVD.ENTERDOC 
        add constraint FK_C8436E67 
        foreign key (WHO_ENTERPR_ID) 
        references RUSPPVD.ENTERPR;

alter table RUSPPVD.ENTERDOC 
        add constraint FK_374D204C 
        foreign key (WHOM_ENTERPR_ID) 
        references RUSPPVD.ENTERPR;

alter table RUSPPVD.ENTERPR 
        add constraint FK_F9079293 
        foreign key (ENT_ENTERPR_ID) 
        references RUSPPVD.ENTERPR;

alter table RUSPPVD.ENTERPR 
        add constraint FK_7DC9A3EE 
        foreign key (ORGANIZ_ID) 
        references RUSPPVD.ORGANIZ;

alter table RUSPPVD.ENTERPR 
        add constraint FK_679785EB 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.ENTER_AP 
        add constraint FK_2B17755A 
        foreign key (AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.ENTER_AP 
        add constraint FK_3A1CC570 
        foreign key (ENTERPR_ID) 
        references RUSPPVD.ENTERPR;

alter table RUSPPVD.ENTER_LCP 
        add constraint FK_D87BC5E6 
        foreign key (ENTERPR_ID) 
        references RUSPPVD.ENTERPR;

alter table RUSPPVD.ENTER_LCP 
        add constraint FK_3A437A9 
        foreign key (LCP_ID) 
        references RUSPPVD.LCP;

alter table RUSPPVD.ENTER_RC 
        add constraint FK_D8E09CC 
        foreign key (ENTERPR_ID) 
        references RUSPPVD.ENTERPR;

alter table RUSPPVD.ENTER_RC 
        add constraint FK_FA732712 
        foreign key (FIRS_ID) 
        references RUSPPVD.FIRS;

alter table RUSPPVD.FIRS 
        add constraint FK_31E6A3E5 
        foreign key (ZC_ID) 
        references RUSPPVD.ZC;

alter table RUSPPVD.FIRS 
        add constraint FK_C50B069A 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.FIRS 
        add constraint FK_8FFB9829 
        foreign key (BRDZONE_ID) 
        references RUSPPVD.BRDZONE;

alter table RUSPPVD.FIRS 
        add constraint FK_50FEB600 
        foreign key (FIR_FIRS_ID) 
        references RUSPPVD.FIRS;

alter table RUSPPVD.FIRS 
        add constraint FK_D35B55F2 
        foreign key (ORGANIZ_ID) 
        references RUSPPVD.ORGANIZ;

alter table RUSPPVD.FIRS 
        add constraint FK_F9984234 
        foreign key (RECOVERY_ID) 
        references RUSPPVD.RECOVERY;

alter table RUSPPVD.FIRS 
        add constraint FK_AC8BA30C 
        foreign key (REGCTRL_ID) 
        references RUSPPVD.REGCTRL;

alter table RUSPPVD.FIRS 
        add constraint FK_50B8A548 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.FIRS 
        add constraint FK_5496E4F4 
        foreign key (TIMEZONE_ID) 
        references RUSPPVD.TIMEZONE;

alter table RUSPPVD.FLEET 
        add constraint FK_24EF5B8B 
        foreign key (ACFTMOD_ID) 
        references RUSPPVD.ACFTMOD;

alter table RUSPPVD.FLEET 
        add constraint FK_43C9C15 
        foreign key (RSST_TYPE_ID) 
        references RUSPPVD.RSST_TYPE;

alter table RUSPPVD.FRECWORK 
        add constraint FK_A510E7F5 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.FRRPL 
        add constraint FK_172E6772 
        foreign key (RPL_ID) 
        references RUSPPVD.RPL;

alter table RUSPPVD.FRRPL 
        add constraint FK_5B7AE0D 
        foreign key (RPLARCH_ID) 
        references RUSPPVD.RPLARCH;

alter table RUSPPVD.FUELFLOW 
        add constraint FK_E824D5AA 
        foreign key (AIRCRAFT_ID) 
        references RUSPPVD.AIRCRAFT;

alter table RUSPPVD.GRPPATT 
        add constraint FK_7598664D 
        foreign key (GRPADR_ID) 
        references RUSPPVD.GRPADR;

alter table RUSPPVD.GRPPATT 
        add constraint FK_CD1E9403 
        foreign key (PATTMSG_ID) 
        references RUSPPVD.PATTMSG;

alter table RUSPPVD.GRPPATT 
        add constraint FK_E0A4BA0E 
        foreign key (TLGFRMT_ID) 
        references RUSPPVD.TLGFRMT;

alter table RUSPPVD.HOLIDAY 
        add constraint FK_B1A9E497 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.INTERORG 
        add constraint FK_80B223D3 
        foreign key (ORGANIZ_ID) 
        references RUSPPVD.ORGANIZ;

alter table RUSPPVD.INTREKV 
        add constraint FK_1EB4B431 
        foreign key (ORGANIZ_ID) 
        references RUSPPVD.ORGANIZ;

alter table RUSPPVD.IN_RPL 
        add constraint FK_50921692 
        foreign key (ACFTHIST_ID) 
        references RUSPPVD.ACFTHIST;

alter table RUSPPVD.IN_RPL 
        add constraint FK_FBD9D85A 
        foreign key (AIRLHIST_ID) 
        references RUSPPVD.AIRLHIST;

alter table RUSPPVD.IN_RPL 
        add constraint FK_28C9483B 
        foreign key (DEP_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table RUSPPVD.IN_RPL 
        add constraint FK_FC160205 
        foreign key (DEST_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table RUSPPVD.IN_RPL 
        add constraint FK_8E6C2B34 
        foreign key (CRTFILES_ID) 
        references RUSPPVD.CRTFILES;

alter table RUSPPVD.IN_RPL 
        add constraint FK_4A12B26A 
        foreign key (IN_PNTHIST_ID) 
        references RUSPPVD.PNTHIST;

alter table RUSPPVD.IN_RPL 
        add constraint FK_BA05BF16 
        foreign key (OUT_PNTHIST_ID) 
        references RUSPPVD.PNTHIST;

alter table RUSPPVD.IN_RPL 
        add constraint FK_99B145EE 
        foreign key (RPL_ID) 
        references RUSPPVD.RPL;

alter table RUSPPVD.IN_RPL_PM 
        add constraint FK_D050FC80 
        foreign key (CRTFILES_ID) 
        references RUSPPVD.CRTFILES;

alter table RUSPPVD.IN_RPL_PM 
        add constraint FK_409FD21 
        foreign key (MINUS_IN_RPL_ID) 
        references RUSPPVD.IN_RPL;

alter table RUSPPVD.IN_RPL_PM 
        add constraint FK_1E9A84D1 
        foreign key (PLUS_IN_RPL_ID) 
        references RUSPPVD.IN_RPL;

alter table RUSPPVD.LCP 
        add constraint FK_459AEA62 
        foreign key (ZC_ID) 
        references RUSPPVD.ZC;

alter table RUSPPVD.LCP 
        add constraint FK_3837696A 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.LCP 
        add constraint FK_31C49C92 
        foreign key (AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.LCP 
        add constraint FK_D17BBE84 
        foreign key (BRDZONE_ID) 
        references RUSPPVD.BRDZONE;

alter table RUSPPVD.LCP 
        add constraint FK_954E0D84 
        foreign key (LCP_LCP_ID) 
        references RUSPPVD.LCP;

alter table RUSPPVD.LCP 
        add constraint FK_6CE9AA7A 
        foreign key (ORGANIZ_ID) 
        references RUSPPVD.ORGANIZ;

alter table RUSPPVD.LCP 
        add constraint FK_805A054 
        foreign key (RECOVERY_ID) 
        references RUSPPVD.RECOVERY;

alter table RUSPPVD.LCP 
        add constraint FK_11B286F 
        foreign key (SPCCLASS_ID) 
        references RUSPPVD.SPCCLASS;

alter table RUSPPVD.LCP 
        add constraint FK_BEF4E406 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.LCP 
        add constraint FK_404D26C5 
        foreign key (TIMEZONE_ID) 
        references RUSPPVD.TIMEZONE;

alter table RUSPPVD.LICENCES 
        add constraint FK_E870BC6D 
        foreign key (AIRLINES_ID) 
        references RUSPPVD.AIRLINES;

alter table RUSPPVD.LICENCES 
        add constraint FK_FB2FA50D 
        foreign key (FLAG_AIRLINES_ID) 
        references RUSPPVD.AIRLINES;

alter table RUSPPVD.LICENCES 
        add constraint FK_96EAB170 
        foreign key (AVADMIN_ID) 
        references RUSPPVD.AVADMIN;

alter table RUSPPVD.LICENCES 
        add constraint FK_712F7895 
        foreign key (REGCTRL_ID) 
        references RUSPPVD.REGCTRL;

alter table RUSPPVD.LICROUTE 
        add constraint FK_1CED2283 
        foreign key (ZC_ID) 
        references RUSPPVD.ZC;

alter table RUSPPVD.LICROUTE 
        add constraint FK_9F5CBB53 
        foreign key (AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.LICROUTE 
        add constraint FK_191EF470 
        foreign key (AVADMIN_ID) 
        references RUSPPVD.AVADMIN;

alter table RUSPPVD.LICROUTE 
        add constraint FK_CFD401A 
        foreign key (LICENCES_ID) 
        references RUSPPVD.LICENCES;

alter table RUSPPVD.LICROUTE 
        add constraint FK_C616E54D 
        foreign key (REGCTRL_ID) 
        references RUSPPVD.REGCTRL;

alter table RUSPPVD.LICROUTE 
        add constraint FK_3C6193E8 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.LICROUTE 
        add constraint FK_C4A9A671 
        foreign key (TOWN_ID) 
        references RUSPPVD.TOWN;

alter table RUSPPVD.LICTERMS 
        add constraint FK_7405500B 
        foreign key (AIRCRAFT_ID) 
        references RUSPPVD.AIRCRAFT;

alter table RUSPPVD.LICTERMS 
        add constraint FK_A45AB410 
        foreign key (BEGIN_AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.LICTERMS 
        add constraint FK_32A32375 
        foreign key (END_AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.LICTERMS 
        add constraint FK_6D508CFE 
        foreign key (LICENCES_ID) 
        references RUSPPVD.LICENCES;

alter table RUSPPVD.LICTERMS 
        add constraint FK_D53EEAFB 
        foreign key (BEGIN_TOWN_ID) 
        references RUSPPVD.TOWN;

alter table RUSPPVD.LICTERMS 
        add constraint FK_EAF13E16 
        foreign key (END_TOWN_ID) 
        references RUSPPVD.TOWN;

alter table RUSPPVD.LIC_ACFT 
        add constraint FK_7F89DC03 
        foreign key (ACFTGRP_ID) 
        references RUSPPVD.ACFTGRP;

alter table RUSPPVD.LIC_ACFT 
        add constraint FK_A24FFCBC 
        foreign key (ACFTMOD_ID) 
        references RUSPPVD.ACFTMOD;

alter table RUSPPVD.LIC_ACFT 
        add constraint FK_1C7E0019 
        foreign key (AIRCRAFT_ID) 
        references RUSPPVD.AIRCRAFT;

alter table RUSPPVD.LIC_ACFT 
        add constraint FK_2089C16C 
        foreign key (FLEET_ID) 
        references RUSPPVD.FLEET;

alter table RUSPPVD.LIC_ACFT 
        add constraint FK_B04FAFD8 
        foreign key (LICENCES_ID) 
        references RUSPPVD.LICENCES;

alter table RUSPPVD.LIMCOMP 
        add constraint FK_D87C89AB 
        foreign key (AIRLINES_ID) 
        references RUSPPVD.AIRLINES;

alter table RUSPPVD.LIMCOMP 
        add constraint FK_44D07379 
        foreign key (DEP_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table RUSPPVD.LIMCOMP 
        add constraint FK_266C2EA2 
        foreign key (DEST_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table RUSPPVD.LIMCOMP 
        add constraint FK_CBA9EDA2 
        foreign key (LIMDEP_ID) 
        references RUSPPVD.LIMDEP;

alter table RUSPPVD.LIMDEP 
        add constraint FK_DD8C0918 
        foreign key (ACFTHIST_ID) 
        references RUSPPVD.ACFTHIST;

alter table RUSPPVD.LIMDEP 
        add constraint FK_66331F78 
        foreign key (FIRS_ID) 
        references RUSPPVD.FIRS;

alter table RUSPPVD.LIMDEP 
        add constraint FK_89671D8A 
        foreign key (PLANSTATUS) 
        references RUSPPVD.PLANSTS;

alter table RUSPPVD.LIMDEP 
        add constraint FK_57FD4167 
        foreign key (STATEGRP_ID) 
        references RUSPPVD.STATEGRP;

alter table RUSPPVD.LIMDEP 
        add constraint FK_59DB8DCE 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.MSGDIAG 
        add constraint FK_27703E82 
        foreign key (PLANARCH_ID) 
        references RUSPPVD.PLANARCH;

alter table RUSPPVD.MSGDIAG 
        add constraint FK_FD70D5B6 
        foreign key (PLANS_ID) 
        references RUSPPVD.PLANS;

alter table RUSPPVD.MSGDIAG 
        add constraint FK_16DF23CB 
        foreign key (RPL_ID) 
        references RUSPPVD.RPL;

alter table RUSPPVD.MSGDIAG 
        add constraint FK_E29A769A 
        foreign key (TLGAFTN_ID) 
        references RUSPPVD.TLGAFTN;

alter table RUSPPVD.NOTAM 
        add constraint FK_3E23FB61 
        foreign key (ZC_ID) 
        references RUSPPVD.ZC;

alter table RUSPPVD.NOTAM 
        add constraint FK_D63010A6 
        foreign key (AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.NOTAM 
        add constraint FK_482D816D 
        foreign key (FIRS_ID) 
        references RUSPPVD.FIRS;

alter table RUSPPVD.NOTAM 
        add constraint FK_5823EA14 
        foreign key (NOT_NOTAM_ID) 
        references RUSPPVD.NOTAM;

alter table RUSPPVD.NOTAM 
        add constraint FK_576381E8 
        foreign key (NOTAMOBC_ID) 
        references RUSPPVD.NOTAMOBC;

alter table RUSPPVD.NOTAM 
        add constraint FK_EC8A60F 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.NOTAMOBC 
        add constraint FK_3F30BE3F 
        foreign key (NOTAMSBC_ID) 
        references RUSPPVD.NOTAMSBC;

alter table RUSPPVD.NOTAMOBJ 
        add constraint FK_53DB2DED 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.NOTAMOBJ 
        add constraint FK_DAF1136D 
        foreign key (AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.NOTAMOBJ 
        add constraint FK_D7D74195 
        foreign key (AIRWAYS_ID) 
        references RUSPPVD.AIRWAYS;

alter table RUSPPVD.NOTAMOBJ 
        add constraint FK_FD65AE89 
        foreign key (AIRWSEGM_ID) 
        references RUSPPVD.AIRWSEGM;

alter table RUSPPVD.NOTAMOBJ 
        add constraint FK_941B5FC6 
        foreign key (FIRS_ID) 
        references RUSPPVD.FIRS;

alter table RUSPPVD.NOTAMOBJ 
        add constraint FK_13AFF1BB 
        foreign key (NOTAM_ID) 
        references RUSPPVD.NOTAM;

alter table RUSPPVD.NOTAMOBJ 
        add constraint FK_CFD96CD7 
        foreign key (POINTS_ID) 
        references RUSPPVD.POINTS;

alter table RUSPPVD.NOTAMOBJ 
        add constraint FK_A187439E 
        foreign key (RUNWAY_ID) 
        references RUSPPVD.RUNWAY;

alter table RUSPPVD.NOTAMOBJ 
        add constraint FK_EA9BB053 
        foreign key (TLGAFTN_ID) 
        references RUSPPVD.TLGAFTN;

alter table RUSPPVD.NOTAMSBC 
        add constraint FK_6A27924F 
        foreign key (NOTAMCAT_ID) 
        references RUSPPVD.NOTAMCAT;

alter table RUSPPVD.NOTAMSOB 
        add constraint FK_28B6A0CE 
        foreign key (NOTAMOBC_ID) 
        references RUSPPVD.NOTAMOBC;

alter table RUSPPVD.PARAMFCT 
        add constraint FK_EB1D9841 
        foreign key (CONTRELM_ID) 
        references RUSPPVD.CONTRELM;

alter table RUSPPVD.PARAMFCT 
        add constraint FK_F051A359 
        foreign key (EADDRESS_ID) 
        references RUSPPVD.EADDRESS;

alter table RUSPPVD.PARAMFCT 
        add constraint FK_BACABA25 
        foreign key (PARAMFRM_ID) 
        references RUSPPVD.PARAMFRM;

alter table RUSPPVD.PARAMFCT 
        add constraint FK_C61F3A84 
        foreign key (TRNSUSER_ID) 
        references RUSPPVD.TRNSUSER;

alter table RUSPPVD.PARAMFRM 
        add constraint FK_C8FBF214 
        foreign key (COMMTECH_ID) 
        references RUSPPVD.COMMTECH;

alter table RUSPPVD.PARAMFRM 
        add constraint FK_D8079C2A 
        foreign key (DATACTG_ID) 
        references RUSPPVD.DATACTG;

alter table RUSPPVD.PARMINQ 
        add constraint FK_543CB107 
        foreign key (ARCHINQ_ID) 
        references RUSPPVD.ARCHINQ;

alter table RUSPPVD.PARMREPT 
        add constraint FK_E15E3AA7 
        foreign key (ARCHREPT_ID) 
        references RUSPPVD.ARCHREPT;

alter table RUSPPVD.PARMREPT 
        add constraint FK_E9D0B968 
        foreign key (PARMINQ_ID) 
        references RUSPPVD.PARMINQ;

alter table RUSPPVD.PATTMSG 
        add constraint FK_C96B58E8 
        foreign key (PATTTYPE_ID) 
        references RUSPPVD.PATTTYPE;

alter table RUSPPVD.PATTMSG 
        add constraint FK_9A8284E 
        foreign key (TLGTYPES_ID) 
        references RUSPPVD.TLGTYPES;

alter table RUSPPVD.PLANARCH 
        add constraint FK_EE19FB95 
        foreign key (ACFTHIST_ID) 
        references RUSPPVD.ACFTHIST;

alter table RUSPPVD.PLANARCH 
        add constraint FK_A6D74D68 
        foreign key (ARCH_AIRLHIST_ID) 
        references RUSPPVD.AIRLHIST;

alter table RUSPPVD.PLANARCH 
        add constraint FK_8A5C2DF0 
        foreign key (CALC_AIRLHIST_ID) 
        references RUSPPVD.AIRLHIST;

alter table RUSPPVD.PLANARCH 
        add constraint FK_9D45FDD4 
        foreign key (DEP_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table RUSPPVD.PLANARCH 
        add constraint FK_A8F666B3 
        foreign key (DEST_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table RUSPPVD.PLANARCH 
        add constraint FK_826D428C 
        foreign key (FACTDEST_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table RUSPPVD.PLANARCH 
        add constraint FK_2A91AE35 
        foreign key (PLANSTATUS) 
        references RUSPPVD.PLANSTS;

alter table RUSPPVD.PLANS 
        add constraint FK_1A104C4E 
        foreign key (ACFTHIST_ID) 
        references RUSPPVD.ACFTHIST;

alter table RUSPPVD.PLANS 
        add constraint FK_67738799 
        foreign key (AIRLHIST_ID) 
        references RUSPPVD.AIRLHIST;

alter table RUSPPVD.PLANS 
        add constraint FK_C5C785F1 
        foreign key (DEST_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table RUSPPVD.PLANS 
        add constraint FK_21D6BDF6 
        foreign key (FACTDEST_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table RUSPPVD.PLANS 
        add constraint FK_828E3890 
        foreign key (DEP_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table RUSPPVD.PLANS 
        add constraint FK_ADDEE 
        foreign key (PLANSTATUS) 
        references RUSPPVD.PLANSTS;

alter table RUSPPVD.PLANS 
        add constraint FK_97ED652E 
        foreign key (RPL_ID) 
        references RUSPPVD.RPL;

alter table RUSPPVD.PLANS 
        add constraint FK_2F76E158 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.PLAN_TLG 
        add constraint FK_E7BFB058 
        foreign key (PLANARCH_ID) 
        references RUSPPVD.PLANARCH;

alter table RUSPPVD.PLAN_TLG 
        add constraint FK_C5A8837C 
        foreign key (PLANS_ID) 
        references RUSPPVD.PLANS;

alter table RUSPPVD.PLAN_TLG 
        add constraint FK_58C853AB 
        foreign key (TLGAFTN_ID) 
        references RUSPPVD.TLGAFTN;

alter table RUSPPVD.PLOTS 
        add constraint FK_AAAB0740 
        foreign key (PLOTFILES_ID) 
        references RUSPPVD.PLOTFILES;

alter table RUSPPVD.PNTHIST 
        add constraint FK_6B1ECAE3 
        foreign key (FACILITY_ID) 
        references RUSPPVD.FACILITY;

alter table RUSPPVD.PNTHIST 
        add constraint FK_33757D6 
        foreign key (POINTS_ID) 
        references RUSPPVD.POINTS;

alter table RUSPPVD.PNTHIST 
        add constraint FK_94E319A5 
        foreign key (RECOVERY_ID) 
        references RUSPPVD.RECOVERY;

alter table RUSPPVD.POINTS 
        add constraint FK_F1EECC59 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.POINTS 
        add constraint FK_9C0B46C8 
        foreign key (AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.POINTS 
        add constraint FK_DAFAFC2E 
        foreign key (FACILITY_ID) 
        references RUSPPVD.FACILITY;

alter table RUSPPVD.POINTS 
        add constraint FK_2FAD46A3 
        foreign key (FIRS_ID) 
        references RUSPPVD.FIRS;

alter table RUSPPVD.POINTS 
        add constraint FK_E6BEDCF7 
        foreign key (RECOVERY_ID) 
        references RUSPPVD.RECOVERY;

alter table RUSPPVD.POINTS 
        add constraint FK_3FA7CACD 
        foreign key (TIMEZONE_ID) 
        references RUSPPVD.TIMEZONE;

alter table RUSPPVD.PRDRPL 
        add constraint FK_92396A5C 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.PRMPRFL 
        add constraint FK_24D1ACB3 
        foreign key (FLLEVELS_ID) 
        references RUSPPVD.FLLEVELS;

alter table RUSPPVD.RDXSESS 
        add constraint FK_C5F95847 
        foreign key (WEBADRES_ID) 
        references RUSPPVD.WEBADRES;

alter table RUSPPVD.RECVITEM 
        add constraint FK_22C1219D 
        foreign key (AIRWAYS_ID) 
        references RUSPPVD.AIRWAYS;

alter table RUSPPVD.RECVITEM 
        add constraint FK_8437326 
        foreign key (AIRWSEGM_ID) 
        references RUSPPVD.AIRWSEGM;

alter table RUSPPVD.RECVITEM 
        add constraint FK_3444F4E3 
        foreign key (BRDPNTS_ID) 
        references RUSPPVD.BRDPNTS;

alter table RUSPPVD.RECVITEM 
        add constraint FK_93EA64E2 
        foreign key (POINTS_ID) 
        references RUSPPVD.POINTS;

alter table RUSPPVD.RECVITEM 
        add constraint FK_C995F7F5 
        foreign key (RECOVERY_ID) 
        references RUSPPVD.RECOVERY;

alter table RUSPPVD.RECVITEM 
        add constraint FK_9F78AF74 
        foreign key (RULELEVL_ID) 
        references RUSPPVD.RULELEVL;

alter table RUSPPVD.RECVITEM 
        add constraint FK_389217DB 
        foreign key (SEGMSEC_ID) 
        references RUSPPVD.SEGMSEC;

alter table RUSPPVD.REGCTRL 
        add constraint FK_12E34539 
        foreign key (AVADMIN_ID) 
        references RUSPPVD.AVADMIN;

alter table RUSPPVD.REGCTRL 
        add constraint FK_20BFC9FE 
        foreign key (BRDZONE_ID) 
        references RUSPPVD.BRDZONE;

alter table RUSPPVD.REGCTRL 
        add constraint FK_B9EE43E5 
        foreign key (ORGANIZ_ID) 
        references RUSPPVD.ORGANIZ;

alter table RUSPPVD.REGCTRL 
        add constraint FK_2D00F489 
        foreign key (REG_REGCTRL_ID) 
        references RUSPPVD.REGCTRL;

alter table RUSPPVD.REGCTRL 
        add constraint FK_EC299A69 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.RNWCHR 
        add constraint FK_7966A98E 
        foreign key (AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.ROUTCOMP 
        add constraint FK_67848F4C 
        foreign key (AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.ROUTCOMP 
        add constraint FK_D5DD624E 
        foreign key (AIRWAYS_ID) 
        references RUSPPVD.AIRWAYS;

alter table RUSPPVD.ROUTCOMP 
        add constraint FK_416510E4 
        foreign key (FIRS_ID) 
        references RUSPPVD.FIRS;

alter table RUSPPVD.ROUTCOMP 
        add constraint FK_7410423E 
        foreign key (BEGIN_PNTHIST_ID) 
        references RUSPPVD.PNTHIST;

alter table RUSPPVD.ROUTCOMP 
        add constraint FK_75A08ECB 
        foreign key (END_PNTHIST_ID) 
        references RUSPPVD.PNTHIST;

alter table RUSPPVD.ROUTCOMP 
        add constraint FK_A001917B 
        foreign key (ROUTES_ID) 
        references RUSPPVD.ROUTES;

alter table RUSPPVD.ROUTCOMP 
        add constraint FK_AAA8CBEE 
        foreign key (SECTORS_ID) 
        references RUSPPVD.SECTORS;

alter table RUSPPVD.ROUTCOMP 
        add constraint FK_E2305767 
        foreign key (SEGMENTS_ID) 
        references RUSPPVD.SEGMENTS;

alter table RUSPPVD.ROUTCOMPFACT 
        add constraint FK_44647810 
        foreign key (AIRWAYS_ID) 
        references RUSPPVD.AIRWAYS;

alter table RUSPPVD.ROUTCOMPFACT 
        add constraint FK_D55CC4C4 
        foreign key (FIRS_ID) 
        references RUSPPVD.FIRS;

alter table RUSPPVD.ROUTCOMPFACT 
        add constraint FK_2E28C17B 
        foreign key (PNTHIST_ID) 
        references RUSPPVD.PNTHIST;

alter table RUSPPVD.ROUTCOMPFACT 
        add constraint FK_C400BE2B 
        foreign key (ROUTCOMP_ID) 
        references RUSPPVD.ROUTCOMP;

alter table RUSPPVD.ROUTCOMPFACT 
        add constraint FK_8E8C3C06 
        foreign key (ROUTES_ID) 
        references RUSPPVD.ROUTES;

alter table RUSPPVD.ROUTCOMPFACT 
        add constraint FK_E77010E1 
        foreign key (SEGMENTS_ID) 
        references RUSPPVD.SEGMENTS;

alter table RUSPPVD.ROUTE 
        add constraint FK_C3939E1D 
        foreign key (AIRWAYS_ID) 
        references RUSPPVD.AIRWAYS;

alter table RUSPPVD.ROUTE 
        add constraint FK_CE0744B2 
        foreign key (FIRS_ID) 
        references RUSPPVD.FIRS;

alter table RUSPPVD.ROUTE 
        add constraint FK_34679A7C 
        foreign key (INOUT_ID) 
        references RUSPPVD.INOUT;

alter table RUSPPVD.ROUTE 
        add constraint FK_514FB45D 
        foreign key (PNTHIST_ID) 
        references RUSPPVD.PNTHIST;

alter table RUSPPVD.ROUTES 
        add constraint FK_DEABE9DC 
        foreign key (PLANARCH_ID) 
        references RUSPPVD.PLANARCH;

alter table RUSPPVD.ROUTES 
        add constraint FK_630D7918 
        foreign key (PLANS_ID) 
        references RUSPPVD.PLANS;

alter table RUSPPVD.ROUTES 
        add constraint FK_5CCBB052 
        foreign key (BEGIN_PNTHIST_ID) 
        references RUSPPVD.PNTHIST;

alter table RUSPPVD.ROUTES 
        add constraint FK_D1B5A1D8 
        foreign key (IN_GATEWAYS_ID) 
        references RUSPPVD.PNTHIST;

alter table RUSPPVD.ROUTES 
        add constraint FK_F48010DD 
        foreign key (OUT_GATEWAYS_ID) 
        references RUSPPVD.PNTHIST;

alter table RUSPPVD.ROUTES 
        add constraint FK_3743FAC9 
        foreign key (END_PNTHIST_ID) 
        references RUSPPVD.PNTHIST;

alter table RUSPPVD.ROUTES 
        add constraint FK_33D270B5 
        foreign key (RPL_ID) 
        references RUSPPVD.RPL;

alter table RUSPPVD.ROUTES 
        add constraint FK_7DE59FD3 
        foreign key (RPLARCH_ID) 
        references RUSPPVD.RPLARCH;

alter table RUSPPVD.ROUTES_NOPLAN 
        add constraint FK_B6093212 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.RPL 
        add constraint FK_C4065266 
        foreign key (ACFTHIST_ID) 
        references RUSPPVD.ACFTHIST;

alter table RUSPPVD.RPL 
        add constraint FK_A946997E 
        foreign key (AIRLHIST_ID) 
        references RUSPPVD.AIRLHIST;

alter table RUSPPVD.RPL 
        add constraint FK_97E8FD96 
        foreign key (BEGIN_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table RUSPPVD.RPL 
        add constraint FK_508B263F 
        foreign key (DEP_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table RUSPPVD.RPL 
        add constraint FK_FEDE9EEB 
        foreign key (DEST_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table RUSPPVD.RPL 
        add constraint FK_DD6D9884 
        foreign key (PLANSTATUS) 
        references RUSPPVD.PLANSTS;

alter table RUSPPVD.RPL 
        add constraint FK_5FD30DEB 
        foreign key (RPL_RPL_ID) 
        references RUSPPVD.RPL;

alter table RUSPPVD.RPL 
        add constraint FK_83885855 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.RPLARCH 
        add constraint FK_557CA55E 
        foreign key (ACFTHIST_ID) 
        references RUSPPVD.ACFTHIST;

alter table RUSPPVD.RPLARCH 
        add constraint FK_647E718C 
        foreign key (AIRLHIST_ID) 
        references RUSPPVD.AIRLHIST;

alter table RUSPPVD.RPLARCH 
        add constraint FK_B4C1DDEF 
        foreign key (DEP_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table RUSPPVD.RPLARCH 
        add constraint FK_D75A8015 
        foreign key (DEST_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table RUSPPVD.RPLARCH 
        add constraint FK_5196E5A0 
        foreign key (BEGIN_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table RUSPPVD.RPLARCH 
        add constraint FK_B841F8BC 
        foreign key (PLANSTATUS) 
        references RUSPPVD.PLANSTS;

alter table RUSPPVD.RPLARCH 
        add constraint FK_E6093CC3 
        foreign key (RPL_RPLARCH_ID) 
        references RUSPPVD.RPLARCH;

alter table RUSPPVD.RPLARCH 
        add constraint FK_586679AC 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.RPLCRTHIST 
        add constraint FK_A499055A 
        foreign key (CRTFILES_ID) 
        references RUSPPVD.CRTFILES;

alter table RUSPPVD.RPLCRTHIST 
        add constraint FK_BCC9BE9C 
        foreign key (RPL_ID) 
        references RUSPPVD.RPL;

alter table RUSPPVD.RPLINLIMS 
        add constraint FK_277B7FE8 
        foreign key (AIRLINES_ID) 
        references RUSPPVD.AIRLINES;

alter table RUSPPVD.RPL_TLG 
        add constraint FK_E072DBA7 
        foreign key (RPL_ID) 
        references RUSPPVD.RPL;

alter table RUSPPVD.RPL_TLG 
        add constraint FK_55ACACAB 
        foreign key (RPLARCH_ID) 
        references RUSPPVD.RPLARCH;

alter table RUSPPVD.RPL_TLG 
        add constraint FK_75B96104 
        foreign key (TLGAFTN_ID) 
        references RUSPPVD.TLGAFTN;

alter table RUSPPVD.RSTRAREA 
        add constraint FK_501B422C 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.RSTRAREA 
        add constraint FK_F5AC59E 
        foreign key (BRDZONE_ID) 
        references RUSPPVD.BRDZONE;

alter table RUSPPVD.RSTRAREA 
        add constraint FK_5D78CD69 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.RULELEVL 
        add constraint FK_AE13C5FF 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.RULELEVL 
        add constraint FK_A70207BA 
        foreign key (AIRWSEGM_ID) 
        references RUSPPVD.AIRWSEGM;

alter table RUSPPVD.RULELEVL 
        add constraint FK_F88CF8B 
        foreign key (RECOVERY_ID) 
        references RUSPPVD.RECOVERY;

alter table RUSPPVD.RULELEVL 
        add constraint FK_5FA992DF 
        foreign key (SECTORS_ID) 
        references RUSPPVD.SECTORS;

alter table RUSPPVD.RUNWAY 
        add constraint FK_652AA765 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.RUNWAY 
        add constraint FK_9C5306FF 
        foreign key (AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.RUNWAY 
        add constraint FK_19726D77 
        foreign key (RNWCHR_ID) 
        references RUSPPVD.RNWCHR;

alter table RUSPPVD.SECNORM 
        add constraint FK_6FF61C37 
        foreign key (BRDPARMS_ID) 
        references RUSPPVD.BRDPARMS;

alter table RUSPPVD.SECTORS 
        add constraint FK_87092F06 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.SECTORS 
        add constraint FK_249BC503 
        foreign key (AIRPORTS_ID) 
        references RUSPPVD.AIRPORTS;

alter table RUSPPVD.SECTORS 
        add constraint FK_7877F78B 
        foreign key (BRDZONE_ID) 
        references RUSPPVD.BRDZONE;

alter table RUSPPVD.SECTORS 
        add constraint FK_A4A368F3 
        foreign key (FIRS_ID) 
        references RUSPPVD.FIRS;

alter table RUSPPVD.SECTORS 
        add constraint FK_4B1F24C2 
        foreign key (LCP_ID) 
        references RUSPPVD.LCP;

alter table RUSPPVD.SECTORS 
        add constraint FK_21106AB1 
        foreign key (RECOVERY_ID) 
        references RUSPPVD.RECOVERY;

alter table RUSPPVD.SECTORS 
        add constraint FK_B16542A7 
        foreign key (SPCCLASS_ID) 
        references RUSPPVD.SPCCLASS;

alter table RUSPPVD.SEGMENTS 
        add constraint FK_FD4DCCB3 
        foreign key (POINTS1_ID) 
        references RUSPPVD.POINTS;

alter table RUSPPVD.SEGMENTS 
        add constraint FK_89CB1CB3 
        foreign key (POINTS2_ID) 
        references RUSPPVD.POINTS;

alter table RUSPPVD.SEGMENTS 
        add constraint FK_E6118E60 
        foreign key (RECOVERY_ID) 
        references RUSPPVD.RECOVERY;

alter table RUSPPVD.SEGMHIST 
        add constraint FK_55FC9DC3 
        foreign key (RECOVERY_ID) 
        references RUSPPVD.RECOVERY;

alter table RUSPPVD.SEGMHIST 
        add constraint FK_7C53295D 
        foreign key (SEGMENTS_ID) 
        references RUSPPVD.SEGMENTS;

alter table RUSPPVD.SEGMSEC 
        add constraint FK_8E2B4D8A 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.SEGMSEC 
        add constraint FK_7B631EC5 
        foreign key (RECOVERY_ID) 
        references RUSPPVD.RECOVERY;

alter table RUSPPVD.SEGMSEC 
        add constraint FK_DDE63D92 
        foreign key (SECTORS_ID) 
        references RUSPPVD.SECTORS;

alter table RUSPPVD.SEGMSEC 
        add constraint FK_55AAB1D9 
        foreign key (SEGMENTS_ID) 
        references RUSPPVD.SEGMENTS;

alter table RUSPPVD.SID 
        add constraint FK_9D0E5FD5 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.SID 
        add constraint FK_2E252021 
        foreign key (RECOVERY_ID) 
        references RUSPPVD.RECOVERY;

alter table RUSPPVD.SID 
        add constraint FK_BE6D706E 
        foreign key (RUNWAY_ID) 
        references RUSPPVD.RUNWAY;

alter table RUSPPVD.SPEEDVS 
        add constraint FK_FCB8C74E 
        foreign key (AIRCRAFT_ID) 
        references RUSPPVD.AIRCRAFT;

alter table RUSPPVD.STAR 
        add constraint FK_F2CD7CDC 
        foreign key (AIRITEM_ID) 
        references RUSPPVD.AIRITEM;

alter table RUSPPVD.STAR 
        add constraint FK_BC70F687 
        foreign key (RECOVERY_ID) 
        references RUSPPVD.RECOVERY;

alter table RUSPPVD.STAR 
        add constraint FK_E648D349 
        foreign key (RUNWAY_ID) 
        references RUSPPVD.RUNWAY;

alter table RUSPPVD.STATES 
        add constraint FK_E99B0830 
        foreign key (BRDZONE_ID) 
        references RUSPPVD.BRDZONE;

alter table RUSPPVD.STAT_GRP 
        add constraint FK_24BF699C 
        foreign key (STATEGRP_ID) 
        references RUSPPVD.STATEGRP;

alter table RUSPPVD.STAT_GRP 
        add constraint FK_E5125238 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.TELFAX 
        add constraint FK_B273BB63 
        foreign key (DEPART_ID) 
        references RUSPPVD.DEPART;

alter table RUSPPVD.TELFAX 
        add constraint FK_D519FACF 
        foreign key (EMPLOYEE_ID) 
        references RUSPPVD.EMPLOYEE;

alter table RUSPPVD.TELFAX 
        add constraint FK_FB4571F0 
        foreign key (ORGANIZ_ID) 
        references RUSPPVD.ORGANIZ;

alter table RUSPPVD.TIMERANG 
        add constraint FK_231E9F42 
        foreign key (ADDAIRITEM_ID) 
        references RUSPPVD.ADDAIRITEM;

alter table RUSPPVD.TIMERANG 
        add constraint FK_64045E52 
        foreign key (DATERANG_ID) 
        references RUSPPVD.DATERANG;

alter table RUSPPVD.TLGAFTN 
        add constraint FK_3D494941 
        foreign key (TLGTYPES_ID) 
        references RUSPPVD.TLGTYPES;

alter table RUSPPVD.TLGFRMT 
        add constraint FK_C893DCE2 
        foreign key (TLGTYPES_ID) 
        references RUSPPVD.TLGTYPES;

alter table RUSPPVD.TLGQUEUE 
        add constraint FK_8CA14AF2 
        foreign key (TLGAFTN_ID) 
        references RUSPPVD.TLGAFTN;

alter table RUSPPVD.TOWN 
        add constraint FK_EB9B9043 
        foreign key (STATES_ID) 
        references RUSPPVD.STATES;

alter table RUSPPVD.TRNSMSG 
        add constraint FK_2971725B 
        foreign key (ELMFMT_ID) 
        references RUSPPVD.ELMFMT;

alter table RUSPPVD.TRNSMSG 
        add constraint FK_E35BA703 
        foreign key (EMSG_ID) 
        references RUSPPVD.EMSG;

alter table RUSPPVD.TRNSMSG 
        add constraint FK_2783BD11 
        foreign key (TLGAFTN_ID) 
        references RUSPPVD.TLGAFTN;

alter table RUSPPVD.TRNSMSG 
        add constraint FK_3445DC5C 
        foreign key (TRNSUSER_ID) 
        references RUSPPVD.TRNSUSER;

alter table RUSPPVD.TRNSUSER 
        add constraint FK_66136F7B 
        foreign key (CONTRELM_ID) 
        references RUSPPVD.CONTRELM;

alter table RUSPPVD.TRNSUSER 
        add constraint FK_DD82F923 
        foreign key (RDXSESS_ID) 
        references RUSPPVD.RDXSESS;

alter table RUSPPVD.TRNSUSER 
        add constraint FK_26E1FE70 
        foreign key (DATA_TRNSUSER_ID) 
        references RUSPPVD.TRNSUSER;

alter table RUSPPVD.USERCLIENTGRP 
        add constraint FK_2B5670CE 
        foreign key (CLIENTGRP_ID) 
        references RUSPPVD.CLIENTGRP;

alter table RUSPPVD.USEREADDRESS 
        add constraint FK_1341FA5D 
        foreign key (EADDRESS_ID) 
        references RUSPPVD.EADDRESS;

alter table RUSPPVD.WEBADRES 
        add constraint FK_7F1019FC 
        foreign key (COMMTECH_ID) 
        references RUSPPVD.COMMTECH;

alter table RUSPPVD.WEBADRES 
        add constraint FK_CDF0BB86 
        foreign key (WEBUSERS_ID) 
        references RUSPPVD.WEBUSERS;

alter table RUSPPVD.WEBUSERS 
        add constraint FK_DE1E11C7 
        foreign key (WEBUSERTYPE_ID) 
        references RUSPPVD.WEBUSERTYPE;

alter table PTAPPVD.ROUTECOMP_STRATEG 
        add constraint FK_ADCA63E0 
        foreign key (PLANS_ID) 
        references PTAPPVD.PLANS_STRATEG;

alter table PTAPPVD.ROUTECOMP_STRATEG 
        add constraint FK_AA2FF503 
        foreign key (PLANSTS_ID) 
        references PTAPPVD.PLANSTS;

alter table PTAPPVD.PLANS_STRATEG 
        add constraint FK_E92D5C03 
        foreign key (PLANSTS_ID) 
        references PTAPPVD.PLANSTS;

alter table PTAPPVD.ROUTECOMP_TACTIC 
        add constraint FK_8C4BA2F7 
        foreign key (PLANS_ID) 
        references PTAPPVD.PLANS_TACTIC;

alter table PTAPPVD.SCHED_ALTERNATE_ACFT 
        add constraint FK_591B3C5C 
        foreign key (RPL_ID) 
        references PTAPPVD.SCHED_RPL;

alter table PTAPPVD.SCHED_IN_RPL 
        add constraint FK_257D9238 
        foreign key (RPL_FILES_ID) 
        references PTAPPVD.SCHED_RPL_FILES;

alter table PTAPPVD.SCHED_RPL 
        add constraint FK_80FA80D6 
        foreign key (PRDRPL_ID) 
        references RUSPPVD.PRDRPL;

alter table PTAPPVD.SCHED_RPL 
        add constraint FK_A46C29DE 
        foreign key (ACFTHIST_ID) 
        references RUSPPVD.ACFTHIST;

alter table PTAPPVD.SCHED_RPL 
        add constraint FK_D7320792 
        foreign key (AIRLHIST_ID) 
        references RUSPPVD.AIRLHIST;

alter table PTAPPVD.SCHED_RPL 
        add constraint FK_6AA868DB 
        foreign key (DEP_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table PTAPPVD.SCHED_RPL 
        add constraint FK_69CAA2C6 
        foreign key (DEST_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table PTAPPVD.SCHED_RPL 
        add constraint FK_4FBAF87C 
        foreign key (BEGIN_APRTHIST_ID) 
        references RUSPPVD.APRTHIST;

alter table PTAPPVD.SCHED_RPL 
        add constraint FK_144369A4 
        foreign key (PLANSTATUS) 
        references RUSPPVD.PLANSTS;

alter table PTAPPVD.SCHED_RPL 
        add constraint FK_16C9D3F0 
        foreign key (RPL_RPL_ID) 
        references PTAPPVD.SCHED_RPL;

alter table PTAPPVD.SCHED_RPL 
        add constraint FK_A70DB2D5 
        foreign key (RPL_HIST_ID) 
        references PTAPPVD.SCHED_RPL;

alter table PTAPPVD.SCHED_RPL_ROUTECOMP 
        add constraint FK_871FE37D 
        foreign key (RPL_ID) 
        references PTAPPVD.SCHED_RPL;

alter table PTAPPVD.SCHED_PORTS_TECHNICAL 
        add constraint FK_30DC0599 
        foreign key (RPL_ROUTE_ID) 
        references PTAPPVD.SCHED_RPL_ROUTE;

alter table PTAPPVD.SCHED_RPLARCH 
        add constraint FK_B24562EA 
        foreign key (RPL_RPLARCH_ID) 
        references PTAPPVD.SCHED_RPLARCH;

alter table PTAPPVD.SCHED_RPL_ROUTE 
        add constraint FK_F8FCE6C7 
        foreign key (IN_GATEWAYS_ID) 
        references RUSPPVD.PNTHIST;

alter table PTAPPVD.SCHED_RPL_ROUTE 
        add constraint FK_E136FFEC 
        foreign key (OUT_GATEWAYS_ID) 
        references RUSPPVD.PNTHIST;

alter table PTAPPVD.SCHED_RPL_ROUTE 
        add constraint FK_F9442ED5 
        foreign key (RPL_ID) 
        references PTAPPVD.SCHED_RPL;

alter table PTAPPVD.SCHED_RPL_ROUTE 
        add constraint FK_7241BF45 
        foreign key (PNTHIST_IN_ID) 
        references RUSPPVD.PNTHIST;

alter table PTAPPVD.SCHED_RPL_ROUTE 
        add constraint FK_3047C136 
        foreign key (PNTHIST_OUT_ID) 
        references RUSPPVD.PNTHIST;

alter table PTAPPVD.PLANS_TLG 
        add constraint FK_F106F247 
        foreign key (PLANS_ID) 
        references PTAPPVD.PLANS_TACTIC;

alter table PTAPPVD.PLANS_TLG 
        add constraint FK_C6E7E44F 
        foreign key (TELEGRAM_ID) 
        references PTAPPVD.TELEGRAM;

alter table PTAPPVD.METEO_CALC 
        add constraint FK_71298CD1 
        foreign key (MCONF_ID) 
        references PTAPPVD.METEO_CONFIG;

alter table PTAPPVD.METEO_CALC 
        add constraint FK_C5423670 
        foreign key (CELL_ID) 
        references PTAPPVD.CELLS;

alter table PTAPPVD.METEO_STAT 
        add constraint FK_86EFD412 
        foreign key (MCONF_ID) 
        references PTAPPVD.METEO_CONFIG;

alter table PTAPPVD.METEO_STAT 
        add constraint FK_C7EA6931 
        foreign key (CELL_ID) 
        references PTAPPVD.CELLS;

alter table PTAPPVD.METEO_CLIM 
        add constraint FK_43D4A480 
        foreign key (MCONF_ID) 
        references PTAPPVD.METEO_CONFIG;

alter table PTAPPVD.METEO_CLIM 
        add constraint FK_193D086B 
        foreign key (CELL_ID) 
        references PTAPPVD.CELLS;

alter table PTAPPVD.METEO_DATA 
        add constraint FK_33BAB23F 
        foreign key (MCONF_ID) 
        references PTAPPVD.METEO_CONFIG;

alter table PTAPPVD.METEO_DATA 
        add constraint FK_A675BEE9 
        foreign key (CELL_ID) 
        references PTAPPVD.CELLS;

alter table PTAPPVD.METEO_TST_DATA 
        add constraint FK_9955150C 
        foreign key (MCONF_ID) 
        references PTAPPVD.METEO_TST_CONFIG;

alter table PTAPPVD.METEO_TST_DATA 
        add constraint FK_CEC06148 
        foreign key (CELL_ID) 
        references PTAPPVD.CELLS;

create sequence PTAPPVD.PLANTIMES_S_SEQUENCE;

create sequence PTAPPVD.PLANS_S_SEQUENCE;

create sequence PTAPPVD.PLANS_T_SEQUENCE;

create sequence PTAPPVD.PLANTIMES_T_SEQUENCE;

create sequence PTAPPVD.SCHED_ALTERNATE_ACFT_SEQUENCE;

create sequence PTAPPVD.SCHED_RPL_SEQUENCE;

create sequence PTAPPVD.SCHED_RPL_ROUTECOMP_T_SEQUENCE;

create sequence PTAPPVD.SCHED_PORTS_TECHNICAL_SEQUENCE;

create sequence PTAPPVD.SCHED_RPL_ROUTE_SEQUENCE;

create sequence PTAPPVD.TELEGRAM_SEQUENCE;

create sequence PTAPPVD.METEO_CLIM_PK_SEQ;

create sequence PTAPPVD.METEO_DATA_PK_SEQ;

create sequence PTAPPVD.METEO_TST_DATA_PK_SEQ;
