/*
 * Abstract base for a field drawn on a card. It holds a position rectangle and an image flag, and
 * leaves cloning and painting to subclasses. Custom serialization writes and reads back only
 * Position, under one shared key. After deserialization a callback sets PaintImage to true,
 * because that flag is never stored.
 */
using System;
using System.Drawing;
using Xceed.Grid;
using System.Runtime.Serialization;
using System.Security.Permissions;
using jaltaRen.Framework.Common.SerializationServices;

namespace jaltaRen.WinForms.CustomControls
{
    [Serializable]
    public abstract class CardField : ICloneable, ISerializable
    {
        #region Members

        /// <summary>
        /// Key under which Position is stored. GetObjectData and the deserializing constructor must
        /// both use it, or Position is lost on a round trip.
        /// </summary>
        private const string mPositionSerializationId = "m_rPosition";

        #endregion

        #region Constructors

        protected CardField(Rectangle position)
        {
            Position = position;
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected CardField(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoHelper aHelper = new SerializationInfoHelper(info);

            // Reads Position back through the helper, under the same key that GetObjectData
            // writes.
            Position = aHelper.GetObject<Rectangle>(mPositionSerializationId);
        }

        #endregion

        #region ISerializable

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(mPositionSerializationId, Position);
        } 

        #endregion

        #region ICloneable

        public abstract object Clone();

        #endregion

        #region Properties

        public Rectangle Position { get; set; }

        public bool PaintImage { get; set; } 
        #endregion

        #region Methods

        public abstract bool PaintField(GridPaintEventArgs args, FormatStyleInfo info);

        /// <summary>
        /// PaintImage is not serialized, so every deserialized field comes back with it true. A
        /// newly constructed field keeps the bool default of false until a caller sets it.
        /// </summary>
        [OnDeserialized]
        private void SetDefaults(StreamingContext context)
        {
            PaintImage = true;
        }

        #endregion
    }
}
