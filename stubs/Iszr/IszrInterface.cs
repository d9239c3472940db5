// Náhrada (stand-in) datových typů webových služeb ISZR: jen členy, které volá kód ROS a start.
using System;

namespace Telvovio.Iszr.Interface
{
    // ------------------------------------------------------------------ konfigurace
    public interface IGISZRConfigurable
    {
        void SetConfig(ISZRConfiguration iszrConfig);
        ISZRConfiguration GetConfig();
        void SetCallLogConfig(ISZRCallLogInformation callLogInformation);
        ISZRCallLogInformation GetCallLogConfig();
    }

    public class ISZRConfiguration
    {
        public ZadostInfoType ISZR_ZadostInfoIszr { get; set; }
        public bool WS_SyncMode { get; set; }
        // Cesta k XML souboru registru
        public string RegistrSoubor { get; set; }
        // Složka fronty asynchronních požadavků
        public string FrontaSlozka { get; set; }
    }

    public class ISZRCallLogInformation
    {
    }

    // ------------------------------------------------------------------ požadavky
    public class ZadostInfoType
    {
        public string Agenda { get; set; }
        public string AgendovaRole { get; set; }
        public string Ovm { get; set; }
        public int Ais { get; set; }
        public string Uzivatel { get; set; }
        public string DuvodUcel { get; set; }
        public string AgendaZadostId { get; set; }
    }

    public class AutorizaceType1
    {
        public string SeznamUdaju { get; set; }
    }

    public abstract class IszrZadostAbstractType
    {
        public AutorizaceType1 AutorizaceInfo { get; set; }
    }

    public abstract class IszrZadostAsyncAbstractType : IszrZadostAbstractType
    {
        public ZadostInfoType ZadostInfo { get; set; }
    }

    public class RosCtiIco2Type : IszrZadostAsyncAbstractType
    {
        public RosCtiIco2TypeZadost Zadost { get; set; }
    }

    public class RosCtiIco2TypeZadost
    {
        public int Ico { get; set; }
    }

    public class RosCtiSeznamIco2Type : IszrZadostAsyncAbstractType
    {
        public RosCtiSeznamIco2TypeZadost Zadost { get; set; }
    }

    public class RosCtiSeznamIco2TypeZadost
    {
        public int[] Ico { get; set; }
    }

    public class RosCtiPodleUdajuType : IszrZadostAsyncAbstractType
    {
        public RosCtiPodleUdajuTypeZadost Zadost { get; set; }
    }

    public class RosCtiPodleUdajuTypeZadost
    {
        public string NazevOsoby { get; set; }
    }

    public class RosCtiPodleUdaju2Type : IszrZadostAsyncAbstractType
    {
        public RosCtiPodleUdaju2TypeZadost Zadost { get; set; }
    }

    public class RosCtiPodleUdaju2TypeZadost
    {
        public string NazevOsoby { get; set; }
    }

    public class RosCtiZmenyType : IszrZadostAsyncAbstractType
    {
        public RosCtiZmenyTypeZadost Zadost { get; set; }
    }

    public class RosCtiZmenyTypeZadost
    {
        public DateTime CasZmenyOd { get; set; }
    }

    public class IszrAsyncOdpovedZFrontyType
    {
        public IszrAsyncOdpovedZFrontyTypeZadost Zadost { get; set; }
    }

    public class IszrAsyncOdpovedZFrontyTypeZadost
    {
        public IszrAsyncOdpovedZFrontyTypeZadostIszrAsyncOdpovedZFrontyData IszrAsyncOdpovedZFrontyData { get; set; }
    }

    public class IszrAsyncOdpovedZFrontyTypeZadostIszrAsyncOdpovedZFrontyData
    {
        public string IszrZadostId { get; set; }
    }

    // ------------------------------------------------------------------ obálka odpovědi a stav
    public class OdpovedInfoType
    {
        public StatusType Status { get; set; }
        public string IszrZadostId { get; set; }
        public DateTime CasOdpovedi { get; set; }
        public string RegOdpovedId { get; set; }
    }

    public class StatusType
    {
        public VysledekKodType VysledekKod { get; set; }
        public StatusTypeVysledekDetail[] VysledekDetail { get; set; }
    }

    public class StatusTypeVysledekDetail
    {
        public VysledekSubKodType VysledekSubKod { get; set; }
        public string VysledekPopis { get; set; }
    }

    public enum VysledekKodType
    {
        OK,
        VAROVANI,
        CHYBA_DATA,
        Item0,
    }

    public enum VysledekSubKodType
    {
        _10,
        _19,
    }

    public class AplikacniStatusType
    {
        public VysledekKodType VysledekKod { get; set; }
        public VysledekDetailType[] VysledekDetail { get; set; }
    }

    public class VysledekDetailType
    {
        public string VysledekSubKod { get; set; }
        public string VysledekPopis { get; set; }
    }

    public class MapaAifoType
    {
        public PrevodAifoType[] Items { get; set; }
    }

    public class PrevodAifoType
    {
        public LokalniAifoType LokalniAifo { get; set; }
        public byte[] GlobalniAifo { get; set; }
    }

    public class LokalniAifoType
    {
        public int Value { get; set; }
    }

    // ------------------------------------------------------------------ RosCtiIco2
    public class RosCtiIco2ResponseType
    {
        public OdpovedInfoType OdpovedInfo { get; set; }
        public RosCtiIco2ResponseTypeRosOdpoved RosOdpoved { get; set; }
        public MapaAifoType MapaAifo { get; set; }
    }

    public class RosCtiIco2ResponseTypeRosOdpoved
    {
        public RosCtiIco2DataResponseType RosCtiIco2DataResponse { get; set; }
    }

    public class RosCtiIco2DataResponseType
    {
        public AplikacniStatusType AplikacniStatus { get; set; }
        public object Item { get; set; }
    }

    public class UdajeZadostiIcoResponseType
    {
    }

    // ------------------------------------------------------------------ RosCtiPodleUdaju
    public class RosCtiPodleUdajuResponseType
    {
        public OdpovedInfoType OdpovedInfo { get; set; }
        public RosCtiPodleUdajuResponseTypeRosOdpoved RosOdpoved { get; set; }
        public MapaAifoType MapaAifo { get; set; }
    }

    public class RosCtiPodleUdajuResponseTypeRosOdpoved
    {
        public RosCtiPodleUdajuDataResponseType RosCtiPodleUdajuDataResponse { get; set; }
    }

    public class RosCtiPodleUdajuDataResponseType
    {
        public AplikacniStatusType AplikacniStatus { get; set; }
        public object[] Items { get; set; }
    }

    // ------------------------------------------------------------------ RosCtiPodleUdaju2
    public class RosCtiPodleUdaju2ResponseType
    {
        public OdpovedInfoType OdpovedInfo { get; set; }
        public RosCtiPodleUdaju2ResponseTypeRosOdpoved RosOdpoved { get; set; }
        public MapaAifoType MapaAifo { get; set; }
    }

    public class RosCtiPodleUdaju2ResponseTypeRosOdpoved
    {
        public RosCtiPodleUdaju2DataResponseType RosCtiPodleUdaju2DataResponse { get; set; }
    }

    public class RosCtiPodleUdaju2DataResponseType
    {
        public AplikacniStatusType AplikacniStatus { get; set; }
        public object[] Items { get; set; }
    }

    // ------------------------------------------------------------------ RosCtiZmeny
    public class RosCtiZmenyResponseType
    {
        public OdpovedInfoType OdpovedInfo { get; set; }
        public RosCtiZmenyResponseTypeRosOdpoved RosOdpoved { get; set; }
    }

    public class RosCtiZmenyResponseTypeRosOdpoved
    {
        public RosCtiZmenyDataResponseType RosCtiZmenyDataResponse { get; set; }
    }

    public class RosCtiZmenyDataResponseType
    {
        public AplikacniStatusType AplikacniStatus { get; set; }
        public RosCtiZmenyDataResponseTypeZmena[] Zmeny { get; set; }
    }

    public class RosCtiZmenyDataResponseTypeZmena
    {
        public int Ico { get; set; }
        public DateTime CasZmeny { get; set; }
        public long IdZmeny { get; set; }
        public RosCtiZmenyDataResponseTypeZmenaTypZmeny TypZmeny { get; set; }
    }

    public enum RosCtiZmenyDataResponseTypeZmenaTypZmeny
    {
        Smazany,
        Neaktualni,
    }

    // ------------------------------------------------------------------ RosCtiSeznamIco (v1)
    public class RosCtiSeznamIcoResponseType
    {
        public OdpovedInfoType OdpovedInfo { get; set; }
        public RosCtiSeznamIcoResponseTypeRosOdpoved RosOdpoved { get; set; }
        public MapaAifoType MapaAifo { get; set; }
    }

    public class RosCtiSeznamIcoResponseTypeRosOdpoved
    {
        public RosCtiSeznamIcoDataResponseType RosCtiSeznamIcoDataResponse { get; set; }
    }

    public class RosCtiSeznamIcoDataResponseType
    {
        public RosCtiSeznamIcoDataResponseTypeNalezeneOsoby NalezeneOsoby { get; set; }
    }

    public class RosCtiSeznamIcoDataResponseTypeNalezeneOsoby
    {
        public object[] Items { get; set; }
    }

    // ------------------------------------------------------------------ RosCtiSeznamIco2
    public class RosCtiSeznamIco2ResponseType
    {
        public OdpovedInfoType OdpovedInfo { get; set; }
        public RosCtiSeznamIco2ResponseTypeRosOdpoved RosOdpoved { get; set; }
        public MapaAifoType MapaAifo { get; set; }
    }

    public class RosCtiSeznamIco2ResponseTypeRosOdpoved
    {
        public RosCtiSeznamIco2DataResponseType RosCtiSeznamIco2DataResponse { get; set; }
    }

    public class RosCtiSeznamIco2DataResponseType
    {
        public AplikacniStatusType AplikacniStatus { get; set; }
        public RosCtiSeznamIco2DataResponseTypeNalezeneOsoby NalezeneOsoby { get; set; }
    }

    public class RosCtiSeznamIco2DataResponseTypeNalezeneOsoby
    {
        public object[] Items { get; set; }
    }

    // ------------------------------------------------------------------ asynchronní odpověď z fronty (rozšíření GINIS)
    public class IszrAsyncOdpovedZFrontyResponseTypeGINIS
    {
        public IszrAsyncOdpovedZFrontyResponseType IszrResult { get; set; }
        public object[] ObjectResults { get; set; }
    }

    public class IszrAsyncOdpovedZFrontyResponseType
    {
        public OdpovedInfoType OdpovedInfo { get; set; }
    }

    // ------------------------------------------------------------------ osoby (Osoba*)
    // Členy se porovnávají jen přes ToString() (GSzrRosCommon.VratStavTypeIszr)
    public enum StavType
    {
        nedefinovany,
        spravny,
        nespravny,
        nespravnyTvar,
    }

    public abstract class OsobaStavResponseAbstractType
    {
        public int Ico { get; set; }
    }

    public abstract class OsobaHrStavResponseAbstractType : OsobaStavResponseAbstractType
    {
    }

    public abstract class OsobaHrStavResponseAbstract2Type : OsobaStavResponseAbstractType
    {
    }

    public class FyzickaOsobaStavResponseType : OsobaStavResponseAbstractType
    {
        public long IdZmeny { get; set; }
        public PravniFormaStavResponseType PravniForma { get; set; }
        public PravniStavStavResponseType PravniStav { get; set; }
        public FoStavType Fo { get; set; }
        public ProvozovnaStavType[] Provozovny { get; set; }
        public DatovaSchrankaStavType1[] DatoveSchranky { get; set; }
        public OsobaAgendyStavResponseType[] OsobyAgendy { get; set; }
    }

    public class FyzickaOsobaHrStavResponseType : OsobaHrStavResponseAbstractType
    {
        public long IdZmeny { get; set; }
        public PravniFormaStavResponseType PravniForma { get; set; }
        public PravniStavStavResponseType PravniStav { get; set; }
        public FoStavType Fo { get; set; }
        public ProvozovnaStavType[] Provozovny { get; set; }
        public DatovaSchrankaStavType1[] DatoveSchranky { get; set; }
        public OsobaAgendyHrStavResponseType[] OsobyAgendy { get; set; }
    }

    public class FyzickaOsobaStavResponse2Type : OsobaHrStavResponseAbstract2Type
    {
        public long IdZmeny { get; set; }
        public PravniFormaStavResponseType PravniForma { get; set; }
        public PravniStavStavResponseType PravniStav { get; set; }
        public FoStav2Type Fo { get; set; }
        public ProvozovnaStavType[] Provozovny { get; set; }
        public DatovaSchrankaStavType1[] DatoveSchranky { get; set; }
        public OsobaAgendyHrStavResponse2Type[] OsobyAgendy { get; set; }
    }

    public class PravnickaOsobaStavResponseType : OsobaStavResponseAbstractType
    {
        public long IdZmeny { get; set; }
        public PravniFormaStavResponseType PravniForma { get; set; }
        public PravniStavStavResponseType PravniStav { get; set; }
        public StatutarniOrganStavType[] StatutarniOrgany { get; set; }
        public ProvozovnaStavType[] Provozovny { get; set; }
        public DatovaSchrankaStavType1[] DatoveSchranky { get; set; }
        public OsobaAgendyStavResponseType OsobaAgendy { get; set; }
    }

    public class PravnickaOsobaHrStavResponseType : OsobaHrStavResponseAbstractType
    {
        public long IdZmeny { get; set; }
        public PravniFormaStavResponseType PravniForma { get; set; }
        public PravniStavStavResponseType PravniStav { get; set; }
        public StatutarniOrganStavType[] StatutarniOrgany { get; set; }
        public ProvozovnaStavType[] Provozovny { get; set; }
        public DatovaSchrankaStavType1[] DatoveSchranky { get; set; }
        public OsobaAgendyHrStavResponseType OsobaAgendy { get; set; }
    }

    public class PravnickaOsobaStavResponse2Type : OsobaHrStavResponseAbstract2Type
    {
        public long IdZmeny { get; set; }
        public PravniFormaStavResponseType PravniForma { get; set; }
        public PravniStavStavResponseType PravniStav { get; set; }
        public StatOrganZastupceStavResponse2Type[] StatutarniOrgany { get; set; }
        public ProvozovnaStavType[] Provozovny { get; set; }
        public DatovaSchrankaStavType1[] DatoveSchranky { get; set; }
        public OsobaAgendyHrStavResponse2Type OsobaAgendy { get; set; }
    }

    public class PravniFormaStavResponseType
    {
        public int KodPravniFormy { get; set; }
        public string NazevPravniFormy { get; set; }
        public StavType stav { get; set; }
        public bool stavSpecified { get; set; }
    }

    public class PravniStavStavResponseType
    {
        public int KodPravnihoStavu { get; set; }
        public string NazevPravnihoStavu { get; set; }
        public StavType stav { get; set; }
        public bool stavSpecified { get; set; }
    }

    public class FoStavType
    {
        public object Item { get; set; }
        public StavType stav { get; set; }
        public bool stavSpecified { get; set; }
    }

    public class FoStav2Type : FoStavType
    {
    }

    public class FoType
    {
        public object Item { get; set; }
    }

    public class FoAngazovaneOsobyStav2Type
    {
        public object Item { get; set; }
    }

    public class FoTextemPobytType
    {
        public string FoTextem { get; set; }
        public AdresaType AdresaPobytu { get; set; }
    }

    public class NazevAdresaType
    {
        public string Nazev { get; set; }
        public AdresaType Adresa { get; set; }
    }

    // Adresa: Item = int (kód adresního místa) nebo string (adresa textem)
    public class AdresaType
    {
        public object Item { get; set; }
    }

    // Adresa se stavem údaje
    public class AdresaStavType
    {
        public object Item { get; set; }
        public StavType stav { get; set; }
        public bool stavSpecified { get; set; }
    }

    // Text se stavem údaje
    public class StringStavType
    {
        public string Value { get; set; }
        public StavType stav { get; set; }
        public bool stavSpecified { get; set; }
    }

    // Datum se stavem údaje
    public class DatumStavType
    {
        public DateTime Value { get; set; }
        public StavType stav { get; set; }
        public bool stavSpecified { get; set; }
    }

    public class StatutarniOrganStavType
    {
        public object Item { get; set; }
        public StavType stav { get; set; }
        public bool stavSpecified { get; set; }
    }

    public class StatOrganZastupceStavResponse2Type
    {
        public object[] Items { get; set; }
        public StavType stav { get; set; }
        public bool stavSpecified { get; set; }
    }

    public class ProvozovnaStavType
    {
        public long Icp { get; set; }
        public DatumStavType DatumZahajeniCinnosti { get; set; }
        public DatumStavType DatumUkonceniCinnosti { get; set; }
        public AdresaStavType AdresaProvozovny { get; set; }
    }

    public class DatovaSchrankaStavType1
    {
        public string Value { get; set; }
        public int typ { get; set; }
        public StavType stav { get; set; }
        public bool stavSpecified { get; set; }
    }

    public class OsobaAgendyStavResponseType
    {
        public string KodAgendy { get; set; }
        public string KodOvm { get; set; }
        public StringStavType NazevOsoby { get; set; }
        public DatumStavType DatumVznikuOpravneni { get; set; }
        public DatumStavType DatumZanikuOpravneni { get; set; }
        public AdresaStavType AdresaSidla { get; set; }
    }

    public class OsobaAgendyHrStavResponseType
    {
        public string KodAgendy { get; set; }
        public string KodOvm { get; set; }
        public StringStavType NazevOsoby { get; set; }
        public DatumStavType DatumVznikuOpravneni { get; set; }
        public DatumStavType DatumZanikuOpravneni { get; set; }
        public AdresaStavType AdresaSidla { get; set; }
    }

    public class OsobaAgendyHrStavResponse2Type : OsobaAgendyHrStavResponseType
    {
    }
}
