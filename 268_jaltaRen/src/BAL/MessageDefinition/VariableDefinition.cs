using System;
using System.Collections;
using System.Collections.Generic;
using System.Resources;

using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.BAL.MessageDefinition
{
	/// <summary>
	/// A variable definition is all of the information jaltaRen.MessageTransport.Message.Variables[] needs to know about a 
	/// variable.  It includes the device id, the variable name on that device, the device's display
	/// type (i.e. text, slider, numeric updown,..), how that value is displayed and how that value
	/// is automatically modified.
	/// </summary>
	[Serializable]
	public class VariableDefinitionCollection
	{
		/// <summary>
		/// class to represent a variable defintion as a mapping from a variable definition ID an information about it
		/// </summary>
		[Serializable]
		internal class VarDefinitionRecord
		{
			/// <summary>
			/// Record held as the value in m_hVarDefinitions under its ID, so the ID is never
			/// stored inside the record itself.
			/// </summary>
			public VarDefinitionRecord(string strName, VariableDefinitionInstance data)
			{
				m_strName =strName;
				m_data = data;
			}

			/// <summary>
			/// Must always equal the key this record's ID has in m_hVarDefinitionNames; only
			/// RenameVariableDefintion keeps the two in step.
			/// </summary>
			public string Name
			{
				set{m_strName = value;}
				get{ return m_strName;}
			}
			public VariableDefinitionInstance Data
			{
				set{ m_data = value;}
				get{ return m_data;}

			}
			private string m_strName;
			private VariableDefinitionInstance m_data;

		}


		/// <summary>
		/// construct the object
		/// </summary>
		public VariableDefinitionCollection()
		{
			// The two tables form a two-way map: ID to record here, name to ID below. Every change
			// has to touch both or lookups by name and by ID disagree.
			m_hVarDefinitions = new Hashtable();
			m_hVarDefinitionNames = new Hashtable();
			m_rm = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.MessageDefinition.Strings",
				this.GetType().Assembly);
		}
		/// <summary>
		/// adds a variable defintion
		/// </summary>
		/// <param name="strName">variable definition name (must be unique)</param>
		/// <param name="varDef">variable's data</param>
		/// <returns>returns unique ID for this variable defintion</returns>
		public Guid AddVariableDefinition(string strName, VariableDefinitionInstance varDef)
		{
			//check if the variable definition's name already exists
			if(!m_hVarDefinitionNames.ContainsKey(strName))
			{
				//create a new ID
				Guid guidNew = Guid.NewGuid();

				//make sure this is a unique ID
				while(m_hVarDefinitions.ContainsKey(guidNew))
					guidNew = Guid.NewGuid();

				//add the variable definition name/ ID pair to the mapping list of names
				m_hVarDefinitionNames.Add(strName, guidNew);

				//create a variable definition record
				VarDefinitionRecord recNew = new VarDefinitionRecord(strName, varDef);
				//add the VarDefID/ Variable Proferties to the mapping between IDs and variable
				//definition records
				m_hVarDefinitions.Add(guidNew, recNew);

				//we have successfully added a variablet definition, so return the ID of the new
				//variable definiton
				return guidNew;
			}
			else
			{
				//Variable with name "strName" already exists
				throw new ArgumentException(m_rm.GetString("VarNameAlreadyExistsMessage"), "strName");
			}
		}
		/// <summary>
		/// rename a variable definition
		/// </summary>
		/// <param name="ID">id of variable to rename</param>
		/// <param name="strNewName">new name</param>
		public void RenameVariableDefintion(System.Guid ID, string strNewName)
		{
			// The name check comes first, so renaming to a taken name throws even when ID is
			// unknown, while a free name with an unknown ID silently does nothing. Renaming to the
			// current name also counts as taken and throws.
			if(!m_hVarDefinitionNames.ContainsKey(strNewName))
			{
				// The old name is removed before the new one is added; the same record object is
				// kept, so its ID and Data stay unchanged.
				if(m_hVarDefinitions.ContainsKey(ID))
				{
					//get the variable record 
					VarDefinitionRecord varRec = (VarDefinitionRecord)m_hVarDefinitions[ID];
					//remove the old name from the list
					m_hVarDefinitionNames.Remove(varRec.Name);
					//set the new name
					varRec.Name = strNewName;
					//add the new name to the list of names
					m_hVarDefinitionNames.Add(strNewName, ID);
				}
			}
			else
			{
				//A variable with name "strNewName" already exists
				throw new ArgumentException(m_rm.GetString("VarNameAlreadyExistsMessage"), "strNewName");
			}
		}
		/// <summary>
		/// automatically assigned unique ID of the variable with name, strName
		/// </summary>
		/// <param name="strName">variable definition's name</param>
		/// <returns>Variable's ID</returns>
		public Guid GetVariableID(string strName)
		{
			// Guid.Empty is returned for an unknown name instead of throwing, so callers must test
			// for it before using the result as a key.
			Guid idVar = Guid.Empty;

			if(m_hVarDefinitionNames.ContainsKey(strName))
				idVar = (Guid)m_hVarDefinitionNames[strName];

			return idVar;
		}
		/// <summary>
		/// whether a set of VariableDefinitionInstances contain the given id
		/// </summary>
		/// <param name="ID">the id we want to check</param>
		public bool ContainsVariable(Guid ID)
		{
			return m_hVarDefinitions.ContainsKey(ID);
		}
		/// <summary>
		/// gets the variable definition's name
		/// </summary>
		/// <param name="ID">id of the variable definition</param>
		public string GetVariableName(Guid ID)
		{
			// An unknown ID gives string.Empty rather than an exception.
			string strName = string.Empty;
			if(ContainsVariable(ID))
			{
				//get the record with id ID
				VarDefinitionRecord varRec = (VarDefinitionRecord)m_hVarDefinitions[ID];
				strName = varRec.Name;
			}
			return strName;
		}
		/// <summary>
		/// deletes the variable definition with name, strName
		/// </summary>
		/// <param name="strName">name of the variable definition to delete</param>
		public void DeleteVariableDefinition(string strName)
		{
			// Unknown names are ignored; deletion goes through the ID overload so both tables are
			// cleared together.
			if(m_hVarDefinitionNames.ContainsKey(strName))
			{
				DeleteVariableDefinition((Guid)m_hVarDefinitionNames[strName]);
			}
		}
		/// <summary>
		/// deletes the variable definition with ID
		/// </summary>
		/// <param name="ID">id of the variable definition to delete</param>
		public void DeleteVariableDefinition(Guid ID)
		{
			// The record is read before its removal because its Name is needed to clear the name
			// table afterwards.
			if(m_hVarDefinitions.ContainsKey(ID))
			{
				//get the record with id ID
				VarDefinitionRecord varRec = (VarDefinitionRecord)m_hVarDefinitions[ID];
				//remove the Variable defintion from the list of variable defintions
				m_hVarDefinitions.Remove(ID);
				//remove the entry from the names
				m_hVarDefinitionNames.Remove(varRec.Name);
			}
		}

		/// <summary>
		/// Results are concatenated per device in the order given, so a device ID listed twice
		/// yields its variables twice. An empty sequence gives an empty list.
		/// </summary>
		internal List<Pair<Guid, VariableKey>> FindVariablesUsing(IEnumerable<System.Guid> aDeviceIds)
		{
			List<Pair<Guid, VariableKey>> lVariables = new List<Pair<Guid, VariableKey>>();
			aDeviceIds.ForEach(lDeviceId => lVariables.AddRange(FindVariblesUsing(lDeviceId)));
			return lVariables;
		}

		internal List<Pair<Guid, VariableKey>> FindVariblesUsing(System.Guid aDeviceId)
		{
			List<Pair<Guid, VariableKey>> lVariables = new List<Pair<Guid, VariableKey>>();
			// Walks every definition, so each call is linear in the number of definitions.
			// Hashtable order is unspecified, so the result order is not the order of adding.
			foreach(DictionaryEntry lEntry in m_hVarDefinitions)
			{
				// Each record's Data is dereferenced here, so a definition stored with null data
				// makes this throw.
				VariableKey lVariableKey = ((VarDefinitionRecord)lEntry.Value).Data.varKey;
				if(aDeviceId.Equals(lVariableKey.deviceID))
					lVariables.Add(new Pair<Guid, VariableKey>((Guid)lEntry.Key, lVariableKey));
			}
     return lVariables;
		}

		/// <summary>
		/// indexer to access the variable definitions, based on variable definition name. 
		/// If there is no variable definition with strName defined an argument exception will
		/// be thrown
		/// </summary>
		public VariableDefinitionInstance this [string strName]
		{
			set
			{
				// The name is resolved to its ID and the work is handed to the ID indexer, which
				// replaces Data on the existing record; a name that is not present throws instead
				// of adding an entry.
				if(m_hVarDefinitionNames.ContainsKey(strName))
					this[(Guid)m_hVarDefinitionNames[strName]] = value;
				else
				{
					throw new ArgumentException(m_rm.GetString("NoVarWithNameExistsMessage"), "strName");
				}
			}
			get
			{
				VariableDefinitionInstance varDef;

				if(m_hVarDefinitionNames.ContainsKey(strName))
					varDef = this[(Guid)m_hVarDefinitionNames[strName]];
				else
				{
					throw new ArgumentException(m_rm.GetString("NoVarWithNameExistsMessage"), "strName");
				}

				return varDef;
			}
		}
		/// <summary>
		/// indexer to access the variable definitions, based on variable definition ID.
		/// If no variable definition with id ID is defined an argument exception will
		/// be thrown
		/// </summary>
		public VariableDefinitionInstance this[Guid ID]
		{
			set
			{
				// Only existing entries can be replaced; new entries must go through
				// AddVariableDefinition so that they get an ID and a name.
				if(m_hVarDefinitions.ContainsKey(ID))
				{
					//get the record with id ID
					VarDefinitionRecord varRec = (VarDefinitionRecord)m_hVarDefinitions[ID];
					//set the variable defintion's data
					varRec.Data = value;
				}
				else
				{
					//A variable definition with id ID does not exist
					throw new ArgumentException(m_rm.GetString("NoVarWithIDExistsMessage"), "ID");
				}
			}
			get
			{
				if(m_hVarDefinitions.ContainsKey(ID))
				{
					//get the record with id ID
					VarDefinitionRecord varRec = (VarDefinitionRecord)m_hVarDefinitions[ID];
					//return the variable defintion's data as VariableDefinitionInstance
					return varRec.Data;
				}
				else
				{
					//A variable definition with id ID does not exist
					throw new ArgumentException(m_rm.GetString("NoVarWithIDExistsMessage"), "ID");
				}
			}

		}
		/// <summary>
		/// gets all the variable names
		/// </summary>
		/// <returns>string[] of all variable names</returns>
		public string[] GetAllVariableNames()
		{
			// The array is sized from the current key count and filled in Hashtable order, which
			// is unspecified, so callers should not rely on any sort order.
			string[] retVal = new string[m_hVarDefinitionNames.Keys.Count];
			m_hVarDefinitionNames.Keys.CopyTo(retVal, 0);
			return retVal;
		}
	
		//a mapping of a variable definition ID and its variable definition record
		readonly private Hashtable m_hVarDefinitions;

		//mapping of a variable definition name and its ID
		readonly private Hashtable m_hVarDefinitionNames;

		//resource manager containing the messages
		readonly private ResourceManager m_rm;
	}

	/// <summary>
	/// class to enumerate flash effects
	/// </summary>
	public class VariableConstants
	{
		/// <summary>
		/// the number of effects 
		/// </summary>
		public const int NUM_OF_EFFECTS = 11;
		/// <summary>
		/// default construct
		/// </summary>
		public VariableConstants()
		{
		}
	}
}
