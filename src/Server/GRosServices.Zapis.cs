/*
 * Writes data returned by registry queries into database tables through GInsertUpdateBuilder, and
 * reads back a few values for checks. Three overloads of Trans_Commit_RosUlozDoDatabazeOsobyAgendy
 * turn each returned agenda person into one row keyed by ico, kod_agendy and kod_ovm. Each row
 * then passes through BuilderAddSpolecne, which adds the response time plus either request
 * metadata or the aktivita column, and is written to the journal table or the main table depending
 * on zurnal. Trans_Commit_RosUlozDoDatabazeAsyncOdpoved records the state of an asynchronous
 * request in szrsasc, counting queries and taking request details from m_iszrConfig wherever the
 * caller supplied none. The remaining methods read single values from vas tables, map a
 * lokalniAifo number to a base64 string, and merge per-ico datasets.
 */
using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.ApplicationServer;
using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using Telvovio.SzrRos.Interface;
using System;
using System.Collections.Generic;
namespace Telvovio.SzrRos.Server
{
    /// <summary>
    /// Třída zapouzdřující business logiku a zpřístupňující služby
    /// </summary>
    public partial class GRosServices : GRosCommon, IGRosServices
    {
    #region Zapis nacenych Dat do Databaze sop

        /// <summary>
        /// Provede ulozeni do databaze, transakce
        /// </summary>
        /// <param name="zurnal"></param>
        /// <param name="odpovedInfo"></param>
        /// <param name="ico"></param>
        /// <param name="osobyAgendy"></param>
        [GTransactionExceptionAttribute(24100040, 24100004, typeof(GException))]
        private void Trans_Commit_RosUlozDoDatabazeOsobyAgendy(bool zurnal, OdpovedInfoType odpovedInfo, int ico, OsobaAgendyStavResponseType[] osobyAgendy)
        {
            // A null array and an empty array both write nothing and raise nothing; only elements
            // that are present produce rows.
            if (osobyAgendy != null)
            {
                foreach (OsobaAgendyStavResponseType osoba in osobyAgendy)
                {
                    // A fresh builder per element means each osoba becomes its own row, and no
                    // column value from the previous element can leak into the next.
                    GInsertUpdateBuilder builder = new GInsertUpdateBuilder();
                    // ico comes from the caller, not from the osoba, so all rows of one call share
                    // it; together with kod_agendy and kod_ovm it forms the key set the builder
                    // writes by.
                    builder.AddKey("ico", new GInt32(ico));
                    builder.AddKey("kod_agendy", new GString(osoba.KodAgendy));
                    builder.AddKey("kod_ovm", new GString(osoba.KodOvm));

                    // nazev osoby
                    if (osoba.NazevOsoby != null)
                    {
                        builder.Add("nazev_osoby", new GString(osoba.NazevOsoby.Value));
                        // stavSpecified tells whether stav was present in the response, following
                        // the XmlSerializer convention for optional value fields; when it is false
                        // the column gets 0 rather than whatever stav holds by default.
                        builder.Add("stav_nazev_osoby", (osoba.NazevOsoby.stavSpecified == true) ? VratStavTypeIszr(osoba.NazevOsoby.stav) : new GInt16(0));
                    }
                    else
                    {
                        // The columns are still added when the element is missing, so every row
                        // carries the same column set: the name is a GString built from 256
                        // instead of from text, and its stav is 0.
                        builder.Add("nazev_osoby", new GString(256));
                        builder.Add("stav_nazev_osoby", new GInt16(0));
                    }

                    // datum vzniku opravneni
                    if (osoba.DatumVznikuOpravneni != null)
                    {
                        // Only dates within GDate.MinValue..GDate.MaxValue are wrapped in a GDate;
                        // for example a value earlier than GDate.MinValue.Value is stored as new
                        // GDate(), exactly as if the element had been absent.
                        builder.Add("dat_vzniku_opravn", ((osoba.DatumVznikuOpravneni.Value >= GDate.MinValue.Value)
                                                            && (osoba.DatumVznikuOpravneni.Value <= GDate.MaxValue.Value)
                                                            ? new GDate(osoba.DatumVznikuOpravneni.Value) : new GDate()));
                        builder.Add("stav_dat_vzn_opr", (osoba.DatumVznikuOpravneni.stavSpecified == true) ? VratStavTypeIszr(osoba.DatumVznikuOpravneni.stav) : new GInt16(0));
                    }
                    else
                    {
                        builder.Add("dat_vzniku_opravn", new GDate());
                        builder.Add("stav_dat_vzn_opr", new GInt16(0));
                    }

                    // datum zaniku opravneni
                    if (osoba.DatumZanikuOpravneni != null)
                    {
                        builder.Add("dat_zaniku_opravn", ((osoba.DatumZanikuOpravneni.Value >= GDate.MinValue.Value)
                                                            && (osoba.DatumZanikuOpravneni.Value <= GDate.MaxValue.Value)
                                                            ? new GDate(osoba.DatumZanikuOpravneni.Value) : new GDate()));
                        builder.Add("stav_dat_zan_opr", (osoba.DatumZanikuOpravneni.stavSpecified == true) ? VratStavTypeIszr(osoba.DatumZanikuOpravneni.stav) : new GInt16(0));
                    }
                    else
                    {
                        builder.Add("dat_zaniku_opravn", new GDate());
                        builder.Add("stav_dat_zan_opr", new GInt16(0));
                    }

                    // adresa sidla
                    if (osoba.AdresaSidla != null)
                    {
                        // Item holds either an int or a string, so at most one of the two address
                        // columns gets real data; Item = 12345 fills adresni_misto_kod and leaves
                        // adresa_textem as GString(1500), and a null Item leaves both at their
                        // defaults.
                        builder.Add("adresni_misto_kod", (osoba.AdresaSidla.Item is int) ? new GInt32((int)osoba.AdresaSidla.Item) : new GInt32());
                        builder.Add("adresa_textem", (osoba.AdresaSidla.Item is string) ? new GString((string)osoba.AdresaSidla.Item) : new GString(1500));
                        builder.Add("stav_adresa", (osoba.AdresaSidla.stavSpecified == true) ? VratStavTypeIszr(osoba.AdresaSidla.stav) : new GInt16(0));
                    }
                    else
                    {
                        builder.Add("adresni_misto_kod", new GInt32());
                        builder.Add("adresa_textem", new GString(1500));
                        builder.Add("stav_adresa", new GInt16(0));
                    }

                    // spolecne polozky a vlozeni do databaze
                    BuilderAddSpolecne(builder, odpovedInfo, zurnal, 100);
                    // When zurnal is true, BuilderAddSpolecne has already added the journal-only
                    // columns, and the row is appended with RunInsert into szrloag, so repeated
                    // calls add more rows. Otherwise RunInsertOrUpdate writes szrsoag using the
                    // keys added above.
                    if (zurnal == true)
                        builder.RunInsert(Database, DB_ROS.GRosTables.szrloag.ToString(), true); // zurnal
                    else
                        builder.RunInsertOrUpdate(Database, DB_ROS.GRosTables.szrsoag.ToString(), true); // osoby agendy
                }
            }
        }

        /// <summary>
        /// Provede ulozeni do databaze, transakce
        /// </summary>
        /// <param name="zurnal"></param>
        /// <param name="odpovedInfo"></param>
        /// <param name="ico"></param>
        /// <param name="osobyAgendy"></param>
        [GTransactionExceptionAttribute(23400517, 24100004, typeof(GException))]
        private void Trans_Commit_RosUlozDoDatabazeOsobyAgendy(bool zurnal, OdpovedInfoType odpovedInfo, int ico, OsobaAgendyHrStavResponseType[] osobyAgendy)
        {
            // Same mapping as the OsobaAgendyStavResponseType overload, applied to the Hr response
            // type; columns, defaults and table choice must stay identical across all three
            // overloads, or rows written from different response types would differ.
            if (osobyAgendy != null)
            {
                foreach (OsobaAgendyHrStavResponseType osoba in osobyAgendy)
                {
                    GInsertUpdateBuilder builder = new GInsertUpdateBuilder();
                    builder.AddKey("ico", new GInt32(ico));
                    builder.AddKey("kod_agendy", new GString(osoba.KodAgendy));
                    builder.AddKey("kod_ovm", new GString(osoba.KodOvm));

                    // nazev osoby
                    if (osoba.NazevOsoby != null)
                    {
                        builder.Add("nazev_osoby", new GString(osoba.NazevOsoby.Value));
                        builder.Add("stav_nazev_osoby", (osoba.NazevOsoby.stavSpecified == true) ? VratStavTypeIszr(osoba.NazevOsoby.stav) : new GInt16(0));
                    }
                    else
                    {
                        builder.Add("nazev_osoby", new GString(256));
                        builder.Add("stav_nazev_osoby", new GInt16(0));
                    }

                    // datum vzniku opravneni
                    if (osoba.DatumVznikuOpravneni != null)
                    {
                        builder.Add("dat_vzniku_opravn", ((osoba.DatumVznikuOpravneni.Value >= GDate.MinValue.Value)
                                                            && (osoba.DatumVznikuOpravneni.Value <= GDate.MaxValue.Value)
                                                            ? new GDate(osoba.DatumVznikuOpravneni.Value) : new GDate()));
                        builder.Add("stav_dat_vzn_opr", (osoba.DatumVznikuOpravneni.stavSpecified == true) ? VratStavTypeIszr(osoba.DatumVznikuOpravneni.stav) : new GInt16(0));
                    }
                    else
                    {
                        builder.Add("dat_vzniku_opravn", new GDate());
                        builder.Add("stav_dat_vzn_opr", new GInt16(0));
                    }

                    // datum zaniku opravneni
                    if (osoba.DatumZanikuOpravneni != null)
                    {
                        builder.Add("dat_zaniku_opravn", ((osoba.DatumZanikuOpravneni.Value >= GDate.MinValue.Value)
                                                            && (osoba.DatumZanikuOpravneni.Value <= GDate.MaxValue.Value)
                                                            ? new GDate(osoba.DatumZanikuOpravneni.Value) : new GDate()));
                        builder.Add("stav_dat_zan_opr", (osoba.DatumZanikuOpravneni.stavSpecified == true) ? VratStavTypeIszr(osoba.DatumZanikuOpravneni.stav) : new GInt16(0));
                    }
                    else
                    {
                        builder.Add("dat_zaniku_opravn", new GDate());
                        builder.Add("stav_dat_zan_opr", new GInt16(0));
                    }

                    // adresa sidla
                    if (osoba.AdresaSidla != null)
                    {
                        builder.Add("adresni_misto_kod", (osoba.AdresaSidla.Item is int) ? new GInt32((int)osoba.AdresaSidla.Item) : new GInt32());
                        builder.Add("adresa_textem", (osoba.AdresaSidla.Item is string) ? new GString((string)osoba.AdresaSidla.Item) : new GString(1500));
                        builder.Add("stav_adresa", (osoba.AdresaSidla.stavSpecified == true) ? VratStavTypeIszr(osoba.AdresaSidla.stav) : new GInt16(0));
                    }
                    else
                    {
                        builder.Add("adresni_misto_kod", new GInt32());
                        builder.Add("adresa_textem", new GString(1500));
                        builder.Add("stav_adresa", new GInt16(0));
                    }

                    // spolecne polozky a vlozeni do databaze
                    BuilderAddSpolecne(builder, odpovedInfo, zurnal, 100);
                    if (zurnal == true)
                        builder.RunInsert(Database, DB_ROS.GRosTables.szrloag.ToString(), true); // zurnal
                    else
                        builder.RunInsertOrUpdate(Database, DB_ROS.GRosTables.szrsoag.ToString(), true); // osoby agendy
                }
            }
        }

        /// <summary>
        /// Overload for OsobaAgendyHrStavResponse2Type arrays, without a doc comment of its own; it
        /// carries its own pair of codes in the transaction attribute.
        /// </summary>
        [GTransactionExceptionAttribute(23400518, 24100004, typeof(GException))]
        private void Trans_Commit_RosUlozDoDatabazeOsobyAgendy(bool zurnal, OdpovedInfoType odpovedInfo, int ico, OsobaAgendyHrStavResponse2Type[] osobyAgendy)
        {
            if (osobyAgendy != null)
            {
                // The loop variable is declared as OsobaAgendyHrStavResponseType, so foreach
                // converts each element to that type before the mapping below, which matches the
                // other two overloads line for line.
                foreach (OsobaAgendyHrStavResponseType osoba in osobyAgendy)
                {
                    GInsertUpdateBuilder builder = new GInsertUpdateBuilder();
                    builder.AddKey("ico", new GInt32(ico));
                    builder.AddKey("kod_agendy", new GString(osoba.KodAgendy));
                    builder.AddKey("kod_ovm", new GString(osoba.KodOvm));

                    // nazev osoby
                    if (osoba.NazevOsoby != null)
                    {
                        builder.Add("nazev_osoby", new GString(osoba.NazevOsoby.Value));
                        builder.Add("stav_nazev_osoby", (osoba.NazevOsoby.stavSpecified == true) ? VratStavTypeIszr(osoba.NazevOsoby.stav) : new GInt16(0));
                    }
                    else
                    {
                        builder.Add("nazev_osoby", new GString(256));
                        builder.Add("stav_nazev_osoby", new GInt16(0));
                    }

                    // datum vzniku opravneni
                    if (osoba.DatumVznikuOpravneni != null)
                    {
                        builder.Add("dat_vzniku_opravn", ((osoba.DatumVznikuOpravneni.Value >= GDate.MinValue.Value)
                                                            && (osoba.DatumVznikuOpravneni.Value <= GDate.MaxValue.Value)
                                                            ? new GDate(osoba.DatumVznikuOpravneni.Value) : new GDate()));
                        builder.Add("stav_dat_vzn_opr", (osoba.DatumVznikuOpravneni.stavSpecified == true) ? VratStavTypeIszr(osoba.DatumVznikuOpravneni.stav) : new GInt16(0));
                    }
                    else
                    {
                        builder.Add("dat_vzniku_opravn", new GDate());
                        builder.Add("stav_dat_vzn_opr", new GInt16(0));
                    }

                    // datum zaniku opravneni
                    if (osoba.DatumZanikuOpravneni != null)
                    {
                        builder.Add("dat_zaniku_opravn", ((osoba.DatumZanikuOpravneni.Value >= GDate.MinValue.Value)
                                                            && (osoba.DatumZanikuOpravneni.Value <= GDate.MaxValue.Value)
                                                            ? new GDate(osoba.DatumZanikuOpravneni.Value) : new GDate()));
                        builder.Add("stav_dat_zan_opr", (osoba.DatumZanikuOpravneni.stavSpecified == true) ? VratStavTypeIszr(osoba.DatumZanikuOpravneni.stav) : new GInt16(0));
                    }
                    else
                    {
                        builder.Add("dat_zaniku_opravn", new GDate());
                        builder.Add("stav_dat_zan_opr", new GInt16(0));
                    }

                    // adresa sidla
                    if (osoba.AdresaSidla != null)
                    {
                        builder.Add("adresni_misto_kod", (osoba.AdresaSidla.Item is int) ? new GInt32((int)osoba.AdresaSidla.Item) : new GInt32());
                        builder.Add("adresa_textem", (osoba.AdresaSidla.Item is string) ? new GString((string)osoba.AdresaSidla.Item) : new GString(1500));
                        builder.Add("stav_adresa", (osoba.AdresaSidla.stavSpecified == true) ? VratStavTypeIszr(osoba.AdresaSidla.stav) : new GInt16(0));
                    }
                    else
                    {
                        builder.Add("adresni_misto_kod", new GInt32());
                        builder.Add("adresa_textem", new GString(1500));
                        builder.Add("stav_adresa", new GInt16(0));
                    }

                    // spolecne polozky a vlozeni do databaze
                    BuilderAddSpolecne(builder, odpovedInfo, zurnal, 100);
                    // Same table choice as the other overloads: journal rows are appended to
                    // szrloag, other rows go to szrsoag by key.
                    if (zurnal == true)
                        builder.RunInsert(Database, DB_ROS.GRosTables.szrloag.ToString(), true); // zurnal
                    else
                        builder.RunInsertOrUpdate(Database, DB_ROS.GRosTables.szrsoag.ToString(), true); // osoby agendy
                }
            }
        }

        /// <summary>
        /// Doplni pro builder spolecne parametry
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="odpovedInfo"></param>
        /// <param name="zurnal">true = ukladani do zurnalu, false = ukladani do databaze</param>
        /// <param name="aktivita"></param>
        private void BuilderAddSpolecne(GInsertUpdateBuilder builder, OdpovedInfoType odpovedInfo, bool zurnal, int aktivita = 100)
        {
            // odpovedInfo is dereferenced here in both modes, so callers must pass a non-null
            // response info even when osobyAgendy is empty.
            builder.Add("cas_odpovedi", new GDateTime(odpovedInfo.CasOdpovedi));
            if (zurnal == true)
            {
                // Journal rows record the request context from m_iszrConfig.ISZR_ZadostInfoIszr
                // together with the ids taken from the response, so that configuration has to be
                // loaded before any journal write.
                builder.Add("agenda", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda));
                builder.Add("agendova_role", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole));
                builder.Add("uzivatel", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel));
                builder.Add("duvod_ucel", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel));
                builder.Add("agenda_zadost_id", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendaZadostId));
                builder.Add("iszr_zadost_id", new GString(odpovedInfo.IszrZadostId));
                // A null RegOdpovedId leaves reg_odpoved_id out of the column list entirely,
                // rather than adding a null value.
                if (odpovedInfo.RegOdpovedId != null)
                    builder.Add("reg_odpoved_id", new GString(odpovedInfo.RegOdpovedId));
                // Journal rows call AddDZ with no argument, while main-table rows pass aktivita.
                // Every caller in this file passes 100, the same value that Trans_KontrolaIcoVDb
                // filters szrvoso by when kontrEsu is set.
                builder.AddDZ();
            }
            else
            {
                builder.AddDZ(new GInt16(aktivita));
            }
        }

        [GTransactionExceptionAttribute(24100031, 24100001, typeof(GException))]
        protected void Trans_Commit_RosUlozDoDatabazeAsyncOdpoved(GString iszrZadostId, GDateTime casOdpovedi, GInt16 stavAsync, GInt16 pocetDotazu, Dictionary<ParametryAsyncUlozeni , GString> parametryAsync)
        {
            // Each flag records whether parametryAsync already supplied a value that replaces one
            // of the config-backed columns, so the defaults added after the loop skip exactly
            // those.
            bool agendaUlozena = false;
            bool aisUlozeno = false;
            bool ovmUlozena = false;
            bool agendovaRoleUlozena = false;
            bool ducelUlozen = false;

            GInsertUpdateBuilder builder = new GInsertUpdateBuilder();
            GInt16 pocetProvedenychDotazu;

            // Progress markers written to wflLog between steps; the later HH and II lines also log
            // the state and the request id.
            wflLog.Log(this, "A");

            // When the caller passes a null count, the stored count is read through
            // VratPocetDotazuAsync; otherwise the caller's value is trusted as the current count.
            pocetProvedenychDotazu = (pocetDotazu.IsNull) ? VratPocetDotazuAsync(iszrZadostId, false) : pocetDotazu;

            wflLog.Log(this, "B");

            builder.AddKey("iszr_zadost_id", iszrZadostId);

            wflLog.Log(this, "C");

            builder.Add("agenda_zadost_id", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendaZadostId));

            wflLog.Log(this, "D");


            builder.Add("typ_registr", new GInt16(20));
            builder.Add("stav_async", stavAsync);
            // The stored count is always one more than the current one: with a null pocetDotazu
            // and 3 already stored, 4 is written.
            builder.Add("pocet_dotazu", pocetProvedenychDotazu + new GInt16(1));
            // ixs_fun and ixs_lpc come from SessionInfo, so the row reflects the session that
            // performs the save, not the request's origin.
            builder.Add("ixs_fun", SessionInfo.IxsFun);
            builder.Add("ixs_lpc", new GString(SessionInfo.IxsLpc));

            wflLog.Log(this, "E");


            builder.Add("dat_odpoved", casOdpovedi);
            // AddDZ is called without aktivita here, as in the journal branch of
            // BuilderAddSpolecne.
            builder.AddDZ();

            wflLog.Log(this, "F");


            if (parametryAsync != null)
            {
                foreach (KeyValuePair<ParametryAsyncUlozeni, GString> parametr in parametryAsync)
                {
                    // The enum name of each key is used as the column name. GAD_XmlAsyncRes and
                    // GAD_xmlRes_rozsah are parsed with int.Parse, which throws FormatException on
                    // text that is not an integer; all other keys are stored as the given GString.
                    if (parametr.Key == ParametryAsyncUlozeni.GAD_XmlAsyncRes)
                    {
                        // The parsed int goes into a GInt16, so this key is stored as a 16-bit
                        // column, while GAD_xmlRes_rozsah below becomes GInt32.
                        builder.Add(parametr.Key.ToString(), new GInt16(int.Parse(parametr.Value.ToString())));
                    }
                    else if (parametr.Key == ParametryAsyncUlozeni.GAD_xmlRes_rozsah)
                    {
                        builder.Add(parametr.Key.ToString(), new GInt32(int.Parse(parametr.Value.ToString())));
                    }
                    else
                    {
                        builder.Add(parametr.Key.ToString(), parametr.Value);
                    }

                    if (parametr.Key == ParametryAsyncUlozeni.GAD_SaveAgenda)
                    {
                        agendaUlozena = true;
                    }
                    // A GAD_xmlRes_rozsah entry is what suppresses the ais default below; no key
                    // named after ais is checked.
                    if (parametr.Key == ParametryAsyncUlozeni.GAD_xmlRes_rozsah)
                    {
                        aisUlozeno = true;
                    }
                    if (parametr.Key == ParametryAsyncUlozeni.GAD_SaveOvm)
                    {
                        ovmUlozena = true;
                    }
                    if (parametr.Key == ParametryAsyncUlozeni.GAD_SaveAgendovyRole)
                    {
                        agendovaRoleUlozena = true;
                    }
                    if (parametr.Key == ParametryAsyncUlozeni.GAD_SaveDucel)
                    {
                        ducelUlozen = true;
                    }
                }
            }



            wflLog.Log(this, "G");


            // Defaults from m_iszrConfig are added only for columns the dictionary did not cover.
            // For example, parametryAsync holding just GAD_SaveOvm gets agenda, ais, agendova_role
            // and duvod_ucel from config, but not ovm.
            if (!agendaUlozena)
            {
                builder.Add("agenda", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda.ToString()));
            }
            if (!aisUlozeno)
            {
                builder.Add("ais", new GInt32(m_iszrConfig.ISZR_ZadostInfoIszr.Ais));
            }
            if (!ovmUlozena)
            {
                builder.Add("ovm", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Ovm));
            }
            if (!agendovaRoleUlozena)
            {
                builder.Add("agendova_role", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole));
            }
            if (!ducelUlozen)
            {
                builder.Add("duvod_ucel", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel));
            }


            wflLog.Log(this, "H");
            wflLog.Log(this, "HH stav_async: " + stavAsync.ToString());

            // iszr_zadost_id is the only key, so every save for one request goes through the same
            // key in szrsasc with the newly incremented pocet_dotazu.
            builder.RunInsertOrUpdate(Database, DB_ROS.GRosTables.szrsasc.ToString(), true); // ulozeni asynchronni odpovedi

            wflLog.Log(this, "II iszrZadostId: " + iszrZadostId.ToString());



        }


    #endregion Zapis nacenych Dat do Databaze sop

    #region  Cteni pro kontrolu datumu a ico

    [GTransactionExceptionAttribute(24100010, 24100008, typeof(GException))]
    private bool Trans_KontrolaIcoVDb(GInt32 ico, ref GDateTime casOdpovedi, bool kontrEsu = false)
    {
        GDateTime dt = new GDateTime();
        // The default query takes cas_odpovedi from szrsoso for the ico. With kontrEsu it also
        // requires a matching szrvoso row with aktivita = 100, so an ico present only in szrsoso
        // counts as not found.
        string proc = (kontrEsu == false) ? "SELECT cas_odpovedi FROM vas.szrsoso WHERE ico = ?" : "SELECT a.cas_odpovedi FROM vas.szrsoso a WHERE a.ico = ? AND a.ico IN (SELECT b.ico FROM vas.szrvoso b WHERE b.ico = a.ico AND b.aktivita = 100)";
        // Returns true only when the select succeeds and yields a non-null time; the time is
        // copied into the caller's object through Value. On false, casOdpovedi is left unchanged.
        if (Database.SQL.SelectImmediate(proc, new IGDbType[] { ico }, new IGDbType[] { dt }) && !dt.IsNull)
        {
            casOdpovedi.Value = dt.Value;
            return true;
        }
        return false;
    }

    private GInt16 Trans_VratPocetDotazuAsync(GString iszrZadostId)
    {
        // Reads the query count stored for one asynchronous request in szrsasc, the table that
        // Trans_Commit_RosUlozDoDatabazeAsyncOdpoved writes.
        string procedura = "SELECT pocet_dotazu FROM vas.szrsasc WHERE iszr_zadost_id = ? ";
        GInt16 pocetDotazu = new GInt16(0);
        // The result of SelectImmediate is ignored; the method returns whatever the select leaves
        // in pocetDotazu, which starts at zero.
        Database.SQL.SelectImmediate(procedura, new IGDbType[] { iszrZadostId }, new IGDbType[] { pocetDotazu });

        return pocetDotazu;

    }


    #endregion

    #region ROS


        protected GString PrevodAifo(int lokalniAifo, MapaAifoType mapaAifo)
        {
            // The result starts as GString(24) with no value assigned, and is returned like that
            // when mapaAifo is null or holds no matching entry.
            GString globalniAifo = new GString(24);
            if (mapaAifo != null)
            {
                // Items are scanned in order and the first entry whose LokalniAifo equals
                // lokalniAifo and whose GlobalniAifo is not null wins; later duplicates are
                // ignored because of the break.
                foreach (PrevodAifoType prevodAifo in mapaAifo.Items)
                {
                    if ((prevodAifo.LokalniAifo.Value == lokalniAifo) && (prevodAifo.GlobalniAifo != null))
                    {
                        // The global value is the base64 text of the byte array; for example bytes
                        // 1, 2, 3 give "AQID".
                        globalniAifo.Value = Convert.ToBase64String(prevodAifo.GlobalniAifo);
                        break;
                    }
                }
            }
            return globalniAifo;
        }


    #endregion

        private GRosDataSet NactiDataZDatabase(GInt32[] seznamIco, bool prazdnyDsBezIco = false)
        {
            // A null list is treated as a request without ico. With prazdnyDsBezIco true it yields
            // an empty dataset; otherwise it calls the single-ico overload with GInt32.Null.
            if (seznamIco == null)
            {
                return ((prazdnyDsBezIco == true) ? new GRosDataSet() : NactiDataZDatabase(GInt32.Null, true));
            }
            GRosDataSet ds = new GRosDataSet();
            // Each ico is loaded through the single-ico overload with prazdnyDsBezIco true and
            // merged into one dataset; an empty array therefore returns an empty dataset.
            foreach (GInt32 ico in seznamIco)
                ds.Merge(NactiDataZDatabase(ico, true));
            return ds;
        }
    }
}
