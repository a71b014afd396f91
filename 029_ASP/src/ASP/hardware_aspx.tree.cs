/*
 * Renders the hardware section of ~/hardware.aspx inside ~/asset.master. __BuildControlTree
 * attaches the master and the assethead and assetdetail templates. __RenderContent2 writes the
 * processor, the processor count and the memory from the asset row the master loaded, followed by
 * a link to the detailed hardware report.
 */
#pragma warning disable 1591
// The plumbing of ASP.hardware_aspx (~/hardware.aspx, a Windows asset's hardware tab) that hardware.aspx.cs lacks,
// written in the generated style: the control tree on ~/asset.master (assethead, assetdetail), FrameworkInitialize,
// GetTypeHashCode, ProcessRequest and the page inspector's method fields. The body's markup (__RenderContent2) is
// lost: it is written in its plainest working form, the hardware a scan wrote in the master's DsAsset (processor,
// processors, memory) and the link to the detailed hardware report (~/det.aspx).

namespace ASP {
    
    
    public partial class hardware_aspx {
        
        /// <summary>
        /// Null when the tracing helpers' type cannot be loaded.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.hardware_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.hardware_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
        
        private void @__RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // Like the asset summary, this needs the master's DsAsset to hold a row; an empty
            // table throws here.
            global::System.Data.DataRow asset = ((global::assetmaster)Master).DsAsset.Rows[0];
            @__w.Write("\r\n    <table id=\"hardware\" class=\"assetdetails\">\r\n        <tr><td class=\"lef\">");
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::GARTATRO.Tr.Do("Processor")));
            @__w.Write(":</td><td id=\"processor\">");
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(asset["Processor"]));
            @__w.Write("</td></tr>\r\n        <tr><td class=\"lef\">");
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::GARTATRO.Tr.Do("Processors")));
            @__w.Write(":</td><td id=\"nrprocessors\">");
            // The processor count is written as the raw value, so a DBNull count prints as an
            // empty cell.
            @__w.Write(asset["NrProcessors"]);
            @__w.Write("</td></tr>\r\n        <tr><td class=\"lef\">");
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::GARTATRO.Tr.Do("Memory")));
            @__w.Write(":</td><td id=\"memory\">");
            // Memory is passed to FormatMemory only when the column holds text; a DBNull or empty
            // value leaves the cell blank.
            if ((asset["Memory"].ToString() != "")) {
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::GARTATRO.General.FormatMemory(asset["Memory"].ToString())));
            }
            @__w.Write("</td></tr>\r\n    </table>\r\n    <a href=\"");
            @__w.Write(global::GARTATRO.General.PathPrefix());
            @__w.Write("det.aspx?AssetID=");
            @__w.Write(asset["AssetID"]);
            // The ampersand is written as &amp; because it sits inside an HTML attribute. For
            // asset 7 the browser requests det.aspx?AssetID=7&subdet=, with subdet left empty.
            @__w.Write("&amp;subdet=\">");
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::GARTATRO.Tr.Do("Hardware details")));
            @__w.Write("</a>\r\n");
        }
        
        /// <summary>
        /// Same setup as the asset page: master, no view state or event validation, culture, then
        /// the templates keyed by the master's placeholder names.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.hardware_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "~/asset.master";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            this.AddContentTemplate("assethead", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("assetdetail", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
        }
        
        /// <summary>
        /// Attaches the string resource, builds the tree and records the file dependencies. It then
        /// enables request validation for later reads of form and query values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.hardware_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.hardware_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -862931214;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
