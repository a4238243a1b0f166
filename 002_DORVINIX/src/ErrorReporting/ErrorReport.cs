using System;

namespace DORVINIX.ErrorReporting
{
    /// <summary>
    /// Represents an error report.
    /// </summary>
    public class ErrorReport
    {
        /// <summary>
        /// Left unset, Date is DateTime.MinValue and the string fields are null.
        /// </summary>
        private DateTime fDate;
        /// <summary>
        /// The exception and its stack trace are held as text, so a report keeps no reference to
        /// the live exception.
        /// </summary>
        private string fException;
        private string fStackTrace;

        /// <summary>
        /// Inits a new instance of <see cref="DORVINIX.ErrorReporting.ErrorReport"/>.
        /// </summary>
        public ErrorReport()
        {
        }

        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        public DateTime Date
        {
            get { return fDate; }
            set { fDate = value; }
        }

        /// <summary>
        /// Gets or sets the exception.
        /// </summary>
        public string Exception
        {
            get { return fException; }
            set { fException = value; }
        }

        /// <summary>
        /// Gets or sets the stack trace.
        /// </summary>
        public string StackTrace
        {
            get { return fStackTrace; }
            set { fStackTrace = value; }
        }
    }
}
