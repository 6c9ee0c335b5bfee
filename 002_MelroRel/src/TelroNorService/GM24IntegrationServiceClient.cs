using System;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace MelroRel.TelroNorService
{
	[System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GM24IntegrationServiceClient : System.ServiceModel.ClientBase<IGM24IntegrationService>, IGM24IntegrationService
    {
        
        public GM24IntegrationServiceClient()
        {
        }
        
        public GM24IntegrationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public GM24IntegrationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public GM24IntegrationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public GM24IntegrationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public string Generate(string login, string password, string templateName, string folderName, string xml, bool encrypt)
        {
            return base.Channel.Generate(login, password, templateName, folderName, xml, encrypt);
        }
        
        public System.Threading.Tasks.Task<string> GenerateAsync(string login, string password, string templateName, string folderName, string xml, bool encrypt)
        {
            return base.Channel.GenerateAsync(login, password, templateName, folderName, xml, encrypt);
        }
        
        public string Send(string login, string password, string folderName, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate, bool sendXml)
        {
            return base.Channel.Send(login, password, folderName, deliveryMethodCode, sendingDate, sendXml);
        }
        
        public System.Threading.Tasks.Task<string> SendAsync(string login, string password, string folderName, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate, bool sendXml)
        {
            return base.Channel.SendAsync(login, password, folderName, deliveryMethodCode, sendingDate, sendXml);
        }
        
        public string GenerateAndSend(string login, string password, string templateName, string folderName, string xml, bool encrypt, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate, bool sendXml)
        {
            return base.Channel.GenerateAndSend(login, password, templateName, folderName, xml, encrypt, deliveryMethodCode, sendingDate, sendXml);
        }
        
        public System.Threading.Tasks.Task<string> GenerateAndSendAsync(string login, string password, string templateName, string folderName, string xml, bool encrypt, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate, bool sendXml)
        {
            return base.Channel.GenerateAndSendAsync(login, password, templateName, folderName, xml, encrypt, deliveryMethodCode, sendingDate, sendXml);
        }
        
        public string ImportDocument(string login, string password, string templateName, string folderName, string name, string sourceID, System.Nullable<System.DateTime> date, string author, System.Nullable<decimal> amount, System.Nullable<System.DateTime> dueDate, string recipientEmail, string recipientName, string recipientAddress, string senderEmail, string senderName, string senderAddress, byte[] file, string fileExtension, bool isSigned, bool isTimestamped)
        {
            return base.Channel.ImportDocument(login, password, templateName, folderName, name, sourceID, date, author, amount, dueDate, recipientEmail, recipientName, recipientAddress, senderEmail, senderName, senderAddress, file, fileExtension, isSigned, isTimestamped);
        }
        
        public System.Threading.Tasks.Task<string> ImportDocumentAsync(string login, string password, string templateName, string folderName, string name, string sourceID, System.Nullable<System.DateTime> date, string author, System.Nullable<decimal> amount, System.Nullable<System.DateTime> dueDate, string recipientEmail, string recipientName, string recipientAddress, string senderEmail, string senderName, string senderAddress, byte[] file, string fileExtension, bool isSigned, bool isTimestamped)
        {
            return base.Channel.ImportDocumentAsync(login, password, templateName, folderName, name, sourceID, date, author, amount, dueDate, recipientEmail, recipientName, recipientAddress, senderEmail, senderName, senderAddress, file, fileExtension, isSigned, isTimestamped);
        }
        
        public string ImportAndSend(string login, string password, string templateName, string folderName, string name, string sourceID, System.Nullable<System.DateTime> date, string author, System.Nullable<decimal> amount, System.Nullable<System.DateTime> dueDate, string recipientEmail, string recipientName, string recipientAddress, string senderEmail, string senderName, string senderAddress, byte[] file, string fileExtension, bool isSigned, bool isTimestamped, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate)
        {
            return base.Channel.ImportAndSend(login, password, templateName, folderName, name, sourceID, date, author, amount, dueDate, recipientEmail, recipientName, recipientAddress, senderEmail, senderName, senderAddress, file, fileExtension, isSigned, isTimestamped, deliveryMethodCode, sendingDate);
        }
        
        public System.Threading.Tasks.Task<string> ImportAndSendAsync(string login, string password, string templateName, string folderName, string name, string sourceID, System.Nullable<System.DateTime> date, string author, System.Nullable<decimal> amount, System.Nullable<System.DateTime> dueDate, string recipientEmail, string recipientName, string recipientAddress, string senderEmail, string senderName, string senderAddress, byte[] file, string fileExtension, bool isSigned, bool isTimestamped, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate)
        {
            return base.Channel.ImportAndSendAsync(login, password, templateName, folderName, name, sourceID, date, author, amount, dueDate, recipientEmail, recipientName, recipientAddress, senderEmail, senderName, senderAddress, file, fileExtension, isSigned, isTimestamped, deliveryMethodCode, sendingDate);
        }
        
        public string GetSentDocuments(string login, string password, string name, string sourceID, string statusCode, System.Nullable<System.DateTime> docDateFrom, System.Nullable<System.DateTime> docDateTo, System.Nullable<System.DateTime> sendingDateFrom, System.Nullable<System.DateTime> sendingDateTo, System.Nullable<System.DateTime> statusChangedFrom, System.Nullable<System.DateTime> statusChangedTo, bool includeFile)
        {
            return base.Channel.GetSentDocuments(login, password, name, sourceID, statusCode, docDateFrom, docDateTo, sendingDateFrom, sendingDateTo, statusChangedFrom, statusChangedTo, includeFile);
        }
        
        public System.Threading.Tasks.Task<string> GetSentDocumentsAsync(string login, string password, string name, string sourceID, string statusCode, System.Nullable<System.DateTime> docDateFrom, System.Nullable<System.DateTime> docDateTo, System.Nullable<System.DateTime> sendingDateFrom, System.Nullable<System.DateTime> sendingDateTo, System.Nullable<System.DateTime> statusChangedFrom, System.Nullable<System.DateTime> statusChangedTo, bool includeFile)
        {
            return base.Channel.GetSentDocumentsAsync(login, password, name, sourceID, statusCode, docDateFrom, docDateTo, sendingDateFrom, sendingDateTo, statusChangedFrom, statusChangedTo, includeFile);
        }
        
        public string GetSentDocumentsStatus(string login, string password, string name, string sourceID, string statusCode, System.Nullable<System.DateTime> docDateFrom, System.Nullable<System.DateTime> docDateTo, System.Nullable<System.DateTime> sendingDateFrom, System.Nullable<System.DateTime> sendingDateTo, System.Nullable<System.DateTime> statusChangedFrom, System.Nullable<System.DateTime> statusChangedTo)
        {
            return base.Channel.GetSentDocumentsStatus(login, password, name, sourceID, statusCode, docDateFrom, docDateTo, sendingDateFrom, sendingDateTo, statusChangedFrom, statusChangedTo);
        }
        
        public System.Threading.Tasks.Task<string> GetSentDocumentsStatusAsync(string login, string password, string name, string sourceID, string statusCode, System.Nullable<System.DateTime> docDateFrom, System.Nullable<System.DateTime> docDateTo, System.Nullable<System.DateTime> sendingDateFrom, System.Nullable<System.DateTime> sendingDateTo, System.Nullable<System.DateTime> statusChangedFrom, System.Nullable<System.DateTime> statusChangedTo)
        {
            return base.Channel.GetSentDocumentsStatusAsync(login, password, name, sourceID, statusCode, docDateFrom, docDateTo, sendingDateFrom, sendingDateTo, statusChangedFrom, statusChangedTo);
        }
        
        public string GetReceivedDocuments(string login, string password, string name, string statusCode, System.Nullable<System.DateTime> docDateFrom, System.Nullable<System.DateTime> docDateTo, System.Nullable<System.DateTime> sendingDateFrom, System.Nullable<System.DateTime> sendingDateTo, System.Nullable<System.DateTime> statusChangedFrom, System.Nullable<System.DateTime> statusChangedTo, bool includeFile, bool includeXml)
        {
            return base.Channel.GetReceivedDocuments(login, password, name, statusCode, docDateFrom, docDateTo, sendingDateFrom, sendingDateTo, statusChangedFrom, statusChangedTo, includeFile, includeXml);
        }
        
        public System.Threading.Tasks.Task<string> GetReceivedDocumentsAsync(string login, string password, string name, string statusCode, System.Nullable<System.DateTime> docDateFrom, System.Nullable<System.DateTime> docDateTo, System.Nullable<System.DateTime> sendingDateFrom, System.Nullable<System.DateTime> sendingDateTo, System.Nullable<System.DateTime> statusChangedFrom, System.Nullable<System.DateTime> statusChangedTo, bool includeFile, bool includeXml)
        {
            return base.Channel.GetReceivedDocumentsAsync(login, password, name, statusCode, docDateFrom, docDateTo, sendingDateFrom, sendingDateTo, statusChangedFrom, statusChangedTo, includeFile, includeXml);
        }
        
        public string GetReceivedDocuments2(string login, string password, bool notImportedOnly, string templateName, string docName, string statusCode, System.Nullable<System.DateTime> docDateFrom, System.Nullable<System.DateTime> docDateTo, System.Nullable<System.DateTime> sendingDateFrom, System.Nullable<System.DateTime> sendingDateTo, System.Nullable<System.DateTime> statusChangedFrom, System.Nullable<System.DateTime> statusChangedTo, bool includePDF, bool includeXML, bool includeAttachments)
        {
            return base.Channel.GetReceivedDocuments2(login, password, notImportedOnly, templateName, docName, statusCode, docDateFrom, docDateTo, sendingDateFrom, sendingDateTo, statusChangedFrom, statusChangedTo, includePDF, includeXML, includeAttachments);
        }
        
        public System.Threading.Tasks.Task<string> GetReceivedDocuments2Async(string login, string password, bool notImportedOnly, string templateName, string docName, string statusCode, System.Nullable<System.DateTime> docDateFrom, System.Nullable<System.DateTime> docDateTo, System.Nullable<System.DateTime> sendingDateFrom, System.Nullable<System.DateTime> sendingDateTo, System.Nullable<System.DateTime> statusChangedFrom, System.Nullable<System.DateTime> statusChangedTo, bool includePDF, bool includeXML, bool includeAttachments)
        {
            return base.Channel.GetReceivedDocuments2Async(login, password, notImportedOnly, templateName, docName, statusCode, docDateFrom, docDateTo, sendingDateFrom, sendingDateTo, statusChangedFrom, statusChangedTo, includePDF, includeXML, includeAttachments);
        }
        
        public void SetRecipientAccessCode(string login, string password, string recipientEmail, string newAccessCode)
        {
            base.Channel.SetRecipientAccessCode(login, password, recipientEmail, newAccessCode);
        }
        
        public System.Threading.Tasks.Task SetRecipientAccessCodeAsync(string login, string password, string recipientEmail, string newAccessCode)
        {
            return base.Channel.SetRecipientAccessCodeAsync(login, password, recipientEmail, newAccessCode);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTimeStampConfigResponse IGM24IntegrationService.GetTimeStampConfig(GetTimeStampConfigRequest request)
        {
            return base.Channel.GetTimeStampConfig(request);
        }
        
        public string GetTimeStampConfig(string login, string password, out byte[] TimeStampCertStore, out string TimeStampCertStorePassword, out string TimeStampLogin, out string TimeStampPwd)
        {
            GetTimeStampConfigRequest inValue = new GetTimeStampConfigRequest();
            inValue.login = login;
            inValue.password = password;
            GetTimeStampConfigResponse retVal = ((IGM24IntegrationService)(this)).GetTimeStampConfig(inValue);
            TimeStampCertStore = retVal.TimeStampCertStore;
            TimeStampCertStorePassword = retVal.TimeStampCertStorePassword;
            TimeStampLogin = retVal.TimeStampLogin;
            TimeStampPwd = retVal.TimeStampPwd;
            return retVal.TimeStampAuthority;
        }
        
        public System.Threading.Tasks.Task<GetTimeStampConfigResponse> GetTimeStampConfigAsync(GetTimeStampConfigRequest request)
        {
            return base.Channel.GetTimeStampConfigAsync(request);
        }
        
        public string DirectorySignerLogin(string login, string password)
        {
            return base.Channel.DirectorySignerLogin(login, password);
        }
        
        public System.Threading.Tasks.Task<string> DirectorySignerLoginAsync(string login, string password)
        {
            return base.Channel.DirectorySignerLoginAsync(login, password);
        }
        
        public byte[] DirectorySignerGetTimeStamp(byte[] data)
        {
            return base.Channel.DirectorySignerGetTimeStamp(data);
        }
        
        public System.Threading.Tasks.Task<byte[]> DirectorySignerGetTimeStampAsync(byte[] data)
        {
            return base.Channel.DirectorySignerGetTimeStampAsync(data);
        }
        
        public void ImportCustomers(string login, string password, string xml)
        {
            base.Channel.ImportCustomers(login, password, xml);
        }
        
        public System.Threading.Tasks.Task ImportCustomersAsync(string login, string password, string xml)
        {
            return base.Channel.ImportCustomersAsync(login, password, xml);
        }
        
        public void ImportPayments(string login, string password, string xml)
        {
            base.Channel.ImportPayments(login, password, xml);
        }
        
        public System.Threading.Tasks.Task ImportPaymentsAsync(string login, string password, string xml)
        {
            return base.Channel.ImportPaymentsAsync(login, password, xml);
        }
        
        public string GetMonitoringData(string login, string password)
        {
            return base.Channel.GetMonitoringData(login, password);
        }
        
        public System.Threading.Tasks.Task<string> GetMonitoringDataAsync(string login, string password)
        {
            return base.Channel.GetMonitoringDataAsync(login, password);
        }
        
        public void ConfirmImport(string login, string password, DocumentID[] docIDs)
        {
            base.Channel.ConfirmImport(login, password, docIDs);
        }
        
        public System.Threading.Tasks.Task ConfirmImportAsync(string login, string password, DocumentID[] docIDs)
        {
            return base.Channel.ConfirmImportAsync(login, password, docIDs);
        }
        
        public void ArchiveDocuments(string login, string password, DocumentID[] docIDs)
        {
            base.Channel.ArchiveDocuments(login, password, docIDs);
        }
        
        public System.Threading.Tasks.Task ArchiveDocumentsAsync(string login, string password, DocumentID[] docIDs)
        {
            return base.Channel.ArchiveDocumentsAsync(login, password, docIDs);
        }
        
        public string GetForms(string login, string password, string[] codes)
        {
            return base.Channel.GetForms(login, password, codes);
        }
        
        public System.Threading.Tasks.Task<string> GetFormsAsync(string login, string password, string[] codes)
        {
            return base.Channel.GetFormsAsync(login, password, codes);
        }
                
		public string GetForms2(string login, string password, string[] codes)
		{
			return this.Channel.GetForms2(login, password, codes);
		}

		public System.Threading.Tasks.Task<string> GetForms2Async(string login, string password, string[] codes)
		{
			return this.Channel.GetForms2Async(login, password, codes);
		}

		public void ConfirmFormsImport(string login, string password, string msgID)
		{
			this.Channel.ConfirmFormsImport(login, password, msgID);
		}

		public System.Threading.Tasks.Task ConfirmFormsImportAsync(string login, string password, string msgID)
		{
			return this.Channel.ConfirmFormsImportAsync(login, password, msgID);
		}

		public string GetDocumentStatus(string login, string password, DocumentID docID)
		{
			return this.Channel.GetDocumentStatus(login, password, docID);
		}

		public System.Threading.Tasks.Task<string> GetDocumentStatusAsync(string login, string password, DocumentID docID)
		{
			return this.Channel.GetDocumentStatusAsync(login, password, docID);
		}

		public string GetDocumentsStatusChanges(string login, string password, System.DateTime changedFrom, System.DateTime changedTo)
		{
			return this.Channel.GetDocumentsStatusChanges(login, password, changedFrom, changedTo);
		}

		public System.Threading.Tasks.Task<string> GetDocumentsStatusChangesAsync(string login, string password, System.DateTime changedFrom, System.DateTime changedTo)
		{
			return this.Channel.GetDocumentsStatusChangesAsync(login, password, changedFrom, changedTo);
		}

		public void DeleteDocument(string login, string password, DocumentID docID)
		{
			this.Channel.DeleteDocument(login, password, docID);
		}

		public System.Threading.Tasks.Task DeleteDocumentAsync(string login, string password, DocumentID docID)
		{
			return this.Channel.DeleteDocumentAsync(login, password, docID);
		}

		public byte[] GetDocumentImage(string login, string password, DocumentID docID)
		{
			return this.Channel.GetDocumentImage(login, password, docID);
		}

		public System.Threading.Tasks.Task<byte[]> GetDocumentImageAsync(string login, string password, DocumentID docID)
		{
			return this.Channel.GetDocumentImageAsync(login, password, docID);
		}

		public int SendDocuments(string login, string password, DocumentID[] docIDs, System.Nullable<System.DateTime> sendingDate)
		{
			return this.Channel.SendDocuments(login, password, docIDs, sendingDate);
		}

		public System.Threading.Tasks.Task<int> SendDocumentsAsync(string login, string password, DocumentID[] docIDs, System.Nullable<System.DateTime> sendingDate)
		{
			return this.Channel.SendDocumentsAsync(login, password, docIDs, sendingDate);
		}

		public void ConfirmFormsImport2(string login, string password, string[] formsUID)
		{
			this.Channel.ConfirmFormsImport2(login, password, formsUID);
		}

		public System.Threading.Tasks.Task ConfirmFormsImport2Async(string login, string password, string[] formsUID)
		{
			return this.Channel.ConfirmFormsImport2Async(login, password, formsUID);
		}

		public byte[] GetDocumentEPO(string login, string password, DocumentID docID)
		{
			return this.Channel.GetDocumentEPO(login, password, docID);
		}

		public System.Threading.Tasks.Task<byte[]> GetDocumentEPOAsync(string login, string password, DocumentID docID)
		{
			return this.Channel.GetDocumentEPOAsync(login, password, docID);
		}

		public string Generate2(string login, string password, string templateName, string folderName, byte[] xml, bool encrypt)
		{
			return this.Channel.Generate2(login, password, templateName, folderName, xml, encrypt);
		}

		public System.Threading.Tasks.Task<string> Generate2Async(string login, string password, string templateName, string folderName, byte[] xml, bool encrypt)
		{
			return this.Channel.Generate2Async(login, password, templateName, folderName, xml, encrypt);
		}

		public string GenerateAndSend2(string login, string password, string templateName, string folderName, byte[] xml, bool encrypt, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate, bool sendXml)
		{
			return this.Channel.GenerateAndSend2(login, password, templateName, folderName, xml, encrypt, deliveryMethodCode, sendingDate, sendXml);
		}

		public System.Threading.Tasks.Task<string> GenerateAndSend2Async(string login, string password, string templateName, string folderName, byte[] xml, bool encrypt, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate, bool sendXml)
		{
			return this.Channel.GenerateAndSend2Async(login, password, templateName, folderName, xml, encrypt, deliveryMethodCode, sendingDate, sendXml);
		}
	}
}
