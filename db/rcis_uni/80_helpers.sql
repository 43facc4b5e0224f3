-- The generic helpers' state-wide tables and procedures (clscommonfun, clscommonfunfaq, clsCommonFunctions).

-- Errors the pages note (funInsertError) and the message text per error code.
CREATE TABLE IF NOT EXISTS error_details ();
ALTER TABLE error_details ADD COLUMN IF NOT EXISTS login_id text, ADD COLUMN IF NOT EXISTS form_name text,
  ADD COLUMN IF NOT EXISTS date_time timestamp, ADD COLUMN IF NOT EXISTS error_code text, ADD COLUMN IF NOT EXISTS error_dtls text;
CREATE TABLE IF NOT EXISTS error_master ();
ALTER TABLE error_master ADD COLUMN IF NOT EXISTS error_code text, ADD COLUMN IF NOT EXISTS error_mar text;

-- A user's signing token and machine registrations; a history copy keeps them before a change (same columns).
CREATE TABLE IF NOT EXISTS dsc_tokenmaster ();
ALTER TABLE dsc_tokenmaster ADD COLUMN IF NOT EXISTS sevarth_id text;
CREATE TABLE IF NOT EXISTS dsc_tokenmaster_history ();
ALTER TABLE dsc_tokenmaster_history ADD COLUMN IF NOT EXISTS sevarth_id text;
CREATE TABLE IF NOT EXISTS mac_master ();
ALTER TABLE mac_master ADD COLUMN IF NOT EXISTS sevarth_id text;
CREATE TABLE IF NOT EXISTS mac_master_history ();
ALTER TABLE mac_master_history ADD COLUMN IF NOT EXISTS sevarth_id text;

-- 1 when the first date is later than the second, 0 when they are the same day, -1 when it is earlier.
CREATE OR REPLACE FUNCTION sp_compare_dates(date1 text, date2 text) RETURNS integer LANGUAGE sql AS $$
  SELECT sign(date1::date - date2::date)::integer
$$;

-- The rows of a register for a village and a year (column year); clsCommonFunctions passes the previous year, clsFrom1A
-- the year. The same function (signature and result) as the form 1A area lays, so that either file may load last.
CREATE OR REPLACE FUNCTION sp_get_count(para_schema_name text, para_table_name text, para_ccode text, para_year text DEFAULT NULL,
  para_prev_year text DEFAULT NULL) RETURNS refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
  OPEN c FOR EXECUTE format('SELECT count(*) FROM %I.%I WHERE ccode = %L AND year = %L', para_schema_name, para_table_name,
    para_ccode, coalesce(para_year, para_prev_year));
  RETURN c;
END $$;
