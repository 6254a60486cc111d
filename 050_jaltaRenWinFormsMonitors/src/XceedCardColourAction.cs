/*
 * Carries a device key and a fore and back colour for the alarming framework's colour actions, and
 * persists all three through ISerializable. GetObjectData writes the key and both colours, and the
 * serialization constructor reads them back under the same names.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using Xceed.Grid;
using jaltaRen.Alarms.Common;


namespace jaltaRen.WinForms.Monitors
{
    [Serializable()]
    public class XceedCardColourAction : BaseAction, IColourAction
    {
        /// <summary>
        /// This constant is the key for the grid control action target
        /// </summary>
        public const string XCEED_CARD_COLOUR_GRID_CONTROL = "XceedCardGridControl";

        /// <summary>
        /// This constant is the key for the grid control position provider target
        /// </summary>
        public const string XCEED_CARD_COLOUR_POSITION_PROVIDER = "XceedCardPositionProvider";

        #region Private Fields        

        /// <summary>
        /// Serialization keys; GetObjectData and the deserialization constructor must use identical
        /// strings or the round trip fails.
        /// </summary>
        private const string KEY = "key";
        private const string GRID_CONTROL = "gridControl";
        private const string POSITION_PROVIDER = "positionProvider";

        private const string CELL_FORECOLOUR = "cellForeColour";
        private const string CELL_BACKCOLOUR = "cellBackColour";
        
        
        /// <summary>
        /// Typed object, so any serializable value can serve as the device key; it is stored and
        /// read back as object.
        /// </summary>
        private object m_key;       
       
        private System.Drawing.Color m_foreColour;
        private System.Drawing.Color m_backColor;
        #endregion

        #region Public Interface
		/// <summary>
		/// DeviceID reads and writes the same field that is serialized under KEY.
		/// </summary>
		public object DeviceID { 
			set { 
				 m_key =  value;	
			}
			get { 
				return m_key;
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
        /// All three values are read with no fallback, so a stream missing any key throws during
        /// deserialization.
        /// </summary>
        public XceedCardColourAction(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext context)
        {
            m_key = serializationInfo.GetValue(KEY, typeof(object));            
            m_foreColour = (System.Drawing.Color)serializationInfo.GetValue(CELL_FORECOLOUR, typeof(System.Drawing.Color));
            m_backColor = (System.Drawing.Color)serializationInfo.GetValue(CELL_BACKCOLOUR, typeof(System.Drawing.Color));
        }
   
        public override void Initialize(Hashtable actionTargets)
        {
        }

         public override void Perform()
        {           
        }

        public override void Perform(object actionTarget)
        {     
        }

        public override void Unperform()
        {           
        }

        public override void Unperform(object actionTarget)
        {           
        }


        /// <summary>
        /// base.GetObjectData is not called, so only the key and the two colours go into the
        /// stream.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(KEY, m_key);         
            info.AddValue(CELL_FORECOLOUR, m_foreColour);
            info.AddValue(CELL_BACKCOLOUR, m_backColor);
        }

        public override object Clone()
        {
            return null;
        }            
    }
}
