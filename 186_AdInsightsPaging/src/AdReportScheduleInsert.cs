using System;
using EvdeFen.Sql;

namespace AdInsightsPaging
{
    /// <summary>
    /// Schedules ad reports for an ad account. The token and target are checked before any column
    /// values are mapped or the request is sent.
    /// </summary>
    class AdReportScheduleInsert : InsightsQueryBase, IOperation, IDescribable
    {
        #region Interface Implementations

        public string Describe()
        {
            TextBuilder sb = new TextBuilder();
            sb.Up("<rsb:info                     desc='Performas a FacebookOps operation.'>");
            sb.Up("<input name='*'               desc='There may be many inputs specified for many different column names.' />");
            sb.Up("<output name='id'             desc='Id of the returned entity.' />");
            sb.Up("<output name='*'              desc='Entities may be returned with many values.' />");
            sb.Up("</rsb:info>");

            return sb.ToString();
        }

        public void Execute(OperationRequest pOp)
        {
            /* Set required bases */
            this.Configure(pOp);

            /* Append the AccessToken to Inputs if provided through the connection */
            if (AccessTokenHelper.I((IDataConnection)Connection))
            {
                AccessTokenHelper.M(Request, (IDataConnection)Connection, RequestParams);
            }

            /* Add page disc properties */
            LoadColumns();
            // Must run after the access token is appended to the inputs, because the token check
            // in ValidateInputs reads it from the connection.
            ValidateInputs(Request, Connection);

            /* Heavy preprocessing for special cases that cannot be simply done with 1-1 mappings */
            RequestParams.mJ("Target", StringUtil.UY(Target) && !StringUtil.UY(pOp.lc("defaulttarget")) ? pOp.lc("defaulttarget") : Target);

            // Ad report schedules take their target from the accountid input rather than Target.
            // This overwrites the lowercase "target" parameter set just above.
            if ("adreportschedules".Equals(pOp.lc("relationtype")))
            {
                RequestParams.mJ("target", pOp.lc("accountid"));
            }

            /* Enumerate the map and load any available column values */
            this.MapColumnFields();

            try
            {
                /*
				* Build the request and Perform the operation;
				* Parse the output using the parser directed by the Agent.
				*/
                ExecuteRequest(new InsertOperation(), RequestParams, this);
            }
            catch (ConnectorException e)
            {
                throw new ConnectorException((Exception)e);
            }

            RunProcessing();
        }
        #endregion

        #region Utilities


        /// <summary>
        /// Throws when the access token is empty, when targetRequired is true and no target
        /// resolves, or when an ad report schedule has no accountid. A defaulttarget input is used
        /// only when the resolved target is empty.
        /// </summary>
        void ValidateInputs(OperationRequest ph, ApiConnection pc)
        {
            /*
			* Check access token
			* Check targetRequired
			* Set default target if provided
			*/

            bool targetRequired = false;
            string target;

            /* Only fail if wizard false instead of unspecified. This allows us to check if the targetRequired flag is set in the table-based DDL. */
            if (!StringUtil.UY(ph.lc("targetrequired")))
            {
                // targetRequired is parsed only when the input is present, so an absent flag
                // leaves it false and never makes a target mandatory.
                targetRequired = StringUtil.r(ph.lc("targetrequired"), false);
            }

            target = AccessTokenHelper.Q(ph, pc);

            if (StringUtil.UY(target) && !StringUtil.UY(ph.lc("defaulttarget")))
            {
                target = ph.lc("defaulttarget");
            }

            if (StringUtil.UY(AccessTokenHelper.M((IDataConnection)pc)))
            {
                throw ExceptionFactory.M("InsertOperationException", "The OAuth Access Token must be specified to perform this operation.");
            }

            if (targetRequired && StringUtil.UY(target))
            {
                throw ExceptionFactory.M("InsertOperationException", "A target must be specified to perform this operation.");
            }

            /* Operation needs target input that is not named Target */
            if ("adreportschedules".Equals(ph.lc("relationtype")))
            {
                if (StringUtil.UY(ph.lc("accountid")))
                {
                    throw ExceptionFactory.M("InsertOperationException", "You must specify an AdAccountId to schedule a report.");
                }
            }
        }

        #endregion


        #region ParserCallback impl


        /* ParserCallback from Agent */
        public void AddRow(OperationOutput pO)
        {
            DataRow2 o = ((RecordAdapter)(object)pO).L();
            Rows.Add((object)o);
        }

        #endregion
    }
}
