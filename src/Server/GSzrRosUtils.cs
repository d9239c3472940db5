/*
 * Builds short one-line texts from ISZR requests, responses and statuses, returning an empty
 * string for null input.
 */
using System.Linq;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRos.Server
{
    /// <summary>
    /// Krátké čitelné popisy žádostí a odpovědí ISZR pro protokol
    /// </summary>
    public static class GSzrRosUtils
    {
        public static string FormatRosCtiIco2TypeZadost(RosCtiIco2TypeZadost zadost) => zadost == null ? "" : "Ico=" + zadost.Ico;

        /// <summary>
        /// Lists all requested numbers separated by commas; the values 1 and 2, for example, give
        /// "Ico=1,2".
        /// </summary>
        public static string FormatRosCtiSeznamIco2TypeZadost(RosCtiSeznamIco2TypeZadost zadost) => zadost?.Ico == null ? "" : "Ico=" + string.Join(",", zadost.Ico);

        public static string FormatZadostInfo(ZadostInfoType zadostInfo) => zadostInfo == null ? "" :
            $"Agenda={zadostInfo.Agenda}; AgendovaRole={zadostInfo.AgendovaRole}; Ovm={zadostInfo.Ovm}; Ais={zadostInfo.Ais}; Uzivatel={zadostInfo.Uzivatel}; DuvodUcel={zadostInfo.DuvodUcel}; AgendaZadostId={zadostInfo.AgendaZadostId}";

        public static string FormatRosCtiIco2DataResponseType(RosCtiIco2DataResponseType response) =>
            response?.Item is OsobaStavResponseAbstractType osoba ? "Ico=" + osoba.Ico : "";

        /// <summary>
        /// OfType skips items that are null or of another type, so they leave no entry in the list.
        /// </summary>
        public static string FormatRosCtiSeznamIco2DataResponseType(RosCtiSeznamIco2DataResponseType response) =>
            response?.NalezeneOsoby?.Items == null ? "" : "Ico=" + string.Join(",", response.NalezeneOsoby.Items.OfType<OsobaStavResponseAbstractType>().Select(o => o.Ico));

        /// <summary>
        /// Starts with the result code and then appends each detail's subcode and text, all
        /// separated by spaces. A null detail array counts as empty, so code K with one detail S, P
        /// gives "K S P".
        /// </summary>
        public static string FormatStatusType(StatusType status) => status == null ? "" :
            string.Join(" ", new[] { status.VysledekKod.ToString() }.Concat((status.VysledekDetail ?? new StatusTypeVysledekDetail[0]).Select(d => d.VysledekSubKod + " " + d.VysledekPopis)));
    }
}
