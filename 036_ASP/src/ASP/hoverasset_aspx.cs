/*
 * Serves the hoverasset page as an HTTP handler by adding page setup on top of the hoverasset base
 * class. FrameworkInitialize first runs the base setup. It then installs the shared string
 * resource, builds the control tree on this instance, registers the file dependencies and turns on
 * request validation. ProcessRequest passes each request straight to the base page.
 */
namespace ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    ///hoverasset_aspx 的 Control 类。
    ///</summary>
    ///<remarks>
    ///此类型的任何修改将在动态编译的页面类的下一次重新生成时丢失。
    ///</remarks>
    public partial class hoverasset_aspx : global::hoverasset, System.Web.IHttpHandler {
        
        /// <summary>
        ///FrameworkInitialize 方法。
        ///</summary>
        ///<remarks>
        ///此类型的任何修改将在动态编译的页面类的下一次重新生成时丢失。
        ///</remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            base.SetStringResourcePointer(@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            // Turns on ASP.NET request validation, so form, query string and cookie values are
            // checked for potentially dangerous content when the page first reads them.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        ///GetTypeHashCode 方法。
        ///</summary>
        ///<remarks>
        ///此类型的任何修改将在动态编译的页面类的下一次重新生成时丢失。
        ///</remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns the same fixed value for every instance of this type.
            return 390597478;
        }
        
        /// <summary>
        ///ProcessRequest 方法。
        ///</summary>
        ///<remarks>
        ///此类型的任何修改将在动态编译的页面类的下一次重新生成时丢失。
        ///</remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// These are static initializers, so each helper is looked up by name once per type and the
        /// result is shared by all instances.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = @__PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");
    }
}
