-- The generic helpers' state-wide procedures (clscommonfun, clscommonfunfaq, clsCommonFunctions).

-- 1 when the first date is later than the second, 0 when they are the same day, -1 when it is earlier.
CREATE OR REPLACE FUNCTION sp_compare_dates(date1 text, date2 text) RETURNS integer LANGUAGE sql AS $$
  SELECT sign(date1::date - date2::date)::integer
$$;
