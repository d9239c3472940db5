/*
 * Tests of the synchronous registry reads, where each call returns a dataset and also writes the
 * found persons, their parts and journal rows into the vas tables. The tests cover repeated reads,
 * unknown ICOs, list reads and name searches. They also cover the call protocol, which is written
 * only when event category 10520 is configured.
 */
using System.Linq;
using Telvovio.General;
using Telvovio.Iszr.Interface;
using Xunit;

namespace Telvovio.SzrRos.Tests
{
    public class RosCtiTests : Prostredi
    {
        [Fact]
        public void RosCtiIco2DataUloziAVratiPravnickouOsobu()
        {
            var ds = Sluzby().RosCtiIco2Data(PodleIco(25596641), out var odpovedInfo, out var status);

            // The header status and the separate out status use different enums: Item0 in the
            // header, OK in the out parameter.
            Assert.Equal(VysledekKodType.Item0, odpovedInfo.Status.VysledekKod);
            Assert.Equal(VysledekKodType.OK, status.VysledekKod);
            var osoba = Assert.Single(Radky(ds.Szrsoso));
            Assert.Equal(25596641, osoba["ico"]);
            Assert.Equal((short)100, osoba["aktivita"]);
            Assert.Equal((short)10, osoba["stav_prav_formy"]);
            // The ICO is also kept as text in ico_ch.
            Assert.Equal("25596641", Sql("SELECT ico_ch FROM vas.szrsoso"));
            Assert.Equal(2, ds.Szrspro.Rows.Count);
            Assert.Equal("abc2def", ds.Szrsdas.Rows[0]["id_ds"]);
            Assert.Equal(new[] { "Beta a.s.", "Eva Malá", "Petr Svoboda" }, Radky(ds.Szrsosn).Select(r => (string)r["nazev_osoby"]).OrderBy(n => n));
            Assert.All(Radky(ds.Szrsosn), r => Assert.Equal((short)20, r["stav_stat_org"]));
            Assert.Equal("AQIDBA==", ds.Szrsosf.Rows[0]["aifo"]);
            Assert.Equal(27074358, ds.Szrsoss.Rows[0]["osoba_ico"]);
            Assert.Equal("A1046", ds.Szrsoag.Rows[0]["kod_agendy"]);
            Assert.Equal("Společnost s ručením omezeným", ds.Szrsprf.Rows[0]["nazev_prav_formy"]);
            Assert.Equal(1, Pocet("szrloso", $"ico = 25596641 AND agenda = 'A1046' AND iszr_zadost_id = '{odpovedInfo.IszrZadostId}'"));
            // Each journal count matches the stored rows of its table; for example, two szrspro
            // rows give two szrlpro rows and three names give three szrlosn rows.
            Assert.Equal(new long[] { 2, 3, 1, 1, 1, 1 }, new[] { "szrlpro", "szrlosn", "szrldas", "szrlosf", "szrloss", "szrloag" }.Select(t => Pocet(t)));
        }

        [Fact]
        public void DruheCteniNahradiStareRadkyAZapiseZurnal()
        {
            var sluzby = Sluzby();
            sluzby.RosCtiIco2Data(PodleIco(25596641), out _, out _);
            // Adds a row that the next response does not contain, so the second read has to deal
            // with it.
            Sql("INSERT INTO vas.szrspro (icp, ico, aktivita) VALUES (999, 25596641, 100)");

            var ds = sluzby.RosCtiIco2Data(PodleIco(25596641), out _, out _);

            // The missing row gets activity 900 while the returned rows stay at 100. The three
            // names replace the earlier three instead of being added, and the journals double to 2
            // and 6 because the second write is logged as well.
            Assert.Equal((short)900, Radky(ds.Szrspro).Single(r => (decimal)r["icp"] == 999)["aktivita"]);
            Assert.All(Radky(ds.Szrspro).Where(r => (decimal)r["icp"] != 999), r => Assert.Equal((short)100, r["aktivita"]));
            Assert.Equal(3, ds.Szrsosn.Rows.Count);
            Assert.Equal(2, Pocet("szrloso"));
            Assert.Equal(6, Pocet("szrlosn"));
        }

        [Fact]
        public void NeznameIcoNicNeulozi()
        {
            var sluzby = Sluzby();

            var ds = sluzby.RosCtiIco2Data(PodleIco(11111111), out _, out var status);

            // An unknown ICO gives CHYBA_DATA, stores nothing and writes the result codes and the
            // ICO into ErrInfoTxt.
            Assert.Equal(VysledekKodType.CHYBA_DATA, status.VysledekKod);
            Assert.Equal(0, ds.Szrsoso.Rows.Count);
            Assert.Equal(0, Pocet("szrsoso") + Pocet("szrloso"));
            Assert.StartsWith("Item0 CHYBA_DATA NENALEZENO", sluzby.ErrInfoTxt);
            Assert.Contains("11111111", sluzby.ErrInfoTxt);
        }

        [Fact]
        public void RosCtiSeznamIco2DataSlouciOsobyBezOpakovaniCiselniku()
        {
            var sluzby = Sluzby();
            var zadost = new RosCtiSeznamIco2Type { Zadost = new RosCtiSeznamIco2TypeZadost { Ico = new[] { 25596641, 12345678, 11111111 } } };

            var ds = sluzby.RosCtiSeznamIco2Data(zadost, out _, out _);

            // The unknown ICO among the three is skipped, and the other two are merged into one
            // dataset with two legal form rows.
            Assert.Equal(new[] { 12345678, 25596641 }, Radky(ds.Szrsoso).Select(r => (int)r["ico"]).OrderBy(i => i));
            Assert.Equal(2, ds.Szrsprf.Rows.Count);
            Assert.Equal(4, ds.Szrctds.Rows.Count);
            // The resource text 23420245 is only added when nothing at all is found, as the next
            // test shows.
            Assert.DoesNotContain(GResources.GetResourceText(23420245), sluzby.ErrInfoTxt);
        }

        [Fact]
        public void RosCtiSeznamIco2BezNalezuPridaTextZpravy()
        {
            var sluzby = Sluzby();

            var ds = sluzby.RosCtiSeznamIco2Data(new RosCtiSeznamIco2Type { Zadost = new RosCtiSeznamIco2TypeZadost { Ico = new[] { 11111111 } } }, out _, out _);

            Assert.Equal(0, ds.Szrsoso.Rows.Count);
            // With no person found, that text is appended after a CRLF.
            Assert.EndsWith("\r\n" + GResources.GetResourceText(23420245), sluzby.ErrInfoTxt);
        }

        [Fact]
        public void RosCtiPodleUdajuDataUloziFyzickouOsobuJmenemAAdresou()
        {
            // The lowercase name is expected to find Jan Novák with his address as text and two
            // agendas.
            var ds = Sluzby().RosCtiPodleUdajuData(new RosCtiPodleUdajuType { Zadost = new RosCtiPodleUdajuTypeZadost { NazevOsoby = "novák" } }, out _, out _);

            var fo = Assert.Single(Radky(ds.Szrsost));
            Assert.Equal("Jan Novák", fo["fo_textem"]);
            Assert.Equal("Plzeň, Americká 3", fo["adresa_textem"]);
            Assert.Equal(new[] { "A1046", "A343" }, Radky(ds.Szrsoag).Select(r => (string)r["kod_agendy"]).OrderBy(k => k));
            Assert.Equal(1, Pocet("szrlost"));
        }

        [Fact]
        public void RosCtiPodleUdaju2DataUloziFyzickouOsobuPodleAifo()
        {
            var ds = Sluzby().RosCtiPodleUdaju2Data(new RosCtiPodleUdaju2Type { Zadost = new RosCtiPodleUdaju2TypeZadost { NazevOsoby = "Dvořáková" } }, out _, out _);

            // This variant stores the person by AIFO in szrsosa, stamped with the OVM, AIS and
            // agenda of the configured identity, and writes no szrsost row.
            var aifo = Assert.Single(Radky(ds.Szrsosa));
            Assert.Equal("BQYHCA==", aifo["aifo"]);
            Assert.Equal((short)20, aifo["fo_stav"]);
            Assert.Equal(("00064581", 1234, "A1046"), ((string)aifo["ovm"], (int)aifo["ais"], (string)aifo["agenda"]));
            Assert.Equal(0, ds.Szrsost.Rows.Count);
            Assert.Equal(1, Pocet("szrlosa", "aifo = 'BQYHCA=='"));
        }

        /// <summary>
        /// Protocol rows appear only when category 10520 is in gincevn. Each call then writes one
        /// ginprot row and two ginprotp rows, one with the ICO parameter and one with the ESU id.
        /// </summary>
        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 0)]
        public void ProtokolVolaniJenProKategoriiUdalosti(bool kategorie, int zaznamy)
        {
            if (kategorie)
            {
                Sql("INSERT INTO vas.gincevn (ktg_evn) VALUES (10520)");
            }
            var sluzby = Sluzby();
            // The ESU id is handed to both calls through the same optional parameter dictionary.
            var esu = new System.Collections.Generic.Dictionary<Interface.ParametryAsyncUlozeni, GString> { [Interface.ParametryAsyncUlozeni.IszrZadostId] = "ESU7" };

            sluzby.RosCtiIco2Data(PodleIco(25596641), out _, out _, esu);
            sluzby.RosCtiSeznamIco2Data(new RosCtiSeznamIco2Type { Zadost = new RosCtiSeznamIco2TypeZadost { Ico = new[] { 27074358 } } }, out _, out _, esu);

            Assert.Equal(2 * zaznamy, Pocet("ginprot", "ktg_evn = 10520 AND klic = 'Esu.ginsesu.overeni_v_szr_ros'"));
            Assert.Equal(zaznamy, Pocet("ginprotp", "hodnota = 'Ico=25596641' AND klic = 'IszrRosCtiIco2.parametry'"));
            Assert.Equal(zaznamy, Pocet("ginprotp", "hodnota = 'Ico=27074358' AND klic = 'IszrRosCtiSeznamIco2.parametry'"));
            Assert.Equal(2 * zaznamy, Pocet("ginprotp", "popis = 'ID-ESU' AND hodnota = 'ESU7'"));
        }
    }
}
