/*
 * Pools remote login sessions per lower-cased user and account in the static sessions list,
 * guarded by syncRoot. v returns a session id: AcquireSession waits until FindSession yields a
 * usable entry and marks it in use, and v logs in again when that entry has no expiry or has
 * expired. t clears an entry's in-use flag, W drops an entry by id, and l logs out and drops one
 * idle entry. FindSession takes no lock itself and runs inside its caller's lock on syncRoot.
 */
using EvdeFen.Sql;
using Oz;
using Oz.Sql;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Threading;

namespace dno160F {
	internal class Npy {

		/// <summary>
		/// Only the first idle entry matching the user and account is affected. Its session is
		/// logged out when hy.ua does not hold for its id, and its index is passed to sessions.C.
		/// </summary>
		public void l(NNv context, NhS input) {
			DX connection = (DX) context.me("connection");
			string user = "";
			bool skip = hy.ua(connection.GetConnectionProperty("user"));
			if (!skip) {
				user = connection.GetConnectionProperty("user").ToLower();
			}
			string account = connection.GetConnectionProperty(Nvw.beq);
			lock (syncRoot) {
				Npm session = null;
				for (int i = 0; i < sessions.k(); i++) {
					session = sessions.g(i);
					skip = !session.a.Equals(user) || !session.D.Equals(account) || session.v;
					if (!skip) {
						skip = hy.ua(session.R);
						if (!skip) {
							this.Logout(context, input, session.R);
						}
						sessions.C(i);
						break;
					}
				}
			}
		}

		public void W(string sessionId) {
			bool skip = hy.ua(sessionId);
			if (!skip) {
				lock (syncRoot) {
					for (int i = 0; i < sessions.k(); i++) {
						skip = !sessions.g(i).R.Equals(sessionId);
						if (!skip) {
							sessions.Q(i);
							break;
						}
					}
				}
			}
		}

		public void t(string sessionId) {
			bool skip = hy.ua(sessionId);
			if (!skip) {
				lock (syncRoot) {
					for (int i = 0; i < sessions.k(); i++) {
						skip = !sessions.g(i).R.Equals(sessionId);
						if (!skip) {
							sessions.g(i).v = false;
							break;
						}
					}
				}
			}
		}

		public string v(NNv context, NhS input) {
			DX connection = (DX) context.me("connection");
			string result = "";
			string currentSession = connection.vq() ?? "";
			// Pooling applies only when connection.r(Nvw.kp, true) holds and hy.ua holds for
			// neither user nor password; otherwise an empty string is returned.
			bool skip = !connection.r(Nvw.kp, true) || hy.ua(connection.GetConnectionProperty("user")) || hy.ua(connection.GetConnectionProperty("password"));
			if (!skip) {
				int timeout = -1;
				skip = hy.ua(connection.GetConnectionProperty("Timeout"));
				if (!skip) {
					timeout = hy.uL(connection.GetConnectionProperty("Timeout"));
				}
				Npm session = AcquireSession(context, currentSession, timeout);
				try {
					// Session lifetime in minutes defaults to 10 and is replaced by the Nvw.z
					// value when hy.uv accepts it.
					int sessionTimeout = 10;
					skip = hy.ua(connection.GetConnectionProperty(Nvw.z));
					if (!skip) {
						skip = !hy.uv(connection.GetConnectionProperty(Nvw.z));
						if (!skip) {
							sessionTimeout = hy.uL(connection.GetConnectionProperty(Nvw.z));
						}
					}
					int comparison = -1;
					// comparison stays -1 for an expiry of -1, which forces a login. The stored id
					// is reused only while its expiry is later than the present.
					skip = session.F <= -1L;
					if (!skip) {
						System.DateTime now = new System.DateTime();
						System.DateTime expiry = new System.DateTime(session.F);
						now = System.DateTime.Now;
						comparison = expiry.CompareTo(now);
					}
					skip = comparison >= 1;
					if (!skip) {
						skip = session.R.Equals(currentSession);
						if (!skip) {
							this.Logout(context, input, session.R);
						}
						session.R = Login(context, input, sessionTimeout);
						skip = !hy.ua(session.R);
						if (!skip) {
							throw Nvo.v("500", "Unable to obtain a valid session from NetSuite.");
						}
						session.F = this.ComputeExpiry(sessionTimeout);
					}
					result = session.R;
				} catch (eS error) {
					lock (syncRoot) {
						session.v = false;
					}
					throw error;
				} finally {
					// An entry whose id still equals the caller's current session is removed from
					// the pool.
					skip = !session.R.Equals(currentSession);
					if (!skip) {
						lock (syncRoot) {
							sessions.Remove((object) session);
						}
					}
				}
			}
			return result;
		}

		private static Npm AcquireSession(NNv context, string currentSession, int timeout) {
			long deadline = -1L;
			bool skip = timeout <= 0;
			if (!skip) {
				// A Timeout of 30 puts the deadline 30000 past NDv.N(). With no positive timeout,
				// the loop waits without limit, polling every 500 ms.
				deadline = NDv.N() + timeout * 1000;
			}
			Npm session = null;
			while (true) {
				if (deadline > -1L && deadline < NDv.N()) {
					throw Nvo.v("500", "The connection has timed out attempting to find a valid connection to NetSuite.");
				}
				lock (syncRoot) {
					session = FindSession(context, currentSession);
					// An entry is taken when it is free or already carries the caller's current
					// session id.
					skip = session.v && !session.R.Equals(currentSession);
					if (!skip) {
						session.v = true;
						break;
					}
				}
				try {
					System.Threading.Thread.Sleep(500);
				} catch (System.Exception) {
				}
			}
			return session;
		}

		private static Npm FindSession(NNv context, string currentSession) {
			DX connection = (DX) context.me("connection");
			string user = connection.GetConnectionProperty("user");
			string account = connection.GetConnectionProperty(Nvw.beq);
			// A free matching entry is returned first. Busy ones are counted, and the busy entry
			// at which the count reaches maxSessions is returned so the caller waits on it. With
			// maxSessions 3, two busy entries and none free, a new entry is added; with the
			// default 0, the first busy entry is returned.
			int maxSessions = connection.E(Nvw.H, 0);
			int inUse = 0;
			Npm session = null;
			bool skip;
			int index = 0;
			for (; index < sessions.k(); index++) {
				skip = !sessions.g(index).D.Equals(account) || !sessions.g(index).a.Equals(user.ToLower());
				if (!skip) {
					session = sessions.g(index);
					skip = !session.v;
					if (!skip) {
						inUse++;
						skip = inUse < maxSessions;
						if (!skip) {
							break;
						}
						session = null;
					} else {
						break;
					}
				}
			}
			skip = !(session == null);
			if (!skip) {
				session = new Npm(currentSession, user, account, -1, true);
				sessions.Add((object) session);
			}
			return session;
		}

		private string Login(NNv context, NhS input, int timeout) {
			string cookies = "";
			NhS[] results = ((NNw) (object) context).eO(new Nvp(), input);
			// The loop body runs at most once, so break can end either branch.
			for (; results.Length > 0;) {
				NhS first = results[0];
				bool skip = !hy.ua(first.mF("errorcode"));
				if (!skip) {
					skip = hy.ua(first.mF("cookies"));
					if (!skip) {
						cookies = first.mF("cookies");
					}
					break;
				}
				// When the login result carries an errorcode, its cookies are matched against
				// pooled sessions. An idle match is claimed and its id returned, and a busy match
				// leaves the result empty. An unknown id is logged out after a 5-second pause, and
				// one more login is tried.
				string existing = first.mF("cookies");
				bool found = false;
				lock (syncRoot) {
				for (int i = 0; i < sessions.k(); i++) {
					Npm session = sessions.g(i);
					skip = !existing.Equals(session.R);
					if (!skip) {
						found = true;
						skip = session.v;
						if (!skip) {
							session.v = true;
							cookies = session.R;
						}
						break;
					}
				}
				}
				skip = found;
				if (!skip) {
					try {
						System.Threading.Thread.Sleep(5000);
					} catch (System.Exception) {
					}
					this.Logout(context, input, existing);
					input.mL("cookies");
					results = ((NNw) (object) context).eO(new Nvp(), input);
					skip = results.Length <= 0 || hy.ua(results[0].mF("cookies")) || !hy.ua(results[0].mF("errorcode"));
					if (!skip) {
						cookies = results[0].mF("cookies");
					}
				}
				break;
			}
			return cookies;
		}

		private void Logout(NNv context, NhS input, string cookies) {
			input.cF("cookies", cookies);
			((NNw) (object) context).eO(new Nvv(), input);
		}

		private long ComputeExpiry(int minutes) {
			long ticks = 0L;
			bool skip = minutes <= 0;
			if (!skip) {
				// 600000000 ticks make one minute, so 10 minutes adds 6000000000 ticks; zero or
				// negative minutes give the present time.
				ticks = System.DateTime.Now.Ticks + 600000000L * minutes;
			} else {
				ticks = System.DateTime.Now.Ticks;
			}
			return ticks;
		}

		private static NDL<Npm> sessions = new NDL<Npm>();
		private static string syncRoot = "";
	}
}
