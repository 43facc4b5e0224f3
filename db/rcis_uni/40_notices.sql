-- Notices and mutation numbers (clsNoticeGen): the state-wide users, SRO logins, registration transactions and the
-- linkage log these classes read and write.
CREATE TABLE IF NOT EXISTS fpusers1 ();
ALTER TABLE fpusers1 ADD COLUMN IF NOT EXISTS servarthid text, ADD COLUMN IF NOT EXISTS marathiname text,
  ADD COLUMN IF NOT EXISTS district_code text, ADD COLUMN IF NOT EXISTS taluka_code text;

CREATE TABLE IF NOT EXISTS tblloginmaster ();
ALTER TABLE tblloginmaster ADD COLUMN IF NOT EXISTS loginid text, ADD COLUMN IF NOT EXISTS mobileno text,
  ADD COLUMN IF NOT EXISTS distcode text, ADD COLUMN IF NOT EXISTS tehsilcode text;

-- A registered document as the registration side knows it: whether its notice is out, and its mutation number and date.
CREATE TABLE IF NOT EXISTS transaction_id ();
ALTER TABLE transaction_id ADD COLUMN IF NOT EXISTS documentnumber integer, ADD COLUMN IF NOT EXISTS docyear integer,
  ADD COLUMN IF NOT EXISTS sro_code text, ADD COLUMN IF NOT EXISTS notice_gen boolean, ADD COLUMN IF NOT EXISTS mutation_number integer,
  ADD COLUMN IF NOT EXISTS mutationdate date;

CREATE TABLE IF NOT EXISTS logtable ();
ALTER TABLE logtable ADD COLUMN IF NOT EXISTS dist_code text, ADD COLUMN IF NOT EXISTS taluka_code text, ADD COLUMN IF NOT EXISTS ccode text,
  ADD COLUMN IF NOT EXISTS response_time text, ADD COLUMN IF NOT EXISTS category text, ADD COLUMN IF NOT EXISTS doc_no integer,
  ADD COLUMN IF NOT EXISTS docyear integer, ADD COLUMN IF NOT EXISTS mutation_number integer, ADD COLUMN IF NOT EXISTS sroid text,
  ADD COLUMN IF NOT EXISTS mutationcell_id text, ADD COLUMN IF NOT EXISTS operation text;

-- sp_insert called with the schema apart from the table: inserts the value list into <schema>.<table>.
CREATE OR REPLACE FUNCTION sp_insert(para_schema_name text, para_table_name text, para_column_name text, para_column_value text,
  OUT para_id int) LANGUAGE plpgsql SET search_path FROM CURRENT AS $$
BEGIN
  EXECUTE 'INSERT INTO ' || para_schema_name || '.' || para_table_name || ' (' || para_column_name || ') VALUES (' || para_column_value || ')';
  GET DIAGNOSTICS para_id = ROW_COUNT;
END $$;
