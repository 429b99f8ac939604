/*
 * Builds report tables from the archive registration database using MySQL queries run through
 * MySqlHelper or a MySqlConnection, with connection strings from cTenging or the settings. The
 * main method runs one grouped count query for the requested years and then pivots its rows into
 * one row per year, with a column for each information level. Other methods return year lists,
 * short-URL rows, folder-level export rows, copy work lists and category counts, or insert or
 * delete single rows. The methods share no state, and none needs another to run first.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace ClassLibrary
{
    public partial class cSkráning { 
        /// <summary>
/// sækja fjölda skráninga eftir árum og upplýsingastigi
/// </summary>
/// <param name="strArtal">ártal skráningar eða fleirri aðskilin með kommu</param>
/// <returns>gagnasafn, tafla</returns>
        public static DataTable sækjaFjoldiAr(string strArtal)
        {
                DataTable dtSkraning = new DataTable();
                DataColumn Ar = new DataColumn("ar");
                dtSkraning.Columns.Add(Ar);

                DataColumn Fjoldi = new DataColumn("fjoldi");
                Fjoldi.DataType = System.Type.GetType("System.Int32");
                dtSkraning.Columns.Add(Fjoldi);

                DataColumn Afhending = new DataColumn("Afhending");
                Afhending.DataType = System.Type.GetType("System.Int32");
                dtSkraning.Columns.Add(Afhending);

                DataColumn Yfirskjalaflokkur = new DataColumn("Yfirskjalaflokkur");
                Yfirskjalaflokkur.DataType = System.Type.GetType("System.Int32");
                dtSkraning.Columns.Add(Yfirskjalaflokkur);

                DataColumn Skjalaflokkur = new DataColumn("Skjalaflokkur");
                Skjalaflokkur.DataType = System.Type.GetType("System.Int32");
                dtSkraning.Columns.Add(Skjalaflokkur);

                DataColumn Kassi = new DataColumn("Kassi");
                Kassi.DataType = System.Type.GetType("System.Int32");
                dtSkraning.Columns.Add(Kassi);

                DataColumn Örk = new DataColumn("Örk");
                Örk.DataType = System.Type.GetType("System.Int32");
                dtSkraning.Columns.Add(Örk);

                DataColumn Skjal = new DataColumn("Skjal");
                Skjal.DataType = System.Type.GetType("System.Int32");
                dtSkraning.Columns.Add(Skjal);

                DataColumn FjoldiAlls = new DataColumn("fjoldiAlls");
                FjoldiAlls.DataType = System.Type.GetType("System.Int32");
                dtSkraning.Columns.Add(FjoldiAlls);

                // The year is read as the four characters starting at position 12 of auðkenni
                // (MySQL substring is 1-based). fjoldiAlls is a subquery over the whole table, so
                // it counts every registration whatever its year.
                string strSql = "SELECT count(*) as fjoldi, upplýsingastig, substring(auðkenni,12,4) as ar, (select count(*) from skráningar) as fjoldiAlls FROM `skráningar` s where ";
                // Each element is trimmed by Convert.ToInt32 and padded by "0000", so " 98"
                // becomes '0098'. For "2019,2020,2021" the WHERE clause becomes (year = '2019' or
                // year = '2020' or year = '2021'). A two-element input such as "2019, " gets no
                // parentheses: the " " element is skipped and only year = '2019' remains.
                string[] aArtöl = strArtal.Split(',');
                int iArtalID = 0;
                foreach (string strEittArtal in aArtöl)
                {
                    if (strEittArtal != " ")
                    {
                        int iArtal = Convert.ToInt32(strEittArtal);
                        string strArtalInteger = iArtal.ToString("0000");
                        if (iArtalID == 0)
                        {
                            if (aArtöl.Length == 2)
                            {
                                strSql += string.Format(" substring(auðkenni,12,4) = '{0}'", strArtalInteger.Trim());
                            }
                            else
                            {
                                strSql += string.Format(" (substring(auðkenni,12,4) = '{0}'", strArtalInteger.Trim());
                            }
                        }
                        else
                        {
                            strSql += string.Format(" or substring(auðkenni,12,4) = '{0}'", strArtalInteger.Trim());
                        }
                        iArtalID++;
                    }
                }
                if (aArtöl.Length != 2)
                {
                    strSql += ")";
                }
                // Results come sorted by year, newest first, so all rows for one year are
                // consecutive. The pivot below depends on this order.
                strSql += " group by substring(auðkenni,12,4), upplýsingastig order by substring(auðkenni,12,4) desc;";

                DataSet ds = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSql);

                DataTable dtnew = new DataTable();
                dtnew = ds.Tables[0];

                string nýttÁr = string.Empty;
                // A new output row is built only when the year changes. The other query rows for
                // that year are then read through Select, so each year appears only once.
                foreach (DataRow drFjoldi in dtnew.Rows)
                {
                    if (nýttÁr != drFjoldi["ar"].ToString())
                    {
                        DataRow dr = dtSkraning.NewRow();
                        nýttÁr = drFjoldi["ar"].ToString();
                        string strFilter = "ar = " + nýttÁr;
                        DataRow[] fjoldiRows = dtnew.Select(strFilter);
                        int iAfhending = 0;
                        int iYfirskjalaflokkur = 0;
                        int iSkjalaflokkur = 0;
                        int iKassi = 0;
                        int iÖrk = 0;
                        int iSkjal = 0;
                        // Only these six level names are counted. Rows for any other level are
                        // ignored, and a missing level stays 0.
                        foreach (DataRow drtest in fjoldiRows)
                        {
                            if (drtest["upplýsingastig"].ToString() == "Afhending")
                            {
                                iAfhending = Convert.ToInt32(drtest["fjoldi"]);
                            }
                            if (drtest["upplýsingastig"].ToString() == "Yfirskjalaflokkur")
                            {
                                iYfirskjalaflokkur = Convert.ToInt32(drtest["fjoldi"]);
                            }
                            if (drtest["upplýsingastig"].ToString() == "Skjalaflokkur")
                            {
                                iSkjalaflokkur = Convert.ToInt32(drtest["fjoldi"]);
                            }
                            if (drtest["upplýsingastig"].ToString() == "Kassi")
                            {
                                iKassi = Convert.ToInt32(drtest["fjoldi"]);
                            }
                            if (drtest["upplýsingastig"].ToString() == "Örk")
                            {
                                iÖrk = Convert.ToInt32(drtest["fjoldi"]);
                            }
                            if (drtest["upplýsingastig"].ToString() == "Skjal")
                            {
                                iSkjal = Convert.ToInt32(drtest["fjoldi"]);
                            }
                        }
                        dr["ar"] = drFjoldi["ar"];
                        dr["fjoldiAlls"] = drFjoldi["fjoldiAlls"];
                        dr["Afhending"] = iAfhending;
                        dr["Yfirskjalaflokkur"] = iYfirskjalaflokkur;
                        dr["Skjalaflokkur"] = iSkjalaflokkur;
                        dr["Kassi"] = iKassi;
                        dr["Örk"] = iÖrk;
                        dr["Skjal"] = iSkjal;
                        // fjoldi is recomputed as the sum of the six levels. For example,
                        // Afhending 2, Kassi 10 and Örk 40 give 52, and the query's own per-level
                        // count is discarded.
                        dr["fjoldi"] = iAfhending+iYfirskjalaflokkur+iSkjalaflokkur+iKassi+iÖrk+iSkjal;
                        dtSkraning.Rows.Add(dr);
                    }
                }

                return dtSkraning;
        
        }
/// <summary>
/// Sækja öll ár úr skráningum eða úr afhendingaskrá
/// </summary>
/// <param name="strNotandi"> hvaða grunni er verið að fá upplýsingar</param>
/// <param name="strTegund"> Vinnuskýrsla fyrir ár skráninga, annars afhendingaár</param>
        public static DataTable saekjaArtalSkráð(string strNotandi, string strTegund)
        {
            string strSql = string.Empty;
            if (strTegund == "Vinnuskýrsla")
            {
                strSql = string.Format("SELECT distinct year(dags_skráð) as ar FROM skráningar s order by ar;");
            }
            else
            {
                strSql = string.Format("SELECT distinct afhendingaar as ar FROM afhendingaskrá s order by ar desc;");
            }


            DataTable dtLeit = new DataTable();

            DataSet dsLeit = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengInnra(strNotandi), strSql);
            dtLeit = dsLeit.Tables[0];
            return dtLeit;
        }

        /// <summary>
        /// Returns every row of stytturl, using the connection string from sækjaTengiStrengYtri.
        /// </summary>
        public static DataTable saekjaStyttUrl()
        {
            string strSql = string.Empty;
            strSql = string.Format("SELECT * FROM stytturl s;");


            DataTable dtStyttUrl = new DataTable();

            DataSet dsStyttUrl = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengYtri(), strSql);
            dtStyttUrl = dsStyttUrl.Tables[0];
            return dtStyttUrl;
        }

        /// <summary>
        /// Opens its own connection from the connStrVef setting rather than cTenging. The using
        /// declarations dispose the command and connection when the method returns. Both values go
        /// in as parameters.
        /// </summary>
        public static void skraStyttUrl(string strId, string strInnihald)
        {

            using MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.connStrVef);
            conn.Open();

            using MySqlCommand cmd = new MySqlCommand(string.Empty, conn);
            cmd.Parameters.AddWithValue("@innihald", strInnihald);
            cmd.Parameters.AddWithValue("@id", strId);
            cmd.CommandText = "insert into styttUrl2 set innihald = @innihald, id=@id";
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns folder-level (örk) records at or under strAuðkenni, with the hyphen-separated
        /// identifier split into numbered segments. "ritskoðað" reads through the outer connection,
        /// and any other value through the default one.
        /// </summary>
        public static DataTable sækjaSafnExcell(string strAuðkenni, string strRitskoðun)
        {
            // substring_index(substring_index(x,'-',n),'-',-1) takes the nth hyphen segment: for
            // A-B-C-D-E-F-G-H-I, n=4 gives D. The category and parent-category names come from the
            // records whose identifiers are the first 7 and first 6 segments. The match is exact
            // or the identifier followed by '-', so X-1 does not pick up X-10.
            string strSQLSKrar = "SELECT heiti_skjalamyndara as Skjalamyndari, cast(substring_index(substring_index(auðkenni,'-',4 ),'-',-1) as unsigned) as Afhár, cast(substring_index(substring_index(auðkenni,'-',5 ),'-',-1) as unsigned) as Afhnr,substring_index(substring_index(auðkenni,'-', 7 ) ,'-',-1) as skjalaflokkur, cast(substring_index(substring_index(auðkenni,'-',8 ),'-',-1)as UNSIGNED) as kassanúmer,cast(substring_index(substring_index(auðkenni,'-',9 ),'-',-1)as UNSIGNED) as Örk, left(tímabil,4) AS fra_ar ,right(tímabil,4) as til_ar , yfirlit_innihald as Efni, (select heiti from skráningar where auðkenni = substring_index(s.auðkenni,'-',7)) heiti_skjalaflokks, (select heiti from skráningar where auðkenni = substring_index(s.auðkenni,'-',6)) heiti_yfirskjalaflokks, athugasemdir  FROM `geymsluskrá`.`skráningar` s where (auðkenni = @audkenni or auðkenni like concat(@audkenni, '-%')) and upplýsingastig = 'örk';";
            // A null identifier is sent as an empty string.
            MySqlParameter pAudkenni = new MySqlParameter("@audkenni", strAuðkenni ?? string.Empty);

            DataSet dsSkrar = new DataSet();
            if (strRitskoðun == "ritskoðað")
                {
                    dsSkrar = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengYtri(), strSQLSKrar, pAudkenni);                
                }
                else
                {
                    dsSkrar = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQLSKrar, pAudkenni);
                }
           

            // Copy detaches the table from the DataSet, so it can be renamed and returned on its
            // own.
            DataTable dtSkra = dsSkrar.Tables[0].Copy();
            dtSkra.TableName = "Skráningar";

            return dtSkra;
        }

        /// <summary>
        /// Lists afritun_xml rows for project iIDverk where birt is 0. mappa joins titill and
        /// auðkenni with '$'. skraarnafn wraps the last six hyphen segments in underscores, so
        /// a-b-c-d-e-f-g becomes _b-c-d-e-f-g_. The integer is written straight into the SQL text.
        /// </summary>
        public static DataTable sækjaVinnuskjalAfritun( int iIDverk)
        {
            string strSQLSKrar = string.Format("SELECT concat(titill, '$', auðkenni) as mappa, concat('_', substring_index(auðkenni,'-',-6), '_') as skraarnafn FROM `geymsluskrá`.afritun_xml a where verkefni = {0} and birt = 0;", iIDverk);
            
            DataSet dsSkrar = new DataSet();

            dsSkrar = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengYtri(), strSQLSKrar);

            DataTable dtSkra = dsSkrar.Tables[0].Copy();
            dtSkra.TableName = "Skráningar";

            return dtSkra;
        }


        /// <summary>
        /// Counts Skjalaflokkur-level records at or under strAuðkenni, grouped by heiti. The safn
        /// column repeats, on each row, the name and afhendingar_tilfærslur of the record that
        /// exactly matches strAuðkenni. MySQL concat gives NULL if either of those values is NULL.
        /// </summary>
        public static DataTable sækjaFjoldiKassaUndirSkjalaflokki(string strAuðkenni)
        {
            DataSet dsSkrar = new DataSet();

            dsSkrar = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), "SELECT (select concat(heiti, ' ', afhendingar_tilfærslur) as titill from skráningar where auðkenni = @audkenni) as safn, Heiti, auðkenni, count(*) as fjoldi FROM `skráningar` s where (auðkenni = @audkenni or auðkenni like concat(@audkenni, '-%')) and upplýsingastig = 'Skjalaflokkur'  group by heiti;", new MySqlParameter("@audkenni", strAuðkenni ?? string.Empty));

            DataTable dtSkra = dsSkrar.Tables[0].Copy();
            dtSkra.TableName = "Skráningar";
            
            return dtSkra;
        }
        /// <summary>
        /// Deletes the afritun_xml row with this id through the outer connection. Only an empty
        /// string is skipped, so any other value, null included, reaches the DELETE.
        /// </summary>
        public static void eyðaAfritun_xml(string strID)
        {
            if (strID != string.Empty)
            {
                string strSql;

                strSql = "Delete FROM afritun_xml  where id = @id;";

                MySqlHelper.ExecuteNonQuery(cTenging.sækjaTengiStrengYtri(), strSql, new MySqlParameter("@id", strID));               
            }
        }
    }
}
