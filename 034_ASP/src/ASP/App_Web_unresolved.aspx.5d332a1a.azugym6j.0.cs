/*
 * Renders a dashboard widget: a hidden settings panel with two checkboxes, a height box and a save
 * button, then a list of the rows in the inherited `tickets` table, each with a colored
 * remaining-time countdown. FrameworkInitialize calls __BuildControlTree, which builds the form
 * through __BuildControlWidgetForm and its four builders and attaches a render delegate to both
 * the page and the form. When the page renders, __Render__control1 writes the script and style
 * block and then renders the form, whose delegate __RenderWidgetForm writes the panel and the list
 * and pulls in the child controls by their index. The string resource and file dependencies are
 * static and filled once by the first constructed instance. Every write is wrapped in tracing
 * calls that do nothing when the optional helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Request handler for "~/Widgets/Unresolved.aspx". It derives from Widgets_Unresolved and
    /// fills that class's `initial`, `resolved`, `slawidgetheight`, `save` and `WidgetForm` fields,
    /// which are not declared here. It reads `TabControlID`, `title` and `tickets` from that class
    /// while rendering.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_unresolved_aspx : global::Widgets_Unresolved, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true at the end of the first constructor run, so the two static fields below are
        /// filled only once for all instances of this class.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Result of ReadStringResource, stored by the first constructor. FrameworkInitialize
        /// registers it with SetStringResourcePointer, and WriteUTF8ResourceString reads fixed
        /// markup out of it while each ticket row is rendered.
        /// </summary>
        private static object __stringResource;

        /// <summary>
        /// Wrapped form of the two paths listed in the constructor. FrameworkInitialize attaches it
        /// to every instance through AddWrappedFileDependencies.
        /// </summary>
        private static object __fileDependencies;

        /// <summary>
        /// Resolved once when the type initializes, by public method name on the optional tracing
        /// helper type. It stays null when that type or method is not found, and
        /// __PageInspector_SetTraceData then does nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = global::ASP.widgets_unresolved_aspx.__PageInspector_LoadHelper("SetTraceData");

        /// <summary>
        /// Null under the same conditions as the field above. When it is null, every begin-tracing
        /// call in both render methods becomes a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = global::ASP.widgets_unresolved_aspx.__PageInspector_LoadHelper("BeginRenderTracing");

        /// <summary>
        /// Counterpart of the begin-tracing method. When it is null, every end-tracing call is
        /// skipped the same way.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = global::ASP.widgets_unresolved_aspx.__PageInspector_LoadHelper("EndRenderTracing");

        /// <summary>
        /// Sets this instance's virtual path and, only for the first instance, reads the string
        /// resource and wraps the file dependencies into the shared static fields.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_unresolved_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/Unresolved.aspx";
            if ((global::ASP.widgets_unresolved_aspx.__initialized == false)) {
                // This must be filled before any instance renders, because FrameworkInitialize
                // passes this value to SetStringResourcePointer and the row loop later reads
                // markup from it.
                global::ASP.widgets_unresolved_aspx.__stringResource = this.ReadStringResource();
                // Two entries: the markup file and its code file. Both are registered as
                // dependencies of the page.
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/Unresolved.aspx";
                dependencies[1] = "~/Widgets/Unresolved.aspx.cs";
                global::ASP.widgets_unresolved_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set only after both statics are assigned. Later instances skip this
                // block and reuse the stored values.
                global::ASP.widgets_unresolved_aspx.__initialized = true;
            }
            // Runs on every construction, outside the one-time block, so each request's Server
            // object receives this fixed script timeout value.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Creates the `initial` checkbox, stores it in the inherited field so the base class can
        /// read its Checked state, and returns it. __BuildControlWidgetForm adds it as the form's
        /// first child, which makes it `Controls[0]` when rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlInputCheckBox __BuildControlinitial() {
            System.Web.UI.HtmlControls.HtmlInputCheckBox @__ctrl = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
            this.initial = @__ctrl;
            this.initial.Attributes["type"] = "checkbox";
            this.initial.ID = "initial";
            this.initial.Name = "initial";
            // Five-slot argument array for SetTraceData: the control in slot 0, slot 1 left null,
            // two fixed numbers and false. The array is passed through to the helper unchanged.
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 2300;
            parameters[3] = 67;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Looks up a helper type by its assembly-qualified name and returns its public method with
        /// the given name. It returns null when the type cannot be loaded, so callers treat null as
        /// "tracing off".
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // With throwOnError set to false, a missing assembly or type gives null instead of an
            // exception, so the page still runs where the tracing assembly is not installed. The
            // last argument keeps the name match case-sensitive.
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the static helper method with the given argument array when it was resolved, and
        /// otherwise returns without doing anything. Each control builder calls it once, after that
        /// control's properties are set.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.widgets_unresolved_aspx.__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.widgets_unresolved_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Opens a tracing span for the next piece of output. Arguments are the writer, the page
        /// path, two fixed numbers and a flag that is true before fixed markup and false before
        /// computed values or code.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_unresolved_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.widgets_unresolved_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Closes the current tracing span. Its only argument is the writer, and it does nothing
        /// when the helper was not found.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_unresolved_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.widgets_unresolved_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Creates the `resolved` checkbox and stores it in the inherited field.
        /// __BuildControlWidgetForm adds it second, so it is `Controls[1]` in __RenderWidgetForm.
        /// The script in __Render__control1 selects it by the id "resolved".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlInputCheckBox __BuildControlresolved() {
            System.Web.UI.HtmlControls.HtmlInputCheckBox @__ctrl = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
            this.resolved = @__ctrl;
            this.resolved.Attributes["type"] = "checkbox";
            this.resolved.ID = "resolved";
            this.resolved.Name = "resolved";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 2536;
            parameters[3] = 69;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        /// <summary>
        /// Creates the height text box, with CSS class "number" and a fixed 50px width. It is the
        /// form's third child, `Controls[2]`. Its Value is also written into the list container's
        /// height style in __RenderWidgetForm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlslawidgetheight() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.slawidgetheight = @__ctrl;
            this.slawidgetheight.Attributes["type"] = "text";
            this.slawidgetheight.ID = "slawidgetheight";
            this.slawidgetheight.Name = "slawidgetheight";
            this.slawidgetheight.Attributes["class"] = "number";
            this.slawidgetheight.Attributes["style"] = "width: 50px;";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 2925;
            parameters[3] = 115;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        /// <summary>
        /// Creates the save button, which is the form's fourth child and `Controls[3]` when
        /// rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlsave() {
            System.Web.UI.WebControls.Button @__ctrl = new System.Web.UI.WebControls.Button();
            this.save = @__ctrl;
            // The theme skin is applied first, so the CssClass and ID set on the next lines take
            // precedence over any skin values.
            this.save.ApplyStyleSheetSkin(this);
            this.save.CssClass = "widgetssavebutton";
            this.save.ID = "save";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 3187;
            parameters[3] = 67;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        /// <summary>
        /// Builds the form, adds the four inputs to it in a fixed order and installs
        /// __RenderWidgetForm as the form's child renderer.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlWidgetForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.WidgetForm = @__ctrl;
            this.WidgetForm.ID = "WidgetForm";
            // The form's HTML target attribute sends its submissions to the window or frame named
            // "frmwidget" rather than the current one.
            this.WidgetForm.Target = "frmwidget";
            System.Web.UI.HtmlControls.HtmlInputCheckBox __ctrl1;
            __ctrl1 = this.__BuildControlinitial();
            // The order of the AddParsedSubObject calls sets the child indexes that
            // __RenderWidgetForm relies on: initial 0, resolved 1, height 2, save 3. Swapping two
            // calls would render controls in the wrong table cells.
            System.Web.UI.IParserAccessor __parser2 = ((System.Web.UI.IParserAccessor)(this.WidgetForm));
            __parser2.AddParsedSubObject(__ctrl1);
            System.Web.UI.HtmlControls.HtmlInputCheckBox __ctrl5;
            __ctrl5 = this.__BuildControlresolved();
            __parser2.AddParsedSubObject(__ctrl5);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl3;
            __ctrl3 = this.__BuildControlslawidgetheight();
            __parser2.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.Button __ctrl4;
            __ctrl4 = this.__BuildControlsave();
            __parser2.AddParsedSubObject(__ctrl4);
            // The form's children are written by this delegate instead of one after another, so
            // fixed markup can be placed between them.
            this.WidgetForm.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderWidgetForm));
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 2025;
            parameters[3] = 56;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the settings panel and the ticket list inside the form. `parameterContainer` is
        /// the form, and its `Controls[0..3]` are rendered into the panel's cells. The list has one
        /// table row per row of `tickets`.
        /// </summary>
        private void __RenderWidgetForm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        2081,
                        150,
                        true});
            // The edit panel starts with display:none. The table inside it gets the id
            // "slawidgettbl" followed by TabControlID, which the script in __Render__control1
            // selects.
            __w.Write("\r\n    <div class=\"dragbox-content\"  style=\"padding: 0;\">\r\n\r\n        <div class=\"editpanel\" style=\"display: none\">\r\n            <table id=\"slawidgettbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        2231,
                        19,
                        false});
            // TabControlID is appended directly to the element id with no separator. For example,
            // "7" gives the id "slawidgettbl7".
            __w.Write((TabControlID));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        2250,
                        50,
                        true});
            __w.Write("\">\r\n                <tr>\r\n                    <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Renders the `initial` checkbox, child 0 of the form, into the first cell of the
            // first settings row.
            parameterContainer.Controls[0].RenderControl(__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        2367,
                        38,
                        true});
            __w.Write("</td>\r\n                    <td><label>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        2405,
                        47,
                        false});
            // The label text is passed through GARTATRO.Tr.Do and HTML-encoded before it is
            // written.
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Show initial response needed")));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        2452,
                        84,
                        true});
            __w.Write("</label></td>\r\n                </tr>\r\n                <tr>\r\n                    <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Renders the `resolved` checkbox, child 1, in the second settings row. Its label
            // follows in the next cell.
            parameterContainer.Controls[1].RenderControl(__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        2605,
                        38,
                        true});
            __w.Write("</td>\r\n                    <td><label>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        2643,
                        41,
                        false});
            // Same encoding path as the first label, with a different key string.
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Show resolution needed")));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        2684,
                        177,
                        true});
            __w.Write("</label></td>\r\n                </tr>\r\n            </table>\r\n            <table border=\"0\" cellspacing=\"2\" cellpadding=\"2\">\r\n                <tr>\r\n                    <td><label>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        2861,
                        24,
                        false});
            // Label for the height field, which is rendered two cells later.
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Height")));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        2885,
                        40,
                        true});
            __w.Write(":</label></td>\r\n                    <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Renders the height text box, child 2, followed by a literal "px" suffix.
            parameterContainer.Controls[2].RenderControl(__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        3040,
                        147,
                        true});
            __w.Write("&nbsp;px</td>\r\n                </tr>\r\n                <tr>\r\n                    <td>&nbsp;</td>\r\n                    <td>\r\n                        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Renders the save button, child 3, in the last row of the settings table.
            parameterContainer.Controls[3].RenderControl(__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        3254,
                        177,
                        true});
            __w.Write("      \r\n                    </td>\r\n                </tr>\r\n            </table>\r\n        </div>\r\n\r\n        <div style=\"float: left; overflow-y: auto; overflow-x: hidden; height: ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        3431,
                        28,
                        false});
            // The current Value of the height box is attribute-encoded and placed between "height:
            // " and "px". For example, a value of "300" produces "height: 300px;". An empty value
            // leaves "height: px;".
            __w.Write(System.Web.HttpUtility.HtmlAttributeEncode(this.slawidgetheight.Value));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        3459,
                        56,
                        true});
            // The list table's id is "unresolvedtbl" followed by TabControlID, matching the CSS
            // selectors written in __Render__control1.
            __w.Write("px; width: 100%;\">\r\n            <table id=\"unresolvedtbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        3515,
                        19,
                        false});
            __w.Write((TabControlID));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        3534,
                        86,
                        true});
            __w.Write("\" style=\"width: 100%; margin-top:5px;\">\r\n                <tbody>\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        3620,
                        66,
                        false});
            // One `tr` is written per row of `tickets`. An empty table writes only the surrounding
            // tbody, and that row count also appears in the widget title.
            foreach (System.Data.DataRow el in tickets.Rows) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            3686,
                            54,
                            true});
                // The ticket id is written twice into the row's attributes: after "hdi||" in `rel`
                // and alone in `data-tid`.
                __w.Write("\r\n                        <tr class=\"popup\" rel=\"hdi||");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            3740,
                            23,
                            false});
                __w.Write(el["ticketid"]);
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            3763,
                            12,
                            true});
                __w.Write("\" data-tid=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            3775,
                            23,
                            false});
                __w.Write(el["ticketid"]);
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            3798,
                            134,
                            true});
                __w.Write("\">\r\n                            <td width=\"100%\" style=\"border-bottom: 1px solid #D3D3D3;\">\r\n                                <a href=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            3932,
                            25,
                            false});
                // The link is the GARTATRO.General.PathPrefix() value followed by
                // "helpdesk/ticket.aspx?tid=" and the ticket id.
                __w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            3957,
                            25,
                            true});
                __w.Write("helpdesk/ticket.aspx?tid=");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            3982,
                            23,
                            false});
                __w.Write(el["ticketid"]);
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            4005,
                            213,
                            true});
                __w.Write("\" style=\"color: black;\">\r\n                                    <table>\r\n                                        <tr>\r\n                                            <td valign=\"top\"><img style=\"margin-top: 1px;\" src=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            4218,
                            25,
                            false});
                // The icon path uses the same prefix as the ticket link.
                __w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            4243,
                            135,
                            true});
                __w.Write("images/layout.png\" alt=\"\"></td>\r\n                                            <td>\r\n                                                <b>#");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            4378,
                            23,
                            false});
                // The bold heading reads "#", the ticket id, ": ", then the HTML-encoded subject.
                __w.Write(el["ticketid"]);
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            4401,
                            2,
                            true});
                __w.Write(": ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            4403,
                            22,
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(el["subject"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            4425,
                            113,
                            true});
                __w.Write("</b>\r\n                                                <br/>\r\n                                                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            4538,
                            405,
                            false});
                // Remaining time is `slatime` minus `datenow`, both read from the row itself. Both
                // columns must hold DateTime values, because the casts throw on DBNull or any
                // other type.
                System.TimeSpan timeREsponse = ((System.DateTime)(el["slatime"])) - ((System.DateTime)(el["datenow"]));
                // A TimeSpan keeps the same sign on all its components. Multiplying Days, Hours
                // and Minutes by Sign gives their magnitudes for display. A span of exactly zero
                // counts as positive.
                int Sign = timeREsponse.Ticks >= 0 ? 1 : -1;
                // `&&` binds tighter than `||`, so the color is red when the span is overdue or
                // under one hour with at most 30 whole minutes, and black otherwise. Seconds are
                // ignored. For example, 0h20m gives red, 0h30m59s gives red (Minutes is 30), 0h31m
                // gives black, 2h10m gives black, and -0h05m gives red through Sign == -1.
                string color = (((timeREsponse.Days * Sign) == 0) && ((timeREsponse.Hours * Sign) == 0)) && (timeREsponse.Minutes * Sign) < 31 || (Sign == -1) ? "#ff0000" : "#000000";
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            4943,
                            63,
                            true});
                __w.Write("\r\n                                                <span title=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            5006,
                            109,
                            false});
                // `resolvecalc` is parsed from its string form, so it must read "True" or "False"
                // (case-insensitive). Anything else, including an empty string from DBNull, makes
                // bool.Parse throw. False selects the initial-response title and true selects the
                // resolve title.
                __w.Write(!bool.Parse(el["resolvecalc"].ToString()) ? GARTATRO.Tr.Do("Initial response time") : GARTATRO.Tr.Do("Resolve time"));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            5115,
                            16,
                            true});
                __w.Write("\" style=\"color: ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            5131,
                            12,
                            false});
                // Writes the color chosen above, either "#ff0000" or "#000000", into the span's
                // inline style.
                __w.Write((color));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            5143,
                            65,
                            true});
                __w.Write(";\"><img style=\"margin-right: 5px;\" align=\"absbottom\" alt=\"\" src=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            5208,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            5233,
                            7,
                            true});
                __w.Write("images/");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            5240,
                            98,
                            false});
                // The same flag picks the icon file name: "clock_green" when false,
                // "alarm-clock-select-remain" when true, with ".png" appended after it.
                __w.Write(!bool.Parse(el["resolvecalc"].ToString()) ? "clock_green" : "alarm-clock-select-remain");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            5338,
                            37,
                            true});
                __w.Write(".png\"/><b style=\"margin-right: 2px;\">");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            5375,
                            207,
                            false});
                // Text is an optional "- " prefix, then days, hours and minutes as magnitudes,
                // each followed by its label from GARTATRO.Tr.Do. For a span of -1d 2h 15m, Sign
                // is -1, so it writes "- 1 <days>, 2 <hours>, 15<minutes>". No space is inserted
                // before the minutes label.
                __w.Write((Sign < 0 ? "- " : "") + (timeREsponse.Days * Sign) + " " + GARTATRO.Tr.Do("days") + ", " + (timeREsponse.Hours * Sign) + " " + GARTATRO.Tr.Do("hours") + ", " + (timeREsponse.Minutes * Sign) + GARTATRO.Tr.Do("minutes"));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            5582,
                            54,
                            true});
                __w.Write("</b><b style=\"font-weight: normal; font-size: 10px;\">(");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            5636,
                            21,
                            false});
                // The rule name is HTML-encoded and shown in small type inside parentheses after
                // the countdown.
                __w.Write(System.Web.HttpUtility.HtmlEncode(el["slaname"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            5657,
                            282,
                            true});
                // Writes a block of fixed markup taken from the string resource registered in
                // FrameworkInitialize rather than from a literal. The offset and length must match
                // that resource's contents.
                this.WriteUTF8ResourceString(__w, 10604, 282, true);
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/Unresolved.aspx",
                            5939,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        5945,
                        78,
                        true});
            // Closes the tbody, the list table, the scrolling container and the outer content div
            // opened at the start of this method.
            __w.Write("\r\n                </tbody>\r\n            </table>\r\n        </div>\r\n    </div>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        6023,
                        7,
                        false});
        }

        /// <summary>
        /// Sets page-level options, builds the form and attaches it as the page's only child, then
        /// installs __Render__control1 as the page renderer. FrameworkInitialize calls this with
        /// `this`.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(widgets_unresolved_aspx __ctrl) {
            __ctrl.ResponseEncoding = "utf-8";
            // With view state off, control values are not restored from view state. The height box
            // and checkboxes still read posted form values on postback.
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Culture setup runs before any control is created, so culture-dependent work done
            // during building sees the page's culture.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            __ctrl1 = this.__BuildControlWidgetForm();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The form is the page's single parsed child, so it is `Controls[0]` for
            // __Render__control1.
            __parser.AddParsedSubObject(__ctrl1);
            // The page's own output comes from this delegate, which writes the script and style
            // and then the form.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes the widget's script and style, each scoped by TabControlID, then renders the
        /// form. The form must come last, because its markup follows the script and style in the
        /// output.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        285,
                        121,
                        true});
            // Each delegated handler is removed with `off` before it is added with `on`. Rendering
            // the widget again therefore does not stack a second handler on `document`.
            __w.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $(document).off(\'click\', \'#slawidgettbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        406,
                        19,
                        false});
            __w.Write((TabControlID));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        425,
                        57,
                        true});
            __w.Write(" label\');\r\n        $(document).on(\'click\', \'#slawidgettbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        482,
                        19,
                        false});
            __w.Write((TabControlID));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        501,
                        128,
                        true});
            // Clicking a label inside the settings table clicks the input in the same row: the
            // label's parent is the `td` and that cell's parent is the `tr`.
            __w.Write(" label\', function () {\r\n            $(this).parent().parent().find(\'input\').trigger(\'click\');\r\n        });\r\n\r\n        $(\'#WTitle");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        629,
                        19,
                        false});
            __w.Write((TabControlID));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        648,
                        9,
                        true});
            // Sets the element "#WTitle" plus TabControlID to the title followed by the row count
            // in parentheses. For example, a title of "Open" with 3 rows gives "Open (3)".
            __w.Write("\').text(\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        657,
                        12,
                        false});
            // `title` is converted with Convert.ToString, which yields an empty string for null,
            // and is then escaped for a double-quoted JavaScript string.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(title)));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        669,
                        2,
                        true});
            __w.Write(" (");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        671,
                        25,
                        false});
            // Row count of `tickets`, the same rows that __RenderWidgetForm lists.
            __w.Write(tickets.Rows.Count);
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        696,
                        56,
                        true});
            // Change handler for inputs in the settings table, removed and re-added the same way
            // as the click handler.
            __w.Write(")\");\r\n\r\n        $(document).off(\'change\', \'#slawidgettbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        752,
                        19,
                        false});
            __w.Write((TabControlID));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        771,
                        58,
                        true});
            __w.Write(" input\');\r\n        $(document).on(\'change\', \'#slawidgettbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        829,
                        19,
                        false});
            __w.Write((TabControlID));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        848,
                        57,
                        true});
            __w.Write(" input\', function () {\r\n            if (!$(\'#slawidgettbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        905,
                        19,
                        false});
            __w.Write((TabControlID));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        924,
                        49,
                        true});
            __w.Write(" #resolved\').prop(\'checked\') && !$(\'#slawidgettbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        973,
                        19,
                        false});
            __w.Write((TabControlID));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        992,
                        147,
                        true});
            // If a change leaves both `#resolved` and `#initial` unchecked, the changed input is
            // checked again, so at least one of the two stays selected.
            __w.Write(" #initial\').prop(\'checked\')) $(this).prop(\'checked\', true);\r\n        });\r\n    });\r\n        \r\n</script>\r\n<style type=\"text/css\">\r\n    #unresolvedtbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        1139,
                        19,
                        false});
            __w.Write((TabControlID));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        1158,
                        178,
                        true});
            // CSS rules are scoped by "#unresolvedtbl" plus TabControlID, which matches the list
            // table id written in __RenderWidgetForm.
            __w.Write(" p\r\n    {\r\n        border-bottom: 1px solid #D3D3D3;\r\n        font-size: 13px;\r\n        font-weight: bold;\r\n        margin: 0;\r\n        padding: 5px;\r\n    }\r\n\r\n    #unresolvedtbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        1336,
                        19,
                        false});
            __w.Write((TabControlID));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        1355,
                        57,
                        true});
            __w.Write(" \r\n    {\r\n        width: 100%;\r\n    }\r\n    #unresolvedtbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        1412,
                        19,
                        false});
            __w.Write((TabControlID));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        1431,
                        137,
                        true});
            __w.Write("  a > span:first-child\r\n    {\r\n        padding-top: 5px;\r\n        padding-bottom: 10px;\r\n        width: 140px;\r\n    }\r\n    #unresolvedtbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        1568,
                        19,
                        false});
            __w.Write((TabControlID));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        1587,
                        90,
                        true});
            __w.Write("  tbody tr td:first-child img\r\n    {\r\n        margin-left: 3px;\r\n    }\r\n    #unresolvedtbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        1677,
                        19,
                        false});
            __w.Write((TabControlID));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        1696,
                        238,
                        true});
            // Hovering a link disables text selection and underlining inside the list.
            __w.Write("  a:hover\r\n    {\r\n        text-decoration: none;\r\n        -webkit-user-select: none;\r\n        -khtml-user-select: none;\r\n        -moz-user-select: none;\r\n        -o-user-select: none;\r\n        user-select: none;\r\n    }\r\n    #unresolvedtbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        1934,
                        19,
                        false});
            __w.Write((TabControlID));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/Unresolved.aspx",
                        1953,
                        72,
                        true});
            __w.Write("  tr:hover\r\n    {\r\n        background-color: #f5f5f5;\r\n    }\r\n</style>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Renders the form, child 0, which in turn runs __RenderWidgetForm for its contents.
            parameterContainer.Controls[0].RenderControl(__w);
        }

        /// <summary>
        /// Runs the page setup in order. The string resource pointer is set before rendering can
        /// read from it, the control tree is built, and the file dependencies are attached. Request
        /// validation is then switched on for this request's input collections.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The static resource was filled in the constructor, which always runs before this
            // method. WriteUTF8ResourceString in the row loop reads from it.
            this.SetStringResourcePointer(global::ASP.widgets_unresolved_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_unresolved_aspx.__fileDependencies);
            // Turns on validation of the request's input collections, which is applied when those
            // collections are read.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value for this page class rather than computing one.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1392470757;
        }

        /// <summary>
        /// Passes the request straight to the base Page, which runs the full page lifecycle,
        /// including FrameworkInitialize and rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
