/*
 * Writes sections of a register response for one ico into database tables, choosing between two
 * table sets by the zurnal flag. Each method walks one array from the response and, for each
 * entry, builds a fresh GInsertUpdateBuilder, fills it with columns from the entry, appends the
 * shared columns through BuilderAddSpolecne and then runs the write. When zurnal is true, rows go
 * to the szrl* tables through RunInsert. Otherwise they go to the szrs* tables, where entries that
 * carry AddKey columns are written with RunInsertOrUpdate. Two overloads store statutarniOrgany in
 * two response shapes, and separate methods store provozovny and datoveSchranky; all of them write
 * through the inherited Database.
 */
using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.ApplicationServer;
using Telvovio.SzrRos.Interface;
using Telvovio.Iszr.Interface;
using Telvovio.Support.Database;
using Telvovio.General.GeneratedBy;
using Telvovio.Gin.Server;

namespace Telvovio.SzrRos.Server
{
  ////////////////////////////////////////////////////////////////////////////
  /// <summary>
  /// Zde je vlastní implementace interface i služeb.
  /// </summary>

  public partial class GRosServices:GRosCommon, IGRosServices, IGAppLogic, GALServerGenerator482
  {

    #region Vyřešení prověrek jednotlivých sekcí odpovědi z registru
    /// <summary>
    /// Uložení tabulky statutarních orgánů do databáze.
    /// Rozlišuje transakční míru stránky.
    /// </summary>
    [GTransactionException(23400523, 24100004, typeof(GException))]
    private void Trans_Commit_RosUlozDoDatabazeStatutarniOrgany(bool zurnal, OdpovedInfoType odpovedInfo, int ico, StatutarniOrganStavType[] statutarniOrgany, MapaAifoType mapaAifo)
    {
      // A null array writes nothing, and an empty one loops zero times, so neither case produces a
      // row or an exception.
      if (statutarniOrgany != null)
      {
        // Each entry is routed by the runtime type of its Item: an FoType is split again by its
        // own Item, a NazevAdresaType is stored by name and address, a boxed int is stored as
        // osoba_ico, and any other type throws.
        foreach (StatutarniOrganStavType statutarniOrgan in statutarniOrgany)
        {
          if (statutarniOrgan.Item is FoType)
          { // Fyzické osoby

            if ((statutarniOrgan.Item as FoType).Item is FoTextemPobytType)
            { // Fyzické osoby a vyjádřené textem a pobytem

              // FoTextemPobytType entries are stored as a name plus an address, with no AddKey
              // columns.
              GInsertUpdateBuilder builder = new GInsertUpdateBuilder();

              builder.Add("ico", new GInt32(ico));
              builder.Add("nazev_osoby", new GString(((statutarniOrgan.Item as FoType).Item as FoTextemPobytType).FoTextem));

              // The address Item holds either an int or a string, and each column takes the value
              // only when the Item has its type. An int address fills adresni_misto_kod and leaves
              // adresa_textem as new GString(1500); a string address does the reverse. A null
              // AdresaPobytu writes both empty forms, so the column set is the same in every case.
              if (((statutarniOrgan.Item as FoType).Item as FoTextemPobytType).AdresaPobytu != null)
              {
                builder.Add("adresni_misto_kod", ((((statutarniOrgan.Item as FoType).Item as FoTextemPobytType).AdresaPobytu).Item is int) ? new GInt32((int)(((statutarniOrgan.Item as FoType).Item as FoTextemPobytType).AdresaPobytu).Item) : new GInt32());
                builder.Add("adresa_textem", ((((statutarniOrgan.Item as FoType).Item as FoTextemPobytType).AdresaPobytu).Item is string) ? new GString((string)(((statutarniOrgan.Item as FoType).Item as FoTextemPobytType).AdresaPobytu).Item) : new GString(1500));
              }
              else
              {
                builder.Add("adresni_misto_kod", new GInt32());
                builder.Add("adresa_textem", new GString(1500));
              }
              // When stav is not flagged as specified, the column gets GInt16(0) instead of the
              // VratStavTypeIszr result; every stav column in this file follows this rule.
              builder.Add("stav_stat_org", (statutarniOrgan.stavSpecified) ? VratStavTypeIszr(statutarniOrgan.stav) : new GInt16(0));

              // The shared columns are appended after the entry's own columns, with 100 as the
              // last argument, the same as in every other method here.
              BuilderAddSpolecne(builder, odpovedInfo, zurnal, 100);

              // These rows have no key columns, so even the szrsosn path uses RunInsert rather
              // than RunInsertOrUpdate.
              if (zurnal)
              {
                builder.RunInsert(Database, "szrlosn", true);
              }
              else
              {
                builder.RunInsert(Database, "szrsosn", true);
              }
            }
            else if ((statutarniOrgan.Item as FoType).Item is LokalniAifoType)
            { // Fyzické osoby vyjádřené lokálním AIFO lze dohledat v odpovědi

              // The local AIFO from the entry is resolved through PrevodAifo against mapaAifo, and
              // the result decides whether anything is stored.
              GString aifo = PrevodAifo(((statutarniOrgan.Item as FoType).Item as LokalniAifoType).Value, mapaAifo);
              // A null or empty result skips the entry silently, with no row and no exception, so
              // unresolved AIFO values are dropped rather than rejected.
              if (aifo != null && !aifo.IsNullOrEmpty)
              {
                GInsertUpdateBuilder builder = new GInsertUpdateBuilder();

                // ico and aifo are the key columns that RunInsertOrUpdate receives for szrsosf;
                // szrlosf gets a plain insert.
                builder.AddKey("ico", new GInt32(ico));
                builder.AddKey("aifo", aifo);
                builder.Add("fo_stav", (statutarniOrgan.stavSpecified) ? VratStavTypeIszr(statutarniOrgan.stav) : new GInt16(0));
                builder.Add("ovm", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Ovm));
                builder.Add("ais", new GInt32(m_iszrConfig.ISZR_ZadostInfoIszr.Ais));
                // agenda is added only for szrsosf, so the szrlosf row gets ovm and ais from
                // m_iszrConfig but no agenda.
                if (!zurnal) { builder.Add("agenda", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda)); }

                BuilderAddSpolecne(builder, odpovedInfo, zurnal, 100);

                if (zurnal) { builder.RunInsert(Database, "szrlosf", true); } else { builder.RunInsertOrUpdate(Database, "szrsosf", true); }
              }
            }
            else
            { // Fyzické osoby jsou podporovány jen ve dvou formách
              // Only FoTextemPobytType and LokalniAifoType are accepted inside FoType. Any other
              // Item stops the loop with this error, after the rows of earlier entries have
              // already been passed to the database.
              throw new GException(23400522, 24100007, "StatutarniOrgany.FoType");
            }
          }
          else if (statutarniOrgan.Item is NazevAdresaType)
          { // Obchodní firmy a jejich sídla

            // NazevAdresaType entries put Nazev into nazev_osoby and fill the same columns and
            // tables as the FoTextemPobytType rows, so both kinds share szrlosn and szrsosn.
            GInsertUpdateBuilder builder = new GInsertUpdateBuilder();

            builder.Add("ico", new GInt32(ico));
            builder.Add("nazev_osoby", new GString((statutarniOrgan.Item as NazevAdresaType).Nazev));

            // The address is split into an int or a string in the same way as AdresaPobytu above,
            // here read from Adresa.
            if ((statutarniOrgan.Item as NazevAdresaType).Adresa != null)
            {
              builder.Add("adresni_misto_kod", (((statutarniOrgan.Item as NazevAdresaType).Adresa).Item is int) ? new GInt32((int)(statutarniOrgan.Item as NazevAdresaType).Adresa.Item) : new GInt32());
              builder.Add("adresa_textem", (((statutarniOrgan.Item as NazevAdresaType).Adresa).Item is string) ? new GString((string)(statutarniOrgan.Item as NazevAdresaType).Adresa.Item) : new GString(1500));
            }
            else
            {
              builder.Add("adresni_misto_kod", new GInt32());
              builder.Add("adresa_textem", new GString(1500));
            }
            builder.Add("stav_stat_org", (statutarniOrgan.stavSpecified) ? VratStavTypeIszr(statutarniOrgan.stav) : new GInt16(0));

            BuilderAddSpolecne(builder, odpovedInfo, zurnal, 100);

            if (zurnal)
            {
              builder.RunInsert(Database, "szrlosn", true);
            }
            else
            {
              builder.RunInsert(Database, "szrsosn", true);
            }
          }
          else if (statutarniOrgan.Item is int)
          { // Obchodní firmy a jejich sídla, jsou v databázi

            GInsertUpdateBuilder builder = new GInsertUpdateBuilder();

            // A boxed int Item is stored as osoba_ico next to ico, and both are keys. szrsoss is
            // therefore written with RunInsertOrUpdate, while szrloss gets a plain insert.
            builder.AddKey("ico", new GInt32(ico));
            builder.AddKey("osoba_ico", new GInt32((int)statutarniOrgan.Item));
            builder.Add("osoba_ico_stav", (statutarniOrgan.stavSpecified) ? VratStavTypeIszr(statutarniOrgan.stav) : new GInt16(0));

            BuilderAddSpolecne(builder, odpovedInfo, zurnal, 100);

            if (zurnal) { builder.RunInsert(Database, "szrloss", true); } else { builder.RunInsertOrUpdate(Database, "szrsoss", true); }
          }
          else
          { // Nemělo nastat nikdy
            // Any Item other than FoType, NazevAdresaType or int ends the method with this error
            // code.
            throw new GException(23400521, 24100007, "StatutarniOrgany");
          }
        }
      }
    }
    /// <summary>
    /// Uložení tabulky statutarních orgánů do databáze.
    /// Rozlišuje transakční míru stránky.
    /// </summary>
    [GTransactionException(24100022, 24100004, typeof(GException))]
    private void Trans_Commit_RosUlozDoDatabazeStatutarniOrgany(bool zurnal, OdpovedInfoType odpovedInfo, int ico, StatOrganZastupceStavResponse2Type[] statutarniOrgany, MapaAifoType mapaAifo)
    {
      // This overload takes the other response shape, where each statutarniOrgan carries an Items
      // list; a null statutarniOrgany again writes nothing.
      if (statutarniOrgany != null)
      {
        foreach (StatOrganZastupceStavResponse2Type statutarniOrgan in statutarniOrgany)
        {
          // Each object in Items is stored separately, but every stav column is read from the
          // enclosing statutarniOrgan. All items of one entry therefore share one state value.
          // Example: an entry with stav specified and two FoType items yields two rows, each
          // carrying the same VratStavTypeIszr(stav) result.
          foreach (object item in statutarniOrgan.Items)
          {
            // FoAngazovaneOsobyStav2Type is tested first and handled the same way as FoType below,
            // writing to the same tables. Only the error code for an unsupported inner Item
            // differs: 23400524 here against 24100009 there.
            if (item is FoAngazovaneOsobyStav2Type)
            { // Angažované osoby

              if ((item as FoAngazovaneOsobyStav2Type).Item is FoTextemPobytType)
              { // Angažované osoby a vyjádřené textem a pobytem

                GInsertUpdateBuilder builder = new GInsertUpdateBuilder();

                builder.Add("ico", new GInt32(ico));
                builder.Add("nazev_osoby", new GString(((item as FoAngazovaneOsobyStav2Type).Item as FoTextemPobytType).FoTextem));

                if (((item as FoAngazovaneOsobyStav2Type).Item as FoTextemPobytType).AdresaPobytu != null)
                {
                  builder.Add("adresni_misto_kod", ((((item as FoAngazovaneOsobyStav2Type).Item as FoTextemPobytType).AdresaPobytu).Item is int) ? new GInt32((int)(((item as FoAngazovaneOsobyStav2Type).Item as FoTextemPobytType).AdresaPobytu).Item) : new GInt32());
                  builder.Add("adresa_textem", ((((item as FoAngazovaneOsobyStav2Type).Item as FoTextemPobytType).AdresaPobytu).Item is string) ? new GString((string)(((item as FoAngazovaneOsobyStav2Type).Item as FoTextemPobytType).AdresaPobytu).Item) : new GString(1500));
                }
                else
                {
                  builder.Add("adresni_misto_kod", new GInt32());
                  builder.Add("adresa_textem", new GString(1500));
                }
                builder.Add("stav_stat_org", (statutarniOrgan.stavSpecified) ? VratStavTypeIszr(statutarniOrgan.stav) : new GInt16(0));

                BuilderAddSpolecne(builder, odpovedInfo, zurnal, 100);

                if (zurnal)
                {
                  builder.RunInsert(Database, "szrlosn", true);
                }
                else
                {
                  builder.RunInsert(Database, "szrsosn", true);
                }
              }
              else if ((item as FoAngazovaneOsobyStav2Type).Item is LokalniAifoType)
              { // Angažované osoby vyjádřené lokálním AIFO lze dohledat v odpovědi

                GString aifo = PrevodAifo(((item as FoAngazovaneOsobyStav2Type).Item as LokalniAifoType).Value, mapaAifo);
                // Here too, an AIFO that does not resolve is skipped, and a resolved one is keyed
                // by ico and aifo.
                if (aifo != null && !aifo.IsNullOrEmpty)
                {
                  GInsertUpdateBuilder builder = new GInsertUpdateBuilder();

                  builder.AddKey("ico", new GInt32(ico));
                  builder.AddKey("aifo", aifo);
                  builder.Add("fo_stav", (statutarniOrgan.stavSpecified) ? VratStavTypeIszr(statutarniOrgan.stav) : new GInt16(0));
                  builder.Add("ovm", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Ovm));
                  builder.Add("ais", new GInt32(m_iszrConfig.ISZR_ZadostInfoIszr.Ais));
                  if (!zurnal) { builder.Add("agenda", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda)); }

                  BuilderAddSpolecne(builder, odpovedInfo, zurnal, 100);

                  if (zurnal) { builder.RunInsert(Database, "szrlosf", true); } else { builder.RunInsertOrUpdate(Database, "szrsosf", true); }
                }
              }
              else
              { // Fyzické osoby jsou podporovány jen ve dvou formách
                throw new GException(23400524, 24100007, "StatutarniOrgany.FoType");
              }
            }
            else if (item is FoType)
            { // Fyzické osoby

              // Plain FoType items take the same two paths as in the first overload, with their
              // own error code for any other inner Item.
              if ((item as FoType).Item is FoTextemPobytType)
              { // Fyzické osoby a vyjádřené textem a pobytem

                GInsertUpdateBuilder builder = new GInsertUpdateBuilder();

                builder.Add("ico", new GInt32(ico));
                builder.Add("nazev_osoby", new GString(((item as FoType).Item as FoTextemPobytType).FoTextem));

                if (((item as FoType).Item as FoTextemPobytType).AdresaPobytu != null)
                {
                  builder.Add("adresni_misto_kod", ((((item as FoType).Item as FoTextemPobytType).AdresaPobytu).Item is int) ? new GInt32((int)(((item as FoType).Item as FoTextemPobytType).AdresaPobytu).Item) : new GInt32());
                  builder.Add("adresa_textem", ((((item as FoType).Item as FoTextemPobytType).AdresaPobytu).Item is string) ? new GString((string)(((item as FoType).Item as FoTextemPobytType).AdresaPobytu).Item) : new GString(1500));
                }
                else
                {
                  builder.Add("adresni_misto_kod", new GInt32());
                  builder.Add("adresa_textem", new GString(1500));
                }
                builder.Add("stav_stat_org", (statutarniOrgan.stavSpecified) ? VratStavTypeIszr(statutarniOrgan.stav) : new GInt16(0));

                BuilderAddSpolecne(builder, odpovedInfo, zurnal, 100);

                if (zurnal)
                {
                  builder.RunInsert(Database, "szrlosn", true);
                }
                else
                {
                  builder.RunInsert(Database, "szrsosn", true);
                }
              }
              else if ((item as FoType).Item is LokalniAifoType)
              { // Fyzické osoby vyjádřené lokálním AIFO lze dohledat v odpovědi

                GString aifo = PrevodAifo(((item as FoType).Item as LokalniAifoType).Value, mapaAifo);
                if (aifo != null && !aifo.IsNullOrEmpty)
                {
                  GInsertUpdateBuilder builder = new GInsertUpdateBuilder();

                  builder.AddKey("ico", new GInt32(ico));
                  builder.AddKey("aifo", aifo);
                  builder.Add("fo_stav", (statutarniOrgan.stavSpecified) ? VratStavTypeIszr(statutarniOrgan.stav) : new GInt16(0));
                  builder.Add("ovm", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Ovm));
                  builder.Add("ais", new GInt32(m_iszrConfig.ISZR_ZadostInfoIszr.Ais));
                  if (!zurnal) { builder.Add("agenda", new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda)); }

                  BuilderAddSpolecne(builder, odpovedInfo, zurnal, 100);

                  if (zurnal) { builder.RunInsert(Database, "szrlosf", true); } else { builder.RunInsertOrUpdate(Database, "szrsosf", true); }
                }
              }
              else
              { // Fyzické osoby jsou podporovány jen ve dvou formách
                throw new GException(24100009, 24100007, "StatutarniOrgany.FoType");
              }
            }
            else if (item is NazevAdresaType)
            { // Obchodní firmy a jejich sídla

              // NazevAdresaType items store the name and address into szrlosn or szrsosn with
              // plain inserts, as in the first overload.
              GInsertUpdateBuilder builder = new GInsertUpdateBuilder();

              builder.Add("ico", new GInt32(ico));
              builder.Add("nazev_osoby", new GString((item as NazevAdresaType).Nazev));

              if ((item as NazevAdresaType).Adresa != null)
              {
                builder.Add("adresni_misto_kod", (((item as NazevAdresaType).Adresa).Item is int) ? new GInt32((int)(item as NazevAdresaType).Adresa.Item) : new GInt32());
                builder.Add("adresa_textem", (((item as NazevAdresaType).Adresa).Item is string) ? new GString((string)(item as NazevAdresaType).Adresa.Item) : new GString(1500));
              }
              else
              {
                builder.Add("adresni_misto_kod", new GInt32());
                builder.Add("adresa_textem", new GString(1500));
              }
              builder.Add("stav_stat_org", (statutarniOrgan.stavSpecified) ? VratStavTypeIszr(statutarniOrgan.stav) : new GInt16(0));

              BuilderAddSpolecne(builder, odpovedInfo, zurnal, 100);

              if (zurnal)
              {
                builder.RunInsert(Database, "szrlosn", true);
              }
              else
              {
                builder.RunInsert(Database, "szrsosn", true);
              }
            }
            else if (item is int)
            { // Obchodní firmy a jejich sídla, jsou v databázi

              // A boxed int item goes to szrloss or szrsoss, keyed by ico and osoba_ico.
              GInsertUpdateBuilder builder = new GInsertUpdateBuilder();

              builder.AddKey("ico", new GInt32(ico));
              builder.AddKey("osoba_ico", new GInt32((int)item));
              builder.Add("osoba_ico_stav", (statutarniOrgan.stavSpecified) ? VratStavTypeIszr(statutarniOrgan.stav) : new GInt16(0));

              BuilderAddSpolecne(builder, odpovedInfo, zurnal, 100);

              if (zurnal) { builder.RunInsert(Database, "szrloss", true); } else { builder.RunInsertOrUpdate(Database, "szrsoss", true); }
            }
            else
            { // Nemělo nastat nikdy
              // Unknown item types throw with 24100008, which differs from the first overload's
              // 23400521, so the code shows which response shape was being stored.
              throw new GException(24100008, 24100007, "StatutarniOrgany");
            }
          }
        }
      }
    }
    /// <summary>
    /// Uložení tabulky provozoven do databáze.
    /// Rozlišuje transakční míru stránky.
    /// </summary>
    [GTransactionException(24100023, 24100004, typeof(GException))]
    private void Trans_Commit_RosUlozDoDatabazeProvozovny(bool zurnal, OdpovedInfoType odpovedInfo, int ico, ProvozovnaStavType[] provozovny)
    {
      // A null provozovny writes nothing; otherwise each provoz yields one row.
      if (provozovny != null)
      {
        foreach (ProvozovnaStavType provoz in provozovny)
        {
          GInsertUpdateBuilder builder = new GInsertUpdateBuilder();

          // icp, converted to GDecimal, is the only key column, while ico is a plain column here.
          // RunInsertOrUpdate on szrspro therefore receives icp alone as its key.
          builder.AddKey("icp", new GDecimal(provoz.Icp));
          builder.Add("ico", new GInt32(ico));
          // A missing DatumZahajeniCinnosti writes an empty GDate and state 0, so the column set
          // stays fixed.
          if (provoz.DatumZahajeniCinnosti != null)
          {
            // The date is copied only when it lies between GDate.MinValue.Value and
            // GDate.MaxValue.Value inclusive. Example: a date below GDate.MinValue.Value stores
            // new GDate(), while stav_dat_zah_cin still takes VratStavTypeIszr(stav) when stav is
            // specified.
            builder.Add("dat_zahaj_cinnosti", (provoz.DatumZahajeniCinnosti.Value >= GDate.MinValue.Value && provoz.DatumZahajeniCinnosti.Value <= GDate.MaxValue.Value) ? new GDate(provoz.DatumZahajeniCinnosti.Value) : new GDate());
            builder.Add("stav_dat_zah_cin", (provoz.DatumZahajeniCinnosti.stavSpecified) ? VratStavTypeIszr(provoz.DatumZahajeniCinnosti.stav) : new GInt16(0));
          }
          else
          {
            builder.Add("dat_zahaj_cinnosti", new GDate());
            builder.Add("stav_dat_zah_cin", new GInt16(0));
          }
          if (provoz.DatumUkonceniCinnosti != null)
          {
            // The end date gets the same range check, the same empty-GDate fallback and an
            // independent state column.
            builder.Add("dat_ukonc_cinnosti", (provoz.DatumUkonceniCinnosti.Value >= GDate.MinValue.Value && provoz.DatumUkonceniCinnosti.Value <= GDate.MaxValue.Value) ? new GDate(provoz.DatumUkonceniCinnosti.Value) : new GDate());
            builder.Add("stav_dat_uk_cin", (provoz.DatumUkonceniCinnosti.stavSpecified) ? VratStavTypeIszr(provoz.DatumUkonceniCinnosti.stav) : new GInt16(0));
          }
          else
          {
            builder.Add("dat_ukonc_cinnosti", new GDate());
            builder.Add("stav_dat_uk_cin", new GInt16(0));
          }
          // The address Item fills adresni_misto_kod or adresa_textem by its type, and the
          // address's own stav feeds stav_adr_provoz. A null address writes the empty forms and
          // state 0.
          if (provoz.AdresaProvozovny != null)
          {
            builder.Add("adresni_misto_kod", ((provoz.AdresaProvozovny.Item) is int) ? new GInt32((int)(provoz.AdresaProvozovny.Item)) : new GInt32());
            builder.Add("adresa_textem", ((provoz.AdresaProvozovny.Item) is string) ? new GString((string)(provoz.AdresaProvozovny.Item)) : new GString(1500));
            builder.Add("stav_adr_provoz", (provoz.AdresaProvozovny.stavSpecified) ? VratStavTypeIszr(provoz.AdresaProvozovny.stav) : new GInt16(0));
          }
          else
          {
            builder.Add("adresni_misto_kod", new GInt32());
            builder.Add("adresa_textem", new GString(1500));
            builder.Add("stav_adr_provoz", new GInt16(0));
          }

          BuilderAddSpolecne(builder, odpovedInfo, zurnal, 100);

          // When zurnal is true, rows are inserted into szrlpro; otherwise szrspro gets
          // RunInsertOrUpdate keyed by icp.
          if (zurnal) { builder.RunInsert(Database, "szrlpro", true); } else { builder.RunInsertOrUpdate(Database, "szrspro", true); }
        }
      }
    }
    /// <summary>
    /// Uložení tabulky datových schránek do databáze.
    /// Rozlišuje transakční míru stránky.
    /// </summary>
    [GTransactionException(24100024, 24100004, typeof(GException))]
    private void Trans_Commit_RosUlozDoDatabazeDatoveSchranky(bool zurnal, OdpovedInfoType odpovedInfo, int ico, DatovaSchrankaStavType1[] datoveSchranky)
    {
      // A null datoveSchranky writes nothing; otherwise each dtbox yields one row.
      if (datoveSchranky != null)
      {
        foreach (DatovaSchrankaStavType1 dtbox in datoveSchranky)
        {
          GInsertUpdateBuilder builder = new GInsertUpdateBuilder();

          // ico and id_ds together form the key given to RunInsertOrUpdate for szrsdas.
          builder.AddKey("ico", new GInt32(ico));
          builder.AddKey("id_ds", new GString(dtbox.Value));
          // typ is written as given, with no specified check. dat_schr_stav falls back to
          // GInt16(0) when stav is not specified.
          builder.Add("typ_dat_schranky", new GInt32(dtbox.typ));
          builder.Add("dat_schr_stav", (dtbox.stavSpecified) ? VratStavTypeIszr(dtbox.stav) : new GInt16(0));

          BuilderAddSpolecne(builder, odpovedInfo, zurnal, 100);

          // zurnal selects either szrldas with a plain insert or szrsdas with RunInsertOrUpdate,
          // like the other sections that carry key columns.
          if (zurnal) { builder.RunInsert(Database, "szrldas", true); } else { builder.RunInsertOrUpdate(Database, "szrsdas", true); }
        }
      }
    }
    #endregion
  }
}
