-- Crop form 11 (rpt_cropForm11_rdlc) in database mhrorxxx_testcrop: the crop classes, the crops picked for the form
-- with their class, and the form 12 rows of each survey number (main crop, three constituent crops, pure crop; their
-- irrigated and unirrigated areas in hectares).
CREATE SCHEMA IF NOT EXISTS mhrorxxx_yyy;

CREATE TABLE IF NOT EXISTS mhrorxxx_yyy.m_crop_class ();
ALTER TABLE mhrorxxx_yyy.m_crop_class ADD COLUMN IF NOT EXISTS crop_class_code integer, ADD COLUMN IF NOT EXISTS crop_class_name text;

CREATE TABLE IF NOT EXISTS mhrorxxx_yyy.crop_selected ();
ALTER TABLE mhrorxxx_yyy.crop_selected ADD COLUMN IF NOT EXISTS crop_code integer, ADD COLUMN IF NOT EXISTS crop_name text,
  ADD COLUMN IF NOT EXISTS crop_class_code integer;

CREATE TABLE IF NOT EXISTS mhrorxxx_yyy.form12 ();
ALTER TABLE mhrorxxx_yyy.form12 ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text,
  ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text, ADD COLUMN IF NOT EXISTS pin4 text,
  ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text,
  ADD COLUMN IF NOT EXISTS pin8 text,
  ADD COLUMN IF NOT EXISTS main_crop_code integer, ADD COLUMN IF NOT EXISTS main_crop_irr_area_h numeric,
  ADD COLUMN IF NOT EXISTS main_crop_unirr_area_h numeric,
  ADD COLUMN IF NOT EXISTS const_crop_code1 integer, ADD COLUMN IF NOT EXISTS const_irr_area_h1 numeric,
  ADD COLUMN IF NOT EXISTS const_unirr_area_h1 numeric,
  ADD COLUMN IF NOT EXISTS const_crop_code2 integer, ADD COLUMN IF NOT EXISTS const_irr_area_h2 numeric,
  ADD COLUMN IF NOT EXISTS const_unirr_area_h2 numeric,
  ADD COLUMN IF NOT EXISTS const_crop_code3 integer, ADD COLUMN IF NOT EXISTS const_irr_area_h3 numeric,
  ADD COLUMN IF NOT EXISTS const_unirr_area_h3 numeric,
  ADD COLUMN IF NOT EXISTS pure_crop_code integer, ADD COLUMN IF NOT EXISTS pure_irr_area_h numeric,
  ADD COLUMN IF NOT EXISTS pure_unirr_area_h numeric;
