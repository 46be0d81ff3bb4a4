-- A patient database of the Italian program the Toni import reads.
CREATE TABLE Pazienti (IDPaziente INT, Nome TEXT, Cognome TEXT, Sesso TEXT, Altezza DOUBLE, IndirizzoCompleto TEXT,
  TelefonoCASA TEXT, TelefonoUFFICIO TEXT, TelefonoCELLULARE TEXT, TelefonoFAX TEXT, PostaElettronica TEXT, SSN TEXT, Note TEXT,
  GiornoMeseNascita INT, MeseGiornoNascita INT, AnnoNascita INT);
CREATE TABLE Esami (IDPaziente INT, Data DATETIME, Ora DATETIME, Peso DOUBLE, ALTEZZA DOUBLE, RZ DOUBLE, XC DOUBLE);
INSERT INTO Pazienti VALUES (5, 'Giulia', 'Rossi', 'F', 165, 'Via Roma 1', '', '', '', '', '', 'RSSGLI', 'nota', 15, 3, 1970);
INSERT INTO Esami VALUES (5, '2024-05-02 00:00:00', '1899-12-30 09:30:00', 60.5, 165, 580, 58);
