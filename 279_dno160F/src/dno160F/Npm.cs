/*
 * Records one pooled session: its id, lower-cased user, account, expiry in ticks (-1 when not yet
 * set) and an in-use flag.
 */
using EvdeFen.Sql;
using System;

namespace dno160F {
	internal sealed class Npm {
		public Npm(string sessionId, string user, string account, int expiry, bool inUse) {
			R = sessionId;
			a = user.ToLower();
			D = account;
			this.F = expiry;
			this.v = inUse;
		}

		public string R;
		public string a;
		public string D;
		public long F;
		public bool v;
	}
}
