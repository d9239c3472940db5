-- Schéma tabulek ROS (vas.szr*): stav (aktivita 100 = platné, 900 = neplatné), žurnály vas.szrl*, asynchronní požadavky, číselníky
CREATE SCHEMA IF NOT EXISTS vas;

-- osoby
CREATE TABLE vas.szrsoso (ico integer PRIMARY KEY, id_zmeny numeric(18), kod_pravni_formy integer, stav_prav_formy smallint,
  kod_pravniho_stavu integer, stav_prav_stavu smallint, cas_odpovedi timestamp, ico_ch varchar(8),
  aktivita smallint, dat_zmena timestamp, zmenu_prov varchar(12));
CREATE TABLE vas.szrloso (ico integer, id_zmeny numeric(18), kod_pravni_formy integer, stav_prav_formy smallint,
  kod_pravniho_stavu integer, stav_prav_stavu smallint, cas_odpovedi timestamp, agenda varchar(10), agendova_role varchar(10),
  uzivatel varchar(254), duvod_ucel varchar(254), agenda_zadost_id varchar(64), iszr_zadost_id varchar(64), reg_odpoved_id varchar(64),
  dat_zmena timestamp, zmenu_prov varchar(12));

-- fyzická osoba textem a adresou
CREATE TABLE vas.szrsost (ico integer PRIMARY KEY, fo_textem varchar(256), fo_textem_stav smallint, adresni_misto_kod integer,
  adresa_textem varchar(1500), cas_odpovedi timestamp, aktivita smallint, dat_zmena timestamp, zmenu_prov varchar(12));
CREATE TABLE vas.szrlost (ico integer, fo_textem varchar(256), fo_textem_stav smallint, adresni_misto_kod integer,
  adresa_textem varchar(1500), cas_odpovedi timestamp, agenda varchar(10), agendova_role varchar(10),
  uzivatel varchar(254), duvod_ucel varchar(254), agenda_zadost_id varchar(64), iszr_zadost_id varchar(64), reg_odpoved_id varchar(64),
  dat_zmena timestamp, zmenu_prov varchar(12));

-- AIFO fyzické osoby (szrsosa) a statutárních orgánů (szrsosf)
CREATE TABLE vas.szrsosa (ico integer, aifo varchar(64), fo_stav smallint, ovm varchar(10), ais integer, agenda varchar(10),
  cas_odpovedi timestamp, aktivita smallint, dat_zmena timestamp, zmenu_prov varchar(12), PRIMARY KEY (ico, aifo));
CREATE TABLE vas.szrsosf (LIKE vas.szrsosa INCLUDING ALL);
CREATE TABLE vas.szrlosa (ico integer, aifo varchar(64), fo_stav smallint, ovm varchar(10), ais integer,
  cas_odpovedi timestamp, agenda varchar(10), agendova_role varchar(10),
  uzivatel varchar(254), duvod_ucel varchar(254), agenda_zadost_id varchar(64), iszr_zadost_id varchar(64), reg_odpoved_id varchar(64),
  dat_zmena timestamp, zmenu_prov varchar(12));
CREATE TABLE vas.szrlosf (LIKE vas.szrlosa);

-- statutární orgány názvem a adresou
CREATE TABLE vas.szrsosn (ico integer, nazev_osoby varchar(256), adresni_misto_kod integer, adresa_textem varchar(1500),
  stav_stat_org smallint, cas_odpovedi timestamp, aktivita smallint, dat_zmena timestamp, zmenu_prov varchar(12));
CREATE TABLE vas.szrlosn (ico integer, nazev_osoby varchar(256), adresni_misto_kod integer, adresa_textem varchar(1500),
  stav_stat_org smallint, cas_odpovedi timestamp, agenda varchar(10), agendova_role varchar(10),
  uzivatel varchar(254), duvod_ucel varchar(254), agenda_zadost_id varchar(64), iszr_zadost_id varchar(64), reg_odpoved_id varchar(64),
  dat_zmena timestamp, zmenu_prov varchar(12));

-- statutární orgány IČO
CREATE TABLE vas.szrsoss (ico integer, osoba_ico integer, osoba_ico_stav smallint, cas_odpovedi timestamp,
  aktivita smallint, dat_zmena timestamp, zmenu_prov varchar(12), PRIMARY KEY (ico, osoba_ico));
CREATE TABLE vas.szrloss (ico integer, osoba_ico integer, osoba_ico_stav smallint, cas_odpovedi timestamp, agenda varchar(10), agendova_role varchar(10),
  uzivatel varchar(254), duvod_ucel varchar(254), agenda_zadost_id varchar(64), iszr_zadost_id varchar(64), reg_odpoved_id varchar(64),
  dat_zmena timestamp, zmenu_prov varchar(12));

-- provozovny
CREATE TABLE vas.szrspro (icp numeric(12) PRIMARY KEY, ico integer, dat_zahaj_cinnosti date, stav_dat_zah_cin smallint,
  dat_ukonc_cinnosti date, stav_dat_uk_cin smallint, adresni_misto_kod integer, adresa_textem varchar(1500), stav_adr_provoz smallint,
  cas_odpovedi timestamp, aktivita smallint, dat_zmena timestamp, zmenu_prov varchar(12));
CREATE TABLE vas.szrlpro (icp numeric(12), ico integer, dat_zahaj_cinnosti date, stav_dat_zah_cin smallint,
  dat_ukonc_cinnosti date, stav_dat_uk_cin smallint, adresni_misto_kod integer, adresa_textem varchar(1500), stav_adr_provoz smallint,
  cas_odpovedi timestamp, agenda varchar(10), agendova_role varchar(10),
  uzivatel varchar(254), duvod_ucel varchar(254), agenda_zadost_id varchar(64), iszr_zadost_id varchar(64), reg_odpoved_id varchar(64),
  dat_zmena timestamp, zmenu_prov varchar(12));

-- datové schránky
CREATE TABLE vas.szrsdas (ico integer, id_ds varchar(16), typ_dat_schranky integer, dat_schr_stav smallint, cas_odpovedi timestamp,
  aktivita smallint, dat_zmena timestamp, zmenu_prov varchar(12), PRIMARY KEY (ico, id_ds));
CREATE TABLE vas.szrldas (ico integer, id_ds varchar(16), typ_dat_schranky integer, dat_schr_stav smallint, cas_odpovedi timestamp,
  agenda varchar(10), agendova_role varchar(10),
  uzivatel varchar(254), duvod_ucel varchar(254), agenda_zadost_id varchar(64), iszr_zadost_id varchar(64), reg_odpoved_id varchar(64),
  dat_zmena timestamp, zmenu_prov varchar(12));

-- osoby agendy
CREATE TABLE vas.szrsoag (ico integer, kod_agendy varchar(10), kod_ovm varchar(10), nazev_osoby varchar(256), stav_nazev_osoby smallint,
  dat_vzniku_opravn date, stav_dat_vzn_opr smallint, dat_zaniku_opravn date, stav_dat_zan_opr smallint, adresni_misto_kod integer,
  adresa_textem varchar(1500), stav_adresa smallint, cas_odpovedi timestamp, aktivita smallint, dat_zmena timestamp, zmenu_prov varchar(12),
  PRIMARY KEY (ico, kod_agendy, kod_ovm));
CREATE TABLE vas.szrloag (ico integer, kod_agendy varchar(10), kod_ovm varchar(10), nazev_osoby varchar(256), stav_nazev_osoby smallint,
  dat_vzniku_opravn date, stav_dat_vzn_opr smallint, dat_zaniku_opravn date, stav_dat_zan_opr smallint, adresni_misto_kod integer,
  adresa_textem varchar(1500), stav_adresa smallint, cas_odpovedi timestamp, agenda varchar(10), agendova_role varchar(10),
  uzivatel varchar(254), duvod_ucel varchar(254), agenda_zadost_id varchar(64), iszr_zadost_id varchar(64), reg_odpoved_id varchar(64),
  dat_zmena timestamp, zmenu_prov varchar(12));

-- právní stavy a formy
CREATE TABLE vas.szrsprs (kod_pravniho_stavu integer PRIMARY KEY, nazev_prav_stavu varchar(254), cas_odpovedi timestamp,
  aktivita smallint, dat_zmena timestamp, zmenu_prov varchar(12));
CREATE TABLE vas.szrlprs (kod_pravniho_stavu integer, nazev_prav_stavu varchar(254), cas_odpovedi timestamp, agenda varchar(10), agendova_role varchar(10),
  uzivatel varchar(254), duvod_ucel varchar(254), agenda_zadost_id varchar(64), iszr_zadost_id varchar(64), reg_odpoved_id varchar(64),
  dat_zmena timestamp, zmenu_prov varchar(12));
CREATE TABLE vas.szrsprf (kod_pravni_formy integer PRIMARY KEY, nazev_prav_formy varchar(254), cas_odpovedi timestamp,
  aktivita smallint, dat_zmena timestamp, typ_org smallint, zmenu_prov varchar(12));
CREATE TABLE vas.szrlprf (kod_pravni_formy integer, nazev_prav_formy varchar(254), cas_odpovedi timestamp, agenda varchar(10), agendova_role varchar(10),
  uzivatel varchar(254), duvod_ucel varchar(254), agenda_zadost_id varchar(64), iszr_zadost_id varchar(64), reg_odpoved_id varchar(64),
  dat_zmena timestamp, zmenu_prov varchar(12));

-- změny IČO uložených osob
CREATE TABLE vas.szrszos (ico integer, id_zmeny numeric(18), cas_zmeny timestamp, typ_zmeny varchar(20),
  dat_zmena timestamp, zmenu_prov varchar(12), PRIMARY KEY (ico, id_zmeny));

-- sledované osoby
CREATE TABLE vas.szrvoso (ico integer PRIMARY KEY, aktivita smallint);

-- seznam údajů ROS pro agendu a pro agendu a roli
CREATE TABLE vas.szrsage (agenda varchar(10) PRIMARY KEY, aktivita smallint, seznam_udaju_ros varchar(254));
CREATE TABLE vas.szrsagr (agenda varchar(10), agendova_role varchar(10), seznam_udaju_ros varchar(254), PRIMARY KEY (agenda, agendova_role));

-- asynchronní požadavky
CREATE TABLE vas.szrsasc (iszr_zadost_id varchar(64) PRIMARY KEY, agenda_zadost_id varchar(64), typ_registr smallint, stav_async smallint,
  pocet_dotazu smallint, ixs_esu varchar(64), ixs varchar(12), ixp varchar(12), nazev varchar(254), ico integer, icp numeric(12),
  agenda varchar(10), ais integer, ovm varchar(10), ixs_fun varchar(12), dat_odpoved timestamp, cas_cekani smallint, aktivita smallint,
  ixs_lpc varchar(12), dat_zmena timestamp, zmenu_prov varchar(12), agendova_role varchar(10), duvod_ucel varchar(254),
  dat_dotaz timestamp DEFAULT LOCALTIMESTAMP, typ_sluzby varchar(10));

-- číselníky
CREATE TABLE vas.szrctds (typ_dat_schranky integer PRIMARY KEY, typ_dat_schr_txt varchar(254));
INSERT INTO vas.szrctds VALUES (10, 'OVM'), (20, 'Právnická osoba'), (30, 'Podnikající fyzická osoba'), (40, 'Fyzická osoba');
CREATE TABLE vas.szrctrg (typ_registr smallint PRIMARY KEY, typ_registr_txt varchar(254));
INSERT INTO vas.szrctrg VALUES (20, 'ROS - registr osob');
CREATE TABLE vas.szrcslu (typ_sluzby varchar(10) PRIMARY KEY, typ_sluzby_txt varchar(254));
INSERT INTO vas.szrcslu VALUES ('E20', 'RosCtiIco2'), ('E22', 'RosCtiPodleUdaju'), ('E28', 'RosCtiZmeny'),
  ('E258', 'RosCtiSeznamIco2'), ('E259', 'RosCtiPodleUdaju2');
CREATE TABLE vas.szrcasy (stav_async smallint PRIMARY KEY, stav_async_txt varchar(254));
INSERT INTO vas.szrcasy VALUES (10, 'Požadavek přijat, čeká na odpověď'), (20, 'Odpověď uložena'), (90, 'Chyba odpovědi');
