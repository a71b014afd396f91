/*
 * Renders an asset's change history as an HTML table inside the "assetdetail" placeholder of the
 * asset master page, writing markup straight to the response writer instead of building server
 * controls for each entry. The render method first checks a permission, then loads the history
 * rows for the request's AssetID value and walks them in the order returned. It writes a
 * date-and-hour heading whenever byhour changes, and one table row per history entry whose content
 * is chosen by the lower-cased item value. Most item kinds run a second query keyed by trackercode
 * and show only that query's first row. Every write is wrapped in optional tracing calls that do
 * nothing when the tracing helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Drawing.Printing;
    using System.IO;
    using System.Security;
    using System.Threading;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.Hosting;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.XPath;
    using Ralvorix;
    using GARTATRO;
    using GARTATRO.Enums;
    using GARTATRO.Widgets;
    
    
    /// <summary>
    /// Page class for ~/hist.aspx, built on NoViewStatePage. It implements IReadOnlySessionState,
    /// so ASP.NET loads session data for the request but does not hold the exclusive session lock
    /// that writable session state takes. Requests enter through ProcessRequest, which hands them
    /// to the base page. The base page then calls FrameworkInitialize to build the control tree and
    /// later invokes the render delegate that produces the history table. Instance state lives only
    /// for one request; the static fields below are shared by every request this class serves.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class hist_aspx : global::GARTATRO.NoViewStatePage, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true once the constructor has stored the dependency list. Instances created
        /// after that skip the list-building step and reuse the shared value. The flag and the list
        /// are static, so they live as long as the application domain and are shared by every
        /// request handled by this page class. Nothing in the shown code ever sets it back to
        /// false.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped form of the dependency paths returned by GetWrappedFileDependencies.
        /// The constructor assigns it once, and FrameworkInitialize passes it to
        /// AddWrappedFileDependencies on every request, so ASP.NET can track the page, its two
        /// master files and their code files for this page. The value is opaque here: nothing in
        /// this class reads it except to hand it back to the framework.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Each of these three fields is resolved once, when the class is first used, by calling
        /// __PageInspector_LoadHelper with a method name. A field holds the public method of that
        /// name on the tracing helper type, or null when the helper assembly cannot be found. The
        /// wrapper methods test for null before invoking, so without the helper every tracing call
        /// costs only one null check and a small array allocation at the call site.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        /// <summary>
        /// Used by __PageInspector_BeginRenderTracing. The render method calls that wrapper before
        /// each piece of output, so the helper sees where every write starts.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        /// <summary>
        /// Used by __PageInspector_EndRenderTracing, which the render method calls after each write
        /// to close what the matching Begin call opened.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// A new page instance is constructed for each request. The constructor sets the
        /// app-relative path, builds the shared dependency list on the first construction only, and
        /// then raises the script timeout. The timeout assignment runs on every construction, not
        /// only the first, because it sits outside the initialization check.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public hist_aspx() {
            // The same app-relative path is also the first entry of the dependency list built
            // below. Changing the page's location means changing both values together.
            this.AppRelativeVirtualPath = "~/hist.aspx";
            // Builds the list only while the static flag is still false. After the first instance
            // sets it, later requests go straight to the timeout assignment without touching
            // either static field.
            if ((global::ASP.hist_aspx.@__initialized == false)) {
                string[] dependencies;
                // Five entries: the page itself, asset.master (the file that MasterPageFile names
                // in __BuildControlTree) with its code file, and main.master with its code file. A
                // master or code file added to this page's chain would need its own entry for
                // ASP.NET to track it here.
                dependencies = new string [5];
                dependencies[0] = "~/hist.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                // GetWrappedFileDependencies converts the plain path array into the form that
                // AddWrappedFileDependencies accepts in FrameworkInitialize. The conversion runs
                // once, and its result is shared by all later requests.
                global::ASP.hist_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after the dependency field above has been assigned. From this point on,
                // the constructor leaves both static fields alone for the life of the application
                // domain.
                global::ASP.hist_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 seconds is roughly 347 days before
            // ASP.NET may end this request. That follows from 30000000 / 86400 ≈ 347.2. The render
            // loop below runs one detail query per history row for most item kinds, so the time
            // this page takes grows with the number of history rows returned for the asset.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Typed access to the request's profile: it casts Context.Profile to DefaultProfile on
        /// each read. A profile object of another type makes the cast throw InvalidCastException; a
        /// null profile passes through as null. The render method never reads this property.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops ASP.NET from wiring handlers such as Page_Load by their method
        /// names. This class produces its output through the render delegate installed in
        /// __BuildControlContent2, not through named event handlers.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Casts the running HttpApplication to global_asax on each read. Like Profile, it is not
        /// used anywhere in the render method, and it throws InvalidCastException if the
        /// application object is of another type.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Creates the single line-break literal that fills the assethead placeholder. It sets this
        /// page as the literal's template control and reports the literal to the tracing helper
        /// before returning it. The literal holds only "\r\n", so this page adds nothing visible to
        /// the assethead area of the master page.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control2() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n");
            @__ctrl.TemplateControl = this;
            // The trace data array passes the literal at index 0, leaves index 1 null and fills
            // indices 2 to 4 with fixed values. SetTraceData skips the call entirely when the
            // helper method was not found, so the array is built and then discarded in that case.
            object[] parameters = new object [5];
            parameters[0] = @__ctrl;
            parameters[2] = 373;
            parameters[3] = 2;
            parameters[4] = true;
            this.__PageInspector_SetTraceData(parameters);
;
            return @__ctrl;
        }
        
        /// <summary>
        /// Looks up the helper type by its assembly-qualified name. The first false argument makes
        /// Type.GetType return null instead of throwing when the assembly or type is missing; the
        /// second makes the name match case-sensitively. GetMethod then returns the public method
        /// with the given name, or null if there is none. The method is called only from the three
        /// static field initializers, so each lookup runs once per application domain.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Micros" +
                    "oft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, " +
                    "PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // A null type means the tracing assembly is not available. The method then returns
            // null, which turns the matching wrapper into a no-op for the life of the domain.
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the helper's static SetTraceData through reflection, with null as the target
        /// object. The parameter array becomes the argument list as it is, so its length and
        /// element types must fit the helper method's signature, or MethodInfo.Invoke throws.
        /// Exceptions raised inside the helper come back wrapped in TargetInvocationException.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] @parameters) {
            if ((global::ASP.hist_aspx.__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.hist_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, @parameters);
            }
        }
        
        /// <summary>
        /// Forwards its array unchanged to the helper's BeginRenderTracing. In the render method
        /// each array holds the writer, the string "/hist.aspx", two integers and a boolean. When
        /// the method field is null, the array is ignored and nothing happens.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] @parameters) {
            if ((global::ASP.hist_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.hist_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, @parameters);
            }
        }
        
        /// <summary>
        /// Forwards a one-element array holding only the writer. Throughout the render method an
        /// End call follows each write before the next Begin call, including inside every branch of
        /// the ifs and switch cases. New output added there needs its own Begin and End pair to
        /// keep that pattern.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] @parameters) {
            if ((global::ASP.hist_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.hist_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, @parameters);
            }
        }
        
        /// <summary>
        /// Fills the assethead content template. It builds the line-break literal through
        /// __BuildControl__control2 and adds it to the template container as a parsed child. This
        /// method is registered in __BuildControlTree, and ASP.NET runs it when the master page
        /// instantiates that content area.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            // Casting to IParserAccessor gives access to AddParsedSubObject, the same call the
            // control tree uses to add the page's own top-level literals. The cast throws if the
            // container does not implement that interface.
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
        }
        
        /// <summary>
        /// Fills the assetdetail content template without adding any child controls. It only
        /// installs __RenderContent2 as the container's render delegate, so every byte of markup
        /// for that placeholder comes from that method when the container renders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the entire history table into the assetdetail placeholder. The parameterContainer
        /// argument is never read; all data comes from the request's AssetID value, the current
        /// user's date formats and database queries. Rows are written in query order, with a
        /// heading row before the first entry of each new byhour value. A cast outside a try block
        /// that throws ends this method with the table only partly written to the response.
        /// </summary>
        private void @__RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            object[] parameters = new object [5];
            parameters[0] = @__w;
            parameters[1] = "/hist.aspx";
            parameters[2] = 468;
            parameters[3] = 3;
            parameters[4] = true;
            // Starts the first trace span of the render. From here on, Begin and End calls bracket
            // each write; when the helper is missing, each call returns at once after the null
            // test in its wrapper.
            this.__PageInspector_BeginRenderTracing(parameters);
;
            // Leading whitespace written before any data is read. It and every other literal
            // string in this method go to the output exactly as given, with no encoding.
            @__w.Write("\r\n ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/hist.aspx",
                        471,
                        285,
                        false});
;
            // The permission check runs before the history query and before any table markup is
            // written. Whatever CheckRoleRedirect does for a user without AccessAssetManagement
            // therefore happens before asset data is read or sent to the response.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
            // Loads the history rows through the call named web50comphistory, passing the AssetID
            // value from Request as @comp. The Request indexer searches the query string, then
            // form, cookies and server variables, so a form field or cookie named AssetID is also
            // used; a missing value yields null. Because FrameworkInitialize called ValidateInput,
            // reading that value through the indexer triggers request validation first.
            System.Data.DataTable hist = GARTATRO.DB.ExecuteObject("web50comphistory", true, GARTATRO.DB.NewDBParameter("@comp", Request["AssetID"]));
            // Starts out as an empty table. Each case that runs a detail query replaces the
            // reference with the table its query returns, so this initial instance only matters
            // for the Reset and Clear calls on the first row.
            System.Data.DataTable sub = new System.Data.DataTable();
            // Sentinel for the previous row's byhour: the current time minus fifty years. The
            // first history row therefore differs from it and gets a heading, unless its byhour
            // matched that value to the tick. After each row the variable holds that row's byhour,
            // so only real value changes trigger later headings.
            DateTime old = System.DateTime.Now.AddYears(-50);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/hist.aspx",
                        756,
                        69,
                        true});
;
            // Opens the full-width outer table. Each heading and each history entry becomes one tr
            // with a single td. The closing tag is written after the loop, so an asset with no
            // history rows still gets an empty, closed table.
            @__w.Write("\r\n<table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\r\n  ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // This span covers the loop header. The next End call happens inside the loop body or,
            // when there are no rows, just after the loop.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/hist.aspx",
                        825,
                        96,
                        false});
;
            // Walks the history rows in the order the query returns them. The heading test only
            // compares each row with the one before it. Rows must therefore arrive grouped by
            // byhour to get one heading per value. If an hour reappears after a different hour, it
            // gets a second heading.
            foreach (System.Data.DataRow i in hist.Rows) {
                // Writes a heading when this row's byhour differs from the previous row's. The
                // cast unboxes byhour as DateTime outside any try block, so a DBNull or
                // non-DateTime value throws InvalidCastException and ends the render. Example:
                // rows at 09:00, 09:00 and 10:00 produce headings before the first and third rows
                // only.
                if ((old != ((System.DateTime)(i["byhour"])))) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                921,
                                193,
                                true});
;
                    // The heading is a nested table with the compmenu class and a grey bottom
                    // border. It starts an img tag whose src attribute is completed by the
                    // PathPrefix write and the image name that follow.
                    @__w.Write("\r\n  <tr>\r\n    <td><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" class" +
                            "=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;margin-bottom:2px;\">\r\n  " +
                            "    <tr>\r\n        <td><img src=\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                1114,
                                25,
                                false});
;
                    // PathPrefix supplies the start of every image URL on this page. The file name
                    // written next completes the src attribute, so the two writes must stay in
                    // this order and adjacent to each other.
                    @__w.Write(GARTATRO.General.PathPrefix());
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                1139,
                                77,
                                true});
;
                    // The heading icon is fixed at 10 by 10 pixels with vertical spacing. The
                    // space after the tag separates it from the date text written inside the try
                    // block below.
                    @__w.Write("images/history10.png\" width=\"10\" height=\"10\" vspace=\"2\"  align=\"absbottom\"" +
                            "/> ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                1216,
                                19,
                                false});
;
                    // Errors while formatting the heading are caught and dropped. If the user's
                    // DateFormat makes ToString throw, any text already written stays in the
                    // output and the rest of the heading text is skipped. Rendering then carries
                    // on with the closing tags after the catch block.
                    try {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    1235,
                                    72,
                                    false});
;
                        // The date part uses the current user's DateFormat string; the hour
                        // follows after a space. Example: with DateFormat dd-MM-yyyy and byhour at
                        // 09:00, the heading shows day, month and year in that order, then 09h.
                        @__w.Write(((System.DateTime)(i["byhour"])).ToString(GARTATRO.User.Current().DateFormat));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    1307,
                                    1,
                                    true});
;
                        @__w.Write(" ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    1308,
                                    49,
                                    false});
;
                        // HH is the zero-padded 24-hour value, so 9 a.m. prints 09 and 9 p.m.
                        // prints 21. Minutes are not printed. Two different byhour values within
                        // one hour, such as 09:15 and 09:45, would each get a heading that reads
                        // 09h.
                        @__w.Write(((System.DateTime)(i["byhour"])).ToString("HH"));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    1357,
                                    1,
                                    true});
;
                        // The h suffix follows the two-digit hour directly, with no space between
                        // them.
                        @__w.Write("h");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    1358,
                                    14,
                                    false});
;
                    }
                    catch {
                    }
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                1372,
                                50,
                                true});
;
                    // Closes the heading's inner row, the nested table and the outer row. This
                    // sits outside the try block, so the nested table is closed even when the date
                    // formatting failed partway.
                    @__w.Write("</td>\r\n      </tr>\r\n    </table></td>\r\n  </tr>\r\n  ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                1422,
                                5,
                                false});
;
                }
                // Runs for every row, whether or not a heading was written, and closes whichever
                // span was open at that point.
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/hist.aspx",
                            1427,
                            29,
                            true});
;
                // Each history entry opens its own outer row and cell here. The switch below fills
                // the cell, and the code after the switch closes both.
                @__w.Write("\r\n  <tr>\r\n    <td>   \r\n      ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/hist.aspx",
                            1456,
                            145,
                            false});
;
                // Reset drops sub's rows and columns, and Clear empties its rows, leaving an empty
                // table before each case. Cases that query replace the reference anyway; firstseen
                // and default never read sub.
                sub.Reset();
                sub.Clear();
                // ToString turns DBNull into an empty string, and ToLowerInvariant makes the match
                // independent of the stored casing and of the server culture. Example: SOFTWARE
                // and Software both reach the software case, while an empty or unknown item falls
                // to default.
                string item = i["item"].ToString().ToLowerInvariant();
                switch (item) {
                // Marks the asset's first appearance. There is no detail query: the case writes
                // the history icon, fixed text and the row's lastchanged value formatted with the
                // user's DateFormatTime. That cast runs outside any try block, so a DBNull
                // lastchanged throws InvalidCastException and ends the render.
                case "firstseen":
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                1601,
                                18,
                                true});
                    @__w.Write("\r\n      <img src=\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                1619,
                                25,
                                false});
                    // Same prefix-then-file-name pattern as the heading icon. This icon carries
                    // fixed 16 by 16 size attributes, while the category icons in the other cases
                    // carry none.
                    @__w.Write(GARTATRO.General.PathPrefix());
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                1644,
                                99,
                                true});
                    @__w.Write("images/history.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />" +
                            " First added computer at ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                1743,
                                80,
                                false});
                    @__w.Write(((System.DateTime)(i["lastchanged"])).ToString(GARTATRO.User.Current().DateFormatTime));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                1823,
                                8,
                                true});
                    // Trailing whitespace for the cell. The break that follows sends control to
                    // the code after the switch, which closes the row.
                    @__w.Write("\r\n      ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                1831,
                                530,
                                false});
                    break;
                // Software change: joins the software history table to the software name table on
                // softid and filters on the history row's trackercode. The trackercode goes in
                // through a DB parameter, not by splicing it into the SQL text. Only the first
                // returned row is shown; further rows for the same trackercode are ignored.
                case "software":
                    sub = GARTATRO.DB.ExecuteDataset("SELECT tblSoftwareHist.AssetID, tblSoftwareHist.softwareVersion, tblSo" +
                            "ftwareHist.Installdate, tblSoftwareHist.Action,tblSoftwareuni.softwarename, t" +
                            "blSoftwareuni.SoftwarePublisher FROM tblSoftwareHist INNER JOIN         tblSoftw" +
                            "areuni ON tblSoftwareHist.softid = tblSoftwareuni.SoftID WHERE(tblSoftwareHist" +
                            ".Trackercode = @trackercode)", true, GARTATRO.DB.NewDBParameter("@trackercode", i["trackercode"]));
                    // Guards every Rows[0] access in this case. With zero rows nothing is written
                    // for the item, not even its icon, so the cell stays empty inside the
                    // surrounding row markup.
                    if ((sub.Rows.Count > 0)) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    2361,
                                    18,
                                    true});
                        @__w.Write("\r\n      <img src=\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    2379,
                                    25,
                                    false});
                        @__w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    2404,
                                    77,
                                    true});
                        // The software category icon carries a title tooltip. The add or delete
                        // badge chosen next follows it, and then the software name.
                        @__w.Write("images/software.png\" hspace=\"2\"  align=\"absbottom\" title=\"software\"/>\r\n   " +
                                "   ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    2481,
                                    49,
                                    false});
                        // The action column's text must be exactly 1 for the add icon. Anything
                        // else, including 0, 2 or the empty string that DBNull becomes, shows the
                        // delete icon. An integer 1 in the column also prints as 1 and matches.
                        if ((sub.Rows[0]["action"].ToString() == "1")) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        2530,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        2548,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        2573,
                                        26,
                                        true});
                            @__w.Write("images/add.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        2599,
                                        22,
                                        false});
                        }
                        else {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        2621,
                                        18,
                                        true});
                            // Delete branch: same img pattern as the add branch, only the file
                            // name differs. Each later case repeats this add-or-delete choice with
                            // its own icons.
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        2639,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        2664,
                                        29,
                                        true});
                            @__w.Write("images/delete.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        2693,
                                        6,
                                        false});
                        }
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    2708,
                                    44,
                                    false});
                        // Name, version and publisher are HTML-encoded before writing. Characters
                        // such as < or & stored in them therefore appear as text rather than being
                        // parsed as markup. Column names here are looked up by name on each
                        // access.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["Softwarename"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    2752,
                                    8,
                                    true});
                        @__w.Write("\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    2760,
                                    57,
                                    false});
                        // Version, publisher and install date are each added with a leading dash
                        // only when their text is not empty. DBNull converts to an empty string,
                        // so null columns add nothing. Example: version 2.1 with an empty
                        // publisher gives the name, then - 2.1.
                        if ((sub.Rows[0]["softwareversion"].ToString() != "")) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        2817,
                                        10,
                                        true});
                            @__w.Write("\r\n      - ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        2827,
                                        47,
                                        false});
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["softwareversion"].ToString()));
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        2874,
                                        8,
                                        true});
                            @__w.Write("\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        2882,
                                        69,
                                        false});
                        }
                        if ((sub.Rows[0]["softwarepublisher"].ToString() != "")) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        2951,
                                        10,
                                        true});
                            @__w.Write("\r\n      - ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        2961,
                                        49,
                                        false});
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["softwarepublisher"].ToString()));
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        3010,
                                        8,
                                        true});
                            @__w.Write("\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        3018,
                                        85,
                                        false});
                        }
                        // installdate passed the empty check, but unboxing it as DateTime can
                        // still throw if the column holds another type. The try block catches that
                        // and discards it. Any dash already written before the failure stays in
                        // the output.
                        if ((sub.Rows[0]["installdate"].ToString() != "")) {
                            try {
                                this.__PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                this.__PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/hist.aspx",
                                            3103,
                                            10,
                                            true});
                                @__w.Write("\r\n      - ");
                                this.__PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                this.__PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/hist.aspx",
                                            3113,
                                            82,
                                            false});
                                // The install date uses DateFormat, without the time of day,
                                // unlike the firstseen case, which uses DateFormatTime.
                                @__w.Write(((System.DateTime)(sub.Rows[0]["installdate"])).ToString(GARTATRO.User.Current().DateFormat));
                                this.__PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                this.__PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/hist.aspx",
                                            3195,
                                            10,
                                            true});
                                @__w.Write("\r\n        ");
                                this.__PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                this.__PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/hist.aspx",
                                            3205,
                                            315,
                                            false});
                            }
                            catch {
                            }
                        }
                    }
                    break;
                case "usersingroup":
                    // select * returns whatever columns the table has. The code below reads
                    // action, domainname, username and groupname from it; a missing column makes
                    // the DataRow indexer throw ArgumentException, which no try block here
                    // catches.
                    sub = GARTATRO.DB.ExecuteDataset("select * from tblusersingrouphist where trackercode=@trackercode", true, GARTATRO.DB.NewDBParameter("@trackercode", i["trackercode"]));
                    if ((sub.Rows.Count > 0)) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    3520,
                                    18,
                                    true});
                        @__w.Write("\r\n      <img src=\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    3538,
                                    25,
                                    false});
                        @__w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    3563,
                                    88,
                                    true});
                        @__w.Write("images/useringroups.png\" hspace=\"2\"  align=\"absbottom\" title=\"users in group" +
                                "s\"/>\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    3651,
                                    61,
                                    false});
                        // Same add-or-delete rule as the software case: only the exact text 1
                        // selects the add icon.
                        if ((sub.Rows[0]["action"].ToString() == "1")) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        3712,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        3730,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        3755,
                                        26,
                                        true});
                            @__w.Write("images/add.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        3781,
                                        40,
                                        false});
                        }
                        else {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        3821,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        3839,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        3864,
                                        29,
                                        true});
                            @__w.Write("images/delete.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        3893,
                                        6,
                                        false});
                        }
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    3908,
                                    42,
                                    false});
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["domainname"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    3950,
                                    1,
                                    true});
                        // The C# literal "\\" writes one backslash between domain and user name.
                        // Example: domain D and user U print as D\U.
                        @__w.Write("\\");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    3951,
                                    40,
                                    false});
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["username"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    3991,
                                    12,
                                    true});
                        @__w.Write(" from group ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    4003,
                                    41,
                                    false});
                        // The group name ends the line. The fixed text " from group " is written
                        // between user and group no matter what the action was.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["groupname"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    4044,
                                    8,
                                    true});
                        @__w.Write("\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    4052,
                                    605,
                                    false});
                    }
                    break;
                // Update change: joins the quick-fix history to its description table on QFEID. It
                // shows the description, followed by the hotfix id only when the check below
                // allows it.
                case "quickfixengineering":
                    sub = GARTATRO.DB.ExecuteDataset("Select tblQuickFixEngineeringhist.AssetID,   tblQuickFixEngineeringuni.Description, tblQuickFix" +
                            "Engineeringuni.HotFixID,   tblQuickFixEngineeringhist.Action From tblQuickFixEngineeringhist Inner Join   " +
                            "tblQuickFixEngineeringuni On tblQuickFixEngineeringhist.QFEID =     tblQuickFixEngineeringuni.QFEID Where " +
                            "tblQuickFixEngineeringhist.Trackercode = @trackercode", true, GARTATRO.DB.NewDBParameter("@trackercode", i["trackercode"]));
                    if ((sub.Rows.Count > 0)) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    4657,
                                    18,
                                    true});
                        @__w.Write("\r\n      <img src=\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    4675,
                                    25,
                                    false});
                        @__w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    4700,
                                    76,
                                    true});
                        @__w.Write("images/quickfix.png\" hspace=\"2\"  align=\"absbottom\" title=\"Updates\"/>\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    4776,
                                    61,
                                    false});
                        if ((sub.Rows[0]["action"].ToString() == "1")) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        4837,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        4855,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        4880,
                                        26,
                                        true});
                            @__w.Write("images/add.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        4906,
                                        40,
                                        false});
                        }
                        else {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        4946,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        4964,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        4989,
                                        29,
                                        true});
                            @__w.Write("images/delete.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        5018,
                                        6,
                                        false});
                        }
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    5033,
                                    43,
                                    false});
                        // The description is written first and is also the text searched in the
                        // check below. Both the output and the check use the same first row.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["description"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    5076,
                                    8,
                                    true});
                        @__w.Write("\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    5084,
                                    114,
                                    false});
                        // The hotfix id is written only when Strings.InStr over the description
                        // and the id returns -1; any other result leaves the id out. Both values
                        // are read with ToString, so DBNull columns are passed in as empty
                        // strings.
                        if ((GARTATRO.Strings.InStr(sub.Rows[0]["description"].ToString(), sub.Rows[0]["hotfixid"].ToString()) == -1)) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        5206,
                                        40,
                                        false});
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["hotfixid"].ToString()));
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        5246,
                                        8,
                                        true});
                            @__w.Write("\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        5254,
                                        294,
                                        false});
                        }
                    }
                    break;
                // ActiveX change: shows the codebase column of the first matching history row
                // under the extensions icon, titled Active-x controls.
                case "ieactivex":
                    sub = GARTATRO.DB.ExecuteDataset("select * from tblieactivexhist where trackercode=@trackercode", true, GARTATRO.DB.NewDBParameter("@trackercode", i["trackercode"]));
                    if ((sub.Rows.Count > 0)) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    5548,
                                    18,
                                    true});
                        @__w.Write("\r\n      <img src=\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    5566,
                                    25,
                                    false});
                        @__w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    5591,
                                    90,
                                    true});
                        @__w.Write("images/ieextensions.png\" hspace=\"2\"  align=\"absbottom\" title=\"Active-x controls\"/>\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    5681,
                                    61,
                                    false});
                        // The badge rule matches the other cases. Changing the meaning of action
                        // values would mean changing every case separately, because each case
                        // repeats this comparison.
                        if ((sub.Rows[0]["action"].ToString() == "1")) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        5742,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        5760,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        5785,
                                        26,
                                        true});
                            @__w.Write("images/add.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        5811,
                                        40,
                                        false});
                        }
                        else {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        5851,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        5869,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        5894,
                                        29,
                                        true});
                            @__w.Write("images/delete.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        5923,
                                        6,
                                        false});
                        }
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    5938,
                                    40,
                                    false});
                        // The codebase value is encoded like every other database field on this
                        // page. Nothing follows it in this case except whitespace.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["codebase"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    5978,
                                    8,
                                    true});
                        @__w.Write("\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    5986,
                                    297,
                                    false});
                    }
                    break;
                // IE extension change: shows the control and Buttontext columns separated by one
                // space. Both are encoded, and an empty value still leaves its separating space in
                // place.
                case "ieextensions":
                    sub = GARTATRO.DB.ExecuteDataset("select * from tblIEExtensionshist where trackercode=@trackercode", true, GARTATRO.DB.NewDBParameter("@trackercode", i["trackercode"]));
                    if ((sub.Rows.Count > 0)) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    6283,
                                    18,
                                    true});
                        @__w.Write("\r\n      <img src=\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    6301,
                                    25,
                                    false});
                        @__w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    6326,
                                    86,
                                    true});
                        @__w.Write("images/ieextensions.png\" hspace=\"2\"  align=\"absbottom\" title=\"IE Extensions\"/>\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    6412,
                                    61,
                                    false});
                        if ((sub.Rows[0]["action"].ToString() == "1")) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        6473,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        6491,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        6516,
                                        26,
                                        true});
                            @__w.Write("images/add.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        6542,
                                        40,
                                        false});
                        }
                        else {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        6582,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        6600,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        6625,
                                        29,
                                        true});
                            @__w.Write("images/delete.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        6654,
                                        6,
                                        false});
                        }
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    6669,
                                    39,
                                    false});
                        // The control column comes first, then a literal space, then Buttontext.
                        // Column lookups by name on a DataRow ignore case, so Buttontext matches a
                        // column spelled ButtonText.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["control"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    6708,
                                    1,
                                    true});
                        @__w.Write(" ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    6709,
                                    42,
                                    false});
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["Buttontext"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    6751,
                                    8,
                                    true});
                        @__w.Write("\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    6759,
                                    509,
                                    false});
                    }
                    break;
                // Autorun change: joins the history table to the autorun table on AutorunUNI, then
                // shows the entry's caption and command separated by a space.
                case "autorun":
                    sub = GARTATRO.DB.ExecuteDataset("SELECT tblAutorunhist.AssetID, tblAutorunhist.Lastchanged, tblAutorunhist.Action,tblAutorunUni.Caption,t" +
                            "blAutorunUni.Command FROM tblAutorunhist INNER JOIN tblAutorunUni ON tblAutorunhist.AutorunUNI = tblAutorun" +
                            "Uni.AutorunUNI WHERE  (tblAutorunhist.Trackercode = @trackercode)", true, GARTATRO.DB.NewDBParameter("@trackercode", i["trackercode"]));
                    if ((sub.Rows.Count > 0)) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    7268,
                                    18,
                                    true});
                        @__w.Write("\r\n      <img src=\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    7286,
                                    25,
                                    false});
                        @__w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    7311,
                                    75,
                                    true});
                        @__w.Write("images/autorun.png\" hspace=\"2\"  align=\"absbottom\" title=\"Autorun\"/>\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    7386,
                                    61,
                                    false});
                        // Same exact-text test on action; the query selects Action with a capital
                        // A, and the case-insensitive column lookup still finds it as action.
                        if ((sub.Rows[0]["action"].ToString() == "1")) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        7447,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        7465,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        7490,
                                        26,
                                        true});
                            @__w.Write("images/add.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        7516,
                                        40,
                                        false});
                        }
                        else {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        7556,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        7574,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        7599,
                                        29,
                                        true});
                            @__w.Write("images/delete.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        7628,
                                        6,
                                        false});
                        }
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    7643,
                                    39,
                                    false});
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["caption"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    7682,
                                    1,
                                    true});
                        @__w.Write(" ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    7683,
                                    39,
                                    false});
                        // The command value is encoded as it is. Quotes or angle brackets in it
                        // therefore reach the page as text rather than markup.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["Command"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    7722,
                                    8,
                                    true});
                        @__w.Write("\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    7730,
                                    541,
                                    false});
                    }
                    break;
                // Share change: joins the share history table to the share table on ShareUniqueID.
                // The query also returns Caption and Type, but only name and path are written.
                case "shares":
                    sub = GARTATRO.DB.ExecuteDataset("SELECT      tblSharesHist.AssetID, tblSharesHist.Lastchanged, tblSharesHist.Action, tblSharesUni.Caption" +
                            ", tblSharesUni.Name,tblSharesUni.Path, tblSharesUni.Type FROM tblSharesHist INNER JOIN tblSharesUni ON tblSh" +
                            "aresHist.ShareUniqueID = tblSharesUni.ShareUniqueID WHERE (tblSharesHist.Trackercode = @trackercode)", true, GARTATRO.DB.NewDBParameter("@trackercode", i["trackercode"]));
                    if ((sub.Rows.Count > 0)) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    8271,
                                    18,
                                    true});
                        @__w.Write("\r\n      <img src=\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    8289,
                                    25,
                                    false});
                        @__w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    8314,
                                    73,
                                    true});
                        @__w.Write("images/shares.png\" hspace=\"2\"  align=\"absbottom\" title=\"Shares\"/>\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    8387,
                                    61,
                                    false});
                        if ((sub.Rows[0]["action"].ToString() == "1")) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        8448,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        8466,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        8491,
                                        26,
                                        true});
                            @__w.Write("images/add.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        8517,
                                        40,
                                        false});
                        }
                        else {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        8557,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        8575,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        8600,
                                        29,
                                        true});
                            @__w.Write("images/delete.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        8629,
                                        6,
                                        false});
                        }
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    8644,
                                    36,
                                    false});
                        // The share name comes first, then a space, then the share path, each
                        // taken from the first row only.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["name"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    8680,
                                    1,
                                    true});
                        @__w.Write(" ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    8681,
                                    36,
                                    false});
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["path"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    8717,
                                    8,
                                    true});
                        @__w.Write("\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    8725,
                                    446,
                                    false});
                    }
                    break;
                // Group change: the SQL aliases the group name as Username, and the code below
                // reads that alias. Renaming the alias in the query without changing the read
                // would make the DataRow lookup throw ArgumentException.
                case "groups":
                    sub = GARTATRO.DB.ExecuteDataset("SELECT tblGroupUni.Name AS Username, tblGroupsHist.Lastchanged, tblGroupsHist.Action FROM tblGroupsHist" +
                            " INNER JOIN tblGroupUni ON tblGroupsHist.GroupID = tblGroupUni.GroupID WHERE (tblGroupsHist.Trackercode = @" +
                            "trackercode)", true, GARTATRO.DB.NewDBParameter("@trackercode", i["trackercode"]));
                    if ((sub.Rows.Count > 0)) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    9171,
                                    18,
                                    true});
                        @__w.Write("\r\n      <img src=\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    9189,
                                    25,
                                    false});
                        @__w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    9214,
                                    73,
                                    true});
                        @__w.Write("images/groups.png\" hspace=\"2\"  align=\"absbottom\" title=\"Groups\"/>\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    9287,
                                    61,
                                    false});
                        if ((sub.Rows[0]["action"].ToString() == "1")) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        9348,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        9366,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        9391,
                                        26,
                                        true});
                            @__w.Write("images/add.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        9417,
                                        40,
                                        false});
                        }
                        else {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        9457,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        9475,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        9500,
                                        29,
                                        true});
                            @__w.Write("images/delete.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        9529,
                                        6,
                                        false});
                        }
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    9544,
                                    40,
                                    false});
                        // Reads the Username alias set in the query above. The first row's group
                        // name is the only detail shown for this item.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["Username"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    9584,
                                    8,
                                    true});
                        @__w.Write("\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    9592,
                                    276,
                                    false});
                    }
                    break;
                // Monitor change: prints the model, then the manufacturer, from the first monitor
                // history row, separated by a space.
                case "monitor":
                    sub = GARTATRO.DB.ExecuteDataset("select * from tblmonitorhist where trackercode=@trackercode", true, GARTATRO.DB.NewDBParameter("@trackercode", i["trackercode"]));
                    if ((sub.Rows.Count > 0)) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    9868,
                                    18,
                                    true});
                        @__w.Write("\r\n      <img src=\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    9886,
                                    25,
                                    false});
                        @__w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    9911,
                                    75,
                                    true});
                        @__w.Write("images/monitor.png\" hspace=\"2\"  align=\"absbottom\" title=\"Monitor\"/>\r\n     " +
                                " ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    9986,
                                    61,
                                    false});
                        if ((sub.Rows[0]["action"].ToString() == "1")) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        10047,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        10065,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        10090,
                                        26,
                                        true});
                            @__w.Write("images/add.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        10116,
                                        40,
                                        false});
                        }
                        else {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        10156,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        10174,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        10199,
                                        29,
                                        true});
                            @__w.Write("images/delete.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        10228,
                                        6,
                                        false});
                        }
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    10243,
                                    44,
                                    false});
                        // Model and manufacturer are encoded separately with a literal space
                        // between them. An empty model still leaves a leading space before the
                        // manufacturer.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["monitormodel"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    10287,
                                    1,
                                    true});
                        @__w.Write(" ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    10288,
                                    51,
                                    false});
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["monitormanufacturer"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    10339,
                                    8,
                                    true});
                        @__w.Write("\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    10347,
                                    297,
                                    false});
                    }
                    break;
                // IDE controller change: uses the same icon-and-badge layout but prints only the
                // caption column.
                case "idecontroller":
                    sub = GARTATRO.DB.ExecuteDataset("select * from tblidecontrollerhist where trackercode=@trackercode", true, GARTATRO.DB.NewDBParameter("@trackercode", i["trackercode"]));
                    if ((sub.Rows.Count > 0)) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    10644,
                                    18,
                                    true});
                        @__w.Write("\r\n      <img src=\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    10662,
                                    25,
                                    false});
                        @__w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    10687,
                                    78,
                                    true});
                        @__w.Write("images/ide.png\" hspace=\"2\"  align=\"absbottom\" title=\"IDE Controller\"/>\r\n  " +
                                "    ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    10765,
                                    61,
                                    false});
                        if ((sub.Rows[0]["action"].ToString() == "1")) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        10826,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        10844,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        10869,
                                        26,
                                        true});
                            @__w.Write("images/add.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        10895,
                                        40,
                                        false});
                        }
                        else {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        10935,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        10953,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        10978,
                                        29,
                                        true});
                            @__w.Write("images/delete.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        11007,
                                        6,
                                        false});
                        }
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    11022,
                                    39,
                                    false});
                        // The caption is the only data value written for this item, followed by
                        // trailing whitespace.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["caption"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    11061,
                                    8,
                                    true});
                        @__w.Write("\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    11069,
                                    292,
                                    false});
                    }
                    break;
                // Memory module change: prints the device locator and the capacity in whole
                // megabytes. The capacity part sits in its own try block.
                case "physicalmemory":
                    sub = GARTATRO.DB.ExecuteDataset("select * from tblphysicalmemoryhist where trackercode=@trackercode", true, GARTATRO.DB.NewDBParameter("@trackercode", i["trackercode"]));
                    if ((sub.Rows.Count > 0)) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    11361,
                                    18,
                                    true});
                        @__w.Write("\r\n      <img src=\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    11379,
                                    25,
                                    false});
                        @__w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    11404,
                                    73,
                                    true});
                        @__w.Write("images/memory.png\" hspace=\"2\"  align=\"absbottom\" title=\"Memory\"/>\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    11477,
                                    61,
                                    false});
                        if ((sub.Rows[0]["action"].ToString() == "1")) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        11538,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        11556,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        11581,
                                        26,
                                        true});
                            @__w.Write("images/add.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        11607,
                                        40,
                                        false});
                        }
                        else {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        11647,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        11665,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        11690,
                                        29,
                                        true});
                            @__w.Write("images/delete.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        11719,
                                        6,
                                        false});
                        }
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    11734,
                                    44,
                                    false});
                        // DeviceLocator is written before the try block. If the capacity part
                        // fails, the locator and its trailing space stay in the output.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["DeviceLocator"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    11778,
                                    1,
                                    true});
                        @__w.Write(" ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    11779,
                                    9,
                                    false});
                        // Wraps the capacity output so that a DBNull or differently typed Capacity
                        // only costs the size text, not the whole render.
                        try {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        11788,
                                        61,
                                        false});
                            // Capacity is unboxed as double, so the column must hold exactly a
                            // double. A boxed long or decimal throws InvalidCastException, and the
                            // catch drops both the size and its MB suffix. Example: 4294967296 /
                            // 1024 / 1024 = 4096, so it prints 4096; 1572864 gives 1.5, which
                            // Truncate turns into 1.
                            @__w.Write(System.Math.Truncate(((double)(sub.Rows[0]["Capacity"])) / 1024 / 1024));
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        11849,
                                        3,
                                        true});
                            // The MB suffix is written only after the number succeeded, because
                            // both writes are inside the same try block.
                            @__w.Write(" MB");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        11852,
                                        333,
                                        false});
                        }
                        catch {
                        }
                    }
                    break;
                // Memory array change: prints the device count and, when present, the maximum
                // capacity in megabytes.
                case "physicalmemoryarray":
                    sub = GARTATRO.DB.ExecuteDataset("select * from tblphysicalmemoryarrayhist where trackercode=@trackercode", true, GARTATRO.DB.NewDBParameter("@trackercode", i["trackercode"]));
                    if ((sub.Rows.Count > 0)) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    12185,
                                    18,
                                    true});
                        @__w.Write("\r\n      <img src=\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    12203,
                                    25,
                                    false});
                        @__w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    12228,
                                    79,
                                    true});
                        @__w.Write("images/memory.png\" hspace=\"2\"  align=\"absbottom\" title=\"Memory array\"/>\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    12307,
                                    61,
                                    false});
                        if ((sub.Rows[0]["action"].ToString() == "1")) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        12368,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        12386,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        12411,
                                        26,
                                        true});
                            @__w.Write("images/add.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        12437,
                                        40,
                                        false});
                        }
                        else {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        12477,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        12495,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        12520,
                                        29,
                                        true});
                            @__w.Write("images/delete.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        12549,
                                        6,
                                        false});
                        }
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    12555,
                                    18,
                                    true});
                        // The fixed label Devices: comes before the Memorydevices value, which is
                        // encoded like any text field even though it is a count.
                        @__w.Write("\r\n       Devices: ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    12573,
                                    45,
                                    false});
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["Memorydevices"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    12618,
                                    1,
                                    true});
                        @__w.Write(" ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    12619,
                                    58,
                                    false});
                        try {
                            // MaxCapacity is skipped entirely when it is DBNull, before any cast.
                            // A non-null value must unbox as decimal, unlike Capacity above, which
                            // is read as double. Example: 17179869184 / 1024 / 1024 = 16384, so it
                            // prints 16384 MB.
                            if ((sub.Rows[0]["MaxCapacity"] != System.DBNull.Value)) {
                                this.__PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                this.__PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/hist.aspx",
                                            12677,
                                            15,
                                            true});
                                @__w.Write("- MaxCapacity: ");
                                this.__PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                this.__PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/hist.aspx",
                                            12692,
                                            69,
                                            false});
                                // Decimal division keeps the fraction until Truncate removes it,
                                // so a value that is not a whole number of megabytes prints only
                                // its whole part.
                                @__w.Write(System.Math.Truncate(((decimal)(sub.Rows[0]["MaxCapacity"])) / 1024 / 1024));
                                this.__PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                this.__PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/hist.aspx",
                                            12761,
                                            3,
                                            true});
                                @__w.Write(" MB");
                                this.__PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                this.__PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/hist.aspx",
                                            12764,
                                            283,
                                            false});
                            }
                        }
                        catch {
                        }
                    }
                    break;
                // Browser helper object change: prints the control column under the activex icon
                // titled BHO.
                case "iebho":
                    sub = GARTATRO.DB.ExecuteDataset("select * from tblIEbhohist where trackercode=@trackercode", true, GARTATRO.DB.NewDBParameter("@trackercode", i["trackercode"]));
                    if ((sub.Rows.Count > 0)) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    13047,
                                    18,
                                    true});
                        @__w.Write("\r\n      <img src=\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    13065,
                                    25,
                                    false});
                        @__w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    13090,
                                    71,
                                    true});
                        @__w.Write("images/activex.png\" hspace=\"2\"  align=\"absbottom\" title=\"BHO\"/>\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    13161,
                                    61,
                                    false});
                        // The badge follows the same exact-text rule on action as every other
                        // category case.
                        if ((sub.Rows[0]["action"].ToString() == "1")) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        13222,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        13240,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        13265,
                                        26,
                                        true});
                            @__w.Write("images/add.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        13291,
                                        40,
                                        false});
                        }
                        else {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        13331,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        13349,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        13374,
                                        29,
                                        true});
                            @__w.Write("images/delete.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        13403,
                                        6,
                                        false});
                        }
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    13418,
                                    39,
                                    false});
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["control"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    13457,
                                    8,
                                    true});
                        @__w.Write("\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    13465,
                                    270,
                                    false});
                    }
                    break;
                // IE toolbar change: same layout as the iebho case, but titled IEBAR and reading
                // tblIEbarshist.
                case "iebars":
                    sub = GARTATRO.DB.ExecuteDataset("select * from tblIEbarshist where trackercode=@trackercode", true, GARTATRO.DB.NewDBParameter("@trackercode", i["trackercode"]));
                    if ((sub.Rows.Count > 0)) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    13735,
                                    18,
                                    true});
                        @__w.Write("\r\n      <img src=\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    13753,
                                    25,
                                    false});
                        @__w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    13778,
                                    73,
                                    true});
                        @__w.Write("images/activex.png\" hspace=\"2\"  align=\"absbottom\" title=\"IEBAR\"/>\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    13851,
                                    61,
                                    false});
                        if ((sub.Rows[0]["action"].ToString() == "1")) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        13912,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        13930,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        13955,
                                        26,
                                        true});
                            @__w.Write("images/add.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        13981,
                                        40,
                                        false});
                        }
                        else {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        14021,
                                        18,
                                        true});
                            @__w.Write("\r\n      <img src=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        14039,
                                        25,
                                        false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        14064,
                                        29,
                                        true});
                            @__w.Write("images/delete.png\" />\r\n      ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/hist.aspx",
                                        14093,
                                        6,
                                        false});
                        }
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    14108,
                                    39,
                                    false});
                        // Only the control column is shown. This is the last case that runs a
                        // detail query.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(sub.Rows[0]["control"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    14147,
                                    8,
                                    true});
                        @__w.Write("\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/hist.aspx",
                                    14155,
                                    47,
                                    false});
                    }
                    break;
                // Any item value not matched by a case label prints the word ELSE followed by the
                // item, trackercode and lastchanged values. Each value is HTML-encoded through the
                // object overload and separated by spaces. Example: an item of printers prints
                // ELSE printers, then its code and timestamp.
                default:
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                14202,
                                13,
                                true});
                    @__w.Write("\r\n      ELSE ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                14215,
                                19,
                                false});
                    // The original item value is passed here, not the lower-cased copy used by the
                    // switch, so its stored casing shows in the output.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(i["item"]));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                14234,
                                1,
                                true});
                    @__w.Write(" ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                14235,
                                27,
                                false});
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(i["trackercode"]));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                14262,
                                1,
                                true});
                    @__w.Write(" ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                14263,
                                27,
                                false});
                    // lastchanged is written through HtmlEncode's object overload, so it uses the
                    // value's own string form rather than the user's date format used in the other
                    // cases.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(i["lastchanged"]));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                14290,
                                8,
                                true});
                    @__w.Write("\r\n      ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/hist.aspx",
                                14298,
                                22,
                                false});
                    break;
                }
                // Closes the cell and outer row opened before the switch. This runs after every
                // case, including cases whose detail query returned no rows.
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/hist.aspx",
                            14320,
                            18,
                            true});
                @__w.Write("</td>\r\n  </tr>\r\n  ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/hist.aspx",
                            14338,
                            51,
                            false});
                // Stores this row's byhour for the next iteration's heading test. The cast is the
                // same as in that test, so once the test has succeeded for this row, this cast
                // cannot fail.
                old = ((System.DateTime)(i["byhour"]));
            }
            // Closes the last span opened inside the loop or, when the history was empty, the span
            // opened before the loop.
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/hist.aspx",
                        14389,
                        12,
                        true});
            // Closes the outer table opened before the loop. The render method writes nothing
            // after it.
            @__w.Write("\r\n</table>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        /// <summary>
        /// Configures the page before its children are built. It selects asset.master, sets UTF-8
        /// response encoding, turns off view state and event validation, and runs
        /// InitializeCulture. It then registers both content templates by placeholder id and adds
        /// two line-break literals as direct children.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.hist_aspx @__ctrl) {
            // The content template names registered below must match placeholder ids in
            // asset.master. If a name has no matching placeholder, ASP.NET throws when it applies
            // the master page.
            @__ctrl.MasterPageFile = "~/asset.master";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            // Event validation is turned off for this page. Its own output is literal markup only,
            // with no server controls of its own.
            @__ctrl.EnableEventValidation = false;
            // Runs before the templates are registered, so culture settings are in place before
            // the content is built. The render method formats dates with the user's own format
            // strings, not with culture defaults.
            this.InitializeCulture();
            // Wires assethead to __BuildControlContent1 and assetdetail to __BuildControlContent2.
            // The history table therefore appears wherever the master page places the assetdetail
            // placeholder.
            this.AddContentTemplate("assethead", new global::System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            this.AddContentTemplate("assetdetail", new global::System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent2));
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // A content page may hold only whitespace outside its Content areas, and these two
            // line-break literals are only that. Adding other top-level text here would break that
            // rule.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// Runs early in each request. The order is: base setup, then the control tree, then the
        /// shared dependency list, and last, request validation. That validation applies lazily
        /// when request collections are next read, such as the AssetID lookup during rendering.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Registers the dependency list built in the constructor. The list exists by now,
            // because a constructor always runs before this method.
            this.AddWrappedFileDependencies(global::ASP.hist_aspx.@__fileDependencies);
            // ValidateInput marks the query string, form and cookie collections to be checked when
            // they are read. Input that looks like markup then raises
            // HttpRequestValidationException instead of reaching the history query.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns the same constant for every instance, so every request reports the same type
        /// hash for this page.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1258448894;
        }
        
        /// <summary>
        /// Delegates straight to the base page, which runs the page life cycle. That includes
        /// FrameworkInitialize and later rendering, where __RenderContent2 writes the history
        /// table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
