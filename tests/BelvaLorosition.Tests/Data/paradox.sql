-- The three tables of an old Paradox patient folder; each goes into a file of its own (Gruppe.DB, Patient.DB, Messung.DB).
CREATE TABLE gruppe (id INT, bezeichnung TEXT);
INSERT INTO gruppe VALUES (4, 'Sport');
--
CREATE TABLE patient (id INT, deleted BIT, titel TEXT, geschlecht TEXT, name TEXT, vorname TEXT, anschrift TEXT, plz TEXT, ort TEXT,
  telefon TEXT, fax TEXT, geb_datum DATETIME, auf_datum DATETIME, last_inv DATETIME, bemerk TEXT, anz_messung INT, st_gew DOUBLE,
  st_groesse DOUBLE, gruppe_id INT, e_mail TEXT);
INSERT INTO patient VALUES (1, 0, '', 'M', 'Meier', 'Jörg', '', '12345', 'Musterstadt', '', '', '1970-03-15 00:00:00', '2020-01-01 00:00:00', '2024-05-02 00:00:00', '', 1, 80, 1.8, 4, '');
--
CREATE TABLE messung (id INT, patient_id INT, sitzung_nr INT, datum DATETIME, groesse DOUBLE, gewicht DOUBLE, xc INT, rz INT);
INSERT INTO messung VALUES (1, 1, 0, '2024-05-02 09:30:00', 1.8, 80, 60, 500);
