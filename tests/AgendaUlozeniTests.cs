/*
 * Tests which list of data item codes the services put into a request for agenda A1046 and a role,
 * and how registry responses already in hand are saved into the vas tables. The save tests call
 * the saving methods directly with the shared Odpoved header. They then read the stored rows and
 * the journal counts, filtered by that header's request id, back through SQL.
 */
using System;
using System.Linq;
using Telvovio.General;
using Telvovio.Iszr.Interface;
using Xunit;

namespace Telvovio.SzrRos.Tests
{
    public class AgendaUlozeniTests : Prostredi
    {
        private static readonly OdpovedInfoType Odpoved = new OdpovedInfoType { IszrZadostId = "Z9", CasOdpovedi = new DateTime(2026, 12, 1, 8, 0, 0), Status = new StatusType() };

        [Fact]
        public void NastaveniAgendy()
        {
            // Role CR1 gets its own list E07 beside the agenda list that the base constructor
            // inserts.
            Sql("INSERT INTO vas.szrsagr VALUES ('A1046', 'CR1', 'E07')");
            var sluzby = Sluzby();

            Assert.Equal("100", sluzby.VratAktivituAgendy(Agenda).ToString());
            // An agenda with no szrsage row is expected to give activity 900 when the second
            // argument is true.
            Assert.Equal("900", sluzby.VratAktivituAgendy("A000", true).ToString());
            // The plain agenda lookup returns the stored list unchanged, E29 included.
            Assert.Equal("E01 E02 E29", sluzby.VratSeznamUdajuRos(Agenda).Value);
            Assert.Equal("E07", sluzby.VratSeznamUdajuRosDleRole(Agenda, "CR1").Value);
        }

        /// <summary>
        /// Each case fills only the sources whose value is not null. A non-blank role list is used
        /// before the agenda list, and a blank one is ignored. The gin_iszr_rosud parameter is used
        /// when neither list exists, and E29 and E05 never reach the result.
        /// </summary>
        [Theory]
        [InlineData("E01 E02 E29", null, null, "E01 E02")]
        [InlineData("E01 E02", "E05 E07 E29", null, "E07")]
        [InlineData("E01", "  ", null, "E01")]
        [InlineData(null, null, "E03 E29", "E03")]
        public void SeznamUdajuRosPodleRoleAgendyNeboParametru(string agendy, string role, string parametr, string ocekavany)
        {
            Sql("DELETE FROM vas.szrsage");
            // The C# bool is interpolated as True or False, which PostgreSQL accepts as a boolean,
            // so a null case inserts no row at all.
            Sql($"INSERT INTO vas.szrsage SELECT 'A1046', 100, '{agendy}' WHERE {agendy != null}");
            Sql($"INSERT INTO vas.szrsagr SELECT 'A1046', 'CR1', '{role}' WHERE {role != null}");
            Sql($"INSERT INTO vas.ginpar SELECT 'gin_iszr_rosud', '{parametr}' WHERE {parametr != null}");
            var zadost = PodleIco(27074358);

            // The call is expected to write the chosen list into
            // zadost.AutorizaceInfo.SeznamUdaju, which is all this test reads.
            Sluzby().RosCtiIco2Data(zadost, out _, out _);

            Assert.Equal(ocekavany, zadost.AutorizaceInfo.SeznamUdaju);
        }

        /// <summary>
        /// Role CR5 has no role row, and both cases leave no usable agenda list: one removes the
        /// row, the other keeps only E29 and E05, which the previous test shows being dropped.
        /// </summary>
        [Theory]
        [InlineData("DELETE FROM vas.szrsage")]
        [InlineData("UPDATE vas.szrsage SET seznam_udaju_ros = 'E29 E05'")]
        public void BezSeznamuUdajuRosSluzbaSelze(string uprava)
        {
            Sql(uprava);

            var chyba = Assert.Throws<GNonFatalException>(() => Sluzby(role: "CR5").RosCtiIco2Data(PodleIco(27074358), out _, out _));

            Assert.Equal(string.Format(GResources.GetResourceText(23420243), "CR5"), chyba.Message);
            // The error is expected before anything is stored, so szrsoso stays empty.
            Assert.Equal(0, Pocet("szrsoso"));
        }

        [Fact]
        public void UlozeniOdpovediSeznamIcoPrvniVerze()
        {
            // The legal person's statutory organ carries only local AIFO 1; MapaAifo pairs it with
            // the global bytes 1, 2, 3 that end up in szrsosf.
            var odpoved = new RosCtiSeznamIcoResponseType
            {
                OdpovedInfo = Odpoved,
                MapaAifo = new MapaAifoType { Items = new[] { new PrevodAifoType { LokalniAifo = new LokalniAifoType { Value = 1 }, GlobalniAifo = new byte[] { 1, 2, 3 } } } },
                RosOdpoved = new RosCtiSeznamIcoResponseTypeRosOdpoved { RosCtiSeznamIcoDataResponse = new RosCtiSeznamIcoDataResponseType { NalezeneOsoby = new RosCtiSeznamIcoDataResponseTypeNalezeneOsoby { Items = new object[]
                {
                    new FyzickaOsobaHrStavResponseType { Ico = 555, Fo = new FoStavType { Item = new FoTextemPobytType { FoTextem = "Karel Malý", AdresaPobytu = new AdresaType { Item = 42 } } } },
                    new PravnickaOsobaHrStavResponseType { Ico = 556, StatutarniOrgany = new[] { new StatutarniOrganStavType { Item = new FoType { Item = new LokalniAifoType { Value = 1 } } } },
                        OsobaAgendy = new OsobaAgendyHrStavResponseType { KodAgendy = "A1", KodOvm = "O1", DatumVznikuOpravneni = new DatumStavType { Value = new DateTime(1, 1, 1) } } },
                } } } },
            };

            Sluzby().RosUlozDoDatabaze(odpoved, true);

            Assert.Equal(42, Sql("SELECT adresni_misto_kod FROM vas.szrsost WHERE ico = 555 AND aktivita = 100"));
            // The global AIFO bytes are expected back as Base64 text.
            Assert.Equal("AQID", Sql("SELECT aifo FROM vas.szrsosf WHERE ico = 556"));
            // A start-of-right date equal to the minimum DateTime is stored as NULL.
            Assert.Equal(DBNull.Value, Sql("SELECT dat_vzniku_opravn FROM vas.szrsoag WHERE ico = 556 AND kod_agendy = 'A1'"));
            // Journal rows carry the header's request id: two person rows, one for the natural
            // person's details and one for the statutory organ's AIFO.
            Assert.Equal(new long[] { 2, 1, 1 }, new[] { "szrloso", "szrlost", "szrlosf" }.Select(t => Pocet(t, "iszr_zadost_id = 'Z9'")));
        }

        [Fact]
        public void UlozeniOsobPrvniVerzeStavResponseType()
        {
            var sluzby = Sluzby();

            sluzby.RosUlozDoDatabazeFyzickouOsobu(false, Odpoved, new FyzickaOsobaStavResponseType
            {
                Ico = 557, PravniForma = new PravniFormaStavResponseType { KodPravniFormy = 101, NazevPravniFormy = "FO", stav = StavType.nespravnyTvar, stavSpecified = true },
                Fo = new FoStavType { Item = new FoTextemPobytType { FoTextem = "Ota Veselý" } },
                OsobyAgendy = new[] { new OsobaAgendyStavResponseType { KodAgendy = "A2", KodOvm = "O2", NazevOsoby = new StringStavType { Value = "Veselý" } } },
            }, null, true);
            // The legal person 558 names the natural person 557 as its statutory organ by ICO.
            sluzby.RosUlozDoDatabazePravnickouOsobu(false, Odpoved, new PravnickaOsobaStavResponseType
            {
                Ico = 558, StatutarniOrgany = new[] { new StatutarniOrganStavType { Item = 557 } },
                OsobaAgendy = new OsobaAgendyStavResponseType { KodAgendy = "A3", KodOvm = "O3" },
            }, null, true);

            // A legal form flagged nespravnyTvar is stored as state 30.
            Assert.Equal((short)30, Sql("SELECT stav_prav_formy FROM vas.szrsoso WHERE ico = 557"));
            Assert.Equal("Ota Veselý", Sql("SELECT fo_textem FROM vas.szrsost WHERE ico = 557"));
            Assert.Equal("Veselý", Sql("SELECT nazev_osoby FROM vas.szrsoag WHERE ico = 557"));
            Assert.Equal(557, Sql("SELECT osoba_ico FROM vas.szrsoss WHERE ico = 558"));
            // A single OsobaAgendy, not an array, still gives one szrsoag row.
            Assert.Equal(1, Pocet("szrsoag", "ico = 558 AND kod_agendy = 'A3'"));
        }

        [Fact]
        public void NeznamyStatutarniOrganVratiTransakciZpet()
        {
            var odpoved = new RosCtiIco2ResponseType
            {
                OdpovedInfo = Odpoved,
                RosOdpoved = new RosCtiIco2ResponseTypeRosOdpoved { RosCtiIco2DataResponse = new RosCtiIco2DataResponseType { Item = new PravnickaOsobaStavResponse2Type
                {
                    Ico = 559, StatutarniOrgany = new[] { new StatOrganZastupceStavResponse2Type { Items = new object[] { 560, "?" } } },
                } } },
            };

            // A string among the statutory organ items is expected to fail the whole save with an
            // error naming StatutarniOrgany. The save must leave neither the person row nor the
            // organ row behind.
            var chyba = Assert.Throws<GException>(() => Sluzby().RosUlozDoDatabaze(odpoved, true));

            Assert.Equal(string.Format(GResources.GetResourceText(24100007), "StatutarniOrgany"), chyba.Message);
            Assert.Equal(0, Pocet("szrsoso") + Pocet("szrsoss"));
        }
    }
}
