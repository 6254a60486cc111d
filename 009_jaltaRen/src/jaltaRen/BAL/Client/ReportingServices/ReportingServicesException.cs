using System;

namespace jaltaRen.BAL.Client.ReportingServices
{
		/// <summary>
		/// Exceptions thrown by the Reporting Services client BAL
		/// </summary>
		public class ReportingServicesException:BusinessRuleException
		{
			/// <summary>
			/// Initializes a new instance of the ReportingServicesException class.
			/// </summary>
			public ReportingServicesException()
			{}

			/// <summary>
			///  Initializes a new instance of the ReportingServicesException class with a
			///  specified error message.
			/// </summary>
			/// <param name="message">Message describing the exception</param>
			public ReportingServicesException(string message):
				base(message)
			{}

			/// <summary>
			///  Initializes a new instance of the ReportingServicesException class with a
			///  specified error message and a reference to the inner exception.
			/// </summary>
			/// <param name="message">Message describing the exception</param>
			/// <param name="inner">Inner exception</param>
			public ReportingServicesException(string message,Exception inner):
				base(message, inner)
			{}
		}

        /// <summary>
        /// Thrown when a reporting object has an invalid date range
        /// </summary>
        public class InvalidDateRangeException : ReportingServicesException
        {
            /// <summary>
            /// Initializes a new instance of the InvalidDateRangeException class.
            /// </summary>
            public InvalidDateRangeException()
            { }

            /// <summary>
            /// Initializes a new instance of the InvalidDateRangeException class with a
            /// specified error message.
            /// </summary>
            /// <param name="message">Message describing the exception</param>
            public InvalidDateRangeException(string message) :
                base(message)
            { }

            /// <summary>
            /// Initializes a new instance of the InvalidDateRangeException class with a 
            /// specified error message and a reference to the inner exception that 
            /// is the cause of this exception.
            /// </summary>
            /// <param name="inner"></param>
            /// <param name="message"></param>
            public InvalidDateRangeException(System.Exception inner, string message) :
                base(message, inner)
            { }

        }

        /// <summary>
        /// Thrown when a reporting object has no user
        /// </summary>
        public class InvalidUserIDException : ReportingServicesException
        {
            public InvalidUserIDException(string message) : base(message) { }
        }

        /// <summary>
        /// Thrown when a reporting object has no device
        /// </summary>
        public class InvalidDeviceIDException : ReportingServicesException
        {
            public InvalidDeviceIDException(string message) : base(message) { }
        }

        /// <summary>
        /// Thrown when a reporting object has an invalid time range
        /// </summary>
        public class InvalidTimeRangeException : ReportingServicesException
        {
            public InvalidTimeRangeException(string message) : base(message) { }
        }

        /// <summary>
        /// Thrown when a reporting object has no week day selected
        /// </summary>
        public class MissingWeekDaysException : ReportingServicesException
        {
            public MissingWeekDaysException(string message) : base(message) { }
        }

        /// <summary>
        /// A value that must be given (such as a schedule's name) is missing or blank.
        /// </summary>
        public class MissingOrBlankValueException : ReportingServicesException
        {
            public MissingOrBlankValueException(string message) : base(message) { }
        }
}
