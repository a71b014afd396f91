/*
 * Serves the page at ~/js/Ralvorix.js.aspx as a UTF-8 JavaScript response with read-only session
 * access. Each constructor call sets the page path, but only the first fills the shared static
 * string resource and dependency list. The control-tree builder then sets the response type,
 * encoding and validation flags and hands output to a render delegate.
 */
namespace ASP
{
    using System.Web;
    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class js_ralvorix_js_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        /// <summary>
        /// Set true after the first construction so later instances reuse the shared resource and
        /// dependency list.
        /// </summary>
        private static bool @__initialized;

        private static object @__stringResource;

        /// <summary>
        /// Holds the wrapped dependency list, which names only this page's own file.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_ralvorix_js_aspx()
        {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/js/Ralvorix.js.aspx";
            if ((global::ASP.js_ralvorix_js_aspx.@__initialized == false))
            {
                global::ASP.js_ralvorix_js_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/js/Ralvorix.js.aspx";
                global::ASP.js_ralvorix_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.js_ralvorix_js_aspx.@__initialized = true;
            }
            // Runs on every construction, unlike the one-time static setup above.
            this.Server.ScriptTimeout = 30000000;
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        protected override bool SupportAutoEvents
        {
            get
            {
                // False means page event handlers are not wired up by their method names.
                return false;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(js_ralvorix_js_aspx __ctrl)
        {
            // The MIME type and charset make browsers treat the output as script text.
            __ctrl.ContentType = "text/javascript";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
    }
}
