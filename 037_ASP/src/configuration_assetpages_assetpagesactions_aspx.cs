/*
 * Builds and renders a pop-up configuration page that shows one of three server forms, chosen by
 * the request value "action" on a first (non-postback) request. At construction, the first
 * instance reads a shared string resource and a set of file dependencies into static fields, which
 * every later instance reuses. FrameworkInitialize points the page at that resource, builds the
 * control tree and wires up the render delegates. The tree is three HtmlForm children: a
 * vendor/support-link form, an action form with several text boxes, checkboxes and an icon list
 * built from files on disk, and an asset-state form. Rendering then picks one form, or none. Every
 * builder and renderer also reports to tracing helpers that are looked up by reflection and become
 * no-ops when the helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Page handler for AssetpagesActions.aspx. IRequiresSessionState is a marker interface that
    /// gives the page read/write session access, and IHttpHandler is satisfied through the
    /// ProcessRequest override at the end of the class.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_assetpages_assetpagesactions_aspx : global::Configuration_AssetPages_AssetpagesActions, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the first instance has filled the two static fields below, so later
        /// constructions skip that work. It starts false, as every static bool does.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Opaque string-resource handle shared by all instances. FrameworkInitialize hands it to
        /// SetStringResourcePointer, and WriteUTF8ResourceString in the action-form renderer reads
        /// from it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped file-dependency list built from the .aspx and its code-behind path, shared by
        /// all instances and attached to each page in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Sets the page's app-relative path on every instance. Only the first instance fills the
        /// shared static resource and dependency fields.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_assetpages_assetpagesactions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configuration/AssetPages/AssetpagesActions.aspx";
            // The check and the assignment at the end of this block are not locked, so two first
            // requests running at once may both run the block; each writes equivalent values.
            if ((global::ASP.configuration_assetpages_assetpagesactions_aspx.@__initialized == false)) {
                global::ASP.configuration_assetpages_assetpagesactions_aspx.@__stringResource = this.ReadStringResource();
                // Exactly two entries: the markup file and its code-behind file, both under
                // ~/configuration/AssetPages.
                dependencies = new string[2];
                dependencies[0] = "~/configuration/AssetPages/AssetpagesActions.aspx";
                dependencies[1] = "~/configuration/AssetPages/AssetpagesActions.aspx.cs";
                global::ASP.configuration_assetpages_assetpagesactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_assetpages_assetpagesactions_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so each request gets 30,000,000 seconds before
            // the server may stop it.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Literal markup placed before the vendor text box in the first form. It holds only a
        /// fixed-width label and no server controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control3() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
    <label  style=""width:90px;"">Vendor:</label>
    ");
            // Every SetTraceData call passes the control, a null and two numbers, plus a flag that
            // is true for literal controls and false for server controls; when no tracing helper
            // was loaded the call does nothing.
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        554,
                        55,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Looks up a public static method on the tracing helper type by name. Type.GetType is
        /// called with throwOnError false, so a missing assembly gives null instead of an
        /// exception, and this method then returns null as well.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Visua" +
                    "lStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyT" +
                    "oken=b03f5f7f11d50a3a", false, false);
            // GetMethod can also return null if the type exists but lacks the named method; either
            // way the wrappers below see null and skip the call.
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Calls the static SetTraceData helper through reflection with a null target, forwarding
        /// the argument array unchanged. It is a no-op when the helper was not found.
        /// </summary>
        private void @__PageInspector_SetTraceData(object[] parameters) {
            if ((@__PageInspector_SetTraceDataMethod != null)) {
                @__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Opens a tracing span on the writer before a run of output. Each span is closed by
        /// EndRenderTracing before the next one opens, and every call is skipped when the helper is
        /// missing.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((@__PageInspector_BeginRenderTracingMethod != null)) {
                @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the span most recently opened by BeginRenderTracing on the same writer.
        /// </summary>
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((@__PageInspector_EndRenderTracingMethod != null)) {
                @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Creates the vendor text box, stores it in the inherited vendor member so page code can
        /// read it, and marks it with the "required" CSS class and a fixed width.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlvendor() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.vendor = @__ctrl;
            // The theme skin is applied before ID, CssClass and style are set, so these explicit
            // values override anything the skin sets for a TextBox.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "vendor";
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:320px;");
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        609,
                        96,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Literal markup between the vendor and support-link boxes: a clearing line break followed
        /// by the "Support link:" label.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
    <br class=""clear""/>
    <label  style=""width:90px;"">Support link:</label>
    ");
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        705,
                        86,
                        true});
            return @__ctrl;
        }

        /// <summary>
        /// Builds the support-link text box in the same way as vendor (required class, 320px wide)
        /// and stores it in the inherited assetlink member.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlassetlink() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.assetlink = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "assetlink";
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:320px;");
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        791,
                        99,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Trailing clearing line break that closes the first form's layout.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
    <br class=""clear""/>
");
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        890,
                        27,
                        true});
            return @__ctrl;
        }

        /// <summary>
        /// Builds the first form, used for the "addtsysassetlinks" request. It has no render
        /// delegate, so its five children render in the order they are added: label, vendor box,
        /// label, link box, break.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            System.Web.UI.LiteralControl @__ctrl1;
            // Changing the order of these AddParsedSubObject calls changes the order of the
            // rendered output, because the form renders its children sequentially.
            @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControlvendor();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.TextBox @__ctrl4;
            @__ctrl4 = this.@__BuildControlassetlink();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        510,
                        414,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Description text box for the action form. It becomes child 0 of that form, and the
        /// render delegate reaches it by that index.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControldescription() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.description = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "description";
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:320px;");
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1115,
                        101,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Text box for the action's target. It is child 1 of the action form; the field name
        /// "action" is separate from the request value "action" that chooses which form renders.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlaction() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.action = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "action";
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:320px;");
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1296,
                        95,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Sort-order box, child 2 of the action form. It is narrower (60px) than the other boxes
        /// and carries an extra "digits" CSS class.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlsortorder() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.sortorder = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "sortorder";
            // A first render shows 1000 unless the theme skin or later page code changes it,
            // because Text is assigned after ApplyStyleSheetSkin.
            @__ctrl.Text = "1000";
            @__ctrl.CssClass = "required digits";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:60px;");
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1962,
                        117,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// "Enabled" checkbox, child 3 of the action form. It is the only checkbox here that starts
        /// checked.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlenabled() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.enabled = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "enabled";
            @__ctrl.Text = "Enabled";
            @__ctrl.Checked = true;
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        2116,
                        73,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// "Ask for confirmation" checkbox, child 4 of the action form. It starts unchecked.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlConfirmation() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.Confirmation = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Confirmation";
            @__ctrl.Text = "Ask for confirmation";
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        2225,
                        76,
                        false});
            return @__ctrl;
        }

        /// <summary>
        /// "Advanced action" checkbox, child 5 of the action form. It starts unchecked.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControladvanced() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.advanced = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "advanced";
            @__ctrl.Text = "Advanced action";
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        2337,
                        67,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// "Render as Hyperlink" checkbox, child 6 of the action form. It starts unchecked.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlishyperlink() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.ishyperlink = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ishyperlink";
            @__ctrl.Text = "Render as Hyperlink";
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        2440,
                        74,
                        false});
            return @__ctrl;
        }

        /// <summary>
        /// Builds the action form used for the "addassetaction" request. Only server controls are
        /// added as children; all static markup and the icon list come from the render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControl__control6() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // With this delegate set, the form's children are rendered by @__Render__control6,
            // which writes markup between them instead of rendering them one after another.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control6));
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // These seven children are added in a fixed order that @__Render__control6 depends on:
            // Controls[0] description through Controls[6] ishyperlink. Inserting or reordering a
            // child here shifts those indices and renders the wrong control in each slot.
            System.Web.UI.WebControls.TextBox @__ctrl1;
            @__ctrl1 = this.@__BuildControldescription();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControlaction();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.TextBox @__ctrl3;
            @__ctrl3 = this.@__BuildControlsortorder();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.CheckBox @__ctrl4;
            @__ctrl4 = this.@__BuildControlenabled();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.CheckBox @__ctrl5;
            @__ctrl5 = this.@__BuildControlConfirmation();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.CheckBox @__ctrl6;
            @__ctrl6 = this.@__BuildControladvanced();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.CheckBox @__ctrl7;
            @__ctrl7 = this.@__BuildControlishyperlink();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1011,
                        44,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the action form's body by interleaving literal labels and breaks with its child
        /// controls by index. In the middle, it builds an icon &lt;select&gt; from the files in
        /// ~/actions, and it ends with a block taken from the shared string resource.
        /// </summary>
        private void @__Render__control6(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Closes the span left open by the form's own rendering before the first span here is
            // opened, keeping Begin and End calls paired.
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/AssetPages/AssetpagesActions.aspx",
                        1055,
                        60,
                        true});
            @__w.Write("\r\n    <label  style=\"width:80px;\">Description:</label>\r\n    ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
// Index 0 is the description box, placed right after the "Description:" label.
parameterContainer.Controls[0].RenderControl(@__w); 
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/AssetPages/AssetpagesActions.aspx",
                        1216,
                        80,
                        true});
            @__w.Write("\r\n    <br class=\"clear\"/>\r\n    <label  style=\"width:80px;\">Action:</label>\r\n    ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
// Index 1 is the action text box, placed after the "Action:" label.
parameterContainer.Controls[1].RenderControl(@__w); 
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/AssetPages/AssetpagesActions.aspx",
                        1391,
                        141,
                        true});
            // The <select> is plain markup named "Icon", not a server control, so its chosen value
            // arrives only as a raw posted form field.
            @__w.Write("\r\n    <br class=\"clear\"/>\r\n    \r\n     <label  style=\"width:80px;\">Icon: </label>\r\n    <select title=\"Icon\" name=\"Icon\" style=\"width:320px;\" >");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/AssetPages/AssetpagesActions.aspx",
                        1532,
                        207,
                        false});
 // MapPath resolves ~/actions to a physical folder on every render; if the folder is missing,
 // GetFiles throws a DirectoryNotFoundException while the page is rendering.
 System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(Server.MapPath("~/actions")); 
 // Only files directly in the folder are listed, with no subfolders. Their order is whatever the
 // file system returns, because the array is not sorted.
 System.IO.FileInfo[] fi = di.GetFiles(); 
foreach (System.IO.FileInfo f in fi) 
{
	// The name check is an ordinal, case-sensitive string comparison: "Thumbs.db" is skipped, but
	// "thumbs.db" would still appear as an option.
	if (f.Name != "Thumbs.db")
	{
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/AssetPages/AssetpagesActions.aspx",
                            1739,
                            15,
                            true});
                @__w.Write("<option value=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/AssetPages/AssetpagesActions.aspx",
                            1754,
                            15,
                            false});
                // The file name is HTML-encoded both in the value attribute and in the option
                // text, so a name such as a&b.gif is written as a&amp;b.gif in both places.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(f.Name));
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/AssetPages/AssetpagesActions.aspx",
                            1769,
                            3,
                            true});
                @__w.Write("\"  ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/AssetPages/AssetpagesActions.aspx",
                            1772,
                            34,
                            false});
  // Case-sensitive match: a file named exactly action.gif gets selected="selected", so it is
  // preselected. If no file has that name, the browser falls back to the first listed option.
  if (f.Name == "action.gif"){  
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/AssetPages/AssetpagesActions.aspx",
                                1806,
                                21,
                                true});
                    @__w.Write(" selected=\"selected\" ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/AssetPages/AssetpagesActions.aspx",
                                1827,
                                7,
                                false});
                }
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/AssetPages/AssetpagesActions.aspx",
                            1834,
                            3,
                            true});
                @__w.Write("  >");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/AssetPages/AssetpagesActions.aspx",
                            1837,
                            15,
                            false});
                @__w.Write(System.Web.HttpUtility.HtmlEncode(f.Name));
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/AssetPages/AssetpagesActions.aspx",
                            1852,
                            9,
                            true});
                @__w.Write("</option>");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/AssetPages/AssetpagesActions.aspx",
                            1861,
                            8,
                            false});
            }
        }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/AssetPages/AssetpagesActions.aspx",
                        1869,
                        93,
                        true});
            // Closes the select and a clearing break, then writes the "Sortorder:" label.
            @__w.Write("</select><br class=\"clear\" />\r\n    \r\n    <label  style=\"width:80px;\">Sortorder:</label>\r\n    ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
// Index 2 is the sort-order box.
parameterContainer.Controls[2].RenderControl(@__w); 
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/AssetPages/AssetpagesActions.aspx",
                        2079,
                        37,
                        true});
            @__w.Write("\r\n    <br class=\"clear\"/>\r\n    \r\n    ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
// Index 3 is the "Enabled" checkbox; indices 4 to 6 follow, each preceded by a clearing break.
parameterContainer.Controls[3].RenderControl(@__w); 
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/AssetPages/AssetpagesActions.aspx",
                        2189,
                        36,
                        true});
            @__w.Write("\r\n    <br class=\"clear\" />    \r\n    ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
// Index 4 is the confirmation checkbox.
parameterContainer.Controls[4].RenderControl(@__w); 
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/AssetPages/AssetpagesActions.aspx",
                        2301,
                        36,
                        true});
            @__w.Write("\r\n    <br class=\"clear\" />    \r\n    ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
// Index 5 is the advanced-action checkbox.
parameterContainer.Controls[5].RenderControl(@__w); 
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/AssetPages/AssetpagesActions.aspx",
                        2404,
                        36,
                        true});
            @__w.Write("\r\n    <br class=\"clear\" />    \r\n    ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
// Index 6, the last child, is the hyperlink checkbox.
parameterContainer.Controls[6].RenderControl(@__w); 
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/AssetPages/AssetpagesActions.aspx",
                        2514,
                        538,
                        true});
            // Writes 538 characters starting at offset 0 of the string resource set in
            // FrameworkInitialize. The final flag marks the text as ASCII-only, so it can be
            // written without UTF-8 conversion.
            this.WriteUTF8ResourceString(@__w, 0, 538, true);
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/AssetPages/AssetpagesActions.aspx",
                        3052,
                        7,
                        false});
        }
        
        /// <summary>
        /// Label literal placed before the state-name box in the asset-state form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control7() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
        <label  style=""width:80px;"">State name:</label>
        ");
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        3213,
                        67,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// State-name text box, marked required and 320px wide, and stored in the inherited
        /// statename member.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlstatename() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.statename = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "statename";
             @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:320px;");
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        3280,
                        99,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace-only literal that ends the asset-state form's content.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
    ");
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        3379,
                        6,
                        true});
            return @__ctrl;
        }

        /// <summary>
        /// Builds the asset-state form used for the "addassetstate" request. Unlike the other two
        /// forms, it gets an ID and is stored in the inherited frmAddAssetState member. With no
        /// render delegate, its three children render in order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmAddAssetState() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmAddAssetState = @__ctrl;
            @__ctrl.ID = "frmAddAssetState";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control7();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControlstatename();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control8();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        3147,
                        245,
                        false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configuration_assetpages_assetpagesactions_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            // View state is off for the whole page, so control values survive a postback only
            // through the posted form fields themselves.
            @__ctrl.EnableViewState = false;
            // Event validation is off, so postbacks are not checked against the values the page
            // rendered, including the raw Icon select.
            @__ctrl.EnableEventValidation = false;
// Runs after the encoding and the two flags are set, but before any form is built.
this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The three forms are added at indices 0, 1 and 2, and @__Render__control1 selects
            // them by those positions; reordering these calls makes each action value render a
            // different form.
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3;
            @__ctrl3 = this.@__BuildControlfrmAddAssetState();
            @__parser.AddParsedSubObject(@__ctrl3);
            // Set last, after all three forms exist, so the delegate's index lookups always find
            // their targets.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Page render delegate: it turns off client caching, then renders at most one of the three
        /// forms according to the request value "action". On a postback, or when the value is
        /// missing or matches none of the three strings, no form is written.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
			@__PageInspector_BeginRenderTracing(new object[] {
						@__w,
						"/configuration/AssetPages/AssetpagesActions.aspx",
						318,
						190,
						false});
 
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;

// Request["action"] searches the query string, form, cookies and server variables in turn; a
// missing key gives null, so none of these branches match. ASP.NET lets only one server form
// render per page, and this if/else chain picks at most one.
if (!IsPostBack && Request["action"] == "addtsysassetlinks")
{
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
// Index 0 is the vendor/support-link form.
parameterContainer.Controls[0].RenderControl(@__w); 
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/AssetPages/AssetpagesActions.aspx",
                        924,
                        4,
                        true});
            @__w.Write("\r\n\r\n");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/AssetPages/AssetpagesActions.aspx",
                        928,
                        77,
                        false});
}
		else if (!IsPostBack && Request["action"] == "addassetaction")
            {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
// Index 1 is the action form, whose content comes from @__Render__control6.
parameterContainer.Controls[1].RenderControl(@__w); 
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/AssetPages/AssetpagesActions.aspx",
                            3059,
                            8,
                            true});
                @__w.Write("\r\n  \r\n  ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/AssetPages/AssetpagesActions.aspx",
                            3067,
                            74,
                            false});
}
else if (!IsPostBack && Request["action"] == "addassetstate")
{
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
// Index 2 is the asset-state form; for example, ?action=addassetstate on a first request renders
// only the state-name field.
parameterContainer.Controls[2].RenderControl(@__w); 
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/AssetPages/AssetpagesActions.aspx",
                            3392,
                            2,
                            true});
                @__w.Write("\r\n");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/AssetPages/AssetpagesActions.aspx",
                            3394,
                            7,
                            false});
} 
            // Closes the last tracing span opened by whichever branch ran.
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        /// <summary>
        /// Lifecycle entry that prepares each instance. The resource pointer must be set before the
        /// tree is built and rendered, because the action form's renderer reads from it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points this page at the shared string resource read by the first constructor,
            // starting at offset 0.
            base.SetStringResourcePointer(global::ASP.configuration_assetpages_assetpagesactions_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_assetpages_assetpagesactions_aspx.@__fileDependencies);
            // ValidateInput turns on request validation, so reading a request collection
            // afterwards, such as Request["action"] while rendering, raises an exception when it
            // finds potentially dangerous input.
            this.Request.ValidateInput();
        }

        #pragma warning disable 1591
        
        /// <summary>
        /// Returns a fixed constant rather than computing a hash from instance state, so every
        /// instance reports the same value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 455266460;
        }
        
        /// <summary>
        /// Adds nothing of its own: the whole request, from initialization through rendering, runs
        /// in the base Page implementation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// These three static fields are filled when the type is first initialized, each by one
        /// reflection lookup. A null result turns its wrapper method into a no-op for the life of
        /// the application.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = @__PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");
    }
}
#pragma warning restore 1591
