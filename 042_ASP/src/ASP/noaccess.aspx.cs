/*
 * Renders the access-denied page as one fixed sequence of markup writes, with no server controls
 * or view state. The first instance built loads the string resource and the file dependency list
 * into static fields, and every later instance reuses them. FrameworkInitialize points the page at
 * that resource and sets __Render__control1 as the render delegate. While rendering, the page
 * removes the current session's entry from the cached LoginReturn dictionary under a shared lock.
 * It then chooses links, messages and detail rows from the user's role, the authentication state
 * and the failed, permission, permissions and nowebsiteaccess request values, and wraps each
 * output segment in tracing calls that do nothing when the tracing helper cannot be loaded.
 */
namespace ASP {
    /// <summary>
    /// The class derives from NoViewStatePage and marks itself as needing session state, which the
    /// render step relies on because it reads Session.SessionID.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public class noaccess_aspx : global::GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the first instance has filled the two static fields below, so later
        /// constructors skip reading the resource again.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the page's string resource; every instance passes it to SetStringResourcePointer,
        /// and the WriteUTF8ResourceString calls read slices of it by offset and size.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped form of the single dependency ~/noaccess.aspx, attached to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Resolved once when the type is initialized; it stays null when the tracing helper type
        /// is not found, and then every BeginRenderTracing call does nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Same lookup for the end-of-segment helper; begin and end are resolved separately, so
        /// either one can be null on its own.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public noaccess_aspx() {
            // Set first so the page knows its own app-relative path, which ResolveUrl uses for ~
            // paths during rendering.
            this.AppRelativeVirtualPath = "~/noaccess.aspx";
            // Only the first instance reads the resource and builds the dependency array; the flag
            // is set last, after both static fields hold values.
            if ((global::ASP.noaccess_aspx.__initialized == false)) {
                global::ASP.noaccess_aspx.__stringResource = this.ReadStringResource();
                string[] fileDependencies = new string[1];
                fileDependencies[0] = "~/noaccess.aspx";
                global::ASP.noaccess_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                global::ASP.noaccess_aspx.__initialized = true;
            }
            // Sets the script timeout, in seconds, to 30000000 for each request this page serves.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Typed view of the request's profile; the cast throws InvalidCastException if the
        /// configured profile is not a DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Returning false means handlers such as Page_Load are not wired up by name, so the page
        /// runs only what the render delegate writes.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }

        /// <summary>
        /// Typed access to the application object; the cast expects the application class to be
        /// global_asax and throws otherwise.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Configures the response and installs the render delegate; FrameworkInitialize calls it
        /// with the page itself as __ctrl.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(global::ASP.noaccess_aspx __ctrl) {
            // The page is served as UTF-8 HTML, which matches the UTF-8 resource slices written
            // during rendering.
            __ctrl.ContentType = "text/html";
            __ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are both off, so the page neither writes nor checks
            // postback state.
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Applies the request's culture settings before the render delegate is installed.
            this.InitializeCulture();
            // From here on, output is produced by __Render__control1 rather than by a collection
            // of child controls.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole page into __w in order. Each segment sits between a BeginRenderTracing
        /// call, which carries the page path, two numbers and a flag, and a matching
        /// EndRenderTracing call. The flag is true for literal markup and false for expressions and
        /// code blocks. For resource writes, the second number equals the size passed to
        /// WriteUTF8ResourceString, for example 339 in the first segment.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Monitor.Enter sets this only once the lock is actually taken, so the finally block
            // releases the lock only in that case.
            bool __intryblock = false;
            // Gets its value inside the Enter call itself, so the finally block exits the same
            // object that was entered.
            object __lockObject = null;
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        270,
                        339,
                        true});
            // Writes 339 bytes of the string resource starting at offset 74616; the true argument
            // tells the writer the slice is ASCII only.
            this.WriteUTF8ResourceString(__w, 74616, 339, true);
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        609,
                        88,
                        false});
            // Adds the value of GetWebversion(false) as the stylesheet URL's query string, so a
            // different value gives the browser a different URL to fetch. ResolveUrl turns the ~
            // path into one that works from the current request.
            __w.Write(this.ResolveUrl(("~/css/ralvorix/jquery-ui-1.10.1.custom.css?" + global::GARTATRO.General.GetWebversion(false))));
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        697,
                        696,
                        true});
            // The next resource slice, 696 bytes from offset 74955, starts right where the first
            // slice ends (74616 + 339 = 74955).
            this.WriteUTF8ResourceString(__w, 74955, 696, true);
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        1393,
                        359,
                        false});
            // Reset before the try block so the finally block sees false if Enter never takes the
            // lock.
            __intryblock = false;
            try {
                // Locks on the cached LoginReturn_lock object, so checking and removing this
                // session's entry cannot interleave with other code that takes the same lock. If
                // the cache returns null, Enter throws before the flag is set, and no Exit is
                // attempted.
                System.Threading.Monitor.Enter(__lockObject = global::GARTATRO.Controllers.CacheController.GetFromCache(global::GARTATRO.Enums.CacheItem.LoginReturn_lock), ref __intryblock);
                // The dictionary is keyed by session ID, and the cast throws if the cached item is
                // not a Dictionary<string, string>. When the key is absent, the dictionary is left
                // unchanged.
                if (((System.Collections.Generic.Dictionary<string, string>)(global::GARTATRO.Controllers.CacheController.GetFromCache(global::GARTATRO.Enums.CacheItem.LoginReturn))).ContainsKey(this.Session.SessionID)) {
                    ((System.Collections.Generic.Dictionary<string, string>)(global::GARTATRO.Controllers.CacheController.GetFromCache(global::GARTATRO.Enums.CacheItem.LoginReturn))).Remove(this.Session.SessionID);
                }
            }
            finally {
                // Exits only when Enter succeeded, because calling Exit on a lock this thread does
                // not hold throws SynchronizationLockException.
                if (__intryblock) {
                    System.Threading.Monitor.Exit(__lockObject);
                }
            }
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        1752,
                        148,
                        true});
            // Opens the outer white, bordered table that holds the logo, the links and the detail
            // rows.
            __w.Write("\r\n");
            __w.Write("    <table border=\"0\" cellspacing=\"0\" cellpadding=\"8\" style=\"background-color:#FFFFFF;border:#CCC" +
                    " 1px solid;\">\r\n      <tr>\r\n        <td><img src=\"");
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        1900,
                        25,
                        false});
            // PathPrefix is written in front of every images/ and page path in this method, so all
            // links and images share the same prefix.
            __w.Write(global::GARTATRO.General.PathPrefix());
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        1925,
                        158,
                        true});
            // Finishes the logo tag and opens the right-floated span that holds the navigation
            // links.
            __w.Write(@"images/ralvorix.png"" width=""124"" height=""26"" hspace=""0"" vspace=""4"" border=""0"" />
            <span style=""float: right;margin-top: 4px;"">
                ");
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        2083,
                        63,
                        false});
            // Only users who hold WebsiteAccess see the Redirect me link to Default.aspx; everyone
            // sees the Return to login link written after this block.
            if (global::GARTATRO.User.Current().IsInRole(global::GARTATRO.Enums.Permission.WebsiteAccess)) {
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            2146,
                            31,
                            true});
                // Starts the anchor whose href is completed by the PathPrefix write that follows.
                __w.Write("\r\n                    <a href=\"");
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            2177,
                            25,
                            false});
                __w.Write(global::GARTATRO.General.PathPrefix());
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            2202,
                            72,
                            true});
                __w.Write(@"Default.aspx"" class=""returnToLogin"">
                        <img src=""");
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            2274,
                            25,
                            false});
                __w.Write(global::GARTATRO.General.PathPrefix());
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            2299,
                            157,
                            true});
                __w.Write(@"images/return_arrow.png"" width=""12"" height=""12"" style=""margin-right: 3px;""/>
                        Redirect me
                    </a>
                ");
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            2456,
                            5,
                            false});
            }
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        2461,
                        50,
                        true});
            // The line break separates the optional Redirect me link from the Return to login link
            // that always follows.
            __w.Write("\r\n                <br/>\r\n                <a href=\"");
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        2511,
                        25,
                        false});
            __w.Write(global::GARTATRO.General.PathPrefix());
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        2536,
                        66,
                        true});
            // Link to login.aspx, written whatever the user's role.
            __w.Write(@"login.aspx"" class=""returnToLogin"">
                    <img src=""");
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        2602,
                        25,
                        false});
            __w.Write(global::GARTATRO.General.PathPrefix());
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        2627,
                        198,
                        true});
            // Closes the link span and adds spacing before the optional failure message and the
            // detail table.
            __w.Write(@"images/return_arrow.png"" width=""12"" height=""12"" style=""margin-right: 3px;""/>
                    Return to login
                </a>
            </span>
            <br />
            <br />
");
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        2825,
                        35,
                        false});
            // Request[...] searches the query string, form, cookies and server variables; any
            // value, even an empty one, shows the no-access line, and only a missing key hides it.
            if ((this.Request["failed"] != null)) {
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            2860,
                            74,
                            true});
                __w.Write("<span class=\"rred\">You have no access to this webpage.</span><br/><br />\r\n");
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            2934,
                            7,
                            false});
            }
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        2941,
                        82,
                        true});
            // Starts the inner detail table, which has User and Reason rows, an optional
            // permission-name row and an optional Logon row.
            __w.Write("\r\n\r\n<table border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\r\n  <tr>\r\n    <td><img src=\"");
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        3023,
                        25,
                        false});
            __w.Write(global::GARTATRO.General.PathPrefix());
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        3048,
                        94,
                        true});
            __w.Write(@"images/user.png"" width=""16"" height=""16"" /></td>
    <td><strong>User:</strong></td>
    <td>");
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        3142,
                        337,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode((this.Request.IsAuthenticated ? (this.Request.ServerVariables["AUTH_USER"] == @"..\Unauthenticated" ? "Built-in admin" : this.Request.ServerVariables["AUTH_USER"]) : ((global::GARTATRO.User.Current().UserDomain + @"\" 
                                + global::GARTATRO.User.Current().UserName) == @"..\Unauthenticated" ? "Built-in admin" : global::GARTATRO.User.Current().UserDomain + @"\" + global::GARTATRO.User.Current().UserName))));
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        3479,
                        42,
                        true});
            // Ends the User row and starts the Reason row.
            __w.Write("</td>\r\n  </tr>\r\n  <tr>\r\n    <td><img src=\"");
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        3521,
                        25,
                        false});
            __w.Write(global::GARTATRO.General.PathPrefix());
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        3546,
                        105,
                        true});
            __w.Write(@"images/evinformation.png"" width=""16"" height=""16"" /></td>
    <td><strong>Reason:</strong></td>
    <td>");
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        3651,
                        500,
                        false});
            // Chooses one reason by precedence: a non-empty permission value wins, then a
            // non-empty permissions value, then nowebsiteaccess equal to true. With none of these
            // the cell stays empty. Unlike the writes around them, these messages go through
            // Response.Write rather than __w.
            if ((string.IsNullOrEmpty(Request["permission"]) == false)) {
                Response.Write("You are missing the following permission:");
            }
            else {
                if ((string.IsNullOrEmpty(Request["permissions"]) == false)) {
                    Response.Write("You are missing one of the following permissions:");
                }
                else {
                    // The comparison is ordinal and case-sensitive, so True or 1 does not match.
                    if ((Request["nowebsiteaccess"] == "true")) {
                        Response.Write("You have no rights granted to access this website");
                    }
                }
            }
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        4151,
                        18,
                        true});
            __w.Write("</td>\r\n  </tr>\r\n  ");
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        4169,
                        103,
                        false});
            // Adds an italic row with the permission names whenever either parameter is non-empty,
            // regardless of which reason was chosen above.
            if (((string.IsNullOrEmpty(Request["permission"]) == false) 
                        || (string.IsNullOrEmpty(Request["permissions"]) == false))) {
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            4272,
                            80,
                            true});
                __w.Write("\r\n  <tr>\r\n    <td></td>\r\n    <td></td>\r\n    <td><span style=\'font-style:italic\'>");
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            4352,
                            27,
                            false});
                // The two encoded values are written back to back with no separator; when only one
                // is present, the other adds no text.
                __w.Write(System.Web.HttpUtility.HtmlEncode(Request["permission"]));
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            4379,
                            28,
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(Request["permissions"]));
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            4407,
                            25,
                            true});
                __w.Write("</span></td>\r\n  </tr>\r\n  ");
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            4432,
                            38,
                            false});
            }
            // The Logon row appears only for authenticated requests.
            if (this.Request.IsAuthenticated) {
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            4470,
                            28,
                            true});
                __w.Write("\r\n  <tr>\r\n    <td><img src=\"");
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            4498,
                            25,
                            false});
                __w.Write(global::GARTATRO.General.PathPrefix());
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            4523,
                            95,
                            true});
                __w.Write(@"images/lock.png"" width=""16"" height=""16"" /></td>
    <td><strong>Logon:</strong></td>
    <td>");
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            4618,
                            43,
                            false});
                // HTML-encodes the authentication type reported in the AUTH_TYPE server variable.
                __w.Write(System.Web.HttpUtility.HtmlEncode(this.Request.ServerVariables["AUTH_TYPE"]));
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            4661,
                            18,
                            true});
                __w.Write("</td>\r\n  </tr>\r\n  ");
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                            __w});
                ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/noaccess.aspx",
                            4679,
                            5,
                            false});
            }
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/noaccess.aspx",
                        4684,
                        170,
                        true});
            // Closes the inner and outer tables, then the body and html elements opened by the
            // resource slices and earlier writes.
            __w.Write(@"
</table><br />
</td>
      </tr>
    </table></td>
  </tr>
</table>
<br />
        <br />
        <br />
        <br />
        <br />
    </body>
</html>
");
            ((global::ASP.noaccess_aspx)(parameterContainer)).__PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        
        /// <summary>
        /// Looks up a public method on the Page Inspector trace helper type by name. Type.GetType
        /// is called with throwOnError false and ignoreCase false, so a missing assembly or type
        /// gives null instead of an exception, and this method then returns null too.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Reflection.MethodInfo pageInspectorTraceMethod = null;
            System.Type pageInspectorTraceType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, Pu" +
                    "blicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((pageInspectorTraceType != null)) {
                // GetMethod returns null when no public method has that name, and throws
                // AmbiguousMatchException if more than one overload matches.
                pageInspectorTraceMethod = pageInspectorTraceType.GetMethod(helperName);
            }
            return pageInspectorTraceMethod;
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            // Invokes the helper as a static method (null target) with the segment's arguments;
            // does nothing when the helper was not found.
            if ((global::ASP.noaccess_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.noaccess_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            // Closes the segment opened by the matching Begin call; its only argument is the
            // writer.
            if ((global::ASP.noaccess_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.noaccess_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Prepares the page in a fixed order: base setup; then the string resource pointer, which
        /// the render method's WriteUTF8ResourceString calls need; then the control tree and render
        /// delegate; then the file dependencies.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.noaccess_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.noaccess_aspx.__fileDependencies);
            // Turns on request validation, so the query string, form and cookie values that the
            // render method reads are checked when first accessed, and a value that fails
            // validation raises an exception at that point.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed number for this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1048835038;
        }
        
        /// <summary>
        /// Passes the request straight to the Page pipeline, which calls FrameworkInitialize and
        /// then renders through the delegate installed above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
