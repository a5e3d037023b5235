namespace Evrinia.K12EM.UICommon.TSServerInfoRef {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void ListServerInfoCompletedEventHandler(object sender, ListServerInfoCompletedEventArgs e);
}
