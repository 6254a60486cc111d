using System;
using System.Collections;
using Xceed.Grid;
using System.Runtime.Serialization;

using jaltaRen.Alarms.Common;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// This class provides colouring of the xceed cells to 
    /// use within the alarming engine
    /// </summary>   
    [Serializable()]
    public class XceedCellColourAction : BaseAction, IColourAction
    {
         /// <summary>
        /// This constant is the key for the action target
        /// </summary>
        public const string XCEED_TARGET_ROW = "XCeedCellCoulourActionTargetRow";


        #region Private Fields

        private const string KEY = "key";
        private const string FIELDNAME = "fieldName";       

        private const string CELL_FORECOLOUR = "cellForeColour";
        private const string CELL_BACKCOLOUR = "cellBackColour";
        
        
        private object m_key;
        private string m_fieldName;
        private DataRow m_row;
        private System.Drawing.Color m_foreColour;
        private System.Drawing.Color m_backColor;
        #endregion


       
        #region Public Interface
		/// <summary>
		/// Is the data row for the xceed grid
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


		public object DeviceID { 
			set { 
				 m_key =  value;	
			}
			get { 
				return m_key;
			}
		}

		/// <summary>
		/// Name of the field the cell is contained within
		/// </summary>
        public string FieldName
        {
            get { return m_fieldName; }
            set { m_fieldName = value; }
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
		/// Consturctor.
		/// </summary>
		/// <param name="key">A key used between derived and other action classes, will normally indicate a device.Not Mandatory</param>
		/// <param name="fieldName">The name of the field to work with</param>
		/// <param name="row">The data row containing the field</param>
		/// <param name="foreColour">The text colour</param>
		/// <param name="backColor">The background colour you whish to apply to the cell</param>
         public XceedCellColourAction(object key, string fieldName, DataRow row, System.Drawing.Color foreColour, System.Drawing.Color backColor)
         {
            // The key is optional. Only the field name and the row decide which cell is coloured.
            m_key = key;
            m_fieldName = fieldName;
			 m_row = row;
            m_foreColour = foreColour;
            m_backColor = backColor;
         }
        	/// <summary>
		/// Constructor for the serializtion constructor
		/// </summary>
		/// <param name="serializationInfo">The serialized data holding the key, field name and colours</param>
		/// <param name="context">The source of the serialization stream</param>
        public XceedCellColourAction(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext context)
        {
            // The row is not part of the stream, so a deserialized action has no row until
            // Initialize supplies one.
            m_key = serializationInfo.GetValue(KEY, typeof(object));
            m_fieldName = (string)serializationInfo.GetValue(FIELDNAME, typeof(string));
            m_foreColour = (System.Drawing.Color)serializationInfo.GetValue(CELL_FORECOLOUR, typeof(System.Drawing.Color));
            m_backColor = (System.Drawing.Color)serializationInfo.GetValue(CELL_BACKCOLOUR, typeof(System.Drawing.Color));
        }
   
        public override void Initialize(Hashtable actionTargets)
        {
            // The "as" cast leaves the row null when the entry is absent or not a DataRow. Perform
            // and Unperform then do nothing.
            m_row = actionTargets[XCEED_TARGET_ROW] as DataRow;
        }

         public override void Perform()
        {
            Perform(m_row);
            
        }

        public override void Perform(object actionTarget)
        {
            // Non-row targets and null are ignored, so calling this with the wrong target is a
            // no-op rather than an error.
            if(actionTarget != null && actionTarget is DataRow)
            {
                DataRow row =actionTarget as DataRow; 
               
                // IndexOf returns -1 when the row has no cell for the field. The action then
                // silently skips instead of throwing on the indexer.
                if(row.Cells.IndexOf(m_fieldName)>-1)
                {
                    row.Cells[m_fieldName].BackColor = m_backColor;
				    row.Cells[m_fieldName].ForeColor = m_foreColour;
                }
            }
        }

        public override void Unperform()
        {
            Unperform(m_row);
        }

        public override void Unperform(object actionTarget)
        {
            if(actionTarget != null && actionTarget is DataRow)
            {
                DataRow row =actionTarget as DataRow; 
                
                if(row.Cells.IndexOf(m_fieldName)>-1)
                {
                    // Setting Color.Empty clears the colours this cell set on itself rather than
                    // restoring whatever colour it had before Perform.
                    row.Cells[m_fieldName].BackColor = System.Drawing.Color.Empty;
                    row.Cells[m_fieldName].ForeColor = System.Drawing.Color.Empty;
                }
            }
            
        }


        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(KEY, m_key);
            info.AddValue(FIELDNAME, m_fieldName);
            info.AddValue(CELL_FORECOLOUR, m_foreColour);
            info.AddValue(CELL_BACKCOLOUR, m_backColor);
        }
        /// <summary>
        /// Returns a clone of the current object.
        /// </summary>
        /// <returns>A new <see cref="XceedCellColourAction">XceedCellColourAction</see> with the same settings, pointing to the same row.</returns>
        public override object Clone()
        {
            // The clone shares the same DataRow reference, so both instances colour the same row.
            // Disabled is copied across so the clone keeps the enabled state.
            return new XceedCellColourAction(m_key, m_fieldName, m_row, m_foreColour, m_backColor){Disabled = this.Disabled};
        }
    }
}
