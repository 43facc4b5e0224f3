-- Village forms 1A to 21 (clsFrom1A): the procedures the forms call with a village schema. A procedure given a schema
-- name reads that schema's tables and returns a cursor on its rows, which the library's DataBaseHandler fetches.

-- One cursor on a query; the village forms' procedures here and clsForms' (60_forms.sql) open theirs through it.
CREATE OR REPLACE FUNCTION forms_cursor(q text, VARIADIC a text[] DEFAULT '{}') RETURNS refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
  OPEN c FOR EXECUTE q USING a;
  RETURN c;
END $$;

-- The same, for a query with no values.
CREATE OR REPLACE FUNCTION f1a_open(q text) RETURNS refcursor LANGUAGE sql AS $$ SELECT rcis_uni.forms_cursor(q) $$;

-- The condition for one survey: village, numeric pin and pin..pin8.
CREATE OR REPLACE FUNCTION f1a_pin_is(para_ccode text, para_numeric_pin integer, VARIADIC para_pins text[]) RETURNS text
LANGUAGE sql IMMUTABLE AS $$
  SELECT format('ccode = %L AND numeric_pin = %L AND (pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8) = (%L, %L, %L, %L, %L, %L, %L, %L, %L)',
    VARIADIC ARRAY[para_ccode, para_numeric_pin::text] || para_pins) $$;

-- The condition that the survey f has [not] a row t in a register, with a further condition on t.
CREATE OR REPLACE FUNCTION f1a_entered(para_not boolean, para_schema text, para_table text, para_cond text) RETURNS text
LANGUAGE sql IMMUTABLE AS $$
  SELECT format('%s EXISTS (SELECT 1 FROM %I.%I t WHERE t.ccode = f.ccode AND (t.pin, t.pin1, t.pin2, t.pin3, t.pin4, t.pin5, t.pin6, t.pin7, t.pin8)'
    || ' = (f.pin, f.pin1, f.pin2, f.pin3, f.pin4, f.pin5, f.pin6, f.pin7, f.pin8) AND %s)',
    CASE WHEN para_not THEN 'NOT' ELSE '' END, para_schema, para_table, para_cond) $$;

-- Login, session and the choice of district, taluka and village.
CREATE OR REPLACE FUNCTION sp_get_current_datetime() RETURNS text LANGUAGE sql AS $$ SELECT to_char(now(), 'DD/MM/YYYY HH24:MI:SS') $$;

CREATE OR REPLACE FUNCTION sp_get_newsessionid(para_userid text) RETURNS text LANGUAGE sql AS $$
  SELECT md5(para_userid || clock_timestamp()::text || random()::text) $$;

CREATE OR REPLACE FUNCTION sp_get_login_echawadi(session_id text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT * FROM rcis_uni.login_echawadi WHERE session_id = %L', $1)) $$;

CREATE OR REPLACE FUNCTION sp_count_echawadi(para_schema_name text, para_user_id text, para_db_name text) RETURNS bigint LANGUAGE sql AS $$
  SELECT count(*) FROM rcis_uni.login_echawadi WHERE user_id = para_user_id AND db_name = para_db_name AND sch_name = para_schema_name $$;

CREATE OR REPLACE FUNCTION sp_get_fullname(para_schema_name text, para_userid text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT full_name FROM %I.m_talathi WHERE user_id = %L', para_schema_name, para_userid)) $$;

CREATE OR REPLACE FUNCTION sp_get_database() RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open('SELECT district_code, district_name, db_name FROM rcis_uni.m_district_census ORDER BY district_name') $$;

CREATE OR REPLACE FUNCTION sp_dbname(para_distcode text) RETURNS TABLE(db_name text) LANGUAGE sql AS $$
  SELECT db_name FROM rcis_uni.m_district_census WHERE district_code = para_distcode $$;

CREATE OR REPLACE FUNCTION sp_sch_name(para_schema_name text, para_distcode text, para_taluka_code text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT sch_name FROM %I.m_taluka_census WHERE district_code = %L AND taluka_code = %L',
    para_schema_name, para_distcode, para_taluka_code)) $$;

-- the taluka whose schema this is
CREATE OR REPLACE FUNCTION sp_get_taluka(para_schema_name text) RETURNS TABLE(taluka_code text, taluka_name text) LANGUAGE sql AS $$
  SELECT taluka_code, taluka_name FROM rcis_uni.m_taluka_census WHERE sch_name = para_schema_name $$;

-- the villages of a user
CREATE OR REPLACE FUNCTION sp_setvillages(para_schema_name text, para_user_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT ccode, village_name FROM %1$I.m_village_census WHERE ccode IN '
    || '(SELECT ccode FROM %1$I.m_officermast WHERE username = %2$L) ORDER BY village_name', para_schema_name, para_user_name)) $$;

-- Generic reads and inserts on a table of the schema.
CREATE OR REPLACE FUNCTION spchawadi(para_columns text, para_schema_name text, para_table_name text, para_condition text DEFAULT '',
  para_order_by text DEFAULT '') RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT %s FROM %I.%I', para_columns, para_schema_name, para_table_name)
    || CASE WHEN coalesce(para_condition, '') <> '' THEN ' WHERE ' || para_condition ELSE '' END
    || CASE WHEN coalesce(para_order_by, '') <> '' THEN ' ORDER BY ' || para_order_by ELSE '' END) $$;

CREATE OR REPLACE FUNCTION sptblchawadi(para_schema_name text, para_table_name text, para_column_name text, para_column_value text,
  OUT para_id int) LANGUAGE plpgsql AS $$
BEGIN
  EXECUTE format('INSERT INTO %I.%I (%s) VALUES (%s)', para_schema_name, para_table_name, para_column_name, para_column_value);
  GET DIAGNOSTICS para_id = ROW_COUNT;
END $$;

-- the entries of a register for a village and year (also called with the previous year, to carry it forward)
CREATE OR REPLACE FUNCTION sp_get_count(para_schema_name text, para_table_name text, para_ccode text, para_year text DEFAULT NULL,
  para_prev_year text DEFAULT NULL) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT count(*) FROM %I.%I WHERE ccode = %L AND year = %L', para_schema_name, para_table_name,
    para_ccode, coalesce(para_year, para_prev_year))) $$;

CREATE OR REPLACE FUNCTION sp_get_report_data(para_schema_name text, para_table_name text, para_ccode text, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT * FROM %I.%I WHERE ccode = %L AND year = %L', para_schema_name, para_table_name, para_ccode, para_year)) $$;

-- the same with the village name
CREATE OR REPLACE FUNCTION sp_get_report_data2(para_schema_name text, para_table_name text, para_ccode text, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT v.village_name, t.* FROM %1$I.%2$I t JOIN %1$I.m_village_census v ON v.ccode = t.ccode'
    || ' WHERE t.ccode = %3$L AND t.year = %4$L', para_schema_name, para_table_name, para_ccode, para_year)) $$;

-- Next numbers: the largest so far.
CREATE OR REPLACE FUNCTION sp_max_7a(para_schema_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT max(id) FROM %I.form7a', para_schema_name)) $$;
CREATE OR REPLACE FUNCTION sp_max_14(para_schema_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT max(id) FROM %I.form14', para_schema_name)) $$;
CREATE OR REPLACE FUNCTION sp_max_form9b(para_schema_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT max(id) FROM %I.form9b', para_schema_name)) $$;
CREATE OR REPLACE FUNCTION sp_max_irr_source(para_schema_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT max(water_supply_code) FROM %I.m_irrsource', para_schema_name)) $$;
CREATE OR REPLACE FUNCTION sp_max_water_use(para_schema_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT max(water_usage_code) FROM %I.m_waterusage', para_schema_name)) $$;
CREATE OR REPLACE FUNCTION sp_max_gavthan(para_schema_name text, para_ccode text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT max(internal_no) FROM %I.m_gavthan WHERE ccode = %L', para_schema_name, para_ccode)) $$;

-- Lists of surveys (numeric_pin, pin..pin8).
CREATE OR REPLACE FUNCTION sp_fillpindropdown_7_12(para_schema_name text, para_ccode text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8 FROM %I.form7'
    || ' WHERE ccode = %L ORDER BY numeric_pin, pin, pin1, pin2', para_schema_name, para_ccode)) $$;

CREATE OR REPLACE FUNCTION sp_fillpindropdown_14(para_schema_name text, para_ccode text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT DISTINCT numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8 FROM %I.form14'
    || ' WHERE ccode = %L ORDER BY numeric_pin, pin, pin1, pin2', para_schema_name, para_ccode)) $$;

-- surveys of the village site (gavthan) plots, with their internal numbers
CREATE OR REPLACE FUNCTION sp_fillpindropdown_gavthan(para_schema_name text, para_ccode text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, internal_no FROM %I.m_gavthan'
    || ' WHERE ccode = %L ORDER BY numeric_pin, pin, pin1, pin2, internal_no', para_schema_name, para_ccode)) $$;

-- surveys outside the village site
CREATE OR REPLACE FUNCTION sp_fill_pin_gavthanabaheril(para_schema_name text, para_ccode text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8 FROM %I.form7'
    || ' WHERE ccode = %L AND is_gavthanatil IS NOT TRUE ORDER BY numeric_pin, pin, pin1, pin2', para_schema_name, para_ccode)) $$;

-- surveys of the 7/12 not yet entered in the register for the year (para_not_in), or those entered
CREATE OR REPLACE FUNCTION sp_fillpindropdown(para_schema_name text, para_table_name text, para_ccode text, para_not_in boolean, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8 FROM %I.form7 f WHERE ccode = %L AND ',
    para_schema_name, para_ccode) || rcis_uni.f1a_entered(para_not_in, para_schema_name, para_table_name, format('t.year = %L', para_year))
    || ' ORDER BY numeric_pin, pin, pin1, pin2') $$;

-- surveys of the 7/12 of a tenure not yet entered in the register
CREATE OR REPLACE FUNCTION sp_fillpindropdown_tenure(para_schema_name text, para_table_name text, para_ccode text, para_tenure_code int)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8 FROM %I.form7 f'
    || ' WHERE ccode = %L AND tenure_code = %L AND ', para_schema_name, para_ccode, para_tenure_code)
    || rcis_uni.f1a_entered(true, para_schema_name, para_table_name, 'true') || ' ORDER BY numeric_pin, pin, pin1, pin2') $$;

CREATE OR REPLACE FUNCTION sp_fillpindropdown_2tenures(para_schema_name text, para_table_name text, para_ccode text, para_tenure_code int,
  para_tenure_sub_code int) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8 FROM %I.form7 f'
    || ' WHERE ccode = %L AND tenure_code = %L AND tenure_sub_code = %L AND ', para_schema_name, para_ccode, para_tenure_code, para_tenure_sub_code)
    || rcis_uni.f1a_entered(true, para_schema_name, para_table_name, 'true') || ' ORDER BY numeric_pin, pin, pin1, pin2') $$;

CREATE OR REPLACE FUNCTION sp_fillpindropdown_alltenures(para_schema_name text, para_table_name text, para_ccode text, para_tenure_code int,
  para_tenure_sub_code int, para_tenure_sub_code1 int) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8 FROM %I.form7 f'
    || ' WHERE ccode = %L AND tenure_code = %L AND tenure_sub_code = %L AND tenure_sub_code1 = %L AND ', para_schema_name, para_ccode,
    para_tenure_code, para_tenure_sub_code, para_tenure_sub_code1)
    || rcis_uni.f1a_entered(true, para_schema_name, para_table_name, 'true') || ' ORDER BY numeric_pin, pin, pin1, pin2') $$;

-- surveys of a tenure not yet entered in form 1B, with their tenure codes; and those entered for the year
CREATE OR REPLACE FUNCTION sp_fillpindropdown_1b_new(para_schema_name text, para_table_name text, para_ccode text, para_tenure_code int)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, tenure_code, tenure_sub_code,'
    || ' tenure_sub_code1 FROM %I.form7 f WHERE ccode = %L AND tenure_code = %L AND ', para_schema_name, para_ccode, para_tenure_code)
    || rcis_uni.f1a_entered(true, para_schema_name, para_table_name, 'true') || ' ORDER BY numeric_pin, pin, pin1, pin2') $$;

CREATE OR REPLACE FUNCTION sp_fillpindropdown_1b_update(para_schema_name text, para_table_name text, para_ccode text, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, tenure_code, tenure_sub_code,'
    || ' tenure_sub_code1 FROM %I.%I WHERE ccode = %L AND year = %L ORDER BY numeric_pin, pin, pin1, pin2', para_schema_name, para_table_name,
    para_ccode, para_year)) $$;

-- surveys entered in the register with a land type for the year; and the surveys of the 7/12 without one
CREATE OR REPLACE FUNCTION sp_fillpindropdown_land_type(para_schema_name text, para_table_name text, para_ccode text, para_land_type int,
  para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT DISTINCT numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8 FROM %I.%I'
    || ' WHERE ccode = %L AND land_type_code = %L AND year = %L ORDER BY numeric_pin, pin, pin1, pin2', para_schema_name, para_table_name,
    para_ccode, para_land_type, para_year)) $$;

CREATE OR REPLACE FUNCTION sp_fillpindropdown_land_type_new(para_schema_name text, para_table_name text, para_ccode text, para_land_type int,
  para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8 FROM %I.form7 f WHERE ccode = %L AND ',
    para_schema_name, para_ccode) || rcis_uni.f1a_entered(true, para_schema_name, para_table_name,
    format('t.land_type_code = %L AND t.year = %L', para_land_type, para_year)) || ' ORDER BY numeric_pin, pin, pin1, pin2') $$;

-- surveys entered in form 2 for the year, in the village site (with internal numbers) or outside it
CREATE OR REPLACE FUNCTION sp_fillpindropdown_form2(para_schema_name text, para_table_name text, para_ccode text, para_gavthan boolean,
  para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT DISTINCT numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, internal_no FROM %I.%I'
    || ' WHERE ccode = %L AND is_gavthan = %L AND year = %L ORDER BY numeric_pin, pin, pin1, pin2, internal_no', para_schema_name,
    para_table_name, para_ccode, para_gavthan, para_year)) $$;

-- the surveys of a mutation; those of it held by a person (form 6C)
CREATE OR REPLACE FUNCTION sp_get_pin_of_mut(para_schema_name text, para_ccode text, "para_mutationNo" int) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8 FROM %I.form7'
    || ' WHERE ccode = %L AND mut_no = %L ORDER BY numeric_pin, pin, pin1, pin2', para_schema_name, para_ccode, "para_mutationNo")) $$;

CREATE OR REPLACE FUNCTION sp_get_pin_of_mut6c(para_schema_name text, para_ccode text, "para_mutationNo" int, para_name text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT DISTINCT numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8 FROM %I.form7_khata'
    || ' WHERE ccode = %L AND mut_no = %L AND concat_ws('' '', fname, mname, lname) = %L ORDER BY numeric_pin, pin, pin1, pin2',
    para_schema_name, para_ccode, "para_mutationNo", para_name)) $$;

-- Lists of mutation numbers: those of the mutation register [not] entered in the register for the year.
CREATE OR REPLACE FUNCTION sp_fillmutno_6(para_schema_name text, para_ccode text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT mut_no FROM %I.mutregister WHERE ccode = %L ORDER BY mut_no', para_schema_name, para_ccode)) $$;

CREATE OR REPLACE FUNCTION sp_fillmutno(para_schema_name text, para_table_name text, para_ccode text, para_not_in boolean, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT mut_no FROM %1$I.mutregister m WHERE ccode = %3$L AND %4$s EXISTS (SELECT 1 FROM %1$I.%2$I t'
    || ' WHERE t.ccode = m.ccode AND t.mut_no = m.mut_no AND t.year = %5$L) ORDER BY mut_no', para_schema_name, para_table_name, para_ccode,
    CASE WHEN para_not_in THEN 'NOT' ELSE '' END, para_year)) $$;

CREATE OR REPLACE FUNCTION sp_fillmutno_type(para_schema_name text, para_table_name text, para_ccode text, para_not_in boolean,
  para_mut_type int, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT mut_no FROM %1$I.mutregister m WHERE ccode = %3$L AND mut_type = %6$L AND %4$s EXISTS'
    || ' (SELECT 1 FROM %1$I.%2$I t WHERE t.ccode = m.ccode AND t.mut_no = m.mut_no AND t.year = %5$L) ORDER BY mut_no', para_schema_name,
    para_table_name, para_ccode, CASE WHEN para_not_in THEN 'NOT' ELSE '' END, para_year, para_mut_type)) $$;

CREATE OR REPLACE FUNCTION sp_fillmutno6b(para_schema_name text, para_ccode text, para_not_in boolean, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT mut_no FROM %1$I.mutregister m WHERE ccode = %2$L AND %3$s EXISTS (SELECT 1 FROM %1$I.form6b t'
    || ' WHERE t.ccode = m.ccode AND t.reference_from_namuna6 = m.mut_no AND t.year = %4$L) ORDER BY mut_no', para_schema_name, para_ccode,
    CASE WHEN para_not_in THEN 'NOT' ELSE '' END, para_year)) $$;

CREATE OR REPLACE FUNCTION sp_fillmutno6d(para_schema_name text, para_table_name text, para_ccode text, para_not_in boolean, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT mut_no FROM %1$I.mutregister m WHERE ccode = %3$L AND %4$s EXISTS (SELECT 1 FROM %1$I.%2$I t'
    || ' WHERE t.ccode = m.ccode AND t.alteration_no_from_namuna6 = m.mut_no AND t.year = %5$L) ORDER BY mut_no', para_schema_name,
    para_table_name, para_ccode, CASE WHEN para_not_in THEN 'NOT' ELSE '' END, para_year)) $$;

-- the deceased of a heirship mutation: on 'insert' the holders of its surveys not yet entered, otherwise those entered
CREATE OR REPLACE FUNCTION sp_filldeathpersonsddl(para_schema_name text, para_table_name text, para_ccode text, para_mut_no int,
  para_operation text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(CASE WHEN lower(para_operation) = 'insert' THEN
    format('SELECT DISTINCT concat_ws('' '', fname, mname, lname) AS name FROM %1$I.form7_khata k WHERE ccode = %3$L AND mut_no = %4$L'
      || ' AND NOT EXISTS (SELECT 1 FROM %1$I.%2$I t WHERE t.ccode = k.ccode AND t.mut_no = k.mut_no'
      || ' AND t.death_person_name = concat_ws('' '', fname, mname, lname)) ORDER BY name', para_schema_name, para_table_name, para_ccode, para_mut_no)
  ELSE format('SELECT death_person_name AS name FROM %I.%I WHERE ccode = %L AND mut_no = %L ORDER BY name', para_schema_name, para_table_name,
    para_ccode, para_mut_no) END) $$;

-- Lists of the registers' numbers and dates for the year.
CREATE OR REPLACE FUNCTION sp_fill_document_no(para_schema_name text, para_table_name text, para_ccode text, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT document_no FROM %I.%I WHERE ccode = %L AND year = %L ORDER BY document_no', para_schema_name,
    para_table_name, para_ccode, para_year)) $$;
CREATE OR REPLACE FUNCTION sp_fill_home_no(para_schema_name text, para_ccode text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT home_no FROM %I.form13 WHERE ccode = %L AND year = %L ORDER BY home_no', para_schema_name,
    para_ccode, para_year)) $$;
CREATE OR REPLACE FUNCTION sp_fill_year_14(para_schema_name text, para_ccode text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT DISTINCT w_year FROM %I.form14 WHERE ccode = %L AND year = %L ORDER BY w_year', para_schema_name,
    para_ccode, para_year)) $$;
CREATE OR REPLACE FUNCTION sp_fill_id_14(para_schema_name text, para_ccode text, para_w_year int, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT id FROM %I.form14 WHERE ccode = %L AND w_year = %L AND year = %L ORDER BY id', para_schema_name,
    para_ccode, para_w_year, para_year)) $$;
CREATE OR REPLACE FUNCTION sp_fill_form17_numbers(para_schema_name text, para_ccode text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT num FROM %I.form17 WHERE ccode = %L AND year = %L ORDER BY num', para_schema_name,
    para_ccode, para_year)) $$;
CREATE OR REPLACE FUNCTION sp_fill_item_no(para_schema_name text, para_ccode text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT item_no FROM %I.form19 WHERE ccode = %L AND year = %L ORDER BY item_no', para_schema_name,
    para_ccode, para_year)) $$;
CREATE OR REPLACE FUNCTION sp_fill_store_ticket_date(para_schema_name text, para_ccode text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT DISTINCT entry_date FROM %I.form20 WHERE ccode = %L AND year = %L ORDER BY entry_date',
    para_schema_name, para_ccode, para_year)) $$;
CREATE OR REPLACE FUNCTION sp_fill_date_21(para_schema_name text, para_ccode text, para_year text, para_mandal_no text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT DISTINCT entry_date FROM %I.form21 WHERE ccode = %L AND year = %L AND mandal_no = %L ORDER BY entry_date',
    para_schema_name, para_ccode, para_year, para_mandal_no)) $$;
-- khata numbers of the holders a mutation made, with the new khata number where one was given
CREATE OR REPLACE FUNCTION sp_fill_khata_no(para_schema_name text, para_ccode text, para_old_mutation_no int) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT DISTINCT khata_no || coalesce(''/'' || nullif(new_khata_no, ''''), '''') AS khata_no FROM %I.holder_detail'
    || ' WHERE ccode = %L AND old_mut_no = %L ORDER BY 1', para_schema_name, para_ccode, para_old_mutation_no)) $$;

-- Masters (code, name).
CREATE OR REPLACE FUNCTION sp_fill_remark(para_schema_name text, para_form_no text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT remark FROM %I.m_remark WHERE form_no = %L ORDER BY remark', para_schema_name, para_form_no)) $$;
CREATE OR REPLACE FUNCTION sp_fill_trespassing_land_usage(para_schema_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT land_usage_code, land_usage_name FROM %I.m_trespassing_land_usage ORDER BY land_usage_code',
    para_schema_name)) $$;
CREATE OR REPLACE FUNCTION sp_fill_water_supply_source(para_schema_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT water_supply_code, water_supply_name FROM %I.m_irrsource ORDER BY water_supply_code', para_schema_name)) $$;
CREATE OR REPLACE FUNCTION sp_fill_water_use(para_schema_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT water_usage_code, water_usage FROM %I.m_waterusage ORDER BY water_usage_code', para_schema_name)) $$;
CREATE OR REPLACE FUNCTION sp_fill_grampanchayat(para_schema_name text, para_ccode text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT grampanchayat_code, grampanchayat_name FROM %I.m_grampanchayat WHERE ccode = %L ORDER BY 1',
    para_schema_name, para_ccode)) $$;
CREATE OR REPLACE FUNCTION sp_get_tenure_name(para_schema_name text, para_tenure_sub_code1 int) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT tenure_name FROM %I.m_tenure WHERE tenure_sub_code1 = %L', para_schema_name, para_tenure_sub_code1)) $$;
CREATE OR REPLACE FUNCTION sp_getlandtypes(para_schema_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT land_type_code, land_type_name FROM %I.m_landtype ORDER BY land_type_code', para_schema_name)) $$;

-- Holders of the 7/12 by name (form 7B).
CREATE OR REPLACE FUNCTION sp_names_7b(para_schema_name text, para_ccode text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT DISTINCT concat_ws('' '', fname, mname, lname) AS name FROM %I.form7_khata WHERE ccode = %L'
    || ' ORDER BY name', para_schema_name, para_ccode)) $$;
CREATE OR REPLACE FUNCTION sp_khata_no_7b(para_schema_name text, para_ccode text, para_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT DISTINCT khata_no FROM %I.form7_khata WHERE ccode = %L AND concat_ws('' '', fname, mname, lname) = %L'
    || ' ORDER BY khata_no', para_schema_name, para_ccode, para_name)) $$;

-- One survey (ccode, numeric_pin, pin..pin8): its rows in the 7/12 and the registers.
CREATE OR REPLACE FUNCTION sp_getdata_7a(para_schema_name text, para_ccode text, para_numeric_pin int, para_pin text, para_pin1 text,
  para_pin2 text, para_pin3 text, para_pin4 text, para_pin5 text, para_pin6 text, para_pin7 text, para_pin8 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT * FROM %I.form7a WHERE ', para_schema_name) || rcis_uni.f1a_pin_is(para_ccode, para_numeric_pin,
    para_pin, para_pin1, para_pin2, para_pin3, para_pin4, para_pin5, para_pin6, para_pin7, para_pin8) || ' ORDER BY id') $$;

CREATE OR REPLACE FUNCTION sp_land_owner(para_schema_name text, para_ccode text, para_numeric_pin int, para_pin text, para_pin1 text,
  para_pin2 text, para_pin3 text, para_pin4 text, para_pin5 text, para_pin6 text, para_pin7 text, para_pin8 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT khata_no, concat_ws('' '', fname, mname, lname) AS owner_name FROM %I.form7_khata WHERE ', para_schema_name)
    || rcis_uni.f1a_pin_is(para_ccode, para_numeric_pin, para_pin, para_pin1, para_pin2, para_pin3, para_pin4, para_pin5, para_pin6, para_pin7,
    para_pin8)) $$;

CREATE OR REPLACE FUNCTION sp_holder_name(para_schema_name text, para_ccode text, para_numeric_pin int, para_pin text, para_pin1 text,
  para_pin2 text, para_pin3 text, para_pin4 text, para_pin5 text, para_pin6 text, para_pin7 text, para_pin8 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT khata_no, fname, mname, lname FROM %I.form7_khata WHERE ', para_schema_name)
    || rcis_uni.f1a_pin_is(para_ccode, para_numeric_pin, para_pin, para_pin1, para_pin2, para_pin3, para_pin4, para_pin5, para_pin6, para_pin7,
    para_pin8)) $$;

CREATE OR REPLACE FUNCTION sp_get_bhogvatdar_name(para_schema_name text, para_ccode text, para_numeric_pin int, para_pin text, para_pin1 text,
  para_pin2 text, para_pin3 text, para_pin4 text, para_pin5 text, para_pin6 text, para_pin7 text, para_pin8 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT concat_ws('' '', fname, mname, lname) AS bhogvatdar_name FROM %I.form7_khata WHERE ', para_schema_name)
    || rcis_uni.f1a_pin_is(para_ccode, para_numeric_pin, para_pin, para_pin1, para_pin2, para_pin3, para_pin4, para_pin5, para_pin6, para_pin7,
    para_pin8)) $$;

CREATE OR REPLACE FUNCTION sp_get_tenure_code(para_schema_name text, para_ccode text, para_numeric_pin int, para_pin text, para_pin1 text,
  para_pin2 text, para_pin3 text, para_pin4 text, para_pin5 text, para_pin6 text, para_pin7 text, para_pin8 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT tenure_code, tenure_sub_code, tenure_sub_code1 FROM %I.form7 WHERE ', para_schema_name)
    || rcis_uni.f1a_pin_is(para_ccode, para_numeric_pin, para_pin, para_pin1, para_pin2, para_pin3, para_pin4, para_pin5, para_pin6, para_pin7,
    para_pin8)) $$;

CREATE OR REPLACE FUNCTION sp_tenure_type(para_schema_name text, para_ccode text, para_numeric_pin int, para_pin text, para_pin1 text,
  para_pin2 text, para_pin3 text, para_pin4 text, para_pin5 text, para_pin6 text, para_pin7 text, para_pin8 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT m.tenure_name FROM %1$I.form7 JOIN %1$I.m_tenure m USING (tenure_code, tenure_sub_code, tenure_sub_code1)'
    || ' WHERE ', para_schema_name) || rcis_uni.f1a_pin_is(para_ccode, para_numeric_pin, para_pin, para_pin1, para_pin2, para_pin3, para_pin4,
    para_pin5, para_pin6, para_pin7, para_pin8)) $$;

CREATE OR REPLACE FUNCTION sp_get_area(para_schema_name text, para_ccode text, para_numeric_pin int, para_pin text, para_pin1 text,
  para_pin2 text, para_pin3 text, para_pin4 text, para_pin5 text, para_pin6 text, para_pin7 text, para_pin8 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT total_area_h, assessment FROM %I.form7_area WHERE ', para_schema_name)
    || rcis_uni.f1a_pin_is(para_ccode, para_numeric_pin, para_pin, para_pin1, para_pin2, para_pin3, para_pin4, para_pin5, para_pin6, para_pin7,
    para_pin8)) $$;

CREATE OR REPLACE FUNCTION sp_get_total_area(para_schema_name text, para_ccode text, para_numeric_pin int, para_pin text, para_pin1 text,
  para_pin2 text, para_pin3 text, para_pin4 text, para_pin5 text, para_pin6 text, para_pin7 text, para_pin8 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT sum(total_area_h) FROM %I.form7_area WHERE ', para_schema_name)
    || rcis_uni.f1a_pin_is(para_ccode, para_numeric_pin, para_pin, para_pin1, para_pin2, para_pin3, para_pin4, para_pin5, para_pin6, para_pin7,
    para_pin8)) $$;

-- the areas form 1D (agricultural classes) and form 2 (non-agricultural) show
CREATE OR REPLACE FUNCTION sp_get_area_1d(para_schema_name text, para_ccode text, para_numeric_pin int, para_pin text, para_pin1 text,
  para_pin2 text, para_pin3 text, para_pin4 text, para_pin5 text, para_pin6 text, para_pin7 text, para_pin8 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT jirayat_area_h, bagayat_area_h, tari_area_h, total_area_h FROM %I.form7_area WHERE ', para_schema_name)
    || rcis_uni.f1a_pin_is(para_ccode, para_numeric_pin, para_pin, para_pin1, para_pin2, para_pin3, para_pin4, para_pin5, para_pin6, para_pin7,
    para_pin8)) $$;

CREATE OR REPLACE FUNCTION sp_get_area_2(para_schema_name text, para_ccode text, para_numeric_pin int, para_pin text, para_pin1 text,
  para_pin2 text, para_pin3 text, para_pin4 text, para_pin5 text, para_pin6 text, para_pin7 text, para_pin8 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT na_area_h, na_assessment FROM %I.form7_area WHERE ', para_schema_name)
    || rcis_uni.f1a_pin_is(para_ccode, para_numeric_pin, para_pin, para_pin1, para_pin2, para_pin3, para_pin4, para_pin5, para_pin6, para_pin7,
    para_pin8)) $$;

-- the land types entered in form 2 for a survey, or for a plot of the village site
CREATE OR REPLACE FUNCTION sp_fill_land_use_update(para_schema_name text, para_ccode text, para_numeric_pin int, para_pin text, para_pin1 text,
  para_pin2 text, para_pin3 text, para_pin4 text, para_pin5 text, para_pin6 text, para_pin7 text, para_pin8 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT DISTINCT land_type_code, l.land_type_name FROM %1$I.form2 JOIN %1$I.m_landtype l USING (land_type_code)'
    || ' WHERE ', para_schema_name) || rcis_uni.f1a_pin_is(para_ccode, para_numeric_pin, para_pin, para_pin1, para_pin2, para_pin3, para_pin4,
    para_pin5, para_pin6, para_pin7, para_pin8) || ' ORDER BY land_type_code') $$;

CREATE OR REPLACE FUNCTION sp_fill_land_use_update2(para_schema_name text, para_ccode text, para_internal_no int) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT DISTINCT land_type_code, l.land_type_name FROM %1$I.form2 JOIN %1$I.m_landtype l USING (land_type_code)'
    || ' WHERE ccode = %2$L AND internal_no = %3$L ORDER BY land_type_code', para_schema_name, para_ccode, para_internal_no)) $$;

-- the land types not yet entered in form 2 for a survey (and plot) and year
CREATE OR REPLACE FUNCTION sp_getlandtypes1(para_schema_name text, para_ccode text, para_numeric_pin int, para_pin text, para_pin1 text,
  para_pin2 text, para_pin3 text, para_pin4 text, para_pin5 text, para_pin6 text, para_pin7 text, para_pin8 text, para_internal_no int,
  para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT land_type_code, land_type_name FROM %1$I.m_landtype l WHERE NOT EXISTS (SELECT 1 FROM %1$I.form2 f'
    || ' WHERE f.land_type_code = l.land_type_code AND internal_no = %2$L AND year = %3$L AND ', para_schema_name, para_internal_no, para_year)
    || rcis_uni.f1a_pin_is(para_ccode, para_numeric_pin, para_pin, para_pin1, para_pin2, para_pin3, para_pin4, para_pin5, para_pin6, para_pin7,
    para_pin8) || ') ORDER BY land_type_code') $$;

-- the survey's entries of a register for the year
CREATE OR REPLACE FUNCTION sp_getdataset(para_schema_name text, para_table_name text, para_ccode text, para_numeric_pin int, para_pin text,
  para_pin1 text, para_pin2 text, para_pin3 text, para_pin4 text, para_pin5 text, para_pin6 text, para_pin7 text, para_pin8 text, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT * FROM %I.%I WHERE year = %L AND ', para_schema_name, para_table_name, para_year)
    || rcis_uni.f1a_pin_is(para_ccode, para_numeric_pin, para_pin, para_pin1, para_pin2, para_pin3, para_pin4, para_pin5, para_pin6, para_pin7,
    para_pin8)) $$;

-- the same for form 1E, with the name of the encroachment's land usage
CREATE OR REPLACE FUNCTION sp_getdataset1e(para_schema_name text, para_table_name text, para_ccode text, para_numeric_pin int, para_pin text,
  para_pin1 text, para_pin2 text, para_pin3 text, para_pin4 text, para_pin5 text, para_pin6 text, para_pin7 text, para_pin8 text, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT t.*, u.land_usage_name FROM %1$I.%2$I t LEFT JOIN %1$I.m_trespassing_land_usage u'
    || ' ON u.land_usage_code = t.land_usage_code WHERE year = %3$L AND ', para_schema_name, para_table_name, para_year)
    || rcis_uni.f1a_pin_is(para_ccode, para_numeric_pin, para_pin, para_pin1, para_pin2, para_pin3, para_pin4, para_pin5, para_pin6, para_pin7,
    para_pin8)) $$;

-- form 2 entries of a survey and land type for the year: outside the village site, or for a plot within it
CREATE OR REPLACE FUNCTION sp_getdataset_gavthanabaheril(para_schema_name text, para_ccode text, para_numeric_pin int, para_pin text,
  para_pin1 text, para_pin2 text, para_pin3 text, para_pin4 text, para_pin5 text, para_pin6 text, para_pin7 text, para_pin8 text,
  para_land_usage int, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT * FROM %I.form2 WHERE is_gavthan IS NOT TRUE AND land_type_code = %L AND year = %L AND ',
    para_schema_name, para_land_usage, para_year) || rcis_uni.f1a_pin_is(para_ccode, para_numeric_pin, para_pin, para_pin1, para_pin2,
    para_pin3, para_pin4, para_pin5, para_pin6, para_pin7, para_pin8)) $$;

CREATE OR REPLACE FUNCTION sp_getdataset_gavthanatil(para_schema_name text, para_ccode text, para_numeric_pin int, para_pin text,
  para_pin1 text, para_pin2 text, para_pin3 text, para_pin4 text, para_pin5 text, para_pin6 text, para_pin7 text, para_pin8 text,
  para_land_usage int, para_internal_no int, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT * FROM %I.form2 WHERE is_gavthan AND land_type_code = %L AND internal_no = %L AND year = %L AND ',
    para_schema_name, para_land_usage, para_internal_no, para_year) || rcis_uni.f1a_pin_is(para_ccode, para_numeric_pin, para_pin, para_pin1,
    para_pin2, para_pin3, para_pin4, para_pin5, para_pin6, para_pin7, para_pin8)) $$;

-- One entry of a register (forms 6A-6D, 13, 14, 15, 18, 19) by its number, for the year.
CREATE OR REPLACE FUNCTION sp_getdataset_6a(para_schema_name text, para_ccode text, para_para_alteration_details int, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT * FROM %I.form6a WHERE ccode = %L AND alteration_details = %L AND year = %L', para_schema_name,
    para_ccode, para_para_alteration_details, para_year)) $$;
CREATE OR REPLACE FUNCTION sp_getdataset_6b(para_schema_name text, para_ccode text, para_reference_from_namuna6 int, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT * FROM %I.form6b WHERE ccode = %L AND reference_from_namuna6 = %L AND year = %L', para_schema_name,
    para_ccode, para_reference_from_namuna6, para_year)) $$;
CREATE OR REPLACE FUNCTION sp_getdataset_6c(para_schema_name text, para_ccode text, para_mut_no int, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT * FROM %I.form6c WHERE ccode = %L AND mut_no = %L AND year = %L', para_schema_name,
    para_ccode, para_mut_no, para_year)) $$;
CREATE OR REPLACE FUNCTION sp_getdataset_6d(para_schema_name text, para_ccode text, para_alteration_no_from_namuna6 int, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT * FROM %I.form6d WHERE ccode = %L AND alteration_no_from_namuna6 = %L AND year = %L', para_schema_name,
    para_ccode, para_alteration_no_from_namuna6, para_year)) $$;
CREATE OR REPLACE FUNCTION sp_getdataset_13(para_schema_name text, para_ccode text, para_home_no text, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT * FROM %I.form13 WHERE ccode = %L AND home_no = %L AND year = %L', para_schema_name,
    para_ccode, para_home_no, para_year)) $$;
CREATE OR REPLACE FUNCTION sp_getdataset_14(para_schema_name text, para_ccode text, para_id int, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT * FROM %I.form14 WHERE ccode = %L AND id = %L AND year = %L', para_schema_name,
    para_ccode, para_id, para_year)) $$;
CREATE OR REPLACE FUNCTION sp_getdataset_15(para_schema_name text, para_ccode text, para_document_no text, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT * FROM %I.form15 WHERE ccode = %L AND document_no = %L AND year = %L', para_schema_name,
    para_ccode, para_document_no, para_year)) $$;
CREATE OR REPLACE FUNCTION sp_getdataset_18(para_schema_name text, para_ccode text, para_document_no int, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT * FROM %I.form18 WHERE ccode = %L AND document_no = %L AND year = %L', para_schema_name,
    para_ccode, para_document_no, para_year)) $$;
CREATE OR REPLACE FUNCTION sp_getdataset_19(para_schema_name text, para_ccode text, para_item_no int, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.f1a_open(format('SELECT * FROM %I.form19 WHERE ccode = %L AND item_no = %L AND year = %L', para_schema_name,
    para_ccode, para_item_no, para_year)) $$;
