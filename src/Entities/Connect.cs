/*
 * Holds the request data of the Connect operations as property bags with no logic: the
 * CreateProcedure tree of buyer dossier, procedure request, lots, questionnaires and lines, plus
 * the search objects of the paged queries. Value fields are nullable and lists start empty, so an
 * omitted XML element shows up as null or as an empty list rather than as zero or false. The
 * shapes follow XmlSerializer defaults: each property is an element of the same name, and each
 * list item is an element named after its item type, such as LineQuestionExternalIntegration or
 * string.
 */
namespace AlneDex.ExternalIntegration.Entities.Connect
{
    using System;
    using Fenlalio.CommonLibrary.Entities;

    /// <summary>
    /// The types of a questionnaire line.
    /// </summary>
    public enum LineTypesEnum
    {
        /// <summary>
        /// The tests allow child lines only under a Price line, and they refuse a Price line that
        /// gives Quantity, VAT or ReplyPriceTotal.
        /// </summary>
        Price,
        Item,
    }

    /// <summary>
    /// The types of a question.
    /// </summary>
    public enum QuestionTypeExternalIntegrationEnum
    {
        PriceList,
    }

    /// <summary>
    /// A category code in a norm.
    /// </summary>
    public class CategorizationExternalIntegration
    {
        /// <summary>
        /// The tests require both Code and Norm in an additional category's MainCategory, and each
        /// is reported once however many items lack it.
        /// </summary>
        public string Code { get; set; }

        public string Norm { get; set; }
    }

    /// <summary>
    /// An additional category of a buyer dossier.
    /// </summary>
    public class AdditionalCategorizationExternalIntegration
    {
        /// <summary>
        /// An AdditionalCategory item without this element is reported as
        /// BuyerDossierData.AdditionalCategory.MainCategory missing.
        /// </summary>
        public CategorizationExternalIntegration MainCategory { get; set; }

        public CategorizationExternalIntegration SupplementaryCategory { get; set; }
    }

    /// <summary>
    /// A language of a buyer dossier.
    /// </summary>
    public class DossierLanguageExternalIntegration
    {
        public string Code { get; set; }
    }

    /// <summary>
    /// A user's internal comment.
    /// </summary>
    public class InternalCommentsExternalIntegration
    {
        public string UserComment { get; set; }
    }

    /// <summary>
    /// A location.
    /// </summary>
    public class LocationExternalIntegration
    {
        public string LocationCode { get; set; }

        /// <summary>
        /// A Location given without this is reported as BuyerDossierData.Location.StreetAddress
        /// missing.
        /// </summary>
        public string StreetAddress { get; set; }
    }

    /// <summary>
    /// The buyer dossier of a procedure.
    /// </summary>
    public class BuyerDossierDataExternalIntegration
    {
        public string Reference { get; set; }

        public string Name { get; set; }

        public string OperationReference { get; set; }

        public CategorizationExternalIntegration Category { get; set; }

        public CategorizationExternalIntegration SupplementaryCategory { get; set; }

        public EntityList<AdditionalCategorizationExternalIntegration> AdditionalCategory { get; set; } = new EntityList<AdditionalCategorizationExternalIntegration>();

        public EntityList<DossierLanguageExternalIntegration> Languages { get; set; } = new EntityList<DossierLanguageExternalIntegration>();

        /// <summary>
        /// This is nullable, so absent differs from false; the tests accept Location with this set
        /// to false and refuse AdditionalContractLocations when this is absent.
        /// </summary>
        public bool? SameAddressOfOperation { get; set; }

        public LocationExternalIntegration Location { get; set; }

        public EntityList<LocationExternalIntegration> AdditionalContractLocations { get; set; } = new EntityList<LocationExternalIntegration>();

        public EntityList<InternalCommentsExternalIntegration> UserInternalComments { get; set; } = new EntityList<InternalCommentsExternalIntegration>();
    }

    /// <summary>
    /// A date of a procedure.
    /// </summary>
    public class DateExternalIntegration
    {
        /// <summary>
        /// A DueDateForVisits identifier is refused unless AllowVisitsToThePlaceOfWork is true, and
        /// the message names the identifier in brackets; once it is allowed, Value becomes
        /// required.
        /// </summary>
        public string DateUniqueIdentifier { get; set; }

        public DateTime? Value { get; set; }
    }

    /// <summary>
    /// A lot of a procedure.
    /// </summary>
    public class LotExternalIntegration
    {
        public string Name { get; set; }

        public int? LotNumber { get; set; }

        /// <summary>
        /// The tests refuse a lot's BasePrice when DefineLots is true but
        /// DefinePriceBoundariesPerLot is not, and they require Name and LotNumber when both flags
        /// are true.
        /// </summary>
        public decimal? BasePrice { get; set; }

        public decimal? BasePriceVAT { get; set; }
    }

    /// <summary>
    /// A line of a question, which may hold child lines.
    /// </summary>
    public class LineQuestionExternalIntegration
    {
        /// <summary>
        /// This is nullable so that an untyped line is caught: a line that holds child lines but no
        /// LineType is reported as missing it.
        /// </summary>
        public LineTypesEnum? LineType { get; set; }

        public string RequestInternalReference { get; set; }

        public string Unit { get; set; }

        public string ReplyInternalReference { get; set; }

        public int? LeadTime { get; set; }

        public decimal? ReplyPriceTotal { get; set; }

        public decimal? TotalPriceVAT { get; set; }

        public decimal? CeilingPriceTotal { get; set; }

        public decimal? CostPriceTotal { get; set; }

        public decimal? SalesPriceTotal { get; set; }

        public decimal? TotalLowestPrice { get; set; }

        public decimal? Quantity { get; set; }

        public decimal? CeilingPrice { get; set; }

        public decimal? MinimumBid { get; set; }

        public decimal? MinimumBidPerc { get; set; }

        public decimal? CostPrice { get; set; }

        public decimal? SalesPrice { get; set; }

        public decimal? LineDiscountPercentage { get; set; }

        public decimal? ReplyPrice { get; set; }

        public decimal? VAT { get; set; }

        /// <summary>
        /// Child lines of the same type let lines nest; the tests give Item lines as children of a
        /// Price line.
        /// </summary>
        public EntityList<LineQuestionExternalIntegration> Lines { get; set; } = new EntityList<LineQuestionExternalIntegration>();
    }

    /// <summary>
    /// A question of a questionnaire.
    /// </summary>
    public class QuestionExternalIntegration
    {
        public QuestionTypeExternalIntegrationEnum? QuestionType { get; set; }

        public int? PriceListScreenConfiguration { get; set; }

        public string Answer { get; set; }

        public EntityList<LineQuestionExternalIntegration> Lines { get; set; } = new EntityList<LineQuestionExternalIntegration>();
    }

    /// <summary>
    /// A questionnaire of a procedure.
    /// </summary>
    public class QuestionnaireExternalIntegration
    {
        /// <summary>
        /// The tests refuse two questionnaires that both give this, with one InvalidArgument
        /// message rather than one per questionnaire.
        /// </summary>
        public string SobreDescription { get; set; }

        public EntityList<QuestionExternalIntegration> Questions { get; set; } = new EntityList<QuestionExternalIntegration>();
    }

    /// <summary>
    /// An invited party.
    /// </summary>
    public class InvitationExternalIntegration
    {
        public string InvitedPartyVAT { get; set; }

        public string InvitedPartyCountry { get; set; }
    }

    /// <summary>
    /// The invitations of a procedure.
    /// </summary>
    public class InvitationConfigurationExternalIntegration
    {
        public EntityList<InvitationExternalIntegration> Invitation { get; set; } = new EntityList<InvitationExternalIntegration>();

        public EntityList<CategorizationExternalIntegration> InvitationCategories { get; set; } = new EntityList<CategorizationExternalIntegration>();
    }

    /// <summary>
    /// The procedure request of a procedure.
    /// </summary>
    public class ProcedureRequestDataExternalIntegration
    {
        public EntityList<DateExternalIntegration> Dates { get; set; } = new EntityList<DateExternalIntegration>();

        /// <summary>
        /// Unless this is true, IntermediumDecimalPlaces and TotalsDecimalPlaces are refused; when
        /// it is true, TotalsDecimalPlaces alone is accepted, so neither is required.
        /// </summary>
        public bool? DefineAdvancedSettings { get; set; }

        public int? IntermediumDecimalPlaces { get; set; }

        public int? TotalsDecimalPlaces { get; set; }

        /// <summary>
        /// When this is true without DefineLots, the tests refuse this flag together with BasePrice
        /// and Lots.
        /// </summary>
        public bool? DefinePriceBoundariesPerLot { get; set; }

        public decimal? BasePrice { get; set; }

        public decimal? BasePriceVAT { get; set; }

        public bool? DefineLots { get; set; }

        public EntityList<LotExternalIntegration> Lots { get; set; } = new EntityList<LotExternalIntegration>();

        /// <summary>
        /// OtherDocumentsList is refused when this is not true.
        /// </summary>
        public bool? OtherDocumentsRequired { get; set; }

        public EntityList<string> OtherDocumentsList { get; set; } = new EntityList<string>();

        public EntityList<QuestionnaireExternalIntegration> Questionnaires { get; set; } = new EntityList<QuestionnaireExternalIntegration>();

        /// <summary>
        /// SampleSubmissionNotes and WhenWillSampleSubmissionBeRequired are refused when this is
        /// not true.
        /// </summary>
        public bool? RequireSubmissionOfSamples { get; set; }

        public string SampleSubmissionNotes { get; set; }

        public DateTime? WhenWillSampleSubmissionBeRequired { get; set; }

        public bool? AllowVisitsToThePlaceOfWork { get; set; }

        public InvitationConfigurationExternalIntegration InvitationConfiguration { get; set; }
    }

    /// <summary>
    /// The search of GetMessages.
    /// </summary>
    public class GetMessagesExternalIntegration
    {
        /// <summary>
        /// This is required; a GetMessages search that lacks it is reported even when PageFrom is
        /// given.
        /// </summary>
        public string ProcedureReference { get; set; }

        public int? PageFrom { get; set; }

        public int? PageTo { get; set; }
    }

    /// <summary>
    /// The search of GetProcurementContracts.
    /// </summary>
    public class GetProcurementContractsExternalIntegration
    {
        /// <summary>
        /// The tests treat these fields as three modes: UniqueIdentifier alone; PPI with PageFrom
        /// and PageTo but no dates; or a full DateFrom to DateTo and PageFrom to PageTo range.
        /// Fields from another mode are InvalidInformation, and an empty search is
        /// InvalidArgumentCombination.
        /// </summary>
        public string UniqueIdentifier { get; set; }

        public string PPI { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public int? PageFrom { get; set; }

        public int? PageTo { get; set; }
    }

    /// <summary>
    /// The search of GetAwards.
    /// </summary>
    public class GetAwardsExternalIntegration
    {
        /// <summary>
        /// This works like the GetProcurementContracts search, with BuyerDossierPPI in place of
        /// PPI; a lone DateFrom reports PageFrom, PageTo and DateTo in that order.
        /// </summary>
        public string AwardUniqueIdentifier { get; set; }

        public string BuyerDossierPPI { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public int? PageFrom { get; set; }

        public int? PageTo { get; set; }
    }

    /// <summary>
    /// The search of GetProcedureRequestInfo.
    /// </summary>
    public class ProcedureRequestSearchExternalIntegration
    {
        /// <summary>
        /// This is required; an empty ProcedureRequestSearchObject is reported as missing
        /// ProcedureId.
        /// </summary>
        public int? ProcedureId { get; set; }
    }
}
