-- State-wide masters and procedures of registration document intake and LR party/ROR entry (clsInputEntry, clsLREntry).

CREATE TABLE IF NOT EXISTS m_district_census ();
ALTER TABLE m_district_census ADD COLUMN IF NOT EXISTS district_code text, ADD COLUMN IF NOT EXISTS district_name text,
  ADD COLUMN IF NOT EXISTS selected text;

CREATE TABLE IF NOT EXISTS m_taluka_census ();
ALTER TABLE m_taluka_census ADD COLUMN IF NOT EXISTS taluka_code text, ADD COLUMN IF NOT EXISTS taluka_name text,
  ADD COLUMN IF NOT EXISTS sch_name text;

CREATE TABLE IF NOT EXISTS m_village_census ();
ALTER TABLE m_village_census ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS village_name text;

CREATE TABLE IF NOT EXISTS basic_info ();
ALTER TABLE basic_info ADD COLUMN IF NOT EXISTS ctso_cd text, ADD COLUMN IF NOT EXISTS ctso_name text,
  ADD COLUMN IF NOT EXISTS sch_name text, ADD COLUMN IF NOT EXISTS census_code text, ADD COLUMN IF NOT EXISTS division_name text;

CREATE TABLE IF NOT EXISTS m_sro ();
ALTER TABLE m_sro ADD COLUMN IF NOT EXISTS taluka_code text;

CREATE TABLE IF NOT EXISTS tblattributemaster ();
ALTER TABLE tblattributemaster ADD COLUMN IF NOT EXISTS ri_attribute_code integer, ADD COLUMN IF NOT EXISTS mri_attribute_name text;

CREATE TABLE IF NOT EXISTS tblarticlemaster ();
ALTER TABLE tblarticlemaster ADD COLUMN IF NOT EXISTS article_code integer, ADD COLUMN IF NOT EXISTS m_article_name text,
  ADD COLUMN IF NOT EXISTS mut_name text;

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
