/*
 * Carries one survey question, its format string and its answer choices; the survey hub sends it
 * to clients.
 */
using System.Collections.Generic;
using Microsoft.AspNet.SignalR;

namespace Elderix.RenvoVik.Hubs
{
	public class QuestionModel
	{
		public string Question { get; set; }

		public string Format { get; set; }

		public List<string> Answers { get; set; }
	}
}
