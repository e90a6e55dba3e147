// Stand-in for the maker's common library (Fenlalio.CommonLibrary), which can't be had here:
// only the members this project calls.
namespace Fenlalio.CommonLibrary.SOA
{
    using System.Collections.Generic;

    /// <summary>
    /// An error code and the messages that go with it.
    /// </summary>
    public class ErrorResult
    {
        private readonly List<string> errorMessages;

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorResult"/> class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="errorMessages">The error messages.</param>
        public ErrorResult(string errorCode, params string[] errorMessages)
            : this(errorCode, (IEnumerable<string>)errorMessages)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorResult"/> class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="errorMessages">The error messages.</param>
        public ErrorResult(string errorCode, IEnumerable<string> errorMessages)
        {
            this.ErrorCode = errorCode;
            this.errorMessages = new List<string>(errorMessages);
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        public string ErrorCode { get; }

        /// <summary>
        /// Gets the error messages.
        /// </summary>
        public IReadOnlyList<string> ErrorMessages
        {
            get { return this.errorMessages; }
        }

        /// <summary>
        /// Adds an error message.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        public void AddErrorMessage(string errorMessage)
        {
            this.errorMessages.Add(errorMessage);
        }
    }
}
