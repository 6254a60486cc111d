using System;

namespace jaltaRen.CallControl.Toolkit
{
    /// <summary>
    /// A note that has been entered for the call.
    /// </summary>
    public class CallNote
    {
        #region Declarations

        private string createdBy = string.Empty;
        private string text = string.Empty;
        private DateTime timeCreated = DateTime.MinValue;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of CallNote
        /// </summary>
        /// <param name="createdBy">Name of the device that the note was created by.</param>
        /// <param name="text">Text of the note.</param>
        /// <param name="timeCreated">Time the note was created.  This time is the local time wherever the call is processed.</param>
        public CallNote(string createdBy, string text, DateTime timeCreated)
        {
            // Arguments are stored as given; null is not replaced with the empty defaults.
            this.createdBy = createdBy;
            this.text = text;
            this.timeCreated = timeCreated;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Friendly name for the device that the note belongs to.
        /// </summary>
        public string CreatedBy
        {
            get { return createdBy; }
        }

        /// <summary>
        /// Text of the note.
        /// </summary>
        public string Text
        {
            get { return text; }
        }

        /// <summary>
        /// The time the note was created.
        /// </summary>
        public DateTime TimeCreated
        {
            get { return timeCreated; }
        }

        #endregion

        #region Internal Methods

        internal static CallNote[] CreateNotesFromAnnotations(jaltaRen.RTStream.CallAnnotation[] annotations)
        {
            System.Collections.Generic.List<CallNote> notes = new System.Collections.Generic.List<CallNote>();
            // The order of the annotations is kept. A null array throws here.
            foreach (jaltaRen.RTStream.CallAnnotation annotation in annotations)
            {
                notes.Add(new CallNote(annotation.CreatedBy, annotation.Text, annotation.TimeCreated));
            }
            return notes.ToArray();
        } 

        #endregion


    }
}
