using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

using Database;

using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRos.Interface;

namespace Telvovio.SzrRos.Server {
  /// <summary>
  /// trida zpracovavajici logiku vnitrni spolecne cinnosti spolecne pouzivany funkcemi externiho serveru ISZR
  /// </summary>
  public partial class GRosServices : GRosCommon, IGRosServices {

    #region Transakcni metody
    [GTransactionException(24100034, 24100010, typeof(GException))]
    private GRosDataSet Trans_NactiDataZDatabase(GInt32 ico) {
      GRosDataSet ros = new GRosDataSet();

      GWhereBuilder where = new GWhereBuilder();
      if (ico != null && !ico.IsNull) {
        where.Add("ico", OperatorEnum.EQ, ico);
      }

      //nacte SZRSOSO - Udaje ISZR - status subjektu
      string select = "SELECT \r\n                    ico,\r\n                    id_zmeny,\r\n                    kod_pravni_formy,\r\n                    stav_prav_formy,\r\n                    kod_pravniho_stavu,\r\n                    stav_prav_stavu,\r\n                    cas_odpovedi,\r\n                    aktivita,\r\n                    dat_zmena,\r\n                    zmenu_prov FROM vas.szrsoso WHERE ";
      FillDataTable(ros.Szrsoso, select, where, "");

      //nacte SZRSOSA - Udaje ISZR
      select = "SELECT \r\n                    ico,\r\n                    aifo,\r\n                    fo_stav,\r\n                    cas_odpovedi,\r\n                    aktivita,\r\n                    ovm,\r\n                    ais,\r\n                    agenda,\r\n                    dat_zmena,\r\n                    zmenu_prov FROM vas.szrsosa WHERE ";
      FillDataTable(ros.Szrsosa, select, where, "");

      //nacte SZRSOST - Udaje ISZR - hlavni adresy subjektu
      select = "SELECT \r\n                    ico,\r\n                    fo_textem,\r\n                    fo_textem_stav,\r\n                    adresni_misto_kod,\r\n                    adresa_textem,\r\n                    cas_odpovedi,\r\n                    aktivita,\r\n                    dat_zmena,\r\n                    zmenu_prov FROM vas.szrsost WHERE ";
      FillDataTable(ros.Szrsost, select, where, "");

      //nacte SZRSPRO - Udaje ISZR - provozovny subjektu
      select = "SELECT \r\n                    icp,\r\n                    ico,\r\n                    dat_zahaj_cinnosti,\r\n                    stav_dat_zah_cin,\r\n                    dat_ukonc_cinnosti,\r\n                    stav_dat_uk_cin,\r\n                    adresni_misto_kod,\r\n                    adresa_textem,\r\n                    stav_adr_provoz,\r\n                    cas_odpovedi,\r\n                    aktivita,\r\n                    dat_zmena,\r\n                    zmenu_prov FROM vas.szrspro WHERE ";
      FillDataTable(ros.Szrspro, select, where, "");

      //nacte SZRSOSN - Udaje ISZR - identifikace subjektu
      select = "SELECT \r\n                    ico,\r\n                    nazev_osoby,\r\n                    adresni_misto_kod,\r\n                    adresa_textem,\r\n                    stav_stat_org,\r\n                    cas_odpovedi,\r\n                    aktivita,\r\n                    dat_zmena,\r\n                    zmenu_prov FROM vas.szrsosn WHERE ";
      FillDataTable(ros.Szrsosn, select, where, "");

      //nacte SZRSOSS - Udaje ISZR
      select = "SELECT \r\n                    ico,\r\n                    osoba_ico,\r\n                    osoba_ico_stav,\r\n                    cas_odpovedi,\r\n                    aktivita,\r\n                    dat_zmena,\r\n                    zmenu_prov FROM vas.szrsoss WHERE ";
      FillDataTable(ros.Szrsoss, select, where, "");

      //nacte SZRSOSF - Udaje ISZR
      select = "SELECT \r\n                    ico,\r\n                    aifo,\r\n                    fo_stav,\r\n                    cas_odpovedi,\r\n                    aktivita,\r\n                    ovm,\r\n                    ais,\r\n                    agenda,\r\n                    dat_zmena,\r\n                    zmenu_prov FROM vas.szrsosf WHERE ";
      FillDataTable(ros.Szrsosf, select, where, "");

      //nacte SZRSDAS - Udaje ISZR - datove schranky osoby
      select = "SELECT \r\n                ico,\r\n                id_ds,\r\n                typ_dat_schranky,\r\n                dat_schr_stav,\r\n                cas_odpovedi,\r\n                aktivita,\r\n                dat_zmena,\r\n                zmenu_prov FROM vas.szrsdas WHERE ";
      FillDataTable(ros.Szrsdas, select, where, "");

      //nacte SZRSOAG - Udaje ISZR - agendy osoby
      select = "SELECT \r\n                    ico,\r\n                    kod_agendy,\r\n                    kod_ovm,\r\n                    nazev_osoby,\r\n                    stav_nazev_osoby,\r\n                    dat_vzniku_opravn,\r\n                    stav_dat_vzn_opr,\r\n                    dat_zaniku_opravn,\r\n                    stav_dat_zan_opr,\r\n                    adresni_misto_kod,\r\n                    adresa_textem,\r\n                    stav_adresa,\r\n                    cas_odpovedi,\r\n                    aktivita,\r\n                    dat_zmena,\r\n                    zmenu_prov FROM vas.szrsoag WHERE ";
      FillDataTable(ros.Szrsoag, select, where, "");

      //nacte SZRSZOS - Udaje ISZR - subjekty se zmenou
      select = "SELECT \r\n                    ico,\r\n                    id_zmeny,\r\n                    cas_zmeny,\r\n                    typ_zmeny,\r\n                    dat_zmena,\r\n                    zmenu_prov FROM vas.szrszos WHERE ";
      FillDataTable(ros.Szrszos, select, where, "");

      where.Clear();

      //nacte SZRSPRS - Udaje ISZR - pravni stav subjektu
      select = "SELECT \r\n                    kod_pravniho_stavu,\r\n                    nazev_prav_stavu,\r\n                    cas_odpovedi,\r\n                    aktivita,\r\n                    dat_zmena,\r\n                    zmenu_prov FROM vas.szrsprs WHERE ";
      FillDataTable(ros.Szrsprs, select, where, "");

      where.Clear();

      //nacte SZRSPRF - Udaje ISZR - pravni forma subjektu
      select = "SELECT \r\n                    kod_pravni_formy,\r\n                    nazev_prav_formy,\r\n                    cas_odpovedi,\r\n                    aktivita,\r\n                    dat_zmena,\r\n                    typ_org,\r\n                    zmenu_prov ";
      select += "FROM vas.szrsprf WHERE ";
      FillDataTable(ros.Szrsprf, select, where, "");

      where.Clear();

      //nacte SZRCTDS - Udaje ISZR - ciselnik typu datove schranky
      select = "SELECT \r\n                    typ_dat_schranky,\r\n                    typ_dat_schr_txt FROM vas.szrctds WHERE ";
      FillDataTable(ros.Szrctds, select, where, "");

      return ros;
    }

    [GTransactionException(24100035, 24100010, typeof(GException))]
    private GRosDataSet Trans_NactiZmenyZDatabase(GDateTime casZmeny) {
      GRosDataSet ros = new GRosDataSet();

      GWhereBuilder where = new GWhereBuilder();
      if (casZmeny != null && !casZmeny.IsNull) {
        where.Add("cas_zmeny", OperatorEnum.GTEQ, casZmeny);
      }

      //nacte SZRSZOS - Udaje ISZR - subjekty se zmenou
      string select = "SELECT \r\n                    ico,\r\n                    id_zmeny,\r\n                    cas_zmeny,\r\n                    typ_zmeny,\r\n                    dat_zmena,\r\n                    zmenu_prov FROM vas.szrszos WHERE ";
      FillDataTable(ros.Szrszos, select, where, "");

      return ros;
    }

    [GTransactionException(24100036, 24100010, typeof(GException))]
    private GRosDataSet Trans_NactiZmenenaIco(GDateTime casZmeny) {
      GRosDataSet ros = new GRosDataSet();

      GWhereBuilder where = new GWhereBuilder();
      if (casZmeny != null && !casZmeny.IsNull) {
        where.Add("cas_zmeny", OperatorEnum.GTEQ, casZmeny);
      }

      //nacte SZRSZOS - Udaje ISZR - subjekty se zmenou
      string select = "SELECT \r\n                    DISTINCT ico,\r\n                    1 id_zmeny,\r\n                    " + DBConst.Sysdate + " cas_zmeny,\r\n                    'V' typ_zmeny,\r\n                    " + DBConst.Sysdate + " dat_zmena,\r\n                    '0000SZ00007' zmenu_prov FROM vas.szrszos WHERE ";
      FillDataTable(ros.Szrszos, select, where, "");

      return ros;
    }

    [GTransactionException(24100038, 24100012, typeof(GException))]
    private GSzrsascDataSet Trans_NactiAsyncPozadavek(GString idZadosti) {
      GSzrsascDataSet async = new GSzrsascDataSet();

      GWhereBuilder where = new GWhereBuilder();
      if (idZadosti != null && !idZadosti.IsNullOrEmpty) {
        where.Add("szrsasc.iszr_zadost_id", OperatorEnum.EQ, idZadosti);
      }

      //nacte SZRSASC - Ukladani async pozadavku
      string select = "SELECT szrsasc.iszr_zadost_id, szrsasc.agenda_zadost_id, szrsasc.typ_registr, szrsasc.stav_async, szrsasc.pocet_dotazu, szrsasc.ixs_esu, szrsasc.ixs, szrsasc.ixp, szrsasc.nazev, szrsasc.ico, szrsasc.icp, szrsasc.agenda, szrsasc.ais, szrsasc.ovm, szrsasc.ixs_fun, szrsasc.dat_odpoved, szrsasc.cas_cekani, szrsasc.aktivita, szrsasc.ixs_lpc, szrsasc.dat_zmena, szrsasc.zmenu_prov, (SELECT szrctrg.typ_registr_txt FROM vas.szrctrg szrctrg WHERE szrctrg.typ_registr=szrsasc.typ_registr) AS typ_registr_txt, (SELECT ginszmp.nazev_rf FROM vas.ginszmp ginszmp WHERE ginszmp.ixs_zmp=szrsasc.zmenu_prov) AS zmenu_prov_txt, szrsasc.agendova_role, szrsasc.duvod_ucel, (SELECT szrcslu.typ_sluzby_txt FROM vas.szrcslu szrcslu WHERE szrcslu.typ_sluzby=szrsasc.typ_sluzby) AS typ_sluzby_txt, szrsasc.dat_dotaz,(SELECT szrcasy.stav_async_txt FROM vas.szrcasy szrcasy WHERE szrcasy.stav_async=szrsasc.stav_async) AS stav_async_txt, szrsasc.typ_sluzby FROM vas.szrsasc szrsasc WHERE ";
      FillDataTable(async.Szrsasc, select, where, "");

      return async;
    }
    #endregion

    #region Generovane metody

    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
    [GTransactionException(24100037, 24100011, typeof(GException))]
    public void NastavPuvodniIdentifikaciAsc(GString iszrZadostId, bool newTransaction = false) {
      try {
        if (newTransaction) {
          ReinitServerContext();
        }

        Trans_NastavPuvodniIdentifikaciAsc(iszrZadostId);

      } catch (GException) {
        throw;
      } catch (Exception exception) {
        throw new GException(24100037, 24100011, exception);
      } finally {
        if (newTransaction) {
          CondDbDisconnect();
        }
      }
    }
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
    [GTransactionException(24100002, 24100001, typeof(GException))]
    public void RosUlozDoDatabaze(RosCtiIco2ResponseType parametry, bool newTransaction = false) {
      try {
        if (newTransaction) {
          ReinitServerContext();
        }

        Trans_Commit_RosUlozDoDatabaze(parametry);

        if (newTransaction) {
          Commit();
        }
      } catch (GException) {
        if (newTransaction) {
          Rollback();
        }

        throw;
      } catch (Exception exception) {
        if (newTransaction) {
          Rollback();
        }

        throw new GException(24100002, 24100001, exception);
      } finally {
        if (newTransaction) {
          CondDbDisconnect();
        }
      }
    }
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
    [GTransactionException(24100025, 24100001, typeof(GException))]
    public void RosUlozDoDatabaze(RosCtiPodleUdajuResponseType parametry, bool newTransaction = false) {
      try {
        if (newTransaction) {
          ReinitServerContext();
        }

        Trans_Commit_RosUlozDoDatabaze(parametry);

        if (newTransaction) {
          Commit();
        }
      } catch (GException) {
        if (newTransaction) {
          Rollback();
        }

        throw;
      } catch (Exception exception) {
        if (newTransaction) {
          Rollback();
        }

        throw new GException(24100025, 24100001, exception);
      } finally {
        if (newTransaction) {
          CondDbDisconnect();
        }
      }
    }
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
    [GTransactionException(23400519, 24100001, typeof(GException))]
    public void RosUlozDoDatabaze(RosCtiPodleUdaju2ResponseType parametry, bool newTransaction = false) {
      try {
        if (newTransaction) {
          ReinitServerContext();
        }

        Trans_Commit_RosUlozDoDatabaze(parametry);

        if (newTransaction) {
          Commit();
        }
      } catch (GException) {
        if (newTransaction) {
          Rollback();
        }

        throw;
      } catch (Exception exception) {
        if (newTransaction) {
          Rollback();
        }

        throw new GException(23400519, 24100001, exception);
      } finally {
        if (newTransaction) {
          CondDbDisconnect();
        }
      }
    }
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
    [GTransactionException(24100026, 24100001, typeof(GException))]
    public void RosUlozDoDatabaze(RosCtiZmenyResponseType parametry, bool newTransaction = false) {
      try {
        if (newTransaction) {
          ReinitServerContext();
        }

        Trans_Commit_RosUlozDoDatabaze(parametry);

        if (newTransaction) {
          Commit();
        }
      } catch (GException) {
        if (newTransaction) {
          Rollback();
        }

        throw;
      } catch (Exception exception) {
        if (newTransaction) {
          Rollback();
        }

        throw new GException(24100026, 24100001, exception);
      } finally {
        if (newTransaction) {
          CondDbDisconnect();
        }
      }
    }
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
    [GTransactionException(23400506, 24100001, typeof(GException))]
    public void RosUlozDoDatabaze(RosCtiSeznamIcoResponseType parametry, bool newTransaction = false) {
      try {
        if (newTransaction) {
          ReinitServerContext();
        }

        Trans_Commit_RosUlozDoDatabaze(parametry);

        if (newTransaction) {
          Commit();
        }
      } catch (GException) {
        if (newTransaction) {
          Rollback();
        }

        throw;
      } catch (Exception exception) {
        if (newTransaction) {
          Rollback();
        }

        throw new GException(23400506, 24100001, exception);
      } finally {
        if (newTransaction) {
          CondDbDisconnect();
        }
      }
    }
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
    [GTransactionException(23400507, 24100001, typeof(GException))]
    public void RosUlozDoDatabaze(RosCtiSeznamIco2ResponseType parametry, bool newTransaction = false) {
      try {
        if (newTransaction) {
          ReinitServerContext();
        }

        Trans_Commit_RosUlozDoDatabaze(parametry);

        if (newTransaction) {
          Commit();
        }
      } catch (GException) {
        if (newTransaction) {
          Rollback();
        }

        throw;
      } catch (Exception exception) {
        if (newTransaction) {
          Rollback();
        }

        throw new GException(23400507, 24100001, exception);
      } finally {
        if (newTransaction) {
          CondDbDisconnect();
        }
      }
    }
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
    [GTransactionException(23400509, 24100013, typeof(GException))]
    public void RosUlozDoDatabazeFyzickouOsobu(bool zurnal, OdpovedInfoType odpovedInfo, FyzickaOsobaStavResponseType parametry, MapaAifoType mapaAifo, bool newTransaction = false) {
      try {
        if (newTransaction) {
          ReinitServerContext();
        }

        Trans_Commit_RosUlozDoDatabazeFyzickouOsobu(zurnal, odpovedInfo, parametry, mapaAifo);

        if (newTransaction) {
          Commit();
        }
      } catch (GException) {
        if (newTransaction) {
          Rollback();
        }

        throw;
      } catch (Exception exception) {
        if (newTransaction) {
          Rollback();
        }

        throw new GException(23400509, 24100013, exception);
      } finally {
        if (newTransaction) {
          CondDbDisconnect();
        }
      }
    }
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
    [GTransactionException(23400510, 24100013, typeof(GException))]
    public void RosUlozDoDatabazeFyzickouOsobu(bool zurnal, OdpovedInfoType odpovedInfo, FyzickaOsobaStavResponse2Type parametry, MapaAifoType mapaAifo, bool newTransaction = false) {
      try {
        if (newTransaction) {
          ReinitServerContext();
        }

        Trans_Commit_RosUlozDoDatabazeFyzickouOsobu(zurnal, odpovedInfo, parametry, mapaAifo);

        if (newTransaction) {
          Commit();
        }
      } catch (GException) {
        if (newTransaction) {
          Rollback();
        }

        throw;
      } catch (Exception exception) {
        if (newTransaction) {
          Rollback();
        }

        throw new GException(23400510, 24100013, exception);
      } finally {
        if (newTransaction) {
          CondDbDisconnect();
        }
      }
    }
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
    [GTransactionException(24100006, 24100013, typeof(GException))]
    public void RosUlozDoDatabazeFyzickouOsobu(bool zurnal, OdpovedInfoType odpovedInfo, FyzickaOsobaHrStavResponseType parametry, MapaAifoType mapaAifo, bool newTransaction = false) {
      try {
        if (newTransaction) {
          ReinitServerContext();
        }

        Trans_Commit_RosUlozDoDatabazeFyzickouOsobu(zurnal, odpovedInfo, parametry, mapaAifo);

        if (newTransaction) {
          Commit();
        }
      } catch (GException) {
        if (newTransaction) {
          Rollback();
        }

        throw;
      } catch (Exception exception) {
        if (newTransaction) {
          Rollback();
        }

        throw new GException(24100006, 24100013, exception);
      } finally {
        if (newTransaction) {
          CondDbDisconnect();
        }
      }
    }
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
    [GTransactionException(23400513, 24100005, typeof(GException))]
    public void RosUlozDoDatabazePravnickouOsobu(bool zurnal, OdpovedInfoType odpovedInfo, PravnickaOsobaStavResponseType parametry, MapaAifoType mapaAifo, bool newTransaction = false) {
      try {
        if (newTransaction) {
          ReinitServerContext();
        }

        Trans_Commit_RosUlozDoDatabazePravnickouOsobu(zurnal, odpovedInfo, parametry, mapaAifo);

        if (newTransaction) {
          Commit();
        }
      } catch (GException) {
        if (newTransaction) {
          Rollback();
        }

        throw;
      } catch (Exception exception) {
        if (newTransaction) {
          Rollback();
        }

        throw new GException(23400513, 24100005, exception);
      } finally {
        if (newTransaction) {
          CondDbDisconnect();
        }
      }
    }
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
    [GTransactionException(23400514, 24100005, typeof(GException))]
    public void RosUlozDoDatabazePravnickouOsobu(bool zurnal, OdpovedInfoType odpovedInfo, PravnickaOsobaStavResponse2Type parametry, MapaAifoType mapaAifo, bool newTransaction = false) {
      try {
        if (newTransaction) {
          ReinitServerContext();
        }

        Trans_Commit_RosUlozDoDatabazePravnickouOsobu(zurnal, odpovedInfo, parametry, mapaAifo);

        if (newTransaction) {
          Commit();
        }
      } catch (GException) {
        if (newTransaction) {
          Rollback();
        }

        throw;
      } catch (Exception exception) {
        if (newTransaction) {
          Rollback();
        }

        throw new GException(23400514, 24100005, exception);
      } finally {
        if (newTransaction) {
          CondDbDisconnect();
        }
      }
    }
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
    [GTransactionException(24100017, 24100005, typeof(GException))]
    public void RosUlozDoDatabazePravnickouOsobu(bool zurnal, OdpovedInfoType odpovedInfo, PravnickaOsobaHrStavResponseType parametry, MapaAifoType mapaAifo, bool newTransaction = false) {
      try {
        if (newTransaction) {
          ReinitServerContext();
        }

        Trans_Commit_RosUlozDoDatabazePravnickouOsobu(zurnal, odpovedInfo, parametry, mapaAifo);

        if (newTransaction) {
          Commit();
        }
      } catch (GException) {
        if (newTransaction) {
          Rollback();
        }

        throw;
      } catch (Exception exception) {
        if (newTransaction) {
          Rollback();
        }

        throw new GException(24100017, 24100005, exception);
      } finally {
        if (newTransaction) {
          CondDbDisconnect();
        }
      }
    }
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
    [GTransactionException(24100042, 24100014, typeof(GException))]
    public void SmazInformaceOIco(int ico, bool pravnickaOsoba, bool newTransaction = false) {
      try {
        if (newTransaction) {
          ReinitServerContext();
        }

        Trans_SmazInformaceOIco(ico,pravnickaOsoba);

      } catch (GException) {
        throw;
      } catch (Exception exception) {
        throw new GException(24100042, 24100014, exception);
      } finally {
        if (newTransaction) {
          CondDbDisconnect();
        }
      }
    }
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
    [GTransactionException(24100018, 24100004, typeof(GException))]
    public void RosUlozDoDatabazePravniStav(bool zurnal, OdpovedInfoType odpovedInfo, PravniStavStavResponseType pravniStav, bool newTransaction = false) {
      try {
        if (newTransaction) {
          ReinitServerContext();
        }

        Trans_Commit_RosUlozDoDatabazePravniStav(zurnal, odpovedInfo, pravniStav);

        if (newTransaction) {
          Commit();
        }
      } catch (GException) {
        if (newTransaction) {
          Rollback();
        }

        throw;
      } catch (Exception exception) {
        if (newTransaction) {
          Rollback();
        }

        throw new GException(24100018, 24100004, exception);
      } finally {
        if (newTransaction) {
          CondDbDisconnect();
        }
      }
    }
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
    [GTransactionException(24100019, 24100004, typeof(GException))]
    public void RosUlozDoDatabazePravniFormu(bool zurnal, OdpovedInfoType odpovedInfo, PravniFormaStavResponseType pravniForma, bool newTransaction = false) {
      try {
        if (newTransaction) {
          ReinitServerContext();
        }

        Trans_Commit_RosUlozDoDatabazePravniFormu(zurnal, odpovedInfo, pravniForma);

        if (newTransaction) {
          Commit();
        }
      } catch (GException) {
        if (newTransaction) {
          Rollback();
        }

        throw;
      } catch (Exception exception) {
        if (newTransaction) {
          Rollback();
        }

        throw new GException(24100019, 24100004, exception);
      } finally {
        if (newTransaction) {
          CondDbDisconnect();
        }
      }
    }
    [DebuggerNonUserCode]
    [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
    [GTransactionException(24100020, 24100004, typeof(GException))]
    public void RosUlozDoDatabazeIco(bool zurnal, OdpovedInfoType odpovedInfo, int ico, long idZmeny, PravniFormaStavResponseType pravniForma, PravniStavStavResponseType pravniStav, bool newTransaction = false) {
      try {
        if (newTransaction) {
          ReinitServerContext();
        }

        Trans_Commit_RosUlozDoDatabazeIco(zurnal, odpovedInfo, ico, idZmeny, pravniForma, pravniStav);

        if (newTransaction) {
          Commit();
        }
      } catch (GException) {
        if (newTransaction) {
          Rollback();
        }

        throw;
      } catch (Exception exception) {
        if (newTransaction) {
          Rollback();
        }

        throw new GException(24100020, 24100004, exception);
      } finally {
        if (newTransaction) {
          CondDbDisconnect();
        }
      }
    }
    #endregion
  }
}
