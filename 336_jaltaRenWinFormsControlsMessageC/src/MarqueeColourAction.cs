#region Using Directives

using System;
using System.Drawing;
using System.Runtime.Serialization;

using jaltaRen.Alarms.Common;

using jaltaRen.BAL.MessageDefinition;

#endregion

namespace jaltaRen.WinForms.Controls.MessageConfiguration
{
	/// <summary>
	/// Action that sets the message and variable colours of a marquee variable.
	/// </summary>
	[Serializable]
	public class MarqueeColourAction : BaseAction
	{
		#region Constant definition

		private const String VARIABLE_ID		= "variableID";
		private const String VARIABLE_COLOUR	= "variableColour";
		private const String MESSAGE_COLOUR		= "messageColour";

		#endregion

		#region MarqueeColourAction member attributes
		private VariableDefinitionCollection	m_variableList;
		private Guid							m_variableID;

		private Color							m_messageColour;
		private Color							m_variableColour;
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets/Sets the Marquee colour action list.
		/// </summary>
		public VariableDefinitionCollection VariableList
		{
			get { return m_variableList; }
			set { m_variableList = value; }
		}

		/// <summary>
		/// Gets/Sets the Marquee colour action's VariableID.
		/// </summary>
		public Guid VariableID
		{
			get { return m_variableID; }
			set { m_variableID = value; }
		}

		/// <summary>
		/// Gets or sets the color to set for the message.
		/// </summary>
		public Color MessageColor
		{
			get { return m_messageColour; }
			set { m_messageColour = value; }
		}

		/// <summary>
		/// Gets or sets the color to set for the variable/assignment.
		/// </summary>
		public Color VariableColor
		{
			get { return m_variableColour; }
			set { m_variableColour = value; }
		}
		#endregion

		#region MarqueeColourAction constructor
		/// <summary>
		/// Constructor that takes all MarqueeColourAction member attributes seperately.
		/// </summary>
		/// <param name="variableList">Variable defintion list containing the variable.</param>
		/// <param name="variableID">Variable ID of the variable affected by this action.</param>
		/// <param name="messageColour">Message text color.</param>
		/// <param name="variableColour">Variable/Assignment text color.</param>
		public MarqueeColourAction(VariableDefinitionCollection variableList, Guid variableID, 
			Color messageColour, Color variableColour)
		{
			m_variableList		= variableList;
			m_variableID		= variableID;

			m_messageColour		= messageColour;
			m_variableColour	= variableColour;
		}

		/// <summary>
		/// Constructor which is called when deserializing an object.
		/// </summary>
		/// <param name="serializationInfo">Information regarding the object.</param>
		/// <param name="context">Streaming context</param>
		public MarqueeColourAction(SerializationInfo serializationInfo, StreamingContext context)
		{
			// The variable list is not part of the saved data, so it stays null here. Perform()
			// and Unperform() do nothing until VariableList is set again.
			m_variableID		= (Guid) serializationInfo.GetValue(VARIABLE_ID, typeof(System.Guid));
			// Crossed keys, matching GetObjectData: the variable-colour key holds the message
			// colour.
			m_messageColour		= (Color) serializationInfo.GetValue(VARIABLE_COLOUR, typeof(Color));
			m_variableColour	= (Color) serializationInfo.GetValue(MESSAGE_COLOUR, typeof(Color));
		}
		#endregion

		#region IPerformable interface implementation
		/// <summary>
		/// Initializes the MarqueeColourAction prior to performing action.
		/// </summary>
		/// <param name="actionTargets">ActionTarget objects required to perform MarqueeColourAction.</param>
		public override void Initialize(System.Collections.Hashtable actionTargets)
		{
			// Nothing to initialize.
		}

		/// <summary>
		/// Perform the actions on the local MessageInstance if preset.
		/// </summary>
		public override void Perform()
		{
			// With no list, or with an ID the list does not contain, the action is skipped without
			// an error.
			if( m_variableList != null && 
				m_variableList.ContainsVariable(m_variableID) )
			{
				// If the entry is not a VariableDefinitionInstance, the cast gives null, and
				// Perform(object) ignores null.
				VariableDefinitionInstance variableInstance = 
					m_variableList[m_variableID] as VariableDefinitionInstance;

				Perform(variableInstance);
			}
		}

		/// <summary>
		/// Perform the actions on the actionTarget.
		/// </summary>
		/// <param name="actionTarget">VariableDefinitionInstance object as ActionTarget.</param>
		public override void Perform(object actionTarget)
		{
			// Targets of any other type, including null, are ignored.
			if (actionTarget is VariableDefinitionInstance)
			{
				(actionTarget as VariableDefinitionInstance).AlarmColor		= m_variableColour;
				(actionTarget as VariableDefinitionInstance).MessageColor	= m_messageColour;
				(actionTarget as VariableDefinitionInstance).MessageColorChangedTime = DateTime.Now;
			}
		}

		/// <summary>
		/// Reverses the action performed.
		/// </summary>
		public override void Unperform()
		{
			// Same guard as in Perform(), so undoing without a list or a known variable does
			// nothing.
			if( m_variableList != null && 
				m_variableList.ContainsVariable(m_variableID) )
			{
				VariableDefinitionInstance variableInstance = 
					m_variableList[m_variableID] as VariableDefinitionInstance;

				Unperform(variableInstance);
			}
		}

		/// <summary>
		/// Reverses the action performed.
		/// </summary>
		/// <param name="actionTarget">Specific reference to reverse action performed on.</param>
		public override void Unperform(object actionTarget)
		{
			// Color.Empty and DateTime.MinValue mean that no colour is set. Undoing does not
			// restore the colours that were there before the action ran.
			if (actionTarget is VariableDefinitionInstance)
			{
				(actionTarget as VariableDefinitionInstance).AlarmColor		= Color.Empty;
				(actionTarget as VariableDefinitionInstance).MessageColor	= Color.Empty;
				(actionTarget as VariableDefinitionInstance).MessageColorChangedTime = DateTime.MinValue;
			}
		}
		#endregion

		#region ISerializable interface implementation
		/// <summary>
		/// Method that is required to be implemented by classes that implements the
		/// ISerializable interface.
		/// </summary>
		/// <param name="info">The class information to serialize.</param>
		/// <param name="context">The context of the stream object.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue(VARIABLE_ID, m_variableID);
			// The key named for the variable colour holds the message colour, and the next line
			// does the reverse. The deserializing constructor reads the keys the same crossed way,
			// so each colour comes back into its own field. Changing the key on only one side
			// would swap the two colours in data already saved.
			info.AddValue(VARIABLE_COLOUR, m_messageColour);
			info.AddValue(MESSAGE_COLOUR, m_variableColour);
		}
		#endregion

		#region ICloneable interface implementation
		/// <summary>
		/// Clones the MarqueeColourAction object and returns the cloned instance.
		/// </summary>
		public override object Clone()
		{
			MarqueeColourAction cloneInstance = null;

			// The clone gets the same list reference, not a copy, so both actions act on the same
			// variable instances.
			cloneInstance = new MarqueeColourAction(m_variableList, m_variableID, 
				m_messageColour, m_variableColour);
			// Disabled is not a constructor argument, so it has to be copied separately.
			cloneInstance.Disabled = this.Disabled;

			return cloneInstance;
		}
		#endregion
	}
}
