-- Village forms, receipts, challans and the login audit (clsForms, clsReport): the tables of a village/taluka schema.
-- Every table is written IF NOT EXISTS + ADD COLUMN IF NOT EXISTS so that other areas' files combine with it.

-- 7/12 holders and areas, the 8A khata register, the village master (shared).
CREATE TABLE IF NOT EXISTS form7_khata ();
ALTER TABLE form7_khata ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text,
  ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text, ADD COLUMN IF NOT EXISTS khata_no text,
  ADD COLUMN IF NOT EXISTS fname text, ADD COLUMN IF NOT EXISTS mname text, ADD COLUMN IF NOT EXISTS lname text, ADD COLUMN IF NOT EXISTS topan_name text,
  ADD COLUMN IF NOT EXISTS total_area_h numeric, ADD COLUMN IF NOT EXISTS potkharaba numeric, ADD COLUMN IF NOT EXISTS marked text;

CREATE TABLE IF NOT EXISTS form7_area ();
ALTER TABLE form7_area ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text,
  ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text, ADD COLUMN IF NOT EXISTS total_area_h numeric,
  ADD COLUMN IF NOT EXISTS net_culti_area_h numeric, ADD COLUMN IF NOT EXISTS na_area_h numeric, ADD COLUMN IF NOT EXISTS potkharaba_a_h numeric,
  ADD COLUMN IF NOT EXISTS potkharaba_b_h numeric;

-- form 8A: the land of each khata, its assessment; dumala='Y' marks alienated (inam) land.
CREATE TABLE IF NOT EXISTS form8a ();
ALTER TABLE form8a ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS khata_no text, ADD COLUMN IF NOT EXISTS pin text,
  ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text,
  ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS total_area_h numeric, ADD COLUMN IF NOT EXISTS total_assessment numeric, ADD COLUMN IF NOT EXISTS dumala text;

-- zp_rate/vp_rate: the zilla and village panchayat cess rates (percent of the assessment), set by clsForms.InsertFormzp.
CREATE TABLE IF NOT EXISTS m_village_census ();
ALTER TABLE m_village_census ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS village_name text,
  ADD COLUMN IF NOT EXISTS zp_rate numeric, ADD COLUMN IF NOT EXISTS vp_rate numeric;

-- Users and the villages given to them (shared with the user classes).
CREATE TABLE IF NOT EXISTS m_officermast ();
ALTER TABLE m_officermast ADD COLUMN IF NOT EXISTS username text, ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS user_type text;
CREATE TABLE IF NOT EXISTS fpusers1 ();
ALTER TABLE fpusers1 ADD COLUMN IF NOT EXISTS username text, ADD COLUMN IF NOT EXISTS fullname text, ADD COLUMN IF NOT EXISTS user_type text,
  ADD COLUMN IF NOT EXISTS mobileno text;
CREATE TABLE IF NOT EXISTS fpusers ();
ALTER TABLE fpusers ADD COLUMN IF NOT EXISTS username text, ADD COLUMN IF NOT EXISTS password text;

-- Logins: the audit of each attempt (sp_login_audit); the session of a login is state-wide (rcis_uni.login_echawadi).
CREATE TABLE IF NOT EXISTS login_audit ();
ALTER TABLE login_audit ADD COLUMN IF NOT EXISTS id serial, ADD COLUMN IF NOT EXISTS user_id text, ADD COLUMN IF NOT EXISTS ip_address text,
  ADD COLUMN IF NOT EXISTS login_status text, ADD COLUMN IF NOT EXISTS operation text, ADD COLUMN IF NOT EXISTS login_time timestamp DEFAULT now();

-- form 4: other (supplementary) demands on a khata.
CREATE TABLE IF NOT EXISTS form4 ();
ALTER TABLE form4 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS year text, ADD COLUMN IF NOT EXISTS khata_no text,
  ADD COLUMN IF NOT EXISTS fname text, ADD COLUMN IF NOT EXISTS mname text, ADD COLUMN IF NOT EXISTS lname text,
  ADD COLUMN IF NOT EXISTS amount numeric, ADD COLUMN IF NOT EXISTS details text;

-- form 8B: each khata's demand for the year (land revenue, non-agricultural assessment, cesses, arrears, excess paid, remission).
CREATE TABLE IF NOT EXISTS form8b ();
ALTER TABLE form8b ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS year text, ADD COLUMN IF NOT EXISTS khata_no text,
  ADD COLUMN IF NOT EXISTS index_no integer, ADD COLUMN IF NOT EXISTS area_type text, ADD COLUMN IF NOT EXISTS jamin_mahsul numeric,
  ADD COLUMN IF NOT EXISTS na_amount numeric, ADD COLUMN IF NOT EXISTS zp_amount numeric, ADD COLUMN IF NOT EXISTS gp_amount numeric,
  ADD COLUMN IF NOT EXISTS thakbaki numeric, ADD COLUMN IF NOT EXISTS jada_vasuli numeric, ADD COLUMN IF NOT EXISTS nuksan numeric;

-- forms 9 and 9A: receipts (book, number, khata, payer, amount) and the challan that remitted them; 9A names the head (content).
CREATE TABLE IF NOT EXISTS form9 ();
ALTER TABLE form9 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS year text, ADD COLUMN IF NOT EXISTS book_no integer,
  ADD COLUMN IF NOT EXISTS receipt_no integer, ADD COLUMN IF NOT EXISTS receipt_date date, ADD COLUMN IF NOT EXISTS khata_no text,
  ADD COLUMN IF NOT EXISTS name text, ADD COLUMN IF NOT EXISTS amount numeric, ADD COLUMN IF NOT EXISTS challan_no integer;
CREATE TABLE IF NOT EXISTS form9a ();
ALTER TABLE form9a ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS year text, ADD COLUMN IF NOT EXISTS book_no integer,
  ADD COLUMN IF NOT EXISTS receipt_no integer, ADD COLUMN IF NOT EXISTS receipt_date date, ADD COLUMN IF NOT EXISTS khata_no text,
  ADD COLUMN IF NOT EXISTS name text, ADD COLUMN IF NOT EXISTS amount numeric, ADD COLUMN IF NOT EXISTS challan_no integer,
  ADD COLUMN IF NOT EXISTS content text;
CREATE TABLE IF NOT EXISTS m_content ();
ALTER TABLE m_content ADD COLUMN IF NOT EXISTS content text;

-- form 10: challans remitting the receipts receipt_from..receipt_to of a form (form_name) to the treasury.
CREATE TABLE IF NOT EXISTS form10 ();
ALTER TABLE form10 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS year text, ADD COLUMN IF NOT EXISTS challan_no integer,
  ADD COLUMN IF NOT EXISTS form_name text, ADD COLUMN IF NOT EXISTS challan_date date, ADD COLUMN IF NOT EXISTS receipt_from integer,
  ADD COLUMN IF NOT EXISTS receipt_to integer, ADD COLUMN IF NOT EXISTS amount numeric;

-- forms 17, 18, 20 and 21: registers by number, document, case (prakaran) and date, and mandal (circle).
CREATE TABLE IF NOT EXISTS form17 ();
ALTER TABLE form17 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS year text, ADD COLUMN IF NOT EXISTS num integer,
  ADD COLUMN IF NOT EXISTS details text;
CREATE TABLE IF NOT EXISTS form18 ();
ALTER TABLE form18 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS year text, ADD COLUMN IF NOT EXISTS document_no text,
  ADD COLUMN IF NOT EXISTS details text;
CREATE TABLE IF NOT EXISTS form20 ();
ALTER TABLE form20 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS year text, ADD COLUMN IF NOT EXISTS prakaran_no text,
  ADD COLUMN IF NOT EXISTS entry_date date, ADD COLUMN IF NOT EXISTS details text;
CREATE TABLE IF NOT EXISTS form21 ();
ALTER TABLE form21 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS year text, ADD COLUMN IF NOT EXISTS mandal text,
  ADD COLUMN IF NOT EXISTS mandal_no text, ADD COLUMN IF NOT EXISTS entry_date date, ADD COLUMN IF NOT EXISTS details text;
