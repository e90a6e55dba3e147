/*
 * Drives ConnectInputValidator.Execute the way the host does and checks its result as one string:
 * "Success", or else the error code, a colon and the messages joined by commas. Every case goes
 * through Validate, which wraps the body in a root element named after the operation, so each test
 * supplies only child elements. The theories pin down, per operation, which fields are required,
 * which are refused alone or together, the order of messages, and that a field failing on several
 * items is named once. The fact pins down that an unknown operation name throws.
 */
namespace ExternalIntegration.ConnectInputValidator.v1.Tests
{
    using System;
    using ExternalIntegration.InterfaceModule;
    using Xunit;

    /// <summary>
    /// Tests of ConnectInputValidator.Execute, called as the host calls it.
    /// </summary>
    public class ConnectInputValidatorTests
    {
        /// <summary>
        /// Holds the three dossier fields and leaves BuyerDossierData open, so each case appends
        /// more dossier elements and must close it.
        /// </summary>
        private const string Dossier = "<EProcurementProfileIdentifier>P</EProcurementProfileIdentifier><BuyerDossierData><Reference>R</Reference><Name>N</Name><OperationReference>O</OperationReference>";

        /// <summary>
        /// A complete date and page range, which GetProcedureState, GetProcurementContracts and
        /// GetAwards each accept with nothing else.
        /// </summary>
        private const string Range = "<DateFrom>2026-01-01</DateFrom><DateTo>2026-02-01</DateTo><PageFrom>1</PageFrom><PageTo>2</PageTo>";

        /// <summary>
        /// Each operation accepts a valid request.
        /// </summary>
        [Theory]
        [InlineData("CreateProcedure", Dossier + "</BuyerDossierData>")]
        [InlineData("GetProcedureState", "<Reference>R</Reference>")]
        [InlineData("GetProcurementContracts", "<GetProcurementContractsObject><UniqueIdentifier>U</UniqueIdentifier></GetProcurementContractsObject>")]
        [InlineData("GetMessages", "<GetMessagesObject><ProcedureReference>R</ProcedureReference><PageFrom>1</PageFrom><PageTo>2</PageTo></GetMessagesObject>")]
        [InlineData("GetAwards", "<GetAwardsObject><AwardUniqueIdentifier>A</AwardUniqueIdentifier></GetAwardsObject>")]
        [InlineData("GetOffers", "<ProcedureRequestUniqueIdentifier>U</ProcedureRequestUniqueIdentifier>")]
        [InlineData("GetOfferDetail", "<ReplyAnalysisUniqueIdentifier>U</ReplyAnalysisUniqueIdentifier>")]
        [InlineData("GetProcedureInboxDetails", "<ProcedureRequestUniqueIdentifier>U</ProcedureRequestUniqueIdentifier>")]
        [InlineData("GetProcedureRequestInfo", "<ProcedureRequestSearchObject><ProcedureId>1</ProcedureId></ProcedureRequestSearchObject>")]
        [InlineData("GetProcedureRequestsInfo", "<CompanyPCICode>C</CompanyPCICode><FromDate>2026-01-01</FromDate><UntilDate>2026-02-01</UntilDate>")]
        [InlineData("DownloadDocument", "<DocumentUniqueIdentifier>D</DocumentUniqueIdentifier>")]
        [InlineData("DownloadSignature", "<SignatureUniqueIdentifier>S</SignatureUniqueIdentifier>")]
        [InlineData("UploadDocument", "<UploadDocumentChoice>1</UploadDocumentChoice><Reference>R</Reference><FileName>F</FileName><Length>1</Length>")]
        public void ValidRequestSucceeds(string operation, string body)
        {
            // Each case gives a small request; CreateProcedure passes with no ProcedureRequestData
            // at all, so that element is optional.
            Assert.Equal("Success", this.Validate(operation, body));
        }

        /// <summary>
        /// Each operation names the required field that a request lacks.
        /// </summary>
        [Theory]
        [InlineData("CreateProcedure", "<EProcurementProfileIdentifier>P</EProcurementProfileIdentifier>", "RequiredInformationMissing: BuyerDossierData")]
        [InlineData("GetProcedureState", "<DateFrom>2026-01-01</DateFrom><DateTo>2026-02-01</DateTo>", "RequiredInformationMissing: PageFrom, PageTo")]
        [InlineData("GetProcurementContracts", "", "RequiredInformationMissing: GetProcurementContractsObject")]
        [InlineData("GetMessages", "<GetMessagesObject><PageFrom>1</PageFrom></GetMessagesObject>", "RequiredInformationMissing: ProcedureReference")]
        [InlineData("GetMessages", "", "RequiredInformationMissing: GetMessagesObject")]
        [InlineData("GetAwards", "", "RequiredInformationMissing: GetAwardsObject")]
        [InlineData("GetOffers", "", "RequiredInformationMissing: ProcedureRequestUniqueIdentifier")]
        [InlineData("GetOfferDetail", "", "RequiredInformationMissing: ReplyAnalysisUniqueIdentifier")]
        [InlineData("GetProcedureInboxDetails", "", "RequiredInformationMissing: ProcedureRequestUniqueIdentifier")]
        [InlineData("GetProcedureRequestInfo", "<ProcedureRequestSearchObject />", "RequiredInformationMissing: ProcedureId")]
        [InlineData("GetProcedureRequestsInfo", "<FromDate>2026-01-01</FromDate>", "RequiredInformationMissing: CompanyPCICode, UntilDate")]
        [InlineData("DownloadDocument", "", "RequiredInformationMissing: DocumentUniqueIdentifier")]
        [InlineData("DownloadSignature", "", "RequiredInformationMissing: SignatureUniqueIdentifier")]
        [InlineData("UploadDocument", "<UploadDocumentChoice>1</UploadDocumentChoice><Reference>R</Reference>", "RequiredInformationMissing: FileName, Length")]
        public void MissingFieldIsNamed(string operation, string body, string expected)
        {
            // The messages list every missing field, not just the first. A GetProcedureState date
            // range without pages reports PageFrom and PageTo, GetProcedureRequestsInfo with only
            // FromDate reports CompanyPCICode and UntilDate, and a missing search object is
            // reported by its name alone.
            Assert.Equal(expected, this.Validate(operation, body));
        }

        /// <summary>
        /// An operation name that is not a Connect operation is refused.
        /// </summary>
        [Fact]
        public void UnknownOperationThrows()
        {
            // The name differs from GetOffers only in letter case, yet Execute throws
            // ArgumentException instead of returning a failed result, so a caller passing
            // unchecked names gets an exception.
            Assert.Throws<ArgumentException>(() => this.Validate("getoffers", string.Empty));
        }

        /// <summary>
        /// CreateProcedure: required errors win over invalid ones, and a field failing on several items is named once.
        /// </summary>
        [Theory]
        [InlineData("<Location><LocationCode>L</LocationCode></Location></BuyerDossierData>", "RequiredInformationMissing: BuyerDossierData.Location.StreetAddress")]
        [InlineData("<AdditionalCategory><AdditionalCategorizationExternalIntegration><MainCategory><Norm>N</Norm></MainCategory></AdditionalCategorizationExternalIntegration><AdditionalCategorizationExternalIntegration /><AdditionalCategorizationExternalIntegration><MainCategory /></AdditionalCategorizationExternalIntegration></AdditionalCategory></BuyerDossierData>", "RequiredInformationMissing: BuyerDossierData.AdditionalCategory.MainCategory.Code, BuyerDossierData.AdditionalCategory.MainCategory, BuyerDossierData.AdditionalCategory.MainCategory.Norm")]
        [InlineData("</BuyerDossierData><ProcedureRequestData><Questionnaires><QuestionnaireExternalIntegration><SobreDescription>A</SobreDescription></QuestionnaireExternalIntegration><QuestionnaireExternalIntegration><SobreDescription>B</SobreDescription></QuestionnaireExternalIntegration></Questionnaires></ProcedureRequestData>", "InvalidArgument: ProcedureRequestData.Questionnaires.SobreDescription")]
        public void CreateProcedureListsEachFieldOnceRequiredFirst(string rest, string expected)
        {
            // In the second case, the first item lacks MainCategory.Code, the second lacks
            // MainCategory, and the third has an empty MainCategory lacking Code again and Norm.
            // The result lists Code, MainCategory and Norm, each once, in the order first met. In
            // the third case, two questionnaires give SobreDescription but only one message comes
            // back.
            Assert.Equal(expected, this.Validate("CreateProcedure", Dossier + rest));
        }

        /// <summary>
        /// CreateProcedure: fields that are allowed only when their flag is explicitly true.
        /// </summary>
        [Theory]
        [InlineData("", "<AdditionalContractLocations><LocationExternalIntegration /></AdditionalContractLocations>", "InvalidArgument: BuyerDossierData.AdditionalContractLocations")]
        [InlineData("", "<SameAddressOfOperation>false</SameAddressOfOperation><Location><LocationCode>L</LocationCode><StreetAddress>S</StreetAddress></Location>", "Success")]
        [InlineData("<IntermediumDecimalPlaces>2</IntermediumDecimalPlaces><TotalsDecimalPlaces>2</TotalsDecimalPlaces>", "", "InvalidArgument: ProcedureRequestData.IntermediumDecimalPlaces, ProcedureRequestData.TotalsDecimalPlaces")]
        [InlineData("<DefineAdvancedSettings>true</DefineAdvancedSettings><TotalsDecimalPlaces>2</TotalsDecimalPlaces>", "", "Success")]
        [InlineData("<DefinePriceBoundariesPerLot>true</DefinePriceBoundariesPerLot><BasePrice>1</BasePrice><Lots><LotExternalIntegration /></Lots>", "", "InvalidArgument: ProcedureRequestData.BasePrice, ProcedureRequestData.Lots, ProcedureRequestData.DefinePriceBoundariesPerLot")]
        [InlineData("<DefineLots>true</DefineLots><Lots><LotExternalIntegration><Name>A</Name><LotNumber>1</LotNumber><BasePrice>1</BasePrice></LotExternalIntegration></Lots>", "", "InvalidArgument: ProcedureRequestData.Lots.BasePrice")]
        [InlineData("<DefineLots>true</DefineLots><DefinePriceBoundariesPerLot>true</DefinePriceBoundariesPerLot><Lots><LotExternalIntegration><BasePrice>1</BasePrice></LotExternalIntegration></Lots>", "", "RequiredInformationMissing: ProcedureRequestData.Lots.Name, ProcedureRequestData.Lots.LotNumber")]
        [InlineData("<OtherDocumentsList><string>D</string></OtherDocumentsList>", "", "InvalidArgument: ProcedureRequestData.OtherDocumentsList")]
        [InlineData("<SampleSubmissionNotes>S</SampleSubmissionNotes><WhenWillSampleSubmissionBeRequired>2026-01-01</WhenWillSampleSubmissionBeRequired>", "", "InvalidArgument: ProcedureRequestData.SampleSubmissionNotes, ProcedureRequestData.WhenWillSampleSubmissionBeRequired")]
        [InlineData("<Dates><DateExternalIntegration><DateUniqueIdentifier>DueDateForVisits</DateUniqueIdentifier><Value>2026-01-01</Value></DateExternalIntegration></Dates>", "", "InvalidArgument: ProcedureRequestData.Dates.DateUniqueIdentifier (DueDateForVisits)")]
        [InlineData("<AllowVisitsToThePlaceOfWork>true</AllowVisitsToThePlaceOfWork><Dates><DateExternalIntegration><DateUniqueIdentifier>DueDateForVisits</DateUniqueIdentifier></DateExternalIntegration></Dates>", "", "RequiredInformationMissing: ProcedureRequestData.Dates.Value")]
        public void CreateProcedureFlagRules(string request, string dossier, string expected)
        {
            // The request fields go inside ProcedureRequestData, and the dossier fields follow the
            // three from Dossier before BuyerDossierData closes.
            string body = Dossier + dossier + "</BuyerDossierData><ProcedureRequestData>" + request + "</ProcedureRequestData>";
            // The fifth case shows that DefinePriceBoundariesPerLot without DefineLots makes
            // BasePrice, Lots and the flag itself invalid, listed in that order rather than input
            // order. The seventh shows that with both flags true, a lot giving only BasePrice
            // lacks Name and LotNumber.
            Assert.Equal(expected, this.Validate("CreateProcedure", body));
        }

        /// <summary>
        /// CreateProcedure: child lines stand only under a Price line, which carries no ordinary line fields.
        /// </summary>
        [Theory]
        [InlineData("<LineType>Price</LineType><Lines><LineQuestionExternalIntegration><LineType>Item</LineType><Quantity>1</Quantity></LineQuestionExternalIntegration></Lines>", "Success")]
        [InlineData("<LineType>Item</LineType><Lines><LineQuestionExternalIntegration><LineType>Item</LineType></LineQuestionExternalIntegration></Lines>", "InvalidArgument: ProcedureRequestData.Questionnaires.Questions.Lines.LineType")]
        [InlineData("<LineType>Price</LineType><Quantity>1</Quantity><VAT>1</VAT><ReplyPriceTotal>1</ReplyPriceTotal>", "InvalidArgument: ProcedureRequestData.Questionnaires.Questions.Lines.ReplyPriceTotal, ProcedureRequestData.Questionnaires.Questions.Lines.Quantity, ProcedureRequestData.Questionnaires.Questions.Lines.VAT")]
        [InlineData("<Lines><LineQuestionExternalIntegration><LineType>Item</LineType></LineQuestionExternalIntegration></Lines>", "RequiredInformationMissing: ProcedureRequestData.Questionnaires.Questions.Lines.LineType")]
        public void CreateProcedureLineRules(string line, string expected)
        {
            // Builds one questionnaire holding one PriceList question with
            // PriceListScreenConfiguration 1 and a single top-level line whose content is the
            // case's line fragment.
            string body = Dossier + "</BuyerDossierData><ProcedureRequestData><Questionnaires><QuestionnaireExternalIntegration><Questions><QuestionExternalIntegration><QuestionType>PriceList</QuestionType><PriceListScreenConfiguration>1</PriceListScreenConfiguration><Lines><LineQuestionExternalIntegration>" + line + "</LineQuestionExternalIntegration></Lines></QuestionExternalIntegration></Questions></QuestionnaireExternalIntegration></Questionnaires></ProcedureRequestData>";
            // The third case gives Quantity, VAT, ReplyPriceTotal but expects ReplyPriceTotal,
            // Quantity, VAT, so messages follow the order of the checks, not of the input. The
            // fourth case puts an Item child under an untyped line, which would be invalid as in
            // the second case, yet only the missing LineType is reported: here required errors
            // replace invalid ones.
            Assert.Equal(expected, this.Validate("CreateProcedure", body));
        }

        /// <summary>
        /// GetProcedureState: the Reference, ObjectType, range and empty branches.
        /// </summary>
        [Theory]
        [InlineData("<Reference>R</Reference><State>1</State><PageFrom>1</PageFrom>", "InvalidInformation: State, PageFrom")]
        [InlineData("<ObjectType>1</ObjectType><DateFrom>2026-01-01</DateFrom>", "RequiredInformationMissing: DateTo, PageFrom, PageTo")]
        [InlineData("<ObjectType>1</ObjectType><State>1</State>" + Range, "Success")]
        [InlineData("<State>1</State><PageFrom>1</PageFrom>", "InvalidInformation: State")]
        [InlineData(Range, "Success")]
        [InlineData("<State>1</State>", "InvalidArgumentCombination: ")]
        public void GetProcedureStateBranches(string body, string expected)
        {
            // With Reference, State and paging are InvalidInformation; with ObjectType, a started
            // range must be complete. Without either, State is refused if anything else is given,
            // and State alone gives InvalidArgumentCombination with no messages, so the string
            // ends in a colon and a space.
            Assert.Equal(expected, this.Validate("GetProcedureState", body));
        }

        /// <summary>
        /// GetProcurementContracts: the identifier, PPI, range and empty branches.
        /// </summary>
        [Theory]
        [InlineData("<UniqueIdentifier>U</UniqueIdentifier><PPI>P</PPI><PageTo>2</PageTo>", "InvalidInformation: PPI, PageTo")]
        [InlineData("<PPI>P</PPI><DateTo>2026-01-01</DateTo>", "InvalidInformation: DateTo")]
        [InlineData("<PPI>P</PPI><PageTo>2</PageTo>", "RequiredInformationMissing: PageFrom")]
        [InlineData("<PPI>P</PPI><PageFrom>1</PageFrom><PageTo>2</PageTo>", "Success")]
        [InlineData("<PageFrom>1</PageFrom>", "RequiredInformationMissing: DateFrom, DateTo, PageTo")]
        [InlineData(Range, "Success")]
        [InlineData("", "InvalidArgumentCombination: ")]
        public void GetProcurementContractsBranches(string search, string expected)
        {
            // Wraps the case's fields in GetProcurementContractsObject, which the operation
            // requires.
            string body = "<GetProcurementContractsObject>" + search + "</GetProcurementContractsObject>";
            // The second case shows that an InvalidInformation error hides missing pages: PPI with
            // DateTo also lacks PageFrom and PageTo, yet only DateTo is reported. A lone PageFrom
            // reports DateFrom, DateTo and PageTo, so a partial range needs all four fields.
            Assert.Equal(expected, this.Validate("GetProcurementContracts", body));
        }

        /// <summary>
        /// GetAwards: the identifier, BuyerDossierPPI, range and empty branches.
        /// </summary>
        [Theory]
        [InlineData("<AwardUniqueIdentifier>A</AwardUniqueIdentifier><BuyerDossierPPI>P</BuyerDossierPPI><DateFrom>2026-01-01</DateFrom>", "InvalidInformation: BuyerDossierPPI, DateFrom")]
        [InlineData("<BuyerDossierPPI>P</BuyerDossierPPI><DateFrom>2026-01-01</DateFrom><PageFrom>1</PageFrom>", "InvalidInformation: DateFrom")]
        [InlineData("<BuyerDossierPPI>P</BuyerDossierPPI>", "RequiredInformationMissing: PageFrom, PageTo")]
        [InlineData("<BuyerDossierPPI>P</BuyerDossierPPI><PageFrom>1</PageFrom><PageTo>2</PageTo>", "Success")]
        [InlineData("<DateFrom>2026-01-01</DateFrom>", "RequiredInformationMissing: PageFrom, PageTo, DateTo")]
        [InlineData(Range, "Success")]
        [InlineData("", "InvalidArgumentCombination: ")]
        public void GetAwardsBranches(string search, string expected)
        {
            // Wraps the case's fields in GetAwardsObject, which the operation requires.
            string body = "<GetAwardsObject>" + search + "</GetAwardsObject>";
            // This mirrors GetProcurementContracts, except that a lone DateFrom reports PageFrom,
            // PageTo, DateTo with the pages first. Also, BuyerDossierPPI with DateFrom and
            // PageFrom reports only DateFrom as invalid, hiding the missing PageTo.
            Assert.Equal(expected, this.Validate("GetAwards", body));
        }

        /// <summary>
        /// UploadDocument: IsPaid and IsPublic both true is invalid, and that error replaces a required one.
        /// </summary>
        [Theory]
        [InlineData("<UploadDocumentChoice>1</UploadDocumentChoice><Reference>R</Reference><FileName>F</FileName><Length>1</Length>")]
        [InlineData("")]
        public void UploadDocumentPaidAndPublicIsInvalid(string body)
        {
            // Both flags true is refused whether the other fields are complete or all absent.
            string flags = "<IsPaid>true</IsPaid><IsPublic>true</IsPublic>";
            // For the empty body, FileName and Length are missing too, but the result holds only
            // this one invalid message, and its text is checked exactly.
            Assert.Equal("InvalidArgument: IsPaid or IsPublic", this.Validate("UploadDocument", body + flags));
        }

        /// <summary>
        /// Validates the request as the host does and describes the result as the example prints it.
        /// </summary>
        /// <param name="operation">The operation name.</param>
        /// <param name="body">The child elements of the operation's input element.</param>
        /// <returns>"Success", else the error code and the messages in order.</returns>
        private string Validate(string operation, string body)
        {
            // Builds the same name as the operation's input class, such as
            // GetOffersBusinessTransactionInput, which is XmlSerializer's default root element for
            // that class.
            string root = operation + "BusinessTransactionInput";
            string xml = "<" + root + ">" + body + "</" + root + ">";
            // Calls Execute with the XML text, the operation name and fresh settings, as the
            // example's Main does.
            IModuleValidatorResult result = new ConnectInputValidator().Execute(xml, operation, new ExternalIntegrationSettings());
            // Joins the messages with a comma and a space as Main prints them, so an error with no
            // messages yields the code followed by a colon and a space.
            return result.Success ? "Success" : result.ErrorMessagesConnect.ErrorCode + ": " + string.Join(", ", result.ErrorMessagesConnect.ErrorMessages);
        }
    }
}
