/*
 * Renders the head of the new-ticket page: the title, icon, scripts and stylesheets, then inline
 * CSS, then one large inline script of jQuery handlers that the browser runs. The CSS offsets and
 * many script fragments depend on whether the current user has the WebsiteAccess role, is an
 * agent, or has the customheader flag set in the application-wide hdlook table. Ticket types are
 * taken from the master page, encoded, and written back to it. The encoded set is then emitted
 * both as a JSON string and as per-type lookup objects. Literal writes, resource spans and
 * per-user values are interleaved to build single JavaScript statements, so their order matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;

using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Models;
using Newtonsoft.Json;

namespace ASP
{
    public partial class helpdesk_newticket_aspx : global::helpdesk_NewTicket, IHttpHandler
    {
        #region Control

        /// <summary>
        /// Everything goes straight to __w in document order. Many writes open a JavaScript string
        /// or call that a later write closes, so a step can't be moved or dropped on its own. For
        /// example, 134 begins with "');" to end the statement that the write at 133 sits in.
        /// </summary>
        private void __RenderContent1(HtmlTextWriter __w, Control parameterContainer)
        {
            // Assigned only at 95, inside the ticket-type block. It holds text that has been
            // escaped to sit inside a double-quoted JavaScript literal.
            string JsonString;

            __w.Write("\r\n    <title>");
            __w.Write(Tr.Do("New ticket"));
            // Every asset path is prefixed with General.PathPrefix(), so the links resolve
            // wherever the site root is.
            __w.Write("</title>\r\n    <link rel=\"shortcut icon\" href=\"");
            __w.Write(General.PathPrefix());
            __w.Write("images/startnew16.png\" type=\"image/png\" />\r\n    \r\n    <script src=\"");
            __w.Write(General.PathPrefix());
            __w.Write("js/jquery.form.min.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __w.Write(General.PathPrefix());
            __w.Write("js/jquery.blockUI.js.aspx?");
            // The web version is appended as the query string, HTML-encoded because it lands
            // inside an attribute. The URL therefore changes whenever GetWebversion returns a new
            // value.
            __w.Write(HttpUtility.HtmlEncode(General.GetWebversion(false)));
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <link href=\"");
            __w.Write(General.PathPrefix());
            __w.Write("css/NewTicket.css.aspx?");
            __w.Write(HttpUtility.HtmlEncode(General.GetWebversion(false)));
            __w.Write("\" type=\"text/css\" rel=\"stylesheet\"/>\r\n<style type=\"text/css\">\r\n    #hdcontent \r\n    {\r\n        ");

            try
            {
                // Reads the customheader column of row 0 of hdlook, so that table must have at
                // least one row. A user without WebsiteAccess and with customheader false gets
                // 70px. If either one is true, the user gets 100px.
                if (!GARTATRO.User.Current().IsInRole(Permission.WebsiteAccess) && !Utils.FixDbNull<bool>(((DataTable)Application["hdlook"]).Rows[0]["customheader"]))
                {
                    __w.Write("\r\n                margin-top: 70px;\r\n            ");
                }
                else
                {
                    __w.Write("\r\n                margin-top: 100px; \r\n            ");
                }
            }
            catch (Exception ex)
            {
                // Each block logs with its own tag ("Error 1" to "Error 6") to show which part
                // failed. It then rethrows with throw;, which keeps the original stack trace, so
                // rendering still fails.
                ErrorLogging.LogToFile(ex, "Error 1");
                throw;
            }

            __w.Write("\r\n    }\r\n    \r\n    #fastactionsbar \r\n    {\r\n        ");
            // This is the same test as at 43 in its un-negated form. When it is false, nothing is
            // written and the #fastactionsbar rule stays empty.
            if (GARTATRO.User.Current().IsInRole(Permission.WebsiteAccess) || Utils.FixDbNull<bool>(((DataTable)Application["hdlook"]).Rows[0]["customheader"]))
            {
                __w.Write("\r\n            top: 99px;\r\n        ");
            }
            __w.Write("\r\n    }\r\n    \r\n    #newticktext \r\n    {\r\n        ");
            // Same test again. It gives 105px for WebsiteAccess or customheader, and 73px
            // otherwise.
            if (GARTATRO.User.Current().IsInRole(Permission.WebsiteAccess) || Utils.FixDbNull<bool>(((DataTable)Application["hdlook"]).Rows[0]["customheader"]))
            {
                __w.Write("\r\n            top: 105px;\r\n        ");
            }
            else
            {
                __w.Write("\r\n            top: 73px;\r\n        ");
            }
            __w.Write("\r\n    }\r\n    \r\n    .fixed {\r\n        ");
            // This branch uses the rendercustomheader member rather than the hdlook test, so
            // .fixed can differ from the rules above.
            if (rendercustomheader)
            {
                __w.Write("\r\n            top:101px;\r\n        ");
            }
            else
            {
                __w.Write("\r\n            top:68px;\r\n        ");
            }
            // Closes the CSS and starts the inline script. The attachment counters start at zero.
            __w.Write("\r\n    }\r\n</style>\r\n<script type=\"text/javascript\">\r\n\r\n    var d = $(document);\r\n    window.inlineattachmentteller = 0;\r\n    window.templateattachmentteller = 0;\r\n    ");

            try
            {
                // A new dictionary is built so that each ticket type can be replaced by its
                // encoded form under the same key.
                var filteredtickettypesForJson = new Dictionary<int, TicketType>();

                foreach (KeyValuePair<int, TicketType> tt in ((helpdesk_helpdesk)Master).filteredtickettypes)
                {
                    // The encoder is given the Clone result, not the dictionary's own value.
                    TicketType tti = tt.Value.Clone();
                    // After this loop the master page's filteredtickettypes is replaced by the
                    // encoded set. Anything that reads it later in the request sees the encoded
                    // values.
                    filteredtickettypesForJson[tt.Key] = TicketTypeController.EncodeTicketType(tti);
                }

                ((helpdesk_helpdesk)Master).filteredtickettypes = filteredtickettypesForJson;

                // The dictionary is serialized to JSON, then JavaScriptStringEncode escapes quotes
                // and backslashes. This lets the JSON sit inside the double-quoted argument of
                // JSON.parse written at 97.
                JsonString = HttpUtility.JavaScriptStringEncode(JsonConvert.SerializeObject(((helpdesk_helpdesk)Master).filteredtickettypes));

                __w.Write("\r\n    \r\n    var customFieldCollection = JSON.parse(\"");
                __w.Write(JsonString);
                __w.Write("\");    // inladen van alle customfields (ook geneste)\r\n    var typedescriptions = new Object();\r\n    var extraticketoptions = new Object();\r\n    var initialpriority = new Object();\r\n    var addccusers = new Object();\r\n    ");

                // Iterates the replaced, encoded dictionary. Each type adds one entry to the four
                // lookup objects, keyed by TicketTypeID.
                foreach (TicketType ticketType in ((helpdesk_helpdesk)Master).filteredtickettypes.Values)
                {
                    __w.Write("\r\n         typedescriptions[");
                    __w.Write(HttpUtility.HtmlEncode(ticketType.TicketTypeID));
                    __w.Write("] = ");
                    // Written with no encoding as a bare JavaScript expression after "=". Whatever
                    // it holds after EncodeTicketType must therefore be a valid expression. The
                    // same applies to Extraticketoptions at 110.
                    __w.Write(ticketType.Initialdescription);
                    __w.Write(";\r\n         extraticketoptions[");
                    __w.Write(HttpUtility.HtmlEncode(ticketType.TicketTypeID));
                    __w.Write("] = ");
                    __w.Write(ticketType.Extraticketoptions);
                    __w.Write(";\r\n         initialpriority[");
                    __w.Write(HttpUtility.HtmlEncode(ticketType.TicketTypeID));
                    __w.Write("] = ");
                    // Agents always get 1. Other users get the type's flag, so a non-agent with
                    // Initialpriority false gets 0.
                    __w.Write(GARTATRO.User.Current().IsAgent() || ticketType.Initialpriority ? 1 : 0);
                    __w.Write(";\r\n         addccusers[");
                    __w.Write(HttpUtility.HtmlEncode(ticketType.TicketTypeID));
                    __w.Write("] = ");
                    // Same rule for the CC-users option: 1 for agents, otherwise the ticket type's
                    // Addccusers flag.
                    __w.Write(GARTATRO.User.Current().IsAgent() || ticketType.Addccusers ? 1 : 0);
                    __w.Write(";\r\n    ");
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "Error 2");
                throw;
            }

            __w.Write("\r\n    window.sendfileteller = 0;\r\n    window.sendfiles = undefined;\r\n    window.fileErrors = '';\r\n\r\n    d.ready(function () {\r\n\r\n        $(\".datepicker\").datetimepicker({\r\n            dateFormat: '");
            // The datepicker takes its date format and first weekday from the current user's
            // settings.
            __w.Write(GARTATRO.User.Current().JDateFormat);
            __w.Write("',\r\n            timeFormat: \"HH:mm\",\r\n            firstDay: '");
            __w.Write(GARTATRO.User.Current().Firstdayofweek);
            // Each WriteUTF8ResourceString call reads a span by offset and length. The spans
            // follow on from each other, as 0+803=803 and 803+278=1081 show. Calls must keep this
            // order or fragments get spliced into the wrong statements.
            WriteUTF8ResourceString(__w, 0, 803, true);
            // The hdSettings defaults are written unencoded inside single quotes, pre-selecting
            // the ticket type and the source.
            __w.Write(((helpdesk_helpdesk)Master).hdSettings["defaulttickettype"]);
            __w.Write("');\r\n        $('#sourceselect').val('");
            __w.Write(((helpdesk_helpdesk)Master).hdSettings["defaultsourceid"]);
            WriteUTF8ResourceString(__w, 803, 278, true);
            // Only agents get the Insert Template link added to the editor toolbar. Its click
            // handler is emitted at 260.
            if (GARTATRO.User.Current().IsAgent())
            {
                __w.Write("\r\n            $('.cleditorToolbar').append('<div class=\"cleditorGroup\"><span id=\"insertemplatespan\"><a style=\"margin-left: 5px; margin-top: 1px;\" href=\"#\" id=\"inserttemplate\">");
                __w.Write(Tr.Do("Template", true));
                __w.Write("</a></span></div>');\r\n        ");
            }
            WriteUTF8ResourceString(__w, 1081, 780, true);
            // The upload size message is built from two translated phrases around ". ". The
            // resource span that follows continues the same string.
            __w.Write(Tr.Do("The file is too big to upload to the webserver"));
            __w.Write(". ");
            __w.Write(Tr.Do("Maximum file size is"));
            WriteUTF8ResourceString(__w, 1861, 1631, true);
            // window.fileErrors, set to an empty string earlier in this script, is concatenated
            // into the error message at run time in the browser.
            __w.Write(Tr.Do("These files can no longer be found:", true));
            __w.Write(" ' + window.fileErrors + '.', 'File error', 'error');\r\n        }\r\n        else {\r\n            var errorImg = $(\"<img src='");
            // The required-field marker image is written twice with the same title, once for each
            // of two validation cases in the spans between.
            __w.Write(General.PathPrefix());
            __w.Write("images/everror.png' title='");
            __w.Write(Tr.Do("Required", true));
            WriteUTF8ResourceString(__w, 3492, 1072, true);
            __w.Write(General.PathPrefix());
            __w.Write("images/everror.png' title='");
            __w.Write(Tr.Do("Required", true));
            WriteUTF8ResourceString(__w, 4564, 3671, true);
            __w.Write(General.PathPrefix());
            __w.Write("helpdesk/ticket.aspx?nonew=");
            // The tid request value is HTML-encoded into the nonew parameter. The new ticket id,
            // json.Emsg, is appended by the browser.
            __w.Write(HttpUtility.HtmlEncode(Request["tid"]));
            __w.Write("&tid=' + json.Emsg;\r\n                            }\r\n                        }\r\n                        catch(ex) {\r\n                            if(xhr.responseText == '') CustomAlert('");
            __w.Write(Tr.Do("Unexpected error occurred", true));
            WriteUTF8ResourceString(__w, 8235, 1223, true);

            try
            {
                // Opens the asset picker dialog. The client id comes from #clientconcerning at
                // click time, not at render time.
                __w.Write("\r\n    d.on('click', '#selectconcerning', function (e) {\r\n        e.preventDefault();\r\n\r\n        StandardDialog('");
                __w.Write(General.PathPrefix());
                __w.Write("helpdesk/HelpdeskActions.aspx?action=addassetnewticket&tid=0&cid=' + $('#clientconcerning').val() + '&uc=");
                // usercomputer from the master page is URL-encoded because it becomes a
                // query-string value.
                __w.Write(HttpUtility.UrlEncode(((helpdesk_helpdesk)Master).usercomputer));
                __w.Write("', '");
                __w.Write(Tr.Do("Add asset", true));
                WriteUTF8ResourceString(__w, 9458, 415, true);
                // WebsiteAccess users get each chosen asset as a link to asset.aspx. Other users
                // get plain text.
                if (GARTATRO.User.Current().IsInRole(Permission.WebsiteAccess))
                {
                    __w.Write("\r\n                        $('#selectedclientassets').append('<li data-assetid=\"' + dat[0] + '\"><table class=\"clientassetitem\"><tr><td><a class=\"delclientasset\" href=\"#\">x</a></td><td><span><img alt=\"\" src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("images/' + dat[2] + '\" width=\"10\" height=\"10\"/></td><td><a class=\"popup\" rel=\"' + dat[0] + '\" href=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("asset.aspx?AssetID=' + dat[0] + '\">' + $('<div/>').text(dat[1]).html() + '</a></td></tr></table></li>');\r\n                    ");
                }
                else
                {
                    __w.Write("\r\n                        $('#selectedclientassets').append('<li data-assetid=\"' + dat[0] + '\"><table class=\"clientassetitem\"><tr><td><a class=\"delclientasset\" href=\"#\">x</a></td><td><span><img alt=\"\" src=\"");
                    __w.Write(General.PathPrefix());
                    // The C# literal '\\\\' emits '\\' in JavaScript, which is one backslash at
                    // run time. With dat[3]='HQ' and dat[1]='PC1' the text is HQ\PC1, and an empty
                    // dat[3] gives just PC1. Both parts are escaped through jQuery's
                    // text().html().
                    __w.Write("images/' + dat[2] + '\" width=\"10\" height=\"10\"/></td><td><span>' + (dat[3] === '' ? '' : $('<div/>').text(dat[3]).html() + '\\\\') + $('<div/>').text(dat[1]).html() + '</span></td></tr></table></li>');\r\n                    ");
                }
                // After an asset is appended, setAssetsConcerning runs. The dialog's button label
                // is the translated "Add" passed through Strings.UCaseFirst.
                __w.Write(" \r\n                }\r\n                setAssetsConcerning();\r\n            }\r\n        }, '");
                __w.Write(Strings.UCaseFirst(Tr.Do("Add", true)));
                __w.Write("');\r\n    });\r\n    ");
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "Error 3");
                throw;
            }

            // A click on a related knowledge-base item navigates the browser, using a URL built
            // from the path prefix.
            __w.Write("\r\n    $(document).on('click', '#relatedkb li', function() {\r\n        window.location = '");
            __w.Write(General.PathPrefix());
            WriteUTF8ResourceString(__w, 9873, 405, true);
            __w.Write(General.PathPrefix());
            __w.Write("helpdesk/HelpdeskActions.aspx?action=selectclient&single=1', '");
            __w.Write(Tr.Do("Select user", true));
            WriteUTF8ResourceString(__w, 10278, 284, true);
            // The selected user is shown as a user.aspx link for WebsiteAccess users, or as a span
            // with rel "hdu||id" otherwise.
            if (GARTATRO.User.Current().IsInRole(Permission.WebsiteAccess))
            {
                WriteUTF8ResourceString(__w, 10562, 335, true);
                __w.Write(General.PathPrefix());
                WriteUTF8ResourceString(__w, 10897, 416, true);
            }
            else
            {
                __w.Write("\r\n                    $('#selectclient').prev().find('tbody').append('<tr><td><span class=\"popup clientname\" rel=\"hdu||' + data.AddedRows[0][0] + '\" href=\"#\">' + data.AddedRows[0][1] + '</span></td></tr>');\r\n                ");
            }
            // The chosen user's id goes into #clientconcerning. An empty column 3 shows the
            // missing e-mail warning.
            __w.Write("\r\n\r\n                $('#clientconcerning').val(data.AddedRows[0][0]);\r\n                if (data.AddedRows[0][3] == '') CustomAlert('");
            // The translated warning is HTML-encoded before being placed in a single-quoted
            // JavaScript string.
            __w.Write(HttpUtility.HtmlEncode(Tr.Do("Warning: one of these users has no E-mail address assigned and will not be able to receive any E-mail notifications.")));
            __w.Write("', 'Info', 'info');\r\n            }\r\n        });\r\n    });\r\n\r\n    ");

            try
            {
                // The #selectclient2 handler clears the current selection and fills it with the
                // signed-in user. The values are computed here at render time.
                __w.Write("\r\n    $(document).on('click', '#selectclient2', function (e) {\r\n        e.preventDefault();\r\n        $('#selectclient').prev().find('tr').remove();\r\n        ");
                // If no cached client exists for the user id, the fields below fall back to the
                // current user's own domain, name and display name.
                Client client = ClientController.GetCachedClient(GARTATRO.User.Current().UserID);
                string userDomain = client == null ? GARTATRO.User.Current().UserDomain : client.Userdomain;
                string userName = client == null ? GARTATRO.User.Current().UserName : client.Username;
                // Backslashes are doubled because the name lands in a single-quoted JavaScript
                // string. "A\B" becomes "A\\B", which the browser reads back as A\B. HtmlEncode at
                // 239 leaves backslashes untouched.
                string displayName = (client == null ? GARTATRO.User.Current().Displayname : client.Name).Replace("\\", "\\\\");
                if (GARTATRO.User.Current().IsInRole(Permission.WebsiteAccess))
                {
                    __w.Write("            $('#selectclient').prev().find('tbody').append('<tr><td><a class=\"popup\" rel=\"u||");
                    __w.Write(HttpUtility.HtmlEncode(userDomain));
                    __w.Write("||");
                    __w.Write(HttpUtility.HtmlEncode(userName));
                    __w.Write("\" href=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("user.aspx?username=");
                    __w.Write(HttpUtility.UrlEncode(userName));
                    __w.Write("&userdomain=");
                    __w.Write(HttpUtility.UrlEncode(userDomain));
                    __w.Write("\" style=\"font-weight: bold;\">");
                    __w.Write(HttpUtility.HtmlEncode(displayName));
                    __w.Write("</a></td></tr>');\r\n        ");
                }
                else
                {
                    __w.Write("\r\n            $('#selectclient').prev().find('tbody').append('<tr><td><span class=\"popup clientname\" rel=\"hdu||");
                    // The (object) cast gives both branches of the conditional one type. The rel
                    // carries the client id, or the user id when there is no cached client.
                    __w.Write(HttpUtility.HtmlEncode(client == null ? (object)GARTATRO.User.Current().UserID : client.ClientID));
                    __w.Write("\" href=\"#\">");
                    __w.Write(HttpUtility.HtmlEncode(displayName));
                    __w.Write("</span></td></tr>');\r\n        ");
                }
                __w.Write("\r\n        $('#clientconcerning').val('");
                // #clientconcerning is set to the user id in both branches.
                __w.Write(GARTATRO.User.Current().UserID);
                __w.Write("');\r\n    });\r\n    ");
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "Error 4");
                throw;
            }

            // The template dialog is given the current #clientconcerning value as clientid.
            __w.Write("\r\n    $(document).on('click', '#inserttemplate', function (e) {\r\n        e.preventDefault();\r\n        StandardDialog('");
            __w.Write(General.PathPrefix());
            __w.Write("helpdesk/HelpdeskActions.aspx?action=selecttemplate&new=1&clientid='+$(\"#clientconcerning\").val(), '");
            __w.Write(Tr.Do("Insert template", true));
            WriteUTF8ResourceString(__w, 11313, 993, true);
            __w.Write(General.PathPrefix());
            WriteUTF8ResourceString(__w, 12306, 1315, true);
            __w.Write(General.PathPrefix());
            __w.Write("helpdesk/HelpdeskActions.aspx?action=selectsubscriber', '");
            __w.Write(Tr.Do("Select subscriber", true));
            WriteUTF8ResourceString(__w, 13621, 335, true);
            // "Secondary agent" is the default subtitle. Subscriber type '2' switches it to the
            // internal-notes text with note.gif, and type '3' to the view-only text with eye.png.
            __w.Write(Tr.Do("Secondary agent", true));
            __w.Write("';\r\n                    switch (data.AddedRows[i][4]) {\r\n                    case '2':\r\n                        subimg = 'note.gif';\r\n                        subtitle = '");
            __w.Write(Tr.Do("Limited to internal notes", true));
            __w.Write("';\r\n                        break;\r\n                    case '3':\r\n                        subimg = 'eye.png';\r\n                        subtitle = '");
            __w.Write(Tr.Do("Can only view ticket", true));
            // Any existing entry with the same data-id is removed first, so adding a subscriber
            // twice doesn't list it twice.
            __w.Write("';\r\n                    }\r\n                    $('#selectedsubscribers li[data-id=\"' + data.AddedRows[i][0] + '\"]').remove();\r\n\r\n                    ");
            // As at 174, the subscriber entry is a link for WebsiteAccess users and plain text
            // otherwise.
            if (GARTATRO.User.Current().IsInRole(Permission.WebsiteAccess))
            {
                WriteUTF8ResourceString(__w, 13956, 470, true);
                __w.Write(General.PathPrefix());
                WriteUTF8ResourceString(__w, 14426, 701, true);
                __w.Write(General.PathPrefix());
                WriteUTF8ResourceString(__w, 15127, 263, true);
            }
            else
            {
                WriteUTF8ResourceString(__w, 15390, 300, true);
                __w.Write(General.PathPrefix());
                WriteUTF8ResourceString(__w, 15690, 263, true);
            }
            // Next come the CC user picker and its two rendering variants.
            WriteUTF8ResourceString(__w, 15953, 682, true);
            __w.Write(General.PathPrefix());
            __w.Write("helpdesk/HelpdeskActions.aspx?action=selectclient', '");
            __w.Write(Tr.Do("Select user", true));
            WriteUTF8ResourceString(__w, 16635, 294, true);
            if (GARTATRO.User.Current().IsInRole(Permission.WebsiteAccess))
            {
                WriteUTF8ResourceString(__w, 16929, 377, true);
                __w.Write(General.PathPrefix());
                WriteUTF8ResourceString(__w, 17306, 602, true);
                __w.Write(General.PathPrefix());
                WriteUTF8ResourceString(__w, 17908, 257, true);
            }
            else
            {
                __w.Write("\r\n                        $('#selectedccclients').append('<li data-id=\"' + data.AddedRows[i][0] + '\" style=\"position: relative;\"><table><tr><td><a href=\"#\" class=\"delccclient\">x</a></td><td><img alt=\"\" src=\"");
                __w.Write(General.PathPrefix());
                WriteUTF8ResourceString(__w, 18165, 257, true);
            }
            __w.Write("\r\n\r\n                    if (data.AddedRows[i][3] == '') CustomAlert('");
            // Same HTML-encoded no-e-mail warning, checked for each added CC user at column 3.
            __w.Write(HttpUtility.HtmlEncode(Tr.Do("Warning: One of these users has no E-mail address assigned and will not be able to receive any E-mail notifications.")));
            WriteUTF8ResourceString(__w, 18422, 532, true);

            try
            {
                // When #agentinit is checked while the ticket still concerns the signed-in user,
                // the user picker opens.
                __w.Write("\r\n\r\n    $(document).on('change', '#agentinit', function() {\r\n        if($(this).prop('checked') && $('#clientconcerning').val() == '");
                __w.Write(GARTATRO.User.Current().UserID);
                __w.Write("') $('#selectclient').trigger('click');\r\n        if($(this).prop('checked') && $('#agentassign').val() === '0') {\r\n            $('#agentassign').val('");
                // If no agent is assigned yet ('0'), the signed-in user's AgentID is filled in.
                __w.Write(GARTATRO.User.Current().AgentID);
                WriteUTF8ResourceString(__w, 18954, 277, true);
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "Error 5");
                throw;
            }

            WriteUTF8ResourceString(__w, 19231, 748, true);
            // The agent flag is written as 1 or 0 so the emitted script can compare it with '1'.
            // The CC row is shown only when that check and showExtraOptions allow it.
            __w.Write(GARTATRO.User.Current().IsAgent() ? 1 : 0);
            WriteUTF8ResourceString(__w, 19979, 326, true);
            __w.Write(GARTATRO.User.Current().IsAgent() ? 1 : 0);
            __w.Write("' != '1') || !showExtraOptions) $('#addccclientrow').hide();\r\n        else $('#addccclientrow').show();\r\n    });\r\n     ");

            try
            {
                // #assigntoself sets the signed-in agent directly and hides the agent picker.
                __w.Write("\r\n    $(document).on('click', '#assigntoself', function(e) {\r\n        e.preventDefault();\r\n        $('#agentassign').val('");
                __w.Write(GARTATRO.User.Current().AgentID);
                __w.Write("');\r\n        $('#agentselectdiv').hide();\r\n        ");
                // Same cached-client lookup and fallback as at 222. The display name's backslashes
                // are doubled as at 225.
                Client ownClient = ClientController.GetCachedClient(GARTATRO.User.Current().UserID);
                string ownDomain = ownClient == null ? GARTATRO.User.Current().UserDomain : ownClient.Userdomain;
                string ownUserName = ownClient == null ? GARTATRO.User.Current().UserName : ownClient.Username;
                string ownName = (ownClient == null ? GARTATRO.User.Current().Displayname : ownClient.Name).Replace("\\", "\\\\");
                if (GARTATRO.User.Current().IsInRole(Permission.WebsiteAccess))
                {
                    __w.Write("\r\n            $('#agentselecteddiv').html('<a class=\"delassigned\" href=\"#\">x</a><img alt=\"\" src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("images/agent.png\" width=\"16\" height=\"16\" align=\"absbottom\" style=\"margin-left: 10px;\"/>&nbsp;<a class=\"popup\" rel=\"u||");
                    __w.Write(HttpUtility.HtmlEncode(ownDomain));
                    __w.Write("||");
                    __w.Write(HttpUtility.HtmlEncode(ownUserName));
                    __w.Write("\" href=\"/user.aspx?username=");
                    __w.Write(HttpUtility.HtmlEncode(ownUserName));
                    __w.Write("&userdomain=");
                    __w.Write(HttpUtility.HtmlEncode(ownDomain));
                    __w.Write("\" style=\"font-weight: bold;\">");
                    __w.Write(HttpUtility.HtmlEncode(ownName));
                    __w.Write("</a>');\r\n        ");
                }
                else
                {
                    __w.Write("\r\n            $('#agentselecteddiv').html('<a class=\"delassigned\" href=\"#\">x</a><img alt=\"\" src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("images/user--arrow.png\" width=\"16\" height=\"16\" align=\"absbottom\" style=\"margin-left: 10px;\"/>&nbsp;<span class=\"popup clientname\" rel=\"hdu||");
                    // Non-WebsiteAccess users get a span keyed by client id, or by user id when no
                    // cached client exists.
                    __w.Write(HttpUtility.HtmlEncode(ownClient == null ? (object)GARTATRO.User.Current().UserID : ownClient.ClientID));
                    __w.Write("\" href=\"#\">");
                    __w.Write(HttpUtility.HtmlEncode(ownName));
                    __w.Write("');\r\n        ");
                }
                __w.Write("\r\n    });\r\n\r\n    ");
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "Error 6");
                throw;
            }

            // This is the agent picker dialog. Its result fills #agentselecteddiv in one of two
            // variants.
            WriteUTF8ResourceString(__w, 20305, 337, true);
            __w.Write(General.PathPrefix());
            __w.Write("helpdesk/HelpdeskActions.aspx?action=assignnewticket', '");
            __w.Write(Tr.Do("Select agent", true));
            WriteUTF8ResourceString(__w, 20642, 308, true);
            if (GARTATRO.User.Current().IsInRole(Permission.WebsiteAccess))
            {
                __w.Write("\r\n                    $('#agentselecteddiv').html('<a class=\"delassigned\" href=\"#\">x</a><img alt=\"\" src=\"");
                __w.Write(General.PathPrefix());
                WriteUTF8ResourceString(__w, 20950, 354, true);
            }
            else
            {
                __w.Write("\r\n                    $('#agentselecteddiv').html('<a class=\"delassigned\" href=\"#\">x</a><img alt=\"\" src=\"");
                __w.Write(General.PathPrefix());
                // Column 4 of the returned row becomes the rel id and column 1 the visible name.
                __w.Write("images/user--arrow.png\" width=\"16\" height=\"16\" align=\"absbottom\" style=\"margin-left: 10px;\"/>&nbsp;<span class=\"popup clientname\" rel=\"hdu||' + data.AddedRows[0][4] + '\" href=\"#\">' + data.AddedRows[0][1] + '</span>');\r\n                ");
            }
            __w.Write("\r\n            }\r\n        }, '");
            __w.Write(HttpUtility.HtmlEncode(Tr.Do("Assign", true)));
            // The keypress handler returns false for key code 13. That stops Enter from submitting
            // any form on the page, and the script block is then closed.
            __w.Write("');\r\n    });\r\n\r\n    $(document).on(\"keypress\", \"form\", function(event) { \r\n        return event.keyCode != 13;\r\n    });\r\n</script>\r\n");
        }

        #endregion
    }
}
