// Náhrada (stand-in) aplikačního serveru: sezení nad PostgreSQL (Npgsql), transakce, buildery SQL, protokol, log.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;
using Telvovio.General;

namespace Telvovio.General.ApplicationServer
{
    /// <summary>
    /// Sezení: připojení k databázi, otevřené transakce a přihlášený uživatel
    /// </summary>
    internal class GSezeni
    {
        public string ConnectionString = Environment.GetEnvironmentVariable("ROS_DB") ?? "Host=localhost;Database=ros;Username=ros;Password=ros";
        public GSessionInfo Info = new GSessionInfo();
        public readonly Stack<(NpgsqlConnection Spojeni, NpgsqlTransaction Transakce)> Transakce = new();
        private NpgsqlConnection spojeni;

        /// <summary>Spojení poslední otevřené transakce, jinak spojení sezení (bez transakce)</summary>
        public NpgsqlConnection Spojeni
        {
            get
            {
                if (Transakce.Count > 0)
                {
                    return Transakce.Peek().Spojeni;
                }
                if (spojeni == null)
                {
                    spojeni = new NpgsqlConnection(ConnectionString);
                    spojeni.Open();
                }
                return spojeni;
            }
        }

        /// <summary>Příkaz s parametry "?" (v pořadí) nebo ":jmeno"</summary>
        public NpgsqlCommand Prikaz(string sql, IEnumerable<IGDbType> parametry)
        {
            int poradi = 0;
            var prikaz = new NpgsqlCommand(Regex.Replace(sql, @"\?", m => "$" + ++poradi), Spojeni);
            foreach (IGDbType parametr in parametry ?? Enumerable.Empty<IGDbType>())
            {
                prikaz.Parameters.Add(new NpgsqlParameter { Value = parametr?.DbValue ?? DBNull.Value });
            }
            return prikaz;
        }
    }

    /// <summary>
    /// Základ serverů aplikační logiky
    /// </summary>
    public class GAppLogic
    {
        private GSezeni sezeni = new GSezeni();

        /// <summary>Hostitel nastaví sezení: připojení k databázi, uživatele a pracoviště</summary>
        public void NastavSezeni(string connectionString, string ixsFun, string ixsLpc)
        {
            sezeni = new GSezeni { ConnectionString = connectionString ?? sezeni.ConnectionString };
            sezeni.Info.IxsFun = ixsFun;
            sezeni.Info.IxsLpc = ixsLpc;
        }

        protected GDatabase Database => new GDatabase(sezeni);
        protected GServerContext ServerContext => new GServerContext(Database);
        protected GSessionInfo SessionInfo => sezeni.Info;

        /// <summary>Otevře transakci na vlastním spojení</summary>
        protected void ReinitServerContext()
        {
            var spojeni = new NpgsqlConnection(sezeni.ConnectionString);
            spojeni.Open();
            sezeni.Transakce.Push((spojeni, spojeni.BeginTransaction()));
        }

        /// <summary>Uzavře spojení transakce (nepotvrzené se odvolá) a vrátí se ke spojení sezení</summary>
        protected void CondDbDisconnect()
        {
            var (spojeni, transakce) = sezeni.Transakce.Pop();
            transakce.Dispose();
            spojeni.Dispose();
        }

        protected void Commit() => sezeni.Transakce.Peek().Transakce.Commit();
        protected void Rollback() => sezeni.Transakce.Peek().Transakce.Rollback();

        protected Exception GetUnexpectedException(Exception exception) => new GException(0, 0, exception);

        /// <summary>Vytvoří server se stejným sezením</summary>
        protected T CreateServer<T>(object context = null)
        {
            T server = Activator.CreateInstance<T>();
            if (server is GAppLogic appLogic)
            {
                appLogic.sezeni = sezeni;
            }
            return server;
        }

        /// <summary>Naplní tabulku výsledkem dotazu; select končí "WHERE ", prázdná podmínka je neutrální</summary>
        protected void FillDataTable(GDataTable table, string select, GWhereBuilder where, string orderBy)
        {
            using (var prikaz = sezeni.Prikaz(select + where.Sql + " " + orderBy, where.Parametry))
            using (var cteni = prikaz.ExecuteReader())
            {
                table.Load(cteni);
            }
            if (table.PrimaryKey.Length == 0 && table.Klic.Length > 0)
            {
                table.PrimaryKey = table.Klic.Select(k => table.Columns[k]).ToArray();
            }
        }
    }

    public class GDatabase
    {
        internal readonly GSezeni Sezeni;

        internal GDatabase(GSezeni sezeni)
        {
            Sezeni = sezeni;
        }

        public GDatabaseSql SQL => new GDatabaseSql(Sezeni);

        /// <summary>Počet z dotazu; parametry ":jmeno" z vlastností objektu</summary>
        public int DbSelectCount(int errorCode, string sql, object parameters)
        {
            using (var prikaz = new NpgsqlCommand(sql, Sezeni.Spojeni))
            {
                foreach (var vlastnost in parameters.GetType().GetProperties())
                {
                    object hodnota = vlastnost.GetValue(parameters);
                    prikaz.Parameters.AddWithValue(vlastnost.Name, (hodnota is IGDbType g ? g.DbValue : hodnota) ?? DBNull.Value);
                }
                return Convert.ToInt32(prikaz.ExecuteScalar());
            }
        }
    }

    public class GDatabaseSql
    {
        private readonly GSezeni sezeni;

        internal GDatabaseSql(GSezeni sezeni)
        {
            this.sezeni = sezeni;
        }

        /// <summary>Naplní výsledky z prvního řádku; true, když řádek přišel</summary>
        public bool SelectImmediate(string sql, IGDbType[] parameters, IGDbType[] results)
        {
            using (var prikaz = sezeni.Prikaz(sql, parameters))
            using (var cteni = prikaz.ExecuteReader())
            {
                if (!cteni.Read())
                {
                    return false;
                }
                for (int i = 0; i < results.Length; i++)
                {
                    results[i].SetDbValue(cteni.IsDBNull(i) ? null : cteni.GetValue(i));
                }
                return true;
            }
        }

        public void Execute(string sql, IGDbType[] parameters)
        {
            using (var prikaz = sezeni.Prikaz(sql, parameters))
            {
                prikaz.ExecuteNonQuery();
            }
        }
    }

    public class GServerContext
    {
        private readonly GDatabase database;

        internal GServerContext(GDatabase database)
        {
            this.database = database;
        }

        public GConfiguration GetConfiguration() => new GConfiguration(database);
    }

    public class GConfiguration
    {
        private readonly GDatabase database;

        internal GConfiguration(GDatabase database)
        {
            this.database = database;
        }

        /// <summary>Parametr databáze (tabulka vas.ginpar), jinak výchozí hodnota</summary>
        public string GetDatabaseParameter(string name, string defaultValue)
        {
            var hodnota = new GString((ushort)2000);
            return database.SQL.SelectImmediate("SELECT hodnota FROM vas.ginpar WHERE nazev = ?", new IGDbType[] { new GString(name) }, new IGDbType[] { hodnota })
                ? hodnota.ToString() : defaultValue;
        }
    }

    public class GSessionInfo
    {
        public GString IxsFun { get; internal set; } = GString.Null;
        public string IxsLpc { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class GTransactionExceptionAttribute : Attribute
    {
        public GTransactionExceptionAttribute(int messageCode, int detailCode, Type exceptionType)
        {
        }
    }

    /// <summary>
    /// Skládá INSERT / UPDATE do tabulky vas.&lt;tabulka&gt;
    /// </summary>
    public class GInsertUpdateBuilder
    {
        private readonly List<(string Sloupec, IGDbType Hodnota)> klice = new();
        private readonly List<(string Sloupec, IGDbType Hodnota)> hodnoty = new();
        private bool dz;
        private GInt16 aktivitaDz;

        public void AddKey(string column, IGDbType value) => klice.Add((column, value));
        public void Add(string column, IGDbType value) => hodnoty.Add((column, value));

        /// <summary>Datum a autor změny, aktivita je-li zadána</summary>
        public void AddDZ(GInt16 aktivita = null)
        {
            dz = true;
            aktivitaDz = aktivita;
        }

        private List<(string Sloupec, IGDbType Hodnota)> Hodnoty(GDatabase database)
        {
            var vse = new List<(string Sloupec, IGDbType Hodnota)>(hodnoty);
            if (dz)
            {
                vse.Add(("dat_zmena", new GDateTime(DateTime.Now)));
                vse.Add(("zmenu_prov", database.Sezeni.Info.IxsFun));
                if (aktivitaDz != null)
                {
                    vse.Add(("aktivita", aktivitaDz));
                }
            }
            return vse;
        }

        public void RunInsert(GDatabase database, string table, bool flag)
        {
            var vse = klice.Concat(Hodnoty(database)).ToList();
            database.SQL.Execute("INSERT INTO vas." + table + " (" + string.Join(", ", vse.Select(s => s.Sloupec)) + ") VALUES ("
                + string.Join(", ", vse.Select(s => "?")) + ")", vse.Select(s => s.Hodnota).ToArray());
        }

        /// <summary>UPDATE podle klíčů; vrací počet změněných řádků</summary>
        private int Update(GDatabase database, string table)
        {
            var vse = Hodnoty(database);
            using (var prikaz = database.Sezeni.Prikaz("UPDATE vas." + table + " SET " + string.Join(", ", vse.Select(s => s.Sloupec + " = ?"))
                + " WHERE " + string.Join(" AND ", klice.Select(k => k.Sloupec + " = ?")), vse.Concat(klice).Select(s => s.Hodnota)))
            {
                return prikaz.ExecuteNonQuery();
            }
        }

        public void RunUpdate(GDatabase database, string table, bool flag1, bool flag2) => Update(database, table);

        /// <summary>UPDATE podle klíčů, jinak INSERT</summary>
        public void RunInsertOrUpdate(GDatabase database, string table, bool flag)
        {
            if (Update(database, table) == 0)
            {
                RunInsert(database, table, flag);
            }
        }
    }

    public enum OperatorEnum
    {
        EQ,
        GTEQ,
    }

    /// <summary>
    /// Podmínka WHERE z podmínek spojených AND
    /// </summary>
    public class GWhereBuilder
    {
        private readonly List<string> podminky = new();
        internal readonly List<IGDbType> Parametry = new();

        public void Add(string column, OperatorEnum op, IGDbType value)
        {
            podminky.Add(column + (op == OperatorEnum.EQ ? " = ?" : " >= ?"));
            Parametry.Add(value);
        }

        public void Clear()
        {
            podminky.Clear();
            Parametry.Clear();
        }

        internal string Sql => podminky.Count == 0 ? "1 = 1" : string.Join(" AND ", podminky);
    }

    /// <summary>
    /// Protokol transakcí: záznam s položkami v tabulkách vas.ginprot a vas.ginprotp
    /// </summary>
    public class GTransactionProtocol : GAppLogic
    {
        public void Write(GString klic, GString text, GInt16 ktgEvn, GInt16 uroven, GInt16 zavaznost, GInt16 aplikace,
                          GString dlouhyText, string poznamka, GTransactionProtocolItem[] polozky, bool okamzite)
        {
            var id = new GInt32();
            Database.SQL.SelectImmediate("INSERT INTO vas.ginprot (klic, text, ktg_evn, uroven, zavaznost, aplikace, dlouhy_text, poznamka, dat_zmena, zmenu_prov) "
                + "VALUES (?, ?, ?, ?, ?, ?, ?, ?, LOCALTIMESTAMP, ?) RETURNING id",
                new IGDbType[] { klic, text, ktgEvn, uroven, zavaznost, aplikace, dlouhyText, new GString(poznamka), SessionInfo.IxsFun }, new IGDbType[] { id });
            foreach (GTransactionProtocolItem polozka in polozky)
            {
                Database.SQL.Execute("INSERT INTO vas.ginprotp (id_prot, klic, popis, hodnota, hodnota_txt, typ) VALUES (?, ?, ?, ?, ?, ?)",
                    new IGDbType[] { id, new GString(polozka.Klic), new GString(polozka.Popis), new GString(polozka.Hodnota), new GString(polozka.HodnotaTxt), new GInt16(polozka.Typ) });
            }
        }
    }

    public class GTransactionProtocolItem
    {
        internal readonly string Klic, Popis, Hodnota, HodnotaTxt;
        internal readonly short Typ;

        public GTransactionProtocolItem(string key, string caption, string value, string valueText, short type)
        {
            (Klic, Popis, Hodnota, HodnotaTxt, Typ) = (key, caption, value, valueText, type);
        }
    }
}

namespace Telvovio.Gin.Server
{
    /// <summary>
    /// Log workflow: řádek do trasování
    /// </summary>
    public class GWflLog
    {
        public void Log(object sender, string message) => Trace.WriteLine(sender?.GetType().Name + ": " + message);
    }
}

namespace Database
{
    public static class DBConst
    {
        public static string Sysdate => "LOCALTIMESTAMP";
    }
}
