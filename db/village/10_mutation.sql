-- Mutation entry (boja, heirship): the register, its land, seller, buyer, deal and pending-ROR rows, their verify_*
-- twins, and the procedures that write them. Shared tables: only the columns these entries name (other areas add theirs).

CREATE TABLE IF NOT EXISTS m_village_census ();
ALTER TABLE m_village_census ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer;

CREATE TABLE IF NOT EXISTS m_officermast ();
ALTER TABLE m_officermast ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS username text,
  ADD COLUMN IF NOT EXISTS user_type text;

-- The register and its verify twin.
CREATE TABLE IF NOT EXISTS mutregister ();
CREATE TABLE IF NOT EXISTS verify_mutregister ();
DO $$ DECLARE t text; BEGIN
  FOREACH t IN ARRAY ARRAY['mutregister', 'verify_mutregister'] LOOP
    EXECUTE 'ALTER TABLE ' || t || ' ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
      ADD COLUMN IF NOT EXISTS mut_type integer, ADD COLUMN IF NOT EXISTS mut_name text, ADD COLUMN IF NOT EXISTS amount numeric,
      ADD COLUMN IF NOT EXISTS ref_no1 text, ADD COLUMN IF NOT EXISTS ref_no2 text, ADD COLUMN IF NOT EXISTS ref_date1 date,
      ADD COLUMN IF NOT EXISTS ref_date2 date, ADD COLUMN IF NOT EXISTS mut_date date, ADD COLUMN IF NOT EXISTS mut_info_date date,
      ADD COLUMN IF NOT EXISTS mut_status_code integer, ADD COLUMN IF NOT EXISTS talathi_id text, ADD COLUMN IF NOT EXISTS table_name text';
  END LOOP;
END $$;

-- The survey numbers of a mutation.
CREATE TABLE IF NOT EXISTS mut_kharedi ();
CREATE TABLE IF NOT EXISTS verify_mut_kharedi ();
DO $$ DECLARE t text; BEGIN
  FOREACH t IN ARRAY ARRAY['mut_kharedi', 'verify_mut_kharedi'] LOOP
    EXECUTE 'ALTER TABLE ' || t || ' ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
      ADD COLUMN IF NOT EXISTS or_code1 integer, ADD COLUMN IF NOT EXISTS or_code3 integer, ADD COLUMN IF NOT EXISTS or_code4 integer,
      ADD COLUMN IF NOT EXISTS remark text, ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text,
      ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text,
      ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text,
      ADD COLUMN IF NOT EXISTS pin8 text';
  END LOOP;
END $$;

-- Sellers (the holders the right is entered against).
CREATE TABLE IF NOT EXISTS mut_kharedi_seller ();
CREATE TABLE IF NOT EXISTS verify_mut_kharedi_seller ();
DO $$ DECLARE t text; BEGIN
  FOREACH t IN ARRAY ARRAY['mut_kharedi_seller', 'verify_mut_kharedi_seller'] LOOP
    EXECUTE 'ALTER TABLE ' || t || ' ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
      ADD COLUMN IF NOT EXISTS seller_khata_no text, ADD COLUMN IF NOT EXISTS fname text, ADD COLUMN IF NOT EXISTS mname text,
      ADD COLUMN IF NOT EXISTS lname text, ADD COLUMN IF NOT EXISTS topan_name text, ADD COLUMN IF NOT EXISTS tenure_code integer,
      ADD COLUMN IF NOT EXISTS tenure_sub_code integer, ADD COLUMN IF NOT EXISTS seller_name text,
      ADD COLUMN IF NOT EXISTS seller_anne numeric, ADD COLUMN IF NOT EXISTS seller_pai integer, ADD COLUMN IF NOT EXISTS remark text,
      ADD COLUMN IF NOT EXISTS vahivatdar text, ADD COLUMN IF NOT EXISTS seller_usrno numeric, ADD COLUMN IF NOT EXISTS pin text,
      ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text,
      ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text,
      ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text';
  END LOOP;
END $$;

-- Buyers (the holders of the new right: bank, heirs ...); the heirship "hak sod" sellers take the same person columns.
CREATE TABLE IF NOT EXISTS mut_kharedi_buyer ();
CREATE TABLE IF NOT EXISTS verify_mut_kharedi_buyer ();
CREATE TABLE IF NOT EXISTS mut_kharedi_hak_sod_seller ();
DO $$ DECLARE t text; BEGIN
  FOREACH t IN ARRAY ARRAY['mut_kharedi_buyer', 'verify_mut_kharedi_buyer', 'mut_kharedi_hak_sod_seller'] LOOP
    EXECUTE 'ALTER TABLE ' || t || ' ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
      ADD COLUMN IF NOT EXISTS usrno numeric, ADD COLUMN IF NOT EXISTS fname text, ADD COLUMN IF NOT EXISTS mname text,
      ADD COLUMN IF NOT EXISTS lname text, ADD COLUMN IF NOT EXISTS topan_name text, ADD COLUMN IF NOT EXISTS address text,
      ADD COLUMN IF NOT EXISTS khata_no text, ADD COLUMN IF NOT EXISTS buyer_doc_type1 integer, ADD COLUMN IF NOT EXISTS buyer_name text,
      ADD COLUMN IF NOT EXISTS buyer_khata_type text, ADD COLUMN IF NOT EXISTS tenure_code integer,
      ADD COLUMN IF NOT EXISTS tenure_sub_code integer, ADD COLUMN IF NOT EXISTS buyer_age integer,
      ADD COLUMN IF NOT EXISTS buyer_relation text, ADD COLUMN IF NOT EXISTS buyer_apk text, ADD COLUMN IF NOT EXISTS pin text,
      ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text,
      ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text,
      ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text';
  END LOOP;
END $$;

-- The deal text written on each survey number.
CREATE TABLE IF NOT EXISTS mut_deal ();
CREATE TABLE IF NOT EXISTS verify_mut_deal ();
DO $$ DECLARE t text; BEGIN
  FOREACH t IN ARRAY ARRAY['mut_deal', 'verify_mut_deal'] LOOP
    EXECUTE 'ALTER TABLE ' || t || ' ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
      ADD COLUMN IF NOT EXISTS deal_text text, ADD COLUMN IF NOT EXISTS deal_text_old text, ADD COLUMN IF NOT EXISTS deal_text_new text,
      ADD COLUMN IF NOT EXISTS deal_text_original text, ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text,
      ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text,
      ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text,
      ADD COLUMN IF NOT EXISTS pin8 text';
  END LOOP;
END $$;

-- Other parties of a heirship mutation.
CREATE TABLE IF NOT EXISTS mut_others ();
ALTER TABLE mut_others ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
  ADD COLUMN IF NOT EXISTS firstname text, ADD COLUMN IF NOT EXISTS middlename text, ADD COLUMN IF NOT EXISTS surname text,
  ADD COLUMN IF NOT EXISTS address text, ADD COLUMN IF NOT EXISTS partytype text, ADD COLUMN IF NOT EXISTS khata_no text;

-- Survey numbers with a pending mutation (pending_mut_flag 'T').
CREATE TABLE IF NOT EXISTS tblrordetails ();
ALTER TABLE tblrordetails ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mutationno integer,
  ADD COLUMN IF NOT EXISTS numeric_pin integer, ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text,
  ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text,
  ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text,
  ADD COLUMN IF NOT EXISTS pin8 text, ADD COLUMN IF NOT EXISTS pending_mut_flag text;

-- The verify-side tables the verify roll-back clears besides the twins above.
CREATE TABLE IF NOT EXISTS verify_mut_kharedi_buyer_khata ();
CREATE TABLE IF NOT EXISTS verify_mut_kharedi_seller_khata ();
CREATE TABLE IF NOT EXISTS preview_comments ();
ALTER TABLE verify_mut_kharedi_buyer_khata ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer;
ALTER TABLE verify_mut_kharedi_seller_khata ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer;
ALTER TABLE preview_comments ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer;

-- Signed 7/12 data of a survey number, stored by the bulk signing (insert_ror_bulk_sign_data).
CREATE TABLE IF NOT EXISTS ror_bulk_sign_data ();
ALTER TABLE ror_bulk_sign_data ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS pin text,
  ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text,
  ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text,
  ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text, ADD COLUMN IF NOT EXISTS sevarth_id text,
  ADD COLUMN IF NOT EXISTS signed_data text, ADD COLUMN IF NOT EXISTS signed_on timestamp DEFAULT now();

-- Inserts one row: the callers give the column list and the ready-quoted value list of <schema>.<table>.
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

-- Stores the signed data of one survey number, signed by the given officer.
CREATE OR REPLACE FUNCTION insert_ror_bulk_sign_data(para_ccode text, p_sevarth_id text, p_signed_data text, para_pin text,
  para_pin1 text, para_pin2 text, para_pin3 text, para_pin4 text, para_pin5 text, para_pin6 text, para_pin7 text, para_pin8 text)
RETURNS void LANGUAGE plpgsql SET search_path FROM CURRENT AS $$
BEGIN
  INSERT INTO ror_bulk_sign_data (ccode, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, sevarth_id, signed_data)
  VALUES (para_ccode, para_pin, para_pin1, para_pin2, para_pin3, para_pin4, para_pin5, para_pin6, para_pin7, para_pin8,
    p_sevarth_id, p_signed_data);
END $$;
