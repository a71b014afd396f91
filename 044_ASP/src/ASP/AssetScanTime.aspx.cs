/*
 * Renders an asset's scan-timing page. After a permission check, it reads the asset's row, a
 * per-scan-type result set from the web50scantime procedure and one configuration value, then
 * writes them as an HTML table. The page is attached to asset.master, and __BuildControlTree
 * registers two content templates: one adds a title literal, and the other hands rendering to
 * __RenderContent2, which writes all body markup straight to the HtmlTextWriter. Static fields
 * cache the string resource, the file dependencies and three tracing MethodInfo handles, and every
 * instance shares them. Each written fragment is wrapped in begin/end tracing calls, which do
 * nothing when the tracing helper type cannot be loaded.
 */
namespace ASP
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Net.Mail;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Web;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    /// <summary>
    /// Derives from GARTATRO.NoViewStatePage and carries IReadOnlySessionState, so ASP.NET gives
    /// requests to this page read-only session state. ProcessRequest is the IHttpHandler entry
    /// point.
    /// </summary>
    [CompilerGlobalScope]
    public class assetscantime_aspx : GARTATRO.NoViewStatePage, IReadOnlySessionState, IRequiresSessionState, IHttpHandler
    {
        /// <summary>
        /// Set once the first instance has filled __stringResource and __fileDependencies. Later
        /// constructors skip that work and reuse the cached static values.
        /// </summary>
        private static bool __initialized;
        /// <summary>
        /// Resolved once, when the type is first used. It stays null when the helper type or method
        /// is not found, and then __PageInspector_BeginRenderTracing does nothing.
        /// </summary>
        private static MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        /// <summary>
        /// Same lookup as the field above, for the call that closes a tracing block. Null turns
        /// __PageInspector_EndRenderTracing into a no-op.
        /// </summary>
        private static MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        /// <summary>
        /// Same lookup again, used only by __BuildControl__control2 through
        /// __PageInspector_SetTraceData.
        /// </summary>
        private static MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        /// <summary>
        /// Opaque handle returned by ReadStringResource. FrameworkInitialize passes it to
        /// SetStringResourcePointer, so that WriteUTF8ResourceString in __RenderContent2 can copy a
        /// stored block of markup from it.
        /// </summary>
        private static object __stringResource;
        /// <summary>
        /// Wrapped list of the files this page depends on. It is built once and attached to every
        /// request in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [DebuggerNonUserCode]
        public assetscantime_aspx()
        {
            // Every instance sets its own virtual path. Only the static setup just below is
            // skipped after the first instance.
            this.AppRelativeVirtualPath = "~/AssetScanTime.aspx";
            if (!__initialized)
            {
                __stringResource = this.ReadStringResource();
                // Lists the page, asset.master, main.master and the two masters' code files.
                // AddWrappedFileDependencies attaches this wrapped array in FrameworkInitialize.
                __fileDependencies = GetWrappedFileDependencies(new string[] { "~/AssetScanTime.aspx", "~/asset.master", "~/asset.master.cs", "~/main.master", "~/main.master.cs" });
                __initialized = true;
            }
            // ScriptTimeout is measured in seconds. It is set on every construction, before
            // ProcessRequest runs for the instance.
            base.Server.ScriptTimeout = 0x1c9c380;
        }
        
        /// <summary>
        /// Casts the request's profile to DefaultProfile. The cast throws InvalidCastException if
        /// the profile object is of another type.
        /// </summary>
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile) this.Context.Profile;
            }
        }
        
        /// <summary>
        /// Returning false stops ASP.NET from wiring Page_Load-style handlers by method name. This
        /// page's work happens in the render delegate instead.
        /// </summary>
        protected override bool SupportAutoEvents
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Casts the running HttpApplication to global_asax. It throws InvalidCastException if the
        /// application object is a different type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return (global_asax) this.Context.ApplicationInstance;
            }
        }
        
        /// <summary>
        /// Builds the "assethead" content: one literal holding the page title, added as a parsed
        /// child of the content container that ASP.NET passes in.
        /// </summary>
        [DebuggerNonUserCode]
        private void __BuildControlContent1(Control __ctrl)
        {
            LiteralControl control = this.__BuildControl__control2();
            IParserAccessor accessor = __ctrl;
            accessor.AddParsedSubObject(control);
        }
        
        [DebuggerNonUserCode]
        private LiteralControl __BuildControl__control2()
        {
            // The leading CRLF is part of the literal text, so the title element starts on a new
            // line of the output.
            LiteralControl child = new LiteralControl("\r\n<title>Asset Scan Time</title>");
            child.TemplateControl = this;
            // Hands the literal and fixed arguments to the tracing helper. With no helper loaded
            // the call does nothing, and the literal is returned unchanged either way.
            object[] parameters = new object[] { child, null, 0x174, 0x20, true };
            this.__PageInspector_SetTraceData(parameters);
            return child;
        }
        
        [DebuggerNonUserCode]
        private void __BuildControlContent2(Control __ctrl)
        {
            // The "assetdetail" container gets a render delegate instead of child controls. Its
            // whole output therefore comes from __RenderContent2 at render time, including the
            // database queries made there.
            __ctrl.SetRenderMethodDelegate(new RenderMethod(this.__RenderContent2));
        }
        
        /// <summary>
        /// FrameworkInitialize calls this with the page itself as __ctrl. MasterPageFile can only
        /// be changed up to PreInit, so it is set here while the control tree is built.
        /// </summary>
        [DebuggerNonUserCode]
        private void __BuildControlTree(assetscantime_aspx __ctrl)
        {
            __ctrl.MasterPageFile = "~/asset.master";
            // Response text for this page is encoded as UTF-8.
            __ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are switched off for this page. Its tree holds only
            // literals and a render delegate.
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // InitializeCulture runs before the content templates are added, so culture settings
            // are in place before anything renders.
            this.InitializeCulture();
            // The names "assethead" and "assetdetail" must match ContentPlaceHolder IDs in
            // asset.master. ASP.NET throws when a content template names a placeholder the master
            // does not have.
            this.AddContentTemplate("assethead", new CompiledTemplateBuilder(new BuildTemplateMethod(this.__BuildControlContent1)));
            this.AddContentTemplate("assetdetail", new CompiledTemplateBuilder(new BuildTemplateMethod(this.__BuildControlContent2)));
            IParserAccessor accessor = __ctrl;
            // Only whitespace literals are added at page level. A page that uses a master page may
            // hold Content templates and nothing else that renders.
            accessor.AddParsedSubObject(new LiteralControl("\r\n"));
            accessor.AddParsedSubObject(new LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// Invokes the static helper with a null target and passes the parameters array through
        /// unchanged. The call is skipped when no helper was loaded.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters)
        {
            if (__PageInspector_BeginRenderTracingMethod != null)
            {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the tracing block opened by the most recent BeginRenderTracing. Callers pass only
        /// the writer.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters)
        {
            if (__PageInspector_EndRenderTracingMethod != null)
            {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Looks up the tracing helper type by its assembly-qualified name with throwOnError false,
        /// so a missing assembly yields null instead of an exception. Only the static field
        /// initializers call it, so the lookup runs once per application domain.
        /// </summary>
        private static MethodInfo __PageInspector_LoadHelper(string helperName)
        {
            Type type = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if (type != null)
            {
                // GetMethod(string) returns the public method named helperName, or null if there
                // is none. The wrappers invoke it with a null target, so it has to be static.
                return type.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_SetTraceData(object[] parameters)
        {
            if (__PageInspector_SetTraceDataMethod != null)
            {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Returns a fixed value that ASP.NET uses to identify this page type. It must stay the
        /// same for the lifetime of this compiled type.
        /// </summary>
        [DebuggerNonUserCode]
        public override int GetTypeHashCode()
        {
            return -250588263;
        }
        
        [DebuggerNonUserCode]
        public override void ProcessRequest(HttpContext context)
        {
            // Delegates unchanged to the base Page implementation, which runs the page lifecycle,
            // including FrameworkInitialize and rendering.
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Order matters here. The base call comes first, then the string resource pointer so
        /// WriteUTF8ResourceString has data, then the control tree, the file dependencies and
        /// request validation.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // Must run before any rendering that calls WriteUTF8ResourceString, because that call
            // reads from this pointer.
            this.SetStringResourcePointer(__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(__fileDependencies);
            // ValidateInput marks the request collections for validation when they are next read.
            // Request["AssetID"] in __RenderContent2 is checked at that point and throws
            // HttpRequestValidationException on markup-like input.
            base.Request.ValidateInput();
        }
        
        /// <summary>
        /// Writes the whole "assetdetail" region when the content container renders. It checks the
        /// caller's permission and runs three queries using the AssetID request value. An HTML
        /// table is written only when the asset row exists: summary rows first, then a fixed block
        /// from the string resource, then one row per scan record.
        /// </summary>
        private void __RenderContent2(HtmlTextWriter __w, Control parameterContainer)
        {
            // Every BeginRenderTracing below is matched by an EndRenderTracing on every path,
            // including the try/catch blocks. Markup added later must keep these calls paired.
            object[] parameters = new object[] { __w, "/AssetScanTime.aspx", 0x1f1, 2, true };
            this.__PageInspector_BeginRenderTracing(parameters);
            __w.Write("\r\n");
            this.__PageInspector_EndRenderTracing(new object[] { __w });
            this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1f3, 0x1d4, false });
            // Runs before any query, so if this call redirects or throws, no asset data is read or
            // written.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
            // The AssetID value is passed in a parameter array that matches the @assetid
            // placeholder, not concatenated into the SQL. Request["AssetID"] searches the query
            // string, form, cookies and server variables in that order.
            DataTable assetTable = GARTATRO.DB.ExecuteDataset("select * from tblassets where assetid=@assetid", true, new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@assetid", base.Request["AssetID"]) });
            // Result set of the web50scantime procedure for the same asset. The loop below reads
            // lasttime, Waitdays, CFGname and Scantime from each of its rows.
            DataTable scanTimeTable = GARTATRO.DB.ExecuteObject("web50scantime", true, new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@assetid", base.Request["AssetID"]) });
            // Read on every render. Its first row is used only when comparing the asset's Lspush
            // version with LatestLspushVersion.
            DataTable configTable = GARTATRO.DB.ExecuteDataset("select LatestLspushVersion from tsysconfig", true, new IDbDataParameter[0]);
            // With no matching asset, only the leading newline is written and the region is
            // otherwise empty, although all three queries have already run.
            if (assetTable.Rows.Count > 0)
            {
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x3c7, 70, true });
                __w.Write("\r\n<table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" >\r\n  ");
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x40d, 0x37, false });
                // DBNull.ToString() returns an empty string, so this test skips both NULL and
                // empty values. The same check guards every optional date further down.
                if (assetTable.Rows[0]["uptime"].ToString() != "")
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x444, 0x83, true });
                    __w.Write("\r\n  <tr>\r\n    <td width=\"130\" align=\"right\" valign=\"top\"><strong>Uptime:</strong>&nbsp;</td>\r\n    <td align=\"left\" class=\"stippel\">");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x4c7, 0x53, false });
                    // The column holds a number of seconds. For example, 93784 seconds becomes 1
                    // day, 2 h, 3 m (86400 + 7200 + 180 + 4), and the remaining 4 seconds are not
                    // shown.
                    TimeSpan uptime = new TimeSpan(0, 0, 0, (int) Convert.ToInt64(assetTable.Rows[0]["uptime"]));
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x522, 15, false });
                    // Days is not capped, so an uptime of several months still shows as a plain
                    // day count.
                    __w.Write(uptime.Days);
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x531, 6, true });
                    __w.Write(" days ");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x537, 0x10, false });
                    __w.Write(uptime.Hours);
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x547, 3, true });
                    __w.Write(" h ");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x54a, 0x12, false });
                    __w.Write(uptime.Minutes);
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x55c, 20, true });
                    __w.Write(" m</td>\r\n  </tr>\r\n  ");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x570, 5, false });
                }
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x575, 0x7b, true });
                // The Database row reports which engine application state says is in use, not
                // anything stored on the asset.
                __w.Write("\r\n\r\n  <tr>\r\n    <td align=\"right\" valign=\"top\"><strong>Database:</strong>&nbsp;</td>\r\n    <td align=\"left\" class=\"stippel\">");
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x5f0, 0x57, false });
                // Application["IsSqlServer"] must hold a boxed bool before this page renders, or
                // the unboxing cast fails.
                if ((bool) HttpContext.Current.Application["IsSqlServer"])
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x647, 10, true });
                    __w.Write("SQL Server");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x651, 0x35, false });
                }
                else
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x686, 6, true });
                    __w.Write("SQL CE");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x68c, 15, false });
                }
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x69b, 150, true });
                // The ScanServer row joins the server name and service version with " - ". Empty
                // columns write empty strings, leaving the separator on its own.
                __w.Write("</td>\r\n  </tr>\r\n  <tr>\r\n     <td width=\"130\" align=\"right\" valign=\"top\"><strong>ScanServer:</strong>&nbsp;</td>\r\n    <td align=\"left\" class=\"stippel\">");
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x731, 0x2d, false });
                // Text columns from the database are HTML-encoded before writing. Dates and
                // numbers written elsewhere come from formatting calls and are written as
                // returned.
                __w.Write(HttpUtility.HtmlEncode(assetTable.Rows[0]["Scanserver"].ToString()));
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x75e, 3, true });
                __w.Write(" - ");
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x761, 0x31, false });
                __w.Write(HttpUtility.HtmlEncode(assetTable.Rows[0]["ServiceVersion"].ToString()));
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x792, 0x10, true });
                __w.Write("</td>\r\n  </tr>  ");
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x7a2, 0x3a, false });
                // The First seen and Last seen rows are left out entirely when empty, whereas the
                // later scan rows print "Never" instead.
                if (assetTable.Rows[0]["Firstseen"].ToString() != "")
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x7dc, 0x87, true });
                    __w.Write("\r\n  <tr>\r\n    <td width=\"130\" align=\"right\" valign=\"top\"><strong>First seen:</strong>&nbsp;</td>\r\n    <td align=\"left\" class=\"stippel\">");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x863, 0x66, false });
                    // The format is the user's DateFormat plus a 24-hour time, so a DateFormat of
                    // "dd/MM/yyyy" gives the pattern "dd/MM/yyyy HH:mm:ss". The cast requires the
                    // column to hold a DateTime.
                    __w.Write(((DateTime) assetTable.Rows[0]["Firstseen"]).ToString(GARTATRO.User.Current().DateFormat + " HH:mm:ss"));
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x8c9, 0x12, true });
                    __w.Write("</td>\r\n  </tr>\r\n  ");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x8db, 0x42, false });
                }
                // Same rule as First seen: the row is omitted when the value is NULL or empty.
                if (assetTable.Rows[0]["Lastseen"].ToString() != "")
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x91d, 0x86, true });
                    __w.Write("\r\n  <tr>\r\n    <td width=\"130\" align=\"right\" valign=\"top\"><strong>Last seen:</strong>&nbsp;</td>\r\n    <td align=\"left\" class=\"stippel\">");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x9a3, 0x65, false });
                    __w.Write(((DateTime) assetTable.Rows[0]["Lastseen"]).ToString(GARTATRO.User.Current().DateFormat + " HH:mm:ss"));
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xa08, 0x12, true });
                    __w.Write("</td>\r\n  </tr>\r\n  ");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xa1a, 0x9a, false });
                }
                // Shown only when Lasttried is set and its text differs from lastseen. Both are
                // compared after ToString, so equal timestamps hide the row. For example, with
                // lastseen empty and Lasttried set, the row appears in the red "rred" span.
                if ((assetTable.Rows[0]["Lasttried"].ToString() != assetTable.Rows[0]["lastseen"].ToString()) && (assetTable.Rows[0]["Lasttried"].ToString() != ""))
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xab4, 0x9a, true });
                    __w.Write("\r\n  <tr>\r\n    <td width=\"130\" align=\"right\" valign=\"top\"><strong>Last tried:</strong>&nbsp;</td>\r\n    <td align=\"left\" class=\"stippel\"><span class=\"rred\">");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xb4e, 0x6f, false });
                    // Calling ToString on DateFormat here produces the same pattern text as the
                    // plain concatenation used for First seen.
                    __w.Write(((DateTime) assetTable.Rows[0]["Lasttried"]).ToString(GARTATRO.User.Current().DateFormat.ToString() + " HH:mm:ss"));
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xbbd, 0x19, true });
                    __w.Write("</span></td>\r\n  </tr>\r\n  ");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xbd6, 5, false });
                }
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xbdb, 0x8f, true });
                // Each of the following scan rows is always written. Its cell holds either a
                // formatted date or the word "Never".
                __w.Write("\r\n   <tr>\r\n    <td width=\"130\" align=\"right\" valign=\"top\"><strong>Last Active Scan:</strong>&nbsp;</td>\r\n    <td align=\"left\" class=\"stippel\"> ");
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xc6a, 0x3f, false });
                if (assetTable.Rows[0]["lastactivescan"].ToString() != "")
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xca9, 0x74, false });
                    // Last Active Scan uses the user's date pattern plus HH:mm:ss, as do the IP
                    // range, workgroup, scheduled, Lspush, trigger and LSFallback rows below.
                    __w.Write(((DateTime) assetTable.Rows[0]["lastactivescan"]).ToString(GARTATRO.User.Current().DateFormat.ToString() + " HH:mm:ss"));
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xd1d, 10, false });
                }
                else
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xd27, 5, true });
                    __w.Write("Never");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xd2c, 5, false });
                }
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xd31, 160, true });
                __w.Write("</td>\r\n  </tr>\r\n  <tr>\r\n    <td width=\"130\" align=\"right\" valign=\"top\"><strong>Last IP Range Scan:</strong>&nbsp;</td>\r\n      <td align=\"left\" class=\"stippel\"> ");
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xdd1, 0x3b, false });
                if (assetTable.Rows[0]["lastipscan"].ToString() != "")
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xe0c, 0x70, false });
                    __w.Write(((DateTime) assetTable.Rows[0]["lastipscan"]).ToString(GARTATRO.User.Current().DateFormat.ToString() + " HH:mm:ss"));
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xe7c, 10, false });
                }
                else
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xe86, 5, true });
                    __w.Write("Never");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xe8b, 5, false });
                }
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xe90, 0xb3, true });
                __w.Write("</td>\r\n  </tr>\r\n      <tr>\r\n    <td width=\"130\" align=\"right\" valign=\"top\" class=\"stippel\"><strong>Last Workgroup Scan:</strong>&nbsp;</td>\r\n    <td align=\"left\" class=\"stippel\"> ");
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xf43, 0x6a, false });
                // Same set-or-"Never" pattern. Only the extra trailing space after the date
                // differs from the neighbouring rows.
                if (assetTable.Rows[0]["lastWorkgroupScan"].ToString() != "")
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0xfad, 0x77, false });
                    __w.Write(((DateTime) assetTable.Rows[0]["lastWorkgroupScan"]).ToString(GARTATRO.User.Current().DateFormat.ToString() + " HH:mm:ss"));
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1024, 1, true });
                    __w.Write(" ");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1025, 10, false });
                }
                else
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x102f, 5, true });
                    __w.Write("Never");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1034, 5, false });
                }
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1039, 0xa1, true });
                __w.Write("</td>\r\n  </tr> \r\n   <tr>\r\n    <td width=\"130\" align=\"right\" valign=\"top\"><strong>Last Scheduled Scan:</strong>&nbsp;</td>\r\n    <td align=\"left\" class=\"stippel\"> ");
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x10da, 0x3e, false });
                if (assetTable.Rows[0]["lastscheduled"].ToString() != "")
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1118, 0x73, false });
                    __w.Write(((DateTime) assetTable.Rows[0]["lastscheduled"]).ToString(GARTATRO.User.Current().DateFormat.ToString() + " HH:mm:ss"));
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x118b, 10, false });
                }
                else
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1195, 5, true });
                    __w.Write("Never");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x119a, 5, false });
                }
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x119f, 0xad, true });
                __w.Write("</td>\r\n  </tr>\r\n   <tr>\r\n    <td width=\"130\" align=\"right\" valign=\"top\" class=\"stippel\"><strong>Last Lspush Scan:</strong>&nbsp;</td>\r\n    <td align=\"left\" class=\"stippel\"> ");
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x124c, 0x3b, false });
                // The Lspush row adds the asset's reported version after the date. A warning
                // follows when that version differs from the configured latest one.
                if (assetTable.Rows[0]["lastlspush"].ToString() != "")
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1287, 0x70, false });
                    __w.Write(((DateTime) assetTable.Rows[0]["lastlspush"]).ToString(GARTATRO.User.Current().DateFormat.ToString() + " HH:mm:ss"));
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x12f7, 3, true });
                    __w.Write(" - ");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x12fa, 0x30, false });
                    // The version is encoded before writing. If it is empty, the cell ends with
                    // the date and a dangling " - ".
                    __w.Write(HttpUtility.HtmlEncode(assetTable.Rows[0]["LsPushVersion"].ToString()));
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x132a, 1, true });
                    __w.Write(" ");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x132b, 0x1a8, false });
                    // Plain string equality, so any textual difference triggers the warning; "5.0"
                    // against "5.00", or a case difference, counts as different. The check runs
                    // only when lastlspush is set, and it reads row 0 of configTable.
                    if (assetTable.Rows[0]["LsPushVersion"].ToString() != configTable.Rows[0]["LatestLspushVersion"].ToString())
                    {
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x14d3, 0x3d, true });
                        __w.Write("<span style=\"color:red\"> - Warning: Latest Lspush version is ");
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1510, 0x37, false });
                        // The configured latest version is HTML-encoded inside the red warning
                        // span.
                        __w.Write(HttpUtility.HtmlEncode(configTable.Rows[0]["LatestLspushVersion"].ToString()));
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1547, 7, true });
                        __w.Write("</span>");
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x154e, 0x11, false });
                    }
                }
                else
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x155f, 5, true });
                    __w.Write("Never");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1564, 5, false });
                }
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1569, 0xb1, true });
                __w.Write("</td>\r\n  </tr>\r\n    <tr>\r\n    <td width=\"130\" align=\"right\" valign=\"top\" class=\"stippel\"><strong>Scan Last Triggered:</strong>&nbsp;</td>\r\n    <td align=\"left\" class=\"stippel\"> ");
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x161a, 0x66, false });
                // Scan Last Triggered uses the same set-or-"Never" pattern as the rows above.
                if (assetTable.Rows[0]["Lasttriggered"].ToString() != "")
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1680, 0x73, false });
                    __w.Write(((DateTime) assetTable.Rows[0]["Lasttriggered"]).ToString(GARTATRO.User.Current().DateFormat.ToString() + " HH:mm:ss"));
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x16f3, 1, true });
                    __w.Write(" ");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x16f4, 10, false });
                }
                else
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x16fe, 5, true });
                    __w.Write("Never");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1703, 5, false });
                }
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1708, 0xe9, true });
                // The LSFallback label cell adds white-space: nowrap, so its longer label stays on
                // one line.
                __w.Write("</td>\r\n  </tr> \r\n  \r\n    <tr>\r\n        <td width=\"130\" align=\"right\" valign=\"top\" class=\"stippel\" style=\"white-space: nowrap;\"><strong>Last LSFallback Scan:</strong>&nbsp;</td>\r\n        <td align=\"left\" class=\"stippel\">\r\n            ");
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x17f1, 0x4b, false });
                if (assetTable.Rows[0]["LastLsFallBack"].ToString() != "")
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x184e, 0x74, false });
                    __w.Write(((DateTime) assetTable.Rows[0]["LastLsFallBack"]).ToString(GARTATRO.User.Current().DateFormat.ToString() + " HH:mm:ss"));
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x18c2, 14, true });
                    __w.Write("\r\n            ");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x18d0, 10, false });
                }
                else
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x18da, 5, true });
                    __w.Write("Never");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x18df, 5, false });
                }
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x18e4, 0x248, true });
                // Writes a fixed block of markup from the page's string resource. The two numbers
                // select that block within the resource that SetStringResourcePointer registered
                // in FrameworkInitialize.
                this.WriteUTF8ResourceString(__w, 0x170e6, 0x248, true);
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1b2c, 0x47, false });
                // The counter starts at 1, so odd rows get no class and even rows get class "ne".
                // With three records, only the second row is striped.
                int rowNumber = 1;
                foreach (DataRow row in scanTimeTable.Rows)
                {
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1b73, 8, true });
                    __w.Write("\r\n  <tr ");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1b7b, 0x50, false });
                    // Parity follows the order in which the stored procedure returns its rows.
                    if ((rowNumber % 2) == 0)
                    {
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1bcb, 11, true });
                        __w.Write("class=\"ne\" ");
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1bd6, 6, false });
                    }
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1bdc, 0x35, true });
                    __w.Write(">\r\n    <td width=\"16\" align=\"center\" valign=\"middle\">");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1c11, 0x5b, false });
                    // DataRow returns DBNull.Value for a NULL column, so a missing lasttime shows
                    // nok.gif and any stored value shows clock.gif.
                    if (row["lasttime"] == null || row["lasttime"] == DBNull.Value)
                    {
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1c6c, 0x12, true });
                        __w.Write("\r\n      <img src=\"");
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1c7e, 0x19, false });
                        // The image URL is whatever GARTATRO.General.PathPrefix() returns,
                        // followed by the images path. The two icon branches differ only in the
                        // file name.
                        __w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1c97, 0x1a, true });
                        __w.Write("images/nok.gif\" />\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1cb1, 0x7a, false });
                    }
                    else
                    {
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1d2b, 0x12, true });
                        __w.Write("\r\n      <img src=\"");
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1d3d, 0x19, false });
                        __w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1d56, 0x1c, true });
                        __w.Write("images/clock.gif\" />\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1d72, 6, false });
                    }
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1d78, 0x53, true });
                    // The name cell uses text-transform:capitalize, so the browser changes the
                    // displayed case while the HTML text stays lowercase.
                    __w.Write("</td>\r\n    <td align=\"left\" style=\"text-transform:capitalize;white-space: nowrap;\">");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1dcb, 0x49, false });
                    // Waitdays is compared as text. "-1" marks the entry as disabled and shows its
                    // name in red; any other value shows the name plainly.
                    if (row["Waitdays"].ToString() == "-1")
                    {
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1e14, 0x1b, true });
                        __w.Write("\r\n      <span class=\"rred\">");
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1e2f, 0x35, false });
                        // The name is lowercased here, and the cell's capitalize style then raises
                        // each word's first letter, so "DISK INFO" displays as "Disk Info".
                        __w.Write(HttpUtility.HtmlEncode(row["CFGname"].ToString().ToLowerInvariant()));
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1e64, 15, true });
                        __w.Write("</span>\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1e73, 0x3f, false });
                    }
                    else
                    {
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1eba, 0x34, false });
                        __w.Write(HttpUtility.HtmlEncode(row["CFGname"].ToString().ToLowerInvariant()));
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1eee, 8, true });
                        __w.Write("\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1ef6, 6, false });
                    }
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1efc, 0x41, true });
                    __w.Write("\r\n      </td>\r\n    <td align=\"right\" style=\"white-space: nowrap\">");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1f3d, 0x4b, false });
                    // Wait column: "-1" shows Disabled, "0" shows Always, and anything else prints
                    // the encoded Waitdays value itself, so 7 is written as 7.
                    if (row["Waitdays"].ToString() == "-1")
                    {
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1f88, 50, true });
                        // The Disabled label uses the same red span class as the disabled entry's
                        // name.
                        __w.Write("\r\n      <span class=\"rred\">Disabled</span>\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x1fba, 0x8d, false });
                    }
                    else if (row["Waitdays"].ToString() == "0")
                    {
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x2047, 6, true });
                        __w.Write("Always");
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x204d, 10, false });
                    }
                    else
                    {
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x205f, 0x18, false });
                        // HtmlEncode(object) converts the value with ToString before encoding. The
                        // lowercase "waitdays" name reaches the Waitdays column because DataRow
                        // falls back to a case-insensitive column lookup.
                        __w.Write(HttpUtility.HtmlEncode(row["waitdays"]));
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x2077, 0x13, false });
                    }
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x208a, 0x4c, true });
                    __w.Write("\r\n      &nbsp;&nbsp;</td>\r\n    <td align=\"left\" style=\"white-space: nowrap\">");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x20d6, 0x25, false });
                    // When lasttime is NULL, the DateTime cast throws InvalidCastException. The
                    // empty catch swallows it and the cell stays blank, matching the nok.gif icon
                    // in the first column.
                    try
                    {
                        // If the write fails, the tracing block opened just before it is closed by
                        // the EndRenderTracing after the catch, so the calls stay balanced.
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x2103, 100, false });
                        __w.Write(((DateTime) row["lasttime"]).ToString(GARTATRO.User.Current().DateFormat.ToString() + " HH:mm:ss"));
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x2167, 14, true });
                        __w.Write("&nbsp;\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x2175, 0x58, false });
                    }
                    catch
                    {
                    }
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x21cd, 0x39, true });
                    // The scan time cell is right-aligned and does not wrap.
                    __w.Write("</td>\r\n    <td align=\"right\" style=\"white-space: nowrap\">");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x2206, 0x26, false });
                    try
                    {
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x2234, 0x3b, false });
                        // "N2" gives two decimals with group separators in the current culture, so
                        // 1234.5 becomes "1,234.50" under en-US. A NULL or non-numeric Scantime
                        // throws, and the catch writes a non-breaking space instead.
                        __w.Write(Convert.ToDouble(row["Scantime"]).ToString("N2"));
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x226f, 8, true });
                        __w.Write("\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x2277, 0x60, false });
                    }
                    catch
                    {
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x22d7, 0x16, true });
                        __w.Write("\r\n      &nbsp;\r\n      ");
                        this.__PageInspector_EndRenderTracing(new object[] { __w });
                        this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x22ed, 7, false });
                    }
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x22f4, 0x36, true });
                    // Each record row ends with an empty spacer cell, giving six cells per record:
                    // icon, name, wait, last time, scan time and spacer.
                    __w.Write("</td>\r\n    <td align=\"right\" >&nbsp;</td>\r\n  </tr>\r\n  ");
                    this.__PageInspector_EndRenderTracing(new object[] { __w });
                    this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x232a, 0x11, false });
                    // Incremented at the end of each record, so the next row's parity decides its
                    // stripe.
                    rowNumber++;
                }
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x233b, 10, true });
                // The table is closed only inside the asset-found branch, matching the opening tag
                // written there.
                __w.Write("\r\n</table>");
                this.__PageInspector_EndRenderTracing(new object[] { __w });
                this.__PageInspector_BeginRenderTracing(new object[] { __w, "/AssetScanTime.aspx", 0x2345, 11, false });
            }
            // Closes the last tracing block opened in whichever branch ran, keeping Begin and End
            // calls balanced.
            this.__PageInspector_EndRenderTracing(new object[] { __w });
        }
    }
}
