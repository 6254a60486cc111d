using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Drawing;

using jaltaRen.Alarms.Common;

namespace jaltaRen.WinForms.Monitors.Charts
{
    /// <summary>
    /// Provides a means of colouring the WinForms chart to use with the generic alarming framework.
    /// </summary>
    [Serializable]
    public class ChartColorAction : BaseAction, IColourAction
    {
       
        private Color m_foreColour;
        private Color m_backColor;

        private const string FORECOLOR = "ForeColor";
        

        /// <summary>
        /// ChartColorAction Constructor
        /// </summary>
        public ChartColorAction()
        {
        }

        /// <summary>
        /// Used for deserialization
        /// </summary>
        /// <param name="si"></param>
        /// <param name="context"></param>
        protected ChartColorAction(SerializationInfo si, StreamingContext context)          
        {
           // Only the fore colour is in the stream, so after loading, BackColor is the default
           // Color value.
           m_foreColour = (Color)si.GetValue(FORECOLOR, typeof(Color));
       }

        /// <summary>
        /// Initialize the action target using the specified action target Hashtable.
        /// </summary>
        /// <param name="actionTargets"></param>
        public override void Initialize(Hashtable actionTargets)
        {
        }      

        /// <summary>
        /// Gets and Sets the ForeColor of the chart
        /// </summary>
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

		/// <summary>
		/// Gets and sets the BackColor of the chart.
		/// </summary>
		public Color BackColor
		{
			set { m_backColor = value; }
			get { return m_backColor; }
		}
        /// <summary>
		/// Reverse the action
		/// </summary>
		public override void Unperform(object actionTarget)
        {
        }

        /// <summary>
		/// Reverse the action
		/// </summary>
		public override void Unperform()
        {
        }

        public override void Perform(object actionTarget)
        {

        }

        public override void Perform()
        {

        }

        #region ISeriazable Members

        /// <summary>
        /// Implements the serialization of this instance for the serialization stream, saving the current state of the <see cref="ChartColorAction">ChartColorAction</see>.
        /// </summary>
        /// <param name="info">The SerializationInfo object into which to serialize this instance.</param>
        /// <param name="context">The destination of the serialization stream− this parameter is reserved.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the single key that the deserializing constructor reads back.
            info.AddValue(FORECOLOR, m_foreColour);
              }

        #endregion

		public override object Clone()
		{
			// Private fields can be set in the object initializer because the initializer runs
			// inside the same class. The clone therefore carries both colours, unlike a serialized
			// copy.
			return new ChartColorAction ()
			{				
				Disabled = this.Disabled,
				m_backColor = this.m_backColor,
				m_foreColour = this.m_foreColour
			};
		}
    }
}
