namespace Evrinia.K12EM.UICommon.TSServerInfoRef {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void ListServerInfoCompletedEventHandler(object sender, ListServerInfoCompletedEventArgs e);
}

namespace Evrinia.K12EM.UICommon.TSServerInfoRef {
    /// <summary>
    /// 服务器登记服务的Web Service代理
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="TSServerInfoSvcSoap", Namespace="http://tempuri.org/")]
    public partial class TSServerInfoSvc : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public TSServerInfoSvc() {
            this.Url = "http://www.serverinfo.example/WS/TSServerInfoSvc.asmx";
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ListServerInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EnServiceInfo[] ListServerInfo(string securityKey, string serverId) {
            object[] results = this.Invoke("ListServerInfo", new object[] { securityKey, serverId });
            return ((EnServiceInfo[])(results[0]));
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EnServiceInfo {
        public string ServiceVersion { get; set; }
        public string Url { get; set; }
    }

    public partial class ListServerInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal ListServerInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public EnServiceInfo[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((EnServiceInfo[])(this.results[0]));
            }
        }
    }
}
