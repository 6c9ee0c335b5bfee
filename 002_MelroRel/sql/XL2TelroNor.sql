-- XL2TelroNor: the program's own objects in the XL database (SQL Server, schema CDN).
-- Run once on the XL database, batch by batch at the GO lines (sqlcmd -i XL2TelroNor.sql).

-- settings read by Ustawienia.loadSettings and changed by "Ustawienia"
CREATE TABLE CDN.PS_GP_Ustawienia (
    ust_id int IDENTITY(1,1) PRIMARY KEY,
    ust_kod varchar(50) NOT NULL UNIQUE,
    ust_wartosc nvarchar(500) NOT NULL DEFAULT '',
    ust_opis nvarchar(200) NULL
)
GO
-- invoices queued for TelroNor; dw_status: 0 waiting, then the service's status (1 created ... 5 delivered, 10 deleted)
CREATE TABLE CDN.PS_GP_Do_wyslania (
    dw_id int IDENTITY(1,1) PRIMARY KEY,
    dw_tranag int NOT NULL,
    dw_typ int NOT NULL,
    dw_numer nvarchar(40) NOT NULL,
    dw_duplikat nvarchar(3) NOT NULL DEFAULT '',
    dw_szablon nvarchar(100) NOT NULL DEFAULT '',
    dw_data_zrd datetime NULL,
    dw_data_nad datetime NOT NULL DEFAULT GETDATE(),
    dw_data_wys datetime NULL,
    dw_status int NOT NULL DEFAULT 0,
    dw_status2 AS (CASE dw_status WHEN 0 THEN N'Oczekuje' WHEN 1 THEN N'Utworzony' WHEN 2 THEN N'Wychodzący' WHEN 3 THEN N'Wysłany'
        WHEN 4 THEN N'Niedoręczony' WHEN 5 THEN N'Doręczony' WHEN 10 THEN N'Usunięty' ELSE N'Status ' + CAST(dw_status AS nvarchar(10)) END)
)
GO
-- interest notes (2832) and reminders (2833) queued for TelroNor; their ids start far from the invoices' so that
-- the two kinds never share an id in PS_GP_Raporty (aut_dwid)
CREATE TABLE CDN.PS_GP_NotyUpomnienia (
    nu_id int IDENTITY(1000000,1) PRIMARY KEY,
    nu_uponag int NOT NULL,
    nu_typ int NOT NULL,
    nu_numer nvarchar(40) NOT NULL,
    nu_szablon nvarchar(100) NOT NULL DEFAULT '',
    nu_data_zrd datetime NULL,
    nu_data_nad datetime NOT NULL DEFAULT GETDATE(),
    nu_data_wys datetime NULL,
    nu_status int NOT NULL DEFAULT 0,
    nu_status2 AS (CASE nu_status WHEN 0 THEN N'Oczekuje' WHEN 1 THEN N'Utworzony' WHEN 2 THEN N'Wychodzący' WHEN 3 THEN N'Wysłany'
        WHEN 4 THEN N'Niedoręczony' WHEN 5 THEN N'Doręczony' WHEN 10 THEN N'Usunięty' ELSE N'Status ' + CAST(nu_status AS nvarchar(10)) END)
)
GO
-- each status the service reported for a queued invoice
CREATE TABLE CDN.PS_GP_Statusy (
    sts_id int IDENTITY(1,1) PRIMARY KEY,
    sts_dw_id int NOT NULL,
    sts_status int NOT NULL,
    sts_data nvarchar(30) NULL
)
GO
-- the answer of each send ("Raporty wysyłek"); aut_typ: faktura or nota
CREATE TABLE CDN.PS_GP_Raporty (
    aut_id int IDENTITY(1,1) PRIMARY KEY,
    aut_trngid int NOT NULL,
    aut_dwid int NOT NULL,
    aut_faktura nvarchar(40) NOT NULL,
    aut_szablon nvarchar(100) NULL,
    aut_message nvarchar(max) NULL,
    aut_typ nvarchar(10) NULL,
    aut_data datetime NOT NULL DEFAULT GETDATE()
)
GO
-- the log of the unattended modes (LogDoBazy in Setup.xml)
CREATE TABLE CDN.PS_GP_Logi (
    log_id int IDENTITY(1,1) PRIMARY KEY,
    log_user nvarchar(50) NULL,
    log_data datetime NOT NULL DEFAULT GETDATE(),
    log_tresc nvarchar(max) NULL
)
GO
-- TelroNor template of a document kind (type, duplicate, final, electronic, correction); a contractor's attribute
-- sz_nazwa_atrybutu overrides sz_wartosc_szablonu
CREATE TABLE CDN.PS_GP_Konfig_szablonow (
    sz_id int IDENTITY(1,1) PRIMARY KEY,
    sz_nazwa_atrybutu nvarchar(60) NOT NULL DEFAULT '',
    sz_nazwa_szablonu nvarchar(100) NOT NULL,
    sz_wartosc_szablonu nvarchar(100) NOT NULL,
    sz_gidtyp_dok int NOT NULL,
    sz_duplikat char(1) NOT NULL DEFAULT '0',
    sz_koncowa char(1) NOT NULL DEFAULT '0',
    sz_typ_dok char(1) NOT NULL DEFAULT '0',
    sz_korekta char(1) NOT NULL DEFAULT '0',
    sz_korekta2 char(1) NOT NULL DEFAULT '0',
    UNIQUE (sz_gidtyp_dok, sz_duplikat, sz_koncowa, sz_typ_dok, sz_korekta)
)
GO
-- XL printout (source/printout/format) of a document kind, overridden by the contractor's attribute w_nazwa_atrybutu
CREATE TABLE CDN.PS_GP_Konfig_wydrukow (
    w_id int IDENTITY(1,1) PRIMARY KEY,
    w_nazwa_atrybutu nvarchar(60) NOT NULL DEFAULT '',
    w_nazwa_wydruku nvarchar(100) NOT NULL,
    w_wartosc_wydruku nvarchar(100) NOT NULL,
    w_gidtyp_dok int NOT NULL,
    w_duplikat char(1) NOT NULL DEFAULT '0',
    w_koncowa char(1) NOT NULL DEFAULT '0',
    w_typ_dok char(1) NOT NULL DEFAULT '0',
    w_korekta char(1) NOT NULL DEFAULT '0',
    w_korekta2 char(1) NOT NULL DEFAULT '0',
    UNIQUE (w_gidtyp_dok, w_duplikat, w_koncowa, w_typ_dok, w_korekta)
)
GO

-- sets attribute @klasa (by its class name) of an object to @wartosc
CREATE PROCEDURE CDN.PulsarDodajAtrPoNazwie @klasa varchar(60), @obiTyp int, @obiNumer int, @obiFirma int, @obiLp int, @wartosc nvarchar(1024)
AS
DELETE FROM CDN.Atrybuty WHERE Atr_ObiTyp = @obiTyp AND Atr_ObiNumer = @obiNumer AND Atr_ObiLp = @obiLp
    AND Atr_AtkId = (SELECT AtK_ID FROM CDN.AtrybutyKlasy WHERE AtK_Nazwa = @klasa);
INSERT INTO CDN.Atrybuty (Atr_AtkId, Atr_ObiTyp, Atr_ObiNumer, Atr_ObiFirma, Atr_ObiLp, Atr_Wartosc)
    SELECT AtK_ID, @obiTyp, @obiNumer, @obiFirma, @obiLp, @wartosc FROM CDN.AtrybutyKlasy WHERE AtK_Nazwa = @klasa;
GO
-- records a delivery status (attribute @klasa, by default GP_Status_wysylki) and its date (XL day number @data,
-- as yyyy-mm-dd in GP_Data_statusu) on a document
CREATE PROCEDURE CDN.PulsarPoDoreczeniu @klasa varchar(60), @obiTyp int, @obiNumer int, @obiFirma int, @obiLp int, @wartosc nvarchar(1024), @data int
AS
DECLARE @atrybut varchar(60) = ISNULL(NULLIF(@klasa, ''), 'GP_Status_wysylki');
DECLARE @dzien varchar(10) = CONVERT(varchar(10), DATEADD(day, @data, '18001228'), 120);
EXEC CDN.PulsarDodajAtrPoNazwie @atrybut, @obiTyp, @obiNumer, @obiFirma, @obiLp, @wartosc;
EXEC CDN.PulsarDodajAtrPoNazwie 'GP_Data_statusu', @obiTyp, @obiNumer, @obiFirma, @obiLp, @dzien;
GO
-- the invoice's receipt date (XL day number)
CREATE PROCEDURE CDN.PulsarUstawDateOdbioruFaktury @data int, @trngid int
AS
UPDATE CDN.TraNag SET TrN_DataOdbioru = @data WHERE TrN_GIDNumer = @trngid;
GO
-- the e-mail a document goes to: its contractor's
CREATE PROCEDURE CDN.PulsarZnajdzMail @dokId int, @kntId int, @dokTyp int
AS
SELECT ISNULL(Knt_EMail, '') FROM CDN.KntKarty WHERE Knt_GIDNumer = @kntId;
GO
-- the first copy (CC) address of a document: its contractor's attribute GP_EmailDW1
CREATE PROCEDURE CDN.PulsarZnajdzMailDW1 @dokId int, @kntId int, @dokTyp int
AS
SELECT ISNULL((SELECT Atr_Wartosc FROM CDN.Atrybuty JOIN CDN.AtrybutyKlasy ON AtK_ID = Atr_AtkId
    WHERE AtK_Nazwa = 'GP_EmailDW1' AND Atr_ObiTyp = 32 AND Atr_ObiNumer = @kntId), '');
GO
-- the second copy (CC) address of a document: its contractor's attribute GP_EmailDW2
CREATE PROCEDURE CDN.PulsarZnajdzMailDW2 @dokId int, @kntId int, @dokTyp int
AS
SELECT ISNULL((SELECT Atr_Wartosc FROM CDN.Atrybuty JOIN CDN.AtrybutyKlasy ON AtK_ID = Atr_AtkId
    WHERE AtK_Nazwa = 'GP_EmailDW2' AND Atr_ObiTyp = 32 AND Atr_ObiNumer = @kntId), '');
GO
-- the order numbers of a document: its header's order and its lines' orders
CREATE FUNCTION cdn.ps_pobierz_nr_zamowienia(@gidnumer int, @gidtyp int) RETURNS nvarchar(400)
AS
BEGIN
    RETURN (SELECT STRING_AGG(ps_z.ZaN_DokumentObcy, ', ') FROM CDN.ZamNag ps_z WHERE ps_z.ZaN_GIDNumer IN
        (SELECT ps_t.TrN_ZaNNumer FROM CDN.TraNag ps_t WHERE ps_t.TrN_GIDNumer = @gidnumer AND ps_t.TrN_GIDTyp = @gidtyp
         UNION SELECT ps_s.TrS_ZlcNumer FROM CDN.TraSElem ps_s WHERE ps_s.TrS_GIDNumer = @gidnumer AND ps_s.TrS_GIDTyp = @gidtyp))
END
GO
-- the interest notes (2832) raised on an invoice
CREATE FUNCTION CDN.PS_PELDARIX_noty_do_FS(@gidtyp int, @trngid int) RETURNS TABLE
AS
RETURN (SELECT DISTINCT ps_n.UPN_GIDTyp AS gidtyp, ps_n.UPN_GIDNumer AS gidnumer,
        cdn.NumerDokumentu(ps_n.UPN_GIDTyp, 0, 0, ps_n.UPN_Numer, ps_n.UPN_Rok, ps_n.UPN_Seria, 0) AS numer
    FROM CDN.UpoNag ps_n JOIN CDN.UpoElem ps_e ON ps_e.UPE_GIDNumer = ps_n.UPN_GIDNumer AND ps_e.UPE_GIDTyp = ps_n.UPN_GIDTyp
    WHERE ps_n.UPN_GIDTyp = 2832 AND ps_e.UPE_TrNTyp = @gidtyp AND ps_e.UPE_TrNNumer = @trngid)
GO

-- demo settings: the TelroNor service stand-in's user and address (typ_serwera 0: test, 1: production);
-- typ_podpisu: 0 PIN dialog, 2 PIN dialog + timestamp, 4 none, 8 CertSN/CertPIN, 16 CertSN/CertPIN + timestamp
INSERT INTO CDN.PS_GP_Ustawienia (ust_kod, ust_wartosc, ust_opis) VALUES
    ('login', N'demo', N'Login do TelroNor'),
    ('haslo', N'demo123', N'Hasło do TelroNor'),
    ('test', N'http://127.0.0.1:8090/WebService/GM24IntegrationService.svc', N'Adres serwera testowego'),
    ('produkcja', N'https://telronor.example/WebService/GM24IntegrationService.svc', N'Adres serwera produkcyjnego'),
    ('firma_nazwa', N'Melro Sp. z o.o.', N'Nazwa firmy'),
    ('firma_ulica', N'ul. Fabryczna 10', N'Ulica'),
    ('firma_kodp', N'60-001', N'Kod pocztowy'),
    ('firma_miasto', N'Poznań', N'Miejscowość'),
    ('firma_nip', N'5250000001', N'NIP'),
    ('typ_archiwizacji', N'0', N'Archiwizacja (0 - nie, 1 - tak)'),
    ('typ_serwera', N'0', N'Serwer (0 - testowy, 1 - produkcyjny)'),
    ('typ_podpisu', N'16', N'Podpis'),
    ('typ_wyrozniania', N'0', N'Wyróżnianie'),
    ('auto_wysylka_not', N'1', N'Noty odsetkowe wysyłane z fakturą (1 - tak)')
GO
-- demo template configuration for the demo documents
INSERT INTO CDN.PS_GP_Konfig_szablonow (sz_nazwa_atrybutu, sz_nazwa_szablonu, sz_wartosc_szablonu, sz_gidtyp_dok, sz_duplikat, sz_koncowa, sz_typ_dok, sz_korekta)
SELECT 'GP_Szablon', d.nazwa, d.nazwa, d.gidtyp, d.duplikat, k.koncowa, e.elektroniczna, d.korekta
FROM (VALUES (2033, '0', '0', N'Faktura'), (2033, '1', '0', N'Duplikat faktury'), (2037, '0', '0', N'Faktura'),
        (2037, '1', '0', N'Duplikat faktury'), (2041, '0', '2', N'Faktura korygująca'), (2041, '0', '3', N'Faktura korygująca'),
        (2041, '1', '2', N'Duplikat faktury korygującej'), (2041, '1', '3', N'Duplikat faktury korygującej'),
        (2045, '0', '0', N'Faktura korygująca'), (2045, '1', '0', N'Duplikat faktury korygującej'),
        (2832, '0', '0', N'Nota odsetkowa'), (2833, '0', '0', N'Upomnienie')) AS d(gidtyp, duplikat, korekta, nazwa)
CROSS JOIN (VALUES ('0'), ('1')) AS k(koncowa)
CROSS JOIN (VALUES ('0'), ('1')) AS e(elektroniczna)
GO
-- demo printout configuration (source/printout/format)
INSERT INTO CDN.PS_GP_Konfig_wydrukow (w_nazwa_atrybutu, w_nazwa_wydruku, w_wartosc_wydruku, w_gidtyp_dok, w_duplikat, w_koncowa, w_typ_dok, w_korekta)
SELECT 'GP_Wydruk', d.nazwa, d.wydruk, d.gidtyp, d.duplikat, k.koncowa, e.elektroniczna, d.korekta
FROM (VALUES (2033, '0', '0', N'Faktura VAT', N'1/10/1'), (2033, '1', '0', N'Duplikat faktury VAT', N'1/11/1'),
        (2037, '0', '0', N'Faktura eksportowa', N'1/12/1'), (2037, '1', '0', N'Duplikat faktury eksportowej', N'1/13/1'),
        (2041, '0', '2', N'Korekta', N'1/20/1'), (2041, '0', '3', N'Korekta danych', N'1/21/1'),
        (2041, '1', '2', N'Duplikat korekty', N'1/22/1'), (2041, '1', '3', N'Duplikat korekty danych', N'1/23/1'),
        (2045, '0', '0', N'Korekta eksportowa', N'1/24/1'), (2045, '1', '0', N'Duplikat korekty eksportowej', N'1/25/1'),
        (2832, '0', '0', N'Nota odsetkowa', N'2/30/1'), (2833, '0', '0', N'Upomnienie', N'2/31/1')) AS d(gidtyp, duplikat, korekta, nazwa, wydruk)
CROSS JOIN (VALUES ('0'), ('1')) AS k(koncowa)
CROSS JOIN (VALUES ('0'), ('1')) AS e(elektroniczna)
GO
