-- Certifying mutations into the 7/12 (clsSubdivision, clsAmalgamation, clsSurveyExchange, clsJapti, ClsAddNames):
-- the mutation tables they read, the 7/12 tables (form7*, form8a, holder_detail) and the pre_ tables they write.
-- Shared tables: only the columns these classes name, added to whatever the other areas define.

CREATE TABLE IF NOT EXISTS m_officermast ();
ALTER TABLE m_officermast ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS username text,
  ADD COLUMN IF NOT EXISTS user_type text;

CREATE TABLE IF NOT EXISTS m_village_census ();
ALTER TABLE m_village_census ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer;

CREATE TABLE IF NOT EXISTS mutregister ();
ALTER TABLE mutregister ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
  ADD COLUMN IF NOT EXISTS mut_type integer, ADD COLUMN IF NOT EXISTS mut_name text, ADD COLUMN IF NOT EXISTS muktiar text,
  ADD COLUMN IF NOT EXISTS ref_date1 date, ADD COLUMN IF NOT EXISTS ref_date2 date, ADD COLUMN IF NOT EXISTS mut_date date,
  ADD COLUMN IF NOT EXISTS mut_info_date date, ADD COLUMN IF NOT EXISTS mut_status_code integer,
  ADD COLUMN IF NOT EXISTS talathi_id text;

CREATE TABLE IF NOT EXISTS mut_kharedi ();
ALTER TABLE mut_kharedi ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS or_code3 integer, ADD COLUMN IF NOT EXISTS or_code4 integer, ADD COLUMN IF NOT EXISTS remark text;

CREATE TABLE IF NOT EXISTS mut_kharedi_seller ();
ALTER TABLE mut_kharedi_seller ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS seller_khata_no text, ADD COLUMN IF NOT EXISTS usrno integer, ADD COLUMN IF NOT EXISTS seller_usrno numeric,
  ADD COLUMN IF NOT EXISTS seller_name text, ADD COLUMN IF NOT EXISTS fname text, ADD COLUMN IF NOT EXISTS mname text,
  ADD COLUMN IF NOT EXISTS lname text, ADD COLUMN IF NOT EXISTS topan_name text, ADD COLUMN IF NOT EXISTS tenure_code integer,
  ADD COLUMN IF NOT EXISTS seller_area_tot numeric, ADD COLUMN IF NOT EXISTS seller_area_culti numeric,
  ADD COLUMN IF NOT EXISTS seller_area_pot numeric, ADD COLUMN IF NOT EXISTS na_assessment numeric,
  ADD COLUMN IF NOT EXISTS anne numeric, ADD COLUMN IF NOT EXISTS pai numeric, ADD COLUMN IF NOT EXISTS seller_anne numeric;

CREATE TABLE IF NOT EXISTS mut_kharedi_buyer ();
CREATE TABLE IF NOT EXISTS verify_mut_kharedi_buyer ();
DO $$ DECLARE t text; BEGIN
  FOREACH t IN ARRAY ARRAY['mut_kharedi_buyer', 'verify_mut_kharedi_buyer'] LOOP
    EXECUTE 'ALTER TABLE ' || t || ' ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
      ADD COLUMN IF NOT EXISTS usrno numeric, ADD COLUMN IF NOT EXISTS fname text, ADD COLUMN IF NOT EXISTS mname text,
      ADD COLUMN IF NOT EXISTS lname text, ADD COLUMN IF NOT EXISTS topan_name text, ADD COLUMN IF NOT EXISTS khata_no text,
      ADD COLUMN IF NOT EXISTS buyer_doc_type1 integer, ADD COLUMN IF NOT EXISTS buyer_name text, ADD COLUMN IF NOT EXISTS buyer_khata_type text,
      ADD COLUMN IF NOT EXISTS tenure_code integer, ADD COLUMN IF NOT EXISTS tenure_sub_code integer, ADD COLUMN IF NOT EXISTS pin text,
      ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text,
      ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text,
      ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text';
  END LOOP;
END $$;
ALTER TABLE mut_kharedi_buyer ADD COLUMN IF NOT EXISTS buyer_khata_no text, ADD COLUMN IF NOT EXISTS tenure_sub_code1 integer,
  ADD COLUMN IF NOT EXISTS buyer_area_tot numeric, ADD COLUMN IF NOT EXISTS buyer_area_culti numeric,
  ADD COLUMN IF NOT EXISTS buyer_area_pot numeric, ADD COLUMN IF NOT EXISTS buyer_area_pot2 numeric,
  ADD COLUMN IF NOT EXISTS buyer_anne numeric, ADD COLUMN IF NOT EXISTS buyer_pai numeric, ADD COLUMN IF NOT EXISTS na_assessment numeric,
  ADD COLUMN IF NOT EXISTS na_area_h numeric, ADD COLUMN IF NOT EXISTS jirayat_area_h numeric, ADD COLUMN IF NOT EXISTS bagayat_area_h numeric,
  ADD COLUMN IF NOT EXISTS tari_area_h numeric, ADD COLUMN IF NOT EXISTS varkas_area_h numeric, ADD COLUMN IF NOT EXISTS itar_area_h numeric,
  ADD COLUMN IF NOT EXISTS judi numeric;

CREATE TABLE IF NOT EXISTS tblrordetails ();
ALTER TABLE tblrordetails ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mutationno integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS pending_mut_flag text;

CREATE TABLE IF NOT EXISTS mut_deal ();
ALTER TABLE mut_deal ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
  ADD COLUMN IF NOT EXISTS deal_text text, ADD COLUMN IF NOT EXISTS deal_text_original text,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text;

CREATE TABLE IF NOT EXISTS preview_comments ();
ALTER TABLE preview_comments ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS entry_verify text;

-- The 7/12: the survey (form7), its areas, its holders (form7_khata), its mutation list, its other rights; form 8A and the holders.
CREATE TABLE IF NOT EXISTS form7 ();
ALTER TABLE form7 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS khata_no text, ADD COLUMN IF NOT EXISTS tenure_code integer, ADD COLUMN IF NOT EXISTS tenure_sub_code integer,
  ADD COLUMN IF NOT EXISTS tenure_sub_code1 integer, ADD COLUMN IF NOT EXISTS land_usage_code integer,
  ADD COLUMN IF NOT EXISTS land_usage_sub_code integer, ADD COLUMN IF NOT EXISTS land_usage_text text,
  ADD COLUMN IF NOT EXISTS local_name text, ADD COLUMN IF NOT EXISTS boundry_id text, ADD COLUMN IF NOT EXISTS khand_no text,
  ADD COLUMN IF NOT EXISTS khand_date date, ADD COLUMN IF NOT EXISTS land_usage_mut_no integer, ADD COLUMN IF NOT EXISTS username text,
  ADD COLUMN IF NOT EXISTS marked text, ADD COLUMN IF NOT EXISTS old_mut_no integer, ADD COLUMN IF NOT EXISTS mut_no integer;

CREATE TABLE IF NOT EXISTS form7_area ();
ALTER TABLE form7_area ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS jirayat_area_h numeric, ADD COLUMN IF NOT EXISTS jirayat_area_r numeric, ADD COLUMN IF NOT EXISTS jirayat_area_sqm numeric,
  ADD COLUMN IF NOT EXISTS bagayat_area_h numeric, ADD COLUMN IF NOT EXISTS bagayat_area_r numeric, ADD COLUMN IF NOT EXISTS bagayat_area_sqm numeric,
  ADD COLUMN IF NOT EXISTS tari_area_h numeric, ADD COLUMN IF NOT EXISTS tari_area_r numeric, ADD COLUMN IF NOT EXISTS tari_area_sqm numeric,
  ADD COLUMN IF NOT EXISTS varkas_area_h numeric, ADD COLUMN IF NOT EXISTS varkas_area_r numeric, ADD COLUMN IF NOT EXISTS varkas_area_sqm numeric,
  ADD COLUMN IF NOT EXISTS itar_area_h numeric, ADD COLUMN IF NOT EXISTS itar_area_r numeric, ADD COLUMN IF NOT EXISTS itar_area_sqm numeric,
  ADD COLUMN IF NOT EXISTS total_area_h numeric, ADD COLUMN IF NOT EXISTS total_area_r numeric, ADD COLUMN IF NOT EXISTS total_area_sqm numeric,
  ADD COLUMN IF NOT EXISTS net_culti_area_h numeric, ADD COLUMN IF NOT EXISTS assessment numeric, ADD COLUMN IF NOT EXISTS judi numeric,
  ADD COLUMN IF NOT EXISTS potkharaba_a_h numeric, ADD COLUMN IF NOT EXISTS potkharaba_a_r numeric, ADD COLUMN IF NOT EXISTS potkharaba_a_sqm numeric,
  ADD COLUMN IF NOT EXISTS potkharaba_b_h numeric, ADD COLUMN IF NOT EXISTS potkharaba_b_r numeric, ADD COLUMN IF NOT EXISTS potkharaba_b_sqm numeric,
  ADD COLUMN IF NOT EXISTS total_potkharaba_h numeric, ADD COLUMN IF NOT EXISTS total_potkharaba_r numeric,
  ADD COLUMN IF NOT EXISTS total_potkharaba_sqm numeric, ADD COLUMN IF NOT EXISTS na_area_h numeric, ADD COLUMN IF NOT EXISTS na_assessment numeric,
  ADD COLUMN IF NOT EXISTS na_mut_no integer, ADD COLUMN IF NOT EXISTS marked text, ADD COLUMN IF NOT EXISTS old_mut_no integer,
  ADD COLUMN IF NOT EXISTS mut_no integer;

CREATE TABLE IF NOT EXISTS form7_khata ();
ALTER TABLE form7_khata ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS khata_no text, ADD COLUMN IF NOT EXISTS khata_type integer, ADD COLUMN IF NOT EXISTS fname text,
  ADD COLUMN IF NOT EXISTS mname text, ADD COLUMN IF NOT EXISTS lname text, ADD COLUMN IF NOT EXISTS topan_name text,
  ADD COLUMN IF NOT EXISTS usrno integer, ADD COLUMN IF NOT EXISTS total_area_h numeric, ADD COLUMN IF NOT EXISTS assessment numeric,
  ADD COLUMN IF NOT EXISTS anne numeric, ADD COLUMN IF NOT EXISTS pai numeric, ADD COLUMN IF NOT EXISTS potkharaba numeric,
  ADD COLUMN IF NOT EXISTS nave_area numeric, ADD COLUMN IF NOT EXISTS nave_assessment numeric, ADD COLUMN IF NOT EXISTS nave_anne numeric,
  ADD COLUMN IF NOT EXISTS nave_pai numeric, ADD COLUMN IF NOT EXISTS marked text, ADD COLUMN IF NOT EXISTS old_mut_no integer,
  ADD COLUMN IF NOT EXISTS mut_no integer;

CREATE TABLE IF NOT EXISTS form7_mut_no ();
ALTER TABLE form7_mut_no ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS mutation_no integer, ADD COLUMN IF NOT EXISTS marked text, ADD COLUMN IF NOT EXISTS old_mut_no integer,
  ADD COLUMN IF NOT EXISTS mut_no integer;

CREATE TABLE IF NOT EXISTS form7_orights ();
ALTER TABLE form7_orights ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS other_rights_code integer, ADD COLUMN IF NOT EXISTS other_rights_sub_code integer,
  ADD COLUMN IF NOT EXISTS other_rights_text text, ADD COLUMN IF NOT EXISTS khata_no text, ADD COLUMN IF NOT EXISTS tenant_name text,
  ADD COLUMN IF NOT EXISTS total_area_h numeric, ADD COLUMN IF NOT EXISTS rent numeric, ADD COLUMN IF NOT EXISTS assessment numeric,
  ADD COLUMN IF NOT EXISTS usrno integer, ADD COLUMN IF NOT EXISTS marked text, ADD COLUMN IF NOT EXISTS old_mut_no integer,
  ADD COLUMN IF NOT EXISTS mut_no integer;

CREATE TABLE IF NOT EXISTS form8a ();
ALTER TABLE form8a ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS khata_no text, ADD COLUMN IF NOT EXISTS usrno integer, ADD COLUMN IF NOT EXISTS total_area_h numeric,
  ADD COLUMN IF NOT EXISTS total_assessment numeric, ADD COLUMN IF NOT EXISTS anne numeric, ADD COLUMN IF NOT EXISTS pai numeric,
  ADD COLUMN IF NOT EXISTS area_8a numeric, ADD COLUMN IF NOT EXISTS remarks text, ADD COLUMN IF NOT EXISTS old_mut_no integer;

CREATE TABLE IF NOT EXISTS holder_detail ();
ALTER TABLE holder_detail ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS khata_no text,
  ADD COLUMN IF NOT EXISTS khata_type integer, ADD COLUMN IF NOT EXISTS fname text, ADD COLUMN IF NOT EXISTS mname text,
  ADD COLUMN IF NOT EXISTS lname text, ADD COLUMN IF NOT EXISTS topan_name text, ADD COLUMN IF NOT EXISTS usrno integer,
  ADD COLUMN IF NOT EXISTS marked text, ADD COLUMN IF NOT EXISTS old_mut_no integer;

-- The talathi's verified copy of a mutation's survey rows (read by the talathi_ certifications; its buyers are above).
CREATE TABLE IF NOT EXISTS verify_mut_kharedi ();
ALTER TABLE verify_mut_kharedi ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
  ADD COLUMN IF NOT EXISTS or_code3 integer, ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text,
  ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text,
  ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text,
  ADD COLUMN IF NOT EXISTS pin8 text;

-- The pre-certification copy of the 7/12 (written by the precertify and talathi_ methods).
CREATE TABLE IF NOT EXISTS pre_form7 (LIKE form7);
CREATE TABLE IF NOT EXISTS pre_form7_area (LIKE form7_area);
CREATE TABLE IF NOT EXISTS pre_form7_khata (LIKE form7_khata);
CREATE TABLE IF NOT EXISTS pre_form7_mut_no (LIKE form7_mut_no);
CREATE TABLE IF NOT EXISTS pre_form7_orights (LIKE form7_orights);
CREATE TABLE IF NOT EXISTS pre_holder_detail (LIKE holder_detail);

-- Inserts one row: the callers give the column list and the ready-quoted value list of <schema>.<table>
-- (the same procedure as the mutation entry's; laid identically wherever it comes first).
CREATE OR REPLACE FUNCTION sptblmutregister_all(para_schema_name text, para_table_name text, para_column_name text,
  para_column_value text, OUT para_id int) LANGUAGE plpgsql AS $$
BEGIN
  EXECUTE 'INSERT INTO ' || para_schema_name || '.' || para_table_name || ' (' || para_column_name || ') VALUES ('
    || para_column_value || ')';
  GET DIAGNOSTICS para_id = ROW_COUNT;
END $$;

-- The same, noting the user and application in <schema>.em_log.
CREATE OR REPLACE FUNCTION sptblmutregister_all_em(para_schema_name text, para_table_name text, para_column_name text,
  para_column_value text, para_login_id text, para_app_name text, OUT para_id int) LANGUAGE plpgsql SET search_path FROM CURRENT AS $$
BEGIN
  para_id := sptblmutregister_all(para_schema_name, para_table_name, para_column_name, para_column_value);
  PERFORM em_note(para_schema_name || '.' || para_table_name, para_login_id, para_app_name, 'insert', para_id);
END $$;
