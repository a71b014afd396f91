/*
 * Serves a JavaScript file that builds a jQuery UI datepicker regional setting named "variable"
 * and makes it the default for every datepicker on the page that loads it. On each request
 * FrameworkInitialize attaches the shared string resource and installs __Render__control1 as the
 * render delegate. That method then writes the script as a fixed sequence of literal fragments,
 * with the values returned by GARTATRO.Tr.Do for button, month and day labels and the current
 * user's JDateFormat placed between them. Static state (the string resource, the file dependency
 * list and the two tracing method handles) is set up once per type and shared by every instance.
 * Each write sits between optional tracing calls, which do nothing when the tracing helper type
 * cannot be loaded.
 */
#pragma warning disable 1591

namespace ASP
{
    
    
    /// <summary>
    /// Page handler that answers with script text instead of HTML; it asks for read-only session
    /// access through IReadOnlySessionState, so the session can be read while rendering but changes
    /// to it are not expected to be saved.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class js_jquery_ui_datepicker_variable_js_aspx : global::GARTATRO.NoViewStatePage, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler
    {
        
        /// <summary>
        /// Guards the one-time setup in the constructor; once true, later instances reuse the
        /// resource and dependency objects built by the first instance.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's string resource, read once and handed to every instance in
        /// FrameworkInitialize so WriteUTF8ResourceString can copy slices of it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list on the page's own source file, shared by all instances and
        /// attached to each response in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_jquery_ui_datepicker_variable_js_aspx()
        {
            string[] dependencies;
            // Sets the virtual path before the setup below runs, so ReadStringResource and the
            // dependency calls see this page's location.
            this.AppRelativeVirtualPath = "~/js/jquery.ui.datepicker-variable.js.aspx";
            // Only the first instance does the setup; every later construction skips straight to
            // the timeout assignment.
            if ((global::ASP.js_jquery_ui_datepicker_variable_js_aspx.@__initialized == false))
            {
                // The resource must be loaded before any render, because FrameworkInitialize
                // points each instance at it and the render method reads its bytes.
                global::ASP.js_jquery_ui_datepicker_variable_js_aspx.@__stringResource = this.ReadStringResource();
                // The dependency is the page's own source file, so a change to that file is what
                // the dependency tracks.
                dependencies = new string[] {
                        "~/js/jquery.ui.datepicker-variable.js.aspx"};
                global::ASP.js_jquery_ui_datepicker_variable_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set last, so the flag turns true only after both shared objects have been
                // assigned.
                global::ASP.js_jquery_ui_datepicker_variable_js_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds; this runs on every construction, not only the first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Typed view of the request profile; the cast fails if the context profile is not a
        /// DefaultProfile.
        /// </summary>
        protected new global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops the framework from wiring methods such as Page_Load by name, so
        /// only the render delegate produces output.
        /// </summary>
        protected override bool SupportAutoEvents
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Typed view of the application instance; the cast assumes the application class is
        /// ASP.global_asax.
        /// </summary>
        protected new global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Configures the response as UTF-8 JavaScript and replaces normal child-control rendering
        /// with a single render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.js_jquery_ui_datepicker_variable_js_aspx @__ctrl)
        {
            // Sets the MIME type so browsers run the output as script rather than parse it as
            // HTML.
            this.ContentType = "text/javascript";
            this.ResponseEncoding = "utf-8";
            // View state and event validation are turned off because the output is a script with
            // no form to post back.
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            // Runs culture setup before rendering, so anything read during the render that depends
            // on the current culture already sees it.
            this.InitializeCulture();
            // After this, rendering the page calls __Render__control1 with the response writer and
            // nothing else.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole script in one fixed order: literal text from the resource or inline
        /// strings, then each value in the order the datepicker options expect. Every fragment sits
        /// between a Begin and an End tracing call whose array carries the writer, the source path,
        /// a start position, a length and a flag that is true around literal text and false around
        /// code expressions. The spans tile the source with no gaps; for example 823 + 27 = 850
        /// begins the next span, and 850 + 4 = 854 begins the one after that.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer)
        {
#line 1 "js\jquery.ui.datepicker-variable.js.aspx"
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
195,
30,
false});
// Expires is in minutes, so 10080 lets clients cache the script for seven days (10080 / 60 / 24 =
// 7).
Response.Expires = 10080;
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
225,
430,
true});
// Copies 430 units of static text from the shared resource at offset 278388; the literal written
// after "Done" begins with a closing quote, so this block has to end inside an open JavaScript
// string.
this.WriteUTF8ResourceString(@__w, 278388, 430, true);
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
655,
24,
false});
#line 655 "js\jquery.ui.datepicker-variable.js.aspx"
// The returned value is written as-is between the quotes, with no escaping here, so it becomes the
// literal text of the string in the script.
__w.Write(GARTATRO.Tr.Do("Done"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
679,
16,
true});
// Closes the previous string and opens the next one; each literal ends with an opening quote that
// the following value fills.
__w.Write(@""",
	prevText: """);
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
695,
24,
false});
#line 695 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Prev"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
719,
16,
true});
__w.Write(@""",
	nextText: """);
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
735,
24,
false});
#line 735 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Next"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
759,
19,
true});
__w.Write(@""",
	currentText: """);
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
778,
25,
false});
#line 778 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Today"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
803,
20,
true});
// Starts the month name array; the twelve values must follow in January-to-December order, since
// the datepicker reads them by month index.
__w.Write(@""",
	monthNames: [ """);
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
823,
27,
false});
#line 823 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("January"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
850,
4,
true});
// Separator between array entries; its four characters match the length 4 in the surrounding trace
// spans.
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
854,
28,
false});
#line 854 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("February"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
882,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
886,
25,
false});
#line 886 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("March"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
911,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
915,
25,
false});
#line 915 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("April"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
940,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
944,
23,
false});
#line 944 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("May"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
967,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
971,
24,
false});
#line 971 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("June"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
995,
6,
true});
// Same separator as the others, plus a line break and tab that split the twelve months into two
// rows of six in the output; the six characters match the trace length 6.
__w.Write("\",\r\n\t\"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1001,
24,
false});
#line 1001 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("July"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1025,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1029,
26,
false});
#line 1029 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("August"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1055,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1059,
29,
false});
#line 1059 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("September"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1088,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1092,
27,
false});
#line 1092 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("October"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1119,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1123,
28,
false});
#line 1123 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("November"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1151,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1155,
28,
false});
#line 1155 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("December"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1183,
27,
true});
// Ends the full month names and starts the short ones, which follow the same January-to-December
// order and layout.
__w.Write(@""" ],
	monthNamesShort: [ """);
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1210,
23,
false});
#line 1210 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Jan"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1233,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1237,
23,
false});
#line 1237 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Feb"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1260,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1264,
23,
false});
#line 1264 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Mar"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1287,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1291,
23,
false});
#line 1291 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Apr"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1314,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1318,
23,
false});
#line 1318 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("May"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1341,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1345,
23,
false});
#line 1345 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Jun"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1368,
6,
true});
__w.Write("\",\r\n\t\"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1374,
23,
false});
#line 1374 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Jul"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1397,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1401,
23,
false});
#line 1401 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Aug"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1424,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1428,
23,
false});
#line 1428 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Sep"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1451,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1455,
17,
false});
#line 1455 "js\jquery.ui.datepicker-variable.js.aspx"
// Unlike its neighbours, this call passes an explicit empty argument array.
__w.Write(GARTATRO.Tr.Do("Oct", new object[0]));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1472,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1476,
23,
false});
#line 1476 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Nov"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1499,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1503,
23,
false});
#line 1503 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Dec"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1526,
20,
true});
// Starts the full day name array; the seven values begin with Sunday, the order the datepicker
// expects whatever firstDay says.
__w.Write(@""" ],
	dayNames: [ """);
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1546,
26,
false});
#line 1546 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Sunday"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1572,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1576,
26,
false});
#line 1576 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Monday"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1602,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1606,
27,
false});
#line 1606 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Tuesday"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1633,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1637,
29,
false});
#line 1637 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Wednesday"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1666,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1670,
28,
false});
#line 1670 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Thursday"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1698,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1702,
26,
false});
#line 1702 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Friday"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1728,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1732,
28,
false});
#line 1732 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Saturday"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1760,
25,
true});
// Short day names, again Sunday first, seven entries.
__w.Write(@""" ],
	dayNamesShort: [ """);
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1785,
23,
false});
#line 1785 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Sun"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1808,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1812,
23,
false});
#line 1812 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Mon"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1835,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1839,
23,
false});
#line 1839 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Tue"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1862,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1866,
23,
false});
#line 1866 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Wed"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1889,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1893,
23,
false});
#line 1893 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Thu"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1916,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1920,
23,
false});
#line 1920 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Fri"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1943,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1947,
23,
false});
#line 1947 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Sat"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1970,
23,
true});
// Minimal day names, Sunday first; these are the labels in the calendar's column headers.
__w.Write(@""" ],
	dayNamesMin: [ """);
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
1993,
22,
false});
#line 1993 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Su"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
2015,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
2019,
22,
false});
#line 2019 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Mo"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
2041,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
2045,
22,
false});
#line 2045 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Tu"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
2067,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
2071,
22,
false});
#line 2071 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("We"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
2093,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
2097,
22,
false});
#line 2097 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Th"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
2119,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
2123,
22,
false});
#line 2123 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Fr"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
2145,
4,
true});
__w.Write("\", \"");
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
2149,
22,
false});
#line 2149 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Sa"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
2171,
20,
true});
// Week column header, written as a single string rather than an array.
__w.Write(@""" ],
	weekHeader: """);
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
2191,
22,
false});
#line 2191 "js\jquery.ui.datepicker-variable.js.aspx"
__w.Write(GARTATRO.Tr.Do("Wk"));

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
2213,
18,
true});
__w.Write(@""",
	dateFormat: """);
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
2231,
34,
false});
#line 2231 "js\jquery.ui.datepicker-variable.js.aspx"
// Writes the current user's date format verbatim as the dateFormat string, so it must already be
// in the datepicker's own format syntax.
__w.Write(GARTATRO.User.Current().JDateFormat);

#line default
#line hidden
__PageInspector_EndRenderTracing(new object[] {
@__w});
__PageInspector_BeginRenderTracing(new object[] {
@__w,
@"/js/jquery.ui.datepicker-variable.js.aspx",
2265,
199,
true});
// Fixed options: firstDay 1 puts Monday in the first column, and isRTL false keeps left-to-right
// layout. The object is then passed to setDefaults, so it applies to every datepicker created
// afterwards, and returned; the closing braces and parentheses end the wrapper whose opening is in
// the resource block.
__w.Write(@""",
	firstDay: 1,
	isRTL: false,
	showMonthAfterYear: false,
	yearSuffix: """" };
datepicker.setDefaults( datepicker.regional[ ""variable"" ] );

return datepicker.regional[ ""variable"" ];

} ) );");
__PageInspector_EndRenderTracing(new object[] {
@__w});
        }
        
        /// <summary>
        /// Looks up a static tracing method by name on a helper type found by its
        /// assembly-qualified name, returning null when the type is not available.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName)
        {
            // Type.GetType with this kind of name returns null rather than throwing when the
            // assembly is not present, which leaves tracing switched off.
            global::System.Type traceClass = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, P" +
                    "ublicKeyToken=b03f5f7f11d50a3a");
            if ((traceClass != null))
            {
                return traceClass.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Resolved once when the type loads; a null here makes every Begin call a no-op for the
        /// life of the process.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.js_jquery_ui_datepicker_variable_js_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Resolved the same way as the Begin handle, so either can be null independently of the
        /// other.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.js_jquery_ui_datepicker_variable_js_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Forwards the parameter array to the static helper through reflection, and skips the call
        /// when the helper was not found.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters)
        {
            if ((@__PageInspector_BeginRenderTracingMethod != null))
            {
                @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Mirror of the Begin wrapper; each Begin in the render method is followed by exactly one
        /// End that carries only the writer.
        /// </summary>
        private void @__PageInspector_EndRenderTracing(object[] parameters)
        {
            if ((@__PageInspector_EndRenderTracingMethod != null))
            {
                @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Sets up each instance in a required order: base setup, then the string resource pointer,
        /// then the render delegate, then dependencies and input validation.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // Must come before any rendering, because WriteUTF8ResourceString reads through this
            // pointer; offset 0 means the resource is used from its start.
            this.SetStringResourcePointer(global::ASP.js_jquery_ui_datepicker_variable_js_aspx.@__stringResource, 0);
            // Passes the page itself, so the content type, encoding and render delegate are set on
            // this instance.
            this.@__BuildControlTree(this);
            // Attaches the shared dependency list built by the first constructor to this response.
            this.AddWrappedFileDependencies(global::ASP.js_jquery_ui_datepicker_variable_js_aspx.@__fileDependencies);
            // Turns on request input validation for this request, so suspicious values in the
            // request collections are rejected when they are read.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode()
        {
            // Returns a constant, so every instance of this page type reports the same type hash.
            return 1804913107;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context)
        {
            // Hands the request straight to the base page pipeline, which calls
            // FrameworkInitialize and then renders through the installed delegate.
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
