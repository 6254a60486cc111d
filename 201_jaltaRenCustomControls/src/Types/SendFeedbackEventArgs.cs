using System;
using jaltaRen.Framework.Common.Utils;


namespace jaltaRen.CustomControls.Types
{
    /// <summary>
    /// Event arguments for SendFeedback event
    /// </summary>
    [Serializable]
    public class SendFeedbackEventArgs : EventArgs
    {
       


        #region Propeties

        /// <summary>
        /// FeedBackType
        /// </summary>
        public FeedbackType FeedBackType { get; set; }

        /// <summary>
        /// User's feedback comments
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// User's rating
        /// </summary>
        public float Rating { get; set; }


        /// <summary>
        /// Out of value of the rating.
        /// </summary>
        /// <value>The rating out of.</value>
        public int RatingOutOf { get; set; }

        /// <summary>
        /// Rating before user's update
        /// </summary>
        public float OldRating { get; set; }

        /// <summary>
        /// Gets the rating description.
        /// </summary>
        /// <value>The rating description.</value>
        public string RatingDescription
        {
            get {
                // Formatted with the current culture, so Rating 3.5 and RatingOutOf 5 give "3.5
                // out of 5", or "3,5 out of 5" where the comma is the decimal mark. Rating is
                // never checked against RatingOutOf, so "7 out of 5" can appear.
                return string.Format("{0} out of {1}", Rating, RatingOutOf);
            }
        }

        /// <summary>
        /// Gets the feedback type description.
        /// </summary>
        /// <value>The feedback type description.</value>
        public string FeedbackTypeDescription
        {
            get {
                // Read fresh on every access, so it always follows the current FeedBackType value
                // and is never cached.
                return EnumUtil.GetDescription(FeedBackType);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SendFeedbackEventArgs"/> class.
        /// </summary>
        public SendFeedbackEventArgs()
        {
            
        }

        #endregion


    }
}
