namespace rno150O
{
    using System;
    using nYbwRHd;
    using nO1KoNM;
    using System.Management;
    using System.Transactions;
    using System.Xml.Serialization;

    internal class dwL : dwA, FF, dP
    {

        /// <summary>
        /// The order of steps matters: Q must be fully built before the execution near the end, and
        /// the rows read from a exist only after that execution has run.
        /// </summary>
        public void I(EQ context)
        {
            // Q is the item from context.GS() that becomes the request, bbl keeps the context
            // itself, and dwb.L is given both before any input is copied into Q.
            this.Q = (LX)context.GS();
            bbl = (EQ)context;
            dwb.L(context, this.Q);
            // The four date inputs are held here rather than copied, and an empty string means the
            // input was not supplied; they reach Q only after all other inputs are set, in
            // reformatted form.
            String startDate = "";
            String endDate = "";
            String endDueDate = "";
            String startDueDate = "";
            // The report type is always sent, even when it is blank, because the rest of the
            // request depends on it. The declared report name is used when no report type is set.
            this.Q.GI("reporttype", nC.us(bbl.Mc("reporttype")) ? bbl.Mc("reportname") : bbl.Mc("reporttype"));
            // Each optional filter follows this pattern: nC.us is the blank test, and the value is
            // copied under the same key only when it is not blank, so a missing or blank input is
            // left out of the request instead of being sent empty. Keys are passed through exactly
            // as the caller names them, so adding a filter needs both a block here and an entry in
            // X.
            if (!nC.us(context.Mc("Account")))
            {
                this.Q.GI("Account", context.Mc("Account"));
            }
            if (!nC.us(context.Mc("AccountType")))
            {
                this.Q.GI("AccountType", context.Mc("AccountType"));
            }
            if (!nC.us(context.Mc("AccountingMethod")))
            {
                this.Q.GI("AccountingMethod", context.Mc("AccountingMethod"));
            }
            if (!nC.us(context.Mc("AgingMethod")))
            {
                this.Q.GI("AgingMethod", context.Mc("AgingMethod"));
            }
            if (!nC.us(context.Mc("AgingPeriod")))
            {
                this.Q.GI("AgingPeriod", context.Mc("AgingPeriod"));
            }
            if (!nC.us(context.Mc("APPaid")))
            {
                this.Q.GI("APPaid", context.Mc("APPaid"));
            }
            if (!nC.us(context.Mc("ARPaid")))
            {
                this.Q.GI("ARPaid", context.Mc("ARPaid"));
            }
            if (!nC.us(context.Mc("Class")))
            {
                this.Q.GI("Class", context.Mc("Class"));
            }
            if (!nC.us(context.Mc("Columns")))
            {
                this.Q.GI("Columns", context.Mc("Columns"));
            }
            if (!nC.us(context.Mc("Customer")))
            {
                this.Q.GI("Customer", context.Mc("Customer"));
            }
            if (!nC.us(context.Mc("DateMacro")))
            {
                // A named range is passed as is; nothing here stops StartDate and EndDate from
                // being sent alongside it.
                this.Q.GI("DateMacro", context.Mc("DateMacro"));
            }
            if (!nC.us(context.Mc("Department")))
            {
                this.Q.GI("Department", context.Mc("Department"));
            }
            if (!nC.us(context.Mc("DueDateMacro")))
            {
                this.Q.GI("DueDateMacro", context.Mc("DueDateMacro"));
            }
            if (!nC.us(context.Mc("Employee")))
            {
                this.Q.GI("Employee", context.Mc("Employee"));
            }
            // EndDate is only captured here; it reaches Q below, after reformatting.
            if (!nC.us(context.Mc("EndDate")))
            {
                endDate = context.Mc("EndDate");
            }
            if (!nC.us(context.Mc("EndDueDate")))
            {
                endDueDate = context.Mc("EndDueDate");
            }
            if (!nC.us(context.Mc("Item")))
            {
                this.Q.GI("Item", context.Mc("Item"));
            }
            // NumPeriods, like AgingPeriod and PastDue, is copied as text with no numeric check
            // here.
            if (!nC.us(context.Mc("NumPeriods")))
            {
                this.Q.GI("NumPeriods", context.Mc("NumPeriods"));
            }
            if (!nC.us(context.Mc("PastDue")))
            {
                this.Q.GI("PastDue", context.Mc("PastDue"));
            }
            if (!nC.us(context.Mc("PaymentMethod")))
            {
                this.Q.GI("PaymentMethod", context.Mc("PaymentMethod"));
            }
            if (!nC.us(context.Mc("ReportDate")))
            {
                this.Q.GI("ReportDate", context.Mc("ReportDate"));
            }
            if (!nC.us(context.Mc("ShipVia")))
            {
                this.Q.GI("ShipVia", context.Mc("ShipVia"));
            }
            if (!nC.us(context.Mc("SortBy")))
            {
                this.Q.GI("SortBy", context.Mc("SortBy"));
            }
            if (!nC.us(context.Mc("SortOrder")))
            {
                this.Q.GI("SortOrder", context.Mc("SortOrder"));
            }
            // SourceAcount and SourceAcountType are read and sent under exactly these spellings,
            // and X advertises the same names, so renaming only one side would stop the filter
            // from being passed.
            if (!nC.us(context.Mc("SourceAcount")))
            {
                this.Q.GI("SourceAcount", context.Mc("SourceAcount"));
            }
            if (!nC.us(context.Mc("SourceAcountType")))
            {
                this.Q.GI("SourceAcountType", context.Mc("SourceAcountType"));
            }
            if (!nC.us(context.Mc("StartDate")))
            {
                startDate = context.Mc("StartDate");
            }
            if (!nC.us(context.Mc("StartDueDate")))
            {
                startDueDate = context.Mc("StartDueDate");
            }
            if (!nC.us(context.Mc("SummarizeColumnsBy")))
            {
                this.Q.GI("SummarizeColumnsBy", context.Mc("SummarizeColumnsBy"));
            }
            if (!nC.us(context.Mc("Term")))
            {
                this.Q.GI("Term", context.Mc("Term"));
            }
            if (!nC.us(context.Mc("Vendor")))
            {
                this.Q.GI("Vendor", context.Mc("Vendor"));
            }
            // PushType is set on every call, whatever the inputs, and none of the input blocks
            // above writes it.
            this.Q.GI("PushType", "rows");
            // Each captured date is parsed by nO.m and written back with the pattern yyyy-MM-dd: a
            // four-digit year, a two-digit month and a two-digit day joined by hyphens. The
            // request therefore gets one format whatever form the caller used.
            if (!nC.us(endDate))
            {
                this.Q.GI("EndDate", nO.m(endDate).C("yyyy-MM-dd"));
            }
            if (!nC.us(endDueDate))
            {
                this.Q.GI("EndDueDate", nO.m(endDueDate).C("yyyy-MM-dd"));
            }
            if (!nC.us(startDate))
            {
                this.Q.GI("StartDate", nO.m(startDate).C("yyyy-MM-dd"));
            }
            if (!nC.us(startDueDate))
            {
                this.Q.GI("StartDueDate", nO.m(startDueDate).C("yyyy-MM-dd"));
            }
            // a is the row buffer that M fills; it is emptied first so that rows left from an
            // earlier call on the same object are not output again.
            a.Clear();
            ((Eg)context).a((FF)new dFA(), Q, (dP)this);
            // Each buffered row becomes exactly one output row.
            for (int rowIndex = 0; rowIndex < a.h(); rowIndex++)
            {
                LX row = ((LX)a.h(rowIndex));
                // Only attributes matching qb:ColumnValue* are copied, each under its full name,
                // so other attributes of the row are not output. A row with no matching columns
                // still produces an output row, with no values set.
                String[] columns = row.GE("qb:ColumnValue*");
                for (int columnIndex = 0; columnIndex < columns.Length; columnIndex++)
                {
                    context.MH(columns[columnIndex], row.GM(columns[columnIndex]));
                }
                // GJ is called once per buffered row, after all of that row's column values have
                // been set.
                context.GJ();
            }
        }

        public String X()
        {
            mP info = (mP)new mP();
            info.GV("<rsb:info                     desc='Searches for an entity in QuickBooks given an object type and entity name.'>");
            info.GV("<input name='reportname'      desc='The name of the report to execute.' />");
            info.GV("<input name=\"Account\"                    desc=\"Filters report contents to include information for specified accounts. This is a comma separated list of one or more Item IDs.\"/>");
            info.GV("<input name=\"AccountType\"                desc=\"Account type from which transactions are included in the report. This is a comma separated list including: Bank, AccountsReceivable, OtherCurrentAsset, FixedAsset, OtherAsset, AccountsPayable, CreditCard, OtherCurrentLiability, LongTermLiability, Equity, Income, CostOfGoodsSold, Expense, OtherIncome, OtherExpense, NonPosting.\"/>");
            info.GV("<input name=\"AccountingMethod\"           desc=\"The accounting method used in the report.\" values=\"Cash,Accrual\"/>");
            info.GV("<input name=\"AgingMethod\"                desc=\"The date upon which aging is determined.\" values=\"Report_Date,Current\"/>");
            info.GV("<input name=\"AgingPeriod\"                desc=\"The number of days in the aging period.\"/>");
            info.GV("<input name=\"APPaid\"                     desc=\"The status of the balance.\" values=\"Paid,Unpaid,All\" />");
            info.GV("<input name=\"ARPaid\"                     desc=\"The accounts receivable paid status.\" values=\"All,Paid,Unpaid\"/>");
            info.GV("<input name=\"Class\"                      desc=\"Filters report contents to include information for specified classes if so configured in the company file. This is a comma separated list of one or more Class IDs.\"/>");
            info.GV("<input name=\"Columns\"                    desc=\"Column types to be shown in the report. A comma separated list of one or more of the following: tx_date, txn_type, doc_num, create_date, create_by, last_mod_date, last_mod_by, name, dept_name, class_name, memo, split_acc, pmt_mthd, subt_nat_amount, rbal_nat_amount, tax_code, tax_amount, net_amount.\"/>");
            info.GV("<input name=\"Customer\"                   desc=\"Filters report contents to include information for specified customers. This is a comma separated list of one or more Customer IDs.\"/>");
            info.GV("<input name=\"DateMacro\"                  desc=\"A predefined date range. Use this if you want the report to cover a standard report date range. Otherwise, use the StartDate and EndDate to cover an explicit range.\"  values=\"Today,Yesterday,This Week,This Week-to-date,Last Week,Last Week-to-date,Next Week,Next 4 Weeks,This Month,This Month-to-date,Last Month,Last Month-to-date,Next Month,This Fiscal Quarter,This Fiscal Year,This Fiscal Year-to-date,Last Fiscal Year,Last Fiscal Year-to-date,Next Fiscal Year\"/>");
            info.GV("<input name=\"Department\"                 desc=\"Filters report contents to include information for specified departments if so configured in the company file. This is a comma separated list of one or more Department IDs.\"/>");
            info.GV("<input name=\"DueDateMacro\"               desc=\"A predefined date range. Use this if you want the report to cover a standard report date range. Otherwise, use the StartDate and EndDate to cover an explicit range.\"  values=\"Today,Yesterday,This Week,This Week-to-date,Last Week,Last Week-to-date,Next Week,Next 4 Weeks,This Month,This Month-to-date,Last Month,Last Month-to-date,Next Month,This Fiscal Quarter,This Fiscal Year,This Fiscal Year-to-date,Last Fiscal Year,Last Fiscal Year-to-date,Next Fiscal Year\"/>");
            info.GV("<input name=\"Employee\"                   desc=\"Filters report contents to include information for specified employees. This is a comma separated list of one or more Item IDs.\"/>");
            info.GV("<input name=\"EndDate\"                    desc=\"The enddate of the report. EndDate must be greater than StartDate.\"/>");
            info.GV("<input name=\"EndDueDate\"                 desc=\"The enddate of the report. EndDate must be greater than StartDate.\"/>");
            info.GV("<input name=\"Item\"                       desc=\"Filters report contents to include information for specified items. This is a comma separated list of one or more Item IDs.\"/>");
            info.GV("<input name=\"NumPeriods\"                 desc=\"The number of periods to be shown in the report.\"/>");
            info.GV("<input name=\"PastDue\"                    desc=\"Filters report contents based on minimum days past due.\"/>");
            info.GV("<input name=\"PaymentMethod\"              desc=\"Filter report contents based on payment method. This is a comma separated list including: Cash, Check, Dinners Club, AmericanExpress, Discover, MasterCard, Visa.\"/>");
            info.GV("<input name=\"ReportDate\"                 desc=\"Start date to use for the report.\"/>");
            info.GV("<input name=\"ShipVia\"                    desc=\"Filter by the shipping method as specified in Invoice's ShipMethodRef. This is the name of the shipping method.\"/>");
            info.GV("<input name=\"SortBy\"                     desc=\"The column type used in sorting report rows. Specify one of the Columns from the Columns input.\"/>");
            info.GV("<input name=\"SortOrder\"                  desc=\"The sort ordering.\" values=\"ascend,descend\"/>");
            info.GV("<input name=\"SourceAcount\"               desc=\"Filters report contents to include information for specified accounts. This is a comma separated list of one or more Account IDs.\"/>");
            info.GV("<input name=\"SourceAcountType\"           desc=\"Account type from which transactions are included in the report. This is a comma separated list and may include: Bank,AccountsReceivable,OtherCurrentAsset,FixedAsset,OtherAsset,AccountsPayable,CreditCard,OtherCurrentLiability,LongTermLiability,Equity,Income,CostOfGoodsSold,Expense,OtherIncome,OtherExpense,NonPosting.\"/>");
            info.GV("<input name=\"StartDate\"                  desc=\"The startdate of the report. StartDate must be less than EndDate.\"/>");
            info.GV("<input name=\"StartDueDate\"               desc=\"The startdate of the report. StartDate must be less than EndDate.\"/>");
            info.GV("<input name=\"SummarizeColumnsBy\"         desc=\"The criteria by which to group the report results.\" values=\"Total,Month,Week,Days,Quarter,Year,Customers,Vendors,Classes,Departments,Employees,ProductsAndServices\"/>");
            info.GV("<input name=\"Term\"                       desc=\"Filters report contents to include information for specified term or terms supplied. This is a comma separated list of one or more Term IDs.\"/>");
            info.GV("<input name=\"Vendor\"                     desc=\"Filters report contents to include information for specified vendors. This is a comma separated list of one or more Vendor IDs.\"/>");
            // There is a single wildcard output because the output names come from whatever
            // qb:ColumnValue attributes the report rows carry.
            info.GV("<output name='*'              desc='Entities may be returned with many values.' />");
            info.GV("</rsb:info>");

            String result = info.ToString();
            return (result);
        }

        public void M(LX row)
        {
            a.Add((Object)row);
        }
    }
}
