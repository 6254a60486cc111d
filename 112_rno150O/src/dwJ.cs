/*
 * Generates a report schema file. It reads report options from the context, copies into Q the ones
 * nC.us does not flag, and asks MX for column metadata. From that it assembles an .rsd script
 * whose info block holds one attr per column and the inputs that apply to the chosen report type.
 * Q must be filled before MX is called, and MX must return at least one metadata entry before any
 * text is built. FormatDefault turns option values into input defaults, and MakeUniqueName keeps
 * attr names distinct. The text goes to nC.o, and the result, schema path and column count are
 * written back to the context.
 */
using System;
using System.IO;
using System.Security;

namespace rno150O {
	class dwJ : dwA, FF, dP {



		/// <summary>
		/// Q, bbl and dwb.L are set up here directly. bbl is kept because it is read again below
		/// when reporttype is stored in Q.
		/// </summary>
		public void I(EQ context) {

			this.Q = context.GS();
			bbl = context;
			dwb.L(context, this.Q);

			string reportName = context.Mc("ReportName");
			string reportDescription = context.Mc("ReportDescription");
			string reportType = context.Mc("ReportType");

			// ReportName falls back to ReportType and the description to a generated sentence, so
			// a caller may pass only ReportType. For example, ReportType TrialBalance with no
			// ReportName yields the file TrialBalance.rsd.
			if (nC.us(reportName)) {
				reportName = reportType;
			}
			if (nC.us(reportDescription)) {
				reportDescription = "The QuickBooks report " + reportType;
			}


			// Location comes from the _connection item of the object stored under
			// language.service, and it names the folder that new schema files go into.
			bz languageService = (bz)context.Mb("language.service");
			LX connection = languageService.ME("_connection");
			String schemaFile = connection.GM("location");
			// Location is required before any metadata is fetched, so a missing value fails
			// without calling MX.
			if (nC.us(schemaFile)) {
				throw new nm("Please set the Location connection string property. The Location is the folder where schema files are created and it must be specified to define new schemas.");
			}

			// The .rsd extension is added before validation, so the checks below see the full file
			// name.
			String fileName = reportName + ".rsd";
			// Two tests guard the name: it may contain no invalid file-name characters, and
			// Path.GetFileName must return it unchanged. A ReportName such as sub/Sales gives
			// sub/Sales.rsd, and GetFileName yields Sales.rsd, so the name is rejected.
			if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !fileName.Equals(Path.GetFileName(fileName))) {
				throw new nm("The ReportName must be a valid file name and may not contain path characters.");
			}
			// The file name is appended to Location as is, with no separator inserted, so a
			// Location of schemas/ and ReportName Sales give schemas/Sales.rsd.
			schemaFile += fileName;


			// Every option is read the same way. A value for which nC.us returns true is replaced
			// by "", and otherwise the Mc value is kept, so later steps see either "" or the
			// caller's text.
			String account = nC.us(context.Mc("Account")) ? "" : context.Mc("Account");
			String accountType = nC.us(context.Mc("AccountType")) ? "" : context.Mc("AccountType");
			String accountingMethod = nC.us(context.Mc("AccountingMethod")) ? "" : context.Mc("AccountingMethod");
			String agingMethod = nC.us(context.Mc("AgingMethod")) ? "" : context.Mc("AgingMethod");
			String agingPeriod = nC.us(context.Mc("AgingPeriod")) ? "" : context.Mc("AgingPeriod");
			String apPaid = nC.us(context.Mc("APPaid")) ? "" : context.Mc("APPaid");
			String arPaid = nC.us(context.Mc("ARPaid")) ? "" : context.Mc("ARPaid");
			String classFilter = nC.us(context.Mc("Class")) ? "" : context.Mc("Class");
			String columns = nC.us(context.Mc("Columns")) ? "" : context.Mc("Columns");
			String customer = nC.us(context.Mc("Customer")) ? "" : context.Mc("Customer");
			String dateMacro = nC.us(context.Mc("DateMacro")) ? "" : context.Mc("DateMacro");
			String department = nC.us(context.Mc("Department")) ? "" : context.Mc("Department");
			String dueDateMacro = nC.us(context.Mc("DueDateMacro")) ? "" : context.Mc("DueDateMacro");
			String employee = nC.us(context.Mc("Employee")) ? "" : context.Mc("Employee");
			String endDate = nC.us(context.Mc("EndDate")) ? "" : context.Mc("EndDate");
			String endDueDate = nC.us(context.Mc("EndDueDate")) ? "" : context.Mc("EndDueDate");
			String item = nC.us(context.Mc("Item")) ? "" : context.Mc("Item");
			String numPeriods = nC.us(context.Mc("NumPeriods")) ? "" : context.Mc("NumPeriods");
			String pastDue = nC.us(context.Mc("PastDue")) ? "" : context.Mc("PastDue");
			String paymentMethod = nC.us(context.Mc("PaymentMethod")) ? "" : context.Mc("PaymentMethod");
			String reportDate = nC.us(context.Mc("ReportDate")) ? "" : context.Mc("ReportDate");
			String shipVia = nC.us(context.Mc("ShipVia")) ? "" : context.Mc("ShipVia");
			String sortBy = nC.us(context.Mc("SortBy")) ? "" : context.Mc("SortBy");
			String sortOrder = nC.us(context.Mc("SortOrder")) ? "" : context.Mc("SortOrder");
			// The keys SourceAcount and SourceAcountType use this exact spelling when read, when
			// stored into Q and in the generated input names, so all three must stay identical.
			String sourceAccount = nC.us(context.Mc("SourceAcount")) ? "" : context.Mc("SourceAcount");
			String sourceAccountType = nC.us(context.Mc("SourceAcountType")) ? "" : context.Mc("SourceAcountType");
			String startDate = nC.us(context.Mc("StartDate")) ? "" : context.Mc("StartDate");
			String startDueDate = nC.us(context.Mc("StartDueDate")) ? "" : context.Mc("StartDueDate");
			String summarizeColumnsBy = nC.us(context.Mc("SummarizeColumnsBy")) ? "" : context.Mc("SummarizeColumnsBy");
			String term = nC.us(context.Mc("Term")) ? "" : context.Mc("Term");
			String vendor = nC.us(context.Mc("Vendor")) ? "" : context.Mc("Vendor");


			// The four date options go through nO.m(...).C with the pattern yyyy-MM-dd before
			// being stored in Q or used as input defaults, so both places receive the same form.
			// Values that nC.us flags skip this step.
			if (!nC.us(endDate)) {
				endDate = nO.m(endDate).C("yyyy-MM-dd");
			}
			if (!nC.us(endDueDate)) {
				endDueDate = nO.m(endDueDate).C("yyyy-MM-dd");
			}
			if (!nC.us(startDate)) {
				startDate = nO.m(startDate).C("yyyy-MM-dd");
			}
			if (!nC.us(startDueDate)) {
				startDueDate = nO.m(startDueDate).C("yyyy-MM-dd");
			}


			// Only options that nC.us does not flag are passed to Q.GI, under the same key they
			// were read with. Absent options get no GI call at all.
			if (!nC.us(account)) {
				this.Q.GI("Account", account);
			}
			if (!nC.us(accountType)) {
				this.Q.GI("AccountType", accountType);
			}
			if (!nC.us(accountingMethod)) {
				this.Q.GI("AccountingMethod", accountingMethod);
			}
			if (!nC.us(agingMethod)) {
				this.Q.GI("AgingMethod", agingMethod);
			}
			if (!nC.us(agingPeriod)) {
				this.Q.GI("AgingPeriod", agingPeriod);
			}
			if (!nC.us(apPaid)) {
				this.Q.GI("APPaid", apPaid);
			}
			if (!nC.us(arPaid)) {
				this.Q.GI("ARPaid", arPaid);
			}
			if (!nC.us(classFilter)) {
				this.Q.GI("Class", classFilter);
			}
			if (!nC.us(columns)) {
				this.Q.GI("Columns", columns);
			}
			if (!nC.us(customer)) {
				this.Q.GI("Customer", customer);
			}
			if (!nC.us(dateMacro)) {
				this.Q.GI("DateMacro", dateMacro);
			}
			if (!nC.us(department)) {
				this.Q.GI("Department", department);
			}
			if (!nC.us(dueDateMacro)) {
				this.Q.GI("DueDateMacro", dueDateMacro);
			}
			if (!nC.us(employee)) {
				this.Q.GI("Employee", employee);
			}
			if (!nC.us(endDate)) {
				this.Q.GI("EndDate", endDate);
			}
			if (!nC.us(endDueDate)) {
				this.Q.GI("EndDueDate", endDueDate);
			}
			if (!nC.us(item)) {
				this.Q.GI("Item", item);
			}
			if (!nC.us(numPeriods)) {
				this.Q.GI("NumPeriods", numPeriods);
			}
			if (!nC.us(pastDue)) {
				this.Q.GI("PastDue", pastDue);
			}
			if (!nC.us(paymentMethod)) {
				this.Q.GI("PaymentMethod", paymentMethod);
			}
			if (!nC.us(reportDate)) {
				this.Q.GI("ReportDate", reportDate);
			}
			if (!nC.us(shipVia)) {
				this.Q.GI("ShipVia", shipVia);
			}
			if (!nC.us(sortBy)) {
				this.Q.GI("SortBy", sortBy);
			}
			if (!nC.us(sortOrder)) {
				this.Q.GI("SortOrder", sortOrder);
			}
			if (!nC.us(sourceAccount)) {
				this.Q.GI("SourceAcount", sourceAccount);
			}
			if (!nC.us(sourceAccountType)) {
				this.Q.GI("SourceAcountType", sourceAccountType);
			}
			if (!nC.us(startDate)) {
				this.Q.GI("StartDate", startDate);
			}
			if (!nC.us(startDueDate)) {
				this.Q.GI("StartDueDate", startDueDate);
			}
			if (!nC.us(summarizeColumnsBy)) {
				this.Q.GI("SummarizeColumnsBy", summarizeColumnsBy);
			}
			if (!nC.us(term)) {
				this.Q.GI("Term", term);
			}
			if (!nC.us(vendor)) {
				this.Q.GI("Vendor", vendor);
			}


			// reporttype always comes from the ReportType input, even when ReportName was given,
			// and PushType is fixed to columns before the metadata call.
			this.Q.GI("reporttype", this.bbl.Mc("ReportType"));
			this.Q.GI("PushType", "columns");


			// MX receives a new dFA and the filled Q, so every GI call above must come before this
			// point.
			a.Clear();
			LX[] metadata = ((Eg)(object)context).MX(new dFA(), this.Q);
			// Only metadata[0] is read from here on. A null or empty array stops the method before
			// any script text is built or written.
			if (metadata == null || metadata.Length == 0) {
				throw new nm("A problem was encountered while creating the report schema. Unable to retrieve column metadata.");
			}
			mP script = new mP();
			script.GV(OAezF.Sxsra(31743L));
			// Name and description pass through SecurityElement.Escape, so quotes, ampersands and
			// angle brackets cannot break the attribute values. A period is always appended to the
			// description.
			script.GV("  <rsb:info title=\"" + SecurityElement.Escape(reportName) + "\" description=\"" + SecurityElement.Escape(reportDescription) + ".\">\r\n");
			String indent = "    ";
			RC<String> addedNames = new RC<String>(); //column names already added, to avoid duplicate column names
			// The column count is GG("columnname") on the first entry, and the loop reads the name
			// and type of each column with GW at the same index i.
			for (int i = 0; i < metadata[0].GG("columnname"); i++) {
				String columnName = metadata[0].GW("columnname", i);
				String columnType = metadata[0].GW("columntype", i);
				// MakeUniqueName runs before the name is recorded, so the recorded form carries
				// any suffix. If addedNames already reports amount, a second amount becomes
				// amount2.
				columnName = MakeUniqueName(addedNames, columnName);
				addedNames.Add(columnName);
				// Only the column type Money maps to xs:type double. Every other type, including
				// one not recognized here, is declared as string.
				String dataType = "string";
				if (columnType.Equals("Money")) {
					dataType = "double";
				}
				// Each attr is marked read-only, and its description repeats the column name and
				// its metadata type, both escaped.
				script.GV(indent + "<attr name=\"" + SecurityElement.Escape(columnName) + "\" xs:type=\"" + dataType + "\" readonly=\"true\" desc=\"A column for " + SecurityElement.Escape(columnName) + " containing " + SecurityElement.Escape(columnType) + " data.\" />\r\n");
			}
			script.GV("\r\n");

			// This first group holds 15 summary report types, and all of them get StartDate,
			// EndDate and DateMacro. The nested checks add fields for subsets, so TrialBalance
			// ends with those three plus AccountingMethod only. The comparisons use String.Equals
			// and are case-sensitive, so trialbalance matches nothing here.
			if (reportType.Equals("AgedPayables") ||
						reportType.Equals("TrialBalance") ||
						reportType.Equals("CashFlow") ||
						reportType.Equals("ItemSales") ||
						reportType.Equals("DepartmentSales") ||
						reportType.Equals("ClassSales") ||
						reportType.Equals("ProfitAndLoss") ||
						reportType.Equals("BalanceSheet") ||
						reportType.Equals("CustomerIncome") ||
						reportType.Equals("CustomerSales") ||
						reportType.Equals("CustomerBalance") ||
						reportType.Equals("VendorExpenses") ||
						reportType.Equals("VendorBalance") ||
						reportType.Equals("InventoryValuationSummary") ||
						reportType.Equals("AgedReceivables")) {
				// Each input line is a template whose {0} FormatDefault fills. An option given at
				// creation time therefore becomes that input's default, and the date options
				// appear in the form produced at the yyyy-MM-dd step.
				script.GV(FormatDefault(indent + "<input name=\"StartDate\"                  desc=\"The startdate of the report. StartDate must be less than EndDate.\" {0}/>\r\n", startDate));
				script.GV(FormatDefault(indent + "<input name=\"EndDate\"                    desc=\"The enddate of the report. EndDate must be greater than StartDate.\" {0}/>\r\n", endDate));
				script.GV(FormatDefault(indent + "<input name=\"DateMacro\"                  desc=\"A predefined date range. Use this if you want the report to cover a standard report date range. Otherwise, use the StartDate and EndDate to cover an explicit range.\"  values=\"Today,Yesterday,This Week,This Week-to-date,Last Week,Last Week-to-date,Next Week,Next 4 Weeks,This Month,This Month-to-date,Last Month,Last Month-to-date,Next Month,This Fiscal Quarter,This Fiscal Year,This Fiscal Year-to-date,Last Fiscal Year,Last Fiscal Year-to-date,Next Fiscal Year\" {0}/>\r\n", dateMacro));

				// AccountingMethod goes to 8 of the 15 types. AgedPayables, CashFlow,
				// CustomerBalance, VendorExpenses, VendorBalance, InventoryValuationSummary and
				// AgedReceivables do not get it.
				if (reportType.Equals("TrialBalance") ||
							reportType.Equals("ItemSales") ||
							reportType.Equals("DepartmentSales") ||
							reportType.Equals("ClassSales") ||
							reportType.Equals("ProfitAndLoss") ||
							reportType.Equals("BalanceSheet") ||
							reportType.Equals("CustomerIncome") ||
							reportType.Equals("CustomerSales")) {
					script.GV(FormatDefault(indent + "<input name=\"AccountingMethod\"           desc=\"The accounting method used in the report.\" values=\"Cash,Accrual\" {0}/>\r\n", accountingMethod));
				}
				// This list is the outer 15 without TrialBalance, so every summary type except
				// TrialBalance gets the Customer, Vendor, Item, Class and Department filters.
				if (reportType.Equals("AgedPayables") ||
							reportType.Equals("CashFlow") ||
							reportType.Equals("ItemSales") ||
							reportType.Equals("DepartmentSales") ||
							reportType.Equals("ClassSales") ||
							reportType.Equals("ProfitAndLoss") ||
							reportType.Equals("BalanceSheet") ||
							reportType.Equals("CustomerIncome") ||
							reportType.Equals("CustomerSales") ||
							reportType.Equals("CustomerBalance") ||
							reportType.Equals("VendorExpenses") ||
							reportType.Equals("VendorBalance") ||
							reportType.Equals("InventoryValuationSummary") ||
							reportType.Equals("AgedReceivables")) {
					script.GV(FormatDefault(indent + "<input name=\"Customer\"                   desc=\"Filters report contents to include information for specified customers. This is a comma separated list of one or more Customer IDs.\" {0}/>\r\n", customer));
					script.GV(FormatDefault(indent + "<input name=\"Vendor\"                     desc=\"Filters report contents to include information for specified vendors. This is a comma separated list of one or more Vendor IDs.\" {0}/>\r\n", vendor));
					script.GV(FormatDefault(indent + "<input name=\"Item\"                       desc=\"Filters report contents to include information for specified items. This is a comma separated list of one or more Item IDs.\" {0}/>\r\n", item));
					script.GV(FormatDefault(indent + "<input name=\"Class\"                      desc=\"Filters report contents to include information for specified classes if so configured in the company file. This is a comma separated list of one or more Class IDs.\" {0}/>\r\n", classFilter));
					script.GV(FormatDefault(indent + "<input name=\"Department\"                 desc=\"Filters report contents to include information for specified departments if so configured in the company file. This is a comma separated list of one or more Department IDs.\" {0}/>\r\n", department));
				}

				// Only the two summary aging types get AgingPeriod and NumPeriods here. The detail
				// aging types add their own copies in the branch below.
				if (reportType.Equals("AgedPayables") ||
							reportType.Equals("AgedReceivables")) {
					script.GV(FormatDefault(indent + "<input name=\"AgingPeriod\"                desc=\"The number of days in the aging period.\" {0}/>\r\n", agingPeriod));
					script.GV(FormatDefault(indent + "<input name=\"NumPeriods\"                 desc=\"The number of periods to be shown in the report.\" {0}/>\r\n", numPeriods));
				}
			}
			else {
				// The four detail types share StartDueDate, EndDueDate, ReportDate and
				// AgingMethod, filled from the due-date values rather than StartDate or EndDate.
				// Each then adds its own set. A report type named in no branch gets no input
				// elements at all, yet the schema is still written.
				if (reportType.Equals("AgedPayableDetail") ||
							reportType.Equals("AgedReceivableDetail") ||
							reportType.Equals("VendorBalanceDetail") ||
							reportType.Equals("CustomerBalanceDetail")) {
					script.GV(FormatDefault(indent + "<input name=\"StartDueDate\"               desc=\"The startdate of the report. StartDate must be less than EndDate.\" {0}/>\r\n", startDueDate));
					script.GV(FormatDefault(indent + "<input name=\"EndDueDate\"                 desc=\"The enddate of the report. EndDate must be greater than StartDate.\" {0}/>\r\n", endDueDate));
					script.GV(FormatDefault(indent + "<input name=\"ReportDate\"                 desc=\"Start date to use for the report.\" {0}/>\r\n", reportDate));
					script.GV(FormatDefault(indent + "<input name=\"AgingMethod\"                desc=\"The date upon which aging is determined.\" values=\"Report_Date,Current\" {0}/>\r\n", agingMethod));

					// Among the detail types, only VendorBalanceDetail gets DateMacro,
					// DueDateMacro, Vendor and APPaid.
					if (reportType.Equals("VendorBalanceDetail")) {
						script.GV(FormatDefault(indent + "<input name=\"DateMacro\"                  desc=\"A predefined date range. Use this if you want the report to cover a standard report date range. Otherwise, use the StartDate and EndDate to cover an explicit range.\"  values=\"Today,Yesterday,This Week,This Week-to-date,Last Week,Last Week-to-date,Next Week,Next 4 Weeks,This Month,This Month-to-date,Last Month,Last Month-to-date,Next Month,This Fiscal Quarter,This Fiscal Year,This Fiscal Year-to-date,Last Fiscal Year,Last Fiscal Year-to-date,Next Fiscal Year\" {0}/>\r\n", dateMacro));
						script.GV(FormatDefault(indent + "<input name=\"DueDateMacro\"               desc=\"A predefined date range. Use this if you want the report to cover a standard report date range. Otherwise, use the StartDate and EndDate to cover an explicit range.\"  values=\"Today,Yesterday,This Week,This Week-to-date,Last Week,Last Week-to-date,Next Week,Next 4 Weeks,This Month,This Month-to-date,Last Month,Last Month-to-date,Next Month,This Fiscal Quarter,This Fiscal Year,This Fiscal Year-to-date,Last Fiscal Year,Last Fiscal Year-to-date,Next Fiscal Year\" {0}/>\r\n", dueDateMacro));
						script.GV(FormatDefault(indent + "<input name=\"Vendor\"                     desc=\"Filters report contents to include information for specified vendors. This is a comma separated list of one or more Vendor IDs.\" {0}/>\r\n", vendor));
						script.GV(FormatDefault(indent + "<input name=\"Term\"                       desc=\"Filters report contents to include information for specified term or terms supplied. This is a comma separated list of one or more Term IDs.\" {0}/>\r\n", term));
						script.GV(FormatDefault(indent + "<input name=\"Department\"                 desc=\"Filters report contents to include information for specified departments if so configured in the company file. This is a comma separated list of one or more Department IDs.\" {0}/>\r\n", department));
						script.GV(FormatDefault(indent + "<input name=\"APPaid\"                     desc=\"The status of the balance.\" values=\"Paid,Unpaid,All\"  {0}/>\r\n", apPaid));
						script.GV(FormatDefault(indent + "<input name=\"SortBy\"                     desc=\"The column type used in sorting report rows. Specify one of the Columns from the Columns input.\" {0}/>\r\n", sortBy));
						script.GV(FormatDefault(indent + "<input name=\"SortOrder\"                  desc=\"The sort ordering.\" values=\"ascend,descend\" {0}/>\r\n", sortOrder));
					}
					else if (reportType.Equals("CustomerBalanceDetail")) {
						script.GV(FormatDefault(indent + "<input name=\"SortBy\"                     desc=\"The column type used in sorting report rows. Specify one of the Columns from the Columns input.\" {0}/>\r\n", sortBy));
						script.GV(FormatDefault(indent + "<input name=\"SortOrder\"                  desc=\"The sort ordering.\" values=\"ascend,descend\" {0}/>\r\n", sortOrder));
						script.GV(FormatDefault(indent + "<input name=\"Customer\"                   desc=\"Filters report contents to include information for specified customers. This is a comma separated list of one or more Customer IDs.\" {0}/>\r\n", customer));
						script.GV(FormatDefault(indent + "<input name=\"Term\"                       desc=\"Filters report contents to include information for specified term or terms supplied. This is a comma separated list of one or more Term IDs.\" {0}/>\r\n", term));
						script.GV(FormatDefault(indent + "<input name=\"Department\"                 desc=\"Filters report contents to include information for specified departments if so configured in the company file. This is a comma separated list of one or more Department IDs.\" {0}/>\r\n", department));
						script.GV(FormatDefault(indent + "<input name=\"ARPaid\"                     desc=\"The accounts receivable paid status.\" values=\"All,Paid,Unpaid\" {0}/>\r\n", arPaid));
						script.GV(FormatDefault(indent + "<input name=\"ShipVia\"                    desc=\"Filter by the shipping method as specified in Invoice's ShipMethodRef. This is the name of the shipping method.\" {0}/>\r\n", shipVia));
					}
					else if (reportType.Equals("AgedReceivableDetail")) {
						// AgedReceivableDetail and AgedPayableDetail differ only in the Customer
						// filter that the receivable form adds. Both get Term, PastDue,
						// AgingPeriod, NumPeriods and ShipVia.
						script.GV(FormatDefault(indent + "<input name=\"Customer\"                   desc=\"Filters report contents to include information for specified customers. This is a comma separated list of one or more Customer IDs.\" {0}/>\r\n", customer));
						script.GV(FormatDefault(indent + "<input name=\"Term\"                       desc=\"Filters report contents to include information for specified term or terms supplied. This is a comma separated list of one or more Term IDs.\" {0}/>\r\n", term));
						script.GV(FormatDefault(indent + "<input name=\"PastDue\"                    desc=\"Filters report contents based on minimum days past due.\" {0}/>\r\n", pastDue));
						script.GV(FormatDefault(indent + "<input name=\"AgingPeriod\"                desc=\"The number of days in the aging period.\" {0}/>\r\n", agingPeriod));
						script.GV(FormatDefault(indent + "<input name=\"NumPeriods\"                 desc=\"The number of periods to be shown in the report.\" {0}/>\r\n", numPeriods));
						script.GV(FormatDefault(indent + "<input name=\"ShipVia\"                    desc=\"Filter by the shipping method as specified in Invoice's ShipMethodRef. This is the name of the shipping method.\" {0}/>\r\n", shipVia));
					}
					else if (reportType.Equals("AgedPayableDetail")) {
						script.GV(FormatDefault(indent + "<input name=\"Term\"                       desc=\"Filters report contents to include information for specified term or terms supplied. This is a comma separated list of one or more Term IDs.\" {0}/>\r\n", term));
						script.GV(FormatDefault(indent + "<input name=\"PastDue\"                    desc=\"Filters report contents based on minimum days past due.\" {0}/>\r\n", pastDue));
						script.GV(FormatDefault(indent + "<input name=\"AgingPeriod\"                desc=\"The number of days in the aging period.\" {0}/>\r\n", agingPeriod));
						script.GV(FormatDefault(indent + "<input name=\"NumPeriods\"                 desc=\"The number of periods to be shown in the report.\" {0}/>\r\n", numPeriods));
						script.GV(FormatDefault(indent + "<input name=\"ShipVia\"                    desc=\"Filter by the shipping method as specified in Invoice's ShipMethodRef. This is the name of the shipping method.\" {0}/>\r\n", shipVia));
					}
				}
				else if (reportType.Equals("ProfitAndLossDetail") ||
									reportType.Equals("GeneralLedger")) {
					// ProfitAndLossDetail and GeneralLedger share the date inputs and the nine
					// inputs after the inner branch. They differ only in PaymentMethod versus the
					// SourceAcount pair.
					script.GV(FormatDefault(indent + "<input name=\"StartDate\"                  desc=\"The startdate of the report. StartDate must be less than EndDate.\" {0}/>\r\n", startDate));
					script.GV(FormatDefault(indent + "<input name=\"EndDate\"                    desc=\"The enddate of the report. EndDate must be greater than StartDate.\" {0}/>\r\n", endDate));
					script.GV(FormatDefault(indent + "<input name=\"DateMacro\"                  desc=\"A predefined date range. Use this if you want the report to cover a standard report date range. Otherwise, use the StartDate and EndDate to cover an explicit range.\"  values=\"Today,Yesterday,This Week,This Week-to-date,Last Week,Last Week-to-date,Next Week,Next 4 Weeks,This Month,This Month-to-date,Last Month,Last Month-to-date,Next Month,This Fiscal Quarter,This Fiscal Year,This Fiscal Year-to-date,Last Fiscal Year,Last Fiscal Year-to-date,Next Fiscal Year\" {0}/>\r\n", dateMacro));

					if (reportType.Equals("ProfitAndLossDetail")) {
						script.GV(FormatDefault(indent + "<input name=\"PaymentMethod\"              desc=\"Filter report contents based on payment method. This is a comma separated list including: Cash, Check, Dinners Club, AmericanExpress, Discover, MasterCard, Visa.\" {0}/>\r\n", paymentMethod));
					}
					else {
						script.GV(FormatDefault(indent + "<input name=\"SourceAcount\"               desc=\"Filters report contents to include information for specified accounts. This is a comma separated list of one or more Account IDs.\" {0}/>\r\n", sourceAccount));
						script.GV(FormatDefault(indent + "<input name=\"SourceAcountType\"           desc=\"Account type from which transactions are included in the report. This is a comma separated list and may include: Bank,AccountsReceivable,OtherCurrentAsset,FixedAsset,OtherAsset,AccountsPayable,CreditCard,OtherCurrentLiability,LongTermLiability,Equity,Income,CostOfGoodsSold,Expense,OtherIncome,OtherExpense,NonPosting.\" {0}/>\r\n", sourceAccountType));
					}
					// For both types the input order is dates, then the type-specific inputs, then
					// this shared block.
					script.GV(FormatDefault(indent + "<input name=\"AccountingMethod\"           desc=\"The accounting method used in the report.\" values=\"Cash,Accrual\" {0}/>\r\n", accountingMethod));
					script.GV(FormatDefault(indent + "<input name=\"SortBy\"                     desc=\"The column type used in sorting report rows. Specify one of the Columns from the Columns input.\" {0}/>\r\n", sortBy));
					script.GV(FormatDefault(indent + "<input name=\"SortOrder\"                  desc=\"The sort ordering.\" values=\"ascend,descend\" {0}/>\r\n", sortOrder));
					script.GV(FormatDefault(indent + "<input name=\"Customer\"                   desc=\"Filters report contents to include information for specified customers. This is a comma separated list of one or more Customer IDs.\" {0}/>\r\n", customer));
					script.GV(FormatDefault(indent + "<input name=\"Vendor\"                     desc=\"Filters report contents to include information for specified vendors. This is a comma separated list of one or more Vendor IDs.\" {0}/>\r\n", vendor));
					script.GV(FormatDefault(indent + "<input name=\"Class\"                      desc=\"Filters report contents to include information for specified classes if so configured in the company file. This is a comma separated list of one or more Class IDs.\" {0}/>\r\n", classFilter));
					script.GV(FormatDefault(indent + "<input name=\"Department\"                 desc=\"Filters report contents to include information for specified departments if so configured in the company file. This is a comma separated list of one or more Department IDs.\" {0}/>\r\n", department));
					script.GV(FormatDefault(indent + "<input name=\"Account\"                    desc=\"Filters report contents to include information for specified accounts. This is a comma separated list of one or more Item IDs.\" {0}/>\r\n", account));
					script.GV(FormatDefault(indent + "<input name=\"AccountType\"                desc=\"Account type from which transactions are included in the report. This is a comma separated list including: Bank, AccountsReceivable, OtherCurrentAsset, FixedAsset, OtherAsset, AccountsPayable, CreditCard, OtherCurrentLiability, LongTermLiability, Equity, Income, CostOfGoodsSold, Expense, OtherIncome, OtherExpense, NonPosting.\" {0}/>\r\n", accountType));
				}
			}
			script.GV("\r\n");

			script.GV("  </rsb:info>\r\n");
			script.GV("\r\n");

			script.GV("  <!-- Table specific information -->\r\n");
			// The report type is written into the schema itself with rsb:set, escaped, apart from
			// the ReportName used for the file.
			script.GV("  <rsb:set attr=\"reporttype\" value=\"" + SecurityElement.Escape(reportType) + "\"/>\r\n");
			script.GV("\r\n");

			script.GV("<!-- Operation definitions -->\r\n");
			// Everything from here to the closing tags is the GET method body. The info block
			// above only declares the columns and inputs.
			script.GV("<rsb:script method=\"GET\">\r\n");
			script.GV("\r\n");

			// Columns and SummarizeColumnsBy are not offered as inputs. When given at creation
			// they are written into the GET script as fixed _input values, and when absent no line
			// is written.
			if (!nC.us(columns)) {
				script.GV("  <rsb:set attr=\"_input.Columns\" value=\"" + SecurityElement.Escape(columns) + "\"/>\r\n");
			}
			if (!nC.us(summarizeColumnsBy)) {
				script.GV("  <rsb:set attr=\"_input.SummarizeColumnsBy\" value=\"" + SecurityElement.Escape(summarizeColumnsBy) + "\"/>\r\n");
			}
			script.GV("  <rsb:call op=\"quickbooksonlineadoOnlineExecuteReport\">\r\n");
			// The column at index i is set from ColumnValue numbered i+1, so index 2 reads
			// [ColumnValue3 | def()]. The count is the same one the attr loop used.
			for (int i = 0; i < metadata[0].GG("columnname"); i++) {
				script.GV("    <rsb:set attr=\"" + SecurityElement.Escape(metadata[0].GW("columnname", i)) + "\" value=\"[ColumnValue" + (i + 1) + " | def()]\" />\r\n");
			}
			script.GV("    <rsb:push />\r\n");
			script.GV("  </rsb:call>\r\n");
			script.GV("</rsb:script>\r\n");
			script.GV("\r\n");
			script.GV("</rsb:script>");

			// nC.o receives the text and fileName, while the outputs below report schemaFile,
			// which is built from Location plus that name.
			nC.o(context, script.ToString(), fileName, false);

			context.MH("result", "success");
			context.MH("schemafile", schemaFile);
			// columns is the column count from metadata[0], turned into a string by concatenation.
			context.MH("columns", metadata[0].GG("columnname") + "");
			context.MV("Schema: " + reportName + ".rsd", "The schema " + schemaFile + " was created.");
		}

		/// <summary>
		/// Picks a suffix by testing lowercased forms against addedNames, while the returned name
		/// keeps its original casing. The first clash gives suffix 2, never 1. With amount and
		/// amount2 present, a new Amount tests amount, then amount2, then amount3, and returns
		/// Amount3.
		/// </summary>
		private String MakeUniqueName(RC<String> addedNames, String name) {
			//ignore case only
			String lowerName = name.ToLower();
			int counter = 1;
			String suffix = "";
			while (addedNames.Contains(lowerName + suffix)) {
				counter++;
				suffix = counter + "";
			}
			String result = name + suffix;
			return result;
		}

		public String X() {
			mP script = new mP();
			script.GV("<rsb:info                     desc='Searches for an entity in QuickBooks given an object type and entity name.'>");
			script.GV("<input name='reportname'      desc='The name of the report to execute.' />");
			script.GV("<input name='reporttype'      desc='The type of the report to execute.' />");
			script.GV("<input name='*'               desc='Inputs may vary for various operations.' />");
			script.GV("<output name='*'              desc='Entities may be returned with many values.' />");
			script.GV("</rsb:info>");
			String result = script.ToString();
			return result;
		}

		/// <summary>
		/// Fills the single {0} placeholder of an input template. A value that nC.us does not flag
		/// becomes default="..." with the value XML-escaped; otherwise it becomes nothing and the
		/// element ends with a bare /&gt;. For example, Cash yields default="Cash"/&gt;. Because
		/// the template goes through String.Format, any literal brace added to a template must be
		/// doubled.
		/// </summary>
		private String FormatDefault(String template, String value) {
			if (!nC.us(value)) {
				template = String.Format(template, "default=\"" + SecurityElement.Escape(value) + "\"");
			}
			else {
				template = String.Format(template, "");
			}
			return template;
		}

		/// <summary>
		/// Each row passed in is converted through Lb.Q and added to a.
		/// </summary>
		public void M(LX row) {
			ER newRow = ((Lb)(object)row).Q();
			this.a.Add(newRow);
		}
	}
}
