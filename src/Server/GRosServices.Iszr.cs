/*
 * Calls the ISZR ROS services and stores their results in the database, as part of the partial
 * class GRosServices. The private RosCtiIszr and RosCti2Iszr overloads each create a client and
 * give it the shared m_iszrConfig and m_iszrCallLogConfig. Each fills in AutorizaceInfo with the
 * checked data list when the caller left it null, then returns the service response. RosCti2Iszr
 * also records every call, whether it returned or failed, in the transaction protocol. The
 * Trans_Commit_RosUlozDoDatabaze overloads take a parsed response and pass each natural or legal
 * person on twice, with the first argument false and then true. Trans_NastavPuvodniIdentifikaciAsc
 * overwrites the shared request identification in m_iszrConfig from a stored asynchronous request,
 * and VytvorErrTxt builds m_sErrInfoTxt from a response status.
 */
using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.ApplicationServer;
using Telvovio.General.GeneratedBy;
using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using Telvovio.SzrRos.Interface;
using Telvovio.Support.Database;
#pragma warning disable 0618 // Type or member is obsolete
namespace Telvovio.SzrRos.Server
{
	public partial class GRosServices : Telvovio.SzrRos.Server.GRosCommon, Telvovio.SzrRos.Interface.IGRosServices
	{
		
		#region Metody class GRosServices

		#region Metody interface IGRosServices

		#region Metody interface IGRosServices pro služby ISZR [start]

		#region RosCtiIco2Parsed
			
	

		#endregion


		#region RosCtiPodleUdaju2Parsed
			
		/// <summary>
		/// Sends a RosCtiPodleUdaju2 request through a new client set up with the shared
		/// m_iszrConfig and m_iszrCallLogConfig, and returns the client's response unchanged.
		/// Exceptions from the client are not caught here.
		/// </summary>
		private Telvovio.Iszr.Interface.RosCtiPodleUdaju2ResponseType RosCtiIszr(Telvovio.Iszr.Interface.RosCtiPodleUdaju2Type parametry)
		{ //Volá ISZR služba RosCtiPodleUdaju2
			GIszrRosCtiPodleUdaju2 isz=new GIszrRosCtiPodleUdaju2();
			isz.SetConfig(m_iszrConfig);
			isz.SetCallLogConfig(m_iszrCallLogConfig);
			// The data list is read and checked on every call, even when it goes unused because
			// the caller already supplied AutorizaceInfo.
			GString seznamUdaju=NactiAZkontrolujSeznamUdajuRos();
			// Only a missing AutorizaceInfo is filled in, and a caller's own SeznamUdaju is kept.
			// The request object is changed in place, so the caller sees the added AutorizaceInfo
			// afterwards.
			if (parametry.AutorizaceInfo==null)
				parametry.AutorizaceInfo=new Telvovio.Iszr.Interface.AutorizaceType1()
				                         {
				                         	SeznamUdaju=seznamUdaju
				                         };
			return isz.IszrRosCtiPodleUdaju2(parametry);
		}

		#endregion


		#region RosCtiPodleUdajuParsed
			
		/// <summary>
		/// Takes the same steps as the RosCtiPodleUdaju2 overload, for the RosCtiPodleUdaju
		/// request. The parameter type selects the overload.
		/// </summary>
		private Telvovio.Iszr.Interface.RosCtiPodleUdajuResponseType RosCtiIszr(Telvovio.Iszr.Interface.RosCtiPodleUdajuType parametry)
		{ //Volá ISZR služba RosCtiPodleUdaju
			GIszrRosCtiPodleUdaju isz=new GIszrRosCtiPodleUdaju();
			isz.SetConfig(m_iszrConfig);
			isz.SetCallLogConfig(m_iszrCallLogConfig);
			GString seznamUdaju=NactiAZkontrolujSeznamUdajuRos();
			// As in the other overloads, AutorizaceInfo is added to the caller's request object
			// only when it is null.
			if (parametry.AutorizaceInfo==null)
				parametry.AutorizaceInfo=new Telvovio.Iszr.Interface.AutorizaceType1()
				                         {
				SeznamUdaju=seznamUdaju
				                         };
			return isz.IszrRosCtiPodleUdaju(parametry);
		}

		#endregion


		#region RosCtiSeznamIco2Parsed
			
		/// <summary>
		/// Calls RosCtiSeznamIco2 like the other overloads, then writes a protocol entry about the
		/// call in the finally block, whether the call returned or threw. When ixsEsu is non-empty
		/// it is added to that entry as an extra item; the default empty string adds nothing.
		/// </summary>
		private Telvovio.Iszr.Interface.RosCtiSeznamIco2ResponseType RosCti2Iszr(Telvovio.Iszr.Interface.RosCtiSeznamIco2Type parametry
		                                                                       ,String ixsEsu="")
		{ //Volá ISZR služba RosCtiSeznamIco2
			GIszrRosCtiSeznamIco2 isz=new GIszrRosCtiSeznamIco2();
			isz.SetConfig(m_iszrConfig);
			isz.SetCallLogConfig(m_iszrCallLogConfig);
			GString seznamUdaju=NactiAZkontrolujSeznamUdajuRos();
			// ret is declared outside the try block so that the finally block can read the
			// response. It stays null when the call throws.
			Telvovio.Iszr.Interface.RosCtiSeznamIco2ResponseType ret=null;
			if (parametry.AutorizaceInfo==null)
				parametry.AutorizaceInfo=new Telvovio.Iszr.Interface.AutorizaceType1()
				{
					SeznamUdaju=seznamUdaju
				};
			// This variable carries the error text from catch to finally, and an empty value means
			// success. An exception whose Message is empty is therefore logged with the success
			// category and text.
			String chybaRosCtiSeznamIco2="";
			try
			{
				ret=isz.IszrRosCtiSeznamIco2(parametry);
				return ret;
			}
			catch (Exception e)
			{
				chybaRosCtiSeznamIco2=e.Message;
				// The exception is passed on after its message has been kept. The caller still
				// sees the failure, and the finally block still logs it.
				throw e;
			}
			finally
			{
				// The defaults describe a successful call: category 10520, event type 1 and the
				// success action text.
				GInt16 ktgEvnVyhl=new GInt16(10520);
				GInt16 typEvn=new GInt16(1);
				String txtEsu="Akce: [Ověření v SZR ROS]";
				// On failure all three values change together, to category 10526, type -1 and the
				// failure text. The category chosen here is also the one whose existence is
				// checked next.
				if (chybaRosCtiSeznamIco2!="")
				{
					ktgEvnVyhl=new GInt16(10526);
					typEvn=-1;
					txtEsu="Akce: [Neúspěšné ověření v SZR ROS]";
				}
				// Nothing is logged when the chosen category has no row in vas.gincevn. Success
				// and failure are checked against their own categories, so each is logged only if
				// its category exists.
				if (CheckExistKtgEvn(ktgEvnVyhl)) //založ ev.pod. pok.hlases.->error sprave. Toto POUZE pro systém GIN-Server.
				{
					// Each logged value is cut to its first 254 characters by GString.Left. For
					// example, a formatted request of 300 characters is stored as its first 254.
					String logRos=GSzrRosUtils.FormatRosCtiSeznamIco2TypeZadost(parametry.Zadost);
					logRos=GString.Left(logRos,254);
					String logZadostInfo=GSzrRosUtils.FormatZadostInfo(parametry.ZadostInfo);
					logZadostInfo=GString.Left(logZadostInfo,254);
					String logRosOdpoved="";
					String logOdpovedStatus="";
					// Response values are formatted only when a response with RosOdpoved came
					// back. After an exception ret is null, so both strings stay empty.
					if (ret!=null && ret.RosOdpoved!=null)
					{
						logRosOdpoved=GSzrRosUtils.FormatRosCtiSeznamIco2DataResponseType(ret.RosOdpoved.RosCtiSeznamIco2DataResponse);
						logRosOdpoved=GString.Left(logRosOdpoved,254);
						logOdpovedStatus=GSzrRosUtils.FormatStatusType(ret.OdpovedInfo.Status);
						logOdpovedStatus=GString.Left(logOdpovedStatus,254);
					}
					// The request and ZadostInfo items are always present. The status, response,
					// error and ixsEsu items follow, in that order, only when their text is
					// non-empty.
					List<GTransactionProtocolItem> atrs=new List<GTransactionProtocolItem>
					{
						new GTransactionProtocolItem("IszrRosCtiSeznamIco2.parametry","IszrRosCtiSeznamIco2.zadost",logRos,logRos,1),
						new GTransactionProtocolItem("IszrRosCtiSeznamIco2.ZadostInfo","IszrRosCtiSeznamIco2.ZadostInfo",logZadostInfo,logZadostInfo,1)
					};
					if (logOdpovedStatus!="")
						atrs.Add(new GTransactionProtocolItem("RosCtiSeznamIco2ResponseType.Status","RosCtiSeznamIco2ResponseType.Status",logOdpovedStatus,logOdpovedStatus,1));
					if (logRosOdpoved!="")
						atrs.Add(new GTransactionProtocolItem("RosCtiSeznamIco2ResponseType.vysledekRosOdpoved","RosCtiSeznamIco2ResponseType.vysledekRosOdpoved",logRosOdpoved,logRosOdpoved,1));
					if (chybaRosCtiSeznamIco2!="")
					{
						chybaRosCtiSeznamIco2=GString.Left(chybaRosCtiSeznamIco2,254);
						atrs.Add(new GTransactionProtocolItem("IszrRosCtiSeznamIco2.chyba","IszrRosCtiSeznamIco2.chyba",chybaRosCtiSeznamIco2,chybaRosCtiSeznamIco2,1));
					}
					if (ixsEsu!=null && ixsEsu!="")
						atrs.Add(new GTransactionProtocolItem("vas.ginsesu.ixs_esu","ID-ESU",ixsEsu,ixsEsu,1));
					// A GTransactionProtocol server is created for each logged call and writes the
					// entry with the chosen category, event type and text. The remaining arguments
					// are the same for every call.
					var logServ = CreateServer<GTransactionProtocol>(null);
					logServ.Write(new GString("Esu.ginsesu.overeni_v_szr_ros")
					              ,new GString(txtEsu)
					              ,ktgEvnVyhl
					              ,new GInt16(0)
					              ,typEvn
					              ,new GInt16(170)
					              ,GString.Null
					              ,""
					              ,atrs.ToArray()
					              ,true);
				}
			}
		}
		
		/// <summary>
		/// Returns true when at least one row of vas.gincevn has the given ktg_evn. The value is
		/// bound as the :ktg_evn parameter rather than put into the SQL text.
		/// </summary>
		private GBoolean CheckExistKtgEvn(GInt32 ktg_evn)
		{
			return Database.DbSelectCount(Support.Database.ERR.ERR_SELECT_FAILED_SZRROS_25234_33000932,@"SELECT COUNT(ktg_evn) FROM vas.gincevn WHERE ktg_evn = :ktg_evn"
			                              , new {ktg_evn=ktg_evn}
			                             ) > 0;			
		}
		#endregion


		#region RosCtiSeznamIco2Async

		#endregion

		#region RosCtiSeznamIco2GinExtParsed
			

		#endregion


		#region RosCtiZmenyParsed
			
		/// <summary>
		/// Handles the RosCtiZmeny request the same way as the other RosCtiIszr overloads: a new
		/// client, the shared configuration, AutorizaceInfo added only when missing, and the
		/// response returned unchanged.
		/// </summary>
		private Telvovio.Iszr.Interface.RosCtiZmenyResponseType RosCtiIszr(Telvovio.Iszr.Interface.RosCtiZmenyType parametry)
		{ //Volá ISZR služba RosCtiZmeny
			GIszrRosCtiZmeny isz=new GIszrRosCtiZmeny();
			isz.SetConfig(m_iszrConfig);
			isz.SetCallLogConfig(m_iszrCallLogConfig);
			GString seznamUdaju=NactiAZkontrolujSeznamUdajuRos();
			if (parametry.AutorizaceInfo==null)
				parametry.AutorizaceInfo=new Telvovio.Iszr.Interface.AutorizaceType1()
				                         {
				                         	SeznamUdaju=seznamUdaju
				                         };
			return isz.IszrRosCtiZmeny(parametry);
		}

		#endregion


		
		#endregion Metody interface IGRosServices pro služby ISZR [end]

		#region Metody interface IGRosServices pro služby zprostředkované GINem [start]

		#region RosCtiZmenyAloneParsed

		#endregion

		
		#region RosCtiIco2GinParsed
			
	

		#endregion


		#region RosCtiPodleUdaju2GinParsed
			

		#endregion


		#region RosCtiPodleUdajuGinParsed
			

		#endregion


		#region RosCtiSeznamIcoGinParsed
			

		#endregion


		#region RosCtiSeznamIco2GinParsed
			

		#endregion


		#region RosCtiZmenyGinParsed
			

		#endregion

		
		#endregion Metody interface IGRosServices pro služby zprostředkované GINem [end]

		#region Metody interface IGRosServices pro služby volané hromadně na různých místech v rámci aplikace/GINu [start]

		#region RosCtiPodleUdajuHromadneParsed

		#endregion

		#region Synchronizace

		#endregion

		#region RosCtiZmenyHromadneParsed

		#endregion

		#region RosLogZaznamNalezVVypisuZmenUlozDoDatabazeParsed

		#endregion


		#region RosLogZiskaniVypisuZmenVytvorParsed

		#endregion

		#region RosLogZiskaniVypisuZmenNactiParsed

		#endregion

		#region RosLogZiskaniVypisuZmenNactiDalsiParsed

		#endregion

		#region RosLogZiskaniVypisuZmenPripojPrvniHodnoceniParsed

		#endregion
		
		#region RosLogZiskaniVypisuZmenPripojDalsiHodnoceniParsed

		#endregion

		#region RosLogZiskaniVypisuZmenPripojPosledniHodnoceniParsed

		#endregion

		#region RosSzrUlozPoslednivypisZmenParsed

		#endregion
		
		#region RosUlozZiskaneZmenyZRejstrikuDoDatabazeParsed

		#endregion

		#region RosIcoVyhledejVRejstrikuZeJeVDBParsed1

	
		#endregion

		#region RosDlouhodobaNeaktualitaDatendPrijmoutParsed
			

		#endregion

		#region RosIcoVyhledejVRejstrikuIcoSeVDBNemelokontrolovatZjsteParsed

		#endregion

		#region RosDlouhodobaNeaktualitaZpracujParsed

		#endregion

		#region IszrAsyncOdpovedZFrontyParsed

		/// <summary>
		/// Fetches the queued answer for an earlier asynchronous request identified by
		/// iszrZadostId. Unlike the other overloads, it builds the request itself and never sets
		/// AutorizaceInfo.
		/// </summary>
		private Telvovio.Iszr.Interface.IszrAsyncOdpovedZFrontyResponseTypeGINIS RosCtiIszr(GString iszrZadostId)
		{ //Volá ISZR služba IszrAsyncOdpovedZFronty
			IszrAsyncOdpovedZFrontyType parametry=new IszrAsyncOdpovedZFrontyType();
			// The stored identification of the original request is written into m_iszrConfig
			// before the client is created and given that configuration. The fetch is therefore
			// sent with the original request's identification wherever values were stored for it.
			NastavPuvodniIdentifikaciAsc(iszrZadostId,false);
			GIszrAsyncOdpovedZFrontyGINIS isz=new GIszrAsyncOdpovedZFrontyGINIS();
			isz.SetConfig(m_iszrConfig);
			isz.SetCallLogConfig(m_iszrCallLogConfig);

			// The request carries nothing but the identifier of the earlier request.
			parametry.Zadost=new IszrAsyncOdpovedZFrontyTypeZadost()
			{
				IszrAsyncOdpovedZFrontyData=new IszrAsyncOdpovedZFrontyTypeZadostIszrAsyncOdpovedZFrontyData()
				{
					IszrZadostId=iszrZadostId
				}
			};
			return isz.IszrAsyncOdpovedZFrontyParsed(parametry);
		}

		#endregion

		#endregion Metody interface IGRosServices pro služby volané hromadně na různých místech v rámci aplikace/GINu [end]


		#endregion

		#endregion

		
		#region TransFunctions [start]

		/// <summary>
		/// Loads the stored asynchronous request for iszrZadostId and copies its identification
		/// fields into m_iszrConfig.ISZR_ZadostInfoIszr. Only the first row is read, and with no
		/// row nothing changes. Null or empty stored fields leave the current configuration value
		/// in place, so the result can mix stored and configured values.
		/// </summary>
		[GTransactionException(ERR.ERR_DATABASE_WRITE_25134_24100037,ERR.ERR_COMMAND_RUN_25134_24100011,typeof (GException))]
		private void Trans_NastavPuvodniIdentifikaciAsc(GString iszrZadostId)
		{
			GSzrsascDataSet dsAsc;
			dsAsc=NactiAsyncPozadavek(iszrZadostId,true);//asyncKlicNaPuvoduAsyncRequestu
			// Text fields are trimmed and turned into plain strings by concatenating them with an
			// empty string. ais is copied as its value without trimming and is skipped only when
			// null.
			if (dsAsc.Szrsasc.Count>0)
			{
				//asc_ovm
				if (!dsAsc.Szrsasc.Rows[0].ovm.IsNullOrEmpty)
					m_iszrConfig.ISZR_ZadostInfoIszr.Ovm=("" + dsAsc.Szrsasc.Rows[0].ovm.Trim()).ToString();
				//asc_ais
				if (!dsAsc.Szrsasc.Rows[0].ais.IsNull)
					m_iszrConfig.ISZR_ZadostInfoIszr.Ais=dsAsc.Szrsasc.Rows[0].ais.Value;
				//asc_agenda
				if (!dsAsc.Szrsasc.Rows[0].agenda.IsNullOrEmpty)
					m_iszrConfig.ISZR_ZadostInfoIszr.Agenda=("" + dsAsc.Szrsasc.Rows[0].agenda.Trim()).ToString();
				//asc_agendova_role
				if (!dsAsc.Szrsasc.Rows[0].agendova_role.IsNullOrEmpty)
					m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole=("" + dsAsc.Szrsasc.Rows[0].agendova_role.Trim()).ToString();
				//asc_duvod_ucel
				if (!dsAsc.Szrsasc.Rows[0].duvod_ucel.IsNullOrEmpty)
					m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel=("" + dsAsc.Szrsasc.Rows[0].duvod_ucel.Trim()).ToString();
			}
		}
		#region VytvorErrTxt
		/// <summary>
		/// Replaces m_sErrInfoTxt with the response's result code, followed by each detail's
		/// subcode and description, then the application status code and its details, all separated
		/// by single spaces. For example, code A, one detail with subcode B and description C, and
		/// application code D give "A B C D".
		/// </summary>
		private void VytvorErrTxt(Telvovio.Iszr.Interface.OdpovedInfoType odpovedInfo, Telvovio.Iszr.Interface.AplikacniStatusType aplikacniStatus)
		{
			// With a null odpovedInfo the field keeps its earlier text. aplikacniStatus is read
			// only when odpovedInfo is present.
			if (odpovedInfo!=null)
			{
				// This assignment starts a new text, dropping whatever an earlier call left in
				// m_sErrInfoTxt.
				m_sErrInfoTxt=odpovedInfo.Status.VysledekKod.ToString();
				if (odpovedInfo.Status.VysledekDetail!=null)
					foreach (Telvovio.Iszr.Interface.StatusTypeVysledekDetail bStatus in odpovedInfo.Status.VysledekDetail)
					{
						if (bStatus!=null)
							m_sErrInfoTxt=m_sErrInfoTxt+" "+bStatus.VysledekSubKod.ToString();
						if (bStatus.VysledekPopis!=null)
							m_sErrInfoTxt=m_sErrInfoTxt+" "+bStatus.VysledekPopis.ToString();
					}
				if (aplikacniStatus!=null)
				{
					m_sErrInfoTxt=m_sErrInfoTxt+" "+aplikacniStatus.VysledekKod.ToString();
					if (aplikacniStatus.VysledekDetail!=null)
						foreach (Telvovio.Iszr.Interface.VysledekDetailType bStatus in aplikacniStatus.VysledekDetail)
						{
							if (bStatus!=null)
								m_sErrInfoTxt=m_sErrInfoTxt+" "+bStatus.VysledekSubKod.ToString();
							if (bStatus.VysledekPopis!=null)
								m_sErrInfoTxt=m_sErrInfoTxt+" "+bStatus.VysledekPopis.ToString();
						}
				}
			}
		}
		#endregion
		
		#region RosCtiPodleUdaju2
		/// <summary>
		/// Stores each person in a RosCtiPodleUdaju2 response. Every natural or legal person item
		/// is written twice, with the same arguments except the first, which is false and then
		/// true. An empty Items list writes nothing.
		/// </summary>
		[GTransactionException(ERR.ERR_COMMAND_RUN_25134_23400519,ERR.ERR_DATABASE_WRITE_25134_24100001,typeof (GException))]
		private void Trans_Commit_RosUlozDoDatabaze(Telvovio.Iszr.Interface.RosCtiPodleUdaju2ResponseType parametry)
		{
			foreach (object itemRosOdpoved in parametry.RosOdpoved.RosCtiPodleUdaju2DataResponse.Items)
			{
				//FyzickaOsobaStavResponse2Type
				if (itemRosOdpoved is Telvovio.Iszr.Interface.FyzickaOsobaStavResponse2Type)
				{
					RosUlozDoDatabazeFyzickouOsobu( false
					                               ,parametry.OdpovedInfo
					                               ,itemRosOdpoved as Telvovio.Iszr.Interface.FyzickaOsobaStavResponse2Type
					                               ,parametry.MapaAifo
					                               ,false
					                              );
					RosUlozDoDatabazeFyzickouOsobu( true
					                               ,parametry.OdpovedInfo
					                               ,itemRosOdpoved as Telvovio.Iszr.Interface.FyzickaOsobaStavResponse2Type
					                               ,parametry.MapaAifo
					                               ,false
					                              );
				}
				//PravnickaOsobaStavResponse2Type
				else if (itemRosOdpoved is Telvovio.Iszr.Interface.PravnickaOsobaStavResponse2Type)
	            {
	            	RosUlozDoDatabazePravnickouOsobu( false
	            	                                 ,parametry.OdpovedInfo
	            	                                 ,itemRosOdpoved as Telvovio.Iszr.Interface.PravnickaOsobaStavResponse2Type
	            	                                 ,parametry.MapaAifo
	            	                                 ,false
	            	                                );
	            	RosUlozDoDatabazePravnickouOsobu( true
	            	                                 ,parametry.OdpovedInfo
	            	                                 ,itemRosOdpoved as Telvovio.Iszr.Interface.PravnickaOsobaStavResponse2Type
	            	                                 ,parametry.MapaAifo
	            	                                 ,false
	            	                                );
	            }
				else
				{
					// Reached for any item of another type, including a null item, because the is
					// checks fail on null. Items earlier in the list have already been written
					// when this throws.
					throw new GException(ERR.ERR_ENUMERATIONOUTOFRANGE_25134_23400520,ERR.ERR_ARGUMENT_NULL_25134_24100007,"parametry");
				}
			}
		}
		#endregion
		
		#region RosCtiPodleUdaju
		/// <summary>
		/// Follows the same pattern for RosCtiPodleUdaju responses, which carry the Hr item types
		/// instead of the Response2 ones.
		/// </summary>
		[GTransactionException(ERR.ERR_COMMAND_RUN_25134_24100025,ERR.ERR_DATABASE_WRITE_25134_24100001,typeof (GException))]
		private void Trans_Commit_RosUlozDoDatabaze(Telvovio.Iszr.Interface.RosCtiPodleUdajuResponseType parametry)
		{
			foreach (object itemIsr in parametry.RosOdpoved.RosCtiPodleUdajuDataResponse.Items)
			{
				//FyzickaOsobaHrStavResponseType
				if (itemIsr is Telvovio.Iszr.Interface.FyzickaOsobaHrStavResponseType)
				{
					RosUlozDoDatabazeFyzickouOsobu( false
					                               ,parametry.OdpovedInfo
					                               ,itemIsr as Telvovio.Iszr.Interface.FyzickaOsobaHrStavResponseType
					                               ,parametry.MapaAifo
					                               ,false
					                              );
					RosUlozDoDatabazeFyzickouOsobu( true
					                               ,parametry.OdpovedInfo
					                               ,itemIsr as Telvovio.Iszr.Interface.FyzickaOsobaHrStavResponseType
					                               ,parametry.MapaAifo
					                               ,false
					                              );
				}
				//PravnickaOsobaHrStavResponseType
				else if (itemIsr is Telvovio.Iszr.Interface.PravnickaOsobaHrStavResponseType)
	            {
	            	RosUlozDoDatabazePravnickouOsobu( false
	            	                                 ,parametry.OdpovedInfo
	            	                                 ,itemIsr as Telvovio.Iszr.Interface.PravnickaOsobaHrStavResponseType
	            	                                 ,parametry.MapaAifo
	            	                                 ,false
	            	                                );
	            	RosUlozDoDatabazePravnickouOsobu( true
	            	                                 ,parametry.OdpovedInfo
	            	                                 ,itemIsr as Telvovio.Iszr.Interface.PravnickaOsobaHrStavResponseType
	            	                                 ,parametry.MapaAifo
	            	                                 ,false
	            	                                );
	            }
				else
				{
					throw new GException(ERR.ERR_ENUMERATIONOUTOFRANGE_25134_24100014,ERR.ERR_ARGUMENT_NULL_25134_24100007,"parametry");
				}
			}
		}
		#endregion
		
		#region RosCtiZmeny
		/// <summary>
		/// Stores change records from a RosCtiZmeny response. Changes of type Smazany are skipped,
		/// and so are changes whose ICO fails KontrolaIcoVDb. For each remaining change, a szrszos
		/// row keyed by ico and id_zmeny receives the change time and type name.
		/// </summary>
		[GTransactionException(ERR.ERR_COMMAND_RUN_25134_24100026,ERR.ERR_DATABASE_WRITE_25134_24100001,typeof (GException))]
		private void Trans_Commit_RosUlozDoDatabaze(Telvovio.Iszr.Interface.RosCtiZmenyResponseType parametry)
		{
			foreach (Telvovio.Iszr.Interface.RosCtiZmenyDataResponseTypeZmena itemIsr in parametry.RosOdpoved.RosCtiZmenyDataResponse.Zmeny)
			{
				if(itemIsr.TypZmeny!=RosCtiZmenyDataResponseTypeZmenaTypZmeny.Smazany)
				{
					// dt is passed by reference for KontrolaIcoVDb to fill, but its value is not
					// used afterwards here.
					GDateTime dt=new GDateTime();
					if (KontrolaIcoVDb(itemIsr.Ico, ref dt, false,false))
					{
						GInsertUpdateBuilder iubSouhrnDb=new GInsertUpdateBuilder();
						iubSouhrnDb.AddKey("ico",new GInt32(itemIsr.Ico));
						iubSouhrnDb.AddKey("id_zmeny",new GDecimal(itemIsr.IdZmeny));
						iubSouhrnDb.Add("cas_zmeny",new GDateTime(itemIsr.CasZmeny));
						// The type is stored as the enum member name that ToString returns, for
						// example Neaktualni.
						iubSouhrnDb.Add("typ_zmeny",new GString(itemIsr.TypZmeny.ToString()));
						iubSouhrnDb.AddDZ((GInt16)null);
						// The two keys added above decide which szrszos row the insert-or-update
						// targets. A repeated ico and id_zmeny pair therefore reaches the same
						// row.
						iubSouhrnDb.RunInsertOrUpdate(Database,"szrszos",true);
						//Protokolační záznam
						if (itemIsr.TypZmeny==RosCtiZmenyDataResponseTypeZmenaTypZmeny.Neaktualni)
						{
							// Only Neaktualni changes also get an ICO record, again written twice
							// with false and then true. Changes of other kept types stop after the
							// szrszos row.
							RosUlozDoDatabazeIcoNeakt( false
							                          ,parametry.OdpovedInfo
							                          ,itemIsr.Ico
							                          ,itemIsr.IdZmeny
							                          ,false
							                         );
							RosUlozDoDatabazeIcoNeakt( true
							                          ,parametry.OdpovedInfo
							                          ,itemIsr.Ico
							                          ,itemIsr.IdZmeny
							                          ,false
							                         );
						}
					}
				}
			}
		}
		#endregion
		
		#region RosCtiSeznamIco
		/// <summary>
		/// Follows the same pattern for RosCtiSeznamIco responses, walking NalezeneOsoby.Items with
		/// the Hr item types.
		/// </summary>
		[GTransactionException(ERR.ERR_COMMAND_RUN_25134_23400506,ERR.ERR_DATABASE_WRITE_25134_24100001,typeof (GException))]
		private void Trans_Commit_RosUlozDoDatabaze(Telvovio.Iszr.Interface.RosCtiSeznamIcoResponseType parametry)
		{
			foreach (var itemRosOdpoved in parametry.RosOdpoved.RosCtiSeznamIcoDataResponse.NalezeneOsoby.Items)
			{
				//FyzickaOsobaHrStavResponseType
				if (itemRosOdpoved is Telvovio.Iszr.Interface.FyzickaOsobaHrStavResponseType)
				{
					RosUlozDoDatabazeFyzickouOsobu( false
					                               ,parametry.OdpovedInfo
					                               ,itemRosOdpoved as Telvovio.Iszr.Interface.FyzickaOsobaHrStavResponseType
					                               ,parametry.MapaAifo
					                               ,false
					                              );
					RosUlozDoDatabazeFyzickouOsobu( true
					                               ,parametry.OdpovedInfo
					                               ,itemRosOdpoved as Telvovio.Iszr.Interface.FyzickaOsobaHrStavResponseType
					                               ,parametry.MapaAifo
					                               ,false
					                              );
				}
				//PravnickaOsobaHrStavResponseType
				else if (itemRosOdpoved is Telvovio.Iszr.Interface.PravnickaOsobaHrStavResponseType)
	            {
	            	RosUlozDoDatabazePravnickouOsobu( false
	            	                                 ,parametry.OdpovedInfo
	            	                                 ,itemRosOdpoved as Telvovio.Iszr.Interface.PravnickaOsobaHrStavResponseType
	            	                                 ,parametry.MapaAifo
	            	                                 ,false
	            	                                );
	            	RosUlozDoDatabazePravnickouOsobu( true
	            	                                 ,parametry.OdpovedInfo
	            	                                 ,itemRosOdpoved as Telvovio.Iszr.Interface.PravnickaOsobaHrStavResponseType
	            	                                 ,parametry.MapaAifo
	            	                                 ,false
	            	                                );
	            }
				else
				{
					throw new GException(ERR.ERR_ENUMERATIONOUTOFRANGE_25134_23400504,ERR.ERR_ARGUMENT_NULL_25134_24100007,"parametry");
				}
			}
		}
		#endregion
		
		#region RosCtiSeznamIco2
		/// <summary>
		/// Follows the same pattern for RosCtiSeznamIco2 responses with the Response2 item types.
		/// The error for an unknown type uses its own code.
		/// </summary>
		[GTransactionException(ERR.ERR_COMMAND_RUN_25134_23400507,ERR.ERR_DATABASE_WRITE_25134_24100001,typeof (GException))]
		private void Trans_Commit_RosUlozDoDatabaze(Telvovio.Iszr.Interface.RosCtiSeznamIco2ResponseType parametry)
		{
			foreach (var itemRosOdpoved in parametry.RosOdpoved.RosCtiSeznamIco2DataResponse.NalezeneOsoby.Items)
			{
				//FyzickaOsobaStavResponse2Type
				if (itemRosOdpoved is Telvovio.Iszr.Interface.FyzickaOsobaStavResponse2Type)
				{
					RosUlozDoDatabazeFyzickouOsobu( false
					                               ,parametry.OdpovedInfo
					                               ,itemRosOdpoved as Telvovio.Iszr.Interface.FyzickaOsobaStavResponse2Type
					                               ,parametry.MapaAifo
					                               ,false
					                              );
					RosUlozDoDatabazeFyzickouOsobu( true
					                               ,parametry.OdpovedInfo
					                               ,itemRosOdpoved as Telvovio.Iszr.Interface.FyzickaOsobaStavResponse2Type
				                                   ,parametry.MapaAifo
					                               ,false
					                              );
				}
				//PravnickaOsobaStavResponse2Type
				else if (itemRosOdpoved is Telvovio.Iszr.Interface.PravnickaOsobaStavResponse2Type)
	            {
	            	RosUlozDoDatabazePravnickouOsobu( false
	            	                                 ,parametry.OdpovedInfo
	            	                                 ,itemRosOdpoved as Telvovio.Iszr.Interface.PravnickaOsobaStavResponse2Type
	            	                                 ,parametry.MapaAifo
	            	                                 ,false
	            	                                );
	            	RosUlozDoDatabazePravnickouOsobu( true
	            	                                 ,parametry.OdpovedInfo
	            	                                 ,itemRosOdpoved as Telvovio.Iszr.Interface.PravnickaOsobaStavResponse2Type
	            	                                 ,parametry.MapaAifo
	            	                                 ,false
	            	                                );
	            }
				else
				{
					throw new GException(ERR.ERR_ENUMERATIONOUTOFRANGE_25134_23400505,ERR.ERR_ARGUMENT_NULL_25134_24100007,"parametry");
				}
			}
		}
		#endregion
		
		#region RosCtiIco2
		/// <summary>
		/// Handles the single Item of a RosCtiIco2 response rather than a list. A natural or legal
		/// person is written twice, as in the other overloads.
		/// </summary>
		[GTransactionException(24100002,ERR.ERR_DATABASE_WRITE_25134_24100001,typeof (GException))]
		private void Trans_Commit_RosUlozDoDatabaze(Telvovio.Iszr.Interface.RosCtiIco2ResponseType parametry)
		{	//FyzickaOsobaStavResponse2Type
			if (parametry.RosOdpoved.RosCtiIco2DataResponse.Item is Telvovio.Iszr.Interface.FyzickaOsobaStavResponse2Type)
			{
				RosUlozDoDatabazeFyzickouOsobu( false
				                               ,parametry.OdpovedInfo
				                               ,parametry.RosOdpoved.RosCtiIco2DataResponse.Item as Telvovio.Iszr.Interface.FyzickaOsobaStavResponse2Type
				                               ,parametry.MapaAifo
				                               ,false
				                              );
				RosUlozDoDatabazeFyzickouOsobu( true
				                               ,parametry.OdpovedInfo
				                               ,parametry.RosOdpoved.RosCtiIco2DataResponse.Item as Telvovio.Iszr.Interface.FyzickaOsobaStavResponse2Type
				                               ,parametry.MapaAifo
				                               ,false
				                              );
			}
			//PravnickaOsobaStavResponse2Type
			else if (parametry.RosOdpoved.RosCtiIco2DataResponse.Item is Telvovio.Iszr.Interface.PravnickaOsobaStavResponse2Type)
		    {
		    	RosUlozDoDatabazePravnickouOsobu( false
		    	                                 ,parametry.OdpovedInfo
		    	                                 ,parametry.RosOdpoved.RosCtiIco2DataResponse.Item as Telvovio.Iszr.Interface.PravnickaOsobaStavResponse2Type
		    	                                 ,parametry.MapaAifo
		    	                                 ,false
		    	                                );
		    	RosUlozDoDatabazePravnickouOsobu( true
		    	                                 ,parametry.OdpovedInfo
		    	                                 ,parametry.RosOdpoved.RosCtiIco2DataResponse.Item as Telvovio.Iszr.Interface.PravnickaOsobaStavResponse2Type
		    	                                 ,parametry.MapaAifo
		    	                                 ,false
		    	                                );
		    }//UdajeZadostiIcoResponseType
			else if (parametry.RosOdpoved.RosCtiIco2DataResponse.Item is Telvovio.Iszr.Interface.UdajeZadostiIcoResponseType)
			{	//nejsou k dispozici data
			}
			else if (parametry.RosOdpoved.RosCtiIco2DataResponse.Item is String)
		    {//{EVN_SZR_IKO_PRVK}-{ŽÁDOST PODLE IČO-{ #2#:#1#} ->Z ISZR byla vrácena chyba
		    }
			else
			{
				throw new GException(ERR.ERR_ENUMERATIONOUTOFRANGE_25134_24100007,ERR.ERR_ARGUMENT_NULL_25134_24100007,"parametry");
			}
		}
		#endregion
		
		#region RosUlozDoDatabazeFyzickouOsobu
		/// <summary>
		/// Stores the state of one natural person, and returns without writing when parametry is
		/// null. Only the pass with zurnal false first calls SmazInformaceOIco for the ICO.
		/// </summary>
		[GTransactionException(ERR.ERR_COMMAND_RUN_25134_23400509,ERR.ERR_DATABASE_WRITE_25134_24100013,typeof (GException))]
		private void Trans_Commit_RosUlozDoDatabazeFyzickouOsobu(Boolean zurnal
		                                                        ,Telvovio.Iszr.Interface.OdpovedInfoType odpovedInfo
                                                                ,Telvovio.Iszr.Interface.FyzickaOsobaStavResponseType parametry
                                                                ,Telvovio.Iszr.Interface.MapaAifoType mapaAifo
		                                                        )
		{
			if(parametry==null)
				return;
			if (!zurnal)
			{
		    	SmazInformaceOIco(parametry.Ico,false,false);
			}
			//naplní číselník právní stav pokud neexistuje a pokud je v odpovídích nová hodnota
			RosUlozDoDatabazePravniStav( zurnal
			                            ,odpovedInfo
			                            ,parametry.PravniStav
			                            ,false
			                           );
			//naplní číselník právní formy  pokud neexistuje a pokud je v odpovídích nová hodnota
			RosUlozDoDatabazePravniFormu( zurnal
			                             ,odpovedInfo
			                             ,parametry.PravniForma
			                             ,false
			                            );
			// The legal state and legal form are stored before the ICO record, which is given both
			// values. After it, RosUlozDoDatabazeFyzickouOsobu, RosUlozDoDatabazeProvozovny,
			// RosUlozDoDatabazeDatoveSchranky and RosUlozDoDatabazeOsobyAgendy run in that order,
			// all with the same zurnal and odpovedInfo.
			RosUlozDoDatabazeIco( zurnal
			                     ,odpovedInfo
			                     ,parametry.Ico
			                     ,parametry.IdZmeny
			                     ,parametry.PravniForma
			                     ,parametry.PravniStav
			                     ,false
			                    );
			// mapaAifo is passed only to this step. The other steps get the ICO and their own part
			// of the response.
			RosUlozDoDatabazeFyzickouOsobu( zurnal
			                               ,odpovedInfo
			                               ,parametry.Ico
			                               ,parametry.Fo
				                           ,mapaAifo
			                               ,false
			                              );
			RosUlozDoDatabazeProvozovny( zurnal
			                            ,odpovedInfo
			                            ,parametry.Ico
			                            ,parametry.Provozovny
			                            ,false
			                           );
			RosUlozDoDatabazeDatoveSchranky( zurnal
			                                ,odpovedInfo
			                                ,parametry.Ico
			                                ,parametry.DatoveSchranky
			                                ,false
			                               );
			RosUlozDoDatabazeOsobyAgendy( zurnal
			                             ,odpovedInfo
			                             ,parametry.Ico
			                             ,parametry.OsobyAgendy
			                             ,false
			                            );
		}
		#endregion

		#endregion TransFunctions [end]
	}
}
#pragma warning restore 0618 // Type or member is obsolete
