-- PostgreSQL equivalent of the Oracle view METEO_CERTAIN_INFO that 014's MeteoDataConnection
-- (LoadCertainInfo, LoadMaxMinCellId; used by 021's MeteoSegment, 016's TacticFlightsCorrect) reads:
-- the latest finished forecast (METEO_CONFIG with STATUS containing OK and rows in METEO_DATA), its
-- smallest and largest cell, grid step (NET_TYPE) and forecast date, with one row per forecast hour
-- (HEIGHT null) and one per height (FORECAST null), each in ascending order. 014's sessions go through
-- the Devart stand-in, so LoadCertainInfo reads FORECAST and HEIGHT as int (integer here) and the other
-- numbers as decimal (numeric). Loaded by db/postgres-setup.sh after oracle_pg.sql.
SET client_min_messages = warning;

CREATE OR REPLACE VIEW PTAPPVD.METEO_CERTAIN_INFO AS
WITH cfg AS (
    SELECT c.MCONF_ID, c.NET_TYPE, c.DATE_FORCST
    FROM PTAPPVD.METEO_CONFIG c
    WHERE strpos(c.STATUS, 'OK') > 0
      AND EXISTS (SELECT 1 FROM PTAPPVD.METEO_DATA d WHERE d.MCONF_ID = c.MCONF_ID)
    ORDER BY c.DATE_FORCST DESC, c.MCONF_ID DESC
    LIMIT 1
), data AS (
    SELECT d.* FROM PTAPPVD.METEO_DATA d JOIN cfg ON d.MCONF_ID = cfg.MCONF_ID
), cells AS (
    SELECT min(CELL_ID)::numeric AS MIN_CELL, max(CELL_ID)::numeric AS MAX_CELL FROM data
), vals AS (
    SELECT DISTINCT FORECAST::integer AS FORECAST, NULL::integer AS HEIGHT FROM data
    UNION ALL
    SELECT DISTINCT NULL::integer, HEIGHT::integer FROM data
)
SELECT cfg.MCONF_ID, cells.MIN_CELL, cells.MAX_CELL, vals.FORECAST, vals.HEIGHT, cfg.NET_TYPE, cfg.DATE_FORCST
FROM cfg, cells, vals
ORDER BY vals.FORECAST NULLS LAST, vals.HEIGHT NULLS LAST;
