-- The pages' applications (admin graph dashboard, Comparison_Chart, frm_UserDashboard, frmApplicationDetails, frm_print):
-- submitted applications, drafts, the mutation-name master and the division masters the count joins read.
CREATE SCHEMA IF NOT EXISTS mhror_pde;

-- Submitted applications. application_id is the key: given queries select columns they do not group by, beside
-- GROUP BY ... application_id.
CREATE TABLE IF NOT EXISTS mhror_pde.pde_application ();
ALTER TABLE mhror_pde.pde_application ADD COLUMN IF NOT EXISTS application_id bigint,
  ADD COLUMN IF NOT EXISTS applicant_fname text, ADD COLUMN IF NOT EXISTS applicant_mname text,
  ADD COLUMN IF NOT EXISTS applicant_lname text, ADD COLUMN IF NOT EXISTS applicant_topanname text,
  ADD COLUMN IF NOT EXISTS applicant_mob text, ADD COLUMN IF NOT EXISTS application_date date,
  ADD COLUMN IF NOT EXISTS mut_type integer, ADD COLUMN IF NOT EXISTS mut_name text,
  ADD COLUMN IF NOT EXISTS district_code text, ADD COLUMN IF NOT EXISTS district_name text,
  ADD COLUMN IF NOT EXISTS taluka_code text, ADD COLUMN IF NOT EXISTS taluka_name text,
  ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS village_name text,
  ADD COLUMN IF NOT EXISTS mut_no integer, ADD COLUMN IF NOT EXISTS status_code text, ADD COLUMN IF NOT EXISTS status_msg text,
  ADD COLUMN IF NOT EXISTS rej_level text, ADD COLUMN IF NOT EXISTS rej_reason text, ADD COLUMN IF NOT EXISTS rej_code text,
  ADD COLUMN IF NOT EXISTS remarks text, ADD COLUMN IF NOT EXISTS corr_f_remark text, ADD COLUMN IF NOT EXISTS edit_flag text,
  ADD COLUMN IF NOT EXISTS s_date date, ADD COLUMN IF NOT EXISTS username text;
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_constraint WHERE conrelid = 'mhror_pde.pde_application'::regclass AND contype = 'p') THEN
    ALTER TABLE mhror_pde.pde_application ADD PRIMARY KEY (application_id);
  END IF;
END $$;

-- Applications saved as draft (frm_UserDashboard's Drafts list).
CREATE TABLE IF NOT EXISTS mhror_pde.pde_application_draft ();
ALTER TABLE mhror_pde.pde_application_draft ADD COLUMN IF NOT EXISTS application_id bigint,
  ADD COLUMN IF NOT EXISTS application_date date, ADD COLUMN IF NOT EXISTS mut_type integer, ADD COLUMN IF NOT EXISTS mut_name text,
  ADD COLUMN IF NOT EXISTS district_code text, ADD COLUMN IF NOT EXISTS district_name text,
  ADD COLUMN IF NOT EXISTS taluka_code text, ADD COLUMN IF NOT EXISTS taluka_name text,
  ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS village_name text,
  ADD COLUMN IF NOT EXISTS status_code text, ADD COLUMN IF NOT EXISTS status_msg text, ADD COLUMN IF NOT EXISTS username text;

-- Mutation types and their names (Comparison_Chart's bars).
CREATE TABLE IF NOT EXISTS mhror_pde.m_mutname ();
ALTER TABLE mhror_pde.m_mutname ADD COLUMN IF NOT EXISTS mut_type integer, ADD COLUMN IF NOT EXISTS mut_name text;

-- Divisions and their districts (the state-wide count joins).
CREATE SCHEMA IF NOT EXISTS rcis_uni;
CREATE TABLE IF NOT EXISTS rcis_uni.m_division_master ();
ALTER TABLE rcis_uni.m_division_master ADD COLUMN IF NOT EXISTS div_code text, ADD COLUMN IF NOT EXISTS div_desc text;
CREATE TABLE IF NOT EXISTS rcis_uni.division_district_mapper ();
ALTER TABLE rcis_uni.division_district_mapper ADD COLUMN IF NOT EXISTS div_code text, ADD COLUMN IF NOT EXISTS district_code text;
