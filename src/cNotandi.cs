using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace ClassLibrary
{
    /// <summary>
    /// Notandi kerfisins (tafla: notendur). Innskráningin sjálf er í forritinu sem kallar á safnið.
    /// </summary>
    public class cNotandi
    {
        /// <summary>
        /// innskráður notandi, forritið sem kallar á safnið setur hann
        /// </summary>
        public static cNotandi VirkurNotandi = null;

        public string Nafn = "";            // fullt nafn
        public int VörslustofnunID = 0;     // id vörslustofnunar notandans

        /// <summary>
        /// sækir notandann úr gagnagrunni
        /// </summary>
        /// <param name="strNotandanafn">notandanafn</param>
        public cNotandi(string strNotandanafn)
        {
            DataRow oRow = MySqlHelper.ExecuteDataRow(cTenging.sækjaTengiStrengYtri(), "SELECT * FROM `notendur` WHERE notendanafn=@notandi", new MySqlParameter("@notandi", strNotandanafn));
            if (oRow != null)
            {
                Nafn = Convert.ToString(oRow["nafn"]);
                VörslustofnunID = Convert.ToInt32(oRow["vörslustofnun"]);
            }
        }

        /// <summary>
        /// sækir nafn notanda
        /// </summary>
        /// <param name="strNotandi">notandanafn</param>
        /// <returns>nafn notandans</returns>
        public static string sækjaNotandanafn(string strNotandi)
        {
            return Convert.ToString(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengYtri(), "SELECT nafn FROM `notendur` WHERE notendanafn=@notandi", new MySqlParameter("@notandi", strNotandi)));
        }
    }
}
