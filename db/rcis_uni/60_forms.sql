-- Village forms, receipts, challans, login audit (clsForms) and the 8A report (clsReport): the procedures. Argument
-- names follow the C# parameter names (Npgsql drops the '@'); a procedure given a schema name works on that village
-- schema's tables and returns a cursor the library's handler fetches.

---------------------------------------------------------------- state-wide
CREATE OR REPLACE FUNCTION sp_get_marquee_text() RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor('SELECT content FROM rcis_uni.marquee_text ORDER BY id') $$;

CREATE OR REPLACE FUNCTION sp_get_dbname() RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor('SELECT DISTINCT db_name FROM rcis_uni.m_district_census ORDER BY db_name') $$;

CREATE OR REPLACE FUNCTION sp_get_current_date() RETURNS date LANGUAGE sql AS $$ SELECT current_date $$;

CREATE OR REPLACE FUNCTION sp_taluka_data(schema_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor('SELECT district_code, taluka_code, taluka_name FROM rcis_uni.m_taluka_census WHERE sch_name = $1[1]', schema_name) $$;

---------------------------------------------------------------- login
CREATE OR REPLACE FUNCTION sp_get_pass("SchemaName" text, "LoginId" text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT password FROM %I.fpusers WHERE username = $1[1]', "SchemaName"), "LoginId") $$;

-- Each attempt is one row of the audit: login_status Y/N, operation N (new login) or U as the caller says.
CREATE OR REPLACE FUNCTION sp_login_audit(para_schema_name text, "para_UserId" text, para_ip_address text, para_login_status text,
  para_operation text) RETURNS void LANGUAGE plpgsql AS $$
BEGIN
  EXECUTE format('INSERT INTO %I.login_audit (user_id, ip_address, login_status, operation) VALUES ($1, $2, $3, $4)', para_schema_name)
    USING "para_UserId", para_ip_address, para_login_status, para_operation;
END $$;

CREATE OR REPLACE FUNCTION sp_get_maxid(schema_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT coalesce(max(id), 0) AS max_id FROM %I.login_audit', schema_name)) $$;

-- An update of a table of the schema (sptblchawadi, the insert, stands with the village forms), set and condition as the caller wrote them.
CREATE OR REPLACE FUNCTION spchawdiupdate(para_schema_name text, para_table_name text, para_set text, para_condition text,
  OUT para_id int) LANGUAGE plpgsql AS $$
BEGIN
  EXECUTE format('UPDATE %I.%I SET %s WHERE %s', para_schema_name, para_table_name, para_set, para_condition);
  GET DIAGNOSTICS para_id = ROW_COUNT;
END $$;

---------------------------------------------------------------- villages, users, offices
CREATE OR REPLACE FUNCTION sp_village_data(schema_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT ccode, village_name FROM %I.m_village_census ORDER BY village_name', schema_name)) $$;

CREATE OR REPLACE FUNCTION spsetvillages(schema_name text, user_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT ccode, village_name FROM %1$I.m_village_census WHERE ccode IN '
    '(SELECT ccode FROM %1$I.m_officermast WHERE username = $1[1]) ORDER BY village_name', schema_name), user_name) $$;

CREATE OR REPLACE FUNCTION sp_fpuser_data(schema_name text, "para_userType" text, "userName" text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT username, fullname, user_type, mobileno FROM %I.fpusers1 WHERE user_type = $1[1] AND username = $1[2]',
    schema_name), "para_userType", "userName") $$;

CREATE OR REPLACE FUNCTION sp_office_data(schema_name text, "para_userType" text, ccode text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT o.username, f.fullname, f.mobileno FROM %1$I.m_officermast o LEFT JOIN %1$I.fpusers1 f '
    'ON f.username = o.username WHERE o.user_type = $1[1] AND o.ccode = $1[2] ORDER BY o.username', schema_name), "para_userType", ccode) $$;

-- zp/vp cess rates of the village, and each khata's 8A assessment with the cess on it; c4 (the callers pass '1') takes part in nothing.
CREATE OR REPLACE FUNCTION sp_get_zpgp_rates(schema_name text, c1 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT zp_rate, vp_rate FROM %I.m_village_census WHERE ccode = $1[1]', schema_name), c1) $$;

CREATE OR REPLACE FUNCTION spset_zp_gp_dataset(schema_name text, c1 text, c4 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT a.khata_no, sum(a.total_assessment) AS assessment, v.zp_rate, v.vp_rate, '
    'sum(a.total_assessment) * v.zp_rate / 100 AS zp_amount, sum(a.total_assessment) * v.vp_rate / 100 AS vp_amount '
    'FROM %1$I.form8a a JOIN %1$I.m_village_census v ON v.ccode = a.ccode WHERE a.ccode = $1[1] '
    'GROUP BY a.khata_no, v.zp_rate, v.vp_rate ORDER BY length(a.khata_no), a.khata_no', schema_name), c1) $$;

---------------------------------------------------------------- any form table of the schema (ccode and year columns)
CREATE OR REPLACE FUNCTION sp_get_user_data(para_schema_name text, para_table_name text, para_ccode text, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT count(*) FROM %I.%I WHERE ccode = $1[1] AND year = $1[2]', para_schema_name, para_table_name),
    para_ccode, para_year) $$;

-- Copies the named columns of the village's rows of the last year before para_year into para_year.
CREATE OR REPLACE FUNCTION sp_carry_forward(para_schema_name text, para_table_name text, para_columns text, para_ccode text, para_year text,
  OUT para_id int) LANGUAGE plpgsql AS $$
BEGIN
  EXECUTE format('INSERT INTO %1$I.%2$I (%3$s, year) SELECT %3$s, $2 FROM %1$I.%2$I WHERE ccode = $1 AND year = '
    '(SELECT max(year) FROM %1$I.%2$I WHERE ccode = $1 AND year < $2)', para_schema_name, para_table_name, para_columns)
    USING para_ccode, para_year;
  GET DIAGNOSTICS para_id = ROW_COUNT;
END $$;

-- The receipt number after the village's last one of the year.
CREATE OR REPLACE FUNCTION sp_receipt_no(para_schema_name text, para_table_name text, para_ccode text, para_year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT coalesce(max(receipt_no), 0) + 1 AS receipt_no FROM %I.%I WHERE ccode = $1[1] AND year = $1[2]',
    para_schema_name, para_table_name), para_ccode, para_year) $$;

-- Holders' names on a khata in a table: first/middle/last names where the table has them, else its one name column.
CREATE OR REPLACE FUNCTION spset_khata_holder_names(schema_name text, condition text, kh_no text, table_name text, para_year text)
RETURNS refcursor LANGUAGE plpgsql AS $$
DECLARE cols text := 'name'; yr text := '';
BEGIN
  IF EXISTS (SELECT 1 FROM information_schema.columns c WHERE c.table_schema = schema_name AND c.table_name = spset_khata_holder_names.table_name
             AND c.column_name = 'fname') THEN cols := 'fname, mname, lname'; END IF;
  IF EXISTS (SELECT 1 FROM information_schema.columns c WHERE c.table_schema = schema_name AND c.table_name = spset_khata_holder_names.table_name
             AND c.column_name = 'year') THEN yr := ' AND year = $1[3]'; END IF;
  RETURN rcis_uni.forms_cursor(format('SELECT DISTINCT %s FROM %I.%I WHERE ccode = $1[1] AND khata_no = $1[2]%s ORDER BY 1', cols, schema_name,
    table_name, yr), condition, kh_no, para_year);
END $$;

---------------------------------------------------------------- khata lists
-- Khata numbers of a village in form 8A, or in the table named.
CREATE OR REPLACE FUNCTION spset_khata_no(schema_name text, ccode text, table_name text DEFAULT 'form8a') RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT khata_no, khata_no AS khata FROM (SELECT DISTINCT khata_no FROM %I.%I WHERE ccode = $1[1]) k '
    'ORDER BY length(khata_no), khata_no', schema_name, table_name), ccode) $$;

CREATE OR REPLACE FUNCTION spset_9_9a_khata_no(schema_name text, c_code text, year text, "tableName" text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT khata_no FROM (SELECT DISTINCT khata_no FROM %I.%I WHERE ccode = $1[1] AND year = $1[2]) k '
    'ORDER BY length(khata_no), khata_no', schema_name, "tableName"), c_code, year) $$;

CREATE OR REPLACE FUNCTION spsetdropdownlist_8b_khata_no(schema_name text, c_code text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT khata_no FROM %I.form8b WHERE ccode = $1[1] AND year = $1[2] ORDER BY index_no', schema_name),
    c_code, para_year) $$;

CREATE OR REPLACE FUNCTION spset_khata_no_with_land_type(schema_name text, ccode text, typ text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT khata_no FROM %I.form8b WHERE ccode = $1[1] AND area_type = $1[2] AND year = $1[3] ORDER BY index_no',
    schema_name), ccode, typ, para_year) $$;

CREATE OR REPLACE FUNCTION spset_khata_no_form4(schema_name text, ccode text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT khata_no FROM (SELECT DISTINCT khata_no FROM %I.form4 WHERE ccode = $1[1] AND year = $1[2]) k '
    'ORDER BY length(khata_no), khata_no', schema_name), ccode, para_year) $$;

CREATE OR REPLACE FUNCTION spset_khata_form4_names(schema_name text, ccode text, khata_no text, varsh text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT DISTINCT concat_ws('' '', fname, mname, lname) AS name FROM %I.form4 '
    'WHERE ccode = $1[1] AND khata_no = $1[2] AND year = $1[3] ORDER BY 1', schema_name), ccode, khata_no, varsh) $$;

-- Holders of the village's live 7/12 entries, and the khatas of one holder.
CREATE OR REPLACE FUNCTION spset_names(schema_name text, ccode text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT DISTINCT fname, mname, lname FROM %I.form7_khata WHERE ccode = $1[1] AND coalesce(marked, '''') <> ''Y'' '
    'ORDER BY fname, mname, lname', schema_name), ccode) $$;

CREATE OR REPLACE FUNCTION spset_khata_no_by_name(schema_name text, ccode text, para_fname text, para_mname text, para_lname text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT khata_no FROM (SELECT DISTINCT khata_no FROM %I.form7_khata WHERE ccode = $1[1] AND fname = $1[2] '
    'AND mname = $1[3] AND lname = $1[4] AND coalesce(marked, '''') <> ''Y'') k ORDER BY length(khata_no), khata_no', schema_name),
    ccode, para_fname, para_mname, para_lname) $$;

-- Survey numbers of the schema, restricted to 7/12 entries not closed.
CREATE OR REPLACE FUNCTION sp_fillpindropdown_restriction(schema_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT pin, pin AS pin_text FROM (SELECT DISTINCT pin FROM %I.form7_khata WHERE coalesce(marked, '''') <> ''Y'') p '
    'ORDER BY length(pin), pin', schema_name)) $$;

---------------------------------------------------------------- form 8A report (clsReport)
CREATE OR REPLACE FUNCTION spset_with_khata_no(schema_name text, ccode text, para_khata_no text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT khata_no, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, total_area_h, total_assessment '
    'FROM %I.form8a WHERE ccode = $1[1] AND khata_no = $1[2] ORDER BY length(pin), pin, pin1', schema_name), ccode, para_khata_no) $$;

-- The same land when the named holder (first middle last) holds the khata.
CREATE OR REPLACE FUNCTION spset_8a_with_khata_no(schema_name text, ccode text, para_khata_no text, para_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT a.khata_no, $1[3] AS name, a.pin, a.pin1, a.pin2, a.pin3, a.pin4, a.pin5, a.pin6, a.pin7, a.pin8, '
    'a.total_area_h, a.total_assessment FROM %1$I.form8a a WHERE a.ccode = $1[1] AND a.khata_no = $1[2] AND EXISTS (SELECT 1 FROM '
    '%1$I.form7_khata k WHERE k.ccode = a.ccode AND k.khata_no = a.khata_no AND concat_ws('' '', k.fname, k.mname, k.lname) = $1[3]) '
    'ORDER BY length(a.pin), a.pin, a.pin1', schema_name), ccode, para_khata_no, para_name) $$;

---------------------------------------------------------------- form 4, 8A dumala, 8B
CREATE OR REPLACE FUNCTION spget_form4_data(schema_name text, ccode text, khata_no text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT * FROM %I.form4 WHERE ccode = $1[1] AND khata_no = $1[2] AND year = $1[3]', schema_name),
    ccode, khata_no, para_year) $$;

CREATE OR REPLACE FUNCTION sp_get_form4_details(schema_name text, c1 text, c2 int, c3 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT coalesce(sum(amount), 0) AS form4_amount FROM %I.form4 WHERE ccode = $1[1] AND khata_no = $1[2] '
    'AND year = $1[3]', schema_name), c1, c2::text, c3) $$;

-- Alienated (dumala) and other land of the village by khata, and a khata's dumala assessment.
CREATE OR REPLACE FUNCTION sp_get_dumala_dataset(schema_name text, c1 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT khata_no, sum(total_area_h) AS total_area_h, sum(total_assessment) AS total_assessment FROM %I.form8a '
    'WHERE ccode = $1[1] AND dumala = ''Y'' GROUP BY khata_no ORDER BY length(khata_no), khata_no', schema_name), c1) $$;

CREATE OR REPLACE FUNCTION sp_get_bindumala_dataset(schema_name text, c1 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT khata_no, sum(total_area_h) AS total_area_h, sum(total_assessment) AS total_assessment FROM %I.form8a '
    'WHERE ccode = $1[1] AND coalesce(dumala, '''') <> ''Y'' GROUP BY khata_no ORDER BY length(khata_no), khata_no', schema_name), c1) $$;

CREATE OR REPLACE FUNCTION sp_get_dumala_assesment(schema_name text, c1 text, c2 int) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT coalesce(sum(total_assessment), 0) AS dumala_assessment FROM %I.form8a WHERE ccode = $1[1] '
    'AND khata_no = $1[2] AND dumala = ''Y''', schema_name), c1, c2::text) $$;

-- form 8B: the year's rows, the next index number, area types, and one khata's demand or one part of it.
CREATE OR REPLACE FUNCTION sp_get_form8b_data(schema_name text, c1 text, c2 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT * FROM %I.form8b WHERE ccode = $1[1] AND year = $1[2] ORDER BY index_no', schema_name), c1, c2) $$;

CREATE OR REPLACE FUNCTION sp_get_form8b_indexno(schema_name text, c1 text, c2 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT coalesce(max(index_no), 0) + 1 AS index_no FROM %I.form8b WHERE ccode = $1[1] AND year = $1[2]',
    schema_name), c1, c2) $$;

CREATE OR REPLACE FUNCTION sp_get_area_type(schema_name text, c1 text, c2 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT DISTINCT area_type FROM %I.form8b WHERE ccode = $1[1] AND year = $1[2] ORDER BY 1', schema_name), c1, c2) $$;

CREATE OR REPLACE FUNCTION sp_get_form9_area_type(schema_name text, ccode text, khata_no text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT DISTINCT area_type FROM %I.form8b WHERE ccode = $1[1] AND khata_no = $1[2] ORDER BY 1', schema_name),
    ccode, khata_no) $$;

CREATE OR REPLACE FUNCTION forms_8b_part(schema_name text, cols text, ccode text, khata_no int, year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT %s FROM %I.form8b WHERE ccode = $1[1] AND khata_no = $1[2] AND year = $1[3]', cols, schema_name),
    ccode, khata_no::text, year) $$;

CREATE OR REPLACE FUNCTION sp_get_form9_details(schema_name text, c1 text, c2 int, c3 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_8b_part(schema_name, 'khata_no, area_type, jamin_mahsul, na_amount, zp_amount, gp_amount, thakbaki, jada_vasuli, nuksan',
    c1, c2, c3) $$;
CREATE OR REPLACE FUNCTION sp_get_jada_vasuli(schema_name text, c1 text, c2 int, c3 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_8b_part(schema_name, 'jada_vasuli', c1, c2, c3) $$;
CREATE OR REPLACE FUNCTION sp_get_thakbaki(schema_name text, c1 text, c2 int, c3 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_8b_part(schema_name, 'thakbaki', c1, c2, c3) $$;
CREATE OR REPLACE FUNCTION sp_get_na_details(schema_name text, c1 text, c2 int, c3 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_8b_part(schema_name, 'na_amount', c1, c2, c3) $$;
CREATE OR REPLACE FUNCTION sp_get_form8b_nuksan_details(schema_name text, c1 text, c2 int, c3 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_8b_part(schema_name, 'nuksan', c1, c2, c3) $$;

---------------------------------------------------------------- receipts (forms 9, 9A; 8C, 8D)
-- The next receipt number of a book.
CREATE OR REPLACE FUNCTION spget_receipt_no(schema_name text, ccode text, bookno int, tablename text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT coalesce(max(receipt_no), 0) + 1 AS receipt_no FROM %I.%I WHERE ccode = $1[1] AND book_no = $1[2]::int',
    schema_name, tablename), ccode, bookno::text) $$;

CREATE OR REPLACE FUNCTION spget_receipt_no_from_to(schema_name text, ccode text, para_book_no text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT min(receipt_no) AS receipt_from, max(receipt_no) AS receipt_to FROM %I.form9 WHERE ccode = $1[1] '
    'AND book_no::text = $1[2] AND year = $1[3]', schema_name), ccode, para_book_no, para_year) $$;

-- Receipt books of the year in a receipt table (state): opr N every book, U the books holding receipts of khata `condition`.
CREATE OR REPLACE FUNCTION spset_book_no(schema_name text, ccode text, state text, condition text, opr text, varsh text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT DISTINCT book_no FROM %I.%I WHERE ccode = $1[1] AND year = $1[2]%s ORDER BY book_no', schema_name, state,
    CASE WHEN opr = 'U' THEN ' AND khata_no = $1[3]' ELSE '' END), ccode, varsh, condition) $$;

CREATE OR REPLACE FUNCTION spset_receipt_no(schema_name text, ccode text, kh_no text, book int, tablename text, varsh text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT receipt_no FROM %I.%I WHERE ccode = $1[1] AND khata_no = $1[2] AND book_no = $1[3]::int AND year = $1[4] '
    'ORDER BY receipt_no', schema_name, tablename), ccode, kh_no, book::text, varsh) $$;

CREATE OR REPLACE FUNCTION spget_form9_receipt_no(schema_name text, ccode text, khata_no text, name text, year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT receipt_no FROM %I.form9 WHERE ccode = $1[1] AND khata_no = $1[2] AND name = $1[3] AND year = $1[4] '
    'ORDER BY receipt_no', schema_name), ccode, khata_no, name, year) $$;

CREATE OR REPLACE FUNCTION spset_form9a_receipt_no(schema_name text, para_ccode text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT receipt_no FROM %I.form9a WHERE ccode = $1[1] AND year = $1[2] ORDER BY receipt_no', schema_name),
    para_ccode, para_year) $$;

CREATE OR REPLACE FUNCTION spset_form9_dataset(schema_name text, ccode text, receipt int, tablename text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT * FROM %I.%I WHERE ccode = $1[1] AND receipt_no = $1[2]::int AND year = $1[3]', schema_name, tablename),
    ccode, receipt::text, para_year) $$;

CREATE OR REPLACE FUNCTION spget_receipt_no_form9(schema_name text, ccode text, para_receipt_no text, para_book_no int, year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT * FROM %I.form9 WHERE ccode = $1[1] AND receipt_no::text = $1[2] AND book_no = $1[3]::int AND year = $1[4]',
    schema_name), ccode, para_receipt_no, para_book_no::text, year) $$;

CREATE OR REPLACE FUNCTION spget_form9a_receipt_no(schema_name text, ccode text, para_receipt_no text, para_book_no int, year text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT * FROM %I.form9a WHERE ccode = $1[1] AND receipt_no::text = $1[2] AND book_no = $1[3]::int AND year = $1[4]',
    schema_name), ccode, para_receipt_no, para_book_no::text, year) $$;

-- Totals of the form 9 (receipt_from..receipt_to) and form 9A (receipt_no1..receipt_no2) receipts of the year.
CREATE OR REPLACE FUNCTION spget_receipt_total(schema_name text, ccode text, receipt_from int, receipt_to int, year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT coalesce(sum(amount), 0) AS total FROM %I.form9 WHERE ccode = $1[1] AND receipt_no BETWEEN $1[2]::int '
    'AND $1[3]::int AND year = $1[4]', schema_name), ccode, receipt_from::text, receipt_to::text, year) $$;

CREATE OR REPLACE FUNCTION spget_total_amount(schema_name text, ccode text, receipt_no1 int, receipt_no2 int, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT coalesce(sum(amount), 0) AS total FROM %I.form9a WHERE ccode = $1[1] AND receipt_no BETWEEN $1[2]::int '
    'AND $1[3]::int AND year = $1[4]', schema_name), ccode, receipt_no1::text, receipt_no2::text, para_year) $$;

-- form 8C, the register of the year's form 9 receipts: opr R only receipt para_receipt_no, otherwise all.
CREATE OR REPLACE FUNCTION spset_form8c_dataset(schema_name text, ccode text, opr text, para_year text, para_receipt_no text)
RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT book_no, receipt_no, receipt_date, khata_no, name, amount FROM %I.form9 WHERE ccode = $1[1] '
    'AND year = $1[2]%s ORDER BY receipt_no', schema_name, CASE WHEN opr = 'R' THEN ' AND receipt_no::text = $1[3]' ELSE '' END),
    ccode, para_year, para_receipt_no) $$;

-- form 8D, the cash taken in by forms 9 and 9A: opr D on the date para_date, otherwise in the year up to that date.
CREATE OR REPLACE FUNCTION spget_8d(schema_name text, ccode text, para_date text, para_year text, opr text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT * FROM (SELECT ''form9'' AS form_name, receipt_date, book_no, receipt_no, khata_no, name, amount '
    'FROM %1$I.form9 WHERE ccode = $1[1] AND year = $1[3] UNION ALL SELECT ''form9a'', receipt_date, book_no, receipt_no, khata_no, name, '
    'amount FROM %1$I.form9a WHERE ccode = $1[1] AND year = $1[3]) r WHERE receipt_date %2$s $1[2]::date ORDER BY receipt_date, form_name, receipt_no',
    schema_name, CASE WHEN opr = 'D' THEN '=' ELSE '<=' END), ccode, para_date, para_year) $$;

---------------------------------------------------------------- challans (form 10)
-- The challan a receipt went by, the year's challans of a form, one challan, a challan number in use, the challan of a receipt.
CREATE OR REPLACE FUNCTION spget_challan_no(schema_name text, ccode text, receiptno int, tablename text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT challan_no FROM %I.%I WHERE ccode = $1[1] AND receipt_no = $1[2]::int AND year = $1[3]', schema_name,
    tablename), ccode, receiptno::text, para_year) $$;

CREATE OR REPLACE FUNCTION spset_challan_no(schema_name text, ccode text, para_year text, form_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT challan_no FROM %I.form10 WHERE ccode = $1[1] AND year = $1[2] AND form_name = $1[3] ORDER BY challan_no',
    schema_name), ccode, para_year, form_name) $$;

CREATE OR REPLACE FUNCTION spset_form10_dataset(schema_name text, ccode text, chalan_no text, varsh text, form_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT * FROM %I.form10 WHERE ccode = $1[1] AND challan_no::text = $1[2] AND year = $1[3] AND form_name = $1[4]',
    schema_name), ccode, chalan_no, varsh, form_name) $$;

CREATE OR REPLACE FUNCTION sp_get_form10_chalan_no(schema_name text, ccode text, challan_no text, year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT challan_no FROM %I.form10 WHERE ccode = $1[1] AND challan_no::text = $1[2] AND year = $1[3]', schema_name),
    ccode, challan_no, year) $$;

CREATE OR REPLACE FUNCTION sp_get_form10_details(schema_name text, c1 text, c3 int, c4 text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT * FROM %I.form10 WHERE ccode = $1[1] AND $1[2]::int BETWEEN receipt_from AND receipt_to AND year = $1[3]',
    schema_name), c1, c3::text, c4) $$;

CREATE OR REPLACE FUNCTION spset_content(schema_name text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT content FROM %I.m_content ORDER BY content', schema_name)) $$;

---------------------------------------------------------------- forms 17, 18, 20, 21 and mandals
CREATE OR REPLACE FUNCTION spget_form17_num(schema_name text, ccode text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT num FROM %I.form17 WHERE ccode = $1[1] AND year = $1[2] ORDER BY num', schema_name), ccode, para_year) $$;

CREATE OR REPLACE FUNCTION spget_form17_data(schema_name text, ccode text, para_num int, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT * FROM %I.form17 WHERE ccode = $1[1] AND num = $1[2]::int AND year = $1[3]', schema_name),
    ccode, para_num::text, para_year) $$;

CREATE OR REPLACE FUNCTION spget_form18_document_no(schema_name text, ccode text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT document_no FROM %I.form18 WHERE ccode = $1[1] AND year = $1[2] ORDER BY document_no', schema_name),
    ccode, para_year) $$;

CREATE OR REPLACE FUNCTION spget_prakaran_no(schema_name text, ccode text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT prakaran_no FROM %I.form20 WHERE ccode = $1[1] AND year = $1[2] ORDER BY prakaran_no', schema_name),
    ccode, para_year) $$;

CREATE OR REPLACE FUNCTION spget_form20_data(schema_name text, ccode text, para_date text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT * FROM %I.form20 WHERE ccode = $1[1] AND entry_date = $1[2]::date AND year = $1[3] ORDER BY prakaran_no',
    schema_name), ccode, para_date, para_year) $$;

CREATE OR REPLACE FUNCTION spget_mandal_data(schema_name text, ccode text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT DISTINCT mandal FROM %I.form21 WHERE ccode = $1[1] AND year = $1[2] ORDER BY mandal', schema_name),
    ccode, para_year) $$;

CREATE OR REPLACE FUNCTION spget_mandal_no(schema_name text, ccode text, mandal text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT DISTINCT mandal_no FROM %I.form21 WHERE ccode = $1[1] AND mandal = $1[2] AND year = $1[3] ORDER BY mandal_no',
    schema_name), ccode, mandal, para_year) $$;

CREATE OR REPLACE FUNCTION spget_form21_data(schema_name text, ccode text, schema_mandal_no text, date text, para_year text) RETURNS refcursor LANGUAGE sql AS $$
  SELECT rcis_uni.forms_cursor(format('SELECT * FROM %I.form21 WHERE ccode = $1[1] AND mandal_no = $1[2] AND entry_date = $1[3]::date AND year = $1[4]',
    schema_name), ccode, schema_mandal_no, date, para_year) $$;
