/*
 * Wraps the ROS person-registry services around the ISZR calls RosCtiIszr and RosCti2Iszr. Each
 * public service copies the caller's async parameters, tags them with its own agenda code, calls
 * ISZR and builds error text through VytvorErrTxt. Returned data is then stored with
 * RosUlozDoDatabaze; when no data came back, the call succeeded and the configuration is not in
 * sync mode, a pending asynchronous answer is recorded instead. The *Data variants call these
 * services and read the persons back from the database by the ICO list in the response. Most of
 * them first overwrite the requested item list with NactiAZkontrolujSeznamUdajuRos.
 */
using System;
using System.Collections.Generic;
using Telvovio.Gin.Server;
using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using Telvovio.SzrRos.Interface;
using Telvovio.Support.Database;

namespace Telvovio.SzrRos.Server
{
    /// <summary>
    /// Implementace služeb registru osob (ROS)
    /// </summary>
    public partial class GRosServices : GRosCommon, IGRosServices
    {
        #region Private Proměnné
        private GWflLog wflLog = new GWflLog();
        #endregion


        #region Konstruktory a destructory
        /// <summary>
        /// Constructor objektu GRosServices
        /// </summary>
        public GRosServices()
        {}
        #endregion
        #region Ostatné
        /// <summary>
        /// Načte seznam údajů ROS pro agendu a agendovou roli, případně z databázového parametru, a zkontroluje, že není prázdný
        /// </summary>
        /// <returns>GString seznam všech udajů</returns>
        protected GString NactiAZkontrolujSeznamUdajuRos()
        {
            GString seznamUdaju;
            GString agenda      = new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda);
            GString roleAgendy  = new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole);
            // The agenda-wide list is the default, and it is replaced only when the role list
            // below has real content.
            seznamUdaju = VratSeznamUdajuRos(agenda);

            GString seznamUdajuDleRole = VratSeznamUdajuRosDleRole(agenda, roleAgendy);
            // A role list made only of spaces fails the Trimmed check, so the agenda list is kept
            // rather than replaced by blanks.
            if (seznamUdajuDleRole != null && !seznamUdajuDleRole.IsNullOrEmpty && !seznamUdajuDleRole.Trimmed.IsNullOrEmpty)
            {
                seznamUdaju = seznamUdajuDleRole;
            }
            // Reached when both lists are empty, and the database parameter "gin_iszr_rosud" then
            // supplies the list, defaulting to an empty string.
            if (seznamUdaju.IsNullOrEmpty)
            {
                seznamUdaju = ServerContext.GetConfiguration().GetDatabaseParameter("gin_iszr_rosud", "").ToString().Trim();
            }

            // Both codes are stripped from any position and the ends are trimmed, so "E05 E10"
            // becomes "E10" and a list holding only "E29" becomes empty.
            seznamUdaju = seznamUdaju.ToString().Replace("E29", "").Replace("E05", "").Trim();

            // Also catches a list that held only the stripped codes. The exception carries the
            // agenda role and is raised before any ISZR request is sent, so the *Data callers send
            // nothing.
            if (seznamUdaju == null || seznamUdaju == GString.Null || seznamUdaju.Trim() == "")
            {
                throw new GNonFatalException(23400503,
                    23420243,
                    m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole);
            }

            return seznamUdaju;
        }
        #endregion

        #region Implementace IGRosServices
        /// <summary>
        /// Služba pro čtení údajů o osobě, která je identifikována předaným IČO.
        /// </summary>
        /// <param name="parametry">vstupní parametry služby</param>
        /// <param name="parametryAsync">parametry pro uložení asynchronní odpovědi</param>
        /// <returns>odpověď služby</returns>
        public RosCtiIco2ResponseType RosCtiIco2(RosCtiIco2Type parametry, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null) 
        {
            GString dataSourceId;
            RosCtiIco2ResponseType odpoved;
            Dictionary<ParametryAsyncUlozeni, GString> parametryAsyncVse;
            // Copying keeps the AgendaCislo entry added next out of the caller's dictionary.
            // Because Dictionary.Add throws on a duplicate key, a caller must not supply
            // AgendaCislo itself.
            if (parametryAsync != null)
                parametryAsyncVse = new Dictionary<ParametryAsyncUlozeni, GString>(parametryAsync);
            else
                parametryAsyncVse = new Dictionary<ParametryAsyncUlozeni, GString>();
            // E20 is the agenda code stored with any pending asynchronous answer for this service.
            parametryAsyncVse.Add(ParametryAsyncUlozeni.AgendaCislo, new GString("E20"));
            // When the caller gave no IszrZadostId, dataSourceId is left at its default and is
            // passed on as it is.
            parametryAsyncVse.TryGetValue(ParametryAsyncUlozeni.IszrZadostId, out dataSourceId);
            odpoved = RosCtiIszr(parametry, dataSourceId);
            // The application status is passed only when a synchronous answer exists, so
            // VytvorErrTxt receives null for queued or failed requests.
            VytvorErrTxt(odpoved.OdpovedInfo, odpoved.RosOdpoved != null ? odpoved.RosOdpoved.RosCtiIco2DataResponse.AplikacniStatus : null);
            // There are three outcomes. Returned person data is stored, a successful request with
            // no answer outside sync mode is queued, and anything else stores nothing.
            if (odpoved.RosOdpoved != null)
            {
                if(odpoved.RosOdpoved.RosCtiIco2DataResponse.Item != null)
                    RosUlozDoDatabaze(odpoved);
            }
            else
            {
                if (!m_iszrConfig.WS_SyncMode)
                {
                    if (odpoved.OdpovedInfo.Status.VysledekKod == VysledekKodType.Item0)
                    {
                        // The same constant arguments 10 and -1 are passed by every service in
                        // this class, so only the agenda code in parametryAsyncVse tells the
                        // queued records apart.
                        RosUlozDoDatabazeAsyncOdpoved(odpoved.OdpovedInfo.IszrZadostId, odpoved.OdpovedInfo.CasOdpovedi, new GInt16(10), new GInt16(-1), parametryAsyncVse);
                    }                        
                }
            }
             
            return odpoved;
        }

        /// <summary>
        /// Služba pro čtení údajů o osobě, která je identifikována předaným IČO.
        /// </summary>
        /// <param name="parametry">vstupní parametry služby</param>
        /// <param name="odpovedInfo">informace o odpovědi služby</param>
        /// <param name="aplikacniStatus">vystupní aplikační informace služby</param>
        /// <param name="parametryAsync">parametry pro uložení asynchronní odpovědi</param>
        /// <returns>data osob načtená z databáze</returns>
        public GRosDataSet RosCtiIco2Data(RosCtiIco2Type parametry, out OdpovedInfoType odpovedInfo, out AplikacniStatusType aplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null)
        {
            RosCtiIco2ResponseType odpoved;
            // This runs before anything is sent, so an empty item list throws here and no ISZR
            // request is made.
            GString seznamUdaju = NactiAZkontrolujSeznamUdajuRos();

            // A missing AutorizaceInfo is created; an existing one keeps its other fields but its
            // SeznamUdaju is replaced.
            if (parametry.AutorizaceInfo == null)
            {
                parametry.AutorizaceInfo = new AutorizaceType1() { SeznamUdaju = seznamUdaju };
            }
            else
            {
                parametry.AutorizaceInfo.SeznamUdaju = seznamUdaju;

            }
            // Going through RosCtiIco2 ensures RosUlozDoDatabaze has saved the answer before
            // NactiDataZDatabase reads it below.
            odpoved = RosCtiIco2(parametry, parametryAsync);
            
            odpovedInfo = odpoved.OdpovedInfo;
            // Stays null when no synchronous answer came back, for example when the request was
            // queued for an asynchronous answer.
            aplikacniStatus = null;
            if (odpoved.RosOdpoved != null)
            {
                aplikacniStatus = odpoved.RosOdpoved.RosCtiIco2DataResponse.AplikacniStatus;
                // The ICO list built from the response selects which stored persons are loaded;
                // without Item the method falls through to an empty data set.
                if (odpoved.RosOdpoved.RosCtiIco2DataResponse.Item != null)
                    return NactiDataZDatabase(Response2SeznamIco(odpoved.RosOdpoved.RosCtiIco2DataResponse));    
            }
            return new GRosDataSet();
        }
        
        /// <summary>
        /// Služba pro čtení seznamu osob, které vyhověly předaným parametrům.
        /// </summary>
        /// <param name="parametry">vstupní parametry služby</param>
        /// <param name="odpovedInfo">informace o odpovědi služby</param>
        /// <param name="aplikacniStatus">vystupní aplikační informace služby</param>
        /// <param name="parametryAsync">parametry pro uložení asynchronní odpovědi</param>
        /// <returns>data osob načtená z databáze</returns> 
        public GRosDataSet RosCtiSeznamIco2Data(RosCtiSeznamIco2Type parametry, out OdpovedInfoType odpovedInfo, out AplikacniStatusType aplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null)
        {
            RosCtiSeznamIco2ResponseType    odpoved;
            // Checked before the call, as in RosCtiIco2Data; an empty list throws and no request
            // is sent.
            GString                         seznamUdaju     = NactiAZkontrolujSeznamUdajuRos();

            if (parametry.AutorizaceInfo == null)
            {
                parametry.AutorizaceInfo = new AutorizaceType1() { SeznamUdaju = seznamUdaju };
            }
            else
            {
                parametry.AutorizaceInfo.SeznamUdaju = seznamUdaju;

            }
            // RosCtiSeznamIco2 stores NalezeneOsoby before the database read below.
            odpoved = RosCtiSeznamIco2(parametry, parametryAsync);

            odpovedInfo = odpoved.OdpovedInfo;
            aplikacniStatus = null;
            if (odpoved.RosOdpoved != null)
            {
                aplikacniStatus = odpoved.RosOdpoved.RosCtiSeznamIco2DataResponse.AplikacniStatus;
                // The found persons are turned into an ICO list by Response2SeznamIco2, and the
                // empty data set below is returned when there is no answer or no persons.
                if (odpoved.RosOdpoved.RosCtiSeznamIco2DataResponse.NalezeneOsoby != null)
                    return NactiDataZDatabase(Response2SeznamIco2(odpoved.RosOdpoved.RosCtiSeznamIco2DataResponse));
            }
            return new GRosDataSet();

        }

        /// <summary>
        /// Služba pro čtení údajů o osobě, která je jednoznačně identifikována jedním ze vstupních údajů.
        /// </summary>
        /// <param name="parametry">vstupní parametry služby</param>
        /// <param name="parametryAsync">parametry pro uložení asynchronní odpovědi</param>
        /// <returns>odpověď služby</returns>
        public RosCtiPodleUdajuResponseType RosCtiPodleUdaju(RosCtiPodleUdajuType parametry, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null) 
        {
            RosCtiPodleUdajuResponseType odpoved;
            Dictionary<ParametryAsyncUlozeni, GString> parametryAsyncVse;
            if (parametryAsync != null)
                parametryAsyncVse = new Dictionary<ParametryAsyncUlozeni, GString>(parametryAsync);
            else
                parametryAsyncVse = new Dictionary<ParametryAsyncUlozeni, GString>();
            // Adding E22 throws if the caller's dictionary already contains an AgendaCislo entry.
            parametryAsyncVse.Add(ParametryAsyncUlozeni.AgendaCislo, new GString("E22"));
            odpoved = RosCtiIszr(parametry);
            VytvorErrTxt(odpoved.OdpovedInfo, odpoved.RosOdpoved != null ? odpoved.RosOdpoved.RosCtiPodleUdajuDataResponse.AplikacniStatus : null);
            if (odpoved.RosOdpoved != null)
            {
                if (odpoved.RosOdpoved.RosCtiPodleUdajuDataResponse.Items != null)
                    RosUlozDoDatabaze(odpoved);
            }
            else
            {
                if (!m_iszrConfig.WS_SyncMode)
                {
                    if (odpoved.OdpovedInfo.Status.VysledekKod == VysledekKodType.Item0)
                    {
                        RosUlozDoDatabazeAsyncOdpoved(odpoved.OdpovedInfo.IszrZadostId, odpoved.OdpovedInfo.CasOdpovedi, new GInt16(10), new GInt16(-1), parametryAsyncVse);
                    }                        
                }
            }
            
            return odpoved;
        }

        /// <summary>
        /// Služba pro čtení údajů o osobě, která je jednoznačně identifikována jedním ze vstupních údajů.
        /// </summary>
        /// <param name="parametry">vstupní parametry služby</param>
        /// <param name="parametryAsync">parametry pro uložení asynchronní odpovědi</param>
        /// <returns>odpověď služby</returns>
        public RosCtiPodleUdaju2ResponseType RosCtiPodleUdaju2(RosCtiPodleUdaju2Type parametry, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null)
        {
            RosCtiPodleUdaju2ResponseType odpoved;
            Dictionary<ParametryAsyncUlozeni, GString> parametryAsyncVse;
            if (parametryAsync != null)
                parametryAsyncVse = new Dictionary<ParametryAsyncUlozeni, GString>(parametryAsync);
            else
                parametryAsyncVse = new Dictionary<ParametryAsyncUlozeni, GString>();
            // Adding E259 throws if the caller's dictionary already contains an AgendaCislo entry.
            parametryAsyncVse.Add(ParametryAsyncUlozeni.AgendaCislo, new GString("E259"));
            odpoved = RosCtiIszr(parametry);
            VytvorErrTxt(odpoved.OdpovedInfo, odpoved.RosOdpoved != null ? odpoved.RosOdpoved.RosCtiPodleUdaju2DataResponse.AplikacniStatus : null);
            if (odpoved.RosOdpoved != null)
            {
                if (odpoved.RosOdpoved.RosCtiPodleUdaju2DataResponse.Items != null)
                    RosUlozDoDatabaze(odpoved);
            }
            else
            {
                if (!m_iszrConfig.WS_SyncMode)
                {
                    if (odpoved.OdpovedInfo.Status.VysledekKod == VysledekKodType.Item0)
                    {
                        RosUlozDoDatabazeAsyncOdpoved(odpoved.OdpovedInfo.IszrZadostId, odpoved.OdpovedInfo.CasOdpovedi, new GInt16(10), new GInt16(-1), parametryAsyncVse);
                    } 
                }
            }
            
            return odpoved;
        }

        /// <summary>
        /// Služba pro čtení údajů o osobě, která je jednoznačně identifikována jedním ze vstupních údajů.
        /// </summary>
        /// <param name="parametry">vstupní parametry služby</param>
        /// <param name="odpovedInfo">informace o odpovědi služby</param>
        /// <param name="aplikacniStatus">vystupní aplikační informace služby</param>
        /// <param name="parametryAsync">parametry pro uložení asynchronní odpovědi</param>
        /// <returns>data osob načtená z databáze</returns>
        public GRosDataSet RosCtiPodleUdajuData(RosCtiPodleUdajuType parametry, out OdpovedInfoType odpovedInfo, out AplikacniStatusType aplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null)
        {
            RosCtiPodleUdajuResponseType    odpoved;

            odpoved = RosCtiPodleUdaju(parametry, parametryAsync);

            odpovedInfo = odpoved.OdpovedInfo;
            aplikacniStatus = null;
            if (odpoved.RosOdpoved != null)
            {
                aplikacniStatus = odpoved.RosOdpoved.RosCtiPodleUdajuDataResponse.AplikacniStatus;
                // Items present means RosCtiPodleUdaju has already stored them, so they can be
                // read back by ICO.
                if (odpoved.RosOdpoved.RosCtiPodleUdajuDataResponse.Items != null)
                    return NactiDataZDatabase(Response2SeznamIco(odpoved.RosOdpoved.RosCtiPodleUdajuDataResponse));
            }

            return new GRosDataSet();
        }

        /// <summary>
        /// Služba pro čtení údajů o osobě, která je jednoznačně identifikována jedním ze vstupních údajů.
        /// </summary>
        /// <param name="parametry">vstupní parametry služby</param>
        /// <param name="odpovedInfo">informace o odpovědi služby</param>
        /// <param name="aplikacniStatus">vystupní aplikační informace služby</param>
        /// <param name="parametryAsync">parametry pro uložení asynchronní odpovědi</param>
        /// <returns>data osob načtená z databáze</returns>
        public GRosDataSet RosCtiPodleUdaju2Data(RosCtiPodleUdaju2Type parametry, out OdpovedInfoType odpovedInfo, out AplikacniStatusType aplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null)
        {
            RosCtiPodleUdaju2ResponseType   odpoved;
            GString seznamUdaju = NactiAZkontrolujSeznamUdajuRos();

            if (parametry.AutorizaceInfo == null)
            {
                parametry.AutorizaceInfo = new AutorizaceType1() { SeznamUdaju = seznamUdaju };
            }
            else
            {
                parametry.AutorizaceInfo.SeznamUdaju = seznamUdaju;

            }
            odpoved = RosCtiPodleUdaju2(parametry, parametryAsync);

            odpovedInfo = odpoved.OdpovedInfo;
            aplikacniStatus = null;
            if (odpoved.RosOdpoved != null)
            {
                aplikacniStatus = odpoved.RosOdpoved.RosCtiPodleUdaju2DataResponse.AplikacniStatus;
                // Only the Items check decides between reading from the database and returning an
                // empty data set; aplikacniStatus is set either way once an answer exists.
                if (odpoved.RosOdpoved.RosCtiPodleUdaju2DataResponse.Items != null)
                    return NactiDataZDatabase(Response2SeznamIco(odpoved.RosOdpoved.RosCtiPodleUdaju2DataResponse));
            }

            return new GRosDataSet();
        }
        
        /// <summary>
        /// Služba pro čtení změn údajů osob.
        /// </summary>
        /// <param name="parametry">vstupní parametry služby</param>
        /// <param name="parametryAsync">parametry pro uložení asynchronní odpovědi</param>
        /// <returns>odpověď služby</returns>
        public RosCtiZmenyResponseType RosCtiZmeny(RosCtiZmenyType parametry, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null) 
        {
            RosCtiZmenyResponseType     odpoved;
            Dictionary<ParametryAsyncUlozeni, GString> parametryAsyncVse;
            if (parametryAsync != null)
                parametryAsyncVse = new Dictionary<ParametryAsyncUlozeni, GString>(parametryAsync);
            else
                parametryAsyncVse = new Dictionary<ParametryAsyncUlozeni, GString>();

            // Adding E28 throws if the caller's dictionary already contains an AgendaCislo entry.
            parametryAsyncVse.Add(ParametryAsyncUlozeni.AgendaCislo, new GString("E28"));

            odpoved = RosCtiIszr(parametry);
            VytvorErrTxt(odpoved.OdpovedInfo, odpoved.RosOdpoved != null ? odpoved.RosOdpoved.RosCtiZmenyDataResponse.AplikacniStatus : null);
            if (odpoved.RosOdpoved != null)
            {
                // Only the Zmeny collection is checked, so an answer without changes is neither
                // stored nor queued.
                if(odpoved.RosOdpoved.RosCtiZmenyDataResponse.Zmeny != null)
                    RosUlozDoDatabaze(odpoved);
            }
            else
            {
                if (!m_iszrConfig.WS_SyncMode)
                {
                    if (odpoved.OdpovedInfo.Status.VysledekKod == VysledekKodType.Item0)
                    {
                        RosUlozDoDatabazeAsyncOdpoved(odpoved.OdpovedInfo.IszrZadostId, odpoved.OdpovedInfo.CasOdpovedi, new GInt16(10), new GInt16(-1), parametryAsyncVse);
                    }                        
                }
            }
              
            return odpoved;
        }
        #endregion

        /// <summary>
        /// Searches for a list of persons through RosCti2Iszr, using the caller's IszrZadostId as
        /// the data source when given. Agenda code E258 is recorded for a queued answer, and a
        /// successful search that finds nobody adds an extra message to the error text.
        /// </summary>
        public RosCtiSeznamIco2ResponseType RosCtiSeznamIco2(RosCtiSeznamIco2Type parametry, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null)
        {
            GString                             dataSourceId;
            RosCtiSeznamIco2ResponseType        odpoved;
            Dictionary<ParametryAsyncUlozeni, GString> parametryAsyncVse;
            if (parametryAsync != null)
                parametryAsyncVse = new Dictionary<ParametryAsyncUlozeni, GString>(parametryAsync);
            else
                parametryAsyncVse = new Dictionary<ParametryAsyncUlozeni, GString>();
            // Adding E258 throws if the caller's dictionary already contains an AgendaCislo entry.
            parametryAsyncVse.Add(ParametryAsyncUlozeni.AgendaCislo, new GString("E258"));
            parametryAsyncVse.TryGetValue(ParametryAsyncUlozeni.IszrZadostId, out dataSourceId);
            odpoved = RosCti2Iszr(parametry, dataSourceId);

            VytvorErrTxt(odpoved.OdpovedInfo, odpoved.RosOdpoved != null ? odpoved.RosOdpoved.RosCtiSeznamIco2DataResponse.AplikacniStatus : null);
            // A successful result code with no found persons means the search ran but matched
            // nothing.
            if (odpoved.RosOdpoved != null && odpoved.RosOdpoved.RosCtiSeznamIco2DataResponse.NalezeneOsoby == null && odpoved.OdpovedInfo.Status.VysledekKod == VysledekKodType.Item0)
            {
                // This runs after VytvorErrTxt, so the resource message is appended on a new line
                // to the text built there.
                m_sErrInfoTxt += "\r\n" + Telvovio.General.GResources.GetResourceText(23420245).ToString();
            }
            
            if (odpoved.RosOdpoved != null)
            {
                // Persons are stored only when some were found, and RosCtiSeznamIco2Data depends
                // on this before its database read.
                if (odpoved.RosOdpoved.RosCtiSeznamIco2DataResponse.NalezeneOsoby != null)
                RosUlozDoDatabaze(odpoved);
            }
            else
            {
                if (!m_iszrConfig.WS_SyncMode)
                {
                    if (odpoved.OdpovedInfo.Status.VysledekKod == VysledekKodType.Item0)
                    {
                        RosUlozDoDatabazeAsyncOdpoved(odpoved.OdpovedInfo.IszrZadostId, odpoved.OdpovedInfo.CasOdpovedi, new GInt16(10), new GInt16(-1), parametryAsyncVse);
                    }                        
                }
            }


            return odpoved;
        }
    }
}
