namespace MelroRel.TelroNorService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://telronor.pl/GM24IntegrationService", ConfigurationName="TelroNorService.IGM24IntegrationService")]
    public interface IGM24IntegrationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/Generate", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GenerateResponse")]
        string Generate(string login, string password, string templateName, string folderName, string xml, bool encrypt);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/Generate", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GenerateResponse")]
        System.Threading.Tasks.Task<string> GenerateAsync(string login, string password, string templateName, string folderName, string xml, bool encrypt);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/Send", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/SendResponse")]
        string Send(string login, string password, string folderName, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate, bool sendXml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/Send", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/SendResponse")]
        System.Threading.Tasks.Task<string> SendAsync(string login, string password, string folderName, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate, bool sendXml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GenerateAndSend", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GenerateAndSendResponse")]
        string GenerateAndSend(string login, string password, string templateName, string folderName, string xml, bool encrypt, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate, bool sendXml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GenerateAndSend", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GenerateAndSendResponse")]
        System.Threading.Tasks.Task<string> GenerateAndSendAsync(string login, string password, string templateName, string folderName, string xml, bool encrypt, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate, bool sendXml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ImportDocument", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ImportDocumentResponse" +
            "")]
        string ImportDocument(
                    string login, 
                    string password, 
                    string templateName, 
                    string folderName, 
                    string name, 
                    string sourceID, 
                    System.Nullable<System.DateTime> date, 
                    string author, 
                    System.Nullable<decimal> amount, 
                    System.Nullable<System.DateTime> dueDate, 
                    string recipientEmail, 
                    string recipientName, 
                    string recipientAddress, 
                    string senderEmail, 
                    string senderName, 
                    string senderAddress, 
                    byte[] file, 
                    string fileExtension, 
                    bool isSigned, 
                    bool isTimestamped);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ImportDocument", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ImportDocumentResponse" +
            "")]
        System.Threading.Tasks.Task<string> ImportDocumentAsync(
                    string login, 
                    string password, 
                    string templateName, 
                    string folderName, 
                    string name, 
                    string sourceID, 
                    System.Nullable<System.DateTime> date, 
                    string author, 
                    System.Nullable<decimal> amount, 
                    System.Nullable<System.DateTime> dueDate, 
                    string recipientEmail, 
                    string recipientName, 
                    string recipientAddress, 
                    string senderEmail, 
                    string senderName, 
                    string senderAddress, 
                    byte[] file, 
                    string fileExtension, 
                    bool isSigned, 
                    bool isTimestamped);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ImportAndSend", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ImportAndSendResponse")]
        string ImportAndSend(
                    string login, 
                    string password, 
                    string templateName, 
                    string folderName, 
                    string name, 
                    string sourceID, 
                    System.Nullable<System.DateTime> date, 
                    string author, 
                    System.Nullable<decimal> amount, 
                    System.Nullable<System.DateTime> dueDate, 
                    string recipientEmail, 
                    string recipientName, 
                    string recipientAddress, 
                    string senderEmail, 
                    string senderName, 
                    string senderAddress, 
                    byte[] file, 
                    string fileExtension, 
                    bool isSigned, 
                    bool isTimestamped, 
                    string deliveryMethodCode, 
                    System.Nullable<System.DateTime> sendingDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ImportAndSend", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ImportAndSendResponse")]
        System.Threading.Tasks.Task<string> ImportAndSendAsync(
                    string login, 
                    string password, 
                    string templateName, 
                    string folderName, 
                    string name, 
                    string sourceID, 
                    System.Nullable<System.DateTime> date, 
                    string author, 
                    System.Nullable<decimal> amount, 
                    System.Nullable<System.DateTime> dueDate, 
                    string recipientEmail, 
                    string recipientName, 
                    string recipientAddress, 
                    string senderEmail, 
                    string senderName, 
                    string senderAddress, 
                    byte[] file, 
                    string fileExtension, 
                    bool isSigned, 
                    bool isTimestamped, 
                    string deliveryMethodCode, 
                    System.Nullable<System.DateTime> sendingDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetSentDocuments", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetSentDocumentsResponse" +
            "")]
        string GetSentDocuments(string login, string password, string name, string sourceID, string statusCode, System.Nullable<System.DateTime> docDateFrom, System.Nullable<System.DateTime> docDateTo, System.Nullable<System.DateTime> sendingDateFrom, System.Nullable<System.DateTime> sendingDateTo, System.Nullable<System.DateTime> statusChangedFrom, System.Nullable<System.DateTime> statusChangedTo, bool includeFile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetSentDocuments", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetSentDocumentsResponse" +
            "")]
        System.Threading.Tasks.Task<string> GetSentDocumentsAsync(string login, string password, string name, string sourceID, string statusCode, System.Nullable<System.DateTime> docDateFrom, System.Nullable<System.DateTime> docDateTo, System.Nullable<System.DateTime> sendingDateFrom, System.Nullable<System.DateTime> sendingDateTo, System.Nullable<System.DateTime> statusChangedFrom, System.Nullable<System.DateTime> statusChangedTo, bool includeFile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetSentDocumentsStatus", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetSentDocumentsStatusResponse" +
            "")]
        string GetSentDocumentsStatus(string login, string password, string name, string sourceID, string statusCode, System.Nullable<System.DateTime> docDateFrom, System.Nullable<System.DateTime> docDateTo, System.Nullable<System.DateTime> sendingDateFrom, System.Nullable<System.DateTime> sendingDateTo, System.Nullable<System.DateTime> statusChangedFrom, System.Nullable<System.DateTime> statusChangedTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetSentDocumentsStatus", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetSentDocumentsStatusResponse" +
            "")]
        System.Threading.Tasks.Task<string> GetSentDocumentsStatusAsync(string login, string password, string name, string sourceID, string statusCode, System.Nullable<System.DateTime> docDateFrom, System.Nullable<System.DateTime> docDateTo, System.Nullable<System.DateTime> sendingDateFrom, System.Nullable<System.DateTime> sendingDateTo, System.Nullable<System.DateTime> statusChangedFrom, System.Nullable<System.DateTime> statusChangedTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetReceivedDocuments", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetReceivedDocumentsResponse" +
            "")]
        string GetReceivedDocuments(string login, string password, string name, string statusCode, System.Nullable<System.DateTime> docDateFrom, System.Nullable<System.DateTime> docDateTo, System.Nullable<System.DateTime> sendingDateFrom, System.Nullable<System.DateTime> sendingDateTo, System.Nullable<System.DateTime> statusChangedFrom, System.Nullable<System.DateTime> statusChangedTo, bool includeFile, bool includeXml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetReceivedDocuments", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetReceivedDocumentsResponse" +
            "")]
        System.Threading.Tasks.Task<string> GetReceivedDocumentsAsync(string login, string password, string name, string statusCode, System.Nullable<System.DateTime> docDateFrom, System.Nullable<System.DateTime> docDateTo, System.Nullable<System.DateTime> sendingDateFrom, System.Nullable<System.DateTime> sendingDateTo, System.Nullable<System.DateTime> statusChangedFrom, System.Nullable<System.DateTime> statusChangedTo, bool includeFile, bool includeXml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetReceivedDocuments2", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetReceivedDocuments2Response" +
            "")]
        string GetReceivedDocuments2(string login, string password, bool notImportedOnly, string templateName, string docName, string statusCode, System.Nullable<System.DateTime> docDateFrom, System.Nullable<System.DateTime> docDateTo, System.Nullable<System.DateTime> sendingDateFrom, System.Nullable<System.DateTime> sendingDateTo, System.Nullable<System.DateTime> statusChangedFrom, System.Nullable<System.DateTime> statusChangedTo, bool includePDF, bool includeXML, bool includeAttachments);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetReceivedDocuments2", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetReceivedDocuments2Response" +
            "")]
        System.Threading.Tasks.Task<string> GetReceivedDocuments2Async(string login, string password, bool notImportedOnly, string templateName, string docName, string statusCode, System.Nullable<System.DateTime> docDateFrom, System.Nullable<System.DateTime> docDateTo, System.Nullable<System.DateTime> sendingDateFrom, System.Nullable<System.DateTime> sendingDateTo, System.Nullable<System.DateTime> statusChangedFrom, System.Nullable<System.DateTime> statusChangedTo, bool includePDF, bool includeXML, bool includeAttachments);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/SetRecipientAccessCode", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/SetRecipientAccessCodeResponse")]
        void SetRecipientAccessCode(string login, string password, string recipientEmail, string newAccessCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/SetRecipientAccessCode", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/SetRecipientAccessCodeResponse")]
        System.Threading.Tasks.Task SetRecipientAccessCodeAsync(string login, string password, string recipientEmail, string newAccessCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetTimeStampConfig", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetTimeStampConfigResponse")]
        GetTimeStampConfigResponse GetTimeStampConfig(GetTimeStampConfigRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetTimeStampConfig", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetTimeStampConfigResponse")]
        System.Threading.Tasks.Task<GetTimeStampConfigResponse> GetTimeStampConfigAsync(GetTimeStampConfigRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/DirectorySignerLogin", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/DirectorySignerLoginResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="allowed")]
        string DirectorySignerLogin(string login, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/DirectorySignerLogin", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/DirectorySignerLoginResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="allowed")]
        System.Threading.Tasks.Task<string> DirectorySignerLoginAsync(string login, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/DirectorySignerGetTimeStamp", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/DirectorySignerGetTimeStampResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ts")]
        byte[] DirectorySignerGetTimeStamp(byte[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/DirectorySignerGetTimeStamp", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/DirectorySignerGetTimeStampResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ts")]
        System.Threading.Tasks.Task<byte[]> DirectorySignerGetTimeStampAsync(byte[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ImportCustomers", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ImportCustomersResponse")]
        void ImportCustomers(string login, string password, string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ImportCustomers", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ImportCustomersResponse")]
        System.Threading.Tasks.Task ImportCustomersAsync(string login, string password, string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ImportPayments", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ImportPaymentsResponse")]
        void ImportPayments(string login, string password, string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ImportPayments", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ImportPaymentsResponse")]
        System.Threading.Tasks.Task ImportPaymentsAsync(string login, string password, string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetMonitoringData", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetMonitoringDataResponse" +
            "")]
        string GetMonitoringData(string login, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetMonitoringData", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetMonitoringDataResponse" +
            "")]
        System.Threading.Tasks.Task<string> GetMonitoringDataAsync(string login, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ConfirmImport", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ConfirmImportResponse" +
            "")]
        void ConfirmImport(string login, string password, DocumentID[] docIDs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ConfirmImport", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ConfirmImportResponse" +
            "")]
        System.Threading.Tasks.Task ConfirmImportAsync(string login, string password, DocumentID[] docIDs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ArchiveDocuments", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ArchiveDocumentsResponse" +
            "")]
        void ArchiveDocuments(string login, string password, DocumentID[] docIDs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ArchiveDocuments", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ArchiveDocumentsResponse" +
            "")]
        System.Threading.Tasks.Task ArchiveDocumentsAsync(string login, string password, DocumentID[] docIDs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetForms", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetFormsResponse")]
        string GetForms(string login, string password, string[] codes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetForms", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetFormsResponse")]
        System.Threading.Tasks.Task<string> GetFormsAsync(string login, string password, string[] codes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetForms2", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetForms2Response")]
        string GetForms2(string login, string password, string[] codes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetForms2", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetForms2Response")]
        System.Threading.Tasks.Task<string> GetForms2Async(string login, string password, string[] codes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ConfirmFormsImport", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ConfirmFormsImportResponse")]
        void ConfirmFormsImport(string login, string password, string msgID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ConfirmFormsImport", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ConfirmFormsImportResponse")]
        System.Threading.Tasks.Task ConfirmFormsImportAsync(string login, string password, string msgID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetDocumentStatus", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetDocumentStatusResponse" +
            "")]
        string GetDocumentStatus(string login, string password, DocumentID docID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetDocumentStatus", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetDocumentStatusResponse" +
            "")]
        System.Threading.Tasks.Task<string> GetDocumentStatusAsync(string login, string password, DocumentID docID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetDocumentsStatusChanges", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetDocumentsStatusChangesResponse" +
            "")]
        string GetDocumentsStatusChanges(string login, string password, System.DateTime changedFrom, System.DateTime changedTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetDocumentsStatusChanges", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetDocumentsStatusChangesResponse" +
            "")]
        System.Threading.Tasks.Task<string> GetDocumentsStatusChangesAsync(string login, string password, System.DateTime changedFrom, System.DateTime changedTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/DeleteDocument", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/DeleteDocumentResponse")]
        void DeleteDocument(string login, string password, DocumentID docID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/DeleteDocument", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/DeleteDocumentResponse")]
        System.Threading.Tasks.Task DeleteDocumentAsync(string login, string password, DocumentID docID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetDocumentImage", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetDocumentImageResponse" +
            "")]
        byte[] GetDocumentImage(string login, string password, DocumentID docID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetDocumentImage", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetDocumentImageResponse" +
            "")]
        System.Threading.Tasks.Task<byte[]> GetDocumentImageAsync(string login, string password, DocumentID docID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/SendDocuments", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/SendDocumentsResponse")]
        int SendDocuments(string login, string password, DocumentID[] docIDs, System.Nullable<System.DateTime> sendingDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/SendDocuments", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/SendDocumentsResponse")]
        System.Threading.Tasks.Task<int> SendDocumentsAsync(string login, string password, DocumentID[] docIDs, System.Nullable<System.DateTime> sendingDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ConfirmFormsImport2", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ConfirmFormsImport2Response" +
            "")]
        void ConfirmFormsImport2(string login, string password, string[] formsUID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ConfirmFormsImport2", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/ConfirmFormsImport2Response" +
            "")]
        System.Threading.Tasks.Task ConfirmFormsImport2Async(string login, string password, string[] formsUID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetDocumentEPO", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetDocumentEPOResponse" +
            "")]
        byte[] GetDocumentEPO(string login, string password, DocumentID docID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetDocumentEPO", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GetDocumentEPOResponse" +
            "")]
        System.Threading.Tasks.Task<byte[]> GetDocumentEPOAsync(string login, string password, DocumentID docID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/Generate2", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/Generate2Response" +
            "")]
        string Generate2(string login, string password, string templateName, string folderName, byte[] xml, bool encrypt);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/Generate2", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/Generate2Response" +
            "")]
        System.Threading.Tasks.Task<string> Generate2Async(string login, string password, string templateName, string folderName, byte[] xml, bool encrypt);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GenerateAndSend2", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GenerateAndSend2Response" +
            "")]
        string GenerateAndSend2(string login, string password, string templateName, string folderName, byte[] xml, bool encrypt, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate, bool sendXml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GenerateAndSend2", ReplyAction="http://telronor.pl/GM24IntegrationService/IGM24IntegrationService/GenerateAndSend2Response" +
            "")]
        System.Threading.Tasks.Task<string> GenerateAndSend2Async(string login, string password, string templateName, string folderName, byte[] xml, bool encrypt, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate, bool sendXml);
    }
}
