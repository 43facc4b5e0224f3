-- Crop inspection, village form 12 (clsform12, ClassCropInfo): the crop, fallow-land and irrigation rows of a survey
-- number per year and season, the survey-year list (form12_main), the surveys picked for a copy (form12_temp), and masters.
-- Season and crop codes are integers: callers write them quoted, some with a leading blank (' 1').
CREATE TABLE IF NOT EXISTS form12 ();
ALTER TABLE form12 ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text,
  ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text,
  ADD COLUMN IF NOT EXISTS pin8 text, ADD COLUMN IF NOT EXISTS year_culti integer, ADD COLUMN IF NOT EXISTS season_code integer,
  ADD COLUMN IF NOT EXISTS mixture_code integer,
  ADD COLUMN IF NOT EXISTS mix_irr_area_h numeric, ADD COLUMN IF NOT EXISTS mix_irr_area_r numeric, ADD COLUMN IF NOT EXISTS mix_irr_area_sqm numeric,
  ADD COLUMN IF NOT EXISTS mix_unirr_area_h numeric, ADD COLUMN IF NOT EXISTS mix_unirr_area_r numeric, ADD COLUMN IF NOT EXISTS mix_unirr_area_sqm numeric,
  ADD COLUMN IF NOT EXISTS const_crop_class integer, ADD COLUMN IF NOT EXISTS const_crop_code integer,
  ADD COLUMN IF NOT EXISTS const_irr_area_h numeric, ADD COLUMN IF NOT EXISTS const_irr_area_r numeric, ADD COLUMN IF NOT EXISTS const_irr_area_sqm numeric,
  ADD COLUMN IF NOT EXISTS const_unirr_area_h numeric, ADD COLUMN IF NOT EXISTS const_unirr_area_r numeric, ADD COLUMN IF NOT EXISTS const_unirr_area_sqm numeric,
  ADD COLUMN IF NOT EXISTS pure_crop_class integer, ADD COLUMN IF NOT EXISTS pure_crop_code integer,
  ADD COLUMN IF NOT EXISTS pure_irr_area_h numeric, ADD COLUMN IF NOT EXISTS pure_irr_area_r numeric, ADD COLUMN IF NOT EXISTS pure_irr_area_sqm numeric,
  ADD COLUMN IF NOT EXISTS pure_unirr_area_h numeric, ADD COLUMN IF NOT EXISTS pure_unirr_area_r numeric, ADD COLUMN IF NOT EXISTS pure_unirr_area_sqm numeric,
  ADD COLUMN IF NOT EXISTS remark text;

CREATE TABLE IF NOT EXISTS form12_main ();
ALTER TABLE form12_main ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text,
  ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text,
  ADD COLUMN IF NOT EXISTS pin8 text, ADD COLUMN IF NOT EXISTS year_culti integer;

CREATE TABLE IF NOT EXISTS form12_temp ();
ALTER TABLE form12_temp ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text,
  ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text,
  ADD COLUMN IF NOT EXISTS pin8 text, ADD COLUMN IF NOT EXISTS year_culti integer, ADD COLUMN IF NOT EXISTS season_code integer,
  ADD COLUMN IF NOT EXISTS flag boolean;

CREATE TABLE IF NOT EXISTS form12_uncultiland ();
ALTER TABLE form12_uncultiland ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text,
  ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text,
  ADD COLUMN IF NOT EXISTS pin8 text, ADD COLUMN IF NOT EXISTS year_culti integer, ADD COLUMN IF NOT EXISTS season_code integer,
  ADD COLUMN IF NOT EXISTS uncultivable_nature_code integer, ADD COLUMN IF NOT EXISTS uncultivable_area_h numeric,
  ADD COLUMN IF NOT EXISTS uncultivable_area_r numeric, ADD COLUMN IF NOT EXISTS uncultivable_area_sqm numeric;

CREATE TABLE IF NOT EXISTS form12_irrsource ();
ALTER TABLE form12_irrsource ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text,
  ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text,
  ADD COLUMN IF NOT EXISTS pin8 text, ADD COLUMN IF NOT EXISTS year_culti integer, ADD COLUMN IF NOT EXISTS season_code integer,
  ADD COLUMN IF NOT EXISTS water_supply_code integer;

CREATE TABLE IF NOT EXISTS m_crop_name ();
ALTER TABLE m_crop_name ADD COLUMN IF NOT EXISTS crop_code integer, ADD COLUMN IF NOT EXISTS crop_name text;
CREATE TABLE IF NOT EXISTS m_season ();
ALTER TABLE m_season ADD COLUMN IF NOT EXISTS season_code integer, ADD COLUMN IF NOT EXISTS season_name text;
CREATE TABLE IF NOT EXISTS m_irrsource ();
ALTER TABLE m_irrsource ADD COLUMN IF NOT EXISTS water_supply_code integer, ADD COLUMN IF NOT EXISTS water_supply_name text;
CREATE TABLE IF NOT EXISTS m_nature_uncultiland ();
ALTER TABLE m_nature_uncultiland ADD COLUMN IF NOT EXISTS uncultivable_nature_code integer, ADD COLUMN IF NOT EXISTS uncultivable_nature_name text;

-- The 7/12 area a crop entry is checked against (clsform12.GetareaForm7).
CREATE TABLE IF NOT EXISTS form7_area ();
ALTER TABLE form7_area ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS numeric_pin integer,
  ADD COLUMN IF NOT EXISTS pin text, ADD COLUMN IF NOT EXISTS pin1 text, ADD COLUMN IF NOT EXISTS pin2 text, ADD COLUMN IF NOT EXISTS pin3 text,
  ADD COLUMN IF NOT EXISTS pin4 text, ADD COLUMN IF NOT EXISTS pin5 text, ADD COLUMN IF NOT EXISTS pin6 text, ADD COLUMN IF NOT EXISTS pin7 text,
  ADD COLUMN IF NOT EXISTS pin8 text, ADD COLUMN IF NOT EXISTS total_area_h numeric;

-- A new year's crop entries of a season begin as a copy of an old year's: the new year's rows of that season are
-- replaced by the old year's (season 5 stands for every season, as in ClassCropInfo.checkform12 and Getsurvey).
CREATE OR REPLACE FUNCTION spdelete_copy_cropentry(para_year_culti integer, para_season_code integer, para_year_culti_old integer)
RETURNS void LANGUAGE plpgsql SET search_path FROM CURRENT AS $$
BEGIN
  DELETE FROM form12 WHERE year_culti = para_year_culti AND (para_season_code = 5 OR season_code = para_season_code);
  INSERT INTO form12 (ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, year_culti, season_code, mixture_code,
      mix_irr_area_h, mix_irr_area_r, mix_irr_area_sqm, mix_unirr_area_h, mix_unirr_area_r, mix_unirr_area_sqm,
      const_crop_class, const_crop_code, const_irr_area_h, const_irr_area_r, const_irr_area_sqm,
      const_unirr_area_h, const_unirr_area_r, const_unirr_area_sqm, pure_crop_class, pure_crop_code,
      pure_irr_area_h, pure_irr_area_r, pure_irr_area_sqm, pure_unirr_area_h, pure_unirr_area_r, pure_unirr_area_sqm, remark)
    SELECT ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, para_year_culti, season_code, mixture_code,
      mix_irr_area_h, mix_irr_area_r, mix_irr_area_sqm, mix_unirr_area_h, mix_unirr_area_r, mix_unirr_area_sqm,
      const_crop_class, const_crop_code, const_irr_area_h, const_irr_area_r, const_irr_area_sqm,
      const_unirr_area_h, const_unirr_area_r, const_unirr_area_sqm, pure_crop_class, pure_crop_code,
      pure_irr_area_h, pure_irr_area_r, pure_irr_area_sqm, pure_unirr_area_h, pure_unirr_area_r, pure_unirr_area_sqm, remark
    FROM form12 WHERE year_culti = para_year_culti_old AND (para_season_code = 5 OR season_code = para_season_code);
END $$;

-- The 7/12 of a survey number as two results: its area (form 7) and its crops (form 12). The session id is the
-- caller's and selects nothing here.
CREATE OR REPLACE FUNCTION spget712ds1(sessionid text, serveno text)
RETURNS SETOF refcursor LANGUAGE plpgsql SET search_path FROM CURRENT AS $$
DECLARE area refcursor; crops refcursor;
BEGIN
  OPEN area FOR SELECT * FROM form7_area WHERE pin = serveno ORDER BY ccode, pin1, pin2;
  RETURN NEXT area;
  OPEN crops FOR SELECT * FROM form12 WHERE pin = serveno ORDER BY ccode, year_culti, season_code;
  RETURN NEXT crops;
END $$;
