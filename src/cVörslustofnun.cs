using System;
using System.Data;
using MySql.Data.MySqlClient;
using System.Text.RegularExpressions;

namespace ClassLibrary
{
	/// <summary>
	/// Klasi fyrir varðveislustofnanir (tafla: vörslustofnanir)
	/// </summary>
	public class cVörslustofnun
	{
		// breytur tengdar töflusviðum
		private int m_iID = 0;						// auto_increment
		public string Auðkenni = "";				// ISDIAH Heimilisfang 1.1. Auðkenni 
		public string OpinbertHeiti = "";			// ISDIAH Heimilisfang 1.2.1 Formlegt opinbert heiti	
		public string ErlentHeiti = "";				// ISDIAH Heimilisfang 1.2.1 Orðrétt eða samhljóða erlent heiti
		public string AnnaðHeiti = "";				// ISDIAH Heimilisfang 1.2.2 Opinbert heiti 	
		public string Tegund = "Héraðsskjalasafn";	// ISDIAH Heimilisfang 1.3 Tegund stofnunar
		private DataTable m_dtbTegund = null;		// GLUGGI: Tegund stofnunar
		public string Aðsetur = "";					// ISDIAH Kynning 2.2 Varðveislustaðir
		public string Samskiptaleiðir = "";			// ISDIAH Kynning 2.1 Aðild og samskiptaupplýsingar 1/3
		public string Samskiptaaðilar = "";			// ISDIAH Kynning 2.1 Aðild og samskiptaupplýsingar 2/3 og 3/3
		public string SagaStofnunar = "";			// ISAAR(CPF) Lýsing 2.9.1 Saga
		public string LandfræðilegtSamhengi = "";	// ISAAR(CPF) Samhengi 1.0 Staðhættir
		public string Stjórnsýsluheimildir = "";	// ISAAR(CPF) Samhengi 2.0 Heimildir (heiti laga)
		public string StjórnsýslulegStaða = "";		// ISAAR(CPF) Samhengi 3.2 Tengslaupplýsingar um stofnanasögu
		public string Varðveislustefna = "";		// "Almennar upplýsingar" flipi: ISDIAH Söfn 3.1.2
		public string Byggingar = "";				// "Almennar upplýsingar" flipi: ISDIAH Söfn 3.1.3 og 3.1.4
		public string Skjalaforði = "";				// "Almennar upplýsingar" flipi: ISDIAH Söfn 3.1.5 og 3.1.7
		public string Útgáfur = "";					// ISDIAH Söfn 3.1.8
		public string Opnunartímar = "";			// ISDIAH Þjónusta og tómstundir 4.1.2
		public string Aðgangsforsendur = "";		// ISDIAH Þjónusta og tómstundir 4.2 og 4.5
		public string Aðgengi = "";					// ISDIAH Þjónusta og tómstundir 4.3
		public string Rannsóknarþjónusta = "";		// ISDIAH Þjónusta og tómstundir 4.1.3
		public string Afritunarþjónusta = "";		// ISDIAH Þjónusta og tómstundir 4.1.4
		public string Almenningssvæði = "";			// ISDIAH Þjónusta og tómstundir 4.1.5
		public string LýsandiAuðkenni = "";			// ISDIAH Heimilisfang 8.1.1 Stofnanaauðkenni stofnanaskrár
		public string EinkennandiHeiti = "";		// ISDIAH Heimilisfang 8.1.2 Stofnun
		public string ReglurNotaðar = "";			// ISDIAH Heimilisfang 8.1.5 Málsskráningarreglur
		public string Skráningarstaða = "Drög að lýsingu";			// ISDIAH Heimilisfang 8.1.6 Staða lýsingar
		private DataTable m_dtbSkráningarstaða = null;		// GLUGGI: Skráningarstaða lýsingar
		public string Nákvæmnisstig = "Lágmarks skráning";			// ISDIAH Heimilisfang 8.1.6 Skráningarstig
		private DataTable m_dtbNákvæmnisstig = null;		// GLUGGI: Nákvæmnisstig lýsingar
		public string Dagsetningar = "";			// ISDIAH Heimilisfang 8.1.7 Gerð stofnanalýsingar
		public string TungumalLetur = "";			// ISDIAH Heimilisfang 8.1.3 Tungumál og letur
		public string Heimildir = "";				// ISDIAH Heimilisfang 8.1.8 Heimildir
		public string Athugasemdir = "";			// athugasemdadálkur
		private string m_strHverSkráði = "";		// notandanafn sem skráði
		private DateTime m_dtmDagsSkráð = DateTime.MinValue;		// dagsetning skráningar
		private string m_strHverBreytti = "";		// notandanafn sem breytti síðast
		private DateTime m_dtmDagsBreytt = DateTime.MinValue;		// dagsetning síðustu breytingar
		private DataTable m_dtbDálkaComment = null;         // geymir COMMENT frá MySQL fyrir töfluna vörslustofnanir
		//STILLINGAR
		public int FjoldiPantana = 0;				//STILLINGAR Hversu margar pantanir mega mest bíða í lista.
		public string Tolvupostur = "";				//STILLINGAR Tölvupóstfang
		public string Server = "";					//STILLINGAR Póstþjónn
		public string Innri_vefur = "";				//STILLINGAR Slóð á innri vef
		public string User = "";					//STILLINGAR Notendanafn á póstþjón
		public string Pass = "";					//STILLINGAR Lykilorð á póstþjón
		public string uppStig = "";
		public string MyndServer = "";					//STILLINGAR Vefslóð á myndaþjón
		public string Vefslod = "";				//STILLINGAR Virk vefslóð 
		public string Fylgiskjol = "";

		/// <summary>
		/// initializes all variables against database
		/// </summary>
		public cVörslustofnun()
		{
			// Each constructor makes four database round trips before any record is loaded, and
			// sækjaEnum throws if one of these columns is missing.
			m_dtbTegund = sækjaEnum("vörslustofnanir", "tegund");
			m_dtbSkráningarstaða = sækjaEnum("vörslustofnanir", "skráningarstaða");
			m_dtbNákvæmnisstig = sækjaEnum("vörslustofnanir", "skráningarstig");
			m_dtbDálkaComment = sækjaDálkaComments("vörslustofnanir");
		}

		/// <summary>
		/// initializes all variables
		/// automatically fetches record from database
		/// </summary>
		/// <param name="iID">The ID of the record</param>
		public cVörslustofnun(int iID)
		{
			m_dtbTegund = sækjaEnum("vörslustofnanir", "tegund");
			m_dtbSkráningarstaða = sækjaEnum("vörslustofnanir", "skráningarstaða");
			m_dtbNákvæmnisstig = sækjaEnum("vörslustofnanir", "skráningarstig");
			m_dtbDálkaComment = sækjaDálkaComments("vörslustofnanir");
			sækjaVörslustofnun(iID);
		}

		/// <summary>
		/// initializes all variables
		/// automatically fetches record from database
		/// </summary>
		/// <param name="strID">The ID of the record</param>
		public cVörslustofnun(string strID)
		{
			m_dtbTegund = sækjaEnum("vörslustofnanir", "tegund");
			m_dtbSkráningarstaða = sækjaEnum("vörslustofnanir", "skráningarstaða");
			m_dtbNákvæmnisstig = sækjaEnum("vörslustofnanir", "skráningarstig");
			m_dtbDálkaComment = sækjaDálkaComments("vörslustofnanir");
			sækjaVörslustofnun(strID);
		}

		/// <summary>
		/// returns the database id of the varðveislustofnun
		/// </summary>
		public int ID
		{
			// Zero means the object holds no stored record, either because it is new or because
			// the last load found nothing.
			get{return m_iID;}
		}
	
		/// <summary>
		/// Returns info about "tegund"-glugga.
		/// </summary>
		public DataTable Tegundalisti
		{
			get{return m_dtbTegund;}
		}

		/// <summary>
		/// Returns info about "skráningarstaða"-glugga.
		/// </summary>
		public DataTable Skráningarstöðulisti
		{
			get{return m_dtbSkráningarstaða;}
		}

		/// <summary>
		/// Returns info about "nákvæmnisstig"-glugga.
		/// </summary>
		public DataTable Nákvæmnisstigalisti
		{
			get{return m_dtbNákvæmnisstig;}
		}

		/// <summary>
		/// returns name of the user that filed the record
		/// </summary>
		public string Hver_skráði
		{
			get{return m_strHverSkráði;}
		}

		/// <summary>
		/// returns when record was filed
		/// </summary>
		public DateTime Dags_skráð
		{
			get{return m_dtmDagsSkráð;}
		}

		/// <summary>
		/// returns name of the user that last changed the record
		/// </summary>
		public string Hver_breytti
		{
			get{return m_strHverBreytti;}
		}

		/// <summary>
		/// returns when record was last changed
		/// </summary>
		public DateTime Dags_breytt
		{
			get{return m_dtmDagsBreytt;}
		}

		/// <summary>
		/// resets all the variables in the class to empty
		/// </summary>
		public void hreinsaHlut()
		{
			// The STILLINGAR fields are not reset here and keep their values from any earlier
			// load.
			m_iID = 0;
			Auðkenni = "";
			OpinbertHeiti = "";
			ErlentHeiti = "";
			AnnaðHeiti = "";
			Tegund = "Héraðsskjalasafn";
			Aðsetur = "";
			Samskiptaleiðir = "";
			Samskiptaaðilar = "";
			SagaStofnunar = "";
			LandfræðilegtSamhengi = "";
			Stjórnsýsluheimildir = "";
			StjórnsýslulegStaða = "";
			Varðveislustefna = "";
			Byggingar = "";
			Skjalaforði = "";
			Útgáfur = "";
			Opnunartímar = "";
			Aðgangsforsendur = "";
			Aðgengi = "";
			Rannsóknarþjónusta = "";
			Afritunarþjónusta = "";
			Almenningssvæði = "";
			EinkennandiHeiti = "";
			LýsandiAuðkenni = "";
			// The cleared state differs from the field initializers. ReglurNotaðar becomes ISDIAH
			// and TungumalLetur becomes isl, where a freshly constructed object has empty strings
			// for both.
			ReglurNotaðar = "ISDIAH";
			Skráningarstaða = "Drög að lýsingu";
			Nákvæmnisstig = "Lágmarks skráning";
			Dagsetningar = "";
			TungumalLetur = "isl";
			Heimildir = "";
			Athugasemdir = "";
			m_strHverSkráði = "";
			m_dtmDagsSkráð = DateTime.MinValue;
			m_strHverBreytti = "";
			m_dtmDagsBreytt = DateTime.MinValue;
		}

		/// <summary>
		/// Retrieves a single field from the "vörslustofnanir"-record for a "stofnun"
		/// </summary>
		/// <param name="pID">id of "stofnun"</param>
		/// <param name="pEinindi">one attribute (f.ex. "nafn" or "netfang")</param>
		/// <returns>the attribute as a string</returns>
		public static string sækjaEinindi(int pID, string pEinindi)
		{
			// Unlike cSkráning.sækjaEinindi there is no default column. Backticks are doubled so
			// the name stays inside the quoted identifier.
			string strSQL = string.Format("SELECT `{0}` FROM `vörslustofnanir` WHERE id={1}", (pEinindi ?? "").Replace("`", "``"), pID);
			string strRett = Convert.ToString(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengYtri(), strSQL));

			return strRett;
		}

		/// <summary>
		/// Core function to retrieve the id of a vörslustofnun from the database based on its official name
		/// </summary>
		/// <param name="strHeiti">the official name of the vörslustofnun</param>
		/// <returns>the id of the vörslustofnun</returns>
		public static int sækjaIdFraNafni(string strHeiti)
		{
			// Sækja gögn um vörslustofnun
			string strSQL = "SELECT `id` FROM `vörslustofnanir` WHERE opinbert_heiti= @heiti";
			// The name must match opinbert_heiti exactly. No match gives 0.
			int iID = Convert.ToInt32(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengYtri(), strSQL, new MySqlParameter("@heiti", strHeiti)));

			// skila
			return iID;
		}

		/// <summary>
		/// gets one record from the db and fill it all in a table
		/// </summary>
		/// <param name="iID">id of the record</param>
		/// <returns>the table with all the fields</returns>
		public static DataTable sækjaVörslustofnunTafla(int iID)
		{
			// Sækja allt um stofnunina
			string strSQL = string.Format("SELECT * FROM vörslustofnanir WHERE id={0}", iID);
			DataSet ds = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengYtri(), strSQL);
			DataTable vo = new DataTable();
			vo = ds.Tables[0]; // annars dataset-inn er sendur til baka
			return vo;
		}

        public static string sækjaVörslustofnunInnriVefur(int iID)
        {
            // Sækja vefslóðina að innri vefnum
            string strSQL = string.Format("SELECT innri_vefur FROM vorslustillingar WHERE vorslustofnun={0}", iID);
            string strRett = Convert.ToString(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengYtri(), strSQL));

            return strRett;
        }

        public static string sækjaVefslod()
        {
            // Sækja vefslóðina
            string strSQL = string.Format("SELECT distinct vefslod FROM vorslustillingar;");
            // If rows hold different vefslod values, only the first distinct value returned is
            // used.
            string strRett = Convert.ToString(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengYtri(), strSQL));
            return strRett;
        }

		public static DataTable sækjaVörslustofnunStillingar(int iID)
		{
			// Sækja stillingar vörslustofnunar
			string strSQL = string.Format("SELECT * FROM vorslustillingar WHERE vorslustofnun={0}", iID);
			DataSet ds = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengYtri(), strSQL);
            DataTable vo = new DataTable();
            vo = ds.Tables[0]; // annars dataset-inn er sendur til baka
            return vo;
		}

        public static void setjaVefSlod(string strVefSlod)
        {
            string strSQL = "";

            // Setja upp DB connection
            using MySqlConnection cDBConn = new MySqlConnection(cTenging.sækjaTengiStrengYtri());
            cDBConn.Open();

            // Connection fyrir SQL tengingar
            using MySqlCommand cSQL = new MySqlCommand(strSQL, cDBConn);

            // Uppfæra vefslóð
            cSQL.Parameters.AddWithValue("@vefslod", strVefSlod);
            // This UPDATE has no WHERE clause and sets vefslod on every row of vorslustillingar.
            cSQL.CommandText = "UPDATE `vorslustillingar` SET  vefslod = @vefslod;";
            cSQL.ExecuteNonQuery();
        }

        public void setjastillingar(int id, int iFjoldi, string strStig, string strTolvuPostur, string strServer, string strUser, string strPass, string strMyndServer, string strFylgiSkjol) {
            string strSQL = "";

            // Setja upp DB connection
            using MySqlConnection cDBConn = new MySqlConnection(cTenging.sækjaTengiStrengYtri());
            cDBConn.Open();

            // Connection fyrir SQL tengingar
            using MySqlCommand cSQL = new MySqlCommand(strSQL, cDBConn);

            cSQL.Parameters.AddWithValue("@fylgiskjol", strFylgiSkjol);
            cSQL.Parameters.AddWithValue("@tolvupostur", strTolvuPostur);
            cSQL.Parameters.AddWithValue("@server", strServer);
            cSQL.Parameters.AddWithValue("@user", strUser);
            cSQL.Parameters.AddWithValue("@pass", strPass);
            cSQL.Parameters.AddWithValue("@uppstig", strStig);
            cSQL.Parameters.AddWithValue("@myndServer", strMyndServer);
            strSQL = string.Format("Select id from vorslustillingar where vorslustofnun = {0}", id);
            // An empty result means this institution has no settings row yet, so the INSERT branch
            // runs.
            string rett = Convert.ToString(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengYtri(), strSQL));

            if (rett != string.Empty)
            { // Uppfæra stillingar
                // The numeric values fjoldi_pantana and vorslustofnun are formatted into the text.
                // The string values are sent as parameters.
                cSQL.CommandText = string.Format("UPDATE `vorslustillingar` SET  fjoldi_pantana = {1}, uppstig = @uppstig, tolvupostur = @tolvupostur, server = @server, user= @user, pass =@pass, uppstig=@uppstig, myndServer = @myndServer, fylgiskjol = @fylgiskjol  where vorslustofnun = {0}",
                    id, iFjoldi);
                cSQL.ExecuteNonQuery();
            }
            else
            { // Nýskrá stillingar
                cSQL.CommandText = string.Format("INSERT INTO  `vorslustillingar`(fjoldi_pantana, tolvupostur, server, user, pass, vorslustofnun, uppstig, myndServer, fylgiskjol)VALUES({0},@tolvupostur, @server,@user,@pass, {1}, @uppstig, @myndServer, @fylgiskjol)",
                    iFjoldi, id);
                cSQL.ExecuteNonQuery();
            }

            return;
        }

		public static int hamarksFjoldi(int vorslustofnun)
		{
			string strSQL = "SELECT fjoldi_pantana FROM vorslustillingar WHERE vorslustofnun = " + vorslustofnun + ";";

			// With no settings row, ExecuteScalar gives null and this returns 0.
			return Convert.ToInt32(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengYtri(), strSQL));
		}

		/// <summary>
		/// Core function to retrieve all the variables for a place from the database
		/// </summary>
		/// <param name="iVörslustofnunID">the id of the place to retrieve</param>
		public void sækjaVörslustofnun(int iVörslustofnunID)
		{
			string strSQL = string.Format("SELECT * FROM vörslustofnanir WHERE id='{0}'", iVörslustofnunID);
			DataRow oRow = MySqlHelper.ExecuteDataRow(cTenging.sækjaTengiStrengYtri(), strSQL);

			strSQL = string.Format("SELECT * FROM vorslustillingar WHERE vorslustofnun='{0}'", iVörslustofnunID);
			DataRow oRow2 = MySqlHelper.ExecuteDataRow(cTenging.sækjaTengiStrengYtri(), strSQL);

			// A missing row and id 99 are treated alike. Both clear the object, so ID stays 0.
			if ((oRow != null) && (iVörslustofnunID != 99))
			{
				m_iID = Convert.ToInt32(oRow["id"]);
				Auðkenni = Convert.ToString(oRow["auðkenni"]);
				OpinbertHeiti = Convert.ToString(oRow["opinbert_heiti"]);
				ErlentHeiti = Convert.ToString(oRow["erlent_heiti"]);
				AnnaðHeiti = Convert.ToString(oRow["annað_heiti"]);
				Tegund = Convert.ToString(oRow["tegund"]);
				Aðsetur = Convert.ToString(oRow["aðsetur"]);
				Samskiptaleiðir = Convert.ToString(oRow["samskiptaleiðir"]);
				Samskiptaaðilar = Convert.ToString(oRow["samskiptaaðilar"]);
				SagaStofnunar = Convert.ToString(oRow["saga_stofnunar"]);
				LandfræðilegtSamhengi = Convert.ToString(oRow["landfræðilegt_samhengi"]);
				Stjórnsýsluheimildir = Convert.ToString(oRow["stjórnsýsluheimildir"]);
				StjórnsýslulegStaða = Convert.ToString(oRow["stjórnsýsluleg_staða"]);
				Varðveislustefna = Convert.ToString(oRow["varðveislustefna"]);
				Byggingar = Convert.ToString(oRow["byggingar"]);
				Skjalaforði = Convert.ToString(oRow["skjalaforði"]);
				Útgáfur = Convert.ToString(oRow["útgáfur"]);
				Opnunartímar = Convert.ToString(oRow["opnunartímar"]);
				Aðgangsforsendur = Convert.ToString(oRow["aðgangsforsendur"]);
				Aðgengi = Convert.ToString(oRow["aðgengi"]);
				Rannsóknarþjónusta = Convert.ToString(oRow["rannsóknarþjónusta"]);
				Afritunarþjónusta = Convert.ToString(oRow["afritunarþjónusta"]);
				Almenningssvæði = Convert.ToString(oRow["almenningssvæði"]);
				LýsandiAuðkenni = Convert.ToString(oRow["lýsandi_auðkenni"]);
				EinkennandiHeiti = Convert.ToString(oRow["einkennandi_heiti"]);
				ReglurNotaðar = Convert.ToString(oRow["reglur_staðlar"]);
				Skráningarstaða = Convert.ToString(oRow["skráningarstaða"]);
				Nákvæmnisstig = Convert.ToString(oRow["skráningarstig"]);
				Dagsetningar = Convert.ToString(oRow["dagsetningar"]);
				TungumalLetur = Convert.ToString(oRow["tungumál_letur"]);
				Heimildir = Convert.ToString(oRow["heimildir"]);
				Athugasemdir = Convert.ToString(oRow["athugasemdir"]);
				m_strHverSkráði = Convert.ToString(oRow["hver_skráði"]);
				// NULL dates become DateTime.MinValue, which Vista reads as "no date".
				m_dtmDagsSkráð = (oRow["dags_skráð"] is System.DBNull) ? DateTime.MinValue : Convert.ToDateTime(oRow["dags_skráð"]);
				m_strHverBreytti = Convert.ToString(oRow["hver_breytti"]);
				m_dtmDagsBreytt = (oRow["dags_breytt"] is System.DBNull) ? DateTime.MinValue : Convert.ToDateTime(oRow["dags_breytt"]);
				// oRow2 is null when the institution has no row in vorslustillingar. The
				// null-conditional index then gives null, which becomes 0 or an empty string.
				FjoldiPantana = Convert.ToInt32(oRow2?["fjoldi_pantana"]);
				Tolvupostur = Convert.ToString(oRow2?["tolvupostur"]);
				Server = Convert.ToString(oRow2?["server"]);
				Innri_vefur = Convert.ToString(oRow2?["innri_vefur"]);
				User = Convert.ToString(oRow2?["user"]);
				Pass = Convert.ToString(oRow2?["pass"]);
				uppStig = Convert.ToString(oRow2?["uppstig"]);
				MyndServer = Convert.ToString(oRow2?["myndServer"]);
				Vefslod = Convert.ToString(oRow2?["vefslod"]);
				Fylgiskjol = Convert.ToString(oRow2?["fylgiskjol"]);
			}
			else
			{
				hreinsaHlut();
			}
		}

		/// <summary>
		/// Searches for a vörslustofnun and downloads info if found
		/// searches many columns of the table
		/// </summary>
		/// <param name="strAuðkenni">identifier or name of the vörslustofnun</param>
		public void sækjaVörslustofnun(string strAuðkenni)
		{
			// Athuga fyrst hvort auðkenni passar
			int iVCID = Convert.ToInt32(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengYtri(), "SELECT id FROM vörslustofnanir WHERE `auðkenni`=@leit", new MySqlParameter("@leit", strAuðkenni)));

			// When the exact identifier does not match, the name columns are tried in a fixed
			// order: opinbert_heiti, annað_heiti, erlent_heiti, then lýsandi_auðkenni. The first
			// column with any substring hit wins. When several rows hit, the first row the server
			// returns is used. INSTR with an empty search string returns 1, so an empty search
			// matches the first row with a non-NULL opinbert_heiti.
			if (iVCID == 0){
				// Athuga nöfn
				iVCID = Convert.ToInt32(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengYtri(), 
					"SELECT id FROM vörslustofnanir WHERE instr(`opinbert_heiti`,@leit) > 0", new MySqlParameter("@leit", strAuðkenni)));
				if (iVCID == 0) iVCID = Convert.ToInt32(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengYtri(), 
					"SELECT id FROM vörslustofnanir WHERE instr(`annað_heiti`,@leit) > 0", new MySqlParameter("@leit", strAuðkenni)));
				if (iVCID == 0) iVCID = Convert.ToInt32(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengYtri(), 
					"SELECT id FROM vörslustofnanir WHERE instr(`erlent_heiti`,@leit) > 0", new MySqlParameter("@leit", strAuðkenni)));
				if (iVCID == 0) iVCID = Convert.ToInt32(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengYtri(), 
					"SELECT id FROM vörslustofnanir WHERE instr(`lýsandi_auðkenni`,@leit) > 0", new MySqlParameter("@leit", strAuðkenni)));
			}

			// A failed search clears the object rather than keeping the previous record.
			if (iVCID != 0)
				sækjaVörslustofnun(iVCID);
			else
				hreinsaHlut();
		}

		/// <summary>
		/// Saves record in database
		/// </summary>
		/// <param name="strNotandi">The user's name</param>
		public void Vista(string strNotandi)
		{
			string strSQL = "";
			// setja upp SQL fyrir opna DB connection
			using MySqlConnection cDBConn = new MySqlConnection(cTenging.sækjaTengiStrengYtri());
			cDBConn.Open();
			using MySqlCommand cSQL = new MySqlCommand(strSQL, cDBConn);

			// Notandanafn
			string strNotandanafn = cNotandi.sækjaNotandanafn(strNotandi);

			// skrá "Stofnað" eða "Breytt" með tíma og notandanafni fremst í dagsetningar
			if(m_iID == 0)
			{	// nýskráning
				// A new record gets a first line of the form "Stofnað: dd.MM.yyyy HH:mm:ss -
				// notandanafn". Text that already has Stofnað: or Innflutt: anywhere is left as it
				// is.
				if (!Regex.IsMatch(Dagsetningar, "Stofnað:|Innflutt:"))	// if stofnað er ekki til staðar
					Dagsetningar = string.Format("Stofnað: {0} - {1}\n", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), strNotandanafn) + Dagsetningar ;
			}
			else	// uppfæra
			{	// ef notandi hefur breytt áður á þessum degi þá er sú lína tekin út
				// On an update, a first line that records a change by the same user on the same
				// day is dropped before the new line is added. Each user therefore keeps one
				// Breytt line per day at the top, with the latest time. The optional group lets
				// the time part after the date match.
				if (Regex.IsMatch(Dagsetningar, "^Breytt: " + DateTime.Now.ToString("dd.MM.yyyy") + "( [^ ]+)? - " + strNotandanafn))
					Dagsetningar = Regex.Replace(Dagsetningar, "^.*?\n", "");		// fjarlægir fyrstu línu
				Dagsetningar = string.Format("Breytt: {0} - {1}\n", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), strNotandanafn) +  Dagsetningar;
			}

			// Tæma nýlínu úr endanum og ef textinn er of langur, fjarlægja síðustu línu
			Dagsetningar = Regex.Replace(Dagsetningar, @"\n$", "");
			// Only the last line is removed, and only once per save, so the text can still exceed
			// 800 characters afterwards. Text with no newline is never shortened.
			if (Dagsetningar.Length > 800) Dagsetningar = Regex.Replace(Dagsetningar, @"\n.+$", "");

			// ef nýskráning þá er id NULL (auto_increment)
			if (m_iID == 0)
				cSQL.Parameters.AddWithValue("@id", null);
			else
				cSQL.Parameters.AddWithValue("@id", m_iID);
			cSQL.Parameters.AddWithValue("@auðkenni", Auðkenni);
			cSQL.Parameters.AddWithValue("@opinbert_heiti", OpinbertHeiti);
			cSQL.Parameters.AddWithValue("@erlent_heiti", ErlentHeiti);
			cSQL.Parameters.AddWithValue("@annað_heiti", AnnaðHeiti);
			cSQL.Parameters.AddWithValue("@tegund", Tegund);
			cSQL.Parameters.AddWithValue("@aðsetur", Aðsetur);
			cSQL.Parameters.AddWithValue("@samskiptaleiðir", Samskiptaleiðir);
			cSQL.Parameters.AddWithValue("@samskiptaaðilar", Samskiptaaðilar);
			cSQL.Parameters.AddWithValue("@saga_stofnunar", SagaStofnunar);
			cSQL.Parameters.AddWithValue("@landfræðileg_samhengi", LandfræðilegtSamhengi);
			cSQL.Parameters.AddWithValue("@stjórnsýsluheimildir", Stjórnsýsluheimildir);
			cSQL.Parameters.AddWithValue("@stjórnsýsluleg_staða", StjórnsýslulegStaða);
			cSQL.Parameters.AddWithValue("@varðveislustefna", Varðveislustefna);
			cSQL.Parameters.AddWithValue("@byggingar", Byggingar);
			cSQL.Parameters.AddWithValue("@skjalaforði", Skjalaforði);
			cSQL.Parameters.AddWithValue("@útgáfur", Útgáfur);
			cSQL.Parameters.AddWithValue("@opnunartímar", Opnunartímar);
			cSQL.Parameters.AddWithValue("@aðgangsforsendur", Aðgangsforsendur);
			cSQL.Parameters.AddWithValue("@aðgengi", Aðgengi);
			cSQL.Parameters.AddWithValue("@rannsóknarþjónusta", Rannsóknarþjónusta);
			cSQL.Parameters.AddWithValue("@afritunarþjónusta", Afritunarþjónusta);
			cSQL.Parameters.AddWithValue("@almenningssvæði", Almenningssvæði);
			cSQL.Parameters.AddWithValue("@einkennandi_heiti", EinkennandiHeiti);
			cSQL.Parameters.AddWithValue("@lýsandi_auðkenni", LýsandiAuðkenni);
			cSQL.Parameters.AddWithValue("@reglur_staðlar", ReglurNotaðar);
			cSQL.Parameters.AddWithValue("@skráningarstaða", Skráningarstaða);
			cSQL.Parameters.AddWithValue("@skráningarstig", Nákvæmnisstig);
			cSQL.Parameters.AddWithValue("@dagsetningar", Dagsetningar);
			cSQL.Parameters.AddWithValue("@tungumál_letur", TungumalLetur);
			cSQL.Parameters.AddWithValue("@heimildir", Heimildir);
			cSQL.Parameters.AddWithValue("@athugasemdir", Athugasemdir);
			// The filer and filing time are set only when hver_skráði is still empty, so later
			// saves keep the first filer. The hver_ columns store strNotandi as given, while the
			// Dagsetningar text uses the name from cNotandi.sækjaNotandanafn.
			if(m_strHverSkráði == "") { m_strHverSkráði = strNotandi; m_dtmDagsSkráð = DateTime.Now; } // add hver skráði og dags if not already exists
			cSQL.Parameters.AddWithValue("@hver_skráði", m_strHverSkráði);
			// DateTime.MinValue marks "no date" and is sent as NULL.
			if (m_dtmDagsSkráð == DateTime.MinValue)
				cSQL.Parameters.AddWithValue("@dags_skráð", null);
			else
				cSQL.Parameters.AddWithValue("@dags_skráð", m_dtmDagsSkráð);
			m_strHverBreytti = strNotandi; // overwrite
			cSQL.Parameters.AddWithValue("@hver_breytti", m_strHverBreytti);

			// skipanir fyrir UPDATE og INSERT
			if (m_iID > 0)
			{	// uppfæra
				// The columns written here do not include dags_breytt, and m_dtmDagsBreytt is not
				// changed by a save.
				cSQL.CommandText = "UPDATE `vörslustofnanir` SET `auðkenni`=@auðkenni, `opinbert_heiti`=@opinbert_heiti, `erlent_heiti`=@erlent_heiti, `annað_heiti`=@annað_heiti, `tegund`=@tegund, `aðsetur`=@aðsetur, `samskiptaleiðir`=@samskiptaleiðir, `samskiptaaðilar`=@samskiptaaðilar, `saga_stofnunar`=@saga_stofnunar, `landfræðilegt_samhengi`=@landfræðileg_samhengi, `stjórnsýsluheimildir`=@stjórnsýsluheimildir, `stjórnsýsluleg_staða`=@stjórnsýsluleg_staða, `varðveislustefna`=@varðveislustefna, `byggingar`=@byggingar, `skjalaforði`=@skjalaforði, `útgáfur`=@útgáfur, `opnunartímar`=@opnunartímar, `aðgangsforsendur`=@aðgangsforsendur, `aðgengi`=@aðgengi, `rannsóknarþjónusta`=@rannsóknarþjónusta, `afritunarþjónusta`=@afritunarþjónusta, `almenningssvæði`=@almenningssvæði, `einkennandi_heiti`=@einkennandi_heiti, `lýsandi_auðkenni`=@lýsandi_auðkenni, `reglur_staðlar`=@reglur_staðlar, `skráningarstaða`=@skráningarstaða, `skráningarstig`=@skráningarstig, `dagsetningar`=@dagsetningar, `tungumál_letur`=@tungumál_letur, `heimildir`=@heimildir, `athugasemdir`=@athugasemdir, `hver_skráði`=@hver_skráði, `dags_skráð`=@dags_skráð, hver_breytti=@hver_breytti WHERE id = @id";
				cSQL.ExecuteNonQuery();
			}
			else
			{	// nýskrá
				// dags_skráð comes from the server clock through NOW(), not from @dags_skráð, so
				// m_dtmDagsSkráð holds the client time and can differ slightly from the stored
				// value.
				cSQL.CommandText = "INSERT INTO `vörslustofnanir` SET `id`=@id, `auðkenni`=@auðkenni, `opinbert_heiti`=@opinbert_heiti, `erlent_heiti`=@erlent_heiti, `annað_heiti`=@annað_heiti, `tegund`=@tegund, `aðsetur`=@aðsetur, `samskiptaleiðir`=@samskiptaleiðir, `samskiptaaðilar`=@samskiptaaðilar, `saga_stofnunar`=@saga_stofnunar, `landfræðilegt_samhengi`=@landfræðileg_samhengi, `stjórnsýsluheimildir`=@stjórnsýsluheimildir, `stjórnsýsluleg_staða`=@stjórnsýsluleg_staða, `varðveislustefna`=@varðveislustefna, `byggingar`=@byggingar, `skjalaforði`=@skjalaforði, `útgáfur`=@útgáfur, `opnunartímar`=@opnunartímar, `aðgangsforsendur`=@aðgangsforsendur, `aðgengi`=@aðgengi, `rannsóknarþjónusta`=@rannsóknarþjónusta, `afritunarþjónusta`=@afritunarþjónusta, `almenningssvæði`=@almenningssvæði, `einkennandi_heiti`=@einkennandi_heiti, `lýsandi_auðkenni`=@lýsandi_auðkenni, `reglur_staðlar`=@reglur_staðlar, `skráningarstaða`=@skráningarstaða, `skráningarstig`=@skráningarstig, `dagsetningar`=@dagsetningar, `tungumál_letur`=@tungumál_letur, `heimildir`=@heimildir, `athugasemdir`=@athugasemdir, `hver_skráði`=@hver_skráði, `dags_skráð`=NOW(), hver_breytti=@hver_breytti";
				cSQL.ExecuteNonQuery();
				// sækja id og geyma í hlut
				m_iID = Convert.ToInt32(cSQL.LastInsertedId);
			}
		}

		/// <summary>
		/// eyðir vörslustofnuninni ef hún er ekki notuð í öðrum töflum og hreinsar hlutinn síðan
		/// </summary>
		/// <returns>villutexti ef ekki var hægt að eyða, annars tómur strengur</returns>
		public string Eyða()
		{
			string strVillutexti = "";

			// athugum hvort stofnunin er notuð í öðrum töflum
			int iFjöldiSkráninga = Convert.ToInt32(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengYtri(), string.Format("SELECT COUNT(*) FROM `skráningar` WHERE `vörslustofnun` = '{0}'", m_iID))); 
			int iFjöldiNotenda = Convert.ToInt32(MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengYtri(), string.Format("SELECT COUNT(*) FROM `notendur` WHERE `vörslustofnun` = '{0}'", m_iID)));

			// búa til villustreng
			if (iFjöldiSkráninga > 0 || iFjöldiNotenda > 0)
			{
				strVillutexti = string.Format("Ekki er hægt að eyða '{0}' þar sem stofnunin er tekin fram í eftirfarandi töflum:\n", OpinbertHeiti);
				strVillutexti = strVillutexti + (iFjöldiSkráninga > 0 ? string.Format("Skráningar : í {0} færslum\n", iFjöldiSkráninga) : "");
				strVillutexti = strVillutexti + (iFjöldiNotenda > 0 ? string.Format("Notendur : í {0} færslum\n", iFjöldiNotenda) : "");
				// strika út nýlínu í lokin
				strVillutexti = Regex.Replace(strVillutexti, @"\n$", "");
			}
			else if (m_iID != 0) // ekki keyra nema gögn séu til staðar
			{
				// After a delete the object is cleared and ID becomes 0, so a later Vista would
				// insert a new row.
				MySqlHelper.ExecuteNonQuery(cTenging.sækjaTengiStrengYtri(), string.Format("DELETE FROM `vörslustofnanir` where id='{0}'", m_iID));
				hreinsaHlut(); // tæma föll
			}
			 // An empty string means either that the row was deleted or that there was nothing to
			 // delete because ID was 0.
			 return strVillutexti;
		}

		/// <summary>
		/// finds adaptively the available values for an "enum" field
		/// </summary>
		/// <param name="strTafla">table with the field</param>
		/// <param name="strDálkur">the field</param>
		/// <returns>a table with the available values</returns>
		private DataTable sækjaEnum(string strTafla, string strDálkur)
		{// come in with table and field
			// The Type column of SHOW COLUMNS holds text such as enum('x','y'). Each quoted value
			// becomes one row, so that example gives the rows x and y. Rows[0] throws when the
			// column does not exist.
			DataSet oGögn = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengYtri(), string.Format("SHOW COLUMNS FROM `{0}` LIKE '{1}'", strTafla, strDálkur));
			DataTable dtbEnum = new DataTable(strTafla);
			dtbEnum.Columns.Add("heiti", System.Type.GetType("System.String"));
			// The key on heiti lets callers look up a value with Rows.Find.
			dtbEnum.PrimaryKey = new DataColumn[] {dtbEnum.Columns["heiti"]};

			foreach (Match gildi in Regex.Matches(Convert.ToString(oGögn.Tables[0].Rows[0]["Type"]), @"'(.*?)'"))
			{
				// Groups[0] still includes the quotes, so they are stripped here.
				dtbEnum.Rows.Add(new object[] { Regex.Replace(gildi.Groups[0].Value, "'", "") });
			}
			return dtbEnum;
		}

		/// <summary>
		/// sækja COMMENT úr MySQL dálkum
		/// </summary>
		/// <param name="strTöfluheiti">heiti töflu</param>
		/// <returns>gögn úr MySQL dálkum</returns>
		private DataTable sækjaDálkaComments(string strTöfluheiti)
		{
			DataSet ds = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengYtri(),
				string.Format("select COLUMN_NAME as `dálkur`, COLUMN_COMMENT as athugasemdir from information_schema.COLUMNS where TABLE_SCHEMA='geymsluskrá' and TABLE_NAME='{0}'", strTöfluheiti));
			ds.Tables[0].TableName = "Athugasemdir";
			// The key on dálkur is what makes Rows.Find in skilaAthugasemdumDálks work. Copy gives
			// the caller a table detached from the DataSet.
			ds.Tables[0].PrimaryKey = new DataColumn[] { ds.Tables[0].Columns["dálkur"] };
			return ds.Tables[0].Copy();
		}

		/// <summary>
		/// skila athugasemdum fyrir tiltekinn dálk í töflunni vörslustofnanir
		/// </summary>
		/// <param name="strDálkur">heiti dálks í stofnanaskrá</param>
		/// <returns>skilar COMMENT af MySQL dálkum</returns>
		public string skilaAthugasemdumDálks(string strDálkur)
		{
			// A column that has no entry gives an empty string.
			if (m_dtbDálkaComment.Rows.Find(strDálkur) != null) return m_dtbDálkaComment.Rows.Find(strDálkur)["athugasemdir"].ToString();
			else return "";
		}
		#region STATIC ÚR DB
		/// <summary>
		/// Static fall, sækjum lista yfir vörslustofnanir (strikum út 99 NAN!)
		/// </summary>
		/// <returns>lista af vörslustofnunum í réttri röð: opinbert_heiti asc, id asc</returns>
		public static DataTable sækjaVörslustofnanalista()
		{
			// Id 99 is left out here but included by sækjaVörslustofnanalistaAllt. Equal names are
			// ordered by id.
			string strSQL = string.Format("SELECT id, `auðkenni`, `opinbert_heiti`, `lýsandi_auðkenni`, tegund, `skráningarstaða`, `skráningarstig`  FROM `vörslustofnanir` where id != 99 ORDER BY `opinbert_heiti`, id");
			DataSet oGögn = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengYtri(), strSQL);
			DataTable dt = oGögn.Tables[0].Copy();
            dt.TableName = "Vörslustofnanir";
			return dt;
		}
		public static DataTable sækjaVörslustofnanalistaAllt()
		{
			string strSQL = string.Format("SELECT id, `auðkenni`, `opinbert_heiti`, `lýsandi_auðkenni`, tegund, `skráningarstaða`, `skráningarstig`  FROM `vörslustofnanir` ORDER BY `opinbert_heiti`, id");
			DataSet oGögn = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengYtri(), strSQL);
			DataTable dt = oGögn.Tables[0].Copy();
			dt.TableName = "Vörslustofnanir";
			return dt;
		}

		/// <summary>
		/// Static fall, sækjum lista yfir vörslustofnanir sem hafa skráningar frá tilteknum skjalamyndara
		/// </summary>
		/// <param name="iID">id skjalamyndara</param>
		/// <returns>lista af vörslustofnunum í réttri röð: opinbert_heiti asc</returns>
		public static DataTable sækjaVörslustofnunSkjalamyndariSkilad(int iID)
		{
			string strSQL = string.Empty;
			DataSet oGögn = new DataSet();
			DataTable dt = new DataTable();

			// DISTINCT lists each institution once even when the creator has many registrations
			// there.
			strSQL = string.Format("SELECT distinct(v.id), v.opinbert_heiti, v.auðkenni FROM skráningar s, vörslustofnanir v where s.vörslustofnun = v.id and s.skjalamyndari = {0}  ORDER BY `opinbert_heiti`", iID);
			oGögn = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengYtri(), strSQL);

			dt = oGögn.Tables[0].Copy();
			dt.TableName = "Vörslustofnanir";
			return dt;
		}

		/// <summary>
		/// sækir lista af auðkennum í stafrófsröð
		/// </summary>
		/// <returns>tafla með auðkennum</returns>
		public static DataTable sækjaAuðkennalista()
		{
			string strSQL = string.Format("SELECT `auðkenni` FROM `vörslustofnanir` ORDER BY `auðkenni`");
			DataSet oGögn = MySqlHelper.ExecuteDataset(cTenging.sækjaTengiStrengYtri(), strSQL);
			DataTable dt = oGögn.Tables[0].Copy();
			dt.TableName = "Auðkennalisti";
			return dt;
		}
		public static string athugaHvortAuðkenniErTil(string strAuðkenni)
		{
			try
			{
				string strSQL = "SELECT `auðkenni` FROM `vörslustofnanir` where auðkenni = @audkenni ";
				// An existing identifier is returned unchanged. A missing one gives null from the
				// cast, and any database error gives an empty string, so callers have to handle
				// both.
				return (string)MySqlHelper.ExecuteScalar(cTenging.sækjaTengiStrengYtri(), strSQL, new MySqlParameter("@audkenni", strAuðkenni));
			}
			catch
			{
				return "";
			}
		}
		#endregion
	}
}
