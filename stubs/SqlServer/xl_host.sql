-- The XL ERP host's side of the database, for the SQL Server stand-in (PostgreSQL dialect, loaded by setup.sh):
-- the cdn tables the program reads, with only the columns it uses, the XL functions it calls, and demo data.
-- Dates are XL's Clarion day numbers (days since 1800-12-28).
create schema cdn;

-- "text + text" is string concatenation in T-SQL
create function cdn.concat_plus(a text, b text) returns text language sql immutable as 'select a || b';
create operator + (leftarg = text, rightarg = text, function = cdn.concat_plus);

create function cdn.clarion(d date) returns int language sql immutable as $$ select d - date '1800-12-28' $$;

create table cdn.firma (frm_gidtyp int, frm_nip varchar(20), frm_dataarc int default 0);
create table cdn.opekarty (ope_gidnumer int primary key, ope_ident varchar(20), ope_nazwisko varchar(60), ope_frsid int);
create table cdn.banki (bnk_gidnumer int primary key, bnk_kodkraju varchar(2));
create table cdn.rejestry (kar_gidnumer int primary key, kar_gidtyp int, kar_gidfirma int, kar_identkontr int,
  kar_rachidentnrkier varchar(8), kar_rachident varchar(10), kar_nrrachunku varchar(40), kar_bnknumer int);
create table cdn.twrkarty (twr_gidnumer int primary key, twr_gidtyp int, twr_gidfirma int, twr_jm varchar(10));
create table cdn.kntkarty (knt_gidnumer int primary key, knt_gidtyp int default 32, knt_akronim varchar(20), knt_nazwa1 varchar(100),
  knt_nip varchar(20), knt_nipprefiks varchar(2) default '', knt_email varchar(100), knt_pesel varchar(11) default '');
create table cdn.kntadresy (kna_gidnumer int primary key, kna_gidtyp int, kna_kntnumer int, kna_nazwa1 varchar(100),
  kna_ulica varchar(100), kna_adres varchar(100) default '', kna_kodp varchar(10), kna_miasto varchar(50), kna_dataarc int default 0);
create table cdn.atrybutyklasy (atk_id int primary key, atk_nazwa varchar(60));
create table cdn.atrybuty (atr_id serial primary key, atr_atkid int, atr_obityp int, atr_obinumer int, atr_obifirma int default 0,
  atr_obilp int default 0, atr_wartosc varchar(1024));
create table cdn.zamnag (zan_gidnumer int primary key, zan_gidtyp int, zan_zamtyp int, zan_dokumentobcy varchar(40), zan_datawystawienia int);
create table cdn.zamelem (zae_gidnumer int, zae_gidtyp int, zae_gidlp int, zae_twrnumer int, zae_twrtyp int, zae_twrnazwa varchar(100),
  zae_twrkod varchar(40), zae_ilosc numeric(15,4), zae_przeliczm numeric(15,4), zae_przeliczl numeric(15,4), zae_jmz varchar(10),
  zae_stawkapod numeric(5,2), zae_waluta varchar(3), zae_cenauzgodniona numeric(15,2), zae_wartoscporabacie numeric(15,2));
create table cdn.tranag (trn_gidnumer int primary key, trn_gidtyp int, trn_gidfirma int default 1, trn_dokumentobcy varchar(40),
  trn_data2 int, trn_termin int, trn_kntnumer int, trn_knanumer int, trn_adwnumer int, trn_adpnumer int, trn_waluta varchar(3),
  trn_nettor numeric(15,2), trn_vatr numeric(15,2), trn_kursl numeric(15,4) default 1, trn_kursm numeric(15,4) default 1,
  trn_openumerz int, trn_karnumer int, trn_kartyp int default 1, trn_zannumer int default 0, trn_zantyp int default 0,
  trn_spinumer int default 0, trn_korektadanych int default 0, trn_dataodbioru int default 0);
create table cdn.traelem (tre_gidnumer int, tre_gidtyp int, tre_gidlp int, tre_twrnumer int, tre_twrtyp int default 16,
  tre_twrfirma int default 1, tre_twrnazwa varchar(100), tre_twrkod varchar(40), tre_ilosc numeric(15,4), tre_przeliczm numeric(15,4) default 1,
  tre_przeliczl numeric(15,4) default 1, tre_jmz varchar(10), tre_waluta varchar(3), tre_stawkapod numeric(5,2), tre_cena numeric(15,2),
  tre_wartoscporabacie numeric(15,2), tre_ksiegowanetto numeric(15,2), tre_ksiegowabrutto numeric(15,2));
create table cdn.traplat (trp_gidnumer int, trp_gidtyp int, trp_gidlp int, trp_waluta varchar(3), trp_kwota numeric(15,2),
  trp_kwotasys numeric(15,2), trp_kursl numeric(15,4) default 1, trp_kursm numeric(15,4) default 1, trp_kntnumer int,
  trp_karnumer int, trp_kartyp int default 1, trp_karfirma int default 1);
create table cdn.traselem (trs_gidnumer int, trs_gidtyp int, trs_gidlp int, trs_zlcnumer int, trs_zlctyp int, trs_zlclp int);
create table cdn.trarozliczzal (trz_kontyp int, trz_konnumer int, trz_zalnumer int);
create table cdn.uponag (upn_gidnumer int primary key, upn_gidtyp int, upn_numer int, upn_rok int, upn_seria varchar(5),
  upn_dataup int, upn_kntnumer int, upn_waluta varchar(3), upn_openumer int, upn_datador int default 0);
create table cdn.upoelem (upe_gidnumer int, upe_gidtyp int, upe_gidlp int, upe_trntyp int, upe_trnnumer int,
  upe_kwotazal numeric(15,2), upe_kwotaods numeric(15,2));

-- XL: the contractor's virtual account number (NRB, 26 digits) from the register's bank routing number, its
-- prefix and the contractor's number, with the IBAN check digits of the given country
create function cdn.wirtualnynumerrachunku(kier varchar, ident varchar, knt int, kraj varchar) returns varchar language plpgsql immutable as $$
declare
  bban varchar := kier || ident || lpad(knt::text, 16 - length(ident), '0');
  rest int := 0;
  digits varchar := bban || (ascii(substr(kraj, 1, 1)) - 55)::text || (ascii(substr(kraj, 2, 1)) - 55)::text || '00';
begin
  for i in 1 .. length(digits) loop
    rest := (rest * 10 + substr(digits, i, 1)::int) % 97;
  end loop;
  return lpad((98 - rest)::text, 2, '0') || ' ' || substr(bban, 1, 4) || ' ' || substr(bban, 5, 4) || ' ' || substr(bban, 9, 4) || ' '
    || substr(bban, 13, 4) || ' ' || substr(bban, 17, 4) || ' ' || substr(bban, 21, 4);
end $$;

-- XL: a document's number as the ERP prints it, e.g. NO-7/26/ODS
create function cdn.numerdokumentu(gidtyp int, a int, b int, numer int, rok int, seria varchar, c int) returns varchar language sql immutable as $$
  select case gidtyp when 2832 then 'NO' when 2833 then 'UPO' when 2033 then 'FS' when 2037 then 'FSE' when 2041 then 'FSK' when 2045 then 'FKE' else 'DOK' end
    || '-' || numer || '/' || lpad((rok % 100)::text, 2, '0') || case when coalesce(seria, '') = '' then '' else '/' || seria end $$;

-- demo data
insert into cdn.firma values (848, '525-000-00-01', 0);
insert into cdn.opekarty values (1, 'ADMIN', 'Kowalska', 1), (2, 'JNOWAK', 'Nowak', 1);
insert into cdn.banki values (1, 'PL');
insert into cdn.rejestry values (1, 1, 1, 1, '10201026', '1234', '', 1), (2, 1, 1, 0, '', '', '10 1020 1026 0000 0102 0300 0000', 1);
insert into cdn.twrkarty values (1, 16, 1, 'godz'), (2, 16, 1, 'szt'), (3, 16, 1, 'ryza');

insert into cdn.kntkarty values
  (1, 32, 'ALFA', 'Alfa Sp. z o.o.', '5260000001', '', 'faktury@alfa.example', ''),
  (2, 32, 'BETA', 'Beta S.A.', '7770000002', '', 'biuro@beta.example', ''),
  (3, 32, 'GAMMA', 'Gamma GmbH', '123456789', 'DE', 'rechnung@gamma.example', '');
insert into cdn.kntadresy values
  (11, 864, 1, 'Alfa Sp. z o.o.', 'ul. Prosta 1', '', '00-001', 'Warszawa', 0),
  (12, 896, 1, 'Alfa - księgowość', 'ul. Krzywa 2', '', '00-002', 'Warszawa', 0),
  (21, 864, 2, 'Beta S.A.', 'ul. Długa 5', '', '30-001', 'Kraków', 0),
  (22, 896, 2, 'Beta S.A. - magazyn', '', 'Aleja Magazynowa 7', '30-100', 'Kraków', 0),
  (31, 864, 3, 'Gamma GmbH', 'Hauptstraße 3', '', '10115', 'Berlin', 0);

insert into cdn.atrybutyklasy values (1, 'GP_ZgodaOD'), (2, 'GP_ZgodaDO'), (3, 'GP_Haslo'), (4, 'GP_Metoda_wysylki'),
  (5, 'GP_Odbiorca'), (6, 'GP_Czy_dodawac_XML'), (7, 'GP_Wysylac_obraz_do_papierowej'), (8, 'GP_Jednostka_miary'),
  (9, 'GP_EmailDW1'), (10, 'GP_EmailDW2'), (11, 'GP_Wysylka_z_towarem'), (12, 'GP_Nota_wyslana_z_faktura'),
  (13, 'GP_Status_wysylki'), (14, 'GP_Data_statusu'), (15, 'GP_Szablon'), (16, 'GP_Wydruk');
insert into cdn.atrybuty (atr_atkid, atr_obityp, atr_obinumer, atr_wartosc) values
  (1, 32, 1, cdn.clarion(date '2026-01-01')::text), (3, 32, 1, 'alfa123'), (4, 32, 1, 'EMAIL'), (6, 32, 1, '1'),
  (9, 32, 1, 'ksiegowosc@alfa.example'), (10, 32, 1, 'prezes@alfa.example'),
  (4, 32, 2, 'POCZTA'), (5, 32, 2, 'Docelowy'), (7, 32, 2, 'skan@beta.example'),
  (1, 32, 3, cdn.clarion(date '2026-01-01')::text), (2, 32, 3, cdn.clarion(date '2099-12-31')::text), (3, 32, 3, 'gamma'),
  (4, 32, 3, 'EMAIL'), (9, 32, 3, 'buchhaltung@gamma.example'), (15, 32, 3, 'Faktura EN');

insert into cdn.zamnag values (501, 960, 1280, 'ZS-15/26', cdn.clarion(date '2026-11-20'));
insert into cdn.zamelem values (501, 960, 1, 1, 16, 'Usługa wdrożeniowa', 'USL-WDR', 10, 1, 1, 'godz', 23, 'PLN', 150, 1500);

insert into cdn.tranag (trn_gidnumer, trn_gidtyp, trn_dokumentobcy, trn_data2, trn_termin, trn_kntnumer, trn_knanumer, trn_adwnumer, trn_adpnumer,
    trn_waluta, trn_nettor, trn_vatr, trn_kursl, trn_kursm, trn_openumerz, trn_karnumer, trn_zannumer, trn_zantyp, trn_korektadanych) values
  (101, 2033, 'FS-101/26', cdn.clarion(date '2026-12-01'), cdn.clarion(date '2026-12-15'), 1, 11, 12, 11, 'PLN', 1700.00, 391.00, 1, 1, 1, 1, 501, 960, 0),
  (102, 2033, 'FS-102/26', cdn.clarion(date '2026-12-02'), cdn.clarion(date '2026-12-16'), 2, 21, 22, 21, 'PLN', 1000.00, 230.00, 1, 1, 2, 2, 0, 0, 0),
  (103, 2037, 'FSE-7/26', cdn.clarion(date '2026-12-03'), cdn.clarion(date '2026-12-31'), 3, 31, 31, 31, 'EUR', 2150.00, 0.00, 4.30, 1, 1, 2, 0, 0, 0),
  (104, 2041, 'FSK-3/26', cdn.clarion(date '2026-12-05'), cdn.clarion(date '2026-12-15'), 1, 11, 12, 11, 'PLN', -200.00, -46.00, 1, 1, 1, 1, 0, 0, 0);
insert into cdn.traelem (tre_gidnumer, tre_gidtyp, tre_gidlp, tre_twrnumer, tre_twrnazwa, tre_twrkod, tre_ilosc, tre_jmz, tre_waluta,
    tre_stawkapod, tre_cena, tre_wartoscporabacie, tre_ksiegowanetto, tre_ksiegowabrutto) values
  (101, 2033, 1, 1, 'Usługa wdrożeniowa', 'USL-WDR', 10, 'godz', 'PLN', 23, 150, 1500, 1500, 1845),
  (101, 2033, 2, 2, 'Licencja roczna', 'LIC-1', 1, 'szt', 'PLN', 23, 200, 200, 200, 246),
  (102, 2033, 1, 3, 'Papier A4', 'PAP-A4', 100, 'ryza', 'PLN', 23, 10, 1000, 1000, 1230),
  (103, 2037, 1, 2, 'Licencja roczna', 'LIC-1', 10, 'szt', 'EUR', 0, 50, 500, 2150, 2150),
  (104, 2041, 1, 2, 'Licencja roczna', 'LIC-1', -1, 'szt', 'PLN', 23, 200, -200, -200, -246);
insert into cdn.traselem values (101, 2033, 1, 501, 960, 1), (101, 2033, 2, 0, 0, 0), (102, 2033, 1, 0, 0, 0), (103, 2037, 1, 0, 0, 0), (104, 2041, 1, 0, 0, 0);
insert into cdn.traplat (trp_gidnumer, trp_gidtyp, trp_gidlp, trp_waluta, trp_kwota, trp_kwotasys, trp_kursl, trp_kursm, trp_kntnumer, trp_karnumer) values
  (101, 2033, 1, 'PLN', 2091.00, 2091.00, 1, 1, 1, 1),
  (102, 2033, 1, 'PLN', 1230.00, 1230.00, 1, 1, 2, 2),
  (103, 2037, 1, 'EUR', 500.00, 2150.00, 4.30, 1, 3, 2),
  (104, 2041, 1, 'PLN', -246.00, -246.00, 1, 1, 1, 1);

insert into cdn.uponag values
  (201, 2832, 7, 2026, 'ODS', cdn.clarion(date '2026-12-06'), 1, 'PLN', 1, 0),
  (202, 2833, 3, 2026, '', cdn.clarion(date '2026-12-07'), 2, 'PLN', 2, 0);
insert into cdn.upoelem values (201, 2832, 1, 2033, 101, 0, 12.34), (202, 2833, 1, 2033, 102, 1230.00, 5.10);
