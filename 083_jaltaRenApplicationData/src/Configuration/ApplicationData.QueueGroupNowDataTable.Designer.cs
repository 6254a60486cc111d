#pragma warning disable 1591

namespace jaltaRen.Application.Data.Configuration {
    
    
    public partial class ApplicationData : global::System.Data.DataSet {
        public partial class QueueGroupNowDataTable : global::System.Data.TypedTableBase<QueueGroupNowRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnMitaiQueueStatus = new global::System.Data.DataColumn("MitaiQueueStatus", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMitaiQueueStatus);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnMediaServer = new global::System.Data.DataColumn("MediaServer", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMediaServer);
                this.columnCallsWaiting = new global::System.Data.DataColumn("CallsWaiting", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallsWaiting);
                this.columnLongestWaiting = new global::System.Data.DataColumn("LongestWaiting", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLongestWaiting);
                this.columnAgentsAvailable = new global::System.Data.DataColumn("AgentsAvailable", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentsAvailable);
                this.columnACD = new global::System.Data.DataColumn("ACD", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACD);
                this.columnIdle = new global::System.Data.DataColumn("Idle", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdle);
                this.columnNonACD = new global::System.Data.DataColumn("NonACD", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNonACD);
                this.columnOut = new global::System.Data.DataColumn("Out", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOut);
                this.columnUnavailable = new global::System.Data.DataColumn("Unavailable", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnavailable);
                this.columnOffered = new global::System.Data.DataColumn("Offered", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOffered);
                this.columnHandled = new global::System.Data.DataColumn("Handled", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandled);
                this.columnAbandoned = new global::System.Data.DataColumn("Abandoned", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAbandoned);
                this.columnInterflow = new global::System.Data.DataColumn("Interflow", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInterflow);
                this.columnRequeue = new global::System.Data.DataColumn("Requeue", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRequeue);
                this.columnAverageTTHandle = new global::System.Data.DataColumn("AverageTTHandle", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAverageTTHandle);
                this.columnAverageTTAbandon = new global::System.Data.DataColumn("AverageTTAbandon", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAverageTTAbandon);
                this.columnAverageTalk = new global::System.Data.DataColumn("AverageTalk", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAverageTalk);
                this.columnServiceLevelPercentage = new global::System.Data.DataColumn("ServiceLevelPercentage", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnServiceLevelPercentage);
                this.columnHandledPercentage = new global::System.Data.DataColumn("HandledPercentage", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandledPercentage);
                this.columnHandleBy1 = new global::System.Data.DataColumn("HandleBy1", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandleBy1);
                this.columnHandleBy2 = new global::System.Data.DataColumn("HandleBy2", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandleBy2);
                this.columnHandleBy3 = new global::System.Data.DataColumn("HandleBy3", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandleBy3);
                this.columnHandleBy4 = new global::System.Data.DataColumn("HandleBy4", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandleBy4);
                this.columnTotalTalk = new global::System.Data.DataColumn("TotalTalk", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalTalk);
                this.columnTotalQUnavailable = new global::System.Data.DataColumn("TotalQUnavailable", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalQUnavailable);
                this.columnCurrentQUnavailable = new global::System.Data.DataColumn("CurrentQUnavailable", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurrentQUnavailable);
                this.columnLastHourOffered = new global::System.Data.DataColumn("LastHourOffered", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourOffered);
                this.columnLastHourTTHandle = new global::System.Data.DataColumn("LastHourTTHandle", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourTTHandle);
                this.columnLastHourHandlePerc = new global::System.Data.DataColumn("LastHourHandlePerc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourHandlePerc);
                this.columnLastHourTSF = new global::System.Data.DataColumn("LastHourTSF", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourTSF);
                this.columnLastHourHandle = new global::System.Data.DataColumn("LastHourHandle", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourHandle);
                this.columnLastHourAbdn = new global::System.Data.DataColumn("LastHourAbdn", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourAbdn);
                this.columnLastHourInterflow = new global::System.Data.DataColumn("LastHourInterflow", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourInterflow);
                this.columnLastHourUnavailable = new global::System.Data.DataColumn("LastHourUnavailable", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourUnavailable);
                this.columnLastHourAvgHandle = new global::System.Data.DataColumn("LastHourAvgHandle", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourAvgHandle);
                this.columnLast15Offered = new global::System.Data.DataColumn("Last15Offered", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15Offered);
                this.columnLast15TT = new global::System.Data.DataColumn("Last15TT", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15TT);
                this.columnLast15HandlePerc = new global::System.Data.DataColumn("Last15HandlePerc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15HandlePerc);
                this.columnLast15TSF = new global::System.Data.DataColumn("Last15TSF", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15TSF);
                this.columnLast15Handle = new global::System.Data.DataColumn("Last15Handle", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15Handle);
                this.columnLast15Abdn = new global::System.Data.DataColumn("Last15Abdn", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15Abdn);
                this.columnLast15Interflow = new global::System.Data.DataColumn("Last15Interflow", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15Interflow);
                this.columnLast15Unavailable = new global::System.Data.DataColumn("Last15Unavailable", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15Unavailable);
                this.columnLast15HandleAvg = new global::System.Data.DataColumn("Last15HandleAvg", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15HandleAvg);
                this.columnAbdnPerc = new global::System.Data.DataColumn("AbdnPerc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAbdnPerc);
                this.columnLastHourAbdnPerc = new global::System.Data.DataColumn("LastHourAbdnPerc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourAbdnPerc);
                this.columnLast15AbdnPerc = new global::System.Data.DataColumn("Last15AbdnPerc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15AbdnPerc);
                this.columnTotalWorktimer = new global::System.Data.DataColumn("TotalWorktimer", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalWorktimer);
                this.columnTotalMakeBusy = new global::System.Data.DataColumn("TotalMakeBusy", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalMakeBusy);
                this.columnTotalOccupancy = new global::System.Data.DataColumn("TotalOccupancy", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalOccupancy);
                this.columnHandleBy1Count = new global::System.Data.DataColumn("HandleBy1Count", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandleBy1Count);
                this.columnHandleBy2Count = new global::System.Data.DataColumn("HandleBy2Count", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandleBy2Count);
                this.columnHandleBy3Count = new global::System.Data.DataColumn("HandleBy3Count", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandleBy3Count);
                this.columnHandleBy4Count = new global::System.Data.DataColumn("HandleBy4Count", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandleBy4Count);
                this.columnReporting = new global::System.Data.DataColumn("Reporting", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReporting);
                this.columnTimeOfLastReceivedUpdate = new global::System.Data.DataColumn("TimeOfLastReceivedUpdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeOfLastReceivedUpdate);
                this.columnEstimatedWaitTime = new global::System.Data.DataColumn("EstimatedWaitTime", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEstimatedWaitTime);
                this.columnIsInDoNotDisturb = new global::System.Data.DataColumn("IsInDoNotDisturb", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsInDoNotDisturb);
                this.columnLastLongestWaiting = new global::System.Data.DataColumn("LastLongestWaiting", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastLongestWaiting);
                this.columnLastLongestWaitingUpdate = new global::System.Data.DataColumn("LastLongestWaitingUpdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastLongestWaitingUpdate);
                this.columnLWStartedTime = new global::System.Data.DataColumn("LWStartedTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLWStartedTime);
                this.columnLWStartTimeMediaServerID = new global::System.Data.DataColumn("LWStartTimeMediaServerID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLWStartTimeMediaServerID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PK_QueueGroupNow", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnMitaiQueueStatus.AllowDBNull = false;
                this.columnMitaiQueueStatus.DefaultValue = "NA";
                this.columnName.AllowDBNull = false;
                this.columnName.DefaultValue = "";
                this.columnMediaServer.AllowDBNull = false;
                this.columnMediaServer.DefaultValue = 0;
                this.columnCallsWaiting.AllowDBNull = false;
                this.columnCallsWaiting.DefaultValue = -1;
                this.columnAgentsAvailable.AllowDBNull = false;
                this.columnAgentsAvailable.DefaultValue = -1;
                this.columnACD.AllowDBNull = false;
                this.columnACD.DefaultValue = -1;
                this.columnIdle.AllowDBNull = false;
                this.columnIdle.DefaultValue = -1;
                this.columnNonACD.AllowDBNull = false;
                this.columnNonACD.DefaultValue = -1;
                this.columnOut.AllowDBNull = false;
                this.columnOut.DefaultValue = -1;
                this.columnUnavailable.AllowDBNull = false;
                this.columnUnavailable.DefaultValue = -1;
                this.columnOffered.AllowDBNull = false;
                this.columnOffered.DefaultValue = -1;
                this.columnHandled.AllowDBNull = false;
                this.columnHandled.DefaultValue = -1;
                this.columnAbandoned.AllowDBNull = false;
                this.columnAbandoned.DefaultValue = -1;
                this.columnInterflow.AllowDBNull = false;
                this.columnInterflow.DefaultValue = -1;
                this.columnRequeue.AllowDBNull = false;
                this.columnRequeue.DefaultValue = -1;
                this.columnServiceLevelPercentage.AllowDBNull = false;
                this.columnServiceLevelPercentage.DefaultValue = -1;
                this.columnHandledPercentage.AllowDBNull = false;
                this.columnHandledPercentage.DefaultValue = -1;
                this.columnHandleBy1.AllowDBNull = false;
                this.columnHandleBy1.DefaultValue = -1;
                this.columnHandleBy2.AllowDBNull = false;
                this.columnHandleBy2.DefaultValue = -1;
                this.columnHandleBy3.AllowDBNull = false;
                this.columnHandleBy3.DefaultValue = -1;
                this.columnHandleBy4.AllowDBNull = false;
                this.columnHandleBy4.DefaultValue = -1;
                this.columnTotalQUnavailable.AllowDBNull = false;
                this.columnTotalQUnavailable.DefaultValue = -1;
                this.columnCurrentQUnavailable.AllowDBNull = false;
                this.columnCurrentQUnavailable.DefaultValue = -1;
                this.columnLastHourOffered.AllowDBNull = false;
                this.columnLastHourOffered.DefaultValue = -1;
                this.columnLastHourHandlePerc.AllowDBNull = false;
                this.columnLastHourHandlePerc.DefaultValue = -1;
                this.columnLastHourTSF.AllowDBNull = false;
                this.columnLastHourTSF.DefaultValue = -1;
                this.columnLastHourHandle.AllowDBNull = false;
                this.columnLastHourHandle.DefaultValue = -1;
                this.columnLastHourAbdn.AllowDBNull = false;
                this.columnLastHourAbdn.DefaultValue = -1;
                this.columnLastHourInterflow.AllowDBNull = false;
                this.columnLastHourInterflow.DefaultValue = -1;
                this.columnLastHourUnavailable.AllowDBNull = false;
                this.columnLastHourUnavailable.DefaultValue = -1;
                this.columnLast15Offered.AllowDBNull = false;
                this.columnLast15Offered.DefaultValue = -1;
                this.columnLast15HandlePerc.AllowDBNull = false;
                this.columnLast15HandlePerc.DefaultValue = -1;
                this.columnLast15TSF.AllowDBNull = false;
                this.columnLast15TSF.DefaultValue = -1;
                this.columnLast15Handle.AllowDBNull = false;
                this.columnLast15Handle.DefaultValue = -1;
                this.columnLast15Abdn.AllowDBNull = false;
                this.columnLast15Abdn.DefaultValue = -1;
                this.columnLast15Interflow.AllowDBNull = false;
                this.columnLast15Interflow.DefaultValue = -1;
                this.columnLast15Unavailable.AllowDBNull = false;
                this.columnLast15Unavailable.DefaultValue = -1;
                this.columnAbdnPerc.AllowDBNull = false;
                this.columnAbdnPerc.DefaultValue = -1;
                this.columnLastHourAbdnPerc.AllowDBNull = false;
                this.columnLastHourAbdnPerc.DefaultValue = -1;
                this.columnLast15AbdnPerc.AllowDBNull = false;
                this.columnLast15AbdnPerc.DefaultValue = -1;
                this.columnHandleBy1Count.AllowDBNull = false;
                this.columnHandleBy1Count.Caption = "# Handled By 1";
                this.columnHandleBy1Count.DefaultValue = -1;
                this.columnHandleBy2Count.AllowDBNull = false;
                this.columnHandleBy2Count.Caption = "# Handled By 2";
                this.columnHandleBy2Count.DefaultValue = -1;
                this.columnHandleBy3Count.AllowDBNull = false;
                this.columnHandleBy3Count.Caption = "# Handled By 3";
                this.columnHandleBy3Count.DefaultValue = -1;
                this.columnHandleBy4Count.AllowDBNull = false;
                this.columnHandleBy4Count.Caption = "# Handled By 4";
                this.columnHandleBy4Count.DefaultValue = -1;
                this.columnReporting.AllowDBNull = false;
                this.columnTimeOfLastReceivedUpdate.DefaultValue = ((object)(QueueGroupNowDataTable.columnTimeOfLastReceivedUpdate_defaultValue));
                this.columnEstimatedWaitTime.AllowDBNull = false;
                this.columnEstimatedWaitTime.DefaultValue = ((object)(QueueGroupNowDataTable.columnEstimatedWaitTime_defaultValue));
                this.columnIsInDoNotDisturb.AllowDBNull = false;
                this.columnIsInDoNotDisturb.DefaultValue = false;
                this.columnLastLongestWaiting.AllowDBNull = false;
                this.columnLastLongestWaiting.Caption = "Last Longest Waiting";
                this.columnLastLongestWaiting.DefaultValue = ((object)(QueueGroupNowDataTable.columnLastLongestWaiting_defaultValue));
                this.columnLastLongestWaitingUpdate.AllowDBNull = false;
                this.columnLastLongestWaitingUpdate.Caption = "Last Longest Waiting Update";
                this.columnLastLongestWaitingUpdate.DefaultValue = ((object)(QueueGroupNowDataTable.columnLastLongestWaitingUpdate_defaultValue));
                this.columnLWStartedTime.DefaultValue = ((object)(QueueGroupNowDataTable.columnLWStartedTime_defaultValue));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueGroupNowRow NewQueueGroupNowRow() {
                return ((QueueGroupNowRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new QueueGroupNowRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(QueueGroupNowRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.QueueGroupNowRowChanged != null)) {
                    this.QueueGroupNowRowChanged(this, new QueueGroupNowRowChangeEvent(((QueueGroupNowRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.QueueGroupNowRowChanging != null)) {
                    this.QueueGroupNowRowChanging(this, new QueueGroupNowRowChangeEvent(((QueueGroupNowRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.QueueGroupNowRowDeleted != null)) {
                    this.QueueGroupNowRowDeleted(this, new QueueGroupNowRowChangeEvent(((QueueGroupNowRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.QueueGroupNowRowDeleting != null)) {
                    this.QueueGroupNowRowDeleting(this, new QueueGroupNowRowChangeEvent(((QueueGroupNowRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveQueueGroupNowRow(QueueGroupNowRow row) {
                this.Rows.Remove(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                ApplicationData ds = new ApplicationData();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "QueueGroupNowDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
            
            private static System.DateTime columnTimeOfLastReceivedUpdate_defaultValue = System.DateTime.Parse("01/01/0001 00:00:00");
            
            private static System.TimeSpan columnEstimatedWaitTime_defaultValue = System.TimeSpan.Parse("00:00:00");
            
            private static System.TimeSpan columnLastLongestWaiting_defaultValue = System.TimeSpan.Parse("00:00:00");
            
            private static System.DateTime columnLastLongestWaitingUpdate_defaultValue = System.DateTime.Parse("01/01/0001 00:00:00");
            
            private static System.DateTime columnLWStartedTime_defaultValue = System.DateTime.Parse("01/01/0001 00:00:00");
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class QueueByPeriodDataTable : global::System.Data.TypedTableBase<QueueByPeriodRow> {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnInterval;
            
            private global::System.Data.DataColumn columnIntervalTime;
            
            private global::System.Data.DataColumn columnOfferred;
            
            private global::System.Data.DataColumn columnHandled;
            
            private global::System.Data.DataColumn columnShortAbandon;
            
            private global::System.Data.DataColumn columnAbandon;
            
            private global::System.Data.DataColumn columnInterflow;
            
            private global::System.Data.DataColumn columnRequeue;
            
            private global::System.Data.DataColumn columnHandleByOnePercent;
            
            private global::System.Data.DataColumn columnHandleByTwoPercent;
            
            private global::System.Data.DataColumn columnHandleByThreePercent;
            
            private global::System.Data.DataColumn columnHandleByFourPercent;
            
            private global::System.Data.DataColumn columnAverageTimeToHandle;
            
            private global::System.Data.DataColumn columnAverageTimeToAbandon;
            
            private global::System.Data.DataColumn columnAverageTimeToInterflow;
            
            private global::System.Data.DataColumn columnTotalTalk;
            
            private global::System.Data.DataColumn columnAverageTalk;
            
            private global::System.Data.DataColumn columnServiceLevelPercentToday;
            
            private global::System.Data.DataColumn columnHandlePercent;
            
            private global::System.Data.DataColumn columnTotalWorktimer;
            
            private global::System.Data.DataColumn columnTotalMakeBusy;
            
            private global::System.Data.DataColumn columnTotalOccupancy;
            
            private global::System.Data.DataColumn columnHandleBy1Count;
            
            private global::System.Data.DataColumn columnHandleBy2Count;
            
            private global::System.Data.DataColumn columnHandleBy3Count;
            
            private global::System.Data.DataColumn columnHandleBy4Count;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueByPeriodDataTable() {
                this.TableName = "QueueByPeriod";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal QueueByPeriodDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected QueueByPeriodDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PkeyColumn {
                get {
                    return this.columnPkey;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntervalColumn {
                get {
                    return this.columnInterval;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntervalTimeColumn {
                get {
                    return this.columnIntervalTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OfferredColumn {
                get {
                    return this.columnOfferred;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HandledColumn {
                get {
                    return this.columnHandled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ShortAbandonColumn {
                get {
                    return this.columnShortAbandon;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AbandonColumn {
                get {
                    return this.columnAbandon;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InterflowColumn {
                get {
                    return this.columnInterflow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RequeueColumn {
                get {
                    return this.columnRequeue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HandleByOnePercentColumn {
                get {
                    return this.columnHandleByOnePercent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HandleByTwoPercentColumn {
                get {
                    return this.columnHandleByTwoPercent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HandleByThreePercentColumn {
                get {
                    return this.columnHandleByThreePercent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HandleByFourPercentColumn {
                get {
                    return this.columnHandleByFourPercent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AverageTimeToHandleColumn {
                get {
                    return this.columnAverageTimeToHandle;
                }
            }
        }
    }
}

#pragma warning restore 1591
