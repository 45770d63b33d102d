-- PostgreSQL equivalents of the Oracle database-side objects that 014 Zentenor's given SQL calls
-- (Zentenor.Navigation.OracleDBAConnection, Atfcm.AtfcmConnection, DraviTia.OracleDBAConnection with 011's
-- statistics window, through the Devart stand-in in stubs/Devart.Data.Oracle or through NHibernate).
-- Loaded by db/postgres-setup.sh after oracle_pg.sql (which drops and re-creates the schemas RUSPPVD,
-- PTAPPVD, NORIS), as the role ptappvd.
SET client_min_messages = warning;

-- Oracle keeps flags in NUMBER(1) and the given SQL compares them with numbers (ISDELETE = 0);
-- the NHibernate mappings made those columns boolean.
CREATE OR REPLACE FUNCTION public.ora_bool_eq_int(boolean, integer) RETURNS boolean
  LANGUAGE sql IMMUTABLE AS 'SELECT $1::int = $2';
CREATE OR REPLACE FUNCTION public.ora_bool_ne_int(boolean, integer) RETURNS boolean
  LANGUAGE sql IMMUTABLE AS 'SELECT $1::int <> $2';
CREATE OR REPLACE FUNCTION public.ora_int_eq_bool(integer, boolean) RETURNS boolean
  LANGUAGE sql IMMUTABLE AS 'SELECT $1 = $2::int';
DROP OPERATOR IF EXISTS public.= (boolean, integer);
DROP OPERATOR IF EXISTS public.<> (boolean, integer);
DROP OPERATOR IF EXISTS public.= (integer, boolean);
CREATE OPERATOR public.= (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = public.ora_bool_eq_int, NEGATOR = OPERATOR(public.<>));
CREATE OPERATOR public.<> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = public.ora_bool_ne_int, NEGATOR = OPERATOR(public.=));
CREATE OPERATOR public.= (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = public.ora_int_eq_bool);

-- Oracle's one-row table
CREATE OR REPLACE VIEW public.dual AS SELECT 'X'::varchar(1) AS dummy;

-- Oracle's INSTR(string, substring): 1-based position, 0 when absent (MeteoDataConnection.loadMconf)
CREATE OR REPLACE FUNCTION public.instr(text, text) RETURNS integer
  LANGUAGE sql IMMUTABLE AS 'SELECT strpos($1, $2)';

-- Aircraft performance categories (ImportAircrafts): not in 025's mappings
CREATE TABLE PTAPPVD.ACFTCATP (
    ACFTCATP_ID numeric NOT NULL PRIMARY KEY,
    INITIAL_TYPE varchar(4000),
    CRUISE_SPD numeric, NORM_CRUISE_LVL numeric, MAX_IAS numeric, MIN_IAS numeric, V0 numeric,
    CLLVL1 numeric, CLGRADIENT1 numeric, CLIAS1 numeric, CLVY1 numeric,
    CLLVL2 numeric, CLGRADIENT2 numeric, CLIAS2 numeric, CLVY2 numeric,
    CLLVL3 numeric, CLGRADIENT3 numeric, CLIAS3 numeric, CLVY3 numeric,
    CLLVL4 numeric, CLGRADIENT4 numeric, CLIAS4 numeric, CLVY4 numeric,
    CLLVL5 numeric, CLGRADIENT5 numeric, CLIAS5 numeric, CLVY5 numeric,
    VP numeric,
    DSLVL1 numeric, DSGRADIENT1 numeric, DSIAS1 numeric, DSVY1 numeric,
    DSLVL2 numeric, DSGRADIENT2 numeric, DSIAS2 numeric, DSVY2 numeric,
    DSLVL3 numeric, DSGRADIENT3 numeric, DSIAS3 numeric, DSVY3 numeric,
    DSLVL4 numeric, DSGRADIENT4 numeric, DSIAS4 numeric, DSVY4 numeric,
    DSLVL5 numeric, DSGRADIENT5 numeric, DSIAS5 numeric, DSVY5 numeric
);
-- aircraft type -> performance category
CREATE TABLE PTAPPVD.ACFTCAT (
    AIRCRAFT_ID numeric NOT NULL,
    ACFTCATP_ID numeric NOT NULL,
    PRIMARY KEY (AIRCRAFT_ID, ACFTCATP_ID)
);
-- performance category by cruising speed range
CREATE TABLE PTAPPVD.ACFTCATK (
    ACFTCATK_ID numeric NOT NULL PRIMARY KEY,
    ACFTCATP_ID numeric NOT NULL,
    KMIN numeric,
    KMAX numeric,
    ISDELETE numeric
);

-- Segment between the points of two point-history records (Upload)
CREATE OR REPLACE FUNCTION PTAPPVD.GET_SEGMENTID_FROM_PNTHISTID(p_pnthist1 numeric, p_pnthist2 numeric)
  RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT s.SEGMENTS_ID
      FROM RUSPPVD.SEGMENTS s, RUSPPVD.PNTHIST h1, RUSPPVD.PNTHIST h2
     WHERE h1.PNTHIST_ID = p_pnthist1 AND h2.PNTHIST_ID = p_pnthist2
       AND ((s.POINTS1_ID = h1.POINTS_ID AND s.POINTS2_ID = h2.POINTS_ID)
         OR (s.POINTS1_ID = h2.POINTS_ID AND s.POINTS2_ID = h1.POINTS_ID))
     ORDER BY s.SEGMENTS_ID LIMIT 1
$$;

-- Package PKG_OPVD_ALL_STAGES: a schema of that name, so PKG_OPVD_ALL_STAGES.F(..) calls F.
DROP SCHEMA IF EXISTS PKG_OPVD_ALL_STAGES CASCADE;
CREATE SCHEMA PKG_OPVD_ALL_STAGES;

-- Sector load over one day (AtfcmConnection.GetSectorLoads): for every step of p_step minutes from
-- the start of p_date, the number of tactical plans inside the sector during that interval. A plan is
-- inside from the time its route enters the sector (ROUTECOMP_TACTIC.SECTOR_IN_ID) until the time it
-- leaves it (SECTOR_OUT_ID; the entry time when no exit is recorded). Only intervals with a load are
-- returned: CHR_00 the sector id, NBR_00 the load, NBR_01 the interval start in minutes from midnight.
CREATE OR REPLACE FUNCTION PKG_OPVD_ALL_STAGES.GETSECTORLOADS_TBL(p_sector numeric, p_date timestamp, p_step numeric)
  RETURNS TABLE (CHR_00 varchar, NBR_00 numeric, NBR_01 numeric)
  LANGUAGE sql STABLE AS $$
    WITH stay AS (
        SELECT r.PLANS_ID,
               MIN(r.POINTTIME) FILTER (WHERE r.SECTOR_IN_ID = p_sector) AS t_in,
               MAX(r.POINTTIME) FILTER (WHERE r.SECTOR_OUT_ID = p_sector) AS t_out
          FROM PTAPPVD.ROUTECOMP_TACTIC r
          JOIN PTAPPVD.PLANS_TACTIC p ON p.PLANS_ID = r.PLANS_ID AND p.ISDELETE IS NOT TRUE
         WHERE p_sector IN (r.SECTOR_IN_ID, r.SECTOR_OUT_ID)
         GROUP BY r.PLANS_ID
    ), steps AS (
        SELECT m::numeric AS minute,
               date_trunc('day', p_date) + m * interval '1 minute' AS i_begin,
               date_trunc('day', p_date) + (m + p_step) * interval '1 minute' AS i_end
          FROM generate_series(0, 24 * 60 - 1, p_step::int) AS m
    )
    SELECT p_sector::varchar, COUNT(*)::numeric, s.minute
      FROM steps s JOIN stay t
        ON t.t_in IS NOT NULL AND t.t_in < s.i_end AND COALESCE(t.t_out, t.t_in) >= s.i_begin
     GROUP BY s.minute
     ORDER BY s.minute
$$;

-- DraviTia statistics (011 StatisticsMainForm, 014 DraviTia.OracleDBAConnection): the look-ups its given
-- SQL reads, over the tables that hold them.
-- airline histories: A_ID the airline, H_ID its history record (PLANARCH.CALC_AIRLHIST_ID), name, codes, validity
CREATE OR REPLACE VIEW RUSPPVD.VCSR_AK_RANGE AS
  SELECT a.AIRLINES_ID AS A_ID, h.AIRLHIST_ID AS H_ID, h.NAMERUS AS H_NMRUS, h.ICAORUS3 AS H_ICRUSCOD,
         h.ICAOLAT3 AS H_ICLATCOD, h.AIRLBEGINDATE AS H_BGD, h.ENDDATE AS H_END
    FROM RUSPPVD.AIRLINES a JOIN RUSPPVD.AIRLHIST h ON h.AIRLINES_ID = a.AIRLINES_ID;
-- airport histories (PLANARCH.DEP_/FACTDEST_APRTHIST_ID): A_ID the airport, its name, codes and state
CREATE OR REPLACE VIEW RUSPPVD.VCSR_AIRPORTS AS
  SELECT h.APRTHIST_ID AS H_ID, a.AIRPORTS_ID AS A_ID, a.NAMERUS AS A_NMRUS, h.ICAORUS4 AS H_ICRUS,
         h.ICAOLAT4 AS H_ICLAT, s.STATES_ID AS S_STID
    FROM RUSPPVD.AIRPORTS a JOIN RUSPPVD.APRTHIST h ON h.AIRPORTS_ID = a.AIRPORTS_ID
    JOIN RUSPPVD.STATES s ON s.STATES_ID = a.STATES_ID;
-- airport histories with the airport's town
CREATE OR REPLACE VIEW RUSPPVD.VCSR_AIRPORTS_TOWN AS
  SELECT h.APRTHIST_ID AS H_ID, a.AIRPORTS_ID AS A_ID, t.TOWN_ID AS T_ID
    FROM RUSPPVD.AIRPORTS a JOIN RUSPPVD.APRTHIST h ON h.AIRPORTS_ID = a.AIRPORTS_ID
    JOIN RUSPPVD.TOWN t ON t.TOWN_ID = a.TOWN_ID;
-- archived plans and their route components (025's PlansArch, RoutecompArch, which
-- ConfigurationHelper does not map): the columns the sector and airway-segment readers read
create table PTAPPVD.PLANS_ARCH (
        PLANS_ID numeric not null,
       FLY_DATE timestamp,
       ISDOMINTAIRL boolean,
       ISINTERFLIGHT boolean,
       ISZONEIN boolean,
       ISTRANSIT boolean,
       EXECUTIONPLAN int4,
       TYPEFLIGHT varchar(4000),
       ISDELETE boolean,
       primary key (PLANS_ID)
    );
create table PTAPPVD.ROUTECOMP_ARCH (
        PLANTIMES_ID numeric not null,
       PLANS_ID numeric,
       SEGMENTS_ID numeric,
       SECTOR_IN_ID numeric,
       primary key (PLANTIMES_ID)
    );
-- Form 4 of the pairs of states (ZENDALOR_states) and of towns (ZENDALOR_town), StatisticsMainForm.
-- ReadForm_4_Un2: the plans of the period, not deleted, between an airport of p_id1 and one of p_id2
-- (either way), as forms 1-3 of those pairs count them (ReadForm12_x, ReadForm13_x); p_code 0 all,
-- 51 РАК (ISDOMINTAIRL 0), 52 РАК international (and ISINTERFLIGHT 1), 53 ИАК (ISDOMINTAIRL 1).
-- ZENDALOR_between: the count between the airports (APRTHIST ids) p_h1 and those of p_h2, by the rule above.
CREATE OR REPLACE FUNCTION PTAPPVD.ZENDALOR_between(p_date1 date, p_date2 date, p_code numeric, p_h1 numeric[], p_h2 numeric[])
  RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT count(*)::numeric FROM RUSPPVD.PLANARCH p
     WHERE p.ISDELETE = false AND p.FLY_DATE BETWEEN p_date1 AND p_date2
       AND (p.DEP_APRTHIST_ID = ANY (p_h1) AND p.FACTDEST_APRTHIST_ID = ANY (p_h2)
         OR p.DEP_APRTHIST_ID = ANY (p_h2) AND p.FACTDEST_APRTHIST_ID = ANY (p_h1))
       AND (p_code = 0 OR p_code IN (51, 52) AND NOT p.ISDOMINTAIRL AND (p_code = 51 OR p.ISINTERFLIGHT)
            OR p_code = 53 AND p.ISDOMINTAIRL)
$$;
CREATE OR REPLACE FUNCTION PTAPPVD.ZENDALOR_states(p_date1 date, p_date2 date, p_code numeric, p_id1 numeric, p_id2 numeric)
  RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT PTAPPVD.ZENDALOR_between(p_date1, p_date2, p_code,
      ARRAY(SELECT H_ID FROM RUSPPVD.VCSR_AIRPORTS WHERE S_STID = p_id1), ARRAY(SELECT H_ID FROM RUSPPVD.VCSR_AIRPORTS WHERE S_STID = p_id2))
$$;
CREATE OR REPLACE FUNCTION PTAPPVD.ZENDALOR_town(p_date1 date, p_date2 date, p_code numeric, p_id1 numeric, p_id2 numeric)
  RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT PTAPPVD.ZENDALOR_between(p_date1, p_date2, p_code,
      ARRAY(SELECT H_ID FROM RUSPPVD.VCSR_AIRPORTS_TOWN WHERE T_ID = p_id1), ARRAY(SELECT H_ID FROM RUSPPVD.VCSR_AIRPORTS_TOWN WHERE T_ID = p_id2))
$$;
