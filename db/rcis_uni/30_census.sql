-- State-wide masters the pages' district/taluka/village lists read (and library helpers too).
CREATE TABLE IF NOT EXISTS m_district_census ();
ALTER TABLE m_district_census ADD COLUMN IF NOT EXISTS district_code text, ADD COLUMN IF NOT EXISTS district_name text;

CREATE TABLE IF NOT EXISTS m_taluka_census ();
ALTER TABLE m_taluka_census ADD COLUMN IF NOT EXISTS district_code text, ADD COLUMN IF NOT EXISTS taluka_code text,
  ADD COLUMN IF NOT EXISTS taluka_name text;

CREATE TABLE IF NOT EXISTS m_village_census ();
ALTER TABLE m_village_census ADD COLUMN IF NOT EXISTS district_code text, ADD COLUMN IF NOT EXISTS taluka_code text,
  ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS village_name text;
