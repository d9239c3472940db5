// Náhrada (stand-in) klientských tříd webových služeb ISZR: odpovídají z XML souboru registru (ISZRConfiguration.RegistrSoubor).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Telvovio.Iszr.Interface;

namespace Telvovio.Iszr.Server
{
    // Společný předek klientů: drží konfiguraci
    public abstract class GIszrClientBase
    {
        protected ISZRConfiguration Konfigurace { get; private set; }
        protected ISZRCallLogInformation KonfiguraceLogu { get; private set; }

        public void SetConfig(ISZRConfiguration config)
        {
            Konfigurace = config;
        }

        public void SetCallLogConfig(ISZRCallLogInformation callLogInformation)
        {
            KonfiguraceLogu = callLogInformation;
        }
    }

    public class GIszrRosCtiIco2 : GIszrClientBase
    {
        // Vrací osobu podle IČO
        public RosCtiIco2ResponseType IszrRosCtiIco2(RosCtiIco2Type parametry)
        {
            return (RosCtiIco2ResponseType)IszrRegistr.Odpovez(Konfigurace, parametry);
        }
    }

    public class GIszrRosCtiPodleUdaju : GIszrClientBase
    {
        // Vrací osoby podle názvu (typy první verze)
        public RosCtiPodleUdajuResponseType IszrRosCtiPodleUdaju(RosCtiPodleUdajuType parametry)
        {
            return (RosCtiPodleUdajuResponseType)IszrRegistr.Odpovez(Konfigurace, parametry);
        }
    }

    public class GIszrRosCtiPodleUdaju2 : GIszrClientBase
    {
        // Vrací osoby podle názvu (typy druhé verze)
        public RosCtiPodleUdaju2ResponseType IszrRosCtiPodleUdaju2(RosCtiPodleUdaju2Type parametry)
        {
            return (RosCtiPodleUdaju2ResponseType)IszrRegistr.Odpovez(Konfigurace, parametry);
        }
    }

    public class GIszrRosCtiSeznamIco2 : GIszrClientBase
    {
        // Vrací osoby podle seznamu IČO
        public RosCtiSeznamIco2ResponseType IszrRosCtiSeznamIco2(RosCtiSeznamIco2Type parametry)
        {
            return (RosCtiSeznamIco2ResponseType)IszrRegistr.Odpovez(Konfigurace, parametry);
        }
    }

    public class GIszrRosCtiZmeny : GIszrClientBase
    {
        // Vrací změny od zadaného času
        public RosCtiZmenyResponseType IszrRosCtiZmeny(RosCtiZmenyType parametry)
        {
            return (RosCtiZmenyResponseType)IszrRegistr.Odpovez(Konfigurace, parametry);
        }
    }

    public class GIszrAsyncOdpovedZFrontyGINIS : GIszrClientBase
    {
        // Vrací odpověď na požadavek z fronty
        public IszrAsyncOdpovedZFrontyResponseTypeGINIS IszrAsyncOdpovedZFrontyParsed(IszrAsyncOdpovedZFrontyType parametry)
        {
            return IszrRegistr.OdpovedZFronty(Konfigurace, parametry.Zadost.IszrAsyncOdpovedZFrontyData.IszrZadostId);
        }
    }

    // Společná logika klientů: čtení registru, skládání osob, fronta
    internal static class IszrRegistr
    {
        // Vrací odpověď služby: synchronně z registru, asynchronně jen přijetí do fronty
        public static object Odpovez(ISZRConfiguration config, IszrZadostAsyncAbstractType zadost)
        {
            if (zadost.ZadostInfo == null)
            {
                zadost.ZadostInfo = config.ISZR_ZadostInfoIszr;
            }
            string id = Guid.NewGuid().ToString();
            if (config.WS_SyncMode)
            {
                return Odpoved(zadost, id, XElement.Load(config.RegistrSoubor));
            }
            Directory.CreateDirectory(config.FrontaSlozka);
            ZadostDoXml(zadost).Save(Path.Combine(config.FrontaSlozka, id + ".xml"));
            return Odpoved(zadost, id, null);
        }

        // Vrací odpověď z fronty: typovanou odpověď uloženého požadavku, nebo chybu pro neznámé id
        public static IszrAsyncOdpovedZFrontyResponseTypeGINIS OdpovedZFronty(ISZRConfiguration config, string id)
        {
            string soubor = Path.Combine(config.FrontaSlozka, id + ".xml");
            if (!File.Exists(soubor))
            {
                return new IszrAsyncOdpovedZFrontyResponseTypeGINIS
                {
                    IszrResult = new IszrAsyncOdpovedZFrontyResponseType
                    {
                        OdpovedInfo = OdpovedInfo(VysledekKodType.CHYBA_DATA, id, "Požadavek " + id + " ve frontě není"),
                    },
                };
            }
            object odpoved = Odpoved(ZadostZXml(XElement.Load(soubor)), id, XElement.Load(config.RegistrSoubor));
            File.Delete(soubor);
            return new IszrAsyncOdpovedZFrontyResponseTypeGINIS
            {
                IszrResult = new IszrAsyncOdpovedZFrontyResponseType { OdpovedInfo = OdpovedInfo(VysledekKodType.OK, id, null) },
                ObjectResults = new object[] { odpoved },
            };
        }

        // Vrací typovanou odpověď; bez registru (asynchronní přijetí) jen s OdpovedInfo
        // Pozn.: inicializátory se vyhodnocují popořadě, MapaAifo je tedy až po osobách
        private static object Odpoved(IszrZadostAsyncAbstractType zadost, string id, XElement registr)
        {
            OdpovedInfoType info = OdpovedInfo(VysledekKodType.Item0, id, null);
            PrevodnikAifo aifa = new PrevodnikAifo();
            bool data = registr != null;
            switch (zadost)
            {
                case RosCtiIco2Type z:
                    return new RosCtiIco2ResponseType
                    {
                        OdpovedInfo = info,
                        RosOdpoved = data ? new RosCtiIco2ResponseTypeRosOdpoved { RosCtiIco2DataResponse = Ico2(registr, z.Zadost.Ico, aifa) } : null,
                        MapaAifo = aifa.Mapa,
                    };
                case RosCtiSeznamIco2Type z:
                    return new RosCtiSeznamIco2ResponseType
                    {
                        OdpovedInfo = info,
                        RosOdpoved = data ? new RosCtiSeznamIco2ResponseTypeRosOdpoved { RosCtiSeznamIco2DataResponse = SeznamIco2(registr, z.Zadost.Ico, aifa) } : null,
                        MapaAifo = aifa.Mapa,
                    };
                case RosCtiPodleUdajuType z:
                    return new RosCtiPodleUdajuResponseType
                    {
                        OdpovedInfo = info,
                        RosOdpoved = data ? new RosCtiPodleUdajuResponseTypeRosOdpoved { RosCtiPodleUdajuDataResponse = PodleUdaju(registr, z.Zadost.NazevOsoby, aifa) } : null,
                        MapaAifo = aifa.Mapa,
                    };
                case RosCtiPodleUdaju2Type z:
                    return new RosCtiPodleUdaju2ResponseType
                    {
                        OdpovedInfo = info,
                        RosOdpoved = data ? new RosCtiPodleUdaju2ResponseTypeRosOdpoved { RosCtiPodleUdaju2DataResponse = PodleUdaju2(registr, z.Zadost.NazevOsoby, aifa) } : null,
                        MapaAifo = aifa.Mapa,
                    };
                case RosCtiZmenyType z:
                    return new RosCtiZmenyResponseType
                    {
                        OdpovedInfo = info,
                        RosOdpoved = data ? new RosCtiZmenyResponseTypeRosOdpoved { RosCtiZmenyDataResponse = Zmeny(registr, z.Zadost.CasZmenyOd) } : null,
                    };
                default:
                    throw new NotSupportedException(zadost.GetType().Name);
            }
        }

        // ------------------------------------------------------------------ fronta

        // Vrací požadavek jako XML fronty (kořen = název služby)
        private static XElement ZadostDoXml(IszrZadostAsyncAbstractType zadost)
        {
            switch (zadost)
            {
                case RosCtiIco2Type z:
                    return new XElement("RosCtiIco2", new XElement("ico", z.Zadost.Ico));
                case RosCtiSeznamIco2Type z:
                    return new XElement("RosCtiSeznamIco2", z.Zadost.Ico.Select(ico => new XElement("ico", ico)));
                case RosCtiPodleUdajuType z:
                    return new XElement("RosCtiPodleUdaju", new XElement("nazevOsoby", z.Zadost.NazevOsoby));
                case RosCtiPodleUdaju2Type z:
                    return new XElement("RosCtiPodleUdaju2", new XElement("nazevOsoby", z.Zadost.NazevOsoby));
                case RosCtiZmenyType z:
                    return new XElement("RosCtiZmeny", new XElement("casZmenyOd", z.Zadost.CasZmenyOd));
                default:
                    throw new NotSupportedException(zadost.GetType().Name);
            }
        }

        // Vrací požadavek z XML fronty
        private static IszrZadostAsyncAbstractType ZadostZXml(XElement x)
        {
            switch (x.Name.LocalName)
            {
                case "RosCtiIco2":
                    return new RosCtiIco2Type { Zadost = new RosCtiIco2TypeZadost { Ico = (int)x.Element("ico") } };
                case "RosCtiSeznamIco2":
                    return new RosCtiSeznamIco2Type { Zadost = new RosCtiSeznamIco2TypeZadost { Ico = x.Elements("ico").Select(e => (int)e).ToArray() } };
                case "RosCtiPodleUdaju":
                    return new RosCtiPodleUdajuType { Zadost = new RosCtiPodleUdajuTypeZadost { NazevOsoby = (string)x.Element("nazevOsoby") } };
                case "RosCtiPodleUdaju2":
                    return new RosCtiPodleUdaju2Type { Zadost = new RosCtiPodleUdaju2TypeZadost { NazevOsoby = (string)x.Element("nazevOsoby") } };
                case "RosCtiZmeny":
                    return new RosCtiZmenyType { Zadost = new RosCtiZmenyTypeZadost { CasZmenyOd = (DateTime)x.Element("casZmenyOd") } };
                default:
                    throw new NotSupportedException(x.Name.LocalName);
            }
        }

        // ------------------------------------------------------------------ služby

        // Vrací osobu s daným IČO
        private static RosCtiIco2DataResponseType Ico2(XElement registr, int ico, PrevodnikAifo aifa)
        {
            XElement osoba = registr.Elements("osoba").FirstOrDefault(o => Ico(o) == ico);
            return new RosCtiIco2DataResponseType
            {
                AplikacniStatus = AplikacniStatus(osoba != null, "Osoba s IČO " + ico + " nebyla v ROS nalezena"),
                Item = osoba == null ? null : Osoba2(osoba, aifa),
            };
        }

        // Vrací osoby podle seznamu IČO (v pořadí požadavku, neznámá IČO vynechá)
        private static RosCtiSeznamIco2DataResponseType SeznamIco2(XElement registr, int[] seznam, PrevodnikAifo aifa)
        {
            object[] osoby = Pole(seznam
                .Select(ico => registr.Elements("osoba").FirstOrDefault(o => Ico(o) == ico))
                .Where(o => o != null)
                .Select(o => Osoba2(o, aifa)));
            return new RosCtiSeznamIco2DataResponseType
            {
                AplikacniStatus = AplikacniStatus(osoby != null, "Osoby s IČO " + string.Join(", ", seznam) + " nebyly v ROS nalezeny"),
                NalezeneOsoby = osoby == null ? null : new RosCtiSeznamIco2DataResponseTypeNalezeneOsoby { Items = osoby },
            };
        }

        // Vrací osoby podle názvu v typech první verze
        private static RosCtiPodleUdajuDataResponseType PodleUdaju(XElement registr, string nazev, PrevodnikAifo aifa)
        {
            object[] osoby = Pole(PodleNazvu(registr, nazev).Select(o => Osoba1(o, aifa)));
            return new RosCtiPodleUdajuDataResponseType { AplikacniStatus = AplikacniStatusNazev(osoby, nazev), Items = osoby };
        }

        // Vrací osoby podle názvu v typech druhé verze
        private static RosCtiPodleUdaju2DataResponseType PodleUdaju2(XElement registr, string nazev, PrevodnikAifo aifa)
        {
            object[] osoby = Pole(PodleNazvu(registr, nazev).Select(o => Osoba2(o, aifa)));
            return new RosCtiPodleUdaju2DataResponseType { AplikacniStatus = AplikacniStatusNazev(osoby, nazev), Items = osoby };
        }

        // Vrací osoby, jejichž název (u FO i jméno) obsahuje hledaný text
        private static IEnumerable<XElement> PodleNazvu(XElement registr, string nazev)
        {
            return registr.Elements("osoba").Where(o =>
                new[] { (string)o.Attribute("nazev"), (string)o.Element("fo")?.Attribute("textem") }
                    .Any(t => t != null && t.Contains(nazev, StringComparison.OrdinalIgnoreCase)));
        }

        // Vrací stav hledání podle názvu
        private static AplikacniStatusType AplikacniStatusNazev(object[] osoby, string nazev)
        {
            return AplikacniStatus(osoby != null, "Osoba s názvem '" + nazev + "' nebyla v ROS nalezena");
        }

        // Vrací změny novější než zadaný čas
        private static RosCtiZmenyDataResponseType Zmeny(XElement registr, DateTime casOd)
        {
            return new RosCtiZmenyDataResponseType
            {
                AplikacniStatus = AplikacniStatus(true, null),
                Zmeny = Pole(registr.Elements("zmena")
                    .Where(z => (DateTime?)z.Attribute("cas") > casOd)
                    .Select(z => new RosCtiZmenyDataResponseTypeZmena
                    {
                        Ico = Ico(z),
                        IdZmeny = IdZmeny(z),
                        CasZmeny = (DateTime)z.Attribute("cas"),
                        TypZmeny = Vycet<RosCtiZmenyDataResponseTypeZmenaTypZmeny>(z.Attribute("typ")),
                    })),
            };
        }

        // ------------------------------------------------------------------ stavy odpovědi

        // Vrací OdpovedInfo s výsledkem, případně s popisem chyby
        private static OdpovedInfoType OdpovedInfo(VysledekKodType kod, string id, string chyba)
        {
            return new OdpovedInfoType
            {
                Status = new StatusType
                {
                    VysledekKod = kod,
                    VysledekDetail = chyba == null ? null : new[] { new StatusTypeVysledekDetail { VysledekSubKod = VysledekSubKodType._10, VysledekPopis = chyba } },
                },
                IszrZadostId = id,
                CasOdpovedi = DateTime.Now,
            };
        }

        // Vrací aplikační stav OK, nebo CHYBA_DATA s popisem nenalezení
        private static AplikacniStatusType AplikacniStatus(bool nalezeno, string popis)
        {
            return nalezeno
                ? new AplikacniStatusType { VysledekKod = VysledekKodType.OK }
                : new AplikacniStatusType
                {
                    VysledekKod = VysledekKodType.CHYBA_DATA,
                    VysledekDetail = new[] { new VysledekDetailType { VysledekSubKod = "NENALEZENO", VysledekPopis = popis } },
                };
        }

        // ------------------------------------------------------------------ osoby

        // Vrací osobu v typech první verze (RosCtiPodleUdaju)
        private static OsobaHrStavResponseAbstractType Osoba1(XElement o, PrevodnikAifo aifa)
        {
            if (o.Element("fo") != null)
            {
                return new FyzickaOsobaHrStavResponseType
                {
                    Ico = Ico(o),
                    IdZmeny = IdZmeny(o),
                    PravniForma = PravniForma(o),
                    PravniStav = PravniStav(o),
                    Provozovny = Provozovny(o),
                    DatoveSchranky = DatoveSchranky(o),
                    Fo = Fo<FoStavType>(o.Element("fo"), aifa),
                    OsobyAgendy = Pole(o.Elements("osobaAgendy").Select(OsobaAgendy<OsobaAgendyHrStavResponseType>)),
                };
            }
            return new PravnickaOsobaHrStavResponseType
            {
                Ico = Ico(o),
                IdZmeny = IdZmeny(o),
                PravniForma = PravniForma(o),
                PravniStav = PravniStav(o),
                Provozovny = Provozovny(o),
                DatoveSchranky = DatoveSchranky(o),
                StatutarniOrgany = Pole(o.Elements("statutarniOrgan").SelectMany(s => s.Elements().Select(c => new StatutarniOrganStavType
                {
                    Item = ClenOrganu(c, aifa, false),
                    stav = Stav(s),
                    stavSpecified = MaStav(s),
                }))),
                OsobaAgendy = Jeden(o.Element("osobaAgendy"), OsobaAgendy<OsobaAgendyHrStavResponseType>),
            };
        }

        // Vrací osobu v typech druhé verze (RosCtiIco2, RosCtiSeznamIco2, RosCtiPodleUdaju2)
        private static OsobaHrStavResponseAbstract2Type Osoba2(XElement o, PrevodnikAifo aifa)
        {
            if (o.Element("fo") != null)
            {
                return new FyzickaOsobaStavResponse2Type
                {
                    Ico = Ico(o),
                    IdZmeny = IdZmeny(o),
                    PravniForma = PravniForma(o),
                    PravniStav = PravniStav(o),
                    Provozovny = Provozovny(o),
                    DatoveSchranky = DatoveSchranky(o),
                    Fo = Fo<FoStav2Type>(o.Element("fo"), aifa),
                    OsobyAgendy = Pole(o.Elements("osobaAgendy").Select(OsobaAgendy<OsobaAgendyHrStavResponse2Type>)),
                };
            }
            return new PravnickaOsobaStavResponse2Type
            {
                Ico = Ico(o),
                IdZmeny = IdZmeny(o),
                PravniForma = PravniForma(o),
                PravniStav = PravniStav(o),
                Provozovny = Provozovny(o),
                DatoveSchranky = DatoveSchranky(o),
                StatutarniOrgany = Pole(o.Elements("statutarniOrgan").Select(s => new StatOrganZastupceStavResponse2Type
                {
                    Items = Pole(s.Elements().Select(c => ClenOrganu(c, aifa, true))),
                    stav = Stav(s),
                    stavSpecified = MaStav(s),
                })),
                OsobaAgendy = Jeden(o.Element("osobaAgendy"), OsobaAgendy<OsobaAgendyHrStavResponse2Type>),
            };
        }

        // Vrací IČO prvku (povinný atribut ico)
        private static int Ico(XElement e)
        {
            return (int)e.Attribute("ico");
        }

        // Vrací id změny prvku
        private static long IdZmeny(XElement e)
        {
            return (long?)e.Attribute("idZmeny") ?? 0;
        }

        // Vrací právní formu osoby
        private static PravniFormaStavResponseType PravniForma(XElement o)
        {
            return Jeden(o.Element("pravniForma"), e => new PravniFormaStavResponseType
            {
                KodPravniFormy = (int?)e.Attribute("kod") ?? 0,
                NazevPravniFormy = (string)e.Attribute("nazev"),
                stav = Stav(e),
                stavSpecified = MaStav(e),
            });
        }

        // Vrací právní stav osoby
        private static PravniStavStavResponseType PravniStav(XElement o)
        {
            return Jeden(o.Element("pravniStav"), e => new PravniStavStavResponseType
            {
                KodPravnihoStavu = (int?)e.Attribute("kod") ?? 0,
                NazevPravnihoStavu = (string)e.Attribute("nazev"),
                stav = Stav(e),
                stavSpecified = MaStav(e),
            });
        }

        // Vrací provozovny osoby
        private static ProvozovnaStavType[] Provozovny(XElement o)
        {
            return Pole(o.Elements("provozovna").Select(p => new ProvozovnaStavType
            {
                Icp = (long?)p.Attribute("icp") ?? 0,
                DatumZahajeniCinnosti = Datum(p, "zahajeni"),
                DatumUkonceniCinnosti = Datum(p, "ukonceni"),
                AdresaProvozovny = AdresaStav(p),
            }));
        }

        // Vrací datové schránky osoby
        private static DatovaSchrankaStavType1[] DatoveSchranky(XElement o)
        {
            return Pole(o.Elements("datovaSchranka").Select(d => new DatovaSchrankaStavType1
            {
                Value = (string)d.Attribute("id"),
                typ = (int?)d.Attribute("typ") ?? 0,
                stav = Stav(d),
                stavSpecified = MaStav(d),
            }));
        }

        // Vrací fyzickou osobu (FoStavType nebo FoStav2Type)
        private static T Fo<T>(XElement fo, PrevodnikAifo aifa) where T : FoStavType, new()
        {
            return new T { Item = FoItem(fo, aifa), stav = Stav(fo), stavSpecified = MaStav(fo) };
        }

        // Vrací osobu agendy (první nebo druhé verze)
        private static T OsobaAgendy<T>(XElement a) where T : OsobaAgendyHrStavResponseType, new()
        {
            return new T
            {
                KodAgendy = (string)a.Attribute("kodAgendy"),
                KodOvm = (string)a.Attribute("kodOvm"),
                NazevOsoby = a.Attribute("nazev") == null ? null : new StringStavType { Value = (string)a.Attribute("nazev"), stav = Stav(a), stavSpecified = MaStav(a) },
                DatumVznikuOpravneni = Datum(a, "vznik"),
                DatumZanikuOpravneni = Datum(a, "zanik"),
                AdresaSidla = AdresaStav(a),
            };
        }

        // Vrací člena statutárního orgánu: FoType, FoAngazovaneOsobyStav2Type (jen verze 2), NazevAdresaType nebo int (IČO)
        private static object ClenOrganu(XElement c, PrevodnikAifo aifa, bool verze2)
        {
            switch (c.Name.LocalName)
            {
                case "firma":
                    return new NazevAdresaType { Nazev = (string)c.Attribute("nazev"), Adresa = Adresa(c) };
                case "ico":
                    return (int)c;
                case "angazovanaOsoba" when verze2:
                    return new FoAngazovaneOsobyStav2Type { Item = FoItem(c, aifa) };
                default:
                    return new FoType { Item = FoItem(c, aifa) };
            }
        }

        // Vrací údaj o fyzické osobě: lokální AIFO, nebo jméno s adresou
        private static object FoItem(XElement e, PrevodnikAifo aifa)
        {
            XAttribute aifo = e.Attribute("aifo");
            if (aifo != null)
            {
                return aifa.Lokalni(aifo.Value);
            }
            return new FoTextemPobytType { FoTextem = (string)e.Attribute("textem"), AdresaPobytu = Adresa(e) };
        }

        // ------------------------------------------------------------------ jednotlivé údaje

        // Vrací obsah adresy: int (adresaKod), string (adresa), nebo null
        private static object AdresaItem(XElement e)
        {
            return (object)(int?)e.Attribute("adresaKod") ?? (string)e.Attribute("adresa");
        }

        // Vrací adresu bez stavu
        private static AdresaType Adresa(XElement e)
        {
            object item = AdresaItem(e);
            return item == null ? null : new AdresaType { Item = item };
        }

        // Vrací adresu se stavem prvku
        private static AdresaStavType AdresaStav(XElement e)
        {
            object item = AdresaItem(e);
            return item == null ? null : new AdresaStavType { Item = item, stav = Stav(e), stavSpecified = MaStav(e) };
        }

        // Vrací datum z atributu se stavem prvku
        private static DatumStavType Datum(XElement e, string atribut)
        {
            XAttribute a = e.Attribute(atribut);
            return a == null ? null : new DatumStavType { Value = (DateTime)a, stav = Stav(e), stavSpecified = MaStav(e) };
        }

        // Vrací stav z atributu stav
        private static StavType Stav(XElement e)
        {
            return Vycet<StavType>(e.Attribute("stav"));
        }

        // Vrací, zda prvek má atribut stav
        private static bool MaStav(XElement e)
        {
            return e.Attribute("stav") != null;
        }

        // Vrací hodnotu výčtu z atributu (bez atributu výchozí)
        private static T Vycet<T>(XAttribute a) where T : struct, Enum
        {
            return a == null ? default : Enum.Parse<T>(a.Value);
        }

        // Vrací převedený prvek, nebo null bez prvku
        private static T Jeden<T>(XElement e, Func<XElement, T> prevod) where T : class
        {
            return e == null ? null : prevod(e);
        }

        // Vrací pole, prázdné jako null
        private static T[] Pole<T>(IEnumerable<T> polozky)
        {
            T[] pole = polozky.ToArray();
            return pole.Length == 0 ? null : pole;
        }

        // Číslování globálních AIFO lokálními čísly v rámci jedné odpovědi
        private sealed class PrevodnikAifo
        {
            private readonly List<PrevodAifoType> m_Prevody = new List<PrevodAifoType>();

            // Vrací lokální AIFO pro globální AIFO (base64)
            public LokalniAifoType Lokalni(string globalni)
            {
                byte[] bajty = Convert.FromBase64String(globalni);
                PrevodAifoType prevod = m_Prevody.FirstOrDefault(p => p.GlobalniAifo.SequenceEqual(bajty));
                if (prevod == null)
                {
                    prevod = new PrevodAifoType { LokalniAifo = new LokalniAifoType { Value = m_Prevody.Count + 1 }, GlobalniAifo = bajty };
                    m_Prevody.Add(prevod);
                }
                return new LokalniAifoType { Value = prevod.LokalniAifo.Value };
            }

            // Vrací mapu AIFO odpovědi, bez převodů null
            public MapaAifoType Mapa
            {
                get
                {
                    return m_Prevody.Count == 0 ? null : new MapaAifoType { Items = m_Prevody.ToArray() };
                }
            }
        }
    }
}
