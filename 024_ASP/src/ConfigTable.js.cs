/*
 * Serves ~/js/ConfigTable.js.aspx as a UTF-8 JavaScript response. The body joins fixed text slices
 * from a shared string resource with values computed on each request. The constructor loads that
 * resource and the file dependency list into static fields once. FrameworkInitialize then points
 * the page at the resource, attaches the single render step and turns on input validation. During
 * rendering, __Render__control1 writes the body in order. Every output step is wrapped in a
 * Begin/End tracing pair, and each half does nothing when its helper method could not be loaded.
 */
#pragma warning disable 1591

namespace ASP
{
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class js_configtable_js_aspx : global::GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        /// <summary>
        /// Resolved once, when the class is first used. It stays null when the helper assembly or
        /// its method cannot be found, and then every Begin tracing call is a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Looked up separately from the Begin method, so either one can be null while the other is
        /// not.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Guards the one-time load in the constructor. Once the first instance sets it, later
        /// instances reuse the static resource and dependency objects.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// The text block that WriteUTF8ResourceString reads by offset and length during rendering.
        /// </summary>
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_configtable_js_aspx()
        {
            this.AppRelativeVirtualPath = "~/js/ConfigTable.js.aspx";
            // Only the first instance reads the resource and builds the dependency list. All later
            // requests share both.
            if ((global::ASP.js_configtable_js_aspx.__initialized == false))
            {
                global::ASP.js_configtable_js_aspx.__stringResource = this.ReadStringResource();
                string[] dependencies = new string[1];
                dependencies[0] = "~/js/ConfigTable.js.aspx";
                global::ASP.js_configtable_js_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.js_configtable_js_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 allows about 347 days (30000000 / 86400)
            // before the request is cut off.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // The cast throws InvalidCastException if the context profile is not a
                // DefaultProfile.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected override bool SupportAutoEvents
        {
            get
            {
                // Returning false means handlers such as Page_Load are not bound by name. The
                // output comes from the render delegate set in __BuildControlTree.
                return false;
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.js_configtable_js_aspx __ctrl)
        {
            // These settings make the response text/javascript in UTF-8, with no view state or
            // event validation data.
            __ctrl.ContentType = "text/javascript";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Culture setup runs here, before the render delegate is attached and before any text
            // is written.
            this.InitializeCulture();
            // No child controls are added; the whole response body comes from __Render__control1.
            __ctrl.SetRenderMethodDelegate(__Render__control1);
        }
        
        /// <summary>
        /// Each trace call passes the page path, two numbers and a flag. The numbers chain, with
        /// each start equal to the previous start plus its length: 195 + 30 = 225, 225 + 2866 =
        /// 3091, and 3091 + 25 = 3116.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/ConfigTable.js.aspx",
                        195,
                        30,
                        false});
            
            // Expires is in minutes, so 10080 lets clients cache the script for 7 days (10080 / 60
            // / 24).
            Response.Expires = 10080;
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/ConfigTable.js.aspx",
                        225,
                        2866,
                        true});
            // Writes a slice of length 2866 from offset 129489. The next slice starts at 129489 +
            // 2866 = 132355, so the slices read the resource back to back.
            this.WriteUTF8ResourceString(__w,  129489,  2866, true);

            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/ConfigTable.js.aspx",
                        3091,
                        25,
                        false});
            
            // The PathPrefix() result is written as returned at each of the four points between
            // resource slices, and it is called anew on every request.
            __w.Write(GARTATRO.General.PathPrefix());
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/ConfigTable.js.aspx",
                        3116,
                        938,
                        true});
            this.WriteUTF8ResourceString(__w,  132355,  938, true);

            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/ConfigTable.js.aspx",
                        4054,
                        26,
                        false});
            
            __w.Write(GARTATRO.General.PathPrefix());
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/ConfigTable.js.aspx",
                        4080,
                        5178,
                        true});
            this.WriteUTF8ResourceString(__w,  133293,  5178, true);

            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/ConfigTable.js.aspx",
                        9258,
                        25,
                        false});
            
            __w.Write(GARTATRO.General.PathPrefix());
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/ConfigTable.js.aspx",
                        9283,
                        19944,
                        true});
            this.WriteUTF8ResourceString(__w,  138471,  19944, true);

            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/ConfigTable.js.aspx",
                        29227,
                        26,
                        false});
            
            __w.Write(GARTATRO.General.PathPrefix());
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/ConfigTable.js.aspx",
                        29253,
                        337,
                        true});
            // 158415 + 337 = 158752 is where the final slice begins. The inline literals and Tr.Do
            // values written in between do not use any of the resource.
            this.WriteUTF8ResourceString(__w,  158415,  337, true);

            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/ConfigTable.js.aspx",
                        29590,
                        36,
                        false});
            
            // The value returned by Tr.Do is written as returned, between the double quotes opened
            // and closed by the neighbouring text.
            __w.Write(GARTATRO.Tr.Do("Confirmation", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/ConfigTable.js.aspx",
                        29626,
                        98,
                        true});
            
            // Closes the quoted value just written and emits the dialog options. It then opens a
            // button key string, which the next Tr.Do result fills.
            __w.Write("\",\r\n        resizable: false,\r\n        draggable: false,\r\n     \r\n        buttons: {\r\n            \"");
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/ConfigTable.js.aspx",
                        29724,
                        26,
                        false});
            
            __w.Write(GARTATRO.Tr.Do("Ok", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/ConfigTable.js.aspx",
                        29750,
                        79,
                        true});
            
            // The first button's handler only returns true. The literal then opens the key string
            // for the second button.
            __w.Write("\": function () {\r\n                return true;\r\n\r\n            },\r\n            \"");
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/ConfigTable.js.aspx",
                        29829,
                        30,
                        false});
            
            __w.Write(GARTATRO.Tr.Do("Cancel", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/ConfigTable.js.aspx",
                        29859,
                        1431,
                        true});
            // The final slice, 1431 long, finishes the script after the second button label.
            this.WriteUTF8ResourceString(__w,  158752,  1431, true);

            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
        {
            // With throwOnError false, GetType returns null instead of throwing when the assembly
            // or type is missing. With ignoreCase false, the match is case-sensitive.
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if (helpersType != null)
            {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters)
        {
            if (__PageInspector_BeginRenderTracingMethod != null)
            {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters)
        {
            if (__PageInspector_EndRenderTracingMethod != null)
            {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            SetStringResourcePointer(__stringResource, 0);
            __BuildControlTree(this);
            AddWrappedFileDependencies(__fileDependencies);
            // Turns on request validation, so later reads of form, query string and cookie values
            // are checked.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode()
        {
            return 2103191765;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
