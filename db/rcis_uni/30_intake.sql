-- State-wide procedures of registration document intake and LR party/ROR entry (clsInputEntry, clsLREntry).

-- The name of an attribute (survey no., gat no., ...) by its code.
CREATE OR REPLACE FUNCTION spgetattributenamebycode(para_code integer) RETURNS text LANGUAGE sql STABLE AS $$
  SELECT mri_attribute_name FROM rcis_uni.tblattributemaster WHERE ri_attribute_code = para_code LIMIT 1
$$;

-- The rows of a master list for a drop-down: SELECT para_column FROM para_table [WHERE para_where], as a cursor.
CREATE OR REPLACE FUNCTION spgetallmasterrecord(para_column text, para_table text, para_where text DEFAULT '')
RETURNS refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
  OPEN c FOR EXECUTE 'SELECT ' || para_column || ' FROM ' || para_table
    || CASE WHEN coalesce(para_where, '') <> '' THEN ' WHERE ' || para_where ELSE '' END;
  RETURN c;
END $$;

-- clsInputEntry.FillDropDownList(DataBaseName, ddl, ...) calls it unqualified, on the database's default search_path.
CREATE OR REPLACE FUNCTION public.spgetallmasterrecord(para_column text, para_table text, para_where text DEFAULT '')
RETURNS refcursor LANGUAGE sql AS $$ SELECT rcis_uni.spgetallmasterrecord(para_column, para_table, para_where) $$;
