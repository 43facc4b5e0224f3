-- The table of the LRAS replacement service (stubs/LRASService): the villages given to a user, and the user's name in
-- Marathi, which GetUserVillageData answers with the village, taluka and district names of rcis_uni.
CREATE SCHEMA IF NOT EXISTS lras;
CREATE TABLE IF NOT EXISTS lras.user_village (username text, ccode text, marathi_name text);
