using System;
using jaltaRen.Alarms.Common;
using jaltaRen.BAL.MessageDefinition;
using System.Runtime.Serialization;
using System.Collections;
using System.Drawing;
using System.Xml.Serialization;

namespace jaltaRen.WinForms.Controls.MessageConfiguration
{
    /// <summary>
    /// Colours are stored against a variable and cleared again on undo. The variable list is not
    /// serialized, so VariableList must be set before the parameterless Perform or Unperform has
    /// any effect.
    /// </summary>
    [Serializable]
    public class MarqueeColourAction : BaseAction
	{
        private const string VARIABLE_ID = "variableID";
        private const string VARIABLE_COLOUR = "variableColour";
        private const string MESSAGE_COLOUR = "messageColour";

        /// <summary>
        /// Used only to look up the target variable by ID. It is never written by GetObjectData, so
        /// it is null after deserialization.
        /// </summary>
        private VariableDefinitionCollection m_variableList;
        private Guid                         m_variableID;
        private Color                        m_messageColour;
        private Color                        m_variableColour;

        /// <summary>
        /// Gets or sets the list of available variables.
        /// </summary>
        /// <value>The variable list.</value>
        public VariableDefinitionCollection VariableList   {get {return m_variableList;} set{m_variableList = value;}}
        /// <summary>
        /// Gets or sets the id of the variable being acted upon.
        /// </summary>
        /// <value>The variable ID.</value>
        public Guid                         VariableID     {get {return m_variableID;} set{m_variableID = value;}}
        /// <summary>
        /// Gets or sets the new message colour of the variable.
        /// </summary>
        /// <value>The color of the message.</value>
        public Color                        MessageColor   {get {return m_messageColour;} set{m_messageColour = value;}}
        /// <summary>
        /// Gets or sets the new colour of the variable.
        /// </summary>
        /// <value>The color of the variable.</value>
        public Color                        VariableColor  {get {return m_variableColour;} set{m_variableColour = value;}}

        /// <summary>
        /// Initializes a new instance of the <see cref="MarqueeColourAction"/> class.
        /// </summary>
        /// <param name="variableList">The variable list.</param>
        /// <param name="variableID">The id of the variable being acted upon.</param>
        /// <param name="messageColour">The value of the variables message colour.</param>
        /// <param name="variableColour">The value of the variables colour.</param>
		public MarqueeColourAction(VariableDefinitionCollection variableList, Guid variableID, Color messageColour, Color variableColour) :
			base()
		{
            m_variableList           = variableList;
            m_variableID             = variableID;
            m_messageColour          = messageColour;
            m_variableColour         = variableColour;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MarqueeColourAction"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info to use when deserializing.</param>
        /// <param name="context">The context to use when deserializing.</param>
        public MarqueeColourAction(SerializationInfo serializationInfo, StreamingContext context) : 
            base()
        {
            // The key names pair crosswise with the fields: VARIABLE_COLOUR holds the message
            // colour and MESSAGE_COLOUR holds the variable colour. GetObjectData uses the same
            // pairing. Changing only one side would swap the colours of any data already stored.
            m_variableID       = (Guid)serializationInfo.GetValue(VARIABLE_ID, typeof(Guid));
            m_messageColour    = (Color)serializationInfo.GetValue(VARIABLE_COLOUR, typeof(Color));
            m_variableColour   = (Color)serializationInfo.GetValue(MESSAGE_COLOUR, typeof(Color));
        }

        /// <summary>
        /// Initializes the action with potiential targets to perform against.
        /// </summary>
        /// <remarks>
        /// This method is used to intialize the action.  It is unnecessary for this instance.
        /// </remarks>
        /// <param name="actionTargets">A collection of targets this action may target when it is performed.</param>
        public override void Initialize(Hashtable actionTargets)
        {
            // We don't need to initialize
        }

        /// <summary>
        /// Performs the action.
        /// </summary>
        public override void Perform()
        {
            // If there is no list, or the ID is not in it, nothing happens and no exception is
            // thrown.
            if(  m_variableList        != null
              && m_variableList.ContainsVariable(m_variableID) == true)
            {
                VariableDefinitionInstance vdi = m_variableList[m_variableID];
                this.Perform(vdi);
            }
        }

        /// <summary>
        /// Performs the action against a specific target.
        /// </summary>
        /// <param name="actionTarget">The object to perform the action against.</param>
        public override void Perform(object actionTarget)
        {
            // Targets of any other type are ignored.
            if(actionTarget is VariableDefinitionInstance)
            {
                VariableDefinitionInstance vdi = actionTarget as VariableDefinitionInstance;

                vdi.AlarmColor                = m_variableColour;
                vdi.MessageColor              = m_messageColour;
                // The timestamp marks when the alarm colour took effect. Unperform resets it to
                // DateTime.MinValue.
                vdi.MessageColorChangedTime   = DateTime.Now;
            }
        }

        /// <summary>
        /// Unperforms the action.
        /// </summary>
        public override void Unperform()
        {
            if(  m_variableList        != null
              && m_variableList.ContainsVariable(m_variableID) == true)
            {
                VariableDefinitionInstance variable = m_variableList[m_variableID];
                this.Unperform(variable);
            }
        }

        /// <summary>
        /// Unperforms the action against a particular target.
        /// </summary>
        /// <param name="actionTarget">The object to unperform the action against.</param>
        public override void Unperform(Object actionTarget)
        {
            if(actionTarget is VariableDefinitionInstance)
            {
                VariableDefinitionInstance vdi = actionTarget as VariableDefinitionInstance;

                // Make sure the message colour change time is reset so if we are comparing it to
                // the current time for X amount of time through a bal process it is no longer
                // considered valid.
                vdi.AlarmColor                = Color.Empty;
                // Color.Empty means that no alarm colour is applied.
                vdi.MessageColor              = Color.Empty;
                vdi.MessageColorChangedTime   = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Only the ID and the two colours are written. VariableList and Disabled are not written.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(VARIABLE_ID, m_variableID);
            info.AddValue(VARIABLE_COLOUR, m_messageColour);
            info.AddValue(MESSAGE_COLOUR, m_variableColour);
        }

        /// <summary>
        /// The clone shares the same variable list reference rather than a copy, and it carries
        /// over the Disabled flag.
        /// </summary>
        public override object Clone()
        {
            MarqueeColourAction retValue 
                = new MarqueeColourAction(m_variableList, m_variableID, m_messageColour, m_variableColour);
            retValue.Disabled = this.Disabled;

            return retValue;
        }
    }
}
