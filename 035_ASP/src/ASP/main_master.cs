/*
 * Writes the head part of a master page: an inline script that turns application, session,
 * configuration and current-user state into window properties; a script tag for
 * main.master.js.aspx whose query string carries the user's permissions, ID, language and formats;
 * a notificationsInit function that fills the notifications table and updates counters on filter
 * tabs; and, when shortcuts are enabled, a key handler with one branch per configured shortcut.
 * All output goes through one HtmlTextWriter in sequence. Server-side conditions and loops choose
 * which JavaScript fragments are written, so neighbouring writes must stay in order to form valid
 * script. Shared cache collections are read while holding a lock, and settings come from the first
 * row of hdSettings and from session entries that must already be present.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;

    public partial class main_master : global::HelpdeskMaster {
        /// <summary>
        /// Writes straight to the writer in one pass, so each Write continues the JavaScript or
        /// HTML text that the previous one left open. Moving or dropping a single Write breaks the
        /// quoting of its neighbours, and the server-side blocks in between decide which fragments
        /// reach the browser at all.
        /// </summary>
        private void __Rendermaster_Head(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Renders the first four child controls of the container, in index order, ahead of the
            // inline script. The container needs at least four children, or the indexer throws.
            parameterContainer.Controls[0].RenderControl(__w);
            parameterContainer.Controls[1].RenderControl(__w);
            parameterContainer.Controls[2].RenderControl(__w);
            parameterContainer.Controls[3].RenderControl(__w);
            #line 114 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
             // Opens an inline script that publishes settings as window properties. Each value is
             // written between single quotes and then compared with 'True', which turns server
             // text into a JavaScript boolean.
             __w.Write("\r\n        <script type=\"text/javascript\">\r\n            window.bannershown = \'");

#line default
#line hidden
            
            #line 122 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                           // Writes the result of a C# bool expression, whose text is True or
                           // False. It is True only when the session has no bannershown entry and
                           // the application banner is not equal to the empty string; a null
                           // banner also counts as not equal.
                           __w.Write(Session["bannershown"] == null && (string)Application["banner"] != "");

#line default
#line hidden
             __w.Write("\' === \'True\';\r\n            window.banner = \'");

#line default
#line hidden
            
            #line 123 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                        // Application["banner"] is dereferenced here without a null check, so it
                        // must be set before rendering. The value is JavaScript-escaped for the
                        // quoted literal and then HTML-encoded, so the browser string holds entity
                        // text such as &amp; instead of the raw characters.
                        __w.Write(HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(Application["banner"].ToString())));

#line default
#line hidden
             __w.Write("\';\r\n            window.updatecheck = \'");

#line default
#line hidden
            
            #line 124 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                             // Only a value whose written text is exactly True makes
                             // window.updatecheck true. The same holds for sendData, browsercheck
                             // and showrolechanges below; any other text, including an empty one,
                             // gives false.
                             __w.Write(Updatecheck);

#line default
#line hidden
             __w.Write("\' === \'True\';\r\n            window.sendData = \'");

#line default
#line hidden
            
            #line 125 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                          __w.Write(sendData);

#line default
#line hidden
             __w.Write("\' === \'True\';\r\n            window.browsercheck = \'");

#line default
#line hidden
            
            #line 126 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                              __w.Write(browsercheck);

#line default
#line hidden
             __w.Write("\' === \'True\';\r\n            window.showrolechanges = \'");

#line default
#line hidden
            
            #line 127 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                 __w.Write(showrolechanges);

#line default
#line hidden
             __w.Write("\' === \'True\';\r\n            window.checkorder = \'");

#line default
#line hidden
            
            #line 128 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                            // The license's order reference, and next the asset state, are
                            // HTML-encoded only, not JavaScript-escaped, before they go into their
                            // single-quoted literals.
                            __w.Write(HttpUtility.HtmlEncode(GARTATRO.User.Current().License.UpdateCheckOrderReference));

#line default
#line hidden
             __w.Write("\';\r\n            window.assetstate = \'");

#line default
#line hidden
            
            #line 129 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                             __w.Write(HttpUtility.HtmlEncode(GARTATRO.User.Current().AssetState));

#line default
#line hidden
             __w.Write("\';\r\n            window.maxFileSize = \'");

#line default
#line hidden
            
            #line 130 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                            
                                // The httpRuntime section is read from configuration. If the
                                // lookup yields anything other than an HttpRuntimeSection, the as
                                // cast gives null and the member access throws; the empty catch
                                // swallows this and leaves window.maxFileSize as ''.
                                // MaxRequestLength is in kilobytes, e.g. 4096 for a 4 MB limit.
                                try {
            
#line default
#line hidden
            
            #line 132 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                __w.Write((System.Configuration.ConfigurationManager.GetSection("system.web/httpRuntime") as System.Web.Configuration.HttpRuntimeSection).MaxRequestLength);

#line default
#line hidden
            
            #line 132 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                            
                                } catch { }
                            
#line default
#line hidden
             __w.Write("\';\r\n            ");

#line default
#line hidden
            
            #line 134 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
             // Only users holding EditConfiguration get a window.serviceversions assignment; for
             // everyone else the property is never set and stays undefined rather than ''.
             if(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration)) {
            
#line default
#line hidden
             __w.Write("\r\n                window.serviceversions = !window.updatecheck ? \'\' : JSON.parse(\'");

#line default
#line hidden
            
            #line 136 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                       // serviceversions is serialized with Json.NET and
                                                                                       // placed inside a single-quoted string handed to
                                                                                       // JSON.parse. Because the ternary evaluates only one
                                                                                       // branch, JSON.parse does not run when
                                                                                       // window.updatecheck is false, and the property is
                                                                                       // '' in that case.
                                                                                       __w.Write(Newtonsoft.Json.JsonConvert.SerializeObject(serviceversions));

#line default
#line hidden
             __w.Write("\');\r\n            ");

#line default
#line hidden
            
            #line 137 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
             }
            
#line default
#line hidden
             // Closes the inline block and starts the tag that loads main.master.js.aspx; the
             // query string built next passes the user's context to that script.
             __w.Write("\r\n        </script>\r\n        <script type=\"text/javascript\" src=\"");

#line default
#line hidden
            
            #line 139 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                        __w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
             __w.Write("js/main.master.js.aspx?canconfigure=");

#line default
#line hidden
            
            #line 139 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                               // The permission check and the agent check become 1
                                                                                                               // or 0 flags in the URL; e.g. an agent without
                                                                                                               // EditConfiguration yields canconfigure=0&agent=1.
                                                                                                               __w.Write(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration) ? "1" : "0");

#line default
#line hidden
             __w.Write("&agent=");

#line default
#line hidden
            
            #line 139 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                          __w.Write(GARTATRO.User.Current().IsAgent() ? "1" : "0");

#line default
#line hidden
             __w.Write("&uid=");

#line default
#line hidden
            
            #line 139 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                                  __w.Write(GARTATRO.User.Current().UserID);

#line default
#line hidden
             __w.Write("&lang=");

#line default
#line hidden
            
            #line 139 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                                                  // Lang is an enum written as its integer value. The
                                                                                                                                                                                                                                  // date-time format is URL-encoded because format
                                                                                                                                                                                                                                  // strings can hold spaces and characters such as :
                                                                                                                                                                                                                                  // or / that would otherwise disturb the query
                                                                                                                                                                                                                                  // string.
                                                                                                                                                                                                                                  __w.Write((int)GARTATRO.User.Current().Lang);

#line default
#line hidden
             __w.Write("&dt=");

#line default
#line hidden
            
            #line 139 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                                                                       __w.Write(HttpUtility.UrlEncode(GARTATRO.User.Current().DateFormatTime));

#line default
#line hidden
             __w.Write("&servers=");

#line default
#line hidden
            
            #line 139 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                                                                                                                  // servers is the row count of the ScanServers table.
                                                                                                                                                                                                                                                                                                  // Application["LanguageUpdate"] must be non-null,
                                                                                                                                                                                                                                                                                                  // since ToString is called on it directly.
                                                                                                                                                                                                                                                                                                  __w.Write(ScanServers.Rows.Count);

#line default
#line hidden
             __w.Write("&langupdate=");

#line default
#line hidden
            
            #line 139 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                                                                                                                                                __w.Write(Application["LanguageUpdate"].ToString());

#line default
#line hidden
             __w.Write("&webversion=");

#line default
#line hidden
            
            #line 139 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                                                                                                                                                                                // webversion is HTML-encoded because it sits inside
                                                                                                                                                                                                                                                                                                                                                                // the double-quoted src attribute.
                                                                                                                                                                                                                                                                                                                                                                __w.Write(HttpUtility.HtmlEncode(webversion));

#line default
#line hidden
             // Starts notificationsInit. It builds notification rows and updates filter tab
             // counters from values written into it here, and none of this runs in the browser
             // until the function is called.
             __w.Write("\"></script>\r\n        <script type=\"text/javascript\">\r\n             function notificationsInit() {\r\n                ");

#line default
#line hidden
            
            #line 142 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                 // Notification rows are written only for agents, and only when the cache holds at
                 // least one notification; otherwise the function gets no row code at all.
                 if(GARTATRO.User.Current().IsAgent() && hdcache.Notifications.Count > 0) { 
            
#line default
#line hidden
             __w.Write("\r\n                            var text;\r\n                            ");

#line default
#line hidden
            
            #line 144 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                             // count starts at 1 and grows only for written entries, so the check
                             // stops the loop after 200 rows. Entries 1 through 200 each pass the
                             // test and raise count, and the next pass sees 201 and breaks.
                             int count = 1;
                            // ticketids collects tickets that have a notification by the current
                            // user. Any later notification for such a ticket, in enumeration
                            // order, is skipped; earlier ones for that ticket have already been
                            // written.
                            List<int> ticketids = new List<int>();
                            // Holding NotificationLock for the whole enumeration keeps other code
                            // that takes the same lock from changing the dictionary mid-loop,
                            // which would make the enumerator throw.
                            lock(hdcache.NotificationLock)
                            {
                                foreach (var b in hdcache.Notifications.Values)
                                {
                                    if(count > 200) { break; }
                                    if(ticketids.Contains(b.TicketID)) { continue; }
                                    // Notifications created by the current user are not shown.
                                    // They also mark their ticket, so the remaining notifications
                                    // for that ticket are skipped as well.
                                    if (b.UserID == GARTATRO.User.Current().UserID) { ticketids.Add(b.TicketID); continue; }
                                    count++;
                            
#line default
#line hidden
             __w.Write("\r\n                                    var noti = JSON.parse(\"");

#line default
#line hidden
            
            #line 154 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                      // The notification object is serialized to JSON and
                                                      // then escaped to fit inside the double-quoted
                                                      // literal given to JSON.parse. The client therefore
                                                      // gets back the same fields as noti, which is passed
                                                      // to makeTicketHistoryItem.
                                                      __w.Write(HttpUtility.JavaScriptStringEncode(Newtonsoft.Json.JsonConvert.SerializeObject(b)));

#line default
#line hidden
             __w.Write("\");\r\n                                    var tr = $(\'<tr class=\"popup\" rel=\"hdi||");

#line default
#line hidden
            
            #line 155 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                   __w.Write(b.TicketID);

#line default
#line hidden
             __w.Write("\" data-tid=\"");

#line default
#line hidden
            
            #line 155 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                      __w.Write(b.TicketID);

#line default
#line hidden
             __w.Write("\"><td valign=\"top\"><img alt=\"\" src=\"");

#line default
#line hidden
            
            #line 155 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                      __w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
             __w.Write("images/bell\' + (\'");

#line default
#line hidden
            
            #line 155 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                 // Which bell image appears is decided in the
                                                                                                                                                 // browser: when the written IsNew text equals '1'
                                                                                                                                                 // the file is bell.png, otherwise it is
                                                                                                                                                 // bell_grey.png.
                                                                                                                                                 __w.Write(b.IsNew);

#line default
#line hidden
             __w.Write("\' == \'1\' ? \'\' : \'_grey\') + \'.png\" align=\"top\" style=\"margin: 1px 7px 7px; visibility: hidden;\"\\/><br\\/><img title=\"clear\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 155 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                                                                                                                                  __w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
             // Inside these JavaScript strings closing tags are written as <\/td> and similar.
             // Since \/ is just / in JavaScript, the DOM receives ordinary tags.
             __w.Write("images/tick.png\" class=\"notificationcheck btn\" align=\"top\" style=\"margin: 1px 7px 7px;\"\\/><\\/td><\\/tr>\');\r\n                                    text = \'<td width=\"100%\"><a class=\"stoppropagation\" style=\"display: block;\" href=\"");

#line default
#line hidden
            
            #line 156 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                               __w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
             __w.Write("helpdesk/Ticket.aspx?tid=");

#line default
#line hidden
            
            #line 156 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                                                                                       __w.Write(b.TicketID);

#line default
#line hidden
             __w.Write("\"><div><b class=\"notificationtitle\">#");

#line default
#line hidden
            
            #line 156 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                                                                                                                              __w.Write(b.TicketID);

#line default
#line hidden
             __w.Write(": ");

#line default
#line hidden
            
            #line 156 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                                                                                                                                               // The subject is HTML-encoded first, so any markup
                                                                                                                                                                                                                                                                                                                               // in it shows as text. It is then
                                                                                                                                                                                                                                                                                                                               // JavaScript-escaped, so quotes and backslashes
                                                                                                                                                                                                                                                                                                                               // cannot end the single-quoted string it sits in.
                                                                                                                                                                                                                                                                                                                               // The author name below uses the same pairing.
                                                                                                                                                                                                                                                                                                                               __w.Write(HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(b.Subject)));

#line default
#line hidden
             __w.Write("<\\/b><\\/div><div>\';\r\n                                    text += makeTicketHistoryItem(noti);\r\n                                    text += \'<\\/div><div class=\"notificationhistoryid\">");

#line default
#line hidden
            
            #line 158 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                     __w.Write(b.HistoryID);

#line default
#line hidden
             __w.Write("<\\/div>\';         \r\n                                    tr.append(text + \'<div>\' + ((");

#line default
#line hidden
            
            #line 159 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                 // TypeID is written as a bare number and compared
                                                                 // with 19 in the browser. For that value the by-name
                                                                 // part is left out, and only the date line follows.
                                                                 __w.Write(b.TypeID);

#line default
#line hidden
             __w.Write(" == 19 ? \'\' : \' ");

#line default
#line hidden
            
            #line 159 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                        __w.Write(GARTATRO.Tr.Do("by", true));

#line default
#line hidden
             __w.Write(" <b>");

#line default
#line hidden
            
            #line 159 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                        __w.Write(HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(b.Name)));

#line default
#line hidden
             __w.Write("<\\/b>\') + \'<\\/div><div style=\"font-size: 11px;\">@");

#line default
#line hidden
            
            #line 159 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                     // The date uses the user's own format string with
                                                                                                                                                                                                     // InvariantCulture, so month and day names come out
                                                                                                                                                                                                     // in English whatever the server culture is.
                                                                                                                                                                                                     __w.Write(b.Date.ToString(GARTATRO.User.Current().DateFormatTime, System.Globalization.CultureInfo.InvariantCulture));

#line default
#line hidden
             __w.Write("<\\/div><\\/a><\\/td>\') + \'<\\/div>\');\r\n                                    $(\'#notificationsdiv table tbody\').append(tr);\r\n                                 ");

#line default
#line hidden
            
            #line 161 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                   
                                }
                            }
                        
#line default
#line hidden
            
            #line 164 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                }
                // Filter tab counters are refreshed for every agent, whether or not any
                // notification was written above. hdcache.Filtertabs is enumerated while the
                // current user's TabsLock is held.
                if(GARTATRO.User.Current().IsAgent()) {
                    lock(GARTATRO.User.Current().TabsLock) {
                        foreach (var c in hdcache.Filtertabs) {
            
#line default
#line hidden
             // For each cached entry, keyed by tab ID with a numeric value, the browser code acts
             // only when #filtertab<key> exists and its parent is not the selected tab.
             __w.Write("\r\n                        if($(\'#filtertab");

#line default
#line hidden
            
            #line 168 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                __w.Write(c.Key);

#line default
#line hidden
             __w.Write("\').length > 0) if(!$(\'#filtertab");

#line default
#line hidden
            
            #line 168 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                        __w.Write(c.Key);

#line default
#line hidden
             __w.Write("\').parent().hasClass(\'selectedtab\')) {\r\n                            if ($(\'#filtertab");

#line default
#line hidden
            
            #line 169 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                  __w.Write(c.Key);

#line default
#line hidden
             // When the tab has no counter yet, the cached value is appended in parentheses, e.g.
             // ' (12)'.
             __w.Write(" .otherfilteramount\').length === 0) {\r\n                                $(\'#filtertab");

#line default
#line hidden
            
            #line 170 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                     __w.Write(c.Key);

#line default
#line hidden
             __w.Write("\').append(\'<span class=\"otherfilteramount\"> (");

#line default
#line hidden
            
            #line 170 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                          __w.Write(c.Value);

#line default
#line hidden
             // Otherwise the shown total is read back by stripping the parentheses and parsing it,
             // any earlier change badge is removed, and the difference is shown with a sign. For
             // example, a shown 12 with a cached 15 gives ' +3', a cached 10 gives ' -2', and
             // equal values add nothing; the parenthesised total itself is left unchanged.
             __w.Write(")</span>\');\r\n                            }\r\n                            else {\r\n                                var total = parseInt($(\'#filtertab");

#line default
#line hidden
            
            #line 172 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                    __w.Write(c.Key);

#line default
#line hidden
             __w.Write(" .otherfilteramount\').html().replace(\'(\', \'\').replace(\')\', \'\'));\r\n                                $(\'#filtertab");

#line default
#line hidden
            
            #line 173 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                     __w.Write(c.Key);

#line default
#line hidden
             __w.Write(" .otherfilteramountchange\').remove();\r\n                                var addage = parseInt(\'");

#line default
#line hidden
            
            #line 174 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                  __w.Write(c.Value);

#line default
#line hidden
             __w.Write("\') - total;\r\n                                if (addage != 0) $(\'#filtertab");

#line default
#line hidden
            
            #line 175 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                __w.Write(c.Key);

#line default
#line hidden
             __w.Write("\').append(\'<span class=\"otherfilteramountchange\"> \' + (addage > 0 ? \'+\' : \'\') + addage + \'</span>\');\r\n                            }\r\n                        }\r\n                    ");

#line default
#line hidden
            
            #line 178 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                       }
                    }
                }
                
#line default
#line hidden
             // Closes notificationsInit; the shortcut code that follows goes into the same script
             // block after it.
             __w.Write("\r\n            }\r\n\r\n            ");

#line default
#line hidden
            
            #line 182 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
             // Row 0 of hdSettings must exist, and its shortcuts column must hold text that
             // bool.Parse accepts (True or False, in any case); otherwise rendering throws here.
             if(bool.Parse(hdSettings.Rows[0]["shortcuts"].ToString())) {
                // The condition reads !agent || (agent && own setting), which equals !agent || own
                // setting. For example, an agent whose agentconfig holds False gets no shortcut
                // code even with the site setting on, while Session["agentconfig"] is never read
                // for non-agents.
                if(!GARTATRO.User.Current().IsAgent() || GARTATRO.User.Current().IsAgent() && bool.Parse(((DataTable)Session["agentconfig"]).Rows[0]["shortcuts"].ToString())) { 
            
#line default
#line hidden
            
            #line 189 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                // Writes a stored block of text (offset 2966, length 667) from the page's resource
                // data. The per-shortcut tests below use an event variable e, and the text after
                // the loop closes braces and a '});', so this block must open those scopes.
                WriteUTF8ResourceString(__w, 2966, 667, true);
            
#line default
#line hidden
            
            #line 197 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                         // Each configured shortcut adds one test of e.which against its
                         // HTML-encoded code. JavaScript's == converts the quoted text for
                         // comparison with the numeric key value.
                         foreach (var b in hdshortcuts.Values)  { 
            
#line default
#line hidden
             __w.Write("\r\n                            if (e.which == \'");

#line default
#line hidden
            
            #line 198 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                      __w.Write(HttpUtility.HtmlEncode(b.Code));

#line default
#line hidden
             __w.Write("\') {\r\n                                ");

#line default
#line hidden
            
            #line 199 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                 // ShortcutID picks the action body. An ID that matches no case
                                 // leaves the if body empty, so that key does nothing.
                                 switch(b.ShortcutID){ 
                                    case (int)GARTATRO.Enums.HDShortcuts.Dashboard:
                            
#line default
#line hidden
             __w.Write("window.location = \'");

#line default
#line hidden
            
            #line 201 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                        __w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
             __w.Write("Default.aspx\';");

#line default
#line hidden
            
            #line 201 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                 
                                        break;
                                    // Session["prevtabs"] must hold an int array with at least one
                                    // element; its first entry becomes the fid of the tickets
                                    // list.
                                    case (int)GARTATRO.Enums.HDShortcuts.OpenTickets:
                            
#line default
#line hidden
             __w.Write("window.location = \'");

#line default
#line hidden
            
            #line 204 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                        __w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
             __w.Write("helpdesk/Tickets.aspx?fid=");

#line default
#line hidden
            
            #line 204 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                             __w.Write(((int[])Session["prevtabs"])[0]);

#line default
#line hidden
             __w.Write("\';");

#line default
#line hidden
            
            #line 204 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                           
                                        break;
                                    case (int)GARTATRO.Enums.HDShortcuts.Calendar:
                                        // Users who are not agents, or who lack AccessCalendar,
                                        // get an empty body here, so the key is ignored for them.
                                        if (GARTATRO.User.Current().IsAgent() && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessCalendar)) { 
            
#line default
#line hidden
             __w.Write("\r\n                                                        window.location = \'");

#line default
#line hidden
            
            #line 207 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                        __w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
             __w.Write("Calendar/Default.aspx\';\r\n                                                    ");

#line default
#line hidden
            
            #line 208 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                         }
                                        break;
                                    case (int)GARTATRO.Enums.HDShortcuts.Knowledgebase:
                                        // Knowledgebase navigation is written when the knowledge
                                        // base is enabled and either it is not agent-only or the
                                        // user is an agent. Both columns go through bool.Parse and
                                        // must hold valid text.
                                        if (bool.Parse(hdSettings.Rows[0]["kbenabled"].ToString()) && (!bool.Parse(hdSettings.Rows[0]["kbagentonly"].ToString()) || GARTATRO.User.Current().IsAgent())) { 
            
#line default
#line hidden
             __w.Write("\r\n                                                        window.location = \'");

#line default
#line hidden
            
            #line 211 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                        __w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
             __w.Write("Knowledgebase/Default.aspx\';\r\n                                                    ");

#line default
#line hidden
            
            #line 212 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                         }
                                        break;
                                    case (int)GARTATRO.Enums.HDShortcuts.NewTicket:
                            
#line default
#line hidden
             __w.Write("window.location = \'");

#line default
#line hidden
            
            #line 214 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                        __w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
             __w.Write("helpdesk/NewTicket.aspx?tid=");

#line default
#line hidden
            
            #line 214 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                         // SessionObjects is cast to a string-keyed
                                                                                                         // dictionary, and its newticket entry is unboxed to
                                                                                                         // int. A missing key, or a value that is not a boxed
                                                                                                         // int, throws during rendering.
                                                                                                         __w.Write((int)((Dictionary<string, object>)GARTATRO.User.Current().SessionObjects)["newticket"]);

#line default
#line hidden
             __w.Write("\';");

#line default
#line hidden
            
            #line 214 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                            
                                        break;
                                    case (int)GARTATRO.Enums.HDShortcuts.HelpdeskInfo:
                            
#line default
#line hidden
             // Opens the client StandardDialog with the shortcut info action and a translated
             // title.
             __w.Write("StandardDialog(\'");

#line default
#line hidden
            
            #line 217 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                        __w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
             __w.Write("GlobalActions.aspx?action=shortcutinfo\', \'");

#line default
#line hidden
            
            #line 217 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                      __w.Write(GARTATRO.Tr.Do("Helpdesk shortcuts info", true));

#line default
#line hidden
             __w.Write("\');");

#line default
#line hidden
            
            #line 217 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                               
                                        break;
                                    case (int)GARTATRO.Enums.HDShortcuts.OpenTab:
                                        // With WebsiteAccess the script steps from .selectedtab to
                                        // its parent's previous sibling; without it, the previous
                                        // sibling of .selectedtab itself is checked. Navigation
                                        // happens only if that neighbour is or holds a
                                        // notselectedtab, and it uses the href of the first
                                        // matching link inside.
                                        if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess)) {
            
#line default
#line hidden
             __w.Write("if($(\'.selectedtab\').parent().prev().find(\'.notselectedtab\').length > 0) { window.location = $(\'.selectedtab\').parent().prev().find(\'a:first-child\').attr(\'href\'); } ");

#line default
#line hidden
            
            #line 219 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                                                                                                      
                                        } else { 
            
#line default
#line hidden
             __w.Write("if($(\'.selectedtab\').prev().hasClass(\'notselectedtab\')) { window.location = $(\'.selectedtab\').prev().find(\'a:first-child\').attr(\'href\'); } ");

#line default
#line hidden
            
            #line 220 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                                                                                     
                                        }
                                        break;
                                    case (int)GARTATRO.Enums.HDShortcuts.CloseTab:
                                        // Same as the previous case but toward the next tab: both
                                        // markup layouts are handled, stepping to the following
                                        // sibling instead of the preceding one.
                                        if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess)) {
            
#line default
#line hidden
             __w.Write("if($(\'.selectedtab\').parent().next().find(\'.notselectedtab\').length > 0) { window.location = $(\'.selectedtab\').parent().next().find(\'a:first-child\').attr(\'href\'); } ");

#line default
#line hidden
            
            #line 222 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                                                                                                      
                                        } else { 
            
#line default
#line hidden
             __w.Write("if($(\'.selectedtab\').next().hasClass(\'notselectedtab\')) { window.location = $(\'.selectedtab\').next().find(\'a:first-child\').attr(\'href\'); } ");

#line default
#line hidden
            
            #line 223 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                           
                                        }
                                        break;
                                    case (int)GARTATRO.Enums.HDShortcuts.CloseTicket:
                            
#line default
#line hidden
             // Simulates a click on #closeticket2, and the next case does the same on
             // #editticketdetails. On pages without the element jQuery matches nothing, so the key
             // has no effect.
             __w.Write("$(\'#closeticket2\').trigger(\'click\');");

#line default
#line hidden
            
            #line 225 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                 
                                        break;
                                    case (int)GARTATRO.Enums.HDShortcuts.EditTicketDetails:
                            
#line default
#line hidden
             __w.Write("$(\'#editticketdetails\').trigger(\'click\');");

#line default
#line hidden
            
            #line 227 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                           
                                        break;
                                    case (int)GARTATRO.Enums.HDShortcuts.JumpToTicket:
                            
#line default
#line hidden
             // The dialog call is assembled from the translated title, two stored resource blocks
             // and the path prefix between them. These writes form a single statement, so their
             // order must be kept.
             __w.Write("\r\n                                                    StandardDialog(\'");

#line default
#line hidden
            
            #line 230 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                __w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
             __w.Write("helpdesk/HelpdeskActions.aspx?action=jumptoticket\', \'");

#line default
#line hidden
            
            #line 230 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                       __w.Write(GARTATRO.Tr.Do("Go to ticket nr", true));

#line default
#line hidden
            
            #line 230 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                 WriteUTF8ResourceString(__w, 3633, 261, true);
            
#line default
#line hidden
            
            #line 230 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                __w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 230 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                WriteUTF8ResourceString(__w, 3894, 1054, true);
            
#line default
#line hidden
            
            #line 230 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                                                                                                                                                                                                                                          
                                        break;
                                }
                                
#line default
#line hidden
             __w.Write("\r\n                            }\r\n                        ");

#line default
#line hidden
            
            #line 233 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                         }
                        
#line default
#line hidden
             // Closes the last shortcut test and the handler scope opened by the resource block.
             // Each handled key event then clears shorcutignore after 1000 ms.
             __w.Write("\r\n                    }\r\n                    setTimeout(function() { shorcutignore = false; }, 1000);\r\n                });\r\n            ");

#line default
#line hidden
            
            #line 237 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
                }
             }
            
#line default
#line hidden
             // Ends the inline script whether or not any shortcut code was written.
             __w.Write("\r\n         </script>\r\n    ");

#line default
#line hidden
            
            #line 239 "C:\ProgramData\RalvorixHelpdeskWebsite\Agent\main.master"
        }
    }
}
