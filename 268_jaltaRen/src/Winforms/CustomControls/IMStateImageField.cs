using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Graphics;
using Xceed.Grid;

namespace jaltaRen.WinForms.CustomControls
{
    /// <summary>
    /// Represents a IM State Image Indicator.
    /// </summary>
    [Serializable]
    public class IMStateImageField : ImageField
    {        
        /// <summary>
        /// Initializes a new instance of the <see cref="IMStateImageField"/> class
        /// </summary>
        /// <param name="fieldName">The field to display.</param>
        /// <param name="position">The position of the field in the card layout</param>
        public IMStateImageField(string fieldName, Rectangle position) : base(fieldName, position)
        {
        }

        /// <summary>
        /// Establishes a new instance of the <see cref="T:IMStateImageField"/>.
        /// </summary>
        /// <param name="info">The <see cref="T:SerializationInfo"/>
        /// containing the data.</param>
        /// <param name="context">The <see cref="T:StreamingContext"/>
        /// containing the source.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected IMStateImageField(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Paints the <see cref="CardField"/> using the <see cref="GridPaintEventArgs"/> parameter.
        /// </summary>
        /// <param name="args"></param>
        /// <param name="info"></param>
        public override bool PaintField(GridPaintEventArgs args, FormatStyleInfo info, object fieldValue)
        {
            try
            {
                // The text category from ExtractValue picks the image; a null value throws and the
                // field reports not painted.
                Image theImage =
                    IMImageProvider.GetInstance().GetImage(fieldValue.ToString());

                return base.PaintField(args, info, theImage);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override object ExtractValue( object data )
        {
            // The base value must be a ChatUserStatus; anything else throws an
            // InvalidCastException.
            ChatUserStatus state = (ChatUserStatus) base.ExtractValue(data);

            // The many presence states collapse into five image names, and any status not listed
            // becomes "Unknown".
            switch ( state )
            {
                //Offline group
                case ChatUserStatus.Offline:
                case ChatUserStatus.UnRegistered:
                    return "Offline";

                //Busy group
                case ChatUserStatus.DoNotDisturb:
                    return "DND";
                case ChatUserStatus.AnsweringInbound:
                case ChatUserStatus.AnsweringOutbound:
                case ChatUserStatus.OnACallWaitingForInbound:
                case ChatUserStatus.Busy:
                    return "Busy";

                //Idle group
                case ChatUserStatus.Idle:
                case ChatUserStatus.Available:
                    return "Idle";

                //Away group
                case ChatUserStatus.Away:
                case ChatUserStatus.MultipleConnections:
                case ChatUserStatus.ConnectedButNotLoggedIn:
                case ChatUserStatus.WorkReady:
                case ChatUserStatus.WorkNotReady:
                    return "Away";

            }

            return "Unknown";
        }

        /// <summary>
        /// Creates a new card field, a deep copy of this instance.
        /// </summary>
        /// <returns>The cloned such card field.</returns>
        public override object Clone()
        {
            return new IMStateImageField(FieldName, Position);
        }
    }
}
