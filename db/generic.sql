-- The generic data procedures, laid into rcis_uni and into every village schema (db/load sets search_path first).
-- sp_select opens a cursor on the query it builds; the library's DataBaseHandler fetches it.
CREATE OR REPLACE FUNCTION sp_select(para_table_name text, para_column_name text, para_condition_value text DEFAULT '', para_order text DEFAULT '')
RETURNS refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor; q text := 'SELECT ' || para_column_name || ' FROM ' || para_table_name;
BEGIN
  IF coalesce(para_condition_value, '') <> '' THEN q := q || ' WHERE ' || para_condition_value; END IF;
  IF coalesce(para_order, '') <> '' THEN q := q || ' ORDER BY ' || para_order; END IF;
  OPEN c FOR EXECUTE q;
  RETURN c;
END $$;

-- One insert serves both ways its callers name the arguments: column list and values, or set/condition.
CREATE OR REPLACE FUNCTION sp_insert(para_table_name text, para_column_name text DEFAULT NULL, para_column_value text DEFAULT NULL,
  para_set_column text DEFAULT NULL, para_condition_column text DEFAULT NULL, OUT para_id int) LANGUAGE plpgsql AS $$
DECLARE cols text := coalesce(para_column_name, para_set_column, '');
BEGIN
  EXECUTE 'INSERT INTO ' || para_table_name || CASE WHEN cols <> '' THEN ' (' || cols || ')' ELSE '' END
    || ' VALUES (' || coalesce(para_column_value, para_condition_column) || ')';
  GET DIAGNOSTICS para_id = ROW_COUNT;
END $$;

CREATE OR REPLACE FUNCTION sp_update(para_table_name text, para_set_column text, para_condition_column text DEFAULT '', OUT para_id int)
LANGUAGE plpgsql AS $$
BEGIN
  EXECUTE 'UPDATE ' || para_table_name || ' SET ' || para_set_column
    || CASE WHEN coalesce(para_condition_column, '') <> '' THEN ' WHERE ' || para_condition_column ELSE '' END;
  GET DIAGNOSTICS para_id = ROW_COUNT;
END $$;

CREATE OR REPLACE FUNCTION sp_delete(para_table_name text, para_condition_column text DEFAULT '', OUT para_id int)
LANGUAGE plpgsql AS $$
BEGIN
  EXECUTE 'DELETE FROM ' || para_table_name
    || CASE WHEN coalesce(para_condition_column, '') <> '' THEN ' WHERE ' || para_condition_column ELSE '' END;
  GET DIAGNOSTICS para_id = ROW_COUNT;
END $$;

-- The _em forms do the same and note who did it, from which application, in em_log of the table's schema.
CREATE TABLE IF NOT EXISTS em_log (login_id text, app_name text, table_name text, action text, rows_affected int, logged_at timestamp DEFAULT now());

CREATE OR REPLACE FUNCTION em_note(para_table_name text, para_login_id text, para_app_name text, para_action text, para_rows int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
  EXECUTE 'INSERT INTO ' || split_part(para_table_name, '.', 1) || '.em_log (login_id, app_name, table_name, action, rows_affected) VALUES ($1, $2, $3, $4, $5)'
    USING para_login_id, para_app_name, para_table_name, para_action, para_rows;
END $$;

CREATE OR REPLACE FUNCTION sp_insert_em(para_table_name text, para_column_name text DEFAULT NULL, para_column_value text DEFAULT NULL,
  para_login_id text DEFAULT NULL, para_app_name text DEFAULT NULL, para_set_column text DEFAULT NULL, para_condition_column text DEFAULT NULL, OUT para_id int)
LANGUAGE plpgsql SET search_path FROM CURRENT AS $$
BEGIN
  para_id := sp_insert(para_table_name, para_column_name, para_column_value, para_set_column, para_condition_column);
  PERFORM em_note(para_table_name, para_login_id, para_app_name, 'insert', para_id);
END $$;

CREATE OR REPLACE FUNCTION sp_update_em(para_table_name text, para_set_column text, para_condition_column text DEFAULT '',
  para_login_id text DEFAULT NULL, para_app_name text DEFAULT NULL, OUT para_id int) LANGUAGE plpgsql SET search_path FROM CURRENT AS $$
BEGIN
  para_id := sp_update(para_table_name, para_set_column, para_condition_column);
  PERFORM em_note(para_table_name, para_login_id, para_app_name, 'update', para_id);
END $$;

CREATE OR REPLACE FUNCTION sp_delete_em(para_table_name text, para_condition_column text DEFAULT '',
  para_login_id text DEFAULT NULL, para_app_name text DEFAULT NULL, OUT para_id int) LANGUAGE plpgsql SET search_path FROM CURRENT AS $$
BEGIN
  para_id := sp_delete(para_table_name, para_condition_column);
  PERFORM em_note(para_table_name, para_login_id, para_app_name, 'delete', para_id);
END $$;
