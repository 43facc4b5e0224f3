-- Every state-wide table of schema rcis_uni, each once with its full column list (the functions are in the area files).
-- Loads first of rcis_uni.

-- District databases, talukas (with their schema) and villages: the masters the pages' district/taluka/village lists read
-- (and library helpers too).
CREATE TABLE IF NOT EXISTS m_district_census (district_code text, district_name text, jdrcode text, db_name text, selected text);
CREATE TABLE IF NOT EXISTS m_taluka_census (district_code text, taluka_code text, taluka_name text, sch_name text,
  sch_name1 text);
CREATE TABLE IF NOT EXISTS m_village_census (district_code text, taluka_code text, ccode text, village_name text);
CREATE TABLE IF NOT EXISTS basic_info (dist_cd text, ctso_cd text, ctso_name text, sch_name text, census_code text,
  division_name text);
CREATE TABLE IF NOT EXISTS m_sro (taluka_code text);

-- Users, SRO logins and talathis. ClassStatusQuery.funInsertMobno inserts into tblmobileno by position
-- (district_code, taluka_code, mobile_no, ctsotalathiflag).
CREATE TABLE IF NOT EXISTS fpusers1 (servarthid text, fullname text, user_type text, user_status text, order_no text,
  order_date date, remarks text, mobileno text, marathiname text, district_code text, taluka_code text);
CREATE TABLE IF NOT EXISTS tblloginmaster (loginid text, loginpassword text, usertype text, distcode text, mobileno text,
  tehsilcode text);
CREATE TABLE IF NOT EXISTS m_talathi (user_id text, full_name text);
CREATE TABLE IF NOT EXISTS tblmobileno (district_code text, taluka_code text, mobile_no text, ctsotalathiflag text);

-- SMS: the tracker's request_id is given by the database (the inserts omit it).
CREATE TABLE IF NOT EXISTS tblsmsglobaltracker (request_id bigserial, mobileno text, district_code text, taluka_code text,
  message text, flag text, ctsotalathiflag text);

-- The session of each login, by user, district database and taluka schema (clsForms.LoginInsert/LoginUpdate), and the
-- marquee line of the pages.
CREATE TABLE IF NOT EXISTS login_echawadi (session_id text, user_id text, db_name text, sch_name text, login_time timestamp,
  ip_address text, year text, district_name text, taluka_name text);
CREATE TABLE IF NOT EXISTS marquee_text (id serial, content text);

-- Registration intake masters: attributes (survey no., gat no., ...) and articles.
CREATE TABLE IF NOT EXISTS tblattributemaster (ri_attribute_code integer, mri_attribute_name text);
CREATE TABLE IF NOT EXISTS tblarticlemaster (article_code integer, m_article_name text, mut_name text);

-- A registered document as the registration side knows it: whether its notice is out, and its mutation number and date;
-- and the linkage log.
CREATE TABLE IF NOT EXISTS transaction_id (documentnumber integer, docyear integer, sro_code text, notice_gen boolean,
  mutation_number integer, mutationdate date);
CREATE TABLE IF NOT EXISTS logtable (dist_code text, taluka_code text, ccode text, response_time text, category text,
  doc_no integer, docyear integer, mutation_number integer, sroid text, mutationcell_id text, operation text);

-- Errors the pages note (funInsertError) and the message text per error code.
CREATE TABLE IF NOT EXISTS error_details (login_id text, form_name text, date_time timestamp, error_code text, error_dtls text);
CREATE TABLE IF NOT EXISTS error_master (error_code text, error_mar text);

-- A user's signing token and machine registrations; a history copy keeps them before a change (same columns).
CREATE TABLE IF NOT EXISTS dsc_tokenmaster (sevarth_id text);
CREATE TABLE IF NOT EXISTS dsc_tokenmaster_history (sevarth_id text);
CREATE TABLE IF NOT EXISTS mac_master (sevarth_id text);
CREATE TABLE IF NOT EXISTS mac_master_history (sevarth_id text);
