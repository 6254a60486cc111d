using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WebGrease.Css.Extensions;

namespace CloudLinkProxy.Models
{
    public class RouteInteractionRequest
    {
		// String  The type of reportInteractionType of this interaction. Either INCOMING, OUTGOING, or TRANSFER.
		public string MediaType { get; set; }

		// (optional) String  ID of the conversation
		public Guid? ConversationId { get; set; } //Nullable .HasValue to check

		// (optional) String  Either the id of the agent/queue that the conversation is routed from. If queueId is provided, will refer to the customer sending the interaction to DraleLio B.
		public string From { get; set; }

		// (optional) String  ID of the queue responsible for this conversation.
		public Guid? QueueId { get; set; } //Nullable .HasValue to check

		// (optional) String  Subject of the conversation.
		public string Subject { get; set; }

		// (optional) Boolean Default: false. Used to check if targets are available without placing the conversation in queue
		public bool? PeekFirst { get; set; } //Nullable .HasValue to check

		// (optional) Boolean Default: false. Used to check capacity of targets without placing the conversation in queue.
		public bool? IndexOnly { get; set; } //Nullable .HasValue to check

		// (optional) Boolean Default: true.  If false, the conversation will be placed in the queue.
		public bool? Dequeue { get; set; } //Nullable .HasValue to check

		// (optional) Object  A list of key-value pairs containing additional information that the agent can refer to.
		public Dictionary<string, string> VariableData { get; set; }


		// (optional) String  The message sent to the customer when in queue.
		public IList<string> CustomerMessages { get; set; }

		/// <summary>
		/// Every field gets a line, with missing values as empty text, so log output keeps the same
		/// shape.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("RouteInteractionRequest:");

			sb.AppendLine(string.Format("MediaType :{0}", MediaType ?? string.Empty));
			sb.AppendLine(string.Format("ConversationId :{0}", ConversationId.HasValue ? ConversationId.ToString() : string.Empty));
			sb.AppendLine(string.Format("From :{0}", From ?? string.Empty));
			sb.AppendLine(string.Format("QueueId :{0}", QueueId.HasValue ? QueueId.Value.ToString() : string.Empty));
			sb.AppendLine(string.Format("Subject :{0}", Subject ?? string.Empty));
			sb.AppendLine(string.Format("PeekFirst :{0}", PeekFirst.HasValue ? PeekFirst.Value.ToString() : string.Empty));
			sb.AppendLine(string.Format("IndexOnly :{0}", IndexOnly.HasValue ? IndexOnly.Value.ToString() : string.Empty));
			sb.AppendLine(string.Format("Dequeue :{0}", Dequeue.HasValue ? Dequeue.Value.ToString() : string.Empty));

			if (VariableData == null)
			{
				sb.AppendLine(string.Format("VariableData :{0}", string.Empty));
			}
			else
			{
				// Writes the header line with nothing after it, then one line per pair.
				sb.AppendLine(string.Format("VariableData :{0}", string.Empty));
				VariableData.ForEach(kvp => sb.AppendLine(string.Format("Key :{0} | Value : {1}", kvp.Key, kvp.Value)));
			}

			if (CustomerMessages == null)
			{
				sb.AppendLine(string.Format("CustomerMessages :{0}", string.Empty));
			}
			else
			{
				sb.AppendLine(string.Format("CustomerMessages :{0}", string.Join("\n", CustomerMessages)));
			}

			return sb.ToString();
		}

		/// <summary>
		/// Absent optional values are sent as empty strings, not omitted, and booleans as the text
		/// "True" or "False" rather than JSON booleans. Dequeue is not sent. variableData is always
		/// an array, empty when null, while customerMessages is left out when null.
		/// </summary>
		public string ToJson()
		{
			JObject jObject = new JObject();

			jObject["mediaType"] = MediaType ?? string.Empty;
			// Same text as the Guid itself, since the nullable's ToString returns the value's
			// string.
			jObject["conversationId"] = ConversationId.HasValue ? ConversationId.ToString() : string.Empty;
			jObject["from"] = From ?? string.Empty;
			jObject["queueId"] = QueueId.HasValue ? QueueId.Value.ToString() : string.Empty;
			jObject["subject"] = Subject ?? string.Empty;
			jObject["peekFirst"] = PeekFirst.HasValue ? PeekFirst.Value.ToString() : string.Empty;
			jObject["indexOnly"] = IndexOnly.HasValue ? IndexOnly.Value.ToString() : string.Empty;

			if (VariableData != null)
			{
				JArray variables = new JArray();

				// Each pair becomes an object with key and value fields, for example { "a": "1" }
				// becomes [{ "key": "a", "value": "1" }].
				VariableData.ForEach(kvp =>
				{
					JObject variable = new JObject();

					variable["key"] = kvp.Key;
					variable["value"] = kvp.Value;

					variables.Add(variable);
				});

				jObject["variableData"] = variables;
			}
			else
			{
				jObject["variableData"] = new JArray();
			}

			if (CustomerMessages != null)
			{
				JArray customerMessages = new JArray();

				CustomerMessages.ForEach(customerMessage => customerMessages.Add(customerMessage));
				jObject["customerMessages"] = customerMessages;
			}

			return jObject.ToString();
		}
	}
}
