namespace ExternalIntegration.InterfaceModule
{
    using Fenlalio.CommonLibrary.SOA;

    /// <summary>
    /// A module validator that the external-integration service calls for a request.
    /// </summary>
    public interface IModuleValidator
    {
        /// <summary>
        /// Validates the request in the internal data for the named operation.
        /// </summary>
        /// <param name="internalData">The request as XML text.</param>
        /// <param name="operationName">Name of the operation.</param>
        /// <param name="settings">The host's settings.</param>
        /// <returns>The validation result.</returns>
        IModuleValidatorResult Execute(string internalData, string operationName, ExternalIntegrationSettings settings);
    }

    /// <summary>
    /// The result of a module validator.
    /// </summary>
    public interface IModuleValidatorResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether the request is valid.
        /// </summary>
        bool Success { get; set; }

        /// <summary>
        /// Gets or sets the error, when the request is not valid.
        /// </summary>
        ErrorResult ErrorMessagesConnect { get; set; }
    }

    /// <summary>
    /// The result of a module validator.
    /// </summary>
    public class ValidatorResult : IModuleValidatorResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether the request is valid.
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Gets or sets the error, when the request is not valid.
        /// </summary>
        public ErrorResult ErrorMessagesConnect { get; set; }
    }

    /// <summary>
    /// The settings that the external-integration service hands to its modules.
    /// </summary>
    public class ExternalIntegrationSettings
    {
    }
}
