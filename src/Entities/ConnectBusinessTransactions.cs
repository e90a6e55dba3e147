namespace AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions
{
    using System;

    /// <summary>
    /// The request of CreateProcedure.
    /// </summary>
    public class CreateProcedureBusinessTransactionInput
    {
        public string EProcurementProfileIdentifier { get; set; }

        public BuyerDossierDataExternalIntegration BuyerDossierData { get; set; }

        public ProcedureRequestDataExternalIntegration ProcedureRequestData { get; set; }
    }

    /// <summary>
    /// The request of GetProcedureState.
    /// </summary>
    public class GetProcedureStateBusinessTransactionInput
    {
        public string Reference { get; set; }

        public int? ObjectType { get; set; }

        public int? State { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public int? PageFrom { get; set; }

        public int? PageTo { get; set; }
    }

    /// <summary>
    /// The request of GetMessages.
    /// </summary>
    public class GetMessagesBusinessTransactionInput
    {
        public GetMessagesExternalIntegration GetMessagesObject { get; set; }
    }

    /// <summary>
    /// The request of GetProcurementContracts.
    /// </summary>
    public class GetProcurementContractsBusinessTransactionInput
    {
        public GetProcurementContractsExternalIntegration GetProcurementContractsObject { get; set; }
    }

    /// <summary>
    /// The request of GetAwards.
    /// </summary>
    public class GetAwardsBusinessTransactionInput
    {
        public GetAwardsExternalIntegration GetAwardsObject { get; set; }
    }

    /// <summary>
    /// The request of GetProcedureRequestInfo.
    /// </summary>
    public class GetProcedureRequestInfoBusinessTransactionInput
    {
        public ProcedureRequestSearchExternalIntegration ProcedureRequestSearchObject { get; set; }
    }

    /// <summary>
    /// The request of GetOffers.
    /// </summary>
    public class GetOffersBusinessTransactionInput
    {
        public string ProcedureRequestUniqueIdentifier { get; set; }
    }

    /// <summary>
    /// The request of GetProcedureInboxDetails.
    /// </summary>
    public class GetProcedureInboxDetailsBusinessTransactionInput
    {
        public string ProcedureRequestUniqueIdentifier { get; set; }
    }

    /// <summary>
    /// The request of GetOfferDetail.
    /// </summary>
    public class GetOfferDetailBusinessTransactionInput
    {
        public string ReplyAnalysisUniqueIdentifier { get; set; }
    }

    /// <summary>
    /// The request of GetProcedureRequestsInfo.
    /// </summary>
    public class GetProcedureRequestsInfoBusinessTransactionInput
    {
        public string CompanyPCICode { get; set; }

        public DateTime? FromDate { get; set; }

        public DateTime? UntilDate { get; set; }
    }
}
