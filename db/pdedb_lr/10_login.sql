-- Login (frm_Login): the admin is checked against mhror_pde.pde_users (password stored as md5 of the password).
-- One admin account so that the app can be entered on a new checkout: admin / admin.
CREATE SCHEMA IF NOT EXISTS mhror_pde;
CREATE TABLE IF NOT EXISTS mhror_pde.pde_users ();
ALTER TABLE mhror_pde.pde_users ADD COLUMN IF NOT EXISTS username text, ADD COLUMN IF NOT EXISTS password text;
INSERT INTO mhror_pde.pde_users (username, password)
  SELECT 'admin', md5('admin') WHERE NOT EXISTS (SELECT 1 FROM mhror_pde.pde_users WHERE username = 'admin');
