/*
 * Renders a widget that lists user domains, each with an expandable tree of the paths found under
 * it. The render method first checks a permission and then queries the domains. For each domain it
 * queries that domain's path rows, parses each CN=/OU=/DC= path into a chain of OU nodes under a
 * per-domain root, and writes the tree through General.GenerateUserOU. jQuery handlers scoped by
 * TabControlID expand and collapse the nested divs on the client. The constructor does one-time
 * static setup of the string resource and file dependencies, which FrameworkInitialize attaches
 * before installing the render delegate.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using GARTATRO;
    
    
    /// <summary>
    /// widgets_userouoverview_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_userouoverview_aspx : global::GARTATRO.BaseControl, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time static setup in the constructor so the string resource and
        /// dependency list are read only for the first instance.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the string resource shared by every instance; FrameworkInitialize points each
        /// instance at it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Resolved once when the type loads; stays null when the tracing helper type cannot be
        /// found, and the tracing wrappers then do nothing.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Wrapped dependency list built once and added to each instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_userouoverview_aspx() {
            // Set before the static setup runs, because ReadStringResource and
            // GetWrappedFileDependencies run on this instance after it is assigned.
            this.AppRelativeVirtualPath = "~/Widgets/UserOUOverview.aspx";
            if ((global::ASP.widgets_userouoverview_aspx.@__initialized == false)) {
                global::ASP.widgets_userouoverview_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/UserOUOverview.aspx";
                // The dependency list names only this page, so it is the only file tracked as a
                // dependency.
                global::ASP.widgets_userouoverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_userouoverview_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds and applies to the current request, so it is
            // set on every construction rather than inside the one-time block.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                // Casts the context profile to DefaultProfile; the cast throws if a different
                // profile type is configured.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global_asax ApplicationInstance {
            get {
                // Exposes the running application object typed as global_asax.
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.widgets_userouoverview_aspx __ctrl) {
            // Sets the response settings before the render delegate is installed. View state and
            // event validation are off because the widget posts nothing back.
            __ctrl.ContentType = "text/html";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // From here on, rendering goes through __Render__control1 instead of a child control
            // tree.
            __ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            
            #line 1 "..\..\Widgets\UserOUOverview.aspx"
            
            // The three cache headers ask browsers and proxies not to reuse the widget output, so
            // each load shows current counts.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            // The permission check runs before any query or markup, so a user without
            // AccessAssetManagement never triggers the domain queries.
            GARTATRO.User.Current().CheckRoleRedirect(Enums.Permission.AccessAssetManagement);


#line default
#line hidden
            
            #line 6 "..\..\Widgets\UserOUOverview.aspx"
      
        // Each returned row must carry "domain" and "Total" columns, which are read further down.
        DataTable dbDT = DB.ExecuteObject("web50getuserdomains", true);
        DataTable moreDT = new DataTable();
        String tcurrentOUs;
        // Working state for the path parser: currentPath walks down from parent (the domain root),
        // ouPath is the node being built, and position is its depth.
        OU currentPath = new OU();
        OU parent = null;
        OU ouPath = null;
        int position, backslash, slash, i;
        String ouString = "";


#line default
#line hidden
            // TabControlID is appended to every element id and selector, so several copies of the
            // widget on one page bind to their own elements only.
            @__w.Write("\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $(document" +
                    ").on(\'click\', \'#userouoverviewwidget");
            
            #line 35 "..\..\Widgets\UserOUOverview.aspx"
      @__w.Write(TabControlID); 
            
            #line default
            #line hidden
            // A data-collapsed value other than '0' means collapsed. Clicking an expander shows or
            // hides only its direct child divs and swaps the expand and collapse images.
            @__w.Write(" .ouexpander\', function () {\r\n            if ($(this).attr(\'data-collapsed\') != \'0\') {\r\n" +
                    "                $(this).attr(\'data-collapsed\', \'0\');\r\n                $(this).parent().find(\'> div\').show();\r\n" +
                    "                $(this).attr(\'src\', \'");
            
            #line 41 "..\..\Widgets\UserOUOverview.aspx"
                         @__w.Write(General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/collapse.gif\');\r\n            }\r\n            else {\r\n" +
                    "                $(this).attr(\'data-collapsed\', \'1\');\r\n                $(this).parent().find(\'> div\').hide();\r\n" +
                    "                $(this).attr(\'src\', \'");
            
            #line 48 "..\..\Widgets\UserOUOverview.aspx"
                         @__w.Write(General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/expand.gif\');\r\n            }\r\n        });\r\n\r\n        $(document).on(\'click\', \'#userouoverviewwidget");
            
            #line 53 "..\..\Widgets\UserOUOverview.aspx"
                                                 @__w.Write(TabControlID); 
            
            #line default
            #line hidden
            // The image in the first table cell toggles the divs in the second cell of the same
            // row. Its state is stored on the parent cell, not on the image.
            @__w.Write(" tr td:nth-child(1) img:first-child\', function () {\r\n" +
                    "            if ($(this).parent().attr(\'data-collapsed\') != \'0\') {\r\n" +
                    "                $(this).parent().attr(\'data-collapsed\', \'0\');\r\n                $(this).attr(\'src\', \'");
            
            #line 56 "..\..\Widgets\UserOUOverview.aspx"
                         @__w.Write(General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/collapse.gif\');\r\n                $(this).parent().parent().find(\'td:nth-child(2) > div\').show();\r\n" +
                    "            }\r\n            else {\r\n                $(this).parent().attr(\'data-collapsed\', \'1\');\r\n" +
                    "                $(this).attr(\'src\', \'");
            
            #line 61 "..\..\Widgets\UserOUOverview.aspx"
                         @__w.Write(General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/expand.gif\');\r\n                $(this).parent().parent().find(\'td:nth-child(2) > div\').hide();\r\n" +
                    "            }\r\n        });\r\n\r\n        $(document).on(\'click\', \'#userouoverviewshow");
            
            #line 66 "..\..\Widgets\UserOUOverview.aspx"
                                            @__w.Write(TabControlID); 
            
            #line default
            #line hidden
            // In the 'Show all' case, the handler clicks every collapsed expander and row image so
            // that the existing toggle handlers open them.
            @__w.Write("\', function (e) {\r\n            e.preventDefault();\r\n            if ($(this).html() == \'Show all\') {\r\n" +
                    "                $(\'#userouoverviewwidget");
            
            #line 68 "..\..\Widgets\UserOUOverview.aspx"
            @__w.Write(TabControlID); 
            
            #line default
            #line hidden
            @__w.Write(" .ouexpander\').each(function () {\r\n                    if ($(this).attr(\'data-collapsed\') != \'0\') $(this).trigger(\'click\');\r\n" +
                    "                });\r\n                $(\'#userouoverviewwidget");
            
            #line 71 "..\..\Widgets\UserOUOverview.aspx"
            @__w.Write(TabControlID); 
            
            #line default
            #line hidden
            @__w.Write(" tr td:nth-child(1) img:first-child\').each(function () {\r\n" +
                    "                    if ($(this).parent().attr(\'data-collapsed\') != \'0\') $(this).trigger(\'click\');\r\n" +
                    "                });\r\n            } else {\r\n                $(\'#userouoverviewwidget");
            
            #line 75 "..\..\Widgets\UserOUOverview.aspx"
            @__w.Write(TabControlID); 
            
            #line default
            #line hidden
            // This branch clicks every expanded node closed, then clips the table to a fixed
            // height.
            @__w.Write(" .ouexpander\').each(function () {\r\n                    if ($(this).attr(\'data-collapsed\') == \'0\') $(this).trigger(\'click\');\r\n" +
                    "                });\r\n                $(\'#userouoverviewwidget");
            
            #line 78 "..\..\Widgets\UserOUOverview.aspx"
            @__w.Write(TabControlID); 
            
            #line default
            #line hidden
            @__w.Write("\').css(\'overflow\', \'hidden\').css(\'height\', \'290px\');\r\n            }\r\n\r\n            return fals" +
                    "e;\r\n        });\r\n\r\n            \r\n    });\r\n</script>\r\n<a href=\"#\" id=\"userouoverviewshow" +
                    "");
            
            #line 85 "..\..\Widgets\UserOUOverview.aspx"
            @__w.Write(TabControlID); 
            
            #line default
            #line hidden
            @__w.Write("\" style=\"float: right; margin-right: 5px;\">Show all</a>\r\n    <table width=\"100%\" bor" +
                    "der=\"0\" cellpadding=\"1\" cellspacing=\"1\" id=\"userouoverviewwidget");
            
            #line 86 "..\..\Widgets\UserOUOverview.aspx"
            @__w.Write(TabControlID); 
            
            #line default
            #line hidden
            @__w.Write("\" style=\"margin-top: 5px;\">\r\n        ");
            
            #line 87 "..\..\Widgets\UserOUOverview.aspx"
 // Each domain row produces one table row. Its path rows come from a second query keyed on the
 // domain string.
 foreach(DataRow z in dbDT.Rows) {
          moreDT.Reset();
          // Each row of this result must provide "domain", "myOU" and "total".
          moreDT = DB.ExecuteObject("web50GetuserOUsbydomain",true,DB.NewDBParameter("@domain",z["domain"].ToString()));
      
#line default
#line hidden
            @__w.Write("\r\n        <tr>\r\n            <td width=\"30\" align=\"left\" valign=\"top\">\r\n          " +
                    "      ");
            
            #line 93 "..\..\Widgets\UserOUOverview.aspx"
   // The expand image appears only when the domain has path rows; otherwise a spacer keeps the
   // domain icon aligned.
   if (moreDT.Rows.Count > 0) { 
            
            #line default
            #line hidden
            @__w.Write("\r\n                    <img height=\"9\" width=\"9\" style=\"padding-top:4px\" src=\"");
            
            #line 94 "..\..\Widgets\UserOUOverview.aspx"
                                            @__w.Write(General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/expand.gif\" align=\"top\"> \r\n                ");
            
            #line 95 "..\..\Widgets\UserOUOverview.aspx"
    } else { 
            
            #line default
            #line hidden
            @__w.Write("\r\n                    <span style=\"margin-left: 6px;\">&nbsp;</span>\r\n                ");
            
            #line 97 "..\..\Widgets\UserOUOverview.aspx"
   } 
            
            #line default
            #line hidden
            @__w.Write("\r\n                <img src=\"");
            
            #line 98 "..\..\Widgets\UserOUOverview.aspx"
                    @__w.Write(General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/domain.gif\" width=\"16\" height=\"16\" />\r\n            </td>\r\n            <td ali" +
                    "gn=\"left\" valign=\"top\">\r\n                <span class=\"bigt\"><a href=\"report.aspx?det" +
                    "=web50findusersbydomain&amp;title=Users in domain ");
            
            #line 100 "..\..\Widgets\UserOUOverview.aspx"
                                                                                                      // The domain is URL-encoded both in the report title
                                                                                                      // and in the @domain parameter, so spaces or
                                                                                                      // ampersands in a domain name cannot break the query
                                                                                                      // string.
                                                                                                      @__w.Write(HttpUtility.UrlEncode(z["domain"].ToString())); 
            
            #line default
            #line hidden
            @__w.Write("&amp;@domain=");
            
            #line 100 "..\..\Widgets\UserOUOverview.aspx"
                                                                                                                                                                        @__w.Write(HttpUtility.UrlEncode(z["domain"].ToString())); 
            
            #line default
            #line hidden
            @__w.Write("\">\r\n                                       ");
            
            #line 101 "..\..\Widgets\UserOUOverview.aspx"
     // An empty domain string is shown as the words "Blank domain", but the link still passes the
     // empty value as @domain.
     if (z["domain"].ToString() == "")  {   
            
            #line default
            #line hidden
            @__w.Write("\r\n                                           Blank domain\r\n                                       ");
            
            #line 103 "..\..\Widgets\UserOUOverview.aspx"
     } else { 
            
            #line default
            #line hidden
            
            #line 103 "..\..\Widgets\UserOUOverview.aspx"
                                                      @__w.Write(HttpUtility.HtmlEncode(General.MakeTextok(z["domain"]))); 
            
            #line default
            #line hidden
            @__w.Write("\r\n                                       ");
            
            #line 104 "..\..\Widgets\UserOUOverview.aspx"
     } 
            
            #line default
            #line hidden
            @__w.Write("\r\n                                   </a><span class=\"lg\">(");
            
            #line 105 "..\..\Widgets\UserOUOverview.aspx"
                                            // The Total cell is HTML-encoded before it is written
                                            // next to the domain link.
                                            @__w.Write(HttpUtility.HtmlEncode(z["Total"])); 
            
            #line default
            #line hidden
            @__w.Write(")</span></span><br />\r\n                ");
            
            #line 106 "..\..\Widgets\UserOUOverview.aspx"
                 if (moreDT.Rows.Count > 0) { 
                    
                    // A fresh root node per domain, named from the first path row. Every parsed
                    // path for this domain hangs below it.
                    parent = new OU();
                    parent.Displayname = moreDT.Rows[0]["domain"].ToString();
        
                    foreach (DataRow row in moreDT.Rows)
                    {
                        // Rows shorter than two characters are skipped first, because the
                        // Substring(0,2) checks on the next line would throw on them.
                        if (row["myOU"].ToString().Length < 2) continue;
                        // Only paths starting with dc, cn or ou, in any case, are parsed; any
                        // other row is skipped.
                        if (row["myOU"].ToString().Substring(0,2).ToLower() != "dc" && row["myOU"].ToString().Substring(0,2).ToLower() != "cn" && row["myOU"].ToString().Substring(0,2).ToLower() != "ou")  continue;
                        Strings.Replace(row["myOU"].ToString(), "\\,", ",");                        
                        if (row["myOU"].ToString() == "") continue;
                        // Every row starts parsing again from the domain root at depth 1.
                        position = 1;
                        currentPath = parent;
                        try
                        {
                            // Keeps only the part before "DC=". For example,
                            // "CN=Ann,OU=Sales,OU=Corp,DC=x" leaves "CN=Ann,OU=Sales,OU=Corp,". If
                            // this extraction throws, the row adds no nodes.
                            tcurrentOUs = Strings.Mid(row["myOU"].ToString(), 0, Strings.InStr(row["myOU"].ToString(), "DC=") - 1);
                        }
                        catch
                        {
                            tcurrentOUs = "";
                        }
                        // Walks the path from right to left, so the component nearest the domain
                        // becomes the first child and each later component nests one level deeper.
                        while (tcurrentOUs != "")
                        {
                            backslash = Strings.InStrRev(tcurrentOUs, "CN=");
                            slash = Strings.InStrRev(tcurrentOUs, "OU=");
                            // Whichever of CN= or OU= occurs last marks the start of the component
                            // peeled off in this pass.
                            if (backslash > slash)
                            {
                                i = backslash;
                            }
                            else
                            {
                                i = slash;
                            }
                            ouPath = new OU();
                            // This branch ends the walk. Only here does the node get the row's
                            // total and full path, so counts live on the deepest node while
                            // ancestors carry only name, level and domain.
                            if (backslash + slash == -1)
                            {
                                
                                ouPath.Displayname = Strings.Mid(tcurrentOUs, i + 3);
                                ouPath.Total = row["total"].ToString();
                                ouPath.Fullpath = row["myOU"].ToString();
                                ouPath.Level = position;
                                ouPath.Domain = row["domain"].ToString();
                                try {
                                    // The node is its own key. When Add throws, the code takes
                                    // that to mean an equal child already exists, then reuses it
                                    // and updates its totals. Rows that share ancestors therefore
                                    // merge into one branch.
                                    currentPath.Children.Add(ouPath, ouPath);
                                    currentPath = ouPath;
                                } catch {
                                    currentPath = (OU) currentPath.Children[ouPath];
                                    currentPath.Total = row["total"].ToString();
                                    currentPath.Fullpath = row["myOU"].ToString();
                                }
                                tcurrentOUs = "";
                            }
                            else
                            {

                                // The display name is everything after the marker's three
                                // characters. With "OU=Corp," at i, the name is "Corp,".
                                ouPath.Displayname = Strings.Mid(tcurrentOUs, i + 3);
                                ouPath.Level = position;
                                ouPath.Domain = row["domain"].ToString();
                                try {
                                    currentPath.Children.Add(ouPath, ouPath);
                                    currentPath = ouPath;
                                } catch {
                                    // Reuses the existing intermediate node, so a second row under
                                    // OU=Corp descends into the same branch without duplicating
                                    // it.
                                    currentPath = (OU) currentPath.Children[ouPath];
                                }
                                // Cuts the string just before the component that was consumed. For
                                // example, "CN=Ann,OU=Sales,OU=Corp," becomes "CN=Ann,OU=Sales,"
                                // for the next pass.
                                tcurrentOUs = Strings.Left(tcurrentOUs, i - 1);
                            }
                            // position counts the depth. The first node under the root gets Level
                            // 1, and its child gets Level 2.
                            position += 1;
                        }
                    }
                } if (parent != null)
                    {
                        ouString = "";
                        // General.GenerateUserOU appends the HTML for the whole tree to ouString;
                        // it starts empty for every domain.
                        General.GenerateUserOU(parent, ref ouString);
                        // Finds the last "images/ar1.gif" in the markup. Only that last occurrence
                        // is changed to "images/ar3.gif"; all earlier ones are left as they are.
                        i = Strings.InStrRev(ouString, "images/ar1.gif");
                        if (i != -1)
                        {
                            String tmp;
                            // Splits at the match: tmp keeps the text before it, and ReplaceFirst
                            // on the tail then hits exactly the last occurrence.
                            tmp = Strings.Mid(ouString, 0, i);
                            ouString = Strings.Mid(ouString, i);
                            ouString = tmp + (Strings.ReplaceFirst(ouString, "images/ar1.gif", "images/ar3.gif"));
                        }
                        Response.Write(ouString);
                        
                    }
                    // Resets the per-domain state so the next domain cannot render the previous
                    // domain's tree.
                    parent = null;
                    ouString = ""; 
            
            #line default
            #line hidden
            @__w.Write("\r\n                <br />\r\n            </td>\r\n            ");
            
            #line 200 "..\..\Widgets\UserOUOverview.aspx"
}
        
            
            #line default
            #line hidden
            @__w.Write("\r\n        </tr>\r\n            </table>\r\n</div>\r\n");
            
            #line 205 "..\..\Widgets\UserOUOverview.aspx"
 // Drops the reference to the last per-domain result set once rendering is done.
 moreDT = null; 

#line default
#line hidden
        }
        
        /// <summary>
        /// Looks the helper type up by its assembly-qualified name with throwOnError false. It
        /// returns null instead of throwing when that assembly is absent, and GetMethod then picks
        /// the static method by name.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string @helperName) {
            global::System.Type @t = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsof" +
                    "t.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, Pu" +
                    "blicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((@t != null)) {
                return @t.GetMethod(@helperName);
            }
            return null;
        }
        
        private void @__PageInspector_BeginRenderTracing(object[] @parameters) {
            if ((global::ASP.widgets_userouoverview_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                // Invokes the static helper with a null target; the parameter array is passed
                // through unchanged.
                global::ASP.widgets_userouoverview_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, @parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(object[] @parameters) {
            if ((global::ASP.widgets_userouoverview_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.widgets_userouoverview_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, @parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The order matters. The base setup runs first, then the string resource must be
            // attached before the control tree is built, because rendering reads from that
            // resource.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.widgets_userouoverview_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_userouoverview_aspx.@__fileDependencies);
            // Turns on request validation for this request's input collections before any page
            // code reads them.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant, so every instance of this page reports the same type hash.
            return -1853409207;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Request handling is left entirely to the base class; this override adds nothing.
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
