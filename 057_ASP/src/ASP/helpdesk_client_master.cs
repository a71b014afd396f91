/*
 * Renders the helpdesk master page body directly into an HtmlTextWriter: a top bar, then the
 * page's content control, then agent-only popups and an inactive-agent notice. The top bar has two
 * layouts, chosen by the customheader flag in the first row of hdheader. Both layouts show the
 * user thumbnail, an optional inactive badge and a name. Agents also get counters for unassigned
 * tickets, notifications, event reminders and mail server errors, all read from hdcache. After the
 * content control, agents receive hidden panels listing tickets, notifications, mail server states
 * and event reminders with snooze controls, plus a hidden snooze select. Shared hdcache
 * collections are enumerated inside Cache_lock of the current user or UnassignedLock, and most
 * written pieces are wrapped in begin and end tracing calls.
 */
namespace ASP {
    
    
    public partial class helpdesk_client_master : global::helpdesk_Client {
        
        /// <summary>
        /// Writes the body straight to __w in document order, so the order of the statements is the
        /// order of the HTML and moving any write moves markup. parameterContainer supplies the
        /// control rendered between the top bar and the popups. The method expects hdheader and
        /// user to each have a first row, and Application["hdsetup"] to hold a DataTable whose
        /// first row has a boolean disablehelpdesk cell. A missing first row makes Rows[0] throw
        /// partway through, after earlier markup has already gone to the writer.
        /// </summary>
        private void __RenderBody1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
// The method opens with an EndRenderTracing call and then follows one pattern: each chunk is
// opened by BeginRenderTracing and closed by EndRenderTracing. In the begin calls, the two numbers
// chain from one chunk to the next: 17366 plus 52 gives 17418, which is where the next chunk
// starts. The flag is true where the chunk is fixed text written as a literal and false where it
// is code. New writes keep their meaning only if they stay inside such a pair.
__PageInspector_EndRenderTracing(new object [] {__w});
// The outer containers open here before the header bar. The bar written by either branch below
// sits inside them, and the closing tag written just before the content control ends one of them.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 17366, 52, true});__w.Write("\r\n    <div id=\"minwidth\">\r\n<div class=\"grtop\">\r\n    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 17418, 72, false});
    // Chooses between the two top-bar layouts. bool.Parse accepts only text reading True or False,
    // ignoring case and surrounding spaces. A database null in customheader converts to an empty
    // string through ToString, and the parse then throws FormatException. An empty hdheader table
    // makes Rows[0] throw before that. Any other text, such as 1 or yes, also throws rather than
    // being read as true.
    if (bool.Parse(hdheader.Rows[0]["customheader"].ToString())) {
__PageInspector_EndRenderTracing(new object [] {__w});
// The custom bar is 71 pixels tall and repeats its background horizontally. Its left part holds
// the logo link, whose href is the helpdesk start page resolved from the application root by
// ResolveUrl in the next write. That makes the link independent of how deep the current page sits.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 17490, 173, true});__w.Write("\r\n        <div class=\"topbar\" style=\"background-repeat: repeat-x; height: 71px;\">\r\n            <div style=\"float:left;\" class=\"hidem\">\r\n                <a id=\"hdlogo\" href=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 17663, 43, false});
__w.Write(this.ResolveUrl("~/helpdesk/Default.aspx"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 17706, 24, true});__w.Write("\">\r\n                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 17730, 47, false});
     // The logo image is written only when hdlogo differs from the empty string; with an empty
     // value the anchor stays in the markup with no content. A null hdlogo also differs from the
     // empty string, so it passes this test, and the concatenation below then yields just the logo
     // folder path.
     if (hdlogo != "") {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 17777, 36, true});__w.Write("\r\n                        <img src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 17813, 35, false});
// Unlike the link above, the logo path is relative to the current page rather than resolved from
// the root. The whole path is HTML-encoded because it lands inside a src attribute. For example,
// an hdlogo of a.png gives ../helpdesk/logo/a.png.
__w.Write(System.Web.HttpUtility.HtmlEncode("../helpdesk/logo/" + hdlogo));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 17848, 32, true});__w.Write("\" alt=\"\"/>\r\n                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 17880, 7, false});
    }
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 17887, 40, true});__w.Write("\r\n                </a>\r\n                ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 17927, 80, false});
     // The title link is written only when showname parses as true. It reads the same first
     // hdheader row and follows the same bool.Parse rules as customheader above. Its href is the
     // fixed path /helpdesk/ and does not go through ResolveUrl, unlike the logo link.
     if (bool.Parse(hdheader.Rows[0]["showname"].ToString())) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 18007, 56, true});__w.Write("\r\n                    <a id=\"hdtitle\" href=\"/helpdesk/\">");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 18063, 29, false});
// The name cell is passed to the object overload of HtmlEncode, which turns the value into text
// before encoding it. This way a helpdesk name containing angle brackets or ampersands shows as
// text inside the link.
__w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["name"]));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 18092, 22, true});__w.Write("</a>\r\n                ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 18114, 7, false});
    }
__PageInspector_EndRenderTracing(new object [] {__w});
// The right-hand block is absolutely positioned 5 pixels from the right edge with 6 pixels of top
// padding. It sits over the bar at that spot however wide the logo and title on the left turn out
// to be.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 18121, 152, true});__w.Write("\r\n            </div>\r\n        \r\n            <div style=\"position: absolute; right: 5px; top: 0px; padding-top:6px;padding-right:5px;\">\r\n                ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 18273, 104, false});
     // Only agents get the status icons; other viewers skip to the thumbnail. hasMailError is
     // declared here because the scan below must finish before the mail icon div's style is
     // written. That style is written in the middle of the div's opening tag.
     if (GARTATRO.User.Current().IsAgent()) {
         bool hasMailError = false;
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 18377, 88, true});__w.Write("\r\n                        <div style=\"margin-top: 8px; margin-right: 10px; width: 20px; ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 18465, 195, false});
                                    // Scans the mail server entries while holding the current
                                    // user's Cache_lock, so other code taking the same lock cannot
                                    // change them during the loop. Any entry whose status at index
                                    // 1 is not the text 0 sets hasMailError, and the loop never
                                    // stops early. Worked case: statuses 0 and 4 give true,
                                    // because the spinner status 4 counts too; an empty collection
                                    // fails the count test and leaves false.
                                    lock (GARTATRO.User.Current().Cache_lock)
                                    {
                                        if (hdcache.Mailservers.Count > 0)
                                        {
                                            foreach (string[] pair in hdcache.Mailservers)
                                            {
                                                if (pair[1] != "0")
                                                {
                                                    hasMailError = true;
                                                }
                                            }
                                        }
                                    }
                                    // With no error, the mail div is written with display none;
                                    // with any error it is inline-block. Either way the div has
                                    // the id mailservererrors, so the element is present in the
                                    // page and only its visibility differs.
                                    if (!hasMailError) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 18660, 15, true});__w.Write("display: none; ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 18675, 10, false});
    } else {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 18685, 22, true});__w.Write("display: inline-block;");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 18707, 5, false});
    }
__PageInspector_EndRenderTracing(new object [] {__w});
// The mail icon link points at a bare hash, and its image path begins with PathPrefix. The rest of
// that tag comes from the stored markup written next rather than from an inline literal.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 18712, 118, true});__w.Write("\" id=\"mailservererrors\">\r\n                            <a href=\"#\" style=\"color: #ffffff; padding-top: 2px;\"><img src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 18830, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
// WriteUTF8ResourceString writes a stored markup block selected by the offset and length given
// here, instead of an inline string. Because the next writes are PathPrefix, images/star and .png,
// this block has to end inside the star image's src attribute. Editing it requires keeping that
// boundary.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 18855, 397, true});this.WriteUTF8ResourceString(__w, 24949, 397, true);__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 19252, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 19277, 11, true});__w.Write("images/star");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 19288, 50, false});
// The unassigned-tickets star is grey when the collection is empty. A count of 0 selects
// images/star_grey.png, and any positive count selects images/star.png.
__w.Write(hdcache.Unassigned.Count > 0 ? "" : "_grey");
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 19338, 54, true});__w.Write(".png\" align=\"absbottom\" width=\"16\" height=\"16\"/><span ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 19392, 40, false});
     // The counter span gets an inline display none when the unassigned collection is empty. The
     // span itself is always written and closed by the following > and count text, so the tag
     // stays well formed in both cases.
     if (hdcache.Unassigned.Count == 0) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 19432, 22, true});__w.Write("style=\"display: none;\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 19454, 6, false});
     }
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 19460, 1, true});__w.Write(">");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 19461, 77, false});
// The test uses Unassigned.Count while the written number comes from UnassignedCount. With an
// empty collection the span receives empty text whatever UnassignedCount holds. With entries
// present, it shows UnassignedCount, for example 5.
__w.Write(hdcache.Unassigned.Count > 0 ? hdcache.UnassignedCount.ToString() : "");
__PageInspector_EndRenderTracing(new object [] {__w});
// A stored markup block of length 290 follows the star's count. As the next writes show, it ends
// where the bell image's src path begins, so PathPrefix and images/bell complete that attribute.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 19538, 290, true});this.WriteUTF8ResourceString(__w, 25346, 290, true);__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 19828, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 19853, 11, true});__w.Write("images/bell");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 19864, 52, false});
// The bell follows NotificationCount in all three places. A value of 0 gives images/bell_grey.png,
// a hidden span and empty text. A value of 3 gives images/bell.png, a visible span and the text 3.
__w.Write(hdcache.NotificationCount == 0 ? "_grey" : "");
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 19916, 54, true});__w.Write(".png\" align=\"absbottom\" width=\"16\" height=\"16\"/><span ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 19970, 41, false});
     if (hdcache.NotificationCount == 0) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 20011, 22, true});__w.Write("style=\"display: none;\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 20033, 6, false});
     }
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 20039, 1, true});__w.Write(">");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 20040, 79, false});
__w.Write(hdcache.NotificationCount > 0 ? hdcache.NotificationCount.ToString() : "");
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 20119, 69, true});__w.Write("</span></a>\r\n                        </div>\r\n                        ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 20188, 87, false});
                   // Reminders are shown only to agents with the AlterEvents permission. Every
                   // agent still gets a div with the id eventreminders and the same 20-pixel width
                   // and margins. For those without the permission it is simply empty and hidden,
                   // so the icon row keeps the same spacing for both kinds of agent.
                   if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterEvents)) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 20275, 114, true});__w.Write("\r\n                            <div style=\"display: inline-block; margin-top: 8px; margin-right: 9px; width: 20px; ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 20389, 44, false});
                       // With no reminders the div uses visibility hidden rather than display
                       // none. It therefore still takes its 20 pixels in the row while showing
                       // nothing, and the count span below receives empty text.
                       if (hdcache.EventReminders.Count == 0) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 20433, 19, true});__w.Write("visibility: hidden;");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 20452, 5, false});
                       }
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 20457, 151, true});__w.Write("\" id=\"eventreminders\">\r\n                                <a href=\"#\" class=\"eventreminders\" style=\"opacity: 0.7; color: #ffffff;\"><img alt=\"tasks\" src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 20608, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 20633, 42, true});__w.Write("images/date.png\" align=\"absbottom\"/><span>");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 20675, 86, false});
// A positive reminder count becomes the span text, for example 2. Zero writes nothing, which
// together with the hidden div leaves no visible badge.
__w.Write(hdcache.EventReminders.Count > 0 ? hdcache.EventReminders.Count.ToString() : "");
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 20761, 73, true});__w.Write("</span></a>\r\n                            </div>\r\n                        ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 20834, 64, false});
                   } else {
__PageInspector_EndRenderTracing(new object [] {__w});
// Placeholder for agents without AlterEvents: same id, inline-block display, margins and width,
// hidden, with no link, image or count inside.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 20898, 187, true});__w.Write("\r\n                            <div style=\"display: inline-block; margin-top: 8px; margin-right: 9px; width: 20px; visibility: hidden;\" id=\"eventreminders\"></div>\r\n                        ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 21085, 36, false});
                   }
    }
__PageInspector_EndRenderTracing(new object [] {__w});
// The user area follows for every viewer, agent or not. It contains a 22-pixel thumbnail floated
// left, an optional inactive badge, the name and the settings button.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 21121, 90, true});__w.Write("\r\n                    <div style=\"display: inline-block;\">\r\n                    <img src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 21211, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
// The thumbnail URL is assembled piece by piece: Thumbnail.aspx under PathPrefix, then user and
// domain from the first row of user, HTML-encoded, then a fixed size of 22 matching the width and
// height attributes. Last comes the text returned by GetUserImageVersion. The separators are
// written as &amp; because the URL sits inside an HTML attribute.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 21236, 20, true});__w.Write("Thumbnail.aspx?user=");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 21256, 31, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["username"]));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 21287, 12, true});__w.Write("&amp;domain=");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 21299, 33, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["userdomain"]));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 21332, 17, true});__w.Write("&amp;size=22&amp;");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 21349, 128, false});
// GetUserImageVersion receives an empty first argument, then the domain and the username. Both
// come through ToString, so a database null arrives as an empty string rather than null. Its
// result is written after the trailing &amp; as the last part of the query string.
__w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", user.Rows[0]["userdomain"].ToString(), user.Rows[0]["username"].ToString()));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 21477, 84, true});__w.Write("\" width=\"22\" height=\"22\" class=\"rimage\" style=\"float: left;\"/>\r\n                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 21561, 134, false});
                     // The inactive badge appears only when the helpdesk is not disabled and the
                     // current user is inactive. The hdsetup table is read from Application state
                     // on every render. The direct cast to bool requires the first row's
                     // disablehelpdesk cell to hold a boolean; a database null there makes the
                     // cast throw InvalidCastException.
                     if (!(bool)((System.Data.DataTable)this.Application["hdsetup"]).Rows[0]["disablehelpdesk"] && GARTATRO.User.Current().Inactive) {
__PageInspector_EndRenderTracing(new object [] {__w});
// The badge image is 24 pixels square and absolutely positioned 24 pixels to the left of a
// relatively positioned, left-floated span. It is therefore drawn over the area to its left, where
// the thumbnail was just placed, instead of taking room of its own.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 21695, 93, true});__w.Write("\r\n                        <span style=\"position: relative; float: left;\"><img alt=\"I\" title=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 21788, 39, false});
__w.Write(GARTATRO.Tr.Do("Inactive helpdesk agent"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 21827, 7, true});__w.Write("\" src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 21834, 26, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 21860, 134, true});__w.Write("images/crossover_red.png\" style=\"position: absolute; left: -24px; top: 0px;\" width=\"24\" height=\"24\"/></span>    \r\n                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 21994, 7, false});
     }
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 22001, 126, true});__w.Write("\r\n                    <div style=\"float:left;margin-left:4px;padding-top:6px;\"> \r\n                        <span style=\"color: ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 22127, 34, false});
// The name colour comes from the colortext cell of the first hdheader row and goes into the inline
// style, HTML-encoded like the other attribute values. If the text is not a CSS colour, the
// browser ignores the color declaration and the name takes its inherited colour.
__w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colortext"]));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 22161, 19, true});__w.Write("; float: left;\"><b>");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 22180, 35, false});
// The custom layout shows the current user's Displayname. The default layout further down shows
// the name cell of the user table instead, so the two layouts can show different text for the same
// person.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().Displayname));
__PageInspector_EndRenderTracing(new object [] {__w});
// The settings button links to a bare hash and carries the id userdetails. The default layout
// writes the same id, but only one branch runs per render, so the id occurs once in the page.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 22215, 118, true});__w.Write("</b></span>\r\n                        <a id=\"userdetails\" class=\"btn\" href=\"#\"><img width=\"18\" height=\"18\" alt=\"\" src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 22333, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
// The four closing divs end, in order: the name block, the inline-block user area, the absolutely
// positioned right-hand block and the 71-pixel custom bar. This closes the custom branch.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 22358, 184, true});__w.Write("images/gearb24.png\" align=\"absbottom\"/>&nbsp;<span class=\"unicodefont\">&#x25BE;</span></a>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 22542, 19, false});
} else {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 22561, 59, true});__w.Write("\r\n        <div class=\"topbar\" style=\"background-image: url(");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 22620, 37, false});
__w.Write(this.ResolveUrl("~/images/bar1.png"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 22657, 120, true});__w.Write(");background-repeat: repeat-x; height: 38px;\">\r\n            <div style=\"float:left;width:174px;\" class=\"hidem\"><a href=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 22777, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 22802, 24, true});__w.Write("Default.aspx\"><img src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 22826, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
// A stored block of length 284 continues the logo markup. Because the next writes are PathPrefix
// and Thumbnail.aspx, it must end inside the thumbnail image's src attribute.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 22851, 284, true});this.WriteUTF8ResourceString(__w, 25636, 284, true);__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 23135, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
// Same thumbnail URL as in the custom layout, built from the same user row, size 22 and image
// version. If one copy is changed but not the other, the two layouts request different images.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 23160, 20, true});__w.Write("Thumbnail.aspx?user=");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 23180, 31, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["username"]));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 23211, 12, true});__w.Write("&amp;domain=");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 23223, 33, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["userdomain"]));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 23256, 17, true});__w.Write("&amp;size=22&amp;");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 23273, 128, false});
__w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", user.Rows[0]["userdomain"].ToString(), user.Rows[0]["username"].ToString()));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 23401, 91, true});__w.Write("\" alt=\"\" width=\"22\" height=\"22\" class=\"rimage\" style=\"float: left;\"/>\r\n                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 23492, 134, false});
                     // Same inactive test as in the custom layout, with the same bool cast rule.
                     // Only the title text on the badge differs: the shorter Inactive agent
                     // wording here.
                     if (!(bool)((System.Data.DataTable)this.Application["hdsetup"]).Rows[0]["disablehelpdesk"] && GARTATRO.User.Current().Inactive) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 23626, 93, true});__w.Write("\r\n                        <span style=\"position: relative; float: left;\"><img alt=\"I\" title=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 23719, 30, false});
__w.Write(GARTATRO.Tr.Do("Inactive agent"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 23749, 7, true});__w.Write("\" src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 23756, 26, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 23782, 134, true});__w.Write("images/crossover_red.png\" style=\"position: absolute; left: -24px; top: 0px;\" width=\"24\" height=\"24\"/></span>    \r\n                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 23916, 7, false});
     }
__PageInspector_EndRenderTracing(new object [] {__w});
// In this layout the name colour is fixed at #cccccc rather than taken from colortext, and the
// name is the name cell of the user table, HTML-encoded.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 23923, 152, true});__w.Write("\r\n                    <div style=\"float:left;margin-left:4px;padding-top:6px;\"> \r\n                        <span style=\"color: #cccccc; float: left;\"><b>");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 24075, 27, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["name"]));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 24102, 118, true});__w.Write("</b></span>\r\n                        <a id=\"userdetails\" class=\"btn\" href=\"#\"><img width=\"18\" height=\"18\" alt=\"\" src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 24220, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
// After the user block closes, the agent icons follow as float-right divs. With right floats the
// first div written ends up rightmost and later ones line up to its left, so writing order here is
// the reverse of screen order.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 24245, 160, true});__w.Write("images/gearb24.png\" align=\"absbottom\"/>&nbsp;<span class=\"unicodefont\">&#x25BE;</span></a>\r\n                    </div>\r\n                </div>\r\n                ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 24405, 137, false});
                 // Agents get the same four indicators as in the custom layout, written in
                 // reverse: events, bell, star, then mail errors. The right floats lay them out on
                 // screen as mail errors, star, bell and events from left to right, the same order
                 // the custom layout writes them in.
                 if (GARTATRO.User.Current().IsAgent()) {
                     if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterEvents)) {
__PageInspector_EndRenderTracing(new object [] {__w});
// Reminder div for agents with AlterEvents, floated right with a 20-pixel margin. When there are
// no reminders it is hidden with visibility hidden and keeps its slot.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 24542, 102, true});__w.Write("\r\n                        <div style=\"float: right; margin-top: 8px; margin-right: 20px; width: 20px; ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 24644, 44, false});
                         if (hdcache.EventReminders.Count == 0) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 24688, 20, true});__w.Write("visibility: hidden; ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 24708, 67, false});
                         }
                         if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterEvents)) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 24775, 18, true});__w.Write("margin-top: -50px;");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 24793, 5, false});
                         }
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 24798, 147, true});__w.Write("\" id=\"eventreminders\">\r\n                            <a href=\"#\" class=\"eventreminders\" style=\"float: right; color: #ffffff;\"><img alt=\"tasks\" src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 24945, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 24970, 42, true});__w.Write("images/date.png\" align=\"absbottom\"/><span>");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 25012, 86, false});
__w.Write(hdcache.EventReminders.Count > 0 ? hdcache.EventReminders.Count.ToString() : "");
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 25098, 65, true});__w.Write("</span></a>\r\n                        </div>\r\n                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 25163, 56, false});
                     } else {
__PageInspector_EndRenderTracing(new object [] {__w});
// Agents without AlterEvents get an empty, hidden float-right div with the same width and margins,
// so the other icons keep their positions. Unlike the custom layout's placeholder, this one has no
// id.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 25219, 173, true});__w.Write("\r\n                    \r\n                        <div style=\"margin-top: 8px; margin-right: 20px; width: 20px; visibility: hidden; float: right;\"></div>\r\n                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 25392, 7, false});
                     }
__PageInspector_EndRenderTracing(new object [] {__w});
// A stored block of length 260 leads into the bell icon. It must end inside the bell image's src,
// which PathPrefix and images/bell then complete.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 25399, 260, true});this.WriteUTF8ResourceString(__w, 25920, 260, true);__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 25659, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 25684, 11, true});__w.Write("images/bell");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 25695, 54, false});
// Here the grey state and the span's hidden state follow Notifications.Count, while the number
// written follows NotificationCount. With an empty collection the icon is grey and the span
// hidden, whatever NotificationCount holds.
__w.Write(hdcache.Notifications.Count == 0 ? "_grey" : "");
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 25749, 53, true});__w.Write(".png\" align=\"absbottom\"width=\"16\" height=\"16\"/><span ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 25802, 43, false});
                     if (hdcache.Notifications.Count == 0) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 25845, 22, true});__w.Write("style=\"display: none;\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 25867, 6, false});
                     }
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 25873, 1, true});__w.Write(">");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 25874, 79, false});
__w.Write(hdcache.NotificationCount > 0 ? hdcache.NotificationCount.ToString() : "");
__PageInspector_EndRenderTracing(new object [] {__w});
// A stored block of length 311 follows the bell's count and ends inside the star image's src,
// which PathPrefix and images/star complete.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 25953, 311, true});this.WriteUTF8ResourceString(__w, 26180, 311, true);__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 26264, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 26289, 11, true});__w.Write("images/star");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 26300, 50, false});
// The star is grey when Unassigned is empty and coloured otherwise; the span's hidden state
// follows the same collection count.
__w.Write(hdcache.Unassigned.Count > 0 ? "" : "_grey");
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 26350, 54, true});__w.Write(".png\" align=\"absbottom\" width=\"16\" height=\"16\"/><span ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 26404, 40, false});
                     if (hdcache.Unassigned.Count == 0) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 26444, 22, true});__w.Write("style=\"display: none;\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 26466, 6, false});
                     }
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 26472, 1, true});__w.Write(">");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 26473, 75, false});
// Both the test and the written number use UnassignedCount here: 4 writes 4 and 0 writes empty
// text. The span's hidden state, however, follows Unassigned.Count.
__w.Write(hdcache.UnassignedCount > 0 ? hdcache.UnassignedCount.ToString() : "");
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 26548, 62, true});__w.Write("</span></a>\r\n                    </div> \r\n                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 26610, 544, false});
                     // Same mail error scan as in the custom layout, but here the count test runs
                     // before the lock and only the loop runs under Cache_lock. An empty
                     // collection never takes the lock and leaves hasMailError false. Any status
                     // other than 0 sets it true.
                     bool hasMailError = false;

                     if (hdcache.Mailservers.Count > 0)
                     {
                         lock (GARTATRO.User.Current().Cache_lock)
                         {
                             foreach (string[] pair in hdcache.Mailservers)
                             {
                                 if (pair[1] != "0")
                                 {
                                     hasMailError = true;
                                 }
                             }
                         }
                     }
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 27154, 99, true});__w.Write(" \r\n                    <div style=\"float: right; margin-top: 8px; margin-right: 10px; width: 20px; ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 27253, 26, false});
                     // With no error the div gets display none. Otherwise no display rule is added
                     // and the float-right div shows with its default display. The custom layout
                     // writes an explicit inline-block instead.
                     if (!hasMailError) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 27279, 15, true});__w.Write("display: none; ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 27294, 5, false});
                     }
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 27299, 128, true});__w.Write("\" id=\"mailservererrors\">\r\n                        <a href=\"#\" style=\"float: right; color: #ffffff; padding-top: 2px;\"><img src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 27427, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
// The mail link has an empty span and is followed by a hidden div 450 pixels wide with no content.
// Both are written empty on every render of this layout.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 27452, 239, true});__w.Write("images/globe--exclamation.png\" align=\"absbottom\" width=\"16\" height=\"16\"/><span></span></a>\r\n                        <div style=\"display: none; width: 450px;\">\r\n                        </div>\r\n                    </div>\r\n                   ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 27691, 5, false});
                 }
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 27696, 42, true});__w.Write("\r\n            </div>\r\n        </div>\r\n    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 27738, 7, false});
}
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 27745, 12, true});__w.Write("\r\n</div>\r\n\r\n");__PageInspector_EndRenderTracing(new object [] {__w});
// Renders the first child of parameterContainer between the header markup and the popups. The
// container must hold at least one control, or the indexer throws ArgumentOutOfRangeException.
// Only that first child is rendered here; any other children are not written by this call.
parameterContainer.Controls[0].RenderControl(__w);
// A stored block of length 365 follows the content control. The agent popups and the inactive
// notice come after it.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 27981, 365, true});this.WriteUTF8ResourceString(__w, 26491, 365, true);__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 28346, 35, false});
    {
         // Everything up to the inactive-agent notice is for agents only: the unassigned tickets,
         // notifications, mail server and event popups and the hidden snooze template. Non-agents
         // go straight to the inactive check, which does not test for agent status.
         if (GARTATRO.User.Current().IsAgent()) {
__PageInspector_EndRenderTracing(new object [] {__w});
// The unassigned tickets popup starts hidden with display none, fixed position and z-index 999, so
// it can be drawn above the page once shown. Its arrow image is fixed 28 pixels from the top and
// 177 pixels from the right.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 28381, 185, true});__w.Write("\r\n        <div style=\"display: none; position: fixed; z-index: 999;border-radius:5px\" id=\"unassignedticketsdiv\">\r\n            <p class=\"rightmenuitemarrow\" style=\"background-image: url(");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 28566, 26, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
// The star-prefixed *top is a second top value. Browsers that reject a property name starting with
// a star drop that declaration and use top 28px.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 28592, 179, true});__w.Write("images/tarrow.png); width: 16px; height: 16px; display: block; position: fixed; top:28px; *top: 55px; right: 177px; padding: 0px; margin: 0px; border: none;\"></p>\r\n            <p>");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 28771, 33, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Unassigned tickets")));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 28804, 141, true});__w.Write(":</p>\r\n            <div>\r\n                <table cellpadding=\"1\" style=\"width: 100%;\">\r\n                    <tbody>\r\n                        ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 28945, 285, false});
                         // The emptiness test runs before UnassignedLock is taken. The loop then
                         // enumerates Unassigned.Values under that lock, so other code taking
                         // UnassignedLock cannot change the collection while rows are written. If
                         // the collection empties between the test and the lock, no rows and no
                         // empty-state row are written.
                         if (hdcache.Unassigned.Count > 0) {
                            lock (hdcache.UnassignedLock)
                            {
                                foreach (GARTATRO.Models.UnassignedNotification notify in hdcache.Unassigned.Values)
                                {
__PageInspector_EndRenderTracing(new object [] {__w});
// Each ticket row carries the ticket id twice: in rel, as hdi|| followed by the id, and in
// data-tid. For ticket 42 that is rel hdi||42 and data-tid 42.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29230, 66, true});__w.Write("\r\n                                    <tr class=\"popup\" rel=\"hdi||");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29296, 24, false});
__w.Write(notify.TicketID);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29320, 12, true});__w.Write("\" data-tid=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29332, 24, false});
__w.Write(notify.TicketID);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29356, 100, true});__w.Write("\">\r\n                                        <td valign=\"top\"><img style=\"margin: 1px 7px 7px;\" src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29456, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
// The link inside the row has the class stoppropagation and leads to Ticket.aspx under PathPrefix,
// with tid set to the same ticket id written in the row attributes.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29481, 189, true});__w.Write("images/star.png\" alt=\"New\"/></td>\r\n\t                                    <td width=\"100%\">\r\n\t                                        <a class=\"stoppropagation\" style=\"display: block;\" href=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29670, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29695, 25, true});__w.Write("helpdesk/Ticket.aspx?tid=");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29720, 24, false});
__w.Write(notify.TicketID);
__PageInspector_EndRenderTracing(new object [] {__w});
// The bold heading reads # followed by the id, a colon and the HTML-encoded subject. For example,
// ticket 42 with subject Printer offline gives #42: Printer offline.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29744, 27, true});__w.Write("\"><b style=\"width: 100%;\">#");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29771, 24, false});
__w.Write(notify.TicketID);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29795, 2, true});__w.Write(": ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29797, 23, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(notify.Subject));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29820, 86, true});__w.Write("</b>\r\n\t                                            <div style=\"margin-top: 5px; color:");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29906, 32, false});
// The ticket type's Color styles the type line, the icon comes from helpdesk/icons/ with the
// notification's Icon as file name, and the type's Name follows the icon after a non-breaking
// space.
__w.Write(notify.TicketType.Color);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29938, 38, true});__w.Write(";\"><img align=\"absbottom\" alt=\"\" src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 29976, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 30001, 15, true});__w.Write("helpdesk/icons/");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 30016, 20, false});
__w.Write(notify.Icon);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 30036, 9, true});__w.Write("\"/>&nbsp;");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 30045, 31, false});
__w.Write(notify.TicketType.Name);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 30076, 101, true});__w.Write("</div>\r\n\t                                            <div style=\"font-size: 11px; margin-top: 5px;\">@");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 30177, 60, false});
// The ticket date follows an @ sign and is formatted with the current user's DateFormatTime
// pattern.
__w.Write(notify.Date.ToString(GARTATRO.User.Current().DateFormatTime));
__PageInspector_EndRenderTracing(new object [] {__w});
// The right cell holds a 5-pixel strip with a minimum height of 56 pixels. Its background and its
// text colour are both the priority Color, so the single dot inside it is drawn in the same colour
// as the strip.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 30237, 245, true});__w.Write("</div>\r\n                                            </a>\r\n\t                                    </td>\r\n\t                                    <td height=\"100%\"><div style=\"min-height: 56px; height: 100%; width: 5px; height: 100%; background-color: ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 30482, 30, false});
__w.Write(notify.Priority.Color);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 30512, 9, true});__w.Write("; color: ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 30521, 30, false});
__w.Write(notify.Priority.Color);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 30551, 105, true});__w.Write("; margin: 0px;\">.</div></td>\r\n                                    </tr>\r\n                                ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 30656, 138, false});
                                }
                            }
                        } else {
__PageInspector_EndRenderTracing(new object [] {__w});
// With an empty collection a single row is written, holding Tr.Do's result for No new tickets
// followed by a full stop.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 30794, 42, true});__w.Write("\r\n                                <tr><td>");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 30836, 29, false});
__w.Write(GARTATRO.Tr.Do("No new tickets"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 30865, 41, true});__w.Write(".</td></tr>\r\n                            ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 30906, 7, false});
                        }
__PageInspector_EndRenderTracing(new object [] {__w});
// A stored block of length 274 follows the ticket table. It ends inside the next popup's arrow
// url, which PathPrefix and images/tarrow.png complete.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 30913, 274, true});this.WriteUTF8ResourceString(__w, 26856, 274, true);__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 31187, 26, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
// This arrow sets only top 28px; it has no *top value, unlike the arrows of the other two popups.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 31213, 167, true});__w.Write("images/tarrow.png); width: 16px; height: 16px; display: block; position: fixed; top:28px; right: 177px; padding: 0px; margin: 0px; border: none;\"></p>\r\n            <p>");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 31380, 28, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Notifications")));
__PageInspector_EndRenderTracing(new object [] {__w});
// The notifications heading includes a link with id clearallnotifications and class btn, floated
// right within the heading paragraph and pointing at a bare hash.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 31408, 146, true});__w.Write(": <a style=\"float: right; margin-right: 10px; font-size: 12px; margin-top: -5px; color: #000000;\" href=\"#\" id=\"clearallnotifications\" class=\"btn\">");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 31554, 24, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Clear all")));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 31578, 170, true});__w.Write("</a></p>\r\n            <div>\r\n                <table cellpadding=\"0\" style=\"width:100%; border-collapse: collapse;\">\r\n                    <tbody>\r\n                        ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 31748, 70, false});
                         // An empty Notifications collection gets a single row with the encoded
                         // no-notifications text. When entries exist, this method writes no rows
                         // of its own before the stored block that follows.
                         if (hdcache.Notifications.Count == 0) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 31818, 64, true});__w.Write("\r\n                            <tr><td style=\"padding-left: 5px\">");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 31882, 31, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("No notifications")));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 31913, 38, true});__w.Write("</td></tr>  \r\n                        ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 31951, 7, false});
                         }
__PageInspector_EndRenderTracing(new object [] {__w});
// Two stored blocks of lengths 279 and 432 surround a PathPrefix write. Together they lead up to
// the point where the mail server rows begin.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 31958, 279, true});this.WriteUTF8ResourceString(__w, 27130, 279, true);__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 32237, 26, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 32263, 432, true});this.WriteUTF8ResourceString(__w, 27409, 432, true);__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 32695, 186, false});
                // Mail server rows are written by index under Cache_lock, the same lock the status
                // scans take, so other code holding that lock cannot change the list while i walks
                // it. Each entry is read as an array of strings: index 1 is the status, 3 and 2
                // the bold and parenthesised texts, 4 and 5 error messages, and 6 the last-tried
                // text.
                lock (GARTATRO.User.Current().Cache_lock) {
                    for (int i = 0; i < hdcache.Mailservers.Count; i++) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 32881, 28, true});__w.Write("\r\n\t\t                    <tr ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 32909, 51, false});
                                         // Rows alternate in shading: i values 0, 2 and 4 get
                                         // background #f6f6f6, while 1 and 3 keep the default
                                         // background.
                                         if (i % 2 == 0) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 32960, 34, true});__w.Write("style=\"background-color: #f6f6f6;\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 32994, 7, false});
                                         }
__PageInspector_EndRenderTracing(new object [] {__w});
// Every server row starts with the green globe image whatever its status. Only the red lines
// written below mark a problem.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 33001, 87, true});__w.Write(">\r\n                                <td>\r\n                                    <img src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 33088, 27, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 33115, 168, true});__w.Write("images/globe-green.png\" align=\"absbottom\" width=\"16\" height=\"16\" style=\"padding-top: 1px;\"/>&nbsp;\r\n                                    <b style=\"white-space: nowrap;\">");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 33283, 32, false});
// Index 3 is written bold and index 2 follows in parentheses, both HTML-encoded. Every entry needs
// at least four elements to reach this point, and status 1 entries need seven, because that branch
// reads indexes 4, 5 and 6.
__w.Write(System.Web.HttpUtility.HtmlEncode(hdcache.Mailservers[i][3]));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 33315, 11, true});__w.Write("</b>&nbsp;(");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 33326, 32, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(hdcache.Mailservers[i][2]));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 33358, 83, true});__w.Write(")\r\n                                    <br />\r\n                                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 33441, 215, false});
                                        // Status 1 writes up to two red lines: one for a non-empty
                                        // index 4 and one for a non-empty index 5. Each uses the
                                        // same label and is followed by the last-tried text from
                                        // index 6. A status 1 entry with both messages empty
                                        // writes no red line at all.
                                        if (hdcache.Mailservers[i][1] == "1") {
                                            if (hdcache.Mailservers[i][4] != "")
                                            {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 33656, 95, true});__w.Write("\r\n                                            <span style=\"color: red; float: left;\"><img src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 33751, 27, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 33778, 92, true});__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"/>&nbsp;Incoming mail error: ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 33870, 32, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(hdcache.Mailservers[i][4]));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 33902, 23, true});__w.Write("<br/>(Last tried:&nbsp;");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 33925, 32, false});
__w.Write(hdcache.Mailservers[i][6]);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 33957, 50, true});__w.Write(")</span>\r\n                                        ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 34007, 137, false});
                                            }
                                            if (hdcache.Mailservers[i][5] != "")
                                            {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 34144, 95, true});__w.Write("\r\n                                            <span style=\"color: red; float: left;\"><img src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 34239, 27, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 34266, 92, true});__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"/>&nbsp;Incoming mail error: ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 34358, 32, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(hdcache.Mailservers[i][5]));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 34390, 23, true});__w.Write("<br/>(Last tried:&nbsp;");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 34413, 32, false});
__w.Write(hdcache.Mailservers[i][6]);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 34445, 50, true});__w.Write(")</span>\r\n                                        ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 34495, 220, false});
                                            }
                                        } else if (hdcache.Mailservers[i][1] == "2") {
// Status 2 writes a fixed red message about no mailing server being selected, with no detail from
// the entry.
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 34715, 91, true});__w.Write("\r\n                                        <span style=\"color: red; float: left;\"><img src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 34806, 27, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 34833, 143, true});__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"/>&nbsp;No mailing server selected.</span>\r\n                                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 34976, 175, false});
                                        } else if (hdcache.Mailservers[i][1] == "3") {
// Status 3 writes a fixed red message that the scan server is down, again with no detail from the
// entry.
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 35151, 91, true});__w.Write("\r\n                                        <span style=\"color: red; float: left;\"><img src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 35242, 27, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 35269, 132, true});__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"/>&nbsp;Scanserver down.</span>\r\n                                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 35401, 175, false});
                                        } else if (hdcache.Mailservers[i][1] == "4") {
// Status 4 writes only a small spinner image, taken from the img folder rather than images. Any
// other status, including 0, adds nothing under the server name.
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 35576, 91, true});__w.Write("\r\n                                        <span style=\"color: red; float: left;\"><img src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 35667, 27, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 35694, 118, true});__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\" style=\"float: left;\"/>&nbsp;</span>\r\n                                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 35812, 7, false});
                                        }
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 35819, 97, true});__w.Write("\r\n                                </td>\r\n                            </tr>\r\n\t                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 35916, 34, false});
                    }
                }
__PageInspector_EndRenderTracing(new object [] {__w});
// A stored block of length 293 ends inside the events popup's arrow url. That arrow has the *top
// value again, and the Events heading follows it.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 35950, 293, true});this.WriteUTF8ResourceString(__w, 27841, 293, true);__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 36243, 26, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 36269, 179, true});__w.Write("images/tarrow.png); width: 16px; height: 16px; display: block; position: fixed; top:28px; *top: 55px; right: 177px; padding: 0px; margin: 0px; border: none;\"></p>\r\n            <p>");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 36448, 22, false});
__w.Write(GARTATRO.Tr.Do("Events"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 36470, 141, true});__w.Write(":</p>\r\n            <div>\r\n                <table cellpadding=\"0\" style=\"width: 100%;\">\r\n                    <tbody>\r\n                        ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 36611, 164, false});
                         // The reminder rows are written while Cache_lock is held, so the whole
                         // events list, including per-row calls such as GetRepeatSummary and
                         // TranslateReminderTypes, runs under that lock. Each ch is one
                         // EventNotification, and its ReminderTypes set decides which row variant
                         // is written.
                         lock (GARTATRO.User.Current().Cache_lock) {
                            foreach (GARTATRO.Models.EventNotification ch in hdcache.EventReminders) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 36775, 39, true});__w.Write("\r\n\t                        <tr  title=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 36814, 59, false});
// The title attribute uses HtmlAttributeEncode, which turns a double quote in the event title into
// an entity. The quote therefore does not end the attribute early.
__w.Write(System.Web.HttpUtility.HtmlAttributeEncode(ch.Event.Title));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 36873, 2, true});__w.Write("\" ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 36875, 134, false});
                                // Rows whose ReminderTypes contain neither Deleted nor
                                // RemovedFromEvent become clickable, with class popup eventRow,
                                // data-id and rel cal|| plus the event id. For event 7 that gives
                                // data-id 7 and rel cal||7. Other rows get class removedevent, a
                                // default cursor, a white background and no id attributes.
                                if (!ch.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.Deleted) && !ch.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.RemovedFromEvent)) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 37009, 32, true});__w.Write("class=\"popup eventRow\" data-id=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 37041, 27, false});
__w.Write(ch.Event.EventID);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 37068, 12, true});__w.Write("\" rel=\"cal||");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 37080, 28, false});
__w.Write(ch.Event.EventID);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 37108, 1, true});__w.Write("\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 37109, 12, false});
                                } else {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 37121, 81, true});__w.Write("class=\"removedevent eventRow\" style=\"cursor: default; background-color: #ffffff;\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 37202, 6, false});
                                }
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 37208, 62, true});__w.Write(">\r\n                                <td valign=\"top\"><img src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 37270, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 37295, 11, true});__w.Write("images/date");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 37306, 191, false});
// The icon suffix is chosen by a nested conditional. Without Reminder, Deleted gives _delete and
// anything else gives _edit. With Reminder, a repeating event gives _repeat and otherwise there is
// no suffix. So {Deleted} yields images/date_delete.png, and {Reminder} on a one-off event yields
// images/date.png.
__w.Write(!ch.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.Reminder) ? ch.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.Deleted) ? "_delete" : "_edit" : ch.Event.IsRepeating ? "_repeat" : "");
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 37497, 203, true});__w.Write(".png\" align=\"absbottom\" width=\"16\" height=\"16\" style=\"padding-top: 1px;\"/></td>\r\n                                <td style=\"padding-right: 7px;white-space: nowrap;\">\r\n                                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 37700, 133, false});
                   // Live events open a link to Calendar/Default.aspx with reid set to the event
                   // id and edit=1. The same Deleted and RemovedFromEvent test is repeated later
                   // to decide where closing anchor tags are written.
                   if (!ch.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.Deleted) && !ch.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.RemovedFromEvent)) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 37833, 144, true});__w.Write("\r\n                                        <a class=\"stoppropagation\" style=\"display: inline-block; vertical-align: middle; width: 307px;\" href=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 37977, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 38002, 27, true});__w.Write("Calendar/Default.aspx?reid=");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 38029, 27, false});
__w.Write(ch.Event.EventID);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 38056, 47, true});__w.Write("&edit=1\">\r\n                                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 38103, 145, false});
                   }
                     // Rows without Reminder in ReminderTypes show a change to the event, with an
                     // edit or delete icon, and end with a clear button. Rows with Reminder show
                     // the due text plus snooze and dismiss controls.
                     if (!ch.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.Reminder)) {
__PageInspector_EndRenderTracing(new object [] {__w});
// A stored block of length 345 ends inside the bold title element, which the HTML-encoded event
// title then fills before the closing tag.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 38248, 345, true});this.WriteUTF8ResourceString(__w, 28134, 345, true);__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 38593, 25, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(ch.Event.Title));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 38618, 133, true});__w.Write("</b>\r\n                                            </div>\r\n                                            <div style=\"max-width: 307px;\">");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 38751, 264, false});
// Change rows show the event's Start. An all-day event prints the date in DateFormat followed by
// the all-day text in parentheses; other events print date and time in DateFormatTime. A repeating
// event then appends a comma and GetRepeatSummary, so a repeating all-day event prints date (all
// day), summary.
__w.Write((ch.Event.IsAllDay ? ch.Event.Start.ToString(GARTATRO.User.Current().DateFormat) + " (" + GARTATRO.Tr.Do("all day") + ")" : ch.Event.Start.ToString(GARTATRO.User.Current().DateFormatTime)) + (ch.Event.IsRepeating ? ", " + ch.Event.GetRepeatSummary() : ""));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 39015, 255, true});__w.Write(" </div>\r\n                                            <div style=\"max-width: 307px;white-space: normal\">\r\n                                                <b style=\"color: #334499; font-weight: normal;\">\r\n                                                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 39270, 40, false});
                                               // The return value of TranslateReminderTypes is not
                                               // used, so it is called for its effect on ch. It
                                               // runs right before ReminderTypeString is read, and
                                               // that order must be kept.
                                               ch.TranslateReminderTypes();
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 39364, 32, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(ch.ReminderTypeString));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 39396, 1, true});__w.Write(" ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 39397, 18, false});
__w.Write(GARTATRO.Tr.Do("by"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 39415, 1, true});__w.Write(" ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 39416, 67, false});
// ch.User may be null, and then Tr.Do's result for unknown is written in place of a name. Both
// possibilities pass through HtmlEncode.
__w.Write(System.Web.HttpUtility.HtmlEncode(ch.User != null ? ch.User.Name : GARTATRO.Tr.Do("unknown")));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 39483, 8, true});__w.Write(".       ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 39523, 224, true});__w.Write("\r\n                                                </b>\r\n                                                <b style=\"color: #334499; font-weight: normal; font-size: 11px;\">\r\n                                                    @");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 39747, 58, false});
// The notification's own Date, not the event start, is written after the @ sign, formatted with
// the user's DateFormatTime.
__w.Write(ch.Date.ToString(GARTATRO.User.Current().DateFormatTime));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 39805, 196, true});__w.Write("\r\n                                                </b>\r\n                                            </div>\r\n                                        </div>\r\n                                        ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 40001, 136, false});
                         // The closing anchor is written under the same Deleted and
                         // RemovedFromEvent test as the opening link, so deleted or removed events
                         // get no closing tag here either.
                         if (!ch.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.Deleted) && !ch.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.RemovedFromEvent)) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 40137, 92, true});__w.Write("\r\n                                            </a>\r\n                                        ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 40229, 6, false});
                         }
__PageInspector_EndRenderTracing(new object [] {__w});
// The clear button carries the event id in data-id and the notification's ReminderID in data-info,
// identifying both the event and this particular notification.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 40235, 244, true});__w.Write("\r\n                                        <div style=\"text-align: right; width: 70px; vertical-align: middle; display: inline-block\">\r\n                                            <b class=\"btn checkevent\" style=\"display:inline-block;\" data-id=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 40479, 27, false});
__w.Write(ch.Event.EventID);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 40506, 13, true});__w.Write("\" data-info=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 40519, 24, false});
__w.Write(ch.ReminderID);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 40543, 33, true});__w.Write("\" title=\"clear\"><img alt=\"\" src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 40576, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 40601, 108, true});__w.Write("images/tick.png\"/></b>\r\n                                        </div>\r\n                                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 40709, 51, false});
                     } else {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 40760, 154, true});__w.Write("\r\n                                        <b style=\"white-space: nowrap;text-overflow: ellipsis;max-width: 300px;overflow: hidden;display: inline-block;\">");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 40914, 25, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(ch.Event.Title));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 40939, 77, true});__w.Write("</b>\r\n                                        <div style=\"max-width: 300px;\">");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 41016, 250, false});
// Reminder rows use ch.Date, the reminder's own date, instead of the event Start used by change
// rows. The all-day format and the repeat summary follow the same rules as there.
__w.Write((ch.Event.IsAllDay ? ch.Date.ToString(GARTATRO.User.Current().DateFormat) + " (" + GARTATRO.Tr.Do("all day") + ")" : ch.Date.ToString(GARTATRO.User.Current().DateFormatTime)) + (ch.Event.IsRepeating ? ", " + ch.Event.GetRepeatSummary() : ""));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 41266, 79, true});__w.Write(" </div>\r\n                                        <div style=\"max-width: 300px; ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 41345, 41, false});
                         // The due line turns red once ch.Date lies before DateTime.Now, the
                         // server's local time at render. A reminder dated exactly now is neither
                         // red here nor offered the before-start options below.
                         if (ch.Date < System.DateTime.Now) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 41386, 11, true});__w.Write("color: red;");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 41397, 7, false});
                         }
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 41404, 3, true});__w.Write("\" >");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 41407, 24, false});
__w.Write(ch.DueString);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 41431, 48, true});__w.Write("</div>\r\n                                        ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 41479, 136, false});
                         // Closing anchor under the same condition as the opening link, so it
                         // appears only for events that are neither deleted nor removed.
                         if (!ch.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.Deleted) && !ch.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.RemovedFromEvent)) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 41615, 92, true});__w.Write("\r\n                                            </a>\r\n                                        ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 41707, 6, false});
                         }
__PageInspector_EndRenderTracing(new object [] {__w});
// Each reminder row gets its own snooze select with class snoozeselect. Option values are minutes,
// as their labels show: 720 is 0.5 days, 1440 one day, 10080 one week and 20160 two weeks.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 41713, 237, true});__w.Write("\r\n                                        <div style=\"width: 380px;\">\r\n                                            <select class=\"snoozeselect stylish\" style=\"width: 175px; float: left;\">\r\n                                                ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 41950, 94, false});
                         // Negative values, -5 and -10 minutes labelled before start, are offered
                         // only while ch.Date is still in the future. Their optgroup has the class
                         // removableoptgroup, while the other groups carry a dashed label instead.
                         if (ch.Date > System.DateTime.Now) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 42044, 169, true});__w.Write("\r\n                                                    <optgroup class=\"removableoptgroup\">\r\n                                                        <option value=\"-5\">5 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 42213, 23, false});
__w.Write(GARTATRO.Tr.Do("minutes"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 42236, 1, true});__w.Write(" ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 42237, 28, false});
__w.Write(GARTATRO.Tr.Do("before start"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 42265, 90, true});__w.Write("</option>\r\n                                                        <option value=\"-10\">10 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 42355, 23, false});
__w.Write(GARTATRO.Tr.Do("minutes"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 42378, 1, true});__w.Write(" ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 42379, 28, false});
__w.Write(GARTATRO.Tr.Do("before start"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 42407, 124, true});__w.Write("</option>\r\n                                                    </optgroup>\r\n                                                ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 42531, 7, false});
                         }
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 42538, 163, true});__w.Write("\r\n                                                <optgroup label=\"--------------------\">\r\n                                                    <option value=\"5\">5 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 42701, 23, false});
__w.Write(GARTATRO.Tr.Do("minutes"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 42724, 85, true});__w.Write("</option>\r\n                                                    <option value=\"10\">10 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 42809, 23, false});
__w.Write(GARTATRO.Tr.Do("minutes"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 42832, 85, true});__w.Write("</option>\r\n                                                    <option value=\"15\">15 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 42917, 23, false});
__w.Write(GARTATRO.Tr.Do("minutes"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 42940, 85, true});__w.Write("</option>\r\n                                                    <option value=\"30\">30 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 43025, 23, false});
__w.Write(GARTATRO.Tr.Do("minutes"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 43048, 213, true});__w.Write("</option>\r\n                                                </optgroup>\r\n                                                <optgroup label=\"--------------------\">\r\n                                                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 43261, 95, false});
                         // The loop doubles i with i += i, so it runs for i = 1, 2, 4 and 8 and
                         // stops at 16. Each pass writes an option valued i * 60: 60, 120, 240 and
                         // 480 minutes, labelled 1, 2, 4 and 8 hours. The doubling only advances
                         // from a positive start; beginning at 0 would never end.
                         for (int i = 1; i < 9; i += i) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 43356, 73, true});__w.Write("\r\n                                                        <option value=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 43429, 11, false});
__w.Write(i * 60);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 43440, 2, true});__w.Write("\">");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 43442, 8, false});
__w.Write(i);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 43450, 1, true});__w.Write(" ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 43451, 21, false});
__w.Write(GARTATRO.Tr.Do("hours"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 43472, 67, true});__w.Write("</option>    \r\n                                                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 43539, 7, false});
                         }
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 43546, 78, true});__w.Write("\r\n                                                    <option value=\"720\">0.5 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 43624, 20, false});
__w.Write(GARTATRO.Tr.Do("days"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 43644, 236, true});__w.Write("</option>\r\n                                                </optgroup>\r\n                                                <optgroup label=\"--------------------\">\r\n                                                    <option value=\"1440\">1 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 43880, 19, false});
__w.Write(GARTATRO.Tr.Do("day"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 43899, 86, true});__w.Write("</option>\r\n                                                    <option value=\"2880\">2 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 43985, 20, false});
__w.Write(GARTATRO.Tr.Do("days"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 44005, 86, true});__w.Write("</option>\r\n                                                    <option value=\"4320\">3 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 44091, 20, false});
__w.Write(GARTATRO.Tr.Do("days"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 44111, 86, true});__w.Write("</option>\r\n                                                    <option value=\"5760\">4 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 44197, 20, false});
__w.Write(GARTATRO.Tr.Do("days"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 44217, 238, true});__w.Write("</option>\r\n                                                </optgroup> \r\n                                                <optgroup label=\"--------------------\">\r\n                                                    <option value=\"10080\">1 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 44455, 20, false});
__w.Write(GARTATRO.Tr.Do("week"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 44475, 87, true});__w.Write("</option>\r\n                                                    <option value=\"20160\">2 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 44562, 21, false});
__w.Write(GARTATRO.Tr.Do("weeks"));
__PageInspector_EndRenderTracing(new object [] {__w});
// The Snooze and Dismiss controls are divs with classes snoozeevent btn and dismissevent btn. Each
// holds the event id in rel, so the two controls of one row point at the same event.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 44583, 229, true});__w.Write("</option>\r\n                                                </optgroup>\r\n                                            </select>\r\n                                            <div style=\"margin-left: 5px; float: left;\" href=\"#\" rel=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 44812, 27, false});
__w.Write(ch.Event.EventID);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 44839, 58, true});__w.Write("\" class=\"snoozeevent btn\"><b style=\"font-weight: normal;\">");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 44897, 22, false});
__w.Write(GARTATRO.Tr.Do("Snooze"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 44919, 171, true});__w.Write("</b></div>\r\n                                            <div style=\"text-align: right; float: right;\">\r\n                                                <div href=\"#\" rel=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 45090, 27, false});
__w.Write(ch.Event.EventID);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 45117, 113, true});__w.Write("\" class=\"dismissevent btn\">\r\n                                                    <b style=\"font-weight: normal;\">");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 45230, 23, false});
__w.Write(GARTATRO.Tr.Do("Dismiss"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 45253, 198, true});__w.Write("</b>\r\n                                                </div>\r\n                                            </div>\r\n                                        </div>\r\n                                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 45451, 179, false});
                     }
                     if (!ch.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.Deleted) && !ch.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.RemovedFromEvent)) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 45630, 80, true});__w.Write("\r\n                                    </a>\r\n                                    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 45710, 6, false});
                     }
__PageInspector_EndRenderTracing(new object [] {__w});
// Each row ends with a 10-pixel spacer cell after the content cell.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 45716, 181, true});__w.Write("\r\n                                </td>\r\n                                <td><div style=\"width: 10px;\">&nbsp;</div></td>\r\n                            </tr>\r\n                        ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 45897, 34, false});
                            }
                        }
__PageInspector_EndRenderTracing(new object [] {__w});
// After the events table closes, a hidden select with id snoozeselect repeats the option list used
// in the rows. Unlike the per-row selects, it always contains the removableoptgroup with the
// before-start values, whatever any event's date is.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 45931, 240, true});__w.Write("\r\n                    </tbody>\r\n                </table>\r\n            </div>\r\n        </div>\r\n        <select id=\"snoozeselect\" style=\"display: none;\">\r\n            <optgroup class=\"removableoptgroup\">\r\n                <option value=\"-5\">5 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46171, 23, false});
__w.Write(GARTATRO.Tr.Do("minutes"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46194, 1, true});__w.Write(" ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46195, 28, false});
__w.Write(GARTATRO.Tr.Do("before start"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46223, 50, true});__w.Write("</option>\r\n                <option value=\"-10\">10 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46273, 23, false});
__w.Write(GARTATRO.Tr.Do("minutes"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46296, 1, true});__w.Write(" ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46297, 28, false});
__w.Write(GARTATRO.Tr.Do("before start"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46325, 125, true});__w.Write("</option>\r\n            </optgroup>\r\n            <optgroup label=\"--------------------\">\r\n                <option value=\"5\">5 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46450, 23, false});
__w.Write(GARTATRO.Tr.Do("minutes"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46473, 49, true});__w.Write("</option>\r\n                <option value=\"10\">10 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46522, 23, false});
__w.Write(GARTATRO.Tr.Do("minutes"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46545, 49, true});__w.Write("</option>\r\n                <option value=\"15\">15 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46594, 23, false});
__w.Write(GARTATRO.Tr.Do("minutes"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46617, 49, true});__w.Write("</option>\r\n                <option value=\"30\">30 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46666, 23, false});
__w.Write(GARTATRO.Tr.Do("minutes"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46689, 105, true});__w.Write("</option>\r\n            </optgroup>\r\n            <optgroup label=\"--------------------\">\r\n                ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46794, 53, false});
                     // Same doubling loop as in the rows: options of 60, 120, 240 and 480 minutes,
                     // labelled 1, 2, 4 and 8 hours.
                     for (int i = 1; i < 9; i += i) {
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46847, 37, true});__w.Write("\r\n                    <option value=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46884, 13, false});
__w.Write(i * 60);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46897, 2, true});__w.Write("\">");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46899, 8, false});
__w.Write(i);
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46907, 1, true});__w.Write(" ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46908, 21, false});
__w.Write(GARTATRO.Tr.Do("hours"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46929, 31, true});__w.Write("</option>    \r\n                ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46960, 7, false});
                     }
__PageInspector_EndRenderTracing(new object [] {__w});
// The remaining options stay in minutes: 720 is half a day, 1440, 2880, 4320 and 5760 are one to
// four days, and 10080 and 20160 are one and two weeks.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 46967, 42, true});__w.Write("\r\n                <option value=\"720\">0.5 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 47009, 20, false});
__w.Write(GARTATRO.Tr.Do("days"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 47029, 128, true});__w.Write("</option>\r\n            </optgroup>\r\n            <optgroup label=\"--------------------\">\r\n                <option value=\"1440\">1 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 47157, 19, false});
__w.Write(GARTATRO.Tr.Do("day"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 47176, 50, true});__w.Write("</option>\r\n                <option value=\"2880\">2 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 47226, 20, false});
__w.Write(GARTATRO.Tr.Do("days"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 47246, 50, true});__w.Write("</option>\r\n                <option value=\"4320\">3 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 47296, 20, false});
__w.Write(GARTATRO.Tr.Do("days"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 47316, 50, true});__w.Write("</option>\r\n                <option value=\"5760\">4 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 47366, 20, false});
__w.Write(GARTATRO.Tr.Do("days"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 47386, 129, true});__w.Write("</option>\r\n            </optgroup>\r\n            <optgroup label=\"--------------------\">\r\n                <option value=\"10080\">1 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 47515, 20, false});
__w.Write(GARTATRO.Tr.Do("week"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 47535, 51, true});__w.Write("</option>\r\n                <option value=\"20160\">2 ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 47586, 21, false});
__w.Write(GARTATRO.Tr.Do("weeks"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 47607, 59, true});__w.Write("</option>\r\n            </optgroup>\r\n        </select>\r\n    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 47666, 176, false});
         }
     // The inactive-agent notice does not depend on agent status. It is written when the helpdesk
     // is not disabled, the current user is inactive and the session has no value under
     // inactiveagenterror. Nothing in this method sets that key, so the notice is written on every
     // render until a value is stored there. The bool cast follows the same rule as above.
     if (!(bool)((System.Data.DataTable)this.Application["hdsetup"]).Rows[0]["disablehelpdesk"] && GARTATRO.User.Current().Inactive && this.Session["inactiveagenterror"] == null) {
__PageInspector_EndRenderTracing(new object [] {__w});
// The notice is built from two stored blocks, of lengths 328 and 289, around the message texts and
// an icon path. It ends with an OK button linking to a bare hash.
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 47842, 328, true});this.WriteUTF8ResourceString(__w, 28479, 328, true);__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 48170, 60, false});
__w.Write(GARTATRO.Tr.Do("You are currently an inactive helpdesk agent"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 48230, 129, true});__w.Write(".</span><br class=\"clear\"/>\r\n            <table>\r\n                <tr>\r\n                    <td><img width=\"16\" height=\"16\" src=\"");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 48359, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 48384, 289, true});this.WriteUTF8ResourceString(__w, 28807, 289, true);__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 48673, 26, false});
__w.Write(GARTATRO.Tr.Do("Click here"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 48699, 5, true});__w.Write("</a> ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 48704, 44, false});
__w.Write(GARTATRO.Tr.Do("to resolve this notification"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 48748, 155, true});__w.Write(".</span></td>\r\n                </tr>\r\n            </table>\r\n            <br class=\"clear\"/>\r\n            <a href=\"#\" class=\"btn\" style=\"margin-left: 3px;\">");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 48903, 18, false});
__w.Write(GARTATRO.Tr.Do("OK"));
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 48921, 26, true});__w.Write("</a>\r\n        </div>\r\n    ");__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 48947, 7, false});
     }
__PageInspector_EndRenderTracing(new object [] {__w});
__PageInspector_BeginRenderTracing(new object [] {__w, @"/helpdesk/Client.master", 48956, 7, false});
    }
        }
    }
}
