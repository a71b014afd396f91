/*
 * Writes the head section of the Tickets page as text to the supplied HtmlTextWriter: the title,
 * favicon, scripts and stylesheets, a style block, global JavaScript variables, and a
 * document-ready handler. The output depends on the current user's roles and settings, the master
 * page's hdlook entry "customheader", application state, request data and the page's startfilter,
 * customfilter, filtertabid, showpriority and showncustomfields members. Each piece of text is
 * written between a __PageInspector_BeginRenderTracing and __PageInspector_EndRenderTracing call,
 * so the writes and the tracing spans follow the same order. Long fixed script passages come from
 * WriteUTF8ResourceString, and the dynamic values are placed between them.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// helpdesk_tickets_aspx
    /// </summary>
    public partial class helpdesk_tickets_aspx : global::helpdesk_Tickets, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Emits everything in one pass, top to bottom, with no early return. The script text only
        /// makes sense when the pieces arrive in this exact order, because many writes open a
        /// quoted JavaScript literal that the next write closes. A value that throws, such as a
        /// missing "page" entry read with ToString, stops the output partway through a script
        /// block.
        /// </summary>
        private void @__RenderContent3(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control @parameterContainer) {
            // Each tracing call gets the page path, a start position, a length and a flag. The
            // spans are contiguous: 443 plus 13 gives 456, the start of the next span. The flag is
            // true around fixed markup and false around code expressions and control flow.
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 443, 13, true });
            __w.Write("\r\n    <title>");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 456, 23, false });
            // The value returned by GARTATRO.Tr.Do for "Tickets" becomes the initial title text.
            // The ready handler later replaces document.title with the text of the selected tab.
            __w.Write(GARTATRO.Tr.Do("Tickets"));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 479, 46, true });
            __w.Write("</title>\r\n    <link rel=\"shortcut icon\" href=\"");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 525, 44, false });
            // ResolveUrl maps the "~/" application-relative path to a path under the current
            // application. The later asset URLs are instead built by concatenating PathPrefix with
            // a relative path.
            __w.Write(ResolveUrl("~/images/layers-stack.png"));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 569, 63, true });
            __w.Write("\" type=\"image/png\" />\r\n    <script type=\"text/javascript\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 632, 25, false });
            // "js/..." follows PathPrefix directly, so the prefix has to end where a relative path
            // can be appended. Otherwise every script and stylesheet URL built this way breaks.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 657, 87, true });
            __w.Write("js/jquery.multi-select.js\"></script>\r\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 744, 25, false });
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 769, 66, true });
            __w.Write("css/multi-select.css\" />\r\n    <script type=\"text/javascript\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 835, 25, false });
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 860, 86, true });
            __w.Write("js/jquery.highlight-5.js\"></script>\r\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 946, 25, false });
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 971, 16, true });
            // The web version string is appended as the query of the stylesheet URL, so the URL
            // changes whenever that version changes.
            __w.Write("css/Tickets.css?");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 987, 29, false });
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1016, 37, true });
            __w.Write("\" />\r\n    <style type=\"text/css\">\r\n\t\t");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1053, 128, false });
            // The taller layout is used when the user has WebsiteAccess or the master page's
            // customheader value parses as true. Because || short-circuits, Boolean.Parse runs
            // only for users without WebsiteAccess. For them, any value other than true or false
            // (case-insensitive, surrounding whitespace allowed) throws a FormatException.
            if(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess) || System.Boolean.Parse(((global::helpdesk_helpdesk)Master).hdlook["customheader"].ToString()))
            {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1181, 182, true });
                // Sets the left menu's top and the content's top margin to the same 135px, so both
                // begin below the taller header.
                __w.Write("\r\n            #hdMenuLeft\r\n            {\r\n                top : 135px;\r\n            }\r\n        \r\n            #hdcontent {\r\n                margin-top: 135px;\r\n            }\r\n        ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                // This span is opened inside the branch and closed by the End call after the
                // if/else. Either branch therefore leaves exactly one span open at that point.
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1363, 22, false });
            }
            else
            {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1385, 182, true });
                // The 102px offset is 33px smaller than the other branch. The two blocks differ
                // only in these numbers.
                __w.Write("\r\n            #hdMenuLeft\r\n            {\r\n                top : 102px;\r\n            }\r\n        \r\n            #hdcontent {\r\n                margin-top: 102px;\r\n            }\r\n        ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1567, 5, false });
            }
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1572, 80, true });
            // Starts a script block that declares globals before Tickets.js.aspx is loaded, so
            // that script can read them.
            __w.Write("\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var filtertabid = \'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1652, 18, false });
            // Convert.ToString yields an empty string for a null filtertabid.
            // JavaScriptStringEncode escapes quotes and backslashes so the value stays inside the
            // single-quoted literal.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(filtertabid)));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1670, 29, true });
            __w.Write("\';\r\n        var HIGHLIGHT = \'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1699, 28, false });
            // HIGHLIGHT is always written as the string '0' here.
            __w.Write("0");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1727, 32, true });
            __w.Write("\';\r\n        var showpriority = \'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1759, 31, false });
            // The boolean showpriority becomes the string '1' or '0', not a JavaScript boolean.
            __w.Write(showpriority ? "1" : "0");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1790, 28, true });
            __w.Write("\';\r\n        var cagentid = \'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1818, 32, false });
            // AgentID is written inside the quotes without JavaScript encoding.
            __w.Write(GARTATRO.User.Current().AgentID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1850, 59, true });
            __w.Write("\';\r\n    </script>\r\n    <script type=\"text/javascript\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1909, 25, false });
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1934, 24, true });
            // The script URL carries the user's language, permission flags, date format,
            // language-update marker and web version as query parameters, so the server-rendered
            // script can differ per user.
            __w.Write("js/Tickets.js.aspx?lang=");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1958, 29, false });
            __w.Write((object)GARTATRO.User.Current().Lang);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1987, 4, true });
            __w.Write("&aa=");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 1991, 79, false });
            // Each permission flag is written as "1" or "0". For example, a user with AssignToSelf
            // but not AlterStates gets assignself=1 and otheragentstates=0.
            __w.Write(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess) ? "1" : "0");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2070, 7, true });
            __w.Write("&agent=");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2077, 46, false });
            __w.Write(GARTATRO.User.Current().IsAgent() ? "1" : "0");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2123, 12, true });
            __w.Write("&assignself=");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2135, 70, false });
            __w.Write(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AssignToSelf) ? "1" : "0");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2205, 18, true });
            __w.Write("&otheragentstates=");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2223, 80, false });
            __w.Write(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterStates) ? "1" : "0");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2303, 11, true });
            __w.Write("&editonfig=");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2314, 75, false });
            __w.Write(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets) ? "1" : "0");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2389, 3, true });
            __w.Write("&dt");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2392, 62, false });
            // DateFormatTime is URL-encoded because format strings can contain characters such as
            // spaces or slashes.
            __w.Write(System.Web.HttpUtility.UrlEncode(GARTATRO.User.Current().DateFormatTime));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2454, 12, true });
            __w.Write("&langupdate=");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2466, 47, false });
            // Application["LanguageUpdate"] must be set before this page renders. Calling ToString
            // on a null application value throws a NullReferenceException.
            __w.Write(Application["LanguageUpdate"].ToString());
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2513, 12, true });
            __w.Write("&webversion=");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2525, 29, false });
            // The same version value as in the stylesheet URL ends the script URL, followed by the
            // closing quote and tag.
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2554, 89, true });
            __w.Write("\">\r\n    </script>\r\n    <script type=\"text/javascript\">\r\n        var customfieldsshown = \'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2643, 60, false });
            // Declares customfieldsshown at top level, outside the ready handler, so it is a
            // page-wide global.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(showncustomfields));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2703, 86, true });
            __w.Write("\';\r\n        $(document).ready(function (event) {\r\n\r\n            window.currentpage = \'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2789, 36, false });
            // window.currentpage holds the page number as a string. The arithmetic below coerces
            // it to a number.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(startfilter["page"].ToString()));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2825, 16, true });
            __w.Write("\';\r\n            ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2841, 48, false });
            // This is a plain string comparison, so only the exact text "1" disables the
            // previous-page button. A value such as "01" enables it.
            if(startfilter["page"].ToString() == "1")
            {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2889, 39, true });
                __w.Write("$(\'#prevtickets\').addClass(\'disabled\');");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2928, 12, false });
            }
            else
            {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2940, 42, true });
                __w.Write("$(\'#prevtickets\').removeClass(\'disabled\');");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2982, 6, false });
            }
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 2988, 70, true });
            // The next button is enabled while the total in data-amount exceeds top times page.
            // With top 25 and page 2, an amount of 60 enables it (60 > 50), and an amount of 50
            // disables it.
            __w.Write("\r\n            if ($(\'#ticketstable\').attr(\'data-amount\') > (parseInt(\'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 3058, 25, false });
            // This and the later top values are written inside quotes and combined with numbers in
            // JavaScript. Multiplication and division coerce the strings to numbers.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(startfilter["top"])));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 3083, 15, true });
            __w.Write("\') * parseInt(\'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 3098, 36, false });
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(startfilter["page"].ToString()));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 3134, 178, true });
            // Shows the range of tickets on the page. The first number is (page − 1) × top + 1,
            // and the last adds the count of rows containing .metroimgs. With page 2, top 25 and
            // 10 rows, the label reads "(26-35/amount)".
            __w.Write("\'))) $(\'#nexttickets\').removeClass(\'disabled\');\r\n            else $(\'#nexttickets\').addClass(\'disabled\');\r\n            $(\'#ticketsshown\').html(\'(\' + ((window.currentpage - 1) * \'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 3312, 25, false });
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(startfilter["top"])));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 3337, 44, true });
            __w.Write("\' + 1) + \'-\' + ((window.currentpage - 1) * \'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 3381, 25, false });
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(startfilter["top"])));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 3406, 251, true });
            // Builds one option per page and marks the current page's option as selected.
            __w.Write("\' + $(\'#ticketstable tbody tr .metroimgs\').length) + \'/\' + $(\'#ticketstable\').attr(\'data-amount\') + \')\');\r\n\r\n            var pageselect = \'<select id=\"pageselect\">\';\r\n            for(var i = 1; i <= Math.ceil($(\'#ticketstable\').attr(\'data-amount\') / \'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 3657, 83, false });
            // Only this loop bound replaces a top of "0" with 100. With an amount of 250 and top
            // "0", the loop makes ceil(250 / 100) = 3 options.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(startfilter["top"].ToString() == "0" ? "100" : startfilter["top"].ToString()));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 3740, 246, true });
            __w.Write("\'); i++) {\r\n                pageselect += \'<option value=\"\' + i + \'\"\' + (window.currentpage == i ? \'selected=\"selected\"\' : \'\') + \'>\' + i + \"</option>\";\r\n            }\r\n            var selcomp = Math.ceil($(\'#ticketstable\').attr(\'data-amount\') / \'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 3986, 25, false });
            // selcomp is the page count computed with the unmodified top value.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(startfilter["top"])));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 4011, 171, true });
            // With a single page (selcomp − 1 < 1), the plain number is shown instead of the
            // dropdown. With an amount of 30 and top 25, selcomp is ceil(1.2) = 2, so the dropdown
            // appears, followed by "/ 2".
            __w.Write("\');\r\n            $(\'#pagetickets\').html((selcomp - 1 < 1 ? selcomp : (pageselect + \'</select>\')) + \'&nbsp;/&nbsp;\' + Math.ceil(($(\'#ticketstable\').attr(\'data-amount\')) / \'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 4182, 25, false });
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(startfilter["top"])));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 4207, 442, true });
            // Writes 442 characters of fixed script text starting at offset 19134 of the page's
            // UTF-8 resource. The length matches the tracing span around it. The quote and
            // parenthesis opened by the next write depend on this text.
            WriteUTF8ResourceString(__w, 19134, 442, true);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 4649, 26, false });
            // The sort key from startfilter is written into the script text that continues from
            // the resource block.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(startfilter["sort"])));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 4675, 35, true });
            // The sort key becomes part of the element id, so the list item with id "Li" plus the
            // key is the one marked active.
            __w.Write("\');\r\n            $(\'#sortlist li#Li");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 4710, 26, false });
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(startfilter["sort"])));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 4736, 36, true });
            __w.Write("\').addClass(\'active\');\r\n            ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 4772, 61, false });
            // The comparison is case-insensitive through ToLower. Only ascending order writes
            // script here; for any other value, the sortorder element keeps its existing markup.
            if(startfilter["order"].ToString().ToLower() == "asc")
            {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 4833, 104, true });
                __w.Write("$(\'#sortorder\').attr(\'data-sortorder\', \'asc\'); $(\'#sortorder\').html(\'<img align=\"absbottom\" alt=\"\" src=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 4937, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 4962, 52, true });
                __w.Write("images/sort_incr.png\" width=\"16\" height=\"16\"/>&nbsp;");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5014, 32, false });
                // The label is the value of GARTATRO.Tr.Do for "Sort A to Z" with a second
                // argument of true, placed after the increasing-sort icon.
                __w.Write(GARTATRO.Tr.Do("Sort A to Z", true));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5046, 3, true });
                __w.Write("\');");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5049, 5, false });
            }
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5054, 40, true });
            __w.Write("\r\n            $(\'#ticketsperpage\').val(\'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5094, 25, false });
            // Sets the per-page selector to the same top value used in the paging calculations
            // above.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(startfilter["top"])));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5119, 32, true });
            __w.Write("\');\r\n            displayFilter(\'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5151, 30, false });
            // filterid is passed to displayFilter as a quoted, JavaScript-encoded string.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(startfilter["filterid"])));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5181, 87, true });
            // The tab text goes through a detached div, so the title gets the text with markup
            // removed.
            __w.Write("\');\r\n            document.title = $(\"<div/>\").html($(\'.selectedtab\').html()).text();/*\'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5268, 98, false });
            __w.Write(System.Web.HttpUtility.HtmlEncode(startfilter["title"].ToString() == "0" ? GARTATRO.Tr.Do("New tab") : startfilter["title"].ToString()).Replace("*/", "* /"));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5366, 53, true });
            __w.Write("\').text();*/\r\n            $(\'#sortbtncurrent\').html(\'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5419, 25, false });
            // Builds the sort button label from the GARTATRO.Tr.Do value for "Sort" and the text
            // inside the active sort item's span.
            __w.Write(GARTATRO.Tr.Do("Sort", true));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5444, 88, true });
            __w.Write(":&nbsp;<span id=\"sortbtncurrentspan\" style=\"font-weight: normal;\">\' + $(\'#sortlist li#Li");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5532, 26, false });
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(startfilter["sort"])));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5558, 97, true });
            __w.Write(" span\').html() + \'</span>&nbsp;&#x25BE;\');\r\n\r\n            //setFilter(false, null);\r\n            ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5655, 64, false });
            // A title other than "0" applies the custom filter. A title of "0" takes the else
            // branch, which locks the sort and paging controls.
            if(startfilter["title"].ToString() != "0")
            {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5719, 34, true });
                __w.Write("\r\n            setFilterContinued(\'");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5753, 71, false });
                // The filter's JSON is encoded as a JavaScript string and passed to
                // setFilterContinued, with false and null as its remaining arguments. isfilter is
                // then set to true.
                __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(customfilter.GetJson()));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5824, 60, true });
                __w.Write("\', false, null);\r\n            isfilter = true;\r\n            ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5884, 40, false });
            }
            else
            {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 5924, 193, true });
                // Disables the sort button and the per-page selector and hides the sort order
                // control, while still reserving its space through visibility.
                __w.Write("\r\n            $(\'#sortbtn\').attr(\'disabled\', \'disabled\');\r\n            $(\'#ticketsperpage\').attr(\'disabled\', \'disabled\');\r\n            $(\'#sortorder\').css(\'visibility\', \'hidden\');\r\n            ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 6117, 181, false });
            }
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 6413, 81, true });
            __w.Write("\r\n\r\n            $(\".datepicker\").datetimepicker({ \r\n                dateFormat: \'");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 6494, 36, false });
            // JDateFormat is written raw between quotes as the date picker's format string.
            __w.Write(GARTATRO.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 6530, 643, true });
            // Writes 643 characters of resource text continuing the date picker options. The span
            // length matches this call's length.
            WriteUTF8ResourceString(__w, 19576, 643, true);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 7173, 39, false });
            // The first day of the week is written as it stands into the date picker options.
            __w.Write(GARTATRO.User.Current().Firstdayofweek);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 7212, 958, true });
            // Writes the next 958 characters of resource text, which completes the script that
            // precedes the access check.
            WriteUTF8ResourceString(__w, 20219, 958, true);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 8170, 41, false });
            // Only an exact, case-sensitive notAllowed=true in the request shows the error.
            // Request[...] also looks beyond the query string, for example at form values and
            // cookies.
            if (Request["notAllowed"] == "true")
            {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 8211, 31, true });
                __w.Write("\r\n                showMessage(\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 8242, 57, false });
                // The message text is the value of GARTATRO.Tr.Do for "You do not have access to
                // this ticket" with true, followed by a period and the "error" type.
                __w.Write(GARTATRO.Tr.Do("You do not have access to this ticket", true));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 8299, 27, true });
                __w.Write(".\", \"error\");\r\n            ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 8326, 5, false });
            }
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/Tickets.aspx", 8331, 56, true });
            // Closes the ready handler and the script element. This is the last write of the
            // method.
            __w.Write("\r\n        });\r\n        // END DOC READY\r\n    </script>\r\n");
            __PageInspector_EndRenderTracing(new object[] { __w });
        }
    }
}

#pragma warning restore 1591
