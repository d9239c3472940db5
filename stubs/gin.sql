-- Náhrada (stand-in) vlastních tabulek frameworku aplikačního serveru (schéma vas)
CREATE SCHEMA IF NOT EXISTS vas;

-- kategorie událostí, pro které se píše protokol
CREATE TABLE vas.gincevn (
  ktg_evn    integer PRIMARY KEY,
  nazev      varchar(254)
);

-- funkční místa (uživatelé)
CREATE TABLE vas.ginszmp (
  ixs_zmp    varchar(12) PRIMARY KEY,
  nazev_rf   varchar(254)
);

-- parametry databáze
CREATE TABLE vas.ginpar (
  nazev      varchar(64) PRIMARY KEY,
  hodnota    varchar(2000)
);

-- protokol transakcí a jeho položky
CREATE TABLE vas.ginprot (
  id          serial PRIMARY KEY,
  klic        varchar(254),
  text        varchar(254),
  ktg_evn     integer,
  uroven      smallint,
  zavaznost   smallint,
  aplikace    smallint,
  dlouhy_text varchar(2000),
  poznamka    varchar(254),
  dat_zmena   timestamp,
  zmenu_prov  varchar(12)
);

CREATE TABLE vas.ginprotp (
  id_prot     integer REFERENCES vas.ginprot (id),
  klic        varchar(254),
  popis       varchar(254),
  hodnota     varchar(254),
  hodnota_txt varchar(254),
  typ         smallint
);
