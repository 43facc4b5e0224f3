-- Notices and mutation numbers (clsNoticeGen, clsMutationLr, clsNotice9): the stored notice 9, its names, and the columns
-- these classes name on the shared document, register and holder tables. Functions keep the search_path they were laid
-- with, so that a caller on any search_path finds this schema's tables.

-- A registered document, its parties, properties and survey numbers (taken in by the intake).
CREATE TABLE IF NOT EXISTS tblinputentry ();
ALTER TABLE tblinputentry ADD COLUMN IF NOT EXISTS loginid text, ADD COLUMN IF NOT EXISTS documentnumber integer,
  ADD COLUMN IF NOT EXISTS docyear integer, ADD COLUMN IF NOT EXISTS censuscode text, ADD COLUMN IF NOT EXISTS taluka_code text,
  ADD COLUMN IF NOT EXISTS mut_type integer, ADD COLUMN IF NOT EXISTS mutationno integer, ADD COLUMN IF NOT EXISTS surveyno text,
  ADD COLUMN IF NOT EXISTS surveynoror text, ADD COLUMN IF NOT EXISTS lr_surveypin text, ADD COLUMN IF NOT EXISTS area numeric,
  ADD COLUMN IF NOT EXISTS amount numeric, ADD COLUMN IF NOT EXISTS documentinfo text, ADD COLUMN IF NOT EXISTS statusflag text,
  ADD COLUMN IF NOT EXISTS noticegen timestamp, ADD COLUMN IF NOT EXISTS usertype text, ADD COLUMN IF NOT EXISTS digsignature text;

CREATE TABLE IF NOT EXISTS tblpartydetails ();
ALTER TABLE tblpartydetails ADD COLUMN IF NOT EXISTS partysrno integer, ADD COLUMN IF NOT EXISTS documentnumber integer,
  ADD COLUMN IF NOT EXISTS docyear integer, ADD COLUMN IF NOT EXISTS partytype text, ADD COLUMN IF NOT EXISTS firstname text,
  ADD COLUMN IF NOT EXISTS middlename text, ADD COLUMN IF NOT EXISTS surname text, ADD COLUMN IF NOT EXISTS aliasname text,
  ADD COLUMN IF NOT EXISTS address text, ADD COLUMN IF NOT EXISTS mobilenumber text;

CREATE TABLE IF NOT EXISTS tblpropertydetails ();
ALTER TABLE tblpropertydetails ADD COLUMN IF NOT EXISTS documentnumber integer, ADD COLUMN IF NOT EXISTS docyear integer,
  ADD COLUMN IF NOT EXISTS aar numeric, ADD COLUMN IF NOT EXISTS sqm numeric;

CREATE TABLE IF NOT EXISTS tblrordetails ();
ALTER TABLE tblrordetails ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS documentnumber integer,
  ADD COLUMN IF NOT EXISTS docyear integer, ADD COLUMN IF NOT EXISTS mutationno integer, ADD COLUMN IF NOT EXISTS pending_mut_flag text,
  ADD COLUMN IF NOT EXISTS numeric_pin integer, ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text,
  ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text,
  ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text;

-- Villages (the last mutation number given in each), their talathis, and the mutation names.
CREATE TABLE IF NOT EXISTS m_village_census ();
ALTER TABLE m_village_census ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS village_name text,
  ADD COLUMN IF NOT EXISTS taluka_code text, ADD COLUMN IF NOT EXISTS mut_no integer, ADD COLUMN IF NOT EXISTS pending_mut_no_cnt integer;

CREATE TABLE IF NOT EXISTS basic_info ();
ALTER TABLE basic_info ADD COLUMN IF NOT EXISTS census_code text, ADD COLUMN IF NOT EXISTS division_name text;

CREATE TABLE IF NOT EXISTS m_officermast ();
ALTER TABLE m_officermast ADD COLUMN IF NOT EXISTS username text, ADD COLUMN IF NOT EXISTS ccode text,
  ADD COLUMN IF NOT EXISTS user_type text;

CREATE TABLE IF NOT EXISTS fpusers1 ();
ALTER TABLE fpusers1 ADD COLUMN IF NOT EXISTS username text, ADD COLUMN IF NOT EXISTS mobileno text;

CREATE TABLE IF NOT EXISTS m_mutname ();
ALTER TABLE m_mutname ADD COLUMN IF NOT EXISTS mut_type integer, ADD COLUMN IF NOT EXISTS mut_name text;

-- The mutation register: the notice dates, checks, remarks and signatures written here.
CREATE TABLE IF NOT EXISTS mutregister ();
ALTER TABLE mutregister ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
  ADD COLUMN IF NOT EXISTS mut_type integer, ADD COLUMN IF NOT EXISTS mut_name text, ADD COLUMN IF NOT EXISTS mut_date date,
  ADD COLUMN IF NOT EXISTS mut_info_date date, ADD COLUMN IF NOT EXISTS mut_status_code integer, ADD COLUMN IF NOT EXISTS table_name text,
  ADD COLUMN IF NOT EXISTS mutcheck text, ADD COLUMN IF NOT EXISTS sdo_remark text, ADD COLUMN IF NOT EXISTS isobjection boolean,
  ADD COLUMN IF NOT EXISTS notice_code integer, ADD COLUMN IF NOT EXISTS circle_id text, ADD COLUMN IF NOT EXISTS tal_digi text,
  ADD COLUMN IF NOT EXISTS cir_digi text, ADD COLUMN IF NOT EXISTS notice_issue_date date, ADD COLUMN IF NOT EXISTS notice_board_date date,
  ADD COLUMN IF NOT EXISTS notice_last_date date, ADD COLUMN IF NOT EXISTS certi_inti_date date, ADD COLUMN IF NOT EXISTS from_date date;

-- The holders of a survey number and the names a mutation takes out or brings in.
CREATE TABLE IF NOT EXISTS form7_khata ();
ALTER TABLE form7_khata ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text,
  ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text,
  ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text,
  ADD COLUMN IF NOT EXISTS pin8 text, ADD COLUMN IF NOT EXISTS khata_no text, ADD COLUMN IF NOT EXISTS fname text,
  ADD COLUMN IF NOT EXISTS mname text, ADD COLUMN IF NOT EXISTS lname text, ADD COLUMN IF NOT EXISTS topan_name text,
  ADD COLUMN IF NOT EXISTS usrno integer, ADD COLUMN IF NOT EXISTS marked text;

CREATE TABLE IF NOT EXISTS holder_detail ();
ALTER TABLE holder_detail ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS khata_no text,
  ADD COLUMN IF NOT EXISTS fname text, ADD COLUMN IF NOT EXISTS mname text, ADD COLUMN IF NOT EXISTS lname text,
  ADD COLUMN IF NOT EXISTS usrno integer;

CREATE TABLE IF NOT EXISTS mut_kharedi_buyer ();
ALTER TABLE mut_kharedi_buyer ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
  ADD COLUMN IF NOT EXISTS fname text, ADD COLUMN IF NOT EXISTS mname text, ADD COLUMN IF NOT EXISTS lname text,
  ADD COLUMN IF NOT EXISTS khata_no text, ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text,
  ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text,
  ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text;

CREATE TABLE IF NOT EXISTS mut_kharedi_buyer_khata ();
CREATE TABLE IF NOT EXISTS mut_kharedi_seller_khata ();
DO $$ DECLARE t text; BEGIN
  FOREACH t IN ARRAY ARRAY['mut_kharedi_buyer_khata', 'mut_kharedi_seller_khata'] LOOP
    EXECUTE 'ALTER TABLE ' || t || ' ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
      ADD COLUMN IF NOT EXISTS fname text, ADD COLUMN IF NOT EXISTS mname text, ADD COLUMN IF NOT EXISTS lname text,
      ADD COLUMN IF NOT EXISTS khata_no text, ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text,
      ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text,
      ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text,
      ADD COLUMN IF NOT EXISTS pin8 text';
  END LOOP;
END $$;

CREATE TABLE IF NOT EXISTS mut_others ();
ALTER TABLE mut_others ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
  ADD COLUMN IF NOT EXISTS partytype text, ADD COLUMN IF NOT EXISTS firstname text, ADD COLUMN IF NOT EXISTS middlename text,
  ADD COLUMN IF NOT EXISTS surname text, ADD COLUMN IF NOT EXISTS address text, ADD COLUMN IF NOT EXISTS khata_no text;

CREATE TABLE IF NOT EXISTS mut_deal ();
ALTER TABLE mut_deal ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer, ADD COLUMN IF NOT EXISTS deal_text text;

-- The names a notice is served on: those of an unregistered mutation (by village and mutation number) and those added to
-- a document's notice (by document number and year).
CREATE TABLE IF NOT EXISTS new_notice_names ();
ALTER TABLE new_notice_names ADD COLUMN IF NOT EXISTS mut_no integer, ADD COLUMN IF NOT EXISTS ccode text,
  ADD COLUMN IF NOT EXISTS partysrno integer, ADD COLUMN IF NOT EXISTS documentnumber integer, ADD COLUMN IF NOT EXISTS docyear integer,
  ADD COLUMN IF NOT EXISTS firstname text, ADD COLUMN IF NOT EXISTS middlename text, ADD COLUMN IF NOT EXISTS surname text,
  ADD COLUMN IF NOT EXISTS address text, ADD COLUMN IF NOT EXISTS pincode text, ADD COLUMN IF NOT EXISTS pins text,
  ADD COLUMN IF NOT EXISTS khata_no text, ADD COLUMN IF NOT EXISTS nave_area numeric, ADD COLUMN IF NOT EXISTS vikri_area numeric,
  ADD COLUMN IF NOT EXISTS area numeric, ADD COLUMN IF NOT EXISTS ispresent boolean, ADD COLUMN IF NOT EXISTS partytype text,
  ADD COLUMN IF NOT EXISTS mobilenumber text;

-- The stored notice 9 of a document (one row per line of the notice) and the names it is served on.
CREATE TABLE IF NOT EXISTS tblnoticetable1 (srnonotice integer, ccode text, documentnumber integer, docyear integer,
  mutationno integer, surveynoror text, deal text, talathiname text);
CREATE TABLE IF NOT EXISTS tblnoticetable2 (srnonotice integer, mutationno integer, partyname text);

-- A document's notice before it is stored, as two results: its details (ccode, village_name, documentnumber, docyear,
-- mutationno, deal, mut_name, surveynoror, talathiname) and its parties (firstname, middlename, surname, partytype, address).
CREATE OR REPLACE FUNCTION spnoticeninedetails(para_loginid text, para_docyear integer, para_documentnumber integer)
RETURNS SETOF refcursor LANGUAGE plpgsql SET search_path FROM CURRENT AS $$
DECLARE details refcursor; parties refcursor;
BEGIN
  OPEN details FOR
    SELECT i.censuscode AS ccode, v.village_name, i.documentnumber, i.docyear, i.mutationno, i.documentinfo AS deal, g.mut_name,
      i.surveynoror,
      (SELECT o.username FROM m_officermast o WHERE o.ccode = i.censuscode AND o.user_type = '1' LIMIT 1) AS talathiname
    FROM tblinputentry i LEFT JOIN m_village_census v ON v.ccode = i.censuscode LEFT JOIN m_mutname g ON g.mut_type = i.mut_type
    WHERE i.loginid = para_loginid AND i.docyear = para_docyear AND i.documentnumber = para_documentnumber;
  RETURN NEXT details;
  OPEN parties FOR
    SELECT p.firstname, p.middlename, p.surname, p.partytype, p.address FROM tblpartydetails p
    WHERE p.docyear = para_docyear AND p.documentnumber = para_documentnumber ORDER BY p.partytype, p.partysrno;
  RETURN NEXT parties;
END $$;

-- The stored notice 9 of a mutation of a village: its lines, with the village, the names it is served on and the day
-- the notice was generated.
CREATE OR REPLACE FUNCTION spnoticenine(para_ccode text, para_mutnumber integer)
RETURNS TABLE (srnonotice integer, ccode text, village_name text, mutationno integer, documentnumber integer, docyear integer,
  surveynoror text, deal text, talathiname text, partynames text, noticedate text)
LANGUAGE sql STABLE SET search_path FROM CURRENT AS $$
  SELECT n.srnonotice, n.ccode, v.village_name, n.mutationno, n.documentnumber, n.docyear, n.surveynoror, n.deal, n.talathiname,
    (SELECT string_agg(p.partyname, ', ' ORDER BY p.partyname) FROM tblnoticetable2 p
      WHERE p.srnonotice = n.srnonotice AND p.mutationno = n.mutationno),
    (SELECT to_char(i.noticegen, 'DD/MM/YYYY') FROM tblinputentry i
      WHERE i.documentnumber = n.documentnumber AND i.docyear = n.docyear AND i.mutationno = n.mutationno LIMIT 1)
  FROM tblnoticetable1 n LEFT JOIN m_village_census v ON v.ccode = n.ccode
  WHERE n.ccode = para_ccode AND n.mutationno = para_mutnumber
  ORDER BY n.srnonotice
$$;

-- The notice 9 of a purchase mutation khata by khata: the holders each khata gives up (S) and takes in (P).
CREATE OR REPLACE FUNCTION spnoticenine_khatawise(para_ccode text, para_mutnumber integer)
RETURNS TABLE (ccode text, mut_no integer, mut_name text, mut_date text, khata_no text, partytype text, fname text, mname text,
  lname text)
LANGUAGE sql STABLE SET search_path FROM CURRENT AS $$
  SELECT para_ccode, para_mutnumber, m.mut_name, to_char(m.mut_date, 'DD/MM/YYYY'), k.khata_no, k.partytype, k.fname, k.mname, k.lname
  FROM (SELECT s.khata_no, 'S'::text AS partytype, s.fname, s.mname, s.lname FROM mut_kharedi_seller_khata s
          WHERE s.ccode = para_ccode AND s.mut_no = para_mutnumber
        UNION ALL
        SELECT b.khata_no, 'P', b.fname, b.mname, b.lname FROM mut_kharedi_buyer_khata b
          WHERE b.ccode = para_ccode AND b.mut_no = para_mutnumber) k
  LEFT JOIN mutregister m ON m.ccode = para_ccode AND m.mut_no = para_mutnumber
  ORDER BY k.khata_no, k.partytype DESC, k.fname
$$;

-- Inserts one row of <schema>.<table> from a column list and a ready-quoted value list, noting the user in em_log.
-- The mutation entry defines the same procedure; this one stands only where it is not yet laid.
DO $do$ BEGIN
  IF to_regprocedure(current_schema() || '.sptblmutregister_all_em(text,text,text,text,text,text)') IS NULL THEN
    CREATE FUNCTION sptblmutregister_all_em(para_schema_name text, para_table_name text, para_column_name text,
      para_column_value text, para_login_id text, para_app_name text, OUT para_id int) LANGUAGE plpgsql SET search_path FROM CURRENT AS $$
    BEGIN
      EXECUTE 'INSERT INTO ' || para_schema_name || '.' || para_table_name || ' (' || para_column_name || ') VALUES ('
        || para_column_value || ')';
      GET DIAGNOSTICS para_id = ROW_COUNT;
      PERFORM em_note(para_schema_name || '.' || para_table_name, para_login_id, para_app_name, 'insert', para_id);
    END $$;
  END IF;
END $do$;
