/*
 * Writes the ticket list region of the helpdesk tickets page into an HtmlTextWriter. It mixes
 * stored UTF-8 markup blocks, written by WriteUTF8ResourceString, with literal HTML and values
 * taken from the page's fields. It reads startfilter, the master page's filterid, firstrunret
 * (Error, ErrorType, Emsg, AddedRows) and showpriority, so these have to be filled before this
 * method runs. Each entry of AddedRows is a string array read by fixed column positions. For each
 * entry it builds the profile image block once, then writes either the full agent row or a shorter
 * row, depending on the current user. Permission checks decide whether people's names become links
 * to user pages or plain popup spans.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;

namespace ASP
{
    public partial class helpdesk_tickets_aspx : global::helpdesk_Tickets, System.Web.IHttpHandler
    {
        /// <summary>
        /// Writes, in this order: the loading indicator, the optional filter hints, then either the
        /// error table or the ticket table, and finally the closing div. The markup follows call
        /// order exactly, so moving any Write changes the structure of the HTML.
        /// </summary>
        private void __RenderContent4(HtmlTextWriter __w, Control parameterContainer)
        {
            // WriteUTF8ResourceString copies a stored block of markup, given by offset and length,
            // to the writer. The path prefix and "images/loading.gif'" that follow close a
            // single-quoted attribute, so this block has to end inside that attribute.
            base.WriteUTF8ResourceString(__w, 21177, 403, true);
            __w.Write(GARTATRO.General.PathPrefix());
            __w.Write("images/loading.gif' width=\"24\" height=\"24\"/><div style='float:left;'>Processing ...</div></div>\r\n    ");

            //No filter selected yet: show the hints for applying or picking a filter
            if (startfilter["title"].ToString() == "0")
            {
                // Hints are shown when the filter title is the string "0". The same test is used
                // again further down so that the "Nothing to display" row does not appear next to
                // these hints.
                base.WriteUTF8ResourceString(__w, 21580, 310, true);
                __w.Write(GARTATRO.General.PathPrefix());
                base.WriteUTF8ResourceString(__w, 21890, 377, true);
                __w.Write(GARTATRO.Tr.Do("Select filter options &amp; press 'Apply filter'"));
                // Each relative images/ or helpdesk/ path in this method is preceded by
                // GARTATRO.General.PathPrefix(). The two hint boxes are absolutely positioned from
                // fixed pixel offsets.
                __w.Write("</div>\r\n            </div>\r\n            <div style=\"position: absolute; top: 150px; left: 345px;\">\r\n                <div style=\"background-image: url('");
                __w.Write(GARTATRO.General.PathPrefix());
                base.WriteUTF8ResourceString(__w, 22267, 271, true);
                __w.Write(GARTATRO.Tr.Do("Select a previously created filter"));
                __w.Write("</div>\r\n            </div>\r\n        </div>\r\n    ");
            }

            // The table or the error is written only when filterid on the master page, cast to
            // helpdesk_helpdesk, is above -99999. Otherwise only the final closing div follows the
            // hints.
            if (((global::helpdesk_helpdesk)Master).filterid > -99999)
            {
                // On failure, a one-cell table with the same id ticketstable carries the message
                // in place of ticket rows.
                if (firstrunret.Error)
                {
                    __w.Write("\r\n                <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\" id=\"ticketstable\">\r\n                    <tbody>\r\n                        <tr><td><p style=\"color: red;\">");
                    // For ErrorType "known", the message is the part of Emsg before the first
                    // comma, so "Invalid filter,12" shows "Invalid filter". Any other type shows a
                    // fixed text, passed with true as the second argument to GARTATRO.Tr.Do.
                    __w.Write(firstrunret.ErrorType == "known" ? firstrunret.Emsg.Split(',')[0] : GARTATRO.Tr.Do("An error occured while getting the data from the database", true));
                    __w.Write("</p></td></tr>\r\n                    </tbody>\r\n                </table>\r\n           ");
                }
                else
                {
                    // This stored block opens the success table. The next value finishes an
                    // attribute it starts: "1" when the filter's search text is non-empty, "0"
                    // otherwise. The data-amount attribute follows.
                    base.WriteUTF8ResourceString(__w, 22538, 261, true);
                    __w.Write(startfilter["search"].ToString() != "" ? "1" : "0");
                    __w.Write("\" data-amount=\"");
                    // On success, Emsg carries the amount before its first comma, so "137,..."
                    // gives data-amount="137". Split always yields at least one element, so index
                    // 0 exists even without a comma. An empty first part falls back to "0".
                    string amount = firstrunret.Emsg.Split(',')[0];
                    __w.Write(!string.IsNullOrEmpty(amount) ? amount : "0");
                    __w.Write("\">\r\n                    <tbody>\r\n                        ");

                    // With no rows, the tbody stays empty unless a real filter was chosen. In that
                    // case a single red row says there is nothing to display.
                    if (firstrunret.AddedRows.Count == 0)
                    {
                        if (startfilter["title"].ToString() != "0")
                        {
                            // The message row has its own id instead of the data-id that ticket
                            // rows carry. A literal "." is appended after the text returned by
                            // GARTATRO.Tr.Do.
                            __w.Write("<tr id=\"nothingtodisplaytr\"><td><p style=\"color: red;\">");
                            __w.Write(GARTATRO.Tr.Do("Nothing to display."));
                            __w.Write(".</p></td></tr>");
                        }
                    }
                    else
                    {
                        // One StringBuilder is reused for every row. It is cleared at the top of
                        // each pass, so one ticket's images never carry over into the next.
                        StringBuilder images = new StringBuilder();
                        // Each row is a string array read by fixed index. For example, 0 is the
                        // ticket number used in ids and links, 1 is the subject, 43 to 46 are
                        // image sources and 48 holds packed custom fields. Whatever fills
                        // AddedRows must keep this layout.
                        foreach (string[] row in firstrunret.AddedRows)
                        {
                            //Build the block of up to four profile images for the ticket
                            images.Clear();
                            // Image slot row[43] is always written; slots 44, 45 and 46 appear
                            // only when non-empty. Each image's corner radii are chosen so that
                            // the set reads as one rounded tile.
                            images.Append("<div class=\"metroimgs tu1\">");
                            images.Append("<p rel=\"1\" class=\"tu2\"><img style=\"margin: 0px; ");
                            // If 44, 45 and 46 are all empty, the first image gets all four
                            // corners rounded. Otherwise it gets top-left, plus bottom-left when
                            // at least one of the others is empty. With all four present it rounds
                            // top-left only; with just 43 and 44 it rounds top-left and
                            // bottom-left.
                            images.Append(row[46] == "" && row[45] == "" && row[44] == "" ? "border-radius: 3px;" : "border-top-left-radius: 3px;" + (row[46] == "" || row[45] == "" || row[44] == "" ? "border-bottom-left-radius: 3px;" : ""));
                            images.Append("\" src=\"");
                            images.Append(row[43]);
                            images.Append("\" alt=\"\"  hspace=\"6\"/></p>");
                            if (row[44] != "")
                            {
                                images.Append("<p rel=\"2\" class=\"tu3\"><img style=\"margin: 0px; border-top-right-radius: 3px;");
                                // The second image also takes the bottom-right corner when neither
                                // 45 nor 46 follows it. So with only 43 and 44, it rounds
                                // top-right and bottom-right.
                                images.Append(row[46] == "" && row[45] == "" ? "border-bottom-right-radius: 3px;" : "");
                                images.Append("\" src=\"");
                                images.Append(row[44]);
                                images.Append("\" alt=\"\"  hspace=\"6\"/></p>");
                            }
                            if (row[45] != "")
                            {
                                images.Append("<p rel=\"3\" class=\"tu2\"><img style=\"margin: 0px; ");
                                // The third image rounds bottom-left when both 44 and 46 are
                                // present, which is the full four-image case. It rounds
                                // bottom-right when only 44 is present, and top-right when 44 is
                                // empty.
                                images.Append(row[44] != "" && row[46] != "" ? "border-bottom-left-radius: 3px;" : row[44] != "" ? "border-bottom-right-radius: 3px" : "border-top-right-radius: 3px;");
                                images.Append("\" src=\"");
                                images.Append(row[45]);
                                images.Append("\" alt=\"\"  hspace=\"6\"/></p>");
                            }
                            if (row[46] != "")
                            {
                                // The fourth image, when present, always rounds its bottom-right
                                // corner and sits in a fixed 25px inline block.
                                images.Append("<p rel=\"4\" style=\"display:inline-block; width: 25px;\"><img style=\"margin: 0px; border-bottom-right-radius: 3px;\" src=\"");
                                images.Append(row[46]);
                                images.Append("\" alt=\"\"  hspace=\"6\"/></p>");
                            }
                            // The block ends by clearing floats and closing the table cell it is
                            // written into. It must therefore be written right after that cell is
                            // opened.
                            images.Append("<div style=\"clear:both;\"></div></div></td>");

                            // Custom fields arrive packed in row[48]: entries are separated by
                            // "||||", empty entries are dropped, and each entry is split again on
                            // "|||" further down.
                            string[] customfields = row[48].Split(new string[] { "||||" }, StringSplitOptions.RemoveEmptyEntries);

                            // Agents get the full multi-cell row and everyone else gets the
                            // shorter row in the else branch. GARTATRO.User.Current() is called
                            // again for each row and for each permission check inside it.
                            if (GARTATRO.User.Current().IsAgent())
                            {
                                // data-id holds the ticket number and data-lastupdate holds
                                // row[33]. data-descr is written empty.
                                __w.Write("\r\n                                    <tr data-descr=\"\" data-id=\"");
                                __w.Write(row[0]);
                                __w.Write("\" data-lastupdate=\"");
                                __w.Write(row[33]);
                                __w.Write("\" class=\"");
                                // row[4] equal to "1" marks the ticket as updated. It adds the
                                // updatedticket class here and bolds the subject link further
                                // down.
                                __w.Write(row[4] == "1" ? "updatedticket" : "");
                                __w.Write("\">\r\n                                    <td style=\"padding: 0px;\">\r\n                                        ");
                                // showpriority decides whether a priority swatch is drawn. row[9]
                                // is the name shown in its tooltip and row[10] is its background
                                // colour.
                                if (showpriority)
                                {
                                    __w.Write("\r\n                                            <div class=\"ticketpriority\" title=\"");
                                    __w.Write(GARTATRO.Tr.Do("Priority"));
                                    __w.Write(": ");
                                    __w.Write(row[9]);
                                    __w.Write("\" style=\"background-color:");
                                    __w.Write(row[10]);
                                    __w.Write(";\">&nbsp;&nbsp;</div>\r\n                                        ");
                                }
                                // This stored block ends inside an attribute that takes the ticket
                                // number. The image cell follows it.
                                base.WriteUTF8ResourceString(__w, 22799, 282, true);
                                __w.Write(row[0]);
                                // The image block written next closes this ticketMetroImageBlock
                                // cell itself with its trailing </td>.
                                __w.Write("\"/></div>\r\n                                    </td>\r\n                                    <td class=\"ticketMetroImageBlock\">\r\n                                        ");
                                __w.Write(images.ToString());
                                // This stored block leads into the state badge, whose inline style
                                // comes from row[13] and whose text is row[12].
                                base.WriteUTF8ResourceString(__w, 23081, 312, true);
                                __w.Write(GARTATRO.Tr.Do("Ticket state"));
                                __w.Write("\" class=\"ticketstate\" style=\"");
                                __w.Write(row[13]);
                                __w.Write("\">");
                                __w.Write(row[12]);
                                __w.Write("</span>\r\n                                            <span class=\"ticknr\">#");
                                __w.Write(row[0]);
                                __w.Write("</span>\r\n                                            <a href=\"");
                                __w.Write(GARTATRO.General.PathPrefix());
                                __w.Write("helpdesk/Ticket.aspx?tid=");
                                __w.Write(row[0]);
                                __w.Write("\" style=\"");
                                if (row[4] == "1")
                                    __w.Write("font-weight: bold;");
                                __w.Write("font-size: 13px;color:black; margin-right: 10px;\" class=\"subject\" title=\"");
                                // The tooltip carries the HTML-encoded subject from row[1], while
                                // the visible link text comes from row[57] as given.
                                __w.Write(HttpUtility.HtmlEncode(row[1]));
                                __w.Write("\">");
                                __w.Write(row[57]);
                                __w.Write("</a>\r\n                                        </p>\r\n                                        <div class=\"ticketdescription\">");
                                // row[56] is written into the description div as markup.
                                __w.Write(row[56]);
                                __w.Write("</div>\r\n                                    </td>\r\n\t\t\t\t                    <td>\r\n\t\t\t\t                        <div title=\"");
                                __w.Write(GARTATRO.Tr.Do("Ticket type"));
                                __w.Write("\" class=\"tickettype\" style=\"color: ");
                                // In the type cell, row[25] is the text colour, row[7] is the icon
                                // file under helpdesk/icons/ and row[6] is the type name.
                                __w.Write(row[25]);
                                __w.Write(";  font-weight: bold; padding-bottom:2px;\"><img alt=\"\" align=\"absbottom\" src=\"");
                                __w.Write(GARTATRO.General.PathPrefix());
                                __w.Write("helpdesk/icons/");
                                __w.Write(row[7]);
                                __w.Write("\" width=\"16\" height=\"16\"/>&nbsp;<span class=\"firstspan\" style=\"\">");
                                __w.Write(row[6]);
                                __w.Write("</span></div>\r\n\t\t\t\t                        <div title=\"");
                                __w.Write(GARTATRO.Tr.Do("Agent team"));
                                __w.Write("\" class=\"ticketteamname\" style=\"");
                                // row[55] equal to "1" marks a personal ticket. The team line then
                                // loses its top margin, and a red "personal" marker is written
                                // below it.
                                if (row[55] != "1")
                                    __w.Write("margin-top: 11px;");
                                __w.Write(" color: ");
                                __w.Write(row[37]);
                                __w.Write("; ");
                                // An empty team name in row[36] still writes the team div but
                                // hides it with display: none.
                                __w.Write(row[36] == "" ? "display: none;" : "");
                                __w.Write("\"><img alt=\"\" src=\"");
                                __w.Write(GARTATRO.General.PathPrefix());
                                __w.Write("images/group.png\" width=\"16\" height=\"16\" align=\"absbottom\"/>&nbsp;");
                                __w.Write(row[36]);
                                __w.Write("</div>\r\n                                        ");
                                if (row[55] == "1")
                                {
                                    __w.Write("<div class=\"tickispersonal\" style=\"margin-top: 3px;\"><img alt=\"\" src=\"");
                                    __w.Write(GARTATRO.General.PathPrefix());
                                    __w.Write("images/imessage-16.png\" align=\"absbottom\"/>&nbsp;<b style=\"color: #aa0000;\">");
                                    __w.Write(GARTATRO.Tr.Do("personal"));
                                    __w.Write("</b></div>");
                                }
                                __w.Write("\r\n                                    </td>\r\n\t\t\t\t                    <td class=\"ticketassignment\">\r\n\t\t\t\t                        <p style=\"margin-bottom: 2px;\" title=\"");
                                __w.Write(GARTATRO.Tr.Do("Created"));
                                __w.Write("\">\r\n\t\t\t\t                            <img align=\"absbottom\" width=\"16\" height=\"16\" src=\"");
                                __w.Write(GARTATRO.General.PathPrefix());
                                __w.Write("helpdesk/icons/");
                                // On the created line, an empty icon name in row[35] falls back to
                                // blank.png. row[34] is the alt text, and row[38] and row[39] are
                                // the date and time.
                                __w.Write(row[35] == "" ? "blank.png" : row[35]);
                                __w.Write("\" alt=\"");
                                __w.Write(row[34]);
                                __w.Write("\"/>&nbsp;\r\n                                            <span>");
                                __w.Write(row[38]);
                                __w.Write("</span>&nbsp;<span style=\"font-size: 10px;\">@</span><span>");
                                __w.Write(row[39]);
                                __w.Write("</span>&nbsp;\r\n                                                ");

                                //Requester
                                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess))
                                {
                                    // The requester links to user.aspx only when domain row[29]
                                    // and username row[28] are both set and the pair is not
                                    // exactly ".." with "Unauthenticated". For example, domain
                                    // ".." with user "Unauthenticated" falls through to the
                                    // hduser.aspx link built from id row[14].
                                    if (row[29] != "" && row[28] != "" && (row[29] != ".." || row[28] != "Unauthenticated"))
                                    {
                                        // The rel value takes the form u||domain||user here and
                                        // hdu||id in the fallback. Both forms go with the popup
                                        // class.
                                        __w.Write("\r\n                                                       <a class=\"popup clientname\" rel=\"u||");
                                        __w.Write(HttpUtility.HtmlEncode(row[29]));
                                        __w.Write("||");
                                        __w.Write(HttpUtility.HtmlEncode(row[28]));
                                        __w.Write("\" href=\"");
                                        __w.Write(GARTATRO.General.PathPrefix());
                                        __w.Write("user.aspx?username=");
                                        // Query string values are URL-encoded, while the rel and
                                        // the visible name are HTML-encoded, since each lands in a
                                        // different context.
                                        __w.Write(HttpUtility.UrlEncode(row[28]));
                                        __w.Write("&userdomain=");
                                        __w.Write(HttpUtility.UrlEncode(row[29]));
                                        __w.Write("\">");
                                        __w.Write(HttpUtility.HtmlEncode(row[15]));
                                        __w.Write("</a> \r\n                                                    ");
                                    }
                                    else
                                    {
                                        __w.Write("\r\n                                                        <a href=\"");
                                        __w.Write(GARTATRO.General.PathPrefix());
                                        __w.Write("hduser.aspx?uid=");
                                        __w.Write(HttpUtility.HtmlEncode(row[14]));
                                        __w.Write("\" class=\"popup clientname\" rel=\"hdu||");
                                        __w.Write(HttpUtility.HtmlEncode(row[14]));
                                        __w.Write("\">");
                                        __w.Write(HttpUtility.HtmlEncode(row[15]));
                                        __w.Write("</a>\r\n                                                    ");
                                    }
                                }
                                else
                                {
                                    // Without WebsiteAccess, the requester is a span rather than a
                                    // link. It keeps only the popup class and the hdu||id rel from
                                    // row[14].
                                    __w.Write("\r\n                                                    <span class=\"popup\" href=\"#\" rel=\"hdu||");
                                    __w.Write(HttpUtility.HtmlEncode(row[14]));
                                    __w.Write("\" style=\"font-weight: bold; cursor: pointer; white-space: nowrap;\">");
                                    __w.Write(HttpUtility.HtmlEncode(row[15]));
                                    __w.Write("</span>\r\n                                                ");
                                }
                                __w.Write("\r\n                                        </p>\r\n                                        ");

                                //Last update
                                if (row[2] != "" && row[40] != "")
                                {
                                    // The last-update block appears only when both the date in
                                    // row[2] and the updater name in row[40] are non-empty. row[3]
                                    // is the time.
                                    __w.Write("\r\n                                            <div style=\"padding-left: 3px;\" title=\"");
                                    __w.Write(GARTATRO.Tr.Do("Last updated"));
                                    __w.Write("\">\r\n                                                <img alt=\"\" title=\"");
                                    // row[47] picks both the status icon images/s{row[47]}.png and
                                    // its tooltip. "1" gives resolved; any other value gives not
                                    // resolved.
                                    __w.Write(row[47] == "1" ? GARTATRO.Tr.Do("resolved") : GARTATRO.Tr.Do("not resolved"));
                                    __w.Write("\" src=\"");
                                    __w.Write(GARTATRO.General.PathPrefix());
                                    __w.Write("images/s");
                                    __w.Write(row[47]);
                                    __w.Write(".png\" width=\"10\" height=\"10\"/>&nbsp;&nbsp;\r\n                                                <span class=\"updateddate\">");
                                    __w.Write(row[2]);
                                    __w.Write("</span>&nbsp;<span style=\"font-size: 10px;\">@</span><span class=\"updatedtime\">");
                                    __w.Write(row[3]);
                                    __w.Write("</span>&nbsp;\r\n                                                ");
                                    if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess))
                                    {
                                        // The updater follows the same link rule as the requester,
                                        // using domain row[42], username row[41] and id row[49].
                                        // The fallback link here also gets the nofollowlink class.
                                        if (row[42] != "" && row[41] != "" && (row[42] != ".." || row[41] != "Unauthenticated"))
                                        {
                                            __w.Write("\r\n                                                        <a class=\"popup clientname\" rel=\"u||");
                                            __w.Write(HttpUtility.HtmlEncode(row[42]));
                                            __w.Write("||");
                                            __w.Write(HttpUtility.HtmlEncode(row[41]));
                                            __w.Write("\" href=\"");
                                            __w.Write(GARTATRO.General.PathPrefix());
                                            __w.Write("user.aspx?username=");
                                            __w.Write(HttpUtility.UrlEncode(row[41]));
                                            __w.Write("&userdomain=");
                                            __w.Write(HttpUtility.UrlEncode(row[42]));
                                            __w.Write("\">");
                                            __w.Write(HttpUtility.HtmlEncode(row[40]));
                                            __w.Write("</a>\r\n                                                    ");
                                        }
                                        else
                                        {
                                            __w.Write("\r\n                                                        <a href=\"");
                                            __w.Write(GARTATRO.General.PathPrefix());
                                            __w.Write("hduser.aspx?uid=");
                                            __w.Write(HttpUtility.HtmlEncode(row[49]));
                                            __w.Write("\" class=\"popup clientname nofollowlink\" rel=\"hdu||");
                                            __w.Write(HttpUtility.HtmlEncode(row[49]));
                                            __w.Write("\">");
                                            __w.Write(HttpUtility.HtmlEncode(row[40]));
                                            __w.Write("</a>\r\n                                                    ");
                                        }
                                    }
                                    else
                                    {
                                        __w.Write("\r\n                                                    <span class=\"popup\" href=\"#\" rel=\"hdu||");
                                        __w.Write(HttpUtility.HtmlEncode(row[49]));
                                        __w.Write("\" style=\"font-weight: bold; cursor: pointer; white-space: nowrap;\">");
                                        __w.Write(HttpUtility.HtmlEncode(row[40]));
                                        __w.Write("</span>\r\n                                                ");
                                    }
                                    __w.Write("\r\n                                            </div>\r\n                                        ");
                                }

                                //Assignment
                                if (row[20] == "" && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AssignToSelf))
                                {
                                    // With no agent name in row[20] and the AssignToSelf
                                    // permission, a Pick up button carrying the ticket number in
                                    // data-id is offered.
                                    __w.Write("\r\n                                            <a href=\"#\" class=\"selfassign btn\" data-id=\"");
                                    __w.Write(row[0]);
                                    __w.Write("\" title=\"");
                                    __w.Write(GARTATRO.Tr.Do("Agent"));
                                    __w.Write("\"><img align=\"absbottom\" alt=\"\" src=\"");
                                    __w.Write(GARTATRO.General.PathPrefix());
                                    __w.Write("images/user--arrow.png\" width=\"16\" height=\"16\"/>&nbsp;");
                                    __w.Write(GARTATRO.Tr.Do("Pick up"));
                                    __w.Write("</a>\r\n                                        ");
                                }
                                else if (GARTATRO.User.Current().AgentID.ToString() == row[19])
                                {
                                    // The current user's AgentID, as a string, is compared with
                                    // row[19], and a match shows "Assigned to me". An unassigned
                                    // ticket seen without AssignToSelf also reaches this test and,
                                    // failing it, the last branch with an empty name.
                                    __w.Write("\r\n                                            <b title=\"");
                                    __w.Write(GARTATRO.Tr.Do("Agent"));
                                    __w.Write("\">");
                                    __w.Write(GARTATRO.Tr.Do("Assigned to me"));
                                    __w.Write("</b>\r\n                                        ");
                                }
                                else
                                {
                                    __w.Write("\r\n                                            <img alt=\"\" src=\"");
                                    __w.Write(GARTATRO.General.PathPrefix());
                                    __w.Write("images/");
                                    // row[58] is the agent icon file name under images/.
                                    __w.Write(row[58]);
                                    __w.Write("\" width=\"16\" height=\"16\" align=\"absbottom\" title=\"");
                                    __w.Write(GARTATRO.Tr.Do("Agent"));
                                    __w.Write("\"/>&nbsp;\r\n                                            ");
                                    if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess))
                                    {
                                        __w.Write("\r\n                                                <a title=\"");
                                        __w.Write(GARTATRO.Tr.Do("Agent"));
                                        __w.Write("\" class=\"popup agentname\" rel=\"u||");
                                        // With WebsiteAccess, the agent name links to user.aspx
                                        // using domain row[31] and username row[30]. Otherwise a
                                        // span keeps the hdu||id rel built from row[18].
                                        __w.Write(HttpUtility.HtmlEncode(row[31]));
                                        __w.Write("||");
                                        __w.Write(HttpUtility.HtmlEncode(row[30]));
                                        __w.Write("\" href=\"");
                                        __w.Write(GARTATRO.General.PathPrefix());
                                        __w.Write("user.aspx?username=");
                                        __w.Write(HttpUtility.UrlEncode(row[30]));
                                        __w.Write("&userdomain=");
                                        __w.Write(HttpUtility.UrlEncode(row[31]));
                                        __w.Write("\" >");
                                        __w.Write(HttpUtility.HtmlEncode(row[20]));
                                        __w.Write("</a>\r\n                                            ");
                                    }
                                    else
                                    {
                                        __w.Write("\r\n                                                <span class=\"popup\" href=\"#\" rel=\"hdu||");
                                        __w.Write(HttpUtility.HtmlEncode(row[18]));
                                        __w.Write("\" style=\"font-weight: bold; cursor: pointer; white-space: nowrap;\">");
                                        __w.Write(HttpUtility.HtmlEncode(row[20]));
                                        __w.Write("</span>\r\n                                            ");
                                    }
                                }
                                __w.Write("\r\n                                    </td>\r\n                                    ");

                                //Custom fields
                                if (row[48] != "")
                                {
                                    // Each packed entry yields one cell, with parts [0] as title,
                                    // [1] as value, and [2] and [3] as colours. Count() here is
                                    // the LINQ extension and is evaluated on every pass of the
                                    // loop.
                                    for (int index = 0; index < customfields.Count(); index++)
                                    {
                                        string[] parts = customfields[index].Split(new string[] { "|||" }, StringSplitOptions.None);
                                        // A full cell needs at least four parts, a title other
                                        // than a single space and a value other than "empty". For
                                        // example, "Region|||North|||#ff0000|||#00ff00" shows
                                        // North with a swatch, while
                                        // "Region|||empty|||#ffffff|||#ffffff" shows "-" titled
                                        // Region.
                                        if (parts.Length > 3 && parts[0] != " " && parts[1] != "empty")
                                        {
                                            __w.Write("\r\n                                            <td title=\"");
                                            __w.Write(HttpUtility.HtmlEncode(parts[0]));
                                            __w.Write("\" class=\"tooltip\">\r\n                                                <div>\r\n                                                    ");
                                            // The swatch is drawn only when neither colour is
                                            // #ffffff and parts[2] is not "empty". The inner div
                                            // coloured parts[3] sits inside an outer div coloured
                                            // parts[2].
                                            if (parts[2] != "#ffffff" && parts[3] != "#ffffff" && parts[2] != "empty")
                                            {
                                                __w.Write("\r\n                                                        <div class=\"customfielddivcolor\" style=\"background-color: ");
                                                __w.Write(parts[2]);
                                                __w.Write("\"><div style=\"background-color: ");
                                                __w.Write(parts[3]);
                                                __w.Write("; margin-right: 3px;\"></div></div>\r\n                                                    ");
                                            }
                                            __w.Write("\r\n                                                    <span>");
                                            __w.Write(HttpUtility.HtmlEncode(parts[1]));
                                            __w.Write("</span>\r\n                                                </div>\r\n                                            </td>\r\n                                        ");
                                        }
                                        else
                                        {
                                            // Split always returns at least one element, so
                                            // parts[0] exists here even for an entry with no "|||"
                                            // separator.
                                            __w.Write("\r\n                                            <td title=\"");
                                            __w.Write(HttpUtility.HtmlEncode(parts[0]));
                                            __w.Write("\" class=\"tooltip\">-</td>\r\n                                        ");
                                        }
                                    }
                                }

                                //Follow up
                                __w.Write("\r\n                                    <td>\r\n                                        <div>");
                                // The first line of the follow-up cell prefers row[53] and falls
                                // back to row[50] when row[53] is empty.
                                __w.Write(row[53] == "" ? row[50] : row[53]);
                                __w.Write("</div>\r\n                                        <div class=\"followuptd\" style=\"margin-top: 11px; font-weight: bold;");
                                // A non-empty row[51] must parse as a whole number of days, and a
                                // negative value turns the text red: "-2" is red, "3" is black.
                                // The empty test comes first, so int.Parse is only reached for
                                // non-empty values.
                                __w.Write(row[51] != "" && int.Parse(row[51]) < 0 ? "color: #ff0000;" : "color: #000000;");
                                __w.Write("\">\r\n                                            ");
                                if (row[51] != "")
                                {
                                    __w.Write("\r\n                                                <img align=\"absbottom\" src=\"");
                                    __w.Write(GARTATRO.General.PathPrefix());
                                    __w.Write("images/flag_");
                                    // row[52] names the flag in images/flag_{row[52]}.png. When it
                                    // is "blue", the day count is left out.
                                    __w.Write(row[52]);
                                    __w.Write(".png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;");
                                    __w.Write(GARTATRO.Tr.Do("Follow up"));
                                    __w.Write("\r\n                                                ");
                                    if (row[52] != "blue")
                                    {
                                        __w.Write("\r\n                                                    : ");
                                        // "0" shows the text GARTATRO.Tr.Do returns for "today".
                                        // Any other count is written as the number plus the text
                                        // for "days", so "3" gives ": 3 days".
                                        __w.Write(row[51] == "0" ? GARTATRO.Tr.Do("today") : row[51] + " " + GARTATRO.Tr.Do("days"));
                                        __w.Write(" \r\n                                                ");
                                    }
                                }
                                __w.Write("\r\n                                        </div>\r\n                                    </td>\r\n                                    <td>\r\n                                        ");
                                // The last cell shows the icon named in row[23] under
                                // helpdesk/icons/ when that value is set; otherwise the cell stays
                                // empty.
                                if (row[23] != "")
                                {
                                    __w.Write(" <img alt=\"\" src=\"");
                                    __w.Write(GARTATRO.General.PathPrefix());
                                    __w.Write("helpdesk/icons/");
                                    __w.Write(row[23]);
                                    __w.Write("\" width=\"16\" height=\"16\"/>");
                                }
                                __w.Write("\r\n                                    </td>\r\n                                    </tr>\r\n                                ");
                            }
                            else
                            {
                                // The non-agent row carries the same data-id and data-lastupdate.
                                // It has no updatedticket class and no priority, custom field or
                                // follow-up cells.
                                __w.Write("\r\n                                    <tr data-descr=\"\" data-id=\"");
                                __w.Write(row[0]);
                                __w.Write("\" data-lastupdate=\"");
                                __w.Write(row[33]);
                                // A hidden leading cell stands in the place of the agent row's
                                // first cell, and the image block follows in its own cell.
                                __w.Write("\">\r\n                                        <td style=\"display: none;\">&nbsp;</td>\r\n                                        <td style=\"padding-left: 10px\" class=\"ticketMetroImageBlock\">\r\n                                            ");
                                __w.Write(images.ToString());
                                __w.Write("\r\n                                        </td>\r\n                                        <td style=\"width: 70%; padding-left:20px\" class=\"ticketContentBlock\">\r\n                                            <p class=\"ticketTitle\"><a title=\"");
                                __w.Write(HttpUtility.HtmlEncode(row[1]));
                                __w.Write("\" href=\"");
                                __w.Write(GARTATRO.General.PathPrefix());
                                __w.Write("helpdesk/Ticket.aspx?tid=");
                                __w.Write(row[0]);
                                __w.Write("\" style=\"font-weight: bold;\"><span class=\"subject\" data-subject=\"");
                                __w.Write(HttpUtility.HtmlEncode(row[1]));
                                __w.Write("\">#");
                                // The title shows "#", the ticket number and the encoded subject,
                                // for example "#512 Printer offline".
                                __w.Write(row[0] + " " + HttpUtility.HtmlEncode(row[1]));
                                __w.Write("</span></a></p>\r\n                                            <div class=\"ticketdescription\">");
                                __w.Write(row[56]);
                                __w.Write("</div>\r\n                                        </td>\r\n                                        <td style=\"padding: 10px; width:150px;\">\r\n                                            <p>\r\n                                                ");
                                __w.Write(GARTATRO.Tr.Do("Added on"));
                                __w.Write(" <span class=\"updateddate\">");
                                __w.Write(row[38]);
                                __w.Write("</span>&nbsp;<span style=\"font-size: 10px;\">@</span><span class=\"updatedtime\">");
                                __w.Write(row[39]);
                                __w.Write("</span>\r\n                                            </p>\r\n                                            ");
                                // The last-update line here needs both the date and the updater
                                // name. It excludes the ".." and "Unauthenticated" pair again, but
                                // shows the name as bold text with no link.
                                if (row[2] != "" && row[40] != "" && (row[42] != ".." || row[41] != "Unauthenticated"))
                                {
                                    __w.Write("\r\n                                                <p class=\"rw\">");
                                    __w.Write(GARTATRO.Tr.Do("Last updated on"));
                                    __w.Write(" ");
                                    __w.Write(row[2]);
                                    __w.Write("&nbsp;<span style=\"font-size: 10px;\">@</span>");
                                    __w.Write(row[3]);
                                    __w.Write(" ");
                                    __w.Write(GARTATRO.Tr.Do("by"));
                                    __w.Write(" <b>");
                                    __w.Write(HttpUtility.HtmlEncode(row[40]));
                                    __w.Write("</b></p>\r\n                                            ");
                                }
                                // An empty agent name in row[20] reads "Unassigned"; otherwise the
                                // encoded name follows "Assigned to".
                                if (row[20] == "")
                                {
                                    __w.Write(" <p><b>");
                                    __w.Write(GARTATRO.Tr.Do("Unassigned"));
                                    __w.Write("</b></p>");
                                }
                                else
                                {
                                    __w.Write(" <p><div style=\"margin-right: 3px; float: left\"><b>");
                                    __w.Write(GARTATRO.Tr.Do("Assigned to"));
                                    __w.Write("</b>&nbsp;<span class=\"agentname\">");
                                    __w.Write(HttpUtility.HtmlEncode(row[20]));
                                    __w.Write("</span></div></p>");
                                }
                                __w.Write("\r\n                                        </td>\r\n                                        <td style=\"padding: 10px;width:150px;\">\r\n                                            <div style=\"margin-top: 4px;\"><span title=\"");
                                __w.Write(GARTATRO.Tr.Do("Ticket state"));
                                // The state badge style begins with fixed rounding and padding,
                                // appends the row[13] style from the data, then sets white bold
                                // text.
                                __w.Write("\" class=\"ticketstate\" style=\"border-radius: 6px; padding: 2px 5px; ");
                                __w.Write(row[13]);
                                __w.Write("; color: #ffffff; font-weight: bold; float: left; box-shadow: 2px 2px 6px #bbb; *float: none;\">");
                                __w.Write(row[12]);
                                __w.Write("</span></div>\r\n                                            <br class=\"clear\" />\r\n                                            <p title=\"");
                                __w.Write(GARTATRO.Tr.Do("Ticket type"));
                                __w.Write("\" class=\"tickettype\" style=\"color: ");
                                __w.Write(row[25]);
                                __w.Write("; font-weight: bold;\"><img alt=\"\" align=\"absmiddle\" src=\"");
                                __w.Write(GARTATRO.General.PathPrefix());
                                __w.Write("helpdesk/icons/");
                                // The type line uses the same row[25], row[7] and row[6] columns
                                // as the agent row.
                                __w.Write(row[7]);
                                __w.Write("\" width=\"16\" height=\"16\"/>&nbsp;<span>");
                                __w.Write(row[6]);
                                __w.Write("</span></p>\r\n                                        </td>\r\n                                    </tr>\r\n                                ");
                            }
                        }
                    }
                    // Closes the success table whether or not any ticket row was written.
                    __w.Write("\r\n                    </tbody>\r\n                </table>\r\n           ");
                }
            }
            // The outer div is always closed, including when filterid was at or below -99999 and
            // no table was written.
            __w.Write("\r\n    </div>\r\n");
        }
    }
}
