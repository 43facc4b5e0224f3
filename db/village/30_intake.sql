-- Registration document intake (clsInputEntry) and LR party/ROR entry (clsLREntry): village-schema tables and procedures.
-- The procedures keep the search_path they were laid with, so that callers on any search_path find this schema's tables.

CREATE TABLE IF NOT EXISTS tblinputentry ();
ALTER TABLE tblinputentry ADD COLUMN IF NOT EXISTS loginid text, ADD COLUMN IF NOT EXISTS documentnumber integer,
  ADD COLUMN IF NOT EXISTS docyear integer, ADD COLUMN IF NOT EXISTS articlecode integer, ADD COLUMN IF NOT EXISTS mut_type integer,
  ADD COLUMN IF NOT EXISTS censuscode text, ADD COLUMN IF NOT EXISTS urbanrural text, ADD COLUMN IF NOT EXISTS district_code text,
  ADD COLUMN IF NOT EXISTS taluka_code text, ADD COLUMN IF NOT EXISTS village_code integer, ADD COLUMN IF NOT EXISTS mutationno integer,
  ADD COLUMN IF NOT EXISTS surveyno text, ADD COLUMN IF NOT EXISTS surveynoror text, ADD COLUMN IF NOT EXISTS area numeric,
  ADD COLUMN IF NOT EXISTS pot_area numeric, ADD COLUMN IF NOT EXISTS recentseven boolean, ADD COLUMN IF NOT EXISTS statusflag text,
  ADD COLUMN IF NOT EXISTS entrydate timestamp, ADD COLUMN IF NOT EXISTS ipaddress text, ADD COLUMN IF NOT EXISTS transdate timestamp,
  ADD COLUMN IF NOT EXISTS property_type_sro integer, ADD COLUMN IF NOT EXISTS property_type_lr integer,
  ADD COLUMN IF NOT EXISTS property_type_other integer, ADD COLUMN IF NOT EXISTS surveynoother text,
  ADD COLUMN IF NOT EXISTS property_single_multiple text, ADD COLUMN IF NOT EXISTS amount numeric, ADD COLUMN IF NOT EXISTS power boolean,
  ADD COLUMN IF NOT EXISTS unit_type text, ADD COLUMN IF NOT EXISTS other_rights text, ADD COLUMN IF NOT EXISTS documentinfo text,
  ADD COLUMN IF NOT EXISTS lr_surveypin text, ADD COLUMN IF NOT EXISTS mutentry timestamp, ADD COLUMN IF NOT EXISTS otherinfo text;

CREATE TABLE IF NOT EXISTS tblpartydetails ();
ALTER TABLE tblpartydetails ADD COLUMN IF NOT EXISTS partysrno integer, ADD COLUMN IF NOT EXISTS documentnumber integer,
  ADD COLUMN IF NOT EXISTS docyear integer, ADD COLUMN IF NOT EXISTS firstname text, ADD COLUMN IF NOT EXISTS middlename text,
  ADD COLUMN IF NOT EXISTS surname text, ADD COLUMN IF NOT EXISTS address text, ADD COLUMN IF NOT EXISTS pincode text,
  ADD COLUMN IF NOT EXISTS pins text, ADD COLUMN IF NOT EXISTS nave_area numeric, ADD COLUMN IF NOT EXISTS vikri_area numeric,
  ADD COLUMN IF NOT EXISTS nave_pot numeric, ADD COLUMN IF NOT EXISTS vikri_pot numeric, ADD COLUMN IF NOT EXISTS khata_no text,
  ADD COLUMN IF NOT EXISTS area numeric, ADD COLUMN IF NOT EXISTS ispresent boolean, ADD COLUMN IF NOT EXISTS partytype text,
  ADD COLUMN IF NOT EXISTS mobilenumber text;

CREATE TABLE IF NOT EXISTS tblpropertydetails ();
ALTER TABLE tblpropertydetails ADD COLUMN IF NOT EXISTS propertysrno integer, ADD COLUMN IF NOT EXISTS loginid text,
  ADD COLUMN IF NOT EXISTS documentnumber integer, ADD COLUMN IF NOT EXISTS docyear integer,
  ADD COLUMN IF NOT EXISTS sro_attributetype1 integer, ADD COLUMN IF NOT EXISTS sro_attributevalue1 text,
  ADD COLUMN IF NOT EXISTS sro_attributetype2 integer, ADD COLUMN IF NOT EXISTS sro_attributevalue2 text,
  ADD COLUMN IF NOT EXISTS lr_attributetype1 integer, ADD COLUMN IF NOT EXISTS lr_attributevalue1 text,
  ADD COLUMN IF NOT EXISTS lr_newattributevalue text, ADD COLUMN IF NOT EXISTS hector numeric, ADD COLUMN IF NOT EXISTS aar numeric,
  ADD COLUMN IF NOT EXISTS sqm numeric, ADD COLUMN IF NOT EXISTS other_rights text, ADD COLUMN IF NOT EXISTS unit_type text;

CREATE TABLE IF NOT EXISTS tblrordetails ();
ALTER TABLE tblrordetails ADD COLUMN IF NOT EXISTS loginid text, ADD COLUMN IF NOT EXISTS documentnumber integer,
  ADD COLUMN IF NOT EXISTS docyear integer, ADD COLUMN IF NOT EXISTS mutationno integer, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text;

CREATE TABLE IF NOT EXISTS m_village_census ();
ALTER TABLE m_village_census ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS village_name text,
  ADD COLUMN IF NOT EXISTS taluka_code text, ADD COLUMN IF NOT EXISTS pending_mut_no_cnt integer;

CREATE TABLE IF NOT EXISTS m_village_census_check ();
ALTER TABLE m_village_census_check ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS imaginary_mut_no_check boolean;

CREATE TABLE IF NOT EXISTS m_officermast ();
ALTER TABLE m_officermast ADD COLUMN IF NOT EXISTS username text, ADD COLUMN IF NOT EXISTS ccode text,
  ADD COLUMN IF NOT EXISTS user_type text;

CREATE TABLE IF NOT EXISTS fpusers1 ();
ALTER TABLE fpusers1 ADD COLUMN IF NOT EXISTS username text;

CREATE TABLE IF NOT EXISTS basic_info ();
ALTER TABLE basic_info ADD COLUMN IF NOT EXISTS census_code text, ADD COLUMN IF NOT EXISTS division_name text,
  ADD COLUMN IF NOT EXISTS dist_cd text, ADD COLUMN IF NOT EXISTS ctso_cd text;

CREATE TABLE IF NOT EXISTS form7 ();
ALTER TABLE form7 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text;

CREATE TABLE IF NOT EXISTS form7_khata ();
ALTER TABLE form7_khata ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text,
  ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text,
  ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text,
  ADD COLUMN IF NOT EXISTS pin8 text, ADD COLUMN IF NOT EXISTS khata_no text, ADD COLUMN IF NOT EXISTS fname text,
  ADD COLUMN IF NOT EXISTS mname text, ADD COLUMN IF NOT EXISTS lname text, ADD COLUMN IF NOT EXISTS marked text,
  ADD COLUMN IF NOT EXISTS mut_no integer;

CREATE TABLE IF NOT EXISTS mutregister ();
ALTER TABLE mutregister ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
  ADD COLUMN IF NOT EXISTS mut_name text, ADD COLUMN IF NOT EXISTS mut_status_code integer;

CREATE TABLE IF NOT EXISTS mut_kharedi ();
ALTER TABLE mut_kharedi ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS or_code4 integer;

CREATE TABLE IF NOT EXISTS mut_kharedi_seller_khata ();
ALTER TABLE mut_kharedi_seller_khata ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS mut_no integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text,
  ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text,
  ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text, ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS khata_no text;

-- A document's entry row: para_oprtype 'I' adds it; 'U' rewrites the document's row, or adds it when there is none yet
-- (the intake of the seller/buyer and multiple-property forms writes with 'U' over a basic entry or on a new document).
CREATE OR REPLACE FUNCTION sptblsingleinputentry(para_loginid text, para_documentnumber integer, para_year integer,
  para_articlecode integer, para_mut_type integer, para_censuscode text, para_urbanrural text, para_district_code text,
  para_taluka_code text, para_village_code integer, para_mutationno integer, para_surveyno text, para_surveynoror text,
  para_area numeric, para_recentseven boolean, para_status text, para_entrydate timestamp, para_ipaddress text,
  para_transdate timestamp, para_propertytypesro integer, para_propertytypelr integer, para_propertytypeother integer,
  para_surveynoother text, para_propertysinglemultiple text, para_amount numeric, para_power boolean, para_unit_type text,
  para_other_rights text, para_oprtype text, para_docinfo text, OUT para_id int) LANGUAGE plpgsql SET search_path FROM CURRENT AS $$
BEGIN
  para_id := 0;
  IF para_oprtype = 'U' THEN
    UPDATE tblinputentry SET loginid = para_loginid, articlecode = para_articlecode, mut_type = para_mut_type,
      censuscode = para_censuscode, urbanrural = para_urbanrural, district_code = para_district_code,
      taluka_code = para_taluka_code, village_code = para_village_code, mutationno = para_mutationno, surveyno = para_surveyno,
      surveynoror = para_surveynoror, area = para_area, recentseven = para_recentseven, statusflag = para_status,
      entrydate = para_entrydate, ipaddress = para_ipaddress, transdate = para_transdate, property_type_sro = para_propertytypesro,
      property_type_lr = para_propertytypelr, property_type_other = para_propertytypeother, surveynoother = para_surveynoother,
      property_single_multiple = para_propertysinglemultiple, amount = para_amount, power = para_power, unit_type = para_unit_type,
      other_rights = coalesce(para_other_rights, other_rights), documentinfo = para_docinfo
    WHERE documentnumber = para_documentnumber AND docyear = para_year;
    GET DIAGNOSTICS para_id = ROW_COUNT;
  END IF;
  IF para_id = 0 THEN
    INSERT INTO tblinputentry (loginid, documentnumber, docyear, articlecode, mut_type, censuscode, urbanrural, district_code,
      taluka_code, village_code, mutationno, surveyno, surveynoror, area, recentseven, statusflag, entrydate, ipaddress, transdate,
      property_type_sro, property_type_lr, property_type_other, surveynoother, property_single_multiple, amount, power, unit_type,
      other_rights, documentinfo)
    VALUES (para_loginid, para_documentnumber, para_year, para_articlecode, para_mut_type, para_censuscode, para_urbanrural,
      para_district_code, para_taluka_code, para_village_code, para_mutationno, para_surveyno, para_surveynoror, para_area,
      para_recentseven, para_status, para_entrydate, para_ipaddress, para_transdate, para_propertytypesro, para_propertytypelr,
      para_propertytypeother, para_surveynoother, para_propertysinglemultiple, para_amount, para_power, para_unit_type,
      para_other_rights, para_docinfo);
    GET DIAGNOSTICS para_id = ROW_COUNT;
  END IF;
END $$;

-- The same without other rights (the multiple-property and update forms); an update keeps the rights written before.
CREATE OR REPLACE FUNCTION sptblinputentry(para_loginid text, para_documentnumber integer, para_year integer,
  para_articlecode integer, para_mut_type integer, para_censuscode text, para_urbanrural text, para_district_code text,
  para_taluka_code text, para_village_code integer, para_mutationno integer, para_surveyno text, para_surveynoror text,
  para_area numeric, para_recentseven boolean, para_status text, para_entrydate timestamp, para_ipaddress text,
  para_transdate timestamp, para_propertytypesro integer, para_propertytypelr integer, para_propertytypeother integer,
  para_surveynoother text, para_propertysinglemultiple text, para_amount numeric, para_power boolean, para_unit_type text,
  para_oprtype text, para_docinfo text, OUT para_id int) LANGUAGE sql SET search_path FROM CURRENT AS $$
  SELECT sptblsingleinputentry(para_loginid, para_documentnumber, para_year, para_articlecode, para_mut_type, para_censuscode,
    para_urbanrural, para_district_code, para_taluka_code, para_village_code, para_mutationno, para_surveyno, para_surveynoror,
    para_area, para_recentseven, para_status, para_entrydate, para_ipaddress, para_transdate, para_propertytypesro,
    para_propertytypelr, para_propertytypeother, para_surveynoother, para_propertysinglemultiple, para_amount, para_power,
    para_unit_type, NULL, para_oprtype, para_docinfo)
$$;

-- One party of a document (P purchaser, S seller, A consenting, E other).
CREATE OR REPLACE FUNCTION spinsertpartydetails(para_partysrno integer, para_documentnumber integer, para_year integer,
  para_firstname text, para_middlename text, para_surname text, para_address text, para_pincode text, para_navearea numeric,
  para_vikri numeric, para_khatano text, para_area text, para_ispresent boolean, para_partytype text, para_mobno text)
RETURNS void LANGUAGE sql SET search_path FROM CURRENT AS $$
  INSERT INTO tblpartydetails (partysrno, documentnumber, docyear, firstname, middlename, surname, address, pincode, nave_area,
    vikri_area, khata_no, area, ispresent, partytype, mobilenumber)
  VALUES (para_partysrno, para_documentnumber, para_year, para_firstname, para_middlename, para_surname, para_address,
    para_pincode, para_navearea, para_vikri, para_khatano, nullif(para_area, '')::numeric, para_ispresent, para_partytype, para_mobno)
$$;

-- One property of a multiple-property document.
CREATE OR REPLACE FUNCTION spinsertpropertydetails(para_propertysrno integer, para_loginid text, para_documentnumber integer,
  para_docyear integer, para_sro_attributetype1 smallint, para_sro_attributevalue1 text, para_sro_attributetype2 smallint,
  para_sro_attributevalue2 text, para_lr_attributetype1 smallint, para_lr_attributevalue1 text, para_hector numeric,
  para_aar numeric, para_sqm numeric, para_other_rights text, para_unit_type text)
RETURNS void LANGUAGE sql SET search_path FROM CURRENT AS $$
  INSERT INTO tblpropertydetails (propertysrno, loginid, documentnumber, docyear, sro_attributetype1, sro_attributevalue1,
    sro_attributetype2, sro_attributevalue2, lr_attributetype1, lr_attributevalue1, hector, aar, sqm, other_rights, unit_type)
  VALUES (para_propertysrno, para_loginid, para_documentnumber, para_docyear, para_sro_attributetype1, para_sro_attributevalue1,
    para_sro_attributetype2, para_sro_attributevalue2, para_lr_attributetype1, para_lr_attributevalue1, para_hector, para_aar,
    para_sqm, para_other_rights, para_unit_type)
$$;
