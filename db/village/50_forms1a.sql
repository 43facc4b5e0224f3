-- Village forms 1A to 21 (clsFrom1A): the registers of the forms, their masters, and the columns of the shared
-- 7/12 tables they read. Shared tables: only the columns these forms name, added to whatever the other areas define.

CREATE TABLE IF NOT EXISTS m_village_census ();
ALTER TABLE m_village_census ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS village_name text;

CREATE TABLE IF NOT EXISTS m_officermast ();
ALTER TABLE m_officermast ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS username text;

CREATE TABLE IF NOT EXISTS mutregister ();
ALTER TABLE mutregister ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
  ADD COLUMN IF NOT EXISTS mut_type integer;

-- The 7/12: the survey with its tenure and whether it lies in the village site (gavthan), its areas, its holders.
CREATE TABLE IF NOT EXISTS form7 ();
ALTER TABLE form7 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS tenure_code integer, ADD COLUMN IF NOT EXISTS tenure_sub_code integer,
  ADD COLUMN IF NOT EXISTS tenure_sub_code1 integer, ADD COLUMN IF NOT EXISTS mut_no integer,
  ADD COLUMN IF NOT EXISTS is_gavthanatil boolean;

CREATE TABLE IF NOT EXISTS form7_area ();
ALTER TABLE form7_area ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS jirayat_area_h numeric, ADD COLUMN IF NOT EXISTS bagayat_area_h numeric,
  ADD COLUMN IF NOT EXISTS tari_area_h numeric, ADD COLUMN IF NOT EXISTS total_area_h numeric,
  ADD COLUMN IF NOT EXISTS assessment numeric, ADD COLUMN IF NOT EXISTS na_area_h numeric, ADD COLUMN IF NOT EXISTS na_assessment numeric;

CREATE TABLE IF NOT EXISTS form7_khata ();
ALTER TABLE form7_khata ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS khata_no text, ADD COLUMN IF NOT EXISTS fname text, ADD COLUMN IF NOT EXISTS mname text,
  ADD COLUMN IF NOT EXISTS lname text, ADD COLUMN IF NOT EXISTS mut_no integer;

CREATE TABLE IF NOT EXISTS form8a ();
ALTER TABLE form8a ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS khata_no text;

CREATE TABLE IF NOT EXISTS holder_detail ();
ALTER TABLE holder_detail ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS khata_no text,
  ADD COLUMN IF NOT EXISTS new_khata_no text, ADD COLUMN IF NOT EXISTS old_mut_no integer;

-- The masters of the forms.
CREATE TABLE IF NOT EXISTS m_tenure ();
ALTER TABLE m_tenure ADD COLUMN IF NOT EXISTS tenure_code integer, ADD COLUMN IF NOT EXISTS tenure_sub_code integer,
  ADD COLUMN IF NOT EXISTS tenure_sub_code1 integer, ADD COLUMN IF NOT EXISTS tenure_name text;
CREATE TABLE IF NOT EXISTS m_landtype ();
ALTER TABLE m_landtype ADD COLUMN IF NOT EXISTS land_type_code integer, ADD COLUMN IF NOT EXISTS land_type_name text;
CREATE TABLE IF NOT EXISTS m_trespassing_land_usage ();
ALTER TABLE m_trespassing_land_usage ADD COLUMN IF NOT EXISTS land_usage_code integer, ADD COLUMN IF NOT EXISTS land_usage_name text;
CREATE TABLE IF NOT EXISTS m_irrsource ();
ALTER TABLE m_irrsource ADD COLUMN IF NOT EXISTS water_supply_code integer, ADD COLUMN IF NOT EXISTS water_supply_name text,
  ADD COLUMN IF NOT EXISTS date_stamp timestamp;
CREATE TABLE IF NOT EXISTS m_waterusage ();
ALTER TABLE m_waterusage ADD COLUMN IF NOT EXISTS water_usage_code integer, ADD COLUMN IF NOT EXISTS water_usage text;
CREATE TABLE IF NOT EXISTS m_remark ();
ALTER TABLE m_remark ADD COLUMN IF NOT EXISTS form_no text, ADD COLUMN IF NOT EXISTS remark text;
CREATE TABLE IF NOT EXISTS m_grampanchayat ();
ALTER TABLE m_grampanchayat ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS grampanchayat_code integer,
  ADD COLUMN IF NOT EXISTS grampanchayat_name text;
-- the plots of the village site (gavthan), each with its internal number
CREATE TABLE IF NOT EXISTS m_gavthan ();
ALTER TABLE m_gavthan ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS internal_no integer;
CREATE TABLE IF NOT EXISTS khata_history ();
ALTER TABLE khata_history ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS old_khata_no text,
  ADD COLUMN IF NOT EXISTS new_khata_no text;
-- The registers of the forms: one row per entry of a year.
CREATE TABLE IF NOT EXISTS form1a ();
ALTER TABLE form1a ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS area numeric, ADD COLUMN IF NOT EXISTS remark text,
  ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form1b ();
ALTER TABLE form1b ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS tenure_code integer, ADD COLUMN IF NOT EXISTS tenure_sub_code integer,
  ADD COLUMN IF NOT EXISTS tenure_sub_code1 integer, ADD COLUMN IF NOT EXISTS area numeric,
  ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form1c ();
ALTER TABLE form1c ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS tenure_code integer, ADD COLUMN IF NOT EXISTS tenure_sub_code integer,
  ADD COLUMN IF NOT EXISTS tenure_sub_code1 integer, ADD COLUMN IF NOT EXISTS area numeric,
  ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form1d ();
ALTER TABLE form1d ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS area numeric, ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form1e ();
ALTER TABLE form1e ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS trespasser_name text, ADD COLUMN IF NOT EXISTS land_usage_code integer,
  ADD COLUMN IF NOT EXISTS area numeric, ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form2 ();
ALTER TABLE form2 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS is_gavthan boolean, ADD COLUMN IF NOT EXISTS internal_no integer,
  ADD COLUMN IF NOT EXISTS land_type_code integer, ADD COLUMN IF NOT EXISTS area numeric,
  ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form6a ();
ALTER TABLE form6a ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS alteration_details integer,
  ADD COLUMN IF NOT EXISTS details text, ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form6b ();
ALTER TABLE form6b ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS reference_from_namuna6 integer,
  ADD COLUMN IF NOT EXISTS details text, ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form6c ();
ALTER TABLE form6c ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
  ADD COLUMN IF NOT EXISTS death_person_name text, ADD COLUMN IF NOT EXISTS heirs text,
  ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form6d ();
ALTER TABLE form6d ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS alteration_no_from_namuna6 integer,
  ADD COLUMN IF NOT EXISTS details text, ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form7a ();
ALTER TABLE form7a ADD COLUMN IF NOT EXISTS id integer, ADD COLUMN IF NOT EXISTS ccode text,
  ADD COLUMN IF NOT EXISTS numeric_pin integer, ADD COLUMN IF NOT EXISTS pin text,
  ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text,
  ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text,
  ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS tenant_name text, ADD COLUMN IF NOT EXISTS rent numeric,
  ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form9b ();
ALTER TABLE form9b ADD COLUMN IF NOT EXISTS id integer, ADD COLUMN IF NOT EXISTS ccode text,
  ADD COLUMN IF NOT EXISTS details text, ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form13 ();
ALTER TABLE form13 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS home_no text,
  ADD COLUMN IF NOT EXISTS head_name text, ADD COLUMN IF NOT EXISTS members integer,
  ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form14 ();
ALTER TABLE form14 ADD COLUMN IF NOT EXISTS id integer, ADD COLUMN IF NOT EXISTS ccode text,
  ADD COLUMN IF NOT EXISTS numeric_pin integer, ADD COLUMN IF NOT EXISTS pin text,
  ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text,
  ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text,
  ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS w_year integer, ADD COLUMN IF NOT EXISTS water_supply_code integer,
  ADD COLUMN IF NOT EXISTS water_usage_code integer, ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form15 ();
ALTER TABLE form15 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS document_no text,
  ADD COLUMN IF NOT EXISTS details text, ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form17 ();
ALTER TABLE form17 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS num integer,
  ADD COLUMN IF NOT EXISTS details text, ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form18 ();
ALTER TABLE form18 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS document_no text,
  ADD COLUMN IF NOT EXISTS details text, ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form19 ();
ALTER TABLE form19 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS item_no integer,
  ADD COLUMN IF NOT EXISTS item_name text, ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form20 ();
ALTER TABLE form20 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS entry_date date,
  ADD COLUMN IF NOT EXISTS details text, ADD COLUMN IF NOT EXISTS year text;
CREATE TABLE IF NOT EXISTS form21 ();
ALTER TABLE form21 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS entry_date date,
  ADD COLUMN IF NOT EXISTS mandal_no text, ADD COLUMN IF NOT EXISTS details text,
  ADD COLUMN IF NOT EXISTS year text;
