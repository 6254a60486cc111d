/*
 * Colours a whole Xceed grid DataRow as an alarm action. Initialize takes the target row from the
 * action-target hashtable, or the row is passed in the constructor. Perform applies whichever of
 * the two colours is not Empty, and Unperform resets both row colours to Empty. Only the colours
 * are serialized, so a deserialized action has no row until Initialize or the Row setter supplies
 * one.
 */
using System;
using System.Collections;
using Xceed.Grid;
using System.Runtime.Serialization;
using jaltaRen.Alarms.Common;

namespace jaltaRen.WinForms.Monitors
{
    [Serializable()]
    public class XceedRowColourAction : BaseAction, IColourAction
    {
         /// <summary>
        /// This constant is the key for the action target
        /// </summary>
        public const string XCEED_TARGET_ROW = "XCeedRowCoulourActionTargetRow";


        #region Private Fields
        /// <summary>
        /// Serialization keys for the two colours; the row itself has no key and is never stored.
        /// </summary>
        private const string ROW_FORECOLOUR = "rowForeColour";
        private const string ROW_BACKCOLOUR = "rowBackColour";

        /// <summary>
        /// Not serialized; null after deserialization until set through Initialize, the Row
        /// property or the constructor.
        /// </summary>
        private DataRow m_row;
        
        private System.Drawing.Color m_foreColour;
        private System.Drawing.Color m_backColor;
        #endregion


       
        #region Public Interface
		/// <summary>
		/// Returns the associated Xceed <see cref="DataRow">DataRow</see>
		/// </summary>
		public DataRow Row
		{
			get
			{
				return m_row;
				}
			set
			{
				m_row = value;
				}
			}

        public System.Drawing.Color ForeColor
        {
            get { return m_foreColour; }
            set { m_foreColour = value; }
        }

        public System.Drawing.Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }
		
        #endregion

		

         /// <summary>
         /// Either colour may be Color.Empty to mean that Perform leaves that colour of the row as
         /// it is.
         /// </summary>
         public XceedRowColourAction(DataRow row, System.Drawing.Color foreColour, System.Drawing.Color backColor)
         {

			 m_row = row;
            m_foreColour = foreColour;
            m_backColor = backColor;
         }
   
        /// <summary>
        /// Restores only the colours; m_row stays null, so Perform() and Unperform() do nothing
        /// until a row is assigned.
        /// </summary>
        public XceedRowColourAction(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext context)
        {		
			
            m_foreColour = (System.Drawing.Color)serializationInfo.GetValue(ROW_FORECOLOUR, typeof(System.Drawing.Color));
            m_backColor = (System.Drawing.Color)serializationInfo.GetValue(ROW_BACKCOLOUR, typeof(System.Drawing.Color));
        }

		/// <summary>
		/// A missing key or a value that is not a DataRow yields null through the Hashtable lookup
		/// and the as cast, which turns the later Perform calls into no-ops.
		/// </summary>
		public override void Initialize(Hashtable actionTargets)
        {
            m_row = actionTargets[XCEED_TARGET_ROW] as DataRow;
        }

		/// <summary>
		/// Uses the row captured by the constructor, Row setter or Initialize.
		/// </summary>
		public override void Perform()
        {
            Perform(m_row);
            
        }

		public override void Perform(object actionTarget)
        {
            // Targets that are null or not a DataRow are ignored silently.
            if(actionTarget != null && actionTarget is DataRow)
            {
                DataRow row =actionTarget as DataRow; 
				// Empty is skipped, so with back Red and fore Empty only the background turns red
				// and the current fore colour stays.
				if (m_backColor != System.Drawing.Color.Empty)
				{
					row.BackColor = m_backColor;
				}
				if (m_foreColour != System.Drawing.Color.Empty)
				{
					row.ForeColor = m_foreColour;
				}

            }
        }

		public override void Unperform()
        {
            Unperform(m_row);
        }

        /// <summary>
        /// Both colours are reset to Empty even if Perform set only one, so a colour applied to the
        /// same row by other code is cleared as well.
        /// </summary>
        public override void Unperform(object actionTarget)
        {
            if(actionTarget != null && actionTarget is DataRow)
                {
                (actionTarget as DataRow).BackColor = System.Drawing.Color.Empty;
				(actionTarget as DataRow).ForeColor = System.Drawing.Color.Empty;
			}
            
        }


        /// <summary>
        /// base.GetObjectData is not called, and the row is not written; only the two colours are
        /// stored.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(ROW_FORECOLOUR, m_foreColour);
            info.AddValue(ROW_BACKCOLOUR, m_backColor);
        }


        /// <summary>
        /// Returns a clone of the current object.
        /// </summary>
        /// <returns>A new <see cref="XceedRowColourAction">XceedRowColourAction</see> with the same settings, pointing to the same row.</returns>
        public override object Clone()
        {
            // The clone references the same DataRow, so performing either instance recolours the
            // same row; Disabled is copied across.
            return new XceedRowColourAction(m_row, m_foreColour, m_backColor){Disabled = this.Disabled};
        }
    }
}
