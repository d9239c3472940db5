using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.General.GeneratedBy;
using Telvovio.General.ApplicationServer;
using Telvovio.General.ApplicationInterface;
using Telvovio.SzrRos.Interface;
using Telvovio.Iszr.Interface;
using Telvovio.Gin.Server;
using Telvovio.Support.Database;
using Telvovio.Iszr.Server;
using System.CodeDom.Compiler;
namespace Telvovio.SzrRos.Server
{
	/// <summary>
	/// Služby aplikace Ros
	/// </summary>
	public partial class GRosServices : GRosCommon, IGRosServices, GALServerGenerator482
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(24100041, 24100004, typeof(GException))]
		public void RosUlozDoDatabazeIcoNeakt(bool zurnal, OdpovedInfoType odpovedInfo, Int32 ico, Int64 idZmeny, bool newTransaction = false)
		{
			try
			{
				if (newTransaction) { ReinitServerContext(); }
				Trans_Commit_RosUlozDoDatabazeIcoNeakt(zurnal, odpovedInfo, ico, idZmeny);
				if (newTransaction) { Commit(); }
			}
			catch (GException) { if (newTransaction) { Rollback(); } throw; }
			catch (Exception exc) { if (newTransaction) { Rollback(); } throw new GException(24100041, 24100004, exc);	}
			finally { if (newTransaction) { CondDbDisconnect(); } }
		}


		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(23400515, 24100004, typeof(GException))]
		public void RosUlozDoDatabazeFyzickouOsobu(bool zurnal, OdpovedInfoType odpovedInfo, Int32 ico, FoStavType fo, MapaAifoType mapaAifo, bool newTransaction = false)
		{
			try
			{
				if (newTransaction) { ReinitServerContext(); }
				Trans_Commit_RosUlozDoDatabazeFyzickouOsobu(zurnal, odpovedInfo, ico, fo, mapaAifo);
				if (newTransaction) { Commit(); }
			}
			catch (GException) { if (newTransaction) { Rollback(); } throw; }
			catch (Exception exc) { if (newTransaction) { Rollback(); } throw new GException(23400515, 24100004, exc);	}
			finally { if (newTransaction) { CondDbDisconnect(); } }
		}


		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(23400516, 24100004, typeof(GException))]
		public void RosUlozDoDatabazeFyzickouOsobu(bool zurnal, OdpovedInfoType odpovedInfo, Int32 ico, FoStav2Type fo, MapaAifoType mapaAifo, bool newTransaction = false)
		{
			try
			{
				if (newTransaction) { ReinitServerContext(); }
				Trans_Commit_RosUlozDoDatabazeFyzickouOsobu(zurnal, odpovedInfo, ico, fo, mapaAifo);
				if (newTransaction) { Commit(); }
			}
			catch (GException) { if (newTransaction) { Rollback(); } throw; }
			catch (Exception exc) { if (newTransaction) { Rollback(); } throw new GException(23400516, 24100004, exc);	}
			finally { if (newTransaction) { CondDbDisconnect(); } }
		}


		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(23400523, 24100004, typeof(GException))]
		public void RosUlozDoDatabazeStatutarniOrgany(bool zurnal, OdpovedInfoType odpovedInfo, Int32 ico, StatutarniOrganStavType[] statutarniOrgany, MapaAifoType mapaAifo, bool newTransaction = false)
		{
			try
			{
				if (newTransaction) { ReinitServerContext(); }
				Trans_Commit_RosUlozDoDatabazeStatutarniOrgany(zurnal, odpovedInfo, ico, statutarniOrgany, mapaAifo);
				if (newTransaction) { Commit(); }
			}
			catch (GException) { if (newTransaction) { Rollback(); } throw; }
			catch (Exception exc) { if (newTransaction) { Rollback(); } throw new GException(23400523, 24100004, exc);	}
			finally { if (newTransaction) { CondDbDisconnect(); } }
		}


		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(24100022, 24100004, typeof(GException))]
		public void RosUlozDoDatabazeStatutarniOrgany(bool zurnal, OdpovedInfoType odpovedInfo, Int32 ico, StatOrganZastupceStavResponse2Type[] statutarniOrgany, MapaAifoType mapaAifo, bool newTransaction = false)
		{
			try
			{
				if (newTransaction) { ReinitServerContext(); }
				Trans_Commit_RosUlozDoDatabazeStatutarniOrgany(zurnal, odpovedInfo, ico, statutarniOrgany, mapaAifo);
				if (newTransaction) { Commit(); }
			}
			catch (GException) { if (newTransaction) { Rollback(); } throw; }
			catch (Exception exc) { if (newTransaction) { Rollback(); } throw new GException(24100022, 24100004, exc);	}
			finally { if (newTransaction) { CondDbDisconnect(); } }
		}


		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(24100023, 24100004, typeof(GException))]
		public void RosUlozDoDatabazeProvozovny(bool zurnal, OdpovedInfoType odpovedInfo, Int32 ico, ProvozovnaStavType[] provozovny, bool newTransaction = false)
		{
			try
			{
				if (newTransaction) { ReinitServerContext(); }
				Trans_Commit_RosUlozDoDatabazeProvozovny(zurnal, odpovedInfo, ico, provozovny);
				if (newTransaction) { Commit(); }
			}
			catch (GException) { if (newTransaction) { Rollback(); } throw; }
			catch (Exception exc) { if (newTransaction) { Rollback(); } throw new GException(24100023, 24100004, exc);	}
			finally { if (newTransaction) { CondDbDisconnect(); } }
		}


		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(24100024, 24100004, typeof(GException))]
		public void RosUlozDoDatabazeDatoveSchranky(bool zurnal, OdpovedInfoType odpovedInfo, Int32 ico, DatovaSchrankaStavType1[] datoveSchranky, bool newTransaction = false)
		{
			try
			{
				if (newTransaction) { ReinitServerContext(); }
				Trans_Commit_RosUlozDoDatabazeDatoveSchranky(zurnal, odpovedInfo, ico, datoveSchranky);
				if (newTransaction) { Commit(); }
			}
			catch (GException) { if (newTransaction) { Rollback(); } throw; }
			catch (Exception exc) { if (newTransaction) { Rollback(); } throw new GException(24100024, 24100004, exc);	}
			finally { if (newTransaction) { CondDbDisconnect(); } }
		}


		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(24100040, 24100004, typeof(GException))]
		public void RosUlozDoDatabazeOsobyAgendy(bool zurnal, OdpovedInfoType odpovedInfo, Int32 ico, OsobaAgendyStavResponseType[] osobyAgendy, bool newTransaction = false)
		{
			try
			{
				if (newTransaction) { ReinitServerContext(); }
				Trans_Commit_RosUlozDoDatabazeOsobyAgendy(zurnal, odpovedInfo, ico, osobyAgendy);
				if (newTransaction) { Commit(); }
			}
			catch (GException) { if (newTransaction) { Rollback(); } throw; }
			catch (Exception exc) { if (newTransaction) { Rollback(); } throw new GException(24100040, 24100004, exc);	}
			finally { if (newTransaction) { CondDbDisconnect(); } }
		}


		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(23400517, 24100004, typeof(GException))]
		public void RosUlozDoDatabazeOsobyAgendy(bool zurnal, OdpovedInfoType odpovedInfo, Int32 ico, OsobaAgendyHrStavResponseType[] osobyAgendy, bool newTransaction = false)
		{
			try
			{
				if (newTransaction) { ReinitServerContext(); }
				Trans_Commit_RosUlozDoDatabazeOsobyAgendy(zurnal, odpovedInfo, ico, osobyAgendy);
				if (newTransaction) { Commit(); }
			}
			catch (GException) { if (newTransaction) { Rollback(); } throw; }
			catch (Exception exc) { if (newTransaction) { Rollback(); } throw new GException(23400517, 24100004, exc);	}
			finally { if (newTransaction) { CondDbDisconnect(); } }
		}


		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(23400518, 24100004, typeof(GException))]
		public void RosUlozDoDatabazeOsobyAgendy(bool zurnal, OdpovedInfoType odpovedInfo, Int32 ico, OsobaAgendyHrStavResponse2Type[] osobyAgendy, bool newTransaction = false)
		{
			try
			{
				if (newTransaction) { ReinitServerContext(); }
				Trans_Commit_RosUlozDoDatabazeOsobyAgendy(zurnal, odpovedInfo, ico, osobyAgendy);
				if (newTransaction) { Commit(); }
			}
			catch (GException) { if (newTransaction) { Rollback(); } throw; }
			catch (Exception exc) { if (newTransaction) { Rollback(); } throw new GException(23400518, 24100004, exc);	}
			finally { if (newTransaction) { CondDbDisconnect(); } }
		}


		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(24100031, 24100001, typeof(GException))]
		public void RosUlozDoDatabazeAsyncOdpoved(GString iszrZadostId, GDateTime casOdpovedi, GInt16 stavAsync, GInt16 pocetDotazu, Dictionary<ParametryAsyncUlozeni, GString> parametryAsync, bool newTransaction = false)
		{
			try
			{
				if (newTransaction) { ReinitServerContext(); }
				Trans_Commit_RosUlozDoDatabazeAsyncOdpoved(iszrZadostId, casOdpovedi, stavAsync, pocetDotazu, parametryAsync);
				if (newTransaction) { Commit(); }
			}
			catch (GException) { if (newTransaction) { Rollback(); } throw; }
			catch (Exception exc) { if (newTransaction) { Rollback(); } throw new GException(24100031, 24100001, exc);	}
			finally { if (newTransaction) { CondDbDisconnect(); } }
		}


		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(24100010, 24100008, typeof(GException))]
		public bool KontrolaIcoVDb(GInt32 ico, ref GDateTime casOdpovedi, bool kontrEsu = false, bool newTransaction = false)
		{
			try
			{
				if (newTransaction) { ReinitServerContext(); }
				return Trans_KontrolaIcoVDb(ico, ref casOdpovedi, kontrEsu);
			}
			
					catch (GException) { throw; }
					catch (Exception exc) { throw new GException(24100010, 24100008, exc); 
		}
			finally { if (newTransaction) { CondDbDisconnect(); } }
		
		}


		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		public GInt16 VratPocetDotazuAsync(GString iszrZadostId, bool newTransaction = false)
		{
			try
			{
				if (newTransaction) { ReinitServerContext(); }
				return Trans_VratPocetDotazuAsync(iszrZadostId);
			}
			
					catch (GException) { throw; }
					catch (Exception exc) { throw GetUnexpectedException(exc);
		}
			finally { if (newTransaction) { CondDbDisconnect(); } }
		
		}


		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(24100034, 24100010, typeof(GException))]
		public GRosDataSet NactiDataZDatabase(GInt32 ico, bool newTransaction = false)
		{
			try
			{
				if (newTransaction) { ReinitServerContext(); }
				return Trans_NactiDataZDatabase(ico);
			}
			
					catch (GException) { throw; }
					catch (Exception exc) { throw new GException(24100034, 24100010, exc); 
		}
			finally { if (newTransaction) { CondDbDisconnect(); } }
		
		}


		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(24100035, 24100010, typeof(GException))]
		public GRosDataSet NactiZmenyZDatabase(GDateTime casZmeny, bool newTransaction = false)
		{
			try
			{
				if (newTransaction) { ReinitServerContext(); }
				return Trans_NactiZmenyZDatabase(casZmeny);
			}
			
					catch (GException) { throw; }
					catch (Exception exc) { throw new GException(24100035, 24100010, exc); 
		}
			finally { if (newTransaction) { CondDbDisconnect(); } }
		
		}


		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(24100036, 24100010, typeof(GException))]
		public GRosDataSet NactiZmenenaIco(GDateTime casZmeny, bool newTransaction = false)
		{
			try
			{
				if (newTransaction) { ReinitServerContext(); }
				return Trans_NactiZmenenaIco(casZmeny);
			}
			
					catch (GException) { throw; }
					catch (Exception exc) { throw new GException(24100036, 24100010, exc); 
		}
			finally { if (newTransaction) { CondDbDisconnect(); } }
		
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(24100038, 24100012, typeof(GException))]
		public GSzrsascDataSet NactiAsyncPozadavek(GString idZadosti, bool newTransaction = false)
		{
			try
			{
				if (newTransaction) { ReinitServerContext(); }
				return Trans_NactiAsyncPozadavek(idZadosti);
			}
			
					catch (GException) { throw; }
					catch (Exception exc) { throw new GException(24100038, 24100012, exc); 
		}
			finally { if (newTransaction) { CondDbDisconnect(); } }
		
		}
	}
}
