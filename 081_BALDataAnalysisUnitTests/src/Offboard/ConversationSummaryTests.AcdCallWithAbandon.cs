/*
 * Builds a contact-centre setup of one media server with one endpoint, three agents each alone in
 * their own group, three queues each served by one group, and four account codes. It then injects
 * the call records stored under this test's name and reads back the conversation summary. The
 * assertions expect two segments: a dequeue from the first queue, followed by an abandon of zero
 * length at the conversation's end.
 */
using NUnit.Framework;

using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;

using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
	public partial class ConversationSummaryTests : GenericSipTestBase
	{
		#region AcdCallWithAbandon

		[Test]
		public void AcdCallWithAbandon()
		{
			#region Create (Sip) Parties

				#region Create VoiceMediaServer from Path

					// The server key is reused below as the owner of each queue and as the
					// expected media for every segment.
					VoiceMediaServer vms = CreateSipMediaServer( 4, "10.47.32.159" );
					string ivrep = CreateEndPoint( vms.PKey, "IVR", "9913000" );

				#endregion

				#region Create Agents, Agent Queues and Queues from Path

					AgAgent age1 = CreateAgent( 4, 4010, "4010", "Alan", "Parker" );
					AgAgent age2 = CreateAgent( 4, 4011, "4011", "Dana",  "Whitfield" );
					AgAgent age3 = CreateAgent( 4, 4012, "4012", "Bobby", "Orr" );

					// Each group holds exactly one agent, so each queue maps to a single agent.
					AgentGrp ag1pk = CreateAgentGroup( new System.Guid( "3901A951-763E-405C-A2C9-066E898AD53B" ), 4, "001", "ag1", new Agent[]{ age1 } );
					AgentGrp ag2pk = CreateAgentGroup( new System.Guid( "A84E88DA-5411-47DA-B6A0-2BD4957DA2C9" ), 4, "002", "ag2", new Agent[]{ age2 } );
					AgentGrp ag3pk = CreateAgentGroup( new System.Guid( "7A924EF8-DA84-4974-9056-CA1BE2BD57B1" ), 4, "003", "ag3", new Agent[]{ age3 } );

					ConvQueue queue1 = CreateQueue( vms.PKey, "3001", "3001", "Q1", new []{ ag1pk } ); 
					ConvQueue queue2 = CreateQueue( vms.PKey, "3002", "3002", "Q2", new []{ ag2pk } ); 
					ConvQueue queue3 = CreateQueue( vms.PKey, "3003", "3003", "Q3", new []{ ag3pk } ); 

				#endregion

				#region Create Account Codes from Path

					// These codes exist in setup, yet the expected account code on the segments is
					// an empty Guid with null.
					CreateAccountCode( "-1", "Non Compliant", true );
					CreateAccountCode( "1", "Dog Meat", true );
					CreateAccountCode( "2", "Fake News", true );
					CreateAccountCode( "3", ": )", true );

				#endregion	
			
			#endregion

			// The record folder is named after this method, so renaming the test means renaming
			// that folder too.
			string methodName = MethodBase.GetCurrentMethod().Name;
			InjectRecords( Path.Combine( ".\\Offboard\\CallRecords", methodName ), 4 );

			// ToList materialises the summary once, so the count and the indexing below see the
			// same segments.
			List<ConversationDetailSegment> cds2 = GetConversationSummary( "" ).ToList();

			ValidateSegmentTimes_AcdCallWithAbandon( cds2 );

			#region Segment Assets

				Assert.AreEqual( 2, cds2.Count );

				Helper.AssertSegmentLinking( cds2, "" );
				Helper.AssertSegmentTimeLinking( cds2, "" );
				Helper.AssertSegmentId( cds2, "" );
				Helper.AssertSegmentNote( null, cds2, "" );

				Helper.AssertSegmentMedia( vms.PKey, cds2, "" );
				// The conversation runs from 15:09:53 to 15:11:06, which is 73 seconds.
				Helper.AssertSegmentConvStartEnd( new System.DateTime( 2018, 3, 21, 15, 09, 53 ), new System.DateTime( 2018, 3, 21, 15, 11, 06 ), cds2, "" );
				Helper.AssertSegmentConvDuration( new System.DateTime( 2018, 3, 21, 15, 11, 06 ) - new System.DateTime( 2018, 3, 21, 15, 09, 53 ), cds2, "" );

				Helper.AssertSegmentType( CallType.AcdCall, Disposition.Dequeue, cds2[ 0 ], "" );
				Helper.AssertSegmentType( CallType.AcdCall, Disposition.AcdInAbandon, cds2[ 1 ], "" );
				
				// The dequeue starts one second after the conversation and lasts 72 seconds. The
				// abandon starts and ends at 15:11:06, so its duration is zero.
				Helper.AssertSegmentStartEnd( new System.DateTime( 2018, 3, 21, 15, 09, 54 ), new System.DateTime( 2018, 3, 21, 15, 11, 06 ), cds2[ 0 ], "" );
				Helper.AssertSegmentStartEnd( new System.DateTime( 2018, 3, 21, 15, 11, 06 ), new System.DateTime( 2018, 3, 21, 15, 11, 06 ), cds2[ 1 ], "" );
				Helper.AssertSegmentDuration( new System.DateTime( 2018, 3, 21, 15, 11, 06 ) - new System.DateTime( 2018, 3, 21, 15, 09, 54 ), cds2[ 0 ], "" );
				Helper.AssertSegmentDuration( new System.DateTime( 2018, 3, 21, 15, 11, 06 ) - new System.DateTime( 2018, 3, 21, 15, 11, 06 ), cds2[ 1 ], "" );
				
				Helper.AssertSegmentToFrom( queue1.Name, queue1.PKey, "Max Power", "8000", cds2, "" );
				// The queue is the answering side and the IVR endpoint made above is the
				// originator.
				Helper.AssertSegmentAnsweringOriginating( queue1.PKey, queue1.ID, System.Guid.Empty, ivrep, cds2, "" );
				Helper.AssertSegmentAccountCode( System.Guid.Empty, null, cds2, "" );
			
			#endregion
		}

		#endregion
	}
}
