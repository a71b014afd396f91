/*
 * Builds ~/asset.aspx as a content page of ~/asset.master. The constructor records the page's file
 * dependencies once per type, and FrameworkInitialize builds the control tree, which names the
 * master and gives its assethead and assetdetail placeholders one template each. Each template
 * only attaches a render method, so the content is written straight out when the master renders
 * that placeholder. __RenderContent2 reads the asset row the master loaded and the DsOS and
 * DsGroups tables filled by the page's load, so both must have run before rendering. The page
 * inspector helpers do nothing unless the tracing type can be loaded.
 */
#pragma warning disable 1591
// The plumbing of ASP.asset_aspx (~/asset.aspx, the asset's main page) that its piece asset.aspx.cs (the head's
// scripts in __RenderContent1) lacks, written in the generated style: constructor, the two contents on
// ~/asset.master (assethead, assetdetail), FrameworkInitialize, GetTypeHashCode, ProcessRequest and the page
// inspector helpers. The body's markup (__RenderContent2) is lost: it is written in its plainest working form,
// the asset's fields (the master's DsAsset), its operating system and its groups (the page's DsGroups).

namespace ASP {
    
    
    public partial class asset_aspx : global::asset, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so the block in the constructor that reads the string resource and the
        /// dependency list normally runs for the first instance only.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_aspx() {
            this.AppRelativeVirtualPath = "~/asset.aspx";
            if ((global::ASP.asset_aspx.@__initialized == false)) {
                global::ASP.asset_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                // The page and the two master files are listed, so a change to any of the three
                // files marks the compiled page as out of date.
                dependencies = new string[3];
                dependencies[0] = "~/asset.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/main.master";
                global::ASP.asset_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.asset_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds; 30000000 is close to a year, so a long request is not
            // cut off by the timeout.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Neither content builder creates child controls; each only sets the container's render
        /// method, so the content exists only as what __RenderContent1 or __RenderContent2 writes
        /// at render time.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Each pair is a column of the master's DsAsset row and its untranslated label. The order
        /// here is the row order of the summary table, and the lowercased column becomes the cell
        /// id, so Mac gives the id assetmac.
        /// </summary>
        private static readonly string[][] @__fields = new string[][] {
            new string[] { "AssetName", "Name" }, new string[] { "AssetTypename", "Type" }, new string[] { "Domain", "Domain" },
            new string[] { "IPAddress", "IP address" }, new string[] { "FQDN", "FQDN" }, new string[] { "Mac", "MAC address" },
            new string[] { "Description", "Description" }, new string[] { "Statename", "State" }, new string[] { "Manufacturer", "Manufacturer" },
            new string[] { "Model", "Model" }, new string[] { "Serialnumber", "Serial number" }, new string[] { "IPLocation", "IP location" },
            new string[] { "Username", "Last user" }, new string[] { "Scanserver", "Scanning server" }, new string[] { "Firstseen", "First seen" },
            new string[] { "Lastseen", "Last seen" }, new string[] { "Lasttried", "Last tried" } };
        
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Rows[0] needs the master to have found the asset; with an empty DsAsset this line
            // throws before anything is written.
            System.Data.DataRow asset = ((global::assetmaster)Master).DsAsset.Rows[0];
            @__w.Write("\r\n    <table id=\"assetsummary\" class=\"assetdetails\">\r\n");
            foreach (string[] field in @__fields) {
                @__w.Write("        <tr><td class=\"lef\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do(field[1])));
                @__w.Write(":</td><td id=\"asset");
                @__w.Write(field[0].ToLower());
                @__w.Write("\">");
                // Dates are formatted with the current user's DateFormatTime. Any other value goes
                // through ToString and is encoded, so a DBNull value gives an empty cell.
                if ((asset[field[0]] is System.DateTime)) {
                    @__w.Write(((System.DateTime)asset[field[0]]).ToString(GARTATRO.User.Current().DateFormatTime));
                }
                else {
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(((field[0] == "Username" && asset["Username"].ToString() != "") ? (asset["Userdomain"] + "\\" + asset["Username"]) : asset[field[0]].ToString())));
                }
                @__w.Write("</td></tr>\r\n");
            }
            @__w.Write("        <tr><td class=\"lef\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Operating system")));
            @__w.Write(":</td><td id=\"assetos\">");
            // Only the first row's Caption is shown; with no rows in DsOS the operating system
            // cell stays empty.
            if ((DsOS.Rows.Count > 0)) {
                @__w.Write(System.Web.HttpUtility.HtmlEncode(DsOS.Rows[0]["Caption"]));
            }
            @__w.Write("</td></tr>\r\n    </table>\r\n    <h2>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Asset groups")));
            @__w.Write("</h2>\r\n    <ul id=\"assetgroups\">\r\n");
            // One list item per DsGroups row, each linking to the asset list filtered by that
            // group's id. With no rows the list is empty.
            foreach (System.Data.DataRow group in DsGroups.Rows) {
                @__w.Write("        <li><a href=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("Assets.aspx?group=");
                @__w.Write(group["AssetGroupID"]);
                @__w.Write("\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(group["AssetGroup"]));
                @__w.Write("</a></li>\r\n");
            }
            @__w.Write("    </ul>\r\n");
        }
        
        /// <summary>
        /// Sets the master and turns off view state and event validation. It then applies the
        /// culture and registers the two templates under the master's placeholder names. A name
        /// that matches no placeholder on the master makes the page fail when the master is
        /// applied.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(asset_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "~/asset.master";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
        }
        
        /// <summary>
        /// Attaches the string resource, builds the tree with its master and templates, and records
        /// the three file dependencies. ValidateInput then turns on request validation, so
        /// suspicious form or query values throw when they are first read.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.asset_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.asset_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns the same fixed value for every instance of this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1302815431;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Looked up once when the type is initialized. Each field stays null when the tracing
        /// helpers cannot be loaded.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Type.GetType with throwOnError false returns null rather than throwing when the type is
        /// absent, and GetMethod returns null for an unknown name. Either way a missing helper
        /// becomes a null field and not an error.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Each wrapper invokes its helper as a static method with a null target. It does nothing
        /// when the helper was not found.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
    }
}
#pragma warning restore 1591
