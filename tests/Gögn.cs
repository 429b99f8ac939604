/*
 * Shared base for the test classes: its constructor reloads settings, finds db/demo.sql by walking
 * up from the output folder, runs it on both the main and web databases and sets the static active
 * user, so every test starts from the same data. Parallel runs are off because all tests share one
 * server and each constructor overwrites it.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClassLibrary.Tests
{
    /// <summary>
    /// Hleður db/demo.sql aftur í báða gagnagrunnana fyrir hvert próf (einn sameiginlegur þjónn)
    /// </summary>
    public abstract class Gögn
    {
        protected const string Afhending = "IS-HAH-ABC-2014-12";
        protected const string Grunnur = "geymsluskrá";

        protected Gögn()
        {
            // Undoes in-memory setting changes, such as a test pointing connStr at the web
            // database, before the next test uses them.
            Properties.Settings.Default.Reload();
            string strSýni = File.ReadAllText(Path.Combine(Rót(), "db", "demo.sql"));
            MySqlHelper.ExecuteNonQuery(cTenging.sækjaTengiStreng(), strSýni);
            MySqlHelper.ExecuteNonQuery(Properties.Settings.Default.connStrVef, strSýni);
            cNotandi.VirkurNotandi = new cNotandi("jon");
        }

        private static string Rót()
        {
            string strMappa = AppContext.BaseDirectory;
            // If no ancestor folder has the file, GetDirectoryName reaches null and Path.Combine
            // throws.
            while (!File.Exists(Path.Combine(strMappa, "db", "demo.sql")))
                strMappa = Path.GetDirectoryName(strMappa);
            return strMappa;
        }

        /// <summary>
        /// eitt gildi úr aðalgrunninum (eða vefgrunninum)
        /// </summary>
        protected static string Gildi(string strSQL, bool bVefur = false)
        {
            // A missing row and a NULL value both come back as an empty string.
            return Convert.ToString(MySqlHelper.ExecuteScalar(bVefur ? Properties.Settings.Default.connStrVef : cTenging.sækjaTengiStreng(), strSQL));
        }

        /// <summary>
        /// gildi eins dálks í öllum línum töflu, aðskilin með kommu
        /// </summary>
        protected static string Dálkur(DataTable dt, string strDálkur = "id")
        {
            return string.Join(",", dt.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[strDálkur])));
        }

        protected static void Keyra(string strSQL, bool bVefur = false)
        {
            MySqlHelper.ExecuteNonQuery(bVefur ? Properties.Settings.Default.connStrVef : cTenging.sækjaTengiStreng(), strSQL);
        }
    }
}
