/*
 * Renders an HTML detail table for one asset, after checking that the current user holds the
 * asset-management permission. The command text is "Web50hw" plus the request's subdet value, and
 * it runs through GARTATRO.DB.ExecuteObject with the request's assetid as the @assetid parameter.
 * With long=1, each data row is shown as caption/value pairs down the page. Otherwise the page
 * shows a header row of captions and then one row per record, each led by an icon cell. The
 * constructor caches the string resource and file dependencies once in static fields, and
 * FrameworkInitialize later applies them and attaches the render method.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class det_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time load of the two static fields below; it is set only after both are
        /// filled.
        /// </summary>
        private static bool @__initialized;

        private static object @__stringResource;

        private static object @__fileDependencies;

        /// <summary>
        /// Stays null when the tracing helper type cannot be loaded, which makes the Begin/End
        /// tracing wrappers do nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public det_aspx() {
            this.AppRelativeVirtualPath = "~/det.aspx";
            // Only the first instance reads the string resource and wraps the dependency on
            // ~/det.aspx; later instances reuse the cached static values.
            if ((global::ASP.det_aspx.@__initialized == false)) {
                global::ASP.det_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/det.aspx";
                global::ASP.det_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.det_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }

        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Returning false stops the page from auto-wiring handlers by method name, such as
        /// Page_Load.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }

        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.det_aspx @__ctrl) {
            // View state and event validation are both off, so the page renders its output without
            // postback state.
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // The page builds no child controls; all markup comes from __Render__control1 through
            // this delegate.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 3 "/det.aspx"
// Runs before any query, so a user without the permission is redirected before the database is
// touched.
GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

string subdet = Request["subdet"];
// Only letters, digits and underscores may pass into the command name. For example, "users" is
// kept, while "a-b" becomes "" and the command is plain "Web50hw"; a missing value also yields
// "Web50hw", because concatenating null adds nothing.
if (subdet != null && !System.Text.RegularExpressions.Regex.IsMatch(subdet, "^[A-Za-z0-9_]*$")) {
    subdet = "";
}
string strSQL = "Web50hw" + subdet ;
System.Data.DataTable dt = GARTATRO.DB.ExecuteObject(strSQL, true, GARTATRO.DB.NewDBParameter("@assetid", Request["assetid"]));

#line default
#line hidden
            
            #line 9 "/det.aspx"
 // i drives row striping; vc ends up holding the last column of the wide layout's header loop.
 int i,l;
    System.Data.DataColumn vc;

#line default
#line hidden
            @__w.Write("\r\n<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"0\">\r\n");
            
            #line 11 "/det.aspx"
  l = 0;
  // Any value other than "1", including a missing one, selects the wide layout in the else branch.
  if (Request["long"] == "1") {

#line default
#line hidden
            @__w.Write("\r\n  <tr>\r\n    <td>\r\n\t<table border=\"0\" cellpadding=\"1\" cellspacing=\"1\">\r\n\t  ");
            
            #line 16 "/det.aspx"
foreach (System.Data.DataRow r in dt.Rows) {
          l++;
          // Striping restarts for each record, so the first caption/value pair of every record is
          // unstriped.
          i = 1;
          foreach (System.Data.DataColumn c in dt.Columns) {
            // Columns captioned "notscanned" in any letter case are left out; i advances only for
            // pairs that are shown.
            if (c.Caption.ToLowerInvariant() != "notscanned") {

#line default
#line hidden
            @__w.Write("\r\n              <tr ");
            
            #line 20 "/det.aspx"
 // Even counts get class "ne"; with i starting at 1, the 2nd, 4th and later pairs are striped.
 if (i % 2 == 0) {

#line default
#line hidden
            @__w.Write("class=\"ne\"");
            
            #line 20 "/det.aspx"
 } 

#line default
#line hidden
            @__w.Write(">\r\n                <td align=\"right\" class=\"lijntje\"><b>");
            
            #line 21 "/det.aspx"
 @__w.Write(Server.HtmlEncode(c.Caption)); 

#line default
#line hidden
            @__w.Write(":</b>&nbsp;</td>\r\n                <td class=\"lijntje\">");
            
            #line 22 "/det.aspx"
// The cell is looked up by the column's caption and HTML-encoded, so DBNull prints as an empty
// string.
@__w.Write(Server.HtmlEncode(r[c.Caption].ToString())); 

#line default
#line hidden
            @__w.Write("&nbsp;</td>\r\n              </tr>\r\n              ");
            
            #line 24 "/det.aspx"
i++;
            }
          }
        }

#line default
#line hidden
            @__w.Write("\r\n    </table></td>\r\n  </tr>");
            
            #line 27 "/det.aspx"
 } else {

#line default
#line hidden
            @__w.Write("\r\n  <tr>\r\n    <td>");
            
            #line 31 "/det.aspx"
      i = 1;

#line default
#line hidden
            @__w.Write("\r\n    <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\r\n      <tr><td width=\"16\" class=\"sorttable_nosort\">&nbsp;</td>\r\n      ");
            
            #line 34 "/det.aspx"
       // After this loop vc is the last column of the table; the row filter below tests that
       // column's caption.
       vc =null;
         foreach (System.Data.DataColumn c in dt.Columns) {
           vc = c;

#line default
#line hidden
            @__w.Write("\r\n        <td valign=\"middle\" class=\"tblcell\">");
            
            #line 36 "/det.aspx"
// All six spellings of the last-seen, last-scanned and last-changed captions share one header,
// "Date"; the body switch lists the same six captions so that their values get date formatting.
switch (c.Caption.ToLowerInvariant()) {
          case "lastseen":
          case "last scanned":
          case "last changed":
          case "lastchanged":
          case "last seen":
          case "lastscanned":
            @__w.Write("Date");
            break;
          default: 
            @__w.Write(Server.HtmlEncode(c.Caption));
            break;
          }

#line default
#line hidden
            @__w.Write("</td>\r\n\t\t");
            
            #line 46 "/det.aspx"

       }

#line default
#line hidden
            @__w.Write("\r\n        </tr>\t\t\r\n     ");
            
            #line 48 "/det.aspx"
 foreach (System.Data.DataRow r in dt.Rows) {
          // The test uses vc, not a per-cell column, so it either keeps every row or drops every
          // row depending on the last column's caption.
          if (vc.Caption.ToLowerInvariant() != "notscanned") {

#line default
#line hidden
            @__w.Write("\t\r\n              <tr ");
            
            #line 50 "/det.aspx"
 // Here i runs across records rather than columns, so alternate records are striped, starting with
 // the second.
 if (i % 2 == 0) {

#line default
#line hidden
            @__w.Write("class=\"ne\"");
            
            #line 50 "/det.aspx"
 } 

#line default
#line hidden
            @__w.Write(">\r\n\t\t      <td width=\"16\" class=\"lijntje\">\r\n              ");
            
            #line 52 "/det.aspx"

                try
                {
                    // A disabled user gets the userdis icon only when subdet is "users" and the
                    // Disabled cell reads "True"; every other row uses images/{subdet}.gif.
                    if (Request["subdet"].ToLowerInvariant() == "users" && r["Disabled"].ToString() == "True")
                    {

#line default
#line hidden
            @__w.Write("\r\n                   <img src=\"");
            
            #line 57 "/det.aspx"
@__w.Write(GARTATRO.General.PathPrefix()); 

#line default
#line hidden
            @__w.Write("images/userdis.gif\" width=\"16\" height=\"16\" />\r\n\t\t        ");
            
            #line 58 "/det.aspx"

                    }
                    else
                    {

#line default
#line hidden
            @__w.Write("\r\n                    <img src=\"");
            
            #line 61 "/det.aspx"
@__w.Write(GARTATRO.General.PathPrefix()); 

#line default
#line hidden
            @__w.Write("images/");
            
            #line 61 "/det.aspx"
 @__w.Write(Server.HtmlEncode(Request["subdet"])); 

#line default
#line hidden
            @__w.Write(".gif\" />");
            
            #line 61 "/det.aspx"
    
                    }
                }

                catch
                {

#line default
#line hidden
            // Any exception in the test above, such as a table with no Disabled column or a
            // missing subdet that makes ToLowerInvariant throw, falls back to the same generic
            // icon as the else branch.
            @__w.Write("\r\n                <img src=\"");
            
            #line 66 "/det.aspx"
@__w.Write(GARTATRO.General.PathPrefix()); 

#line default
#line hidden
            @__w.Write("images/");
            
            #line 66 "/det.aspx"
 @__w.Write(Server.HtmlEncode(Request["subdet"])); 

#line default
#line hidden
            @__w.Write(".gif\" />\r\n\t\t\t    ");
            
            #line 67 "/det.aspx"

                }

#line default
#line hidden
            @__w.Write("</td>\r\n\t\t    ");
            
            #line 68 "/det.aspx"

            // Unlike the long layout, every column is printed here, "notscanned" included.
            foreach (System.Data.DataColumn c in dt.Columns) {

#line default
#line hidden
            @__w.Write("\t\t  \r\n            <td class=\"lef\">");
            
            #line 70 "/det.aspx"
switch (c.Caption.ToLowerInvariant()) {
              case "lastseen":
              case "last scanned":
              case "lastchanged":
              case "last changed":
              case "lastscanned":
              case "last seen":
                // Non-null date values are cast straight to DateTime and printed in the current user's
                // format. They are not HTML-encoded and get no trailing &nbsp;, unlike other
                // cells.
                if (r[c.Caption] != DBNull.Value) @__w.Write(((DateTime) r[c.Caption]).ToString(GARTATRO.User.Current().DateFormat.ToString()) );
                @__w.Write("\r\n            ");
                break;
              default:
                // Non-date values are HTML-encoded, and &nbsp; keeps empty cells from collapsing.
                @__w.Write(Server.HtmlEncode(r[c.Caption].ToString())); @__w.Write("&nbsp;");
                break;
              }

#line default
#line hidden
            @__w.Write("</td>\r\n\t\t    ");
            
            #line 80 "/det.aspx"
 } 

#line default
#line hidden
            @__w.Write("\r\n            </tr>");
            
            #line 81 "/det.aspx"
i++;
        }
      }

#line default
#line hidden
            @__w.Write("\r\n    </table></td>\r\n  </tr>");
            
            #line 84 "/det.aspx"

  }

#line default
#line hidden
            @__w.Write("\r\n</table>\r\n\r\n\r\n");
        }
        /// <summary>
        /// Type.GetType is called with throwOnError false, so an assembly that cannot be loaded
        /// gives null here instead of an exception.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        /// <summary>
        /// Invokes the static helper with no target object; if the helper was not found, the call
        /// does nothing.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.det_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.det_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.det_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.det_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The string resource pointer must be set before the control tree is built so that the
            // render delegate has it available.
            this.SetStringResourcePointer(global::ASP.det_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.det_aspx.@__fileDependencies);
            // Turns on request validation for the collections that are read later, such as
            // Request["subdet"] in the render method.
            this.Request.ValidateInput();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1502398170;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Defers to the page base class, which runs the page life cycle and ends in the render
            // delegate set above.
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
