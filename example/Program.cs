namespace ExternalIntegration.ConnectInputValidator.v1.Example
{
    using System;
    using System.IO;
    using ExternalIntegration.InterfaceModule;

    /// <summary>
    /// Does the host's part: validates one request file for one Connect operation.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Validates the request and prints Success or the error code with its messages.
        /// </summary>
        /// <param name="args">The operation name and the path of the request XML.</param>
        /// <returns>0 when the request is valid, else 1.</returns>
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: <OperationName> <request.xml>");
                return 1;
            }

            string xml = File.ReadAllText(args[1]);
            IModuleValidatorResult result = new ConnectInputValidator().Execute(xml, args[0], new ExternalIntegrationSettings());

            if (result.Success)
            {
                Console.WriteLine("Success");
                return 0;
            }

            Console.WriteLine("{0}: {1}", result.ErrorMessagesConnect.ErrorCode, string.Join(", ", result.ErrorMessagesConnect.ErrorMessages));
            return 1;
        }
    }
}
