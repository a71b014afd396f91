/*
 * Renders an HTML widget that lists each domain row returned by web50getuserdomains with its user
 * total and, under it, a collapsible tree built from the directory paths that
 * web50GetuserOUsbydomain returns for that domain. The constructor loads the shared string
 * resource and file dependencies once into static fields, and FrameworkInitialize then makes
 * __Render__control1 the render method, which does the real work. That method sets no-cache
 * headers and checks a permission, writes a jQuery script whose click handlers flip data-collapsed
 * flags and swap expand and collapse images, and then writes a row per domain. For each domain it
 * parses the path rows into nested GARTATRO.OU objects, passes the root to
 * GARTATRO.General.GenerateUserOU, and writes the markup that comes back.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Data;
using System;
    using System.Data.SqlClient;
    using Ralvorix;
using System;
    using System.Data;
    using System.Data.SqlClient;
    using Ralvorix;
using System;
    using System.Data;
    using Ralvorix;
using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Security.Cryptography;
    using Ralvorix;
    
    
    /// <summary>
    /// Page class for ~/Widgets/UserOUOverview.aspx; it implements IReadOnlySessionState, so
    /// session state is available to it for reading.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_userouoverview_aspx : global::GARTATRO.BaseControl, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true only after both static fields below have been filled, so later instances
        /// skip the one-time setup in the constructor.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// String resource read once and shared by every instance; FrameworkInitialize points the
        /// page at it before WriteUTF8ResourceString reads from it during rendering.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list built once from the page's own path and attached to each
        /// instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_userouoverview_aspx() {
            // Set on every instance, before the static setup, because ReadStringResource and
            // GetWrappedFileDependencies run against this page.
            this.AppRelativeVirtualPath = "~/Widgets/UserOUOverview.aspx";
            if ((global::ASP.widgets_userouoverview_aspx.@__initialized == false)) {
                global::ASP.widgets_userouoverview_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/UserOUOverview.aspx";
                global::ASP.widgets_userouoverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_userouoverview_aspx.@__initialized = true;
            }
            // Runs on every construction, not only the first, so each request gets this script
            // timeout.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Typed view of Context.Profile; the cast only succeeds if the profile really is a
        /// DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Typed view of Context.ApplicationInstance as the application's global_asax class.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.widgets_userouoverview_aspx @__ctrl) {
            // View state and event validation are turned off because the page is rendered as a
            // single block of output and has no postback controls.
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // Rendering goes through __Render__control1 instead of a tree of child controls, so
            // all output comes from that method.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole widget. Locals declared at the top are reused across the domain loop,
        /// so the order of resets inside the loop matters for what each domain prints.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            
            #line 11 "/Widgets/UserOUOverview.aspx"
 
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
	// Runs before any database query, so the permission check comes before any domain data is read
	// or written.
	GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
    // One row per domain, read for its domain and Total columns; the empty parameter array means
    // the procedure gets no arguments.
    DataTable dt = GARTATRO.DB.ExecuteObject("web50getuserdomains", true, new System.Data.IDbDataParameter[0]);
    DataTable dtt = new DataTable();
    string myclass = "";
    GARTATRO.OU ou = null;
    // This first OU is overwritten at the start of each path row, where oux is reset to the root.
    GARTATRO.OU oux = new GARTATRO.OU();
    GARTATRO.OU ux = null;
    string out0 = "";
    int place = 0;
    
#line default
#line hidden
            
            #line 27 "/Widgets/UserOUOverview.aspx"
// Handlers are bound on document and scoped by an id ending in TabControlID, so several instances
// of the widget on one page each react only to their own table.
__w.Write("\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $(document).on(\'click\', \'#" +
                    "userouoverviewwidget");
            
            #line default
            #line hidden
            
            #line 31 "/Widgets/UserOUOverview.aspx"
__w.Write(TabControlID);
            
            #line default
            #line hidden
            
            #line 31 "/Widgets/UserOUOverview.aspx"
                                  
            
            #line default
            #line hidden
            
            #line 33 "/Widgets/UserOUOverview.aspx"
// data-collapsed of '0' marks an expanded node: any other value sets it to '0', shows the direct
// child divs and switches to collapse.gif, while '0' sets it to '1', hides them and switches to
// expand.gif.
__w.Write(" .ouexpander\', function () {\r\n            if ($(this).attr(\'data-collapsed\') != \'0\') {" +
                    "\r\n                $(this).attr(\'data-collapsed\', \'0\');\r\n                $(" +
                    "this).parent().find(\'> div\').show();\r\n                $(this).attr(\'src\', \'");
            
            #line default
            #line hidden
            
            #line 36 "/Widgets/UserOUOverview.aspx"
// PathPrefix is written in front of each image path, so the image URLs are built from that prefix.
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 36 "/Widgets/UserOUOverview.aspx"
                            
            
            #line default
            #line hidden
            
            #line 36 "/Widgets/UserOUOverview.aspx"
__w.Write("images/collapse.gif\');\r\n            }\r\n            else {\r\n                $(thi" +
                    "s).attr(\'data-collapsed\', \'1\');\r\n                $(this).parent().find(\'> div" +
                    "\').hide();\r\n                $(this).attr(\'src\', \'");
            
            #line default
            #line hidden
            
            #line 39 "/Widgets/UserOUOverview.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 39 "/Widgets/UserOUOverview.aspx"
                            
            
            #line default
            #line hidden
            
            #line 39 "/Widgets/UserOUOverview.aspx"
__w.Write("images/expand.gif\');\r\n            }\r\n        });\r\n\r\n        $(document).on(\'click\'" +
                    ", \'#userouoverviewwidget");
            
            #line default
            #line hidden
            
            #line 43 "/Widgets/UserOUOverview.aspx"
__w.Write(TabControlID);
            
            #line default
            #line hidden
            
            #line 43 "/Widgets/UserOUOverview.aspx"
                                  
            
            #line default
            #line hidden
            
            #line 45 "/Widgets/UserOUOverview.aspx"
// Second handler for the first image in a row's first cell: it uses the same '0'/'1' flag on the
// image's parent and shows or hides the divs in the row's second cell.
__w.Write(" tr td:nth-child(1) img:first-child\', function () {\r\n            if ($(this).pare" +
                    "nt().attr(\'data-collapsed\') != \'0\') {\r\n                $(this).parent()" +
                    ".attr(\'data-collapsed\', \'0\');\r\n                $(this).attr(\'src\', \'");
            
            #line default
            #line hidden
            
            #line 48 "/Widgets/UserOUOverview.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 48 "/Widgets/UserOUOverview.aspx"
                            
            
            #line default
            #line hidden
            
            #line 48 "/Widgets/UserOUOverview.aspx"
__w.Write("images/collapse.gif\');\r\n                $(this).parent().parent().find(\'td:nth-child" +
                    "(2) > div\').show();\r\n            }\r\n            else {\r\n                $(" +
                    "this).parent().attr(\'data-collapsed\', \'1\');\r\n                $(this).attr(\'" +
                    "src\', \'");
            
            #line default
            #line hidden
            
            #line 51 "/Widgets/UserOUOverview.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 51 "/Widgets/UserOUOverview.aspx"
                            
            
            #line default
            #line hidden
            
            #line 51 "/Widgets/UserOUOverview.aspx"
__w.Write("images/expand.gif\');\r\n                $(this).parent().parent().find(\'td:nth-child(2" +
                    ") > div\').hide();\r\n            }\r\n        });\r\n\r\n        $(document).on(\'c" +
                    "lick\', \'#userouoverviewshow");
            
            #line default
            #line hidden
            
            #line 56 "/Widgets/UserOUOverview.aspx"
__w.Write(TabControlID);
            
            #line default
            #line hidden
            
            #line 56 "/Widgets/UserOUOverview.aspx"
                                      
            
            #line default
            #line hidden
            
            #line 58 "/Widgets/UserOUOverview.aspx"
// preventDefault stops the link from navigating; when the link text is 'Show all', every expander
// not yet at '0' is clicked, which expands it through the handler above.
__w.Write("\', function (e) {\r\n            e.preventDefault();\r\n            if ($(this).html() == \'Sh" +
                    "ow all\') {\r\n                $(\'#userouoverviewwidget");
            
            #line default
            #line hidden
            
            #line 61 "/Widgets/UserOUOverview.aspx"
__w.Write(TabControlID);
            
            #line default
            #line hidden
            
            #line 61 "/Widgets/UserOUOverview.aspx"
                                      
            
            #line default
            #line hidden
            
            #line 63 "/Widgets/UserOUOverview.aspx"
__w.Write(" .ouexpander\').each(function () {\r\n                    if ($(this).attr(\'data-collap" +
                    "sed\') != \'0\') $(this).trigger(\'click\');\r\n                });\r\n              " +
                    "  $(\'#userouoverviewwidget");
            
            #line default
            #line hidden
            
            #line 66 "/Widgets/UserOUOverview.aspx"
__w.Write(TabControlID);
            
            #line default
            #line hidden
            
            #line 66 "/Widgets/UserOUOverview.aspx"
                                      
            
            #line default
            #line hidden
            
// Writes a stored block of script text from the shared resource, given by its offset and length.
this.WriteUTF8ResourceString(__w, 21684, 296, true);
            
            #line default
            #line hidden
            
            #line 77 "/Widgets/UserOUOverview.aspx"
__w.Write(TabControlID);
            
            #line default
            #line hidden
            
            #line 77 "/Widgets/UserOUOverview.aspx"
                                      
            
            #line default
            #line hidden
            
            #line 79 "/Widgets/UserOUOverview.aspx"
// The reverse pass: every expander already at '0' is clicked, which collapses it.
__w.Write(" .ouexpander\').each(function () {\r\n                    if ($(this).attr(\'data-collap" +
                    "sed\') == \'0\') $(this).trigger(\'click\');\r\n                });\r\n              " +
                    "  $(\'#userouoverviewwidget");
            
            #line default
            #line hidden
            
            #line 82 "/Widgets/UserOUOverview.aspx"
__w.Write(TabControlID);
            
            #line default
            #line hidden
            
            #line 82 "/Widgets/UserOUOverview.aspx"
                                      
            
            #line default
            #line hidden
            
// Writes another stored block from the shared resource by offset and length.
this.WriteUTF8ResourceString(__w, 21980, 340, true);
            
            #line default
            #line hidden
            
            #line 94 "/Widgets/UserOUOverview.aspx"
__w.Write(TabControlID);
            
            #line default
            #line hidden
            
            #line 94 "/Widgets/UserOUOverview.aspx"
                        
            
            #line default
            #line hidden
            
            #line 94 "/Widgets/UserOUOverview.aspx"
// The link starts with the text 'Show all', which is the text the click handler tests; the table
// id uses the same TabControlID suffix as the script's selectors.
__w.Write("\" style=\"float: right; margin-right: 5px;\">Show all</a>\r\n    <table width=\"100%\" " +
                    "border=\"0\" cellpadding=\"1\" cellspacing=\"1\" id=\"userouoverviewwidget");
            
            #line default
            #line hidden
            
            #line 96 "/Widgets/UserOUOverview.aspx"
__w.Write(TabControlID);
            
            #line default
            #line hidden
            
            #line 96 "/Widgets/UserOUOverview.aspx"
                        
            
            #line default
            #line hidden
            
            #line 96 "/Widgets/UserOUOverview.aspx"
__w.Write("\" style=\"margin-top: 5px;\">\r\n        ");
            
            #line default
            #line hidden
            
            #line 97 "/Widgets/UserOUOverview.aspx"
 // One extra query per domain row, fetching the path rows for that domain by its name.
 foreach (DataRow dr in dt.Rows) {
                dtt.Reset();
                dtt = GARTATRO.DB.ExecuteObject("web50GetuserOUsbydomain", true,
                                               new System.Data.IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@domain", dr["domain"].ToString()) });
            
            #line default
            #line hidden
            
            #line 97 "/Widgets/UserOUOverview.aspx"
                                                                                                            
            
            #line default
            #line hidden
            
            #line 100 "/Widgets/UserOUOverview.aspx"
// Each domain gets its own row with a narrow icon cell and a content cell.
__w.Write("\r\n        <tr>\r\n            <td width=\"30\" align=\"left\" valign=\"top\">\r\n                ");
            
            #line default
            #line hidden
            
            #line 102 "/Widgets/UserOUOverview.aspx"
 // The expand image only appears when the domain has path rows; otherwise a spacer span keeps the
 // domain icon lined up.
 if (dtt.Rows.Count > 0) {
            
            #line default
            #line hidden
            
            #line 102 "/Widgets/UserOUOverview.aspx"
                                 
            
            #line default
            #line hidden
            
            #line 104 "/Widgets/UserOUOverview.aspx"
__w.Write("\r\n                    <img height=\"9\" width=\"9\" style=\"padding-top:4px\" src=\"");
            
            #line default
            #line hidden
            
            #line 105 "/Widgets/UserOUOverview.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 105 "/Widgets/UserOUOverview.aspx"
                                             
            
            #line default
            #line hidden
            
            #line 105 "/Widgets/UserOUOverview.aspx"
__w.Write("images/expand.gif\" align=\"top\"> \r\n                ");
            
            #line default
            #line hidden
            
            #line 106 "/Widgets/UserOUOverview.aspx"
} else { 
            
            #line default
            #line hidden
            
            #line 106 "/Widgets/UserOUOverview.aspx"
                                 
            
            #line default
            #line hidden
            
            #line 108 "/Widgets/UserOUOverview.aspx"
__w.Write("\r\n                    <span style=\"margin-left: 6px;\">&nbsp;</span>\r\n                ");
            
            #line default
            #line hidden
            
            #line 109 "/Widgets/UserOUOverview.aspx"
} 
            
            #line default
            #line hidden
            
            #line 109 "/Widgets/UserOUOverview.aspx"
                 
            
            #line default
            #line hidden
            
            #line 111 "/Widgets/UserOUOverview.aspx"
__w.Write("\r\n                <img src=\"");
            
            #line default
            #line hidden
            
            #line 112 "/Widgets/UserOUOverview.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 112 "/Widgets/UserOUOverview.aspx"
                                 
            
            #line default
            #line hidden
            
            #line 112 "/Widgets/UserOUOverview.aspx"
// Links to report.aspx with a fixed det value, and the domain appears twice in the query string,
// once in the title and once as @domain; &amp; is the HTML-escaped separator.
__w.Write("images/domain.gif\" width=\"16\" height=\"16\" />\r\n            </td>\r\n            <td ali" +
                    "gn=\"left\" valign=\"top\">\r\n                <span class=\"bigt\"><a href=\"report.as" +
                    "px?det=web50findusersbydomain&amp;title=Users in domain ");
            
            #line default
            #line hidden
            
            #line 114 "/Widgets/UserOUOverview.aspx"
// URL-encoded because the domain is placed inside an href query string.
__w.Write(System.Web.HttpUtility.UrlEncode(dr["domain"].ToString()));
            
            #line default
            #line hidden
            
            #line 114 "/Widgets/UserOUOverview.aspx"
                                                                                       
            
            #line default
            #line hidden
            
            #line 114 "/Widgets/UserOUOverview.aspx"
__w.Write("&amp;@domain=");
            
            #line default
            #line hidden
            
            #line 114 "/Widgets/UserOUOverview.aspx"
                                                                                                                                     
            
            #line default
            #line hidden
            
            #line 114 "/Widgets/UserOUOverview.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(dr["domain"].ToString()));
            
            #line default
            #line hidden
            
            #line 114 "/Widgets/UserOUOverview.aspx"
                                                                                                                                                                                   
            
            #line default
            #line hidden
            
            #line 114 "/Widgets/UserOUOverview.aspx"
__w.Write("\">\r\n                                       ");
            
            #line default
            #line hidden
            
            #line 115 "/Widgets/UserOUOverview.aspx"
 // An empty domain name gets a visible label, since an empty link text would render nothing to
 // click.
 if (dr["domain"].ToString() == "") {
            
            #line default
            #line hidden
            
            #line 115 "/Widgets/UserOUOverview.aspx"
                                            
            
            #line default
            #line hidden
            
            #line 117 "/Widgets/UserOUOverview.aspx"
__w.Write("\r\n                                           Blank domain\r\n                            " +
                    "           ");
            
            #line default
            #line hidden
            
            #line 120 "/Widgets/UserOUOverview.aspx"
} else { 
            
            #line default
            #line hidden
            
            #line 120 "/Widgets/UserOUOverview.aspx"
                                           
            
            #line default
            #line hidden
            
            #line 122 "/Widgets/UserOUOverview.aspx"
// Domain text is passed through MakeTextok and then HTML-encoded before it is written into the
// link.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.MakeTextok(dr["domain"])));
            
            #line default
            #line hidden
            
            #line 122 "/Widgets/UserOUOverview.aspx"
                                                                                
            
            #line default
            #line hidden
            
            #line 122 "/Widgets/UserOUOverview.aspx"
__w.Write("\r\n                                       ");
            
            #line default
            #line hidden
            
            #line 123 "/Widgets/UserOUOverview.aspx"
} 
            
            #line default
            #line hidden
            
            #line 123 "/Widgets/UserOUOverview.aspx"
                                             
            
            #line default
            #line hidden
            
            #line 125 "/Widgets/UserOUOverview.aspx"
__w.Write("\r\n                                   </a><span class=\"lg\">(");
            
            #line default
            #line hidden
            
            #line 126 "/Widgets/UserOUOverview.aspx"
// The domain's Total column from the first query, HTML-encoded and shown in parentheses.
__w.Write(System.Web.HttpUtility.HtmlEncode(dr["Total"]));
            
            #line default
            #line hidden
            
            #line 126 "/Widgets/UserOUOverview.aspx"
                                                       
            
            #line default
            #line hidden
            
            #line 126 "/Widgets/UserOUOverview.aspx"
__w.Write(")</span></span><br />\r\n                ");
            
            #line default
            #line hidden
            
            #line 127 "/Widgets/UserOUOverview.aspx"
 // The tree root is created only for domains with path rows; its display name comes from the
 // domain column of the first path row.
 if (dtt.Rows.Count > 0) {
                    ou = new GARTATRO.OU();
                    ou.Displayname = dtt.Rows[0]["domain"].ToString();
                    foreach (DataRow dro in dtt.Rows) {
                        string myou = dro["myOU"].ToString();
                        // Rows shorter than two characters give an empty prefix; for example
                        // "OU=Sales..." gives "ou" and is parsed, while "x" gives "" and the row
                        // is skipped.
                        string hh = myou.Length >= 2 ? myou.Substring(0, 2).ToLower() : "";
                        // Only paths starting with dc, cn or ou in any letter case are parsed;
                        // other rows add nothing to the tree.
                        if (hh == "dc" || hh == "cn" || hh == "ou") {
                            string fdfgd = GARTATRO.Strings.Replace(dro["myOU"].ToString(), "\\,", ",");
                            if (dro["myOU"].ToString() != "") {
                                // Level numbering restarts at 1 for each path row, so the first
                                // segment taken from the right gets level 1.
                                int count = 1;
                                // Each path row is inserted starting again from the root, so rows
                                // that share parents meet in the same branches.
                                oux = ou;
                                try {
                                    // myclass keeps the part of the path ahead of the DC= marker;
                                    // if the helper calls throw, myclass is empty and the while
                                    // loop below does not run for this row.
                                    myclass = GARTATRO.Strings.Mid(dro["myOU"].ToString(), 0, GARTATRO.Strings.InStr(dro["myOU"].ToString(), "DC=") - 1);
                                } catch {
                                    myclass = "";
                                }
        
                                place = 0;
                                int placecn;
                                int placeou;
                                // Each pass removes one segment from the right of myclass and goes
                                // one level deeper, until myclass is empty.
                                while (myclass != "") {
                                    placecn = GARTATRO.Strings.InStrRev(myclass, "CN=");
                                    placeou = GARTATRO.Strings.InStrRev(myclass, "OU=");
                                    // The later of the two markers wins, so the rightmost segment
                                    // is handled first; for example placecn 0 and placeou 8 give
                                    // place 8, and the name is read from position 11, just past
                                    // the three-character marker.
                                    if (placecn > placeou) {
                                        place = placecn;
                                    } else {
                                        place = placeou;
                                    }
        
                                    ux = new GARTATRO.OU();
                                    // When the two positions add up to -1 (for example placecn -1
                                    // and placeou 0, which gives place 0 and a name read from
                                    // position 3), this node alone receives the row's total and
                                    // full path, and clearing myclass ends the loop.
                                    if (placecn + placeou == -1) {
                                        ux.Displayname = GARTATRO.Strings.Mid(myclass, place + 3);
                                        ux.Total = dro["total"].ToString();
                                        ux.Fullpath = dro["myOU"].ToString();
                                        ux.Level = count;
                                        ux.Domain = dro["domain"].ToString();
                                        try {
                                            // The node is used as both key and value; if Add
                                            // throws, the catch continues under the entry that
                                            // Children returns for ux and updates that entry's
                                            // total and full path in place of adding a second
                                            // node.
                                            oux.Children.Add(ux, ux);
                                            oux = ux;
                                        } catch {
                                            oux = (GARTATRO.OU)oux.Children[ux];
                                            oux.Total = dro["total"].ToString();
                                            oux.Fullpath = dro["myOU"].ToString();
                                        }
                                        myclass = "";
                                    } else {
                                        ux.Displayname = GARTATRO.Strings.Mid(myclass, place + 3);
                                        ux.Level = count;
                                        ux.Domain = dro["domain"].ToString();
                                        try {
                                            // Same insert-or-reuse step for segments that are not
                                            // the last, except that total and full path are not
                                            // set here.
                                            oux.Children.Add(ux, ux);
                                            oux = ux;
                                        } catch {
                                            oux = (GARTATRO.OU)oux.Children[ux];
                                        }
                                        // Keeps only the text to the left of the marker just
                                        // handled, so the next pass works on the segment that sits
                                        // one level deeper.
                                        myclass = GARTATRO.Strings.Left(myclass, place - 1);
                                    }
        
                                    // Advances the level so each deeper segment gets a number one
                                    // higher than its parent.
                                    count = count + 1;
                                }
                            }
                        }
                    }
                }
        
                // ou is only non-null for domains with path rows, so domains without them print no
                // tree.
                if (!(ou == null)) {
                    out0 = "";
                    // out0 is cleared first because GenerateUserOU receives it by ref and fills it
                    // from the root of the tree.
                    GARTATRO.General.GenerateUserOU(ou, ref out0);
                    // Swaps only the last "images/ar1.gif" for "images/ar3.gif": with matches at
                    // 40 and 200, place is 200, firste holds the text before 200, and ReplaceFirst
                    // on the rest changes just the match at 200.
                    place = GARTATRO.Strings.InStrRev(out0, "images/ar1.gif");
                    if (place != -1) {
                        string firste;
                        firste = GARTATRO.Strings.Mid(out0, 0, place);
                        out0 = GARTATRO.Strings.Mid(out0, place);
                        out0 = firste + GARTATRO.Strings.ReplaceFirst(out0, "images/ar1.gif", "images/ar3.gif");
                    }
        
                    // The tree markup goes to the response at this point in the domain's content
                    // cell.
                    Response.Write(out0);
                }
        
                // Needed because ou is only assigned when a domain has path rows; without this
                // reset, the next domain with none would print this domain's tree again at the
                // check above.
                ou = null;
                out0 = "";
            
            #line default
            #line hidden
            
            #line 238 "/Widgets/UserOUOverview.aspx"
// Closes the content cell for the current domain before the loop moves to the next row.
__w.Write("\r\n                <br />\r\n            </td>\r\n            ");
            
            #line default
            #line hidden
            
            #line 241 "/Widgets/UserOUOverview.aspx"
 }
            
            #line default
            #line hidden
            
            #line 241 "/Widgets/UserOUOverview.aspx"
                 
            
            #line default
            #line hidden
            
            #line 247 "/Widgets/UserOUOverview.aspx"
// Runs once after the loop and finishes the table markup.
__w.Write("\r\n        </tr>\r\n            </table>\r\n</div>\r\n");
            
            #line default
            #line hidden
            
            #line 251 "/Widgets/UserOUOverview.aspx"
// Drops the last per-domain table once rendering is done.
dtt = null;    
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The order matters: the string resource pointer must be set before rendering calls
            // WriteUTF8ResourceString, and the control tree installs the render method.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            // Turns on ASP.NET request validation, so the request's form, query string and cookie
            // values are checked when they are read.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value for this page type.
            return -1853409207;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Hands the request to the base page pipeline, which builds the page and renders it
            // through the render method set earlier.
            base.ProcessRequest(context);
        }
    }
}
