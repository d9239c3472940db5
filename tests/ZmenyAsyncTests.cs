/*
 * Tests reading changes, querying stored data and the asynchronous mode. In sync mode, a change
 * read records only changes for ICOs already stored and marks those persons; the stored-data
 * queries then filter by ICO and change time. In async mode, a read only records a request row in
 * szrsasc. A later IszrAsyncOdpovedZFrontyData call, possibly from another service object sharing
 * the queue folder, stores the data, restores the requesting identity and marks the request done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telvovio.General;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRos.Interface;
using Xunit;

namespace Telvovio.SzrRos.Tests
{
    public class ZmenyAsyncTests : Prostredi
    {
        private static RosCtiZmenyType ZmenyOd(DateTime cas) => new RosCtiZmenyType { Zadost = new RosCtiZmenyTypeZadost { CasZmenyOd = cas } };

        [Fact]
        public void RosCtiZmenyZaznamenaJenZmenyUlozenychIco()
        {
            var sluzby = Sluzby();
            sluzby.RosCtiIco2Data(PodleIco(25596641), out _, out _);
            sluzby.RosCtiIco2Data(PodleIco(12345678), out _, out _);

            var odpoved = sluzby.RosCtiZmeny(ZmenyOd(new DateTime(2026, 1, 1)));

            // Three changes come back, but only the one for stored ICO 25596641 is recorded. That
            // person turns to activity 900 and gets a journal row with change id 102, and no
            // person row is created for 99999999.
            Assert.Equal(3, odpoved.RosOdpoved.RosCtiZmenyDataResponse.Zmeny.Length);
            Assert.Equal(1, Pocet("szrszos"));
            Assert.Equal(1, Pocet("szrszos", "ico = 25596641 AND id_zmeny = 102 AND typ_zmeny = 'Neaktualni' AND cas_zmeny = '2026-11-01 10:00'"));
            Assert.Equal((short)900, Sql("SELECT aktivita FROM vas.szrsoso WHERE ico = 25596641"));
            Assert.Equal((short)100, Sql("SELECT aktivita FROM vas.szrsoso WHERE ico = 12345678"));
            Assert.Equal(1, Pocet("szrloso", "ico = 25596641 AND id_zmeny = 102"));
            Assert.Equal(0, Pocet("szrsoso", "ico = 99999999"));
        }

        [Fact]
        public void CteniUlozenychDatAZmen()
        {
            var sluzby = Sluzby();
            sluzby.RosCtiIco2Data(PodleIco(25596641), out _, out _);
            sluzby.RosCtiIco2Data(PodleIco(27074358), out _, out _);
            sluzby.RosCtiZmeny(ZmenyOd(new DateTime(2026, 1, 1)));

            Assert.Equal(25596641, Radky(sluzby.RosVratDataZDatabaze(new GInt32[] { 25596641 }).Szrsoso).Single()["ico"]);
            // With null both stored persons come back; with the second argument true none is
            // returned.
            Assert.Equal(2, sluzby.RosVratDataZDatabaze(null).Szrsoso.Rows.Count);
            Assert.Equal(0, sluzby.RosVratDataZDatabaze(null, true).Szrsoso.Rows.Count);
            // The time bound is inclusive: the change's own time finds it, while one second later
            // does not.
            Assert.Single(Radky(sluzby.RosVratZmenyZDatabaze(new DateTime(2026, 11, 1, 10, 0, 0)).Szrszos));
            Assert.Empty(Radky(sluzby.RosVratZmenyZDatabaze(new DateTime(2026, 11, 1, 10, 0, 1)).Szrszos));
            var zmenena = Radky(sluzby.RosNactiZmenenaIco(new DateTime(2026, 1, 1)).Szrszos).Single();
            // The stored change is reported with type V.
            Assert.Equal((25596641, "V"), ((int)zmenena["ico"], (string)zmenena["typ_zmeny"]));
        }

        [Fact]
        public void KontrolaIcoVDatabaziAVeSledovanych()
        {
            var sluzby = Sluzby();
            var odpoved = sluzby.RosCtiIco2(PodleIco(25596641));
            var cas = new GDateTime();

            // RosCtiIco2 also stores the person, so the check succeeds and returns the response
            // time through cas.
            Assert.True(sluzby.RosKontrolaIcoVDb(25596641, ref cas));
            Assert.Equal(odpoved.OdpovedInfo.CasOdpovedi, cas.Value, TimeSpan.FromMilliseconds(1));
            Assert.False(sluzby.RosKontrolaIcoVDb(27074358, ref cas));
            // With the flag true, the ICO must also have a szrvoso row, which the insert below
            // supplies.
            Assert.False(sluzby.KontrolaIcoVDb(25596641, ref cas, true));
            Sql("INSERT INTO vas.szrvoso VALUES (25596641, 100)");
            Assert.True(sluzby.KontrolaIcoVDb(25596641, ref cas, true));
        }

        [Fact]
        public void AsynchronniPozadavekUloziParametryAVyzvednutiObnoviIdentitu()
        {
            var parametry = new Dictionary<ParametryAsyncUlozeni, GString>
            {
                [ParametryAsyncUlozeni.GAD_SaveAgenda] = "A999",
                [ParametryAsyncUlozeni.GAD_xmlRes_rozsah] = "77",
                [ParametryAsyncUlozeni.GAD_SaveOvm] = "00011111",
                [ParametryAsyncUlozeni.GAD_SaveAgendovyRole] = "CR9",
                [ParametryAsyncUlozeni.GAD_SaveDucel] = "puvodni",
                [ParametryAsyncUlozeni.IszrZadostId] = "ESU1",
                [ParametryAsyncUlozeni.GAD_XmlAsyncRes] = "30",
            };
            // In async mode the call returns no data, a null status and only the request id in
            // info. The dictionary's identity is kept in szrsasc instead of the configured one.
            var ds = Sluzby(false).RosCtiIco2Data(PodleIco(25596641), out var info, out var status, parametry);

            Assert.Equal(0, ds.Szrsoso.Rows.Count);
            Assert.Null(status);
            var pozadavek = Radky(Sluzby().NactiAsyncPozadavek(info.IszrZadostId).Szrsasc).Single();
            // Expected values: state 10 and zero polls, service E20 named RosCtiIco2, ais taken
            // from GAD_xmlRes_rozsah, waiting time from GAD_XmlAsyncRes, and the session values
            // set by NastavSezeni.
            Assert.Equal(new object[] { (short)10, (short)0, (short)20, "E20", "RosCtiIco2", "A999", 77, "00011111", "CR9", "puvodni", "ESU1", (short)30, "0000SZ00007", "LPC01" },
                new[] { "stav_async", "pocet_dotazu", "typ_registr", "typ_sluzby", "typ_sluzby_txt", "agenda", "ais", "ovm", "agendova_role", "duvod_ucel", "ixs_esu", "cas_cekani", "ixs_fun", "ixs_lpc" }.Select(s => pozadavek[s]));

            // A new service object with the default identity; it shares the test's queue folder,
            // so it can pick up the reply.
            var jine = Sluzby();
            var data = jine.IszrAsyncOdpovedZFrontyData(info.IszrZadostId, out var infoFronty, out _);

            Assert.Equal(VysledekKodType.OK, infoFronty.Status.VysledekKod);
            Assert.Equal(25596641, Radky(data.Szrsoso).Single()["ico"]);
            // After pickup, the identity stored with the request replaces the configuration, and
            // the journal and AIFO rows are written with it. The request moves to state 20 with
            // one poll.
            var identita = jine.GetConfig().ISZR_ZadostInfoIszr;
            Assert.Equal(("A999", 77, "00011111", "CR9", "puvodni"), (identita.Agenda, identita.Ais, identita.Ovm, identita.AgendovaRole, identita.DuvodUcel));
            Assert.Equal(1, Pocet("szrloso", "agenda = 'A999' AND agendova_role = 'CR9' AND duvod_ucel = 'puvodni'"));
            Assert.Equal(1, Pocet("szrsosf", "agenda = 'A999' AND ais = 77 AND ovm = '00011111'"));
            Assert.Equal(1, Pocet("szrsasc", "stav_async = 20 AND pocet_dotazu = 1"));
        }

        [Fact]
        public void KazdaSluzbaAsynchronneZaznamenaPozadavekAVyzvednutiUlozi()
        {
            var sluzby = Sluzby(false);
            sluzby.RosCtiIco2Data(PodleIco(25596641), out var ico2, out _);
            sluzby.RosCtiSeznamIco2Data(new RosCtiSeznamIco2Type { Zadost = new RosCtiSeznamIco2TypeZadost { Ico = new[] { 27074358 } } }, out var seznam, out _);
            sluzby.RosCtiPodleUdajuData(new RosCtiPodleUdajuType { Zadost = new RosCtiPodleUdajuTypeZadost { NazevOsoby = "Novák" } }, out var udaje, out _);
            sluzby.RosCtiPodleUdaju2Data(new RosCtiPodleUdaju2Type { Zadost = new RosCtiPodleUdaju2TypeZadost { NazevOsoby = "Dvořáková" } }, out var udaje2, out _);
            var zmeny = sluzby.RosCtiZmeny(ZmenyOd(new DateTime(2026, 1, 1)));

            // Each of the five services leaves one request in state 10, and nothing is stored
            // before pickup.
            Assert.Equal("E20 E22 E258 E259 E28", string.Join(" ", Radky(sluzby.NactiAsyncPozadavek(null).Szrsasc).Where(r => (short)r["stav_async"] == 10).Select(r => (string)r["typ_sluzby"]).OrderBy(t => t)));
            Assert.Equal(0, Pocet("szrsoso"));

            // The Select is lazy: the four pickups run while Assert.Equal enumerates it, and each
            // must return exactly one person.
            var ulozena = new[] { ico2, seznam, udaje, udaje2 }.Select(i => (int)Radky(sluzby.IszrAsyncOdpovedZFrontyData(i.IszrZadostId, out _, out _).Szrsoso).Single()["ico"]);
            Assert.Equal(new[] { 25596641, 27074358, 12345678, 87654321 }, ulozena);
            Assert.Single(Radky(sluzby.IszrAsyncOdpovedZFrontyData(zmeny.OdpovedInfo.IszrZadostId, out _, out _).Szrszos));
            // After the change pickup, all five requests are in state 20.
            Assert.Equal(5, Pocet("szrsasc", "stav_async = 20"));
        }

        [Fact]
        public void NeznamyAsynchronniPozadavekMaStav90()
        {
            // An unknown request id gives CHYBA_DATA and an empty dataset, and a szrsasc row with
            // state 90 is written for it.
            var ds = Sluzby().IszrAsyncOdpovedZFrontyData("neznamy", out var info, out _);

            Assert.Equal(VysledekKodType.CHYBA_DATA, info.Status.VysledekKod);
            Assert.Equal(0, ds.Szrsoso.Rows.Count);
            Assert.Equal((short)90, Sql("SELECT stav_async FROM vas.szrsasc WHERE iszr_zadost_id = 'neznamy'"));
        }
    }
}
