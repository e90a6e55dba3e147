/*
 * Names the thirteen Connect operations. The tests pass exactly these names as the operation
 * argument, and they expect a name that differs only in letter case, such as getoffers, to throw
 * ArgumentException.
 */
namespace ExternalIntegration.ExternalIntegratorHelper.Connect
{
    /// <summary>
    /// Connect enumerations.
    /// </summary>
    public static class ConnectEnums
    {
        /// <summary>
        /// The Connect operations.
        /// </summary>
        public enum ConnectOperationEnum
        {
            CreateProcedure,
            GetProcedureState,
            GetProcurementContracts,
            GetMessages,
            GetAwards,
            GetOffers,
            GetOfferDetail,
            GetProcedureInboxDetails,
            GetProcedureRequestInfo,
            GetProcedureRequestsInfo,
            DownloadDocument,
            DownloadSignature,
            UploadDocument,
        }
    }
}
