namespace AlneDex.ExternalIntegration.Entities.ConnectFiles.BusinessTransactions
{
    /// <summary>
    /// The request of DownloadDocument.
    /// </summary>
    public class DownloadDocumentBusinessTransactionInput
    {
        public string DocumentUniqueIdentifier { get; set; }
    }

    /// <summary>
    /// The request of DownloadSignature.
    /// </summary>
    public class DownloadSignatureBusinessTransactionInput
    {
        public string SignatureUniqueIdentifier { get; set; }
    }

    /// <summary>
    /// The request of UploadDocument.
    /// </summary>
    public class UploadDocumentBusinessTransactionInput
    {
        public int? UploadDocumentChoice { get; set; }

        public string Reference { get; set; }

        public string FileName { get; set; }

        public long? Length { get; set; }

        public bool? IsPaid { get; set; }

        public bool? IsPublic { get; set; }
    }
}
