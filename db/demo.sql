-- Sýnigögn: tvær stofnanir, tveir skjalamyndarar, einn notandi og ein afhending með öllum stigum.
-- Hlaðið í báða gagnagrunnana (db/start); tæmir töflurnar fyrst, svo má hlaða aftur.
SET NAMES utf8mb4;
TRUNCATE skráningar; TRUNCATE vörslustofnanir; TRUNCATE vorslustillingar; TRUNCATE skjalamyndarar;
TRUNCATE notendur; TRUNCATE afhendingar_skjalamyndara; TRUNCATE afhendingaskrá; TRUNCATE athugasemdir_skjalavarða;
TRUNCATE afhendingar_vantar; TRUNCATE pontun; TRUNCATE skráningar_staðsetningar; TRUNCATE bretti_item;
TRUNCATE stytturl; TRUNCATE styttUrl2; TRUNCATE afritun_xml;

INSERT INTO vörslustofnanir (id, auðkenni, opinbert_heiti, annað_heiti, tegund, lýsandi_auðkenni, hver_skráði, dags_skráð) VALUES
 (1, 'HAH', 'Héraðsskjalasafn Austur-Húnvetninga', 'Skjalasafnið á Blönduósi', 'Héraðsskjalasafn', 'IS-HAH', 'jon', '2014-01-10 09:00:00'),
 (2, 'HSK', 'Héraðsskjalasafn Skagfirðinga', '', 'Héraðsskjalasafn', 'IS-HSK', 'jon', '2014-01-10 09:00:00');

INSERT INTO vorslustillingar (vorslustofnun, fjoldi_pantana, tolvupostur, innri_vefur, uppstig, myndServer, vefslod) VALUES
 (1, 5, 'safn@hah.is', 'http://innri.hah.is', 'Örk', 'http://myndir.hah.is', 'http://geymsluskra.is'),
 (2, 3, 'safn@hsk.is', 'http://innri.hsk.is', 'Kassi', 'http://myndir.hsk.is', 'http://geymsluskra.is');

INSERT INTO skjalamyndarar (id, auðkenni, heiti) VALUES
 (1, 'ABC', 'Hreppsnefnd Ásahrepps'),
 (2, 'XYZ', 'Kaupfélag Húnvetninga');

INSERT INTO notendur (id, notendanafn, nafn, vörslustofnun) VALUES (1, 'jon', 'Jón Jónsson', 1);

INSERT INTO skráningar (id, vörslustofnun, skjalamyndari, tilheyrir_skráningu, auðkenni, heiti, tímabil, upplýsingastig, magn_lýsing, heiti_skjalamyndara, afhendingar_tilfærslur, yfirlit_innihald, skilyrði_aðgengi, tilvist_afrita, hver_skráði, dags_skráð, tilbuin, QR) VALUES
 (1, 1, 1, 0, 'IS-HAH-ABC-2014-12', 'Hreppsnefnd Ásahrepps', '1950-1990', 'Afhending', '0,2 hm', 'Hreppsnefnd Ásahrepps', '2014/12', 'Gögn hreppsnefndar', '', '', 'jon', '2014-05-02 10:00:00', 1, 1),
 (2, 1, 1, 1, 'IS-HAH-ABC-2014-12-A', 'Stjórnun', '', 'Yfirskjalaflokkur', '', 'Hreppsnefnd Ásahrepps', '2014/12', '', '', '', 'jon', '2014-05-02 10:00:00', 1, 0),
 (3, 1, 1, 2, 'IS-HAH-ABC-2014-12-A-B', 'Fundargerðir', '', 'Skjalaflokkur', '', 'Hreppsnefnd Ásahrepps', '2014/12', '', '', '', 'jon', '2014-05-02 10:00:00', 1, 0),
 (4, 1, 1, 3, 'IS-HAH-ABC-2014-12-A-B-0001', 'Kassi 1', '1950-1965', 'Kassi', '0,1 hm', 'Hreppsnefnd Ásahrepps', '2014/12', '', '', '', 'jon', '2014-05-02 10:00:00', 1, 0),
 (5, 1, 1, 4, 'IS-HAH-ABC-2014-12-A-B-0001-01', 'Fundargerðabók 1950-1960', '1950-1960', 'Örk', '', 'Hreppsnefnd Ásahrepps', '2014/12', 'Fundargerðir hreppsnefndar', '', '', 'jon', '2014-05-02 10:00:00', 1, 0),
 (6, 1, 1, 5, 'IS-HAH-ABC-2014-12-A-B-0001-01-001', 'Fundargerð 1950', '1950-1950', 'Skjal', '', 'Hreppsnefnd Ásahrepps', '2014/12', '', 'Vegna laga', 'http://myndir.hah.is/6.jpg', 'jon', '2014-05-02 10:00:00', 1, 0),
 (7, 1, 1, 4, 'IS-HAH-ABC-2014-12-A-B-0001-02', 'Fundargerðabók 1961-1965', '1961-1965', 'Örk', '', 'Hreppsnefnd Ásahrepps', '2014/12', '', '', '', 'jon', '2014-05-02 10:00:00', 1, 0),
 (8, 1, 1, 3, 'IS-HAH-ABC-2014-12-A-B-0002', 'Kassi 2', '1980-1990', 'Kassi', '0,1 hm', 'Hreppsnefnd Ásahrepps', '2014/12', '', '', '', 'jon', '2014-05-02 10:00:00', 1, 0),
 (9, 1, 1, 8, 'IS-HAH-ABC-2014-12-A-B-0002-01', 'Bréfasafn 1980-1990', '1980-1990', 'Örk', '', 'Hreppsnefnd Ásahrepps', '2014/12', '', '', '', 'jon', '2014-05-02 10:00:00', 1, 0),
 (10, 1, 1, 9, 'IS-HAH-ABC-2014-12-A-B-0002-01-001', 'Bréf 1980', '1980-1980', 'Skjal', '', 'Hreppsnefnd Ásahrepps', '2014/12', '', '', 'http://myndir.hah.is/10.jpg', 'jon', '2014-05-02 10:00:00', 1, 0);

INSERT INTO skráningar_staðsetningar (skráning, heiti, virk) VALUES
 (4, 'Gömul hilla', 0), (4, 'Salur 1, hilla 3', 1), (8, 'Salur 1, hilla 4', 1);
INSERT INTO bretti_item (skra, nr, virk) VALUES (4, 'B7', 1);

INSERT INTO afhendingar_skjalamyndara (afhending, skjalamyndari, vörslustofnun, hver_skráði, dags_skráð) VALUES
 ('IS-HAH-ABC-2014-12', 1, 1, 'Jón Jónsson', '2014-05-02 10:00:00');
INSERT INTO afhendingaskrá (id, afhendingaar, athugasemdir) VALUES (1, 2014, '');
INSERT INTO afhendingar_vantar (id, staða) VALUES (1, 'Óafgreitt');
INSERT INTO pontun (audkenni, tekkad) VALUES ('IS-HAH-ABC-2014-12-A-B-0001', 0);
INSERT INTO stytturl (id, innihald) VALUES ('hah1', 'http://geymsluskra.is/?id=1');
INSERT INTO afritun_xml (id, verkefni, titill, auðkenni, birt) VALUES
 (1, 1, 'Fundargerðir', 'IS-HAH-ABC-2014-12-A-B-0001-01-001', 0),
 (2, 1, 'Bréf', 'IS-HAH-ABC-2014-12-A-B-0002-01-001', 1);
