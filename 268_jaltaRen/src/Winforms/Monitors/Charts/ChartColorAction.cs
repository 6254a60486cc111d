/*
 * Serializable action that only stores a foreground and a background colour behind IColourAction,
 * where ChartAlarmItem looks them up. It round-trips both colours through custom serialization and
 * copies them in Clone. Initialize, Perform and Unperform have empty bodies here.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using Microsoft.Win32;
using jaltaRen.Common;
using System.Security.Permissions;
using System.Windows.Forms;
using jaltaRen.Alarms.Common;
using System.Drawing;

namespace jaltaRen.WinForms.Monitors.Charts
{
    [Serializable]
    public class ChartColorAction : BaseAction, IColourAction 
    {
        private Color m_foreColour, m_backColor;

        /// <summary>
        /// Shared by GetObjectData and the serialization constructor. Changing either string stops
        /// existing serialized data from being read under the matching key.
        /// </summary>
        private const String FORECOLOR = "ForeColor";
        private const String BACKCOLOR = "BackColor";

        public ChartColorAction() : base()
        {
            
        }

        /// <summary>
        /// ForeColor and BackColor are read back under their keys, matching GetObjectData; data
        /// without a BackColor entry leaves BackColor as Color.Empty.
        /// </summary>
        protected ChartColorAction(SerializationInfo si, StreamingContext context)
        {
            m_foreColour = (Color)si.GetValue(FORECOLOR, typeof(Color));
            try
            {
                m_backColor = (Color)si.GetValue(BACKCOLOR, typeof(Color));
            }
            catch (SerializationException)
            {
                m_backColor = Color.Empty;
            }
        }

         public override void Initialize(Hashtable actionTargets)
        {

        }

        public Color ForeColor
        {
            get
            {
                return m_foreColour;
            }
            set
            {
                m_foreColour = value;
            }
        }
        public Color BackColor
        {
            get
            {
                return m_backColor;
            }
            set
            {
                m_backColor = value;
            }
        }

        public override void Unperform(object actionTarget)
        {           
        }

        public override void Unperform()
        {
        }
        
        public override void Perform(object actionTarget)
        {
           
        }
        
        public override void Perform()
        {
        }

      
        /// <summary>
        /// Writes only the two colours, under the same keys the serialization constructor reads
        /// back; an empty colour is written as Color.Empty.
        /// </summary>
        public override void  GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(FORECOLOR, m_foreColour);
            info.AddValue(BACKCOLOR, m_backColor);
        }
        /// <summary>
        /// Copies Disabled and both colours into a new instance; Color is a value struct, so the
        /// copy's colours can change without affecting this one.
        /// </summary>
        public override object Clone()
        {
            ChartColorAction clone = new ChartColorAction();
            clone.Disabled = Disabled;
            clone.m_backColor = m_backColor;
            clone.m_foreColour = m_foreColour;
            return clone;
        }
    }
}
