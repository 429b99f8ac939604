/*
 * Builds per-year access-restriction reports from the MySQL table skráningar, one row per year and
 * record level, with counts split by access condition. Both methods follow the same path. Each
 * first builds an output DataTable of the same shape and runs one grouped count query through
 * MySqlHelper.ExecuteDataset, with the connection string from cTenging.sækjaTengiStreng(). It then
 * walks the sorted result so each (year, level) pair is handled once, and uses DataTable.Select to
 * gather that pair's rows into five counters. A row is emitted only when the level's flag argument
 * is true. The methods differ only in where the year comes from: characters of auðkenni within a
 * text range, or YEAR(dags_skráð) matched against a comma-separated list. No state is shared
 * between calls.
 */
using MySql.Data.MySqlClient;
using MySql.Data.Types;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace ClassLibrary
{
    public partial class cSkráning
    {
        /// <summary>
        /// Uppfært: 31.07.2014
        /// Skil: datatable
        /// Virkni: Sækir sundurliðaðan fjölda skráninga eftir útilokunargildum fyrir tilgreint ártalsbil, háð breyttum.
        /// Athugasemd: arið sem þetta er birt er búið til úr auðkenni.
        /// Notuð eftirfarandi töflur: skráning, 
        /// </summary>
        public static DataTable sækjaFjoldiAdgangurAr(String strFraAr , String strTilAr, Boolean bAfhending, Boolean bYfir, Boolean bSkjalfl, Boolean bKassi, Boolean bOrk, Boolean bSkjal)
        {
            //Tilbúna gagnatafla sem skilað er frá vinnsluskilum
            DataTable dtb = new DataTable();
            // Output schema: "ar" and "Upplýsingastig" keep DataColumn's default string type and
            // the other seven columns are Int32; sækjaFjoldiAdgangurStadaAr2 builds the same nine
            // columns in the same order, so both reports have one shape.
            DataColumn dtc = new DataColumn("ar");
            
            dtb.Columns.Add(dtc);
            dtc = new DataColumn("fjoldi");
            dtc.DataType = System.Type.GetType("System.Int32");
            dtb.Columns.Add(dtc);
            dtc = new DataColumn("ekkert");
            dtc.DataType = System.Type.GetType("System.Int32");
            dtb.Columns.Add(dtc);
            dtc = new DataColumn("lög");
            dtc.DataType = System.Type.GetType("System.Int32");
            dtb.Columns.Add(dtc);
            dtc = new DataColumn("ástand");
            dtc.DataType = System.Type.GetType("System.Int32");
            dtb.Columns.Add(dtc);
            dtc = new DataColumn("varðveisla");
            dtc.DataType = System.Type.GetType("System.Int32");
            dtb.Columns.Add(dtc);
            dtc = new DataColumn("samningur");
            dtc.DataType = System.Type.GetType("System.Int32");
            dtb.Columns.Add(dtc);
            dtc = new DataColumn("fjoldiAlls");
            dtc.DataType = System.Type.GetType("System.Int32");
            dtb.Columns.Add(dtc);
            dtc = new DataColumn("Upplýsingastig");
            dtb.Columns.Add(dtc);

            //sækja fjölda eftir ári, upplýsingastigi og aðgengi

            string strSQL = "SELECT count(*)  as fjoldi, `skilyrði_aðgengi` as aðgengi, upplýsingastig, substring(auðkenni,12,4) as ar, (select count(*) from skráningar) as fjoldiAlls "
                               + " FROM `skráningar` s where substring(auðkenni,12,4) between @fraAr and @tilAr "
                               + " group by substring(auðkenni,12,4), upplýsingastig, skilyrði_aðgengi order by substring(auðkenni,12,4) desc, upplýsingastig;";

            // The year is substring(auðkenni,12,4), the characters at positions 12 to 15 counted
            // from 1, so BETWEEN compares text: with '2010' and '2012', a slice of '2011' is
            // inside. A null bound is sent as an empty string, and as a lower bound that admits
            // every slice up to the upper one. fjoldiAlls is an unfiltered subquery over the whole
            // table, so every row carries the same total.
            DataSet dts = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL,
                new MySqlParameter("@fraAr", strFraAr ?? string.Empty),
                new MySqlParameter("@tilAr", strTilAr ?? string.Empty));
            // The single SELECT yields one result set, which is Tables[0].
            DataTable dta = new DataTable(); 
            dta = dts.Tables[0];

            //bý til frumlas í skilagagnatöfluna
            String strUpplMynd = string.Empty;
            String strSkilgildi = "bla";
            String strArid = string.Empty;
            //fór hér í loop og fylli upp úr gagnatöflu þar til model kemur aftur að sama röðunarsviði eða hefur tekist að fylla inn í "dummy" línu
            foreach (DataRow drw in dta.Rows)
            {
                // The query orders by year and then level, so the rows of one (year, level) pair
                // (one per access value) are adjacent. This test is therefore true only at a
                // pair's first row, and each pair is processed once; its other rows are reached
                // through the Select below. The SQL alias is lower-case upplýsingastig, and
                // DataRow lookup by name falls back to a case-insensitive match, so both spellings
                // reach the same column.
                if (strUpplMynd != drw["Upplýsingastig"].ToString() || strArid != drw["ar"].ToString())
                {
                    //tilbúin ný lína, tilbúin til innlestrar gagna
                    DataRow drn = dtb.NewRow();

                    //Upplýsingamyndagildið
                    strUpplMynd = drw["Upplýsingastig"].ToString();
                    // Both the level and the year are tracked because one level can end one year
                    // and begin the next. For example, "Skjal" as the only level in 2013 and in
                    // 2012 would otherwise merge into a single group.
                    strArid = drw["ar"].ToString();

                    //Upplýsingamyndagildið sem kallað er eftir, gagnatafla
                    strSkilgildi = drw["aðgengi"].ToString();

                    //arið
                    String strAr = drw["ar"].ToString();

                    // Collects every access-condition row of the current pair from the query
                    // result. The level and year are placed inside single quotes in the filter
                    // text.
                    string strSQLSelect = string.Format("Upplýsingastig = '{0}' AND ar ='{1}'", strUpplMynd, strAr);
                    DataRow[] rows = dta.Select(strSQLSelect);

                    // The counters restart at zero for each pair. A row whose access value is not
                    // one of the five recognised texts sets no counter, so its count appears in no
                    // column and not in fjoldi.
                    int intEkkert = 0;
                    int intLog = 0;
                    int intSamningur = 0;
                    int intAstand = 0;
                    int intVardvsj = 0;

                        // Every row here has the level held in strUpplMynd, so within each block
                        // of six tests only the one for that level can match, and only when its
                        // flag is set. The access text then picks the counter. A NULL condition
                        // comes back as DBNull, whose ToString is empty, so it counts as ekkert
                        // just like an empty string. Each match assigns the row's count rather
                        // than adding to it.
                        foreach (DataRow row in rows)
                        {
                            // Empty access condition feeds ekkert.
                            if ((row["aðgengi"].ToString() == "" && row["upplýsingastig"].ToString() == "Afhending") && bAfhending)
                            { intEkkert = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "" && row["upplýsingastig"].ToString() == "Yfirskjalaflokkur") && bYfir)
                            { intEkkert = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "" && row["upplýsingastig"].ToString() == "Skjalaflokkur") && bSkjalfl)
                            { intEkkert = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "" && row["upplýsingastig"].ToString() == "Kassi") && bKassi)
                            { intEkkert = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "" && row["upplýsingastig"].ToString() == "Örk") && bOrk)
                            { intEkkert = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "" && row["upplýsingastig"].ToString() == "Skjal") && bSkjal)
                            { intEkkert = Convert.ToInt32(row["fjoldi"]); }

                            // "Vegna laga" feeds the lög column.
                            if ((row["aðgengi"].ToString() == "Vegna laga" && row["upplýsingastig"].ToString() == "Afhending") && bAfhending)
                            { intLog = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna laga" && row["upplýsingastig"].ToString() == "Yfirskjalaflokkur") && bYfir)
                            { intLog = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna laga" && row["upplýsingastig"].ToString() == "Skjalaflokkur") && bSkjalfl)
                            { intLog = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna laga" && row["upplýsingastig"].ToString() == "Kassi") && bKassi)
                            { intLog = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna laga" && row["upplýsingastig"].ToString() == "Örk") && bOrk)
                            { intLog = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna laga" && row["upplýsingastig"].ToString() == "Skjal") && bSkjal)
                            { intLog = Convert.ToInt32(row["fjoldi"]); }

                            // "Vegna samnings" feeds the samningur column.
                            if ((row["aðgengi"].ToString() == "Vegna samnings" && row["upplýsingastig"].ToString() == "Afhending") && bAfhending)
                            { intSamningur = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna samnings" && row["upplýsingastig"].ToString() == "Yfirskjalaflokkur") && bYfir)
                            { intSamningur = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna samnings" && row["upplýsingastig"].ToString() == "Skjalaflokkur") && bSkjalfl)
                            { intSamningur = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna samnings" && row["upplýsingastig"].ToString() == "Kassi") && bKassi)
                            { intSamningur = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna samnings" && row["upplýsingastig"].ToString() == "Örk") && bOrk)
                            { intSamningur = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna samnings" && row["upplýsingastig"].ToString() == "Skjal") && bSkjal)
                            { intSamningur = Convert.ToInt32(row["fjoldi"]); }

                            // "Vegna ástands" feeds the ástand column.
                            if ((row["aðgengi"].ToString() == "Vegna ástands" && row["upplýsingastig"].ToString() == "Afhending") && bAfhending)
                            { intAstand = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna ástands" && row["upplýsingastig"].ToString() == "Yfirskjalaflokkur") && bYfir)
                            { intAstand = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna ástands" && row["upplýsingastig"].ToString() == "Skjalaflokkur") && bSkjalfl)
                            { intAstand = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna ástands" && row["upplýsingastig"].ToString() == "Kassi") && bKassi)
                            { intAstand = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna ástands" && row["upplýsingastig"].ToString() == "Örk") && bOrk)
                            { intAstand = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna ástands" && row["upplýsingastig"].ToString() == "Skjal") && bSkjal)
                            { intAstand = Convert.ToInt32(row["fjoldi"]); }

                            // "Vegna varðveislusjónarmiða" feeds the varðveisla column.
                            if ((row["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && row["upplýsingastig"].ToString() == "Afhending") && bAfhending)
                            { intVardvsj = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && row["upplýsingastig"].ToString() == "Yfirskjalaflokkur") && bYfir)
                            { intVardvsj = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && row["upplýsingastig"].ToString() == "Skjalaflokkur") && bSkjalfl)
                            { intVardvsj = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && row["upplýsingastig"].ToString() == "Kassi") && bKassi)
                            { intVardvsj = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && row["upplýsingastig"].ToString() == "Örk") && bOrk)
                            { intVardvsj = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && row["upplýsingastig"].ToString() == "Skjal") && bSkjal)
                            { intVardvsj = Convert.ToInt32(row["fjoldi"]); }

                        }

                        // A row is written only when the pair's level is one of the six known
                        // names and its flag is true; other levels, or levels whose flag is false,
                        // leave no row, so the result can be empty. A selected pair whose rows
                        // matched no counter still yields a row, with all counts 0.
                        if (((bAfhending && strUpplMynd =="Afhending") || (bYfir && strUpplMynd == "Yfirskjalaflokkur") || (bSkjalfl && strUpplMynd == "Skjalaflokkur") || (bKassi && strUpplMynd == "Kassi") || (bOrk && strUpplMynd == "Örk") || (bSkjal && strUpplMynd == "Skjal")))
                        {
                            drn["Upplýsingastig"] = strUpplMynd;
                            // The year value goes into the string-typed ar column.
                            drn["ar"] = drw["ar"];
                            drn["ekkert"] = intEkkert;
                            drn["lög"] = intLog;
                            drn["ástand"] = intAstand;
                            drn["varðveisla"] = intVardvsj;
                            drn["samningur"] = intSamningur ;
                            drn["fjoldiAlls"] = drw["fjoldiAlls"];
                            // fjoldi is the sum of the five counters, not the pair's full row
                            // count. For example, 4 ekkert + 2 lög + 1 samningur gives 7, and rows
                            // with unrecognised access values are not included. fjoldiAlls is
                            // copied from the current row and is the whole-table count.
                            drn["fjoldi"] = intEkkert + intLog + intAstand + intVardvsj + intSamningur;

                            // NewRow only creates a detached row, so a pair that fails the gate
                            // above leaves nothing behind; Add is what places the row in the
                            // table.
                            dtb.Rows.Add(drn); //Skýrslugrunnslínan innsett á tafla
                                             
                             
                        }

                }
                
            }
            // Rows appear in query order: year descending, then level ascending.
            return dtb;
        }

        /// <summary>
        /// Uppfært: 25.08.2014
        /// Skil: datatable
        /// Virkni: Sækir sundurliðaðan fjölda skráninga eftir útilokunargildum fyrir tilgreind ártöl (eitt eða fleiri), háð breyttum.
        /// Athugasemd: arið sem þetta er birt er búið til úr dags skráð.
        /// Notuð eftirfarandi töflur: skráning, 
        /// </summary>
        public static DataTable sækjaFjoldiAdgangurStadaAr2(String strArtal, Boolean bAfhending, Boolean bYfir, Boolean bSkjalfl, Boolean bKassi, Boolean bOrk, Boolean bSkjal)
        {
            //Tilbúna gagnatafla sem skilað er frá vinnsluskilum
            DataTable dtb = new DataTable();
            // Same nine-column schema as sækjaFjoldiAdgangurAr: ar and Upplýsingastig as strings,
            // the counts as Int32.
            DataColumn dtc = new DataColumn("ar");
            
            dtb.Columns.Add(dtc);
            dtc = new DataColumn("fjoldi");
            dtc.DataType = System.Type.GetType("System.Int32");
            dtb.Columns.Add(dtc);
            dtc = new DataColumn("ekkert");
            dtc.DataType = System.Type.GetType("System.Int32");
            dtb.Columns.Add(dtc);
            dtc = new DataColumn("lög");
            dtc.DataType = System.Type.GetType("System.Int32");
            dtb.Columns.Add(dtc);
            dtc = new DataColumn("ástand");
            dtc.DataType = System.Type.GetType("System.Int32");
            dtb.Columns.Add(dtc);
            dtc = new DataColumn("varðveisla");
            dtc.DataType = System.Type.GetType("System.Int32");
            dtb.Columns.Add(dtc);
            dtc = new DataColumn("samningur");
            dtc.DataType = System.Type.GetType("System.Int32");
            dtb.Columns.Add(dtc);
            dtc = new DataColumn("fjoldiAlls");
            dtc.DataType = System.Type.GetType("System.Int32");
            dtb.Columns.Add(dtc);
            dtc = new DataColumn("Upplýsingastig");
            dtb.Columns.Add(dtc);

            // The base SELECT ends with "where " and the year conditions are appended below. Here
            // the year is YEAR(dags_skráð), the registration date, instead of a slice of auðkenni.
            // fjoldiAlls again counts the whole table without the year filter.
            string strSQL = string.Format(
                "SELECT count(*)  as fjoldi, `skilyrði_aðgengi` as aðgengi, upplýsingastig,  year(dags_skráð) as ar, (select count(*) from skráningar) as fjoldiAlls "
                + " FROM `skráningar` s where "
                );

            // Holds one parameter per kept year, named @ar0, @ar1 and so on, in the same order as
            // the placeholders appended to strSQL.
            List<MySqlParameter> lstParam = new List<MySqlParameter>();
            // Split keeps surrounding spaces, so "2012, 2013" gives "2012" and " 2013"; they are
            // trimmed before binding. A null strArtal throws NullReferenceException here.
            String[] arrArtal = strArtal.Split(',');
            int i = 0;
            foreach (String strLina in arrArtal)
            {
                // Only an item that is exactly one space is skipped, as after a trailing ", ". An
                // empty item, as from "2012,", is kept and becomes a condition with an empty
                // value.
                if (strLina != " ")
                {
                    // i counts only kept items, so the first kept item opens the clause and the
                    // parameter names stay contiguous even when a skipped item comes first.
                    if (i == 0)
                    {
                        //bæta við upphafi sql kóða í skref 1
                        if (arrArtal.Length == 2)
                        {
                            // With exactly two split items no parenthesis is used. For example,
                            // "2012, " gives where year(dags_skráð) = @ar0, and "2012,2013" gives
                            // the two conditions joined by or.
                            strSQL += String.Format(" year(dags_skráð) = @ar{0}", i); 
                        }
                        else
                        {
                            // For any other split count the OR list opens a parenthesis, which is
                            // closed after the loop.
                            strSQL += String.Format(" (year(dags_skráð) = @ar{0}", i);      
                        }
                        
                    }
                    else
                    {
                        //Bæta við sql kóða
                        strSQL += String.Format(" or year(dags_skráð) = @ar{0}", i);   

                    }
                    // The value is trimmed, so " 2013" is bound as "2013".
                    lstParam.Add(new MySqlParameter("@ar" + i, strLina.Trim()));
                    i++;
                }
            }

            // Uses the same raw split count as the opening test, so a parenthesis is closed
            // exactly when one was opened. For example, "2011,2012,2013" gives (year(dags_skráð) =
            // @ar0 or year(dags_skráð) = @ar1 or year(dags_skráð) = @ar2). Since the WHERE clause
            // has no other condition, the result is the same with or without it.
            if (arrArtal.Length != 2)
            {
                //bæta við ")" í lokin á sql kóða
                strSQL += ")";
            }

            // Ordering by year and then level keeps each (year, level) pair's rows adjacent, which
            // the change test in the loop depends on.
            strSQL += " group by year(dags_skráð), upplýsingastig, skilyrði_aðgengi order by year(dags_skráð) desc, upplýsingastig;";
            

            // The collected parameters are passed in one array, one for each @arN placeholder in
            // the text.
            DataSet dts = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStreng(), strSQL, lstParam.ToArray());
            
            // The single SELECT yields one result set, which is Tables[0].
            DataTable dta = new DataTable();
            dta = dts.Tables[0];

            //bý til frumlas í skilagagnatöfluna
            String strUpplMynd = string.Empty;
            String strSkilgildi = "bla";
            String strArid = string.Empty;
            //fór hér í loop og fylli upp úr gagnatöflu þar til model kemur aftur að sama röðunarsviði eða hefur tekist að fylla inn í "dummy" línu
            foreach (DataRow drw in dta.Rows)
            {
                // Same group walk as in sækjaFjoldiAdgangurAr: true only at the first row of each
                // (year, level) pair, because the rows are sorted by year and then level.
                if (strUpplMynd != drw["Upplýsingastig"].ToString() || strArid != drw["ar"].ToString())
                {
                    //tilbúin ný lína, tilbúin til innlestrar gagna
                    DataRow drn = dtb.NewRow();

                    //Upplýsingamyndagildið
                    strUpplMynd = drw["Upplýsingastig"].ToString();
                    // Tracking the year as well as the level keeps two years apart when both
                    // contain only the same level.
                    strArid = drw["ar"].ToString();

                    //Upplýsingamyndagildið sem kallað er eftir, gagnatafla
                    strSkilgildi = drw["aðgengi"].ToString();

                    //arið
                    String strAr = drw["ar"].ToString();

                    // Collects every access-condition row for the current level and year from the
                    // query result.
                    string strSQLSelect = string.Format("Upplýsingastig = '{0}' AND ar ='{1}'", strUpplMynd, strAr);
                    DataRow[] rows = dta.Select(strSQLSelect);

                    // The counters restart for each pair; access values outside the five
                    // recognised texts count nowhere, not even in fjoldi.
                    int intEkkert = 0;
                    int intLog = 0;
                    int intSamningur = 0;
                    int intAstand = 0;
                    int intVardvsj = 0;

                        // As in the first method, only tests for the pair's own level can match,
                        // and the access text picks the counter. DBNull from a NULL condition
                        // reads as empty and counts as ekkert, and each match assigns the count
                        // rather than adding it.
                        foreach (DataRow row in rows)
                        {
                            // Empty access condition feeds ekkert.
                            if ((row["aðgengi"].ToString() == "" && row["upplýsingastig"].ToString() == "Afhending") && bAfhending)
                            { intEkkert = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "" && row["upplýsingastig"].ToString() == "Yfirskjalaflokkur") && bYfir)
                            { intEkkert = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "" && row["upplýsingastig"].ToString() == "Skjalaflokkur") && bSkjalfl)
                            { intEkkert = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "" && row["upplýsingastig"].ToString() == "Kassi") && bKassi)
                            { intEkkert = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "" && row["upplýsingastig"].ToString() == "Örk") && bOrk)
                            { intEkkert = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "" && row["upplýsingastig"].ToString() == "Skjal") && bSkjal)
                            { intEkkert = Convert.ToInt32(row["fjoldi"]); }

                            // "Vegna laga" feeds the lög column.
                            if ((row["aðgengi"].ToString() == "Vegna laga" && row["upplýsingastig"].ToString() == "Afhending") && bAfhending)
                            { intLog = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna laga" && row["upplýsingastig"].ToString() == "Yfirskjalaflokkur") && bYfir)
                            { intLog = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna laga" && row["upplýsingastig"].ToString() == "Skjalaflokkur") && bSkjalfl)
                            { intLog = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna laga" && row["upplýsingastig"].ToString() == "Kassi") && bKassi)
                            { intLog = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna laga" && row["upplýsingastig"].ToString() == "Örk") && bOrk)
                            { intLog = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna laga" && row["upplýsingastig"].ToString() == "Skjal") && bSkjal)
                            { intLog = Convert.ToInt32(row["fjoldi"]); }

                            // "Vegna samnings" feeds the samningur column.
                            if ((row["aðgengi"].ToString() == "Vegna samnings" && row["upplýsingastig"].ToString() == "Afhending") && bAfhending)
                            { intSamningur = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna samnings" && row["upplýsingastig"].ToString() == "Yfirskjalaflokkur") && bYfir)
                            { intSamningur = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna samnings" && row["upplýsingastig"].ToString() == "Skjalaflokkur") && bSkjalfl)
                            { intSamningur = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna samnings" && row["upplýsingastig"].ToString() == "Kassi") && bKassi)
                            { intSamningur = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna samnings" && row["upplýsingastig"].ToString() == "Örk") && bOrk)
                            { intSamningur = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna samnings" && row["upplýsingastig"].ToString() == "Skjal") && bSkjal)
                            { intSamningur = Convert.ToInt32(row["fjoldi"]); }

                            // "Vegna ástands" feeds the ástand column.
                            if ((row["aðgengi"].ToString() == "Vegna ástands" && row["upplýsingastig"].ToString() == "Afhending") && bAfhending)
                            { intAstand = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna ástands" && row["upplýsingastig"].ToString() == "Yfirskjalaflokkur") && bYfir)
                            { intAstand = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna ástands" && row["upplýsingastig"].ToString() == "Skjalaflokkur") && bSkjalfl)
                            { intAstand = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna ástands" && row["upplýsingastig"].ToString() == "Kassi") && bKassi)
                            { intAstand = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna ástands" && row["upplýsingastig"].ToString() == "Örk") && bOrk)
                            { intAstand = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna ástands" && row["upplýsingastig"].ToString() == "Skjal") && bSkjal)
                            { intAstand = Convert.ToInt32(row["fjoldi"]); }

                            // "Vegna varðveislusjónarmiða" feeds the varðveisla column.
                            if ((row["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && row["upplýsingastig"].ToString() == "Afhending") && bAfhending)
                            { intVardvsj = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && row["upplýsingastig"].ToString() == "Yfirskjalaflokkur") && bYfir)
                            { intVardvsj = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && row["upplýsingastig"].ToString() == "Skjalaflokkur") && bSkjalfl)
                            { intVardvsj = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && row["upplýsingastig"].ToString() == "Kassi") && bKassi)
                            { intVardvsj = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && row["upplýsingastig"].ToString() == "Örk") && bOrk)
                            { intVardvsj = Convert.ToInt32(row["fjoldi"]); }

                            if ((row["aðgengi"].ToString() == "Vegna varðveislusjónarmiða" && row["upplýsingastig"].ToString() == "Skjal") && bSkjal)
                            { intVardvsj = Convert.ToInt32(row["fjoldi"]); }

                        }

                        // Only a known level whose flag is true produces a row; all other pairs
                        // are dropped, and a pair whose rows matched no counter still gives a row
                        // of zeros.
                        if (((bAfhending && strUpplMynd == "Afhending") || (bYfir && strUpplMynd == "Yfirskjalaflokkur") || (bSkjalfl && strUpplMynd == "Skjalaflokkur") || (bKassi && strUpplMynd == "Kassi") || (bOrk && strUpplMynd == "Örk") || (bSkjal && strUpplMynd == "Skjal")))
                        {
                            drn["Upplýsingastig"] = strUpplMynd;
                            drn["ar"] = drw["ar"];
                            drn["ekkert"] = intEkkert;
                            drn["lög"] = intLog;
                            drn["ástand"] = intAstand;
                            drn["varðveisla"] = intVardvsj;
                            drn["samningur"] = intSamningur;
                            drn["fjoldiAlls"] = drw["fjoldiAlls"];
                            // fjoldi is the sum of the five counters, for example 3 + 0 + 1 + 0 +
                            // 2 = 6, and may be smaller than the pair's full count. fjoldiAlls is
                            // the unfiltered table total.
                            drn["fjoldi"] = intEkkert + intLog + intAstand + intVardvsj + intSamningur;

                            // Only rows that pass the gate are attached to the result; NewRow
                            // alone does not add one.
                            dtb.Rows.Add(drn); //Skýrslugrunnslínan innsett á tafla

                        }

                }

            }
            // The result is ordered by year descending and then by level, and is empty when no
            // selected level had rows in the chosen years.
            return dtb;
        }
    }
}
