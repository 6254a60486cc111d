/*
 * Fetches a Salesforce analytics report with its detail rows and writes one record per row. h
 * settles the server URL and session, builds the report URL from Dwi.H, the report ID and
 * '?includeDetails=true', and passes the reply to a Di parser with this object registered. F, S
 * and A fill columns, columnLabels and rows by the same rules as the v36 report service. h then
 * maps each column's label, passed through fY.H, to its index and writes each row as one array of
 * values aligned to those indices.
 */
using System;
using Rssp;
using adecj;
using agemini;

namespace rfo160R
{
	class Dwi : DJJ, DS, DY, DP
	{
		#region " Service Info "

		/// <summary>
		/// Gets the info wsdl data for the service.
		/// </summary>
		/// <returns>The info wsdl data for the service.</returns>
		public string j()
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
		public void h(DDX doc)
		{
			// When this check holds for either sessionid or serverurl, base.L(doc) is called
			// instead of copying both inputs.
			if (iu.Up(doc.by("sessionid")) || iu.Up(doc.by("serverurl")))
			{
				base.L(doc);
			}
			else
			{
				this.U = doc.by("serverurl");
				// Dwi declares its own static H, which hides the inherited H inside this class, so
				// the session is reached through base.H and the route through Dwi.H.
				base.H = doc.by("sessionid");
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

			reportUrl += Dwi.H;
			reportUrl = reportUrl + reportId + "?includeDetails=true";

			Diu connr = doc.bn();
			connr.bF(doc.bj());
			connr.gd("UsePlatformHTTP", "false");

			
			Dg conn = new Dg(connr);

			try
			{
				// Only the bearer header is set here; no content type is given, and the request
				// always goes through conn.H.
				conn.M("Bearer " + base.H);


				// GET the customer report
				string res = conn.H(reportUrl);

				Di resd = new Di();

				resd.D(false);

				resd.M(this);

				resd.o(res);

				// Lets setup a dictionary of to all the column names we will be outputing.
				DHi cols = new DHi();
				// cols maps the output name of each column to its position, so position i in every
				// row array below is read against column i.
				for (int i = 0; i < columns.L(); i++)
				{
					String sfkey = columns.e(i).ToString();
					String key = fY.H(columnLabels.B(sfkey));
					cols.i(key, i);
				}

				// Parse the data out into the records.
				Diu item = doc.by();
				item.bh(true);
				for (int i = 0; i < rows.L(); i++)
				{
					DBu arr = new DBu();
					DBu row = (DBu)rows.e(i);
					// Values are copied in column order, so each row must hold at least
					// columns.L() cells.
					for (int j = 0; j < columns.L(); j++)
					{
						String val = row.e(j).ToString();
						arr.Add(val);
					}
					// The same cols and a fresh row array are set on the item for every row, then
					// doc.bg() ends the record.
					item.bX(cols);
					item.bm(arr);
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
		internal bool inRows = false;
		internal bool inDataCells = false;
		internal DBu rows = new DBu();
		internal DBu currentRow = null;
		internal bool inLabel = false;
		internal uv<string, string> columnLabels = new uv<string, string>();
		internal string currentColumn = null;
		internal bool inColumnLabel = false;
		internal bool inDetailColumns = false;
		internal bool inColumnInfo = false;
		internal DBu columns = new DBu();
		internal string rowsElement = "rows";
		public static string H = "services/data/v29.0/analytics/reports/";

		/// <summary>
		/// An emptyValue becomes an empty string; any other value of two or more characters goes
		/// through DHR.k with 1 and Length - 1, the bounds just inside its first and last
		/// characters.
		/// </summary>
		public void A(string json)
		{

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

			// Any name under detailColumnInfo other than dataType or label becomes the current
			// column key, and A stores the value of the following label for it.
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
				// The row is stored only when dataCells closes inside rows.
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
