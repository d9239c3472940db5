using System.Linq;
using Telvovio.Iszr.Interface;
using Xunit;

namespace Telvovio.SzrRos.Tests
{
    public class RosCtiTests : Prostredi
    {
        [Fact]
        public void RosCtiIco2DataUloziAVratiPravnickouOsobu()
        {
            var ds = Sluzby().RosCtiIco2Data(new RosCtiIco2Type { Zadost = new RosCtiIco2TypeZadost { Ico = 25596641 } }, out var odpovedInfo, out var status);

            Assert.Equal(VysledekKodType.Item0, odpovedInfo.Status.VysledekKod);
            Assert.Equal(VysledekKodType.OK, status.VysledekKod);
            var osoba = Assert.Single(ds.Szrsoso.Rows.Cast<System.Data.DataRow>());
            Assert.Equal(25596641, osoba["ico"]);
            Assert.Equal((short)100, osoba["aktivita"]);
            Assert.Equal("25596641", Sql("SELECT ico_ch FROM vas.szrsoso"));
            Assert.Equal(2, ds.Szrspro.Rows.Count);
            Assert.Equal("abc2def", ds.Szrsdas.Rows[0]["id_ds"]);
            Assert.Equal(new[] { "Beta a.s.", "Eva Malá", "Petr Svoboda" }, ds.Szrsosn.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["nazev_osoby"]).OrderBy(n => n));
            Assert.Equal("AQIDBA==", ds.Szrsosf.Rows[0]["aifo"]);
            Assert.Equal(27074358, ds.Szrsoss.Rows[0]["osoba_ico"]);
            Assert.Equal("A1046", ds.Szrsoag.Rows[0]["kod_agendy"]);
            Assert.Equal("Společnost s ručením omezeným", ds.Szrsprf.Rows[0]["nazev_prav_formy"]);
            Assert.Equal(1, Pocet("szrloso", "ico = 25596641 AND agenda = 'A1046' AND iszr_zadost_id = '" + odpovedInfo.IszrZadostId + "'"));
            Assert.Equal(2, Pocet("szrlpro"));
            Assert.Equal(3, Pocet("szrlosn"));
            Assert.Equal(1, Pocet("szrldas") + Pocet("szrlosf") + Pocet("szrloss") + Pocet("szrloag") - 3);
        }
    }
}
