-- Notices and mutation numbers (clsNoticeGen): the state-wide procedure these classes call.

-- sp_insert called with the schema apart from the table: inserts the value list into <schema>.<table>.
CREATE OR REPLACE FUNCTION sp_insert(para_schema_name text, para_table_name text, para_column_name text, para_column_value text,
  OUT para_id int) LANGUAGE plpgsql SET search_path FROM CURRENT AS $$
BEGIN
  EXECUTE 'INSERT INTO ' || para_schema_name || '.' || para_table_name || ' (' || para_column_name || ') VALUES (' || para_column_value || ')';
  GET DIAGNOSTICS para_id = ROW_COUNT;
END $$;
