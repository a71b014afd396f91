/*
 * Builds a long client-side script for the ticket list by writing fixed UTF-8 resource chunks,
 * with values computed for each request written in between. RenderTicketsScript writes the chunks
 * through WriteResource in ascending, back-to-back offset order. Between them it writes
 * General.PathPrefix() output before app-relative URLs, Translate or Tr.Do output for visible
 * text, and user values such as JDateFormat. The request values agent, aa, assignself, editonfig
 * and otheragentstates, plus the current user's IsAgent result, decide which script fragments are
 * emitted, so one class yields several script variants. The page declares read-only session access
 * and sets a seven-day expiry on the response.
 */
using System.Web;
using System.Web.UI;

namespace ASP
{
    public partial class js_tickets_js_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState
    {
        /// <summary>
        /// Passes text to Tr.Do with true as the second argument and returns the result unchanged.
        /// Most visible labels in the script go through here, but a few call sites call Tr.Do with
        /// one argument directly. Changing this wrapper does not affect those call sites.
        /// </summary>
        private static string Translate(string text)
        {
            return GARTATRO.Tr.Do(text, true);
        }

        /// <summary>
        /// Writes size bytes starting at offset from the page's UTF-8 resource block through
        /// WriteUTF8ResourceString. The calls in RenderTicketsScript keep the offsets contiguous:
        /// each offset equals the previous offset plus its size, e.g. 0 + 1559 = 1559 and 1559 +
        /// 2056 = 3615. Resizing one chunk therefore means shifting every later offset.
        /// </summary>
        private void WriteResource(HtmlTextWriter writer, int offset, int size)
        {
            this.WriteUTF8ResourceString(writer, offset, size, true);
        }

        /// <summary>
        /// Emits the whole script in one pass, in document order, writing fixed chunks and dynamic
        /// values alternately. Each branch on a request value decides which fragment lands at that
        /// point. Chunks and literal strings are both fragments of the same JavaScript, so an edit
        /// on one side has to keep the quotes and braces of the other side matched.
        /// </summary>
        private void RenderTicketsScript(HtmlTextWriter writer, Control parameterContainer)
        {
            // Receives the parsed otheragentstates value partway through the output; it is then
            // written into both changestates URLs further down.
            int onlyOwnStates;

            // Response.Expires is measured in minutes, so 10080 equals 7 × 24 × 60, which is seven
            // days for which clients may reuse this output, including its Translate text.
            Response.Expires = 10080;
            // The first chunk starts at offset 0, and every later WriteResource call continues
            // exactly where the previous one ended.
            WriteResource(writer, 0, 1559);
            // Each app-relative path in the script, here and below, starts right after the
            // General.PathPrefix() output.
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 1559, 2056);
            writer.Write(GARTATRO.General.PathPrefix());
            // Finishes a navigation statement that appends the clicked element's data-id as the
            // tid value. It then opens the .selfassign click handler, which is bound on document
            // so that rows inserted later also respond.
            writer.Write("helpdesk/Ticket.aspx?tid=' + $(this).data('id');\r\n});\r\n\r\n// assign ticket to oneself\r\n$(document).on('click', '.selfassign', function (e) {\r\n    e.preventDefault();\r\n    var element = $(this);\r\n    $.post('");
            writer.Write(GARTATRO.General.PathPrefix());
            // The handler first posts checkticketagent for the ticket id and parses the reply as
            // JSON. When AddedRows holds at least one row, the confirm message starts with the
            // first column of the first row followed by the Translate text. With no rows, msg
            // stays an empty string.
            writer.Write("helpdesk/HelpdeskActions.aspx?action=checkticketagent&id=' + element.attr('data-id'), function (data) {\r\n        data = JSON.parse(data);\r\n        var msg = '';\r\n        if (data.AddedRows.length > 0) msg = data.AddedRows[0][0] + ' ");
            writer.Write(Translate("is already assigned to this ticket"));
            writer.Write(". ");
            writer.Write(Translate("Assign yourself instead"));
            writer.Write("?';\r\n        CustomConfirmdialog(msg, function(data) {\r\n            if (data) {\r\n                $.post('");
            writer.Write(GARTATRO.General.PathPrefix());
            // The assignone post is made only after the user confirms. Its success callback
            // removes the updatedticket class from the button's grandparent and appends an
            // 'Assigned to' label followed by 'me'.
            writer.Write("helpdesk/HelpdeskActions.aspx?action=assignone&id=' + element.attr('data-id'), function() {\r\n                    element.parent().parent().removeClass('updatedticket');\r\n                    element.parent().append('<b>");
            writer.Write(Translate("Assigned to"));
            writer.Write("<\\/b> <span>");
            writer.Write(Translate("me"));
            WriteResource(writer, 3615, 423);
            // With aa equal to "1" a fixed chunk is written. For any other value, including a
            // missing parameter (null is not equal to "1"), the callback instead prepends a bold
            // name taken from data.AddedRows.
            if (Request["aa"] == "1")
            {
                WriteResource(writer, 4038, 542);
            }
            else
            {
                writer.Write("\r\n                    element.parent().prepend('<b>' + data.AddedRows[0][0] + '<\\/b>');\r\n                ");
            }
            WriteResource(writer, 4580, 1814);

            // agent=1 selects the detailed row template and any other value selects the compact
            // one in the else branch. Both build a JavaScript string named row from the positional
            // array val, so the index meanings must stay in step with whatever fills val.
            if (Request["agent"] == "1")
            {
                WriteResource(writer, 6394, 299);
                writer.Write(GARTATRO.Tr.Do("Priority"));
                WriteResource(writer, 6693, 977);
                writer.Write(Translate("Ticket state"));
                // In the state cell, val[13] gives the inline style and val[12] the text. The
                // number is shown as '#' + val[0], e.g. '#1042' when val[0] is '1042'.
                writer.Write("\" class=\"ticketstate\" style=\"' + val[13] + '\">' + val[12] + '<\\/span><span class=\"ticknr\">#' + val[0] +'<\\/span><a href=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                WriteResource(writer, 7670, 331);
                writer.Write(Translate("Ticket type"));
                // The type label is coloured with val[25], shows the icon file named by val[7]
                // under helpdesk/icons/, and then shows val[6] as text.
                writer.Write("\" class=\"tickettype\" style=\"color: ' + val[25] + '; font-weight: bold; padding-bottom:2px;\"><img alt=\"\" align=\"absbottom\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("helpdesk/icons/' + val[7] + '\" width=\"16\" height=\"16\"/>&nbsp;<span class=\"firstspan\" style=\"\">' + val[6] + '</span></div>';\r\n        row += '<div title=\"");
                writer.Write(Translate("Agent team"));
                // The team line gets margin-top 11px unless val[55] is '1', and it is hidden when
                // the team name val[36] is empty; val[37] is its colour. When val[55] is '1', a
                // 'personal' marker follows instead of the extra margin.
                writer.Write("\" class=\"ticketteamname\" style=\"' + (val[55] != '1' ? 'margin-top: 11px; ' : '') + 'color: ' + val[37] + '; ' + (val[36] == '' ? 'display: none;' : '') + '\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/group.png\" width=\"16\" height=\"16\" align=\"absbottom\"\\/>&nbsp;' + val[36] + '<\\/div>';\r\n        if(val[55] == '1') row += '<div class=\"tickispersonal\" style=\"margin-top: 3px;\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/imessage-16.png\" align=\"absbottom\"/>&nbsp;<b style=\"color: #aa0000;\">");
                writer.Write(Translate("personal"));
                writer.Write("</b></div>';\r\n        row += '<\\/td>';\r\n        row += '<td class=\"ticketassignment\"><p title=\"");
                writer.Write(Translate("Created"));
                writer.Write("\" style=\"margin-bottom: 2px;padding-top:2px;\"><img align=\"absbottom\" width=\"16\" height=\"16\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                // In the creator line, an empty val[35] falls back to blank.png so the img never
                // gets an empty file name. val[38] and val[39] are printed on either side of an
                // '@'.
                writer.Write("helpdesk/icons/' + (val[35] == '' ? 'blank.png' : val[35]) + '\" alt=\"' + val[34] + '\"\\/>&nbsp;<span>' + val[38] + '<\\/span>&nbsp;<span style=\"font-size: 10px;\">@<\\/span><span>' + val[39] + '<\\/span>&nbsp;';\r\n        ");
                // With aa=1 the client name becomes a link. It goes to user.aspx by username
                // val[28] and domain val[29] when both are non-empty and are not the pair
                // '..'/'Unauthenticated'. Otherwise it goes to hduser.aspx by uid val[14]. Without
                // aa=1 it is a span that carries the same hdu||uid popup key.
                if (Request["aa"] == "1")
                {
                    writer.Write("\r\n            if(val[29] != '' && val[28] != '' && !(val[29] == \"..\" && val[28] == \"Unauthenticated\")) {\r\n                row += '<a class=\"popup clientname\" rel=\"u||' + val[29] + '||' + val[28] + '\" href=\"");
                    writer.Write(GARTATRO.General.PathPrefix());
                    writer.Write("user.aspx?username=' + val[28] + '&userdomain=' + val[29] + '\">' + subdivdec3 + '<\\/a>';\r\n            } else {\r\n                row += '<a href=\"");
                    writer.Write(GARTATRO.General.PathPrefix());
                    writer.Write("hduser.aspx?uid=' + val[14] + '\" class=\"popup clientname\" rel=\"hdu||' + val[14] + '\">' + subdivdec3 + '<\\/a>';\r\n            }\r\n        ");
                }
                else
                {
                    writer.Write("\r\n            row += '<span style=\"font-weight: bold; cursor: pointer; white-space: nowrap;\" class=\"popup clientname\" rel=\"hdu||' + val[14] + '\" href=\"#\">' + subdivdec3 + '<\\/span>';\r\n        ");
                }
                // The last-updated block is emitted only when both val[2] and val[40] are
                // non-empty. Its icon title reads 'resolved' only when val[47] is exactly the
                // string '1'.
                writer.Write("\r\n        row += '<\\/p>';\r\n        if(val[2] != '' && val[40] != '') {\r\n            row += '<div style=\"padding-left: 3px;\"title=\"");
                writer.Write(Translate("Last updated"));
                writer.Write("\"><img alt=\"\" title=\"' + (val[47] === '1' ? '");
                writer.Write(Translate("resolved"));
                writer.Write("' : '");
                writer.Write(Translate("not resolved"));
                writer.Write("') + '\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                WriteResource(writer, 8001, 256);
                // Makes the same link choice as for the client name, using val[41]/val[42] as
                // username/domain and val[49] as the uid. Here the hduser link also carries the
                // nofollowlink class.
                if (Request["aa"] == "1")
                {
                    writer.Write(" \r\n                    if(val[42] != '' && val[41] != '' && !(val[42] == \"..\" && val[41] == 'Unauthenticated')) {\r\n                        row += '<a class=\"popup clientname\" rel=\"u||' + val[42] + '||' + val[41] + '\" href=\"");
                    writer.Write(GARTATRO.General.PathPrefix());
                    writer.Write("user.aspx?username=' + val[41] + '&userdomain=' + val[42] + '\">' + val[40] + '<\\/a>';\r\n                    } else {\r\n                        row += '<a href=\"");
                    writer.Write(GARTATRO.General.PathPrefix());
                    writer.Write("hduser.aspx?uid=' + val[49] + '\" class=\"popup clientname nofollowlink\" rel=\"hdu||' + val[49] + '\">' + val[40] + '<\\/a>';\r\n                    }    \r\n                ");
                }
                else
                {
                    writer.Write("\r\n                    row += '<span class=\"popup\" href=\"#\" rel=\"hdu||' + val[49] + '\" style=\"font-weight: bold; cursor: pointer; white-space: nowrap;\">' + val[40] + '</span>';\r\n                ");
                }
                writer.Write("\r\n            row += '<\\/div>';\r\n        }\r\n\t\tif (val[20] == '' && '");
                // assignself is written into a single-quoted JavaScript literal and compared with
                // '1' in the browser. JavaScriptStringEncode escapes quotes and backslashes so the
                // value stays inside the literal. A missing parameter encodes to an empty string,
                // so without it the Pick up button is not emitted.
                writer.Write(HttpUtility.JavaScriptStringEncode(Request["assignself"]));
                writer.Write("' == '1') {\r\n\t\t\trow += '<a title=\"");
                writer.Write(Translate("Agent"));
                // The Pick up button has the selfassign class and data-id val[0], so the
                // document-level .selfassign handler written near the start of the script handles
                // its clicks.
                writer.Write("\" href=\"#\" class=\"selfassign btn\" data-id=\"' + val[0] + '\"><img align=\"absbottom\" alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/user--arrow.png\" width=\"16\" height=\"16\"\\/>&nbsp;");
                writer.Write(Translate("Pick up"));
                // When there is no Pick up button and the script variable cagentid equals val[19],
                // the row says 'Assigned to me'. In every remaining case it shows the agent icon
                // val[58] and the agent name.
                writer.Write("<\\/a>';\r\n        }else if (cagentid == val[19]) {\r\n\t\t\trow += '<b title=\"");
                writer.Write(Translate("Agent"));
                writer.Write("\">");
                writer.Write(Translate("Assigned to me"));
                writer.Write("<\\/b>';\r\n\t\t} else {\r\n\t\t\trow += '<img title=\"");
                writer.Write(Translate("Agent"));
                writer.Write("\" alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/' + val[58] + '\" width=\"16\" height=\"16\" align=\"absbottom\"/>&nbsp;';\r\n\t\t\t");
                // With aa=1 the agent name links to user.aspx using val[30] as username and
                // val[31] as domain. Otherwise a popup span keyed by val[18] is used.
                if (Request["aa"] == "1")
                {
                    writer.Write("\r\n\t\t\t    row += '<a title=\"");
                    writer.Write(Translate("Agent"));
                    writer.Write("\" class=\"popup agentname\" rel=\"u||' + val[31] + '||' + val[30] + '\" href=\"");
                    writer.Write(GARTATRO.General.PathPrefix());
                    writer.Write("user.aspx?username=' + val[30] + '&userdomain=' + val[31] + '\" >' + subdivdec5 + '</a>';\r\n\t\t\t");
                }
                else
                {
                    writer.Write("\r\n\t\t\t    row += '<span class=\"popup\" href=\"#\" rel=\"hdu||' + val[18] + '\" style=\"font-weight: bold; cursor: pointer; white-space: nowrap;\">' + subdivdec5 + '</span>';\r\n\t\t\t");
                }
                WriteResource(writer, 8257, 1161);
                writer.Write(GARTATRO.General.PathPrefix());
                // The follow-up flag image is flag_ + val[52] + .png. For any colour but blue a
                // suffix follows: ': today' when val[51] is '0', otherwise the count and 'days',
                // e.g. val[51] = '3' gives ': 3 days'.
                writer.Write("images/flag_' + val[52] + '.png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;");
                writer.Write(Translate("Follow up"));
                writer.Write("';\r\n            if (val[52] != 'blue')\r\n            {\r\n                row += ': ' + (val[51] == '0' ? '");
                writer.Write(Translate("today"));
                writer.Write("' : (val[51] + ' ' + '");
                writer.Write(Translate("days"));
                // The last cell gets an icon from val[23] only when that value is non-empty, and
                // the td is closed in both cases.
                writer.Write("'));\r\n            } \r\n        }\r\n        row += '</div></td><td>';\r\n        if(val[23] != '') row += '<img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("helpdesk/icons/' + val[23] + '\" width=\"16\" height=\"16\"/>';\r\n        row += '</td>';\r\n    ");
            }
            else
            {
                // The compact template for requests without agent=1 shows the 'added on' date and
                // time from val[38]/val[39]. It adds a 'last updated on … by' line under the same
                // val[2]/val[40] condition as the detailed template, and shows 'Unassigned' when
                // val[20] is empty.
                WriteResource(writer, 9418, 433);
                writer.Write(GARTATRO.General.PathPrefix());
                WriteResource(writer, 9851, 322);
                writer.Write(Translate("added on"));
                writer.Write(" <span class=\"updateddate\">' + val[38] + '</span>&nbsp;<span style=\"font-size: 10px;\">@<\\/span><span class=\"updatedtime\">' + val[39] + '<\\/span><\\/p>';\r\n        if(val[2] != '' && val[40] != '') \r\n        {\r\n            row += '<p class=\"rw\">");
                writer.Write(Translate("last updated on"));
                writer.Write(" ' + val[2] + '&nbsp;<span style=\"font-size: 10px;\">@<\\/span>' + val[3] + ' ");
                writer.Write(Translate("by"));
                writer.Write(" <b>' + val[40] + '<\\/b><\\/p>';\r\n        }\r\n        if (val[20] == \"\") \r\n        {\r\n            row += '<p><b>");
                writer.Write(Translate("Unassigned"));
                WriteResource(writer, 10173, 335);
                writer.Write(Translate("Assigned to"));
                WriteResource(writer, 10508, 577);
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("helpdesk/icons/' + val[7] + '\" width=\"16\" height=\"16\"\\/>&nbsp;<span>' + val[6] + '<\\/span><\\/p> ';\r\n        row += '</td><\\/td>';\r\n    ");
            }

            WriteResource(writer, 11085, 655);
            // With agent=1 one more fixed chunk is written here; otherwise the next chunk follows
            // directly.
            if (Request["agent"] == "1")
            {
                WriteResource(writer, 11740, 928);
            }
            WriteResource(writer, 12668, 4578);
            writer.Write(GARTATRO.General.PathPrefix());
            // Each bulk dialog gets an action URL and a title built from a verb, the selected
            // count teller and a noun. For example, with teller = 3 the title reads the verb, then
            // ' 3 ', then the noun.
            writer.Write("helpdesk/HelpdeskActions.aspx?action=assigntickets', '");
            writer.Write(Translate("Assign"));
            writer.Write(" ' + teller + ' ");
            writer.Write(GARTATRO.Tr.Do("ticket(s)"));
            WriteResource(writer, 17246, 605);
            // The button label is HTML-encoded before it is placed inside the script literal.
            writer.Write(HttpUtility.HtmlEncode(Translate("Assign")));
            // Merging is refused on the client when teller is exactly 1 and when it exceeds 100,
            // so selecting 101 tickets raises the '100 tickets or less' alert.
            writer.Write("', tmprow);\r\n            }\r\n            else if ($(this).attr('id') == 'mergetickets') {\r\n                if (teller == 1) CustomAlert('");
            writer.Write(Translate("Only one ticket selected"));
            writer.Write(".', '");
            writer.Write(Translate("Alert"));
            writer.Write("', 'alert');\r\n                else if(teller > 100) CustomAlert('");
            writer.Write(GARTATRO.Strings.UCaseFirst(Translate("Please select 100 tickets or less")));
            writer.Write(".', '");
            writer.Write(Translate("Alert"));
            WriteResource(writer, 17851, 314);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions2.aspx?action=mergetickets&ids=' + idstr, '");
            writer.Write(Translate("Merge"));
            writer.Write(" ' + teller + ' ");
            writer.Write(Translate("tickets"));
            WriteResource(writer, 18165, 1081);
            writer.Write(HttpUtility.HtmlEncode(Translate("Merge")));
            writer.Write("', tmprow);\r\n                }\r\n            }\r\n            else if ($(this).hasClass('closeticketsli')) {\r\n                ");
            // otheragentstates is parsed here, between writes. A missing, non-numeric or
            // out-of-range value makes int.Parse throw after part of the script has already gone
            // to the writer.
            onlyOwnStates = int.Parse(Request["otheragentstates"]);
            // Closing with state 1 first makes an ajax request about required fields. If the reply
            // reports any, an info alert is shown; otherwise changestates is posted.
            writer.Write("\r\n                var state = $(this).attr('data-id');\r\n                if(state == 1){\r\n                        var openRequiredFields;\r\n                        $.ajax({\r\n                            url: \"");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 19246, 629);
            writer.Write(Translate("These tickets have required fields which must be filled in first"));
            writer.Write(".\", \"Info\",\"Info\");\r\n                                }else{\r\n                                    $.post('");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions2.aspx?action=changestates&onlyown=");
            // HtmlEncode of an int yields only its digits, so a parsed 0 becomes 'onlyown=0' in
            // the URL.
            writer.Write(HttpUtility.HtmlEncode(onlyOwnStates));
            WriteResource(writer, 19875, 1948);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions2.aspx?action=changestates&onlyown=");
            writer.Write(HttpUtility.HtmlEncode(onlyOwnStates));
            WriteResource(writer, 21823, 1607);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions.aspx?action=changetypes', '");
            writer.Write(GARTATRO.Strings.UCaseFirst(Translate("Alter")));
            writer.Write(" ' + teller + ' ");
            writer.Write(Translate("tickets type"));
            WriteResource(writer, 23430, 602);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 24032, 1741);
            writer.Write(HttpUtility.HtmlEncode(GARTATRO.Strings.UCaseFirst(Translate("Alter"))));
            writer.Write("', tmprow);\r\n            }\r\n            else if ($(this).attr('id') == 'changepriorities') {\r\n                StandardDialog('");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions.aspx?action=changepriorities', '");
            writer.Write(GARTATRO.Strings.UCaseFirst(Translate("Alter")));
            writer.Write(" ' + teller + ' ");
            writer.Write(Translate("tickets priorities"));
            WriteResource(writer, 25773, 1579);
            writer.Write(HttpUtility.HtmlEncode(GARTATRO.Strings.UCaseFirst(Translate("Alter"))));
            WriteResource(writer, 27352, 461);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions.aspx?action=exporttickets&tickets=' + ids;\r\n            }\r\n            else if ($(this).attr('id') == 'changeteams') {\r\n                var element = $(this);\r\n                $.post('");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 27813, 333);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions.aspx?action=changeteams', '");
            writer.Write(Translate("Change team"));
            WriteResource(writer, 28146, 374);
            writer.Write(HttpUtility.HtmlEncode(Translate("Ok")));
            writer.Write("', tmprow);\r\n                    }\r\n                });\r\n            }\r\n            else if ($(this).attr('id') == 'spamtickets') {\r\n                var msg = '");
            // The count in the ignore prompt is the number of '|'-separated parts of strids, e.g.
            // '12|15|20' gives 3. An empty strids still splits into one element and counts as 1.
            writer.Write(Translate("You are about to ignore "));
            writer.Write(" ' + strids.split('|').length + ' ");
            writer.Write(Translate("ticket(s)"));
            writer.Write(". ");
            writer.Write(Translate("Is this correct"));
            writer.Write("?';\r\n                CustomConfirmdialog(msg, function(data) {\r\n                    if (data) {\r\n                        $.post('");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 28520, 740);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 29260, 695);
            writer.Write(Translate("Secondary agent"));
            // The subscription dialog title depends on data-type: '2' gives the internal-notes
            // wording, and values not matched by the earlier test give the view-only wording. The
            // same data-type is passed on in the URL as type.
            writer.Write("';\r\n                    else if ($(this).attr('data-type') == '2') title = '");
            writer.Write(Translate("Limited to internal notes"));
            writer.Write("';\r\n                    else title = '");
            writer.Write(Translate("Can only view tickets"));
            writer.Write("';\r\n                    StandardDialog('");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions.aspx?action=addmultiplesubscription&id=0&type=' + $(this).attr('data-type'), '");
            writer.Write(Translate("Subscribe agent to tickets"));
            WriteResource(writer, 29955, 459);
            writer.Write(HttpUtility.HtmlEncode(Translate("Ok")));
            // A followupedit item whose data-length is '-2' opens the custom follow-up dialog; any
            // other data-length takes the direct post path.
            writer.Write("', tmprow);\r\n                }\r\n            }\r\n            else if ($(this).hasClass('followupedit'))\r\n            {\r\n                var element = $(this);\r\n                if ($(this).attr('data-length') == '-2') {\r\n                    StandardDialog('");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions.aspx?action=addmulticustomfollowup', '");
            writer.Write(Translate("Add custom follow up"));
            WriteResource(writer, 30414, 985);
            writer.Write(Translate("Ok"));
            writer.Write("', tmprow);\r\n                }\r\n                else {\r\n                    $.post('");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 31399, 1327);
            writer.Write(Translate("Are you sure you want to open"));
            // The confirm text counts the checked .checkticket boxes. After confirmation,
            // window.open is called once for each checked box.
            writer.Write(" ' + $(\".checkticket:checked\").length + ' ");
            writer.Write(Translate("tabs at once"));
            writer.Write("?';\r\n                CustomConfirmdialog(conf, function(data) {\r\n                    if (data) {\r\n                        $(\".checkticket:checked\").each(function(key) {\r\n                            window.open('");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 32726, 278);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 33004, 651);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions.aspx?action=assigntickets&me=1', '");
            writer.Write(Translate("Assign"));
            writer.Write(" ' + teller + ' ");
            writer.Write(GARTATRO.Tr.Do("ticket(s)"));
            writer.Write(" ");
            writer.Write(Translate("to me"));
            WriteResource(writer, 33655, 605);
            writer.Write(HttpUtility.HtmlEncode(Translate("Assign")));
            writer.Write("', tmprow);\r\n            }\r\n            else if ($(this).attr('id') == 'increaseslatime') {\r\n                StandardDialog('");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions.aspx?action=changesla', '");
            writer.Write(Translate("Alter SLA"));
            WriteResource(writer, 34260, 306);
            writer.Write(HttpUtility.HtmlEncode(GARTATRO.Strings.UCaseFirst(Translate("Alter"))));
            writer.Write("', tmprow);\r\n            }\r\n            else if ($(this).attr('id') == 'addcustomsla') {\r\n                StandardDialog('");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions.aspx?action=customsla', '");
            writer.Write(Translate("Custom SLA"));
            WriteResource(writer, 34566, 257);
            writer.Write(HttpUtility.HtmlEncode(Translate("Ok")));
            writer.Write("', tmprow);\r\n            }\r\n            else if ($(this).attr('id') == 'removesla') {\r\n                CustomConfirmdialog('");
            writer.Write(Translate("Are you sure you want to remove the SLA from these tickets"));
            writer.Write("?', function(data) {\r\n                    if (data) {\r\n                        $.post('");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 34823, 559);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions.aspx?action=addasset&tid=-1', '");
            writer.Write(Translate("Add asset"));
            WriteResource(writer, 35382, 262);
            writer.Write(GARTATRO.Strings.UCaseFirst(Translate("Add")));
            WriteResource(writer, 35644, 464);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 36108, 727);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/imessage-16.png\" align=\"absbottom\"/>&nbsp;<b style=\"color: #aa0000;\">");
            writer.Write(Translate("personal"));
            WriteResource(writer, 36835, 849);
            writer.Write(Translate("Are you sure you want to delete these tickets"));
            writer.Write("? ");
            writer.Write(Translate("This action is irreversible"));
            writer.Write("!', function (data) {\r\n                    if (data) {\r\n                        ShowLoading();\r\n                        deletingtickets = 1;\r\n                        $.post('");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 37684, 886);
            writer.Write(Translate("Are you sure you want to remove all your subscriptions from these tickets"));
            writer.Write("?', function (data) {\r\n                    if (data) {\r\n                        $.post('");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 38570, 440);
            writer.Write(Translate("No tickets selected"));
            writer.Write(".', '");
            writer.Write(Translate("Alert"));
            // checkedAdjusted highlights, for 500 ms, the element three levels above each checked
            // box and then issues a GET.
            writer.Write("', 'alert');\r\n});\r\n        \r\nfunction checkedAdjusted() {\r\n    $('.checkticket:checked').parent().parent().parent().effect('highlight', 500);\r\n    $.get('");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 39010, 2908);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/sort_decrease.png\" width=\"16\" height=\"16\"/>&nbsp;");
            writer.Write(Translate("Sort Z to A"));
            // The sort button toggles: data-sortorder flips, and the icon and label are replaced
            // with sort_decrease for Z to A or sort_incr for A to Z.
            writer.Write("');\r\n    }\r\n    else {\r\n        $(this).attr('data-sortorder', 'asc');\r\n        $(this).html('<img alt=\"\" align=\"absbottom\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/sort_incr.png\"width=\"16\" height=\"16\"/>&nbsp;");
            writer.Write(Translate("Sort A to Z"));
            WriteResource(writer, 41918, 474);
            writer.Write(Translate("Sort"));
            WriteResource(writer, 42392, 360);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/greyflag10.png');\r\n    $.post('");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 42752, 475);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/redflag10.png');\r\n    $.post('");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 43227, 780);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 44007, 3086);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 47093, 1064);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 48157, 1173);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 49330, 3120);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 52450, 1068);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 53518, 3009);
            writer.Write(GARTATRO.General.PathPrefix());
            // Each select-all header icon follows its checkboxes. With none checked it becomes
            // tick.png with the title 'Select all' and data-sel '0'. With all checked it becomes
            // tick_red.png with 'Unselect all' and data-sel '1'. A mixed state leaves it
            // unchanged. The ul and table branches do the same for the two list layouts.
            writer.Write("images/tick.png\" width=\"14\" height=\"14\"/>').attr('title', '");
            writer.Write(Translate("Select all"));
            writer.Write("').attr('data-sel', '0');\r\n        }\r\n        else if ($(this).closest('ul').find('input:not(:checked)').length == 0) {\r\n            $(this).closest('ul').parent().prev().find('.filterselectall').html('<img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/tick_red.png\" width=\"14\" height=\"14\"/>').attr('title', '");
            writer.Write(Translate("Unselect all"));
            writer.Write("').attr('data-sel', '1');\r\n        }\r\n    } else {\r\n        if ($(this).closest('table').find('input:checked').length == 0) {\r\n            $(this).closest('table').parent().prev().find('.filterselectall').html('<img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/tick.png\" width=\"14\" height=\"14\"/>').attr('title', '");
            writer.Write(Translate("Select all"));
            writer.Write("').attr('data-sel', '0');\r\n        }\r\n        else if ($(this).closest('table').find('input:not(:checked)').length == 0) {\r\n            $(this).closest('table').parent().prev().find('.filterselectall').html('<img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/tick_red.png\" width=\"14\" height=\"14\"/>').attr('title', '");
            writer.Write(Translate("Unselect all"));
            WriteResource(writer, 56527, 475);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions.aspx?action=renamefiler&fid=' + $('#ticketstitle').attr('data-id'), '");
            writer.Write(Translate("Rename filter"));
            WriteResource(writer, 57002, 469);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions2.aspx?action=addcustomfilter&fid=' + $('.selectedtab').parent().attr('data-fid'), '");
            writer.Write(Translate("Add custom tickets filter"));
            WriteResource(writer, 57471, 532);
            writer.Write(GARTATRO.General.PathPrefix());
            // After a filter is saved, the tab becomes a link to Tickets.aspx?ff= plus the first
            // AddedRows value. Its label is the second value followed by the table's data-amount
            // in parentheses.
            writer.Write("helpdesk/Tickets.aspx?ff=' + data.AddedRows[0][0] + '\"><img align=\"absbottom\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 58003, 702);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/book-open-bookmark.png\"> ' + data.AddedRows[0][1] + '&nbsp;<span class=\"otherfilteramount\">(' + $('#ticketstable').attr('data-amount') + ')</span>');\r\n            }\r\n        }, '");
            writer.Write(HttpUtility.HtmlEncode(Translate("Save")));
            WriteResource(writer, 58705, 1175);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 59880, 6040);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 65920, 798);
            // With editonfig=1 a delete link is added to each filter list item; without it the
            // items get no delete control.
            if (Request["editonfig"] == "1")
            {
                writer.Write("\r\n                    li += '&nbsp;<a style=\"float: right; margin-right: 2px;\" href=\"#\" class=\"delclientfilter\">&nbsp;<img  src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/delete.png\" alt=\"\" width=\"10\" height=\"10\"\\/><\\/a>';\r\n                ");
            }
            WriteResource(writer, 66718, 3372);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/Tickets.aspx?ff=' + $('#ticketstitle').attr('data-id') + '\"><img align=\"absbottom\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 70090, 808);
            writer.Write(Translate("Sort"));
            WriteResource(writer, 70898, 368);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/sort_incr.png\" width=\"16\" height=\"16\"/>&nbsp;");
            writer.Write(Translate("Sort A to Z"));
            // The same asc/desc toggle as above, applied here to #sortorder.
            writer.Write("');\r\n        }\r\n        else {\r\n            $('#sortorder').attr('data-sortorder', 'desc');\r\n            $('#sortorder').html('<img align=\"absbottom\" alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/sort_decrease.png\" width=\"16\" height=\"16\"/>&nbsp;");
            writer.Write(Translate("Sort Z to A"));
            WriteResource(writer, 71266, 3852);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 75118, 1572);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/Tickets.aspx?ff=' + $('#ticketstitle').attr('data-id') + '\"><img align=\"absbottom\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 76690, 636);
            writer.Write(Translate("All tickets"));
            writer.Write(" (");
            writer.Write(Translate("filtered"));
            writer.Write(")');\r\n        $('#ticketstitle').attr('title', '");
            writer.Write(Translate("All tickets"));
            writer.Write(" (");
            writer.Write(Translate("filtered"));
            WriteResource(writer, 77326, 324);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/tick_red.png\" width=\"14\" height=\"14\"/>').attr('title', '");
            writer.Write(Translate("Unselect all"));
            // Clearing all unchecks the inputs, sets data-sel back to '0' and restores tick.png.
            // Change is then triggered on every checkbox, so the header-icon handlers above
            // recompute.
            writer.Write("');\r\n    }\r\n    else {\r\n        $(this).parent().next().find('input').prop('checked', false);\r\n        $(this).attr('data-sel', '0');\r\n        $(this).html('<img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/tick.png\" width=\"14\" height=\"14\"/>').attr('title', '");
            writer.Write(Translate("Select all"));
            writer.Write("');\r\n    }\r\n    $(this).parent().next().find('input:checkbox').trigger('change');\r\n});\r\n    \r\nfunction setTicketsFavicon(img) {\r\n    ");
            // setTicketsFavicon gets its statements only with agent=1. It points the shortcut icon
            // at the images path plus img, then removes the link element and appends a clone of it
            // to head.
            if (Request["agent"] == "1")
            {
                writer.Write("\r\n        $('link[rel=\"shortcut icon\"]').attr('href', '");
                // Uses the control's ResolveUrl on the app-root path ~/images/, unlike the
                // PathPrefix-based URLs elsewhere in the script.
                writer.Write(this.ResolveUrl("~/images/"));
                writer.Write("' + img);\r\n        var link = $('link[rel=\"shortcut icon\"]').clone();\r\n        $('link[rel=\"shortcut icon\"]').remove();\r\n        document.getElementsByTagName('head')[0].appendChild(link.get(0));\r\n    ");
            }
            WriteResource(writer, 77650, 2473);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 80123, 620);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 80743, 541);
            // The user's JDateFormat is written as the format argument of jQuery UI
            // datepicker.parseDate. A start date is rejected when it contains neither '-' nor '/',
            // when parsing gives NaN, or when getTime() is negative.
            writer.Write(GARTATRO.User.Current().JDateFormat);
            writer.Write("', $('#datefromfilter').val())) || jQuery.datepicker.parseDate('");
            writer.Write(GARTATRO.User.Current().JDateFormat);
            writer.Write("', $('#datefromfilter').val()).getTime() < 0)) {\r\n        CustomAlert('");
            writer.Write(Translate("Invalid start date"));
            // The end date gets the same three checks, but only when #datetoon is checked and
            // #datetofilter is non-empty.
            writer.Write(".', 'Info', 'info');\r\n    }\r\n    else if ($('#datetoon').prop('checked') && $('#datetofilter').val() != '' && (($('#datetofilter').val().indexOf('-') == -1 && $('#datetofilter').val().indexOf('/') == -1) || isNaN(jQuery.datepicker.parseDate('");
            writer.Write(GARTATRO.User.Current().JDateFormat);
            writer.Write("', $('#datetofilter').val())) || jQuery.datepicker.parseDate('");
            writer.Write(GARTATRO.User.Current().JDateFormat);
            writer.Write("', $('#datetofilter').val()).getTime() < 0)) {\r\n        CustomAlert('");
            writer.Write(Translate("Invalid end date"));
            WriteResource(writer, 81284, 258);
            writer.Write(GARTATRO.User.Current().JDateFormat);
            // When both dates pass, a start later than the end is reported; equal dates are
            // accepted.
            writer.Write("', $('#datefromfilter').val()) > jQuery.datepicker.parseDate('");
            writer.Write(GARTATRO.User.Current().JDateFormat);
            writer.Write("', $('#datetofilter').val()))) {\r\n        CustomAlert('");
            writer.Write(Translate("Start date should be lower than end date"));
            // Non-empty search text must keep at least 3 characters once % and * are removed, e.g.
            // '%ab*' reduces to 'ab' and shows the error.
            writer.Write(".', 'Info', 'info');\r\n    } else {\r\n        if ($('#ticketsearchleft').val().length != 0 && $('#ticketsearchleft').val().replace(/[%*]/g,'').length < 3) {\r\n            $('#ticketsearcherr').html('");
            writer.Write(Translate("Not enough characters"));
            WriteResource(writer, 81542, 1226);
            writer.Write(GARTATRO.User.Current().JDateFormat);
            writer.Write("', $(this).val())) || jQuery.datepicker.parseDate('");
            writer.Write(GARTATRO.User.Current().JDateFormat);
            writer.Write("', $(this).val()).getTime() < 0)) {\r\n            CustomAlert('");
            writer.Write(Translate("Invalid date"));
            // For a single field, the range comparison runs only when both date fields are filled
            // and no #DialogLoader2 element exists.
            writer.Write(".', 'Info', 'info');\r\n        }\r\n        else if ($('#datefromfilter').val() != '' && $('#datetofilter').val() != '' && $('#DialogLoader2').html() === undefined) {\r\n            if (jQuery.datepicker.parseDate('");
            writer.Write(GARTATRO.User.Current().JDateFormat);
            writer.Write("', $('#datefromfilter').val()) > jQuery.datepicker.parseDate('");
            writer.Write(GARTATRO.User.Current().JDateFormat);
            writer.Write("', $('#datetofilter').val())) {\r\n                CustomAlert('");
            writer.Write(Translate("Start date should be lower than end date"));
            WriteResource(writer, 82768, 1431);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions.aspx?action=selectcustomfields&current=' + customfieldsshown, '");
            writer.Write(Translate("Select custom fields shown"));
            WriteResource(writer, 84199, 2287);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 86486, 866);
            writer.Write(GARTATRO.Tr.Do("Nothing to display."));
            WriteResource(writer, 87352, 2476);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 89828, 712);
            // This test uses the server-side IsAgent result, not the agent request value. A
            // non-agent user therefore always gets layers-stack.png here, and the 'My tickets'
            // title below.
            if (!GARTATRO.User.Current().IsAgent())
            {
                writer.Write("img = \"layers-stack.png\";");
            }
            writer.Write("\r\n                        $('.selectedtab a:first-child').html('<img width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/' + img + '\">&nbsp;' + sfdata.AddedRows[0][1] + '&nbsp;<span class=\"otherfilteramount\">(' + $('#ticketstable').attr('data-amount') + ')</span>');\r\n                        ");
            if (!GARTATRO.User.Current().IsAgent())
            {
                writer.Write("$('#ticketstitle').html('");
                writer.Write(Translate("My tickets"));
                writer.Write("');\r\n                        $('#ticketstitle').attr('title', '");
                writer.Write(Translate("My tickets"));
                writer.Write("');");
            }
            WriteResource(writer, 90540, 827);
            writer.Write(Translate("Something went wrong while refreshing your filter"));
            // A known error shows only the text before the first comma of Emsg, e.g.
            // 'Timeout,detail' shows 'Timeout'. Any other error shows the generic database
            // message.
            writer.Write(".\", 'Error', 'error');\r\n                    }\r\n                });\r\n            }\r\n\r\n            if (data.Error) {\r\n                CustomAlert(data.ErrorType === 'known' ? data.Emsg.split(',')[0] : '");
            writer.Write(Translate("An error occured while getting the data from the database"));
            WriteResource(writer, 91367, 1457);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 92824, 2264);
            writer.Write(GARTATRO.Tr.Do("Nothing to display."));
            WriteResource(writer, 95088, 1929);
            // Filter deletion asks for confirmation first. A confirmed post leads on to
            // helpdesk/Tickets.aspx, and a declined confirmation returns false.
            writer.Write(Translate("Are you sure you want to delete this filter"));
            writer.Write("?', function(data) {\r\n        if (data) {\r\n            $.post('");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteResource(writer, 97017, 371);
            writer.Write(GARTATRO.General.PathPrefix());
            // This last literal closes the final handlers and the outer block, so it must stay the
            // last thing written.
            writer.Write("helpdesk/Tickets.aspx';\r\n                }\r\n            });\r\n        }\r\n        else return false;\r\n    });\r\n});");
        }
    }
}
