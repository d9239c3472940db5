/*
 * Writes one person's response data into the database, either as new journal rows or as the
 * current state stored per ICO. Each Trans_Commit_ overload for a response type returns at once on
 * null input. When not journaling, it first calls SmazInformaceOIco. It then stores, in a fixed
 * order, the legal state, the legal form, the ICO row, the person part (the natural person or the
 * statutory bodies), premises, data boxes and agenda persons. The zurnal flag picks the table
 * family throughout: true runs plain inserts into szrl... tables, false runs insert-or-update on
 * szrs... tables. Trans_SmazInformaceOIco marks the existing rows of one ICO with the AddDZ value
 * 900.
 */
namespace Telvovio.SzrRos.Server {
   using System;


   using Telvovio.General;
   using Telvovio.General.GeneratedBy;
   using Telvovio.General.ApplicationServer;
   using Telvovio.Iszr.Interface;
   using Telvovio.Gin.Server;
   using Telvovio.SzrRos.Interface;

   public partial class GRosServices : GRosCommon, IGRosServices {

      // ********************************************************************************************
      [GTransactionException(23400510, 24100013, typeof(GException))]
      private void Trans_Commit_RosUlozDoDatabazeFyzickouOsobu(bool zurnal, OdpovedInfoType odpovedInfo, FyzickaOsobaStavResponse2Type parametry, MapaAifoType mapaAifo) {
         // A null response stores nothing and raises nothing, so the caller cannot tell an empty
         // response from a successful save.
         if (parametry == null) { return; }

         // Only the current-state path clears earlier data; a journal save leaves older rows in
         // place. The false second argument selects the natural-person variant of the cleanup.
         if (!zurnal) { SmazInformaceOIco(parametry.Ico, false, false); }                                 // Ulozeni i obsahu - starych se nejdiv zbavime
         // The legal state and legal form rows are written before the ICO row, which carries their
         // codes in kod_pravniho_stavu and kod_pravni_formy.
         RosUlozDoDatabazePravniStav(zurnal, odpovedInfo, parametry.PravniStav, false);                   // Ulozeni pravni stavu - mozna i stavy zaniku
         RosUlozDoDatabazePravniFormu(zurnal, odpovedInfo, parametry.PravniForma, false);                 // Ulozeni pravni formy - mozna i stavy zaniku
         // The same PravniForma and PravniStav objects are passed again so that the ICO row also
         // records their codes and stav values.
         RosUlozDoDatabazeIco(zurnal, odpovedInfo, parametry.Ico, parametry.IdZmeny, parametry.PravniForma, parametry.PravniStav, false);
         // Natural-person overloads store the Fo part here, with mapaAifo used to translate a
         // local AIFO; legal-person overloads store statutory bodies instead.
         RosUlozDoDatabazeFyzickouOsobu(zurnal, odpovedInfo, parametry.Ico, parametry.Fo, mapaAifo, false);// Nezaniklou FyzickouOsobu (z RES1), FyzickaOsobaHrStav z RES2
         RosUlozDoDatabazeProvozovny(zurnal, odpovedInfo, parametry.Ico, parametry.Provozovny, false);     // Provozovny, Kopie provozoven ve Szr se maji ulozit (FyzickaOsobaHrStav, PravnickaOsobaHrStav) 
         RosUlozDoDatabazeDatoveSchranky(zurnal, odpovedInfo, parametry.Ico, parametry.DatoveSchranky, false);// DS v Ohlasce a Ohlasovne se budou ukladat ke Dni, tady k aktualnimu DNU
         // Here OsobyAgendy is passed through as it is, while the legal-person overloads wrap a
         // single OsobaAgendy into an array.
         RosUlozDoDatabazeOsobyAgendy(zurnal, odpovedInfo, parametry.Ico, parametry.OsobyAgendy, false);  // Vazba na jinou osobu se prebira
      }

      /// <summary>
      /// Same sequence as the overload above, for FyzickaOsobaHrStavResponseType; only the
      /// attribute codes differ.
      /// </summary>
      [GTransactionException(24100006, 24100013, typeof(GException))]
      private void Trans_Commit_RosUlozDoDatabazeFyzickouOsobu(bool zurnal, OdpovedInfoType odpovedInfo, FyzickaOsobaHrStavResponseType parametry, MapaAifoType mapaAifo) {
         if (parametry == null) { return; }

         if (!zurnal) { SmazInformaceOIco(parametry.Ico, false, false); }                                 // Ulozeni i obsahu - starych se nejdiv zbavime
         RosUlozDoDatabazePravniStav(zurnal, odpovedInfo, parametry.PravniStav, false);                   // Ulozeni pravni stavu - mozna i stavy zaniku
         RosUlozDoDatabazePravniFormu(zurnal, odpovedInfo, parametry.PravniForma, false);                 // Ulozeni pravni formy - mozna i stavy zaniku
         RosUlozDoDatabazeIco(zurnal, odpovedInfo, parametry.Ico, parametry.IdZmeny, parametry.PravniForma, parametry.PravniStav, false);
         RosUlozDoDatabazeFyzickouOsobu(zurnal, odpovedInfo, parametry.Ico, parametry.Fo, mapaAifo, false);// Nezaniklou FyzickouOsobu (z RES1), FyzickaOsobaHrStav z RES2
         RosUlozDoDatabazeProvozovny(zurnal, odpovedInfo, parametry.Ico, parametry.Provozovny, false);     // Provozovny, Kopie provozoven ve Szr se maji ulozit (FyzickaOsobaHrStav, PravnickaOsobaHrStav) 
         RosUlozDoDatabazeDatoveSchranky(zurnal, odpovedInfo, parametry.Ico, parametry.DatoveSchranky, false);// DS v Ohlasce a Ohlasovne se budou ukladat ke Dni, tady k aktualnimu DNU
         RosUlozDoDatabazeOsobyAgendy(zurnal, odpovedInfo, parametry.Ico, parametry.OsobyAgendy, false);  // Vazba na jinou osobu se prebira
      }
      
      /// <summary>
      /// Legal-person save: the cleanup gets true as its second argument, and statutory bodies take
      /// the place of the natural-person record.
      /// </summary>
      [GTransactionException(23400513, 24100005, typeof(GException))]
      private void Trans_Commit_RosUlozDoDatabazePravnickouOsobu(bool zurnal, OdpovedInfoType odpovedInfo, PravnickaOsobaStavResponseType parametry, MapaAifoType mapaAifo) {
         if (parametry == null) { return; }
         if (!zurnal) { SmazInformaceOIco(parametry.Ico, true, false); }                                  // Ulozeni i obsahu - starych se nejdiv zbavime
         RosUlozDoDatabazePravniStav(zurnal, odpovedInfo, parametry.PravniStav, false);                   // Ulozeni pravni stavu - mozna i stavy zaniku
         RosUlozDoDatabazePravniFormu(zurnal, odpovedInfo, parametry.PravniForma, false);                 // Ulozeni pravni formy - mozna i stavy zaniku
         RosUlozDoDatabazeIco(zurnal, odpovedInfo, parametry.Ico, parametry.IdZmeny, parametry.PravniForma, parametry.PravniStav, false);
         // Statutory bodies get mapaAifo, so AIFO values inside them can be translated in the same
         // way as for a natural person.
         RosUlozDoDatabazeStatutarniOrgany(zurnal, odpovedInfo, parametry.Ico, parametry.StatutarniOrgany, mapaAifo, false);// S.org
         RosUlozDoDatabazeProvozovny(zurnal, odpovedInfo, parametry.Ico, parametry.Provozovny, false);     // Provozovny, Kopie provozoven ve Szr se maji ulozit (FyzickaOsobaHrStav, PravnickaOsobaHrStav) 
         RosUlozDoDatabazeDatoveSchranky(zurnal, odpovedInfo, parametry.Ico, parametry.DatoveSchranky, false);// DS v Ohlasce a Ohlasovne se budou ukladat ke Dni, tady k aktualnimu DNU
         // This response carries at most one agenda person. A null value skips the call, and a
         // present one is passed as a one-element array so that the collection-based store can be
         // reused.
         if (!(parametry.OsobaAgendy == null)) {
            RosUlozDoDatabazeOsobyAgendy(zurnal, odpovedInfo, parametry.Ico, new OsobaAgendyStavResponseType[] { parametry.OsobaAgendy }, false);
         }
      }
      
      /// <summary>
      /// Same sequence as the PravnickaOsobaStavResponseType overload, but the agenda person is of
      /// type OsobaAgendyHrStavResponse2Type.
      /// </summary>
      [GTransactionException(23400514, 24100005, typeof(GException))]
      private void Trans_Commit_RosUlozDoDatabazePravnickouOsobu(bool zurnal, OdpovedInfoType odpovedInfo, PravnickaOsobaStavResponse2Type parametry, MapaAifoType mapaAifo) {
         if (parametry == null) { return; }
         if (!zurnal) { SmazInformaceOIco(parametry.Ico, true, false); }                                  // Ulozeni i obsahu - starych se nejdiv zbavime
         RosUlozDoDatabazePravniStav(zurnal, odpovedInfo, parametry.PravniStav, false);                   // Ulozeni pravni stavu - mozna i stavy zaniku
         RosUlozDoDatabazePravniFormu(zurnal, odpovedInfo, parametry.PravniForma, false);                 // Ulozeni pravni formy - mozna i stavy zaniku
         RosUlozDoDatabazeIco(zurnal, odpovedInfo, parametry.Ico, parametry.IdZmeny, parametry.PravniForma, parametry.PravniStav, false);
         RosUlozDoDatabazeStatutarniOrgany(zurnal, odpovedInfo, parametry.Ico, parametry.StatutarniOrgany, mapaAifo, false);// S.org
         RosUlozDoDatabazeProvozovny(zurnal, odpovedInfo, parametry.Ico, parametry.Provozovny, false);     // Provozovny, Kopie provozoven ve Szr se maji ulozit (FyzickaOsobaHrStav, PravnickaOsobaHrStav) 
         RosUlozDoDatabazeDatoveSchranky(zurnal, odpovedInfo, parametry.Ico, parametry.DatoveSchranky, false);// DS v Ohlasce a Ohlasovne se budou ukladat ke Dni, tady k aktualnimu DNU
         if (!(parametry.OsobaAgendy == null)) {
            RosUlozDoDatabazeOsobyAgendy(zurnal, odpovedInfo, parametry.Ico, new OsobaAgendyHrStavResponse2Type[] { parametry.OsobaAgendy }, false);
         }
      }
      
      /// <summary>
      /// Same sequence again for PravnickaOsobaHrStavResponseType, with its own agenda-person array
      /// type.
      /// </summary>
      [GTransactionException(24100017, 24100005, typeof(GException))]
      private void Trans_Commit_RosUlozDoDatabazePravnickouOsobu(bool zurnal, OdpovedInfoType odpovedInfo, PravnickaOsobaHrStavResponseType parametry, MapaAifoType mapaAifo) {
         if (parametry == null) { return; }
         if (!zurnal) { SmazInformaceOIco(parametry.Ico, true, false); }                                  // Ulozeni i obsahu - starych se nejdiv zbavime
         RosUlozDoDatabazePravniStav(zurnal, odpovedInfo, parametry.PravniStav, false);                   // Ulozeni pravni stavu - mozna i stavy zaniku
         RosUlozDoDatabazePravniFormu(zurnal, odpovedInfo, parametry.PravniForma, false);                 // Ulozeni pravni formy - mozna i stavy zaniku
         RosUlozDoDatabazeIco(zurnal, odpovedInfo, parametry.Ico, parametry.IdZmeny, parametry.PravniForma, parametry.PravniStav, false);
         RosUlozDoDatabazeStatutarniOrgany(zurnal, odpovedInfo, parametry.Ico, parametry.StatutarniOrgany, mapaAifo, false);// S.org
         RosUlozDoDatabazeProvozovny(zurnal, odpovedInfo, parametry.Ico, parametry.Provozovny, false);     // Provozovny, Kopie provozoven ve Szr se maji ulozit (FyzickaOsobaHrStav, PravnickaOsobaHrStav) 
         RosUlozDoDatabazeDatoveSchranky(zurnal, odpovedInfo, parametry.Ico, parametry.DatoveSchranky, false);// DS v Ohlasce a Ohlasovne se budou ukladat ke Dni, tady k aktualnimu DNU
         if (!(parametry.OsobaAgendy == null)) {
            RosUlozDoDatabazeOsobyAgendy(zurnal, odpovedInfo, parametry.Ico, new OsobaAgendyHrStavResponseType[] { parametry.OsobaAgendy }, false);
         }
      }
      
      /// <summary>
      /// Current rows for the ICO are not deleted here but updated, with 900 set through AddDZ. The
      /// one exception is szrsosn for a legal person, which is also deleted with SQL at the end.
      /// </summary>
      [GTransactionException(24100042, 24100014, typeof(GException))]
      private void Trans_SmazInformaceOIco(int ico, bool pravnickaOsoba) {
         // This builder is keyed on ico alone, so every row for that ICO in each table named below
         // is affected.
         GInsertUpdateBuilder builder = new GInsertUpdateBuilder();
         builder.AddKey("ico", new GInt32(ico));
         builder.AddDZ(new GInt16(900));
         builder.RunUpdate(Database, "szrsoso", true, false);
         builder.RunUpdate(Database, "szrsost", true, false);
         builder.RunUpdate(Database, "szrsoag", true, false);
         builder.RunUpdate(Database, "szrspro", true, false);
         builder.RunUpdate(Database, "szrsoss", true, false);
         builder.RunUpdate(Database, "szrsdas", true, false);
         builder.RunUpdate(Database, "szrsosn", true, false);
         // The first pass touches only the AIFO table of the person's own kind: szrsosa for a
         // legal person, szrsosf for a natural one.
         if (pravnickaOsoba) {
            builder.RunUpdate(Database, "szrsosa", true, false);
         } else {
            builder.RunUpdate(Database, "szrsosf", true, false);
         }
         // The second pass switches tables, so together both AIFO tables are covered. It matches
         // only rows that also carry the configured ovm, ais and agenda, so rows stored under
         // other configuration values keep their state.
         GInsertUpdateBuilder aifoBuilder = new GInsertUpdateBuilder();	// Protoze mohou existovat aifo na novy identifikator a stare se musi smazat
         aifoBuilder.AddKey("ico", new GInt32(ico));
         aifoBuilder.AddKey("ovm", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Ovm));
         aifoBuilder.AddKey("ais", new GInt32(m_iszrConfig.ISZR_ZadostInfoIszr.Ais));
         aifoBuilder.AddKey("agenda", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda));
         aifoBuilder.AddDZ(new GInt16(900));
         if (pravnickaOsoba) {
            aifoBuilder.RunUpdate(Database, "szrsosf", true, false);
         } else {
            aifoBuilder.RunUpdate(Database, "szrsosa", true, false);
         }
         // For a legal person, the szrsosn rows for the ICO are removed outright after the update
         // above. The ICO is bound as a parameter, not concatenated into the SQL text.
         if (pravnickaOsoba) {
            String sql = "DELETE FROM vas.szrsosn WHERE ico = ?";
            Database.SQL.Execute(sql, new IGDbType[] { new GInt32(ico) });
         }
      }
      
      // ********************************************************************************************
      [GTransactionException(24100018, 24100004, typeof(GException))]
      private void Trans_Commit_RosUlozDoDatabazePravniStav(bool zurnal, OdpovedInfoType odpovedInfo, PravniStavStavResponseType pravniStav) {
         // A null legal state writes nothing. The code-list row is keyed by its code, so saving
         // the same code again updates its name on the current-state path.
         if (pravniStav != null) {
            GInsertUpdateBuilder builder = new GInsertUpdateBuilder();
            builder.AddKey("kod_pravniho_stavu", new GInt32(pravniStav.KodPravnihoStavu));
            builder.Add("nazev_prav_stavu", new GString(pravniStav.NazevPravnihoStavu));
            // BuilderAddSpolecne gets 100 here, the value used by every save in this code; only
            // Trans_Commit_RosUlozDoDatabazeIcoNeakt passes 900.
            BuilderAddSpolecne(builder,	odpovedInfo, zurnal, 100);
            // Journal rows are plain inserts into szrlprs, while the current state is
            // insert-or-update in szrsprs, keyed by kod_pravniho_stavu.
            if (zurnal) {
               builder.RunInsert(Database, "szrlprs", true);
            } else {
               builder.RunInsertOrUpdate(Database, "szrsprs", true);
            }
         }
      }

      // ********************************************************************************************
      [GTransactionException(24100019, 24100004, typeof(GException))]
      private void Trans_Commit_RosUlozDoDatabazePravniFormu(bool zurnal, OdpovedInfoType odpovedInfo, PravniFormaStavResponseType pravniForma) {
         // Mirrors the legal-state save for legal forms: szrlprf for the journal, szrsprf for the
         // current state, keyed by kod_pravni_formy.
         if (pravniForma != null) {
            GInsertUpdateBuilder builder = new GInsertUpdateBuilder();
            builder.AddKey("kod_pravni_formy", new GInt32(pravniForma.KodPravniFormy));
            builder.Add("nazev_prav_formy", new GString(pravniForma.NazevPravniFormy));
            BuilderAddSpolecne(builder,	odpovedInfo, zurnal, 100);
            if (zurnal) {
               builder.RunInsert(Database, "szrlprf", true);
            } else {
               builder.RunInsertOrUpdate(Database, "szrsprf", true);
            }
         }
      }

      [GTransactionException(24100020, 24100004, typeof(GException))]
      private void Trans_Commit_RosUlozDoDatabazeIco(bool zurnal, OdpovedInfoType odpovedInfo, int ico, long idZmeny, PravniFormaStavResponseType pravniForma, PravniStavStavResponseType pravniStav) {
         GInsertUpdateBuilder builder = new GInsertUpdateBuilder();
         builder.AddKey("ico", new GInt32(ico));
         builder.Add("id_zmeny", new GDecimal(idZmeny));
         // When the form is missing, the code is set through the parameterless GInt32 constructor
         // and the state to 0. When stavSpecified is false, the state is also stored as 0 instead
         // of a converted value.
         if (pravniForma != null) {
            builder.Add("kod_pravni_formy", new GInt32(pravniForma.KodPravniFormy));
            builder.Add("stav_prav_formy", pravniForma.stavSpecified ? VratStavTypeIszr(pravniForma.stav) : new GInt16(0));
         } else {
            builder.Add("kod_pravni_formy", new GInt32());
            builder.Add("stav_prav_formy", new GInt16(0));
         }
         // The legal state follows the same rule: a missing object gives an empty code and 0, and
         // an unspecified stav gives 0.
         if (pravniStav != null) {
            builder.Add("kod_pravniho_stavu", new GInt32(pravniStav.KodPravnihoStavu));
            builder.Add("stav_prav_stavu", pravniStav.stavSpecified ? VratStavTypeIszr(pravniStav.stav) : new GInt16(0));
         } else {
            builder.Add("kod_pravniho_stavu", new GInt32());
            builder.Add("stav_prav_stavu", new GInt16(0));
         }
         BuilderAddSpolecne(builder,	odpovedInfo, zurnal, 100);
         // ico_ch exists only on the current-state row. It is the ICO as text, left-padded with
         // zeros to 8 characters; for example 12345 becomes "00012345", while a value already 8 or
         // more digits long is not changed.
         if (!zurnal) {
            builder.Add("ico_ch", new GString(ico.ToString().PadLeft(8, '0')));
         }
         if (zurnal) {
            builder.RunInsert(Database, "szrloso", true);
         } else {
            builder.RunInsertOrUpdate(Database, "szrsoso", true);
         }
      }

      // ********************************************************************************************
      [GTransactionException(24100041, 24100004, typeof(GException))]
      private void Trans_Commit_RosUlozDoDatabazeIcoNeakt(bool zurnal, OdpovedInfoType odpovedInfo, int ico, long idZmeny) {
         // Records an ICO without legal form or state data, passing 900 to BuilderAddSpolecne
         // instead of 100.
         GInsertUpdateBuilder builder = new GInsertUpdateBuilder();
         builder.AddKey("ico", new GInt32(ico));
         builder.Add("id_zmeny", new GDecimal(idZmeny));
         BuilderAddSpolecne(builder, odpovedInfo, zurnal, 900);
         // The current-state branch uses RunUpdate, not insert-or-update, so it only changes an
         // szrsoso row that already exists for the ICO and adds none.
         if (zurnal) {
            builder.RunInsert(Database, "szrloso", true);
         } else {
            builder.RunUpdate(Database, "szrsoso", true, false);
         }
      }

      // ********************************************************************************************
      [GTransactionException(23400515, 24100004, typeof(GException))]
      private void Trans_Commit_RosUlozDoDatabazeFyzickouOsobu(bool zurnal, OdpovedInfoType odpovedInfo, int ico, FoStavType fo, MapaAifoType mapaAifo) {
         // A missing Fo writes nothing. Item decides the storage: a text-and-address record goes
         // to szrlost/szrsost, a local AIFO goes to szrlosa/szrsosa, and any other type throws.
         if (fo == null) { return; }
         if (fo.Item is FoTextemPobytType) {
            GInsertUpdateBuilder builder = new GInsertUpdateBuilder();
            builder.AddKey("ico", new GInt32(ico));
            // A null FoTextem still writes the column, together with a state of 0, so that an
            // insert-or-update overwrites any text stored earlier.
            if ((fo.Item as FoTextemPobytType).FoTextem != null) {
               builder.Add("fo_textem", new GString((fo.Item as FoTextemPobytType).FoTextem));
               builder.Add("fo_textem_stav", fo.stavSpecified ? VratStavTypeIszr(fo.stav) : new GInt16(0));
            } else {
               builder.Add("fo_textem", new GString(256));	// Aby se i prazdne vrchniOc
               builder.Add("fo_textem_stav", new GInt16(0));	// Aby se i prazdne vrchniOc
            }
            // AdresaPobytu.Item is either an address-point code or a text. For example, an Int32
            // 12345 gives adresni_misto_kod 12345 and an empty adresa_textem; a String gives the
            // reverse. Any other type leaves both columns empty.
            if ((fo.Item as FoTextemPobytType).AdresaPobytu != null) {
               builder.Add("adresni_misto_kod", (fo.Item as FoTextemPobytType).AdresaPobytu.Item is Int32 ? new GInt32((Int32)(fo.Item as FoTextemPobytType).AdresaPobytu.Item) : new GInt32());	// Aby se i prazdne vrchniOc
               builder.Add("adresa_textem", (fo.Item as FoTextemPobytType).AdresaPobytu.Item is String ? new GString((String)(fo.Item as FoTextemPobytType).AdresaPobytu.Item) : new GString(1500));	// Aby se i prazdne vrchniOc
            } else {
               builder.Add("adresni_misto_kod", new GInt32());	// Aby se i prazdne vrchniOc
               builder.Add("adresa_textem", new GString(1500));	// Aby se i prazdne vrchniOc
            }
            BuilderAddSpolecne(builder, odpovedInfo , zurnal, 100);
            if (zurnal) {
               builder.RunInsert(Database, "szrlost", true);
            } else {
               builder.RunInsertOrUpdate(Database, "szrsost", true);
            }
         } else if (fo.Item is LokalniAifoType) {
            // The local AIFO is translated through mapaAifo. A null or empty result stores nothing
            // and raises no error.
            GString aifo = PrevodAifo((fo.Item as LokalniAifoType).Value, mapaAifo);
            if (aifo != null && (!aifo.IsNullOrEmpty)) {
               GInsertUpdateBuilder builder = new GInsertUpdateBuilder();
               builder.AddKey("ico", new GInt32(ico));
               // The row is keyed by ico together with aifo, so one ICO can hold several AIFO
               // rows.
               builder.AddKey("aifo", aifo);
               builder.Add("fo_stav", fo.stavSpecified ? VratStavTypeIszr(fo.stav) : new GInt16(0));
               builder.Add("ovm", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Ovm));
               builder.Add("ais", new GInt32(m_iszrConfig.ISZR_ZadostInfoIszr.Ais));
               // agenda is written only on the current-state row; the journal row gets just ovm
               // and ais.
               if (!zurnal) {
                  builder.Add("agenda", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda));
               }
               BuilderAddSpolecne(builder, odpovedInfo , zurnal, 100);
               if (zurnal) {
                  builder.RunInsert(Database, "szrlosa", true);
               } else {
                  builder.RunInsertOrUpdate(Database, "szrsosa", true);
               }
            }
         } else {
            // Any Item that is neither FoTextemPobytType nor LokalniAifoType throws a GException,
            // with "Fo" as its argument.
            throw new GException(23400511, 24100007, new Object[] { "Fo" });
         }
      }
   }
}
