/*
 * Wraps a single MsgDefinition object and forwards every constructor argument, method call and
 * property access to it, so this control-layer type adds no state of its own. Serialization runs
 * through the same inner object: the streaming constructor rebuilds it from the SerializationInfo,
 * and GetObjectData asks it to write itself out. Cloning goes through the protected constructor,
 * which stores a clone of the inner object rather than the original reference.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using jaltaRen.Alarms.Common;


using jaltaRen.BAL.MessageDefinition;

#endregion

namespace jaltaRen.WinForms.Controls.MessageConfiguration
{
    [Serializable]
    public class MessageDefinition : ISerializable, ICloneable
    {
        /// <summary>
        /// Set by every constructor and never reassigned afterwards; every member reads through it,
        /// so a null here makes each of them throw.
        /// </summary>
        private MsgDefinition m_msgDefinition = null;

        #region Constructors
        public MessageDefinition( VariableDefinitionCollection varDefCollection )
        {
            m_msgDefinition = new MsgDefinition( varDefCollection );
        }

        [System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true )]
        [System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
        protected MessageDefinition( SerializationInfo info, StreamingContext context )
        {
            // The info and context go straight to MsgDefinition, which reads back the entries that
            // the inner object's GetObjectData wrote when this wrapper was serialized.
            m_msgDefinition = new MsgDefinition( info, context );
        }

        protected MessageDefinition( MsgDefinition msg )
        {
            // The result of msg.Clone() is cast with as, so a result that is not a MsgDefinition
            // leaves the field null, and a null msg throws here.
            m_msgDefinition = msg.Clone() as MsgDefinition;
        }
        #endregion

        #region Methods
        internal void UpdateMessage( string strMessage )
        {
            m_msgDefinition.UpdateMessage( strMessage );
        }

        internal Color getMessageColor()
        {
            return m_msgDefinition.getMessageColor();
        }

        public Color DefaultColor
        {
            get
            {
                return m_msgDefinition.DefaultColor;
            }
        }

        public Font DefaultFont
        {
            get
            {
                return m_msgDefinition.DefaultFont;
            }
        }


        public void SetDefaultFontAndColor( Font defaultFont, Color defaultColor )
        {
            m_msgDefinition.SetDefaultFontAndColor( defaultFont, defaultColor );
        }


        #endregion


        #region Properties
        /// <summary>
        /// The getter returns the inner object's array reference and the setter replaces it, so
        /// element changes made by callers land directly in the wrapped definition.
        /// </summary>
        internal bool[] m_appliedEffects
        {
            get { return m_msgDefinition.m_appliedEffects; }
            set { m_msgDefinition.m_appliedEffects = value; }
        }

        /// <summary>
        /// Same pass-through as the applied effects: the table returned is the inner object's own,
        /// not a copy.
        /// </summary>
        internal Hashtable m_hVariableValues
        {
            get { return m_msgDefinition.m_hVariableValues; }
            set { m_msgDefinition.m_hVariableValues = value; }
        }

        /// <summary>
        /// Assigning here replaces the definitions on the wrapped object, so every wrapper sharing
        /// that inner instance sees the change.
        /// </summary>
        public jaltaRen.BAL.MessageDefinition.VariableDefinitionCollection VariableDefinitions
        {
            get { return m_msgDefinition.VariableDefinitions; }
            set { m_msgDefinition.VariableDefinitions = value; }
        }

        public jaltaRen.BAL.MessageDefinition.eMessageEffects[] AppliedEffects
        {
            get
            {
                return m_msgDefinition.AppliedEffects;
            }
        }

        public jaltaRen.BAL.MessageDefinition.TextSegmentCollection TextSegments
        {
            get
            {
                return m_msgDefinition.TextSegments;
            }
        }

        internal string MessageText
        {
            get { return m_msgDefinition.MessageText; }
        }

        public System.Collections.IList Variables
        {
            get { return m_msgDefinition.Variables; }
        }

        public jaltaRen.BAL.MessageDefinition.VariableValueCollection VariableValues
        {
            get { return m_msgDefinition.VariableValues; }
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            return m_msgDefinition.ToString();
        }

        #endregion

        #region ISerializable Members
        /// <summary>
        /// Returns the wrapped instance itself, so edits made through it change this wrapper's
        /// state too.
        /// </summary>
        public MsgDefinition MsgDefinition
        {
            get { return m_msgDefinition; }
        }

        public void SetLookupSource( string strTableName, DataTable table )
        {
            m_msgDefinition.SetLookupSource( strTableName, table );
        }

        [System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true )]
        [System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            m_msgDefinition.GetObjectData( info, context );
        }
        #endregion

        #region Clone
        public object Clone()
        {
            // The protected constructor clones the inner object, so the new wrapper and this one
            // do not share the same MsgDefinition reference.
            return new MessageDefinition( m_msgDefinition );
        }
        #endregion
    }
}
