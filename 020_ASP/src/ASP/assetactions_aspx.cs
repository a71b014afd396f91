namespace ASP {
    
    
    /// <summary>
    /// The generated class of ~/AssetActions.aspx, which is lost: the page builds its own control tree
    /// (AssetActions.DialogForms.aspx.cs FrameworkInitialize), so this class only joins it to its virtual path, as the
    /// generated classes of the other code-built pages do.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class assetactions_aspx : global::AssetActions, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public assetactions_aspx() {
            this.AppRelativeVirtualPath = "~/AssetActions.aspx";
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1457012713;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
