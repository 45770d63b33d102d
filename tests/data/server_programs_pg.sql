-- small route network: two airports, two points, one airway; one aircraft type with its performance category,
-- one airline; one scheduled RPL; one tactic plan with its computed route not yet corrected with meteo
DELETE FROM ptappvd.routecomp_tactic WHERE plans_id = 2001;
DELETE FROM ptappvd.meteo_data WHERE mconf_id = 901;
DELETE FROM ptappvd.meteo_config WHERE mconf_id = 901;
DELETE FROM ptappvd.plans_tactic WHERE plans_id = 2001;
DELETE FROM ptappvd.acftcat WHERE aircraft_id = 1;
DELETE FROM ptappvd.acftcatp WHERE acftcatp_id = 1;
DELETE FROM ptappvd.sched_rpl_routecomp WHERE rpl_id = 1001;
DELETE FROM ptappvd.sched_rpl_route WHERE rpl_route_id = 1101;
DELETE FROM ptappvd.sched_rpl WHERE rpl_id = 1001;
DELETE FROM rusppvd.rulelevl WHERE rulelevl_id IN (451, 452);
DELETE FROM rusppvd.airwsegm WHERE airwsegm_id IN (401, 402, 403);
DELETE FROM rusppvd.segments WHERE segments_id IN (501, 502, 503);
DELETE FROM rusppvd.sid WHERE sid_id = 801;
DELETE FROM rusppvd.star WHERE star_id = 802;
DELETE FROM rusppvd.runway WHERE runway_id IN (811, 812);
DELETE FROM rusppvd.rnwchr WHERE rnwchr_id IN (821, 822);
DELETE FROM rusppvd.airways WHERE airways_id = 301;
DELETE FROM rusppvd.pnthist WHERE pnthist_id BETWEEN 201 AND 204;
DELETE FROM rusppvd.points WHERE points_id BETWEEN 101 AND 104;
DELETE FROM rusppvd.aprthist WHERE aprthist_id IN (11, 12);
DELETE FROM rusppvd.airports WHERE airports_id IN (1, 2);
DELETE FROM rusppvd.acfthist WHERE acfthist_id = 601;
DELETE FROM rusppvd.airlhist WHERE airlhist_id = 701;
DELETE FROM rusppvd.aircraft WHERE aircraft_id = 1;
DELETE FROM rusppvd.airlines WHERE airlines_id = 1;
INSERT INTO rusppvd.aircraft (aircraft_id, namelat, namerus, maximumweight, cruisingspeed, rangeapplied, maxflylevel, ascendrate, descendrate, turbulencecat, landingspeed, begindate, enddate, isdelete) VALUES
 (1, 'A320', 'А320', 78000, 830, 6000, 12000, 10, 10, 'M', 250, '2000-01-01', '2099-12-31', false);
INSERT INTO ptappvd.acftcatp (acftcatp_id, initial_type, cruise_spd, norm_cruise_lvl, max_ias, min_ias, v0, cllvl1, clgradient1, clias1, clvy1, cllvl2, clgradient2, clias2, clvy2, vp, dslvl1, dsgradient1, dsias1, dsvy1, dslvl2, dsgradient2, dsias2, dsvy2) VALUES
 (1, 'A320', 830, 10100, 320, 200, 250, 3000, 5, 250, 12, 12000, 3, 290, 8, 250, 6000, 3, 280, 10, 0, 4, 250, 8);
INSERT INTO ptappvd.acftcat (aircraft_id, acftcatp_id) VALUES (1, 1);
INSERT INTO rusppvd.airlines (airlines_id, namelat, fullnamelat) VALUES (1, 'AEROFLOT', 'Aeroflot');
INSERT INTO rusppvd.airports (airports_id, namerus, namelat, fullnamerus) VALUES (1, 'Шереметьево', 'Sheremetyevo', 'Москва (Шереметьево)'), (2, 'Пулково', 'Pulkovo', 'Санкт-Петербург (Пулково)');
INSERT INTO rusppvd.aprthist (aprthist_id, airports_id, portbegindate, enddate, icaolat4, icaorus4, isdelete) VALUES
 (11, 1, '2000-01-01', '2099-12-31', 'UUEE', 'УУЕЕ', false), (12, 2, '2000-01-01', '2099-12-31', 'ULLI', 'УЛЛИ', false);
INSERT INTO rusppvd.points (points_id, airports_id, namelat, namerus, latitude, longitude, isacp) VALUES
 (101, 1, 'UUEE', 'УУЕЕ', 201480, 134700, true), (102, 2, 'ULLI', 'УЛЛИ', 215280, 108960, true),
 (103, null, 'ABADA', 'АБАДА', 205200, 126000, false), (104, null, 'BEKAS', 'БЕКАС', 210600, 115200, false);
INSERT INTO rusppvd.pnthist (pnthist_id, points_id, pntbegindate, enddate, icaolat6, icaorus6, namerus, isdelete, isacp, latitude, longitude) VALUES
 (201, 101, '2000-01-01', '2099-12-31', 'UUEE', 'УУЕЕ', 'Шереметьево', false, true, 201480, 134700),
 (202, 102, '2000-01-01', '2099-12-31', 'ULLI', 'УЛЛИ', 'Пулково', false, true, 215280, 108960),
 (203, 103, '2000-01-01', '2099-12-31', 'ABADA', 'АБАДА', 'АБАДА', false, false, 205200, 126000),
 (204, 104, '2000-01-01', '2099-12-31', 'BEKAS', 'БЕКАС', 'БЕКАС', false, false, 210600, 115200);
INSERT INTO rusppvd.segments (segments_id, points1_id, points2_id, distance) VALUES (501, 103, 104, 222);
INSERT INTO rusppvd.airways (airways_id, icaolat6, icaorus6, namerus, waytype, begindate, enddate) VALUES (301, 'B999', 'Б999', 'Б999', '1', '2000-01-01', '2099-12-31');
INSERT INTO rusppvd.airwsegm (airwsegm_id, airways_id, segments_id, segmentno, begindate, enddate, isdelete) VALUES (401, 301, 501, 1, '2000-01-01', '2099-12-31', false);
-- a runway at each airport; SID ABA1A from UUEE's runway to ABADA (climb up to 1500 m), STAR BEK1B from BEKAS
-- to ULLI's runway (descent down to 600 m): one segment each, with its level rule
INSERT INTO rusppvd.rnwchr (rnwchr_id, airports_id, runwaywidth, runwaylength) VALUES (821, 1, 60, 3700), (822, 2, 60, 3780);
INSERT INTO rusppvd.runway (runway_id, airports_id, rnwchr_id, runwaycodelat, runwaycoderus, begindate, enddate, isdelete) VALUES
 (811, 1, 821, '07L', '07Л', '2000-01-01', '2099-12-31', false), (812, 2, 822, '28R', '28П', '2000-01-01', '2099-12-31', false);
INSERT INTO rusppvd.sid (sid_id, runway_id, icaolat6, icaorus6, namerus, effectdate, expirydate) VALUES (801, 811, 'ABA1A', 'АБА1А', 'АБАДА 1А', '2000-01-01', '2099-12-31');
INSERT INTO rusppvd.star (star_id, runway_id, icaolat6, icaorus6, namerus, effectdate, expirydate) VALUES (802, 812, 'BEK1B', 'БЕК1Б', 'БЕКАС 1Б', '2000-01-01', '2099-12-31');
INSERT INTO rusppvd.segments (segments_id, points1_id, points2_id) VALUES (502, 101, 103), (503, 104, 102);
INSERT INTO rusppvd.airwsegm (airwsegm_id, sid_id, star_id, segments_id, segmentno, begindate, enddate, isdelete) VALUES
 (402, 801, null, 502, 1, '2000-01-01', '2099-12-31', false), (403, null, 802, 503, 1, '2000-01-01', '2099-12-31', false);
INSERT INTO rusppvd.rulelevl (rulelevl_id, airwsegm_id, lowlevel, highlevel, begindate, enddate, isdelete) VALUES
 (451, 402, 0, 1500, '2000-01-01', '2099-12-31', false), (452, 403, 600, 0, '2000-01-01', '2099-12-31', false);
INSERT INTO rusppvd.acfthist (acfthist_id, aircraft_id, acftbegindate, enddate, icaolat4, tacft_type, isarch, isdelete) VALUES (601, 1, '2000-01-01', '2099-12-31', 'A320', 'А320', false, false);
INSERT INTO rusppvd.airlhist (airlhist_id, airlines_id, airlbegindate, enddate, namerus, icaolat3, icaorus3, isdelete) VALUES (701, 1, '2000-01-01', '2099-12-31', 'Аэрофлот', 'AFL', 'АФЛ', false);
INSERT INTO ptappvd.sched_rpl (rpl_id, dep_aprthist_id, dest_aprthist_id, acfthist_id, airlhist_id, flightcode, dep_days, fromdate, untildate, fly_time, dep_time_plan, isdelete) VALUES
 (1001, 11, 12, 601, 701, 'AFL123', '1234567', '2025-01-01', '2027-12-31', '0120', '0900', false);
INSERT INTO ptappvd.sched_rpl_route (rpl_route_id, rpl_id, route_msg, ismainroute, isdelete, flylevel, flylevelunitmark, speed, speedunitmark) VALUES
 (1101, 1001, 'ABADA B999 BEKAS', true, false, 1010, 'S', 830, 'K');
INSERT INTO ptappvd.plans_tactic (plans_id, dep_aprthist_id, dest_aprthist_id, acfttype, acfthist_id, airlhist_id, planfly_date, acft_ident, dep_time_plan, depdatetime, landingtime, field15, isdelete) VALUES
 (2001, 11, 12, 'A320', 601, 701, '2026-01-15', 'AFL124', '0900', '2026-01-15 09:00', '2026-01-15 10:20', 'K0830S1010 ABADA B999 BEKAS', false);
INSERT INTO ptappvd.routecomp_tactic (routecomp_id, plans_id, pnthist_id, latitude, longitude, icaorus6, namerus, speed, altitude, pointtime, iscalcwithmeteo) VALUES
 (3001, 2001, 201, 201480, 134700, 'УУЕЕ', 'Шереметьево', 0, 0, '2026-01-15 09:00', false),
 (3002, 2001, 203, 205200, 126000, 'АБАДА', 'АБАДА', 830, 10100, '2026-01-15 09:20', false),
 (3003, 2001, 204, 210600, 115200, 'БЕКАС', 'БЕКАС', 830, 10100, '2026-01-15 09:50', false),
 (3004, 2001, 202, 215280, 108960, 'УЛЛИ', 'Пулково', 0, 0, '2026-01-15 10:20', false);
-- a finished wind forecast of 2026-01-15 00 UTC (grid step 1.25 degrees, hours 0/6/12/24, heights 0, 9000 and
-- 12000) over the route: a west wind of 20 m/s in every cell from 53.75N 27.5E to 61.25N 40E
INSERT INTO ptappvd.meteo_config (mconf_id, net_type, where_from, receipt_time, date_forcst, status) VALUES
 (901, 1.25, 'TEST', '2026-01-15 01:00', '2026-01-15 00:00', 'OK');
INSERT INTO ptappvd.cells (cell_id, latitude, longitude)
 SELECT 288 * r + c + 1, r * 1.25, c * 1.25 FROM generate_series(43, 49) r, generate_series(22, 32) c ON CONFLICT DO NOTHING;
INSERT INTO ptappvd.meteo_data (md_id, u, v, height, forecast, cell_id, mconf_id)
 SELECT 900000 + row_number() OVER (), 20, 0, h, f, 288 * r + c + 1, 901
 FROM generate_series(43, 49) r, generate_series(22, 32) c, (VALUES (0), (9000), (12000)) hs(h), (VALUES (0), (6), (12), (24)) fs(f);
