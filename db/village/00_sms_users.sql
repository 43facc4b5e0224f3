-- SMS bookkeeping, status queries and users (clsSMSHandler, ClassStatusQuery, clsUserCreation, clsUserRegister).
-- Loads first of the village files: clsUserCreation/clsUserRegister.funInsertOfficeMastDetails insert into m_officermast
-- by position (username, ccode, district_code, taluka_code, user_type).
CREATE TABLE IF NOT EXISTS m_officermast ();
ALTER TABLE m_officermast ADD COLUMN IF NOT EXISTS username text, ADD COLUMN IF NOT EXISTS ccode text,
  ADD COLUMN IF NOT EXISTS district_code text, ADD COLUMN IF NOT EXISTS taluka_code text, ADD COLUMN IF NOT EXISTS user_type text;

CREATE TABLE IF NOT EXISTS m_village_census ();
ALTER TABLE m_village_census ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS village_name text,
  ADD COLUMN IF NOT EXISTS district_code text, ADD COLUMN IF NOT EXISTS taluka_code text, ADD COLUMN IF NOT EXISTS mut_no integer,
  ADD COLUMN IF NOT EXISTS village_select text;

CREATE TABLE IF NOT EXISTS fpusers1 ();
ALTER TABLE fpusers1 ADD COLUMN IF NOT EXISTS username text, ADD COLUMN IF NOT EXISTS fullname text,
  ADD COLUMN IF NOT EXISTS user_type text, ADD COLUMN IF NOT EXISTS user_status text, ADD COLUMN IF NOT EXISTS district_code text,
  ADD COLUMN IF NOT EXISTS taluka_code text, ADD COLUMN IF NOT EXISTS order_no text, ADD COLUMN IF NOT EXISTS order_date date,
  ADD COLUMN IF NOT EXISTS remarks text, ADD COLUMN IF NOT EXISTS mobileno text, ADD COLUMN IF NOT EXISTS signimage bytea;

CREATE TABLE IF NOT EXISTS fpusers ();
ALTER TABLE fpusers ADD COLUMN IF NOT EXISTS username text, ADD COLUMN IF NOT EXISTS taluka_code text;

CREATE TABLE IF NOT EXISTS sms_incoming ();
ALTER TABLE sms_incoming ADD COLUMN IF NOT EXISTS mobile_no text, ADD COLUMN IF NOT EXISTS message text,
  ADD COLUMN IF NOT EXISTS status text, ADD COLUMN IF NOT EXISTS date date, ADD COLUMN IF NOT EXISTS request_id bigint;

CREATE TABLE IF NOT EXISTS tblinputentry ();
ALTER TABLE tblinputentry ADD COLUMN IF NOT EXISTS loginid text, ADD COLUMN IF NOT EXISTS documentnumber integer,
  ADD COLUMN IF NOT EXISTS docyear integer, ADD COLUMN IF NOT EXISTS entrydate timestamp, ADD COLUMN IF NOT EXISTS apatrak_ctspatak text,
  ADD COLUMN IF NOT EXISTS mutentry timestamp, ADD COLUMN IF NOT EXISTS noticegen timestamp, ADD COLUMN IF NOT EXISTS censuscode text,
  ADD COLUMN IF NOT EXISTS surveyno text, ADD COLUMN IF NOT EXISTS property_single_multiple text, ADD COLUMN IF NOT EXISTS statusflag text,
  ADD COLUMN IF NOT EXISTS noticedownloadtime timestamp, ADD COLUMN IF NOT EXISTS noticeuploadtime timestamp,
  ADD COLUMN IF NOT EXISTS flag text, ADD COLUMN IF NOT EXISTS uploadflag text, ADD COLUMN IF NOT EXISTS district_code text,
  ADD COLUMN IF NOT EXISTS taluka_code text, ADD COLUMN IF NOT EXISTS mutationno integer;

CREATE TABLE IF NOT EXISTS tblpartydetails ();
ALTER TABLE tblpartydetails ADD COLUMN IF NOT EXISTS documentnumber integer, ADD COLUMN IF NOT EXISTS docyear integer,
  ADD COLUMN IF NOT EXISTS partytype text, ADD COLUMN IF NOT EXISTS firstname text, ADD COLUMN IF NOT EXISTS middlename text,
  ADD COLUMN IF NOT EXISTS surname text;

CREATE TABLE IF NOT EXISTS tblrordetails ();
ALTER TABLE tblrordetails ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS documentnumber integer,
  ADD COLUMN IF NOT EXISTS docyear integer, ADD COLUMN IF NOT EXISTS mutationno integer, ADD COLUMN IF NOT EXISTS pending_mut_flag text,
  ADD COLUMN IF NOT EXISTS numeric_pin integer, ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text,
  ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text,
  ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text;

-- The urban (city survey) village list and the taluka lists of a schema.
CREATE TABLE IF NOT EXISTS basic_info ();
ALTER TABLE basic_info ADD COLUMN IF NOT EXISTS census_code text, ADD COLUMN IF NOT EXISTS division_name text;

CREATE TABLE IF NOT EXISTS m_taluka_census ();
ALTER TABLE m_taluka_census ADD COLUMN IF NOT EXISTS taluka_code text, ADD COLUMN IF NOT EXISTS taluka_name text,
  ADD COLUMN IF NOT EXISTS sch_name text;

CREATE TABLE IF NOT EXISTS m_sro ();
ALTER TABLE m_sro ADD COLUMN IF NOT EXISTS taluka_code text;

-- clsUserRegister.FillDropDownList(DataBaseName, SchemaName, ...) calls the schema's own copy of rcis_uni.spgetallmasterrecord.
CREATE OR REPLACE FUNCTION spgetallmasterrecord(para_column text, para_table text, para_where text DEFAULT '')
RETURNS refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
  OPEN c FOR EXECUTE 'SELECT ' || para_column || ' FROM ' || para_table
    || CASE WHEN coalesce(para_where, '') <> '' THEN ' WHERE ' || para_where ELSE '' END;
  RETURN c;
END $$;
