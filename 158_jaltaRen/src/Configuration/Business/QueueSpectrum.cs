/*
 * Holds the nine time thresholds of one spectrum for a queue and writes them through a data-layer
 * Queue object, created for each call from the connection string and security role. AddNew and
 * Update first convert the thresholds from minutes to seconds when the media server type is Cisco.
 * They then pass all nine values, the queue ID, the spectrum ID and an apply-to-all flag to the
 * data layer. AddDefaultSpectrums fills in preset thresholds for a spectrum type, stores the
 * type's numeric value as SpectrumID and inserts through AddNew. Which constructor is used decides
 * whether the connection string, the queue ID and the role are set.
 */
using System;
using Microsoft.VisualBasic;

namespace jaltaRen.Configuration.Business
{
    public class QueueSpectrum
    {

        // Member Fields
        private System.Guid _intQueueID;
        private int _intSpectrumID;
        private int _intThreshhold1;
        private int _intThreshhold2;
        private int _intThreshhold3;
        private int _intThreshhold4;
        private int _intThreshhold5;
        private int _intThreshhold6;
        private int _intThreshhold7;
        private int _intThreshhold8;
        private int _intThreshhold9;
        private string _ConnString;
        private System.Guid _iSecurityRoleID;

        /// <summary>
        /// Sets only the role; _ConnString stays null and is the value AddNew and Update hand to
        /// the data layer.
        /// </summary>
        public QueueSpectrum(System.Guid iSecurityRoleID)
        {
            _iSecurityRoleID = iSecurityRoleID;
        }

        /// <summary>
        /// The security role stays Guid.Empty with this constructor.
        /// </summary>
        public QueueSpectrum(Guid QueuePkey, string vstrConnectionString)
        {
            _ConnString = vstrConnectionString;
            _intQueueID = QueuePkey;
        }

        public QueueSpectrum(string vstrConnectionString, System.Guid iSecurityRoleID)
        {
            _ConnString = vstrConnectionString;
            _iSecurityRoleID = iSecurityRoleID;
        }

        public System.Guid QueueID
        {
            get { return _intQueueID; }
            set { _intQueueID = value; }
        }

        public int SpectrumID
        {
            get { return _intSpectrumID; }
            set { _intSpectrumID = value; }
        }

        public int ThreshHold1
        {
            get { return _intThreshhold1; }
            set { _intThreshhold1 = value; }
        }

        public int ThreshHold2
        {
            get { return _intThreshhold2; }
            set { _intThreshhold2 = value; }
        }

        public int ThreshHold3
        {
            get { return _intThreshhold3; }
            set { _intThreshhold3 = value; }
        }
        public int ThreshHold4
        {
            get { return _intThreshhold4; }
            set { _intThreshhold4 = value; }
        }

        public int ThreshHold5
        {
            get { return _intThreshhold5; }
            set { _intThreshhold5 = value; }
        }

        public int ThreshHold6
        {
            get { return _intThreshhold6; }
            set { _intThreshhold6 = value; }
        }

        public int ThreshHold7
        {
            get { return _intThreshhold7; }
            set { _intThreshhold7 = value; }
        }

        public int ThreshHold8
        {
            get { return _intThreshhold8; }
            set { _intThreshhold8 = value; }
        }

        public int ThreshHold9
        {
            get { return _intThreshhold9; }
            set { _intThreshhold9 = value; }
        }

        /// <summary>
        /// The Cisco conversion overwrites the fields in place, so a second AddNew or Update on the
        /// same instance multiplies again: 5 becomes 300, then 18000.
        /// </summary>
        public void AddNew(bool bApplyToAllQueues, jaltaRen.Lookup.NodeTypes MediaServerType)
        {
            if (MediaServerType == Lookup.NodeTypes.Cisco)
            {
                ChangeToSecondsFromMinutes();
            }

            Configuration.Data.Queue oData = new Data.Queue(_ConnString, _iSecurityRoleID);
            // The last argument encodes bApplyToAllQueues as -1 for true and 0 for false.
            oData.AddQueueSpectrum(_intQueueID, _intSpectrumID, _intThreshhold1, _intThreshhold2,
                _intThreshhold3, _intThreshhold4, _intThreshhold5, _intThreshhold6, _intThreshhold7,
                _intThreshhold8, _intThreshhold9, bApplyToAllQueues ? -1 : 0);
            oData.Dispose();
        }

        public void Update(bool bApplyToAllQueues, jaltaRen.Lookup.NodeTypes MediaServerType)
        {
            if (MediaServerType == Lookup.NodeTypes.Cisco)
            {
                ChangeToSecondsFromMinutes();
            }

            Configuration.Data.Queue oData = new Data.Queue(_ConnString, _iSecurityRoleID);
            oData.UpdateQueueSpectrum(_intQueueID, _intSpectrumID, _intThreshhold1,
              _intThreshhold2, _intThreshhold3, _intThreshhold4, _intThreshhold5, _intThreshhold6, _intThreshhold7,
              _intThreshhold8, _intThreshhold9, bApplyToAllQueues ? -1 : 0);
            oData.Dispose();
        }

        /// <summary>
        /// Each multiplication is checked, so a threshold above int.MaxValue / 60 throws
        /// OverflowException instead of wrapping; for example 120 becomes 7200.
        /// </summary>
        private void ChangeToSecondsFromMinutes()
        {
            _intThreshhold1 = checked(_intThreshhold1 * 60);
            _intThreshhold2 = checked(_intThreshhold2 * 60);
            _intThreshhold3 = checked(_intThreshhold3 * 60);
            _intThreshhold4 = checked(_intThreshhold4 * 60);
            _intThreshhold5 = checked(_intThreshhold5 * 60);
            _intThreshhold6 = checked(_intThreshhold6 * 60);
            _intThreshhold7 = checked(_intThreshhold7 * 60);
            _intThreshhold8 = checked(_intThreshhold8 * 60);
            _intThreshhold9 = checked(_intThreshhold9 * 60);
        }

        /// <summary>
        /// This uses the default value for MediaServerType
        /// </summary>
        /// <param name="spectrumType"></param>
        public void AddDefaultSpectrums(Lookup.SpectrumTypes spectrumType)
        {
            // NodeTypes.Unknown never equals Cisco, so the presets are stored without the
            // minute-to-second conversion.
            AddDefaultSpectrums(Lookup.NodeTypes.Unknown, spectrumType);
        }

        /// <summary>
        /// Adds a spectrum to the Queues in the database.
        /// </summary>
        /// <param name="MediaServerType">A member of <see cref="jaltaRen.Lookup.NodeTypes">MediaServer Type</see></param>
        /// <remarks>
        /// This method checks if Cisco was selected, and uses the appropriate
        ///  thresholds if it is Cisco.
        /// </remarks>
        internal void AddDefaultSpectrums(Lookup.NodeTypes MediaServerType, Lookup.SpectrumTypes Spectrum)
            {

		   // Light, Normal and Heavy share one preset. A type that matches no case keeps whatever
		   // thresholds were already set, which are zero on a new instance.
		   switch (Spectrum)
		   {
				  case Lookup.SpectrumTypes.Light:
				  case Lookup.SpectrumTypes.Normal:
				  case Lookup.SpectrumTypes.Heavy:
						 ThreshHold1 = 5;
						 ThreshHold2 = 10;
						 ThreshHold3 = 15;
						 ThreshHold4 = 20;
						 ThreshHold5 = 30;
						 ThreshHold6 = 40;
						 ThreshHold7 = 60;
						 ThreshHold8 = 80;
						 ThreshHold9 = 120;
				  		 break;
				  // If MediaServerType is also Cisco, AddNew multiplies these values by 60, so 540
				  // is stored as 32400.
				  case Lookup.SpectrumTypes.Cisco:
						 ThreshHold1 = 10;
						 ThreshHold2 = 60;
						 ThreshHold3 = 180;
						 ThreshHold4 = 240;
						 ThreshHold5 = 300;
						 ThreshHold6 = 360;
						 ThreshHold7 = 420;
						 ThreshHold8 = 480;
						 ThreshHold9 = 540;
						 break;
		   }

           // The enum's underlying integer becomes the spectrum ID written by AddNew.
           SpectrumID = (int)Spectrum;

           // The apply-to-all flag is false, so the data layer receives 0 as its last argument.
           AddNew(false, MediaServerType);
        }
	}
}
