/*
 * Queue kind of YSGroup that also records whether a wrap-up code is mandatory and whether it
 * cancels the worktimer. Both flags are set only in a constructor.
 */
using System;

namespace ObveRa {
	class YSQueue : YSGroup {
		public bool IsWrapUpCodeMandatory { get; private set; }
		public bool IsWrapUpCodeCancellingWorktimer { get; private set; }

		public YSQueue(Guid queuePKey, string displayName, string reporting, bool isWrapUpCodeMandatory, bool isWrapUpCodeCancellingWorktimer) : base(queuePKey, displayName, reporting) {
			IsWrapUpCodeMandatory = isWrapUpCodeMandatory;
			IsWrapUpCodeCancellingWorktimer = isWrapUpCodeCancellingWorktimer;
		}

		/// <summary>
		/// Builds a queue from an existing YSGroup passed to the base constructor, then adds the
		/// two wrap-up flags.
		/// </summary>
		public YSQueue(YSGroup group, bool isWrapUpCodeMandatory, bool isWrapUpCodeCancellingWorktimer) : base(group) {
			IsWrapUpCodeMandatory = isWrapUpCodeMandatory;
			IsWrapUpCodeCancellingWorktimer = isWrapUpCodeCancellingWorktimer;
		}
	}
}
