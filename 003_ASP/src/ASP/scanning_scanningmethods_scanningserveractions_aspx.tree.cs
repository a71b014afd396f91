/*
 * Builds the popup forms of the scanning server actions page and declares fields for its text
 * boxes and check boxes. The constructor stores the page's string resource and file dependencies
 * in static fields once per type. Each popup is an HtmlForm made by __BuildControlPopup, posting
 * multipart form data with the class frmConfigPopup. frmUploadScanningText writes all its own
 * fields, Form4 and Form6 each own one TextBox that their render methods place, and importForm has
 * no render method, so its literal text and FileUpload render in order. Several popups read
 * Request["Servername"] to preselect or carry the scanning server.
 */
#pragma warning disable 1591
// The generated plumbing that ASP.scanning_scanningmethods_scanningserveractions_aspx (the five pieces in this folder:
// the add-target form __control6 with its builders and render, the edit-target render, Form6's render, the domain
// controller form, the control tree and FrameworkInitialize) lacks, written in the generated style: the fields of the
// add-target controls, the constructor, the builders of frmUploadScanningText (batch scan text: scanningtext,
// scanningserver, ping), Form4 (add a Windows computer exclusion: exclude, comment), importForm (the CSV file of IP
// ranges: FileUpload) and Form6 (acteditexclusion: excludewindows, rendered by __RenderForm6), and the page inspector helpers.

namespace ASP {
    
    
    public partial class scanning_scanningmethods_scanningserveractions_aspx : System.Web.SessionState.IRequiresSessionState {
        
        protected System.Web.UI.WebControls.TextBox Target;
        
        protected System.Web.UI.WebControls.TextBox DomDNS;
        
        protected System.Web.UI.WebControls.TextBox Adsi;
        
        protected System.Web.UI.WebControls.TextBox DomNetbios;
        
        protected System.Web.UI.WebControls.TextBox WorkgroupTxt;
        
        protected System.Web.UI.WebControls.TextBox txtIpStart;
        
        protected System.Web.UI.WebControls.TextBox txtIpend;
        
        protected System.Web.UI.WebControls.TextBox txtPingTimeout;
        
        protected System.Web.UI.WebControls.CheckBox chPing;
        
        protected System.Web.UI.WebControls.CheckBox chWindows;
        
        protected System.Web.UI.WebControls.CheckBox chNoSSH;
        
        protected System.Web.UI.WebControls.CheckBox chNewWindowsOnly;
        
        protected System.Web.UI.WebControls.CheckBox savePingedId;
        
        protected System.Web.UI.WebControls.TextBox SSHPort;
        
        protected System.Web.UI.WebControls.TextBox SIPPort;
        
        protected System.Web.UI.WebControls.CheckBox chMon;
        
        protected System.Web.UI.WebControls.CheckBox chTue;
        
        protected System.Web.UI.WebControls.CheckBox chWed;
        
        protected System.Web.UI.WebControls.CheckBox chThu;
        
        protected System.Web.UI.WebControls.CheckBox chFri;
        
        protected System.Web.UI.WebControls.CheckBox chSat;
        
        protected System.Web.UI.WebControls.CheckBox chSun;
        
        protected System.Web.UI.WebControls.CheckBox chRecur;
        
        /// <summary>
        /// txtRecurr is an HtmlInputText, unlike the other text fields, so its text is read through
        /// Value rather than Text.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputText txtRecurr;
        
        protected System.Web.UI.WebControls.CheckBox DNSCheck;
        
        protected System.Web.UI.WebControls.CheckBox enabledcheck;
        
        /// <summary>
        /// Set after the first constructor fills the two statics below; later instances skip
        /// reading the string resource and building the dependency list.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        private static object @__stringResource;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public scanning_scanningmethods_scanningserveractions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Scanning/ScanningMethods/ScanningServerActions.aspx";
            if ((global::ASP.scanning_scanningmethods_scanningserveractions_aspx.@__initialized == false)) {
                global::ASP.scanning_scanningmethods_scanningserveractions_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/Scanning/ScanningMethods/ScanningServerActions.aspx";
                dependencies[1] = "~/Scanning/ScanningMethods/ScanningServerActions.aspx.cs";
                global::ASP.scanning_scanningmethods_scanningserveractions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.scanning_scanningmethods_scanningserveractions_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlPopup(string id, System.Web.UI.RenderMethod render) {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            @__ctrl.ID = id;
            // Multipart encoding is what lets importForm's FileUpload send the file's bytes; every
            // popup uses it, so ordinary fields also arrive as multipart parts.
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // With a render delegate the form writes only what the delegate writes, so child
            // controls appear only where the delegate renders them.
            if ((render != null)) {
                @__ctrl.SetRenderMethodDelegate(render);
            }
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmUploadScanningText() {
            // The built form is kept in the frmUploadScanningText field, and the same object is
            // returned to be added to the tree.
            this.frmUploadScanningText = this.@__BuildControlPopup("frmUploadScanningText", new System.Web.UI.RenderMethod(this.@__RenderfrmUploadScanningText));
            return this.frmUploadScanningText;
        }
        
        private void @__RenderfrmUploadScanningText(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    <table>\r\n        <tr>\r\n            <td>Scanning server:</td>\r\n            <td><select name=\"scanningserver\">\r\n");
            // Each render queries every server in tsysASServers, sorted by name; an empty table
            // gives an empty select, which posts no scanningserver value.
            foreach (System.Data.DataRow server in GARTATRO.DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername").Rows) {
                // The option equal to Request["Servername"], case included, is preselected, e.g.
                // ?Servername=SCAN01 selects SCAN01 but not scan01; options carry no value
                // attribute, so the browser posts the option's text as scanningserver.
                @__w.Write("                <option" + (server["Servername"].ToString() == Request["Servername"] ? " selected=\"selected\"" : "") + ">" + System.Web.HttpUtility.HtmlEncode(server["Servername"]) + "</option>\r\n");
            }
            // The ping radio pair defaults to 0 (Scan); choosing Ping posts 1.
            @__w.Write("            </select></td>\r\n        </tr>\r\n        <tr>\r\n            <td>Targets (one a line):</td>\r\n            <td><textarea name=\"scanningtext\" rows=\"10\" cols=\"40\"></textarea></td>\r\n        </tr>\r\n        <tr>\r\n            <td>&nbsp;</td>\r\n            <td><label><input type=\"radio\" name=\"ping\" value=\"0\" checked=\"checked\"/>Scan</label> <label><input type=\"radio\" name=\"ping\" value=\"1\"/>Ping</label></td>\r\n        </tr>\r\n    </table>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm4() {
            // Form4 gets a render delegate and exactly one child, the exclude TextBox, which
            // __RenderForm4 reaches as Controls[0].
            this.Form4 = this.@__BuildControlPopup("Form4", new System.Web.UI.RenderMethod(this.@__RenderForm4));
            System.Web.UI.WebControls.TextBox @__ctrl1 = new System.Web.UI.WebControls.TextBox();
            this.exclude = @__ctrl1;
            // Applies the page theme's skin to a box built in code, as markup-declared controls
            // get it.
            @__ctrl1.ApplyStyleSheetSkin(this);
            @__ctrl1.CssClass = "required";
            @__ctrl1.ID = "exclude";
            ((System.Web.UI.IParserAccessor)(this.Form4)).AddParsedSubObject(@__ctrl1);
            return this.Form4;
        }
        
        private void @__RenderForm4(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // servername carries Request["Servername"], attribute-encoded, into the post; chksm is
            // always sent empty.
            @__w.Write("\r\n    <input type=\"hidden\" name=\"servername\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(Request["Servername"]) + "\"/>\r\n    <input type=\"hidden\" name=\"chksm\" value=\"\"/>\r\n    <table>\r\n        <tr>\r\n            <td>Computer name:</td>\r\n            <td>");
            // Controls[0] is the exclude TextBox added by __BuildControlForm4; adding another
            // child ahead of it would render the wrong control here.
            parameterContainer.Controls[0].RenderControl(@__w);
            // isGlobal posts true only when ticked; an unticked box sends no isGlobal field at
            // all.
            @__w.Write("</td>\r\n        </tr>\r\n        <tr>\r\n            <td>Comment:</td>\r\n            <td><input type=\"text\" name=\"comment\"/></td>\r\n        </tr>\r\n        <tr>\r\n            <td>&nbsp;</td>\r\n            <td><label><input type=\"checkbox\" name=\"isGlobal\" value=\"true\"/>All scanning servers</label></td>\r\n        </tr>\r\n    </table>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlimportForm() {
            // No render delegate, so the form renders its children in the order added: the
            // literal, the FileUpload, then the newline.
            this.importForm = this.@__BuildControlPopup("importForm", null);
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(this.importForm));
            // Request["Servername"] is read while the tree is built, not at render time, and is
            // attribute-encoded into the hidden field.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <input type=\"hidden\" name=\"servername\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(Request["Servername"]) + "\"/>\r\n    CSV file: "));
            System.Web.UI.WebControls.FileUpload @__ctrl1 = new System.Web.UI.WebControls.FileUpload();
            this.FileUpload = @__ctrl1;
            @__ctrl1.ApplyStyleSheetSkin(this);
            @__ctrl1.ID = "FileUpload";
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            return this.importForm;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm6() {
            // Form6 owns one child, the excludewindows TextBox, which __RenderForm6 places; the
            // box gets a fixed 230px width through a raw style attribute.
            this.Form6 = this.@__BuildControlPopup("Form6", new System.Web.UI.RenderMethod(this.@__RenderForm6));
            System.Web.UI.WebControls.TextBox @__ctrl1 = new System.Web.UI.WebControls.TextBox();
            this.excludewindows = @__ctrl1;
            @__ctrl1.ApplyStyleSheetSkin(this);
            @__ctrl1.ID = "excludewindows";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl1)).SetAttribute("style", "width: 230px;");
            ((System.Web.UI.IParserAccessor)(this.Form6)).AddParsedSubObject(@__ctrl1);
            return this.Form6;
        }
        
        /// <summary>
        /// SetTraceData is looked up alongside the two render hooks; each field is null when the
        /// tracing assembly or method is missing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // With throwOnError false, GetType yields null instead of an exception when the
            // assembly cannot be found.
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_SetTraceData(object[] parameters) {
            // A failed lookup makes the call a no-op; a found static hook is invoked with a null
            // target.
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
