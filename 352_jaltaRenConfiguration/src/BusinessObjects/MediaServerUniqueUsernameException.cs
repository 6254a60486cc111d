using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using jaltaRen.Configuration.BusinessObjects.Properties;

namespace jaltaRen.Configuration.BusinessObjects
{
	/// <summary>
	/// An exception class thrown by the configuration objects.
	/// </summary>
	[Serializable]
	public class MediaServerUniqueUsernameException : ConfigException
	{	
		#region Private Variables

		/// <summary>
		/// The media servers with same usernames.
		/// </summary>
		private System.Collections.Generic.List<MediaServerBaseLookupValue> mMediaServersWithSameUsernames;

		#endregion

		#region Public Properties
		
		/// <summary>
		/// Gets or sets the media servers with same usernames.
		/// </summary>
		/// <value>The media servers with same usernames.</value>
		public System.Collections.Generic.List<MediaServerBaseLookupValue> MediaServersWithSameUsernames
		{
			get
			{
				return mMediaServersWithSameUsernames;
			}
			set
			{
				mMediaServersWithSameUsernames = value;
			}
		}
		#endregion
		
		#region Public Methods
		
		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MediaServerUniqueUsernameException"/> class.
		/// </summary>
		public MediaServerUniqueUsernameException():
			base()
		{		
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MediaServerUniqueUsernameException"/> class with a specified error message.
		/// </summary>
		/// <param name="aMessage">The message that describes the error.</param>
		public MediaServerUniqueUsernameException(string aMessage) :
			base(aMessage)
		{		
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MediaServerUniqueUsernameException"/> class with a specified error message and inner exception.
		/// </summary>
		/// <param name="aMessage">The message that describes the error.</param>
		/// <param name="aInnerException">The exception that is the cause of the current exception, or a null reference (Nothing in Visual Basic) if no inner exception is specified.</param>
		public MediaServerUniqueUsernameException(string aMessage, Exception aInnerException):
			base(aMessage, aInnerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MediaServerUniqueUsernameException"/> class that is serialized with the data needed to recreate the exception that occurred.
		/// </summary>
		/// <param name="aInfo">The object that holds the serialized object data for the exception being thrown.</param>
		/// <param name="aContext">Contextual information about the source or destination.</param>
		public MediaServerUniqueUsernameException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
		{
			// The key must match the one written in GetObjectData exactly. Without this read, the
			// list of clashing servers would be null after crossing a serialization boundary. The
			// "as" cast yields null if the stored value is missing or of another type, instead of
			// throwing.
			mMediaServersWithSameUsernames = aInfo.GetValue("mMediaServersWithSameUsernames", typeof(System.Collections.Generic.List<MediaServerBaseLookupValue>)) as System.Collections.Generic.List<MediaServerBaseLookupValue>;
		}

		#endregion Constructors

		/// <summary>
		/// Use this method to create a serialization data object containing all of the information necessary to recreate the serialized instance.
		/// </summary>
		/// <param name="info">SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Call the base first so the message, inner exception and other standard exception
			// state are written before the extra field.
			base.GetObjectData(info, context);
			// Stores the list under the same key the deserializing constructor reads. Renaming
			// either side silently loses the list on the receiving end. A null list is stored as
			// null.
			info.AddValue("mMediaServersWithSameUsernames", mMediaServersWithSameUsernames);
		}

		#endregion Public Methods
	}
}
