// Start: dělá za aplikační server jeho část – vytvoří GRosServices, dá mu sezení a konfiguraci ISZR a zavolá jednu službu
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using Telvovio.General;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRos.Interface;
using Telvovio.SzrRos.Server;

// Usage text, printed to standard error on every path that ends with exit code 2: an invalid
// ROS_SYNC, an unknown service name, a wrong argument count, and a FormatException from parsing.
const string Pouziti = "použití: SLUZBA ARGUMENTY… (RosCtiIco2Data ICO | RosCtiSeznamIco2Data ICO… | RosCtiPodleUdajuData NAZEV | RosCtiPodleUdaju2Data NAZEV"
    + " | RosCtiZmeny CAS | IszrAsyncOdpovedZFrontyData ID | RosVratDataZDatabaze ICO… | RosVratZmenyZDatabaze CAS | RosNactiZmenenaIco CAS"
    + " | RosKontrolaIcoVDb ICO | NactiAsyncPozadavek ID | VratAktivituAgendy AGENDA | VratSeznamUdajuRos AGENDA | VratSeznamUdajuRosDleRole AGENDA ROLE)";

// Nastavení ze souboru ve složce startu (v ní dotnet run běží, viz Example.csproj); asynchronní režim lze přepnout proměnnou ROS_SYNC (true/false)
Nastaveni nastaveni = JsonSerializer.Deserialize<Nastaveni>(File.ReadAllText("nastaveni.json"));
string rosSync = Environment.GetEnvironmentVariable("ROS_SYNC");
bool syncMode = nastaveni.SyncMode;
// syncMode starts with the file value because it is replaced only when ROS_SYNC is set.
// bool.TryParse accepts only true or false, in any case. For example, ROS_SYNC=FALSE gives false,
// while ROS_SYNC=0 fails and ends with the usage text.
if (rosSync != null && !bool.TryParse(rosSync, out syncMode))
{
    Console.Error.WriteLine(Pouziti);
    return 2;
}

// Hostitel: vytvoří služby, dá jim sezení (připojení z ROS_DB, jinak výchozí) a konfiguraci ISZR
var server = new GRosServices();
// ROS_DB is passed exactly as read, so an unset variable passes null and NastavSezeni decides
// which connection to use.
server.NastavSezeni(Environment.GetEnvironmentVariable("ROS_DB"), nastaveni.IxsFun, nastaveni.IxsLpc);
IGRosServices sluzby = server;
// The configuration is set before any service in the switch runs. Path.GetFullPath resolves
// relative paths against the current directory at start, and it throws ArgumentNullException if
// the setting is missing from the file.
sluzby.SetConfig(new ISZRConfiguration
{
    ISZR_ZadostInfoIszr = nastaveni.ZadostInfo,
    WS_SyncMode = syncMode,
    RegistrSoubor = Path.GetFullPath(nastaveni.RegistrSoubor),
    FrontaSlozka = Path.GetFullPath(nastaveni.FrontaSlozka),
});

// With no arguments, sluzba is null, matches no case and falls to default. v holds everything
// after the service name.
string sluzba = args.FirstOrDefault();
string[] v = args.Skip(1).ToArray();
// Only FormatException (from int.Parse or DateTime.Parse) and GException are caught here, with
// exit codes 2 and 1. Any other exception leaves the program unhandled.
try
{
    // info and status are shared by every case that has out parameters, and each such call assigns
    // them before VypisOdpoved reads them.
    OdpovedInfoType info;
    AplikacniStatusType status;
    // The when guards check the argument count, so a known name with the wrong count falls to
    // default. For example, RosCtiIco2Data 1 2 prints the usage text and returns 2.
    switch (sluzba)
    {
        case "RosCtiIco2Data" when v.Length == 1:
            Vypis(sluzby.RosCtiIco2Data(new RosCtiIco2Type { Zadost = new RosCtiIco2TypeZadost { Ico = int.Parse(v[0]) } }, out info, out status));
            VypisOdpoved(info, status);
            break;
        case "RosCtiSeznamIco2Data" when v.Length >= 1:
            // ToArray parses every ICO before the call, so a single bad value stops the run before
            // any request is made.
            Vypis(sluzby.RosCtiSeznamIco2Data(new RosCtiSeznamIco2Type { Zadost = new RosCtiSeznamIco2TypeZadost { Ico = v.Select(int.Parse).ToArray() } }, out info, out status));
            VypisOdpoved(info, status);
            break;
        case "RosCtiPodleUdajuData" when v.Length == 1:
            Vypis(sluzby.RosCtiPodleUdajuData(new RosCtiPodleUdajuType { Zadost = new RosCtiPodleUdajuTypeZadost { NazevOsoby = v[0] } }, out info, out status));
            VypisOdpoved(info, status);
            break;
        case "RosCtiPodleUdaju2Data" when v.Length == 1:
            Vypis(sluzby.RosCtiPodleUdaju2Data(new RosCtiPodleUdaju2Type { Zadost = new RosCtiPodleUdaju2TypeZadost { NazevOsoby = v[0] } }, out info, out status));
            VypisOdpoved(info, status);
            break;
        case "RosCtiZmeny" when v.Length == 1:
            RosCtiZmenyResponseType zmeny = sluzby.RosCtiZmeny(new RosCtiZmenyType { Zadost = new RosCtiZmenyTypeZadost { CasZmenyOd = Cas(v[0]) } });
            // RosCtiZmeny returns a response object instead of a DataSet with out parameters, so
            // its status is read from the nested reply, and a null at any level prints an empty
            // field.
            VypisOdpoved(zmeny.OdpovedInfo, zmeny.RosOdpoved?.RosCtiZmenyDataResponse?.AplikacniStatus);
            // The ?? [] makes the loop run zero times when the reply or its list of changes is
            // missing.
            foreach (RosCtiZmenyDataResponseTypeZmena z in zmeny.RosOdpoved?.RosCtiZmenyDataResponse?.Zmeny ?? [])
            {
                Console.WriteLine($"zmena ico={z.Ico} idZmeny={z.IdZmeny} typ={z.TypZmeny} cas={z.CasZmeny:s}");
            }
            break;
        case "IszrAsyncOdpovedZFrontyData" when v.Length == 1:
            Vypis(sluzby.IszrAsyncOdpovedZFrontyData(v[0], out info, out status));
            VypisOdpoved(info, status);
            break;
        case "RosVratDataZDatabaze" when v.Length >= 1:
            // Each ICO is parsed to int and converted to GInt32 by its implicit conversion,
            // because this service takes GInt32 values.
            Vypis(sluzby.RosVratDataZDatabaze(v.Select(i => (GInt32)int.Parse(i)).ToArray()));
            break;
        case "RosVratZmenyZDatabaze" when v.Length == 1:
            Vypis(sluzby.RosVratZmenyZDatabaze(Cas(v[0])));
            break;
        case "RosNactiZmenenaIco" when v.Length == 1:
            Vypis(sluzby.RosNactiZmenenaIco(Cas(v[0])));
            break;
        case "RosKontrolaIcoVDb" when v.Length == 1:
            GDateTime casOdpovedi = new GDateTime();
            // casOdpovedi is passed by ref so the service can fill in the response time, which is
            // printed after the result.
            bool ulozena = sluzby.RosKontrolaIcoVDb(int.Parse(v[0]), ref casOdpovedi);
            Console.WriteLine($"vysledek={ulozena} casOdpovedi={casOdpovedi}");
            break;
        case "NactiAsyncPozadavek" when v.Length == 1:
            Vypis(sluzby.NactiAsyncPozadavek(v[0]));
            break;
        case "VratAktivituAgendy" when v.Length == 1:
            // String concatenation turns a null result into an empty value, printing vysledek=
            // alone.
            Console.WriteLine("vysledek=" + sluzby.VratAktivituAgendy(v[0]));
            break;
        case "VratSeznamUdajuRos" when v.Length == 1:
            Console.WriteLine("vysledek=" + sluzby.VratSeznamUdajuRos(v[0]));
            break;
        case "VratSeznamUdajuRosDleRole" when v.Length == 2:
            Console.WriteLine("vysledek=" + sluzby.VratSeznamUdajuRosDleRole(v[0], v[1]));
            break;
        default:
            Console.Error.WriteLine(Pouziti);
            return 2;
    }
    // ErrInfoTxt is checked only after a case has completed, and it goes to standard output. The
    // exit code is still 0.
    if (!string.IsNullOrEmpty(sluzby.ErrInfoTxt))
    {
        Console.WriteLine("ErrInfoTxt=" + sluzby.ErrInfoTxt);
    }
    return 0;
}
catch (FormatException)
{
    Console.Error.WriteLine(Pouziti);
    return 2;
}
catch (GException e)
{
    Console.Error.WriteLine(e.Message);
    return 1;
}

// Čas z příkazové řádky v ISO tvaru (2026-01-01T00:00:00)
static DateTime Cas(string text)
{
    // InvariantCulture fixes the format regardless of system culture. A date without a time, such
    // as 2026-01-01, gives midnight. A trailing Z or offset makes DateTime.Parse convert the value
    // to local time.
    return DateTime.Parse(text, CultureInfo.InvariantCulture);
}

// Neprázdné tabulky datové sady: název, pak řádky sloupec=hodnota (bez prázdných hodnot)
static void Vypis(DataSet data)
{
    // A null DataSet would throw here. Tables with no rows are skipped entirely.
    foreach (DataTable tabulka in data.Tables.Cast<DataTable>().Where(t => t.Rows.Count > 0))
    {
        Console.WriteLine(tabulka.TableName);
        foreach (DataRow radek in tabulka.Rows)
        {
            // Columns print in table order and DBNull values are omitted, so a row with ico=1 and
            // an empty nazev prints as "  ico=1". Values are not quoted, so spaces inside a value
            // are not marked.
            Console.WriteLine("  " + string.Join(" ", tabulka.Columns.Cast<DataColumn>()
                .Where(s => !radek.IsNull(s))
                .Select(s => s.ColumnName + "=" + Hodnota(radek[s]))));
        }
    }
}

// Hodnota sloupce; data a časy v ISO tvaru
static string Hodnota(object hodnota)
{
    // Format "s" gives 2026-01-01T00:00:00 with no fraction or zone, and "o" on DateOnly gives
    // 2026-01-01. Other values use invariant culture, so decimal 1.5 prints as 1.5 even under
    // Czech culture.
    return hodnota switch
    {
        DateTime cas => cas.ToString("s"),
        DateOnly datum => datum.ToString("o"),
        _ => Convert.ToString(hodnota, CultureInfo.InvariantCulture),
    };
}

// Výsledek odpovědi ISZR, aplikační stav a id žádosti
static void VypisOdpoved(OdpovedInfoType info, AplikacniStatusType status)
{
    // Every access is null-conditional, so missing parts print as empty values, for example
    // "vysledekKod= aplikacniStatus=OK IszrZadostId=".
    Console.WriteLine($"vysledekKod={info?.Status?.VysledekKod} aplikacniStatus={status?.VysledekKod} IszrZadostId={info?.IszrZadostId}");
}

// Nastavení startu (nastaveni.json)
internal class Nastaveni
{
    /// <summary>
    /// JsonSerializer with default options matches property names case-sensitively. A missing or
    /// differently cased name leaves the property null, or false for SyncMode.
    /// </summary>
    public string IxsFun { get; set; }
    public string IxsLpc { get; set; }
    // Identita žádostí ISZR: OVM, AIS, agenda, agendová role, uživatel, důvod a účel
    public ZadostInfoType ZadostInfo { get; set; }
    public bool SyncMode { get; set; }
    /// <summary>
    /// Both paths may be relative. They are made absolute at start against the directory the
    /// program runs in.
    /// </summary>
    public string RegistrSoubor { get; set; }
    public string FrontaSlozka { get; set; }
}
