/*
 * Registry of variable definitions addressed both by name and by Guid. Two hashtables are kept in
 * step: name to id, and id to a record holding the name and definition. Every add, rename and
 * delete updates both. Messages store ids, so after a rename MessageText shows the new name. Error
 * texts come from this assembly's Strings resource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Resources;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.BAL.MessageDefinition
{
	[Serializable]
	public class VariableDefinitionCollection
	{
		/// <summary>
		/// MessageDefinitionBinder also maps a nested type of this name from another namespace to
		/// this record.
		/// </summary>
		[Serializable]
		private class VarDefinitionRecord
		{
			private string m_strName;
			private VariableDefinitionInstance m_data;

			public VarDefinitionRecord(string strName, VariableDefinitionInstance data)
			{
				m_strName = strName;
				m_data = data;
			}

			public string Name
			{
				get {return m_strName;}
				set {m_strName = value;}
			}
			public VariableDefinitionInstance Data
			{
				get {return m_data;}
				set {m_data = value;}
			}
		}

		Hashtable m_hVarDefinitions;
		Hashtable m_hVarDefinitionNames;
		private ResourceManager m_rm; 

		public VariableDefinitionCollection()
		{
			m_hVarDefinitions = new Hashtable();
			m_hVarDefinitionNames = new Hashtable();
            m_rm = new ResourceManager("jaltaRen.BAL.MessageDefinition.Strings", this.GetType().Assembly );
		}

		/// <summary>
		/// The id is a new random Guid, regenerated if it already exists. A name that is already
		/// present throws ArgumentException and leaves the collection unchanged.
		/// </summary>
		public Guid AddVariableDefinition(string strName, VariableDefinitionInstance varDef)
		{
			Guid varID = System.Guid.Empty;
			if (!m_hVarDefinitionNames.ContainsKey(strName))
			{
				varID = System.Guid.NewGuid();
				while (m_hVarDefinitions.ContainsKey(varID)) { varID = System.Guid.NewGuid();}

				m_hVarDefinitionNames.Add(strName, varID);
				VarDefinitionRecord rec = new VarDefinitionRecord(strName, varDef);
				m_hVarDefinitions.Add(varID, rec);
			}
			else
			{
				throw new ArgumentException(m_rm.GetString("VarNameAlreadyExistsMessage"), "strName");
			}
			return varID;
		}

		/// <summary>
		/// Renaming to any existing name, including the variable's current one, throws; an unknown
		/// id is ignored without error.
		/// </summary>
		public void RenameVariableDefintion(Guid ID, string strNewName)
		{
			if (!m_hVarDefinitionNames.ContainsKey(strNewName))
			{
				if (m_hVarDefinitions.ContainsKey(ID))
				{
					VarDefinitionRecord rec = m_hVarDefinitions[ID] as VarDefinitionRecord;
					m_hVarDefinitionNames.Remove(rec.Name);
					rec.Name = strNewName;
					m_hVarDefinitionNames.Add(strNewName, ID);
				}
				
			}
			else
			{
				throw new ArgumentException(m_rm.GetString("VarNameAlreadyExistsMessage"), "strNewName");
			}
		}

		/// <summary>
		/// Returns Guid.Empty for an unknown name, which callers treat as not found.
		/// </summary>
		public Guid GetVariableID(string strName)
		{
			Guid retVal = System.Guid.Empty;
			if (m_hVarDefinitionNames.ContainsKey(strName))
			{
				retVal = (Guid)m_hVarDefinitionNames[strName];
			}
			return retVal;
		}

		public bool ContainsVariable(Guid ID)
		{
			return m_hVarDefinitions.ContainsKey(ID);
		}

		public string GetVariableName(Guid ID)
		{
			string strRetVal = string.Empty;
			if (ContainsVariable(ID))
			{
				VarDefinitionRecord rec = m_hVarDefinitions[ID] as VarDefinitionRecord;
				strRetVal = rec.Name;
			}
			return strRetVal;
		}
		
		
		/// <summary>
		/// Both delete overloads do nothing for an unknown name or id.
		/// </summary>
		public void DeleteVariableDefinition(string strName)
		{
			if (m_hVarDefinitionNames.ContainsKey(strName))
			{
				DeleteVariableDefinition((Guid)m_hVarDefinitionNames[strName]);
			}
		}

		public void DeleteVariableDefinition(Guid ID)
		{
			if (m_hVarDefinitions.ContainsKey(ID))
			{
				VarDefinitionRecord rec = m_hVarDefinitions[ID] as VarDefinitionRecord;
				m_hVarDefinitions.Remove(ID);
				m_hVarDefinitionNames.Remove(rec.Name);
			}
		}

		/// <summary>
		/// Both indexers throw ArgumentException for unknown names or ids rather than returning
		/// null; setting replaces the definition but keeps its name and id.
		/// </summary>
		public VariableDefinitionInstance this[string strName] 
		{
			get 
			{
				VariableDefinitionInstance retVal = null;
				if (m_hVarDefinitionNames.ContainsKey(strName))
				{
					retVal = this[(Guid)m_hVarDefinitionNames[strName]];
				}
				else 
				{
					throw new ArgumentException(m_rm.GetString("NoVarWithNameExistsMessage"), "strName");
				}
				return retVal;
			}
			set 
			{
				if (m_hVarDefinitionNames.ContainsKey(strName))
				{
					this[(Guid)m_hVarDefinitionNames[strName]] = value;
				}
				else 
				{
					throw new ArgumentException(m_rm.GetString("NoVarWithNameExistsMessage"), "strName");
				}
			}
		}

		public VariableDefinitionInstance this[Guid ID] 
		{
			get 
			{
				if (m_hVarDefinitions.ContainsKey(ID))
				{
					VarDefinitionRecord rec = m_hVarDefinitions[ID] as VarDefinitionRecord;
					return rec.Data;
				}
				else
				{
					throw new ArgumentException(m_rm.GetString("NoVarWithIDExistsMessage"), "ID");
				}
			}
			set
			{
				if (m_hVarDefinitions.ContainsKey(ID))
				{
					VarDefinitionRecord rec = m_hVarDefinitions[ID] as VarDefinitionRecord;
					rec.Data = value;
				}
				else
				{
					throw new ArgumentException(m_rm.GetString("NoVarWithIDExistsMessage"), "ID");
				}
			}
		}

		/// <summary>
		/// Order follows the hashtable and is not sorted.
		/// </summary>
		public string[] GetAllVariableNames()
		{
			string[] retVal = new string[m_hVarDefinitionNames.Keys.Count];
			m_hVarDefinitionNames.Keys.CopyTo(retVal,0);
			return retVal;
		}

		/// <summary>
		/// Pairs of id and key for every definition whose key has one of the given device ids; a
		/// device listed twice contributes its variables twice.
		/// </summary>
		internal List<Pair<Guid, VariableKey>> FindVariablesUsing(IEnumerable<System.Guid> aDeviceIds)
		{
			List<Pair<Guid, VariableKey>> lVariables = new List<Pair<Guid, VariableKey>>();
			aDeviceIds.ForEach(lDeviceId => lVariables.AddRange(FindVariblesUsing(lDeviceId)));
			return lVariables;
		}

		/// <summary>
		/// Compares only the device id, so an empty input id matches definitions whose key has an
		/// empty device id.
		/// </summary>
		internal List<Pair<Guid, VariableKey>> FindVariblesUsing(System.Guid aDeviceId)
		{
			List<Pair<Guid, VariableKey>> lVariables = new List<Pair<Guid, VariableKey>>();
			foreach(DictionaryEntry lEntry in m_hVarDefinitions)
			{
				VariableKey lVariableKey = ((VarDefinitionRecord)lEntry.Value).Data.varKey;
				if(aDeviceId.Equals(lVariableKey.deviceID))
					lVariables.Add(new Pair<Guid, VariableKey>((Guid)lEntry.Key, lVariableKey));
			}
			return lVariables;
		}
	}
}
