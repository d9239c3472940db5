/*
 * Holds in-memory ROS person data and stored asynchronous request rows. GRosDataSet registers its
 * thirteen tables in Tables at construction and merges whole sets into itself. GSzrsascDataSet
 * holds the single szrsasc table and reads its rows through SzrsascRow wrappers, which convert
 * column values to G types on demand.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.General;

namespace Telvovio.SzrRos.Interface
{
    /// <summary>
    /// Uložená data osob ROS; tabulky mají klíče jako v databázi, Merge tedy řádky neopakuje
    /// </summary>
    public class GRosDataSet : DataSet
    {
        /// <summary>
        /// The arguments after the table name are the key columns named in the class summary;
        /// Szrsoag, for example, uses three.
        /// </summary>
        public GDataTable Szrsoso { get; } = new GDataTable("szrsoso", "ico");
        public GDataTable Szrsosa { get; } = new GDataTable("szrsosa", "ico", "aifo");
        public GDataTable Szrsost { get; } = new GDataTable("szrsost", "ico");
        public GDataTable Szrspro { get; } = new GDataTable("szrspro", "icp");
        public GDataTable Szrsosn { get; } = new GDataTable("szrsosn");
        public GDataTable Szrsoss { get; } = new GDataTable("szrsoss", "ico", "osoba_ico");
        public GDataTable Szrsosf { get; } = new GDataTable("szrsosf", "ico", "aifo");
        public GDataTable Szrsdas { get; } = new GDataTable("szrsdas", "ico", "id_ds");
        public GDataTable Szrsoag { get; } = new GDataTable("szrsoag", "ico", "kod_agendy", "kod_ovm");
        public GDataTable Szrszos { get; } = new GDataTable("szrszos", "ico", "id_zmeny");
        public GDataTable Szrsprs { get; } = new GDataTable("szrsprs", "kod_pravniho_stavu");
        public GDataTable Szrsprf { get; } = new GDataTable("szrsprf", "kod_pravni_formy");
        public GDataTable Szrctds { get; } = new GDataTable("szrctds", "typ_dat_schranky");

        public GRosDataSet()
        {
            // A table left out of this array would be ignored by Merge and by lookups through
            // Tables.
            Tables.AddRange(new DataTable[] { Szrsoso, Szrsosa, Szrsost, Szrspro, Szrsosn, Szrsoss, Szrsosf, Szrsdas, Szrsoag, Szrszos, Szrsprs, Szrsprf, Szrctds });
        }

        /// <summary>Připojí data další sady i s klíči tabulek</summary>
        public void Merge(GRosDataSet dataSet)
        {
            // With preserveChanges false, incoming values overwrite rows whose keys match.
            // AddWithKey adds any missing tables or columns together with their key information.
            Merge(dataSet, false, MissingSchemaAction.AddWithKey);
        }
    }

    /// <summary>
    /// Uložené asynchronní požadavky (vas.szrsasc)
    /// </summary>
    public class GSzrsascDataSet : DataSet
    {
        public SzrsascDataTable Szrsasc { get; } = new SzrsascDataTable();

        public GSzrsascDataSet()
        {
            Tables.Add(Szrsasc);
        }

        public class SzrsascDataTable : GDataTable
        {
            public SzrsascDataTable() : base("szrsasc", "iszr_zadost_id")
            {
            }

            public int Count => base.Rows.Count;

            /// <summary>
            /// Hides DataTable.Rows and builds a new wrapper list on every access, so changing that
            /// list does not change the table.
            /// </summary>
            public new IList<SzrsascRow> Rows => base.Rows.Cast<DataRow>().Select(r => new SzrsascRow(r)).ToList();
        }

        /// <summary>Řádek požadavku se sloupci jako typy G</summary>
        public class SzrsascRow
        {
            private readonly DataRow radek;

            internal SzrsascRow(DataRow radek)
            {
                this.radek = radek;
            }

            /// <summary>
            /// Fills the given instance from the column, passing null for DBNull, and returns it;
            /// every property read goes back to the row.
            /// </summary>
            private T Hodnota<T>(string sloupec, T hodnota) where T : IGDbType
            {
                hodnota.SetDbValue(radek.IsNull(sloupec) ? null : radek[sloupec]);
                return hodnota;
            }

            public GString ovm => Hodnota("ovm", GString.Null);
            public GInt32 ais => Hodnota("ais", GInt32.Null);
            public GString agenda => Hodnota("agenda", GString.Null);
            public GString agendova_role => Hodnota("agendova_role", GString.Null);
            public GString duvod_ucel => Hodnota("duvod_ucel", GString.Null);
        }
    }
}
