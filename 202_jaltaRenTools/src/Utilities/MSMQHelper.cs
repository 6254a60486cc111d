using System;
using System.Diagnostics;
using System.Messaging;

namespace jaltaRen.Tools.Utilities
{
	public class MSMQHelper
	{
		public static AccessControlList GetAccessControlList()
		{
			Trace.WriteLine(System.DateTime.Now + "\tjaltaren.Tools.Utilities.MSMQHelper - GetaccessControlListCalled");
			AccessControlList acl = new AccessControlList();
			string[] roles = Roles.GetRoles();
			string group = roles[1];
			
			if (group != null)
			{
				Trace.WriteLine(System.DateTime.Now + "\tjaltaren.Tools.Utilities.MSMQHelper - creating access control entry for " + group);
				// remove the domain name from the group
				// groups returned in form of DOMAINNAME\GroupName
				string tempGroup = group.Substring(group.IndexOf("\\") + 1);

				// Create a new Access Control Entry giving the group
				// the Full Control access rights.
				AccessControlEntry accessControlEntry = new AccessControlEntry();
				Trace.WriteLine(System.DateTime.Now + "\tjaltaren.Tools.Utilities.MSMQHelper - Creating Trustee for -" + tempGroup);
				Trustee trustee1 = new Trustee(tempGroup);
				trustee1.TrusteeType = TrusteeType.Group;
				accessControlEntry.Trustee = trustee1;
				accessControlEntry.GenericAccessRights = GenericAccessRights.All;
				Trace.WriteLine(System.DateTime.Now + "\tjaltaren.Tools.Utilities.MSMQHelper - Adding AccessEntry to Access Control List");
				acl.Add(accessControlEntry);
			}
			return acl;
		}

		public static string GetEveryoneGroup()
		{
			string everyoneGroup = string.Empty;
			try
			{
				Trace.WriteLine("Getting Everyone Group.");
				string[] roles = Roles.GetRoles();
				if (roles != null)
				{
					if (roles.Length >= 2)
					{
						everyoneGroup = roles[1];
					}
					else
					{
						Trace.WriteLine("No roles returned.");
					}
				}
			}
			catch (Exception err)
			{
				Trace.WriteLine("Error Getting Everyone Group.: " + err.Message + " " + err.StackTrace);
			}

			Trace.WriteLine("Returning Value for Everyone Group: " + everyoneGroup);
			return everyoneGroup;
		}

		/// <summary>
		/// Creates a MSMQ Queue.  
		/// </summary>
		/// <param name="queueName">Name of the queue</param>
		/// <returns>True if queue was created or already existed, false if on error.</returns>
		public static bool CreateQueue(string queueName)
		{
			bool success = true;
			
			var mq = default(MessageQueue);
			try
			{
				//'First check to see if the queue exists.

				if (!MessageQueue.Exists(queueName))
				{
					//'If not, create the queue.
					mq = MessageQueue.Create(queueName);
				}
				else
				{
					mq = new MessageQueue(queueName);
				}
			}
			catch (Exception err)
			{
				string error = "Error creating queue: " + err.ToString();
				Trace.Write(error);
				success = false;
			}

			string everyone = GetEveryoneGroup();

			if (mq != null && !string.Equals(everyone, string.Empty))
			{
				try
				{
					mq.SetPermissions(everyone, MessageQueueAccessRights.FullControl);
				}
				catch (Exception err)
				{
					string error2 = "Error setting permissions on queue: " + err.ToString();
					Trace.Write(error2);
				}
			}
			return success;
		}

		/// <summary>
		/// Sends a message to a queue.
		/// </summary>
		/// <param name="queueName">Fully qualified Name of the queue to send to.</param>
		/// <param name="message">The body of the message to send.</param>
		/// <param name="GuaranteedDelivery">Should the message be guaranteed?</param>
		/// <returns>Null if success, or an error object if failure.</returns>
		public static object SendMessage(string queueName, string message, bool GuaranteedDelivery = false)
		{
			MessageQueue Queue = new MessageQueue(queueName);
			Message QueueMessage = new Message(); //'Creates a new message
			object returnVal = null;
			try
			{
				//'Sets the body of the queue message
				QueueMessage.Body = message;
				//'Sets the format to be XML
				QueueMessage.Formatter = new XmlMessageFormatter(new string[] {"System.String"});
				//'Set the message to be guaranteed
				QueueMessage.Recoverable = GuaranteedDelivery;
				//'Submits the message to the queue
				Queue.Send(QueueMessage);
			}
			finally
			{
				//'Clean up the object references
				Queue.Dispose();
				Queue = null;
				QueueMessage.Dispose();
				QueueMessage = null;
			}
			return returnVal;
		}

		public MSMQHelper()
		{
		}
	}
}
