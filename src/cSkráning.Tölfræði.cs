/*
 * Builds yearly statistics over the skráningar table, each method running one grouped MySQL count
 * query and reshaping its rows into a new DataTable of Int32 count columns. The queries return one
 * row per combination of year and upplýsingastig, with skilyrði_aðgengi added as a third key in
 * the first two methods. Each method walks these rows; when the grouping key changes, it uses
 * DataTable.Select to gather every row of that key and spreads their counts over named columns.
 * Every output row gets a fjoldi sum of its spread counts and a fjoldiAlls value counting all rows
 * of skráningar, whatever the year filter. The methods share no state, and each reads its
 * connection string from cTenging.sækjaTengiStreng.
 */
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data;
using System;

namespace ClassLibrary
{
    public partial class cSkráning
    {
        /// <summary>
        /// Returns one row per year and upplýsingastig, with the count for that level split by
        /// access condition: ekkert for an empty condition, then lög, ástand, varðveisla and
        /// samningur. The six flags pick which levels appear; a level whose flag is false gets no
        /// output row. Years are filtered by the year of dags_skráð, between strFraAr and strTilAr
        /// inclusive.
        /// </summary>
        public static DataTable sækjaFjoldiAdgangurStadaAr2(string strFraAr, string strTilAr, bool bAfhending, bool bYfir, bool bSkjalfl, bool bKassi, bool bOrk, bool bSkjal)
        {
            // Output shape: ar, the five per-condition counts, their sum in fjoldi, the table-wide
            // fjoldiAlls and the Upplýsingastig label of the row.
            DataTable dtUpplýsingar = new DataTable();
            DataColumn dc1 = new DataColumn("ar");
            dtUpplýsingar.Columns.Add(dc1);
            DataColumn dc2 = new DataColumn("fjoldi");
            dc2.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc2);
            DataColumn dc3 = new DataColumn("ekkert");
            dc3.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc3);
            DataColumn dc4 = new DataColumn("lög");
            dc4.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc4);
            DataColumn dc5 = new DataColumn("ástand");
            dc5.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc5);
            DataColumn dc6 = new DataColumn("varðveisla");
            dc6.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc6);
            DataColumn dc7 = new DataColumn("samningur");
            dc7.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc7);
            DataColumn dc8 = new DataColumn("fjoldiAlls");
            dc8.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc8);
            DataColumn dc9 = new DataColumn("Upplýsingastig");
            dc8.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc9);

            // One result row per distinct (year, upplýsingastig, skilyrði_aðgengi) triple, renamed
            // to fjoldi, aðgengi, upplýsingastig and ar. The subquery repeats the same whole-table
            // count on every row. The sort keeps all rows of one year and level next to each
            // other, which the group-change test below depends on.
            string strSQL = "SELECT count(*)  as fjoldi, `skilyrði_aðgengi` as aðgengi, upplýsingastig,  year(dags_skráð) as ar, (select count(*) from skráningar) as fjoldiAlls " +
                " FROM `skráningar` s where year(dags_skráð) between @fraAr and @tilAr " +
                " group by year(dags_skráð), upplýsingastig, skilyrði_aðgengi order by year(dags_skráð) desc, upplýsingastig;";

            // The year bounds go in as parameters, so the range is applied by the server and the
            // method only reshapes what comes back.
            DataSet ds = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@fraAr", strFraAr), new MySqlParameter("@tilAr", strTilAr));
            DataTable dt = new DataTable();
            dt = ds.Tables[0];
            // Key of the group last written. Both start empty, so the first result row always
            // opens a group, because ar comes from a year that passed the range filter.
            string strLast = string.Empty;
            string strLastAr = string.Empty;



            foreach (DataRow dr in dt.Rows)
            {

                // A new output row is built only when level or year differs from the previous row.
                // Since the query sorts by year and then level, each group is seen once; without
                // that order the same group would be emitted again further down.
                if (strLast != dr["Upplýsingastig"].ToString() || strLastAr != dr["ar"].ToString())
                {
                    DataRow drn = dtUpplýsingar.NewRow();

                    strLast = dr["Upplýsingastig"].ToString();
                    strLastAr = dr["ar"].ToString();

                    // Gathers all result rows of the current year and level, one per distinct
                    // aðgengi value, so the counters below see the whole group and not just the
                    // current row.
                    string strSkilyrði1 = string.Format("Upplýsingastig = '{0}' AND ar ='{1}'", strLast, strLastAr);
                    DataRow[] rs = dt.Select(strSkilyrði1);
                    // Counters reset per group; a condition with no matching row stays 0.
                    int ekkert = 0;
                    int log = 0;
                    int ástand = 0;
                    int varðveisla = 0;
                    int samningur = 0;

                    // Plain assignment, not addition, is enough: GROUP BY makes each (year, level,
                    // aðgengi) unique, so each counter is set at most once per group. Only the
                    // flag of the current level can matter here, since every row in rs shares that
                    // level. Aðgengi values outside the five handled strings are not counted
                    // anywhere.
                    foreach (DataRow r in rs)
                    {

                        // A database NULL in aðgengi also lands here, because DBNull.ToString
                        // returns an empty string.
                        if ((r["aðgengi"].ToString() == "" && r["upplýsingastig"].ToString() == "Afhending") && bAfhending)
                        {
                            ekkert = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "" && r["upplýsingastig"].ToString() == "Yfirskjalaflokkur") && bYfir)
                        {
                            ekkert = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "" && r["upplýsingastig"].ToString() == "Skjalaflokkur") && bSkjalfl)
                        {
                            ekkert = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "" && r["upplýsingastig"].ToString() == "Kassi") && bKassi)
                        {
                            ekkert = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "" && r["upplýsingastig"].ToString() == "Örk") && bOrk)
                        {
                            ekkert = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "" && r["upplýsingastig"].ToString() == "Skjal") && bSkjal)
                        {
                            ekkert = Convert.ToInt32(r["fjoldi"]);
                        }

                        // Each block pairs one condition text with one level and its flag; all six
                        // levels of a condition write the same counter, so a change to a condition
                        // label has to be made in six places.
                        if ((r["aðgengi"].ToString() == "Vegna laga" && r["upplýsingastig"].ToString() == "Afhending") && bAfhending)
                        {
                            log = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna laga" && r["upplýsingastig"].ToString() == "Yfirskjalaflokkur") && bYfir)
                        {
                            log = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna laga" && r["upplýsingastig"].ToString() == "Skjalaflokkur") && bSkjalfl)
                        {
                            log = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna laga" && r["upplýsingastig"].ToString() == "Kassi") && bKassi)
                        {
                            log = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna laga" && r["upplýsingastig"].ToString() == "Örk") && bOrk)
                        {
                            log = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna laga" && r["upplýsingastig"].ToString() == "Skjal") && bSkjal)
                        {
                            log = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna samnings" && r["upplýsingastig"].ToString() == "Afhending") && bAfhending)
                        {
                            samningur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna samnings" && r["upplýsingastig"].ToString() == "Yfirskjalaflokkur") && bYfir)
                        {
                            samningur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna samnings" && r["upplýsingastig"].ToString() == "Skjalaflokkur") && bSkjalfl)
                        {
                            samningur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna samnings" && r["upplýsingastig"].ToString() == "Kassi") && bKassi)
                        {
                            samningur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna samnings" && r["upplýsingastig"].ToString() == "Örk") && bOrk)
                        {
                            samningur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna samnings" && r["upplýsingastig"].ToString() == "Skjal") && bSkjal)
                        {
                            samningur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna ástands" && r["upplýsingastig"].ToString() == "Afhending") && bAfhending)
                        {
                            ástand = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna ástands" && r["upplýsingastig"].ToString() == "Yfirskjalaflokkur") && bYfir)
                        {
                            ástand = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna ástands" && r["upplýsingastig"].ToString() == "Skjalaflokkur") && bSkjalfl)
                        {
                            ástand = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna ástands" && r["upplýsingastig"].ToString() == "Kassi") && bKassi)
                        {
                            ástand = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna ástands" && r["upplýsingastig"].ToString() == "Örk") && bOrk)
                        {
                            ástand = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna ástands" && r["upplýsingastig"].ToString() == "Skjal") && bSkjal)
                        {
                            ástand = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && r["upplýsingastig"].ToString() == "Afhending") && bAfhending)
                        {
                            varðveisla = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && r["upplýsingastig"].ToString() == "Yfirskjalaflokkur") && bYfir)
                        {
                            varðveisla = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && r["upplýsingastig"].ToString() == "Skjalaflokkur") && bSkjalfl)
                        {
                            varðveisla = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && r["upplýsingastig"].ToString() == "Kassi") && bKassi)
                        {
                            varðveisla = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && r["upplýsingastig"].ToString() == "Örk") && bOrk)
                        {
                            varðveisla = Convert.ToInt32(r["fjoldi"]);
                        }

                        if ((r["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && r["upplýsingastig"].ToString() == "Skjal") && bSkjal)
                        {
                            varðveisla = Convert.ToInt32(r["fjoldi"]);
                        }
                    }

                    // Drops the group unless its level is one of the six known names and its flag
                    // is set. An unknown level, or a known level with a false flag, is skipped,
                    // although the counters were computed.
                    if ((bAfhending && strLast == "Afhending") || (bYfir && strLast == "Yfirskjalaflokkur") || (bSkjalfl && strLast == "Skjalaflokkur") || (bKassi && strLast == "Kassi") || (bOrk && strLast == "Örk") || (bSkjal && strLast == "Skjal"))
                    {

                        drn["Upplýsingastig"] = strLast;
                        // ar is taken from the current result row, which shares its year with
                        // every row in rs.
                        drn["ar"] = dr["ar"];
                        drn["ekkert"] = ekkert;
                        drn["lög"] = log;
                        drn["ástand"] = ástand;
                        drn["varðveisla"] = varðveisla;
                        drn["samningur"] = samningur;

                        // fjoldiAlls counts all of skráningar, so it does not shrink with the year
                        // range or the flags.
                        drn["fjoldiAlls"] = dr["fjoldiAlls"];
                        // Sum of the five handled conditions. Example: Kassi in 2019 with 3 rows
                        // without a condition and 2 under Vegna laga, and bKassi true, gives
                        // ekkert 3, lög 2 and fjoldi 5.
                        drn["fjoldi"] = ekkert + log + ástand + varðveisla + samningur;
                        dtUpplýsingar.Rows.Add(drn);

                    }
                }
            }
            return dtUpplýsingar;
        }

        /// <summary>
        /// Returns one row per year and access condition, with the count for that condition split
        /// over the six upplýsingastig columns, for years of dags_skráð between strFraAr and
        /// strTilAr inclusive. This is the transpose of sækjaFjoldiAdgangurStadaAr2: there the row
        /// key holds the level and the columns the conditions, here the row key holds the condition
        /// and the columns the levels.
        /// </summary>
        public static DataTable sækjaFjoldiAdgangurStadaAr(string strFraAr, string strTilAr)
        {
            // Output shape: ar, the six level counts, their sum in fjoldi, fjoldiAlls and the
            // condition text in skilyrði_aðgengi.
            DataTable dtUpplýsingar = new DataTable();
            DataColumn dc1 = new DataColumn("ar");
            dtUpplýsingar.Columns.Add(dc1);
            DataColumn dc2 = new DataColumn("fjoldi");
            dc2.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc2);
            DataColumn dc3 = new DataColumn("Afhending");
            dc3.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc3);
            DataColumn dc4 = new DataColumn("Yfirskjalaflokkur");
            dc4.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc4);
            DataColumn dc5 = new DataColumn("Skjalaflokkur");
            dc5.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc5);
            DataColumn dc6 = new DataColumn("Kassi");
            dc6.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc6);
            DataColumn dc7 = new DataColumn("Örk");
            dc7.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc7);
            DataColumn dc8 = new DataColumn("Skjal");
            dc8.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc8);
            DataColumn dc9 = new DataColumn("fjoldiAlls");
            dc9.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc9);

            DataColumn dc10 = new DataColumn("skilyrði_aðgengi");
            dc9.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc10);


            // Same counts as the query above, but sorted by year and then aðgengi, so rows sharing
            // a year and condition are contiguous for the group-change test below.
            string strSQL = "SELECT count(*)  as fjoldi, `skilyrði_aðgengi` as aðgengi, upplýsingastig,  year(dags_skráð) as ar, (select count(*) from skráningar) as fjoldiAlls " +
                " FROM `skráningar` s where year(dags_skráð) between @fraAr and @tilAr" +
                " group by year(dags_skráð), skilyrði_aðgengi, upplýsingastig order by year(dags_skráð) desc, skilyrði_aðgengi;";

            DataSet ds = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@fraAr", strFraAr), new MySqlParameter("@tilAr", strTilAr));
            DataTable dt = new DataTable();
            dt = ds.Tables[0];
            // strLast starts at a value unlike any condition text handled below, so an empty
            // aðgengi on the first row still differs from it. strLastAr starts empty and also
            // forces the first row to open a group.
            string strLast = "jamm og jæja";
            string strLastAr = string.Empty;



            foreach (DataRow dr in dt.Rows)
            {

                // Opens a group when condition or year changes; the sort order makes each (year,
                // aðgengi) pair appear as one contiguous run.
                if (strLast != dr["aðgengi"].ToString() || strLastAr != dr["ar"].ToString())
                {
                    DataRow drn = dtUpplýsingar.NewRow();

                    strLast = dr["aðgengi"].ToString();
                    strLastAr = dr["ar"].ToString();

                    // All result rows for the current condition and year, one per level present.
                    // The condition text is placed inside quotes in the filter expression.
                    string strSkilyrði = string.Format("aðgengi = '{0}' AND ar ='{1}'", strLast, strLastAr);
                    DataRow[] rs = dt.Select(strSkilyrði);
                    int iAfhending = 0;
                    int iYfirskjalaflokkur = 0;
                    int iSkjalaflokkur = 0;
                    int iKassi = 0;
                    int iÖrk = 0;
                    int iSkjal = 0;


                    // Within a group the condition is fixed, so each level counter is set at most
                    // once. All five condition texts map to the same level counter; the condition
                    // only decides whether a row is counted at all. A group whose condition is
                    // none of the five still produces an output row, with every level at 0.
                    foreach (DataRow r in rs)
                    {

                        // A NULL aðgengi reads as an empty string through DBNull.ToString and is
                        // treated like the empty condition.
                        if (r["aðgengi"].ToString() == "" && r["upplýsingastig"].ToString() == "Afhending")
                        {
                            iAfhending = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "" && r["upplýsingastig"].ToString() == "Yfirskjalaflokkur")
                        {
                            iYfirskjalaflokkur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "" && r["upplýsingastig"].ToString() == "Skjalaflokkur")
                        {
                            iSkjalaflokkur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "" && r["upplýsingastig"].ToString() == "Kassi")
                        {
                            iKassi = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "" && r["upplýsingastig"].ToString() == "Örk")
                        {
                            iÖrk = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "" && r["upplýsingastig"].ToString() == "Skjal")
                        {
                            iSkjal = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna laga" && r["upplýsingastig"].ToString() == "Afhending")
                        {
                            iAfhending = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna laga" && r["upplýsingastig"].ToString() == "Yfirskjalaflokkur")
                        {
                            iYfirskjalaflokkur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna laga" && r["upplýsingastig"].ToString() == "Skjalaflokkur")
                        {
                            iSkjalaflokkur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna laga" && r["upplýsingastig"].ToString() == "Kassi")
                        {
                            iKassi = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna laga" && r["upplýsingastig"].ToString() == "Örk")
                        {
                            iÖrk = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna laga" && r["upplýsingastig"].ToString() == "Skjal")
                        {
                            iSkjal = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna samnings" && r["upplýsingastig"].ToString() == "Afhending")
                        {
                            iAfhending = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna samnings" && r["upplýsingastig"].ToString() == "Yfirskjalaflokkur")
                        {
                            iYfirskjalaflokkur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna samnings" && r["upplýsingastig"].ToString() == "Skjalaflokkur")
                        {
                            iSkjalaflokkur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna samnings" && r["upplýsingastig"].ToString() == "Kassi")
                        {
                            iKassi = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna samnings" && r["upplýsingastig"].ToString() == "Örk")
                        {
                            iÖrk = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna samnings" && r["upplýsingastig"].ToString() == "Skjal")
                        {
                            iSkjal = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna ástands" && r["upplýsingastig"].ToString() == "Afhending")
                        {
                            iAfhending = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna ástands" && r["upplýsingastig"].ToString() == "Yfirskjalaflokkur")
                        {
                            iYfirskjalaflokkur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna ástands" && r["upplýsingastig"].ToString() == "Skjalaflokkur")
                        {
                            iSkjalaflokkur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna ástands" && r["upplýsingastig"].ToString() == "Kassi")
                        {
                            iKassi = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna ástands" && r["upplýsingastig"].ToString() == "Örk")
                        {
                            iÖrk = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna ástands" && r["upplýsingastig"].ToString() == "Skjal")
                        {
                            iSkjal = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && r["upplýsingastig"].ToString() == "Afhending")
                        {
                            iAfhending = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && r["upplýsingastig"].ToString() == "Yfirskjalaflokkur")
                        {
                            iYfirskjalaflokkur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && r["upplýsingastig"].ToString() == "Skjalaflokkur")
                        {
                            iSkjalaflokkur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && r["upplýsingastig"].ToString() == "Kassi")
                        {
                            iKassi = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && r["upplýsingastig"].ToString() == "Örk")
                        {
                            iÖrk = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && r["upplýsingastig"].ToString() == "Skjal")
                        {
                            iSkjal = Convert.ToInt32(r["fjoldi"]);
                        }


                    }

                    // The condition text identifies the row; the empty condition is written as an
                    // empty string.
                    drn["skilyrði_aðgengi"] = strLast;
                    drn["ar"] = dr["ar"];
                    drn["fjoldiAlls"] = dr["fjoldiAlls"];
                    drn["Afhending"] = iAfhending;
                    drn["Yfirskjalaflokkur"] = iYfirskjalaflokkur;
                    drn["Skjalaflokkur"] = iSkjalaflokkur;
                    drn["Kassi"] = iKassi;
                    drn["Örk"] = iÖrk;
                    drn["Skjal"] = iSkjal;

                    // Example: Vegna laga in 2020 with Skjal 4 and Örk 1 gives fjoldi 5, the other
                    // level columns 0.
                    drn["fjoldi"] = iAfhending + iYfirskjalaflokkur + iSkjalaflokkur + iKassi + iÖrk + iSkjal;
                    dtUpplýsingar.Rows.Add(drn);

                }

            }
            return dtUpplýsingar;
        }

        /// <summary>
        /// Returns one row per year, with counts split over the six upplýsingastig columns.
        /// strArtal lists the years, separated by commas. Unlike the range-based methods, the years
        /// need not be consecutive: each one becomes its own equality test on year(dags_skráð).
        /// </summary>
        public static DataTable sækjaFjoldiStadaAr(string strArtal)
        {
            //
            //Úttakstafla
            //
            DataTable dtUpplýsingar = new DataTable();
            DataColumn dc1 = new DataColumn("ar");
            dtUpplýsingar.Columns.Add(dc1);
            DataColumn dc2 = new DataColumn("fjoldi");
            dc2.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc2);
            DataColumn dc3 = new DataColumn("Afhending");
            dc3.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc3);
            DataColumn dc4 = new DataColumn("Yfirskjalaflokkur");
            dc4.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc4);
            DataColumn dc5 = new DataColumn("Skjalaflokkur");
            dc5.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc5);
            DataColumn dc6 = new DataColumn("Kassi");
            dc6.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc6);
            DataColumn dc7 = new DataColumn("Örk");
            dc7.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc7);
            DataColumn dc8 = new DataColumn("Skjal");
            dc8.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc8);
            DataColumn dc9 = new DataColumn("fjoldiAlls");
            dc9.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc9);


            //
            //Sjálfvirk strengjasmíð fyrir ár sem notandi velur
            //
            string strSQL = "SELECT count(*) as fjoldi, upplýsingastig, year(dags_skráð) as ar, (select count(*) from skráningar) as fjoldiAlls " +
                "FROM `skráningar` s where ";
            // Splits the list as given. The branches below are built around a trailing comma, for
            // example "2018, 2019, " splits into "2018", " 2019" and " ".
            string[] strSkipting = strArtal.Split(',');
            int iTeljari = 0;
            List<MySqlParameter> lParametrar = new List<MySqlParameter>();

            foreach (string strArtalFyrir in strSkipting)
            {
                // Skips an entry that is exactly one space, such as the one after a trailing
                // comma. An empty entry or one with more spaces still gets a parameter. At least
                // one entry must pass here, or the where clause is left with no condition.
                if (strArtalFyrir != " ")
                {
                    // Parameter names follow the counter of years added (@ar0, @ar1, ...), so
                    // skipped entries leave no gap in the numbering.
                    string strNafn = "@ar" + iTeljari;
                    // Only the first accepted year opens the condition; later ones join it with
                    // or.
                    if (iTeljari == 0)
                    {
                        // A split length of 2 is taken as one year plus the trailing part, so the
                        // single test is written without brackets. Example: "2019, " gives "2019"
                        // and " ", producing year(dags_skráð) = @ar0.
                        if (strSkipting.Length == 2)
                        {
                            strSQL += string.Format(" year(dags_skráð) = {0}", strNafn);
                        }
                        else
                        {
                            // For any other length the tests are wrapped in brackets. Example:
                            // "2018, 2019, " gives (year(dags_skráð) = @ar0 or year(dags_skráð) =
                            // @ar1).
                            strSQL += string.Format(" (year(dags_skráð) = {0}", strNafn);
                        }
                    }
                    else
                    {
                        strSQL += string.Format(" or year(dags_skráð) = {0}", strNafn);
                    }
                    // Values go in as parameters, trimmed of the space that follows each comma;
                    // only the generated names are written into the SQL text.
                    lParametrar.Add(new MySqlParameter(strNafn, strArtalFyrir.Trim()));
                    iTeljari++;
                }
            }
            // Closes the bracket under the same length test that opened it, so the two stay
            // paired.
            if (strSkipting.Length != 2)
            {
                strSQL += ")";
            }
            // Sorting by year keeps each year's level rows contiguous for the grouping loop below.
            strSQL += " group by year(dags_skráð), upplýsingastig order by year(dags_skráð) desc;";

            // The parameter list is passed as an array, its length matching the names added to the
            // SQL.
            DataSet ds = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, lParametrar.ToArray());
            DataTable dt = new DataTable();
            dt = ds.Tables[0];
            string strLast = string.Empty;

            //
            //Umbreyta fyrirspurn í töflu
            //
            foreach(DataRow dr in dt.Rows)
            {
                // The year alone is the grouping key here; the sort makes each year one contiguous
                // run.
                if(strLast != dr["ar"].ToString())
                {
                    DataRow drn = dtUpplýsingar.NewRow();

                    strLast = dr["ar"].ToString();
                    // The year is put into the filter without quotes, compared as a number against
                    // ar.
                    string strSkilyrði = "ar = " + strLast;
                    DataRow[] rs = dt.Select(strSkilyrði);
                    int iAfhending = 0;
                    int iYfirskjalaflokkur = 0;
                    int iSkjalaflokkur = 0;
                    int iKassi = 0;
                    int iÖrk = 0;
                    int iSkjal = 0;


                    // GROUP BY makes each (year, level) unique, so each counter is set at most
                    // once. Levels outside the six names are ignored and do not reach fjoldi.
                    foreach (DataRow r in rs)
                    {

                        if (r["upplýsingastig"].ToString() == "Afhending")
                        {
                            iAfhending = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["upplýsingastig"].ToString() == "Yfirskjalaflokkur")
                        {
                            iYfirskjalaflokkur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["upplýsingastig"].ToString() == "Skjalaflokkur")
                        {
                            iSkjalaflokkur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["upplýsingastig"].ToString() == "Kassi")                        {
                            iKassi = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["upplýsingastig"].ToString() == "Örk")
                        {
                            iÖrk = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["upplýsingastig"].ToString() == "Skjal")
                        {
                            iSkjal = Convert.ToInt32(r["fjoldi"]);
                        }

                    }

                    drn["ar"] = dr["ar"];
                    drn["fjoldiAlls"] = dr["fjoldiAlls"];
                    drn["Afhending"] = iAfhending;
                    drn["Yfirskjalaflokkur"] = iYfirskjalaflokkur;
                    drn["Skjalaflokkur"] = iSkjalaflokkur;
                    drn["Kassi"] = iKassi;
                    drn["Örk"] = iÖrk;
                    drn["Skjal"] = iSkjal;

                    // Example: 2019 with Afhending 1, Kassi 10 and Skjal 25 gives fjoldi 36;
                    // fjoldiAlls still counts the whole table.
                    drn["fjoldi"] = iAfhending + iYfirskjalaflokkur + iSkjalaflokkur + iKassi + iÖrk + iSkjal;
                    dtUpplýsingar.Rows.Add(drn);

                }
                     
            }
            return dtUpplýsingar;
        }

        /// <summary>
        /// Returns one row per year, with counts split over the six upplýsingastig columns. The
        /// year is not taken from dags_skráð: it is the four characters of auðkenni starting at
        /// position 12, limited to the range strFraAr to strTilAr.
        /// </summary>
        public static DataTable sækjaFjoldiAr(string strFraAr, string strTilAr)
        {
            //
            //Úttakstafla
            //
            DataTable dtUpplýsingar = new DataTable();
            DataColumn dc1 = new DataColumn("ar");
            dtUpplýsingar.Columns.Add(dc1);
            DataColumn dc2 = new DataColumn("fjoldi");
            dc2.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc2);
            DataColumn dc3 = new DataColumn("Afhending");
            dc3.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc3);
            DataColumn dc4 = new DataColumn("Yfirskjalaflokkur");
            dc4.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc4);
            DataColumn dc5 = new DataColumn("Skjalaflokkur");
            dc5.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc5);
            DataColumn dc6 = new DataColumn("Kassi");
            dc6.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc6);
            DataColumn dc7 = new DataColumn("Örk");
            dc7.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc7);
            DataColumn dc8 = new DataColumn("Skjal");
            dc8.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc8);
            DataColumn dc9 = new DataColumn("fjoldiAlls");
            dc9.DataType = System.Type.GetType("System.Int32");
            dtUpplýsingar.Columns.Add(dc9);

            // MySQL substring is 1-based, so this reads characters 12 through 15 of auðkenni. The
            // extracted year is a string compared with string parameters, so the range works by
            // character order; for four-digit values such as '2015' to '2020' this matches numeric
            // order. The same expression is repeated in the where, group by and order by clauses,
            // and all four must change together.
            string strSQL = "SELECT count(*) as fjoldi, upplýsingastig, substring(auðkenni,12,4) as ar, (select count(*) from skráningar) as fjoldiAlls " +
                "FROM `skráningar` s where substring(auðkenni,12,4) between @fraAr and @tilAr group by substring(auðkenni,12,4), upplýsingastig order by substring(auðkenni,12,4) desc;";

            // Bounds are passed as parameters, like the range in the first two methods.
            DataSet ds = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, new MySqlParameter("@fraAr", strFraAr), new MySqlParameter("@tilAr", strTilAr));
            DataTable dt = new DataTable();
            dt = ds.Tables[0];
            string strLast = string.Empty;

            foreach(DataRow dr in dt.Rows)
            {
                // Groups by the extracted year; the descending sort keeps each year's rows
                // together.
                if(strLast != dr["ar"].ToString())
                {
                    DataRow drn = dtUpplýsingar.NewRow();

                    strLast = dr["ar"].ToString();
                    // The year text is written into the filter unquoted and compared against the
                    // string column ar.
                    string strSkilyrði = "ar = " + strLast;
                    DataRow[] rs = dt.Select(strSkilyrði);
                    int iAfhending = 0;
                    int iYfirskjalaflokkur = 0;
                    int iSkjalaflokkur = 0;
                    int iKassi = 0;
                    int iÖrk = 0;
                    int iSkjal = 0;


                    // Each level appears at most once per year after GROUP BY, so assignment
                    // suffices; unknown levels are left out of fjoldi.
                    foreach (DataRow r in rs)
                    {

                        if (r["upplýsingastig"].ToString() == "Afhending")
                        {
                            iAfhending = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["upplýsingastig"].ToString() == "Yfirskjalaflokkur")
                        {
                            iYfirskjalaflokkur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["upplýsingastig"].ToString() == "Skjalaflokkur")
                        {
                            iSkjalaflokkur = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["upplýsingastig"].ToString() == "Kassi")
                        {
                            iKassi = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["upplýsingastig"].ToString() == "Örk")
                        {
                            iÖrk = Convert.ToInt32(r["fjoldi"]);
                        }

                        if (r["upplýsingastig"].ToString() == "Skjal")
                        {
                            iSkjal = Convert.ToInt32(r["fjoldi"]);
                        }

                    }
                    // ar keeps the extracted four-character text as returned by the query.
                    drn["ar"] = dr["ar"];
                    drn["fjoldiAlls"] = dr["fjoldiAlls"];
                    drn["Afhending"] = iAfhending;
                    drn["Yfirskjalaflokkur"] = iYfirskjalaflokkur;
                    drn["Skjalaflokkur"] = iSkjalaflokkur;
                    drn["Kassi"] = iKassi;
                    drn["Örk"] = iÖrk;
                    drn["Skjal"] = iSkjal;

                    // Sum of the six level counts for the year, for example Skjalaflokkur 2 plus
                    // Skjal 8 gives 10.
                    drn["fjoldi"] = iAfhending + iYfirskjalaflokkur + iSkjalaflokkur + iKassi + iÖrk + iSkjal;
                    dtUpplýsingar.Rows.Add(drn);

                }
            }
            return dtUpplýsingar;
        }

    }
}
