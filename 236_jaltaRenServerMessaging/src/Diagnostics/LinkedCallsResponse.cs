/*
 * Diagnostic response carrying a conversation's linked calls; Result summarises it as either a
 * count or the exception text.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Server.Messaging.Diagnostics
{
	[Serializable()]
	public class LinkedCallsResponse : ResponseMessage 
	{

        public string ConversationId { get; set; }
		public LinkedCallsResponse(Guid correlationId) : base(correlationId)
		{}
		
		public List<LinkedCall> LinkedCalls
		{ get; set; }


		/// <summary>
		/// LinkedCalls must be set when Success is true, or reading Count throws on null.
		/// </summary>
		public string Result()
		{
			if (Success == true)
				return string.Format("Linked Calls Count[{0}]", LinkedCalls.Count);
			else
				return this.Exception.ToString();
		}
	}
}
