/*
 * These tests exercise cVörslustofnun against the demo data through the Gögn base helpers: loading
 * and searching institutions, saving new and changed rows, refusing to delete a referenced
 * institution, per-institution settings and the list queries. The assertions assume the
 * institutions table holds only the two demo rows, with ids 1 and 2, when each test starts. That
 * is why a newly saved institution is expected to get id 3.
 */
using System;
using System.Data;
using Xunit;

namespace ClassLibrary.Tests
{
    /// <summary>
    /// Próf cVörslustofnun á sýnigögnunum (db/demo.sql)
    /// </summary>
    public class VörslustofnunTests : Gögn
    {
        /// <summary>
        /// Saves a new institution as user "jon". The stored row records "jon" as creator, while
        /// the date log shows the display name "Jón Jónsson".
        /// </summary>
        private static cVörslustofnun NýStofnun()
        {
            cVörslustofnun oStofnun = new cVörslustofnun();
            oStofnun.Auðkenni = "NYS";
            oStofnun.OpinbertHeiti = "Nýja skjalasafnið";
            oStofnun.Vista("jon");
            return oStofnun;
        }

        [Fact]
        public void SækjaOgLeitaAðStofnun()
        {
            cVörslustofnun oStofnun = new cVörslustofnun();
            // The type list is compared in full, so both its order and its contents are fixed.
            Assert.Equal("Þjóðskjalasafn,Héraðsskjalasafn,Annað", Dálkur(oStofnun.Tegundalisti, "heiti"));
            Assert.Contains("Drög að lýsingu", Dálkur(oStofnun.Skráningarstöðulisti, "heiti"));
            Assert.Contains("Lágmarks skráning", Dálkur(oStofnun.Nákvæmnisstigalisti, "heiti"));
            Assert.Equal("ISDIAH Heimilisfang 1.3 Tegund stofnunar", oStofnun.skilaAthugasemdumDálks("tegund"));
            // An unknown column yields an empty string, not null.
            Assert.Equal("", oStofnun.skilaAthugasemdumDálks("ekki_til"));

            oStofnun = new cVörslustofnun(1);
            Assert.Equal("HAH|Héraðsskjalasafn Austur-Húnvetninga|http://innri.hah.is|Örk", string.Join("|", oStofnun.Auðkenni, oStofnun.OpinbertHeiti, oStofnun.Innri_vefur, oStofnun.uppStig));
            // The string constructor accepts the code, a fragment of the name ("Skagfirðinga",
            // "Blönduósi") or the code with an "IS-" prefix, and all of them resolve to demo ids.
            Assert.Equal(2, new cVörslustofnun("HSK").ID);
            Assert.Equal(2, new cVörslustofnun("Skagfirðinga").ID);
            Assert.Equal(1, new cVörslustofnun("Blönduósi").ID);
            Assert.Equal(2, new cVörslustofnun("IS-HSK").ID);

            // A failed lookup resets ID to 0 and empties Auðkenni, yet ReglurNotaðar and
            // TungumalLetur keep the values "ISDIAH" and "isl".
            oStofnun.sækjaVörslustofnun("Ekki til");
            Assert.Equal(0, oStofnun.ID);
            Assert.Equal("|ISDIAH|isl", oStofnun.Auðkenni + "|" + oStofnun.ReglurNotaðar + "|" + oStofnun.TungumalLetur);

            Assert.Equal("Héraðsskjalasafn Skagfirðinga", cVörslustofnun.sækjaEinindi(2, "opinbert_heiti"));
            Assert.Equal(2, cVörslustofnun.sækjaIdFraNafni("Héraðsskjalasafn Skagfirðinga"));
            Assert.Equal("HSK", cVörslustofnun.sækjaVörslustofnunTafla(2).Rows[0]["auðkenni"]);
        }

        [Fact]
        public void VistaNýjaOgBreytta()
        {
            cVörslustofnun oStofnun = NýStofnun();
            // Only the day part is matched, because Dagsetningar also carries a time of day.
            string strDagur = DateTime.Now.ToString("dd.MM.yyyy");
            Assert.Equal(3, oStofnun.ID);
            Assert.StartsWith("Stofnað: " + strDagur, oStofnun.Dagsetningar);
            Assert.EndsWith(" - Jón Jónsson", oStofnun.Dagsetningar);
            Assert.Equal("Nýja skjalasafnið|jon", Gildi("select concat_ws('|', opinbert_heiti, hver_skráði) from vörslustofnanir where id = 3"));

            oStofnun.Aðsetur = "Reykjavík";
            // Saving twice must update the same row. The anchored pattern below allows just one
            // "Breytt" line above "Stofnað", and the row count stays at 3.
            oStofnun.Vista("jon");
            oStofnun.Vista("jon");
            Assert.Matches("^Breytt: " + strDagur + " [0-9:]+ - Jón Jónsson\nStofnað: " + strDagur + " [0-9:]+ - Jón Jónsson$", oStofnun.Dagsetningar);
            Assert.Equal("Reykjavík|3", Gildi("select concat_ws('|', aðsetur, (select count(*) from vörslustofnanir)) from vörslustofnanir where id = 3"));
            // The log held in memory must equal the stored column exactly.
            Assert.Equal(oStofnun.Dagsetningar, Gildi("select dagsetningar from vörslustofnanir where id = 3"));
        }

        [Fact]
        public void EyðaAðeinsÓnotaðriStofnun()
        {
            cVörslustofnun oNotuð = new cVörslustofnun(1);
            // Deletion is refused with a message that lists each referencing table and its row
            // count, and the object keeps its ID.
            Assert.Equal("Ekki er hægt að eyða 'Héraðsskjalasafn Austur-Húnvetninga' þar sem stofnunin er tekin fram í eftirfarandi töflum:\nSkráningar : í 10 færslum\nNotendur : í 1 færslum", oNotuð.Eyða());
            Assert.Equal(1, oNotuð.ID);

            cVörslustofnun oÓnotuð = NýStofnun();
            // A successful delete returns an empty string and resets ID to 0, leaving only the
            // demo ids in the full list.
            Assert.Equal("", oÓnotuð.Eyða());
            Assert.Equal(0, oÓnotuð.ID);
            Assert.Equal("1,2", Dálkur(cVörslustofnun.sækjaVörslustofnanalistaAllt()));
        }

        [Fact]
        public void StillingarStofnunar()
        {
            cVörslustofnun oStofnun = NýStofnun();
            // engin lína í stillingum enn
            Assert.Equal("Nýja skjalasafnið|", new cVörslustofnun(oStofnun.ID).OpinbertHeiti + "|" + cVörslustofnun.sækjaVörslustofnunInnriVefur(oStofnun.ID));
            // The arguments are id, order limit, upper level, email, SMTP host, user, password,
            // image URL and attachment URL. hamarksFjoldi then reads the limit back.
            oStofnun.setjastillingar(oStofnun.ID, 7, "Kassi", "safn@nys.is", "smtp.nys.is", "notandi", "lykill", "http://myndir.nys.is", "http://fylgiskjol.nys.is");
            Assert.Equal(7, cVörslustofnun.hamarksFjoldi(oStofnun.ID));

            // A fresh instance given the same id updates the existing settings row rather than
            // adding one, as Single confirms.
            new cVörslustofnun().setjastillingar(oStofnun.ID, 9, "Örk", "ny@nys.is", "smtp.nys.is", "notandi", "lykill", "http://myndir.nys.is", "http://fylgiskjol.nys.is");
            DataTable dtStillingar = cVörslustofnun.sækjaVörslustofnunStillingar(oStofnun.ID);
            Assert.Equal("9|Örk|ny@nys.is", string.Join("|", dtStillingar.Rows[0]["fjoldi_pantana"], dtStillingar.Rows[0]["uppstig"], dtStillingar.Rows[0]["tolvupostur"]));
            Assert.Single(dtStillingar.Rows);
            Assert.Equal(9, new cVörslustofnun(oStofnun.ID).FjoldiPantana);
            Assert.Equal(5, cVörslustofnun.hamarksFjoldi(1));

            Assert.Equal("http://innri.hah.is", cVörslustofnun.sækjaVörslustofnunInnriVefur(1));
            cVörslustofnun.setjaVefSlod("https://geymsluskra.is");
            Assert.Equal("https://geymsluskra.is", cVörslustofnun.sækjaVefslod());
            Keyra("delete from vorslustillingar");
            // Once every row is deleted, the site URL reads back as an empty string.
            Assert.Equal("", cVörslustofnun.sækjaVefslod());
        }

        [Fact]
        public void ListarStofnana()
        {
            // Row 99 has only a code and a name. The plain list omits it, the full list puts it
            // first, and the id constructor does not load it, so ID stays 0.
            Keyra("insert into vörslustofnanir (id, auðkenni, opinbert_heiti) values (99, 'NAN', 'Engin stofnun')");
            Assert.Equal("1,2", Dálkur(cVörslustofnun.sækjaVörslustofnanalista()));
            Assert.Equal("99,1,2", Dálkur(cVörslustofnun.sækjaVörslustofnanalistaAllt()));
            Assert.Equal("1", Dálkur(cVörslustofnun.sækjaVörslustofnunSkjalamyndariSkilad(1)));
            Assert.Empty(cVörslustofnun.sækjaVörslustofnunSkjalamyndariSkilad(2).Rows);
            Assert.Equal("HAH,HSK,NAN", Dálkur(cVörslustofnun.sækjaAuðkennalista(), "auðkenni"));
            Assert.Equal("HSK", cVörslustofnun.athugaHvortAuðkenniErTil("HSK"));
            // An unknown code returns null, not an empty string.
            Assert.Null(cVörslustofnun.athugaHvortAuðkenniErTil("XYZ"));
            Assert.Equal(0, new cVörslustofnun(99).ID);
        }
    }
}
