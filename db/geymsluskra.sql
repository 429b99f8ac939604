-- Skema Geymsluskrár: þær töflur, dálkar og föll sem ClassLibrary nefnir, í einfaldasta formi.
-- Hlaðið í geymsluskrá og geymsluskrá_vefur (db/start). Hástafaóháð utf8-röðun.
SET NAMES utf8mb4;

DROP TABLE IF EXISTS skráningar;
CREATE TABLE skráningar (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  vörslustofnun INT NOT NULL DEFAULT 0,
  skjalamyndari INT NOT NULL DEFAULT 0,
  tilheyrir_skráningu INT NOT NULL DEFAULT 0,
  ritskoðun INT NOT NULL DEFAULT 0,
  auðkenni VARCHAR(100) NOT NULL DEFAULT '',
  heiti VARCHAR(255) NOT NULL DEFAULT '',
  tímabil VARCHAR(50) NULL DEFAULT '',
  upplýsingastig VARCHAR(30) NOT NULL DEFAULT '',
  magn_lýsing VARCHAR(255) NOT NULL DEFAULT '',
  heiti_skjalamyndara VARCHAR(255) NOT NULL DEFAULT '',
  saga_skjalamyndara TEXT,
  saga_skjalanna TEXT,
  afhendingar_tilfærslur VARCHAR(255) NOT NULL DEFAULT '',
  yfirlit_innihald TEXT,
  tímaáætlanir TEXT,
  fyrirsjáanlegar_viðbætur TEXT,
  innri_skipan TEXT,
  skilyrði_aðgengi VARCHAR(100) NOT NULL DEFAULT '',
  skilyrði_endurprentun TEXT,
  tungumál VARCHAR(100) NOT NULL DEFAULT '',
  ytri_einkenni TEXT,
  hjálpargögn TEXT,
  tilvist_frumrita TEXT,
  tilvist_afrita TEXT,
  skyld_skjöl TEXT,
  útgáfuupplýsingar TEXT,
  athugasemdir TEXT,
  athugasemdir_skjalavarðar TEXT,
  reglur_venjur TEXT,
  dagsetningar TEXT,
  hver_skráði VARCHAR(100) NOT NULL DEFAULT '',
  dags_skráð DATETIME NULL,
  hver_breytti VARCHAR(100) NOT NULL DEFAULT '',
  dags_breytt DATETIME NULL,
  tilbuin INT NULL DEFAULT 0,
  tekkad INT NOT NULL DEFAULT 0,
  dummy INT NOT NULL DEFAULT 0,
  QR INT NOT NULL DEFAULT 0,
  KEY (auðkenni),
  KEY (tilheyrir_skráningu)
);

DROP TABLE IF EXISTS vörslustofnanir;
CREATE TABLE vörslustofnanir (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  auðkenni VARCHAR(50) NOT NULL DEFAULT '' COMMENT 'ISDIAH Heimilisfang 1.1. Auðkenni',
  opinbert_heiti VARCHAR(255) NOT NULL DEFAULT '' COMMENT 'ISDIAH Heimilisfang 1.2.1 Formlegt opinbert heiti',
  erlent_heiti VARCHAR(255) NOT NULL DEFAULT '' COMMENT 'ISDIAH Heimilisfang 1.2.1 Orðrétt eða samhljóða erlent heiti',
  annað_heiti VARCHAR(255) NOT NULL DEFAULT '' COMMENT 'ISDIAH Heimilisfang 1.2.2 Opinbert heiti',
  tegund ENUM('Þjóðskjalasafn','Héraðsskjalasafn','Annað') NOT NULL DEFAULT 'Héraðsskjalasafn' COMMENT 'ISDIAH Heimilisfang 1.3 Tegund stofnunar',
  aðsetur TEXT COMMENT 'ISDIAH Kynning 2.2 Varðveislustaðir',
  samskiptaleiðir TEXT COMMENT 'ISDIAH Kynning 2.1 Aðild og samskiptaupplýsingar 1/3',
  samskiptaaðilar TEXT COMMENT 'ISDIAH Kynning 2.1 Aðild og samskiptaupplýsingar 2/3 og 3/3',
  saga_stofnunar TEXT COMMENT 'ISAAR(CPF) Lýsing 2.9.1 Saga',
  landfræðilegt_samhengi TEXT COMMENT 'ISAAR(CPF) Samhengi 1.0 Staðhættir',
  stjórnsýsluheimildir TEXT COMMENT 'ISAAR(CPF) Samhengi 2.0 Heimildir (heiti laga)',
  stjórnsýsluleg_staða TEXT COMMENT 'ISAAR(CPF) Samhengi 3.2 Tengslaupplýsingar um stofnanasögu',
  varðveislustefna TEXT COMMENT 'ISDIAH Söfn 3.1.2',
  byggingar TEXT COMMENT 'ISDIAH Söfn 3.1.3 og 3.1.4',
  skjalaforði TEXT COMMENT 'ISDIAH Söfn 3.1.5 og 3.1.7',
  útgáfur TEXT COMMENT 'ISDIAH Söfn 3.1.8',
  opnunartímar TEXT COMMENT 'ISDIAH Þjónusta og tómstundir 4.1.2',
  aðgangsforsendur TEXT COMMENT 'ISDIAH Þjónusta og tómstundir 4.2 og 4.5',
  aðgengi TEXT COMMENT 'ISDIAH Þjónusta og tómstundir 4.3',
  rannsóknarþjónusta TEXT COMMENT 'ISDIAH Þjónusta og tómstundir 4.1.3',
  afritunarþjónusta TEXT COMMENT 'ISDIAH Þjónusta og tómstundir 4.1.4',
  almenningssvæði TEXT COMMENT 'ISDIAH Þjónusta og tómstundir 4.1.5',
  lýsandi_auðkenni VARCHAR(255) NOT NULL DEFAULT '' COMMENT 'ISDIAH Heimilisfang 8.1.1 Stofnanaauðkenni stofnanaskrár',
  einkennandi_heiti VARCHAR(255) NOT NULL DEFAULT '' COMMENT 'ISDIAH Heimilisfang 8.1.2 Stofnun',
  reglur_staðlar TEXT COMMENT 'ISDIAH Heimilisfang 8.1.5 Málsskráningarreglur',
  skráningarstaða ENUM('Drög að lýsingu','Endurskoðuð lýsing','Fullgerð lýsing') NOT NULL DEFAULT 'Drög að lýsingu' COMMENT 'ISDIAH Heimilisfang 8.1.6 Staða lýsingar',
  skráningarstig ENUM('Lágmarks skráning','Hluta skráning','Full skráning') NOT NULL DEFAULT 'Lágmarks skráning' COMMENT 'ISDIAH Heimilisfang 8.1.6 Skráningarstig',
  dagsetningar TEXT COMMENT 'ISDIAH Heimilisfang 8.1.7 Gerð stofnanalýsingar',
  tungumál_letur VARCHAR(100) NOT NULL DEFAULT '' COMMENT 'ISDIAH Heimilisfang 8.1.3 Tungumál og letur',
  heimildir TEXT COMMENT 'ISDIAH Heimilisfang 8.1.8 Heimildir',
  athugasemdir TEXT COMMENT 'athugasemdadálkur',
  hver_skráði VARCHAR(100) NOT NULL DEFAULT '' COMMENT 'notandanafn sem skráði',
  dags_skráð DATETIME NULL COMMENT 'dagsetning skráningar',
  hver_breytti VARCHAR(100) NOT NULL DEFAULT '' COMMENT 'notandanafn sem breytti síðast',
  dags_breytt DATETIME NULL DEFAULT NULL ON UPDATE CURRENT_TIMESTAMP COMMENT 'dagsetning síðustu breytingar'
);

DROP TABLE IF EXISTS vorslustillingar;
CREATE TABLE vorslustillingar (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  vorslustofnun INT NOT NULL,
  fjoldi_pantana INT NOT NULL DEFAULT 0,
  tolvupostur VARCHAR(255) NOT NULL DEFAULT '',
  server VARCHAR(255) NOT NULL DEFAULT '',
  user VARCHAR(255) NOT NULL DEFAULT '',
  pass VARCHAR(255) NOT NULL DEFAULT '',
  innri_vefur VARCHAR(255) NOT NULL DEFAULT '',
  uppstig VARCHAR(100) NOT NULL DEFAULT '',
  myndServer VARCHAR(255) NOT NULL DEFAULT '',
  vefslod VARCHAR(255) NOT NULL DEFAULT '',
  fylgiskjol VARCHAR(255) NOT NULL DEFAULT ''
);

DROP TABLE IF EXISTS skjalamyndarar;
CREATE TABLE skjalamyndarar (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  auðkenni VARCHAR(50) NOT NULL DEFAULT '',
  heiti VARCHAR(255) NOT NULL DEFAULT ''
);

DROP TABLE IF EXISTS notendur;
CREATE TABLE notendur (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  notendanafn VARCHAR(100) NOT NULL UNIQUE,
  nafn VARCHAR(255) NOT NULL DEFAULT '',
  vörslustofnun INT NOT NULL DEFAULT 0
);

DROP TABLE IF EXISTS afhendingar_skjalamyndara;
CREATE TABLE afhendingar_skjalamyndara (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  afhending VARCHAR(100) NOT NULL,
  skjalamyndari INT NOT NULL,
  vörslustofnun INT NOT NULL,
  hver_skráði VARCHAR(255) NOT NULL DEFAULT '',
  dags_skráð DATETIME NULL
);

DROP TABLE IF EXISTS afhendingaskrá;
CREATE TABLE afhendingaskrá (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  afhendingaar INT NULL,
  athugasemdir TEXT
);

DROP TABLE IF EXISTS athugasemdir_skjalavarða;
CREATE TABLE athugasemdir_skjalavarða (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  athugasemd TEXT,
  auðkenni VARCHAR(100) NOT NULL DEFAULT '',
  afgreitt VARCHAR(30) NOT NULL DEFAULT 'Óafgreitt',
  afhar_nr VARCHAR(50) NOT NULL DEFAULT '',
  heiti VARCHAR(255) NOT NULL DEFAULT '',
  dags_skrad DATETIME NULL,
  skrad_af VARCHAR(255) NOT NULL DEFAULT '',
  skra VARCHAR(50) NOT NULL DEFAULT '',
  gagn VARCHAR(255) NOT NULL DEFAULT '',
  athugasemdir_oll TEXT,
  tynt INT NOT NULL DEFAULT 0,
  QR INT NOT NULL DEFAULT 0
);

DROP TABLE IF EXISTS afhendingar_vantar;
CREATE TABLE afhendingar_vantar (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  staða VARCHAR(30) NOT NULL DEFAULT 'Óafgreitt'
);

DROP TABLE IF EXISTS pontun;
CREATE TABLE pontun (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  audkenni VARCHAR(100) NOT NULL DEFAULT '',
  tekkad INT NOT NULL DEFAULT 0
);

DROP TABLE IF EXISTS skráningar_staðsetningar;
CREATE TABLE skráningar_staðsetningar (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  skráning INT NOT NULL,
  heiti VARCHAR(255) NOT NULL DEFAULT '',
  virk INT NOT NULL DEFAULT 1
);

DROP TABLE IF EXISTS bretti_item;
CREATE TABLE bretti_item (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  skra INT NOT NULL,
  nr VARCHAR(50) NOT NULL DEFAULT '',
  virk INT NOT NULL DEFAULT 1
);

DROP TABLE IF EXISTS stytturl;
CREATE TABLE stytturl (
  id VARCHAR(50) NOT NULL PRIMARY KEY,
  innihald TEXT
);

DROP TABLE IF EXISTS styttUrl2;
CREATE TABLE styttUrl2 (
  id VARCHAR(50) NOT NULL PRIMARY KEY,
  innihald TEXT
);

DROP TABLE IF EXISTS afritun_xml;
CREATE TABLE afritun_xml (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  verkefni INT NOT NULL DEFAULT 0,
  titill VARCHAR(255) NOT NULL DEFAULT '',
  auðkenni VARCHAR(100) NOT NULL DEFAULT '',
  birt INT NOT NULL DEFAULT 0
);

-- heiti virkrar staðsetningar skráningar, annars næsta forfeðurs, annars ''
DROP FUNCTION IF EXISTS SF_fssv3;
DROP FUNCTION IF EXISTS SF_fssv3_test;
DELIMITER //
CREATE FUNCTION SF_fssv3(p_id INT) RETURNS VARCHAR(255) READS SQL DATA
BEGIN
  DECLARE v_id INT DEFAULT p_id;
  DECLARE v_heiti VARCHAR(255);
  WHILE v_id IS NOT NULL AND v_id <> 0 DO
    SET v_heiti = (SELECT heiti FROM skráningar_staðsetningar WHERE skráning = v_id AND virk = 1 ORDER BY id DESC LIMIT 1);
    IF v_heiti IS NOT NULL THEN
      RETURN v_heiti;
    END IF;
    SET v_id = (SELECT tilheyrir_skráningu FROM skráningar WHERE id = v_id);
  END WHILE;
  RETURN '';
END//
CREATE FUNCTION SF_fssv3_test(p_id INT) RETURNS VARCHAR(255) READS SQL DATA
BEGIN
  RETURN SF_fssv3(p_id);
END//
DELIMITER ;
