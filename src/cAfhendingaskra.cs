using System;
using MySql.Data.MySqlClient;

namespace ClassLibrary
{
    /// <summary>
    /// Afhendingaskrá (tafla: afhendingaskrá)
    /// </summary>
    public class cAfhendingaskra
    {
        /// <summary>
        /// Sækir eitt svið úr afhendingaskrá
        /// </summary>
        /// <param name="id">id færslu</param>
        /// <param name="pEinindi">heiti dálks</param>
        /// <returns>gildið sem strengur</returns>
        public static string sækjaEinindi(int id, string pEinindi)
        {
            string strSQL = string.Format("SELECT `{0}` FROM `afhendingaskrá` WHERE id={1}", (pEinindi ?? "").Replace("`", "``"), id);
            return Convert.ToString(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStreng(), strSQL));
        }
    }
}
