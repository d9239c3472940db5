/*
 * Defines fixed keys that name the vas.szrsasc columns used when saving an asynchronous request,
 * plus an enum of ROS table names.
 */
namespace Telvovio.SzrRos.Interface
{
    /// <summary>
    /// Klíče parametrů pro uložení asynchronního požadavku; ToString() je sloupec vas.szrsasc, do kterého hodnota patří
    /// </summary>
    public sealed class ParametryAsyncUlozeni
    {
        /// <summary>
        /// The private constructor limits instances to these eight, and with no Equals override,
        /// dictionary lookups match by reference. Field names differ from column names:
        /// AgendaCislo, for example, stores into typ_sluzby.
        /// </summary>
        public static readonly ParametryAsyncUlozeni AgendaCislo = new ParametryAsyncUlozeni("typ_sluzby");
        public static readonly ParametryAsyncUlozeni IszrZadostId = new ParametryAsyncUlozeni("ixs_esu");
        public static readonly ParametryAsyncUlozeni GAD_XmlAsyncRes = new ParametryAsyncUlozeni("cas_cekani");
        public static readonly ParametryAsyncUlozeni GAD_xmlRes_rozsah = new ParametryAsyncUlozeni("ais");
        public static readonly ParametryAsyncUlozeni GAD_SaveAgenda = new ParametryAsyncUlozeni("agenda");
        public static readonly ParametryAsyncUlozeni GAD_SaveOvm = new ParametryAsyncUlozeni("ovm");
        public static readonly ParametryAsyncUlozeni GAD_SaveAgendovyRole = new ParametryAsyncUlozeni("agendova_role");
        public static readonly ParametryAsyncUlozeni GAD_SaveDucel = new ParametryAsyncUlozeni("duvod_ucel");

        private readonly string sloupec;

        private ParametryAsyncUlozeni(string sloupec)
        {
            this.sloupec = sloupec;
        }

        public override string ToString() => sloupec;
    }

    public static class DB_ROS
    {
        /// <summary>Tabulky ROS</summary>
        public enum GRosTables
        {
            /// <summary>
            /// Values follow declaration order (szrloag 0, szrsoag 1, szrsasc 2), so inserting or
            /// reordering members changes their numbers.
            /// </summary>
            szrloag,
            szrsoag,
            szrsasc,
        }
    }
}
