/*
 * Checks the XML request for each Connect operation before it is processed. It returns a result
 * that says whether the request may go ahead and, if not, which fields are missing or not allowed.
 * Execute turns the operation name into an enum value and hands the raw XML to one private method
 * per operation. Each method deserializes the string into its own input type with a serializer
 * fetched from NextSerializerHelper, then applies field rules and sets Success and
 * ErrorMessagesConnect. CreateProcedure collects field names in two lists, which
 * ValidateIfDateIsAllowed and the recursive ValidateLines also fill; the other methods build their
 * ErrorResult directly.
 */
namespace ExternalIntegration.ConnectInputValidator.v1
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;
    using ExternalIntegration.ExternalIntegratorHelper.GeneralUse;
    using ExternalIntegration.InterfaceModule;
    using AlneDex.ExternalIntegration.Entities.ConnectFiles.BusinessTransactions;
    using Fenlalio;
    using Fenlalio.CommonLibrary.Collections;
    using Fenlalio.CommonLibrary.Entities;
    using Fenlalio.CommonLibrary.SOA;
    using C = AlneDex.ExternalIntegration.Entities.Connect;
    using CT = ExternalIntegration.ExternalIntegratorHelper.Connect.ConnectEnums.ConnectOperationEnum;

    /// <summary>
    /// Connect Input Validator
    /// </summary>
    public sealed class ConnectInputValidator : IModuleValidator
    {
        /// <summary>
        /// Executes the specified internal data.
        /// </summary>
        /// <param name="internalData">The internal data.</param>
        /// <param name="operationName">Name of the operation.</param>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        public IModuleValidatorResult Execute(string internalData, string operationName, ExternalIntegrationSettings settings)
        {
            // Each case that returns normally replaces this value with the result of its own
            // validator method.
            IModuleValidatorResult result = new ValidatorResult();

            // Enum.Parse matches the name case-sensitively. It throws ArgumentException for a name
            // that is not a member and ArgumentNullException for null. A numeric string such as
            // "999" still parses when no member has that value, and it then lands in the default
            // case below.
            CT connectType = (CT)Enum.Parse(typeof(CT), operationName);

            // Each case passes the raw XML string unchanged to a method that deserializes it into
            // that operation's own input type, so the string must match the type that the enum
            // value selects.
            switch (connectType)
            {
                case CT.CreateProcedure:
                    result = this.CreateProcedure(internalData);
                    break;
                case CT.GetProcedureState:
                    result = this.GetProcedureState(internalData);
                    break;
                case CT.GetProcurementContracts:
                    result = this.GetProcurementContracts(internalData);
                    break;
                case CT.GetMessages:
                    result = this.GetMessages(internalData);
                    break;
                case CT.GetAwards:
                    result = this.GetAwards(internalData);
                    break;
                case CT.GetOffers:
                    result = this.GetOffers(internalData);
                    break;
                case CT.GetOfferDetail:
                    result = this.GetOfferDetail(internalData);
                    break;
                case CT.GetProcedureInboxDetails:
                    result = this.GetProcedureInboxDetails(internalData);
                    break;
                case CT.GetProcedureRequestInfo:
                    result = this.GetProcedureRequestInfo(internalData);
                    break;
                case CT.GetProcedureRequestsInfo:
                    result = this.GetProcedureRequestsInfo(internalData);
                    break;

                //
                // Connect Files
                //
                case CT.DownloadDocument:
                    // The file operations take input types from the ConnectFiles namespace
                    // imported above rather than the C alias, but they follow the same
                    // deserialize-then-check pattern.
                    result = this.DownloadDocument(internalData);
                    break;
                case CT.DownloadSignature:
                    result = this.DownloadSignature(internalData);
                    break;
                case CT.UploadDocument:
                    result = this.UploadDocument(internalData);
                    break;

                default:
                    // Reached by enum members that have no case here and by numeric names that
                    // parsed to an undefined value; the message carries the parsed value.
                    throw new NotImplementedException(string.Format("Connect validator with name {0} not found.", connectType));
            }

            return result;
        }

        /// <summary>
        /// Creates the procedure.
        /// </summary>
        /// <param name="internalData">The internal data.</param>
        /// <returns></returns>
        private IModuleValidatorResult CreateProcedure(string internalData)
        {
            // Success starts true and is cleared only at the end, once both name lists are
            // complete, so every check below runs without stopping early.
            IModuleValidatorResult result = new ValidatorResult();
            result.Success = true;

            // The serializer is looked up by input type. Deserialize throws
            // InvalidOperationException when the XML does not fit that type, and the exception
            // leaves this method instead of becoming a validation error.
            XmlSerializer deserializer = NextSerializerHelper.Instance.Get(typeof(C.BusinessTransactions.CreateProcedureBusinessTransactionInput));

            C.BusinessTransactions.CreateProcedureBusinessTransactionInput input;
            using (TextReader reader = new StringReader(internalData))
            {
                input = (C.BusinessTransactions.CreateProcedureBusinessTransactionInput)deserializer.Deserialize(reader);
            }

            // Two lists are needed because the final step reports only one error code. Names here
            // go out as RequiredInformationMissing, and names in lstInvalidArguments go out as
            // InvalidArgument. Entries are dotted paths with no item index, so they say which
            // field failed but not which item of a list.
            List<string> lstRequiredArguments = new List<string>();
            List<string> lstInvalidArguments = new List<string>();

            // The profile identifier is the only top-level string that is checked, and it is
            // required in every request.
            if (string.IsNullOrEmpty(input.EProcurementProfileIdentifier))
            {
                lstRequiredArguments.Add("EProcurementProfileIdentifier");
            }
            // Every BuyerDossierData rule sits inside this block. When the object is absent, the
            // else branch records just "BuyerDossierData" and none of its fields are examined.
            if (input.BuyerDossierData != null)
            {
                // Reference, Name and OperationReference are each required on their own, so all
                // three names can be listed together.
                if (string.IsNullOrEmpty(input.BuyerDossierData.Reference))
                {
                    lstRequiredArguments.Add("BuyerDossierData.Reference");
                }
                if (string.IsNullOrEmpty(input.BuyerDossierData.Name))
                {
                    lstRequiredArguments.Add("BuyerDossierData.Name");
                }
                if (string.IsNullOrEmpty(input.BuyerDossierData.OperationReference))
                {
                    lstRequiredArguments.Add("BuyerDossierData.OperationReference");
                }
                // Category is optional, but once it is present both Code and Norm must be filled;
                // SupplementaryCategory below follows the same rule.
                if (input.BuyerDossierData.Category != null)
                {
                    if (string.IsNullOrEmpty(input.BuyerDossierData.Category.Code))
                    {
                        lstRequiredArguments.Add("BuyerDossierData.Category.Code");
                    }
                    if (string.IsNullOrEmpty(input.BuyerDossierData.Category.Norm))
                    {
                        lstRequiredArguments.Add("BuyerDossierData.Category.Norm");
                    }
                }
                if (input.BuyerDossierData.SupplementaryCategory != null)
                {
                    if (string.IsNullOrEmpty(input.BuyerDossierData.SupplementaryCategory.Code))
                    {
                        lstRequiredArguments.Add("BuyerDossierData.SupplementaryCategory.Code");
                    }
                    if (string.IsNullOrEmpty(input.BuyerDossierData.SupplementaryCategory.Norm))
                    {
                        lstRequiredArguments.Add("BuyerDossierData.SupplementaryCategory.Norm");
                    }
                }
                // Each additional categorization needs a MainCategory with Code and Norm, while
                // its SupplementaryCategory is optional but must be complete when given. Names go
                // through AddIfNew because several items can fail the same check.
                if (!input.BuyerDossierData.AdditionalCategory.IsNullOrEmpty())
                {
                    foreach (C.AdditionalCategorizationExternalIntegration item in input.BuyerDossierData.AdditionalCategory)
                    {
                        // A missing MainCategory records only the parent name. Its Code and Norm
                        // are read only when it exists, so one item never produces both kinds of
                        // message.
                        if (item.MainCategory == null)
                        {
                            lstRequiredArguments.AddIfNew("BuyerDossierData.AdditionalCategory.MainCategory");
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(item.MainCategory.Code))
                            {
                                lstRequiredArguments.AddIfNew("BuyerDossierData.AdditionalCategory.MainCategory.Code");
                            }
                            if (string.IsNullOrEmpty(item.MainCategory.Norm))
                            {
                                lstRequiredArguments.AddIfNew("BuyerDossierData.AdditionalCategory.MainCategory.Norm");
                            }
                        }
                        if (item.SupplementaryCategory != null)
                        {
                            if (string.IsNullOrEmpty(item.SupplementaryCategory.Code))
                            {
                                lstRequiredArguments.AddIfNew("BuyerDossierData.AdditionalCategory.SupplementaryCategory.Code");
                            }
                            if (string.IsNullOrEmpty(item.SupplementaryCategory.Norm))
                            {
                                lstRequiredArguments.AddIfNew("BuyerDossierData.AdditionalCategory.SupplementaryCategory.Norm");
                            }
                        }
                    }
                }
                // Only the first language with an empty Code is reported: the break ends the loop
                // after one Add, so later languages are not examined.
                if (!input.BuyerDossierData.Languages.IsNullOrEmpty())
                {
                    foreach (C.DossierLanguageExternalIntegration item in input.BuyerDossierData.Languages)
                    {
                        if (string.IsNullOrEmpty(item.Code))
                        {
                            lstRequiredArguments.Add("BuyerDossierData.Languages.Code");
                            break;
                        }
                    }
                }
                // SameAddressOfOperation is a nullable flag compared with != false, so both true
                // and null enter this block. Only an explicit false lets Location and
                // AdditionalContractLocations be supplied. Example: null together with a Location
                // adds "BuyerDossierData.Location" to the invalid list.
                if (input.BuyerDossierData.SameAddressOfOperation != false)
                {
                    if (input.BuyerDossierData.Location != null)
                    {
                        lstInvalidArguments.Add("BuyerDossierData.Location");
                    }

                    if (input.BuyerDossierData.AdditionalContractLocations.Count > 0)
                    {
                        lstInvalidArguments.Add("BuyerDossierData.AdditionalContractLocations");
                    }
                }

                // Location is checked here whether or not it was just marked invalid. If it is
                // both not allowed and incomplete, the required names win at the end and the
                // invalid one is not reported.
                if (input.BuyerDossierData.Location != null)
                {
                    if (string.IsNullOrEmpty(input.BuyerDossierData.Location.LocationCode))
                    {
                        lstRequiredArguments.Add("BuyerDossierData.Location.LocationCode");
                    }
                    if (string.IsNullOrEmpty(input.BuyerDossierData.Location.StreetAddress))
                    {
                        lstRequiredArguments.Add("BuyerDossierData.Location.StreetAddress");
                    }
                }

                // As with languages, only the first comment with an empty UserComment is recorded
                // before the loop breaks.
                if (!input.BuyerDossierData.UserInternalComments.IsNullOrEmpty())
                {
                    foreach (C.InternalCommentsExternalIntegration item in input.BuyerDossierData.UserInternalComments)
                    {
                        if (string.IsNullOrEmpty(item.UserComment))
                        {
                            lstRequiredArguments.Add("BuyerDossierData.UserInternalComments.UserComment");
                            break;
                        }
                    }
                }
            }
            else
            {
                lstRequiredArguments.Add("BuyerDossierData");
            }

            // ProcedureRequestData has no required check of its own. When it is null, none of the
            // rules below run, and the request can still pass if the dossier checks did.
            if (input.ProcedureRequestData != null)
            {
                if (input.ProcedureRequestData.Dates != null)
                {
                    // Dates is tested against null only, so an empty list loops zero times. Each
                    // date needs an identifier and a value, and the two checks are independent, so
                    // one date can add both names.
                    foreach (C.DateExternalIntegration item in input.ProcedureRequestData.Dates)
                    {
                        if (string.IsNullOrEmpty(item.DateUniqueIdentifier))
                        {
                            lstRequiredArguments.AddIfNew("ProcedureRequestData.Dates.DateUniqueIdentifier");
                        }
                        else
                        {
                            // Only dates that have an identifier reach the allowed-date check,
                            // because the switch there keys on that string.
                            this.ValidateIfDateIsAllowed(input, item, ref lstRequiredArguments, ref lstInvalidArguments);
                        }

                        if (!item.Value.HasValue)
                        {
                            lstRequiredArguments.AddIfNew("ProcedureRequestData.Dates.Value");
                        }
                    }
                }

                // DefineAdvancedSettings is compared with != true, so null counts as false. Unless
                // the flag is explicitly true, both decimal-place settings must be left out.
                if (input.ProcedureRequestData.DefineAdvancedSettings != true)
                {
                    if (input.ProcedureRequestData.IntermediumDecimalPlaces != null)
                    {
                        lstInvalidArguments.AddIfNew("ProcedureRequestData.IntermediumDecimalPlaces");
                    }

                    if (input.ProcedureRequestData.TotalsDecimalPlaces != null)
                    {
                        lstInvalidArguments.AddIfNew("ProcedureRequestData.TotalsDecimalPlaces");
                    }
                }

                // When price boundaries are set per lot, the procedure-level base price and its
                // VAT must be absent. The per-lot checks further down accept lot prices only in
                // this case.
                if (input.ProcedureRequestData.DefinePriceBoundariesPerLot == true)
                {
                    if (input.ProcedureRequestData.BasePrice != null)
                    {
                        lstInvalidArguments.AddIfNew("ProcedureRequestData.BasePrice");
                    }

                    if (input.ProcedureRequestData.BasePriceVAT != null)
                    {
                        lstInvalidArguments.AddIfNew("ProcedureRequestData.BasePriceVAT");
                    }
                }

                // When lots are defined, an empty or missing Lots list passes, and every lot that
                // is present needs a Name and a LotNumber.
                if (input.ProcedureRequestData.DefineLots == true)
                {
                    if (!input.ProcedureRequestData.Lots.IsNullOrEmpty())
                    {
                        foreach (C.LotExternalIntegration item in input.ProcedureRequestData.Lots)
                        {
                            if (string.IsNullOrEmpty(item.Name))
                            {
                                lstRequiredArguments.AddIfNew("ProcedureRequestData.Lots.Name");
                            }
                            if (!item.LotNumber.HasValue)
                            {
                                lstRequiredArguments.AddIfNew("ProcedureRequestData.Lots.LotNumber");
                            }

                            // Per-lot prices are allowed only when DefinePriceBoundariesPerLot is
                            // explicitly true, which mirrors the procedure-level rule above; null
                            // counts as not true.
                            if (input.ProcedureRequestData.DefinePriceBoundariesPerLot != true)
                            {
                                if (item.BasePrice != null)
                                {
                                    lstInvalidArguments.AddIfNew("ProcedureRequestData.Lots.BasePrice");
                                }
                                if (item.BasePriceVAT != null)
                                {
                                    lstInvalidArguments.AddIfNew("ProcedureRequestData.Lots.BasePriceVAT");
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Unless DefineLots is true, any lot is invalid, and so is asking for price
                    // boundaries per lot. Example: DefineLots false, DefinePriceBoundariesPerLot
                    // true and BasePrice 100 give the invalid list
                    // "ProcedureRequestData.BasePrice", then
                    // "ProcedureRequestData.DefinePriceBoundariesPerLot", because the block above
                    // has already run.
                    if (!input.ProcedureRequestData.Lots.IsNullOrEmpty())
                    {
                        lstInvalidArguments.Add("ProcedureRequestData.Lots");
                    }
                    if (input.ProcedureRequestData.DefinePriceBoundariesPerLot == true)
                    {
                        lstInvalidArguments.Add("ProcedureRequestData.DefinePriceBoundariesPerLot");
                    }
                }

                // Unless other documents are explicitly required, the list of other documents must
                // be empty; a null OtherDocumentsRequired counts as not required.
                if (input.ProcedureRequestData.OtherDocumentsRequired != true)
                {
                    if (input.ProcedureRequestData.OtherDocumentsList.Count > 0)
                    {
                        lstInvalidArguments.AddIfNew("ProcedureRequestData.OtherDocumentsList");
                    }
                }

                // Each questionnaire is checked for a field that must stay empty, and each of its
                // questions for a type, its price-list setting, an empty Answer and the rules on
                // its lines.
                if (!input.ProcedureRequestData.Questionnaires.IsNullOrEmpty())
                {
                    foreach (var item in input.ProcedureRequestData.Questionnaires)
                    {
                        // SobreDescription must be empty on every questionnaire. The name is
                        // added once however many questionnaires carry one.
                        if (!string.IsNullOrEmpty(item.SobreDescription))
                        {
                            lstInvalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.SobreDescription");
                        }

                        if (!item.Questions.IsNullOrEmpty())
                        {
                            foreach (var q in item.Questions)
                            {
                                // A question without a type is recorded as required, and the type
                                // check that follows then does nothing for it.
                                if (!q.QuestionType.HasValue)
                                {
                                    lstRequiredArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.QuestionType");
                                }

                                // Only a PriceList question needs PriceListScreenConfiguration;
                                // questions of other types are not checked further here.
                                if (q.QuestionType.HasValue)
                                {
                                    if (q.QuestionType.Value == C.QuestionTypeExternalIntegrationEnum.PriceList)
                                    {
                                        if (!q.PriceListScreenConfiguration.HasValue)
                                        {
                                            lstRequiredArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.PriceListScreenConfiguration");
                                        }
                                    }
                                }

                                // Any question that carries an Answer makes the request invalid.
                                if (!string.IsNullOrEmpty(q.Answer))
                                {
                                    lstInvalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Answer");
                                }

                                if (!q.Lines.IsNullOrEmpty())
                                {
                                    // Top-level lines are passed with a null parent, so the parent
                                    // LineType rule in ValidateLines applies only to nested lines.
                                    // Both lists go by ref and collect names from every depth.
                                    this.ValidateLines(q.Lines, null, ref lstRequiredArguments, ref lstInvalidArguments);
                                }
                            }
                        }
                    }
                }

                // Unless samples are explicitly required, the sample notes and the time of
                // submission must both be absent.
                if (input.ProcedureRequestData.RequireSubmissionOfSamples != true)
                {
                    if (input.ProcedureRequestData.SampleSubmissionNotes != null)
                    {
                        lstInvalidArguments.AddIfNew("ProcedureRequestData.SampleSubmissionNotes");
                    }

                    if (input.ProcedureRequestData.WhenWillSampleSubmissionBeRequired != null)
                    {
                        lstInvalidArguments.AddIfNew("ProcedureRequestData.WhenWillSampleSubmissionBeRequired");
                    }
                }

                // InvitationConfiguration itself is optional. When it is present, each invitation
                // needs a VAT and a country, and each category needs a Code and a Norm.
                if (input.ProcedureRequestData.InvitationConfiguration != null)
                {
                    if (!input.ProcedureRequestData.InvitationConfiguration.Invitation.IsNullOrEmpty())
                    {
                        foreach (var item in input.ProcedureRequestData.InvitationConfiguration.Invitation)
                        {
                            if (string.IsNullOrEmpty(item.InvitedPartyVAT))
                            {
                                lstRequiredArguments.AddIfNew("ProcedureRequestData.InvitationConfiguration.Invitation.InvitedPartyVAT");
                            }
                            if (string.IsNullOrEmpty(item.InvitedPartyCountry))
                            {
                                lstRequiredArguments.AddIfNew("ProcedureRequestData.InvitationConfiguration.Invitation.InvitedPartyCountry");
                            }
                        }
                    }

                    if (!input.ProcedureRequestData.InvitationConfiguration.InvitationCategories.IsNullOrEmpty())
                    {
                        foreach (var item in input.ProcedureRequestData.InvitationConfiguration.InvitationCategories)
                        {
                            if (string.IsNullOrEmpty(item.Code))
                            {
                                lstRequiredArguments.AddIfNew("ProcedureRequestData.InvitationConfiguration.InvitationCategories.Code");
                            }
                            if (string.IsNullOrEmpty(item.Norm))
                            {
                                lstRequiredArguments.AddIfNew("ProcedureRequestData.InvitationConfiguration.InvitationCategories.Norm");
                            }
                        }
                    }
                }
            }

            // Required names take precedence. When both lists have entries, only
            // RequiredInformationMissing is returned and the invalid names are dropped. Example: a
            // missing EProcurementProfileIdentifier plus a complete Location sent with
            // SameAddressOfOperation true returns only the required error, listing
            // "EProcurementProfileIdentifier".
            if (lstRequiredArguments.Count > 0)
            {
                result.Success = false;
                result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing, lstRequiredArguments);
            }
            else if (lstInvalidArguments.Count > 0)
            {
                // Reached only when nothing required is missing, so supplying the missing fields
                // can reveal invalid ones on the next call.
                result.Success = false;
                result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.InvalidArgument, lstInvalidArguments);
            }

            return result;
        }

        /// <summary>
        /// Validates if date is allowed.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="date">The date.</param>
        /// <param name="requiredArguments">The required arguments.</param>
        /// <param name="invalidArguments">The invalid arguments.</param>
        private void ValidateIfDateIsAllowed(C.BusinessTransactions.CreateProcedureBusinessTransactionInput input, C.DateExternalIntegration date, ref List<string> requiredArguments, ref List<string> invalidArguments)
        {
            // The switch compares the identifier by exact, case-sensitive string match. Any
            // identifier other than the ones listed is accepted here without a check.
            switch (date.DateUniqueIdentifier)
            {
                case "DueDateForVisits":
                    // Visit due dates need AllowVisitsToThePlaceOfWork to be explicitly true; null
                    // or false makes the date invalid. The only caller runs inside
                    // CreateProcedure's ProcedureRequestData != null block, so that object is
                    // present here.
                    if (input.ProcedureRequestData.AllowVisitsToThePlaceOfWork != true)
                    {
                        // The identifier is written into the name, giving
                        // "ProcedureRequestData.Dates.DateUniqueIdentifier (DueDateForVisits)", so
                        // the caller sees which date was refused.
                        invalidArguments.AddIfNew(string.Format("ProcedureRequestData.Dates.DateUniqueIdentifier ({0})", date.DateUniqueIdentifier));
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Gets the offers.
        /// </summary>
        /// <param name="internalData">The internal data.</param>
        /// <returns></returns>
        private IModuleValidatorResult GetOffers(string internalData)
        {
            // As in every operation method, Success starts true and is cleared only by a failed
            // check.
            IModuleValidatorResult result = new ValidatorResult();
            result.Success = true;

            XmlSerializer deserializer = NextSerializerHelper.Instance.Get(typeof(C.BusinessTransactions.GetOffersBusinessTransactionInput));

            C.BusinessTransactions.GetOffersBusinessTransactionInput input;
            using (TextReader reader = new StringReader(internalData))
            {
                input = (C.BusinessTransactions.GetOffersBusinessTransactionInput)deserializer.Deserialize(reader);
            }

            // There is a single required identifier. When it is missing, the result carries that
            // one name under RequiredInformationMissing.
            if (string.IsNullOrEmpty(input.ProcedureRequestUniqueIdentifier))
            {
                result.Success = false;
                result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing, "ProcedureRequestUniqueIdentifier");
            }

            return result;
        }

        /// <summary>
        /// Gets the offer detail.
        /// </summary>
        /// <param name="internalData">The internal data.</param>
        /// <returns></returns>
        private IModuleValidatorResult GetOfferDetail(string internalData)
        {
            IModuleValidatorResult result = new ValidatorResult();
            result.Success = true;

            XmlSerializer deserializer = NextSerializerHelper.Instance.Get(typeof(C.BusinessTransactions.GetOfferDetailBusinessTransactionInput));

            C.BusinessTransactions.GetOfferDetailBusinessTransactionInput input;
            using (TextReader reader = new StringReader(internalData))
            {
                input = (C.BusinessTransactions.GetOfferDetailBusinessTransactionInput)deserializer.Deserialize(reader);
            }

            // The result is RequiredInformationMissing with the single name
            // "ReplyAnalysisUniqueIdentifier".
            if (string.IsNullOrEmpty(input.ReplyAnalysisUniqueIdentifier))
            {
                result.Success = false;
                // The ErrorResult is created with only the code, and the field name is appended
                // afterwards with AddErrorMessage.
                result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing);

                if (string.IsNullOrEmpty(input.ReplyAnalysisUniqueIdentifier))
                {
                    result.ErrorMessagesConnect.AddErrorMessage("ReplyAnalysisUniqueIdentifier");
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the procedure inbox details.
        /// </summary>
        /// <param name="internalData">The internal data.</param>
        /// <returns></returns>
        private IModuleValidatorResult GetProcedureInboxDetails(string internalData)
        {
            IModuleValidatorResult result = new ValidatorResult();
            result.Success = true;

            XmlSerializer deserializer = NextSerializerHelper.Instance.Get(typeof(C.BusinessTransactions.GetProcedureInboxDetailsBusinessTransactionInput));

            C.BusinessTransactions.GetProcedureInboxDetailsBusinessTransactionInput input;
            using (TextReader reader = new StringReader(internalData))
            {
                input = (C.BusinessTransactions.GetProcedureInboxDetailsBusinessTransactionInput)deserializer.Deserialize(reader);
            }

            // The same rule as in GetOffers: one required identifier, reported by name when it is
            // empty.
            if (string.IsNullOrEmpty(input.ProcedureRequestUniqueIdentifier))
            {
                result.Success = false;
                result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing, "ProcedureRequestUniqueIdentifier");
            }

            return result;
        }

        /// <summary>
        /// Gets the procedure request information.
        /// </summary>
        /// <param name="internalData">The internal data.</param>
        /// <returns></returns>
        private IModuleValidatorResult GetProcedureRequestInfo(string internalData)
        {
            IModuleValidatorResult result = new ValidatorResult();
            result.Success = true;

            XmlSerializer deserializer = NextSerializerHelper.Instance.Get(typeof(C.BusinessTransactions.GetProcedureRequestInfoBusinessTransactionInput));

            C.BusinessTransactions.GetProcedureRequestInfoBusinessTransactionInput input;
            using (TextReader reader = new StringReader(internalData))
            {
                input = (C.BusinessTransactions.GetProcedureRequestInfoBusinessTransactionInput)deserializer.Deserialize(reader);
            }

            // The || short-circuits, so a missing search object is also reported as "ProcedureId",
            // and ProcedureId is not read.
            if (input.ProcedureRequestSearchObject == null || input.ProcedureRequestSearchObject.ProcedureId == null)
            {
                result.Success = false;
                result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing, "ProcedureId");
            }

            return result;
        }

        /// <summary>
        /// Gets the procedure requests information.
        /// </summary>
        /// <param name="internalData">The internal data.</param>
        /// <returns></returns>
        private IModuleValidatorResult GetProcedureRequestsInfo(string internalData)
        {
            IModuleValidatorResult result = new ValidatorResult();
            result.Success = true;

            XmlSerializer deserializer = NextSerializerHelper.Instance.Get(typeof(C.BusinessTransactions.GetProcedureRequestsInfoBusinessTransactionInput));

            C.BusinessTransactions.GetProcedureRequestsInfoBusinessTransactionInput input;
            using (TextReader reader = new StringReader(internalData))
            {
                input = (C.BusinessTransactions.GetProcedureRequestsInfoBusinessTransactionInput)deserializer.Deserialize(reader);
            }

            // All three fields are required. The outer test decides failure and the inner tests
            // name every missing field. Example: a company code with only FromDate set returns
            // RequiredInformationMissing naming just "UntilDate".
            if (string.IsNullOrEmpty(input.CompanyPCICode) ||
                !input.FromDate.HasValue ||
                !input.UntilDate.HasValue)
            {
                result.Success = false;
                result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing);

                if (string.IsNullOrEmpty(input.CompanyPCICode))
                {
                    result.ErrorMessagesConnect.AddErrorMessage("CompanyPCICode");
                }

                if (!input.FromDate.HasValue)
                {
                    result.ErrorMessagesConnect.AddErrorMessage("FromDate");
                }

                if (!input.UntilDate.HasValue)
                {
                    result.ErrorMessagesConnect.AddErrorMessage("UntilDate");
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the state of the procedure.
        /// </summary>
        /// <param name="internalData">The internal data.</param>
        /// <returns></returns>
        private IModuleValidatorResult GetProcedureState(string internalData)
        {
            IModuleValidatorResult result = new ValidatorResult();
            result.Success = true;

            XmlSerializer deserializer = NextSerializerHelper.Instance.Get(typeof(C.BusinessTransactions.GetProcedureStateBusinessTransactionInput));

            C.BusinessTransactions.GetProcedureStateBusinessTransactionInput input;
            using (TextReader reader = new StringReader(internalData))
            {
                input = (C.BusinessTransactions.GetProcedureStateBusinessTransactionInput)deserializer.Deserialize(reader);
            }

            // Four mutually exclusive modes are chosen in order: a Reference lookup, an ObjectType
            // search, a paged date search, and otherwise a rejection. Only the first matching
            // branch runs, so later rules never apply to a request that has a Reference.
            if (!string.IsNullOrEmpty(input.Reference))
            {
                // A Reference must stand alone, and every other filter present is named under
                // InvalidInformation. Example: Reference "R1" with State and PageFrom set gives
                // InvalidInformation listing "State", then "PageFrom".
                if (input.ObjectType != null ||
                    input.State != null ||
                    input.DateFrom != null ||
                    input.DateTo != null ||
                    input.PageTo != null ||
                    input.PageFrom != null)
                {
                    result.Success = false;
                    result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.InvalidInformation);

                    if (input.ObjectType != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("ObjectType");
                    }

                    if (input.State != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("State");
                    }

                    if (input.DateFrom != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("DateFrom");
                    }

                    if (input.DateTo != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("DateTo");
                    }

                    if (input.PageTo != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("PageTo");
                    }

                    if (input.PageFrom != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("PageFrom");
                    }
                }
            }
            else if (input.ObjectType.HasValue)
            {
                // These are reported as RequiredInformationMissing, the same as the missing fields
                // further down.
                if (input.DateFrom == null ||
                    input.DateTo == null ||
                    input.PageFrom == null ||
                    input.PageTo == null)
                {
                    // With an ObjectType, all four of DateFrom, DateTo, PageFrom and PageTo must
                    // be given, and State is not checked at all. Example: an ObjectType with only
                    // DateTo and PageFrom lists "DateFrom", then "PageTo".
                    result.Success = false;
                    result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing);

                    if (input.DateFrom == null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("DateFrom");
                    }

                    if (input.DateTo == null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("DateTo");
                    }

                    if (input.PageFrom == null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("PageFrom");
                    }

                    if (input.PageTo == null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("PageTo");
                    }
                }
            }
            else if (input.DateFrom != null ||
                     input.DateTo != null ||
                     input.PageFrom != null ||
                     input.PageTo != null)
            {
                // With no Reference or ObjectType, giving any date or page field starts a date
                // search in which State may not appear. A State makes the result
                // InvalidInformation naming only "State", even if some of the four fields are also
                // missing.
                if (input.State != null)
                {
                    result.Success = false;
                    result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.InvalidInformation, "State");
                }
                else if (input.DateFrom == null ||
                    input.DateTo == null ||
                    input.PageFrom == null ||
                    input.PageTo == null)
                {
                    // Otherwise all four fields become mandatory, and the missing ones are named
                    // in the order DateFrom, DateTo, PageFrom, PageTo.
                    result.Success = false;
                    result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing);

                    if (input.DateFrom == null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("DateFrom");
                    }

                    if (input.DateTo == null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("DateTo");
                    }

                    if (input.PageFrom == null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("PageFrom");
                    }

                    if (input.PageTo == null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("PageTo");
                    }
                }
            }
            else
            {
                // With no Reference, no ObjectType and no date or page field, there is nothing to
                // search by. The request fails with InvalidArgumentCombination and no field names,
                // even when State alone was given.
                result.Success = false;
                result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.InvalidArgumentCombination);
            }

            return result;
        }

        /// <summary>
        /// Gets the messages.
        /// </summary>
        /// <param name="internalData">The internal data.</param>
        /// <returns></returns>
        private IModuleValidatorResult GetMessages(string internalData)
        {
            IModuleValidatorResult result = new ValidatorResult();
            result.Success = true;

            XmlSerializer deserializer = NextSerializerHelper.Instance.Get(typeof(C.BusinessTransactions.GetMessagesBusinessTransactionInput));

            C.BusinessTransactions.GetMessagesBusinessTransactionInput input;
            using (TextReader reader = new StringReader(internalData))
            {
                input = (C.BusinessTransactions.GetMessagesBusinessTransactionInput)deserializer.Deserialize(reader);
            }

            // Checks stop at the first failure: a missing GetMessagesObject hides the reference
            // check, and a missing ProcedureReference hides the page checks.
            if (input.GetMessagesObject == null)
            {
                result.Success = false;
                result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing, "GetMessagesObject");
            }
            else if (string.IsNullOrEmpty(input.GetMessagesObject.ProcedureReference))
            {
                result.Success = false;
                result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing, "ProcedureReference");
            }
            else if (input.GetMessagesObject.PageFrom == null ||
                     input.GetMessagesObject.PageTo == null)
            {
                // Both page bounds are required and each missing one is named, so a request with
                // neither gets "PageFrom" and "PageTo".
                result.Success = false;
                result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing);
                
                if (input.GetMessagesObject.PageFrom == null)
                {
                    result.ErrorMessagesConnect.AddErrorMessage("PageFrom");
                }

                if (input.GetMessagesObject.PageTo == null)
                {
                    result.ErrorMessagesConnect.AddErrorMessage("PageTo");
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the procurement contracts.
        /// </summary>
        /// <param name="internalData">The internal data.</param>
        /// <returns></returns>
        private IModuleValidatorResult GetProcurementContracts(string internalData)
        {
            IModuleValidatorResult result = new ValidatorResult();
            result.Success = true;

            XmlSerializer deserializer = NextSerializerHelper.Instance.Get(typeof(C.BusinessTransactions.GetProcurementContractsBusinessTransactionInput));

            C.BusinessTransactions.GetProcurementContractsBusinessTransactionInput input;
            using (TextReader reader = new StringReader(internalData))
            {
                input = (C.BusinessTransactions.GetProcurementContractsBusinessTransactionInput)deserializer.Deserialize(reader);
            }

            // The wrapper object is required. After that, a UniqueIdentifier lookup, a PPI lookup
            // with paging and a date search with paging are told apart by which fields are filled.
            if (input.GetProcurementContractsObject == null)
            {
                result.Success = false;
                result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing, "GetProcurementContractsObject");
            }
            else if (!string.IsNullOrEmpty(input.GetProcurementContractsObject.UniqueIdentifier))
            {
                // A UniqueIdentifier must be the only filter; PPI, either date and either page
                // bound are each named under InvalidInformation.
                if (!string.IsNullOrEmpty(input.GetProcurementContractsObject.PPI) ||
                    input.GetProcurementContractsObject.DateFrom != null ||
                    input.GetProcurementContractsObject.DateTo != null ||
                    input.GetProcurementContractsObject.PageFrom != null ||
                    input.GetProcurementContractsObject.PageTo != null)
                {
                    result.Success = false;
                    result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.InvalidInformation);

                    if (!string.IsNullOrEmpty(input.GetProcurementContractsObject.PPI))
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("PPI");
                    }

                    if (input.GetProcurementContractsObject.DateFrom != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("DateFrom");
                    }

                    if (input.GetProcurementContractsObject.DateTo != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("DateTo");
                    }

                    if (input.GetProcurementContractsObject.PageFrom != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("PageFrom");
                    }

                    if (input.GetProcurementContractsObject.PageTo != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("PageTo");
                    }
                }
            }
            else if (!string.IsNullOrEmpty(input.GetProcurementContractsObject.PPI))
            {
                // With a PPI, dates are not allowed but both page bounds are required. The invalid
                // check runs first, so a PPI request with a DateFrom and no paging reports only
                // "DateFrom".
                if (!string.IsNullOrEmpty(input.GetProcurementContractsObject.UniqueIdentifier) ||
                    input.GetProcurementContractsObject.DateFrom != null ||
                    input.GetProcurementContractsObject.DateTo != null)
                {
                    result.Success = false;
                    result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.InvalidInformation);

                    if (!string.IsNullOrEmpty(input.GetProcurementContractsObject.UniqueIdentifier))
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("UniqueIdentifier");
                    }

                    if (input.GetProcurementContractsObject.DateFrom != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("DateFrom");
                    }

                    if (input.GetProcurementContractsObject.DateTo != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("DateTo");
                    }
                }
                else if (input.GetProcurementContractsObject.PageFrom == null ||
                         input.GetProcurementContractsObject.PageTo == null)
                {
                    result.Success = false;
                    result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing);

                    if (input.GetProcurementContractsObject.PageFrom == null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("PageFrom");
                    }

                    if (input.GetProcurementContractsObject.PageTo == null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("PageTo");
                    }
                }
            }
            else
            {
                // With no identifier or PPI, any date or page field makes all four mandatory.
                // Example: a request with only DateFrom and PageFrom returns
                // RequiredInformationMissing naming "DateTo" and "PageTo".
                if (input.GetProcurementContractsObject.DateFrom != null ||
                    input.GetProcurementContractsObject.DateTo != null ||
                    input.GetProcurementContractsObject.PageFrom != null ||
                    input.GetProcurementContractsObject.PageTo != null)
                {
                    if (input.GetProcurementContractsObject.DateFrom == null ||
                        input.GetProcurementContractsObject.DateTo == null ||
                        input.GetProcurementContractsObject.PageFrom == null ||
                        input.GetProcurementContractsObject.PageTo == null)
                    {
                        result.Success = false;
                        result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing);

                        if (input.GetProcurementContractsObject.DateFrom == null)
                        {
                            result.ErrorMessagesConnect.AddErrorMessage("DateFrom");
                        }

                        if (input.GetProcurementContractsObject.DateTo == null)
                        {
                            result.ErrorMessagesConnect.AddErrorMessage("DateTo");
                        }

                        if (input.GetProcurementContractsObject.PageFrom == null)
                        {
                            result.ErrorMessagesConnect.AddErrorMessage("PageFrom");
                        }

                        if (input.GetProcurementContractsObject.PageTo == null)
                        {
                            result.ErrorMessagesConnect.AddErrorMessage("PageTo");
                        }
                    }
                }
                else
                {
                    // An object with none of the search fields fails as
                    // InvalidArgumentCombination, without field names.
                    result.Success = false;
                    result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.InvalidArgumentCombination);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the awards.
        /// </summary>
        /// <param name="internalData">The internal data.</param>
        /// <returns></returns>
        private IModuleValidatorResult GetAwards(string internalData)
        {
            IModuleValidatorResult result = new ValidatorResult();
            result.Success = true;

            XmlSerializer deserializer = NextSerializerHelper.Instance.Get(typeof(C.BusinessTransactions.GetAwardsBusinessTransactionInput));

            C.BusinessTransactions.GetAwardsBusinessTransactionInput input;
            using (TextReader reader = new StringReader(internalData))
            {
                input = (C.BusinessTransactions.GetAwardsBusinessTransactionInput)deserializer.Deserialize(reader);
            }

            // Follows the same structure as GetProcurementContracts, with AwardUniqueIdentifier
            // and BuyerDossierPPI taking the places of the identifier and PPI.
            if (input.GetAwardsObject == null)
            {
                result.Success = false;
                result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing, "GetAwardsObject");
            }
            else if (!string.IsNullOrEmpty(input.GetAwardsObject.AwardUniqueIdentifier))
            {
                // AwardUniqueIdentifier must stand alone. BuyerDossierPPI, the page bounds and the
                // dates are each named as InvalidInformation, in that order.
                if (!string.IsNullOrEmpty(input.GetAwardsObject.BuyerDossierPPI) ||
                    input.GetAwardsObject.PageFrom != null ||
                    input.GetAwardsObject.PageTo != null ||
                    input.GetAwardsObject.DateFrom != null ||
                    input.GetAwardsObject.DateTo != null)
                {
                    result.Success = false;
                    result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.InvalidInformation);

                    if (!string.IsNullOrEmpty(input.GetAwardsObject.BuyerDossierPPI))
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("BuyerDossierPPI");
                    }

                    if (input.GetAwardsObject.PageFrom != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("PageFrom");
                    }

                    if (input.GetAwardsObject.PageTo != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("PageTo");
                    }

                    if (input.GetAwardsObject.DateFrom != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("DateFrom");
                    }

                    if (input.GetAwardsObject.DateTo != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("DateTo");
                    }
                }
            }
            else if (!string.IsNullOrEmpty(input.GetAwardsObject.BuyerDossierPPI))
            {
                // A BuyerDossierPPI search forbids dates and needs both page bounds. The date
                // check runs first, so paging is examined only once no date is given.
                if (input.GetAwardsObject.DateFrom != null ||
                    input.GetAwardsObject.DateTo != null)
                {
                    result.Success = false;
                    result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.InvalidInformation);

                    if (input.GetAwardsObject.DateFrom != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("DateFrom");
                    }

                    if (input.GetAwardsObject.DateTo != null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("DateTo");
                    }
                }
                else if (input.GetAwardsObject.PageFrom == null ||
                         input.GetAwardsObject.PageTo == null)
                {
                    result.Success = false;
                    result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing);

                    if (input.GetAwardsObject.PageFrom == null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("PageFrom");
                    }

                    if (input.GetAwardsObject.PageTo == null)
                    {
                        result.ErrorMessagesConnect.AddErrorMessage("PageTo");
                    }
                }
            }
            else
            {
                // With no award identifier or PPI, any of the four fields starts a date search
                // that needs all four.
                if (input.GetAwardsObject.DateFrom != null ||
                    input.GetAwardsObject.DateTo != null ||
                    input.GetAwardsObject.PageFrom != null ||
                    input.GetAwardsObject.PageTo != null)
                {
                    if (input.GetAwardsObject.DateFrom == null ||
                        input.GetAwardsObject.DateTo == null ||
                        input.GetAwardsObject.PageFrom == null ||
                        input.GetAwardsObject.PageTo == null)
                    {
                        result.Success = false;
                        result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing);

                        // Missing names are added pages first, then dates: "PageFrom", "PageTo",
                        // "DateFrom", "DateTo". GetProcurementContracts uses the date-first order.
                        if (input.GetAwardsObject.PageFrom == null)
                        {
                            result.ErrorMessagesConnect.AddErrorMessage("PageFrom");
                        }

                        if (input.GetAwardsObject.PageTo == null)
                        {
                            result.ErrorMessagesConnect.AddErrorMessage("PageTo");
                        }

                        if (input.GetAwardsObject.DateFrom == null)
                        {
                            result.ErrorMessagesConnect.AddErrorMessage("DateFrom");
                        }

                        if (input.GetAwardsObject.DateTo == null)
                        {
                            result.ErrorMessagesConnect.AddErrorMessage("DateTo");
                        }
                    }
                }
                else
                {
                    // An award object with none of the search fields is rejected as
                    // InvalidArgumentCombination.
                    result.Success = false;
                    result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.InvalidArgumentCombination);
                }
            }

            return result;
        }

        /// <summary>
        /// Downloads the document.
        /// </summary>
        /// <param name="internalData">The internal data.</param>
        /// <returns></returns>
        private IModuleValidatorResult DownloadDocument(string internalData)
        {
            IModuleValidatorResult result = new ValidatorResult();
            result.Success = true;

            XmlSerializer deserializer = NextSerializerHelper.Instance.Get(typeof(DownloadDocumentBusinessTransactionInput));

            DownloadDocumentBusinessTransactionInput input;
            using (TextReader reader = new StringReader(internalData))
            {
                input = (DownloadDocumentBusinessTransactionInput)deserializer.Deserialize(reader);
            }

            // Only the document identifier is checked, and it is reported by name when empty.
            if (string.IsNullOrEmpty(input.DocumentUniqueIdentifier))
            {
                result.Success = false;
                result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing, "DocumentUniqueIdentifier");
            }

            return result;
        }

        /// <summary>
        /// Downloads the signature.
        /// </summary>
        /// <param name="internalData">The internal data.</param>
        /// <returns></returns>
        private IModuleValidatorResult DownloadSignature(string internalData)
        {
            IModuleValidatorResult result = new ValidatorResult();
            result.Success = true;

            XmlSerializer deserializer = NextSerializerHelper.Instance.Get(typeof(DownloadSignatureBusinessTransactionInput));

            DownloadSignatureBusinessTransactionInput input;
            using (TextReader reader = new StringReader(internalData))
            {
                input = (DownloadSignatureBusinessTransactionInput)deserializer.Deserialize(reader);
            }

            // Only the signature identifier is checked, and it is reported by name when empty.
            if (string.IsNullOrEmpty(input.SignatureUniqueIdentifier))
            {
                result.Success = false;
                result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing, "SignatureUniqueIdentifier");
            }

            return result;
        }

        /// <summary>
        /// Uploads the document.
        /// </summary>
        /// <param name="internalData">The internal data.</param>
        /// <returns></returns>
        private IModuleValidatorResult UploadDocument(string internalData)
        {
            IModuleValidatorResult result = new ValidatorResult();
            result.Success = true;

            XmlSerializer deserializer = NextSerializerHelper.Instance.Get(typeof(UploadDocumentBusinessTransactionInput));

            UploadDocumentBusinessTransactionInput input;
            using (TextReader reader = new StringReader(internalData))
            {
                input = (UploadDocumentBusinessTransactionInput)deserializer.Deserialize(reader);
            }

            // Both lists are turned into errors independently further down, not with the either-or
            // step used in CreateProcedure.
            List<string> lstRequiredArguments = new List<string>();
            List<string> lstInvalidArguments = new List<string>();

            // UploadDocumentChoice and Length are nullable, so HasValue tells an omitted element
            // from a supplied one; a Length of 0 passes this check.
            if (!input.UploadDocumentChoice.HasValue)
            {
                lstRequiredArguments.Add("UploadDocumentChoice");
            }
            if (string.IsNullOrEmpty(input.Reference))
            {
                lstRequiredArguments.Add("Reference");
            }
            if (string.IsNullOrEmpty(input.FileName))
            {
                lstRequiredArguments.Add("FileName");
            }
            if (!input.Length.HasValue)
            {
                lstRequiredArguments.Add("Length");
            }
            // Paid and public exclude each other. When both are explicitly true, one combined
            // name, "IsPaid or IsPublic", is added; null on either side passes.
            if (input.IsPaid == true)
            {
                if (input.IsPublic == true)
                {
                    lstInvalidArguments.Add("IsPaid or IsPublic");
                }
            }

            if (lstRequiredArguments.Count > 0)
            {
                result.Success = false;
                result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.RequiredInformationMissing, lstRequiredArguments);
            }

            // This check runs after the required one and assigns a new ErrorResult, so when both
            // lists have entries the caller receives only InvalidArgument. Example: no FileName
            // plus IsPaid and IsPublic both true returns InvalidArgument listing "IsPaid or
            // IsPublic".
            if (lstInvalidArguments.Count > 0)
            {
                result.Success = false;
                result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.InvalidArgument, lstInvalidArguments);
            }

            return result;
        }

        /// <summary>
        /// Validates the lines.
        /// </summary>
        /// <param name="lines">The lines.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="requiredArguments">The required arguments.</param>
        /// <param name="invalidArguments">The invalid arguments.</param>
        private void ValidateLines(EntityList<C.LineQuestionExternalIntegration> lines, C.LineQuestionExternalIntegration parent, ref List<string> requiredArguments, ref List<string> invalidArguments)
        {
            // Walks a tree of question lines depth first. A non-null parent means these lines are
            // children, and a parent may have children only when its LineType is Price; otherwise
            // LineType is named invalid, once per call.
            if (parent != null)
            {
                // A null LineType also fails the comparison with Price. A parent with no type and
                // with children therefore gets the required LineType name from its own visit and
                // the invalid one here.
                if (parent.LineType != C.LineTypesEnum.Price || !parent.LineType.HasValue)
                {
                    invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.LineType");
                }
            }

            // Every line at every depth is checked the same way and recorded under the same flat
            // path, so the names don't tell nesting levels apart.
            foreach (C.LineQuestionExternalIntegration item in lines)
            {
                if (!item.LineType.HasValue)
                {
                    requiredArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.LineType");
                }
                // The total fields must be empty on every line, whatever its type.
                if (item.ReplyPriceTotal != null)
                {
                    invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.ReplyPriceTotal");
                }
                if (item.TotalPriceVAT != null)
                {
                    invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.TotalPriceVAT");
                }
                if (item.CeilingPriceTotal != null)
                {
                    invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.CeilingPriceTotal");
                }
                if (item.CostPriceTotal != null)
                {
                    invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.CostPriceTotal");
                }
                if (item.SalesPriceTotal != null)
                {
                    invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.SalesPriceTotal");
                }
                if (item.TotalLowestPrice != null)
                {
                    invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.TotalLowestPrice");
                }

                // On a Price line, the reference, unit, lead time, quantity, price, discount and
                // VAT fields listed here must all be empty. A null LineType compares unequal, so
                // untyped lines and lines of other types skip this block.
                if (item.LineType == C.LineTypesEnum.Price)
                {
                    if (!string.IsNullOrEmpty(item.RequestInternalReference))
                    {
                        invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.RequestInternalReference");
                    }
                    if (!string.IsNullOrEmpty(item.Unit))
                    {
                        invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.Unit");
                    }
                    if (item.LeadTime != null)
                    {
                        invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.LeadTime");
                    }
                    if (item.Quantity != null)
                    {
                        invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.Quantity");
                    }
                    if (item.CeilingPrice != null)
                    {
                        invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.CeilingPrice");
                    }
                    if (item.MinimumBid != null)
                    {
                        invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.MinimumBid");
                    }
                    if (item.MinimumBidPerc != null)
                    {
                        invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.MinimumBidPerc");
                    }
                    if (item.CostPrice != null)
                    {
                        invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.CostPrice");
                    }
                    if (item.SalesPrice != null)
                    {
                        invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.SalesPrice");
                    }
                    if (!string.IsNullOrEmpty(item.ReplyInternalReference))
                    {
                        invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.ReplyInternalReference");
                    }
                    if (item.LineDiscountPercentage != null)
                    {
                        invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.LineDiscountPercentage");
                    }
                    if (item.ReplyPrice != null)
                    {
                        invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.ReplyPrice");
                    }
                    if (item.VAT != null)
                    {
                        invalidArguments.AddIfNew("ProcedureRequestData.Questionnaires.Questions.Lines.VAT");
                    }
                }

                // The recursion passes the current line as parent, so its own LineType decides
                // whether its children are allowed. The depth follows the nesting in the XML, and
                // no limit is set here.
                if (!item.Lines.IsNullOrEmpty())
                {
                    this.ValidateLines(item.Lines, item, ref requiredArguments, ref invalidArguments);
                }
            }
        }
    }
}
