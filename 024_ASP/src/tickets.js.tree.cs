#pragma warning disable 1591
// The generated pieces that both halves of ASP.js_tickets_js_aspx lack: the constructor, the static
// __stringResource/__fileDependencies fields and __BuildControlTree, which hands the page to its
// render method (RenderTicketsScript). The script text lost with the string resource is not rewritten.

namespace ASP {
    
    
    public partial class js_tickets_js_aspx {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_tickets_js_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/js/tickets.js.aspx";
            if ((global::ASP.js_tickets_js_aspx.@__initialized == false)) {
                global::ASP.js_tickets_js_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/js/tickets.js.aspx";
                global::ASP.js_tickets_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.js_tickets_js_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(js_tickets_js_aspx @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.RenderTicketsScript));
        }
    }
}
#pragma warning restore 1591
