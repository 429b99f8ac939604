using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Linq;

namespace ClassLibrary
{
    public partial class cSkráning
    {
        #region static


        /// <summary>
        /// Birta alla lista af ID-um fyrir öll börn afhendingar( Flytja yfir kerfið sem byrja á auðkenni sem comboboxið er)
        /// </summary>
        /// <param name="iFærsluID"></param>
        /// <returns></returns>
        public static DataTable sækjaIDListaAfÖllumÖrkumUndirFærslu(int iFærsluID)
        {
            // Shortcut, svo við séum ekki að fara í gagnagrunninn þegar okkur er orðið ljóst að ekkert finnst    
            if (iFærsluID == 0)
                return MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), "select id from skráningar where id=-1").Tables[0].Copy();
            // The identifier, not the id, is what ties the children to this record in the query
            // below.
            string strAuðkenni = sækjaEinindi(iFærsluID, "auðkenni"); //sækir auðkenni færslunnar
            string strSQL = "";                                //hér hef ég búið til strengi sem geymir SQL skipunina 
            // Matches the record itself plus every identifier that continues it after a dash.
            // "A-1" matches "A-1" and "A-1-3" but not "A-10". The same pattern is used throughout
            // this file to mean the subtree under an auðkenni. Sorting is by the identifier text,
            // so "A-1-10" comes before "A-1-2".
            strSQL = "SELECT id FROM `skráningar` s where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%')) and upplýsingastig = 'Örk' order by auðkenni";  //SQL sem sækir öll undirliggjandi atriði við flokk
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenni)).Tables[0].Copy();
            return dtLokaútkoma;
        }        


        /// <summary>
        /// Sækja allt undir Afhendingu 
        /// Birta lista af ID-um fyrir öll börn afhendingar(Flytja yfir kerfið sem byrja á auðkenni sem comboboxið er)
        /// </summary>
        /// <param name="strAuðkenni"></param>
        /// <returns></returns>
        public static DataTable sækjaIDListaAfÖllumÖrkumUndirFærslu(string strAuðkenni)
        {

            string strSQL = "";
            // Unlike the int overload, there is no early return here. An empty auðkenni matches
            // rows with an empty auðkenni and every auðkenni that starts with a dash.
            strSQL = "SELECT id FROM `skráningar` s where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%')) and upplýsingastig = 'Örk' order by auðkenni";
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenni)).Tables[0].Copy();
            return dtLokaútkoma;
        }


        /// <summary>
        /// Sækja allt undir Afhendingu í innri gagnagrunn
        /// 
        /// </summary>
        /// <param name="iFærsluID"></param>
        /// <returns></returns>
        public static DataTable sækjaIDListaAfÖllumÖrkumUndirFærsluInnra(int iFærsluID, string strNotandi)
        {
            // Shortcut, svo við séum ekki að fara í gagnagrunninn þegar okkur er orðið ljóst að ekkert finnst    
            if (iFærsluID == 0)                
                return MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengInnra(strNotandi), "select id from skráningar where id=-1").Tables[0].Copy();
            string strSQL = "";
            // The identifier is read from the inner database over the same user's connection, so
            // the search below runs against the same data it came from.
            string strAuðkenni = sækjaEinindiInnra(iFærsluID, "auðkenni", strNotandi); //sækir auðkenni færslunnar

            
            strSQL = "SELECT id FROM `skráningar` s where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%')) and upplýsingastig = 'Örk' order by auðkenni";  //SQL sem sækir öll undirliggjandi atriði við flokk
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengInnra(strNotandi), strSQL, new MySqlParameter("@audkenni", strAuðkenni)).Tables[0].Copy();
            return dtLokaútkoma;
        }


        /// <summary>
        /// Sækja allt undir Afhendingu í innri gagnagrunn
        /// 
        /// </summary>
        /// <param name="strAuðkenni"></param>
        /// <returns></returns>
        public static DataTable sækjaIDListaAfÖllumÖrkumUndirFærsluInnra(string strAuðkenni)
        {
            string strSQL = "";
            
            strSQL = "SELECT id FROM `skráningar` s where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%')) and upplýsingastig = 'Örk' order by auðkenni";
            // This overload takes the inner connection string straight from settings rather than
            // building a per-user one through cTenging.
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(Properties.Settings.Default.connStrInnri, strSQL, new MySqlParameter("@audkenni", strAuðkenni)).Tables[0].Copy();
            return dtLokaútkoma;
        }
        


        /// <summary>
        /// Birta öll ID allra kassa undir færslu
        /// </summary>
        /// <param name="iFærsluID"></param>
        /// <returns></returns>
        public static DataTable sækjaIDListaAfÖllumKössumUndirFærslu(int iFærsluID)
        {
            // Shortcut, svo við séum ekki að fara í gagnagrunninn þegar okkur er orðið ljóst að ekkert finnst    
            if (iFærsluID == 0)
                return MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), "select id from skráningar where id=-1").Tables[0].Copy();
            // The returned value is compared against level names below, so it must come back
            // spelled exactly as written there. C# string equality is case-sensitive, so "kassi"
            // falls through to the empty result.
            string strUpplýsingastig = sækjaEinindi(iFærsluID, ""); //sækir hvaða tegund af færslu iFærsluID er 
            string strSQL = ""; //hér hef ég búið til strengi sem geymir SQL skipunina 

            // The joins show the levels nesting Afhending > Yfirskjalaflokkur > Skjalaflokkur >
            // Kassi > Örk > Skjal through tilheyrir_skráningu. For levels below Kassi the query
            // climbs parent links from the record. For levels above it, the query descends to
            // children, with one self-join per level.
            if (strUpplýsingastig == "Skjal")
                strSQL += string.Format("select s1.id from skráningar s1, skráningar s2, skráningar s3 where s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s3.id={0} AND s1.upplýsingastig='Kassi'", iFærsluID);  //SQL sem sækir öll undirliggjandi atriði við flokk
            else if (strUpplýsingastig == "Örk")
                strSQL += string.Format("select s1.id from skráningar s1, skráningar s2 where s2.tilheyrir_skráningu=s1.id and s2.id={0} AND s1.upplýsingastig='Kassi'", iFærsluID);  //SQL sem sækir öll undirliggjandi atriði við örk
            else if (strUpplýsingastig == "Kassi")
                strSQL += string.Format("select id from skráningar where id={0} AND upplýsingastig='Kassi'", iFærsluID);  
            else if (strUpplýsingastig == "Skjalaflokkur")
                strSQL += string.Format("select s2.id from skráningar s1, skráningar s2 where s2.tilheyrir_skráningu=s1.id and s1.id={0} AND s2.upplýsingastig='Kassi'", iFærsluID);
            else if (strUpplýsingastig == "Yfirskjalaflokkur")
                strSQL += string.Format("select s3.id from skráningar s1, skráningar s2, skráningar s3 where s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s1.id={0} AND s3.upplýsingastig='Kassi'", iFærsluID);
            else if (strUpplýsingastig == "Afhending")
                strSQL += string.Format("select s4.id from skráningar s1, skráningar s2, skráningar s3, skráningar s4 where s4.tilheyrir_skráningu=s3.id and s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s1.id={0} AND s4.upplýsingastig='Kassi'", iFærsluID);
            else
            {
                // An unknown level yields the same one-column empty table as the early return, so
                // callers always get a table with an id column and never null. This relies on no
                // row having id -1.
                strSQL += string.Format("select id from skráningar WHERE id=-1");
            }
            // Copy detaches the table from the DataSet that MySqlHelper built, so the caller gets
            // a standalone table.
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL).Tables[0].Copy();
            return dtLokaútkoma;
        }


        /// <summary>
        /// Sækja alla kassa undir Afhendingu
        /// </summary>
        /// <param name="strAuðkenniAfhendingar"></param>
        /// <returns></returns>
        public static DataTable sækjaKassaUndirAfhendingu(string strAuðkenniAfhendingar)
        {
            string strSQL = "";
            // This is written as 'kassi' while other queries use 'Kassi'. Both select the same
            // rows only under a case-insensitive collation on upplýsingastig.
            strSQL = "SELECT * FROM `skráningar` s  where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%')) and upplýsingastig = 'kassi'";
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenniAfhendingar)).Tables[0].Copy();
            return dtLokaútkoma;
        }


        /// <summary>
        /// Sækja alla kassa undir Afhendingu með safni, staðsetningu, kassanúmeri og bretti
        /// </summary>
        /// <param name="strAuðkenniAfhendingar"></param>
        /// <returns></returns>
        public static DataTable sækjaKassaUndirAfhendinguJalvomex(string strAuðkenniAfhendingar)
        {
            string strSQL = "";
            // The bretti subquery must find at most one row with virk=1 per box, because a second
            // active row makes MySQL reject the whole query. A box with no active bretti gets
            // null.
            strSQL = "SELECT id, concat(heiti_skjalamyndara , ' ' , afhendingar_tilfærslur) as safn, auðkenni,  SF_fssv3_test(s.id) as staðsetning , '' as kassi, (select nr from bretti_item bi where bi.skra=s.id and virk=1) as bretti FROM `skráningar` s  where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%')) and upplýsingastig = 'kassi'";
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenniAfhendingar)).Tables[0].Copy();
            foreach (DataRow row in dtLokaútkoma.Rows)
            {
                // Fills the empty kassi column that the query selects as a placeholder. The table
                // is a detached copy, so these writes never reach the database.
                string[] aUrklipptAuðkenni = row["auðkenni"].ToString().Split('-');

                // Needs at least eight dash-separated segments in auðkenni, otherwise indexing
                // throws IndexOutOfRangeException and the whole call fails. Segments 6 and 7 are
                // joined with a slash, so "a-b-c-d-e-f-12-3" gives "12/3".
                row["kassi"] = aUrklipptAuðkenni[6] + "/" + aUrklipptAuðkenni[7];
            }
            return dtLokaútkoma;
        }
        
        
        /// <summary>
        //HENTA AF ÖLLUM KÖSSUM SEM TILHEYRA AFHENDINGU YFIR FERMETRA FRESTI NOTA Í EXCEL SKÝRSLU
        /// </summary>
        /// <param name="strAuðkenniAfhendingar"></param>
        /// <returns></returns>
        public static DataTable sækjaKassaUndirAfhendinguEldraEn50(string strAuðkenniAfhendingar)
        {
            string strSQL = "";
            int iFár;
            // The cutoff is the current year minus 50, taken from the local clock.
            // right(tímabil,4) takes the last four characters, and MySQL compares that text to the
            // number numerically. A tímabil that ends in a year at or before the cutoff is kept.
            // An ending that does not start with a digit converts to 0 and therefore also passes.
            iFár = (DateTime.Now.Year - 50);            
            strSQL = string.Format("SELECT * FROM `skráningar` s  where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%')) and upplýsingastig = 'kassi'  and right(tímabil,4) <= {0}", iFár);
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenniAfhendingar)).Tables[0].Copy();
            return dtLokaútkoma;
        }

        /// <summary>
        //sækja kassa auðkenni og hvaða skjalaflokkum þeir tilheyra undir hvaða Yfirfskjalaflokki , notað í afhendingar skýrslu   
        /// </summary>
        /// <param name="strAuðkenniAfhendingar"></param>
        /// <returns></returns>
        public static DataTable sækjaKassaYfirSkjalUndirAfhendingu(string strAuðkenniAfhendingar)
        {
            string strSQL = "";
            // The left joins keep boxes whose parent or grandparent is missing, with null names.
            // Each active location row for a box produces its own output row, so a box with two
            // virk=1 locations appears twice. The result is sorted by names, not by identifiers.
            strSQL = "SELECT s.id, t0.tilheyrir_skráningu as skjalID, t1.heiti as yfirskjalaflokkur, t0.heiti as skjalaflokkur, s.heiti as kassi,  s.magn_lýsing as hillumetrar,  ss.heiti as staðsetning ,s.auðkenni FROM `skráningar` s left join Skráningar t0 on t0.id=s.tilheyrir_skráningu left join Skráningar t1 on t1.id = t0.tilheyrir_skráningu left join skráningar_staðsetningar ss on ss.skráning = s.id and ss.virk = 1 where (s.auðkenni = @audkenni or s.auðkenni like CONCAT(@audkenni, '-%')) and s.upplýsingastig = 'Kassi' order by yfirskjalaflokkur, skjalaflokkur, kassi;";
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenniAfhendingar)).Tables[0].Copy();
            return dtLokaútkoma;
        }

        /// <summary>
        //sækja allt undir afhendingu   
        /// </summary>
        /// <param name="strAuðkenniAfhendingar"></param>
        /// <returns></returns>
        public static DataTable sækjaAlltUndirAfhendingu(string strAuðkenniAfhendingar)
        {
            string strSQL = "";
            // Every level except Örk is included, so Skjal rows are listed too. Rows whose
            // upplýsingastig is null are excluded because != against null is never true. The
            // staðsetning subquery must return at most one active location per record, or the
            // query fails.
            strSQL = "SELECT s.id,(select tilheyrir_skráningu from Skráningar where id=s.tilheyrir_skráningu) as skjalID,  (select heiti from Skráningar where id=skjalID) as yfirskjalaflokkur, (select heiti from Skráningar where id=s.tilheyrir_skráningu) as skjalaflokkur, s.heiti as kassi, s.magn_lýsing as hillumetrar, (select ss.heiti from skráningar_staðsetningar ss where ss.skráning = s.id and ss.virk = 1) as staðsetning, s.auðkenni FROM `skráningar` s where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%'))  and upplýsingastig != 'Örk' order by yfirskjalaflokkur, skjalaflokkur, kassi;";
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenniAfhendingar)).Tables[0].Copy();
            return dtLokaútkoma;
        }
        

        /// <summary>
        //HENTA AF ÖLLUM SKJALAFLOKKUM SEM TILHEYRA AFHENDINGU FOR EYÐA AFHENDINGU
        /// </summary>
        /// <param name="strAuðkenni"></param>
        /// <returns></returns>
        public static DataTable sækjaAllaSkjalaFlokka(string strAuðkenni)
        {
            string strSQL = "";
            // Returns the afhending row itself along with its two classification levels. The same
            // query runs against the Ytri database in sækjaAllaSkjalaflokkaYtri.
            strSQL = "SELECT * FROM `skráningar` s where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%')) and (upplýsingastig = 'Afhending' or upplýsingastig = 'yfirskjalaflokkur' or upplýsingastig = 'skjalaflokkur');";
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenni)).Tables[0].Copy();
            return dtLokaútkoma;
        }


        /// <summary>
        //HENTA AF ÖLLUM SKJALAFLOKKUM SEM TILHEYRA AFHENDINGU FYRIR AFHENDINGU TIL YTRI
        /// </summary>
        /// <param name="strAuðkenni"></param>
        /// <returns></returns>
        public static DataTable sækjaAllaSkjalaflokkaYtri(string strAuðkenni)
        {
            string strSQL = "";
            strSQL = "SELECT * FROM `skráningar` s where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%')) and (upplýsingastig = 'Afhending' or upplýsingastig = 'yfirskjalaflokkur' or upplýsingastig = 'skjalaflokkur');";
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengYtri(), strSQL, new MySqlParameter("@audkenni", strAuðkenni)).Tables[0].Copy();
            return dtLokaútkoma;
        }

       
        /// <summary>
        //HENTA AF ÖLLUM SKJALAFLOKKUM SEM TILHEYRA AFHENDINGU, NOTA Í DE_SELECT
        /// </summary>
        /// <param name="strAuðkenni"></param>
        /// <returns></returns>
        public static DataTable sækjaAllaAfhendingu(string strAuðkenni)
        {
            string strSQL = "";
            strSQL = "SELECT * FROM `skráningar` s where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%'))";
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenni)).Tables[0].Copy();
            return dtLokaútkoma;
        }

        /// <summary>
        //HENTA AF ÖLLUM SKJALAFLOKKUM SEM TILHEYRA AFHENDINGU, NOTA Í DE_SELECT
        /// </summary>
        /// <param name="strAuðkenni"></param>
        /// <returns></returns>
        public static DataTable sækjaAllaAfhendinguSkrá(string strAuðkenni)
        {
            string strSQL = "";
            // The query names the geymsluskrá schema explicitly, so it does not depend on the
            // connection's default database. tilheyrir_skráningu is cast to char(200), so that
            // column arrives as text instead of a number.
            strSQL = "SELECT s.`id`, s.`vörslustofnun`, s.`skjalamyndari`,  cast(s.`tilheyrir_skráningu` as char(200)) as tilheyrir_skráningu, s.`ritskoðun`, s.`auðkenni`, s.`heiti`, s.`tímabil`, s.`upplýsingastig`, s.`magn_lýsing`, s.`heiti_skjalamyndara`, s.`saga_skjalamyndara`, s.`saga_skjalanna`, s.`afhendingar_tilfærslur`, s.`yfirlit_innihald`, s.`tímaáætlanir`, s.`fyrirsjáanlegar_viðbætur`, s.`innri_skipan`, s.`skilyrði_aðgengi`, s.`skilyrði_endurprentun`, s.`tungumál`, s.`ytri_einkenni`, s.`hjálpargögn`, s.`tilvist_frumrita`, s.`tilvist_afrita`, s.`skyld_skjöl`, s.`útgáfuupplýsingar`, s.`athugasemdir`, s.`athugasemdir_skjalavarðar`, s.`reglur_venjur`, s.`dagsetningar`, s.`hver_skráði`, s.`dags_skráð`, s.`hver_breytti`, s.`dags_breytt`, s.`tilbuin`, s.`tekkad`, s.`dummy` FROM `geymsluskrá`.`skráningar` s where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%'))";    
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenni)).Tables[0].Copy();
            return dtLokaútkoma;
        }
        

        /// <summary>
        //HENTA AF ÖLLUM SKJALAFLOKKUM SEM TILHEYRA AFHENDINGU, NOTA Í Í YTRI DB
        /// </summary>
        /// <param name="strAuðkenni"></param>
        /// <returns></returns>
        public static DataTable sækjaAllaAfhendinguYtri(string strAuðkenni)
        {
            string strSQL = "";
            // Ordered by identifier text, so parents come before their children, since a prefix
            // sorts before its longer continuations.
            strSQL = "SELECT * FROM `skráningar` s where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%')) order by auðkenni";
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengYtri(), strSQL, new MySqlParameter("@audkenni", strAuðkenni)).Tables[0].Copy();
            return dtLokaútkoma;
        }


        /// <summary>
        //HENTA AF ÖLLUM SKJALAFLOKKUM SEM TILHEYRA AFHENDINGU, NOTA Í Í YTRI DB
        /// </summary>
        /// <param name="strAuðkenni"></param>
        /// <returns></returns>
        public static DataTable sækjaAllaAfhendinguYtriTunakort(string strAuðkenni)
        {
            string strSQL = "";
            strSQL = "SELECT * FROM `skráningar` s where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%')) order by auðkenni";
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengYtri(), strSQL, new MySqlParameter("@audkenni", strAuðkenni)).Tables[0].Copy();
            return dtLokaútkoma;
        }
        
        /// <summary>
        //Sækja heiti skjala undir auðkenni sem innihalda textann, NOTA Í Í YTRI DB
        /// </summary>
        /// <param name="strAuðkenni"></param>
        /// <param name="strTexti"></param>
        /// <returns></returns>
        public static DataTable sækjaYtriTunakortAuto(string strAuðkenni, string strTexti)
        {
            string strSQL = "";
            strSQL = "SELECT heiti FROM `skráningar` s where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%')) and heiti like @texti and upplýsingastig = 'Skjal' order by heiti ";
            // The search text is wrapped in % for a contains match. An empty strTexti, or a null
            // one, which C# concatenates as empty, matches every Skjal with a non-null heiti in
            // the subtree.
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengYtri(), strSQL, new MySqlParameter("@audkenni", strAuðkenni), new MySqlParameter("@texti", "%" + strTexti + "%")).Tables[0].Copy();
            return dtLokaútkoma;
        }

        /// <summary>
        //sækja kassa auðkenni og hvaða skjalaflokkum þeir tilheyra undir hvaða Yfirfskjalaflokki , notað í afhendingar skýrslu   
        /// </summary>
        /// <param name="strAuðkenniAfhendingar"></param>
        /// <returns></returns>
        public static DataTable sækjaKassaYfirSkjalUndirYfirskjalaflokki(string strAuðkenniAfhendingar)
        {
            string strSQL = "";
            // Matches table2.auðkenni exactly rather than with the subtree pattern. The inner
            // joins keep only chains four levels deep under table1, and table1's level is not
            // checked. A null argument is sent as an empty string.
            strSQL = "SELECT table4.ID, table2.heiti AS yfirskjalaflokkur, table3.heiti AS skjalaflokkur, table4.heiti AS Kassi, table4.magn_lýsing as hillumetrar, (select ss.heiti from skráningar_staðsetningar ss where ss.skráning = table4.ID and ss.virk = 1) as staðsetning FROM skráningar AS table1 INNER JOIN skráningar AS table2 ON table1.id = table2.tilheyrir_skráningu INNER JOIN skráningar as table3 ON table2.id = table3.tilheyrir_skráningu INNER JOIN skráningar as table4 ON table3.id = table4.tilheyrir_skráningu where table2.auðkenni = @audkenni order by table1.heiti, table2.heiti, table3.heiti, table4.heiti";
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenniAfhendingar ?? "")).Tables[0].Copy();
            return dtLokaútkoma;
        }


        /// <summary>
        //sækja kassa auðkenni og hvaða skjalaflokkum þeir tilheyra undir hvaða Skjalaflokki , notað í afhendingar skýrslu   
        /// </summary>
        /// <param name="strAuðkenniAfhendingar"></param>
        /// <returns></returns>
        public static DataTable sækjaKassaSkjalUndirYfirskjalaflokki(string strAuðkenniAfhendingar)
        {
            string strSQL = "";
            // Same query anchored on table3, so one Skjalaflokkur identifier selects the boxes
            // directly under it.
            strSQL = "SELECT table4.ID, table2.heiti AS yfirskjalaflokkur, table3.heiti AS skjalaflokkur, table4.heiti AS Kassi, table4.magn_lýsing as hillumetrar, (select ss.heiti from skráningar_staðsetningar ss where ss.skráning = table4.ID and ss.virk = 1) as staðsetning FROM skráningar AS table1 INNER JOIN skráningar AS table2 ON table1.id = table2.tilheyrir_skráningu INNER JOIN skráningar as table3 ON table2.id = table3.tilheyrir_skráningu INNER JOIN skráningar as table4 ON table3.id = table4.tilheyrir_skráningu where table3.auðkenni = @audkenni order by table1.heiti, table2.heiti, table3.heiti, table4.heiti";
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenniAfhendingar ?? "")).Tables[0].Copy();
            return dtLokaútkoma;
        }
        

        /// <summary>
        //sækja kassa auðkenni og hvaða kössum þeir tilheyra   
        /// </summary>
        /// <param name="strAuðkenniAfhendingar"></param>
        /// <returns></returns>
        public static DataTable sækjaKassaKassaUndirYfirskjalaflokki(string strAuðkenniAfhendingar)
        {
            string strSQL = "";
            // Anchored on table4, so an exact box identifier returns that box with its parent
            // names. The staðsetning subquery must find at most one active location.
            strSQL = "SELECT table4.ID, table2.heiti AS yfirskjalaflokkur, table3.heiti AS skjalaflokkur, table4.heiti AS Kassi, table4.magn_lýsing as hillumetrar, (select ss.heiti from skráningar_staðsetningar ss where ss.skráning = table4.ID and ss.virk = 1) as staðsetning FROM skráningar AS table1 INNER JOIN skráningar AS table2 ON table1.id = table2.tilheyrir_skráningu INNER JOIN skráningar as table3 ON table2.id = table3.tilheyrir_skráningu INNER JOIN skráningar as table4 ON table3.id = table4.tilheyrir_skráningu where table4.auðkenni = @audkenni order by table1.heiti, table2.heiti, table3.heiti, table4.heiti";
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenniAfhendingar ?? "")).Tables[0].Copy();
            return dtLokaútkoma;
        }


        /// <summary>
        //sækja alla skjalaflokka undir afhendingu   
        /// </summary>
        /// <param name="strAuðkenniAfhendingar"></param>
        /// <returns></returns>
        public static DataTable sækjaSkjalaflokkaUndirAfhendingu(string strAuðkenniAfhendingar)
        {
            string strSQL = "";
            strSQL = "SELECT * FROM `skráningar` s  where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%')) and upplýsingastig = 'Skjalaflokkur'";
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenniAfhendingar)).Tables[0].Copy();
            return dtLokaútkoma;
        }


        /// <summary>
        //sækja alla yfirskjalaflokka undir afhendingu   
        /// </summary>
        /// <param name="strAuðkenniAfhendingar"></param>
        /// <returns></returns>
        public static DataTable sækjaYfirskjalaflokkaUndirAfhendingu(string strAuðkenniAfhendingar)
        {
            string strSQL = "";
            strSQL = "SELECT * FROM `skráningar` s  where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%')) and upplýsingastig = 'Yfirskjalaflokkur'";
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenniAfhendingar)).Tables[0].Copy();
            return dtLokaútkoma;
        }


        /// <summary>
        /// Sækja öll ID af Skjalaflokkum undir afhendingu
        /// </summary>
        /// <param name="iFærsluID"></param>
        /// <returns></returns>
        public static DataTable sækjaIDListaAfÖllumSkjalaflokkumUndirFærslu(int iFærsluID)
        {
            // Shortcut, svo við séum ekki að fara í gagnagrunninn þegar okkur er orðið ljóst að ekkert finnst    
            if (iFærsluID == 0)
                return MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), "select id from skráningar where id=-1").Tables[0].Copy();
            string strUpplýsingastig = sækjaEinindi(iFærsluID, ""); //sækir hvaða tegund af færslu iFærsluID er
            string strSQL = ""; //hér hef ég búið til strengi sem geymir SQL skipunina 


            // This uses the same hierarchy as the box lookup, with Skjalaflokkur as the target. A
            // Skjal climbs three parents, a Kassi one, and an Afhending descends two levels.
            if (strUpplýsingastig == "Skjal")
                strSQL += string.Format("select s1.id from skráningar s1, skráningar s2, skráningar s3, skráningar s4 where s4.tilheyrir_skráningu=s3.id and s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s4.id={0} AND s1.upplýsingastig='Skjalaflokkur'", iFærsluID);  //SQL sem sækir öll undirliggjandi atriði við flokk
            else if (strUpplýsingastig == "Örk")
                strSQL += string.Format("select s1.id from skráningar s1, skráningar s2, skráningar s3 where s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s3.id={0} AND s1.upplýsingastig='Skjalaflokkur'", iFærsluID);  //SQL sem sækir öll undirliggjandi atriði við örk
            else if (strUpplýsingastig == "Kassi")
                strSQL += string.Format("select s1.id from skráningar s1, skráningar s2 where s2.tilheyrir_skráningu=s1.id and s2.id={0} AND s1.upplýsingastig='Skjalaflokkur'", iFærsluID);
            else if (strUpplýsingastig == "Skjalaflokkur")
                strSQL += string.Format("select id from skráningar where id={0} AND upplýsingastig='Skjalaflokkur'", iFærsluID);
            else if (strUpplýsingastig == "Yfirskjalaflokkur")
                strSQL += string.Format("select s2.id from skráningar s1, skráningar s2 where s2.tilheyrir_skráningu=s1.id and s1.id={0} AND s2.upplýsingastig='Skjalaflokkur'", iFærsluID);
            else if (strUpplýsingastig == "Afhending")
                strSQL += string.Format("select s3.id from skráningar s1, skráningar s2, skráningar s3 where s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s1.id={0} AND s3.upplýsingastig='Skjalaflokkur'", iFærsluID);
            else
            {
                // Any level not listed gives an empty id table of the same shape.
                strSQL += string.Format("select id from skráningar WHERE id=-1");
            }
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL).Tables[0].Copy();
            return dtLokaútkoma;
        }


        /// <summary>
        /// Sækja öll ID af yfirSkjalaflokkum undir afhendingu
        /// </summary>
        /// <param name="iFærsluID"></param>
        /// <returns></returns>
        public static DataTable sækjaIDListaAfÖllumYfirskjalaflokkumUndirFærslu(int iFærsluID)
        {
            // Shortcut, svo við séum ekki að fara í gagnagrunninn þegar okkur er orðið ljóst að ekkert finnst    
            if (iFærsluID == 0)
                return MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), "select id from skráningar where id=-1").Tables[0].Copy();
            string strUpplýsingastig = sækjaEinindi(iFærsluID, ""); //sækir hvaða tegund af færslu iFærsluID er
            string strSQL = ""; //hér hef ég búið til strengi sem geymir SQL skipunina 


            // The target level is Yfirskjalaflokkur. A Skjal climbs four parents, a Skjalaflokkur
            // one, and an Afhending finds its direct children.
            if (strUpplýsingastig == "Skjal")
                strSQL += string.Format("select s1.id from skráningar s1, skráningar s2, skráningar s3, skráningar s4, skráningar s5 where s5.tilheyrir_skráningu=s4.id and s4.tilheyrir_skráningu=s3.id and s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s5.id={0} AND s1.upplýsingastig='Yfirskjalaflokkur'", iFærsluID);  //SQL sem sækir öll undirliggjandi atriði við flokk
            else if (strUpplýsingastig == "Örk")
                strSQL += string.Format("select s1.id from skráningar s1, skráningar s2, skráningar s3, skráningar s4 where s4.tilheyrir_skráningu=s3.id and s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s4.id={0} AND s1.upplýsingastig='Yfirskjalaflokkur'", iFærsluID);  //SQL sem sækir öll undirliggjandi atriði við örk
            else if (strUpplýsingastig == "Kassi")
                strSQL += string.Format("select s1.id from skráningar s1, skráningar s2, skráningar s3 where s3.tilheyrir_skráningu=s2.id and s2.tilheyrir_skráningu=s1.id and s3.id={0} AND s1.upplýsingastig='Yfirskjalaflokkur'", iFærsluID);
            else if (strUpplýsingastig == "Skjalaflokkur")
                strSQL += string.Format("select s1.id from skráningar s1, skráningar s2 where s2.tilheyrir_skráningu=s1.id and s2.id={0} AND s1.upplýsingastig='Yfirskjalaflokkur'", iFærsluID);
            else if (strUpplýsingastig == "Yfirskjalaflokkur")
                strSQL += string.Format("select id from skráningar where id={0} AND upplýsingastig='Yfirskjalaflokkur'", iFærsluID);
            else if (strUpplýsingastig == "Afhending")
                strSQL += string.Format("select s2.id from skráningar s1, skráningar s2 where s2.tilheyrir_skráningu=s1.id and s1.id={0} AND s2.upplýsingastig='Yfirskjalaflokkur'", iFærsluID);
            else
            {
                strSQL += string.Format("select id from skráningar WHERE id=-1");
            }
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL).Tables[0].Copy();
            return dtLokaútkoma;
        }

        /// <summary>
        //Stikkprufu function, sjá stikkprufur nánar. Birtir öll ID atriði allra Afhendinga skráð á skjalamyndara
        /// </summary>
        /// <param name="iSkjalamyndari"></param>
        /// <returns></returns>
        public static DataTable sækjaIDListaAfÖllumÖrkumSkjalamyndara(int iSkjalamyndari)
        {
            // Shortcut, svo við séum ekki að fara í gagnagrunninn þegar okkur er orðið ljóst að ekkert finnst    
            if (iSkjalamyndari == 0)
                return MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), "select id from skráningar where id=-1").Tables[0].Copy();
            string strSQL = "";//hér hef ég búið til strengi sem geymir SQL skipunina 
            // Matches on the skjalamyndari column alone, not through the hierarchy. An Örk is
            // found only if its own column carries that skjalamyndari.
            strSQL = string.Format("select id from skráningar where skjalamyndari={0} AND upplýsingastig='Örk'", iSkjalamyndari);  //SQL sem sækir öll undirliggjandi atriði við Skjalamyndara og er auðkennd sem Örk
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL).Tables[0].Copy();
            return dtLokaútkoma;
        }

        /// <summary>
        // Birtir öll ID atriði allra Afhendinga skráð á Vörslustofnun
        /// </summary>
        /// <param name="iVörslustofnun"></param>
        /// <returns></returns>
        public static DataTable sækjaIDListaAfÖllumÖrkumVörslustofnunar(int iVörslustofnun)
        {
            // Shortcut, svo við séum ekki að fara í gagnagrunninn þegar okkur er orðið ljóst að ekkert finnst    
            if (iVörslustofnun == 0)
                return MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), "select id from skráningar where id=-1").Tables[0].Copy();
            string strSQL = "";//hér hef ég búið til strengi sem geymir SQL skipunina 
            // Matches on the Örk's own vörslustofnun column, not through its parents.
            strSQL = string.Format("select id from skráningar where vörslustofnun={0} AND upplýsingastig='Örk'", iVörslustofnun);  //SQL sem sækir öll undirliggjandi atriði við Vörslustofnun og er auðkennd sem Örk
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL).Tables[0].Copy();
            return dtLokaútkoma;
        }


        /// <summary>
        // Birtir öll ID atriði allra Kössum skráð á Skjalamyndara
        /// </summary>
        /// <param name="iSkjalamyndari"></param>
        /// <returns></returns>
        public static DataTable sækjaIDListaAfÖllumKössumSkjalamyndara(int iSkjalamyndari)
        {
            // Shortcut, svo við séum ekki að fara í gagnagrunninn þegar okkur er orðið ljóst að ekkert finnst    
            if (iSkjalamyndari == 0)
                return MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), "select id from skráningar where id=-1").Tables[0].Copy();
            string strSQL = "";//hér hef ég búið til strengi sem geymir SQL skipunina 
            // Only boxes whose own skjalamyndari column holds this value are returned.
            strSQL = string.Format("select id from skráningar where skjalamyndari={0} AND upplýsingastig='Kassi'", iSkjalamyndari);  //SQL sem sækir öll undirliggjandi atriði við Skjalamyndara og er auðkennd sem Kassi
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL).Tables[0].Copy();
            return dtLokaútkoma;
        }


        /// <summary>
        /// Tímabilaleit. Birtir tímabil og auðkenni allra arka undir auðkenni afhendingar.
        /// </summary>
        /// <param name="strAuðkenni"></param>
        /// <returns></returns>
        public static DataTable sækjaIDListaAfTimabilumAfhendingar(string strAuðkenni)   
        {         
            string strSQL = "";//hér hef ég búið til strengi sem geymir SQL skipunina 
            // 'örk' is lowercase here, so it matches 'Örk' rows only under a case-insensitive
            // collation.
            strSQL = "select tímabil, auðkenni from skráningar where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%')) AND upplýsingastig='örk'";  //SQL sem sækir tímabil og auðkenni allra atriða undir auðkenni sem eru auðkennd sem Örk
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@audkenni", strAuðkenni)).Tables[0].Copy();
            return dtLokaútkoma;
        }

        /// <summary>
        // Birtir öll ID atriði allra Kössum skráð á Vörslustofnun        
        /// </summary>
        /// <param name="iVörslustofnun"></param>
        /// <returns></returns>
        public static DataTable sækjaIDListaAfÖllumKössumVörslustofnunar(int iVörslustofnun)
        {
            // Shortcut, svo við séum ekki að fara í gagnagrunninn þegar okkur er orðið ljóst að ekkert finnst    
            if (iVörslustofnun == 0)
                return MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), "select id from skráningar where id=-1").Tables[0].Copy();
            string strSQL = "";//hér hef ég búið til strengi sem geymir SQL skipunina 
            // Only boxes whose own vörslustofnun column holds this value are returned.
            strSQL = string.Format("select id from skráningar where vörslustofnun={0} AND upplýsingastig='Kassi'", iVörslustofnun);  //SQL sem sækir öll undirliggjandi atriði við Vörslustofnun og er auðkennd sem Kassi
            DataTable dtLokaútkoma = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL).Tables[0].Copy();
            return dtLokaútkoma;
        }
        #endregion static
        /// <summary>
        /// Skipti um vörslustofnun í skráningunni og afkvæmum hennar í kerfinu og í Innri gagnagrunninum
        /// </summary>
        /// <param name="iID"></param>
        /// <param name="iVörslustofnun"></param>
        public static void breytaUmVörslustofnun(int iID, int iVörslustofnun)
        {
            //byrja á að setja vörslustofnun á breytta skráningu og niður á öll börn hennar.
            //sækja gamalt auðkenni
            //sækja ný íhlutandi auðkenni
            //endurforma auðkenni allra barna skráningar í kerfinu og í innra.

            cSkráning skrSkráning = new cSkráning(iID); //sækjum skráninguna 
            cVörslustofnun objÚtVörslustofnun = new cVörslustofnun(iVörslustofnun);
            // Built from the record as loaded, so this still names the old vörslustofnun after the
            // update below. That update filters on the record's current auðkenni, so it must run
            // before AuðkenniBreytaÖllumÍDb rewrites the identifiers, or the pattern would no
            // longer find the subtree.
            cVörslustofnun objGamalVörslustofnun = new cVörslustofnun(skrSkráning.Vörslustofnun);

                //uppfæra skráninguna
                MySqlHelper.ExecuteNonQuery(cTenging.sækjaTengiStreng(), String.Format("update `skráningar` set `vörslustofnun`={0} where `auðkenni` regexp CONCAT('^', @audkenni, '(-|$)')", objÚtVörslustofnun.ID), new MySqlParameter("@audkenni", skrSkráning.Auðkenni ?? ""));

                //endurforma öll auðkenni niðri í kerfi
                AuðkenniBreytaÖllumÍDb(skrSkráning.Auðkenni, objGamalVörslustofnun.Auðkenni , objÚtVörslustofnun.Auðkenni);
        }



        /// <summary>
        /// Skipt um skjalamyndara
        /// </summary>
        /// <param name="iID"></param>
        /// <param name="iSkjalamyndari"></param>
        public static void breytaUmSkjalamyndara(int iID, int iSkjalamyndari)
        {
            //byrja á að setja skjalamyndara á breytta skráningu og niður á öll börn hennar.
            //sækja gamalt auðkenni
            //sækja ný íhlutandi auðkenni
            //endurforma auðkenni allra barna skráningar í kerfinu og í innra.

            cSkráning skrSkráning = new cSkráning(iID); //sækjum skráninguna 
            cSkjalamyndari objÚtSkjalamyndari = new cSkjalamyndari(iSkjalamyndari);
            // Built from the record as loaded, so it holds the old skjalamyndari whose auðkenni is
            // replaced in both databases below.
            cSkjalamyndari objGamalSkjalamyndari = new cSkjalamyndari(skrSkráning.Skjalamyndari);

            //Þurfum að skipta um auðkenni í Afhendingu        //þarf að uppfærsa heiti afhendingu svo afhendingar hausinn passi líka við auðkenni
            string strAuðkenniAfhendingar = skrSkráning.Auðkenni;        //sækja afhendingu-auðkenni
            // strAuðkenniAfhendingar keeps the identifier as it was before any update in this
            // method, and the existence record is deleted under it at the end.
            string[] strÚrklipptAuðkenni = strAuðkenniAfhendingar.Split('-');        //klippa út
            // Rebuilds the afhending identifier by replacing the third dash-separated segment with
            // the new skjalamyndari's auðkenni and keeping segments 0, 1, 3 and 4. For example
            // "A-B-C-D-E" with new auðkenni "X" becomes "A-B-X-D-E". Fewer than five segments
            // throws IndexOutOfRangeException, and any segments after the fifth are dropped, so
            // the result is an afhending identifier only when the record itself is one.
            string strNýttAuðkenniAfhendingar = strÚrklipptAuðkenni[0] + "-" + strÚrklipptAuðkenni[1] + "-" + objÚtSkjalamyndari.Auðkenni + "-" + strÚrklipptAuðkenni[3] + "-" + strÚrklipptAuðkenni[4] ;      //Búa til nýtt Afhendingu-auðkenni þar sem skipt hefur verið um fyrri stafi

            //uppfæra skráninguna og niður á öll börn hennar bara beilnis
            MySqlHelper.ExecuteNonQuery(cTenging.sækjaTengiStreng(), String.Format("update `skráningar` set skjalamyndari={0} where `auðkenni` regexp CONCAT('^', @audkenni, '(-|$)')", objÚtSkjalamyndari.ID), new MySqlParameter("@audkenni", skrSkráning.Auðkenni ?? ""));

            // Setja nýtt Afhendingar-Heiti í Innri - kerfi
            MySqlHelper.ExecuteNonQuery(cTenging.sækjaTengiStreng(), "update `skráningar` set heiti=@heiti where `auðkenni` regexp CONCAT('^', @audkenni, '(-|$)') and upplýsingastig = 'afhending'", new MySqlParameter("@heiti", objÚtSkjalamyndari.Heiti ?? ""), new MySqlParameter("@audkenni", skrSkráning.Auðkenni ?? ""));

            //uppfæra í Ytra kerfi
            MySqlHelper.ExecuteNonQuery(cTenging.sækjaTengiStrengYtri(), String.Format("update `skráningar` set skjalamyndari={0} where `auðkenni` regexp CONCAT('^', @audkenni, '(-|$)')", objÚtSkjalamyndari.ID), new MySqlParameter("@audkenni", skrSkráning.Auðkenni ?? ""));

            // Setja nýtt Afhendingar-Heiti í Ytri - kerfið
            MySqlHelper.ExecuteNonQuery(cTenging.sækjaTengiStrengYtri(), "update `skráningar` set heiti=@heiti where `auðkenni` regexp CONCAT('^', @audkenni, '(-|$)') and upplýsingastig = 'afhending'", new MySqlParameter("@heiti", objÚtSkjalamyndari.Heiti ?? ""), new MySqlParameter("@audkenni", skrSkráning.Auðkenni ?? ""));

            //endurforma öll auðkenni niðri í kerfi
            //endurforma auðkenni allra barna skráningar í kerfinu og í innra.
            AuðkenniBreytaÖllumÍDb(skrSkráning.Auðkenni, objGamalSkjalamyndari.Auðkenni, objÚtSkjalamyndari.Auðkenni);

            // Fara í Ytri - gagnagrunninn og endurtaka sömu skrefin
            AuðkenniBreytaÖllumÍDbYtri(skrSkráning.Auðkenni, objGamalSkjalamyndari.Auðkenni, objÚtSkjalamyndari.Auðkenni);

            // The old existence record is deleted first and the new one is saved after it.
            // Swapping the two calls would delete the record just saved whenever the old and new
            // identifiers are equal.
            cSkjalamyndari.eydaTilvistAfhendingar(strAuðkenniAfhendingar);
            // The new existence record is stamped with the active user's vörslustofnun and name
            // and the local time.
            cSkjalamyndari.vistaTilvistAfhendingSkjalamyndara(strNýttAuðkenniAfhendingar, objÚtSkjalamyndari.ID, cNotandi.VirkurNotandi.VörslustofnunID, cNotandi.VirkurNotandi.Nafn, DateTime.Now);
        }
        
        /// <summary>
        /// Uppfærsla EINS magn_lýsing fyrir lokuð svæði og stærð kassa
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="strStærð"></param>
        public static void uppfæraStærðKassa(int ID, string strStærð)
        {
            MySqlConnection con = null;
            con = new MySqlConnection(cTenging.sækjaTengiStreng());
            con.Open();
            MySqlCommand com = new MySqlCommand("", con);
            // Updates a single row by id. A null size is stored as an empty string, and an id with
            // no row changes nothing and raises no error.
            com.CommandText = "update `skráningar` set magn_lýsing =@staerd where `id` =@id";
            com.Parameters.AddWithValue("@staerd", strStærð ?? "");
            com.Parameters.AddWithValue("@id", ID);
            com.ExecuteNonQuery();
            con.Close();
            con.Dispose();
            com.Dispose();
        }

        /// <summary>
        /// Merkja afhendingu sem tilbúna til afhendingar 
        /// </summary>
        /// <param name="strAuðkenni"></param>
        /// <param name="iTilbuin"></param>
        public static void merkjaTilbúið(string strAuðkenni, int iTilbuin)
        {
            // Without this guard, the pattern would match rows with an empty auðkenni and every
            // auðkenni that starts with a dash. A null identifier is not stopped here.
            if (strAuðkenni != "")
            {
                MySqlConnection con = null;
                con = new MySqlConnection(cTenging.sækjaTengiStreng());
                con.Open();
                MySqlCommand com = new MySqlCommand("", con);
                // Sets tilbuin on the record and its whole subtree to iTilbuin exactly as given.
                com.CommandText = string.Format("update `skráningar` set tilbuin ={0} where (`auðkenni` = @audkenni or `auðkenni` like CONCAT(@audkenni, '-%'))", iTilbuin);
                com.Parameters.AddWithValue("@audkenni", strAuðkenni);
                com.ExecuteNonQuery();
                con.Close();
                con.Dispose();
                com.Dispose();
            }
        }
    }
}
