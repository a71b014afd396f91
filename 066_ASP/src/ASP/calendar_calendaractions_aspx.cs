/*
 * Renders the script for an event scheduling dialog, but only on a first (non-postback) request
 * whose action is scheduleinfo or cloneevent. The script is assembled from stored resource chunks
 * with runtime values spliced between them: Tr.Do results, the current user's date format, first
 * day of week and display name, and URL prefixes from General.PathPrefix. When an id is supplied,
 * the cached event decides whether the dialog can be edited. If it cannot, the script also hides
 * the OK button and relabels Cancel. The first child control of parameterContainer is rendered
 * after the script.
 */
namespace ASP {
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using GARTATRO;
    using GARTATRO.Models;

    public partial class calendar_calendaractions_aspx : Calendar_CalendarActions, System.Web.IHttpHandler {

        /// <summary>
        /// Writes everything to __w, except one attribute sent through Response; parameterContainer
        /// must hold at least one child control, since Controls[0] is rendered at the end and an
        /// empty collection throws there.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Buffered output with no-cache and an already-expired Expires of -1 makes the browser
            // fetch the dialog again each time, since its content depends on the event and the
            // user's settings.
            Response.BufferOutput = true;
            Response.CacheControl = "no-cache";
            Response.Expires = -1;

            // A postback writes nothing at all from this method.
            if (!IsPostBack)
            {
                // The comparison is ordinal and case-sensitive, so any other spelling or a missing
                // action renders nothing; Request[] searches query string, form, cookies and
                // server variables in turn.
                if (Request["action"] == "scheduleinfo" || Request["action"] == "cloneevent")
                {
                    // Starting at true keeps the dialog editable when no id is sent, as for a new
                    // event.
                    bool editable = true;
                    if (Request["id"] != null)
                    {
                        // A non-numeric or out-of-range id makes int.Parse throw before any output
                        // is written.
                        Event ev = GARTATRO.Controllers.EventController.GetCachedEvent(int.Parse(Request["id"]));
                        editable = GARTATRO.Controllers.EventController.IsEventEditable(ev);
                    }

                    // Each resource chunk is written by offset and length, and the chunks only
                    // form valid script when interleaved with the dynamic values in exactly this
                    // order.
                    WriteUTF8ResourceString(__w, 11307, 311, true);
                    __w.Write(GARTATRO.Tr.Do("Are you sure", true));
                    WriteUTF8ResourceString(__w, 11618, 443, true);
                    // The format value is written straight into a quoted JavaScript option, so it
                    // must not contain a single quote.
                    __w.Write(GARTATRO.User.Current().JDateFormat);
                    __w.Write("', firstDay: '");
                    __w.Write(GARTATRO.User.Current().Firstdayofweek);
                    WriteUTF8ResourceString(__w, 12061, 533, true);

                    // Runs only for a non-editable event, switching the dialog to a single
                    // acknowledgement button.
                    if (!editable)
                    {
                        __w.Write(" \r\n            $(\"#dialogOK\").hide();\r\n            $(\"#dialogCancel\").find(\".ui-button-text\").html('");
                        __w.Write(GARTATRO.Tr.Do("Ok", true));
                        __w.Write("');\r\n        ");
                    }

                    // The client-side switch maps repeattype '2' to weeks, '3' to months and '4'
                    // to years, and anything else falls to days, showing or hiding the matching
                    // rows.
                    WriteUTF8ResourceString(__w, 12594, 1305, true);
                    __w.Write(GARTATRO.Tr.Do("days", true));
                    __w.Write("';\r\n        switch ($('#repeattype').val()) {\r\n        case '2': rt = '");
                    __w.Write(GARTATRO.Tr.Do("weeks", true));
                    __w.Write("'; $('#weekdayslist').show(); $('#repeatbytr').hide(); $('#repeatamounttr').show(); $('#monthdaytr').hide(); $('#monthweekdaytr').hide(); break;\r\n        case '3': rt = '");
                    __w.Write(GARTATRO.Tr.Do("months", true));
                    __w.Write("'; $('#weekdayslist').hide(); $('#repeatbytr').show(); $('#repeatamounttr').show(); repeatbyChange(); break;\r\n        case '4': rt = '");
                    __w.Write(GARTATRO.Tr.Do("years", true));
                    WriteUTF8ResourceString(__w, 13899, 1353, true);
                    __w.Write(GARTATRO.Tr.Do("Weekly on", true));
                    __w.Write(" '; break;\r\n            case '3': summary = '");
                    __w.Write(GARTATRO.Tr.Do("Monthly", true));
                    __w.Write(" '; break;\r\n            case '4': summary = '");
                    __w.Write(GARTATRO.Tr.Do("Yearly", true));
                    __w.Write(" '; break;\r\n            default: summary = '");
                    __w.Write(GARTATRO.Tr.Do("Daily", true));
                    // With no custom amount the summary is a fixed word; otherwise it becomes
                    // Every plus the amount plus the unit, e.g. amount 3 and type '2' gives Every
                    // 3 weeks on.
                    __w.Write(" '; break;\r\n            }\r\n        }\r\n        else {\r\n            summary = '");
                    __w.Write(GARTATRO.Tr.Do("Every", true));
                    __w.Write(" ' + $('#amount').val() + ' ';\r\n            switch ($('#repeattype').val()) {\r\n            case '2': summary += '");
                    __w.Write(GARTATRO.Tr.Do("weeks on", true));
                    __w.Write(" '; break;\r\n            case '3': summary += '");
                    __w.Write(GARTATRO.Tr.Do("months", true));
                    __w.Write(" '; break;\r\n            case '4': summary += '");
                    __w.Write(GARTATRO.Tr.Do("years", true));
                    __w.Write(" '; break;\r\n            default: summary += '");
                    __w.Write(GARTATRO.Tr.Do("days", true));
                    WriteUTF8ResourceString(__w, 15252, 363, true);
                    __w.Write(GARTATRO.Tr.Do("Monday", true));
                    __w.Write("'; break;\r\n                case 'weekday2': weekdays += '");
                    __w.Write(GARTATRO.Tr.Do("Tuesday", true));
                    __w.Write("'; break;\r\n                case 'weekday3': weekdays += '");
                    __w.Write(GARTATRO.Tr.Do("Wednesday", true));
                    __w.Write("'; break;\r\n                case 'weekday4': weekdays += '");
                    __w.Write(GARTATRO.Tr.Do("Thursday", true));
                    __w.Write("'; break;\r\n                case 'weekday5': weekdays += '");
                    __w.Write(GARTATRO.Tr.Do("Friday", true));
                    __w.Write("'; break;\r\n                case 'weekday6': weekdays += '");
                    __w.Write(GARTATRO.Tr.Do("Saturday", true));
                    __w.Write("'; break;\r\n                case 'weekday7': weekdays += '");
                    __w.Write(GARTATRO.Tr.Do("Sunday", true));
                    // The checked weekday labels are accumulated and counted; if none or all 7 are
                    // checked the summary says all days, so checking Monday and Friday gives a
                    // count of 2 and the two labels are used.
                    __w.Write("'; break;\r\n                }\r\n                dayscount++;\r\n            });\r\n            if (weekdays == '' || dayscount == 7) summary += '");
                    __w.Write(GARTATRO.Tr.Do("all days", true));
                    // For monthly repeats, repeatby1 chooses the weekday form (on the plus the two
                    // selected option texts); otherwise the day number from monthday is used.
                    __w.Write(" ';\r\n            else summary += weekdays + ' ';\r\n        }\r\n        else if ($('#repeattype').val() == '3') {\r\n            if ($('#repeatby1').prop('checked')) {\r\n                summary += '");
                    __w.Write(GARTATRO.Tr.Do("on the ", true));
                    __w.Write("' + $('#monthweekday option:selected').text() + ' ' + $('#monthweekdayday option:selected').text();\r\n            }\r\n            else {\r\n                summary += '");
                    __w.Write(GARTATRO.Tr.Do("on day", true));
                    // ends2 appends the occurrence count and ends3 appends an until clause; with
                    // neither checked nothing is added.
                    __w.Write(" ' + $('#monthday').val();\r\n            }\r\n        }\r\n\r\n        if ($('#ends2').prop('checked')) summary += ', ' + $('#occurrences').val() + ' ");
                    __w.Write(GARTATRO.Tr.Do("times", true));
                    __w.Write("';\r\n        else if ($('#ends3').prop('checked')) summary += ', ");
                    __w.Write(GARTATRO.Tr.Do("until", true));
                    WriteUTF8ResourceString(__w, 15615, 272, true);
                    // The ticket picker loads from the helpdesk actions page, and its JSON reply
                    // either raises an error alert or supplies AddedRows[0] as ticket id and
                    // title.
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("helpdesk/HelpdeskActions2.aspx?action=selectticketforevent', '");
                    __w.Write(GARTATRO.Tr.Do("Select ticket", true));
                    __w.Write("', function (data) {\r\n            data = JSON.parse(data);\r\n            if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\r\n            else {\r\n                var row = '<a href=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("helpdesk/Ticket.aspx?tid=' + data.AddedRows[0][0] + '\" ");
                    // Only when no id was sent is a target attribute written, and it goes through
                    // Response rather than __w.
                    if (Request["id"] == null) { Response.Write("target=\"_blank\""); }
                    __w.Write(">#' + data.AddedRows[0][0] + ':&nbsp;' + data.AddedRows[0][1] + '</a><br/>';\r\n                row += '<a href=\"#\" id=\"deletescheduleticket\" class=\"btn\" style=\"margin-top: 5px; margin-right: 5px;\"><img align=\"absbottom\" alt=\"\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/>&nbsp;Remove</a>';\r\n                row += '<a href=\"#\" id=\"changescheduleticket\" class=\"btn\" style=\"margin-top: 5px;\"><img align=\"absbottom\" alt=\"\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    WriteUTF8ResourceString(__w, 15887, 491, true);
                    __w.Write(GARTATRO.General.PathPrefix());
                    WriteUTF8ResourceString(__w, 16378, 1287, true);
                    __w.Write(GARTATRO.User.Current().JDateFormat);
                    // The start and end dates are parsed with the user's format; if the start is
                    // later, the end is reset to the start, so start the 10th and end the 5th
                    // makes the end the 10th.
                    __w.Write("', $('#startdate').val()) > jQuery.datepicker.parseDate('");
                    __w.Write(GARTATRO.User.Current().JDateFormat);
                    __w.Write("', $('#enddate').val())) {\r\n            $('#enddate').val($('#startdate').val());\r\n            $(\"#enddate\").datepicker({ dateFormat: '");
                    __w.Write(GARTATRO.User.Current().JDateFormat);
                    __w.Write("', firstDay: '");
                    __w.Write(GARTATRO.User.Current().Firstdayofweek);
                    WriteUTF8ResourceString(__w, 17665, 8162, true);
                    __w.Write(GARTATRO.General.PathPrefix());
                    // After the makemecreator request succeeds, the calendar is re-rendered, the
                    // creator cell shows the current user's name and editing is enabled.
                    __w.Write("Calendar/CalendarActions.aspx?action=makemecreator&eventid=\" + eventid, function () {\r\n            renderCalendar(undefined, function () {\r\n                dit.remove();\r\n                $(\"#creatorCell\").text(\"");
                    // The display name is HTML-encoded before being placed in the double-quoted
                    // script string.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().Displayname));
                    __w.Write("\");\r\n                enableEdit();\r\n            });\r\n        });\r\n    });\r\n\r\n    function enableEdit() {\r\n        $(\"#dialogOK\").show();\r\n        $(\"#dialogCancel\").find(\".ui-button-text\").html('");
                    __w.Write(GARTATRO.Tr.Do("Cancel", true));
                    WriteUTF8ResourceString(__w, 25827, 1834, true);
                    // The container's first child is rendered after the whole script, so its
                    // markup follows the dialog code.
                    parameterContainer.Controls[0].RenderControl(__w);
                    __w.Write("\r\n");
                }
            }
        }
    }
}
