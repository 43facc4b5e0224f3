-- Registration document intake (clsInputEntry) and LR party/ROR entry (clsLREntry): village-schema procedures.
-- The procedures keep the search_path they were laid with, so that callers on any search_path find this schema's tables.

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

-- One party of a document (P purchaser, S seller, A consenting, E other); pins is the document's own survey number
-- (its surveynoror in tblinputentry), by which the LR checks find the document's sellers.
CREATE OR REPLACE FUNCTION spinsertpartydetails(para_partysrno integer, para_documentnumber integer, para_year integer,
  para_firstname text, para_middlename text, para_surname text, para_address text, para_pincode text, para_navearea numeric,
  para_vikri numeric, para_khatano text, para_area text, para_ispresent boolean, para_partytype text, para_mobno text)
RETURNS void LANGUAGE sql SET search_path FROM CURRENT AS $$
  INSERT INTO tblpartydetails (partysrno, documentnumber, docyear, firstname, middlename, surname, address, pincode, pins, nave_area,
    vikri_area, khata_no, area, ispresent, partytype, mobilenumber)
  VALUES (para_partysrno, para_documentnumber, para_year, para_firstname, para_middlename, para_surname, para_address,
    para_pincode, (SELECT max(surveynoror) FROM tblinputentry WHERE documentnumber = para_documentnumber AND docyear = para_year),
    para_navearea, para_vikri, para_khatano, nullif(para_area, '')::numeric, para_ispresent, para_partytype, para_mobno)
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
