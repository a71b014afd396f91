/*
 * Serves the Mailreports page: on a first request it sends no-cache headers, writes a fixed block
 * of markup from the page's string resource, renders a form holding a hidden input named
 * "selected", and lists each row of the inherited Results table as a list item in a popup
 * container. The constructor loads the string resource and file dependencies once into static
 * fields. FrameworkInitialize then points the page at that resource, builds the control tree and
 * turns on request validation. The tree's only child is the form, and a render delegate replaces
 * default child rendering, so the form appears only where the render method draws it. Tracing
 * hooks are bound by reflection when the type loads and do nothing if the helper type is absent.
 */
using System;
using System.Data;
using System.Net.Mail;
using System.Diagnostics;
using System.Data.SqlClient;

using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Web.Configuration;
namespace ASP {
    /// <summary>
    ///configuration_emailalerts_mailreports_aspx
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_emailalerts_mailreports_aspx : global::Configuration_Emailalerts_Mailreports, IHttpHandler {
        
        /// <summary>
        /// Shared by every instance; once set, later constructions reuse the cached resource and
        /// dependencies instead of loading them again.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's string resource; WriteUTF8ResourceString in the render method reads
        /// from it once FrameworkInitialize has set the pointer.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped forms of the .aspx and code-behind paths, attached to each page in
        /// FrameworkInitialize so that changes to those files are tracked.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        ///configuration_emailalerts_mailreports_aspx()
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_emailalerts_mailreports_aspx() {
            this.AppRelativeVirtualPath = "~/configuration/Emailalerts/Mailreports.aspx";
            // Only the first construction reads the resource and builds the dependency list; the
            // flag is set last, after both static fields are filled.
            if (!__initialized) {
                __stringResource = this.ReadStringResource();
                string[] dependencies = new string[2];
                dependencies[0] = "~/configuration/Emailalerts/Mailreports.aspx";
                dependencies[1] = "~/configuration/Emailalerts/Mailreports.aspx.cs";
                __fileDependencies = this.GetWrappedFileDependencies(dependencies);
                __initialized = true;
            }
            // ScriptTimeout is measured in seconds, so this large value lets long-running requests
            // for this page keep going.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        ///Build Content Control
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control2() {
            System.Web.UI.LiteralControl __ctrl;
            // Markup for the hidden input named "selected", placed inside the form as its only
            // child.
            __ctrl = new System.Web.UI.LiteralControl("\r\n      <input type=\"hidden\" name=\"selected\" id=\"selected\"/>\r\n  ");
            __PageInspector_SetTraceData(new System.Object[] { __ctrl, 
                    null, 
                    4156, 
                    64, 
                    true});
            return __ctrl;
        }
        
        /// <summary>
        ///Build Control Form1
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Stores the form in the inherited Form1 member so code in the base class can reach
            // it.
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            System.Web.UI.LiteralControl __ctrl2;
            __ctrl2 = this.__BuildControl__control2();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl2);
            __PageInspector_SetTraceData(new System.Object[] { @__ctrl, 
                    null, 
                    4124, 
                    103, 
                    false});
            return @__ctrl;
        }

		/// <summary>
		/// Looks up a static method on the tracing helper type; Type.GetType is told not to throw,
		/// so a missing assembly yields null and the method returns null too.
		/// </summary>
		private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
			// Get "Microsoft.VisualStudio.Web.PageInspector.Runtime" type
			Type helperImplType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false /*throwOnError*/, false /*ignoreCase*/);
			if (helperImplType != null) {
				return helperImplType.GetMethod(helperName);
			}
			return null;
		}

		/// <summary>
		/// Bound once when the type loads; a null result turns every later SetTraceData call into a
		/// no-op.
		/// </summary>
		private static global::System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

		/// <summary>
		/// Forwards its arguments to the helper as a static call, with null as the target, and only
		/// when the helper was found.
		/// </summary>
		private void __PageInspector_SetTraceData(params object[] parameters) {
			if (__PageInspector_SetTraceDataMethod != null) {
				__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
			}
		}

		private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

		private void __PageInspector_BeginRenderTracing(params object[] parameters) {
			if (__PageInspector_BeginRenderTracingMethod != null) {
				__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
			}
		}

		private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

		private void __PageInspector_EndRenderTracing(params object[] parameters) {
			if (__PageInspector_EndRenderTracingMethod != null) {
				__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
			}
		}

        /// <summary>
        ///Build Control Tree control1
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(configuration_emailalerts_mailreports_aspx __ctrl) {
            // Responses are sent as UTF-8, and neither view state nor event validation is used for
            // this page.
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            __ctrl1 = this.__BuildControlForm1();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The form is the page's only parsed child, which is why the render method can reach
            // it as Controls[0].
            __parser.AddParsedSubObject(__ctrl1);
            // With this delegate in place the page no longer renders its children by default;
            // __Render__control1 decides what is written and when.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        ///Render Method __Render__control1
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __PageInspector_BeginRenderTracing(__w, "/configuration/Emailalerts/Mailreports.aspx", 308, 147, false);
                // The three headers stop browsers and proxies from caching the page, so the list
                // is fetched fresh on every request.
                this.Response.CacheControl = "no-cache";
                           this.Response.AddHeader("Pragma", "no-cache");
                           this.Response.Expires = -1;
            
            // On a postback nothing is written after the headers: neither the resource markup, the
            // form nor the list.
            if ( ! this.IsPostBack )
                        {
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, "/configuration/Emailalerts/Mailreports.aspx", 455, 3669, true);
                            this.WriteUTF8ResourceString(__w, 21743, 3669, true);
                __PageInspector_EndRenderTracing(__w);
                // Draws the form built in __BuildControlForm1 at this point in the output, between
                // the resource markup and the popup list.
                parameterContainer.Controls[0].RenderControl(__w);
                __PageInspector_BeginRenderTracing(__w, "/configuration/Emailalerts/Mailreports.aspx", 4227, 59, true);
                 __w.Write("\r\n\r\n  <div id=\"popupcont\">\r\n  <ul class=\"popupselect\" >\r\n  ");__PageInspector_EndRenderTracing(__w);__PageInspector_BeginRenderTracing(__w, "/configuration/Emailalerts/Mailreports.aspx", 4286, 41, false);
                    // Results comes from the base class and must hold a table by render time; an
                    // empty table still writes the surrounding div and an empty ul.
                    foreach (DataRow row in Results.Rows)
                    {
                __PageInspector_EndRenderTracing(__w);__PageInspector_BeginRenderTracing(__w, "/configuration/Emailalerts/Mailreports.aspx", 4327, 17, true);
                     __w.Write("\r\n       <li id=\"");__PageInspector_EndRenderTracing(__w);__PageInspector_BeginRenderTracing(__w, "/configuration/Emailalerts/Mailreports.aspx", 4344, 23, false);
 // Each value is HTML-encoded, so a query holding a double quote or angle bracket cannot break out
 // of the id attribute.
 __w.Write(HttpUtility.HtmlEncode(row["Reportquery"]));__PageInspector_EndRenderTracing(__w);__PageInspector_BeginRenderTracing(__w, "/configuration/Emailalerts/Mailreports.aspx", 4367, 2, true);
 __w.Write("\">");__PageInspector_EndRenderTracing(__w);__PageInspector_BeginRenderTracing(__w, "/configuration/Emailalerts/Mailreports.aspx", 4369, 23, false);
 // The title becomes the visible text of the item; a row with Reporttitle "Weekly" yields <li
 // id="...">Weekly</li>.
 __w.Write(HttpUtility.HtmlEncode(row["Reporttitle"]));__PageInspector_EndRenderTracing(__w);__PageInspector_BeginRenderTracing(__w, "/configuration/Emailalerts/Mailreports.aspx", 4392, 9, true);
 __w.Write("</li>\r\n  ");__PageInspector_EndRenderTracing(__w);__PageInspector_BeginRenderTracing(__w, "/configuration/Emailalerts/Mailreports.aspx", 4401, 7, false);
}__PageInspector_EndRenderTracing(__w);__PageInspector_BeginRenderTracing(__w, "/configuration/Emailalerts/Mailreports.aspx", 4408, 25, true);
                 __w.Write("\r\n  </ul>\r\n  </div>\r\n    ");__PageInspector_EndRenderTracing(__w);__PageInspector_BeginRenderTracing(__w, "/configuration/Emailalerts/Mailreports.aspx", 4433, 7, false);
}__PageInspector_EndRenderTracing(__w);
        }
        
        /// <summary>
        ///FrameworkInitialize()
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must come before the tree is built and rendered, because the render method writes
            // slices of this resource.
            SetStringResourcePointer(__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(__fileDependencies);
            // Turns on validation of the request collections, so form, query string and cookie
            // values are checked when they are read.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        ///GetTypeHashCode()
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1201821017;
        }
        
        /// <summary>
        ///ProcessRequest(HttpContext context)
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    using System;
    
    
    /// <summary>
    ///FastObjectFactory_app_web_ma3re2rd Class
    /// </summary>
    /// <remarks>
    /// Provides methods for instantiating specific types without use of reflection.
    /// </remarks>
    internal class FastObjectFactory_app_web_ma3re2rd {
        
        /// <summary>
        /// The private constructor keeps the class from being instantiated; it is used only through
        /// its static method.
        /// </summary>
        private FastObjectFactory_app_web_ma3re2rd() {
        }
        
        /// <summary>
        ///Create_ASP_configuration_emailalerts_mailreports_aspx Method
        /// </summary>
        private static object Create_ASP_configuration_emailalerts_mailreports_aspx() {
            // Calls the page constructor directly, which in turn fills the shared static fields
            // the first time it runs.
            return new ASP.configuration_emailalerts_mailreports_aspx();
        }
        
    }
}
