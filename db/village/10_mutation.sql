-- Mutation entry (boja, heirship): the procedures that write the register, its land, seller, buyer, deal and
-- pending-ROR rows and their verify_* twins.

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

-- m_village_census.mut_no follows the highest mutation number entered in the village, so that the next entry, which
-- takes max(mut_no)+1 from there, gets the next number.
CREATE OR REPLACE FUNCTION mutregister_last_mut_no() RETURNS trigger LANGUAGE plpgsql SET search_path FROM CURRENT AS $$
BEGIN
  UPDATE m_village_census SET mut_no = NEW.mut_no WHERE ccode = NEW.ccode AND coalesce(mut_no, 0) < NEW.mut_no;
  RETURN NULL;
END $$;
CREATE OR REPLACE TRIGGER mutregister_last_mut_no AFTER INSERT ON mutregister FOR EACH ROW EXECUTE FUNCTION mutregister_last_mut_no();
