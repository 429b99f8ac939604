using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace ClassLibrary
{
    /// <summary>
    /// Skráning í geymsluskrá (tafla: skráningar)
    /// </summary>
    public partial class cSkráning
    {
        public string Auðkenni = "";        // auðkenni skráningar, t.d. IS-HAH-ABC-2014-12
        public int Vörslustofnun = 0;       // id vörslustofnunar
        public int Skjalamyndari = 0;       // id skjalamyndara

        /// <summary>
        /// sækir skráninguna úr aðalkerfinu
        /// </summary>
        /// <param name="iID">id skráningar</param>
        public cSkráning(int iID)
        {
            DataRow oRow = MySqlHelper.ExecuteDataRow(cTenging.sækjaTengiStreng(), string.Format("SELECT `auðkenni`, `vörslustofnun`, `skjalamyndari` FROM `skráningar` WHERE id={0}", iID));
            // When no row has this id, the fields keep their defaults: an empty Auðkenni and zero
            // ids.
            if (oRow != null)
            {
                Auðkenni = Convert.ToString(oRow["auðkenni"]);
                Vörslustofnun = Convert.ToInt32(oRow["vörslustofnun"]);
                Skjalamyndari = Convert.ToInt32(oRow["skjalamyndari"]);
            }
        }

        /// <summary>
        /// Sækir eitt svið skráningar úr aðalkerfinu
        /// </summary>
        /// <param name="pID">id skráningar</param>
        /// <param name="pEinindi">heiti dálks, tómt gefur upplýsingastig</param>
        /// <returns>gildið sem strengur</returns>
        public static string sækjaEinindi(int pID, string pEinindi)
        {
            string strSQL = string.Format("SELECT `{0}` FROM `skráningar` WHERE id={1}", dálkur(pEinindi), pID);
            // A missing row and a NULL value both come back as an empty string.
            return Convert.ToString(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStreng(), strSQL));
        }

        /// <summary>
        /// Sækir eitt svið skráningar úr innra kerfinu eftir id
        /// </summary>
        public static string sækjaEinindiInnra(int pID, string pEinindi, string strNotandi)
        {
            string strSQL = string.Format("SELECT `{0}` FROM `skráningar` WHERE id={1}", dálkur(pEinindi), pID);
            return Convert.ToString(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengInnra(strNotandi), strSQL));
        }

        /// <summary>
        /// Sækir eitt svið skráningar úr innra kerfinu eftir auðkenni
        /// </summary>
        public static string sækjaEinindiInnra(string strAuðkenni, string pEinindi, string strNotandi)
        {
            string strSQL = string.Format("SELECT `{0}` FROM `skráningar` WHERE `auðkenni`=@audkenni", dálkur(pEinindi));
            // If several rows share the identifier, the first row returned is used.
            return Convert.ToString(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengInnra(strNotandi), strSQL, new MySqlParameter("@audkenni", strAuðkenni)));
        }

        /// <summary>
        /// Endurformar auðkenni skráningarinnar og allra undir henni í aðalkerfinu
        /// </summary>
        /// <param name="strAuðkenni">auðkenni skráningar, t.d. IS-HAH-ABC-2014-12</param>
        /// <param name="strGamalt">hlutinn sem breytist, t.d. ABC</param>
        /// <param name="strNýtt">nýi hlutinn, t.d. XYZ</param>
        public static void AuðkenniBreytaÖllumÍDb(string strAuðkenni, string strGamalt, string strNýtt)
        {
            AuðkenniBreytaÖllum(cTenging.sækjaTengiStreng(), strAuðkenni, strGamalt, strNýtt);
        }

        /// <summary>
        /// Endurformar auðkenni skráningarinnar og allra undir henni í ytra kerfinu
        /// </summary>
        public static void AuðkenniBreytaÖllumÍDbYtri(string strAuðkenni, string strGamalt, string strNýtt)
        {
            AuðkenniBreytaÖllum(cTenging.sækjaTengiStrengYtri(), strAuðkenni, strGamalt, strNýtt);
        }

        private static void AuðkenniBreytaÖllum(string strTenging, string strAuðkenni, string strGamalt, string strNýtt)
        {
            // skipta um fyrsta hluta auðkennisins sem er strGamalt
            string[] aHlutar = strAuðkenni.Split('-');
            // Only the first part that exactly equals strGamalt is replaced, and the comparison is
            // case-sensitive. When no part matches, the database is left untouched.
            int iHluti = Array.IndexOf(aHlutar, strGamalt);
            if (iHluti < 0) return;
            aHlutar[iHluti] = strNýtt;
            string strNýttAuðkenni = string.Join("-", aHlutar);

            // Rewrites this identifier and every identifier below it in one statement. The first
            // CHAR_LENGTH(@audkenni) characters are replaced by the new identifier and the rest is
            // kept. With IS-HAH-ABC-2014-12 and ABC changed to XYZ, IS-HAH-ABC-2014-12-3 becomes
            // IS-HAH-XYZ-2014-12-3. The '-%' pattern keeps IS-HAH-ABC-2014-120 out.
            MySqlHelper.ExecuteNonQuery(strTenging, "update `skráningar` set `auðkenni` = CONCAT(@nytt, SUBSTRING(`auðkenni`, CHAR_LENGTH(@audkenni) + 1)) where (`auðkenni` = @audkenni or `auðkenni` like CONCAT(@audkenni, '-%'))",
                new MySqlParameter("@nytt", strNýttAuðkenni), new MySqlParameter("@audkenni", strAuðkenni));
        }

        // heiti dálks fyrir SQL, tómt gefur upplýsingastig
        private static string dálkur(string pEinindi)
        {
            // Doubling backticks keeps the name inside the quoted identifier. Null or empty
            // selects upplýsingastig.
            return (string.IsNullOrEmpty(pEinindi) ? "upplýsingastig" : pEinindi).Replace("`", "``");
        }
    }
}
