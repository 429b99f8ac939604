using MySql.Data.MySqlClient;

namespace ClassLibrary
{
    /// <summary>
    /// Tengistrengir við gagnagrunna Geymsluskrár, úr stillingum (Properties.Settings)
    /// </summary>
    public class cTenging
    {
        /// <summary>
        /// tengistrengur aðalkerfisins
        /// </summary>
        public static string sækjaTengiStreng()
        {
            return Properties.Settings.Default.connStr;
        }

        /// <summary>
        /// tengistrengur ytra kerfisins
        /// </summary>
        public static string sækjaTengiStrengYtri()
        {
            return Properties.Settings.Default.connStrYtri;
        }

        /// <summary>
        /// tengistrengur innra kerfisins
        /// </summary>
        /// <param name="strNotandi">gagnagrunnurinn sem lesið er úr</param>
        public static string sækjaTengiStrengInnra(string strNotandi)
        {
            MySqlConnectionStringBuilder oTengistrengur = new MySqlConnectionStringBuilder(Properties.Settings.Default.connStrInnri);
            oTengistrengur.Database = strNotandi;
            return oTengistrengur.ConnectionString;
        }
    }
}
