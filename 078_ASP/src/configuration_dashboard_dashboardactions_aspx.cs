/*
 * Serves a dashboard configuration popup whose HTML fragment depends on the action request value.
 * For addreport it writes a report picker list, for addpage a page name and image form, and for
 * showdashboarddetails three sortable report columns with client script. The constructor loads the
 * shared string resource and file dependencies once per type, and FrameworkInitialize wires them
 * into each instance and builds the control tree. __BuildControlTree then attaches
 * __Render__control1 as the page's render delegate, which picks the branch at render time. The two
 * HtmlForm children are added in a fixed order so the render delegates can reach them by index as
 * Controls[0] and Controls[1], and Page Inspector tracing calls wrap each written span but do
 * nothing when the helper assembly can't be loaded.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    
    
    /// <summary>
    /// configuration_dashboard_dashboardactions_aspx
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_dashboard_dashboardactions_aspx : global::configuration_Dashboard_Dashboardactions, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructed instance once it has filled the two shared fields below;
        /// later instances skip the loading block and reuse what it stored.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// String resource read once by ReadStringResource and handed to SetStringResourcePointer
        /// in FrameworkInitialize; each WriteUTF8ResourceString call in the render delegate writes
        /// a slice of it by offset and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// File dependencies for the page markup and its code file, added to each instance in
        /// FrameworkInitialize, so a change to either file marks the compiled page out of date.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// configuration_dashboard_dashboardactions_aspx Constructor
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_dashboard_dashboardactions_aspx() {
            // Identifies the page by its app-relative path, which matches the first entry in the
            // dependency list below.
            this.AppRelativeVirtualPath = "~/configuration/Dashboard/Dashboardactions.aspx";
            // One-time static setup: only the first instance reads the resource and dependency
            // data, and every later instance shares it through the static fields.
            if ((global::ASP.configuration_dashboard_dashboardactions_aspx.@__initialized == false)) {
                global::ASP.configuration_dashboard_dashboardactions_aspx.@__stringResource = this.ReadStringResource();
                // Both paths are app-relative; the result is an opaque object that each instance
                // later passes back to AddWrappedFileDependencies.
                global::ASP.configuration_dashboard_dashboardactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                        "~/configuration/Dashboard/Dashboardactions.aspx",
                        "~/configuration/Dashboard/Dashboardactions.aspx.cs"});
                // Set last, after both fields are filled, so the check above sees true only once
                // the shared data exists.
                global::ASP.configuration_dashboard_dashboardactions_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds and bounds how long this request may run; it is
            // set on every construction, not only the first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        #line hidden
        /// <summary>
        /// BuildControl__control3 builder method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control3() {
            global::System.Web.UI.LiteralControl @__ctrl;
            // Static markup holding a hidden input named and identified as selected; it becomes
            // the only child of the first form, so that form renders just this field.
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n      <input type=\"hidden\" name=\"selected\" id=\"selected\"/>\r\n  ");
            
            #line 299 "C:\Upgrade\e9f74728-33d6-46fd-a0a5-875c44f5216c\Ralvorix\Configuration\Dashboard\Dashboardactions.aspx"
// Registers the new control with Page Inspector when its helper loaded, and does nothing
// otherwise; the HTML output is the same either way.
__PageInspector_SetTraceData(new object[] {@__ctrl, null, 4502, 64, true});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // Type.GetType with an assembly-qualified name returns null rather than throwing when
            // the assembly or type can't be found, and that null is how tracing switches itself
            // off on servers without the Page Inspector runtime.
            global::System.Type inspectionType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            if ((inspectionType != null)) {
                // GetMethod returns null if no public method has this name, which the three
                // wrappers below also treat as tracing being off.
                return inspectionType.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_SetTraceData(object[] parameters) {
            // The MethodInfo field is filled once by a static initializer; a null value means the
            // helper wasn't found, so the call is skipped.
            if ((__PageInspector_SetTraceDataMethod != null)) {
                // Invoked with a null target because the helper methods are static; the parameters
                // array is passed through as the argument list.
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            // Same null guard as above, here for the call that opens a traced span of output.
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            // Same null guard, here for the call that closes a traced span.
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        #line hidden
        /// <summary>
        /// BuildControl__control2 builder method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            // First form: it holds only the hidden selected input and has no render delegate, so
            // it renders its children the default way when __Render__control1 renders it in the
            // addreport branch.
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            global::System.Web.UI.LiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // AddParsedSubObject appends the child to the form's Controls collection, so the
            // hidden input is child zero.
            @__parser.AddParsedSubObject(__ctrl1);
            
            #line 293 "C:\Upgrade\e9f74728-33d6-46fd-a0a5-875c44f5216c\Ralvorix\Configuration\Dashboard\Dashboardactions.aspx"
__PageInspector_SetTraceData(new object[] {@__ctrl, null, 4481, 92, false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden
        /// <summary>
        /// BuildControlpagename builder method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControlpagename() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            // Page name text box for the addpage form; it is built first in
            // __BuildControl__control4 and so is reached there as Controls[0].
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 309 "C:\Upgrade\e9f74728-33d6-46fd-a0a5-875c44f5216c\Ralvorix\Configuration\Dashboard\Dashboardactions.aspx"
// Publishes the control through the pagename field; this is the same instance that the form below
// receives as a child.
this.pagename = @__ctrl;
            
            #line default
            #line hidden
            // The skin is applied before ID, style and CssClass are set, so the explicit values
            // below override any value the theme's skin supplies.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "pagename";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:200px;");
            @__ctrl.CssClass = "required";
            
            #line 310 "C:\Upgrade\e9f74728-33d6-46fd-a0a5-875c44f5216c\Ralvorix\Configuration\Dashboard\Dashboardactions.aspx"
__PageInspector_SetTraceData(new object[] {@__ctrl, null, 5268, 97, false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden
        /// <summary>
        /// BuildControlpageimage builder method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControlpageimage() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 313 "C:\Upgrade\e9f74728-33d6-46fd-a0a5-875c44f5216c\Ralvorix\Configuration\Dashboard\Dashboardactions.aspx"
// Image file name box; it is built second, so it becomes Controls[1] of the popup form.
this.pageimage = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "jqimgchange");
            @__ctrl.ID = "pageimage";
            // The default file name matches the preview img src written by __Render__control4, so
            // the text and the preview agree on first display; if PathPrefix returned /app/, both
            // would point to /app/images/dashboardsm.gif.
            @__ctrl.Text = "dashboardsm.gif";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:200px;");
            
            #line 314 "C:\Upgrade\e9f74728-33d6-46fd-a0a5-875c44f5216c\Ralvorix\Configuration\Dashboard\Dashboardactions.aspx"
__PageInspector_SetTraceData(new object[] {@__ctrl, null, 5511, 121, false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden
        /// <summary>
        /// BuildControl__control4 builder method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControl__control4() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            // Second form, styled by the frmConfigPopup class; its two text boxes are added in
            // order so the render delegate can reach them as Controls[0] and Controls[1].
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            global::System.Web.UI.WebControls.TextBox __ctrl1;
            __ctrl1 = this.__BuildControlpagename();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            global::System.Web.UI.WebControls.TextBox __ctrl2;
            __ctrl2 = this.__BuildControlpageimage();
            @__parser.AddParsedSubObject(__ctrl2);
            // Replaces default child rendering: the form's children are output only where
            // __Render__control4 calls RenderControl on them, between its table markup.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control4));
            
            #line 315 "C:\Upgrade\e9f74728-33d6-46fd-a0a5-875c44f5216c\Ralvorix\Configuration\Dashboard\Dashboardactions.aspx"
__PageInspector_SetTraceData(new object[] {@__ctrl, null, 5108, 44, false});
            
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Writes a two-row table around the form's children, with the page name box at Controls[0]
        /// in the first row and the image box at Controls[1] plus a preview img in the second.
        /// Reordering the AddParsedSubObject calls above would swap which box lands in which row.
        /// </summary>
        private void __Render__control4(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 315 "C:\Upgrade\e9f74728-33d6-46fd-a0a5-875c44f5216c\Ralvorix\Configuration\Dashboard\Dashboardactions.aspx"
// Tracing calls close and reopen spans around each literal or expression write; they add no HTML
// of their own.
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 5152, 116, true});
__w.Write("\r\n      <table>\r\n        <tr>\r\n            <td><label style=\"width:80px;\">Page Name: </" +
"label></td>\r\n            <td>");
__PageInspector_EndRenderTracing(new object[] {__w});
// Input cell of the first row: renders the pagename text box.
parameterContainer.Controls[0].RenderControl(__w);
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 5365, 146, true});
__w.Write("</td>\r\n            <td>&nbsp;</td>\r\n        </tr>\r\n        <tr>\r\n            <td><label styl" +
"e=\"width:80px;\">Image: </label></td>\r\n            <td>");
__PageInspector_EndRenderTracing(new object[] {__w});
// Input cell of the second row: renders the pageimage text box.
parameterContainer.Controls[1].RenderControl(__w);
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 5632, 60, true});
// The preview img id examplepageimg is the element that the addpage script updates on focusout.
__w.Write("</td>\r\n            <td><img id=\"examplepageimg\" alt=\"\" src=\"");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 5692, 26, false});
 // PathPrefix is written as is ahead of images/, so the preview src is that prefix followed by
 // images/dashboardsm.gif.
 __w.Write(GARTATRO.General.PathPrefix()); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 5718, 65, true});
__w.Write("images/dashboardsm.gif\"/></td>\r\n        </tr>\r\n      </table>\r\n  ");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 5783, 7, false});

        }
        
        #line hidden
        /// <summary>
        /// BuildControlTree builder method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(configuration_dashboard_dashboardactions_aspx __ctrl) {
            // Page-level settings are applied before any child control is built.
            __ctrl.ResponseEncoding = "utf-8";
            // View state is off for the whole page, so state set on these controls during this
            // request isn't carried to the next one.
            __ctrl.EnableViewState = false;
            // Event validation is off, so posted values aren't checked against values registered
            // during rendering.
            __ctrl.EnableEventValidation = false;
            // InitializeCulture runs before the controls are created, so a culture set there
            // applies while they are built and rendered.
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            // The hidden-input form is added first and becomes Controls[0] of the page, and the
            // popup form is added second and becomes Controls[1]; __Render__control1 relies on
            // this order.
            __ctrl1 = this.__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlForm __ctrl2;
            __ctrl2 = this.__BuildControl__control4();
            @__parser.AddParsedSubObject(__ctrl2);
            // The page's own child rendering is handed to __Render__control1, so neither form
            // appears unless that delegate renders it.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }

        /// <summary>
        /// Chooses the output from the action request value, lowered with ToLower before comparison
        /// and acted on only when the request is not a postback. addreport writes a resource block,
        /// the hidden-input form and a report list; addpage writes an image preview script and the
        /// popup form; showdashboarddetails writes a script and three sortable report lists for the
        /// page id given. Any other action, or any postback, writes no body.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 318 "C:\Upgrade\e9f74728-33d6-46fd-a0a5-875c44f5216c\Ralvorix\Configuration\Dashboard\Dashboardactions.aspx"
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 316, 192, false});
 
    // No-cache headers and an expiry already in the past make browsers and proxies fetch the
    // fragment again on each request instead of reusing a stale copy.
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1; 
    // The action value is required: when it is absent, Request["action"] is null and ToLower
    // throws before any branch is chosen. The Request indexer searches the query string, form,
    // cookies and server variables in that order.
    if (Request["action"].ToLower() == "addreport" && !IsPostBack)
    {
        
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 508, 3973, true});
// Writes a fixed block from the shared string resource by offset and length; the text is stored in
// the resource rather than in this method.
WriteUTF8ResourceString(__w, 10843, 3973, true);
__PageInspector_EndRenderTracing(new object[] {__w});

        
        #line default
        #line hidden
// Renders the first form, which holds the hidden selected input.
parameterContainer.Controls[0].RenderControl(__w);
        
        #line 322 "C:\Upgrade\e9f74728-33d6-46fd-a0a5-875c44f5216c\Ralvorix\Configuration\Dashboard\Dashboardactions.aspx"
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 4573, 58, true});
// Opens the popupcont container and the popupselect list that the loop below fills.
__w.Write("\r\n\r\n  <div id=\"popupcont\">\r\n  <ul class=\"popupselect\">\r\n  ");
__PageInspector_EndRenderTracing(new object[] {__w});

        #line default
        #line hidden
        
        #line 324 "C:\Upgrade\e9f74728-33d6-46fd-a0a5-875c44f5216c\Ralvorix\Configuration\Dashboard\Dashboardactions.aspx"
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 4631, 48, false});
// Writes one list item per row of Results, in table order; each row needs Reportquery and
// Reporttitle columns. An empty table yields an empty ul.
foreach (DataRow row in Results.Rows) { 
        
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 4679, 21, true});
__w.Write("\r\n  \r\n       <li id=\"");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 4700, 23, false});
 // Both values are HTML-encoded, so a quote or angle bracket is written as an entity; for example,
 // a title a<b renders as a&lt;b, and the quotes of the id attribute stay balanced.
 __w.Write(HttpUtility.HtmlEncode(row["Reportquery"])); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 4723, 2, true});
__w.Write("\">");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 4725, 23, false});
 __w.Write(HttpUtility.HtmlEncode(row["Reporttitle"])); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 4748, 17, true});
__w.Write("</li>\r\n  \r\n  \r\n  ");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 4765, 7, false});
 } 
        
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 4772, 21, true});
// Closes the list and its container after the last row.
__w.Write("\r\n  </ul>\r\n  </div>\r\n");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 4793, 80, false});
 
    } 
    else if (Request["action"].ToLower() == "addpage" && !IsPostBack)
    {
        
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 4873, 151, true});
// The script binds focusout through the document for any .jqimgchange element, so it applies to
// the pageimage box even though that box is written after the script.
__w.Write("\r\n    <script type=\"text/javascript\">\r\n        $(document).on(\'focusout\', \'.jqimgchange\', fu" +
"nction () {\r\n            $(\'#examplepageimg\').attr(\'src\', \'");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 5024, 26, false});
 // The prefix is inserted into a JavaScript string literal, so the preview src becomes prefix,
 // then images/, then the typed file name; for example, typing logo.gif with a prefix of /app/
 // gives /app/images/logo.gif.
 __w.Write(GARTATRO.General.PathPrefix()); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 5050, 58, true});
__w.Write("images/\' + $(this).val());\r\n        });\r\n    </script>\r\n  ");
__PageInspector_EndRenderTracing(new object[] {__w});

        #line default
        #line hidden
// Renders the popup form, which in turn uses __Render__control4 for its table.
parameterContainer.Controls[1].RenderControl(__w);
        
        #line 331 "C:\Upgrade\e9f74728-33d6-46fd-a0a5-875c44f5216c\Ralvorix\Configuration\Dashboard\Dashboardactions.aspx"
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 5790, 12, true});
// Whitespace only; the addpage branch ends after the form.
__w.Write("\r\n  \r\n  \r\n  ");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 5802, 89, false});
 
    } 
    else if (Request["action"].ToLower() == "showdashboarddetails" && !IsPostBack)
    {
        
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 5891, 63, true});
// Every id write in this branch targets the same page's container, whose id is pagedetails_
// followed by the parsed id.
__w.Write("\r\n  \r\n  <script type=\"text/javascript\">\r\n      $(\"#pagedetails_");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 5954, 30, false});
 // int.Parse requires id to be integer text: a missing id throws ArgumentNullException and text
 // such as 7x throws FormatException, which ends the render. Only the parsed number is written, so
 // an id of 007 appears as 7.
 __w.Write(int.Parse(Request["id"])); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 5984, 409, true});
WriteUTF8ResourceString(__w, 14816, 409, true);
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 6393, 30, false});
 __w.Write(int.Parse(Request["id"])); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 6423, 67, true});
// The sortupdate handler is unbound before it is bound again, so loading the details for the same
// page a second time doesn't stack duplicate handlers on its lists.
__w.Write(" .connectedSortable\").unbind(\"sortupdate\");\r\n      $(\"#pagedetails_");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 6490, 30, false});
 __w.Write(int.Parse(Request["id"])); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 6520, 201, true});
// On reorder the handler serializes the list and posts it. jQuery UI serialize splits each item id
// of the form key_value, which is why every li id below is HomepageID_HomepageID; for example, an
// id of 12_12 serializes as 12[]=12.
__w.Write(" .connectedSortable\").bind(\"sortupdate\", function (event, ui) {\r\n          var order" +
" = $(this).sortable(\"serialize\");\r\n          var id = $(this).prop(\"id\");\r\n          /" +
"/save to DB\r\n          $.post(\"");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 6721, 26, false});
 // The post URL begins with PathPrefix, and the rest of the statement comes from the resource
 // block that follows.
 __w.Write(GARTATRO.General.PathPrefix()); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 6747, 256, true});
WriteUTF8ResourceString(__w, 15225, 256, true);
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 7003, 30, false});
 __w.Write(int.Parse(Request["id"])); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 7033, 236, true});
// The toggle link and the details container open here; the container id again ends with the parsed
// page id, matching the selector used by the script above.
__w.Write("\").show();\r\n\r\n  </script>\r\n  \r\n  \r\n  \r\n     <a href=\"#\" class=\"showdetails\"><img s" +
"rc=\"../../images/collapse.gif\" width=\"9\" height=\"9\" style=\"padding-top:1px\"/>&nbsp;Hide det" +
"ails</a>\r\n            <div class=\"pagedetails\" id=\"pagedetails_");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 7269, 30, false});
 __w.Write(int.Parse(Request["id"])); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 7299, 346, true});
WriteUTF8ResourceString(__w, 15481, 346, true);
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 7645, 30, false});
 __w.Write(int.Parse(Request["id"])); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 7675, 45, true});
__w.Write("\" class=\"connectedSortable\">\r\n \r\n            ");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 7720, 144, false});
 // First column: rows whose Priority text is 1, ordered by Sortorder. Because the comparison uses
 // ToString(), both an integer 1 and a string 1 match, and rows with any Priority other than 1, 2
 // or 3 appear in no column. For example, rows with Sortorder 3 and 1 render the 1 first.
 foreach (var rep in Results.AsEnumerable().Where(id => id["Priority"].ToString() == "1").OrderBy(o => o["Sortorder"])) { 
        
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 7864, 26, true});
__w.Write("\r\n                <li id=\"");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 7890, 22, false});
 // The li id repeats HomepageID on both sides of an underscore, so 42 gives 42_42, the shape that
 // sortable serialize splits into key and value.
 __w.Write(rep["HomepageID"]); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 7912, 1, true});
__w.Write("_");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 7913, 22, false});
 __w.Write(rep["HomepageID"]); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 7935, 47, true});
__w.Write("\">\r\n                    <span class=\"sorttext\">");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 7982, 23, false});
 // The title is the visible text of the item and is HTML-encoded.
 __w.Write(HttpUtility.HtmlEncode(rep["Reporttitle"])); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 8005, 45, true});
__w.Write("</span>\r\n                    <div><input id=\"");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 8050, 22, false});
 // The checkbox id is the bare HomepageID, so it differs from the li id.
 __w.Write(rep["HomepageID"]); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 8072, 38, true});
__w.Write("\" title=\"showcolor\" class=\"showcolor\" ");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 8110, 30, false});
  // Showcolor must hold a boolean: a DBNull value makes this cast throw InvalidCastException. A
  // true value adds checked to the input.
  if ((Boolean)rep["Showcolor"]) { 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 8140, 19, true});
__w.Write(" checked=\"checked\" ");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 8159, 7, false});
 } 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 8166, 81, true});
__w.Write(" type=\"checkbox\"/></div>\r\n                    <a href=\"#\" class=\"down\"><img src=\"" +
"");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 8247, 26, false});
 // The down, up and removerep links carry only href=# and a class; whatever they do is attached by
 // client script that selects on those classes.
 __w.Write(GARTATRO.General.PathPrefix()); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 8273, 93, true});
__w.Write("img/ContextMenu/arrow_down.png\" /></a>\r\n                    <a href=\"#\" class=\"up\"><img " +
"src=\"");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 8366, 26, false});
 __w.Write(GARTATRO.General.PathPrefix()); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 8392, 168, true});
__w.Write("img/ContextMenu/arrow_up.png\" /></a>\r\n                    <a href=\"#\" class=\"removerep\"" +
"><img src=\"../../images/delete16.png\" /></a>\r\n                </li>\r\n            ");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 8560, 6, false});
 } 
        
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 8566, 275, true});
// Fixed markup from the string resource that ends inside an img src; the PathPrefix and arrow_down
// writes below complete it.
WriteUTF8ResourceString(__w, 15827, 275, true);
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 8841, 26, false});
 __w.Write(GARTATRO.General.PathPrefix()); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 8867, 93, true});
__w.Write("img/ContextMenu/arrow_down.png\" /></a>\r\n                    <a href=\"#\" class=\"up\"><img " +
"src=\"");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 8960, 26, false});
 __w.Write(GARTATRO.General.PathPrefix()); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 8986, 514, true});
WriteUTF8ResourceString(__w, 16102, 514, true);
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 9500, 30, false});
 // List id of the second column, built from the same parsed page id.
 __w.Write(int.Parse(Request["id"])); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 9530, 44, true});
__w.Write("\" class=\"connectedSortable\">\r\n\r\n            ");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 9574, 143, false});
 // Second column: the same filter and ordering as the first, for Priority text 2.
 foreach (var rep in Results.AsEnumerable().Where(id => id["Priority"].ToString() == "2").OrderBy(o => o["Sortorder"])) { 
        
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 9717, 26, true});
__w.Write("\r\n                <li id=\"");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 9743, 22, false});
 __w.Write(rep["HomepageID"]); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 9765, 1, true});
__w.Write("_");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 9766, 22, false});
 __w.Write(rep["HomepageID"]); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 9788, 47, true});
__w.Write("\">\r\n                    <span class=\"sorttext\">");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 9835, 23, false});
 __w.Write(HttpUtility.HtmlEncode(rep["Reporttitle"])); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 9858, 46, true});
__w.Write("</span>\r\n                     <div><input id=\"");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 9904, 22, false});
 __w.Write(rep["HomepageID"]); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 9926, 20, true});
// Unlike the first column, this checkbox has no title attribute; the rest of the item markup is
// the same.
__w.Write("\" class=\"showcolor\" ");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 9946, 30, false});
  // Same boolean cast rule as in the first column.
  if ((Boolean)rep["Showcolor"]) { 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 9976, 19, true});
__w.Write(" checked=\"checked\" ");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 9995, 7, false});
 } 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 10002, 81, true});
__w.Write(" type=\"checkbox\"/></div>\r\n                    <a href=\"#\" class=\"down\"><img src=\"" +
"");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 10083, 26, false});
 __w.Write(GARTATRO.General.PathPrefix()); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 10109, 93, true});
__w.Write("img/ContextMenu/arrow_down.png\" /></a>\r\n                    <a href=\"#\" class=\"up\"><img " +
"src=\"");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 10202, 26, false});
 __w.Write(GARTATRO.General.PathPrefix()); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 10228, 168, true});
__w.Write("img/ContextMenu/arrow_up.png\" /></a>\r\n                    <a href=\"#\" class=\"removerep\"" +
"><img src=\"../../images/delete16.png\" /></a>\r\n                </li>\r\n            ");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 10396, 6, false});
 } 
        
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 10402, 360, true});
// Fixed markup from the resource that closes the second column and opens the third up to its list
// id.
WriteUTF8ResourceString(__w, 16616, 360, true);
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 10762, 30, false});
 __w.Write(int.Parse(Request["id"])); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 10792, 44, true});
__w.Write("\" class=\"connectedSortable\">\r\n\r\n            ");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 10836, 145, false});
 // Third column: Priority text 3, ordered by Sortorder. Results is scanned once per column, making
 // three passes over the table in all.
 foreach (var rep in Results.AsEnumerable().Where(id => id["Priority"].ToString() == "3").OrderBy(o => o["Sortorder"])) { 
        
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 10981, 26, true});
__w.Write("\r\n                <li id=\"");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11007, 22, false});
 __w.Write(rep["HomepageID"]); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11029, 1, true});
__w.Write("_");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11030, 22, false});
 __w.Write(rep["HomepageID"]); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11052, 47, true});
__w.Write("\">\r\n                    <span class=\"sorttext\">");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11099, 23, false});
 __w.Write(HttpUtility.HtmlEncode(rep["Reporttitle"])); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11122, 45, true});
__w.Write("</span>\r\n                    <div><input id=\"");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11167, 22, false});
 __w.Write(rep["HomepageID"]); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11189, 20, true});
__w.Write("\" class=\"showcolor\" ");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11209, 30, false});
  // Same boolean cast rule as in the other columns.
  if ((Boolean)rep["Showcolor"]) { 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11239, 19, true});
__w.Write(" checked=\"checked\" ");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11258, 7, false});
 } 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11265, 81, true});
__w.Write(" type=\"checkbox\"/></div>\r\n                    <a href=\"#\" class=\"down\"><img src=\"" +
"");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11346, 26, false});
 __w.Write(GARTATRO.General.PathPrefix()); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11372, 93, true});
__w.Write("img/ContextMenu/arrow_down.png\" /></a>\r\n                    <a href=\"#\" class=\"up\"><img " +
"src=\"");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11465, 26, false});
 __w.Write(GARTATRO.General.PathPrefix()); 
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11491, 168, true});
__w.Write("img/ContextMenu/arrow_up.png\" /></a>\r\n                    <a href=\"#\" class=\"removerep\"" +
"><img src=\"../../images/delete16.png\" /></a>\r\n                </li>\r\n            ");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11659, 6, false});
 } 
        
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11665, 53, true});
// Closes the third list and its container; nothing more is written for this branch.
__w.Write("\r\n\r\n            </ul>\r\n            </div>\r\n  \r\n\r\n\r\n  ");
__PageInspector_EndRenderTracing(new object[] {__w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/Dashboard/Dashboardactions.aspx", 11718, 7, false});
 
    } 
         
// Closes the last tracing span opened by the trailing code of whichever branch ran.
__PageInspector_EndRenderTracing(new object[] {__w});

        }
        
        #line hidden
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points this instance at the shared resource loaded in the constructor, with offset
            // 0, so the offsets passed to WriteUTF8ResourceString index it directly.
            this.SetStringResourcePointer(global::ASP.configuration_dashboard_dashboardactions_aspx.@__stringResource, 0);
            // Builds both forms and sets the page render delegate; this runs after base
            // initialization and before the dependencies are added.
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_dashboard_dashboardactions_aspx.@__fileDependencies);
            // Turns on request validation: values read later through Request, such as action and
            // id, are checked for markup-like input when first accessed, and
            // HttpRequestValidationException is raised if they fail.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Fixed value returned for this page type.
            return -503010510;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Runs the standard page life cycle, from within which FrameworkInitialize above is
            // called.
            base.ProcessRequest(context);
        }

        /// <summary>
        /// Resolved once when the type's static fields initialize; it is null when the inspector
        /// runtime isn't present, which makes every __PageInspector_SetTraceData call a no-op.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        /// <summary>
        /// Same lookup for the call that opens a traced span in the render delegates.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        /// <summary>
        /// Same lookup for the call that closes a traced span.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
