/*
 * Builds the HTML head of a helpdesk ticket page: title, favicon, script and stylesheet links,
 * inline CSS, and a script block that hands server-side ticket, user and permission values to the
 * browser as JavaScript variables. All output goes, in order, to one HtmlTextWriter, so each
 * literal fragment opens a quote, attribute or tag that the next dynamic write fills and the
 * fragment after it closes. The main branch depends on whether the ticketdetails table has any
 * rows. With rows, the page gets the full style and variable block and the ticket script with
 * access=1. Without rows, it gets only the ticket script with access=0. The page's DataTables
 * (ticketdetails, notes, asset), several Session and Application entries and the current user's
 * permissions must already be in place before this runs, because they are read directly.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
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
    
    
    public partial class helpdesk_ticket_aspx : helpdesk_ticket, System.Web.IHttpHandler {
        
        /// <summary>
        /// Writes the head content straight to __w in document order, with no buffering or
        /// rollback, so an exception part-way through leaves a half-written head. Every value is
        /// placed between literal fragments, and moving one write without its neighbours breaks the
        /// surrounding HTML or JavaScript syntax. Each write is wrapped in a Begin/End tracing pair
        /// that gets the same writer; keep those pairs balanced when adding, removing or reordering
        /// writes.
        /// </summary>
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {

            // Each tracing pair brackets exactly one chunk of output, either a literal fragment or
            // one dynamic value; new output should get its own Begin/End pair in the same pattern.
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 723, 13, true });
            // Opens the title element; the next dynamic write supplies its text and the fragment
            // after it closes the tag.
            __w.Write("\r\n    <title>");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 736, 176, false });

            
            #line 737 "..\helpdesk\ticket.aspx"
 // With no ticket row, the title is the translated word for "unknown" in upper case. Otherwise it
 // is "#", the ticket id, ": " and the HTML-encoded subject. For example, ticketid 42 with subject
 // "Printer & scanner" gives "#42: Printer &amp; scanner". Only the subject is encoded here, and
 // the id is written as the column value's string form.
 __w.Write(ticketdetails.Rows.Count <= 0 ? GARTATRO.Strings.UCase(GARTATRO.Tr.Do("unknown")) : "#" + ticketdetails.Rows[0]["ticketid"] + ": " + System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["subject"])); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 912, 46, true });
            // Closes the title and opens the href attribute of the shortcut icon link; the favicon
            // path written next must not contain an unescaped double quote, because it ends the
            // attribute.
            __w.Write("</title>\r\n    <link rel=\"shortcut icon\" href=\"");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 958, 138, false });

            
            #line 959 "..\helpdesk\ticket.aspx"
 // Picks the favicon. With a ticket row it is the ticket type's icon file under helpdesk/icons,
 // and otherwise a fixed layout image. Both are app-relative "~/" paths that ResolveUrl turns into
 // a client path. For example, tickettypeicon "bug.png" becomes "~/helpdesk/icons/bug.png", which
 // resolves to "/app/helpdesk/icons/bug.png" when the application lives under /app.
 __w.Write(ResolveUrl("~/" + (ticketdetails.Rows.Count>0 ?  "helpdesk/icons/" + ticketdetails.Rows[0]["tickettypeicon"] : "images/layout.png"))); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1096, 40, true });
            __w.Write("\" type=\"image/png\" />\r\n    <script src=\"");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1136, 25, false });

            
            #line 1137 "..\helpdesk\ticket.aspx"
 // Every script and stylesheet path after this is made by writing PathPrefix() and then appending
 // a literal relative path such as "js/jquery.form.min.js". No separator is added here, so the
 // prefix's own form decides the final URL.
 __w.Write(GARTATRO.General.PathPrefix()); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1161, 74, true });
            __w.Write("js/jquery.form.min.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1235, 25, false });

            
            #line 1236 "..\helpdesk\ticket.aspx"
 __w.Write(GARTATRO.General.PathPrefix()); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1260, 26, true });
            // The blockUI script is requested through an .aspx URL, and a query string starts here
            // that the version value written next completes.
            __w.Write("js/jquery.blockUI.js.aspx?");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1286, 29, false });

            
            #line 1287 "..\helpdesk\ticket.aspx"
 // Appending the HTML-encoded web version as the query string changes the script URL whenever the
 // version string changes, so browsers do not keep serving a copy cached under the old URL. The
 // lightbox script, the lightbox stylesheet, the ticket stylesheet and the ticket script use the
 // same pattern below.
 __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1315, 53, true });
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1368, 25, false });

            
            #line 1369 "..\helpdesk\ticket.aspx"
 __w.Write(GARTATRO.General.PathPrefix()); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1393, 15, true });
            __w.Write("js/lightbox.js?");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1408, 29, false });

            
            #line 1409 "..\helpdesk\ticket.aspx"
 // The same version value as the blockUI include, applied to the lightbox script.
 __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1437, 52, true });
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <link href=\"");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1489, 25, false });

            
            #line 1490 "..\helpdesk\ticket.aspx"
 __w.Write(GARTATRO.General.PathPrefix()); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1514, 17, true });
            __w.Write("css/lightbox.css?");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1531, 29, false });

            
            #line 1532 "..\helpdesk\ticket.aspx"
 // Version query for the lightbox stylesheet, written inside the href attribute that the next
 // fragment closes with rel="stylesheet".
 __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1560, 63, true });
            __w.Write("\" rel=\"stylesheet\" />\r\n    <script type=\"text/javascript\" src=\"");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1623, 25, false });

            
            #line 1624 "..\helpdesk\ticket.aspx"
 __w.Write(GARTATRO.General.PathPrefix()); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1648, 87, true });
            // The multi-select script gets no version query, unlike the other scripts around it.
            __w.Write("js/jquery.multi-select.js\"></script>\r\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1735, 41, false });

            
            #line 1736 "..\helpdesk\ticket.aspx"
 // The multi-select stylesheet is located with ResolveUrl on an app-relative path rather than with
 // PathPrefix(), so it follows the application root the same way the favicon does.
 __w.Write(ResolveUrl("~/css/multi-select.css")); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1776, 64, true });
            // Starts an inline script that sets window.cf inside single quotes; the next write
            // supplies the value between the quotes.
            __w.Write("\" />\r\n    <script type=\"text/javascript\">\r\n        window.cf = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1840, 21, false });

            
            #line 1841 "..\helpdesk\ticket.aspx"
 // Copies the fid request value into window.cf after HTML encoding. The value comes from either
 // the query string or the form, because the Request indexer searches both collections.
 __w.Write(System.Web.HttpUtility.HtmlEncode(Request["fid"])); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1861, 23, true });
            // Closes the window.cf literal and its script element before the ticket-dependent part
            // of the head begins.
            __w.Write("\';\r\n    </script>\r\n    ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1884, 45, false });
 // Everything up to the matching else needs at least one ticket row, which is why the code inside
 // indexes ticketdetails.Rows[0] without further checks. With zero rows, control goes to the else
 // branch, which emits only the ticket script with access=0.
 if (ticketdetails.Rows.Count > 0) { 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1929, 22, true });
            // Opens the link for the ticket stylesheet; the PathPrefix() and version writes that
            // follow complete its href.
            __w.Write("\r\n        <link href=\"");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1951, 25, false });

            
            #line 1952 "..\helpdesk\ticket.aspx"
 __w.Write(GARTATRO.General.PathPrefix()); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1976, 20, true });
            // The ticket stylesheet is served through an .aspx URL and gets the same version query
            // as the scripts.
            __w.Write("css/ticket.css.aspx?");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 1996, 29, false });

            
            #line 1997 "..\helpdesk\ticket.aspx"
 __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 2025, 83, true });
            // Opens an inline style element whose rules depend on the current user's permissions
            // and the page's rendercustomheader flag.
            __w.Write("\" rel=\"stylesheet\" type=\"text/css\"/>\r\n        <style type=\"text/css\">\r\n            ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 2108, 94, false });
 // When the user has the asset-management permission or rendercustomheader is true, the left menu
 // and content area are pushed down 134px; otherwise they use 102px. The taller offset leaves room
 // for the larger header shown in those cases.
 if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) || rendercustomheader) { 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 2202, 214, true });
            // CSS for the taller header: #hdMenuLeft top and #hdcontent margin-top both 134px.
            // Change both together so the menu and content stay aligned.
            __w.Write("\r\n                #hdMenuLeft\r\n                {\r\n                    top : 134px;\r\n                }\r\n        \r\n                #hdcontent {\r\n                    margin-top: 134px;\r\n                }\r\n            ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 2416, 13, false });
 } else { 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 2429, 214, true });
            // CSS for the standard header: the same two rules at 102px.
            __w.Write("\r\n                #hdMenuLeft\r\n                {\r\n                    top : 102px;\r\n                }\r\n        \r\n                #hdcontent {\r\n                    margin-top: 102px;\r\n                }\r\n            ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 2643, 206, false });
 } 
 // Only agents with the AlterSubscribers permission get a pointer cursor on subscription items,
 // which marks them as clickable for exactly the users allowed to change subscribers.
 if (GARTATRO.User.Current().IsAgent() && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSubscribers) && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSubscribers)) { 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 2849, 125, true });
            // The pointer-cursor rule for .subscriptionitem, written only when the permission
            // check passes.
            __w.Write("\r\n                .subscriptionitem\r\n                {\r\n                    cursor: pointer;\r\n                }\r\n            ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 2974, 7, false });
 } 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 2981, 50, true });
            // Opens the .fixed rule; its top value is chosen by the condition that follows.
            __w.Write("\r\n        \r\n            .fixed {\r\n                ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 3031, 91, false });
 // Same test as the header-offset choice above with the operands swapped, so the .fixed top
 // changes together with the menu and content offsets. The values differ slightly: 135px here
 // against 134px for those rules, and 102px in both cases otherwise.
 if (rendercustomheader || GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement)) { 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 3122, 51, true });
            // Top offset for .fixed with the taller header.
            __w.Write("\r\n                    top:135px; \r\n                ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 3173, 10, false });
 } else { 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 3183, 51, true });
            // Top offset for .fixed with the standard header.
            __w.Write("\r\n                    top:102px; \r\n                ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 3234, 5, false });
 } 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 3239, 39, true });
            // Closes the .fixed rule; a permission-dependent block may be added before the style
            // element ends.
            __w.Write("\r\n            }\r\n        \r\n            ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 3278, 109, false });
 // Agents who may change follow-ups get an extra block of style rules; anyone missing either the
 // AlterFollowUp permission or agent status skips it.
 if(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterFollowUp) && GARTATRO.User.Current().IsAgent()) { 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 3387, 442, true });
 // Writes a stored UTF-8 text block through the base page instead of an inline literal. The three
 // arguments select that block, and the call goes in the same position in the output as an inline
 // literal would.
 base.WriteUTF8ResourceString(__w, 27352, 442, true);
            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 3829, 6, false });
 } 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 3835, 73, true });
            // Closes the style element and opens the inline script that declares the page's
            // JavaScript variables.
            __w.Write("\r\n        </style>\r\n        <script type=\"text/javascript\">\r\n            ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 3908, 673, false });

            
            #line 3909 "..\helpdesk\ticket.aspx"
 // Starts from the ticket types dictionary returned by GetClonedCachedTicketTypes, keyed by ticket
 // type id, as the source for customFieldCollection.
 Dictionary<int, GARTATRO.Models.TicketType> tts = GARTATRO.Controllers.TicketTypeController.GetClonedCachedTicketTypes();
            // A new dictionary collects the encoded entries, so the loop never writes into the
            // dictionary it is iterating.
            Dictionary<int, GARTATRO.Models.TicketType> tmptts = new Dictionary<int, GARTATRO.Models.TicketType>();
            foreach (KeyValuePair<int, GARTATRO.Models.TicketType> ttentry in tts)
            {
                // EncodeTicketType receives the result of Clone() on each entry rather than the
                // entry itself, and its return value is stored under the same key.
                GARTATRO.Models.TicketType newtt = ttentry.Value.Clone();
                tmptts[ttentry.Key] = GARTATRO.Controllers.TicketTypeController.EncodeTicketType(newtt);
            }
            // From here tts refers only to the encoded dictionary, so the serialized output
            // contains only what EncodeTicketType returned.
            tts = tmptts;
            // Serializes the encoded types with Json.NET, then escapes the JSON for a
            // double-quoted JavaScript string so the browser can hand it to JSON.parse. Integer
            // dictionary keys become JSON property names. For example, {"1":{"Name":"A"}} is
            // written as {\"1\":{\"Name\":\"A\"}}, which the browser unescapes back to the
            // original JSON text before parsing.
            var str = System.Web.HttpUtility.JavaScriptStringEncode(Newtonsoft.Json.JsonConvert.SerializeObject(tts));

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 4581, 54, true });
            // Opens the double-quoted string passed to JSON.parse; str must already be
            // JavaScript-string-encoded, or an unescaped quote in it would end the literal early.
            __w.Write("\r\n            var customFieldCollection = JSON.parse(\"");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 4635, 27, false });

            
            #line 4636 "..\helpdesk\ticket.aspx"
 // Writes the escaped JSON of all ticket types; the next fragment closes the string and the
 // JSON.parse call.
 __w.Write(str); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 4662, 85, true });
            // Starts the sendstatus variable inside single quotes; the page field sendstatus is
            // written next without further encoding.
            __w.Write("\");    // inladen van alle customfields (ook geneste)\r\n            var sendstatus = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 4747, 17, false });

            
            #line 4748 "..\helpdesk\ticket.aspx"
 __w.Write(sendstatus); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 4764, 16, true });
            // Closes the sendstatus literal and returns to script context for the server-side page
            // count below.
            __w.Write("\';\r\n            ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 4780, 76, false });

            
            #line 4781 "..\helpdesk\ticket.aspx"
 // Works out how many pages of notes there are by dividing the note count by maxnotesperpage in
 // floating point and rounding up. For example, 23 notes with 10 per page gives 2.3, rounded up to
 // 3 pages. With no notes the result is 0.
 double cntpages = Math.Ceiling((notes.Rows.Count/(double)maxnotesperpage)); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 4856, 33, true });
            // Declares window.notespage; the write after it decides which page of notes the script
            // opens first.
            __w.Write("\r\n            window.notespage = ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 4889, 54, false });

            
            #line 4890 "..\helpdesk\ticket.aspx"
 // Users who sort notes ascending start on the last page, where the newest notes fall, and
 // everyone else starts on page 1. With 23 notes, 10 per page and ascending order, the value is 3.
 // With zero notes and ascending order it becomes 0.
 __w.Write(GARTATRO.User.Current().SortAscending ? (int)cntpages : 1); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 4943, 32, true });
            // tickettype is emitted without quotes, so the next write must produce a valid
            // JavaScript number.
            __w.Write(";\r\n            var tickettype = ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 4975, 53, false });

            
            #line 4976 "..\helpdesk\ticket.aspx"
 // The ticket's type id as text, read directly from the first row; the tickettypeid column must be
 // present, or the column lookup throws.
 __w.Write(ticketdetails.Rows[0]["tickettypeid"].ToString()); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5028, 33, true });
            // lastnoteid, lastfileid and lastscheduleid are emitted without quotes, so each value
            // must render as a plain number for the script to parse.
            __w.Write(";\r\n            window.lastnoteid=");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5061, 16, false });

            
            #line 5062 "..\helpdesk\ticket.aspx"
 // Id of the last note known at render time, HTML-encoded before it is written.
 __w.Write(System.Web.HttpUtility.HtmlEncode(lastnoteid)); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5077, 33, true });
            __w.Write(";\r\n            window.lastfileid=");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5110, 14, false });

            
            #line 5111 "..\helpdesk\ticket.aspx"
 // Id of the last attachment known at render time, written the same way as lastnoteid.
 __w.Write(System.Web.HttpUtility.HtmlEncode(lastfile)); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5124, 39, true });
            __w.Write(";\r\n            window.lastscheduleid = ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5163, 18, false });

            
            #line 5164 "..\helpdesk\ticket.aspx"
 // Id of the last schedule entry known at render time, written the same way.
 __w.Write(System.Web.HttpUtility.HtmlEncode(lastschedule)); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5181, 33, true });
            __w.Write(";\r\n            window.ticketid = ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5214, 38, false });

            
            #line 5215 "..\helpdesk\ticket.aspx"
 // The ticket id from the first row, written unquoted as a number.
 __w.Write(ticketdetails.Rows[0]["ticketid"]); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5252, 33, true });
            __w.Write(";\r\n            window.subtype = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5285, 14, false });

            
            #line 5286 "..\helpdesk\ticket.aspx"
 // subtype goes inside single quotes as a string; the shortcut flag further down also compares it
 // with 3 on the server.
 __w.Write(subtype); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5299, 36, true });
            __w.Write("\';\r\n            var Isetpersonal = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5335, 128, false });

            
            #line 5336 "..\helpdesk\ticket.aspx"
 // A database null in ispersonal counts as not personal and gives "0". Any other value goes
 // through Convert.ToBoolean, and true gives "1". The following fragment compares the quoted value
 // with '1', so Isetpersonal ends up as a real JavaScript boolean.
 __w.Write(ticketdetails.Rows[0]["ispersonal"] != DBNull.Value && Convert.ToBoolean(ticketdetails.Rows[0]["ispersonal"]) ? "1" : "0"); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5463, 60, true });
            // Opens fromemail as a double-quoted literal passed to encodeURIComponent, so the
            // browser gets a URL-encoded copy of the sender's address.
            __w.Write("\' === \'1\';\r\n            var fromemail = encodeURIComponent(\"");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5523, 86, false });

            
            #line 5524 "..\helpdesk\ticket.aspx"
 // JavaScriptStringEncode escapes quotes, backslashes and control characters, so the address
 // cannot end the double-quoted literal. A database null turns into an empty string through
 // ToString().
 __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(ticketdetails.Rows[0]["fromemail"].ToString())); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5609, 56, true });
            __w.Write("\");\r\n            var fromusername = encodeURIComponent(\"");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5665, 89, false });

            
            #line 5666 "..\helpdesk\ticket.aspx"
 // Same treatment as fromemail: escaped for the double-quoted literal, then URL-encoded in the
 // browser through encodeURIComponent.
 __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(ticketdetails.Rows[0]["fromusername"].ToString())); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5754, 38, true });
            __w.Write("\");\r\n            window.custompage = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5792, 53, false });

            
            #line 5793 "..\helpdesk\ticket.aspx"
 // window.custompage is '1' whenever the session has a non-null value under the key
 // "custompage.aspx", and '0' otherwise; only whether the value exists is used.
 __w.Write(Session["custompage.aspx"] == null ? "0" : "1"); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5845, 34, true });
            __w.Write("\';\r\n            window.isagent = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5879, 34, false });

            
            #line 5880 "..\helpdesk\ticket.aspx"
 // Writing a bool produces "True" or "False". The next fragment compares the quoted text with
 // 'True' using strict equality, which is case sensitive, so every flag written this way becomes a
 // JavaScript boolean. Any flag added in this pattern must write exactly "True" for its true case.
 __w.Write(GARTATRO.User.Current().IsAgent()); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5913, 45, true });
            __w.Write("\' === \'True\';\r\n            window.prevtab = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5958, 38, false });

            
            #line 5959 "..\helpdesk\ticket.aspx"
 // Reads the element at index 1 of the int array stored under the session key "prevtabs". The
 // session entry must exist and hold an int array with at least two elements; otherwise the cast
 // or the index throws, and the head is left half-written.
 __w.Write(((int[])Session["prevtabs"])[1]); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 5996, 40, true });
            __w.Write("\';\r\n            window.ticketstateid = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6036, 56, false });

            
            #line 6037 "..\helpdesk\ticket.aspx"
 // The ticket state id, written as the column value's text inside single quotes.
 __w.Write(ticketdetails.Rows[0]["ticketstateid"].ToString()); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6092, 41, true });
            __w.Write("\';\r\n            window.requiredfields = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6133, 21, false });

            
            #line 6134 "..\helpdesk\ticket.aspx"
 // requiredFields is compared with 'True' in the script, so its string form must be "True"
 // whenever required fields apply.
 __w.Write(requiredFields); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6154, 27, true });
            __w.Write("\' === \'True\';\r\n            ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6181, 108, false });

            
            #line 6182 "..\helpdesk\ticket.aspx"
 // Reads the clientclose helpdesk setting from the master page. TryParse ignores letter case, so
 // "true" and "True" both count, while any text it cannot parse leaves hdclientclose false rather
 // than throwing. The master page must be a helpdesk_helpdesk; with any other master the as-cast
 // gives null and the member access throws.
 bool hdclientclose; bool.TryParse((Master as helpdesk_helpdesk).hdSettings["clientclose"].ToString(), out hdclientclose); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6289, 33, true });
            __w.Write("\r\n            window.canclose = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6322, 15, false });

            
            #line 6323 "..\helpdesk\ticket.aspx"
 // Client-close flag from the setting parsed above, turned into a JavaScript boolean by the
 // following comparison.
 __w.Write(hdclientclose); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6337, 54, true });
            __w.Write("\' === \'True\';\r\n            window.otheragentstates = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6391, 68, false });

            
            #line 6392 "..\helpdesk\ticket.aspx"
 // Permission to change other agents' states, emitted as a "True"/"False" flag.
 __w.Write(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterOtherAgentsStates)); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6459, 51, true });
            __w.Write("\' === \'True\';\r\n            window.agentofticket = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6510, 121, false });

            
            #line 6511 "..\helpdesk\ticket.aspx"
 // The user counts as the ticket's agent only if the user is an agent and the agent id matches the
 // ticket's agentid, comparing both as strings. An unassigned ticket whose agentid is a database
 // null renders "", so it matches no agent whose id text is non-empty.
 __w.Write((GARTATRO.User.Current().IsAgent() && GARTATRO.User.Current().AgentID.ToString() == ticketdetails.Rows[0]["agentid"].ToString()).ToString()); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6631, 49, true });
            __w.Write("\' === \'True\';\r\n            window.alterclient = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6680, 57, false });

            
            #line 6681 "..\helpdesk\ticket.aspx"
 // Permission to change the ticket's client, emitted as a boolean flag.
 __w.Write(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterClient)); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6737, 27, true });
            __w.Write("\' === \'True\';\r\n            ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6764, 115, false });

            
            #line 6765 "..\helpdesk\ticket.aspx"
 // Looks up the cached ticket type for this ticket. The tickettypeid cell is unboxed with a direct
 // (int) cast, so the column must hold a boxed Int32; any other numeric type or a database null
 // throws InvalidCastException.
 GARTATRO.Models.TicketType tt = GARTATRO.Controllers.TicketTypeController.GetCachedTicketType((int)ticketdetails.Rows[0]["tickettypeid"]); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6879, 35, true });
            __w.Write("\r\n            window.addccusers = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6914, 57, false });

            
            #line 6915 "..\helpdesk\ticket.aspx"
 // Copies the ticket type's Addccusers setting, and falls back to False when the cached lookup
 // returned no ticket type.
 __w.Write(tt != null ? tt.Addccusers : false); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 6971, 52, true });
            __w.Write("\' === \'True\';\r\n            window.firstdayofweek = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7023, 39, false });

            
            #line 7024 "..\helpdesk\ticket.aspx"
 // The user's first day of week, written as its string form inside single quotes for the script's
 // date handling.
 __w.Write(GARTATRO.User.Current().Firstdayofweek); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7062, 41, true });
            __w.Write("\';\r\n            window.interfacelinks = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7103, 83, false });

            
            #line 7104 "..\helpdesk\ticket.aspx"
 // interfacelinks is true only when the page's interfacelinks field is true and the session's
 // kbcategories dictionary has at least one entry. Because && short-circuits, the session entry is
 // read and cast only when the field is true.
 __w.Write((interfacelinks && ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0).ToString()); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7186, 46, true });
            __w.Write("\' === \'True\';\r\n            window.isleader = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7232, 15, false });

            
            #line 7233 "..\helpdesk\ticket.aspx"
 // isleader is a page field, emitted as a boolean flag like the permission flags.
 __w.Write(isleader); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7247, 46, true });
            __w.Write("\' === \'True\';\r\n            window.altersla = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7293, 54, false });

            
            #line 7294 "..\helpdesk\ticket.aspx"
 // Permission to change the SLA, emitted as a boolean flag.
 __w.Write(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSla)); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7347, 54, true });
            __w.Write("\' === \'True\';\r\n            window.altersubscribers = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7401, 62, false });

            
            #line 7402 "..\helpdesk\ticket.aspx"
 // Permission to change subscribers; the cursor style written earlier depends on the same
 // permission.
 __w.Write(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSubscribers)); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7463, 43, true });
            __w.Write("\' === \'True\';\r\n            window.notes = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7506, 23, false });

            
            #line 7507 "..\helpdesk\ticket.aspx"
 // window.notes gets the total note count, not the page count worked out earlier.
 __w.Write(notes.Rows.Count); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7529, 35, true });
            __w.Write("\';\r\n            window.hasagent = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7564, 56, false });

            
            #line 7565 "..\helpdesk\ticket.aspx"
 // A ticket has an agent when its agentid renders as non-empty text; a database null renders ""
 // and gives False.
 __w.Write((ticketdetails.Rows[0]["agentid"].ToString() != "").ToString()); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7620, 54, true });
            __w.Write("\' === \'True\';\r\n            window.shortcutsenabled = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7674, 228, false });

            
            #line 7675 "..\helpdesk\ticket.aspx"
 // Shortcuts are enabled only when subtype is not 3, the helpdesk shortcuts setting parses as
 // true, and either the user is not an agent or the agent's own configuration enables shortcuts.
 // For example, subtype 1, setting "True" and an agent whose configuration says "False" gives
 // False. Boolean.Parse throws on text that is not a boolean, but short-circuiting means the
 // setting is never parsed when subtype is 3, and the agent configuration is read only for agents.
 __w.Write((subtype != 3 && (Boolean.Parse((Master as helpdesk_helpdesk).hdSettings["shortcuts"].ToString()) && (!GARTATRO.User.Current().IsAgent() || (GARTATRO.User.Current().IsAgent() && Boolean.Parse(((DataTable)Session["agentconfig"]).Rows[0]["shortcuts"].ToString()))))).ToString()); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7902, 44, true });
            __w.Write("\' === \'True\';\r\n            window.userid = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7946, 31, false });

            
            #line 7947 "..\helpdesk\ticket.aspx"
 // Current user's id, written inside single quotes.
 __w.Write(GARTATRO.User.Current().UserID); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 7977, 40, true });
            __w.Write("\';\r\n            window.alterfollowup = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8017, 59, false });

            
            #line 8018 "..\helpdesk\ticket.aspx"
 // Permission to change follow-ups, the same permission that controls the extra style block
 // earlier.
 __w.Write(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterFollowUp)); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8076, 42, true });
            __w.Write("\' === \'True\';\r\n            window.edit = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8118, 56, false });

            
            #line 8119 "..\helpdesk\ticket.aspx"
 // Edit mode is on only when the edit request value is exactly "1"; any other value, or a missing
 // one, gives False.
 __w.Write((Request["edit"] != null && Request["edit"] == "1").ToString()); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8174, 51, true });
            __w.Write("\' === \'True\';\r\n            window.sortascending = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8225, 38, false });

            
            #line 8226 "..\helpdesk\ticket.aspx"
 // The user's note sort order, which also chose the starting page of notes above.
 __w.Write(GARTATRO.User.Current().SortAscending); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8263, 48, true });
            __w.Write("\' === \'True\';\r\n            window.assignself = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8311, 58, false });

            
            #line 8312 "..\helpdesk\ticket.aspx"
 // Permission to assign tickets to oneself, emitted as a boolean flag.
 __w.Write(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AssignToSelf)); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8369, 48, true });
            __w.Write("\' === \'True\';\r\n            window.editrights = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8417, 20, false });

            
            #line 8418 "..\helpdesk\ticket.aspx"
 // HasEditRights must render as "True" when editing is allowed, or the script reads it as false.
 __w.Write(HasEditRights); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8437, 55, true });
            __w.Write("\' === \'True\';\r\n            window.deleteattachments = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8492, 63, false });

            
            #line 8493 "..\helpdesk\ticket.aspx"
 // Permission to delete attachments, emitted as a boolean flag.
 __w.Write(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.DeleteAttachments)); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8555, 46, true });
            __w.Write("\' === \'True\';\r\n            window.currency = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8601, 61, false });

            
            #line 8602 "..\helpdesk\ticket.aspx"
 // The currency symbol comes from the culture of the thread handling this request. For example, an
 // nl-NL culture gives "€".
 __w.Write(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8662, 37, true });
            __w.Write("\';\r\n            window.fromuserid = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8699, 42, false });

            
            #line 8700 "..\helpdesk\ticket.aspx"
 // The ticket's sender user id, written as the cell's string form; a database null writes nothing
 // and leaves ''.
 __w.Write(ticketdetails.Rows[0]["fromuserid"]); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8741, 38, true });
            __w.Write("\';\r\n            window.displayname = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8779, 58, false });

            
            #line 8780 "..\helpdesk\ticket.aspx"
 __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().Displayname.Replace("\\","\\\\"))); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8837, 34, true });
            __w.Write("\';\r\n            window.assetid = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8871, 59, false });

            
            #line 8872 "..\helpdesk\ticket.aspx"
 // The linked asset's id when the asset table has a row, and an empty string otherwise; the asset
 // name and icon below use the same test.
 __w.Write(asset.Rows.Count>0 ? asset.Rows[0]["AssetID"] : ""); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8930, 36, true });
            __w.Write("\';\r\n            window.assetname = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 8966, 61, false });

            
            #line 8967 "..\helpdesk\ticket.aspx"
 // The asset name is HTML-encoded, and an empty string is written when no asset is linked.
 __w.Write(System.Web.HttpUtility.HtmlEncode(asset.Rows.Count > 0 ? asset.Rows[0]["AssetName"] : "")); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9027, 36, true });
            __w.Write("\';\r\n            window.asseticon = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9063, 101, false });

            
            #line 9064 "..\helpdesk\ticket.aspx"
 // The 16-pixel asset type icon file name is URL-encoded because the script puts it into a URL.
 // For example, a name with a space, such as "my icon.png", becomes "my+icon.png".
 __w.Write(asset.Rows.Count > 0 ? System.Web.HttpUtility.UrlEncode(asset.Rows[0]["AssetTypeIcon16"].ToString()) : ""); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9164, 42, true });
            __w.Write("\';\r\n            window.assetmanagement = \'");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9206, 67, false });

            
            #line 9207 "..\helpdesk\ticket.aspx"
 // Asset management permission, the same check that chose the taller header offsets.
 __w.Write(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement)); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9273, 77, true });
            // Starts a jQuery ready handler so the element-hiding statements below run only after
            // the page's elements exist.
            __w.Write("\' === \'True\';\r\n\r\n            $(document).ready(function() {\r\n                ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9350, 79, false });
 // A ticket without an SLA name, whether the value is empty or a database null (both render ""),
 // has its SLA time-increase and SLA-removal controls hidden once the document is ready.
 if(ticketdetails.Rows[0]["slaname"].ToString() == "") { 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9429, 114, true });
            // The two statements that hide the SLA buttons, written only for tickets without an
            // SLA.
            __w.Write("\r\n                    $(\'#increaseslatime\').hide();\r\n                    $(\'#removesla\').hide();\r\n                ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9543, 7, false });
 } 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9550, 59, true });
            // Ends the ready handler and the inline script, then opens the ticket script include
            // whose URL is built from the writes that follow.
            __w.Write("\r\n            });\r\n        </script>\r\n        <script src=\"");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9609, 25, false });

            
            #line 9610 "..\helpdesk\ticket.aspx"
 __w.Write(GARTATRO.General.PathPrefix()); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9634, 31, true });
            // The access=1 query tells the ticket script that ticket data was found. The raw tid
            // request value follows after HTML encoding.
            __w.Write("js/ticket.js.aspx?access=1&tid=");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9665, 19, false });

            
            #line 9666 "..\helpdesk\ticket.aspx"
 // Echoes the requested ticket id into the script URL so the script request refers to the same
 // ticket.
 __w.Write(System.Web.HttpUtility.HtmlEncode(Request["tid"])); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9684, 4, true });
            __w.Write("&dt=");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9688, 62, false });

            
            #line 9689 "..\helpdesk\ticket.aspx"
 // The user's date-time format is URL-encoded because it usually contains spaces and punctuation.
 // For example, "dd-MM-yyyy HH:mm" becomes "dd-MM-yyyy+HH%3amm".
 __w.Write(System.Web.HttpUtility.UrlEncode(GARTATRO.User.Current().DateFormatTime)); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9750, 6, true });
            __w.Write("&lang=");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9756, 29, false });

            
            #line 9757 "..\helpdesk\ticket.aspx"
 // The user's language code, HTML-encoded, selects the language of the script.
 __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().Lang)); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9785, 12, true });
            __w.Write("&langupdate=");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9797, 47, false });

            
            #line 9798 "..\helpdesk\ticket.aspx"
 // The application-wide LanguageUpdate value is added to the script URL. The Application entry
 // must be set, or ToString() on null throws.
 __w.Write(System.Web.HttpUtility.HtmlEncode(Application["LanguageUpdate"].ToString())); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9844, 11, true });
            __w.Write("&webversion");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9855, 29, false });

            
            #line 9856 "..\helpdesk\ticket.aspx"
 __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9884, 40, true });
            // Closes the ticket script tag and ends the branch for a found ticket.
            __w.Write("\" type=\"text/javascript\"></script>\r\n    ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9924, 19, false });
 } else { 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 9943, 74, true });
            // Fallback for a request with no ticket row: a comment-style line of plain text, then
            // the ticket script with access=0. This URL carries tid, lang, langupdate and the
            // version, with no dt parameter.
            __w.Write("\r\n        /* ticket doesn\'t exist or gives error */\r\n        <script src=\"");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 10017, 25, false });

            
            #line 10018 "..\helpdesk\ticket.aspx"
 __w.Write(GARTATRO.General.PathPrefix()); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 10042, 31, true });
            // access=0 tells the ticket script that no ticket data was rendered into the page.
            __w.Write("js/ticket.js.aspx?access=0&tid=");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 10073, 19, false });

            
            #line 10074 "..\helpdesk\ticket.aspx"
 // The requested ticket id is still passed on, so the script knows which ticket was asked for.
 __w.Write(System.Web.HttpUtility.HtmlEncode(Request["tid"])); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 10092, 6, true });
            __w.Write("&lang=");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 10098, 29, false });

            
            #line 10099 "..\helpdesk\ticket.aspx"
 // Language code of the current user for the fallback script request.
 __w.Write(GARTATRO.User.Current().Lang); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 10127, 12, true });
            __w.Write("&langupdate=");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 10139, 47, false });

            
            #line 10140 "..\helpdesk\ticket.aspx"
 // Same application-wide language update value as in the branch for a found ticket; it must be set
 // here too.
 __w.Write(System.Web.HttpUtility.HtmlEncode(Application["LanguageUpdate"].ToString())); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 10186, 11, true });
            __w.Write("&webversion");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 10197, 29, false });

            
            #line 10198 "..\helpdesk\ticket.aspx"
 __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 10226, 41, true });
            // Closes the fallback script tag; nothing else is written to the head when the ticket
            // is missing.
            __w.Write("\" type=\"text/javascript\"></script> \r\n    ");

            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/ticket.aspx", 10267, 5, false });
 } 

            
            #line default
            #line hidden

            __PageInspector_EndRenderTracing(new object[] { __w });
        }
    }
}
