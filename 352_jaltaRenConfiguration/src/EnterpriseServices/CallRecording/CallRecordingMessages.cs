/*
 * Defines XML-serializable request and response messages for starting and stopping call recording
 * on an extension, and for asking a media server whether it supports manual control. Start and
 * stop requests inherit the media server id and extension from RecordingRequest.
 * RemoteRecorderWebController exposes the three operations as web methods. It forwards each
 * request unchanged to a media recording service that it creates over WCF TCP when the controller
 * is constructed.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Web.Services;
using Microsoft.Web.Services3;


namespace jaltaRen.Configuration.EnterpriseServices.CallRecording
{
	/// <summary>
	/// The parameterless constructors on these message types let XmlSerializer create instances
	/// during deserialization.
	/// </summary>
	[ XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/", TypeName = "StartRecordingRequest" ) ]
	public class StartRecordingRequest : RecordingRequest {
		public StartRecordingRequest() {}

		public StartRecordingRequest( Guid aMediaServerId, string aExtension ) : base( aMediaServerId, aExtension ) {}
	}

	[ XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/", TypeName = "StartRecordingResponse" ) ]
	public class StartRecordingResponse : RecordingResponse {
		public StartRecordingResponse() {}
	}

	[ XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/", TypeName = "StopRecordingRequest" ) ]
	public class StopRecordingRequest : RecordingRequest {
		public StopRecordingRequest() {}

		public StopRecordingRequest( Guid aMediaServerId, string aExtension ) : base( aMediaServerId, aExtension ) {}
	}

	[ XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/", TypeName = "StopRecordingResponse" ) ]
	public class StopRecordingResponse : RecordingResponse {
		public StopRecordingResponse() {}
	}

	[ XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/", TypeName = "SupportsManualControlRequest" ) ]
	public class SupportsManualControlRequest : Request {
		public SupportsManualControlRequest() {}
		public SupportsManualControlRequest( Guid aMediaServerId ) {
			MediaServerId = aMediaServerId;
		}

		public Guid MediaServerId {get; set; }
	}

	[ XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/", TypeName = "SupportsManualControlResponse" ) ]
	public class SupportsManualControlResponse : Response {
		public SupportsManualControlResponse() {}
		public SupportsManualControlResponse( bool aSupportsManualControl ) {
			SupportsManualControl = aSupportsManualControl;
		}

		public bool SupportsManualControl { get; set; }
	}

	/// <summary>
	/// Both the media server id and the extension are public read-write properties, so they are
	/// serialized as elements of the request.
	/// </summary>
	[ XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/", TypeName = "RecordingRequest" ) ]
	public class RecordingRequest : Request {
		public RecordingRequest() {}
		public RecordingRequest( Guid aMediaServerId, string aExtension ) {
			MediaServerId = aMediaServerId;
			Extension = aExtension;
		}

		public Guid MediaServerId { get;set; }
		public string Extension { get;set; }
	}
	[ XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/", TypeName = "RecordingResponse" ) ]
	public class RecordingResponse : Response {
		public RecordingResponse() {}
	}

	/// <summary>
	/// The Policy attribute applies the Web Services Enhancements policy named "pfSecurity" to this
	/// service's messages.
	/// </summary>
	[ WebService( Namespace="http://www.jaltaren.com/es/2005/07/callrecording/" )]
	[ WebServiceBinding( Name="RemoteRecorderController", Namespace="http://www.jaltaren.com/es/2005/07/callrecording/" )]
	[ Policy( "pfSecurity" ) ]
	public class RemoteRecorderWebController : WebService, IRemoteRecorderController {
		private readonly IRemoteRecorderController mService = null;

		/// <summary>
		/// Each controller instance creates its own proxy to the recording service, using the WCF
		/// TCP transport.
		/// </summary>
		public RemoteRecorderWebController() {
			mService = ServiceFactory.MediaRecording.CreateMediaRecordingService( ProxyTransport.WCFTcp );
		}

		/// <summary>
		/// Each web method passes the request straight to mService and returns its response as is,
		/// with no checks of its own.
		/// </summary>
		[ WebMethod ]
		public SupportsManualControlResponse SupportsManualControl( SupportsManualControlRequest aRequest ) {
			return mService.SupportsManualControl( aRequest );
		}

		[ WebMethod ]
		public StartRecordingResponse StartRecording( StartRecordingRequest aRequest ) {
			return mService.StartRecording( aRequest );
		}

		[ WebMethod ]
		public StopRecordingResponse StopRecording( StopRecordingRequest aRequest ) {
			return mService.StopRecording( aRequest );
		}
	}
}
