-- SMS bookkeeping, status queries and users (clsSMSHandler, ClassStatusQuery, clsUserCreation, clsUserRegister).
-- Loads first of rcis_uni: ClassStatusQuery.funInsertMobno inserts into tblmobileno by position
-- (district_code, taluka_code, mobile_no, ctsotalathiflag).
CREATE TABLE IF NOT EXISTS tblmobileno ();
ALTER TABLE tblmobileno ADD COLUMN IF NOT EXISTS district_code text, ADD COLUMN IF NOT EXISTS taluka_code text,
  ADD COLUMN IF NOT EXISTS mobile_no text, ADD COLUMN IF NOT EXISTS ctsotalathiflag text;

-- The tracker's request_id is given by the database (the inserts omit it).
CREATE TABLE IF NOT EXISTS tblsmsglobaltracker ();
ALTER TABLE tblsmsglobaltracker ADD COLUMN IF NOT EXISTS request_id bigserial, ADD COLUMN IF NOT EXISTS mobileno text,
  ADD COLUMN IF NOT EXISTS district_code text, ADD COLUMN IF NOT EXISTS taluka_code text, ADD COLUMN IF NOT EXISTS message text,
  ADD COLUMN IF NOT EXISTS flag text, ADD COLUMN IF NOT EXISTS ctsotalathiflag text;

CREATE TABLE IF NOT EXISTS tblloginmaster ();
ALTER TABLE tblloginmaster ADD COLUMN IF NOT EXISTS loginid text, ADD COLUMN IF NOT EXISTS loginpassword text,
  ADD COLUMN IF NOT EXISTS usertype text, ADD COLUMN IF NOT EXISTS distcode text;

CREATE TABLE IF NOT EXISTS fpusers1 ();
ALTER TABLE fpusers1 ADD COLUMN IF NOT EXISTS servarthid text, ADD COLUMN IF NOT EXISTS fullname text,
  ADD COLUMN IF NOT EXISTS user_type text, ADD COLUMN IF NOT EXISTS user_status text, ADD COLUMN IF NOT EXISTS order_no text,
  ADD COLUMN IF NOT EXISTS order_date date, ADD COLUMN IF NOT EXISTS remarks text, ADD COLUMN IF NOT EXISTS mobileno text,
  ADD COLUMN IF NOT EXISTS marathiname text, ADD COLUMN IF NOT EXISTS district_code text, ADD COLUMN IF NOT EXISTS taluka_code text;

CREATE TABLE IF NOT EXISTS m_district_census ();
ALTER TABLE m_district_census ADD COLUMN IF NOT EXISTS district_code text, ADD COLUMN IF NOT EXISTS district_name text,
  ADD COLUMN IF NOT EXISTS jdrcode text, ADD COLUMN IF NOT EXISTS db_name text;

CREATE TABLE IF NOT EXISTS m_taluka_census ();
ALTER TABLE m_taluka_census ADD COLUMN IF NOT EXISTS district_code text, ADD COLUMN IF NOT EXISTS taluka_code text,
  ADD COLUMN IF NOT EXISTS taluka_name text, ADD COLUMN IF NOT EXISTS sch_name text, ADD COLUMN IF NOT EXISTS sch_name1 text;

CREATE TABLE IF NOT EXISTS basic_info ();
ALTER TABLE basic_info ADD COLUMN IF NOT EXISTS dist_cd text, ADD COLUMN IF NOT EXISTS ctso_cd text,
  ADD COLUMN IF NOT EXISTS ctso_name text, ADD COLUMN IF NOT EXISTS sch_name text;

CREATE TABLE IF NOT EXISTS m_sro ();
ALTER TABLE m_sro ADD COLUMN IF NOT EXISTS taluka_code text;
