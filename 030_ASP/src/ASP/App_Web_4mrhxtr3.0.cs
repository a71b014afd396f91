/*
 * Builds the helpdesk master page that sits inside main.master and supplies instance factories for
 * it and two helpdesk pages. FrameworkInitialize runs the base setup, hands the string resource
 * pointer to the hiding SetStringResourcePointer in helpdesk_helpdesk, and then builds the control
 * tree. Building the tree sets the outer master, registers the HeadContent and MainContent
 * templates and adds the whitespace literal. The factory class only offers static methods that
 * each call a page's parameterless constructor and return the result as object.
 */
namespace ASP {
    using System.Reflection;
    using System.Reflection.Emit;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    public partial class helpdesk_helpdesk_master : global::helpdesk_helpdesk {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(helpdesk_helpdesk_master @__ctrl) {
            // Setting MasterPageFile here nests this master inside main.master, so its own content
            // is placed through that outer master's placeholders.
            @__ctrl.MasterPageFile = "~/main.master";
            // ASP.NET matches each content template to the outer master's ContentPlaceHolder with
            // the same ID, so these names must match IDs in main.master.
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The pointer is stored before the tree is built so that later text writes through
            // WriteUTF8ResourceString have a resource to read from.
            this.SetStringResourcePointer(@__stringResource, 0);
            this.@__BuildControlTree(this);
        }
        
        /// <summary>
        /// These lookups run once per type, when its static fields are initialized, and resolve
        /// each helper by its method name.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}


namespace __ASP {
    using System.Reflection;
    using System.Reflection.Emit;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    ///FastObjectFactory_app_web_qtcpjfh4 The class is used to create an instance of a given type without invoking its constructor
    /// </summary>
    internal class FastObjectFactory_app_web_qtcpjfh4 {
        /// <summary>
        /// A private constructor keeps the class from being instantiated, because all of its
        /// factory methods are static.
        /// </summary>
        private FastObjectFactory_app_web_qtcpjfh4() {
        }
        
        /// <summary>
        ///Function to create an instance of type ASP.helpdesk_printpreview_aspx
        /// </summary>
        private static object Create_ASP_helpdesk_printpreview_aspx() {
            return new ASP.helpdesk_printpreview_aspx();
        }
        
        /// <summary>
        ///Function to create an instance of type ASP.helpdesk_ticketnotes_aspx
        /// </summary>
        private static object Create_ASP_helpdesk_ticketnotes_aspx() {
            return new ASP.helpdesk_ticketnotes_aspx();
        }
        
        /// <summary>
        ///Function to create an instance of type ASP.helpdesk_helpdesk_master
        /// </summary>
        private static object Create_ASP_helpdesk_helpdesk_master() {
            return new ASP.helpdesk_helpdesk_master();
        }
    }
}
