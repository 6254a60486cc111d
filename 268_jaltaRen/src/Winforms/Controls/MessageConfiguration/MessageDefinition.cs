/*
 * Wraps a MsgDefinition for the message configuration control and passes each member straight
 * through to it. The wrapper holds no state apart from that inner object. Serialization in both
 * directions goes through the inner object: GetObjectData writes its data, and the protected
 * constructor rebuilds it from the same SerializationInfo. Clone builds a new wrapper around a
 * copy of the inner definition rather than around the same instance.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Runtime.Serialization;
using System.Security.Permissions;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using CCS = jaltaRen.Application.Data;

using MDEF = jaltaRen.BAL.MessageDefinition;

namespace jaltaRen.WinForms.Controls.MessageConfiguration
{
    /// <summary>
    /// Wrapper around MsgDefinition for the message configuration control
    /// </summary>
    [Serializable]
    public class MessageDefinition : ISerializable, ICloneable
    {
        /// <summary>
        /// The single piece of state; every property and method reads or changes this object.
        /// </summary>
        private MDEF.MsgDefinition mMsgDefinition;

        /// <summary>
        /// Builds an empty message definition over the given variable definitions.
        /// </summary>
        public MessageDefinition(MDEF.VariableDefinitionCollection varDefCollection)
        {
            
            // initialize the internal MDEF.MsgDefinition object
            mMsgDefinition = new MDEF.MsgDefinition(varDefCollection);

        }
        // de-serialise

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected MessageDefinition(SerializationInfo info, StreamingContext context)
        {
            // Rebuilds the inner definition from the data that GetObjectData stored through
            // MsgDefinition.GetObjectData.
            mMsgDefinition = new MDEF.MsgDefinition(info, context);
        }
        // clone


        protected MessageDefinition(MDEF.MsgDefinition msg)
        {
            // Wraps the result of msg.Clone(), not msg itself; with the as cast, a Clone result of
            // any other type leaves the field null.
            mMsgDefinition = (msg.Clone() as MDEF.MsgDefinition);
        }
        internal void UpdateMessage(string strMessage)
        {
            mMsgDefinition.UpdateMessage(strMessage);
        }
        internal Color getMessageColor()
        {
            return mMsgDefinition.getMessageColor();
        }
        public Color DefaultColor
        {
            get { return mMsgDefinition.DefaultColor; }
        }
        public Font DefaultFont
        {
            get { return mMsgDefinition.DefaultFont; }
        }

        public void SetDefaultFontAndColor(Font defaultFont, Color defaultColor)
        {
            mMsgDefinition.SetDefaultFontAndColor(defaultFont, defaultColor);
        }
        /// <summary>
        /// Reads and replaces the inner definition's array field directly, so changing an element
        /// of the returned array changes the wrapped definition.
        /// </summary>
        internal bool[] mAppliedEffects
        {
            get { return mMsgDefinition.m_appliedEffects; }
            set { mMsgDefinition.m_appliedEffects = value; }
        }
        public MDEF.VariableDefinitionCollection VariableDefinitions
        {
            get { return mMsgDefinition.VariableDefinitions; }
            set { mMsgDefinition.VariableDefinitions = value; }
        }
        public MDEF.eMessageEffects[] AppliedEffects
        { get { return mMsgDefinition.AppliedEffects; } }
        public MDEF.TextSegmentCollection TextSegments
        { get { return mMsgDefinition.TextSegments; } }
        internal string MessageText
        { get { return mMsgDefinition.MessageText; } }
        public System.Collections.IList Variables
        { get { return mMsgDefinition.Variables; } }
        public MDEF.VariableValueCollection VariableValues
        {
            get { return mMsgDefinition.VariableValues; }
        }

        public override string ToString()
        {
            return mMsgDefinition.ToString();
        }
        /// <summary>
        /// Returns the inner instance itself, not a copy, so changes made through it show up in
        /// this wrapper and in what it serializes.
        /// </summary>
        public MDEF.MsgDefinition MsgDefinition
        { get { return mMsgDefinition; } }

        /// <summary>
        /// Each pair names a variable by Guid and VariableKey; the work of removing them is done by
        /// the inner definition.
        /// </summary>
        internal void RemoveVariables(List<Pair<Guid, MDEF.VariableKey>> aVariables)
        {
            mMsgDefinition.RemoveVariables(aVariables);
        }

        /// <summary>
        /// set the look up values for a lookup variable in the message.
        /// </summary>
        public void SetLookupSource(string strTableName, System.Data.DataTable table)
        {
            // The table is given to the inner definition under strTableName, to supply the lookup
            // values for lookup variables.
            mMsgDefinition.SetLookupSource(strTableName, table);
        }
        #region ISerializable Members

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Lets the inner definition write its own fields, which matches the protected
            // deserialization constructor.
            mMsgDefinition.GetObjectData(info, context);
        }

        #endregion
        #region ICloneable Members

        public object Clone()
        {
            // Goes through the protected constructor, which clones the inner definition before
            // wrapping it.
            return new MessageDefinition(mMsgDefinition);
        }

        #endregion
    }
}
