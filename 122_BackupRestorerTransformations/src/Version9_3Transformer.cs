/*
 * Seeds default warning reasons and scoring stop terms into the transformed backup data. Transform
 * calls the two add steps in order. Each step fetches its table and calls a per-item helper once
 * for each fixed key and resource text pair. The helpers insert a row only when it is missing, so
 * running over data that already holds these rows adds nothing, and the raw data is not used.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Data;
using System.Linq;
using jaltaRen.Framework.Common.Data;

namespace BackupRestorer.Transformations
{
    using BackupRestorer.Properties;
    class Version9_3Transformer : TransformerBase
    {
        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Running Transformer 9.3.0.0");

            // Both steps run on the transformed set and touch different tables, so their order
            // only affects the log.
            AddWarningReasons(transformedData);
            AddScoringStopTerms(transformedData);
        }

        #region [Additions]
        /// <summary>
        /// Five warning reasons, each with a fixed key, so later runs and other installs find the
        /// same row by Pkey.
        /// </summary>
        private void AddWarningReasons(DataSet aTransformedData)
        {
            Logger.Log(this, Level.Info, "Adding Warning Reasons.");

            // The table is fetched without a Contains check, and the helper uses it directly.
            DataTable warningReasonDataTable = aTransformedData.Tables["tblConfig_WarningReason"];

            // The Name column stores the resource text itself, not the resource key, so the stored
            // value depends on the resource culture in effect when this step runs.
            AddWarningReason(warningReasonDataTable, new Guid("0EEC591D-6118-437C-BDAE-F86CF40C51E2"), Properties.Resources.Obsolete);
            AddWarningReason(warningReasonDataTable, new Guid("5FF18DEF-351C-478A-A9A8-B1F2521FD9A6"), Properties.Resources.Incorrect);
            AddWarningReason(warningReasonDataTable, new Guid("7028BA36-FC5A-4882-9537-9100CAFFB353"), Properties.Resources.Ambiguous);
            AddWarningReason(warningReasonDataTable, new Guid("68AD0B70-566D-4312-BA2A-2A06EC68AD38"), Properties.Resources.ContainsTypos);
            AddWarningReason(warningReasonDataTable, new Guid("D0A3527C-D2B6-4D95-88C8-DD88B6D8EE11"), Properties.Resources.ContainsSensitiveData);
        }

        /// <summary>
        /// Matching is by Pkey only. An existing row with the same key is left untouched even if
        /// its Name differs, and a row with the same Name under another key does not stop the
        /// insert.
        /// </summary>
        private void AddWarningReason(DataTable warningReasonDataTable, Guid warningReasonPkey, string warningReasonResourceName)
        {
            // SelectByColumn gives the matching rows, and FirstOrDefault turns no match into null,
            // which triggers the insert.
            DataRow warningReasonDataRow = warningReasonDataTable.SelectByColumn("Pkey", warningReasonPkey).FirstOrDefault();
            if(warningReasonDataRow == null)
                {
                // The log uses the resource text, so it reads in the same culture as the stored
                // Name.
                Logger.Log(this, Level.Info, @"Adding '{0}' Warning Reason.", warningReasonResourceName);

                warningReasonDataRow = warningReasonDataTable.NewRow();
                warningReasonDataRow["Pkey"] = warningReasonPkey;
                warningReasonDataRow["Name"] = warningReasonResourceName;
                // CreatedOn and ModifiedOn come from separate UtcNow reads, and both author
                // columns name the restorer.
                warningReasonDataRow["CreatedOn"] = DateTime.UtcNow;
                warningReasonDataRow["CreatedBy"] = "BackupRestorer";
                warningReasonDataRow["ModifiedOn"] = DateTime.UtcNow;
                warningReasonDataRow["ModifiedBy"] = "BackupRestorer";

                // Until this Add the new row is detached, so a failure while setting columns
                // leaves the table unchanged.
                warningReasonDataTable.Rows.Add(warningReasonDataRow);
            }
        }

        /// <summary>
        /// Fifty-two candidate terms, each with a fixed key. The helper drops any whose text is
        /// shorter than three characters, so the final count depends on the resource texts.
        /// </summary>
        private void AddScoringStopTerms(DataSet aTransformedData)
        {
            Logger.Log(this, Level.Info, "Adding Scoring Stop Terms.");

            // As with the warning reasons, the table is fetched from the transformed data and
            // passed on unchecked.
            DataTable scoringStopTermDataTable = aTransformedData.Tables["tblConfig_ScoringStopTerm"];

            // Each call is independent, so this order only sets the order of inserted rows and log
            // lines; a skipped term does not affect the next one.
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("CE001911-AAC9-47D8-B10D-A0763F6E047F"), Properties.Resources.Agent);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("229F6A91-F2AD-4BE9-9A22-5908D4A48796"), Properties.Resources.And);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("046B5DFE-0076-4E90-8464-09AC8738150D"), Properties.Resources.Are);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("B4EBF3BB-2587-4DB3-B3C8-B228E3572C18"), Properties.Resources.But);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("1D46ACA9-3C09-4622-88B1-EE9558B318EC"), Properties.Resources.Can);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("1C8E5F40-1301-497B-AD22-E2673D6D92F3"), Properties.Resources.Center);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("A69B9173-9B6A-485A-AE0F-22712B41433C"), Properties.Resources.Contact);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("97388923-0CA2-4C56-882F-8607BE17AC91"), Properties.Resources.Dear);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("916C57C2-B8C2-44AE-A415-88651260FC19"), Properties.Resources.Eight);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("145940CE-DD2D-4AF1-9118-9C7771971315"), Properties.Resources.Few);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("18278ED2-7AB1-4174-9069-6CE3E93BCC7E"), Properties.Resources.Five);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("0FB7D1AA-71A0-4260-9736-959A74F4BEF1"), Properties.Resources.For);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("965ACEA2-7915-45A1-BAE3-D75C4780756D"), Properties.Resources.Four);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("CB2873A8-B0F7-44F0-980B-8C9C1625D845"), Properties.Resources.Hello);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("9121B242-779F-46F6-92AA-0EFD01B7431D"), Properties.Resources.Help);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("063757C4-DFFB-49A1-B947-194F97043506"), Properties.Resources.How);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("9E30CBD0-9E76-47AC-B29A-45175C5B9FA6"), Properties.Resources.Into);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("3C21D01C-94AF-4859-A8D3-97ACD37025D7"), Properties.Resources.Just);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("AF36770B-0221-469E-8813-F90544191AF2"), Properties.Resources.Nine);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("67F3D0CB-8C39-46A9-A21A-4EE90E09176B"), Properties.Resources.Not);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("4A7BA3EB-2459-416A-B7BF-E472E6C5819C"), Properties.Resources.One);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("4CF53D9E-3BC4-4657-93D7-DEA6E3221F8C"), Properties.Resources.Please);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("5AE53B9C-A96C-4FF4-BA90-D5923CDA6E65"), Properties.Resources.Regards);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("1A92999F-C230-4950-85D4-19F1DC5402D9"), Properties.Resources.Seven);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("842F2842-0EBB-4A25-8D8A-6B34207E7576"), Properties.Resources.Some);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("6C7CDB67-C0B5-44A7-BB56-358B23616E67"), Properties.Resources.Six);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("5D772504-3E8F-4EB2-8525-BB9C4D141C22"), Properties.Resources.Such);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("D64495EF-0590-4913-89E1-D5100DCD6C82"), Properties.Resources.Ten);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("934EA4E4-39D0-4C05-A0BB-ED77AFFBF753"), Properties.Resources.Thank);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("D9969AE0-2EFA-4C16-94D7-B42FFB910F4A"), Properties.Resources.Thanks);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("05A3CC4B-AFC6-44F5-B76D-210DF3C93E44"), Properties.Resources.That);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("FE6F5573-994C-407E-B2FB-432473677304"), Properties.Resources.The);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("2F66BFA1-E0E9-4946-B6C1-9495D79365F9"), Properties.Resources.Their);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("C3695A05-D709-4A80-8B16-2F3B74B09C2A"), Properties.Resources.Them);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("133D1F77-0110-4829-8015-F7E3523C1374"), Properties.Resources.Then);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("325FB5E1-38E6-4475-9652-EE72DF2478E2"), Properties.Resources.There);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("247C3F55-6BBB-49C7-AA71-887686915A1C"), Properties.Resources.These);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("C6BCFABF-5676-457A-922E-C82103248EAF"), Properties.Resources.They);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("41C29D96-DE2B-4A28-8C07-3533B3214E8E"), Properties.Resources.This);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("61EE7F01-06D8-424B-A1FD-EE873F95C73F"), Properties.Resources.Those);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("8AB9961F-78AD-4B75-9788-8BF117396FF8"), Properties.Resources.Three);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("F19CD8F7-AFB6-4169-9E2F-975F9737AE8D"), Properties.Resources.Two);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("A22C8DE1-C70A-4B35-8AAD-BBF60B7B7EBB"), Properties.Resources.Was);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("7E2FFA98-A478-4576-8DF9-CDA3439D8F90"), Properties.Resources.Way);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("78F17944-EF72-4728-9007-938A50949457"), Properties.Resources.What);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("4FC5606C-A42A-45C5-B7EB-B0236091752D"), Properties.Resources.When);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("5CBE3840-94E7-4FFF-96F1-6D66031BB3DD"), Properties.Resources.Where);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("C233A8C5-0D02-4468-B3BE-8B98FA358C54"), Properties.Resources.Who);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("81777417-B38D-457B-8A3C-1BF21F7A04C1"), Properties.Resources.Whom);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("27CC983C-8E14-4898-99E8-C25102B3378C"), Properties.Resources.Will);
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("F5C451A9-2BA7-4632-87BA-1404D3BB418F"), Properties.Resources.With);
            // A new term needs its own fresh key and a resource entry. An existing key must not be
            // reused, because a row with that key stops the insert.
            AddScoringStopTerm(scoringStopTermDataTable, new Guid("030425CF-8DAA-47EB-B404-3D385EA00D1A"), Properties.Resources.You);
        }

        /// <summary>
        /// A term is added only when all three conditions hold: no row has this Pkey, no row
        /// already holds the same Term text, and the text is at least three characters long. For
        /// example, a term whose text already exists under another key is skipped, and a two-letter
        /// text is never stored.
        /// </summary>
        private void AddScoringStopTerm(DataTable scoringStopTermDataTable, Guid scoringStopTermPkey, string scoringStopTermResourceName)
        {
            DataRow scoringStopTermDataRow = scoringStopTermDataTable.SelectByColumn("Pkey", scoringStopTermPkey).FirstOrDefault();
            // Short-circuit evaluation runs the Pkey test first; the Term lookup and length check
            // run only when no row has the key.
            if(scoringStopTermDataRow == null &&
                scoringStopTermDataTable.SelectByColumn("Term", scoringStopTermResourceName).FirstOrDefault() == null &&
                scoringStopTermResourceName.Length >= 3)
            {
                Logger.Log(this, Level.Info, @"Adding '{0}' Scoring Stop Term.", scoringStopTermResourceName);

                // The variable that held the null lookup result is reused for a detached row built
                // from the table schema, which joins the table at Rows.Add.
                scoringStopTermDataRow = scoringStopTermDataTable.NewRow();
                scoringStopTermDataRow["Pkey"] = scoringStopTermPkey;
                // As with the warning reasons, the stored Term is the resource text for the
                // culture in effect, not the resource name.
                scoringStopTermDataRow["Term"] = scoringStopTermResourceName;
                scoringStopTermDataRow["CreatedOn"] = DateTime.UtcNow;
                scoringStopTermDataRow["CreatedBy"] = "BackupRestorer";
                scoringStopTermDataRow["ModifiedOn"] = DateTime.UtcNow;
                scoringStopTermDataRow["ModifiedBy"] = "BackupRestorer";

                scoringStopTermDataTable.Rows.Add(scoringStopTermDataRow);
            }
        }
        #endregion /[Additions]
    }
}
