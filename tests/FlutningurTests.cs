/*
 * Moves the sample delivery to another repository and then to another creator, and checks that the
 * whole subtree gets the new identifier segment and owner id while a delivery with a
 * near-identical identifier stays apart.
 */
using Xunit;

namespace ClassLibrary.Tests
{
    /// <summary>
    /// Afhending flutt til annarrar vörslustofnunar og annars skjalamyndara
    /// </summary>
    public class FlutningurTests : Gögn
    {
        [Fact]
        public void BreytaUmVörslustofnunEndurformarAuðkenniOgStofnunTrésins()
        {
            // 'IS-HAH-ABC-2014-1' is a plain string prefix of the sample delivery
            // 'IS-HAH-ABC-2014-12', so these rows test where a subtree ends.
            Keyra("insert into skráningar (id, vörslustofnun, auðkenni, upplýsingastig) values (11, 1, 'IS-HAH-ABC-2014-1', 'Afhending'), (12, 1, 'IS-HAH-ABC-2015-12', 'Afhending')");

            // afhending 1 flutt: afhending 12 sama árs fylgir ekki með
            cSkráning.breytaUmVörslustofnun(11, 2);
            // Ordered by id descending: 11 moved to repository 2 but delivery 1 kept its
            // identifier and repository 1, so the match stops at a hyphen.
            Assert.Equal("IS-HSK-ABC-2014-1|2,IS-HAH-ABC-2014-12|1", Gildi("select group_concat(concat_ws('|', auðkenni, vörslustofnun) order by id desc) from skráningar where id in (1, 11)"));

            cSkráning.breytaUmVörslustofnun(1, 2);

            Assert.Equal("0", Gildi("select count(*) from skráningar where id <= 10 and (auðkenni like 'IS-HAH-%' or vörslustofnun <> 2)"));
            Assert.Equal("IS-HSK-ABC-2014-1|2,IS-HAH-ABC-2015-12|1", Gildi("select group_concat(concat_ws('|', auðkenni, vörslustofnun) order by id) from skráningar where id > 10"));
            Assert.Equal("IS-HSK-ABC-2014-12-A-B-0001-01-001", cSkráning.sækjaEinindi(6, "auðkenni"));
            Assert.Equal("10", Gildi("select count(*) from skráningar where auðkenni like 'IS-HSK-ABC-2014-12%'"));
        }

        [Fact]
        public void BreytaUmSkjalamyndaraEndurformarAuðkenniHeitiOgSkráAfhendingar()
        {
            cSkráning.breytaUmSkjalamyndara(1, 2);

            Assert.Equal("0", Gildi("select count(*) from skráningar where auðkenni like 'IS-HAH-ABC%' or skjalamyndari <> 2"));
            Assert.Equal("IS-HAH-XYZ-2014-12-A-B-0002", cSkráning.sækjaEinindi(8, "auðkenni"));
            Assert.Equal("Kaupfélag Húnvetninga", cSkráning.sækjaEinindi(1, "heiti"));
            Assert.Equal("Fundargerðir", cSkráning.sækjaEinindi(3, "heiti"));
            // Exactly one link row is expected, carrying the new identifier and creator 2 while
            // repository 1 is unchanged.
            Assert.Equal("IS-HAH-XYZ-2014-12|2|1|Jón Jónsson", Gildi("select group_concat(concat_ws('|', afhending, skjalamyndari, vörslustofnun, hver_skráði)) from afhendingar_skjalamyndara"));
        }
    }
}
