/*
 * Defines two page handlers that write their whole response from one render delegate instead of
 * server controls. For the status page, the constructor records file dependencies once and
 * FrameworkInitialize installs the render delegate. The inherited Page_Load fills Inprogress,
 * Placeinqueue and Serverdown, and the delegate turns those fields into one status fragment. The
 * autosuggest page turns off name-based event wiring; when it renders, it clears the buffer and
 * writes XML built from the q request value. Both pages carry optional tracing hooks that they
 * find by reflection.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Diagnostics;
    
    
    /// <summary>
    /// Handler for ~/scanstatus.aspx. It inherits the status fields and Page_Load from scanstatus,
    /// so the fields read during rendering are already filled by the load phase, which runs before
    /// render.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class scanstatus_aspx : global::scanstatus, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances, so only the first instance built in the application domain
        /// creates the dependency list; later instances reuse it.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependencies for the page and its .cs file, which FrameworkInitialize
        /// attaches to every instance.
        /// </summary>
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public scanstatus_aspx() {
            string[] dependencies;
            ((global::System.Web.UI.Page)(this)).AppRelativeVirtualPath = "~/scanstatus.aspx";
            // GetWrappedFileDependencies runs only while the static flag is false, and the flag is
            // set only after the list has been stored.
            if ((global::ASP.scanstatus_aspx.@__initialized == false)) {
                dependencies = new string[] {
                        "~/scanstatus.aspx",
                        "~/scanstatus.aspx.cs"};
                global::ASP.scanstatus_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.scanstatus_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        #pragma warning disable 1998
        /// <summary>
        /// Sets up the page in place of a control tree: UTF-8 output, no view state, no event
        /// validation, culture setup, and finally the render delegate that produces all markup.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.scanstatus_aspx @__ctrl) {
            this.ResponseEncoding = "utf-8";

            #pragma warning restore 1998
            @__ctrl.EnableViewState = false;
            
            #line 235 "/scanstatus.aspx"
            @__ctrl.EnableEventValidation = false;

            #line default
            #line hidden

            #line 1 "/scanstatus.aspx"
            this.InitializeCulture();

            #line default
            #line hidden

            #pragma warning disable 1998
            // Replaces normal child rendering, so the page body is exactly what __Render__control1
            // writes.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes one fragment, chosen in this order: Serverdown first, then Inprogress, then a
        /// non-zero queue position, and otherwise idle. The rel attribute is 1 while scanning or
        /// queued and 0 when idle or unavailable, so the two groups can be told apart from the
        /// markup alone.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 241 "/scanstatus.aspx"

			// Runs the site-wide access check before any status markup is written.
			GARTATRO.General.CheckWebsiteAccess();
			// These three settings tell browsers and proxies not to cache the response. Expires -1
			// marks it as already expired, so each request reaches the server and reflects the
			// current fields.
			Response.CacheControl = "no-cache";
			Response.AddHeader("Pragma", "no-cache");
			Response.Expires = -1;

            if (!Serverdown)
            {
                if (Inprogress)
                {


            #line default
            #line hidden

            #pragma warning restore 1998
            #line 467 "/scanstatus.aspx"
            __w.Write("\r\n<img src=\"");

            #line default
            #line hidden

            #line 479 "/scanstatus.aspx"
                        // PathPrefix is written between the two literal halves of the src
                        // attribute, so the final path is the prefix followed by
                        // images/scanning.gif.
                        __w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden

            #pragma warning disable 1998
            #line 504 "/scanstatus.aspx"
            __w.Write("images/scanning.gif\" width=\"16\" height=\"11\" id=\"scanimage\" rel=\"1\"/> Scan i" +
"n progress\r\n  \r\n   ");

            #line default
            #line hidden

            #line 598 "/scanstatus.aspx"

                }
                else if (Placeinqueue.ToString() != "0")
                {


            #line default
            #line hidden

            #pragma warning restore 1998
            #line 673 "/scanstatus.aspx"
            // Reached when Placeinqueue is not zero, which is tested by comparing its string form
            // with "0"; negative values take this branch too.
            __w.Write("\r\n  <img src=\"");

            #line default
            #line hidden

            #line 687 "/scanstatus.aspx"
                        __w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden

            #pragma warning disable 1998
            #line 712 "/scanstatus.aspx"
            __w.Write("images/scanning.gif\" width=\"16\" height=\"11\" id=\"scanimage\" rel=\"1\"/> Queued:" +
" ");

            #line default
            #line hidden

            #line 789 "/scanstatus.aspx"
          // Placeinqueue is an int, so HtmlEncode gets its string form. For example, 3 renders as
          // "Queued: 3" and -1 renders as "Queued: -1".
          __w.Write(System.Web.HttpUtility.HtmlEncode(Placeinqueue));

            #line default
            #line hidden

            #pragma warning disable 1998
            #line 808 "/scanstatus.aspx"
            __w.Write("\r\n      ");

            #line default
            #line hidden

            #line 816 "/scanstatus.aspx"

                }
                else
                {


            #line default
            #line hidden

            #pragma warning restore 1998
            #line 843 "/scanstatus.aspx"
            __w.Write("\r\n      <img src=\"");

            #line default
            #line hidden

            #line 861 "/scanstatus.aspx"
                        __w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden

            #pragma warning disable 1998
            #line 886 "/scanstatus.aspx"
            // Idle state uses a different image and rel="0", with no text after the image.
            __w.Write("images/idle.png\" width=\"16\" height=\"11\" id=\"scanimage\" rel=\"0\"/>");

            #line default
            #line hidden

            #line 950 "/scanstatus.aspx"

                }

            }
            else
            {


            #line default
            #line hidden

            #pragma warning restore 1998
            #line 984 "/scanstatus.aspx"
            // Shown whenever Serverdown is true, whatever Inprogress or Placeinqueue hold. It has
            // rel="0" like idle but no image.
            __w.Write("<span class=\"rred\" rel=\"0\">Scanserver unavailable</span>");

            #line default
            #line hidden

            #line 1040 "/scanstatus.aspx"

            }

            #line default
            #line hidden

            #pragma warning disable 1998
        }
        #pragma warning restore 1998
        
		/// <summary>
		/// Resolves the helper type by its assembly-qualified name with throwOnError false, so a
		/// missing assembly yields null instead of an exception. GetMethod also returns null when
		/// no public method has that name.
		/// </summary>
		private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
			System.Type helper = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
			if ((helper != null)) {
				return helper.GetMethod(helperName);
			}
			else {
				return null;
			}
        }
        
		/// <summary>
		/// Does nothing when the begin method was not found; otherwise it invokes it as a static
		/// method with the given arguments.
		/// </summary>
		private void __PageInspector_BeginRenderTracing(object[] parameters) {
			if ((__PageInspector_BeginRenderTracingMethod != null)) {
				__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
			}
        }
        /// <summary>
        /// Resolved once during type initialization and left null where the helper cannot be
        /// loaded.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
		/// <summary>
		/// Same guard as the begin hook: a null method means no call is made.
		/// </summary>
		private void __PageInspector_EndRenderTracing(object[] parameters) {
			if ((__PageInspector_EndRenderTracingMethod != null)) {
				__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
			}
        }
        /// <summary>
        /// Resolved once at type initialization, like the begin hook.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.scanstatus_aspx.@__fileDependencies);
            // Turns on request validation, so Form, QueryString and Cookies values are checked
            // when first read, and a flagged value raises an exception instead of being returned.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 2103191765;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Diagnostics;
    
    
    /// <summary>
    /// Handler for ~/autosuggest.aspx with read-only session access. Only the .aspx file is listed
    /// as its dependency.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class autosuggest_aspx : global::GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public autosuggest_aspx() {
            string[] dependencies;
            ((global::System.Web.UI.Page)(this)).AppRelativeVirtualPath = "~/autosuggest.aspx";
            if ((global::ASP.autosuggest_aspx.@__initialized == false)) {
                dependencies = new string[] {
                        "~/autosuggest.aspx"};
                global::ASP.autosuggest_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.autosuggest_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Explicit cast of the request's profile, which throws if the profile object is some other
        /// non-null type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops methods such as Page_Load from being wired to page events by name,
        /// so all work happens in the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Casts the current application instance to the global_asax type.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        #pragma warning disable 1998
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.autosuggest_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";

            #pragma warning restore 1998
            @__ctrl.EnableViewState = false;
            
            #line 234 "/autosuggest.aspx"
            @__ctrl.EnableEventValidation = false;

            #line default
            #line hidden

            #line 1 "/autosuggest.aspx"
            this.InitializeCulture();

            #line default
            #line hidden

            #pragma warning disable 1998
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Produces the whole response: a permission check, a cleared buffer, then XML only when q
        /// has a value. With q missing or empty, the body stays empty.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 226 "/autosuggest.aspx"
            
			// Checks the AccessAssetManagement permission before anything is written; what happens
			// without it is decided inside CheckRoleRedirect.
			GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
			// Discards anything already buffered, so the XML below is the only body content.
			Response.Clear();

			// Request["q"] searches the query string, form, cookies and server variables in that
			// order. Both null and empty skip the output.
			if (!String.IsNullOrEmpty(Request["q"])) {
				Response.ContentType = "text/xml";
				// ASP.NET has already decoded the value once, and UrlDecode decodes it again. For
				// example, q=a%2Bb arrives here as "a+b" and is passed on as "a b".
				Response.Write(GARTATRO.General.GetXML(Server.UrlDecode(Request["q"])));
			}

            #line default
            #line hidden

        }
        #pragma warning restore 1998
        
		private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
			System.Type helper = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
			if ((helper != null)) {
				return helper.GetMethod(helperName);
			}
			else {
				return null;
			}
        }
        
		private void __PageInspector_BeginRenderTracing(object[] parameters) {
			if ((__PageInspector_BeginRenderTracingMethod != null)) {
				__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
			}
        }
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
		private void __PageInspector_EndRenderTracing(object[] parameters) {
			if ((__PageInspector_EndRenderTracingMethod != null)) {
				__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
			}
        }
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.autosuggest_aspx.@__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 5381;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
