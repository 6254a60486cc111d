/*
 * Reconciles the local configuration dataset for one media server with a PBX configuration
 * snapshot. It clears realtime flags on devices that are gone from the PBX or inactive, and picks
 * default class-of-restriction and class-of-service values by majority vote over PBX device rows.
 * Defaults are written only where none exists yet: values 0–99 are counted in a histogram and
 * GetMaxClassOfIndex picks the winner. Group membership sync first deletes local member rows
 * missing from the PBX list, then runs association sync for every PBX member. Missing trunk groups
 * and trunks are created with fresh keys and pass through UpdateCreated before being added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.ContactCenterManagement;

namespace jaltaRen.DataSynchronizationEngine
{
    public partial class DeviceSyncEngine
    {
        /// <summary>
        /// Maps the PBX media server to its local node key, then selects the one attribute row
        /// whose FKNode equals that key. The Guid is formatted into the filter text.
        /// </summary>
        private DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow GetAttributeRowFor(
            PbxConfig.MediaServerRow aPbxMediaServer )
        {
            Guid lMediaServer = FindZenvafenMediaServerIdFor( aPbxMediaServer );

            return (DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow) 
                DataSetUtil.SelectSingle( 
                    ZenvafenDataset.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI,
                    $"[FKNode]='{lMediaServer}'" );
        }

        /// <summary>
        /// Applies one clearing rule to the queues, agent groups, agents, extensions and hunt
        /// groups of this node. Extensions whose type is in cSkippedExtensionTypes are never
        /// touched.
        /// </summary>
        private void AlignRealtimeSettings( DSYourSite.tblEnterpriseConfig_NodeRow zenvafenMediaServer )
        {
            AlignRealtimeValuesFor( ZenvafenDataset.tblConfig_Queue.AsEnumerable(), zenvafenMediaServer.Pkey );
            AlignRealtimeValuesFor( ZenvafenDataset.tblConfig_AgentGroup.AsEnumerable(), zenvafenMediaServer.Pkey );
            AlignRealtimeValuesFor( ZenvafenDataset.tblConfig_Agent.AsEnumerable(), zenvafenMediaServer.Pkey );
            AlignRealtimeValuesFor(
                ZenvafenDataset.tblConfig_Extension.AsEnumerable().Where(
                    extensionRow => !cSkippedExtensionTypes.Contains( (ExtensionType) extensionRow.FKExtensionType ) ),
                zenvafenMediaServer.Pkey );
            AlignRealtimeValuesFor( ZenvafenDataset.tblConfig_HuntGroup.AsEnumerable(), zenvafenMediaServer.Pkey );
        }

        /// <summary>
        /// Columns are read by name, so every table passed in needs FKNode, ExistsOnPbx and
        /// IsActive. A DBNull flag does not equal false, so a null flag alone never triggers
        /// clearing. Only rows on the given node that are missing from the PBX or inactive have
        /// IsRealTime and IsEnabledForMitai set to false. Nothing here ever sets them back to true.
        /// </summary>
        private static void AlignRealtimeValuesFor( IEnumerable< DataRow > deviceRows, Guid aMediaServerId )
        {
            foreach( DataRow lDeviceRow in deviceRows.Where(
                         deviceRow =>
                             deviceRow[ "FKNode" ].Equals( aMediaServerId ) &&
                             ( deviceRow[ "ExistsOnPbx" ].Equals( false ) || deviceRow[ "IsActive" ].Equals( false ) ) ) )
            {
                lDeviceRow.SetExistingField( "IsRealTime", false );
                lDeviceRow.SetExistingField( "IsEnabledForMitai", false );
            }
        }

        private void SetDefaultCosAndCor( DSYourSite.tblEnterpriseConfig_NodeRow aZenvafenMediaServer,
                                          PbxConfig.MediaServerRow            pbxMediaServer )
        {
            // An existing DefaultCOR is never overwritten; the vote runs only when the node has
            // none.
            if( aZenvafenMediaServer.IsDefaultCORNull() )
            {
                int[] lCorCount = new int[100];

                pbxMediaServer.GetAgentRows().ForEach(
                    aAgent =>
                    {
                        // Values outside 0–99 are left out of the vote, so an agent with
                        // restriction class 150 has no effect.
                        if( aAgent.ClassOfRestriction >= 0 && aAgent.ClassOfRestriction < lCorCount.Length )
                        {
                            lCorCount[ aAgent.ClassOfRestriction ]++;
                        }
                    } );

                var lZenvafenCos = ZenvafenDataset.tblEnterpriseConfig_Node;
                int lCorValue = GetMaxClassOfIndex( lCorCount );
                // GetMaxClassOfIndex returns 0 both when class 0 wins and when no agent was
                // counted. Both cases store 1. For example, five agents on 0 and three on 2 give
                // index 0, which is stored as 1.
                var parameters = new Dictionary< DataColumn, object >
                                 {
                                     {
                                         lZenvafenCos.DefaultCORColumn, lCorValue == 0 ? ( object ) 1 : lCorValue
                                     }
                                 };
                UpdateFields( aZenvafenMediaServer, parameters );
            }

            // Each default type is voted on over a different device set. The rows are passed as
            // selectors, so they are only fetched when that type still lacks a default.
            SetDefaultCos( aZenvafenMediaServer, CosDefaultType.DefaultGroupCos , pbxMediaServer.GetAgentRows );
            // Port extensions are excluded from the user default.
            SetDefaultCos( aZenvafenMediaServer, CosDefaultType.DefaultUserCos,
                () => pbxMediaServer.GetExtensionRows().Where(
                    aRow => ! Extension.IsPort( GetExtensionTypeFrom( aRow ) ) ) );
            SetDefaultCos( aZenvafenMediaServer,
                CosDefaultType.DefaultVmCos,
                () => pbxMediaServer.GetExtensionRows().Where(
                          aRow => GetExtensionTypeFrom( aRow ) ==
                                  ExtensionType.DigitalVoicemailServer ) );
            SetDefaultCos( aZenvafenMediaServer,
                CosDefaultType.DefaultConsultCallCos,
                () => pbxMediaServer.GetExtensionRows().Where(
                          aRow => GetExtensionTypeFrom( aRow ) ==
                                  ExtensionType.ExternalDevice ) );
            SetDefaultCos( aZenvafenMediaServer, CosDefaultType.DefaultHuntGroupCos, pbxMediaServer.GetHuntGroupRows );
            // Hot-desk licensed extensions and agents are pooled into one vote. The DataRow arrays
            // give both sources a common element type for Concat.
            SetDefaultCos( aZenvafenMediaServer, CosDefaultType.DefaultHotDeskCos,
                () =>
                    pbxMediaServer.GetExtensionRows().Where( aRow => aRow.ExternalHotDeskLicense ).ToArray< DataRow >().Concat(
                        pbxMediaServer.GetAgentRows().Where( aRow => aRow.ExternalHotDeskLicense ).ToArray< DataRow >() ) );
            SetDefaultCos( aZenvafenMediaServer, CosDefaultType.DefaultRingGroupCos, pbxMediaServer.GetRingGroupRows );
        }

        private void SetDefaultCos< T >( DSYourSite.tblEnterpriseConfig_NodeRow  zenvafenMediaServer,
                                         CosDefaultType defaultType, Func< IEnumerable< T > > deviceRowsSelector ) where T : DataRow
        {
            // The method does nothing if any COS row of this node already carries this default
            // type.
            if( zenvafenMediaServer.GettblConfig_COSRows().All( aRow => aRow.GetDefaultType() != defaultType ) )
            {
                int[] lClassOfServiceCount = new int[ 100 ];

                deviceRowsSelector().ForEach(
                    device =>
                    {
                        // The cast assumes every selected row has an integer ClassOfService
                        // column. Out-of-range values are ignored, as with restriction classes.
                        int cos = ( int ) device[ "ClassOfService" ];

                        if( cos >= 0 && cos < lClassOfServiceCount.Length )
                        {
                            lClassOfServiceCount[ cos ]++;
                        }
                    } );

                var cosTable = ZenvafenDataset.tblConfig_COS;
                // The winning index is matched as text against a COS Name on this node; for
                // example, index 7 selects the COS named "7". With no devices counted, index 0
                // wins.
                var naturalCosGuid = ( DSYourSite.tblConfig_COSRow ) cosTable.SelectSingle(
                    $"Name = '{GetMaxClassOfIndex( lClassOfServiceCount )}' AND FKNode = '{zenvafenMediaServer.Pkey}'" );

                // If no COS has that name, no default is marked for this type, and the vote runs
                // again on the next pass.
                if( naturalCosGuid != null )
                {
                    var parameters = new Dictionary< DataColumn, object >
                                     {
                                         { cosTable.DefaultTypeColumn, ( int ) defaultType }
                                     };

                    UpdateFields( naturalCosGuid, parameters );
                }
            }
        }

        /// <summary>
        /// Returns the index of the largest count. The comparison is strictly greater-than, so ties
        /// go to the lowest index: [2,5,5] gives 1. The best count starts at -1, so index 0 is
        /// taken even when every count is zero. An all-zero or empty array yields 0.
        /// </summary>
        private static int GetMaxClassOfIndex( int[] aClassOfCounts )
        {
            int lRetVal = 0;
            int lCurrentCorValue = -1;

            for( int lCurrentValueIndex = lRetVal;
                 lCurrentValueIndex < aClassOfCounts.Length;
                 lCurrentValueIndex++ )
            {
                if( aClassOfCounts[ lCurrentValueIndex ] > lCurrentCorValue )
                {
                    lCurrentCorValue = aClassOfCounts[ lCurrentValueIndex ];
                    lRetVal = lCurrentValueIndex;
                }
            }

            return lRetVal;
        }

        /// <summary>
        /// Each entry maps a trunk group key to the PBX trunk keys in that group. Find returns
        /// Guid.Empty when there is no match, and that is read as "no longer a member".
        /// </summary>
        private void SynchronizeTrunkGroupMembers()
        {
            foreach( var lTrunkGroupMemberList in GetTrunkGroupMembers() )
            {
                Guid trunkGroupId = lTrunkGroupMemberList.Key;
                var pbxTrunkMembersForGroup = lTrunkGroupMemberList.Value;

                // ToList materializes the matching rows before any deletion, so deleting rows does
                // not disturb the query being enumerated. Only rows DataSetUtil.IsAccessible
                // accepts are considered.
                ZenvafenDataset.tblConfig_TrunkGroupMembers.AsEnumerable().Where( DataSetUtil.IsAccessible )
                          .Where( row => row.FKTrunkGroup == trunkGroupId ).ToList().ForEach(
                               memberRow =>
                               {
                                   if( pbxTrunkMembersForGroup.Find(
                                           trunkId => trunkId == memberRow.tblConfig_TrunkRow.Pkey ) == Guid.Empty )
                                   {
                                       DeleteMembership( memberRow );
                                   }
                               } );

                // Every PBX trunk goes through association sync, including ones that already have
                // a membership row.
                foreach( Guid lTrunkId in pbxTrunkMembersForGroup )
                {
                    SynchronizeTrunkToGroupAssociation( trunkGroupId, lTrunkId );
                }
            }
        }

        private void SynchronizeHuntGroupMembers()
        {
            foreach( var lHuntGroupMemeberList in GetHuntGroupMembers() )
            {
                Guid huntGroupGuid = lHuntGroupMemeberList.Key;
                var pbxHuntGroupMembers = lHuntGroupMemeberList.Value;
                var huntGroupMembersTable = ZenvafenDataset.tblConfig_HuntGroupMembers;
                // Current members are the local rows whose FKHuntGroup equals the group key. They
                // are compared by extension Pkey against each PBX member's ExtensionId.
                var currentMembers =
                    DataSetUtil.SelectByColumn( huntGroupMembersTable, huntGroupMembersTable.FKHuntGroupColumn,
                        huntGroupGuid ).Cast< DSYourSite.tblConfig_HuntGroupMembersRow >();

                foreach( var memberRow in currentMembers )
                {
                    // if the extension still exists in the new HG member list, then do nothing.
                    // otherwise delete the HG member from the HG member list
                    if( pbxHuntGroupMembers.All(
                            memberData => memberData.ExtensionId != memberRow.tblConfig_ExtensionRow.Pkey ) )
                    {
                        DeleteMembership( memberRow );
                    }
                }
                
                // Deletion is finished before any association is synced. Every PBX member is
                // passed on, existing or not.
                foreach( HuntGroupMemberData memberData in pbxHuntGroupMembers )
                {
                    SynchronizeExtensionToHuntGroupAssociation( huntGroupGuid, memberData );
                }
            }
        }

        private void SynchronizeRingGroupMembers()
        {
            foreach( var lRingGroupMemberList in GetRingGroupMembers() )
            {
                Guid ringGroupGuid = lRingGroupMemberList.Key;
                var pbxRingGroupMembers = lRingGroupMemberList.Value;
                // Ring group members are kept in the queue/agent-group member table, keyed by
                // FKQueue.
                var ringGroupMembersTable = ZenvafenDataset.tblConfig_QueueAgentGroupMembers;
                var currentMembers =
                    DataSetUtil.SelectByColumn( ringGroupMembersTable, ringGroupMembersTable.FKQueueColumn,
                        ringGroupGuid ).Cast< DSYourSite.tblConfig_QueueAgentGroupMembersRow >();

                foreach( var memberRow in currentMembers )
                {
                    // if the extension still exists in the new RG member list, then do nothing.
                    // otherwise delete the RG member from the RG member list
                    if( pbxRingGroupMembers.All(
                            memberData => memberData.ExtensionId != memberRow.tblConfig_ExtensionRow.Pkey ) )
                    {
                        DeleteMembership( memberRow );
                    }
                }
                
                // As with hunt groups, stale rows are removed first, then every PBX member is
                // synced.
                foreach( RingGroupMemberData memberData in pbxRingGroupMembers )
                {
                    SynchronizeExtensionToRingGroupAssociation( ringGroupGuid, memberData );
                }
            }
        }

        /// <summary>
        /// The parent hunt group is marked modified before Delete. Once a DataRow is deleted, its
        /// values and relations can no longer be read, so reversing these steps would throw.
        /// </summary>
        private static void DeleteMembership( DSYourSite.tblConfig_HuntGroupMembersRow memberRow )
        {
            UpdateModified( memberRow.tblConfig_HuntGroupRow );
            memberRow.Delete();
        }

        private void SynchronizeTrunkGroups( DSYourSite.tblEnterpriseConfig_NodeRow aZenvafenMediaServer,
                                             PbxConfig.MediaServerRow   aPbxMediaServer )
        {
            // Trunk groups flagged ExcludeFromZENVAFEN on the PBX are never created here.
            var lPbxTrunkGroups = from lTrunkGroup in aPbxMediaServer.GetTrunkGroupRows()
                                  where !lTrunkGroup.ExcludeFromZENVAFEN
                                  select lTrunkGroup;

            foreach( PbxConfig.TrunkGroupRow lPbxTrunkGroup in lPbxTrunkGroups )
            {
                // An existing trunk group on this node matches when its Reporting equals the PBX
                // Dialable value. A match means nothing is done, so the name of an existing group
                // is not refreshed, and no group is ever deleted here. The IsFKNodeNull check
                // comes first because reading a null typed column throws.
                if( ZenvafenDataset.tblConfig_TrunkGroup.AsEnumerable().Where(
                        lTrunkGroup => lTrunkGroup.Reporting == lPbxTrunkGroup.Dialable &&
                                       !lTrunkGroup.IsFKNodeNull() &&
                                       lTrunkGroup.FKNode == aZenvafenMediaServer.Pkey ).ToList().Count == 0 )
                {
                    var trunkGroupTable = ZenvafenDataset.tblConfig_TrunkGroup;
                    // A new group gets a fresh key, this node, the PBX dialable number as
                    // Reporting, and the PBX name. UpdateCreated runs before the row is added to
                    // the table.
                    var trunkGroup = ( DSYourSite.tblConfig_TrunkGroupRow ) trunkGroupTable.NewRow();
                    trunkGroup.Pkey = Guid.NewGuid();
                    trunkGroup.FKNode = aZenvafenMediaServer.Pkey;
                    trunkGroup.Reporting = lPbxTrunkGroup.Dialable;
                    trunkGroup.Name = lPbxTrunkGroup.Name;

                    UpdateCreated( trunkGroup );

                    ZenvafenDataset.tblConfig_TrunkGroup.AddtblConfig_TrunkGroupRow( trunkGroup );
                }
            }
        }

        private void SynchronizeTrunks( DSYourSite.tblEnterpriseConfig_NodeRow aZenvafenMediaServer,
                                        PbxConfig.MediaServerRow   aPbxMediaServer )
        {
            // Trunks flagged ExcludeFromZENVAFEN are skipped; each remaining trunk is handed to
            // SynchronizeTrunk.
            var lPbxTrunks = from lTrunk in aPbxMediaServer.GetTrunkRows() where !lTrunk.ExcludeFromZENVAFEN select lTrunk;
            lPbxTrunks.ForEach( aRow => { SynchronizeTrunk( aZenvafenMediaServer, aRow ); } );
        }

        /// <summary>
        /// A new trunk takes its Reporting value from the PBX Dialable. Its name comes from
        /// ChooseDeviceName over the PBX name and DefaultNameFor. It is flagged Auto_Programmed and
        /// passes through UpdateCreated before being added.
        /// </summary>
        private void AddTrunk(
            DSYourSite.tblEnterpriseConfig_NodeRow aZenvafenMediaServer, PbxConfig.TrunkRow aTrunk )
        {
            var trunkRow = ZenvafenDataset.tblConfig_Trunk.NewtblConfig_TrunkRow();
            trunkRow.Pkey = Guid.NewGuid();
            trunkRow.FKNode = aZenvafenMediaServer.Pkey;
            trunkRow.Reporting = aTrunk.Dialable;
            trunkRow.Name = ChooseDeviceName( aTrunk.Name, DefaultNameFor( aTrunk ) ).ToString();
            trunkRow.Auto_Programmed = true;

            UpdateCreated( trunkRow );

            ZenvafenDataset.tblConfig_Trunk.AddtblConfig_TrunkRow( trunkRow );
        }

        /// <summary>
        /// Only the Name column is updated. The existing local name is passed first to
        /// ChooseDeviceName, ahead of the PBX name and the default name; every other trunk column
        /// is left unchanged.
        /// </summary>
        private void UpdateTrunk(
            PbxConfig.TrunkRow aTrunk, DSYourSite.tblConfig_TrunkRow aExistingTrunkRow )
        {
            string lDesiredName = ChooseDeviceName(
                aExistingTrunkRow.Name, aTrunk.Name, DefaultNameFor( aTrunk ) ).ToString();

            var trunkTable = ZenvafenDataset.tblConfig_Trunk;
            var parameters = new Dictionary< DataColumn, object >
                             {
                                 { trunkTable.NameColumn, lDesiredName }
                             };

            UpdateFields( aExistingTrunkRow, parameters );
        }
    }
}
