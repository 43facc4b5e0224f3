-- The 7/12 as it stood before a certification (clsHistory.insertdata_history): each table's columns, then the mutation
-- number and the user. Laid last, after the base tables (00_tables.sql).
CREATE TABLE IF NOT EXISTS form7_history AS SELECT *, ''::text hist_mut_no, ''::text hist_user FROM form7 WITH NO DATA;
CREATE TABLE IF NOT EXISTS form7_area_history AS SELECT *, ''::text hist_mut_no, ''::text hist_user FROM form7_area WITH NO DATA;
CREATE TABLE IF NOT EXISTS form7_khata_history AS SELECT *, ''::text hist_mut_no, ''::text hist_user FROM form7_khata WITH NO DATA;
CREATE TABLE IF NOT EXISTS form7_orights_history AS SELECT *, ''::text hist_mut_no, ''::text hist_user FROM form7_orights WITH NO DATA;
