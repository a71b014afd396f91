/*
 * Builds the control tree of a helpdesk content page that uses ~/main.master, and supplies static
 * factory methods that create three page types. During FrameworkInitialize the base setup runs
 * first, then the string resource pointer is set, and then the tree is built. Building the tree
 * picks the master page, registers two content templates by placeholder name, and adds a
 * line-break literal.
 */
#pragma warning disable 1591

namespace ASP
{
    /// <summary>
    ///helpdesk_helpdesk_master
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class helpdesk_helpdesk_master : helpdesk_helpdesk
    {

        /// <summary>
        /// Shared by every instance and handed to SetStringResourcePointer at offset 0.
        /// </summary>
        private static object @__stringResource;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.helpdesk_helpdesk_master @__ctrl) {
            // Setting this inside FrameworkInitialize works because ASP.NET only accepts
            // MasterPageFile changes up to PreInit.
            @__ctrl.MasterPageFile = @"~/main.master";
            // Keys must match ContentPlaceHolder IDs in the master; the delegate runs only when
            // the template is instantiated.
            this.AddContentTemplate("HeadContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n"));
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(@__stringResource, 0);
            this.@__BuildControlTree(this);
        }

        /// <summary>
        /// Resolved once, when the type is first initialized, and shared by all instances.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}

namespace __ASP {
    using System.Web;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Reflection;
    
    /// <summary>
    /// The private constructor leaves only the static methods, each returning a new page instance
    /// typed as object.
    /// </summary>
    internal class FastObjectFactory_app_web_tchrha5b
    {
        private FastObjectFactory_app_web_tchrha5b()
        {
        }

        private static object Create_ASP_helpdesk_printpreview_aspx()
        {
            return new ASP.helpdesk_printpreview_aspx();
        }

        private static object Create_ASP_helpdesk_ticketnotes_aspx()
        {
            return new ASP.helpdesk_ticketnotes_aspx();
        }

        private static object Create_ASP_helpdesk_helpdesk_master()
        {
            return new ASP.helpdesk_helpdesk_master();
        }

    }
}
