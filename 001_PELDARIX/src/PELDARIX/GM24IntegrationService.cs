namespace PELDARIX.PELDARIX {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GM24IntegrationService", Namespace="http://telronor.example/GM24IntegrationService")]
    public class GM24IntegrationService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GenerateOperationCompleted;
        private System.Threading.SendOrPostCallback GenerateAndSendOperationCompleted;
        private System.Threading.SendOrPostCallback ImportDocumentOperationCompleted;
        private System.Threading.SendOrPostCallback ImportAndSendOperationCompleted;
        private System.Threading.SendOrPostCallback GetSentDocumentsOperationCompleted;
        private System.Threading.SendOrPostCallback GetSentDocumentsStatusOperationCompleted;
        private System.Threading.SendOrPostCallback GetReceivedDocumentsOperationCompleted;
        private System.Threading.SendOrPostCallback SetRecipientAccessCodeOperationCompleted;
        private System.Threading.SendOrPostCallback GetTimeStampConfigOperationCompleted;
        private System.Threading.SendOrPostCallback DirectorySignerLoginOperationCompleted;
        private System.Threading.SendOrPostCallback DirectorySignerGetTimeStampOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public GM24IntegrationService() {
            this.Url = "https://telronor.example/WebService/GM24IntegrationService.svc";
            if ((DirectorySignerConfig.ServiceUrl.Length > 0)) {
                this.Url = DirectorySignerConfig.ServiceUrl;
            }
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event GenerateCompletedEventHandler GenerateCompleted;
        
        /// <remarks/>
        public event GenerateAndSendCompletedEventHandler GenerateAndSendCompleted;
        
        /// <remarks/>
        public event ImportDocumentCompletedEventHandler ImportDocumentCompleted;
        
        /// <remarks/>
        public event ImportAndSendCompletedEventHandler ImportAndSendCompleted;
        
        /// <remarks/>
        public event GetSentDocumentsCompletedEventHandler GetSentDocumentsCompleted;
        
        /// <remarks/>
        public event GetSentDocumentsStatusCompletedEventHandler GetSentDocumentsStatusCompleted;
        
        /// <remarks/>
        public event GetReceivedDocumentsCompletedEventHandler GetReceivedDocumentsCompleted;
        
        /// <remarks/>
        public event SetRecipientAccessCodeCompletedEventHandler SetRecipientAccessCodeCompleted;
        
        /// <remarks/>
        public event GetTimeStampConfigCompletedEventHandler GetTimeStampConfigCompleted;
        
        /// <remarks/>
        public event DirectorySignerLoginCompletedEventHandler DirectorySignerLoginCompleted;
        
        /// <remarks/>
        public event DirectorySignerGetTimeStampCompletedEventHandler DirectorySignerGetTimeStampCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telronor.example/GM24IntegrationService/IGM24IntegrationService/Generate", RequestNamespace="http://telronor.example/GM24IntegrationService", ResponseNamespace="http://telronor.example/GM24IntegrationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Generate([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string login, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string password, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string templateName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string folderName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xml, bool encrypt, [System.Xml.Serialization.XmlIgnoreAttribute()] bool encryptSpecified) {
            object[] results = this.Invoke("Generate", new object[] {
                        login,
                        password,
                        templateName,
                        folderName,
                        xml,
                        encrypt,
                        encryptSpecified});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GenerateAsync(string login, string password, string templateName, string folderName, string xml, bool encrypt, bool encryptSpecified) {
            this.GenerateAsync(login, password, templateName, folderName, xml, encrypt, encryptSpecified, null);
        }
        
        /// <remarks/>
        public void GenerateAsync(string login, string password, string templateName, string folderName, string xml, bool encrypt, bool encryptSpecified, object userState) {
            if ((this.GenerateOperationCompleted == null)) {
                this.GenerateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateOperationCompleted);
            }
            this.InvokeAsync("Generate", new object[] {
                        login,
                        password,
                        templateName,
                        folderName,
                        xml,
                        encrypt,
                        encryptSpecified}, this.GenerateOperationCompleted, userState);
        }
        
        private void OnGenerateOperationCompleted(object arg) {
            if ((this.GenerateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GenerateCompleted(this, new GenerateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telronor.example/GM24IntegrationService/IGM24IntegrationService/GenerateAndSend", RequestNamespace="http://telronor.example/GM24IntegrationService", ResponseNamespace="http://telronor.example/GM24IntegrationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GenerateAndSend([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string login, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string password, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string templateName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string folderName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xml, bool encrypt, [System.Xml.Serialization.XmlIgnoreAttribute()] bool encryptSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deliveryMethodCode, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> sendingDate, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool sendingDateSpecified, bool sendXml, [System.Xml.Serialization.XmlIgnoreAttribute()] bool sendXmlSpecified) {
            object[] results = this.Invoke("GenerateAndSend", new object[] {
                        login,
                        password,
                        templateName,
                        folderName,
                        xml,
                        encrypt,
                        encryptSpecified,
                        deliveryMethodCode,
                        sendingDate,
                        sendingDateSpecified,
                        sendXml,
                        sendXmlSpecified});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GenerateAndSendAsync(string login, string password, string templateName, string folderName, string xml, bool encrypt, bool encryptSpecified, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate, bool sendingDateSpecified, bool sendXml, bool sendXmlSpecified) {
            this.GenerateAndSendAsync(login, password, templateName, folderName, xml, encrypt, encryptSpecified, deliveryMethodCode, sendingDate, sendingDateSpecified, sendXml, sendXmlSpecified, null);
        }
        
        /// <remarks/>
        public void GenerateAndSendAsync(string login, string password, string templateName, string folderName, string xml, bool encrypt, bool encryptSpecified, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate, bool sendingDateSpecified, bool sendXml, bool sendXmlSpecified, object userState) {
            if ((this.GenerateAndSendOperationCompleted == null)) {
                this.GenerateAndSendOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateAndSendOperationCompleted);
            }
            this.InvokeAsync("GenerateAndSend", new object[] {
                        login,
                        password,
                        templateName,
                        folderName,
                        xml,
                        encrypt,
                        encryptSpecified,
                        deliveryMethodCode,
                        sendingDate,
                        sendingDateSpecified,
                        sendXml,
                        sendXmlSpecified}, this.GenerateAndSendOperationCompleted, userState);
        }
        
        private void OnGenerateAndSendOperationCompleted(object arg) {
            if ((this.GenerateAndSendCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GenerateAndSendCompleted(this, new GenerateAndSendCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telronor.example/GM24IntegrationService/IGM24IntegrationService/ImportDocumen" +
            "t", RequestNamespace="http://telronor.example/GM24IntegrationService", ResponseNamespace="http://telronor.example/GM24IntegrationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ImportDocument([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string login, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string password, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string templateName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string folderName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string name, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sourceID, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> date, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool dateSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string author, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<decimal> amount, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool amountSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> dueDate, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool dueDateSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string recipientEmail, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string recipientName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string recipientAddress, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string senderEmail, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string senderName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string senderAddress, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)] byte[] file, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string fileExtension, bool isSigned, [System.Xml.Serialization.XmlIgnoreAttribute()] bool isSignedSpecified, bool isTimestamped, [System.Xml.Serialization.XmlIgnoreAttribute()] bool isTimestampedSpecified) {
            object[] results = this.Invoke("ImportDocument", new object[] {
                        login,
                        password,
                        templateName,
                        folderName,
                        name,
                        sourceID,
                        date,
                        dateSpecified,
                        author,
                        amount,
                        amountSpecified,
                        dueDate,
                        dueDateSpecified,
                        recipientEmail,
                        recipientName,
                        recipientAddress,
                        senderEmail,
                        senderName,
                        senderAddress,
                        file,
                        fileExtension,
                        isSigned,
                        isSignedSpecified,
                        isTimestamped,
                        isTimestampedSpecified});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ImportDocumentAsync(string login, string password, string templateName, string folderName, string name, string sourceID, System.Nullable<System.DateTime> date, bool dateSpecified, string author, System.Nullable<decimal> amount, bool amountSpecified, System.Nullable<System.DateTime> dueDate, bool dueDateSpecified, string recipientEmail, string recipientName, string recipientAddress, string senderEmail, string senderName, string senderAddress, byte[] file, string fileExtension, bool isSigned, bool isSignedSpecified, bool isTimestamped, bool isTimestampedSpecified) {
            this.ImportDocumentAsync(login, password, templateName, folderName, name, sourceID, date, dateSpecified, author, amount, amountSpecified, dueDate, dueDateSpecified, recipientEmail, recipientName, recipientAddress, senderEmail, senderName, senderAddress, file, fileExtension, isSigned, isSignedSpecified, isTimestamped, isTimestampedSpecified, null);
        }
        
        /// <remarks/>
        public void ImportDocumentAsync(string login, string password, string templateName, string folderName, string name, string sourceID, System.Nullable<System.DateTime> date, bool dateSpecified, string author, System.Nullable<decimal> amount, bool amountSpecified, System.Nullable<System.DateTime> dueDate, bool dueDateSpecified, string recipientEmail, string recipientName, string recipientAddress, string senderEmail, string senderName, string senderAddress, byte[] file, string fileExtension, bool isSigned, bool isSignedSpecified, bool isTimestamped, bool isTimestampedSpecified, object userState) {
            if ((this.ImportDocumentOperationCompleted == null)) {
                this.ImportDocumentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImportDocumentOperationCompleted);
            }
            this.InvokeAsync("ImportDocument", new object[] {
                        login,
                        password,
                        templateName,
                        folderName,
                        name,
                        sourceID,
                        date,
                        dateSpecified,
                        author,
                        amount,
                        amountSpecified,
                        dueDate,
                        dueDateSpecified,
                        recipientEmail,
                        recipientName,
                        recipientAddress,
                        senderEmail,
                        senderName,
                        senderAddress,
                        file,
                        fileExtension,
                        isSigned,
                        isSignedSpecified,
                        isTimestamped,
                        isTimestampedSpecified}, this.ImportDocumentOperationCompleted, userState);
        }
        
        private void OnImportDocumentOperationCompleted(object arg) {
            if ((this.ImportDocumentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ImportDocumentCompleted(this, new ImportDocumentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telronor.example/GM24IntegrationService/IGM24IntegrationService/ImportAndSend", RequestNamespace="http://telronor.example/GM24IntegrationService", ResponseNamespace="http://telronor.example/GM24IntegrationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ImportAndSend([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string login, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string password, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string templateName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string folderName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string name, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sourceID, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> date, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool dateSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string author, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<decimal> amount, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool amountSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> dueDate, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool dueDateSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string recipientEmail, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string recipientName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string recipientAddress, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string senderEmail, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string senderName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string senderAddress, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)] byte[] file, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string fileExtension, bool isSigned, [System.Xml.Serialization.XmlIgnoreAttribute()] bool isSignedSpecified, bool isTimestamped, [System.Xml.Serialization.XmlIgnoreAttribute()] bool isTimestampedSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deliveryMethodCode, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> sendingDate, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool sendingDateSpecified) {
            object[] results = this.Invoke("ImportAndSend", new object[] {
                        login,
                        password,
                        templateName,
                        folderName,
                        name,
                        sourceID,
                        date,
                        dateSpecified,
                        author,
                        amount,
                        amountSpecified,
                        dueDate,
                        dueDateSpecified,
                        recipientEmail,
                        recipientName,
                        recipientAddress,
                        senderEmail,
                        senderName,
                        senderAddress,
                        file,
                        fileExtension,
                        isSigned,
                        isSignedSpecified,
                        isTimestamped,
                        isTimestampedSpecified,
                        deliveryMethodCode,
                        sendingDate,
                        sendingDateSpecified});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ImportAndSendAsync(string login, string password, string templateName, string folderName, string name, string sourceID, System.Nullable<System.DateTime> date, bool dateSpecified, string author, System.Nullable<decimal> amount, bool amountSpecified, System.Nullable<System.DateTime> dueDate, bool dueDateSpecified, string recipientEmail, string recipientName, string recipientAddress, string senderEmail, string senderName, string senderAddress, byte[] file, string fileExtension, bool isSigned, bool isSignedSpecified, bool isTimestamped, bool isTimestampedSpecified, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate, bool sendingDateSpecified) {
            this.ImportAndSendAsync(login, password, templateName, folderName, name, sourceID, date, dateSpecified, author, amount, amountSpecified, dueDate, dueDateSpecified, recipientEmail, recipientName, recipientAddress, senderEmail, senderName, senderAddress, file, fileExtension, isSigned, isSignedSpecified, isTimestamped, isTimestampedSpecified, deliveryMethodCode, sendingDate, sendingDateSpecified, null);
        }
        
        /// <remarks/>
        public void ImportAndSendAsync(string login, string password, string templateName, string folderName, string name, string sourceID, System.Nullable<System.DateTime> date, bool dateSpecified, string author, System.Nullable<decimal> amount, bool amountSpecified, System.Nullable<System.DateTime> dueDate, bool dueDateSpecified, string recipientEmail, string recipientName, string recipientAddress, string senderEmail, string senderName, string senderAddress, byte[] file, string fileExtension, bool isSigned, bool isSignedSpecified, bool isTimestamped, bool isTimestampedSpecified, string deliveryMethodCode, System.Nullable<System.DateTime> sendingDate, bool sendingDateSpecified, object userState) {
            if ((this.ImportAndSendOperationCompleted == null)) {
                this.ImportAndSendOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImportAndSendOperationCompleted);
            }
            this.InvokeAsync("ImportAndSend", new object[] {
                        login,
                        password,
                        templateName,
                        folderName,
                        name,
                        sourceID,
                        date,
                        dateSpecified,
                        author,
                        amount,
                        amountSpecified,
                        dueDate,
                        dueDateSpecified,
                        recipientEmail,
                        recipientName,
                        recipientAddress,
                        senderEmail,
                        senderName,
                        senderAddress,
                        file,
                        fileExtension,
                        isSigned,
                        isSignedSpecified,
                        isTimestamped,
                        isTimestampedSpecified,
                        deliveryMethodCode,
                        sendingDate,
                        sendingDateSpecified}, this.ImportAndSendOperationCompleted, userState);
        }
        
        private void OnImportAndSendOperationCompleted(object arg) {
            if ((this.ImportAndSendCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ImportAndSendCompleted(this, new ImportAndSendCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telronor.example/GM24IntegrationService/IGM24IntegrationService/GetSentDocumen" +
            "ts", RequestNamespace="http://telronor.example/GM24IntegrationService", ResponseNamespace="http://telronor.example/GM24IntegrationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetSentDocuments([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string login, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string password, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string name, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sourceID, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string statusCode, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> docDateFrom, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool docDateFromSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> docDateTo, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool docDateToSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> sendingDateFrom, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool sendingDateFromSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> sendingDateTo, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool sendingDateToSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> statusChangedFrom, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool statusChangedFromSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> statusChangedTo, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool statusChangedToSpecified, bool includeFile, [System.Xml.Serialization.XmlIgnoreAttribute()] bool includeFileSpecified) {
            object[] results = this.Invoke("GetSentDocuments", new object[] {
                        login,
                        password,
                        name,
                        sourceID,
                        statusCode,
                        docDateFrom,
                        docDateFromSpecified,
                        docDateTo,
                        docDateToSpecified,
                        sendingDateFrom,
                        sendingDateFromSpecified,
                        sendingDateTo,
                        sendingDateToSpecified,
                        statusChangedFrom,
                        statusChangedFromSpecified,
                        statusChangedTo,
                        statusChangedToSpecified,
                        includeFile,
                        includeFileSpecified});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetSentDocumentsAsync(string login, string password, string name, string sourceID, string statusCode, System.Nullable<System.DateTime> docDateFrom, bool docDateFromSpecified, System.Nullable<System.DateTime> docDateTo, bool docDateToSpecified, System.Nullable<System.DateTime> sendingDateFrom, bool sendingDateFromSpecified, System.Nullable<System.DateTime> sendingDateTo, bool sendingDateToSpecified, System.Nullable<System.DateTime> statusChangedFrom, bool statusChangedFromSpecified, System.Nullable<System.DateTime> statusChangedTo, bool statusChangedToSpecified, bool includeFile, bool includeFileSpecified) {
            this.GetSentDocumentsAsync(login, password, name, sourceID, statusCode, docDateFrom, docDateFromSpecified, docDateTo, docDateToSpecified, sendingDateFrom, sendingDateFromSpecified, sendingDateTo, sendingDateToSpecified, statusChangedFrom, statusChangedFromSpecified, statusChangedTo, statusChangedToSpecified, includeFile, includeFileSpecified, null);
        }
        
        /// <remarks/>
        public void GetSentDocumentsAsync(string login, string password, string name, string sourceID, string statusCode, System.Nullable<System.DateTime> docDateFrom, bool docDateFromSpecified, System.Nullable<System.DateTime> docDateTo, bool docDateToSpecified, System.Nullable<System.DateTime> sendingDateFrom, bool sendingDateFromSpecified, System.Nullable<System.DateTime> sendingDateTo, bool sendingDateToSpecified, System.Nullable<System.DateTime> statusChangedFrom, bool statusChangedFromSpecified, System.Nullable<System.DateTime> statusChangedTo, bool statusChangedToSpecified, bool includeFile, bool includeFileSpecified, object userState) {
            if ((this.GetSentDocumentsOperationCompleted == null)) {
                this.GetSentDocumentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSentDocumentsOperationCompleted);
            }
            this.InvokeAsync("GetSentDocuments", new object[] {
                        login,
                        password,
                        name,
                        sourceID,
                        statusCode,
                        docDateFrom,
                        docDateFromSpecified,
                        docDateTo,
                        docDateToSpecified,
                        sendingDateFrom,
                        sendingDateFromSpecified,
                        sendingDateTo,
                        sendingDateToSpecified,
                        statusChangedFrom,
                        statusChangedFromSpecified,
                        statusChangedTo,
                        statusChangedToSpecified,
                        includeFile,
                        includeFileSpecified}, this.GetSentDocumentsOperationCompleted, userState);
        }
        
        private void OnGetSentDocumentsOperationCompleted(object arg) {
            if ((this.GetSentDocumentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSentDocumentsCompleted(this, new GetSentDocumentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telronor.example/GM24IntegrationService/IGM24IntegrationService/GetSentDocumen" +
            "tsStatus", RequestNamespace="http://telronor.example/GM24IntegrationService", ResponseNamespace="http://telronor.example/GM24IntegrationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetSentDocumentsStatus([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string login, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string password, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string name, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sourceID, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string statusCode, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> docDateFrom, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool docDateFromSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> docDateTo, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool docDateToSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> sendingDateFrom, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool sendingDateFromSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> sendingDateTo, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool sendingDateToSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> statusChangedFrom, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool statusChangedFromSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> statusChangedTo, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool statusChangedToSpecified) {
            object[] results = this.Invoke("GetSentDocumentsStatus", new object[] {
                        login,
                        password,
                        name,
                        sourceID,
                        statusCode,
                        docDateFrom,
                        docDateFromSpecified,
                        docDateTo,
                        docDateToSpecified,
                        sendingDateFrom,
                        sendingDateFromSpecified,
                        sendingDateTo,
                        sendingDateToSpecified,
                        statusChangedFrom,
                        statusChangedFromSpecified,
                        statusChangedTo,
                        statusChangedToSpecified});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetSentDocumentsStatusAsync(string login, string password, string name, string sourceID, string statusCode, System.Nullable<System.DateTime> docDateFrom, bool docDateFromSpecified, System.Nullable<System.DateTime> docDateTo, bool docDateToSpecified, System.Nullable<System.DateTime> sendingDateFrom, bool sendingDateFromSpecified, System.Nullable<System.DateTime> sendingDateTo, bool sendingDateToSpecified, System.Nullable<System.DateTime> statusChangedFrom, bool statusChangedFromSpecified, System.Nullable<System.DateTime> statusChangedTo, bool statusChangedToSpecified) {
            this.GetSentDocumentsStatusAsync(login, password, name, sourceID, statusCode, docDateFrom, docDateFromSpecified, docDateTo, docDateToSpecified, sendingDateFrom, sendingDateFromSpecified, sendingDateTo, sendingDateToSpecified, statusChangedFrom, statusChangedFromSpecified, statusChangedTo, statusChangedToSpecified, null);
        }
        
        /// <remarks/>
        public void GetSentDocumentsStatusAsync(string login, string password, string name, string sourceID, string statusCode, System.Nullable<System.DateTime> docDateFrom, bool docDateFromSpecified, System.Nullable<System.DateTime> docDateTo, bool docDateToSpecified, System.Nullable<System.DateTime> sendingDateFrom, bool sendingDateFromSpecified, System.Nullable<System.DateTime> sendingDateTo, bool sendingDateToSpecified, System.Nullable<System.DateTime> statusChangedFrom, bool statusChangedFromSpecified, System.Nullable<System.DateTime> statusChangedTo, bool statusChangedToSpecified, object userState) {
            if ((this.GetSentDocumentsStatusOperationCompleted == null)) {
                this.GetSentDocumentsStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSentDocumentsStatusOperationCompleted);
            }
            this.InvokeAsync("GetSentDocumentsStatus", new object[] {
                        login,
                        password,
                        name,
                        sourceID,
                        statusCode,
                        docDateFrom,
                        docDateFromSpecified,
                        docDateTo,
                        docDateToSpecified,
                        sendingDateFrom,
                        sendingDateFromSpecified,
                        sendingDateTo,
                        sendingDateToSpecified,
                        statusChangedFrom,
                        statusChangedFromSpecified,
                        statusChangedTo,
                        statusChangedToSpecified}, this.GetSentDocumentsStatusOperationCompleted, userState);
        }
        
        private void OnGetSentDocumentsStatusOperationCompleted(object arg) {
            if ((this.GetSentDocumentsStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSentDocumentsStatusCompleted(this, new GetSentDocumentsStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telronor.example/GM24IntegrationService/IGM24IntegrationService/GetReceivedD" +
            "ocuments", RequestNamespace="http://telronor.example/GM24IntegrationService", ResponseNamespace="http://telronor.example/GM24IntegrationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetReceivedDocuments([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string login, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string password, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string name, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string statusCode, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> docDateFrom, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool docDateFromSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> docDateTo, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool docDateToSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> sendingDateFrom, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool sendingDateFromSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> sendingDateTo, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool sendingDateToSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> statusChangedFrom, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool statusChangedFromSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> statusChangedTo, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool statusChangedToSpecified, bool includeFile, [System.Xml.Serialization.XmlIgnoreAttribute()] bool includeFileSpecified, bool includeXml, [System.Xml.Serialization.XmlIgnoreAttribute()] bool includeXmlSpecified) {
            object[] results = this.Invoke("GetReceivedDocuments", new object[] {
                        login,
                        password,
                        name,
                        statusCode,
                        docDateFrom,
                        docDateFromSpecified,
                        docDateTo,
                        docDateToSpecified,
                        sendingDateFrom,
                        sendingDateFromSpecified,
                        sendingDateTo,
                        sendingDateToSpecified,
                        statusChangedFrom,
                        statusChangedFromSpecified,
                        statusChangedTo,
                        statusChangedToSpecified,
                        includeFile,
                        includeFileSpecified,
                        includeXml,
                        includeXmlSpecified});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetReceivedDocumentsAsync(string login, string password, string name, string statusCode, System.Nullable<System.DateTime> docDateFrom, bool docDateFromSpecified, System.Nullable<System.DateTime> docDateTo, bool docDateToSpecified, System.Nullable<System.DateTime> sendingDateFrom, bool sendingDateFromSpecified, System.Nullable<System.DateTime> sendingDateTo, bool sendingDateToSpecified, System.Nullable<System.DateTime> statusChangedFrom, bool statusChangedFromSpecified, System.Nullable<System.DateTime> statusChangedTo, bool statusChangedToSpecified, bool includeFile, bool includeFileSpecified, bool includeXml, bool includeXmlSpecified) {
            this.GetReceivedDocumentsAsync(login, password, name, statusCode, docDateFrom, docDateFromSpecified, docDateTo, docDateToSpecified, sendingDateFrom, sendingDateFromSpecified, sendingDateTo, sendingDateToSpecified, statusChangedFrom, statusChangedFromSpecified, statusChangedTo, statusChangedToSpecified, includeFile, includeFileSpecified, includeXml, includeXmlSpecified, null);
        }
        
        /// <remarks/>
        public void GetReceivedDocumentsAsync(string login, string password, string name, string statusCode, System.Nullable<System.DateTime> docDateFrom, bool docDateFromSpecified, System.Nullable<System.DateTime> docDateTo, bool docDateToSpecified, System.Nullable<System.DateTime> sendingDateFrom, bool sendingDateFromSpecified, System.Nullable<System.DateTime> sendingDateTo, bool sendingDateToSpecified, System.Nullable<System.DateTime> statusChangedFrom, bool statusChangedFromSpecified, System.Nullable<System.DateTime> statusChangedTo, bool statusChangedToSpecified, bool includeFile, bool includeFileSpecified, bool includeXml, bool includeXmlSpecified, object userState) {
            if ((this.GetReceivedDocumentsOperationCompleted == null)) {
                this.GetReceivedDocumentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReceivedDocumentsOperationCompleted);
            }
            this.InvokeAsync("GetReceivedDocuments", new object[] {
                        login,
                        password,
                        name,
                        statusCode,
                        docDateFrom,
                        docDateFromSpecified,
                        docDateTo,
                        docDateToSpecified,
                        sendingDateFrom,
                        sendingDateFromSpecified,
                        sendingDateTo,
                        sendingDateToSpecified,
                        statusChangedFrom,
                        statusChangedFromSpecified,
                        statusChangedTo,
                        statusChangedToSpecified,
                        includeFile,
                        includeFileSpecified,
                        includeXml,
                        includeXmlSpecified}, this.GetReceivedDocumentsOperationCompleted, userState);
        }
        
        private void OnGetReceivedDocumentsOperationCompleted(object arg) {
            if ((this.GetReceivedDocumentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReceivedDocumentsCompleted(this, new GetReceivedDocumentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telronor.example/GM24IntegrationService/IGM24IntegrationService/SetRecipient" +
            "AccessCode", RequestNamespace="http://telronor.example/GM24IntegrationService", ResponseNamespace="http://telronor.example/GM24IntegrationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetRecipientAccessCode([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string login, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string password, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string recipientEmail, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string newAccessCode) {
            this.Invoke("SetRecipientAccessCode", new object[] {
                        login,
                        password,
                        recipientEmail,
                        newAccessCode});
        }
        
        /// <remarks/>
        public void SetRecipientAccessCodeAsync(string login, string password, string recipientEmail, string newAccessCode) {
            this.SetRecipientAccessCodeAsync(login, password, recipientEmail, newAccessCode, null);
        }
        
        /// <remarks/>
        public void SetRecipientAccessCodeAsync(string login, string password, string recipientEmail, string newAccessCode, object userState) {
            if ((this.SetRecipientAccessCodeOperationCompleted == null)) {
                this.SetRecipientAccessCodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetRecipientAccessCodeOperationCompleted);
            }
            this.InvokeAsync("SetRecipientAccessCode", new object[] {
                        login,
                        password,
                        recipientEmail,
                        newAccessCode}, this.SetRecipientAccessCodeOperationCompleted, userState);
        }
        
        private void OnSetRecipientAccessCodeOperationCompleted(object arg) {
            if ((this.SetRecipientAccessCodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetRecipientAccessCodeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telronor.example/GM24IntegrationService/IGM24IntegrationService/GetTimeStamp" +
            "Config", RequestNamespace="http://telronor.example/GM24IntegrationService", ResponseNamespace="http://telronor.example/GM24IntegrationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("TimeStampAuthority", IsNullable=true)]
        public string GetTimeStampConfig([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string login, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string password, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)] out byte[] TimeStampCertStore, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] out string TimeStampCertStorePassword, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] out string TimeStampLogin, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] out string TimeStampPwd) {
            object[] results = this.Invoke("GetTimeStampConfig", new object[] {
                        login,
                        password});
            TimeStampCertStore = ((byte[])(results[1]));
            TimeStampCertStorePassword = ((string)(results[2]));
            TimeStampLogin = ((string)(results[3]));
            TimeStampPwd = ((string)(results[4]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetTimeStampConfigAsync(string login, string password) {
            this.GetTimeStampConfigAsync(login, password, null);
        }
        
        /// <remarks/>
        public void GetTimeStampConfigAsync(string login, string password, object userState) {
            if ((this.GetTimeStampConfigOperationCompleted == null)) {
                this.GetTimeStampConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTimeStampConfigOperationCompleted);
            }
            this.InvokeAsync("GetTimeStampConfig", new object[] {
                        login,
                        password}, this.GetTimeStampConfigOperationCompleted, userState);
        }
        
        private void OnGetTimeStampConfigOperationCompleted(object arg) {
            if ((this.GetTimeStampConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTimeStampConfigCompleted(this, new GetTimeStampConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telronor.example/GM24IntegrationService/IGM24IntegrationService/DirectorySig" +
            "nerLogin", RequestNamespace="http://telronor.example/GM24IntegrationService", ResponseNamespace="http://telronor.example/GM24IntegrationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("allowed", IsNullable=true)]
        public string DirectorySignerLogin([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string login, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string password) {
            object[] results = this.Invoke("DirectorySignerLogin", new object[] {
                        login,
                        password});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DirectorySignerLoginAsync(string login, string password) {
            this.DirectorySignerLoginAsync(login, password, null);
        }
        
        /// <remarks/>
        public void DirectorySignerLoginAsync(string login, string password, object userState) {
            if ((this.DirectorySignerLoginOperationCompleted == null)) {
                this.DirectorySignerLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDirectorySignerLoginOperationCompleted);
            }
            this.InvokeAsync("DirectorySignerLogin", new object[] {
                        login,
                        password}, this.DirectorySignerLoginOperationCompleted, userState);
        }
        
        private void OnDirectorySignerLoginOperationCompleted(object arg) {
            if ((this.DirectorySignerLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DirectorySignerLoginCompleted(this, new DirectorySignerLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://telronor.example/GM24IntegrationService/IGM24IntegrationService/DirectorySig" +
            "nerGetTimeStamp", RequestNamespace="http://telronor.example/GM24IntegrationService", ResponseNamespace="http://telronor.example/GM24IntegrationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ts", DataType="base64Binary", IsNullable=true)]
        public byte[] DirectorySignerGetTimeStamp([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)] byte[] data) {
            object[] results = this.Invoke("DirectorySignerGetTimeStamp", new object[] {
                        data});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void DirectorySignerGetTimeStampAsync(byte[] data) {
            this.DirectorySignerGetTimeStampAsync(data, null);
        }
        
        /// <remarks/>
        public void DirectorySignerGetTimeStampAsync(byte[] data, object userState) {
            if ((this.DirectorySignerGetTimeStampOperationCompleted == null)) {
                this.DirectorySignerGetTimeStampOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDirectorySignerGetTimeStampOperationCompleted);
            }
            this.InvokeAsync("DirectorySignerGetTimeStamp", new object[] {
                        data}, this.DirectorySignerGetTimeStampOperationCompleted, userState);
        }
        
        private void OnDirectorySignerGetTimeStampOperationCompleted(object arg) {
            if ((this.DirectorySignerGetTimeStampCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DirectorySignerGetTimeStampCompleted(this, new DirectorySignerGetTimeStampCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GenerateCompletedEventHandler(object sender, GenerateCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GenerateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GenerateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GenerateAndSendCompletedEventHandler(object sender, GenerateAndSendCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GenerateAndSendCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GenerateAndSendCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void ImportDocumentCompletedEventHandler(object sender, ImportDocumentCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ImportDocumentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ImportDocumentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void ImportAndSendCompletedEventHandler(object sender, ImportAndSendCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ImportAndSendCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ImportAndSendCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetSentDocumentsCompletedEventHandler(object sender, GetSentDocumentsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSentDocumentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSentDocumentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetSentDocumentsStatusCompletedEventHandler(object sender, GetSentDocumentsStatusCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSentDocumentsStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSentDocumentsStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetReceivedDocumentsCompletedEventHandler(object sender, GetReceivedDocumentsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetReceivedDocumentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetReceivedDocumentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SetRecipientAccessCodeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetTimeStampConfigCompletedEventHandler(object sender, GetTimeStampConfigCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetTimeStampConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetTimeStampConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void DirectorySignerLoginCompletedEventHandler(object sender, DirectorySignerLoginCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DirectorySignerLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DirectorySignerLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void DirectorySignerGetTimeStampCompletedEventHandler(object sender, DirectorySignerGetTimeStampCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DirectorySignerGetTimeStampCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DirectorySignerGetTimeStampCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
}
