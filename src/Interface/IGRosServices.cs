/*
 * Declares the contracts for calling the ROS register and reading its stored data. IGSzrRosCommon
 * holds agenda-setting lookups, IGRosCommon extends it without additions, and IGRosServices joins
 * that with IGISZRConfigurable. Most register calls come in pairs: one returns the raw response
 * type, and its Data variant returns a GRosDataSet, with the response info and application status
 * passed out separately.
 */
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRos.Interface
{
    /// <summary>
    /// Společné služby SZR: nastavení agendy
    /// </summary>
    public interface IGSzrRosCommon
    {
        GInt16 VratAktivituAgendy(GString agenda, bool newTransaction = false);
        GString VratSeznamUdajuRos(GString agenda, bool newTransaction = false);
        GString VratSeznamUdajuRosDleRole(GString agenda, GString role, bool newTransaction = false);
    }

    public interface IGRosCommon : IGSzrRosCommon
    {
    }

    /// <summary>
    /// Služby registru osob (ROS), které volá hostitel
    /// </summary>
    public interface IGRosServices : IGRosCommon, IGISZRConfigurable
    {
        string ErrInfoTxt { get; }

        /// <summary>
        /// The optional parametryAsync map may be left null. Its keys are ParametryAsyncUlozeni
        /// values, whose ToString names the vas.szrsasc column that each value belongs to.
        /// </summary>
        RosCtiIco2ResponseType RosCtiIco2(RosCtiIco2Type parametry, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null);
        /// <summary>
        /// Implementations must assign both out parameters before returning, so callers always get
        /// odpovedInfo and aplikacniStatus next to the data set, though either may hold null.
        /// </summary>
        GRosDataSet RosCtiIco2Data(RosCtiIco2Type parametry, out OdpovedInfoType odpovedInfo, out AplikacniStatusType aplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null);
        RosCtiSeznamIco2ResponseType RosCtiSeznamIco2(RosCtiSeznamIco2Type parametry, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null);
        GRosDataSet RosCtiSeznamIco2Data(RosCtiSeznamIco2Type parametry, out OdpovedInfoType odpovedInfo, out AplikacniStatusType aplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null);
        RosCtiPodleUdajuResponseType RosCtiPodleUdaju(RosCtiPodleUdajuType parametry, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null);
        GRosDataSet RosCtiPodleUdajuData(RosCtiPodleUdajuType parametry, out OdpovedInfoType odpovedInfo, out AplikacniStatusType aplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null);
        RosCtiPodleUdaju2ResponseType RosCtiPodleUdaju2(RosCtiPodleUdaju2Type parametry, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null);
        GRosDataSet RosCtiPodleUdaju2Data(RosCtiPodleUdaju2Type parametry, out OdpovedInfoType odpovedInfo, out AplikacniStatusType aplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null);
        /// <summary>
        /// Unlike the calls above, RosCtiZmeny has no matching Data method in this interface.
        /// </summary>
        RosCtiZmenyResponseType RosCtiZmeny(RosCtiZmenyType parametry, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null);

        IszrAsyncOdpovedZFrontyResponseTypeGINIS IszrAsyncOdpovedZFronty(GString iszrZadostId, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null);
        GRosDataSet IszrAsyncOdpovedZFrontyData(GString iszrZadostId, out OdpovedInfoType odpovedInfo, out AplikacniStatusType aplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null);

        GRosDataSet RosVratDataZDatabaze(GInt32[] seznamIco, bool prazdnyBezIco = false);
        GRosDataSet RosVratZmenyZDatabaze(GDateTime casZmeny);
        GRosDataSet RosNactiZmenenaIco(GDateTime casZmeny);
        /// <summary>
        /// casOdpovedi is passed by ref, so an implementation can both read the caller's value and
        /// replace it.
        /// </summary>
        bool RosKontrolaIcoVDb(GInt32 ico, ref GDateTime casOdpovedi);
        /// <summary>
        /// The returned GSzrsascDataSet has a single table, keyed by iszr_zadost_id.
        /// </summary>
        GSzrsascDataSet NactiAsyncPozadavek(GString idZadosti, bool newTransaction = false);
    }
}
