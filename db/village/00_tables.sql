-- Every table of a village/taluka schema, each once with its full column list (the functions are in the area files;
-- the *_history tables, made from the final 7/12 tables, in 99_certify_history.sql). Loads before the area files.

-- Users and the villages given to them. clsUserCreation/clsUserRegister.funInsertOfficeMastDetails insert into
-- m_officermast by position (username, ccode, district_code, taluka_code, user_type).
CREATE TABLE IF NOT EXISTS m_officermast (username text, ccode text, district_code text, taluka_code text, user_type text);
CREATE TABLE IF NOT EXISTS fpusers1 (username text, fullname text, user_type text, user_status text, district_code text,
  taluka_code text, order_no text, order_date date, remarks text, mobileno text, signimage bytea);
CREATE TABLE IF NOT EXISTS fpusers (username text, taluka_code text, password text);

-- Villages: mut_no is the last mutation number given in each; zp_rate/vp_rate the zilla and village panchayat cess rates
-- (percent of the assessment), set by clsForms.InsertFormzp.
CREATE TABLE IF NOT EXISTS m_village_census (ccode text, village_name text, district_code text, taluka_code text, mut_no integer,
  village_select text, pending_mut_no_cnt integer, zp_rate numeric, vp_rate numeric);
CREATE TABLE IF NOT EXISTS m_village_census_check (ccode text, imaginary_mut_no_check boolean);

-- The urban (city survey) village list and the taluka lists of a schema.
CREATE TABLE IF NOT EXISTS basic_info (census_code text, division_name text, dist_cd text, ctso_cd text);
CREATE TABLE IF NOT EXISTS m_taluka_census (taluka_code text, taluka_name text, sch_name text);
CREATE TABLE IF NOT EXISTS m_sro (taluka_code text);

-- SMS received (clsSMSHandler).
CREATE TABLE IF NOT EXISTS sms_incoming (mobile_no text, message text, status text, date date, request_id bigint);

-- Logins: the audit of each attempt (sp_login_audit); the session of a login is state-wide (rcis_uni.login_echawadi).
CREATE TABLE IF NOT EXISTS login_audit (id serial, user_id text, ip_address text, login_status text, operation text,
  login_time timestamp DEFAULT now());

-- A registered document, its parties, properties and survey numbers (taken in by the intake); survey numbers with a
-- pending mutation have pending_mut_flag 'T' in tblrordetails.
CREATE TABLE IF NOT EXISTS tblinputentry (loginid text, documentnumber integer, docyear integer, entrydate timestamp,
  apatrak_ctspatak text, mutentry timestamp, noticegen timestamp, censuscode text, surveyno text, property_single_multiple text,
  statusflag text, noticedownloadtime timestamp, noticeuploadtime timestamp, flag text, uploadflag text, district_code text,
  taluka_code text, mutationno integer, articlecode integer, mut_type integer, urbanrural text, village_code integer,
  surveynoror text, area numeric, pot_area numeric, recentseven boolean, ipaddress text, transdate timestamp,
  property_type_sro integer, property_type_lr integer, property_type_other integer, surveynoother text, amount numeric,
  power boolean, unit_type text, other_rights text, documentinfo text, lr_surveypin text, otherinfo text, usertype text,
  digsignature text);
CREATE TABLE IF NOT EXISTS tblpartydetails (documentnumber integer, docyear integer, partytype text, firstname text,
  middlename text, surname text, partysrno integer, address text, pincode text, pins text, nave_area numeric, vikri_area numeric,
  nave_pot numeric, vikri_pot numeric, khata_no text, area numeric, ispresent boolean, mobilenumber text, aliasname text);
CREATE TABLE IF NOT EXISTS tblpropertydetails (propertysrno integer, loginid text, documentnumber integer, docyear integer,
  sro_attributetype1 integer, sro_attributevalue1 text, sro_attributetype2 integer, sro_attributevalue2 text,
  lr_attributetype1 integer, lr_attributevalue1 text, lr_newattributevalue text, hector numeric, aar numeric, sqm numeric,
  other_rights text, unit_type text);
CREATE TABLE IF NOT EXISTS tblrordetails (ccode text, documentnumber integer, docyear integer, mutationno integer,
  pending_mut_flag text, numeric_pin integer, pin text, pin1 text DEFAULT '', pin2 text DEFAULT '', pin3 text DEFAULT '',
  pin4 text DEFAULT '', pin5 text DEFAULT '', pin6 text DEFAULT '', pin7 text DEFAULT '', pin8 text DEFAULT '', loginid text);

-- The mutation register and its verify twin: the notice dates, checks, remarks and signatures written on it; the mutation
-- names. The verify_ tables are the talathi's verified copies of a mutation's rows (read by the talathi_ certifications).
CREATE TABLE IF NOT EXISTS mutregister (ccode text, mut_no integer, mut_type integer, mut_name text, amount numeric, ref_no1 text,
  ref_no2 text, ref_date1 date, ref_date2 date, mut_date date, mut_info_date date, mut_status_code integer, talathi_id text,
  table_name text, muktiar text, mutcheck text DEFAULT 'N', sdo_remark text, isobjection boolean, notice_code integer, circle_id text,
  tal_digi text, cir_digi text, notice_issue_date date, notice_board_date date, notice_last_date date, certi_inti_date date,
  from_date date);
CREATE TABLE IF NOT EXISTS verify_mutregister (ccode text, mut_no integer, mut_type integer, mut_name text, amount numeric,
  ref_no1 text, ref_no2 text, ref_date1 date, ref_date2 date, mut_date date, mut_info_date date, mut_status_code integer,
  talathi_id text, table_name text);
CREATE TABLE IF NOT EXISTS m_mutname (mut_type integer, mut_name text);

-- The survey numbers of a mutation.
CREATE TABLE IF NOT EXISTS mut_kharedi (ccode text, mut_no integer, or_code1 integer, or_code3 integer, or_code4 integer,
  remark text, pin text, pin1 text, pin2 text, pin3 text, pin4 text, pin5 text, pin6 text, pin7 text, pin8 text);
CREATE TABLE IF NOT EXISTS verify_mut_kharedi (ccode text, mut_no integer, or_code1 integer, or_code3 integer, or_code4 integer,
  remark text, pin text, pin1 text, pin2 text, pin3 text, pin4 text, pin5 text, pin6 text, pin7 text, pin8 text);

-- Sellers (the holders the right is entered against).
CREATE TABLE IF NOT EXISTS mut_kharedi_seller (ccode text, mut_no integer, seller_khata_no text, fname text, mname text,
  lname text, topan_name text, tenure_code integer, tenure_sub_code integer, seller_name text, seller_anne numeric,
  seller_pai integer, remark text, vahivatdar text, seller_usrno numeric, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, usrno integer, seller_area_tot numeric, seller_area_culti numeric,
  seller_area_pot numeric, na_assessment numeric, anne numeric, pai numeric);
CREATE TABLE IF NOT EXISTS verify_mut_kharedi_seller (ccode text, mut_no integer, seller_khata_no text, fname text, mname text,
  lname text, topan_name text, tenure_code integer, tenure_sub_code integer, seller_name text, seller_anne numeric,
  seller_pai integer, remark text, vahivatdar text, seller_usrno numeric, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text);

-- Buyers (the holders of the new right: bank, heirs ...); the heirship "hak sod" sellers take the same person columns.
CREATE TABLE IF NOT EXISTS mut_kharedi_buyer (ccode text, mut_no integer, usrno numeric, fname text, mname text, lname text,
  topan_name text, address text, khata_no text, buyer_doc_type1 integer, buyer_name text, buyer_khata_type text,
  tenure_code integer, tenure_sub_code integer, buyer_age integer, buyer_relation text, buyer_apk text, pin text, pin1 text,
  pin2 text, pin3 text, pin4 text, pin5 text, pin6 text, pin7 text, pin8 text, buyer_khata_no text, tenure_sub_code1 integer,
  buyer_area_tot numeric, buyer_area_culti numeric, buyer_area_pot numeric, buyer_area_pot2 numeric, buyer_anne numeric,
  buyer_pai numeric, na_assessment numeric, na_area_h numeric, jirayat_area_h numeric, bagayat_area_h numeric,
  tari_area_h numeric, varkas_area_h numeric, itar_area_h numeric, judi numeric);
CREATE TABLE IF NOT EXISTS verify_mut_kharedi_buyer (ccode text, mut_no integer, usrno numeric, fname text, mname text,
  lname text, topan_name text, address text, khata_no text, buyer_doc_type1 integer, buyer_name text, buyer_khata_type text,
  tenure_code integer, tenure_sub_code integer, buyer_age integer, buyer_relation text, buyer_apk text, pin text, pin1 text,
  pin2 text, pin3 text, pin4 text, pin5 text, pin6 text, pin7 text, pin8 text);
CREATE TABLE IF NOT EXISTS mut_kharedi_hak_sod_seller (ccode text, mut_no integer, usrno numeric, fname text, mname text,
  lname text, topan_name text, address text, khata_no text, buyer_doc_type1 integer, buyer_name text, buyer_khata_type text,
  tenure_code integer, tenure_sub_code integer, buyer_age integer, buyer_relation text, buyer_apk text, pin text, pin1 text,
  pin2 text, pin3 text, pin4 text, pin5 text, pin6 text, pin7 text, pin8 text);

-- The names a mutation takes out or brings in, khata by khata.
CREATE TABLE IF NOT EXISTS mut_kharedi_buyer_khata (ccode text, mut_no integer, fname text, mname text, lname text, khata_no text,
  pin text, pin1 text, pin2 text, pin3 text, pin4 text, pin5 text, pin6 text, pin7 text, pin8 text);
CREATE TABLE IF NOT EXISTS mut_kharedi_seller_khata (ccode text, mut_no integer, pin text, pin1 text, pin2 text, pin3 text,
  pin4 text, pin5 text, pin6 text, pin7 text, pin8 text, khata_no text, fname text, mname text, lname text);

-- The deal text written on each survey number.
CREATE TABLE IF NOT EXISTS mut_deal (ccode text, mut_no integer, deal_text text, deal_text_old text, deal_text_new text,
  deal_text_original text, pin text, pin1 text, pin2 text, pin3 text, pin4 text, pin5 text, pin6 text, pin7 text, pin8 text);
CREATE TABLE IF NOT EXISTS verify_mut_deal (ccode text, mut_no integer, deal_text text, deal_text_old text, deal_text_new text,
  deal_text_original text, pin text, pin1 text, pin2 text, pin3 text, pin4 text, pin5 text, pin6 text, pin7 text, pin8 text);

-- Other parties of a heirship mutation.
CREATE TABLE IF NOT EXISTS mut_others (ccode text, mut_no integer, firstname text, middlename text, surname text, address text,
  partytype text, khata_no text);

-- The verify-side tables the verify roll-back clears besides the twins above.
CREATE TABLE IF NOT EXISTS verify_mut_kharedi_buyer_khata (ccode text, mut_no integer);
CREATE TABLE IF NOT EXISTS verify_mut_kharedi_seller_khata (ccode text, mut_no integer);
CREATE TABLE IF NOT EXISTS preview_comments (ccode text, mut_no integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, entry_verify text);

-- Signed 7/12 data of a survey number, stored by the bulk signing (insert_ror_bulk_sign_data).
CREATE TABLE IF NOT EXISTS ror_bulk_sign_data (ccode text, pin text, pin1 text, pin2 text, pin3 text, pin4 text, pin5 text,
  pin6 text, pin7 text, pin8 text, sevarth_id text, signed_data text, signed_on timestamp DEFAULT now());

-- The names the notice of an unregistered mutation is served on (by village and mutation number).
CREATE TABLE IF NOT EXISTS new_notice_names (mut_no integer, ccode text, firstname text, middlename text, surname text,
  address text, pincode text, khata_no text);

-- The stored notice 9 of a document (one row per line of the notice) and the names it is served on.
CREATE TABLE IF NOT EXISTS tblnoticetable1 (srnonotice integer, ccode text, documentnumber integer, docyear integer,
  mutationno integer, surveynoror text, deal text, talathiname text);
CREATE TABLE IF NOT EXISTS tblnoticetable2 (srnonotice integer, mutationno integer, partyname text);

-- The 7/12: the survey (form7) with its tenure and whether it lies in the village site (gavthan), its areas (also the area
-- a crop entry is checked against, clsform12.GetareaForm7), its holders (form7_khata), its mutation list, its other rights;
-- form 8A (the land of each khata, its assessment; dumala='Y' marks alienated (inam) land) and the holders. The
-- certifications (clsSubdivision, clsAmalgamation, clsSurveyExchange, clsJapti, ClsAddNames) write them.
CREATE TABLE IF NOT EXISTS form7 (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, khata_no text, tenure_code integer, tenure_sub_code integer,
  tenure_sub_code1 integer, land_usage_code integer, land_usage_sub_code integer, land_usage_text text, local_name text,
  boundry_id text, khand_no text, khand_date date, land_usage_mut_no integer, username text, marked text, old_mut_no integer,
  mut_no integer, is_gavthanatil boolean);
CREATE TABLE IF NOT EXISTS form7_area (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, jirayat_area_h numeric, jirayat_area_r numeric, jirayat_area_sqm numeric,
  bagayat_area_h numeric, bagayat_area_r numeric, bagayat_area_sqm numeric, tari_area_h numeric, tari_area_r numeric,
  tari_area_sqm numeric, varkas_area_h numeric, varkas_area_r numeric, varkas_area_sqm numeric, itar_area_h numeric,
  itar_area_r numeric, itar_area_sqm numeric, total_area_h numeric, total_area_r numeric, total_area_sqm numeric,
  net_culti_area_h numeric, assessment numeric, judi numeric, potkharaba_a_h numeric, potkharaba_a_r numeric,
  potkharaba_a_sqm numeric, potkharaba_b_h numeric, potkharaba_b_r numeric, potkharaba_b_sqm numeric, total_potkharaba_h numeric,
  total_potkharaba_r numeric, total_potkharaba_sqm numeric, na_area_h numeric, na_assessment numeric, na_mut_no integer,
  marked text, old_mut_no integer, mut_no integer);
CREATE TABLE IF NOT EXISTS form7_khata (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, khata_no text, khata_type integer, fname text, mname text, lname text,
  topan_name text, usrno integer, total_area_h numeric, assessment numeric, anne numeric, pai numeric, potkharaba numeric,
  nave_area numeric, nave_assessment numeric, nave_anne numeric, nave_pai numeric, marked text, old_mut_no integer,
  mut_no integer);
CREATE TABLE IF NOT EXISTS form7_mut_no (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, mutation_no integer, marked text, old_mut_no integer, mut_no integer);
CREATE TABLE IF NOT EXISTS form7_orights (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, other_rights_code integer, other_rights_sub_code integer, other_rights_text text,
  khata_no text, tenant_name text, total_area_h numeric, rent numeric, assessment numeric, usrno integer, marked text,
  old_mut_no integer, mut_no integer);
CREATE TABLE IF NOT EXISTS form8a (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, khata_no text, usrno integer, total_area_h numeric, total_assessment numeric,
  anne numeric, pai numeric, area_8a numeric, remarks text, old_mut_no integer, dumala text);
CREATE TABLE IF NOT EXISTS holder_detail (ccode text, khata_no text, khata_type integer, fname text, mname text, lname text,
  topan_name text, usrno integer, marked text, old_mut_no integer, new_khata_no text);
CREATE TABLE IF NOT EXISTS khata_history (ccode text, old_khata_no text, new_khata_no text);

-- The pre-certification copy of the 7/12 (written by the precertify and talathi_ methods): the columns of the 7/12
-- tables those methods write (pre_form7 has no is_gavthanatil, pre_holder_detail no new_khata_no).
CREATE TABLE IF NOT EXISTS pre_form7 (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, khata_no text, tenure_code integer, tenure_sub_code integer,
  tenure_sub_code1 integer, land_usage_code integer, land_usage_sub_code integer, land_usage_text text, local_name text,
  boundry_id text, khand_no text, khand_date date, land_usage_mut_no integer, username text, marked text, old_mut_no integer,
  mut_no integer);
CREATE TABLE IF NOT EXISTS pre_form7_area (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, jirayat_area_h numeric, jirayat_area_r numeric, jirayat_area_sqm numeric,
  bagayat_area_h numeric, bagayat_area_r numeric, bagayat_area_sqm numeric, tari_area_h numeric, tari_area_r numeric,
  tari_area_sqm numeric, varkas_area_h numeric, varkas_area_r numeric, varkas_area_sqm numeric, itar_area_h numeric,
  itar_area_r numeric, itar_area_sqm numeric, total_area_h numeric, total_area_r numeric, total_area_sqm numeric,
  net_culti_area_h numeric, assessment numeric, judi numeric, potkharaba_a_h numeric, potkharaba_a_r numeric,
  potkharaba_a_sqm numeric, potkharaba_b_h numeric, potkharaba_b_r numeric, potkharaba_b_sqm numeric, total_potkharaba_h numeric,
  total_potkharaba_r numeric, total_potkharaba_sqm numeric, na_area_h numeric, na_assessment numeric, na_mut_no integer,
  marked text, old_mut_no integer, mut_no integer);
CREATE TABLE IF NOT EXISTS pre_form7_khata (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, khata_no text, khata_type integer, fname text, mname text, lname text,
  topan_name text, usrno integer, total_area_h numeric, assessment numeric, anne numeric, pai numeric, potkharaba numeric,
  nave_area numeric, nave_assessment numeric, nave_anne numeric, nave_pai numeric, marked text, old_mut_no integer,
  mut_no integer);
CREATE TABLE IF NOT EXISTS pre_form7_mut_no (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text,
  pin4 text, pin5 text, pin6 text, pin7 text, pin8 text, mutation_no integer, marked text, old_mut_no integer, mut_no integer);
CREATE TABLE IF NOT EXISTS pre_form7_orights (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text,
  pin4 text, pin5 text, pin6 text, pin7 text, pin8 text, other_rights_code integer, other_rights_sub_code integer,
  other_rights_text text, khata_no text, tenant_name text, total_area_h numeric, rent numeric, assessment numeric, usrno integer,
  marked text, old_mut_no integer, mut_no integer);
CREATE TABLE IF NOT EXISTS pre_holder_detail (ccode text, khata_no text, khata_type integer, fname text, mname text, lname text,
  topan_name text, usrno integer, marked text, old_mut_no integer);

-- The masters of the forms.
CREATE TABLE IF NOT EXISTS m_tenure (tenure_code integer, tenure_sub_code integer, tenure_sub_code1 integer, tenure_name text);
CREATE TABLE IF NOT EXISTS m_landtype (land_type_code integer, land_type_name text);
CREATE TABLE IF NOT EXISTS m_trespassing_land_usage (land_usage_code integer, land_usage_name text);
CREATE TABLE IF NOT EXISTS m_irrsource (water_supply_code integer, water_supply_name text, date_stamp timestamp);
CREATE TABLE IF NOT EXISTS m_waterusage (water_usage_code integer, water_usage text);
CREATE TABLE IF NOT EXISTS m_remark (form_no text, remark text);
CREATE TABLE IF NOT EXISTS m_grampanchayat (ccode text, grampanchayat_code integer, grampanchayat_name text);
-- the plots of the village site (gavthan), each with its internal number
CREATE TABLE IF NOT EXISTS m_gavthan (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, internal_no integer);

-- The registers of village forms 1A to 21 (clsFrom1A): one row per entry of a year.
CREATE TABLE IF NOT EXISTS form1a (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, area numeric, remark text, year text);
CREATE TABLE IF NOT EXISTS form1b (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, tenure_code integer, tenure_sub_code integer, tenure_sub_code1 integer,
  area numeric, year text);
CREATE TABLE IF NOT EXISTS form1c (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, tenure_code integer, tenure_sub_code integer, tenure_sub_code1 integer,
  area numeric, year text);
CREATE TABLE IF NOT EXISTS form1d (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, area numeric, year text);
CREATE TABLE IF NOT EXISTS form1e (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, trespasser_name text, land_usage_code integer, area numeric, year text);
CREATE TABLE IF NOT EXISTS form2 (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, is_gavthan boolean, internal_no integer, land_type_code integer, area numeric,
  year text);
CREATE TABLE IF NOT EXISTS form3 (ccode text, year text);
CREATE TABLE IF NOT EXISTS form6a (ccode text, alteration_details integer, details text, year text);
CREATE TABLE IF NOT EXISTS form6b (ccode text, reference_from_namuna6 integer, details text, year text);
CREATE TABLE IF NOT EXISTS form6c (ccode text, mut_no integer, death_person_name text, heirs text, year text);
CREATE TABLE IF NOT EXISTS form6d (ccode text, alteration_no_from_namuna6 integer, details text, year text);
CREATE TABLE IF NOT EXISTS form7a (id integer, ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text,
  pin4 text, pin5 text, pin6 text, pin7 text, pin8 text, tenant_name text, rent numeric, year text);
CREATE TABLE IF NOT EXISTS form7b (ccode text, year text);
CREATE TABLE IF NOT EXISTS form9b (id integer, ccode text, details text, year text);
CREATE TABLE IF NOT EXISTS form10a (ccode text, year text);
CREATE TABLE IF NOT EXISTS form13 (ccode text, home_no text, head_name text, members integer, year text);
CREATE TABLE IF NOT EXISTS form14 (id integer, ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text,
  pin4 text, pin5 text, pin6 text, pin7 text, pin8 text, w_year integer, water_supply_code integer, water_usage_code integer,
  year text);
CREATE TABLE IF NOT EXISTS form15 (ccode text, document_no text, details text, year text);
CREATE TABLE IF NOT EXISTS form19 (ccode text, item_no integer, item_name text, year text);

-- form 4: other (supplementary) demands on a khata.
CREATE TABLE IF NOT EXISTS form4 (ccode text, year text, khata_no text, fname text, mname text, lname text, amount numeric,
  details text);

-- form 8B: each khata's demand for the year (land revenue, non-agricultural assessment, cesses, arrears, excess paid, remission).
CREATE TABLE IF NOT EXISTS form8b (ccode text, year text, khata_no text, index_no integer, area_type text, jamin_mahsul numeric,
  na_amount numeric, zp_amount numeric, gp_amount numeric, thakbaki numeric, jada_vasuli numeric, nuksan numeric);

-- forms 9 and 9A: receipts (book, number, khata, payer, amount) and the challan that remitted them; 9A names the head (content).
CREATE TABLE IF NOT EXISTS form9 (ccode text, year text, book_no integer, receipt_no integer, receipt_date date, khata_no text,
  name text, amount numeric, challan_no integer);
CREATE TABLE IF NOT EXISTS form9a (ccode text, year text, book_no integer, receipt_no integer, receipt_date date, khata_no text,
  name text, amount numeric, challan_no integer, content text);
CREATE TABLE IF NOT EXISTS m_content (content text);

-- form 10: challans remitting the receipts receipt_from..receipt_to of a form (form_name) to the treasury.
CREATE TABLE IF NOT EXISTS form10 (ccode text, year text, challan_no integer, form_name text, challan_date date,
  receipt_from integer, receipt_to integer, amount numeric);

-- forms 17, 18, 20 and 21: registers by number, document, case (prakaran) and date, and mandal (circle).
CREATE TABLE IF NOT EXISTS form17 (ccode text, num integer, details text, year text);
CREATE TABLE IF NOT EXISTS form18 (ccode text, document_no text, details text, year text);
CREATE TABLE IF NOT EXISTS form20 (ccode text, entry_date date, details text, year text, prakaran_no text);
CREATE TABLE IF NOT EXISTS form21 (ccode text, entry_date date, mandal_no text, details text, year text, mandal text);

-- Crop inspection, village form 12 (clsform12, ClassCropInfo): the crop, fallow-land and irrigation rows of a survey
-- number per year and season, the survey-year list (form12_main), the surveys picked for a copy (form12_temp), and masters.
-- Season and crop codes are integers: callers write them quoted, some with a leading blank (' 1').
CREATE TABLE IF NOT EXISTS form12 (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, year_culti integer, season_code integer, mixture_code integer,
  mix_irr_area_h numeric, mix_irr_area_r numeric, mix_irr_area_sqm numeric, mix_unirr_area_h numeric, mix_unirr_area_r numeric,
  mix_unirr_area_sqm numeric, const_crop_class integer, const_crop_code integer, const_irr_area_h numeric,
  const_irr_area_r numeric, const_irr_area_sqm numeric, const_unirr_area_h numeric, const_unirr_area_r numeric,
  const_unirr_area_sqm numeric, pure_crop_class integer, pure_crop_code integer, pure_irr_area_h numeric, pure_irr_area_r numeric,
  pure_irr_area_sqm numeric, pure_unirr_area_h numeric, pure_unirr_area_r numeric, pure_unirr_area_sqm numeric, remark text);
CREATE TABLE IF NOT EXISTS form12_main (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, year_culti integer);
CREATE TABLE IF NOT EXISTS form12_temp (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text, pin4 text,
  pin5 text, pin6 text, pin7 text, pin8 text, year_culti integer, season_code integer, flag boolean);
CREATE TABLE IF NOT EXISTS form12_uncultiland (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text,
  pin4 text, pin5 text, pin6 text, pin7 text, pin8 text, year_culti integer, season_code integer,
  uncultivable_nature_code integer, uncultivable_area_h numeric, uncultivable_area_r numeric, uncultivable_area_sqm numeric);
CREATE TABLE IF NOT EXISTS form12_irrsource (ccode text, numeric_pin integer, pin text, pin1 text, pin2 text, pin3 text,
  pin4 text, pin5 text, pin6 text, pin7 text, pin8 text, year_culti integer, season_code integer, water_supply_code integer);
CREATE TABLE IF NOT EXISTS m_crop_name (crop_code integer, crop_name text);
CREATE TABLE IF NOT EXISTS m_season (season_code integer, season_name text);
CREATE TABLE IF NOT EXISTS m_nature_uncultiland (uncultivable_nature_code integer, uncultivable_nature_name text);
