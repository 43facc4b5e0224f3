-- The report pages (frm_DistwiseAhwal, frm_EntryAhwal, rptTalMutWiseCnt, rpt_TalukawiseCount, rpt_KhatedarInfoDetails)
-- and the application printouts (rpt_akumkami_rdlc, rpt_apk_shere_kami_karne_rdlc, VishvasRdlcView): the columns of the
-- applications they count and print (username: frm_UserDashboard lists a user's applications to print by it), the
-- division masters the counts join, and each printout's application, survey and buyer tables.
CREATE SCHEMA IF NOT EXISTS mhror_pde;

CREATE TABLE IF NOT EXISTS mhror_pde.pde_application ();
ALTER TABLE mhror_pde.pde_application ADD COLUMN IF NOT EXISTS application_id bigint,
  ADD COLUMN IF NOT EXISTS applicant_fname text, ADD COLUMN IF NOT EXISTS applicant_mname text,
  ADD COLUMN IF NOT EXISTS applicant_lname text, ADD COLUMN IF NOT EXISTS applicant_topanname text,
  ADD COLUMN IF NOT EXISTS application_date date, ADD COLUMN IF NOT EXISTS mut_type integer, ADD COLUMN IF NOT EXISTS mut_name text,
  ADD COLUMN IF NOT EXISTS district_code text, ADD COLUMN IF NOT EXISTS district_name text,
  ADD COLUMN IF NOT EXISTS taluka_code text, ADD COLUMN IF NOT EXISTS taluka_name text,
  ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS village_name text,
  ADD COLUMN IF NOT EXISTS mut_no integer, ADD COLUMN IF NOT EXISTS status_code text, ADD COLUMN IF NOT EXISTS status_msg text,
  ADD COLUMN IF NOT EXISTS username text;

CREATE SCHEMA IF NOT EXISTS rcis_uni;
CREATE TABLE IF NOT EXISTS rcis_uni.m_division_master ();
ALTER TABLE rcis_uni.m_division_master ADD COLUMN IF NOT EXISTS div_code text, ADD COLUMN IF NOT EXISTS div_desc text;
CREATE TABLE IF NOT EXISTS rcis_uni.division_district_mapper ();
ALTER TABLE rcis_uni.division_district_mapper ADD COLUMN IF NOT EXISTS div_code text, ADD COLUMN IF NOT EXISTS district_code text;

-- Printout of an akum (rpt_akumkami_rdlc): the holder, the survey numbers (pin/pin1/.../pin8) and the buyers.
CREATE TABLE IF NOT EXISTS mhror_pde.pde_akumsherakamikarne ();
ALTER TABLE mhror_pde.pde_akumsherakamikarne ADD COLUMN IF NOT EXISTS application_id bigint,
  ADD COLUMN IF NOT EXISTS khatedar_fname text, ADD COLUMN IF NOT EXISTS khatedar_mname text,
  ADD COLUMN IF NOT EXISTS khatedar_lname text, ADD COLUMN IF NOT EXISTS khatedar_tname text,
  ADD COLUMN IF NOT EXISTS ferfar_no integer, ADD COLUMN IF NOT EXISTS khata_no text;
CREATE TABLE IF NOT EXISTS mhror_pde.pde_akumsherakamikarne_survey ();
ALTER TABLE mhror_pde.pde_akumsherakamikarne_survey ADD COLUMN IF NOT EXISTS application_id bigint,
  ADD COLUMN IF NOT EXISTS mut_type integer, ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text,
  ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text,
  ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text,
  ADD COLUMN IF NOT EXISTS pin8 text;
CREATE TABLE IF NOT EXISTS mhror_pde.pde_akumebuyer ();
ALTER TABLE mhror_pde.pde_akumebuyer ADD COLUMN IF NOT EXISTS application_id bigint, ADD COLUMN IF NOT EXISTS buyer_id integer,
  ADD COLUMN IF NOT EXISTS buyer_fname text, ADD COLUMN IF NOT EXISTS buyer_mname text,
  ADD COLUMN IF NOT EXISTS buyer_lname text, ADD COLUMN IF NOT EXISTS buyer_tname text;

-- Printout of an apk remark removal (rpt_apk_shere_kami_karne_rdlc).
CREATE TABLE IF NOT EXISTS mhror_pde.pde_apksherakamikarne ();
ALTER TABLE mhror_pde.pde_apksherakamikarne ADD COLUMN IF NOT EXISTS application_id bigint, ADD COLUMN IF NOT EXISTS ccode text,
  ADD COLUMN IF NOT EXISTS khatedar_fname text, ADD COLUMN IF NOT EXISTS khatedar_mname text,
  ADD COLUMN IF NOT EXISTS khatedar_lname text, ADD COLUMN IF NOT EXISTS khatedar_tname text,
  ADD COLUMN IF NOT EXISTS khatedar_birth_date date, ADD COLUMN IF NOT EXISTS apk_deal text;
CREATE TABLE IF NOT EXISTS mhror_pde.pde_apksherakamikarne_survey ();
ALTER TABLE mhror_pde.pde_apksherakamikarne_survey ADD COLUMN IF NOT EXISTS application_id bigint,
  ADD COLUMN IF NOT EXISTS mut_type integer, ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text,
  ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text,
  ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text,
  ADD COLUMN IF NOT EXISTS pin8 text;
CREATE TABLE IF NOT EXISTS mhror_pde.pde_apkbuyer ();
ALTER TABLE mhror_pde.pde_apkbuyer ADD COLUMN IF NOT EXISTS application_id bigint, ADD COLUMN IF NOT EXISTS buyer_id integer,
  ADD COLUMN IF NOT EXISTS buyer_fname text, ADD COLUMN IF NOT EXISTS buyer_mname text,
  ADD COLUMN IF NOT EXISTS buyer_lname text, ADD COLUMN IF NOT EXISTS buyer_tname text;

-- Printout of a change of trustees' names (VishvasRdlcView): the order (adesh) and the holder.
CREATE TABLE IF NOT EXISTS mhror_pde.pde_vishvastanche_nave_badlne ();
ALTER TABLE mhror_pde.pde_vishvastanche_nave_badlne ADD COLUMN IF NOT EXISTS application_id bigint,
  ADD COLUMN IF NOT EXISTS khatedar_fname text, ADD COLUMN IF NOT EXISTS khatedar_mname text,
  ADD COLUMN IF NOT EXISTS khatedar_lname text, ADD COLUMN IF NOT EXISTS khatedar_tname text,
  ADD COLUMN IF NOT EXISTS adesh_no text, ADD COLUMN IF NOT EXISTS adesh_date date;
CREATE TABLE IF NOT EXISTS mhror_pde.pde_vishvastanche_nave_badlne_survey ();
ALTER TABLE mhror_pde.pde_vishvastanche_nave_badlne_survey ADD COLUMN IF NOT EXISTS application_id bigint,
  ADD COLUMN IF NOT EXISTS mut_type integer, ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text,
  ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text,
  ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text,
  ADD COLUMN IF NOT EXISTS pin8 text;
CREATE TABLE IF NOT EXISTS mhror_pde.pde_vishwabuyer ();
ALTER TABLE mhror_pde.pde_vishwabuyer ADD COLUMN IF NOT EXISTS application_id bigint, ADD COLUMN IF NOT EXISTS buyer_id integer,
  ADD COLUMN IF NOT EXISTS buyer_fname text, ADD COLUMN IF NOT EXISTS buyer_mname text,
  ADD COLUMN IF NOT EXISTS buyer_lname text, ADD COLUMN IF NOT EXISTS buyer_tname text;
