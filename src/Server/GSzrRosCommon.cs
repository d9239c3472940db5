using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Resources;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters;

using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.Iszr.Interface;
using Telvovio.Support.Database;
using Telvovio.SzrRos.Interface;

namespace Telvovio.SzrRos.Server 
{
  public class GSzrRosCommon : GAppLogic, IGSzrRosCommon, IGISZRConfigurable, General.GeneratedBy.GALServerGenerator482 
  {

    #region ***** PRIVATE PROPERTIES
    protected ISZRConfiguration m_iszrConfig { get; set; }

    protected ISZRCallLogInformation m_iszrCallLogConfig { get; set; }

    protected string m_sErrInfoTxt = "";
    #endregion


    #region ***** PUBLIC PROPERTIES
    public string ErrInfoTxt
    {
      get { return m_sErrInfoTxt; }
    }
    #endregion

    #region METODY

    #region ConfigJobManager
    /// <summary>
    /// Nastaví konfiguraci izr připojení
    /// </summary>
    /// <param name="iszrConfig">Konfigurace</param>
    public void SetConfig(ISZRConfiguration iszrConfig) 
    {
      m_iszrConfig = iszrConfig;
    }

    /// <summary>
    /// Vrací konfiguraci izr připojení
    /// </summary>
    public ISZRConfiguration GetConfig() 
    {
      return m_iszrConfig;
    }

    /// <summary>
    /// Nastaví konfiguraci callLogu 
    /// </summary>
    /// <param name="callLogInformation">Konfigurace</param>
    public void SetCallLogConfig(ISZRCallLogInformation callLogInformation) 
    {
      m_iszrCallLogConfig = callLogInformation;
    }

    /// <summary>
    /// Vrací konfiguraci callLogu 
    /// </summary>
    public ISZRCallLogInformation GetCallLogConfig() 
    {
      return m_iszrCallLogConfig;
    }
    #endregion


    #region Pomocné metody
    protected GInt16 VratStavTypeIszr(StavType stav)
    {
      GInt16 stavAPP;

      switch (stav.ToString())
      {
        case "nedefinovany" :
          stavAPP = new GInt16(0);
          break;
        case "spravny":
          stavAPP = new GInt16(10);
          break;
        case "nespravny":
          stavAPP = new GInt16(20);
          break;
        case "nespravnyTvar":
          stavAPP = new GInt16(30);
          break;
        default :
          stavAPP = new GInt16(0);
          break;
      }
      return stavAPP;
    }

    #endregion

    #region BusinessMethods
    /// <summary>
    /// Vrací aktivitu agendy
    /// </summary>
    private GInt16 Trans_VratAktivituAgendy(GString agenda)
    {
      GInt16 gAktivitaAgendy = new GInt16(900);

      Database.SQL.SelectImmediate(
        "SELECT szrsage.aktivita " +
        " FROM vas.szrsage szrsage " +
        " WHERE  szrsage.agenda = ? ",
        new IGDbType[] { agenda },
        new IGDbType[] { gAktivitaAgendy });

      if (gAktivitaAgendy == null || gAktivitaAgendy.IsNull)
      {
        gAktivitaAgendy = new GInt16(900);
      }

      return gAktivitaAgendy;
    }

    /// <summary>
    /// Vrací seznam údajů ROS
    /// </summary>
    private GString Trans_VratSeznamUdajuRos(GString agenda)
    {
      GString seznam_udaju_ros = new GString(254);

      Database.SQL.SelectImmediate(
        "SELECT szrsage.seznam_udaju_ros " +
        " FROM vas.szrsage szrsage " +
        " WHERE  szrsage.agenda = ? ",
        new IGDbType[] { agenda },
        new IGDbType[] { seznam_udaju_ros });

      return seznam_udaju_ros;
    }

    /// <summary>
    /// Vrací seznam údajů ROS podle role
    /// </summary>
    private GString Trans_VratSeznamUdajuRosDleRole(GString agenda, GString role)
    {
      GString seznam_udaju_ros = new GString(254);

      Database.SQL.SelectImmediate(
        "SELECT szrsagr.seznam_udaju_ros " +
        " FROM vas.szrsagr szrsagr " +
        " WHERE  szrsagr.agenda = ? AND szrsagr.agendova_role = ? ",
        new IGDbType[] { agenda, role},
        new IGDbType[] { seznam_udaju_ros });

      return seznam_udaju_ros;
    }
    #endregion


    #endregion


    #region IGSzrRosCommon - Metody 
    /// <summary>
    /// Vrací aktivitu agendy
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "482.34.0.0")]
    public GInt16 VratAktivituAgendy(GString agenda, bool newTransaction = false)
    {
      try
      {
        if (newTransaction)
        {
          ReinitServerContext();
        }

        return Trans_VratAktivituAgendy(agenda);
      }
      catch (GException)
      {
        throw;
      }
      catch (Exception e)
      {
        throw GetUnexpectedException(e);
      }
      finally
      {
        if (newTransaction)
        {
          CondDbDisconnect();
        }
      }
    }

    /// <summary>
    /// Vrací seznam ROS údajů podle agendy
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "482.34.0.0")]
    public GString VratSeznamUdajuRos(GString agenda, bool newTransaction = false)
    {
      try
      {
        if (newTransaction)
        {
          ReinitServerContext();
        }

        return Trans_VratSeznamUdajuRos(agenda);
      }
      catch (GException)
      {
        throw;
      }
      catch (Exception e)
      {
        throw GetUnexpectedException(e);
      }
      finally
      {
        if (newTransaction)
        {
          CondDbDisconnect();
        }
      }
    }

    /// <summary>
    /// Vrací seznam ROS údajů podle agendy a role 
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "482.34.0.0")]
    public GString VratSeznamUdajuRosDleRole(GString agenda, GString role, bool newTransaction = false)
    {
      try
      {
        if (newTransaction)
        {
          ReinitServerContext();
        }

        return Trans_VratSeznamUdajuRosDleRole(agenda, role);
      }
      catch (GException)
      {
        throw;
      }
      catch (Exception e)
      {
        throw GetUnexpectedException(e);
      }
      finally
      {
        if (newTransaction)
        {
          CondDbDisconnect();
        }
      }
    }
    #endregion
  }
}
