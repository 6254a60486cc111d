/*
 * Flags ports on contact center management nodes that send two PFANI client call detail records
 * within two seconds of each other. Start collects the qualifying node ids. HandleAcdRecord keeps
 * the latest PFANI record for each node and extension and compares each new one against it. Finish
 * turns the flagged ports into a single warning. Two PortData lists carry the state: one holds the
 * last PFANI record per port, the other holds flagged ports, which are ignored for the rest of the
 * run. Start must run before records arrive, because an empty node id list rejects every record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Lookup;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;

namespace jaltaRen.Validation.Validators
{
    public class DoubleIQDataValidator : Validator
    {
        /// <summary>
        /// Set only in Start; it holds the node type whose nodes are checked.
        /// </summary>
        private NodeTypes validNodeType;
        /// <summary>
        /// Ports found doubled. Entries carry a null record and act as a set keyed by node id and
        /// extension.
        /// </summary>
        private readonly List<PortData> errorList = new List<PortData>();

        /// <summary>
        /// Ids of nodes with the checked type, deduplicated in Start.
        /// </summary>
        private readonly List<int> validNodeIds = new List<int>();
        /// <summary>
        /// One entry per node id and extension, holding the most recent PFANI record seen for it.
        /// Entries are only created from a PFANI record and only ever updated with one, so
        /// LastRecord is never null here.
        /// </summary>
        private readonly List<PortData> lastPfaniNodeAcdRecord = new List<PortData>();

        public override string Description
        {
            get { return "Checking duplicated Call Info Detail from IQ or VWM"; }
        }

        public override string Name
        {
            get { return "Double IQ Data Validator"; }
        }

        public override void Start()
        {

            validNodeType = NodeTypes.ContactCenterManagement;
            // The table is cast to DataTable so its rows can be enumerated as typed node rows
            // before filtering by type.
            foreach (var row in ((DataTable) Config.tblEnterpriseConfig_Node).Rows.Cast<DSYourSite.tblEnterpriseConfig_NodeRow>().Where(row => validNodeType == row.NodeType))
            {
                if (!validNodeIds.Contains(row.NodeID))
                {
                    validNodeIds.Add(row.NodeID);
                }
            }
        }

        public override void HandleAcdRecord(int mediaId, AcdRecord record)
        {
            if (!validNodeIds.Contains(mediaId) || !record.IsParsedSuccessfully || !record.IsClientCallDetailEvent)
            {
                return;
            }
            // A flagged port is skipped from then on. This keeps errorList free of duplicates, so
            // the reported count equals the number of ports.
            if (HasErrorReportedOnPort(mediaId, record.Extn))
            {
                return;
            }
            // The first PFANI client call detail seen on a port is stored as the baseline, so only
            // later records are tested for PFANI and compared against it.
            if (FirstTimeSeemPortData(mediaId, record.Extn))
            {
                if (IsPFANI(record))
                {
                    lastPfaniNodeAcdRecord.Add(new PortData(mediaId, record.Extn, record));
                }
                return;
            }
            // Non-PFANI records after the baseline are ignored and do not replace the stored
            // record.
            if (IsPFANI(record))
            {
                var portData = GetPortData(mediaId, record.Extn);
                // Example: a PFANI record at 10:00:00 is stored, and another at 10:00:02 on the
                // same port gives a difference of 2, so the port is flagged. One at 10:00:03 would
                // only replace the stored record.
                if (IsLessThenTwoSeconds(record, portData.LastRecord))
                {
                    var error = new PortData(mediaId, record.Extn, null);
                    errorList.Add(error);
                }
                portData.LastRecord = record;
            }
        }

        public override void Finish()
        {
            ReportError();
            base.Finish();
        }

        private void ReportError()
        {
            ValidationResult validationResult = null;
            // Nothing is reported when no port was flagged.
            if (errorList.Count > 0)
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendFormat("Found {0} ports which have doubled client call details, which may indicate that another IVR system sits in front of IQ or VWM", errorList.Count);
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("If you are using VWM, please enable IgnoreNewCallOnOriginalPBX in HKEY_LOCAL_MACHINE\\SOFTWARE\\Elderix Networks\\6160\\Features for each port");
                validationResult = new ValidationResult(ValidationResultType.Warning, Name, stringBuilder.ToString(), Name);
                // Details are sorted by node id, then extension, so their order does not depend on
                // the order in which records arrived.
                foreach (var error in errorList.OrderBy(error => error.NodeId).ThenBy(error => error.PortId).ToList())
                {
                    StringBuilder stringBuilderDetails = new StringBuilder();
                    stringBuilderDetails.AppendFormat("Node {0} Port {1}", error.NodeId, error.PortId);
                    ValidationResult.AdditionalDetail additionalDetail = new ValidationResult.AdditionalDetail(stringBuilderDetails.ToString());
                    validationResult.AdditionalDetails.Add(additionalDetail);
                }
            }
            if (validationResult != null)
            {
                Report(validationResult);    
            }
            
        }

        private bool IsPFANI(AcdRecord record)
        {
            string recordString = record.RawRecord;
            int cursor = recordString.IndexOf("<");
            // A '<' at position 0 passes this test, so a record that is entirely XML is parsed too.
            if (cursor >= 0)
            {
                // Parsing starts at the first '<', so any text before it is dropped. Malformed
                // markup after it makes XmlReader throw, and nothing in this method catches that.
                XmlReader reader = XmlReader.Create(new StringReader(recordString.Substring(cursor, recordString.Length - cursor)));

                // The scan returns at the first element named PFANI at any depth. Attributes and
                // text are not examined.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.Name == "PFANI")
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            return false;

        }

        private bool HasErrorReportedOnPort(int mediaId, string portId)
        {
            return errorList.Any(e => e.NodeId == mediaId && e.PortId == portId);
        }

        private bool FirstTimeSeemPortData(int mediaId, string portId)
        {
            return GetPortData(mediaId, portId) == null;
        }

        private PortData GetPortData(int mediaId, string portId)
        {
            // Matches on node id and extension together, so the same extension on two nodes is
            // tracked separately.
            return lastPfaniNodeAcdRecord.FirstOrDefault(x => x.PortId == portId && x.LastRecord != null && x.NodeId == mediaId);
        }

        private bool IsLessThenTwoSeconds(AcdRecord record, AcdRecord lastPfaniRecord)
        {
            // Times are compared as seconds of the day, so 10:05:59 followed by 10:06:00 is
            // caught. The difference is absolute, so the order of the two records does not matter.
            var difference = System.Math.Abs((record.Hours * 3600 + record.Minutes * 60 + record.Seconds)
                - (lastPfaniRecord.Hours * 3600 + lastPfaniRecord.Minutes * 60 + lastPfaniRecord.Seconds));
            // Min(difference, 86400 - difference) folds the gap across midnight. For example,
            // 23:59:59 is 86399 and 00:00:01 is 1, giving a difference of 86398 and 86400 - 86398
            // = 2, so the pair is caught. A gap of exactly 2 seconds still counts.
            if (record.Extn == lastPfaniRecord.Extn
                && System.Math.Min(difference, 86400 - difference) <= 2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shortcut to the site configuration dataset held by the validation context.
        /// </summary>
        private DSYourSite Config
        {
            get { return Context.YourSiteConfig; }
        }

        /// <summary>
        /// Pairs a node id and extension. It serves both as a last-record holder and, with a null
        /// record, as a flagged-port marker.
        /// </summary>
        private class PortData
        {
            public int NodeId { get; set; }
            public string PortId { get; set; }
            public AcdRecord LastRecord { get; set; }


            public PortData(int nodeId, string portId, AcdRecord record)
            {
                NodeId = nodeId;
                PortId = portId;
                LastRecord = record;
            }

        }

      

    }
}
