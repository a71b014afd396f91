/*
 * Renders an HTML widget that lists companies with their user totals, two per table row, and under
 * each company a hidden nested table of its departments with their own totals. Each company and
 * department name links to report.aspx with the name passed as a URL-encoded parameter. The
 * constructor and FrameworkInitialize prepare shared static resources and wire __Render__control1
 * as the render delegate, which does the work. Inline jQuery, scoped by TabControlID, lets the
 * user expand or collapse single companies or all of them. Every write can be bracketed by tracing
 * calls that do nothing unless a tracing helper type is found by reflection.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_userdepartments_aspx : GARTATRO.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances. It guards the one-time load of the string resource and file
        /// dependencies in the constructor.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the block that WriteUTF8ResourceString reads by offset and length during
        /// rendering. FrameworkInitialize attaches it to each instance.
        /// </summary>
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        /// <summary>
        /// Both tracing MethodInfo fields are resolved once when the type loads. They stay null
        /// when the helper type or method is not found, which turns every tracing call into a
        /// no-op.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_userdepartments_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/UserDepartments.aspx";
            // Only the first instance in the process loads the resource and dependencies. Later
            // instances reuse the static values.
            if ((ASP.widgets_userdepartments_aspx.__initialized == false)) {
                ASP.widgets_userdepartments_aspx.__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/UserDepartments.aspx";
                ASP.widgets_userdepartments_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.widgets_userdepartments_aspx.__initialized = true;
            }
            // Server.ScriptTimeout is measured in seconds, so this sets a very large limit on how
            // long the request may run.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the context profile is not a DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Sets UTF-8 output and turns off view state and event validation, so no hidden state
        /// fields are kept for this output. Rendering is then handed to __Render__control1 through
        /// the render delegate instead of a child control tree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(widgets_userdepartments_aspx __ctrl) {
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Opens a trace for the whole render. Each TraceSegment call then closes the previous
        /// segment and opens the next one, and EndRenderTracing at the end closes the last.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            object[] __PageInspector_local_params;
            __PageInspector_local_params = new object[] {
                __w,
                "/Widgets/UserDepartments.aspx",
                267,
                325,
                false};
            this.__PageInspector_BeginRenderTracing(__PageInspector_local_params);

    // The three headers together stop browsers and proxies from caching the per-user output.
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;

    GARTATRO.WebUser user = GARTATRO.User.Current();
    // Checks the asset-management permission before any database work or output, so a user without
    // it is redirected before anything is written.
    user.CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

// number counts companies as they are written. Its parity decides whether a company opens a new
// table row or closes the current one.
int number = 0;
    DataTable dtable = new DataTable();
    // Returns one row per company, with columns company and total, and drives the outer loop.
    DataTable dcompany = GARTATRO.DB.ExecuteObject("web50companytotal", true);

            this.__PageInspector_TraceSegment(__w, 592, 78, true);
// Every element id is suffixed with TabControlID, so several instances of the widget on one page
// bind their handlers only to their own elements.
__w.Write("\r\n<script type=\"text/javascript\">\r\n    $(document).on(\'click\', \'#userdepwidget");
            this.__PageInspector_TraceSegment(__w, 670, 19, false);
__w.Write(TabControlID);
            this.__PageInspector_TraceSegment(__w, 689, 202, true);
// The expander stores its state in data-collapsed. Any value other than '0' counts as collapsed,
// so an expander with no attribute yet opens on its first click. parent().next() moves from the
// expander's cell to the sibling cell that holds the nested department table.
__w.Write(" .userdepwidgetexpander\', function () {\r\n        if ($(this).attr(\'data-collapsed\') != \'0\') {\r\n            $(this).attr(\'data-collapsed\', \'0\');\r\n            $(this).find(\'img:first-child\').attr(\'src\', \'");
            this.__PageInspector_TraceSegment(__w, 891, 25, false);
__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_TraceSegment(__w, 916, 219, true);
__w.Write("images/collapse.gif\');\r\n            $(this).parent().next().find(\'> table\').show();\r\n        }\r\n        else {\r\n            $(this).attr(\'data-collapsed\', \'1\');\r\n            $(this).find(\'img:first-child\').attr(\'src\', \'");
            this.__PageInspector_TraceSegment(__w, 1135, 25, false);
__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_TraceSegment(__w, 1160, 171, true);
// On document ready, if the widget is wider than its container, the rows are rebuilt and appended
// to the tbody. The script for this is written from the string resource.
__w.Write("images/expand.gif\');\r\n            $(this).parent().next().find(\'> table\').hide();\r\n        }\r\n    });\r\n\r\n    $(document).ready(function () {\r\n        if ($(\'#userdepwidget");
            this.__PageInspector_TraceSegment(__w, 1331, 19, false);
__w.Write(TabControlID);
            this.__PageInspector_TraceSegment(__w, 1350, 30, true);
__w.Write("\').width() > $(\'#userdepwidget");
            this.__PageInspector_TraceSegment(__w, 1380, 19, false);
__w.Write(TabControlID);
            this.__PageInspector_TraceSegment(__w, 1399, 83, true);
__w.Write("\').parent().width()) {\r\n            var rows = \'\';\r\n\r\n            $(\'#userdepwidget");
            this.__PageInspector_TraceSegment(__w, 1482, 19, false);
__w.Write(TabControlID);
            this.__PageInspector_TraceSegment(__w, 1501, 453, true);
this.WriteUTF8ResourceString(__w, 12910, 453, true);
            this.__PageInspector_TraceSegment(__w, 1954, 19, false);
__w.Write(TabControlID);
            this.__PageInspector_TraceSegment(__w, 1973, 95, true);
__w.Write(" > tbody\').append(rows);\r\n        }\r\n    });\r\n\r\n    $(document).on(\'click\', \'#userdepwidgetshow");
            this.__PageInspector_TraceSegment(__w, 2068, 19, false);
__w.Write(TabControlID);
            this.__PageInspector_TraceSegment(__w, 2087, 122, true);
// The link decides its action from its own text. 'Show all' clicks every expander still collapsed,
// and 'Hide all' does the reverse. Changing the visible label would break this check.
__w.Write("\', function (e) {\r\n        e.preventDefault();\r\n        if ($(this).html() == \'Show all\') {\r\n            $(\'#userdepwidget");
            this.__PageInspector_TraceSegment(__w, 2209, 19, false);
__w.Write(TabControlID);
            this.__PageInspector_TraceSegment(__w, 2228, 244, true);
__w.Write(" .userdepwidgetexpander\').each(function () {\r\n                if ($(this).attr(\'data-collapsed\') != \'0\') $(this).trigger(\'click\');\r\n            });\r\n            $(this).html(\'Hide all\');\r\n        }\r\n        else {\r\n            $(\'#userdepwidget");
            this.__PageInspector_TraceSegment(__w, 2472, 19, false);
__w.Write(TabControlID);
            this.__PageInspector_TraceSegment(__w, 2491, 289, true);
this.WriteUTF8ResourceString(__w, 13363, 289, true);
            this.__PageInspector_TraceSegment(__w, 2780, 19, false);
__w.Write(TabControlID);
            this.__PageInspector_TraceSegment(__w, 2799, 142, true);
__w.Write("\" style=\"float: right; margin-right: 5px;\">Show all</a>\r\n    <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"1\"  id=\"userdepwidget");
            this.__PageInspector_TraceSegment(__w, 2941, 19, false);
__w.Write(TabControlID);
            this.__PageInspector_TraceSegment(__w, 2960, 37, true);
__w.Write("\" style=\"margin-top: 5px;\">\r\n        ");
            this.__PageInspector_TraceSegment(__w, 2997, 126, false);
     foreach (DataRow r in dcompany.Rows)
        {
            // Two companies share one table row. For example, number 0 opens a tr, number 1 closes
            // it, and number 2 opens the next one.
            if (number % 2 == 0)
            {
                this.__PageInspector_TraceSegment(__w, 3123, 53, true);
__w.Write("\r\n        <tr class=\"userdepwidgetrow\">\r\n            ");
                this.__PageInspector_TraceSegment(__w, 3176, 6, false);
}
                this.__PageInspector_TraceSegment(__w, 3182, 206, true);
__w.Write("\r\n            <td width=\"10\" align=\"left\" valign=\"top\">\r\n                <div class=\"userdepwidgetexpander\" style=\"width: 35px;\">\r\n                    <img height=\"9\" width=\"9\" style=\"padding-top:4px\" src=\"");
                this.__PageInspector_TraceSegment(__w, 3388, 25, false);
__w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_TraceSegment(__w, 3413, 64, true);
__w.Write("images/expand.gif\" align=\"top\"> \r\n                    <img src=\"");
                this.__PageInspector_TraceSegment(__w, 3477, 25, false);
__w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_TraceSegment(__w, 3502, 241, true);
// The report link carries the company twice, once in the title and once as the @company parameter,
// and both are URL-encoded. The separators are written as &amp; because they sit inside an HTML
// attribute.
__w.Write("images/company.png\" width=\"16\" height=\"16\" />\r\n                </div> \r\n            </td>\r\n            <td align=\"left\" valign=\"top\">\r\n                <span class=\"bigt\"><a href=\"report.aspx?det=web50findbycompany&amp;title=Users in company ");
                this.__PageInspector_TraceSegment(__w, 3743, 57, false);
__w.Write(System.Web.HttpUtility.UrlEncode(r["company"].ToString()));
                this.__PageInspector_TraceSegment(__w, 3800, 14, true);
__w.Write("&amp;@company=");
                this.__PageInspector_TraceSegment(__w, 3814, 57, false);
__w.Write(System.Web.HttpUtility.UrlEncode(r["company"].ToString()));
                this.__PageInspector_TraceSegment(__w, 3871, 24, true);
__w.Write("\">\r\n                    ");
                this.__PageInspector_TraceSegment(__w, 3895, 71, false);
 // An empty company name is shown as the text Blank company, but its link still carries the empty
 // value as @company.
 if (r["company"].ToString() == "")
                    {
                        this.__PageInspector_TraceSegment(__w, 3966, 57, true);
__w.Write("\r\n                    Blank company\r\n                    ");
                        this.__PageInspector_TraceSegment(__w, 4023, 61, false);
                    }
                    else
                    {
                        this.__PageInspector_TraceSegment(__w, 4106, 23, false);
// The display name is HTML-encoded, while the copies in the href are URL-encoded, because they sit
// in different contexts.
__w.Write(System.Web.HttpUtility.HtmlEncode(r["company"]));
                        this.__PageInspector_TraceSegment(__w, 4129, 22, true);
__w.Write("\r\n                    ");
                        this.__PageInspector_TraceSegment(__w, 4151, 7, false);
                    }

                    this.__PageInspector_TraceSegment(__w, 4158, 40, true);
__w.Write("\r\n                </a><span class=\"lg\">(");
                    this.__PageInspector_TraceSegment(__w, 4198, 21, false);
__w.Write(r["total"]);
                    this.__PageInspector_TraceSegment(__w, 4219, 39, true);
__w.Write(")</span></span><br />\r\n                ");
                    this.__PageInspector_TraceSegment(__w, 4258, 258, false);
 // Reset clears the table left from the previous company. If the query throws, the exception is
 // swallowed and dtable stays empty, so that company gets an empty nested table instead of
 // stopping the whole page.
 dtable.Reset(); try { dtable = GARTATRO.DB.ExecuteObject("web50getdepartments", true, GARTATRO.DB.NewDBParameter("@company", r["company"].ToString())); } catch { }

                    this.__PageInspector_TraceSegment(__w, 4516, 114, true);
// The nested table starts hidden with display: none. Only the expander script shows it.
__w.Write("\r\n                <table border=\"0\" cellspacing=\"0\" cellpadding=\"1\"  style=\"display: none;\">\r\n                    ");
                    this.__PageInspector_TraceSegment(__w, 4630, 68, false);
 foreach (DataRow d in dtable.Rows)
                    {
                        this.__PageInspector_TraceSegment(__w, 4698, 96, true);
__w.Write("\r\n                    <tr>\r\n                        <td>\r\n                            <img src=\"");
                        this.__PageInspector_TraceSegment(__w, 4794, 25, false);
__w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_TraceSegment(__w, 4819, 215, true);
// The title joins the company and department with a literal space between the two encoded values.
// The same values are then repeated as the @company and @department parameters.
__w.Write("images/department.png\" width=\"16\" height=\"16\" />\r\n                        </td>\r\n                        <td>\r\n                            <a href=\"report.aspx?det=web50findbycompanyanddepartment&amp;title=Users in ");
                        this.__PageInspector_TraceSegment(__w, 5034, 57, false);
__w.Write(System.Web.HttpUtility.UrlEncode(r["company"].ToString()));
                        this.__PageInspector_TraceSegment(__w, 5091, 1, true);
__w.Write(" ");
                        this.__PageInspector_TraceSegment(__w, 5092, 63, false);
__w.Write(System.Web.HttpUtility.UrlEncode(d["department"].ToString()));
                        this.__PageInspector_TraceSegment(__w, 5155, 14, true);
__w.Write("&amp;@company=");
                        this.__PageInspector_TraceSegment(__w, 5169, 57, false);
__w.Write(System.Web.HttpUtility.UrlEncode(r["company"].ToString()));
                        this.__PageInspector_TraceSegment(__w, 5226, 17, true);
__w.Write("&amp;@department=");
                        this.__PageInspector_TraceSegment(__w, 5243, 63, false);
__w.Write(System.Web.HttpUtility.UrlEncode(d["department"].ToString()));
                        this.__PageInspector_TraceSegment(__w, 5306, 36, true);
__w.Write("\">\r\n                                ");
                        this.__PageInspector_TraceSegment(__w, 5342, 87, false);
 // An empty department name is shown as the text Blank department, but its link keeps the empty
 // @department value.
 if (d["department"].ToString() == "")
                                {
                                    this.__PageInspector_TraceSegment(__w, 5429, 84, true);
__w.Write("\r\n                                Blank department\r\n                                ");
                                    this.__PageInspector_TraceSegment(__w, 5513, 86, false);
                                }
                                else
                                {
                                    this.__PageInspector_TraceSegment(__w, 5633, 29, false);
__w.Write(System.Web.HttpUtility.HtmlEncode(d["department"]));
                                    this.__PageInspector_TraceSegment(__w, 5662, 34, true);
__w.Write("\r\n                                ");
                                    this.__PageInspector_TraceSegment(__w, 5696, 7, false);
                                }

                                this.__PageInspector_TraceSegment(__w, 5703, 52, true);
__w.Write("\r\n                            </a><span class=\"lg\">(");
                                this.__PageInspector_TraceSegment(__w, 5755, 24, false);
__w.Write(System.Web.HttpUtility.HtmlEncode(d["total"]));
                                this.__PageInspector_TraceSegment(__w, 5779, 88, true);
__w.Write(")</span>\r\n                        </td>\r\n                    </tr>\r\n                    ");
                                this.__PageInspector_TraceSegment(__w, 5867, 6, false);
                    }

                    this.__PageInspector_TraceSegment(__w, 5873, 83, true);
__w.Write("\r\n                </table>\r\n                <br />\r\n            </td>\r\n            ");
                    this.__PageInspector_TraceSegment(__w, 5956, 41, false);
// Closes the row after each second company, matching the opening check at the top of the loop.
if (number % 2 == 1)
            {
                this.__PageInspector_TraceSegment(__w, 5997, 25, true);
__w.Write("\r\n        </tr>\r\n        ");
                this.__PageInspector_TraceSegment(__w, 6022, 51, false);
}

            // Incremented after both parity checks, so each company's opening and closing checks
            // see the same number.
            number++;

        }

        this.__PageInspector_TraceSegment(__w, 6073, 24, true);
__w.Write("\r\n    </table>\r\n</div>\r\n");
        this.__PageInspector_TraceSegment(__w, 6097, 48, false);

    // Drops the references to both result tables once the markup is written.
    dtable = null;
    dcompany = null;

            this.__PageInspector_EndRenderTracing(new object[] { __w });
        }
        
        /// <summary>
        /// Closes the current trace and opens a new one for the next segment. offset and length
        /// locate the segment in the page source, and isLiteral tells literal markup apart from
        /// code.
        /// </summary>
        private void __PageInspector_TraceSegment(System.Web.UI.HtmlTextWriter __w, int offset, int length, bool isLiteral) {
            this.__PageInspector_EndRenderTracing(new object[] { __w });
            this.__PageInspector_BeginRenderTracing(new object[] {
                __w,
                "/Widgets/UserDepartments.aspx",
                offset,
                length,
                isLiteral});
        }
        
        /// <summary>
        /// Type.GetType is called with throwOnError false, so a missing assembly gives null instead
        /// of an exception. GetMethod also returns null for an unknown name, so either gap leaves
        /// the tracing off.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// The method is invoked as a static method with a null target, and the parameters array is
        /// passed straight through.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if (((__PageInspector_BeginRenderTracingMethod != null) 
                        == true)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if (((__PageInspector_EndRenderTracingMethod != null) 
                        == true)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// The order matters. The string resource pointer must be set before rendering can call
        /// WriteUTF8ResourceString, and the render delegate is registered in __BuildControlTree.
        /// ValidateInput turns on request validation for later reads of form, query string and
        /// cookie values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.widgets_userdepartments_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.widgets_userdepartments_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1426583158;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
