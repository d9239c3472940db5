/*
 * Fetches an asynchronous ISZR answer for a request id and records how far it got through
 * RosUlozDoDatabazeAsyncOdpoved. When the answer carries a recognised person-register payload,
 * that payload is stored with RosUlozDoDatabaze. IszrAsyncOdpovedZFrontyData runs that processing
 * first and then reads the stored rows back, either by a list of ICO numbers or by the earliest
 * change time. It gets these from the Response2* helpers. The rest are thin database wrappers and
 * two private paths to the IszrRosCtiIco2 SOAP call; one of them also writes a transaction
 * protocol entry. The methods share the instance fields m_sErrInfoTxt, m_iszrConfig and
 * m_iszrCallLogConfig.
 */
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using Telvovio.SzrRos.Interface;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Telvovio.SzrRos.Server
{
    public partial class GRosServices : GRosCommon, IGRosServices
    {
        /// <summary>
        /// Metoda zpracuje asynchronní odpověď z fronty ISZR pro registr osob.
        /// </summary>
        public IszrAsyncOdpovedZFrontyResponseTypeGINIS IszrAsyncOdpovedZFronty(GString iszrZadostId, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null)
        {
            // The numbered log markers ("000", "001", … and later the letters "A" to "G") show in
            // the workflow log which step a given request id reached.
            wflLog.Log(this, "000 " + iszrZadostId);

            // The same object is returned on every path, including the early return, so callers
            // always get the raw queue answer back.
            IszrAsyncOdpovedZFrontyResponseTypeGINIS iszrAsyncOdpovedZFronty;

            // At most one of these five references ends up non-null, because the scan below stops
            // at the first recognised response type; the if/else chain further down then handles
            // only that one.
            RosCtiIco2ResponseType l_oResponseIco2 = null;
            RosCtiPodleUdajuResponseType l_oResponsePUdaju = null;
            RosCtiPodleUdaju2ResponseType l_oResponsePUdaju2 = null;
            RosCtiZmenyResponseType l_oResponseZme = null;
            RosCtiSeznamIco2ResponseType l_oResponseSIco2 = null;

            // IszrResult is dereferenced straight away with no null check, so the fetched answer
            // must always carry an IszrResult.
            iszrAsyncOdpovedZFronty = RosCtiIszr(iszrZadostId);
            if (iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo != null)
            {
                // The error text is the result code's enum name, optionally followed by the first
                // detail's subcode and its description, all separated by single spaces; with no
                // details it is just the code name, for example "OK".
                m_sErrInfoTxt = iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.Status.VysledekKod.ToString();
                if (iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.Status.VysledekDetail != null)
                {
                    // Only the first entry of VysledekDetail contributes to the text; any further
                    // detail entries are ignored.
                    if (iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.Status.VysledekDetail[0] != null)
                        m_sErrInfoTxt += " " + iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.Status.VysledekDetail[0].VysledekSubKod.ToString();
                    if (iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.Status.VysledekDetail[0].VysledekPopis != null)
                        m_sErrInfoTxt += " " + iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.Status.VysledekDetail[0].VysledekPopis.ToString();
                }
                if (iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.Status != null)
                    wflLog.Log(this, "001  l_oVystup.IszrResult.OdpovedInfo.Status.VysledekKod:" + iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.Status.VysledekKod.ToString());
                if (iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.Status.VysledekDetail != null)
                {
                    // The try/catch keeps a failure while logging the subcode from stopping the
                    // processing.
                    try
                    {
                        wflLog.Log(this, "002  l_oVystup.IszrResult.OdpovedInfo.Status.VysledekSubKod:" + iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.Status.VysledekDetail[0].VysledekSubKod.ToString());
                    }
                    catch { }
                }
            }
            else
            {
                // Without OdpovedInfo there is no status to branch on, so nothing is written to
                // the database for this request.
                wflLog.Log(this, "003 XXXX");
                return iszrAsyncOdpovedZFronty; // bez informace o odpovědi není co zpracovat
            }


            // This is set when either the queue status or the payload's application status reports
            // a data error. It is checked once at the end, so that each such case writes a single
            // record with code 90.
            bool chybovaInformace = false;
            // mame dohledano na iszr?
            if (iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.Status.VysledekKod == VysledekKodType.OK ||
                iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.Status.VysledekKod == VysledekKodType.VAROVANI)
            {
                // Both OK and VAROVANI count as a delivered answer, so both go on to payload
                // inspection; any other status skips this whole block.
                wflLog.Log(this, "004 VysledekKod == VysledekKodType.OK ||== VysledekKodType.VAROVANI");
                if (iszrAsyncOdpovedZFronty.ObjectResults != null)
                {
                    // Results are scanned in order and the first one of the five known types wins.
                    // Objects of other types are skipped, and later known ones are ignored.
                    foreach (Object resp in iszrAsyncOdpovedZFronty.ObjectResults)
                    {
                        wflLog.Log(this, "005 " + resp.GetType().ToString());
                        if (resp is RosCtiIco2ResponseType)
                        {
                            l_oResponseIco2 = resp as RosCtiIco2ResponseType;
                            break;
                        }
                        else if (resp is RosCtiPodleUdajuResponseType)
                        {
                            l_oResponsePUdaju = resp as RosCtiPodleUdajuResponseType;
                            break;
                        }
                        else if (resp is RosCtiPodleUdaju2ResponseType)
                        {
                            l_oResponsePUdaju2 = resp as RosCtiPodleUdaju2ResponseType;
                            break;
                        }
                        else if (resp is RosCtiZmenyResponseType)
                        {
                            l_oResponseZme = resp as RosCtiZmenyResponseType;
                            break;
                        }
                        else if (resp is RosCtiSeznamIco2ResponseType)
                        {
                            l_oResponseSIco2 = resp as RosCtiSeznamIco2ResponseType;
                            break;
                        }
                    }
                }
                else
                {
                    // When there are no result objects, the request is recorded with code 10. All
                    // five references stay null, so none of the type branches below runs.
                    RosUlozDoDatabazeAsyncOdpoved(iszrZadostId, iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.CasOdpovedi,
                        new GInt16(10), GInt16.Null, parametryAsync, true);
                }

                // Each type branch follows the same scheme. A CHYBA_DATA application status only
                // sets the flag for the shared error record at the end. A non-null payload records
                // code 20 and then stores the data. An empty payload records code 90 and builds
                // the error text. A null RosOdpoved writes nothing at all.
                if (l_oResponseIco2 != null)
                {
                    if (l_oResponseIco2.RosOdpoved != null)
                    {
                        // Nothing is recorded here; the code-90 record for this case is written
                        // once at the end of the method.
                        if (l_oResponseIco2.RosOdpoved.RosCtiIco2DataResponse.AplikacniStatus.VysledekKod == VysledekKodType.CHYBA_DATA)
                        {
                            chybovaInformace = true;
                        }
                        else if (l_oResponseIco2.RosOdpoved.RosCtiIco2DataResponse.Item != null)
                        {
                            // The code-20 record is written before the data itself is stored, so a
                            // failure inside RosUlozDoDatabaze happens after the request is
                            // already marked with 20.
                            RosUlozDoDatabazeAsyncOdpoved(iszrZadostId, iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.CasOdpovedi,
                                new GInt16(20), GInt16.Null, parametryAsync, true);

                            // Every storing branch calls SetConfig with m_iszrConfig immediately
                            // before RosUlozDoDatabaze.
                            SetConfig(m_iszrConfig);
                            RosUlozDoDatabaze(l_oResponseIco2, true);
                        }
                        else
                        {
                            // An answer without an Item is recorded with code 90. VytvorErrTxt
                            // then builds the error text from the answer's OdpovedInfo and
                            // application status.
                            RosUlozDoDatabazeAsyncOdpoved(iszrZadostId, iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.CasOdpovedi,
                                new GInt16(90), GInt16.Null, parametryAsync, true);

                            VytvorErrTxt(l_oResponseIco2.OdpovedInfo, l_oResponseIco2.RosOdpoved != null ? l_oResponseIco2.RosOdpoved.RosCtiIco2DataResponse.AplikacniStatus : null);
                        }
                    }
                }
                else if (l_oResponsePUdaju != null)
                {
                    // Same scheme as the ICO branch, with Items deciding between storing (code 20)
                    // and the empty case (code 90).
                    if (l_oResponsePUdaju.RosOdpoved != null)
                    {
                        if (l_oResponsePUdaju.RosOdpoved.RosCtiPodleUdajuDataResponse.AplikacniStatus.VysledekKod == VysledekKodType.CHYBA_DATA)
                        {
                            chybovaInformace = true;
                        }
                        else if (l_oResponsePUdaju.RosOdpoved.RosCtiPodleUdajuDataResponse.Items != null)
                        {
                            RosUlozDoDatabazeAsyncOdpoved(iszrZadostId, iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.CasOdpovedi,
                                new GInt16(20), GInt16.Null, parametryAsync, true);

                            SetConfig(m_iszrConfig);
                            RosUlozDoDatabaze(l_oResponsePUdaju, true);
                        }
                        else
                        {
                            RosUlozDoDatabazeAsyncOdpoved(iszrZadostId, iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.CasOdpovedi,
                                new GInt16(90), GInt16.Null, parametryAsync, true);

                            VytvorErrTxt(l_oResponsePUdaju.OdpovedInfo, l_oResponsePUdaju.RosOdpoved != null ? l_oResponsePUdaju.RosOdpoved.RosCtiPodleUdajuDataResponse.AplikacniStatus : null);
                        }
                    }
                }
                else if (l_oResponsePUdaju2 != null)
                {
                    // Same scheme for the second data-based lookup variant, again keyed on Items.
                    if (l_oResponsePUdaju2.RosOdpoved != null)
                    {
                        if (l_oResponsePUdaju2.RosOdpoved.RosCtiPodleUdaju2DataResponse.AplikacniStatus.VysledekKod == VysledekKodType.CHYBA_DATA)
                        {
                            chybovaInformace = true;
                        }
                        else if (l_oResponsePUdaju2.RosOdpoved.RosCtiPodleUdaju2DataResponse.Items != null)
                        {
                            RosUlozDoDatabazeAsyncOdpoved(iszrZadostId, iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.CasOdpovedi,
                                new GInt16(20), GInt16.Null, parametryAsync, true);

                            SetConfig(m_iszrConfig);
                            RosUlozDoDatabaze(l_oResponsePUdaju2, true);
                        }
                        else
                        {
                            RosUlozDoDatabazeAsyncOdpoved(iszrZadostId, iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.CasOdpovedi,
                                new GInt16(90), GInt16.Null, parametryAsync, true);

                            VytvorErrTxt(l_oResponsePUdaju2.OdpovedInfo, l_oResponsePUdaju2.RosOdpoved.RosCtiPodleUdaju2DataResponse.AplikacniStatus);
                        }
                    }
                }
                else if (l_oResponseZme != null)
                {
                    // For change lists, the Zmeny collection decides between storing (code 20) and
                    // the empty case (code 90).
                    if (l_oResponseZme.RosOdpoved != null)
                    {
                        if (l_oResponseZme.RosOdpoved.RosCtiZmenyDataResponse.AplikacniStatus.VysledekKod == VysledekKodType.CHYBA_DATA)
                        {
                            chybovaInformace = true;
                        }
                        else if (l_oResponseZme.RosOdpoved.RosCtiZmenyDataResponse.Zmeny != null)
                        {
                            /*ULOZ DO DATABAZE*/
                            RosUlozDoDatabazeAsyncOdpoved(iszrZadostId, iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.CasOdpovedi,
                                new GInt16(20), GInt16.Null, parametryAsync, true);

                            SetConfig(m_iszrConfig);
                            RosUlozDoDatabaze(l_oResponseZme, true);
                        }
                        else
                        {
                            RosUlozDoDatabazeAsyncOdpoved(iszrZadostId, iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.CasOdpovedi,
                                new GInt16(90), GInt16.Null, parametryAsync, true);

                            VytvorErrTxt(l_oResponseZme.OdpovedInfo, l_oResponseZme.RosOdpoved != null ? l_oResponseZme.RosOdpoved.RosCtiZmenyDataResponse.AplikacniStatus : null);
                        }
                    }
                }
                else if (l_oResponseSIco2 != null)
                {
                    // In this branch, "A" means entered, "B" a present RosOdpoved, "C" not a data
                    // error, "D"–"F" the storing steps and "G" an empty NalezeneOsoby.
                    wflLog.Log(this, "A");
                    if (l_oResponseSIco2.RosOdpoved != null)
                    {
                        wflLog.Log(this, "B");
                        if (l_oResponseSIco2.RosOdpoved.RosCtiSeznamIco2DataResponse.AplikacniStatus.VysledekKod == VysledekKodType.CHYBA_DATA)
                        {
                            chybovaInformace = true;
                        }
                        else
                        {
                            wflLog.Log(this, "C");
                            // NalezeneOsoby decides the outcome here, in the same way Items and
                            // Zmeny do in the other branches.
                            if (l_oResponseSIco2.RosOdpoved.RosCtiSeznamIco2DataResponse.NalezeneOsoby != null)
                            {
                                wflLog.Log(this, "D");
                                RosUlozDoDatabazeAsyncOdpoved(iszrZadostId, iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.CasOdpovedi,
                                    new GInt16(20), GInt16.Null, parametryAsync, true);

                                SetConfig(m_iszrConfig);
                                wflLog.Log(this, "E");
                                RosUlozDoDatabaze(l_oResponseSIco2, true);
                                wflLog.Log(this, "F");
                            }
                            else
                            {
                                wflLog.Log(this, "G");
                                RosUlozDoDatabazeAsyncOdpoved(iszrZadostId, iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.CasOdpovedi,
                                    new GInt16(90), GInt16.Null, parametryAsync, true);

                                VytvorErrTxt(l_oResponseSIco2.OdpovedInfo, l_oResponseSIco2.RosOdpoved != null ? l_oResponseSIco2.RosOdpoved.RosCtiSeznamIco2DataResponse.AplikacniStatus : null);
                            }
                        }

                    }
                }
            }
            else if (iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.Status.VysledekKod == VysledekKodType.CHYBA_DATA)
            {
                // A queue-level CHYBA_DATA is flagged unless the first detail carries subcode _19;
                // with no details at all it is always flagged. A CHYBA_DATA with _19 therefore
                // ends without any database record. So does any status other than OK, VAROVANI or
                // CHYBA_DATA.
                if (iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.Status.VysledekDetail != null
                    && iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.Status.VysledekDetail[0].VysledekSubKod != VysledekSubKodType._19)
                {
                    chybovaInformace = true;
                }
                else if (iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.Status.VysledekDetail == null)
                {
                    chybovaInformace = true;
                }
            }

            if (chybovaInformace) // vytvoření chybové informace v logu pro operátora
            {
                // This is the single code-90 record for every flagged case. It uses the response
                // time taken from the queue answer.
                RosUlozDoDatabazeAsyncOdpoved(iszrZadostId, iszrAsyncOdpovedZFronty.IszrResult.OdpovedInfo.CasOdpovedi,
                    new GInt16(90), GInt16.Null, parametryAsync, true);
            }

            // The raw answer is returned whatever branch ran; database writes have already
            // happened as side effects.
            return iszrAsyncOdpovedZFronty;
        }

        /// <summary>
        /// Metoda poskytne data k asynchronní odpovědi
        /// </summary>
        public GRosDataSet IszrAsyncOdpovedZFrontyData(GString iszrZadostId,
            out OdpovedInfoType odpovedInfo, out AplikacniStatusType aplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync = null)
        {
            // Returns stored data rather than the raw answer. The out parameters carry the answer
            // status and the payload's application status to the caller.
            IszrAsyncOdpovedZFrontyResponseTypeGINIS l_oVystup;

            RosCtiIco2ResponseType l_oResponseIco2 = null;
            RosCtiPodleUdajuResponseType l_oResponsePUdaju = null;
            RosCtiPodleUdaju2ResponseType l_oResponsePUdaju2 = null;
            RosCtiZmenyResponseType l_oResponseZme = null;
            RosCtiSeznamIco2ResponseType l_oResponseSIco2 = null;

            // Full processing, including the database writes, runs first, so the reads below see
            // data this call has just stored.
            l_oVystup = IszrAsyncOdpovedZFronty(iszrZadostId, parametryAsync);
            // odpovedInfo can be null when processing returned early. aplikacniStatus stays null
            // unless a recognised answer with RosOdpoved is found.
            odpovedInfo = l_oVystup.IszrResult.OdpovedInfo;
            aplikacniStatus = null;

            // The same first-match selection as in IszrAsyncOdpovedZFronty is repeated here,
            // because that method returns only the raw answer and not the object it selected.
            if (l_oVystup.ObjectResults != null)
            {
                foreach (Object resp in l_oVystup.ObjectResults)
                {
                    if (resp is RosCtiIco2ResponseType)
                    {
                        l_oResponseIco2 = resp as RosCtiIco2ResponseType;
                        break;
                    }
                    else if (resp is RosCtiPodleUdajuResponseType)
                    {
                        l_oResponsePUdaju = resp as RosCtiPodleUdajuResponseType;
                        break;
                    }
                    else if (resp is RosCtiPodleUdaju2ResponseType)
                    {
                        l_oResponsePUdaju2 = resp as RosCtiPodleUdaju2ResponseType;
                        break;
                    }
                    else if (resp is RosCtiZmenyResponseType)
                    {
                        l_oResponseZme = resp as RosCtiZmenyResponseType;
                        break;
                    }
                    else if (resp is RosCtiSeznamIco2ResponseType)
                    {
                        l_oResponseSIco2 = resp as RosCtiSeznamIco2ResponseType;
                        break;
                    }
                }
            }

            if (l_oResponseIco2 != null)
            {
                if (l_oResponseIco2.RosOdpoved != null)
                {
                    // The application status is passed out even when the payload is empty, so the
                    // caller can still see why no data came back.
                    aplikacniStatus = l_oResponseIco2.RosOdpoved.RosCtiIco2DataResponse.AplikacniStatus;
                    if (l_oResponseIco2.RosOdpoved.RosCtiIco2DataResponse.Item != null)
                    {
                        // The ICO numbers from the answer select which stored rows are read back,
                        // rather than converting the answer itself.
                        return NactiDataZDatabase(Response2SeznamIco(l_oResponseIco2.RosOdpoved.RosCtiIco2DataResponse), true);
                    }
                }
            }
            else if (l_oResponsePUdaju != null)
            {
                if (l_oResponsePUdaju.RosOdpoved != null)
                {
                    aplikacniStatus = l_oResponsePUdaju.RosOdpoved.RosCtiPodleUdajuDataResponse.AplikacniStatus;
                    if (l_oResponsePUdaju.RosOdpoved.RosCtiPodleUdajuDataResponse.Items != null)
                    {
                        return NactiDataZDatabase(Response2SeznamIco(l_oResponsePUdaju.RosOdpoved.RosCtiPodleUdajuDataResponse), true);
                    }
                }
            }
            else if (l_oResponsePUdaju2 != null)
            {
                if (l_oResponsePUdaju2.RosOdpoved != null)
                {
                    aplikacniStatus = l_oResponsePUdaju2.RosOdpoved.RosCtiPodleUdaju2DataResponse.AplikacniStatus;
                    if (l_oResponsePUdaju2.RosOdpoved.RosCtiPodleUdaju2DataResponse.Items != null)
                    {
                        return NactiDataZDatabase(Response2SeznamIco(l_oResponsePUdaju2.RosOdpoved.RosCtiPodleUdaju2DataResponse), true);
                    }
                }
            }
            else if (l_oResponseZme != null)
            {
                if (l_oResponseZme.RosOdpoved != null)
                {
                    aplikacniStatus = l_oResponseZme.RosOdpoved.RosCtiZmenyDataResponse.AplikacniStatus;
                    if (l_oResponseZme.RosOdpoved.RosCtiZmenyDataResponse.Zmeny != null)
                    {
                        // Changes are read back by time: the earliest CasZmeny in the answer is
                        // the lower bound for NactiZmenyZDatabase.
                        return NactiZmenyZDatabase(Response2CasZmenyOd(l_oResponseZme.RosOdpoved.RosCtiZmenyDataResponse), true);
                    }
                }
            }
            else if (l_oResponseSIco2 != null)
            {
                if (l_oResponseSIco2.RosOdpoved != null)
                {
                    aplikacniStatus = l_oResponseSIco2.RosOdpoved.RosCtiSeznamIco2DataResponse.AplikacniStatus;
                    if (l_oResponseSIco2.RosOdpoved.RosCtiSeznamIco2DataResponse.NalezeneOsoby != null)
                    {
                        // The list variant uses Response2SeznamIco2, which keeps only items of the
                        // second person type and removes duplicates.
                        return NactiDataZDatabase(Response2SeznamIco2(l_oResponseSIco2.RosOdpoved.RosCtiSeznamIco2DataResponse), true);
                    }
                }
            }

            // When nothing recognised or no payload was found, an empty data set is returned; this
            // method never returns null.
            return new GRosDataSet();
        }

        /// <summary>
        /// RosVratDataZDatabaze passes the caller's flag through, while the two time-based wrappers
        /// below always pass true.
        /// </summary>
        public GRosDataSet RosVratDataZDatabaze(GInt32[] seznamIco, bool prazdnyBezIco = false)
        {
            return NactiDataZDatabase(seznamIco, prazdnyBezIco);
        }
        public GRosDataSet RosVratZmenyZDatabaze(GDateTime casZmeny)
        {
            return NactiZmenyZDatabase(casZmeny, true);
        }
        public GRosDataSet RosNactiZmenenaIco(GDateTime casZmeny)
        {
            return NactiZmenenaIco(casZmeny, true);
        }
        /// <summary>
        /// This passes false, true to KontrolaIcoVDb, whereas Response2SeznamExistIco calls it with
        /// true, false; casOdpovedi is handed through by reference.
        /// </summary>
        public bool RosKontrolaIcoVDb(GInt32 ico, ref GDateTime casOdpovedi)
        {
            return KontrolaIcoVDb(ico, ref casOdpovedi, false, true);
        }

        #region Využití funkcí pro iSZR.ROS

        /// <summary>
        /// Only an Item of OsobaStavResponseAbstractType yields a result, always a one-element
        /// array; a null Item or any other item type gives null.
        /// </summary>
        public GInt32[] Response2SeznamIco(RosCtiIco2DataResponseType response)
        {
            if (response.Item != null)
            {
                if (response.Item is OsobaStavResponseAbstractType)
                {
                    return new GInt32[] { new GInt32(((OsobaStavResponseAbstractType)response.Item).Ico) };
                }
            }
            return null;
        }
        /// <summary>
        /// The array is sized to Items and filled in order, with duplicates kept; for example, ICOs
        /// 1, 2, 1 give three entries. Items must be non-null, and every element must be
        /// OsobaHrStavResponseAbstract2Type, or the loop's cast throws.
        /// </summary>
        public GInt32[] Response2SeznamIco(RosCtiPodleUdaju2DataResponseType response)
        {
            if (response != null)
            {
                int pozice = 0;
                GInt32[] l_aIco = new GInt32[response.Items.GetLength(0)];
                foreach (OsobaHrStavResponseAbstract2Type i in response.Items)
                {
                    l_aIco[pozice++] = new GInt32(i.Ico);
                }

                return l_aIco;
            }
            return null;
        }
        /// <summary>
        /// Same as the overload above for the first person type; a null response gives null, while
        /// a response with null Items throws.
        /// </summary>
        public GInt32[] Response2SeznamIco(RosCtiPodleUdajuDataResponseType response)
        {
            if (response != null)
            {
                int pozice = 0;
                GInt32[] l_aIco = new GInt32[response.Items.GetLength(0)];
                foreach (OsobaHrStavResponseAbstractType i in response.Items)
                {
                    l_aIco[pozice++] = new GInt32(i.Ico);
                }

                return l_aIco;
            }
            return null;
        }
        /// <summary>
        /// ICOs are de-duplicated in first-seen order. For example, changes for 5, 7, 5 give [5,
        /// 7]. An empty change list gives null rather than an empty array. ArrayList.Contains
        /// compares boxed ints by value, so duplicates are detected.
        /// </summary>
        public GInt32[] Response2SeznamIco(RosCtiZmenyDataResponseType response)
        {
            if (response != null)
            {
                ArrayList l_aIco = new ArrayList();
                foreach (RosCtiZmenyDataResponseTypeZmena i in response.Zmeny)
                {
                    if (!l_aIco.Contains(i.Ico)) l_aIco.Add(i.Ico);
                }
                if (l_aIco.Count > 0)
                {
                    int pozice = 0;
                    GInt32[] IcoArray = new GInt32[l_aIco.Count];
                    foreach (int i in l_aIco)
                    {
                        IcoArray[pozice++] = new GInt32(i);
                    }

                    return IcoArray;
                }
            }
            return null;
        }
        /// <summary>
        /// Items that are not OsobaHrStavResponseAbstractType are skipped. The rest are
        /// de-duplicated in order, and null is returned when nothing remains.
        /// </summary>
        public GInt32[] Response2SeznamIco(RosCtiSeznamIcoDataResponseType response)
        {
            if (response != null)
            {
                ArrayList l_aIco = new ArrayList();
                foreach (Object i in response.NalezeneOsoby.Items)
                {
                    if ((i is OsobaHrStavResponseAbstractType) && (!l_aIco.Contains(((OsobaHrStavResponseAbstractType)i).Ico)))
                        l_aIco.Add(((OsobaHrStavResponseAbstractType)i).Ico);
                }
                if (l_aIco.Count > 0)
                {
                    int pozice = 0;
                    GInt32[] IcoArray = new GInt32[l_aIco.Count];
                    foreach (int i in l_aIco)
                    {
                        IcoArray[pozice++] = new GInt32(i);
                    }

                    return IcoArray;
                }
            }
            return null;
        }

        /// <summary>
        /// Same as the previous overload but for OsobaHrStavResponseAbstract2Type;
        /// IszrAsyncOdpovedZFrontyData uses it for the list answer.
        /// </summary>
        public GInt32[] Response2SeznamIco2(RosCtiSeznamIco2DataResponseType response)
        {
            if (response != null)
            {
                ArrayList l_aIco = new ArrayList();
                foreach (Object i in response.NalezeneOsoby.Items)
                {
                    if ((i is OsobaHrStavResponseAbstract2Type) && (!l_aIco.Contains(((OsobaHrStavResponseAbstract2Type)i).Ico)))
                        l_aIco.Add(((OsobaHrStavResponseAbstract2Type)i).Ico);
                }
                if (l_aIco.Count > 0)
                {
                    int pozice = 0;
                    GInt32[] IcoArray = new GInt32[l_aIco.Count];
                    foreach (int i in l_aIco)
                    {
                        IcoArray[pozice++] = new GInt32(i);
                    }

                    return IcoArray;
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps only the ICOs that KontrolaIcoVDb accepts. The Contains test comes first, and
        /// &amp;&amp; short-circuits, so a repeated ICO is checked against the database only once.
        /// l_dOdpovedi is shared by reference across all these checks.
        /// </summary>
        public GInt32[] Response2SeznamExistIco(RosCtiZmenyDataResponseType response)
        {
            if (response != null)
            {
                GDateTime l_dOdpovedi = new GDateTime();
                ArrayList l_aIco = new ArrayList();
                foreach (RosCtiZmenyDataResponseTypeZmena i in response.Zmeny)
                {
                    if ((!l_aIco.Contains(i.Ico))
                        && (KontrolaIcoVDb(new GInt32(i.Ico), ref l_dOdpovedi, true, false)))
                        l_aIco.Add(i.Ico);
                }
                if (l_aIco.Count > 0)
                {
                    int pozice = 0;
                    GInt32[] IcoArray = new GInt32[l_aIco.Count];
                    foreach (int i in l_aIco)
                    {
                        IcoArray[pozice++] = new GInt32(i);
                    }

                    return IcoArray;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the earliest CasZmeny, with the first change seeding the value; for example,
        /// 10:05, 09:50, 10:20 give 09:50. An empty Zmeny returns the GDateTime still in its
        /// initial state, while a null response returns null.
        /// </summary>
        public GDateTime Response2CasZmenyOd(RosCtiZmenyDataResponseType response)
        {
            if (response != null)
            {
                GDateTime l_dCasZmey = new GDateTime();
                foreach (RosCtiZmenyDataResponseTypeZmena i in response.Zmeny)
                {
                    if (l_dCasZmey.IsNull) l_dCasZmey.Value = i.CasZmeny;
                    else if (l_dCasZmey.Value > i.CasZmeny) l_dCasZmey.Value = i.CasZmeny;
                }
                return l_dCasZmey;
            }
            return null;
        }

        #endregion

        #region funkce OverFormat

        /// <summary>
        /// Calls IszrRosCtiIco2 and records the call, successful or not, in the transaction
        /// protocol. The ixsEsu argument adds an extra protocol item when it is non-empty.
        /// </summary>
        private RosCtiIco2ResponseType RosCtiIszr(RosCtiIco2Type parametry, string ixsEsu)
        {
            GIszrRosCtiIco2 soap = new GIszrRosCtiIco2();
            soap.SetConfig(m_iszrConfig);
            soap.SetCallLogConfig(m_iszrCallLogConfig);

            // The data list is read on every call but used only when the caller left
            // AutorizaceInfo unset.
            GString seznamUdaju = NactiAZkontrolujSeznamUdajuRos();
            RosCtiIco2ResponseType l_oVystupOvereni = null;

            // A caller-supplied AutorizaceInfo is kept as is. A missing one is created on the
            // passed parametry object, so the caller's object is changed.
            if (parametry.AutorizaceInfo == null)
            {
                parametry.AutorizaceInfo = new AutorizaceType1()
                {
                    SeznamUdaju = seznamUdaju
                };
            }

            // An empty chyba means success; the finally block uses it to choose between the
            // positive and negative event key, severity and text.
            string chyba = "";

            try
            {
                l_oVystupOvereni = soap.IszrRosCtiIco2(parametry);
            }
            catch (Exception ex)
            {
                chyba = ex.Message;
                // The exception is rethrown after its message is kept, so the finally block still
                // writes a protocol entry for the failed call.
                throw ex;
            }
            finally
            {
                GInt16 iKey = new GInt16(10520); // KTG_EVN pro positivni ukon

                GInt16 iSeverity = new GInt16(1); // Severity pro positivni ukon
                string strTtext;

                strTtext = "Akce: [Ověření v SZR ROS]";
                if (chyba != "")
                {
                    iKey = new GInt16(10526); // KTG_EVN pro negativni ukon
                    iSeverity = -1; // Severity pro negativni ukon

                    strTtext = "Akce: [Neúspěšné ověření v SZR ROS]";
                }
                GString strTlongText = GString.Null;

                // The protocol entry is written only when CheckExistKtgEvn accepts the chosen key;
                // otherwise the call leaves no protocol trace.
                if (CheckExistKtgEvn(iKey))
                {
                    int iType = 1;

                    string vyberInfo = GSzrRosUtils.FormatRosCtiIco2TypeZadost(parametry.Zadost);
                    // Each protocol text is cut to 254 characters with GString.Left, and the same
                    // limit applies to every item added below.
                    vyberInfo = GString.Left(vyberInfo, 254);

                    string odpInfo = GSzrRosUtils.FormatZadostInfo(parametry.ZadostInfo);
                    odpInfo = GString.Left(odpInfo, 254);

                    string osobyVys = "";
                    string statusVys = "";

                    // Answer-derived items appear only when an answer with RosOdpoved exists.
                    // After an exception l_oVystupOvereni is still null, so only the request items
                    // and the error are written.
                    if ((l_oVystupOvereni != null) && (l_oVystupOvereni.RosOdpoved != null))
                    {
                        osobyVys = GSzrRosUtils.FormatRosCtiIco2DataResponseType(l_oVystupOvereni.RosOdpoved.RosCtiIco2DataResponse);
                        osobyVys = GString.Left(osobyVys, 254);

                        statusVys = GSzrRosUtils.FormatStatusType(l_oVystupOvereni.OdpovedInfo.Status);
                        statusVys = GString.Left(statusVys, 254);
                    }

                    // The two request items are always present; status, result, error and ESU id
                    // are appended only when their text is non-empty.
                    List<GTransactionProtocolItem> polozkyProtokolu1 = new List<GTransactionProtocolItem>
                    {
                        new GTransactionProtocolItem("IszrRosCtiIco2.parametry", "IszrRosCtiIco2.zadost", vyberInfo, vyberInfo, (short)iType),
                        new GTransactionProtocolItem("IszrRosCtiIco2.ZadostInfo", "IszrRosCtiIco2.ZadostInfo", odpInfo, odpInfo, (short)iType)
                    };

                    if (statusVys != "") polozkyProtokolu1.Add(new GTransactionProtocolItem("RosCtiIco2ResponseType.Status", "RosCtiIco2ResponseType.Status", statusVys, statusVys, (short)iType));

                    if (osobyVys != "") polozkyProtokolu1.Add(new GTransactionProtocolItem("RosCtiIco2ResponseType.vysledekRosOdpoved", "RosCtiIco2ResponseType.vysledekRosOdpoved", osobyVys, osobyVys, (short)iType));

                    if (chyba != "")
                    {
                        chyba = GString.Left(chyba, 254);
                        polozkyProtokolu1.Add(new GTransactionProtocolItem("IszrRosCtiSeznamIco2.chyba", "IszrRosCtiSeznamIco2.chyba", chyba, chyba, (short)iType));
                    }
                    if ((ixsEsu != null) && (ixsEsu != ""))
                    {
                        polozkyProtokolu1.Add(new GTransactionProtocolItem("vas.ginsesu.ixs_esu", "ID-ESU", ixsEsu, ixsEsu, (short)iType));
                    }


                    GTransactionProtocol prot = base.CreateServer<GTransactionProtocol>();

                    prot.Write(@"Esu.ginsesu.overeni_v_szr_ros",
                        strTtext, iKey, 
                        0,
                        iSeverity, 
                        170, 
                        strTlongText,
                        "",
                        polozkyProtokolu1.ToArray(), 
                        true);
                }
            }

            // This is reached only when the SOAP call did not throw, so it is exactly what
            // IszrRosCtiIco2 returned.
            return l_oVystupOvereni;
        }

        /// <summary>
        /// Same SOAP call and AutorizaceInfo handling as above, but without a protocol entry;
        /// exceptions reach the caller unchanged.
        /// </summary>
        private RosCtiIco2ResponseType RosCti2Iszr(RosCtiIco2Type parametry)
        {
            GIszrRosCtiIco2 soap = new GIszrRosCtiIco2();
            soap.SetConfig(m_iszrConfig);
            soap.SetCallLogConfig(m_iszrCallLogConfig);

            GString seznamUdaju = NactiAZkontrolujSeznamUdajuRos();

            // Alokování struktury, pokud je prázdná
            if (parametry.AutorizaceInfo == null)
            {
                parametry.AutorizaceInfo = new AutorizaceType1()
                {
                    SeznamUdaju = seznamUdaju
                };
            }

            return soap.IszrRosCtiIco2(parametry);
        }
        #endregion
    }

}
