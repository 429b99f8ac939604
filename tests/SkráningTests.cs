/*
 * Runs cSkráning against the sample tree: delivery 1, super-series 2, series 3, boxes 4 and 8,
 * folders 5, 7 and 9, documents 6 and 10, as the asserts read it. The same expectations are put to
 * the main, inner and web variants of a method, and several tests write through one variant and
 * read through another.
 */
using System.Data;
using Xunit;

namespace ClassLibrary.Tests
{
    /// <summary>
    /// Próf cSkráning á sýnigögnunum (db/demo.sql)
    /// </summary>
    public class SkráningTests : Gögn
    {
        /// <summary>
        /// Identifier of box 4; its folders are 5 and 7, and document 6 sits under folder 5.
        /// </summary>
        private const string Kassi1 = "IS-HAH-ABC-2014-12-A-B-0001";

        [Fact]
        public void AfhendingarSkjalamyndaraEftirÞvíHvortÞærEruTilbúnar()
        {
            // Before any change the sample delivery is ready, which the QR column shows as 'Já'.
            Assert.Equal("Já", cSkráning.sækjaAfhendingarSkjalamyndaraTilbuidInnra(1, Grunnur).Rows[0]["QR"]);
            Assert.Single(cSkráning.sækjaAfhendingarSkjalamyndaraAlltInnra(1, Grunnur).Rows);
            Assert.Single(cSkráning.sækjaAfhendingarSkjalamyndaraTilbuidVefur(1).Rows);
            Assert.Equal("1", Dálkur(cSkráning.sækjaAfhendingarSkjalamyndaraTilbuidVorslu(1, 1)));
            // Creator 1 under repository 2 has no ready delivery.
            Assert.Empty(cSkráning.sækjaAfhendingarSkjalamyndaraTilbuidVarsla(1, 2).Rows);
            // The not-ready list is empty while the delivery is ready; after the clear below the
            // asserts expect the two lists to swap.
            Assert.Empty(cSkráning.sækjaAfhendingarSkjalamyndaraVorslu(1, 1).Rows);

            cSkráning.merkjaTilbúið(Afhending, 0);

            Assert.Empty(cSkráning.sækjaAfhendingarSkjalamyndaraTilbuidVarsla(1, 1).Rows);
            Assert.Equal("1", Dálkur(cSkráning.sækjaAfhendingarSkjalamyndaraVarsla(1, 1)));
            Assert.Equal("1", Dálkur(cSkráning.sækjaAfhendingarSkjalamyndaraVorslu(1, 1)));
            Assert.Empty(cSkráning.sækjaAfhendingarSkjalamyndaraTilbuidInnra(1, Grunnur).Rows);
            // The list of all deliveries keeps its single row whichever way the flag is set.
            Assert.Single(cSkráning.sækjaAfhendingarSkjalamyndaraAlltInnra(1, Grunnur).Rows);
        }

        [Fact]
        public void TréðSkoðaðNiðurOgUpp()
        {
            // Parent 0 gives the top level, which holds only delivery 1.
            DataTable dtAfhendingar = cSkráning.sækjaSkráningarUndir(0);
            Assert.Equal("1", Dálkur(dtAfhendingar));
            Assert.Equal("Já", dtAfhendingar.Rows[0]["QR"]);
            DataTable dtKassar = cSkráning.sækjaSkráningarUndir(3);
            // Children of series 3 are the two boxes, named and located in id order.
            Assert.Equal("Kassi 1,Kassi 2", Dálkur(dtKassar, "heiti"));
            Assert.Equal("Salur 1, hilla 3,Salur 1, hilla 4", Dálkur(dtKassar, "staðsetning"));
            // The second argument narrows by name: 'Kassi 2' is box 8, and 'X' matches nothing.
            Assert.Equal("8", Dálkur(cSkráning.sækjaSkráningarUndir(3, "Kassi 2")));
            Assert.Empty(cSkráning.sækjaSkráningarUndir(0, "X").Rows);
            Assert.Equal("Héraðsskjalasafn Austur-Húnvetninga", cSkráning.sækjaSkráningarUndirYtriVefur(0, 0).Rows[0]["opinbert_heiti"]);
            Assert.Equal("1", Dálkur(cSkráning.sækjaSkráningarUndirYtriVefur(0, 1)));
            Assert.Equal("5,7", Dálkur(cSkráning.sækjaSkráningarUndirYtriVefur(4, 0)));
            Assert.Equal("Héraðsskjalasafn Austur-Húnvetninga", cSkráning.sækjaSkráningarUndirInnriVefur(0, 0).Rows[0]["opinbert_heiti"]);
            Assert.Empty(cSkráning.sækjaSkráningarUndirInnriVefur(0, 2).Rows);
            Assert.Equal("2", Dálkur(cSkráning.sækjaSkráningarUndirInnriVefur(1, 0)));
            Assert.Equal("4,8", Dálkur(cSkráning.sækjaSkráningarUndirInnra(3, Grunnur)));
            Assert.Equal("1", Dálkur(cSkráning.sækjaSkráningarUndirInnra(0, Grunnur)));
            Assert.Equal("6", Dálkur(cSkráning.sækjaSkráningarUndirVefur(5)));
            Assert.Equal("1", Dálkur(cSkráning.sækjaSkráningarUndirVefur(0)));
            Assert.Equal("1", Dálkur(cSkráning.sækjaSkráningarAfhendingar(0)));
            // Folder 9 sits in box 8, and the first row returned for it shows box 8's location.
            Assert.Equal("Salur 1, hilla 4", cSkráning.sækjaSkráningarAfhendingar(9).Rows[0]["staðsetning"]);
            Assert.Equal("2", Dálkur(cSkráning.sækjaYfirskjalaflokkaAfhendingar(2)));
            // For id 2 the super-series is itself; for delivery 1 none is returned.
            Assert.Empty(cSkráning.sækjaYfirskjalaflokkaAfhendingar(1).Rows);
            Assert.Empty(cSkráning.sækjaTomaGeymsluskra().Rows);
            // The empty register template has no rows but still defines its columns,
            // athugasemdir_skjalavarðar among them.
            Assert.True(cSkráning.sækjaTomaGeymsluskra().Columns.Contains("athugasemdir_skjalavarðar"));
            DataRow oLeið = cSkráning.sækjaPathInnra(6, Grunnur).Rows[0];
            Assert.Equal("0,1,2,3,4,5", string.Join(",", oLeið["skjal"], oLeið["ork"], oLeið["kassi"], oLeið["yfirskjal"], oLeið["skjalaflokkur"], oLeið["afhending"]));
        }

        [Fact]
        public void SkráningarUndirÍVefkerfinuLesnarÚrVefgrunninum()
        {
            // Changes a name only in the web database, so reading it back shows which database
            // answered.
            Keyra("update skráningar set heiti = 'Vefheiti' where id = 1", true);
            // Points the main connection string at the web database; the Gögn constructor reloads
            // settings, so the switch lasts only for this test.
            Properties.Settings.Default["connStr"] = Properties.Settings.Default.connStrVef;

            DataTable dtAfhendingar = cSkráning.sækjaSkráningarUndir(0);
            Assert.Equal("Vefheiti", Dálkur(dtAfhendingar, "heiti"));
            // Read from the web database the rows have an empty location and no QR column, unlike
            // the same calls on the main database in the tree test.
            Assert.Equal("", Dálkur(dtAfhendingar, "staðsetning"));
            Assert.False(dtAfhendingar.Columns.Contains("QR"));
            DataTable dtUndir = cSkráning.sækjaSkráningarUndir(3);
            Assert.Equal("4,8", Dálkur(dtUndir));
            Assert.False(dtUndir.Columns.Contains("QR"));
        }

        [Fact]
        public void FinnaEftirAuðkenni()
        {
            // Folder 5 is looked up by exact identifier; its row carries box 4's location.
            Assert.Equal("Salur 1, hilla 3", cSkráning.sækjaSkráningarEftirAuðkenni(Kassi1 + "-01").Rows[0]["staðsetning"]);
            // The box identifier used as a prefix returns the box and everything under it, in id
            // order.
            Assert.Equal("4,5,6,7", Dálkur(cSkráning.sækjaIDListaEftirAuðkenni(Kassi1)));
            Assert.Equal("4,5,6,7", Dálkur(cSkráning.sækjaIDListaEftirAuðkenniVefur(Kassi1)));
            Assert.Equal("Kassi 1", cSkráning.sækjaUndir(Kassi1).Rows[0]["heiti"]);
            Assert.Equal(4, cSkráning.sækjaIDEftirAuðkenni(Kassi1));
            Assert.Equal(4, cSkráning.sækjaIDEftirAuðkenniInnra(Kassi1, Grunnur));
            Assert.Equal(4, cSkráning.sækjaIDEftirAuðkenniVefur(Kassi1));
            // An unknown identifier yields 0 rather than an error.
            Assert.Equal(0, cSkráning.sækjaIDEftirAuðkenni(Kassi1 + "-99"));
            Assert.Equal(1, cSkráning.sækjaIDAfhendingarEftirAuðkenni(Afhending));
            // The sample ids run from 1 to 10, and both calls expect 11.
            Assert.Equal(11, cSkráning.sækjaMaxID());
            Assert.Equal(11, cSkráning.sækjaMaxIDYtri());
            Assert.Equal("4,5,6,7", Dálkur(cSkráning.sækjaIdListaMeðÖllumUndirfærslum(Kassi1)));
            // By id the same subtree comes out level by level: box 4, then folders 5 and 7, then
            // document 6, unlike the id order of the prefix lookup above.
            Assert.Equal("4,5,7,6", Dálkur(cSkráning.sækjaIdListaMeðÖllumUndirfærslum(4)));
            Assert.Equal("8,9,10", Dálkur(cSkráning.sækjaIdListaMeðÖllumUndirfærslumVefur(8)));
            Assert.Equal("1", cSkráning.sækjaAfhendingTilbuin(Afhending, "tilbuin"));
            Assert.Equal(3, cSkráning.sækjaFjoldaArkaAfhendingar(Afhending));
        }

        [Fact]
        public void UndirfærslurEftirUpplýsingastigi()
        {
            // hvert stig frá skjali upp í afhendingu nær öllu sem undir er og engu öðru
            Assert.Equal("6", Dálkur(cSkráning.sækjaIdListaMeðÖllumUndirfærslum(6)));
            Assert.Equal("5,6", Dálkur(cSkráning.sækjaIdListaMeðÖllumUndirfærslum(5)));
            // Level by level from series 3: boxes 4 and 8, folders 5, 7 and 9, documents 6 and 10.
            Assert.Equal("3,4,8,5,7,9,6,10", Dálkur(cSkráning.sækjaIdListaMeðÖllumUndirfærslum(3)));
            Assert.Equal("2,3,4,8,5,7,9,6,10", Dálkur(cSkráning.sækjaIdListaMeðÖllumUndirfærslum(2)));
            Assert.Equal("1,2,3,4,8,5,7,9,6,10", Dálkur(cSkráning.sækjaIdListaMeðÖllumUndirfærslum(1)));
        }

        [Fact]
        public void EyðaEftirAuðkenni()
        {
            // Delivery 11's identifier is a plain string prefix of the sample delivery's.
            Keyra("insert into skráningar (id, auðkenni, upplýsingastig) values (11, 'IS-HAH-ABC-2014-1', 'Afhending')");
            cSkráning.eyðaEftirAuðkenni("IS-HAH-ABC-2014-1");
            // Deleting it leaves all ten sample rows, so the delete does not reach
            // 'IS-HAH-ABC-2014-12'.
            Assert.Equal("10", Gildi("select count(*) from skráningar"));
            // Empties box 4: folders 5 and 7 and document 6 go, box 4 itself stays.
            cSkráning.eyðaÖlluÍkassa(Kassi1);
            Assert.Equal("1,2,3,4,8,9,10", Dálkur(cSkráning.sækjaIDListaEftirAuðkenni(Afhending)));
            // Now the box row goes too.
            cSkráning.eyðaEftirAuðkenni(Kassi1);
            Assert.Equal("1,2,3,8,9,10", Dálkur(cSkráning.sækjaIDListaEftirAuðkenni(Afhending)));
            // Removes the remaining delivery tree from the main database.
            cSkráning.eyðaEftirAuðkenniAfhending(Afhending);
            Assert.Empty(cSkráning.sækjaIDListaEftirAuðkenni(Afhending).Rows);

            // The web variant clears the tree there and also the web database's creator link rows.
            cSkráning.eyðaEftirAuðkenniVefur(Afhending);
            Assert.Empty(cSkráning.sækjaIDListaEftirAuðkenniVefur(Afhending).Rows);
            Assert.Equal("0", Gildi("select count(*) from afhendingar_skjalamyndara", true));
        }

        [Fact]
        public void TómtAuðkenniBreytirEngu()
        {
            // Each call gets an empty identifier, or empty id text for eyðaAfritun_xml; the
            // asserts expect nothing to change in either database.
            cSkráning.eyðaEftirAuðkenni("");
            cSkráning.eyðaEftirAuðkenniVefur("");
            cSkráning.eyðaEftirAuðkenniAfhending("");
            cSkráning.eyðaÖlluÍkassa("");
            cSkráning.merkjaTilbúið("", 0);
            cSkráning.merkjaTilbúiðInnara("", 0, Grunnur);
            cSkráning.merkjaTilbúiðVef("", 0);
            cSkráning.merkjaDummy("", 1);
            cSkráning.merkjaTékkaðInnara("", 1, Grunnur);
            cSkráning.eyðaAfritun_xml("");

            foreach (bool bVefur in new[] { false, true })
            {
                // Per database: ten rows, all ten ready, none dummy or checked, and the single
                // link row still there.
                Assert.Equal("10|10|0|0|1", Gildi("select concat_ws('|', count(*), sum(tilbuin), sum(dummy), sum(tekkad), (select count(*) from afhendingar_skjalamyndara)) from skráningar", bVefur));
            }
            Assert.Equal("2", Gildi("select count(*) from afritun_xml"));
        }

        [Fact]
        public void AuðkennalistarUndirFærslu()
        {
            // Folders under delivery 1 are 5, 7 and 9; under box 4 just 5 and 7.
            Assert.Equal("5,7,9", Dálkur(cSkráning.sækjaIDListaAfÖllumÖrkumUndirFærslu(1)));
            Assert.Equal("5,7", Dálkur(cSkráning.sækjaIDListaAfÖllumÖrkumUndirFærslu(Kassi1)));
            Assert.Equal("9", Dálkur(cSkráning.sækjaIDListaAfÖllumÖrkumUndirFærsluInnra(8, Grunnur)));
            Assert.Equal("5,7", Dálkur(cSkráning.sækjaIDListaAfÖllumÖrkumUndirFærsluInnra(Kassi1)));
            Assert.Equal("4,8", Dálkur(cSkráning.sækjaIDListaAfÖllumKössumUndirFærslu(1)));
            Assert.Equal("3", Dálkur(cSkráning.sækjaIDListaAfÖllumSkjalaflokkumUndirFærslu(1)));
            Assert.Equal("2", Dálkur(cSkráning.sækjaIDListaAfÖllumYfirskjalaflokkumUndirFærslu(1)));
            Assert.Equal("5,7,9", Dálkur(cSkráning.sækjaIDListaAfÖllumÖrkumSkjalamyndara(1)));
            // By creator 1 or repository 1 the lists equal the delivery-wide ones; repository 2
            // gives none.
            Assert.Equal("5,7,9", Dálkur(cSkráning.sækjaIDListaAfÖllumÖrkumVörslustofnunar(1)));
            Assert.Equal("4,8", Dálkur(cSkráning.sækjaIDListaAfÖllumKössumSkjalamyndara(1)));
            Assert.Equal("4,8", Dálkur(cSkráning.sækjaIDListaAfÖllumKössumVörslustofnunar(1)));
            Assert.Empty(cSkráning.sækjaIDListaAfÖllumKössumVörslustofnunar(2).Rows);
            // One period per folder, matching the start years 1950, 1961 and 1980 that
            // sækjaSafnExcell reports.
            Assert.Equal("1950-1960,1961-1965,1980-1990", Dálkur(cSkráning.sækjaIDListaAfTimabilumAfhendingar(Afhending), "tímabil"));
        }

        [Fact]
        public void AuðkennalistarFinnaStigiðFráHverjuStigi()
        {
            // id færslu á hverju stigi, frá skjali upp í afhendingu
            int[] aStig = { 6, 5, 4, 3, 2, 1 };
            // From any level, up or down, the single super-series 2 and series 3 are found.
            foreach (int iID in aStig)
            {
                Assert.Equal("2", Dálkur(cSkráning.sækjaIDListaAfÖllumYfirskjalaflokkumUndirFærslu(iID)));
                Assert.Equal("3", Dálkur(cSkráning.sækjaIDListaAfÖllumSkjalaflokkumUndirFærslu(iID)));
            }
            // Box lookup from document 6, folder 5 or box 4 returns only box 4; from series 3,
            // super-series 2 or delivery 1 it returns both boxes, giving 4, 4, 4, then 4,8 three
            // times.
            Assert.Equal("4,4,4,4,8,4,8,4,8", string.Join(",", System.Array.ConvertAll(aStig, i => Dálkur(cSkráning.sækjaIDListaAfÖllumKössumUndirFærslu(i)))));
        }

        [Fact]
        public void AuðkennalistarFyrirId0EruTómir()
        {
            // Gives box 4 and folder 5 creator and repository 0, so an id-0 lookup by owner has
            // rows it could match; every list is still expected empty.
            Keyra("update skráningar set skjalamyndari = 0, vörslustofnun = 0 where id in (4, 5)");
            Assert.Empty(cSkráning.sækjaIDListaAfÖllumÖrkumUndirFærslu(0).Rows);
            Assert.Empty(cSkráning.sækjaIDListaAfÖllumÖrkumUndirFærsluInnra(0, Grunnur).Rows);
            Assert.Empty(cSkráning.sækjaIDListaAfÖllumKössumUndirFærslu(0).Rows);
            Assert.Empty(cSkráning.sækjaIDListaAfÖllumSkjalaflokkumUndirFærslu(0).Rows);
            Assert.Empty(cSkráning.sækjaIDListaAfÖllumYfirskjalaflokkumUndirFærslu(0).Rows);
            Assert.Empty(cSkráning.sækjaIDListaAfÖllumÖrkumSkjalamyndara(0).Rows);
            Assert.Empty(cSkráning.sækjaIDListaAfÖllumÖrkumVörslustofnunar(0).Rows);
            Assert.Empty(cSkráning.sækjaIDListaAfÖllumKössumSkjalamyndara(0).Rows);
            Assert.Empty(cSkráning.sækjaIDListaAfÖllumKössumVörslustofnunar(0).Rows);
        }

        [Fact]
        public void SkýrslurUmKassaAfhendingar()
        {
            Assert.Equal("4,8", Dálkur(cSkráning.sækjaKassaUndirAfhendingu(Afhending)));
            // No row has this identifier, and the sample delivery whose identifier merely starts
            // with it is not returned.
            Assert.Empty(cSkráning.sækjaKassaUndirAfhendingu("IS-HAH-ABC-2014-1").Rows);
            DataTable dtJalvomex = cSkráning.sækjaKassaUndirAfhendinguJalvomex(Afhending);
            // Each box shows as the series letter and box number joined by a slash.
            Assert.Equal("B/0001,B/0002", Dálkur(dtJalvomex, "kassi"));
            Assert.Equal("Salur 1, hilla 3,Salur 1, hilla 4", Dálkur(dtJalvomex, "staðsetning"));
            // Box 8's bretti is empty, so Dálkur leaves an empty item after the comma.
            Assert.Equal("B7,", Dálkur(dtJalvomex, "bretti"));
            Assert.Equal("Hreppsnefnd Ásahrepps 2014/12", dtJalvomex.Rows[0]["safn"]);
            Assert.Equal("4", Dálkur(cSkráning.sækjaKassaUndirAfhendinguEldraEn50(Afhending)));
            DataTable dtKassarYfir = cSkráning.sækjaKassaYfirSkjalUndirAfhendingu(Afhending);
            Assert.Equal("4,8", Dálkur(dtKassarYfir));
            DataRow oKassi = dtKassarYfir.Rows[0];
            Assert.Equal("Stjórnun|Fundargerðir|Kassi 1|0,1 hm|Salur 1, hilla 3", string.Join("|", oKassi["yfirskjalaflokkur"], oKassi["skjalaflokkur"], oKassi["kassi"], oKassi["hillumetrar"], oKassi["staðsetning"]));
            DataTable dtAllt = cSkráning.sækjaAlltUndirAfhendingu(Afhending);
            Assert.Equal(7, dtAllt.Rows.Count);
            Assert.Equal("Salur 1, hilla 3", dtAllt.Select("id = 4")[0]["staðsetning"]);
            // The super-series identifier (ending -A) yields both boxes; the series identifier
            // (ending -A-B) yields both box rows, box 8 second.
            Assert.Equal("4,8", Dálkur(cSkráning.sækjaKassaYfirSkjalUndirYfirskjalaflokki(Afhending + "-A"), "ID"));
            Assert.Equal("Salur 1, hilla 4", cSkráning.sækjaKassaSkjalUndirYfirskjalaflokki(Afhending + "-A-B").Rows[1]["staðsetning"]);
            Assert.Equal("4", Dálkur(cSkráning.sækjaKassaKassaUndirYfirskjalaflokki(Kassi1), "ID"));
            Assert.Equal("1", cSkráning.sækjaFjoldiKassaUndirSkjalaflokki(Afhending).Rows[0]["fjoldi"].ToString());
            DataTable dtKassar = cSkráning.sækjaKassaAfhendingar(Grunnur, Afhending);
            Assert.Equal("4,8", Dálkur(dtKassar, "ID"));
            // Unchecked boxes read 'Nei', not 0.
            Assert.Equal("Nei,Nei", Dálkur(dtKassar, "tekkad"));
        }

        [Fact]
        public void SkýrslurUmAfhendinguOgFlokka()
        {
            // Delivery, super-series and series, ids 1 to 3.
            Assert.Equal("1,2,3", Dálkur(cSkráning.sækjaAllaSkjalaFlokka(Afhending)));
            Assert.Equal("1,2,3", Dálkur(cSkráning.sækjaAllaSkjalaflokkaYtri(Afhending)));
            Assert.Equal(10, cSkráning.sækjaAllaAfhendingu(Afhending).Rows.Count);
            Assert.Equal("4", cSkráning.sækjaAllaAfhendinguSkrá(Kassi1 + "-02").Rows[0]["tilheyrir_skráningu"]);
            Assert.Equal("1,2,3,4,5,6,7,8,9,10", Dálkur(cSkráning.sækjaAllaAfhendinguYtri(Afhending)));
            Assert.Equal(10, cSkráning.sækjaAllaAfhendinguYtriTunakort(Afhending).Rows.Count);
            // Lower-case 'bréf' finds 'Bréf 1980', so the name search ignores case.
            Assert.Equal("Bréf 1980", Dálkur(cSkráning.sækjaYtriTunakortAuto(Afhending, "bréf"), "heiti"));
            Assert.Equal("3", Dálkur(cSkráning.sækjaSkjalaflokkaUndirAfhendingu(Afhending)));
            Assert.Equal("2", Dálkur(cSkráning.sækjaYfirskjalaflokkaUndirAfhendingu(Afhending)));
            Assert.Equal("1,3", Dálkur(cSkráning.sækjaFlokkaAfhendingar(Grunnur, Afhending), "ID"));
            Assert.Equal("1", Dálkur(cSkráning.sækjaAllarGeymsluskrarEinkvæmt(Grunnur), "ID"));
            Assert.Equal("1", Dálkur(cSkráning.sækjaAllarGeymsluskrarEinkvæmtLocalt(), "ID"));

            // Marks folder 9; the loop expects the same three folders whether the filter text is
            // 'ritskoðað' or empty.
            Keyra("update skráningar set athugasemdir = 'ritskoðað' where id = 9");
            foreach (string strRitskoðun in new[] { "ritskoðað", "" })
            {
                DataTable dtSafn = cSkráning.sækjaSafnExcell(Afhending, strRitskoðun);
                // Box numbers 1,1,2 against folder numbers 1,2,1: box 1 holds two folders, box 2
                // one.
                Assert.Equal("1,1,2", Dálkur(dtSafn, "kassanúmer"));
                Assert.Equal("1,2,1", Dálkur(dtSafn, "Örk"));
                Assert.Equal("1950,1961,1980", Dálkur(dtSafn, "fra_ar"));
                // The third row, folder 9, also carries its series and super-series names,
                // delivery year and number, and series letter.
                Assert.Equal("Fundargerðir|Stjórnun|2014|12|B", string.Join("|", dtSafn.Rows[2]["heiti_skjalaflokks"], dtSafn.Rows[2]["heiti_yfirskjalaflokks"], dtSafn.Rows[2]["Afhár"], dtSafn.Rows[2]["Afhnr"], dtSafn.Rows[2]["skjalaflokkur"]));
            }
        }

        [Fact]
        public void MerkingarOgStærðKassa()
        {
            // Stores the size text on box 4 as given.
            cSkráning.uppfæraStærðKassa(4, "0,3 hm");
            // Clearing the series identifier clears series 3 and everything under it, so only ids
            // 1 and 2 stay ready in the id-ordered list.
            cSkráning.merkjaTilbúið(Afhending + "-A-B", 0);
            cSkráning.merkjaDummy(Kassi1, 1);
            // Checking the box marks only box 4, not its folders, and sets tekkad in pontun.
            cSkráning.merkjaTékkaðInnara(Kassi1, 1, Grunnur);
            // Clears ready on box 4's subtree in the web database, which the sum below reads
            // there.
            cSkráning.merkjaTilbúiðVef(Kassi1, 0);

            Assert.Equal("0,3 hm", cSkráning.sækjaEinindi(4, "magn_lýsing"));
            Assert.Equal("1,1,0,0,0,0,0,0,0,0", Dálkur(cSkráning.sækjaAllaAfhendingu(Afhending), "tilbuin"));
            Assert.Equal("0,0,0,1,1,1,1,0,0,0", Dálkur(cSkráning.sækjaAllaAfhendingu(Afhending), "dummy"));
            Assert.Equal("0,0,0,1,0,0,0,0,0,0", Dálkur(cSkráning.sækjaAllaAfhendingu(Afhending), "tekkad"));
            Assert.Equal("1", Gildi("select tekkad from pontun"));
            Assert.Equal("0", Gildi("select sum(tilbuin) from skráningar where auðkenni like 'IS-HAH-ABC-2014-12-A-B-0001%'", true));

            // The inner connection for Grunnur writes the same table the main connection reads,
            // since all ten rows there become ready.
            cSkráning.merkjaTilbúiðInnara(Afhending, 1, Grunnur);
            Assert.Equal("10", Gildi("select sum(tilbuin) from skráningar"));
            Keyra("insert into skráningar (id, auðkenni, upplýsingastig) values (11, 'IS-HAH-ABC-2014-1', 'Afhending')");
            // Clearing delivery 11 leaves the ten sample rows ready, so the near-identical
            // identifier does not reach them.
            cSkráning.merkjaTilbúið("IS-HAH-ABC-2014-1", 0);
            Assert.Equal("10", Gildi("select sum(tilbuin) from skráningar"));
        }

        [Fact]
        public void TímabilSkráðOgReiknuðAfBörnum()
        {
            cSkráning.skráTímabil(Kassi1 + "-01", "1940-1960");
            // Box 4's period spans its folders: 1940 from folder 5's new value, 1965 from folder
            // 7.
            cSkráning.setjaTímabilKassa(Kassi1);
            Assert.Equal("1940-1965", cSkráning.sækjaEinindi(4, "tímabil"));

            cSkráning.setjaTímabilSkjalaflokks(Afhending + "-A-B");
            cSkráning.setjaTímabilYfirSkjalaflokks(Afhending + "-A");
            cSkráning.setjaTímabilAfhendingar(Afhending);
            // Rolled up through series, super-series and delivery, each reads 1940 to 1990, the
            // 1990 coming from folder 9.
            Assert.Equal("1940-1990,1940-1990,1940-1990", Dálkur(cSkráning.sækjaAllaSkjalaFlokka(Afhending), "tímabil"));

            // Folder 9, box 8's first folder, gets 1980-1995; the Ytri roll-up spreads the new end
            // year to every level above.
            cSkráning.skráTímabilAfhendingarSkjalaflokkur(Afhending + "-A-B-0002-01", "1980-1995");
            cSkráning.setjaTímabilKassaYtri(Afhending + "-A-B-0002");
            cSkráning.setjaTímabilSkjalaflokksYtri(Afhending + "-A-B");
            cSkráning.setjaTímabilYfirSkjalaflokksYtri(Afhending + "-A");
            cSkráning.setjaTímabilAfhendingarYtri(Afhending);
            Assert.Equal("1940-1995,1940-1995,1940-1995", Dálkur(cSkráning.sækjaAllaSkjalaFlokka(Afhending), "tímabil"));
            Assert.Equal("1940-1960", cSkráning.sækjaEinindi(5, "tímabil"));

            // A delivery period set directly replaces the computed one.
            cSkráning.skráTímabilAfhendingar(Afhending, "1900-1901");
            Assert.Equal("1900-1901", cSkráning.sækjaEinindi(1, "tímabil"));
        }

        [Fact]
        public void AthugasemdirSkjalavarðaSkráðarOgMerktarLeystar()
        {
            // The trailing '# ' is completed on save; the asserts expect the note number and '
            // óleyst' after it.
            cSkráning.skráAthugasemdInnra(Kassi1, "Kassinn er blautur. Villanr: # ", Grunnur, "Kassi 1", "2014/12", "Jón Jónsson", "Kassi", "Kassinn er blautur", false, true);
            cSkráning.skráAthugasemdInnraAfhendingar(1, "Vantar kassa. Villanr: # ", Grunnur, "Afhending", "2014/12", "Jón Jónsson", "Afhending", "Vantar kassa", true);
            Assert.Equal("Kassinn er blautur. Villanr: #1 óleyst", cSkráning.sækjaEinindi(4, "athugasemdir_skjalavarðar"));
            // A delivery note lands in the afhendingaskrá row rather than in a record.
            Assert.Equal("Vantar kassa. Villanr: #2 óleyst", cAfhendingaskra.sækjaEinindi(1, "athugasemdir"));
            // The first call's false, true shows as tynt 0 and QR 1; the second call's single true
            // as tynt 1 and QR 0.
            Assert.Equal("Geymsluskra|0|1,Afhendingaskrá|1|0", Gildi("select group_concat(concat_ws('|', skra, tynt, QR) order by id) from athugasemdir_skjalavarða"));

            // Marking a note 'Afgreitt' turns 'óleyst' into 'leyst' in the record text and sets
            // the note's afgreitt column.
            cSkráning.merkjaOafgreittAfgreittAthugasemdInnraSkráningar(Kassi1, 1, "Afgreitt", Grunnur);
            cSkráning.merkjaOafgreittAfgreittAthugasemdInnraAfhendingar(1, 2, "Afgreitt", Grunnur);
            Assert.Equal("Kassinn er blautur. Villanr: #1 leyst", cSkráning.sækjaEinindi(4, "athugasemdir_skjalavarðar"));
            Assert.Equal("Vantar kassa. Villanr: #2 leyst", cAfhendingaskra.sækjaEinindi(1, "athugasemdir"));
            Assert.Equal("Afgreitt,Afgreitt", Gildi("select group_concat(afgreitt order by id) from athugasemdir_skjalavarða"));

            cSkráning.merkjaOafgreittAfgreittAthugasemdInnraSkráningar(Kassi1, 1, "Óafgreitt", Grunnur);
            cSkráning.merkjaOafgreittAfgreittAthugasemdInnraAfhendingar(1, 2, "Óafgreitt", Grunnur);
            Assert.Equal("Kassinn er blautur. Villanr: #1 óleyst", cSkráning.sækjaEinindi(4, "athugasemdir_skjalavarðar"));
            Assert.Equal("Vantar kassa. Villanr: #2 óleyst", cAfhendingaskra.sækjaEinindi(1, "athugasemdir"));

            cSkráning.merkjaOafgreittAfgreittAfhendingarVantar(1, "Afgreitt", Grunnur);
            Assert.Equal("Afgreitt", Gildi("select staða from afhendingar_vantar where id = 1"));
        }

        [Fact]
        public void MyndaþjónnFluttur()
        {
            // Rewrites the image server prefix on every stored copy link.
            cSkráning.breytaUmMyndServer("http://myndir.hah.is", "https://myndir.hah.is");

            // Both stored copy links now use the new prefix, and the web database count below
            // matches.
            Assert.Equal("https://myndir.hah.is/6.jpg,https://myndir.hah.is/10.jpg", Dálkur(cSkráning.sækjaAfrit("https://myndir.hah.is"), "tilvist_afrita"));
            Assert.Equal("2", Gildi("select count(*) from skráningar where tilvist_afrita like 'https://myndir.hah.is/%'", true));
            // A prefix that only the old links had finds nothing.
            Assert.Empty(cSkráning.sækjaAfrit("http://myndir").Rows);
        }

        [Fact]
        public void TölfræðiEftirÁriStigiOgAðgengi()
        {
            // A single year, a range and the status variant all give one row: 1 delivery, 1
            // super-series, 1 series, 2 boxes, 3 folders and 2 documents, 10 in all.
            foreach (DataTable dt in new[] { cSkráning.sækjaFjoldiAr("2014"), cSkráning.sækjaFjoldiAr("2013", "2015"), cSkráning.sækjaFjoldiStadaAr("2014") })
            {
                DataRow oÁr = dt.Rows[0];
                Assert.Equal("2014|1|1|1|2|3|2|10|10", string.Join("|", oÁr["ar"], oÁr["Afhending"], oÁr["Yfirskjalaflokkur"], oÁr["Skjalaflokkur"], oÁr["Kassi"], oÁr["Örk"], oÁr["Skjal"], oÁr["fjoldi"], oÁr["fjoldiAlls"]));
            }
            Assert.Empty(cSkráning.sækjaFjoldiAr("2013").Rows);

            Assert.Equal("2014", Dálkur(cSkráning.saekjaArtalSkráð(Grunnur, "Vinnuskýrsla"), "ar"));
            // tóm afhending 2019: fyrsta lína ársins 2014 er sama stig og síðasta lína 2019
            Keyra("insert into skráningar (id, vörslustofnun, skjalamyndari, auðkenni, heiti, upplýsingastig, dags_skráð) values (50, 2, 2, 'IS-HSK-XYZ-2019-01', 'Kaupfélag', 'Afhending', '2019-03-01')");
            // Three variants with every level flag on; the 2019 delivery gives one row and 2014
            // six, one per level, with the 2019 row first.
            foreach (DataTable dt in new[] { cSkráning.sækjaFjoldiAdgangurAr("2014", "2020", true, true, true, true, true, true), cSkráning.sækjaFjoldiAdgangurStadaAr2("2014", "2020", true, true, true, true, true, true), cSkráning.sækjaFjoldiAdgangurStadaAr2("2019,2014", true, true, true, true, true, true) })
            {
                DataRow oSkjal = dt.Select("Upplýsingastig = 'Skjal'")[0];
                // The 2014 document row counts one under ekkert and one under lög, two in all.
                Assert.Equal("2014|1|1|2", string.Join("|", oSkjal["ar"], oSkjal["ekkert"], oSkjal["lög"], oSkjal["fjoldi"]));
                Assert.Equal("2019,2014,2014,2014,2014,2014,2014", Dálkur(dt, "ar"));
            }
            Assert.Equal("Kassi", Dálkur(cSkráning.sækjaFjoldiAdgangurAr("2014", "2014", false, false, false, true, false, false), "Upplýsingastig"));

            DataTable dtAðgengi = cSkráning.sækjaFjoldiAdgangurStadaAr("2014", "2020");
            Assert.Equal("2019,2014,2014", Dálkur(dtAðgengi, "ar"));
            // 2014 splits by access condition: nine rows with none and one document under 'Vegna
            // laga', the ten sample rows.
            Assert.Equal("9|1", dtAðgengi.Select("skilyrði_aðgengi = '' and ar = '2014'")[0]["fjoldi"] + "|" + dtAðgengi.Select("skilyrði_aðgengi = 'Vegna laga'")[0]["Skjal"]);

            Keyra("insert into afhendingaskrá (afhendingaar) values (2015)");
            // With the register named, the inserted 2015 appears ahead of 2014.
            Assert.Equal("2015,2014", Dálkur(cSkráning.saekjaArtalSkráð(Grunnur, "Afhendingaskrá"), "ar"));
        }

        [Fact]
        public void StyttarSlóðir()
        {
            Assert.Equal("http://geymsluskra.is/?id=1", cSkráning.saekjaStyttUrl().Rows[0]["innihald"]);
            cSkráning.skraStyttUrl("hah2", "http://geymsluskra.is/?id=2");
            Assert.Equal("http://geymsluskra.is/?id=2", Gildi("select innihald from styttUrl2 where id = 'hah2'", true));
        }

        [Fact]
        public void VinnulistiAfritunar()
        {
            DataTable dtVinna = cSkráning.sækjaVinnuskjalAfritun(1);
            // Folder path is the series name, '$', then the document identifier.
            Assert.Equal("Fundargerðir$IS-HAH-ABC-2014-12-A-B-0001-01-001", Dálkur(dtVinna, "mappa"));
            // File name keeps the identifier from '12-A' on, wrapped in underscores.
            Assert.Equal("_12-A-B-0001-01-001_", Dálkur(dtVinna, "skraarnafn"));
            // Deleting copy entry 1 empties the list and leaves entry 2.
            cSkráning.eyðaAfritun_xml("1");
            Assert.Empty(cSkráning.sækjaVinnuskjalAfritun(1).Rows);
            Assert.Equal("2", Gildi("select id from afritun_xml"));
        }
    }
}
