/*
 * Reads and updates rows of the MySQL tables `skráningar`, `afhendingaskrá`,
 * `athugasemdir_skjalavarða` and `afhendingar_vantar` through static methods of the partial class
 * cSkráning. Each method either opens its own connection or goes through MySqlHelper, runs its
 * statements and returns, so no state is kept between calls. The connection string comes from
 * cTenging (default, Innra for a given user, or Ytri) or from the connStrVef setting. Comment
 * writers insert a note row, then put that row's generated id into the "Villanr: # " placeholder
 * of the parent text; the merkjaOafgreittAfgreitt methods later flip the "óleyst"/"leyst" word
 * after that id.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;

namespace ClassLibrary
{
    public partial class cSkráning
    {
        /// <summary>
        /// Sets dummy to iTilbuin on the row whose auðkenni equals strAuðkenni and on every row
        /// whose auðkenni starts with strAuðkenni plus a hyphen. For "A-1" that covers "A-1-01" and
        /// "A-1-01-0001" but not "A-10", because the hyphen must come right after the given value.
        /// </summary>
        public static void merkjaDummy(string strAuðkenni, int iTilbuin)
        {
            // An empty value skips the update. Without this check the LIKE pattern would become
            // '-%' and match every auðkenni that starts with a hyphen.
            if (strAuðkenni != "")
            {
                MySqlConnection MySqlConnection = null;
                MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStreng());
                MySqlConnection.Open();
                MySqlCommand cmd = new MySqlCommand("", MySqlConnection);

                // iTilbuin is an int, so Format writes it as plain digits into the SQL. Only the
                // auðkenni travels as a parameter.
                cmd.CommandText = string.Format("update `skráningar` set dummy ={0} where (`auðkenni` = @audkenni or `auðkenni` like CONCAT(@audkenni, '-%'))", iTilbuin);
                cmd.Parameters.AddWithValue("@audkenni", strAuðkenni);
                cmd.ExecuteNonQuery();
                MySqlConnection.Close();
                MySqlConnection.Dispose();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Same subtree update as merkjaDummy, but on the tilbuin column. It uses the per-user
        /// connection string that cTenging.sækjaTengiStrengInnra builds from strNotandi.
        /// </summary>
        public static void merkjaTilbúiðInnara(string strAuðkenni, int iTilbuin, string strNotandi)
        {
            if (strAuðkenni != "")
            {
                MySqlConnection MySqlConnection = null;
                MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStrengInnra(strNotandi));
                MySqlConnection.Open();
                MySqlCommand cmd = new MySqlCommand("", MySqlConnection);

                cmd.CommandText = string.Format("update `skráningar` set tilbuin ={0} where (`auðkenni` = @audkenni or `auðkenni` like CONCAT(@audkenni, '-%'))", iTilbuin);
                cmd.Parameters.AddWithValue("@audkenni", strAuðkenni);
                cmd.ExecuteNonQuery();
                MySqlConnection.Close();
                MySqlConnection.Dispose();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Sets tekkad on the exact auðkenni only, with no hyphen subtree. It updates both
        /// `skráningar` and `pontun`, whose key column is spelled audkenni.
        /// </summary>
        public static void merkjaTékkaðInnara(string strAuðkenni, int iTekkad, string strNotandi)
        {
            if (strAuðkenni != string.Empty)
            {
                string query = string.Format("update `skráningar` set tekkad ={0} where `auðkenni` = @audkenni", iTekkad);
                // Each MySqlHelper call runs on its own connection with no shared transaction. If
                // the `pontun` update fails, the `skráningar` change already made stays in place.
                MySqlHelper.ExecuteNonQuery(cTenging.sækjaTengiStrengInnra(strNotandi), query, new MySqlParameter("@audkenni", strAuðkenni));
                query = string.Format("update `pontun` set tekkad ={0} where `audkenni` = @audkenni", iTekkad);
                MySqlHelper.ExecuteNonQuery(cTenging.sækjaTengiStrengInnra(strNotandi), query, new MySqlParameter("@audkenni", strAuðkenni));

            }

        }


        /// <summary>
        /// Same subtree update of tilbuin as merkjaTilbúiðInnara. It goes to the database named by
        /// the connStrVef setting instead of a cTenging string.
        /// </summary>
        public static void merkjaTilbúiðVef(string strAuðkenni, int iTilbuin)
        {
            if (strAuðkenni != "")
            {
                MySqlConnection MySqlConnection = null;
                MySqlConnection = new MySqlConnection(ClassLibrary.Properties.Settings.Default.connStrVef);
                MySqlConnection.Open();
                MySqlCommand cmd = new MySqlCommand("", MySqlConnection);

                cmd.CommandText = string.Format("update `skráningar` set tilbuin ={0} where (`auðkenni` = @audkenni or `auðkenni` like CONCAT(@audkenni, '-%'))", iTilbuin);
                cmd.Parameters.AddWithValue("@audkenni", strAuðkenni);
                cmd.ExecuteNonQuery();
                MySqlConnection.Close();
                MySqlConnection.Dispose();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Overwrites tímabil with strTimabil on the one row whose auðkenni matches exactly. There
        /// is no empty check, and when nothing matches no row changes. skráTímabil and
        /// skráTímabilAfhendingarSkjalaflokkur run the same statement.
        /// </summary>
        public static void skráTímabilAfhendingar(string strAuðkenni, string strTimabil)
        {
            MySqlConnection MySqlConnection = null;
            MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStreng());
            MySqlConnection.Open();
            MySqlCommand cmd = new MySqlCommand("", MySqlConnection);

            cmd.CommandText = "update `skráningar` set tímabil = @timabil where `auðkenni` = @audkenni";
            cmd.Parameters.AddWithValue("@timabil", strTimabil);
            cmd.Parameters.AddWithValue("@audkenni", strAuðkenni);
            cmd.ExecuteNonQuery();
            MySqlConnection.Close();
            MySqlConnection.Dispose();
            cmd.Dispose();
        }

        /// <summary>
        /// Same statement as skráTímabilAfhendingar: exact auðkenni match, tímabil set to
        /// strTimabil.
        /// </summary>
        public static void skráTímabil(string strAuðkenni, string strTimabil)
        {
            MySqlConnection MySqlConnection = null;
            MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStreng());
            MySqlConnection.Open();
            MySqlCommand cmd = new MySqlCommand("", MySqlConnection);

            cmd.CommandText = "update `skráningar` set tímabil = @timabil where `auðkenni` = @audkenni";
            cmd.Parameters.AddWithValue("@timabil", strTimabil);
            cmd.Parameters.AddWithValue("@audkenni", strAuðkenni);
            cmd.ExecuteNonQuery();
            MySqlConnection.Close();
            MySqlConnection.Dispose();
            cmd.Dispose();
        }

        /// <summary>
        /// Runs three statements on one command in a fixed order. First it stores strAthugasemd on
        /// the registration. Next it writes strNýAthugasemd as a note row marked 'Óafgreitt' with
        /// skra 'Geymsluskra'. Last it rewrites the registration text so each "Villanr: # " becomes
        /// the new note id plus " óleyst". The final step depends on the note id, so the order
        /// cannot change.
        /// </summary>
        public static void skráAthugasemdInnra(string strAuðkenni, string strAthugasemd, string strNotandi, string strHeiti, string strAfh_ar, string strNafn, string strGagn, string strNýAthugasemd, bool bErTynt, bool bVantarQR)
        {
            // The bool flags become 0 or 1 because they are formatted into the SQL text rather
            // than bound as parameters.
            int iTynt = 0;
            if (bErTynt)
                iTynt = 1;
            int iVantarQR = 0;
            if (bVantarQR) iVantarQR = 1;
            MySqlConnection MySqlConnection = null;
            MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStrengInnra(strNotandi));
            MySqlConnection.Open();
            MySqlCommand cmd = new MySqlCommand("", MySqlConnection);

            cmd.CommandText = "update `skráningar` set athugasemdir_skjalavarðar = @athugasemd where `auðkenni` = @audkenni";
            cmd.Parameters.AddWithValue("@athugasemd", strAthugasemd);
            cmd.Parameters.AddWithValue("@audkenni", strAuðkenni);
            cmd.ExecuteNonQuery();

            // skráum inn athugasemd í aths_skjv
            cmd.CommandText = string.Format("replace into athugasemdir_skjalavarða set athugasemd = @nyAthugasemd, auðkenni = @audkenni, afgreitt = 'Óafgreitt', afhar_nr = @afhar, heiti = @heiti, dags_skrad = {0}, skrad_af = @nafn, skra ='Geymsluskra', gagn=@gagn, athugasemdir_oll= @athugasemd, tynt = {1}, QR = {2}", "sysdate()", iTynt, iVantarQR);
            cmd.Parameters.AddWithValue("@nyAthugasemd", strNýAthugasemd);
            cmd.Parameters.AddWithValue("@afhar", strAfh_ar);
            cmd.Parameters.AddWithValue("@heiti", strHeiti);
            cmd.Parameters.AddWithValue("@nafn", strNafn);
            cmd.Parameters.AddWithValue("@gagn", strGagn);
            cmd.ExecuteNonQuery();

            // endurskrifa allar athugasemdir í auðkenni skráningar
            int iIDVilla = Convert.ToInt32(cmd.LastInsertedId);
            string strNyAthugasemd = strAthugasemd.Replace("Villanr: # ", "Villanr: #" + iIDVilla.ToString() + " óleyst");
            cmd.CommandText = "update `skráningar` set athugasemdir_skjalavarðar = @athugasemd where `auðkenni` = @audkenni";
            // Only the value of @athugasemd changes. @audkenni keeps its earlier binding, so the
            // same registration row is updated.
            cmd.Parameters["@athugasemd"].Value = strNyAthugasemd;
            cmd.ExecuteNonQuery();

            MySqlConnection.Close();
            MySqlConnection.Dispose();
            cmd.Dispose();
        }

        /// <summary>
        /// Same three-step flow as skráAthugasemdInnra, but the parent is the `afhendingaskrá` row
        /// with the given numeric id. The note row stores that id in its auðkenni column, with skra
        /// 'Afhendingaskrá'. It sets no QR flag and no athugasemdir_oll.
        /// </summary>
        public static void skráAthugasemdInnraAfhendingar(int id, string strAthugasemd, string strNotandi, string strHeiti, string strAfh_ar, string strNafn, string strGagn, string strNýAthugasemd, bool bErTynt)
        {
            int iTynt = 0;
            if (bErTynt)
                iTynt = 1;
            MySqlConnection MySqlConnection = null;
            MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStrengInnra(strNotandi));
            MySqlConnection.Open();
            MySqlCommand cmd = new MySqlCommand("", MySqlConnection);

            // The id is formatted in quotes, so MySQL compares it as a string literal against
            // `id`.
            cmd.CommandText = string.Format("update `afhendingaskrá` set athugasemdir = @athugasemd where `id` = '{0}'", id);
            cmd.Parameters.AddWithValue("@athugasemd", strAthugasemd);
            cmd.ExecuteNonQuery();

            // skrair athugasemdina í athugasemdir_skjalavarða
            cmd.CommandText = string.Format("replace into athugasemdir_skjalavarða set athugasemd = @nyAthugasemd, auðkenni = '{0}', afgreitt = 'Óafgreitt', afhar_nr = @afhar, heiti = @heiti, dags_skrad = {1}, skrad_af = @nafn, skra ='Afhendingaskrá', gagn=@gagn, tynt = {2}", id, "sysdate()", iTynt);
            cmd.Parameters.AddWithValue("@nyAthugasemd", strNýAthugasemd);
            cmd.Parameters.AddWithValue("@afhar", strAfh_ar);
            cmd.Parameters.AddWithValue("@heiti", strHeiti);
            cmd.Parameters.AddWithValue("@nafn", strNafn);
            cmd.Parameters.AddWithValue("@gagn", strGagn);
            cmd.ExecuteNonQuery();

            // endurskrifa allar athugasemdir í afhendingaskrá
            int iIDVilla = Convert.ToInt32(cmd.LastInsertedId);
            string strNyAthugasemd = strAthugasemd.Replace("Villanr: # ", "Villanr: #" + iIDVilla.ToString() + " óleyst");
            cmd.CommandText = string.Format("update `afhendingaskrá` set athugasemdir = @athugasemd where `id` = '{0}'", id);
            // Only the comment text changes. The WHERE clause is rebuilt with the same id, so the
            // same row is rewritten.
            cmd.Parameters["@athugasemd"].Value = strNyAthugasemd;
            cmd.ExecuteNonQuery();
            MySqlConnection.Close();
            MySqlConnection.Dispose();
            cmd.Dispose();
        }
        /// <summary>
        /// First sets afgreitt on note row iIDVilla to strStada. Then it loads the parent text from
        /// `afhendingaskrá` through cAfhendingaskra.sækjaEinindi and swaps the marker for that id.
        /// With iIDVilla 57 and "Afgreitt", "Villanr: #57 óleyst" becomes "Villanr: #57 leyst"; any
        /// other status turns it back.
        /// </summary>
        public static void merkjaOafgreittAfgreittAthugasemdInnraAfhendingar(int id, int iIDVilla, string strStada, string strNotandi)
        {
            MySqlConnection MySqlConnection = null;
            MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStrengInnra(strNotandi));
            MySqlConnection.Open();
            MySqlCommand cmd = new MySqlCommand("", MySqlConnection);
            // uppfærum stöðu í athugasemdir_skjv
            cmd.CommandText = string.Format("update athugasemdir_skjalavarða set afgreitt = @stada WHERE id = '{0}' ", iIDVilla);
            cmd.Parameters.AddWithValue("@stada", strStada);
            cmd.ExecuteNonQuery();

            // sækjum athugasemdir og shiftum stöðunni

            string strAth = cAfhendingaskra.sækjaEinindi(id, "athugasemdir");
            // The space after the id keeps ids apart: the marker for 5 is "#5 óleyst", which does
            // not match inside "#57 óleyst". "#57 leyst" is also not a substring of "#57 óleyst",
            // so each marker is replaced only in its own state.
            string strErStada = "Villanr: #" + iIDVilla.ToString() + " óleyst";
            string strNyStada = "Villanr: #" + iIDVilla.ToString() + " leyst";
            string strNyAth = string.Empty;
            // The comparison is exact and case-sensitive. Only the literal "Afgreitt" marks the
            // note resolved; every other value, including an empty one, reopens it.
            if (strStada == "Afgreitt")
                strNyAth = strAth.Replace(strErStada, strNyStada);
            else
                strNyAth = strAth.Replace(strNyStada, strErStada);
            // nýr streng settur sem athugasemd á skrá
            cmd.CommandText = string.Format("update `afhendingaskrá` set athugasemdir = @athugasemd where `id` = '{0}'", id);
            // @stada is still on the command but does not appear in this SQL, so only @athugasemd
            // is used.
            cmd.Parameters.AddWithValue("@athugasemd", strNyAth);
            cmd.ExecuteNonQuery();
            MySqlConnection.Close();
            MySqlConnection.Dispose();
            cmd.Dispose();
        }
        /// <summary>
        /// Same status update and marker swap as the `afhendingaskrá` version. The parent here is
        /// the `skráningar` row with this auðkenni, read through sækjaEinindiInnra with the
        /// athugasemdir_skjalavarðar column.
        /// </summary>
        public static void merkjaOafgreittAfgreittAthugasemdInnraSkráningar(string strAuðkenni, int iIDVilla, string strStada, string strNotandi)
        {
            MySqlConnection MySqlConnection = null;
            MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStrengInnra(strNotandi));
            MySqlConnection.Open();
            MySqlCommand cmd = new MySqlCommand("", MySqlConnection);
            // uppfærum stöðu í athugasemdir_skjv
            cmd.CommandText = string.Format("update athugasemdir_skjalavarða set afgreitt = @stada WHERE id = '{0}' ", iIDVilla);
            cmd.Parameters.AddWithValue("@stada", strStada);
            cmd.ExecuteNonQuery();

            // sækjum athugasemdir og shiftum stöðunni

            string strErStada = "Villanr: #" + iIDVilla.ToString() + " óleyst";
            string strNyStada = "Villanr: #" + iIDVilla.ToString() + " leyst";
            string strNyAth = string.Empty;
            // The text is read after the note status has been set, on the same user's connection
            // string.
            string strAth = sækjaEinindiInnra(strAuðkenni, "athugasemdir_skjalavarðar", strNotandi);
            if (strStada == "Afgreitt")
                strNyAth = strAth.Replace(strErStada, strNyStada);
            else
                strNyAth = strAth.Replace(strNyStada, strErStada);
            // nýr streng settur sem athugasemd á skrá
            cmd.CommandText = "update `skráningar` set athugasemdir_skjalavarðar = @athugasemd where `auðkenni` = @audkenni";
            // @stada stays bound but unused. @athugasemd and @audkenni select and fill the target
            // row.
            cmd.Parameters.AddWithValue("@athugasemd", strNyAth);
            cmd.Parameters.AddWithValue("@audkenni", strAuðkenni);
            cmd.ExecuteNonQuery();
            MySqlConnection.Close();
            MySqlConnection.Dispose();
            cmd.Dispose();
        }

        /// <summary>
        /// Only changes the staða column of `afhendingar_vantar` row iIDVilla. No comment text is
        /// rewritten.
        /// </summary>
        public static void merkjaOafgreittAfgreittAfhendingarVantar(int iIDVilla, string strStada, string strNotandi)
        {
            MySqlConnection MySqlConnection = null;
            MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStrengInnra(strNotandi));
            MySqlConnection.Open();
            MySqlCommand cmd = new MySqlCommand("", MySqlConnection);
            cmd.CommandText = string.Format("update afhendingar_vantar set staða = @stada WHERE id = '{0}' ", iIDVilla);
            cmd.Parameters.AddWithValue("@stada", strStada);
            cmd.ExecuteNonQuery();
            MySqlConnection.Close();
            MySqlConnection.Dispose();
            cmd.Dispose();
        }


        /// <summary>
        /// Sets the period of a box row from its child rows: MIN of the first four characters and
        /// MAX of the last four characters of every non-empty child tímabil, joined by a hyphen.
        /// Children "1990-1995" and "1988-2001" give "1988-2001". If no child has a tímabil, MIN
        /// and MAX are NULL, so CONCAT yields NULL and tímabil becomes NULL.
        /// </summary>
        public static void setjaTímabilKassa(string strAuðkenni)
        {
            // Hyphens in the auðkenni are escaped for the REGEXP. "A-1-01" becomes "A\-1\-01".
            string strRegex = strAuðkenni.Replace("-", "\\-");
            // The suffix requires a hyphen and exactly two digits at the end. "A-1-01" matches
            // children such as "A-1-01-05" but not "A-1-01-0005".
            strRegex = strRegex + @"\-[0-9]{2}$";
            // Strings are compared as text. This gives the right year order only while tímabil
            // values begin and end with four-digit years.
            string strSQL = @"UPDATE skráningar s, (SELECT CONCAT(min(left(s1.tímabil,4)),'-',max(right(s1.tímabil,4))) AS selected_value FROM skráningar s1 where s1.auðkenni REGEXP CONCAT('(', @regex, ')') and tímabil !='') as t2 SET s.tímabil = t2.selected_value where auðkenni = @audkenni ";
            MySqlConnection MySqlConnection = null;
            MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStreng());
            MySqlConnection.Open();
            MySqlCommand cmd = new MySqlCommand("", MySqlConnection);

            cmd.CommandText = strSQL;
            cmd.Parameters.AddWithValue("@regex", strRegex);
            cmd.Parameters.AddWithValue("@audkenni", strAuðkenni);
            cmd.ExecuteNonQuery();
            MySqlConnection.Close();
            MySqlConnection.Dispose();
            cmd.Dispose();
        }
        /// <summary>
        /// Same child-period update as setjaTímabilKassa, run against the database from
        /// cTenging.sækjaTengiStrengYtri.
        /// </summary>
        public static void setjaTímabilKassaYtri(string strAuðkenni)
        {
            string strRegex = strAuðkenni.Replace("-", "\\-");
            strRegex = strRegex + @"\-[0-9]{2}$";
            string strSQL = @"UPDATE skráningar s, (SELECT CONCAT(min(left(s1.tímabil,4)),'-',max(right(s1.tímabil,4))) AS selected_value FROM skráningar s1 where s1.auðkenni REGEXP CONCAT('(', @regex, ')') and tímabil !='') as t2 SET s.tímabil = t2.selected_value where auðkenni = @audkenni ";
            MySqlConnection MySqlConnection = null;
            MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStrengYtri());
            MySqlConnection.Open();
            MySqlCommand cmd = new MySqlCommand("", MySqlConnection);

            cmd.CommandText = strSQL;
            cmd.Parameters.AddWithValue("@regex", strRegex);
            cmd.Parameters.AddWithValue("@audkenni", strAuðkenni);
            cmd.ExecuteNonQuery();
            MySqlConnection.Close();
            MySqlConnection.Dispose();
            cmd.Dispose();
        }

        /// <summary>
        /// Same child-period update, but the children must end in a hyphen plus exactly four
        /// digits. "A-1-01" picks up "A-1-01-0003".
        /// </summary>
        public static void setjaTímabilSkjalaflokks(string strAuðkenni)
        {
            string strRegex = strAuðkenni.Replace("-", "\\-");
            strRegex = strRegex + @"\-[0-9]{4}$";
            string strSQL = @"UPDATE skráningar s, (SELECT CONCAT(min(left(s1.tímabil,4)),'-',max(right(s1.tímabil,4))) AS selected_value FROM skráningar s1 where s1.auðkenni REGEXP CONCAT('(', @regex, ')') and tímabil !='') as t2 SET s.tímabil = t2.selected_value where auðkenni = @audkenni ";
            MySqlConnection MySqlConnection = null;
            MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStreng());
            MySqlConnection.Open();
            MySqlCommand cmd = new MySqlCommand("", MySqlConnection);

            cmd.CommandText = strSQL;
            cmd.Parameters.AddWithValue("@regex", strRegex);
            cmd.Parameters.AddWithValue("@audkenni", strAuðkenni);
            cmd.ExecuteNonQuery();
            MySqlConnection.Close();
            MySqlConnection.Dispose();
            cmd.Dispose();
        }

        /// <summary>
        /// Four-digit child suffix as in setjaTímabilSkjalaflokks, on the Ytri connection.
        /// </summary>
        public static void setjaTímabilSkjalaflokksYtri(string strAuðkenni)
        {
            string strRegex = strAuðkenni.Replace("-", "\\-");
            strRegex = strRegex + @"\-[0-9]{4}$";
            string strSQL = @"UPDATE skráningar s, (SELECT CONCAT(min(left(s1.tímabil,4)),'-',max(right(s1.tímabil,4))) AS selected_value FROM skráningar s1 where s1.auðkenni REGEXP CONCAT('(', @regex, ')') and tímabil !='') as t2 SET s.tímabil = t2.selected_value where auðkenni = @audkenni ";
            MySqlConnection MySqlConnection = null;
            MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStrengYtri());
            MySqlConnection.Open();
            MySqlCommand cmd = new MySqlCommand("", MySqlConnection);

            cmd.CommandText = strSQL;
            cmd.Parameters.AddWithValue("@regex", strRegex);
            cmd.Parameters.AddWithValue("@audkenni", strAuðkenni);
            cmd.ExecuteNonQuery();
            MySqlConnection.Close();
            MySqlConnection.Dispose();
            cmd.Dispose();
        }

        /// <summary>
        /// Children here end in a hyphen plus one to three uppercase letters or digits. "A-1" picks
        /// up "A-1-B" or "A-1-01", but not "A-1-01-05", since the end anchor forbids further
        /// segments.
        /// </summary>
        public static void setjaTímabilYfirSkjalaflokks(string strAuðkenni)
        {
            string strRegex = strAuðkenni.Replace("-", "\\-");
            strRegex = strRegex + @"\-[A-Z0-9]{1,3}$";
            string strSQL = @"UPDATE skráningar s, (SELECT CONCAT(min(left(s1.tímabil,4)),'-',max(right(s1.tímabil,4))) AS selected_value FROM skráningar s1 where s1.auðkenni REGEXP CONCAT('(', @regex, ')') and tímabil !='') as t2 SET s.tímabil = t2.selected_value where auðkenni = @audkenni ";
            MySqlConnection MySqlConnection = null;
            MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStreng());
            MySqlConnection.Open();
            MySqlCommand cmd = new MySqlCommand("", MySqlConnection);

            cmd.CommandText = strSQL;
            cmd.Parameters.AddWithValue("@regex", strRegex);
            cmd.Parameters.AddWithValue("@audkenni", strAuðkenni);
            cmd.ExecuteNonQuery();
            MySqlConnection.Close();
            MySqlConnection.Dispose();
            cmd.Dispose();
        }

        /// <summary>
        /// Same one-to-three character suffix as setjaTímabilYfirSkjalaflokks, on the Ytri
        /// connection.
        /// </summary>
        public static void setjaTímabilYfirSkjalaflokksYtri(string strAuðkenni)
        {
            string strRegex = strAuðkenni.Replace("-", "\\-");
            strRegex = strRegex + @"\-[A-Z0-9]{1,3}$";
            string strSQL = @"UPDATE skráningar s, (SELECT CONCAT(min(left(s1.tímabil,4)),'-',max(right(s1.tímabil,4))) AS selected_value FROM skráningar s1 where s1.auðkenni REGEXP CONCAT('(', @regex, ')') and tímabil !='') as t2 SET s.tímabil = t2.selected_value where auðkenni = @audkenni ";
            MySqlConnection MySqlConnection = null;
            MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStrengYtri());
            MySqlConnection.Open();
            MySqlCommand cmd = new MySqlCommand("", MySqlConnection);

            cmd.CommandText = strSQL;
            cmd.Parameters.AddWithValue("@regex", strRegex);
            cmd.Parameters.AddWithValue("@audkenni", strAuðkenni);
            cmd.ExecuteNonQuery();
            MySqlConnection.Close();
            MySqlConnection.Dispose();
            cmd.Dispose();
        }

        /// <summary>
        /// Uses the same pattern and statement as setjaTímabilYfirSkjalaflokks, on the default
        /// connection.
        /// </summary>
        public static void setjaTímabilAfhendingar(string strAuðkenni)
        {
            string strRegex = strAuðkenni.Replace("-", "\\-");
            strRegex = strRegex + @"\-[A-Z0-9]{1,3}$";
            string strSQL = @"UPDATE skráningar s, (SELECT CONCAT(min(left(s1.tímabil,4)),'-',max(right(s1.tímabil,4))) AS selected_value FROM skráningar s1 where s1.auðkenni REGEXP CONCAT('(', @regex, ')') and tímabil !='') as t2 SET s.tímabil = t2.selected_value where auðkenni = @audkenni ";
            MySqlConnection MySqlConnection = null;
            MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStreng());
            MySqlConnection.Open();
            MySqlCommand cmd = new MySqlCommand("", MySqlConnection);

            cmd.CommandText = strSQL;
            cmd.Parameters.AddWithValue("@regex", strRegex);
            cmd.Parameters.AddWithValue("@audkenni", strAuðkenni);
            cmd.ExecuteNonQuery();
            MySqlConnection.Close();
            MySqlConnection.Dispose();
            cmd.Dispose();
        }

        /// <summary>
        /// Same as setjaTímabilAfhendingar, on the Ytri connection.
        /// </summary>
        public static void setjaTímabilAfhendingarYtri(string strAuðkenni)
        {
            string strRegex = strAuðkenni.Replace("-", "\\-");
            strRegex = strRegex + @"\-[A-Z0-9]{1,3}$";
            string strSQL = @"UPDATE skráningar s, (SELECT CONCAT(min(left(s1.tímabil,4)),'-',max(right(s1.tímabil,4))) AS selected_value FROM skráningar s1 where s1.auðkenni REGEXP CONCAT('(', @regex, ')') and tímabil !='') as t2 SET s.tímabil = t2.selected_value where auðkenni = @audkenni ";
            MySqlConnection MySqlConnection = null;
            MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStrengYtri());
            MySqlConnection.Open();
            MySqlCommand cmd = new MySqlCommand("", MySqlConnection);

            cmd.CommandText = strSQL;
            cmd.Parameters.AddWithValue("@regex", strRegex);
            cmd.Parameters.AddWithValue("@audkenni", strAuðkenni);
            cmd.ExecuteNonQuery();
            MySqlConnection.Close();
            MySqlConnection.Dispose();
            cmd.Dispose();
        }

        /// <summary>
        /// Replaces every occurrence of strOld with strNew in tilvist_afrita across all rows of
        /// `skráningar`, since there is no WHERE clause. It does this in both the default and the
        /// connStrVef databases. With strOld "abc", the value "x/abc/y" becomes "x/" + strNew +
        /// "/y".
        /// </summary>
        public static void breytaUmMyndServer(string strOld, string strNew)
        {
            MySqlConnection MySqlConnection = null;
            MySqlConnection MySqlConnection2 = null;
            MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStreng());
            MySqlConnection2 = new MySqlConnection(ClassLibrary.Properties.Settings.Default.connStrVef);


            MySqlConnection.Open();
            MySqlConnection2.Open();

            MySqlCommand cmd = new MySqlCommand("", MySqlConnection);
            MySqlCommand cmd2 = new MySqlCommand("", MySqlConnection2);


            cmd.CommandText = "update skráningar set tilvist_afrita = replace(tilvist_afrita, @old, @new)";
            cmd2.CommandText = "update skráningar set tilvist_afrita = replace(tilvist_afrita, @old, @new)";
            cmd.Parameters.AddWithValue("@old", strOld);
            cmd.Parameters.AddWithValue("@new", strNew);
            cmd2.Parameters.AddWithValue("@old", strOld);
            cmd2.Parameters.AddWithValue("@new", strNew);

            // The two databases are updated one after the other with no shared transaction. If the
            // second update fails, the first is already applied.
            cmd.ExecuteNonQuery();
            cmd2.ExecuteNonQuery();

            MySqlConnection.Close();
            MySqlConnection2.Close();

            MySqlConnection.Dispose();
            MySqlConnection2.Dispose();
            cmd.Dispose();
            cmd2.Dispose();
        }

        /// <summary>
        /// Same exact-match tímabil update as skráTímabil.
        /// </summary>
        public static void skráTímabilAfhendingarSkjalaflokkur(string strAuðkenni, string strTimabil)
        {
            MySqlConnection MySqlConnection = null;
            MySqlConnection = new MySqlConnection(cTenging.sækjaTengiStreng());
            MySqlConnection.Open();
            MySqlCommand cmd = new MySqlCommand("", MySqlConnection);

            cmd.CommandText = "update `skráningar` set tímabil = @timabil where `auðkenni` = @audkenni";
            cmd.Parameters.AddWithValue("@timabil", strTimabil);
            cmd.Parameters.AddWithValue("@audkenni", strAuðkenni);
            cmd.ExecuteNonQuery();
            MySqlConnection.Close();
            MySqlConnection.Dispose();
            cmd.Dispose();
        }
        /// <summary>
        /// Reads the column named by pEinindi for one auðkenni. Doubling backticks keeps the name a
        /// single quoted identifier. If no row matches, or the value is NULL, Convert.ToString
        /// returns an empty string; if several rows match, ExecuteScalar takes the first.
        /// </summary>
        public static string sækjaAfhendingTilbuin(string strAuðkenni, string pEinindi)
        {
            string strsql = string.Format("SELECT `{0}` FROM `skráningar` WHERE auðkenni= @audkenni", pEinindi.Replace("`", "``"));
            string strEinindi = Convert.ToString(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStreng(), strsql, new MySqlParameter("@audkenni", strAuðkenni)));
            return strEinindi;
        }

        /// <summary>
        /// Returns id, auðkenni and tilvist_afrita for rows whose tilvist_afrita contains strTexti.
        /// Copy gives a table detached from the DataSet that was filled.
        /// </summary>
        public static DataTable sækjaAfrit(string strTexti)
        {
            DataTable dt = new DataTable();
            string strsql = string.Empty;

            strsql = "SELECT id, auðkenni, tilvist_afrita FROM `skráningar` s where tilvist_afrita like CONCAT('%', @texti, '%');";
            dt = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strsql, new MySqlParameter("@texti", strTexti)).Tables[0].Copy();
            return dt;
        }

        /// <summary>
        /// Counts rows at level 'Örk' within the same exact-or-hyphen subtree used by the merkja
        /// methods. The table is schema-qualified as `geymsluskrá`.`skráningar`, and COUNT's long
        /// result is narrowed to int.
        /// </summary>
        public static int sækjaFjoldaArkaAfhendingar(string strAuðkenni)
        {
            int iFjoldi = 0;
            string strsql = string.Empty;

            strsql = "SELECT count(*) FROM `geymsluskrá`.`skráningar` s where (auðkenni = @audkenni or auðkenni like CONCAT(@audkenni, '-%')) and upplýsingastig = 'Örk';";
            iFjoldi = Convert.ToInt32(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStreng(), strsql, new MySqlParameter("@audkenni", strAuðkenni)));
            return iFjoldi;
        }

        /// <summary>
        /// Returns rows at level 'afhending' with tilbuin = 1 and dummy = 0, sorted by heiti and
        /// then afhendingar_tilfærslur descending. staðsetning is computed per row by the database
        /// function SF_fssv3. Format has no arguments and the SQL has no braces, so the text is
        /// used unchanged.
        /// </summary>
        public static DataTable sækjaAllarGeymsluskrarEinkvæmt(string strNotandi)
        {
            DataSet ds = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), string.Format("SELECT heiti as safn, auðkenni, 'Geymsluskrá' as skrá, tímabil, ID, afhendingar_tilfærslur as afharnr, SF_fssv3(a.id) as staðsetning,  skilyrði_aðgengi  FROM `skráningar` a where upplýsingastig = 'afhending' and tilbuin = 1 and dummy = 0  order by heiti, afhendingar_tilfærslur desc;"));
            DataTable dt = new DataTable();

            dt = ds.Tables[0];
            return dt;
        }
        /// <summary>
        /// Same query as sækjaAllarGeymsluskrarEinkvæmt, but it does not filter on dummy. It
        /// returns an empty skilyrði_aðgengi column so both tables have the same columns.
        /// </summary>
        public static DataTable sækjaAllarGeymsluskrarEinkvæmtLocalt()
        {
            DataSet ds = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), string.Format("SELECT heiti as safn, auðkenni, 'Geymsluskrá' as skrá, tímabil, ID, afhendingar_tilfærslur as afharnr, SF_fssv3(a.id) as staðsetning, '' as skilyrði_aðgengi  FROM `skráningar` a where upplýsingastig = 'afhending' and tilbuin = 1 order by heiti, afhendingar_tilfærslur desc;"));
            DataTable dt = new DataTable();

            dt = ds.Tables[0];
            return dt;
        }

        /// <summary>
        /// Lists 'Kassi' rows whose auðkenni starts with strAfhar, with no hyphen required, so
        /// "A-1" also reaches "A-10…". tekkad is returned as 'Já' for 1 and 'Nei' otherwise,
        /// including NULL.
        /// </summary>
        public static DataTable sækjaKassaAfhendingar(string strNotandi, string strAfhar)
        {
            DataSet ds = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengInnra(strNotandi), "SELECT heiti, auðkenni, tímabil, ID, athugasemdir_skjalavarðar as ath, skilyrði_aðgengi,  (SF_fssv3(s.id)) as staðsetning, if(tekkad = 1, 'Já', 'Nei') as tekkad FROM `skráningar` s where auðkenni like CONCAT(@afhar, '%') and Upplýsingastig = 'Kassi' order by auðkenni;", new MySqlParameter("@afhar", strAfhar));
            DataTable dt = new DataTable();

            dt = ds.Tables[0];
            return dt;
        }
        /// <summary>
        /// Lists rows under the strAfhar prefix except the four excluded levels. Rows whose
        /// Upplýsingastig is NULL are also left out, because != against NULL is never true in SQL.
        /// </summary>
        public static DataTable sækjaFlokkaAfhendingar(string strNotandi, string strAfhar)
        {
            DataSet ds = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengInnra(strNotandi), "SELECT heiti, upplýsingastig, auðkenni, tímabil, ID, athugasemdir_skjalavarðar as ath, SF_fssv3(s.id) as staðsetning FROM `skráningar` s where auðkenni like CONCAT(@afhar, '%') and Upplýsingastig != 'Yfirskjalaflokkur' and Upplýsingastig != 'Kassi' and Upplýsingastig != 'Örk' and Upplýsingastig != 'Skjal' order by auðkenni", new MySqlParameter("@afhar", strAfhar));
            DataTable dt = new DataTable();

            dt = ds.Tables[0];
            return dt;
        }

    }
}
