using System;

namespace jaltaRen.Storage.Common.Models
{
    /// <summary>
    /// Provides data for the upload completed event
    /// </summary>
    public class UploadCompletedEventArgs : EventArgs
    {
        #region Public variables

        /// <summary>
        /// Information about the result of the upload process
        /// </summary>
        public UploadedItem UploadedItem;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs an upload completed event arguments object
        /// </summary>
        public UploadCompletedEventArgs(UploadedItem uploadedItem)
        {
            // Keeps a reference to the caller's UploadedItem, so later changes to that object are
            // seen by event handlers. A null item is stored as null.
            this.UploadedItem = uploadedItem;
        }

        #endregion
    }

    /// <summary>
    /// Contains information about an uploaded file
    /// </summary>
    public class UploadedItem
    {
        #region Properties

        /// <summary>
        /// The original full path name that was uploaded.
        /// </summary>
        public string Name { get; set; }

       /// <summary>
        /// The case id associated to the tickety
        /// </summary>
        public string CaseId { get; set; }

        /// <summary>
        /// The saved unique tickety id
        /// </summary>
        public string TicketId { get; set; }

        /// <summary>
        /// Whether or not the upload successfully completed.
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// If the upload failed, the error message related to the failure.
        /// </summary>
        public string ErrorMessage { get; set; }
        #endregion Properties

        #region Constructors

        /// <summary>
        /// Constructs an UploadedItem object with the given isSuccess value
        /// </summary>
        /// <param name="isSuccess"></param>
        public UploadedItem(bool isSuccess)
        {
            // TicketId and CaseId are set to "0" rather than left null for an upload with no name.
            // Name and ErrorMessage stay null.
            IsSuccess = isSuccess;
            // "0" is the ticket id used when no name is given; the named constructors use the name
            // instead.
            TicketId = "0";
            CaseId = "0";
        }

        /// <summary>
        /// Constructs an UploadedItem object with the given name and isSuccess values
        /// </summary>
        /// <param name="name"></param>
        /// <param name="isSuccess"></param>
        public UploadedItem(string name, bool isSuccess)
        {
            // The uploaded name doubles as the ticket id until a caller changes TicketId. CaseId
            // is not set here and stays null.
            Name = name;
            TicketId = name;
            IsSuccess = isSuccess;
        }

        /// <summary>
        /// Constructs an UploadedItem object with the specified isSuccess and errorMessage values
        /// </summary>
        /// <param name="isSuccess"></param>
        /// <param name="errorMessage"></param>
        public UploadedItem(bool isSuccess, string errorMessage = null) 
            : this(isSuccess)
        {
            // Runs after the chained constructor, so TicketId and CaseId are already "0".
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Constructs an UploadedItem object with the specified name, isSuccess, and errorMessage values
        /// </summary>
        /// <param name="name"></param>
        /// <param name="isSuccess"></param>
        /// <param name="errorMessage"></param>
        public UploadedItem(string name, bool isSuccess, string errorMessage = null) 
            : this(name, isSuccess)
        {
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Constructs an UploadedItem object with the specified name, caseNumber, isSuccess, and errorMessage values
        /// </summary>
        /// <param name="name"></param>
        /// <param name="isSuccess"></param>
        /// <param name="errorMessage"></param>
        public UploadedItem(string name, bool isSuccess, string errorMessage = null, string caseNumber = null)
            : this(name, isSuccess)
        {
            // Runs after the chained constructor, which sets TicketId to the name. A null
            // caseNumber leaves CaseId null, not "0".
            CaseId = caseNumber;
            ErrorMessage = errorMessage;
        }

        #endregion Constructors
    }
}
