-- Crop inspection, village form 12 (clsform12, ClassCropInfo): copying a year's crop entries and the 7/12 of a survey.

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
