/*
 * Looks up, deletes and counts rows of the skráningar table through MySqlHelper, with each method
 * passing its own connection string: cTenging.sækjaTengiStreng(),
 * cTenging.sækjaTengiStrengInnra(strNotandi), cTenging.sækjaTengiStrengYtri() or
 * Properties.Settings.Default.connStrVef. Rows form a tree in which tilheyrir_skráningu holds the
 * parent's id, and auðkenni identifiers nest with dashes. Children are therefore found either by
 * parent id or by the identifier prefix followed by '-'. Table-returning methods copy the first
 * result table out of the DataSet, and most rename it "Skráningar". The identifier-based id
 * lookups return 0 when nothing matches, and no state is kept between calls.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace ClassLibrary
{
  public partial class cSkráning
  {
    /// <summary>
    /// Returns the 'Afhending' rows whose skjalamyndari equals iID and whose tilbuin is exactly 1,
    /// read through the connection built for strNotandi and sorted by auðkenni, then id. Besides
    /// the SF_fssv3 location, QR is turned into 'Nei' when it is 0 and 'Já' otherwise, so a NULL QR
    /// also gives 'Já'; dags_skráð is renamed Skráð. With no match the table is empty but keeps its
    /// columns.
    /// </summary>
    public static DataTable sækjaAfhendingarSkjalamyndaraTilbuidInnra(int iID, string strNotandi)
    {
      DataSet dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengInnra(strNotandi), String.Format("SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`, `ritskoðun`, yfirlit_innihald, skilyrði_aðgengi, if(QR= 0, 'Nei', 'Já') as QR, dags_skráð as Skráð   FROM `skráningar` s WHERE `upplýsingastig`='Afhending' AND `skjalamyndari`={0} and tilbuin = 1 ORDER BY `auðkenni`, id", iID));
      // Copy detaches the rows from the DataSet the helper returned, because a DataTable can
      // belong to only one DataSet; the copy can then be added to another set. Renaming it
      // afterwards gives the tables from these renaming methods the common name "Skráningar".
      DataTable oAll = dsAll.Tables[0].Copy();
      oAll.TableName = "Skráningar";

      return oAll;
    }

    /// <summary>
    /// Uses the same columns, connection and order as sækjaAfhendingarSkjalamyndaraTilbuidInnra but
    /// drops the tilbuin filter, so ready and not-ready deliveries of skjalamyndari iID both come
    /// back.
    /// </summary>
    public static DataTable sækjaAfhendingarSkjalamyndaraAlltInnra(int iID, string strNotandi)
    {
      DataSet dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengInnra(strNotandi), String.Format("SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`, `ritskoðun`, yfirlit_innihald, skilyrði_aðgengi, if(QR= 0, 'Nei', 'Já') as QR, dags_skráð as Skráð   FROM `skráningar` s WHERE `upplýsingastig`='Afhending' AND `skjalamyndari`={0}  ORDER BY `auðkenni`, id", iID));
      DataTable oAll = dsAll.Tables[0].Copy();
      oAll.TableName = "Skráningar";

      return oAll;
    }

    /// <summary>
    /// Runs on connStrVef rather than a per-user connection and keeps only rows with tilbuin = 1.
    /// It returns vörslustofnun in place of the content, access, QR and date columns.
    /// </summary>
    public static DataTable sækjaAfhendingarSkjalamyndaraTilbuidVefur(int iID)
    {
      DataSet dsAll = MySqlHelper.ExecuteDataset(Properties.Settings.Default.connStrVef, String.Format("SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`, `ritskoðun`, vörslustofnun  FROM `skráningar` s WHERE `upplýsingastig`='Afhending' AND `skjalamyndari`={0} and tilbuin = 1 ORDER BY `auðkenni`, id", iID));
      DataTable oAll = dsAll.Tables[0].Copy();
      oAll.TableName = "Skráningar";

      return oAll;
    }

    /// <summary>
    /// Returns the 'Afhending' rows for skjalamyndari iID held by vörslustofnun iVarsla that are
    /// not marked ready. The test spells out "tilbuin is null" because in SQL a NULL compared with
    /// 0 is not true, so rows with no tilbuin value would otherwise drop out. A row with tilbuin 2,
    /// say, falls in neither this list nor the ready list.
    /// </summary>
    public static DataTable sækjaAfhendingarSkjalamyndaraVorslu(int iID, int iVarsla)
    {
      DataSet dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), String.Format("SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`  FROM `skráningar` s WHERE `upplýsingastig`='Afhending' AND `skjalamyndari`={0} and vörslustofnun={1} and (tilbuin = 0 or tilbuin is null) ORDER BY `auðkenni`, id", iID, iVarsla));
      DataTable oAll = dsAll.Tables[0].Copy();
      oAll.TableName = "Skráningar";

      return oAll;
    }

    /// <summary>
    /// Counterpart of sækjaAfhendingarSkjalamyndaraVorslu with tilbuin = 1. For one skjalamyndari
    /// and vörslustofnun, the two methods split the rows with tilbuin 0, NULL or 1 between them.
    /// </summary>
    public static DataTable sækjaAfhendingarSkjalamyndaraTilbuidVorslu(int iID, int iVarsla)
    {
      DataSet dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), String.Format("SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`  FROM `skráningar` s WHERE `upplýsingastig`='Afhending' AND `skjalamyndari`={0} and vörslustofnun={1} and tilbuin = 1 ORDER BY `auðkenni`, id", iID, iVarsla));
      DataTable oAll = dsAll.Tables[0].Copy();
      oAll.TableName = "Skráningar";

      return oAll;
    }

    /// <summary>
    /// Runs the same query as sækjaAfhendingarSkjalamyndaraVorslu, differing only in keyword case.
    /// Both return the not-ready rows (tilbuin 0 or NULL) for skjalamyndari iID and vörslustofnun
    /// iVarsla.
    /// </summary>
    public static DataTable sækjaAfhendingarSkjalamyndaraVarsla(int iID, int iVarsla)
    {
      DataSet dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), String.Format("SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`  FROM `skráningar` s WHERE `upplýsingastig`='Afhending' AND `skjalamyndari`={0} AND vörslustofnun={1} and (tilbuin = 0 or tilbuin is null) ORDER BY `auðkenni`, id", iID, iVarsla));
      DataTable oAll = dsAll.Tables[0].Copy();
      oAll.TableName = "Skráningar";

      return oAll;
    }

    /// <summary>
    /// Runs the same query as sækjaAfhendingarSkjalamyndaraTilbuidVorslu: the rows with tilbuin = 1
    /// for skjalamyndari iID and vörslustofnun iVarsla.
    /// </summary>
    public static DataTable sækjaAfhendingarSkjalamyndaraTilbuidVarsla(int iID, int iVarsla)
    {
      DataSet dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), String.Format("SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`  FROM `skráningar` s WHERE `upplýsingastig`='Afhending' AND `skjalamyndari`={0} AND vörslustofnun={1} and tilbuin = 1 ORDER BY `auðkenni`, id", iID, iVarsla));
      DataTable oAll = dsAll.Tables[0].Copy();
      oAll.TableName = "Skráningar";

      return oAll;
    }

    /// <summary>
    /// Returns the rows with id iID, but only if their upplýsingastig is 'Yfirskjalaflokkur'. A row
    /// of any other level, or an unknown id, gives an empty table.
    /// </summary>
    public static DataTable sækjaYfirskjalaflokkaAfhendingar(int iID)
    {
      DataSet dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), String.Format("SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`  FROM `skráningar` s WHERE `upplýsingastig`='Yfirskjalaflokkur' AND `id`={0} ORDER BY `auðkenni`, id", iID));
      DataTable oAll = dsAll.Tables[0].Copy();
      oAll.TableName = "Skráningar";

      return oAll;
    }

    /// <summary>
    /// An iID of 0 means the top level, which is all 'Afhending' rows with tilbuin = 1. Any other
    /// iID returns the rows whose tilheyrir_skráningu is iID, whatever their level or tilbuin. Each
    /// case then picks a query by comparing the current default connection string with connStrVef.
    /// When the two are equal the columns stop at skilyrði_aðgengi, without QR or Skráð, so callers
    /// reading those columns must allow for them to be absent.
    /// </summary>
    public static DataTable sækjaSkráningarUndir(int iID)
    {
      DataSet dsAll;
      if (iID == 0)
      {
        // On the web connection the top level leaves staðsetning as an empty string instead of
        // calling SF_fssv3 and sorts by auðkenni and id. The other connection sorts the same rows
        // by heiti.
        if(cTenging.sækjaTengiStreng() == Properties.Settings.Default.connStrVef)
          dsAll = MySqlHelper.ExecuteDataset(Properties.Settings.Default.connStrVef, "SELECT id, `auðkenni`, heiti, `tímabil`, '' as staðsetning, `upplýsingastig`, `ritskoðun`, yfirlit_innihald, skilyrði_aðgengi FROM `skráningar` s WHERE `upplýsingastig` = 'Afhending' AND tilbuin = 1 ORDER BY `auðkenni`, id");
        else
          dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), "SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`, `ritskoðun`, yfirlit_innihald, skilyrði_aðgengi, if(QR= 0, 'Nei', 'Já') as QR, dags_skráð as Skráð FROM `skráningar` s WHERE `upplýsingastig` = 'Afhending' AND tilbuin = 1 ORDER BY heiti");
      }
      else
      {
        // Both child queries sort by heiti. The web one runs on cTenging.sækjaTengiStreng(), which
        // the test above has shown to equal connStrVef.
        if (cTenging.sækjaTengiStreng() == Properties.Settings.Default.connStrVef)
          dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), String.Format("SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`, `ritskoðun`, yfirlit_innihald, skilyrði_aðgengi FROM `skráningar` s WHERE `tilheyrir_skráningu`= {0} ORDER BY heiti", iID));
        else
          dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), String.Format("SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`, `ritskoðun`, yfirlit_innihald, skilyrði_aðgengi, if(QR= 0, 'Nei', 'Já') as QR, dags_skráð as Skráð FROM `skráningar` s WHERE `tilheyrir_skráningu`= {0} ORDER BY heiti", iID));
      }
      DataTable oAll = dsAll.Tables[0].Copy();
      oAll.TableName = "Skráningar";

      return oAll;
    }

    /// <summary>
    /// With iID 0 returns every ready 'Afhending' row. With any other iID it returns only the row
    /// whose id is iID, not its children, whatever its level or readiness. Both cases use the
    /// default connection and the same columns.
    /// </summary>
    public static DataTable sækjaSkráningarAfhendingar(int iID)
    {
      DataSet dsAll;
      if (iID == 0)
        dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), "SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`, `ritskoðun`, yfirlit_innihald, skilyrði_aðgengi FROM `skráningar` s WHERE `upplýsingastig` = 'Afhending' AND tilbuin = 1 ORDER BY `auðkenni`, id");
      else
        dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), String.Format("SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`, `ritskoðun`, yfirlit_innihald, skilyrði_aðgengi FROM `skráningar` s WHERE `id`={0} ORDER BY `auðkenni`, id", iID));

      DataTable oAll = dsAll.Tables[0].Copy();
      oAll.TableName = "Skráningar";

      return oAll;
    }

    /// <summary>
    /// LIMIT 0 makes the server send the column definitions of skráningar without rows, so the
    /// result is an empty table with every column of the record. String.Format with no arguments
    /// returns the text unchanged.
    /// </summary>
    public static DataTable sækjaTomaGeymsluskra()
    {
      DataSet dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), String.Format("Select * FROM skráningar limit 0;"));

      DataTable oAll = dsAll.Tables[0].Copy();
      oAll.TableName = "Skráningar";

      return oAll;
    }

    /// <summary>
    /// Always reads from connStrVef. With iID 0 and iVarsla 0 it lists all 'Afhending' rows, ready
    /// or not, joined to vörslustofnanir to add opinbert_heiti. With iID 0 and another iVarsla it
    /// lists the ready 'Afhending' rows of that vörslustofnun, without opinbert_heiti. A nonzero
    /// iID lists the children of iID and ignores iVarsla, and every case adds dags_skráð and
    /// dags_breytt.
    /// </summary>
    public static DataTable sækjaSkráningarUndirYtriVefur(int iID, int iVarsla)
    {
      DataSet dsAll;
      if (iID == 0)
      {
        // The comma join acts as an inner join. An 'Afhending' row whose vörslustofnun is NULL or
        // has no matching vörslustofnanir id is left out here, although a nonzero iVarsla branch
        // could still list it.
        if (iVarsla == 0)
          dsAll = MySqlHelper.ExecuteDataset(Properties.Settings.Default.connStrVef, "SELECT s.id, s.`auðkenni`, s.heiti, s.`tímabil`, SF_fssv3(s.id) as staðsetning, v.opinbert_heiti, `upplýsingastig`, `ritskoðun`, s.dags_skráð, s.dags_breytt FROM `skráningar` s, vörslustofnanir v WHERE s.vörslustofnun= v.id and `upplýsingastig` = 'Afhending'   ORDER BY `auðkenni`, id");
        else
          dsAll = MySqlHelper.ExecuteDataset(Properties.Settings.Default.connStrVef, "SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`, `ritskoðun`, s.dags_skráð, s.dags_breytt FROM `skráningar` s WHERE `upplýsingastig` = 'Afhending' AND tilbuin = 1 AND vörslustofnun='" + iVarsla + "' ORDER BY `auðkenni`, id");
      }
      else
        dsAll = MySqlHelper.ExecuteDataset(Properties.Settings.Default.connStrVef, String.Format("SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`, `ritskoðun`, s.dags_skráð, s.dags_breytt FROM `skráningar` s WHERE `tilheyrir_skráningu`={0} ORDER BY `auðkenni`, id", iID));

      DataTable oAll = dsAll.Tables[0].Copy();
      oAll.TableName = "Skráningar";

      return oAll;
    }

    /// <summary>
    /// Has the same three cases and columns as sækjaSkráningarUndirYtriVefur, but every query goes
    /// through cTenging.sækjaTengiStreng() instead of connStrVef.
    /// </summary>
    public static DataTable sækjaSkráningarUndirInnriVefur(int iID, int iVarsla)
    {
      DataSet dsAll;
      if (iID == 0)
      {
        // As in the web variant, the inner join drops rows without a matching vörslustofnun, and
        // this branch applies no tilbuin filter.
        if (iVarsla == 0)
          dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), "SELECT s.id, s.`auðkenni`, s.heiti, s.`tímabil`, SF_fssv3(s.id) as staðsetning, v.opinbert_heiti, `upplýsingastig`, `ritskoðun`, s.dags_skráð, s.dags_breytt FROM `skráningar` s, vörslustofnanir v WHERE s.vörslustofnun= v.id and `upplýsingastig` = 'Afhending'   ORDER BY `auðkenni`, id");
        else
          dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), "SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`, `ritskoðun`, s.dags_skráð, s.dags_breytt FROM `skráningar` s WHERE `upplýsingastig` = 'Afhending' AND tilbuin = 1 AND vörslustofnun='" + iVarsla + "' ORDER BY `auðkenni`, id");
      }
      else
        dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), String.Format("SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`, `ritskoðun`, s.dags_skráð, s.dags_breytt FROM `skráningar` s WHERE `tilheyrir_skráningu`={0} ORDER BY `auðkenni`, id", iID));

      DataTable oAll = dsAll.Tables[0].Copy();
      oAll.TableName = "Skráningar";

      return oAll;
    }

    /// <summary>
    /// Goes through the connection for strNotandi. iID 0 lists the ready 'Afhending' rows and
    /// another iID lists the children of iID. Both are ordered by auðkenni and id and carry
    /// yfirlit_innihald, but no access, QR or date columns.
    /// </summary>
    public static DataTable sækjaSkráningarUndirInnra(int iID, string strNotandi)
    {
      DataSet dsAll;
      if (iID == 0)
        dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengInnra(strNotandi), "SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`, `ritskoðun`,`yfirlit_innihald` FROM `skráningar` s WHERE `upplýsingastig` = 'Afhending' AND tilbuin = 1 ORDER BY `auðkenni`, id");
      else
        dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengInnra(strNotandi), String.Format("SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`, `ritskoðun`,`yfirlit_innihald` FROM `skráningar` s WHERE `tilheyrir_skráningu`={0} ORDER BY `auðkenni`, id", iID));

      DataTable oAll = dsAll.Tables[0].Copy();
      oAll.TableName = "Skráningar";

      return oAll;
    }

    /// <summary>
    /// Runs on connStrVef with the same two cases as sækjaSkráningarUndirInnra. Neither query calls
    /// SF_fssv3, so staðsetning is always an empty string, and only the columns up to ritskoðun are
    /// returned.
    /// </summary>
    public static DataTable sækjaSkráningarUndirVefur(int iID)
    {
      DataSet dsAll;
      if (iID == 0)
        dsAll = MySqlHelper.ExecuteDataset(Properties.Settings.Default.connStrVef, "SELECT id, `auðkenni`, heiti, `tímabil`, '' as staðsetning, `upplýsingastig`, `ritskoðun` FROM `skráningar` s WHERE `upplýsingastig` = 'Afhending' AND tilbuin = 1 ORDER BY `auðkenni`, id");
      else
        dsAll = MySqlHelper.ExecuteDataset(Properties.Settings.Default.connStrVef, String.Format("SELECT id, `auðkenni`, heiti, `tímabil`, '' as staðsetning, `upplýsingastig`, `ritskoðun` FROM `skráningar` s WHERE `tilheyrir_skráningu`={0} ORDER BY `auðkenni`, id", iID));

      DataTable oAll = dsAll.Tables[0].Copy();
      oAll.TableName = "Skráningar";

      return oAll;
    }

    /// <summary>
    /// Adds a filter on the start of heiti. strStafur is passed as a parameter and joined to '%',
    /// so "B" keeps titles beginning with B. LIKE treats a % or _ inside strStafur as a wildcard,
    /// and a null strStafur makes CONCAT yield NULL and the table empty. As before, iID 0 means the
    /// ready 'Afhending' rows and another iID the children of iID; both sort by heiti, then id.
    /// </summary>
    public static DataTable sækjaSkráningarUndir(int iID, string strStafur)
    {
      DataSet dsAll;
      if (iID == 0)
        dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), "SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`, `ritskoðun`, yfirlit_innihald FROM `skráningar` s WHERE `upplýsingastig` = 'Afhending' AND tilbuin = 1 AND s.heiti like CONCAT(@stafur, '%') ORDER BY `heiti`, id", new MySqlParameter("@stafur", strStafur));
      else
        dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), String.Format("SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig`, `ritskoðun`, yfirlit_innihald FROM `skráningar` s WHERE `tilheyrir_skráningu`={0} and s.heiti like CONCAT(@stafur, '%') ORDER BY `heiti`, id", iID), new MySqlParameter("@stafur", strStafur));

      DataTable oAll = dsAll.Tables[0].Copy();
      oAll.TableName = "Skráningar";

      return oAll;
    }

        /// <summary>
        /// Climbs up to six parents of record iID in one query by joining skráningar to itself
        /// along tilheyrir_skráningu. The aliases count outward from the nearest parent: afhending
        /// is t0's parent, skjalaflokkur is that row's parent, and so on up to skjal. For example,
        /// if 50 has parent 40, 40 has parent 30 and 30 has none, the row reads afhending 40,
        /// skjalaflokkur 30 and NULL in the four others. LEFT JOIN keeps the row when parents run
        /// out, and an unknown iID gives no row.
        /// </summary>
        public static DataTable sækjaPathInnra(int iID, string strNotandi)
        {
            string strSQL = "SELECT t5.tilheyrir_skráningu as skjal, t4.tilheyrir_skráningu AS ork, t3.tilheyrir_skráningu as kassi, t2.tilheyrir_skráningu as yfirskjal, t1.tilheyrir_skráningu as skjalaflokkur, t0.tilheyrir_skráningu as afhending " +
            "FROM skráningar AS t0 LEFT JOIN skráningar AS t1 ON t1.id = t0.tilheyrir_skráningu LEFT JOIN skráningar AS t2 ON t2.id = t1.tilheyrir_skráningu LEFT JOIN skráningar AS t3 ON t3.id = t2.tilheyrir_skráningu LEFT JOIN skráningar AS t4 ON t4.id = t3.tilheyrir_skráningu LEFT JOIN skráningar AS t5 ON t5.id = t4.tilheyrir_skráningu " +
            "WHERE t0.id=" + iID.ToString();
            DataSet dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengInnra(strNotandi), strSQL);
            
            DataTable oAll = dsAll.Tables[0].Copy();
            oAll.TableName = "Skráningar";
            return oAll;
        }
    
    /// <summary>
    /// Matches auðkenni exactly on the default connection, passing the value as a parameter.
    /// Several rows sharing the identifier all come back, sorted by id.
    /// </summary>
    public static DataTable sækjaSkráningarEftirAuðkenni(string strAuðkenni)
    {
      DataSet dsAll = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), "SELECT id, `auðkenni`, heiti, `tímabil`, SF_fssv3(s.id) as staðsetning, `upplýsingastig` FROM `skráningar` s WHERE `auðkenni`= @audkenni ORDER BY `auðkenni`, id", new MySqlParameter("@audkenni", strAuðkenni));

      DataTable oAll = dsAll.Tables[0].Copy();
      oAll.TableName = "Skráningar";

      return oAll;
    }

    /// <summary>
    /// Matches by prefix without a dash, so "A-1" hits "A-1" itself, "A-1-2" and also "A-10",
    /// unlike the '-%' patterns the delete methods use. Only id, upplýsingastig and auðkenni are
    /// returned, ordered by auðkenni. The table is not renamed "Skráningar".
    /// </summary>
    public static DataTable sækjaIDListaEftirAuðkenni(string strAuðkenni)
    {
      DataTable dtId = new DataTable();
      string strSQL = "select id, upplýsingastig, auðkenni from skráningar where auðkenni like CONCAT(@audkenni, '%') order by auðkenni";
      dtId = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenni)).Tables[0].Copy();

      return dtId;
    }

    /// <summary>
    /// Runs the same prefix lookup as sækjaIDListaEftirAuðkenni, on connStrVef.
    /// </summary>
    public static DataTable sækjaIDListaEftirAuðkenniVefur(string strAuðkenni)
    {
      DataTable dtId = new DataTable();
      string strSQL = "select id, upplýsingastig, auðkenni from skráningar where auðkenni like CONCAT(@audkenni, '%') order by auðkenni";
      dtId = MySqlHelper.ExecuteDataset(Properties.Settings.Default.connStrVef, strSQL, new MySqlParameter("@audkenni", strAuðkenni)).Tables[0].Copy();

      return dtId;
    }

    /// <summary>
    /// Runs the same dashless prefix match on connStrVef but returns every column, so "A-1",
    /// "A-1-2" and "A-10" all match "A-1".
    /// </summary>
    public static DataTable sækjaUndir(string strAuðkenni)
    {
      DataTable dtId = new DataTable();
      string strSQL = "select * from skráningar where auðkenni like CONCAT(@audkenni, '%') order by auðkenni";
      dtId = MySqlHelper.ExecuteDataset(Properties.Settings.Default.connStrVef, strSQL, new MySqlParameter("@audkenni", strAuðkenni)).Tables[0].Copy();

      return dtId;
    }

    /// <summary>
    /// Deletes from the connStrVef database the record with identifier strAuðkenni and every row
    /// whose identifier starts with it plus a dash. It then deletes the afhendingar_skjalamyndara
    /// rows whose afhending equals the identifier. Both statements use the trimmed value, so " A-1
    /// " deletes "A-1". The empty check runs before trimming, and a null strAuðkenni passes it and
    /// then throws at Trim before anything is deleted.
    /// </summary>
    public static void eyðaEftirAuðkenniVefur(string strAuðkenni)
    {
      // Skipping the empty string matters here: with an empty string the pattern would become '-%'
      // and match every identifier beginning with a dash.
      if(strAuðkenni != string.Empty)
      {
        // The dash keeps siblings out: for "A-1" the pattern hits "A-1-2" and "A-1-2-3" but not
        // "A-10".
        string strSQL = "delete from skráningar where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%'))";
        MySqlHelper.ExecuteNonQuery(Properties.Settings.Default.connStrVef, strSQL, new MySqlParameter("@audkenni", strAuðkenni.Trim()));
        MySqlHelper.ExecuteNonQuery(Properties.Settings.Default.connStrVef, "DELETE FROM `afhendingar_skjalamyndara` where afhending=@audkenni", new MySqlParameter("@audkenni", strAuðkenni.Trim()));
      }
    }

    /// <summary>
    /// Does the same delete on the default connection, but without trimming and without touching
    /// afhendingar_skjalamyndara. MySQL allows ORDER BY in a single-table DELETE, so the rows go in
    /// identifier order. A null value passes the empty check, and then neither the equality nor the
    /// NULL from CONCAT matches any row.
    /// </summary>
    public static void eyðaEftirAuðkenni(string strAuðkenni) 
    {
      if (strAuðkenni != string.Empty)
      {
        string strSQL = "delete from skráningar where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%')) order by auðkenni";
        MySqlHelper.ExecuteNonQuery(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenni));
      }            
    }

        /// <summary>
        /// Deletes only the descendants of strAuðkenni, meaning identifiers beginning with it plus
        /// a dash, and keeps the record itself. It runs the same statement first on the default
        /// connection and then on the one from cTenging.sækjaTengiStrengYtri(). The two calls are
        /// separate, so if the second fails the first deletion stays.
        /// </summary>
        public static void eyðaÖlluÍkassa(string strAuðkenni)
        {
            if (strAuðkenni != string.Empty)
            {
                string strSQL = "delete from skráningar where auðkenni like CONCAT(@audkenni, '-%') and auðkenni != @audkenni";
          MySqlHelper.ExecuteNonQuery(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenni));
          MySqlHelper.ExecuteNonQuery(cTenging.sækjaTengiStrengYtri(), strSQL, new MySqlParameter("@audkenni", strAuðkenni));
        }
    }

    /// <summary>
    /// Deletes the record and its dash-separated descendants on the default connection, like
    /// eyðaEftirAuðkenni but without the ORDER BY.
    /// </summary>
    public static void eyðaEftirAuðkenniAfhending(string strAuðkenni) 
    {
      if (strAuðkenni != string.Empty)
      {
        string strSQL = "delete from skráningar where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%'))";
        MySqlHelper.ExecuteNonQuery(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenni));
      }
    }

    /// <summary>
    /// Returns the id of an 'afhending' row whose identifier starts with strAuðkenni, with no dash
    /// required, so "A-1" may also hit "A-10". ExecuteScalar gives the first column of the first
    /// row, and without ORDER BY which of several matches comes first is not fixed. With no match
    /// it returns null, which Convert.ToInt32 turns into 0.
    /// </summary>
    public static int sækjaIDAfhendingarEftirAuðkenni(string strAuðkenni)
    {
      int id;
      string strSQL = "select id from skráningar where auðkenni like CONCAT(@audkenni, '%') and upplýsingastig = 'afhending'";
      id = Convert.ToInt32(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenni)));

      return id;
    }

    /// <summary>
    /// Looks up the id by exact identifier on the default connection. It returns 0 when no row
    /// matches and the first returned row when several share the identifier.
    /// </summary>
    public static int sækjaIDEftirAuðkenni(string strAuðkenni)
    {
      int id;
      string strSQL = "select id from skráningar where auðkenni = @audkenni ";
      id = Convert.ToInt32(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenni)));

      return id;
    }

    /// <summary>
    /// Reads the AUTO_INCREMENT counter of skráningar in the current schema from
    /// information_schema. That counter is the id MySQL will give the next inserted row, not
    /// necessarily the largest id stored. If the query returns no row, Convert.ToInt32 of the null
    /// result gives 0.
    /// </summary>
    public static int sækjaMaxID()
    {
      int id;
      string strSQL = String.Format("SELECT AUTO_INCREMENT as id FROM information_schema.tables WHERE table_name = 'skráningar'"
+"AND table_schema = DATABASE( );");
      id = Convert.ToInt32(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStreng(), strSQL));

      return id;
    }

    /// <summary>
    /// Reads the same AUTO_INCREMENT counter on the connection from
    /// cTenging.sækjaTengiStrengYtri().
    /// </summary>
    public static int sækjaMaxIDYtri()
    {
      int id;
      string strSQL = String.Format("SELECT AUTO_INCREMENT as id FROM information_schema.tables WHERE table_name = 'skráningar'" 
+"AND table_schema = DATABASE( );");
      id = Convert.ToInt32(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengYtri(), strSQL));

      return id;
    }

    /// <summary>
    /// Looks up the id by exact identifier through the connection for strNotandi, returning 0 when
    /// nothing matches.
    /// </summary>
    public static int sækjaIDEftirAuðkenniInnra(string strAuðkenni, string strNotandi)
    {
      int id;
      string strSQL = "select id from skráningar where auðkenni = @audkenni ";
      id = Convert.ToInt32(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengInnra(strNotandi), strSQL, new MySqlParameter("@audkenni", strAuðkenni)));

      return id;
    }

    /// <summary>
    /// Looks up the id by exact identifier on connStrVef, returning 0 when nothing matches.
    /// </summary>
    public static int sækjaIDEftirAuðkenniVefur(string strAuðkenni)
    {
      int id;
      string strSQL = "select id from skráningar where auðkenni = @audkenni ";
      id = Convert.ToInt32(MySqlHelper.ExecuteScalar(Properties.Settings.Default.connStrVef, strSQL, new MySqlParameter("@audkenni", strAuðkenni)));

      return id;
    }

    /// <summary>
    /// Returns the ids of the record with identifier strAuðkenni and of every row whose identifier
    /// begins with it plus a dash. These are the same rows eyðaEftirAuðkenniAfhending deletes on
    /// the same connection.
    /// </summary>
    public static DataTable sækjaIdListaMeðÖllumUndirfærslum(string strAuðkenni)
    {
      string strSQL = "select id from skráningar where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%'))";
      DataTable dtID = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenni)).Tables[0].Copy();
      return dtID;
    }

        /// <summary>
        /// Collects ids by parent links rather than identifiers: the record iFærsluID plus its
        /// descendants down a fixed number of generations, joined with UNION, which also drops
        /// duplicate ids. sækjaEinindi(iFærsluID, "") supplies the level name that sets the depth,
        /// and each nested test adds one more generation. "Skjal" gives the record alone and "Örk"
        /// adds children. "Kassi" adds grandchildren, "Skjalaflokkur" reaches three generations,
        /// "Yfirskjalaflokkur" four and "Afhending" five. Any other value reaches six, through the
        /// s7 part.
        /// </summary>
        public static DataTable sækjaIdListaMeðÖllumUndirfærslum(int iFærsluID)
        {
            string strEinindi = sækjaEinindi(iFærsluID, "");
            string strSQL = String.Format("select id from skráningar where id={0}\n",iFærsluID);

            // The tests are nested, so reaching an inner one means every outer name has been ruled
            // out. Generations below the cut-off are never queried and do not appear in the list.
            if (strEinindi != "Skjal")
            {
                strSQL += String.Format("union\nselect s2.id from skráningar s1, skráningar s2 where s2.tilheyrir_skráningu=s1.id and s1.id={0}\n", iFærsluID);

                if (strEinindi != "Örk")
                {
                    strSQL += String.Format("union\nselect s3.id from skráningar s1, skráningar s2, skráningar s3 where s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s1.id={0}\n", iFærsluID);

                    if (strEinindi != "Kassi")
                    {
                        strSQL += String.Format("union\nselect s4.id from skráningar s1, skráningar s2, skráningar s3, skráningar s4 where s4.tilheyrir_skráningu=s3.id and s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s1.id={0}\n", iFærsluID);

                        if (strEinindi != "Skjalaflokkur")
                        {
                            strSQL += String.Format("union\nselect s5.id from skráningar s1, skráningar s2, skráningar s3, skráningar s4, skráningar s5 where s5.tilheyrir_skráningu=s4.id and s4.tilheyrir_skráningu=s3.id and s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s1.id={0}\n", iFærsluID);

                            if (strEinindi != "Yfirskjalaflokkur")
                            {
                                strSQL += String.Format("union\nselect s6.id from skráningar s1, skráningar s2, skráningar s3, skráningar s4, skráningar s5, skráningar s6 where s6.tilheyrir_skráningu=s5.id and s5.tilheyrir_skráningu=s4.id and s4.tilheyrir_skráningu=s3.id and s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s1.id={0}\n", iFærsluID);

                                if (strEinindi != "Afhending")
                                    strSQL += String.Format("union\nselect s7.id from skráningar s1, skráningar s2, skráningar s3, skráningar s4, skráningar s5, skráningar s6, skráningar s7 where s7.tilheyrir_skráningu=s6.id and s6.tilheyrir_skráningu=s5.id and s5.tilheyrir_skráningu=s4.id and s4.tilheyrir_skráningu=s3.id and s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s1.id={0}\n", iFærsluID);
                            }
                        }
                    }
                }
            }
            // The assembled text runs as one statement on the default connection. iFærsluID is
            // formatted into every part, so each part starts from the same record.
            DataTable dtID = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL).Tables[0].Copy();
            return dtID;
        }

        /// <summary>
        /// Uses the same depth rules and query as the overload above, but the finished statement
        /// runs on connStrVef. The level still comes from sækjaEinindi(iFærsluID, ""), the same
        /// call the other overload makes, so the depth is settled before the web query runs.
        /// </summary>
        public static DataTable sækjaIdListaMeðÖllumUndirfærslumVefur(int iFærsluID)
        {
            string strEinindi = sækjaEinindi(iFærsluID, "");
            string strSQL = String.Format("select id from skráningar where id={0}\n", iFærsluID);

            if (strEinindi != "Skjal")
            {
                strSQL += String.Format("union\nselect s2.id from skráningar s1, skráningar s2 where s2.tilheyrir_skráningu=s1.id and s1.id={0}\n", iFærsluID);

                if (strEinindi != "Örk")
                {
                    strSQL += String.Format("union\nselect s3.id from skráningar s1, skráningar s2, skráningar s3 where s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s1.id={0}\n", iFærsluID);

                    if (strEinindi != "Kassi")
                    {
                        strSQL += String.Format("union\nselect s4.id from skráningar s1, skráningar s2, skráningar s3, skráningar s4 where s4.tilheyrir_skráningu=s3.id and s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s1.id={0}\n", iFærsluID);

                        if (strEinindi != "Skjalaflokkur")
                        {
                            strSQL += String.Format("union\nselect s5.id from skráningar s1, skráningar s2, skráningar s3, skráningar s4, skráningar s5 where s5.tilheyrir_skráningu=s4.id and s4.tilheyrir_skráningu=s3.id and s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s1.id={0}\n", iFærsluID);

                            if (strEinindi != "Yfirskjalaflokkur")
                            {
                                strSQL += String.Format("union\nselect s6.id from skráningar s1, skráningar s2, skráningar s3, skráningar s4, skráningar s5, skráningar s6 where s6.tilheyrir_skráningu=s5.id and s5.tilheyrir_skráningu=s4.id and s4.tilheyrir_skráningu=s3.id and s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s1.id={0}\n", iFærsluID);

                                if (strEinindi != "Afhending")
                                    strSQL += String.Format("union\nselect s7.id from skráningar s1, skráningar s2, skráningar s3, skráningar s4, skráningar s5, skráningar s6, skráningar s7 where s7.tilheyrir_skráningu=s6.id and s6.tilheyrir_skráningu=s5.id and s5.tilheyrir_skráningu=s4.id and s4.tilheyrir_skráningu=s3.id and s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s1.id={0}\n", iFærsluID);
                            }
                        }
                    }
                }
            }
            DataTable dtID = MySqlHelper.ExecuteDataset(Properties.Settings.Default.connStrVef, strSQL).Tables[0].Copy();
            return dtID;
        }


  }
}
