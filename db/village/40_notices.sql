-- Notices and mutation numbers (clsNoticeGen, clsMutationLr, clsNotice9): the notice 9 of a document or mutation.
-- Functions keep the search_path they were laid with, so that a caller on any search_path finds this schema's tables.

-- A document's notice before it is stored, as two results: its details (ccode, village_name, documentnumber, docyear,
-- mutationno, deal, mut_name, surveynoror, talathiname) and its parties (firstname, middlename, surname, partytype, address).
CREATE OR REPLACE FUNCTION spnoticeninedetails(para_loginid text, para_docyear integer, para_documentnumber integer)
RETURNS SETOF refcursor LANGUAGE plpgsql SET search_path FROM CURRENT AS $$
DECLARE details refcursor; parties refcursor;
BEGIN
  OPEN details FOR
    SELECT i.censuscode AS ccode, v.village_name, i.documentnumber, i.docyear, i.mutationno, i.documentinfo AS deal, g.mut_name,
      i.surveynoror,
      (SELECT o.username FROM m_officermast o WHERE o.ccode = i.censuscode AND o.user_type = '1' LIMIT 1) AS talathiname
    FROM tblinputentry i LEFT JOIN m_village_census v ON v.ccode = i.censuscode LEFT JOIN m_mutname g ON g.mut_type = i.mut_type
    WHERE i.loginid = para_loginid AND i.docyear = para_docyear AND i.documentnumber = para_documentnumber;
  RETURN NEXT details;
  OPEN parties FOR
    SELECT p.firstname, p.middlename, p.surname, p.partytype, p.address FROM tblpartydetails p
    WHERE p.docyear = para_docyear AND p.documentnumber = para_documentnumber ORDER BY p.partytype, p.partysrno;
  RETURN NEXT parties;
END $$;

-- The stored notice 9 of a mutation of a village: its lines, with the village, the names it is served on and the day
-- the notice was generated.
CREATE OR REPLACE FUNCTION spnoticenine(para_ccode text, para_mutnumber integer)
RETURNS TABLE (srnonotice integer, ccode text, village_name text, mutationno integer, documentnumber integer, docyear integer,
  surveynoror text, deal text, talathiname text, partynames text, noticedate text)
LANGUAGE sql STABLE SET search_path FROM CURRENT AS $$
  SELECT n.srnonotice, n.ccode, v.village_name, n.mutationno, n.documentnumber, n.docyear, n.surveynoror, n.deal, n.talathiname,
    (SELECT string_agg(p.partyname, ', ' ORDER BY p.partyname) FROM tblnoticetable2 p
      WHERE p.srnonotice = n.srnonotice AND p.mutationno = n.mutationno),
    (SELECT to_char(i.noticegen, 'DD/MM/YYYY') FROM tblinputentry i
      WHERE i.documentnumber = n.documentnumber AND i.docyear = n.docyear AND i.mutationno = n.mutationno LIMIT 1)
  FROM tblnoticetable1 n LEFT JOIN m_village_census v ON v.ccode = n.ccode
  WHERE n.ccode = para_ccode AND n.mutationno = para_mutnumber
  ORDER BY n.srnonotice
$$;

-- The notice 9 of a purchase mutation khata by khata: the holders each khata gives up (S) and takes in (P).
CREATE OR REPLACE FUNCTION spnoticenine_khatawise(para_ccode text, para_mutnumber integer)
RETURNS TABLE (ccode text, mut_no integer, mut_name text, mut_date text, khata_no text, partytype text, fname text, mname text,
  lname text)
LANGUAGE sql STABLE SET search_path FROM CURRENT AS $$
  SELECT para_ccode, para_mutnumber, m.mut_name, to_char(m.mut_date, 'DD/MM/YYYY'), k.khata_no, k.partytype, k.fname, k.mname, k.lname
  FROM (SELECT s.khata_no, 'S'::text AS partytype, s.fname, s.mname, s.lname FROM mut_kharedi_seller_khata s
          WHERE s.ccode = para_ccode AND s.mut_no = para_mutnumber
        UNION ALL
        SELECT b.khata_no, 'P', b.fname, b.mname, b.lname FROM mut_kharedi_buyer_khata b
          WHERE b.ccode = para_ccode AND b.mut_no = para_mutnumber) k
  LEFT JOIN mutregister m ON m.ccode = para_ccode AND m.mut_no = para_mutnumber
  ORDER BY k.khata_no, k.partytype DESC, k.fname
$$;

