/*
 * Loads one skjalamyndarar row by integer id into an object, and deletes or inserts rows of
 * afhendingar_skjalamyndara that link an afhending's auðkenni to a skjalamyndari and a
 * vörslustofnun. Every query uses the sækjaTengiStrengYtri connection string, and the static
 * methods share no state with instances.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace ClassLibrary
{
    /// <summary>
    /// Skjalamyndari (tafla: skjalamyndarar)
    /// </summary>
    public class cSkjalamyndari
    {
        /// <summary>
        /// This field is set only by the constructor, so a value of 0 means no row was loaded.
        /// </summary>
        private int m_iID = 0;
        public string Auðkenni = "";        // auðkenni skjalamyndara, t.d. ABC
        public string Heiti = "";           // heiti skjalamyndara

        /// <summary>
        /// sækir skjalamyndarann úr gagnagrunni
        /// </summary>
        /// <param name="iID">id skjalamyndara</param>
        public cSkjalamyndari(int iID)
        {
            DataRow oRow = MySqlHelper.ExecuteDataRow(cTenging.sækjaTengiStrengYtri(), string.Format("SELECT * FROM `skjalamyndarar` WHERE id={0}", iID));
            // When no row matches the id, the ID stays 0 and both strings stay empty.
            if (oRow != null)
            {
                m_iID = Convert.ToInt32(oRow["id"]);
                Auðkenni = Convert.ToString(oRow["auðkenni"]);
                Heiti = Convert.ToString(oRow["heiti"]);
            }
        }

        /// <summary>
        /// id skjalamyndara
        /// </summary>
        public int ID
        {
            get { return m_iID; }
        }

        /// <summary>
        /// eyðir skráningu afhendingar á skjalamyndara
        /// </summary>
        /// <param name="strAuðkenniAfhendingar">auðkenni afhendingar</param>
        public static void eydaTilvistAfhendingar(string strAuðkenniAfhendingar)
        {
            // This removes every link row for that afhending, whatever skjalamyndari or
            // vörslustofnun it names.
            MySqlHelper.ExecuteNonQuery(cTenging.sækjaTengiStrengYtri(), "DELETE FROM `afhendingar_skjalamyndara` where afhending=@audkenni", new MySqlParameter("@audkenni", strAuðkenniAfhendingar));
        }

        /// <summary>
        /// skráir afhendingu á skjalamyndara og vörslustofnun
        /// </summary>
        public static void vistaTilvistAfhendingSkjalamyndara(string strAuðkenni, int iSkjalamyndari, int iVörslustofnun, string strNafn, DateTime dtm)
        {
            // This adds one row holding the registering user's name and dtm as given; the time is
            // not read from the clock here.
            MySqlHelper.ExecuteNonQuery(cTenging.sækjaTengiStrengYtri(), "INSERT INTO `afhendingar_skjalamyndara` SET afhending=@audkenni, skjalamyndari=@skjalamyndari, `vörslustofnun`=@vorslustofnun, `hver_skráði`=@nafn, `dags_skráð`=@dags",
                new MySqlParameter("@audkenni", strAuðkenni), new MySqlParameter("@skjalamyndari", iSkjalamyndari), new MySqlParameter("@vorslustofnun", iVörslustofnun),
                new MySqlParameter("@nafn", strNafn), new MySqlParameter("@dags", dtm));
        }
    }
}
