/*
 * Renders a dashboard widget that lists report rows grouped by priority, each with a status icon,
 * a link to report.aspx and a count. The constructor loads a shared string resource and the file
 * dependencies once into static fields. FrameworkInitialize then builds a control tree whose only
 * child is a form holding a page dropdown and a save button, and installs __Render__control1 as
 * the page's render method. That method sends no-cache headers, runs a permission check, and
 * writes the hidden edit panel with the form and one table row per row of dsreports. It then
 * writes an optional config link and a script that sets the widget title and requests report
 * totals. Each builder and render step also reports to tracing helpers that are looked up by
 * reflection and skipped when they can't be found.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.XPath;
    using GARTATRO;
    
    
    /// <summary>
    ///widgets_dashboard_aspx class.
    ///</summary>
    ///<remarks>
    ///Auto-generated class.
    ///</remarks>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_dashboard_aspx : global::DashBoard, System.Web.IHttpHandler {
        
        /// <summary>
        ///__BuildControl__control2 builder method.
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control2() {
            // Builds the label text that sits before the page dropdown inside the form. The trace
            // array carries the control in slot 0, and slot 1 stays null in every control builder,
            // while the render method puts the page path there.
            System.Web.UI.LiteralControl __ctrl;
            __ctrl = new System.Web.UI.LiteralControl("\r\n        Page:\r\n        ");
            object[] __parameterArray = new object[5];
            __parameterArray[0] = __ctrl;
            __parameterArray[2] = 694;
            __parameterArray[3] = 25;
            __parameterArray[4] = true;
            __PageInspector_SetTraceData(__parameterArray);
            return __ctrl;
        }
        
        /// <summary>
        ///__BuildControlSelectPage builder method.
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList __BuildControlSelectPage() {
            // Creates the dropdown for choosing a dashboard page. Through the SelectPage field it
            // is the same object whose SelectedItem the render method later writes into the widget
            // title.
            System.Web.UI.WebControls.DropDownList __ctrl;
            __ctrl = new System.Web.UI.WebControls.DropDownList();
            
            #line 16 "/widgets/dashboard.aspx"
 this.SelectPage = __ctrl;

            #line default
            #line hidden
            
            #line 16 "/widgets/dashboard.aspx"
// The skin is applied before ID and the data fields are assigned, so those explicit settings
// override anything the skin sets for the same properties.
__ctrl.ApplyStyleSheetSkin(this);

            #line default
            #line hidden
            
            #line 16 "/widgets/dashboard.aspx"
__ctrl.ID = "SelectPage";

            #line default
            #line hidden
            
            #line 16 "/widgets/dashboard.aspx"
 // When the list is data-bound, each item's visible text comes from the pagename column and its
 // value from the pageid column.
 __ctrl.DataTextField = "pagename";

            #line default
            #line hidden
            
            #line 16 "/widgets/dashboard.aspx"
 __ctrl.DataValueField = "pageid";

            #line default
            #line hidden
            object[] __parameterArray = new object[5];
            __parameterArray[0] = __ctrl;
            __parameterArray[2] = 719;
            __parameterArray[3] = 131;
            __parameterArray[4] = false;
            __PageInspector_SetTraceData(__parameterArray);
            return __ctrl;
        }
        
        /// <summary>
        ///__BuildControl__control3 builder method.
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control3() {
            System.Web.UI.LiteralControl __ctrl;
            // Static markup between the dropdown and the save button: two line breaks, the second
            // carrying the clear class.
            __ctrl = new System.Web.UI.LiteralControl("\r\n        <br />\r\n        <br class=\"clear\" />\r\n        ");
            object[] __parameterArray = new object[5];
            __parameterArray[0] = __ctrl;
            __parameterArray[2] = 850;
            __parameterArray[3] = 56;
            __parameterArray[4] = true;
            __PageInspector_SetTraceData(__parameterArray);
            return __ctrl;
        }
        
        /// <summary>
        ///__BuildControlsave builder method.
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlsave() {
            // Creates the save button and keeps it reachable through the save field. Its view
            // state is off, so property values changed in code are not carried across postbacks.
            System.Web.UI.WebControls.Button __ctrl;
            __ctrl = new System.Web.UI.WebControls.Button();
            
            #line 18 "/widgets/dashboard.aspx"
 this.save = __ctrl;

            #line default
            #line hidden
            
            #line 18 "/widgets/dashboard.aspx"
 __ctrl.ApplyStyleSheetSkin(this);

            #line default
            #line hidden
            
            #line 18 "/widgets/dashboard.aspx"
 __ctrl.CssClass = "widgetssavebutton";

            #line default
            #line hidden
            
            #line 18 "/widgets/dashboard.aspx"
 __ctrl.ID = "save";

            #line default
            #line hidden
            
            #line 18 "/widgets/dashboard.aspx"
 __ctrl.EnableViewState = false;

            #line default
            #line hidden
            object[] __parameterArray = new object[5];
            __parameterArray[0] = __ctrl;
            __parameterArray[2] = 906;
            __parameterArray[3] = 92;
            __parameterArray[4] = false;
            __PageInspector_SetTraceData(__parameterArray);
            return __ctrl;
        }
        
        /// <summary>
        ///__BuildControl__control4 builder method.
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control4() {
            System.Web.UI.LiteralControl __ctrl;
            // Trailing whitespace after the save button, so the form's markup ends as it was laid
            // out.
            __ctrl = new System.Web.UI.LiteralControl("\r\n        ");
            object[] __parameterArray = new object[5];
            __parameterArray[0] = __ctrl;
            __parameterArray[2] = 998;
            __parameterArray[3] = 10;
            __parameterArray[4] = true;
            __PageInspector_SetTraceData(__parameterArray);
            return __ctrl;
        }
        
        /// <summary>
        ///__BuildControlWidgetForm builder method.
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlWidgetForm() {
            // Builds the form and attaches its children in display order: label, page dropdown,
            // line breaks, save button and trailing whitespace. The order of the
            // AddParsedSubObject calls below is the order in which they render.
            System.Web.UI.HtmlControls.HtmlForm __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 14 "/widgets/dashboard.aspx"
 this.WidgetForm = __ctrl;

            #line default
            #line hidden
            
            #line 14 "/widgets/dashboard.aspx"
__ctrl.ID = "WidgetForm";

            #line default
            #line hidden
            
            #line 14 "/widgets/dashboard.aspx"
 // Target makes the browser deliver this form's submission to the window or frame named frmwidget
 // instead of replacing the current document.
 __ctrl.Target = "frmwidget";

            #line default
            #line hidden
            System.Web.UI.LiteralControl __ctrl2;
            __ctrl2 = this.__BuildControl__control2();
            // Children are attached through IParserAccessor, the same route the page parser uses,
            // which adds each one to the form's Controls collection.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.DropDownList __ctrl3;
            __ctrl3 = this.__BuildControlSelectPage();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.LiteralControl __ctrl4;
            __ctrl4 = this.__BuildControl__control3();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.WebControls.Button __ctrl5;
            __ctrl5 = this.__BuildControlsave();
            __parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.LiteralControl __ctrl6;
            __ctrl6 = this.__BuildControl__control4();
            __parser.AddParsedSubObject(__ctrl6);
            object[] __parameterArray = new object[5];
            __parameterArray[0] = __ctrl;
            __parameterArray[2] = 638;
            __parameterArray[3] = 377;
            __parameterArray[4] = false;
            __PageInspector_SetTraceData(__parameterArray);
            return __ctrl;
        }
        
        /// <summary>
        ///__BuildControlTree builder method.
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(widgets_dashboard_aspx __ctrl) {
            
            #line 1 "/widgets/DashBoard.aspx"
// Page-wide settings: HTML output encoded as UTF-8, with view state and event validation both
// switched off for the whole page.
__ctrl.ContentType = "text/html";

            #line default
            #line hidden
            
            #line 1 "/widgets/DashBoard.aspx"
__ctrl.ResponseEncoding = "utf-8";

            #line default
            #line hidden
            
            #line 1 "/widgets/DashBoard.aspx"
__ctrl.EnableViewState = false;

            #line default
            #line hidden
            
            #line 1 "/widgets/DashBoard.aspx"
// With event validation off, posted values such as the dropdown selection are not checked against
// the items that were rendered.
__ctrl.EnableEventValidation = false;

            #line default
            #line hidden
            // Culture is set up before any child control is built, so controls created below see
            // the page's culture from the start.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl2;
            __ctrl2 = this.__BuildControlWidgetForm();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The form is the page's only child. That is why the render method can reach it as
            // Controls[0].
            __parser.AddParsedSubObject(__ctrl2);
            // From here on the page renders by calling __Render__control1 instead of rendering its
            // children one after another. The form therefore appears only where that method
            // renders it explicitly.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole widget body in one pass. The BeginRenderTracing and EndRenderTracing
        /// pairs around every write only mark spans for the tracing helpers and do not change the
        /// output.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            bool flag;
            int Index;
            string group;
            string query;
            int Total;
            object[] __parameterArray = new object[5];
            __parameterArray[0] = __w;
            __parameterArray[1] = "/Widgets/DashBoard.aspx";
            __parameterArray[2] = 317;
            __parameterArray[3] = 196;
            __parameterArray[4] = false;
            __PageInspector_BeginRenderTracing(__parameterArray);
Response.CacheControl = "no-cache";
Response.AddHeader("Pragma", "no-cache");
Response.Expires = -1;
// The AccessAssetManagement check runs before any body markup is written, so whatever it does for
// the current user happens ahead of the report list.
GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 513, 125, true});
__w.Write("\r\n<div class=\"dragbox-content\">\r\n    <div class=\"editpanel\" style=\"display: none\">\r\n        <form>\r\n        </form>\r\n        ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
// Renders WidgetForm, the page's only child, inside the edit panel div that starts out with
// display: none. The dropdown and save button are therefore present in the markup but hidden at
// first.
parameterContainer.Controls[0].RenderControl(__w);
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 1015, 91, true});
__w.Write("\r\n    </div>\r\n    <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" width=\"100%\">\r\n        ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 1106, 385, false});
// group starts as "0", so the first row opens a priority header unless its own priority reads "0".
Index = -1;
group = "0";
query = "";
Total = 0;
// Walks the rows of dsreports in order and writes one table row for each, with a header block
// before it whenever the priority changes.
foreach (System.Data.DataRow row in dsreports.Rows) {
// Priorities are compared as strings against the previous row's value. Rows must arrive sorted by
// priority to get one header per group: priorities 1, 1, 2 produce two headers, but 1, 2, 1
// produce three.
if ((group != row["priority"].ToString())) {
group = row["priority"].ToString();
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 1491, 147, true});
__w.Write("\r\n        <tr>\r\n            <td colspan=\"6\">\r\n                <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" width=\"100%\">\r\n                    ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 1638, 45, false});
if ((Index != -1)) {
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 1683, 96, true});
__w.Write("\r\n                    <tr>\r\n                        <td>\r\n                            <img src=\"");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 1779, 25, false});
// General.PathPrefix() is written in front of every image and config path on the page, so those
// URLs are built from that prefix rather than relative to this page.
__w.Write(General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 1804, 122, true});
__w.Write("images/space.gif\" width=\"5\" height=\"14\" />\r\n                        </td>\r\n                    </tr>\r\n                    ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 1926, 6, false});
}
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 1932, 596, true});
// Writes a block of static markup taken from the page's string resource instead of from a literal
// here. This needs the pointer set in FrameworkInitialize.
this.WriteUTF8ResourceString(__w, 12862, 596, true);
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 2528, 180, false});
// The header label comes from the numeric priority: 1 writes High priority, 2 writes Important, 3
// writes Informational, and any other number writes no label. Convert.ToInt32 throws on a value it
// cannot convert, such as DBNull.
int priority = Convert.ToInt32(row["priority"]);
switch (priority) {
case 1:
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 2708, 13, true});
__w.Write("High priority");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 2721, 82, false});
break;
case 2:
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 2803, 9, true});
__w.Write("Important");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 2812, 82, false});
break;
case 3:
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 2894, 13, true});
__w.Write("Informational");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 2907, 76, false});
break;
}
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 2983, 465, true});
this.WriteUTF8ResourceString(__w, 13458, 465, true);
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 3448, 6, false});
}
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 3454, 22, true});
// Each report row gets the id rep_ followed by the HTML-encoded query text, which links the row in
// the DOM to its report query.
__w.Write("\r\n        <tr id=\"rep_");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 3476, 39, false});
__w.Write(HttpUtility.HtmlEncode(row["HomepageQuery"].ToString()));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 3515, 16, true});
__w.Write("\">\r\n            ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 3531, 821, false});
// Total, flag and query are reset for every row, so no value carries over from the row before.
Total = 0;
flag = false;
query = "";
// flag ends up true when the total can't be used. A Total of -1 is turned into an exception, and
// the unboxing cast also throws when the column holds anything other than a boxed int, such as
// DBNull or a long. The catch sends all of these cases to the error branch further down.
try {
Total = (int)row["Total"];
if ((Total == -1)) {
throw new System.Exception("Error while opening report");
}
if ((query != "")) {
flag = true;
}
}
catch {
flag = true;
}
if (!flag) {
// showcolor picks the icon scheme. When it is on, a zero total shows ok.png with a greyed link and
// (0), and a non-zero total shows nok.png with a red link and the count. The cast sits outside the
// try, so a non-boolean value throws out of the render instead of reaching the error branch.
if (((bool)(row["showcolor"]))) {
if ((Total == 0)) {
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 4352, 57, true});
__w.Write("\r\n            <td width=\"10\">\r\n                <img src=\"");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 4409, 25, false});
__w.Write(General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 4434, 166, true});
__w.Write("images/ok.png\" width=\"10\" height=\"10\" hspace=\"4\" align=\"absbottom\" />\r\n            </td>\r\n            <td>\r\n                <a class=\"disabled\" href=\"report.aspx?det=");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 4600, 63, false});
// Query and title are URL-encoded as separate query-string values. The separator is written as
// &amp; because it sits inside an HTML attribute.
__w.Write(HttpUtility.UrlEncode(row["HomepageQuery"].ToString()));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 4663, 11, true});
__w.Write("&amp;title=");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 4674, 63, false});
__w.Write(HttpUtility.UrlEncode(row["HomepageTitle"].ToString()));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 4737, 24, true});
__w.Write("\">\r\n                    ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 4761, 29, false});
__w.Write(HttpUtility.HtmlEncode(row["HomepageTitle"]));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 4790, 82, true});
__w.Write("\r\n                </a><span class=\"lg\">(0)</span>\r\n            </td>\r\n            ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 4872, 61, false});
}
else {
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 4933, 57, true});
// Non-zero total with showcolor on: the link gets the errorr class, which the style block written
// after the table colours red, and the count follows in the lg span.
__w.Write("\r\n            <td width=\"10\">\r\n                <img src=\"");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 4990, 25, false});
__w.Write(General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5015, 171, true});
__w.Write("images/nok.png\" width=\"10\" height=\"10\" hspace=\"4\"\r\n                    align=\"absbottom\" />\r\n            </td>\r\n            <td>\r\n                <a href=\"report.aspx?det=");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5186, 63, false});
__w.Write(HttpUtility.UrlEncode(row["HomepageQuery"].ToString()));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5249, 11, true});
__w.Write("&amp;title=");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5260, 63, false});
__w.Write(HttpUtility.UrlEncode(row["HomepageTitle"].ToString()));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5323, 60, true});
__w.Write("\"\r\n                    class=\"errorr\">\r\n                    ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5383, 29, false});
__w.Write(HttpUtility.HtmlEncode(row["HomepageTitle"]));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5412, 23, true});
__w.Write("</a> <span class=\"lg\">(");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5435, 13, false});
__w.Write(Total);
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5448, 41, true});
__w.Write(")</span>\r\n            </td>\r\n            ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5489, 65, false});
}
}
else {
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5554, 57, true});
// showcolor off: a neutral button.gif icon is used for every total. The link is greyed only when
// the total is zero, and the count is written in both cases.
__w.Write("\r\n            <td width=\"10\">\r\n                <img src=\"");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5611, 25, false});
__w.Write(General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5636, 149, true});
__w.Write("images/button.gif\" width=\"10\" height=\"10\" align=\"absbottom\"\r\n                    hspace=\"4\" />\r\n            </td>\r\n            <td>\r\n                ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5785, 43, false});
// Example: a Total of 0 gives a disabled link followed by (0), while a Total of 7 gives a normal
// link followed by (7).
if ((Total == 0)) {
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5828, 60, true});
__w.Write("\r\n                <a class=\"disabled\" href=\"report.aspx?det=");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5888, 63, false});
__w.Write(HttpUtility.UrlEncode(row["HomepageQuery"].ToString()));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5951, 11, true});
__w.Write("&amp;title=");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 5962, 63, false});
__w.Write(HttpUtility.UrlEncode(row["HomepageTitle"].ToString()));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6025, 24, true});
__w.Write("\">\r\n                    ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6049, 29, false});
__w.Write(HttpUtility.HtmlEncode(row["HomepageTitle"]));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6078, 23, true});
__w.Write("</a> <span class=\"lg\">(");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6101, 11, false});
__w.Write(Total);
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6112, 26, true});
__w.Write(")</span>\r\n                ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6138, 53, false});
}
else {
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6191, 43, true});
__w.Write("\r\n                <a href=\"report.aspx?det=");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6234, 63, false});
__w.Write(HttpUtility.UrlEncode(row["HomepageQuery"].ToString()));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6297, 11, true});
__w.Write("&amp;title=");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6308, 63, false});
__w.Write(HttpUtility.UrlEncode(row["HomepageTitle"].ToString()));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6371, 24, true});
__w.Write("\">\r\n                    ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6395, 29, false});
__w.Write(HttpUtility.HtmlEncode(row["HomepageTitle"]));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6424, 23, true});
__w.Write("</a> <span class=\"lg\">(");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6447, 11, false});
__w.Write(Total);
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6458, 26, true});
__w.Write(")</span>\r\n                ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6484, 6, false});
}
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6490, 33, true});
__w.Write("\r\n            </td>\r\n            ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6523, 52, false});
}
}
else {
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6575, 57, true});
// Error branch, reached when the total could not be read or was -1. The link keeps the query and
// title but is both greyed and red, shows the error text before the title, and leaves the count
// span empty.
__w.Write("\r\n            <td width=\"10\">\r\n                <img src=\"");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6632, 25, false});
__w.Write(General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6657, 195, true});
__w.Write("images/nok.png\" width=\"10\" height=\"10\" align=\"absbottom\"\r\n                    hspace=\"4\" />\r\n            </td>\r\n            <td>\r\n                <a class=\"errorr disabled\" href=\"report.aspx?det=");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6852, 63, false});
__w.Write(HttpUtility.UrlEncode(row["HomepageQuery"].ToString()));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6915, 11, true});
__w.Write("&amp;title=");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6926, 63, false});
__w.Write(HttpUtility.UrlEncode(row["HomepageTitle"].ToString()));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 6989, 73, true});
__w.Write("\">\r\n                    ##ERROR: Cannot open report\r\n                    ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7062, 29, false});
__w.Write(HttpUtility.HtmlEncode(row["Homepagetitle"]));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7091, 62, true});
__w.Write("</a> <span class=\"lg\"></span>\r\n            </td>\r\n            ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7153, 6, false});
}
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7159, 25, true});
__w.Write("\r\n        </tr>\r\n        ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7184, 6, false});
}
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7190, 20, true});
__w.Write("\r\n    </table>\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7210, 74, false});
// The link to the dashboard configuration is written only for users who hold the EditData
// permission.
if ((GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditData) == true)) {
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7284, 47, true});
__w.Write("<div style=\"float: right\">\r\n          <a href=\"");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7331, 25, false});
__w.Write(General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7356, 60, true});
__w.Write("configuration/Dashboard/\" class=\"sml\">config</a></div>\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7416, 7, false});
}
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7423, 254, true});
// The style block defines the greyed and red link classes used by the rows above. The script that
// follows changes an element in window.top.document, so the title it sets lives in the top-level
// page rather than in this widget's own document.
__w.Write("\r\n</div>\r\n<style type=\"text/css\">\r\n    a.disabled\r\n    {\r\n        color: grey;\r\n    }\r\n    \r\n    a.errorr\r\n    {\r\n        color: red;\r\n    }\r\n    a.errorr:hover\r\n    {\r\n        color: red;\r\n    }\r\n</style>\r\n<script type=\"text/javascript\">\r\n    $('#WTitle");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7677, 19, false});
// TabControlID ties the script to this widget instance. It selects the title element WTitle
// followed by that id in the top window, and later the container drbox followed by the same id.
__w.Write(TabControlID);
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7696, 45, true});
__w.Write("', window.top.document).text(\" Alert Report: ");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7741, 41, false});
// The title text is the selected page's text. SelectedItem is null when the dropdown has no
// selected item, and this line then throws.
__w.Write(HttpUtility.HtmlEncode(SelectPage.SelectedItem.ToString()));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7782, 37, true});
// After setting the title, the script fetches report totals with a GET to widgetactions.aspx and
// parses the reply as JSON, then walks the entries of its AddedRows list.
__w.Write("\");\r\n    //update totals\r\n    $.get(\"");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7819, 26, false});
__w.Write(General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7845, 54, true});
__w.Write("Widgets/widgetactions.aspx?action=getreporttotal&page=");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7899, 39, false});
// The page parameter comes from the SelectPage entry in State rather than from the dropdown
// control itself.
__w.Write(HttpUtility.HtmlEncode(State.Element("SelectPage").Value));
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 7938, 161, true});
__w.Write("\", function (data) {\r\n\r\n        var json = $.parseJSON(data);\r\n\r\n        $(json.AddedRows).each(function() {\r\n            //rep_\r\n            var row = $(\"#drbox");
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 8099, 19, false});
__w.Write(TabControlID);
__PageInspector_EndRenderTracing(new object[] {
                __w});
__PageInspector_BeginRenderTracing(new object[] {__w, "/Widgets/DashBoard.aspx", 8118, 1334, true});
// The rest of the script, which handles each AddedRows entry, is written from the string resource.
this.WriteUTF8ResourceString(__w, 13923, 1334, true);
__PageInspector_EndRenderTracing(new object[] {
                __w});
}
        
        /// <summary>
        ///FrameworkInitialize method.
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The order matters. The string resource pointer has to be set before the render
            // method calls WriteUTF8ResourceString, the control tree has to exist before
            // rendering, and the dependencies loaded by the constructor are attached to this
            // instance afterwards.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(__fileDependencies);
            // Turns on request validation, so reading form, query-string or cookie values that
            // contain markup-like input raises an HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        ///GetTypeHashCode method.
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns the same fixed number for every instance of this page type.
            return 561872872;
        }
        
        /// <summary>
        ///ProcessRequest method.
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request unchanged to the base class implementation, which drives
            // initialization and rendering.
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Becomes true once the first instance has loaded the shared resource and dependencies, so
        /// later instances skip that work.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// String resource read once and shared by all instances. FrameworkInitialize hands it to
        /// each page so WriteUTF8ResourceString can copy static markup out of it.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped dependency list for the markup file and its code-behind file. It is built once
        /// in the constructor and attached to each instance in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        ///widgets_dashboard_aspx constructor.
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_dashboard_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/DashBoard.aspx";
            // Only an instance that finds __initialized still false fills the static fields. Every
            // later instance reuses what that instance stored.
            if ((global::ASP.widgets_dashboard_aspx.__initialized == false)) {
                global::ASP.widgets_dashboard_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/DashBoard.aspx";
                dependencies[1] = "~/Widgets/DashBoard.aspx.cs";
                // Both the .aspx markup and its .cs code-behind are recorded as dependencies of
                // the page.
                global::ASP.widgets_dashboard_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_dashboard_aspx.__initialized = true;
            }
            // This runs on every construction, not only the first. ScriptTimeout is in seconds, so
            // 30,000,000 seconds is about 347 days (30,000,000 / 86,400 ≈ 347.2).
            this.Server.ScriptTimeout = 30000000;
        }
        /// <summary>
        /// Looks up a tracing helper method by name on a type given by its assembly-qualified name.
        /// throwOnError is false, so a type that can't be loaded yields null instead of an
        /// exception, and the method then returns null too.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        private void __PageInspector_SetTraceData(object[] parameters) {
            // When no helper was found the call is skipped, so without the tracing assembly each
            // trace point costs only the building of its argument array.
            if ((__PageInspector_SetTraceDataMethod != null)) {
                // The helpers are invoked with a null target, so they must be static methods that
                // take the argument array as their parameters.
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
        /// <summary>
        /// These three lookups run once when the type is first used. Each field stays null when its
        /// helper can't be loaded, which turns the matching wrapper above into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = global::ASP.widgets_dashboard_aspx.__PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = global::ASP.widgets_dashboard_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = global::ASP.widgets_dashboard_aspx.__PageInspector_LoadHelper("EndRenderTracing");
    }
}
