-- SMS bookkeeping, status queries and users (clsSMSHandler, ClassStatusQuery, clsUserCreation, clsUserRegister).

-- clsUserRegister.FillDropDownList(DataBaseName, SchemaName, ...) calls the schema's own copy of rcis_uni.spgetallmasterrecord.
CREATE OR REPLACE FUNCTION spgetallmasterrecord(para_column text, para_table text, para_where text DEFAULT '')
RETURNS refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
  OPEN c FOR EXECUTE 'SELECT ' || para_column || ' FROM ' || para_table
    || CASE WHEN coalesce(para_where, '') <> '' THEN ' WHERE ' || para_where ELSE '' END;
  RETURN c;
END $$;
