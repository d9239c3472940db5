/*
 * Base class that gives each test an emptied vas schema, agenda A1046 with its data item list and
 * a service object configured like a host. It also provides small SQL helpers that open a fresh
 * connection to the ROS_DB database for each call. Tests are not run in parallel because they all
 * truncate and fill this one shared database.
 */
using System;
using System.Data;
using System.IO;
using Npgsql;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRos.Server;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Telvovio.SzrRos.Tests
{
    /// <summary>
    /// Prostředí testu: čistá databáze (ROS_DB), agenda se seznamem údajů ROS, služby nastavené jako u hostitele
    /// </summary>
    public abstract class Prostredi
    {
        protected const string Agenda = "A1046";
        /// <summary>
        /// A new temporary folder per test object serves as the service queue; every service made
        /// by Sluzby within one test shares it.
        /// </summary>
        protected readonly string Fronta = Directory.CreateTempSubdirectory("ros").FullName;

        protected Prostredi()
        {
            // Truncates every vas table except those whose name starts with szrc, cascading to
            // dependent tables.
            Sql("DO $$ DECLARE t text; BEGIN FOR t IN SELECT tablename FROM pg_tables WHERE schemaname = 'vas' AND tablename NOT LIKE 'szrc%' "
                + "LOOP EXECUTE 'TRUNCATE vas.' || t || ' CASCADE'; END LOOP; END $$");
            Sql("INSERT INTO vas.szrsage VALUES ('A1046', 100, 'E01 E02 E29')");
        }

        /// <summary>Služby se sezením a konfigurací ISZR</summary>
        protected GRosServices Sluzby(bool synchronne = true, string role = "CR1")
        {
            var sluzby = new GRosServices();
            sluzby.NastavSezeni(null, "0000SZ00007", "LPC01");
            sluzby.SetConfig(new ISZRConfiguration
            {
                ISZR_ZadostInfoIszr = new ZadostInfoType { Agenda = Agenda, AgendovaRole = role, Ovm = "00064581", Ais = 1234, Uzivatel = "tester", DuvodUcel = "kontrola", AgendaZadostId = "Z1" },
                WS_SyncMode = synchronne,
                RegistrSoubor = Path.Combine(AppContext.BaseDirectory, "registr.xml"),
                FrontaSlozka = Fronta,
            });
            return sluzby;
        }

        protected static RosCtiIco2Type PodleIco(int ico) => new RosCtiIco2Type { Zadost = new RosCtiIco2TypeZadost { Ico = ico } };

        /// <summary>První hodnota dotazu</summary>
        protected static object Sql(string sql)
        {
            // Each call opens its own connection; ExecuteScalar gives null when there is no row
            // and DBNull for an SQL NULL.
            using var spojeni = new NpgsqlConnection(Environment.GetEnvironmentVariable("ROS_DB"));
            spojeni.Open();
            using var prikaz = new NpgsqlCommand(sql, spojeni);
            return prikaz.ExecuteScalar();
        }

        protected static DataRow[] Radky(DataTable tabulka) => tabulka.Select();

        /// <summary>
        /// count(*) is a bigint, hence the conversion to long; the default condition counts every
        /// row.
        /// </summary>
        protected static long Pocet(string tabulka, string podminka = "true") => Convert.ToInt64(Sql($"SELECT count(*) FROM vas.{tabulka} WHERE {podminka}"));
    }
}
