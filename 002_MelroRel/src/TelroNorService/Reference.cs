using System.ServiceModel;

namespace MelroRel.TelroNorService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "GetTimeStampConfig", WrapperNamespace = "http://telronor.pl/GM24IntegrationService", IsWrapped = true)]
    public partial class GetTimeStampConfigRequest
    {

        [MessageBodyMember(Namespace = "http://telronor.pl/GM24IntegrationService", Order = 0)]
        public string login;

        [MessageBodyMember(Namespace = "http://telronor.pl/GM24IntegrationService", Order = 1)]
        public string password;

        public GetTimeStampConfigRequest()
        {
        }

        public GetTimeStampConfigRequest(string login, string password)
        {
            this.login = login;
            this.password = password;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "GetTimeStampConfigResponse", WrapperNamespace = "http://telronor.pl/GM24IntegrationService", IsWrapped = true)]
    public partial class GetTimeStampConfigResponse
    {

        [MessageBodyMember(Namespace = "http://telronor.pl/GM24IntegrationService", Order = 0)]
        public string TimeStampAuthority;

        [MessageBodyMember(Namespace = "http://telronor.pl/GM24IntegrationService", Order = 1)]
        public byte[] TimeStampCertStore;

        [MessageBodyMember(Namespace = "http://telronor.pl/GM24IntegrationService", Order = 2)]
        public string TimeStampCertStorePassword;

        [MessageBodyMember(Namespace = "http://telronor.pl/GM24IntegrationService", Order = 3)]
        public string TimeStampLogin;

        [MessageBodyMember(Namespace = "http://telronor.pl/GM24IntegrationService", Order = 4)]
        public string TimeStampPwd;

        public GetTimeStampConfigResponse()
        {
        }

        public GetTimeStampConfigResponse(string TimeStampAuthority, byte[] TimeStampCertStore, string TimeStampCertStorePassword, string TimeStampLogin, string TimeStampPwd)
        {
            this.TimeStampAuthority = TimeStampAuthority;
            this.TimeStampCertStore = TimeStampCertStore;
            this.TimeStampCertStorePassword = TimeStampCertStorePassword;
            this.TimeStampLogin = TimeStampLogin;
            this.TimeStampPwd = TimeStampPwd;
        }
    }

    /// <summary>
    /// The service's identifier of a document, as its operations on documents name it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "DocumentID", Namespace = "http://telronor.pl/GM24IntegrationService")]
    public partial class DocumentID
    {
    }
}
