/*
 * Serves the page at "~/user.aspx" on top of the user page class. The first instance loads a
 * string resource and a four-entry file dependency list into static fields, so later instances
 * share them, and every instance sets its own script timeout. Head content is drawn through a
 * render delegate.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    ///User_aspx 的 ASP.NET 应用程序强类型类。
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class user_aspx : global::user, global::System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;

        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public user_aspx() {
            this.AppRelativeVirtualPath = "~/user.aspx";
            // The setup runs only while the flag is false, and the flag is set last, so later
            // constructions skip it.
            if ((global::ASP.user_aspx.@__initialized == false)) {
                global::ASP.user_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = ((string[])(global::System.Array.CreateInstance(typeof(string), 4)));
                dependencies[0] = "~/user.aspx";
                dependencies[1] = "~/main.master";
                dependencies[2] = "~/main.master.cs";
                dependencies[3] = "~/user.aspx.cs";
                // The list covers the page, its master page and both code files.
                global::ASP.user_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.user_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 seconds is about 347 days.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlHeadContent1(global::System.Web.UI.Control @__ctrl) {
            // The control draws its output through __RenderHeadContent1.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderHeadContent1));
        }
    }
}

#pragma warning restore 1591
