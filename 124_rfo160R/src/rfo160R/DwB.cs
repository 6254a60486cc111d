/*
 * Fetches a Salesforce analytics report as JSON and turns its detail rows into output records. h
 * settles the server URL and session, builds the report URL from d and the report ID, sends the
 * request and hands the reply to a Di parser with this object registered on it. During parsing, F
 * and S raise and clear flags by element name, and A files each value into columns, columnLabels
 * or rows according to those flags. h then pairs each row's cells with the columns by position and
 * writes one record per row.
 */
using System;
using Rssp;
using adecj;
using agemini;

namespace rfo160R
{
	class DwB : DJJ, DS, DY, DP
	{
		/// <summary>
		/// The route to the Report API.
		/// </summary>
		public static string d = "services/data/v36.0/analytics/reports/";

		#region " Service Info "

		/// <summary>
		/// Gets the info wsdl data for the service.
		/// </summary>
		/// <returns>The info wsdl data for the service.</returns>
		public  string j()
		{
			string infodata =
    @"<rsb:info desc='Get the custom report.'><ns prefix='sf' name='http://www.melmetro.com/ns?SfOps/v1/'/><input name='user'      desc='Your Salesforce user name. This is required if no serverurl and sessionid have been provided.' source='sf_user' /><input name='password'  desc='Your Salesforce password. This is required if no serverurl and sessionid have been provided.' source='sf_password' /><input name='reportId'  desc='The ID of the report.' required='true'/><input name='reportUrl' desc='The base report url of the report, like: https://na2.salesforce.com/' /><output name=*          desc='Output the records in report.' /></rsb:info>";

			return infodata;
		}

		#endregion

		#region " ProcessQuery "


		/// <summary>
		///Custom report driver
		/// </summary>
		public  void h(DDX doc)
		{
			// When this check holds for either sessionid or serverurl, base.L(doc) is called
			// instead of copying both inputs into U and H.
			if (iu.Up(doc.by("sessionid")) || iu.Up(doc.by("serverurl")))
			{
				base.L(doc);
			}
			else
			{
				this.U = doc.by("serverurl");
				this.H = doc.by("sessionid");
			}

			string reportUrl = doc.by("reportUrl");
			string reportId = doc.by("reportId");
			string serverUrl = this.U;
			int index = serverUrl.IndexOf("salesforce.com/");
			serverUrl = serverUrl.Substring(0, index + "salesforce.com/".Length);

			if (iu.Up(reportId))
			{
				throw new ie("Unable to get customer report, please fill the report ID.");
			}

			if (iu.Up(reportUrl))
			{
				reportUrl = serverUrl;
			}

			if (!reportUrl.EndsWith("/"))
			{
				reportUrl += "/";
			}

			reportUrl += d + reportId;

			Diu connr = doc.bn();
			connr.bF(doc.bj());

			Dg conn = new Dg(connr);

			try
			{
				conn.o("application/json");
				conn.J("application/json");
				conn.M("Bearer " + H);
				string customReportPostData = doc.by("customReportPostData");
				string res;

				// When customReportPostData is given it goes to conn.B and the URL is sent with
				// conn.D; without it the URL goes through conn.H instead.
				if (!iu.Up(customReportPostData))
				{
					conn.B(customReportPostData);
					res = conn.D(reportUrl);
				}
				else
				{
					res = conn.H(reportUrl);
				}

				Di resd = new Di();

				resd.D(false);

				resd.M(this);

				resd.o(res);

				// Cell j of each row is paired with column j, so each row must hold at least
				// columns.L() cells in the order detailColumns listed the keys; each column's
				// label, passed through fY.H, names the output field, and doc.bg() ends the
				// record.
				for (int i = 0; i < rows.L(); i++)
				{
					DBu row = (DBu)rows.e(i);
					for (int j = 0; j < columns.L(); j++)
					{
						String key = columns.e(j).ToString();
						String hash = fY.H(columnLabels.B(key));
						String val = row.e(j).ToString();
						doc.nA(hash, val);
					}
					doc.bg();
				}
			}
			finally
			{
				conn.B();
			}
		}

		// Get the datacells from the report.
		internal string emptyValue = "\"-\"";
		/// <summary>
		/// Parse state shared by A, F and S and read back by h once parsing ends.
		/// </summary>
		internal bool inRows = false;
		internal bool inDataCells = false;
		internal bool inLabel = false;
		internal DBu currentRow = null;
		internal bool inColumnInfo = false;
		internal uv<string, string> columnLabels = new uv<string, string>();
		internal string currentColumn = null;
		internal bool inColumnLabel = false;
		internal bool inDetailColumns = false;
		internal DBu columns = new DBu();
		internal DBu rows = new DBu();
		internal string rowsElement = "rows";


		public void A(string json)
		{

			// A value equal to emptyValue becomes an empty string; any other value of two or more
			// characters goes through DHR.k with 1 and Length - 1, the bounds just inside its
			// first and last characters, so '"Acme"' of length 6 gets bounds 1 and 5.
			if (json.Equals(this.emptyValue))
			{
				json = "";
			}
			else if (json.Length >= 2)
			{
				json = DHR.k(json, 1, json.Length - 1);
			}

			if (this.inLabel)
			{
				this.currentRow.Add(json);
			}

			// The first value after a column label opens is stored under currentColumn, which is
			// then cleared so a later value cannot overwrite it.
			if (this.inColumnLabel)
			{
				if (this.currentColumn != null)
				{
					this.columnLabels.R(this.currentColumn, json);
				}

				this.currentColumn = null;
			}

			if (this.inDetailColumns)
			{
				this.columns.Add(json);
			}
		}

		public void F(String name)
		{
			if (DHR.e(name, this.rowsElement))
			{
				this.inRows = true;
			}

			if (this.inRows)
			{
				if (DHR.e(name, "dataCells"))
				{
					this.inDataCells = true;
					this.currentRow = new DBu();
				}
			}

			if (this.inDataCells)
			{
				if (DHR.e(name, "label"))
				{
					this.inLabel = true;
				}
			}

			// Inside detailColumnInfo, any element name other than dataType and label is kept as
			// the column key, and the following label gives its display name.
			if (DHR.e(name, "detailColumnInfo"))
			{
				this.inColumnInfo = true;
			}
			else if (this.inColumnInfo && !DHR.e(name, "dataType") && !DHR.e(name, "label"))
			{
				this.currentColumn = name;
			}
			else if (this.inColumnInfo && DHR.e(name, "label"))
			{
				this.inColumnLabel = true;
			}

			if (DHR.e(name, "detailColumns"))
			{
				this.inDetailColumns = true;
			}
		}

		public void S(String name)
		{
			if (DHR.e(name, this.rowsElement))
			{
				this.inRows = false;
			}

			if (this.inRows)
			{
				// The row built since dataCells opened is stored only here, when dataCells closes
				// while still inside the rows element.
				if (DHR.e(name, "dataCells"))
				{
					this.inDataCells = false;
					this.rows.Add(this.currentRow);
					this.currentRow = null;
				}
			}

			if (this.inDataCells)
			{
				if (DHR.e(name, "label"))
				{
					this.inLabel = false;
				}
			}

			if (DHR.e(name, "detailColumnInfo"))
			{
				this.inColumnInfo = false;
			}

			if (this.inColumnInfo && DHR.e(name, "label"))
			{
				this.inColumnLabel = false;
			}

			if (DHR.e(name, "detailColumns"))
			{
				this.inDetailColumns = false;
			}
		}

		public void p(String name)
		{
		}

		public void A(int depth, string name)
		{
		}

		public void l(string data)
		{
		}
		#endregion

	}
}
