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
