namespace ExternalIntegration.ExternalIntegratorHelper.GeneralUse
{
    using System;
    using System.Collections.Concurrent;
    using System.Xml.Serialization;

    /// <summary>
    /// Builds one XmlSerializer per type and hands the same one back on later calls.
    /// </summary>
    public sealed class NextSerializerHelper
    {
        private readonly ConcurrentDictionary<Type, XmlSerializer> serializers = new ConcurrentDictionary<Type, XmlSerializer>();

        private NextSerializerHelper()
        {
        }

        /// <summary>
        /// Gets the single instance.
        /// </summary>
        public static NextSerializerHelper Instance { get; } = new NextSerializerHelper();

        /// <summary>
        /// Gets the serializer for the specified type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The serializer.</returns>
        public XmlSerializer Get(Type type)
        {
            return this.serializers.GetOrAdd(type, t => new XmlSerializer(t));
        }
    }

    /// <summary>
    /// The error codes of the external-integration service.
    /// </summary>
    public static class ExternalIntegrationErrorCodes
    {
        /// <summary>
        /// A required field is missing.
        /// </summary>
        public const string RequiredInformationMissing = "RequiredInformationMissing";

        /// <summary>
        /// A field is given that is not allowed with the others.
        /// </summary>
        public const string InvalidInformation = "InvalidInformation";

        /// <summary>
        /// A field is given that is not allowed.
        /// </summary>
        public const string InvalidArgument = "InvalidArgument";

        /// <summary>
        /// The fields given make no valid combination.
        /// </summary>
        public const string InvalidArgumentCombination = "InvalidArgumentCombination";
    }
}
