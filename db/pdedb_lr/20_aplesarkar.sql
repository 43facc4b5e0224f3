-- The table of the ApleSarkarPde replacement service (stubs/ApleSarkarPde): what GetUserVillageData answers for a user.
CREATE SCHEMA IF NOT EXISTS aplesarkar;
CREATE TABLE IF NOT EXISTS aplesarkar.user_village ();
ALTER TABLE aplesarkar.user_village ADD COLUMN IF NOT EXISTS username text, ADD COLUMN IF NOT EXISTS district_code text,
  ADD COLUMN IF NOT EXISTS taluka_code text, ADD COLUMN IF NOT EXISTS ccode text, ADD COLUMN IF NOT EXISTS desg text;
