/*
 * Serves the asset edit page: it attaches ~/asset.master, fills the master's two content areas,
 * and renders the edit form for at most one asset. The constructor does one-time static setup on
 * first use. FrameworkInitialize applies that setup to each instance and then builds the tree,
 * whose assetdetail content renders through __RenderContent2. That renderer reads the master's
 * DsAsset together with the page's DsAssetTypes, DsStatelist, DsScanservers, DsAllGroups and
 * DsGroups tables, and writes each row through __WriteInput or __WriteSelect. The tracing members
 * at the end do nothing when their helper type can't be loaded.
 */
#pragma warning disable 1591
// The plumbing of ASP.editasset_aspx (~/editasset.aspx) that its piece editasset.aspx.g.cs (the head's scripts in
// __RenderContent1) lacks, written in the generated style: constructor, the two contents on ~/asset.master
// (assethead, assetdetail), FrameworkInitialize, GetTypeHashCode, ProcessRequest and the page inspector helpers.
// The body's markup (__RenderContent2) is lost: it is written in its plainest working form, the edit form's fields
// (inside main.master's server form, which the page's script submits) filled from the master's DsAsset and the
// lists that WS.EditAsset loads.

namespace ASP {
    
    
    public partial class editasset_aspx : global::editasset, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// The static state is filled once by the first constructed instance and then reused by all
        /// later requests.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public editasset_aspx() {
            this.AppRelativeVirtualPath = "~/editasset.aspx";
            if ((global::ASP.editasset_aspx.@__initialized == false)) {
                global::ASP.editasset_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                // Listing the page and both masters makes the page depend on all three files
                // through AddWrappedFileDependencies in FrameworkInitialize.
                dependencies = new string[3];
                dependencies[0] = "~/editasset.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/main.master";
                global::ASP.editasset_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.editasset_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so this is set on every instance, not only the first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                // The cast throws if the application object is not of type global_asax.
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// The label is translated and HTML-encoded, while name is written raw and so must stay a
        /// literal identifier. When asset is null, for example for a new asset, the value attribute
        /// stays empty and column is never read.
        /// </summary>
        private void @__WriteInput(System.Web.UI.HtmlTextWriter @__w, System.Data.DataRow asset, string label, string name, string column) {
            @__w.Write("        <tr><td class=\"lef\"><label for=\"");
            @__w.Write(name);
            @__w.Write("\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do(label)));
            @__w.Write(":</label></td><td><input type=\"text\" id=\"");
            @__w.Write(name);
            @__w.Write("\" name=\"");
            @__w.Write(name);
            @__w.Write("\" value=\"");
            if ((asset != null)) {
                @__w.Write(System.Web.HttpUtility.HtmlEncode(asset[column]));
            }
            @__w.Write("\" /></td></tr>\r\n");
        }
        
        /// <summary>
        /// An option gets selected when its value cell, as a string, equals selected exactly. With
        /// no match, no option is marked and the browser shows the first one. A null rows table
        /// throws here.
        /// </summary>
        private void @__WriteSelect(System.Web.UI.HtmlTextWriter @__w, string label, string name, System.Data.DataTable rows, string value, string text, string selected) {
            @__w.Write("        <tr><td class=\"lef\"><label for=\"");
            @__w.Write(name);
            @__w.Write("\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do(label)));
            @__w.Write(":</label></td><td><select id=\"");
            @__w.Write(name);
            @__w.Write("\" name=\"");
            @__w.Write(name);
            @__w.Write("\">");
            foreach (System.Data.DataRow row in rows.Rows) {
                @__w.Write("<option value=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row[value]));
                @__w.Write((row[value].ToString() == selected) ? "\" selected=\"selected\">" : "\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row[text]));
                @__w.Write("</option>");
            }
            @__w.Write("</select></td></tr>\r\n");
        }
        
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The cast requires the master to be assetmaster; any other master throws here.
            System.Data.DataTable dsAsset = ((global::assetmaster)Master).DsAsset;
            // An empty DsAsset gives a null row: every input is then blank, Type and Scanning
            // server preselect nothing, and State preselects the option whose value is "1".
            System.Data.DataRow asset = ((dsAsset.Rows.Count > 0) ? dsAsset.Rows[0] : null);
            @__w.Write("\r\n    <div id=\"editasset\">\r\n    <table class=\"assetdetails\">\r\n");
            this.@__WriteInput(@__w, asset, "Name", "assetname", "AssetName");
            this.@__WriteSelect(@__w, "Type", "assettype", DsAssetTypes, "AssetType", "AssetTypename", ((asset != null) ? asset["Assettype"].ToString() : ""));
            this.@__WriteInput(@__w, asset, "Domain", "domain", "Domain");
            this.@__WriteInput(@__w, asset, "IP address", "ipaddress", "IPAddress");
            this.@__WriteInput(@__w, asset, "FQDN", "fqdn", "FQDN");
            this.@__WriteInput(@__w, asset, "MAC address", "mac", "Mac");
            this.@__WriteInput(@__w, asset, "Description", "description", "Description");
            this.@__WriteSelect(@__w, "State", "state", DsStatelist, "State", "Statename", ((asset != null) ? asset["State"].ToString() : "1"));
            this.@__WriteInput(@__w, asset, "Manufacturer", "manufacturer", "Manufacturer");
            this.@__WriteInput(@__w, asset, "Model", "model", "Model");
            this.@__WriteInput(@__w, asset, "Serial number", "serialnumber", "Serialnumber");
            // Servername serves as both the posted value and the visible text of each option.
            this.@__WriteSelect(@__w, "Scanning server", "scanserver", DsScanservers, "Servername", "Servername", ((asset != null) ? asset["Scanserver"].ToString() : ""));
            @__w.Write("        <tr><td class=\"lef\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Asset groups")));
            @__w.Write(":</td><td id=\"assetgroups\">");
            // Every checkbox shares the name "group", so the posted form carries all checked IDs
            // under that one key.
            foreach (System.Data.DataRow group in DsAllGroups.Rows) {
                @__w.Write("<label><input type=\"checkbox\" name=\"group\" value=\"");
                @__w.Write(group["AssetGroupID"]);
                @__w.Write("\"");
                // The filter is built by concatenation; for example, a group with ID 7 yields
                // "AssetGroupID = 7", and any matching row in DsGroups marks the box checked.
                if ((DsGroups.Select(("AssetGroupID = " + group["AssetGroupID"])).Length > 0)) {
                    @__w.Write(" checked=\"checked\"");
                }
                @__w.Write(" />");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(group["AssetGroup"]));
                @__w.Write("</label> ");
            }
            @__w.Write("</td></tr>\r\n    </table>\r\n    <input type=\"submit\" id=\"saveasset\" value=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Save")));
            @__w.Write("\" />\r\n    </div>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(editasset_aspx @__ctrl) {
            // The content names below must match ContentPlaceHolder IDs in this master; an unknown
            // name makes the framework throw when it applies the master.
            @__ctrl.MasterPageFile = "~/asset.master";
            // With view state off, nothing posted back restores this form; the renderer refills
            // every field from the tables on each request.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // The culture is set before the content templates are registered, so translated text
            // that renders later uses it.
            this.InitializeCulture();
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Offset 0 points the page at the start of the string resource read in the
            // constructor.
            this.SetStringResourcePointer(global::ASP.editasset_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.editasset_aspx.@__fileDependencies);
            // Enables request validation, which checks form and query-string values when the page
            // reads them.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant, so every instance reports the same type hash.
            return -1437604188;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// These three statics are resolved once, when the type initializes; each one is null if
        /// the helper type or method is absent.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // The last two arguments mean a missing type yields null instead of throwing, and the
            // type name is matched case-sensitively.
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_SetTraceData(object[] parameters) {
            // Each wrapper invokes its static helper only when it was found; otherwise the call
            // does nothing.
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
