/*
 * Strongly typed list of BackupFile built on CollectionBase. Each typed member rejects null before
 * passing the call to the inner list, and XmlType serializes it under the name BackupFiles.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    [Serializable]
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/types/", TypeName = "BackupFiles")]
    public class BackupFileCollection : CollectionBase
    {
        ///<summary>
        /// Properties
        ///</summary>
		public BackupFile this[int idx]
		{
			get {return (BackupFile)List[idx];}
			set
			{
				// Null is rejected here just as Add rejects it, so these members never put null
				// into the list.
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				List[idx] = value;
			}

		}

        ///<summary>
        /// Methods
        ///</summary>
		public int Add(BackupFile value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

			return List.Add(value);
		}

		/// <summary>
		/// IndexOf, Remove and Contains match items through Equals, which BackupFile does not
		/// override, so only the same instance matches and an equal copy does not.
		/// </summary>
		public int IndexOf(BackupFile value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

			return List.IndexOf(value);
		}

		public void Insert(int index, BackupFile value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

			List.Insert(index, value);
		}

		public void Remove(BackupFile value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

			List.Remove(value);
		}

		public bool Contains(BackupFile value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

			return List.Contains(value);
		}
	}
}
