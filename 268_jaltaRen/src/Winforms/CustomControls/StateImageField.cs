/*
 * Paints an agent-state icon on a card. ExtractValue reads the raw state from the base field,
 * remaps it for some row types and returns it as an sbyte. PaintField casts that value back to
 * eAGENT_STATES, asks ImageStateProvider for the image and lets ImageField draw it.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime.Utils;
using jaltaRen.BAL;
using jaltaRen.Realtime;
using jaltaRen.WinForm_Applications.ClientShell.Graphics;
using Xceed.Grid;

namespace jaltaRen.WinForms.CustomControls
{
    [Serializable]
    public class StateImageField : ImageField
    {
        #region Constructors

        public StateImageField( string fieldName, Rectangle position )
            : base( fieldName, position )
        {
        }

        #endregion

        #region IField Members

        /// <summary>
        /// Any failure, such as a null value, a value of another boxed type or an exception from
        /// the image lookup, returns false and nothing is drawn.
        /// </summary>
        public override bool PaintField( GridPaintEventArgs args, FormatStyleInfo info, object fieldValue )
        {
            try
            {
                var stateImage = ImageStateProvider.GetStateImage( (eAGENT_STATES)fieldValue );
                return base.PaintField( args, info, stateImage );
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Only the name and position are copied; this type adds no state of its own.
        /// </summary>
        public override object Clone()
        {
            return new StateImageField( FieldName, Position );
        }

        public override object ExtractValue(object data)
        {
            var state = (eAGENT_STATES)base.ExtractValue(data);
            // Agent rows are remapped by the node type of their configuration row, and employee
            // rows by GetEmployeeStateFromVoiceState; other data keeps the base state.
            if (data is ApplicationData.AgentStateRow)
            {
                var row = data as ApplicationData.AgentStateRow;
                var nodeRow = row.GetConfigRow().tblEnterpriseConfig_NodeRow;
                var nodeType = (NodeTypes)nodeRow.FKNodeType;

                // Only these four group node types convert the state; for any other node type it
                // passes through unchanged.
                switch (nodeType)
                {
                    case NodeTypes.INBOUND_ACD_GROUP:
                    case NodeTypes.INBOUND_SKILL_GROUP:
                    case NodeTypes.OUTBOUND_ACD_GROUP:
                    case NodeTypes.OUTBOUND_SKILL_GROUP:
                        state = StateUtil.VoiceToMccState(state, (jaltaRen.Lookup.NodeTypes)nodeType);
                        break;
                }
            }
            else if (data is ApplicationData.EmployeeStateRow)
            {
                state = StateUtil.GetEmployeeStateFromVoiceState(state);
            }

            // PaintField casts this sbyte form back to the state enum.
            return (sbyte)state;
        }

        #endregion

        #region Serialization Support

        /// <summary>
        /// Initializes a new instance of the <see cref="StateImageField"/> class.
        /// </summary>
        /// <param name="info">
        /// A <see cref="T:System.Runtime.Serialization.SerializationInfo"/> class instance containing
        /// the serialization information for this object.
        /// </param>
        /// <param name="context">
        /// A <see cref="T:System.Runtime.Serialization.StreamingContext"/> structure instance containing
        /// the resources used in the serialization process for this object.
        /// </param>
        [SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
        [SecurityPermission( SecurityAction.LinkDemand,
            Flags = SecurityPermissionFlag.SerializationFormatter )]
        protected StateImageField( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
        }

        #endregion
    }
}
