/*
 * Wraps one or more key values as a composite key with element-by-element equality and a matching
 * hash, so instances can serve as dictionary keys or be compared for conflicts.
 */
using jaltaRen.CCS.Common;
using System;

namespace jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects
{
	/// <summary>
	/// the DataRowKey is the unique identifier used to identify a DataRow in front-end
	/// data structures.  It is primarily used for conflict resolution.
	/// </summary>
	[Serializable]
	public class DataRowKey
	{
		#region Private Members
		private object[] m_keys = null;
		#endregion

		#region Constructors
		public DataRowKey(object key)
		{
			m_keys = new object[] { key };
		}

		/// <summary>
		/// The array is stored as given, not copied, so changing it later changes this key's
		/// equality and hash.
		/// </summary>
		public DataRowKey(object[] keys)
		{
			m_keys = keys;
		}
		#endregion

		#region Indexer
		public object this[int i]
		{
			get { return m_keys[i]; }
		}
		#endregion

		#region Overrides
		public override bool Equals(object obj)
		{
			bool equals = true;
			if (obj is DataRowKey)
			{
				DataRowKey other = obj as DataRowKey;
				if (Length != other.Length)
				{
					equals = false;
				}
				else
				{
					for (int i = 0; i < Length; i++)
					{
						// Compares by position using each element's own Equals, so {1, 2} and {2,
						// 1} are unequal.
						if (!this[i].Equals(other.Keys[i]))
						{
							equals = false;
							break;
						}
					}
				}
			}
			else
			{
				equals = false;
			}
			return equals;
		}

		public override int GetHashCode()
		{
			int hashCode = 0;
			// XOR ignores order, so {1, 2} and {2, 1} share a hash while Equals still tells them
			// apart; a pair of equal elements cancels to 0.
			foreach (object k in m_keys)
			{
				hashCode ^= k.GetHashCode();
			}

			return hashCode;
		}
		#endregion

		#region Properties
		public int Length
		{
			get { return m_keys.Length; }
		}

		public object[] Keys
		{
			get { return m_keys; }
		}
		#endregion
	}
}
