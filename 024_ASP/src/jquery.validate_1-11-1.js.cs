/*
 * Serves ~/js/jquery.validate_1-11-1.js.aspx as a UTF-8 JavaScript response whose middle part is a
 * table of validation messages. A first resource slice is followed by sixteen message entries,
 * each a Tr.Do result written between quotes, and then by a final resource slice. The constructor
 * loads the string resource and the dependency list into static fields once. FrameworkInitialize
 * attaches them along with the render delegate, and __Render__control1 writes everything in order
 * during rendering. Each output step is wrapped in Begin/End tracing calls, and each half does
 * nothing when its helper method is absent.
 */
#pragma warning disable 1591

namespace ASP
{
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class js_jquery_validate_1_11_1_js_aspx : global::GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        /// <summary>
        /// Looked up once per class. It is null when the helper assembly or its BeginRenderTracing
        /// method is not found, and then Begin tracing is skipped.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Looked up independently of the Begin method, so either one can be null on its own.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Set by the first instance after the resource and dependency list are stored, so later
        /// instances skip the load.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// The text block that WriteUTF8ResourceString reads by offset and length. It is shared
        /// across all requests.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// A dependency list on this page's own .aspx file, added to each response in
        /// FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_jquery_validate_1_11_1_js_aspx()
        {
            this.AppRelativeVirtualPath = "~/js/jquery.validate_1-11-1.js.aspx";
            // Runs only the first time; the static fields then serve every later request.
            if ((global::ASP.js_jquery_validate_1_11_1_js_aspx.__initialized == false))
            {
                global::ASP.js_jquery_validate_1_11_1_js_aspx.__stringResource = this.ReadStringResource();
                string[] dependencies = new string[1];
                dependencies[0] = "~/js/jquery.validate_1-11-1.js.aspx";
                global::ASP.js_jquery_validate_1_11_1_js_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.js_jquery_validate_1_11_1_js_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 is about 347 days (30000000 / 86400).
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // Throws InvalidCastException if the context profile is of another type.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected override bool SupportAutoEvents
        {
            get
            {
                // Returning false stops handlers such as Page_Load from being bound by name. The
                // output comes from the render delegate instead.
                return false;
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                // Throws InvalidCastException unless the running application object is a
                // global_asax.
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.js_jquery_validate_1_11_1_js_aspx __ctrl)
        {
            // The content type and encoding mark the body as UTF-8 script. View state and event
            // validation are turned off for this page.
            __ctrl.ContentType = "text/javascript";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Culture setup runs here, before the render delegate is attached and before any text
            // is written.
            this.InitializeCulture();
            // No child controls are created; the response body comes from __Render__control1
            // alone.
            __ctrl.SetRenderMethodDelegate(__Render__control1);
        }
        
        /// <summary>
        /// Each trace call passes the page path, two numbers and a flag. The numbers chain, with
        /// each start equal to the previous start plus its length: 196 + 30 = 226, 226 + 8571 =
        /// 8797, and 8797 + 41 = 8838. For inline literals, the length equals the text written; the
        /// remote literal below, for example, is 16 characters.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        196,
                        30,
                        false});
            
            // Expires is in minutes, so 10080 lets clients cache this script for 7 days (10080 /
            // 60 / 24).
            Response.Expires = 10080;
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        226,
                        8571,
                        true});
            // Writes a slice of length 8573 from offset 452979, with the last argument false,
            // unlike the final slice. 452979 + 8573 = 461552 is exactly where the final slice
            // begins, because the message entries in between are not taken from the resource.
            this.WriteUTF8ResourceString(__w,  452979,  8573, false);

            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        8797,
                        41,
                        false});
            
            // The Tr.Do result is written as returned, between the quotes that the surrounding
            // text opens and closes, so it becomes part of a JavaScript string literal.
            __w.Write(GARTATRO.Tr.Do("This field is required", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        8838,
                        16,
                        true});
            
            // Every entry follows the same pattern. A period and a closing quote end the previous
            // message, followed by a comma, a newline, two tabs, the next key and an opening
            // quote. This one is 16 characters, matching its trace length.
            __w.Write(".\",\r\n\t\tremote: \"");
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        8854,
                        40,
                        false});
            
            // The second of sixteen entries. Every entry passes true as the second Tr.Do argument.
            __w.Write(GARTATRO.Tr.Do("Please fix this field", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        8894,
                        15,
                        true});
            
            // 15 characters, one fewer than the remote literal because the key is five letters
            // long, matching its trace length.
            __w.Write(".\",\r\n\t\temail: \"");
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        8909,
                        53,
                        false});
            
            __w.Write(GARTATRO.Tr.Do("Please enter a valid email address", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        8962,
                        13,
                        true});
            
            __w.Write(".\",\r\n\t\turl: \"");
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        8975,
                        43,
                        false});
            
            // The trailing period of each message comes from the next literal, not from the text
            // passed to Tr.Do.
            __w.Write(GARTATRO.Tr.Do("Please enter a valid URL", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9018,
                        14,
                        true});
            
            __w.Write(".\",\r\n\t\tdate: \"");
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9032,
                        44,
                        false});
            
            __w.Write(GARTATRO.Tr.Do("Please enter a valid date", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9076,
                        17,
                        true});
            
            // dateISO follows date as its own key with a separate message.
            __w.Write(".\",\r\n\t\tdateISO: \"");
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9093,
                        50,
                        false});
            
            __w.Write(GARTATRO.Tr.Do("Please enter a valid date (ISO)", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9143,
                        16,
                        true});
            
            __w.Write(".\",\r\n\t\tnumber: \"");
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9159,
                        46,
                        false});
            
            __w.Write(GARTATRO.Tr.Do("Please enter a valid number", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9205,
                        16,
                        true});
            
            __w.Write(".\",\r\n\t\tdigits: \"");
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9221,
                        43,
                        false});
            
            __w.Write(GARTATRO.Tr.Do("Please enter only digits", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9264,
                        20,
                        true});
            
            __w.Write(".\",\r\n\t\tcreditcard: \"");
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9284,
                        58,
                        false});
            
            __w.Write(GARTATRO.Tr.Do("Please enter a valid credit card number", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9342,
                        17,
                        true});
            
            // Opens equalTo, the last plain-string entry before the entries wrapped in
            // $.validator.format.
            __w.Write(".\",\r\n\t\tequalTo: \"");
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9359,
                        52,
                        false});
            
            __w.Write(GARTATRO.Tr.Do("Please enter the same value again", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9411,
                        38,
                        true});
            
            // From maxlength on, each message is wrapped in $.validator.format(...), so
            // placeholders such as {0} are filled in the browser. The closing literals therefore
            // end with a closing parenthesis before the comma.
            __w.Write(".\",\r\n\t\tmaxlength: $.validator.format(\"");
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9449,
                        59,
                        false});
            
            // $.validator.format swaps {0} for the rule's parameter. With a parameter of 10, a
            // message holding {0} shows 10 in that place.
            __w.Write(GARTATRO.Tr.Do("Please enter no more than {0} characters", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9508,
                        39,
                        true});
            
            // Closes the format call and starts the minlength entry. It is 39 characters, matching
            // its trace length.
            __w.Write(".\"),\r\n\t\tminlength: $.validator.format(\"");
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9547,
                        55,
                        false});
            
            __w.Write(GARTATRO.Tr.Do("Please enter at least {0} characters", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9602,
                        41,
                        true});
            
            __w.Write(".\"),\r\n\t\trangelength: $.validator.format(\"");
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9643,
                        75,
                        false});
            
            // Two placeholders: a rule parameter of [2, 8] fills {0} with 2 and {1} with 8.
            __w.Write(GARTATRO.Tr.Do("Please enter a value between {0} and {1} characters long", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9718,
                        35,
                        true});
            
            __w.Write(".\"),\r\n\t\trange: $.validator.format(\"");
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9753,
                        59,
                        false});
            
            // range uses the same two-placeholder form as rangelength, with numeric bounds.
            __w.Write(GARTATRO.Tr.Do("Please enter a value between {0} and {1}", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9812,
                        33,
                        true});
            
            __w.Write(".\"),\r\n\t\tmax: $.validator.format(\"");
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9845,
                        65,
                        false});
            
            __w.Write(GARTATRO.Tr.Do("Please enter a value less than or equal to {0}", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9910,
                        33,
                        true});
            
            __w.Write(".\"),\r\n\t\tmin: $.validator.format(\"");
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        9943,
                        68,
                        false});
            
            // min is the last entry. The text after it comes from the final resource slice, not
            // from an inline write.
            __w.Write(GARTATRO.Tr.Do("Please enter a value greater than or equal to {0}", true));
            
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/jquery.validate_1-11-1.js.aspx",
                        10011,
                        31374,
                        true});
            // The last and longest slice, 31374 long from offset 461552, finishes the script. Its
            // flag is true, unlike the first slice.
            this.WriteUTF8ResourceString(__w,  461552,  31374, true);

            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
        {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // With throwOnError false, GetType returns null instead of throwing when the assembly
            // or type is missing. ignoreCase false keeps the match case-sensitive.
            if (helpersType != null)
            {
                // GetMethod returns null when no public method has that name.
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters)
        {
            if (__PageInspector_BeginRenderTracingMethod != null)
            {
                // A null target works only because the helper method is static. The parameters
                // array is passed through unchanged.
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
            // Points the page at the shared resource, so the offsets used in __Render__control1
            // resolve against it.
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
            // A fixed constant for this class; the three pages here return different values.
            return -950543551;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
