-- SMS bookkeeping, status queries and users (clsSMSHandler, ClassStatusQuery, clsUserCreation, clsUserRegister).

-- clsUserRegister.FillDropDownList(DataBaseName, SchemaName, ...) calls the schema's own copy of rcis_uni.spgetallmasterrecord.
CREATE OR REPLACE FUNCTION spgetallmasterrecord(para_column text, para_table text, para_where text DEFAULT '')
RETURNS refcursor LANGUAGE sql AS $$ SELECT rcis_uni.spgetallmasterrecord(para_column, para_table, para_where) $$;
