/*
 * Renders the helpdesk calendar page inside the helpdesk master page by writing its markup, script
 * and styles straight to the output instead of building child controls. The constructor loads a
 * shared string resource once, FrameworkInitialize points the page at it, and BuildControlTree
 * registers two content templates whose only job is to attach RenderHeadContent and
 * RenderMainContent as render delegates. At render time those two methods interleave fixed slices
 * of the resource with per-user values: translations, date and time formats, permissions, saved
 * filters and the opened event or reminder. The head output configures the client-side calendar,
 * and the main output lists the filter menus that script works with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.UI;
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Models;

namespace ASP
{
    /// <summary>
    /// Page handler for "~/Calendar/Default.aspx"; it inherits calendar_calendar, whose members
    /// (currentEvent, currentReminder, defview, hdlook, eventtypes, hasdemotickets) supply the
    /// per-request state read while rendering.
    /// </summary>
    [CompilerGlobalScope]
    public class calendar_default_aspx : global::calendar_calendar, IHttpHandler
    {
        /// <summary>
        /// Compared with the user's JDateFormat on the server; the same literal also appears inside
        /// the generated script, so day-first users get day/month parsing and column labels.
        /// </summary>
        private const string DayMonthYearFormat = "dd/mm/yy";
        /// <summary>
        /// English source text that TranslatedWarning translates; the generated dialog script
        /// returns it when an event that is not all-day spans more than one day.
        /// </summary>
        private const string DurationWarning = "The event's duration is larger than a day. Are you sure this is correct?";
        /// <summary>
        /// Opening of the help-icon image tag placed after each filter heading; callers append the
        /// path prefix and InfoImageFile next.
        /// </summary>
        private const string InfoImage = "\r\n                    <img class=\"infoImageBalloon\" style=\"cursor: help;margin-left: 3px; height: 14px; width: 14px;\" src=\"";
        /// <summary>
        /// Ends inside an open attribute quote, so callers must follow it with HTML-encoded help
        /// text and then close the tag themselves.
        /// </summary>
        private const string InfoImageFile = "images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1";
        /// <summary>
        /// Script fragment written right after the user's moment time format; it closes the
        /// start-moment call and opens an end moment built from #enddate and #txtEnd.
        /// </summary>
        private const string EndMomentLine = "\");\r\n                                    var end = new moment($(\"#enddate\").val()  + \" \" + $(\"#txtEnd\").val(), \"";
        /// <summary>
        /// Written after the second time format; it closes the end moment and opens the message
        /// string that TranslatedWarning fills. The check is skipped when #alllday is checked.
        /// </summary>
        private const string DurationCheckLine = "\");\r\n                                    if (!form.find(\"#alllday\").is(\":checked\") && moment.duration(end.diff(start)).asDays() > 1) {\r\n                                        message = \"";
        /// <summary>
        /// Closes an editEvent call and sets editOpened, which the surrounding script tests so the
        /// dialog for the requested event opens only once.
        /// </summary>
        private const string EditOpenedTail = "\");\r\n                            editOpened = true;\r\n                    }\r\n                ";

        /// <summary>
        /// English names that are translated one by one and written as JavaScript arrays; their
        /// order sets the array index the client reads.
        /// </summary>
        private static readonly string[] MonthNames = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
        private static readonly string[] ShortMonthNames = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
        /// <summary>
        /// Index 0 is Sunday, the same numbering JavaScript's Date.getDay uses.
        /// </summary>
        private static readonly string[] DayNames = { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
        private static readonly string[] ShortDayNames = { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };

        /// <summary>
        /// Static, so the resource read in the constructor is shared by every instance in the
        /// application domain; only the first instance to run the constructor loads it.
        /// </summary>
        private static bool initialized;
        /// <summary>
        /// Holds the handle that SetStringResourcePointer installs and that every
        /// WriteUTF8ResourceString call slices by offset and length.
        /// </summary>
        private static object stringResource;

        /// <summary>
        /// Sets the app-relative path the page resolves relative URLs against and loads the shared
        /// string resource on first use.
        /// </summary>
        public calendar_default_aspx()
        {
            AppRelativeVirtualPath = "~/Calendar/Default.aspx";
            if (!initialized)
            {
                stringResource = ReadStringResource();
                initialized = true;
            }
        }

        /// <summary>
        /// Order matters: the resource pointer must be set before any render delegate calls
        /// WriteUTF8ResourceString. Request.ValidateInput makes later reads of the form, query
        /// string and cookies go through ASP.NET request validation.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            SetStringResourcePointer(stringResource, 0);
            BuildControlTree(this);
            Request.ValidateInput();
        }

        /// <summary>
        /// Sets the master page and culture before content is attached, then maps the master's
        /// "helpdeskhead" and "helpdeskcontent" placeholders to builders that only assign render
        /// delegates, so all content is produced at render time.
        /// </summary>
        private void BuildControlTree(calendar_default_aspx page)
        {
            page.Title = "";
            page.MasterPageFile = "~/helpdesk/helpdesk.master";
            InitializeCulture();
            AddContentTemplate("helpdeskhead", new CompiledTemplateBuilder(BuildHeadContent));
            AddContentTemplate("helpdeskcontent", new CompiledTemplateBuilder(BuildMainContent));
            // The two literal line breaks become the page's own parsed children, next to the
            // content templates.
            IParserAccessor parser = page;
            parser.AddParsedSubObject(new LiteralControl("\r\n"));
            parser.AddParsedSubObject(new LiteralControl("\r\n\r\n"));
        }

        private void BuildHeadContent(Control container)
        {
            container.SetRenderMethodDelegate(RenderHeadContent);
        }

        private void BuildMainContent(Control container)
        {
            container.SetRenderMethodDelegate(RenderMainContent);
        }

        #region Helpers
        /// <summary>
        /// Always passes true as Tr.Do's second argument; the warning and the main-content labels
        /// use the overload without that flag.
        /// </summary>
        private static string Translate(string text)
        {
            return Tr.Do(text, true, new object[0]);
        }

        /// <summary>
        /// The separator holds the closing and opening quotes, so with the quotes written around
        /// the call, {"Jan","Feb"} joined with "', '" becomes 'Jan', 'Feb' between the outer
        /// quotes.
        /// </summary>
        private static string TranslateList(string[] texts, string separator)
        {
            return string.Join(separator, texts.Select(Translate));
        }

        /// <summary>
        /// HTML-encoded because the result is placed inside a JavaScript string that the dialog
        /// shows as its message.
        /// </summary>
        private static string TranslatedWarning()
        {
            return HttpUtility.HtmlEncode(Tr.Do(DurationWarning, new object[0]));
        }

        /// <summary>
        /// Picks between two sets of pixel offsets (for example 85 or 116, 102 or 133). Users with
        /// WebsiteAccess always get the default header; otherwise it depends on the "customheader"
        /// look setting, and bool.Parse throws a FormatException if that value is not "true" or
        /// "false".
        /// </summary>
        private bool UsesDefaultHeader(GARTATRO.WebUser current)
        {
            return current.IsInRole(GARTATRO.Enums.Permission.WebsiteAccess) || !bool.Parse(hdlook["customheader"].ToString());
        }
        #endregion

        /// <summary>
        /// Writes the head: title, script and stylesheet includes, one large inline script and page
        /// CSS. Resource slices follow each other, for example 0+260=260 and 260+546=806, so each
        /// literal write fills a gap between two slices and the order of calls must not change.
        /// Slices 8406 to 12794 are written only for users allowed to alter events.
        /// </summary>
        private void RenderHeadContent(HtmlTextWriter w, Control container)
        {
            GARTATRO.WebUser current = GARTATRO.User.Current();
            string prefix = General.PathPrefix();
            // Appended as a query string to the versioned script URLs, so those URLs change
            // whenever the web version changes.
            string version = HttpUtility.HtmlEncode(General.GetWebversion(false));
            // A user whose format is "dd/mm/yy" gets week and day column titles like 25/3; any
            // other format gets 3/25.
            string dateColumnFormat = current.JDateFormat == DayMonthYearFormat ? "d/M" : "M/d";

            w.Write("\r\n    <title>" + Tr.Do("Calendar", new object[0])
                + "</title>\r\n    <link rel=\"shortcut icon\" href=\"" + ResolveUrl("~/images/cal.png")
                + "\" type=\"image/png\" />\r\n    <script src=\"" + prefix + "js/jquery-ui-timepicker-addon.js.aspx?" + version
                + "\" type=\"text/javascript\"></script>\r\n    <script src=\"" + prefix
                + "js/jquery.textarea-expander.js\" type=\"text/javascript\"></script>\r\n    <script src=\"" + prefix
                + "js/globalize.js\" type=\"text/javascript\"></script>\r\n    <link href=\"" + prefix
                + "fullcalendar/fullcalendar.print.css\" rel=\"stylesheet\" media=\"print\" />\r\n    <script type=\"text/javascript\" src=\"" + prefix
                + "fullcalendar/fullcalendar.js.aspx?" + version
                + "\"></script>\r\n    <script src=\"" + prefix
                + "js/JSON2.js\" type=\"text/javascript\" language=\"javascript\"></script>\r\n    \r\n    <script type=\"text/javascript\" src=\"" + prefix
                + "js/select2.js\"></script>\r\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"" + ResolveUrl("~/css/select2.css")
                + "\" />\r\n    <script type=\"text/javascript\" src=\"" + prefix
                + "js/jquery.ui.datepicker-variable.js.aspx?" + version
                + "\"></script>\r\n    <script type=\"text/javascript\">\r\n        var isResizingEvent = false; // disable window resize on event resize\r\n        var isDragEvent = false;\r\n        var first = true;\r\n        var monthnames = [\"");

            w.Write(TranslateList(MonthNames, "\", \""));
            w.Write("\"];\r\n        var monthnamesshort = ['" + TranslateList(ShortMonthNames, "', '"));
            w.Write("'];\r\n        var daynames = ['" + TranslateList(DayNames, "', '"));
            w.Write("'];\r\n        var daynamesshort = ['" + TranslateList(ShortDayNames, "', '"));
            w.Write("'];\r\n        var agendaStart = '" + Translate("Start")
                + "';\r\n        var agendaEnd = '" + Translate("End")
                + "';\r\n        var agendaEditevent = '" + Translate("Edit")
                + "';\r\n        var agendaAgents = '" + Translate("Agents")
                + "';\r\n        var agendaDescription = '" + Translate("Description")
                + "';\r\n        var agendaRepeats = '" + Translate("Repeats")
                + "';\r\n        var agendaDate = '" + Translate("Date"));
            WriteUTF8ResourceString(w, 0, 260, true);
            // Saved filters are written as comma-joined IDs inside a JavaScript string and split
            // on the client; an empty list gives "" and "".split(",") yields [""], not an empty
            // array.
            w.Write(string.Join<int>(",", current.CalendarSettings.FilteredAgents));
            w.Write("\".split(\",\");\r\n        var filteredTeams = \"" + string.Join<int>(",", current.CalendarSettings.FilteredTeams));
            w.Write("\".split(\",\");\r\n        var filteredTypes = \"" + string.Join<int>(",", current.CalendarSettings.DisabledEventTypes));
            WriteUTF8ResourceString(w, 260, 546, true);

            // start date of the calendar: the opened reminder or event
            if (currentReminder != null)
            {
                // When the reminder's types include the enum's default value, the calendar opens
                // on the reminder's own date; otherwise it opens on the start of the reminder's
                // event.
                if (currentReminder.ReminderTypes.Contains(default(GARTATRO.Enums.EventInfoType)))
                {
                    // JavaScript Date months run from zero, so March (3) is written as 2.
                    w.Write("\r\n                    date = new Date(\"" + currentReminder.Date.Year
                        + "\", \"" + (currentReminder.Date.Month - 1)
                        + "\", \"" + currentReminder.Date.Day
                        + "\");\r\n                ");
                }
                else
                {
                    w.Write("\r\n                    date = new Date(\"" + currentReminder.Event.Start.Year
                        + "\", \"" + (currentReminder.Event.Start.Date.Month - 1)
                        + "\", \"" + currentReminder.Event.Start.Date.Day
                        + "\");\r\n                ");
                }
            }
            else if (currentEvent != null)
            {
                w.Write("\r\n                  date = new Date(\"" + currentEvent.Start.Year
                    + "\",\"" + (currentEvent.Start.Month - 1)
                    + "\",\"" + currentEvent.Start.Day
                    + "\");\r\n            ");
            }

            // Query values are HTML-encoded and then JavaScript-string-encoded before being placed
            // inside quoted literals; a missing parameter becomes an empty literal, which the
            // generated script tests against "".
            string day = HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(Request["day"]));
            string month = HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(Request["month"]));
            string year = HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(Request["year"]));
            string view = HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(Request["view"]));

            // The date from the query is used only when day, month and year are all present, and
            // it replaces any date chosen above. A given view is also saved through
            // CalendarActions, URL-encoded for the query string.
            w.Write(" \r\n\r\n            if (\"" + day + "\" != \"\" && \"" + month + "\" != \"\" && \"" + year
                + "\" != \"\") {\r\n                date = new Date(\"" + year + "\",\"" + month + "\",\"" + day
                + "\"); \r\n            }\r\n            if(\"" + view + "\" != \"\") $.post('" + prefix
                + "Calendar/CalendarActions.aspx?action=saveview&view=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request["view"]))
                + "');\r\n            mode = \"" + view + "\" != \"\" ? \"" + view
                + "\" : ($(\"#calendar\").fullCalendar('getView').name != undefined && $(\"#calendar\").fullCalendar('getView').name != '' ? $(\"#calendar\").fullCalendar('getView').name : '");
            w.Write(defview);
            w.Write("');\r\n            renderCalendar(date, function() {\r\n                ");

            // After the calendar renders, its callback opens the edit dialog for the reminder's
            // event (reid) or the event (eid), with the title as a JavaScript string.
            if (currentReminder != null)
            {
                w.Write("  \r\n                    if(!editOpened) {\r\n                            editEvent(" + HttpUtility.JavaScriptStringEncode(Request["reid"])
                    + ",\"" + HttpUtility.JavaScriptStringEncode(currentReminder.Event.Title) + EditOpenedTail);
            }
            else if (currentEvent != null)
            {
                w.Write("\r\n                    if(!editOpened) {\r\n                            editEvent(" + HttpUtility.JavaScriptStringEncode(Request["eid"])
                    + ",\"" + HttpUtility.JavaScriptStringEncode(currentEvent.Title) + EditOpenedTail);
            }

            w.Write(" \r\n            });\r\n\r\n            initstate = false;\r\n            \r\n            ");
            // With new=1 the script clicks the "New event" button, unless the URL hash is "added"
            // or "#added".
            if (Request["new"] != null && Request["new"] == "1")
            {
                w.Write("\r\n            if (window.location.hash != \"added\" && window.location.hash != \"#added\") {\r\n                    $('#addschedule').trigger('click');\r\n                }\r\n            ");
            }

            WriteUTF8ResourceString(w, 806, 1179, true);
            w.Write(defview);
            WriteUTF8ResourceString(w, 1985, 770, true);
            w.Write(prefix);
            WriteUTF8ResourceString(w, 2755, 2097, true);
            // Written as the calendar's first day of the week.
            w.Write(current.Firstdayofweek);
            w.Write("',\r\n                        columnFormat: {\r\n                            month: 'ddd',\r\n                            week: 'ddd ' + '" + dateColumnFormat
                + "',\r\n                            day: 'dddd ' + '" + dateColumnFormat);
            WriteUTF8ResourceString(w, 4852, 314, true);
            w.Write(Strings.UCaseFirst(Translate("today"))
                + "',\r\n                            month: '" + Strings.UCaseFirst(Translate("month"))
                + "',\r\n                            week: '" + Strings.UCaseFirst(Translate("week"))
                + "',\r\n                            day: '" + Strings.UCaseFirst(Translate("day"))
                + "'\r\n                        },\r\n                        minTime: '00:00',\r\n                        maxTime: '24:00',\r\n                        contentHeight:\r\n                            ");
            // The calendar content height is the window height minus the header offset.
            if (UsesDefaultHeader(current))
            {
                w.Write("\r\n                            $(window).height() - 85\r\n                        ");
            }
            else
            {
                w.Write("\r\n                        $(window).height() - 116\r\n                        ");
            }

            w.Write(",\r\n                        eventRender: function(event, element) {\r\n                            if (");
            // Writes 1 or 0 into a client-side if condition, so event rendering branches on the
            // AlterEvents permission.
            w.Write(current.IsInRole(GARTATRO.Enums.Permission.AlterEvents) ? 1 : 0);
            WriteUTF8ResourceString(w, 5166, 328, true);
            w.Write(prefix + "images/126.png\" style=\"margin-right:3px\"/>');\r\n                            if (!event.editable) {\r\n                                //element.find('.fc-event-title').prepend('<img align=\"absmiddle\" src=\"" + prefix);
            WriteUTF8ResourceString(w, 5494, 1540, true);
            w.Write(prefix);
            WriteUTF8ResourceString(w, 7034, 1372, true);
            w.Write(defview);
            w.Write("';\r\n                        },\r\n                        dayClick: function(date, allDay, jsEvent, view) {\r\n                            ");

            // Only users who may alter events get a dayClick body that opens the "New scheduled
            // event" dialog; for everyone else these resource slices are not written and the
            // handler stays empty.
            if (current.IsInRole(GARTATRO.Enums.Permission.AlterEvents))
            {
                w.Write("\r\n                            StandardDialog('" + prefix);
                WriteUTF8ResourceString(w, 8406, 256, true);
                w.Write(Translate("New scheduled event"));
                WriteUTF8ResourceString(w, 8662, 1502, true);
                w.Write(current.JDateFormat);
                WriteUTF8ResourceString(w, 10164, 2249, true);
                w.Write(current.JMomentShortTimeFormat);
                // The end time is parsed with the same moment format as the start, so both sides
                // of the duration check read the user's time format alike.
                w.Write("\");\r\n                                        var end = new moment($(\"#enddate\").val() + \" \" + $(\"#txtEnd\").val(),\r\n                                            \"");
                w.Write(current.JMomentShortTimeFormat);
                WriteUTF8ResourceString(w, 12413, 381, true);
                w.Write(TranslatedWarning()
                    + "\";\r\n                                        }\r\n                                        return message;\r\n                                    }\r\n                                });\r\n                            ");
            }

            WriteUTF8ResourceString(w, 12794, 524, true);
            w.Write(Translate("Repeating events need to be adjusted manually"));
            WriteUTF8ResourceString(w, 13318, 2056, true);
            w.Write(Translate("Repeating events need to be adjusted manually"));
            WriteUTF8ResourceString(w, 15374, 449, true);
            w.Write(Translate("agenda"));
            WriteUTF8ResourceString(w, 15823, 329, true);
            w.Write(prefix + "images/cal.png',\r\n                        buttonImageOnly: true,\r\n                        showOn: 'both',\r\n                        buttonText: '" + Translate("Select a date"));
            WriteUTF8ResourceString(w, 16152, 277, true);
            // The client compares the user's format with 'dd/mm/yy' to choose how to split the
            // picked date; for day-first input, part 2 is the year, part 1 the month (minus one)
            // and part 0 the day.
            w.Write(current.JDateFormat
                + "' === 'dd/mm/yy') $('#calendar').fullCalendar('gotoDate', dateText.split('/')[2], parseInt(dateText.split('/')[1]) - 1,   parseInt(dateText.split('/')[0]));\r\n                            else if('"
                + current.JDateFormat);
            WriteUTF8ResourceString(w, 16429, 394, true);
            w.Write(current.Firstdayofweek);
            WriteUTF8ResourceString(w, 16823, 415, true);
            w.Write(Translate("refresh"));
            WriteUTF8ResourceString(w, 17238, 420, true);
            w.Write(prefix + "images/collapse.gif\" style=\"margin-right:5px\"><span>" + Translate("Collapse days"));
            WriteUTF8ResourceString(w, 17658, 937, true);

            // Sets contentHeight again with larger offsets (102 or 133) than the ones used for the
            // initial options.
            if (UsesDefaultHeader(current))
            {
                w.Write("\r\n                $('#calendar').fullCalendar('option', 'contentHeight', $(window).height() - 102);\r\n\t\t\t");
            }
            else
            {
                w.Write("\r\n                $('#calendar').fullCalendar('option', 'contentHeight', $(window).height() - 133);\r\n            ");
            }

            w.Write("\r\n            $('.fc-header').css('width', $('#calendar').width());\r\n\r\n            setTimeout(function (){$('#calendarMenuLeft').css('height', parseInt($(window).height()) - parseInt('");
            // Same header choice as UsesDefaultHeader, written as a literal that the client
            // subtracts from the window height for the left menu.
            w.Write(current.IsInRole(GARTATRO.Enums.Permission.WebsiteAccess) || !(bool)hdlook["customheader"] ? "102" : "132");
            WriteUTF8ResourceString(w, 18595, 1888, true);
            w.Write(prefix);
            WriteUTF8ResourceString(w, 20483, 1708, true);
            w.Write(prefix);
            WriteUTF8ResourceString(w, 22191, 500, true);
            w.Write(prefix);
            WriteUTF8ResourceString(w, 22691, 717, true);
            w.Write(prefix);
            WriteUTF8ResourceString(w, 23408, 2086, true);

            // For day-first users the split date gives the day from position 0 and the month from
            // position 1.
            if (current.JDateFormat == DayMonthYearFormat)
            {
                w.Write("\r\n                    day = thedate.split('/')[0];\r\n                    month = thedate.split('/')[1]; \r\n                ");
            }

            WriteUTF8ResourceString(w, 25494, 585, true);
            // Clicking a listed event opens the editor only for users with AlterEvents.
            if (current.IsInRole(GARTATRO.Enums.Permission.AlterEvents))
            {
                w.Write("\r\n            editEvent($(this).attr('rel'));\r\n            ");
            }

            // editEvent looks up the client-side event by id and uses its title when none is
            // passed; the dialog loads the schedule info for that id.
            w.Write("\r\n        });\r\n\r\n        function editEvent(id, title) {\r\n            var eventobject = $('#calendar').fullCalendar('clientEvents', id)[0];\r\n            title = title == undefined ? eventobject.title : title;\r\n            StandardDialog('"
                + prefix + "Calendar/CalendarActions.aspx?action=scheduleinfo&id=' + id, '" + Translate("Schedule event"));
            WriteUTF8ResourceString(w, 26079, 1080, true);
            w.Write(current.JMomentShortTimeFormat);
            w.Write("\");\r\n                        var end = new moment($(\"#enddate\").val()  + \" \" + $(\"#txtEnd\").val(), \"");
            w.Write(current.JMomentShortTimeFormat);
            w.Write("\");\r\n                        if (!form.find(\"#alllday\").is(\":checked\") && moment.duration(end.diff(start)).asDays() > 1) {\r\n                            message = \""
                + TranslatedWarning()
                + "\";\r\n                        }\r\n                        return message;\r\n                    }\r\n                });\r\n        }\r\n\r\n        function resizeDrop(event, dayDelta, minuteDelta, allDay, revertFunc, action) {\r\n            $.post('"
                + prefix);
            WriteUTF8ResourceString(w, 27159, 2121, true);
            w.Write(Translate("Collapse days") + "');\r\n                $(this).find(\"img\").attr(\"src\", \"" + prefix);
            WriteUTF8ResourceString(w, 29280, 321, true);
            w.Write(Translate("Expand days") + "');\r\n                $(this).find(\"img\").attr(\"src\", \"" + prefix);
            WriteUTF8ResourceString(w, 29601, 463, true);
            w.Write(Translate("Collapse events"));
            WriteUTF8ResourceString(w, 30064, 307, true);
            w.Write(Translate("Expand events"));
            WriteUTF8ResourceString(w, 30371, 439, true);
            // Builds the new-event URL from the clicked date; %20 and %3A are the URL-encoded
            // space and colon between the date, hours and minutes, and the month gets +1 back from
            // JavaScript's zero-based value.
            w.Write(prefix
                + "Calendar/CalendarActions.aspx?action=scheduleinfo&allday=0&date=' + date.getFullYear() + '-' + (date.getMonth() + 1) + '-' + date.getDate() + '%20' + date.getHours() + '%3A' + date.getMinutes(), '"
                + Translate("New scheduled event"));
            WriteUTF8ResourceString(w, 30810, 1078, true);
            w.Write(current.JMomentShortTimeFormat);
            // Repeats the start/end duration check for another dialog, using the shared fragments
            // instead of inline literals.
            w.Write(EndMomentLine);
            w.Write(current.JMomentShortTimeFormat);
            w.Write(DurationCheckLine + TranslatedWarning());
            WriteUTF8ResourceString(w, 31888, 280, true);
            w.Write(Translate("All upcoming / running events"));
            WriteUTF8ResourceString(w, 32168, 1097, true);
            w.Write(prefix);
            WriteUTF8ResourceString(w, 33265, 690, true);
            // A third dialog with the same duration check and warning.
            w.Write(current.JMomentShortTimeFormat);
            w.Write(EndMomentLine);
            w.Write(current.JMomentShortTimeFormat);
            w.Write(DurationCheckLine + TranslatedWarning());
            WriteUTF8ResourceString(w, 33955, 311, true);
            w.Write(prefix);
            WriteUTF8ResourceString(w, 34266, 700, true);

            // CSS offsets in this part follow the same header choice as the script; each
            // default-header value is about 31 to 32 pixels smaller.
            if (UsesDefaultHeader(current))
            {
                w.Write("\r\n                margin-top: 102px;\r\n\t\t\t");
            }
            else
            {
                w.Write("\r\n                margin-top: 133px; \r\n            ");
            }

            w.Write(" \r\n       }\r\n\r\n        #fastactionsbar \r\n        {\r\n            height: 35px; \r\n            width: 100%; \r\n            position: fixed;\r\n            ");
            if (current.IsInRole(GARTATRO.Enums.Permission.WebsiteAccess) || !(bool)hdlook["customheader"])
            {
                w.Write("\r\n            top: 66px;\r\n\t\t\t");
            }
            else
            {
                w.Write("\r\n                top: 98px; \r\n            ");
            }

            WriteUTF8ResourceString(w, 34966, 438, true);
            if (UsesDefaultHeader(current))
            {
                w.Write("\r\n            top: 102px;\r\n\t\t\t");
            }
            else
            {
                w.Write("\r\n                top: 133px; \r\n            ");
            }

            WriteUTF8ResourceString(w, 35404, 1766, true);
            if (UsesDefaultHeader(current))
            {
                w.Write("\r\n                top: 73px\r\n\t\t\t");
            }
            else
            {
                w.Write("\r\n                top: 105px\r\n            ");
            }

            WriteUTF8ResourceString(w, 37170, 1129, true);
            w.Write(prefix);
            WriteUTF8ResourceString(w, 38299, 677, true);
            WriteUTF8ResourceString(w, 38976, 1270, true);
        }

        /// <summary>
        /// Writes the body: a fixed action bar, then a left menu with optional demo data, an event
        /// text filter, event types, teams and agents, each marked with the user's saved calendar
        /// settings.
        /// </summary>
        private void RenderMainContent(HtmlTextWriter w, Control container)
        {
            GARTATRO.WebUser current = GARTATRO.User.Current();
            string prefix = General.PathPrefix();

            w.Write("\r\n    <div id=\"fastactionsbar\">\r\n        <div id=\"underactionsbar\">&nbsp;</div>\r\n        <div style=\"width: 200px; margin-left: 10px; float: left;\">\r\n            ");
            // The button's id addschedule is what the head script clicks when new=1, so the button
            // exists only for agents who may alter events.
            if (current.IsAgent() && current.IsInRole(GARTATRO.Enums.Permission.AlterEvents))
            {
                w.Write("\r\n                <a href=\"#\" class=\"btn\" id=\"addschedule\"><img src=\"" + prefix
                    + "images/cal_add.png\" width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\"/>&nbsp;" + Tr.Do("New event", new object[0])
                    + "</a> \r\n            ");
            }
            w.Write("\r\n            <span style=\"color: #ffffff;\">.</span>\r\n        </div>\r\n    </div>\r\n    <div id=\"calendarMenuLeft\">\r\n                ");

            if (hasdemotickets)
            {
                w.Write("\r\n                    <div class=\"configcategory\" id=\"demodata\" style=\"border-top: none;\">\r\n                        " + Tr.Do("Demo data", new object[0])
                    + "\r\n                        &nbsp;\r\n                        <img style=\"width: 16px; height: 16px;\" alt=\"\" align=\"absbottom\" src=\"" + prefix
                    + "images/lightbulb.png\" />\r\n                        <span style=\"float: right; margin-right: 10px;\" class=\"active unicodefont\">&#x25BE;</span>\r\n                    </div>\r\n                    ");
                // Server.Execute runs the demo-data page and writes its output into the current
                // response at this point.
                Server.Execute(General.PathPrefix() + "configuration/HelpdeskSetup/HelpdeskSetupActions.aspx?action=deletedemodatadisplay&config=0");
            }

            w.Write("\r\n                <div class=\"configcategory\">\r\n                    " + Tr.Do("Event filter", new object[0])
                + InfoImage + prefix + InfoImageFile
                + HttpUtility.HtmlEncode(Tr.Do("Enter a part of the title of the event you want to filter on. The system will show all events containing this text.", new object[0])));
            WriteUTF8ResourceString(w, 40246, 302, true);
            w.Write(Tr.Do("Event Types", new object[0])
                + InfoImage + prefix + InfoImageFile
                + HttpUtility.HtmlEncode(Tr.Do("Disable the event types you don't want to see. These types will be hidden.", new object[0])));
            WriteUTF8ResourceString(w, 40548, 369, true);

            // Each type row carries its ID in data-typeid; a disabled type gets the "inactive"
            // class and a hidden check image.
            foreach (EventType eventType in eventtypes.Values)
            {
                bool disabled = current.CalendarSettings.DisabledEventTypes.Contains(eventType.EventTypeID);
                w.Write("\r\n                                <tr data-typeid=\"" + HttpUtility.HtmlEncode(eventType.EventTypeID)
                    + "\" title=\"" + HttpUtility.HtmlEncode(eventType.Name) + "\" class=\"");
                if (disabled)
                {
                    Response.Write("inactive");
                }
                w.Write("\">\r\n                                    <td style=\"width: 12px;padding-left: 10px\"><img class=\"eventTypeCheck\" src=\"" + prefix
                    + "images/check.png\" style=\"width: 12px; ");
                if (current.CalendarSettings.DisabledEventTypes.Contains(eventType.EventTypeID))
                {
                    w.Write("display: none;");
                }
                w.Write(" vertical-align: top\"/></td>\r\n                                    <td><div style=\"color: " + HttpUtility.HtmlEncode(eventType.Color)
                    + "\">" + HttpUtility.HtmlEncode(eventType.GetNameTranslation(null))
                    + "</div></td>\r\n                                </tr>\r\n                            ");
            }

            w.Write("\r\n                        </table>\r\n                    </div>\r\n                </div>\r\n                <div class=\"configcategory\">" + Tr.Do("Teams", new object[0])
                + " \r\n                    <span style=\"float: right; margin-right: 10px;\" class=\"active unicodefont\">&#x25BE;</span>\r\n                    <img class=\"infoImageBalloon\" style=\"cursor: help;margin-left: 3px; height: 14px; width: 14px;\" src=\""
                + prefix + InfoImageFile
                + HttpUtility.HtmlEncode(Tr.Do("Selecting teams underneath will show only the events which contain one of the selected teams or contain an agent which is member of one of the selected teams.", new object[0]))
                + "\">\r\n                </div>\r\n                <div>\r\n                    <div>\r\n                        <select id=\"teamFilter\" multiple=\"multiple\" data-placeholder=\""
                + HttpUtility.HtmlEncode(Tr.Do("Select Teams", new object[0]))
                + "\" style=\"width: 100%;margin: 2px;\">\r\n                            ");

            // Teams come from a cloned copy of the cache, and teams saved in FilteredTeams are
            // preselected.
            List<Team> teams = TeamController.GetClonedCachedTeams().Values.ToList();
            foreach (Team team in teams)
            {
                w.Write("\r\n                                <option style=\"color: " + HttpUtility.HtmlEncode(team.Color)
                    + "\" value=\"" + HttpUtility.HtmlEncode(team.TeamID) + "\" ");
                if (current.CalendarSettings.FilteredTeams.Contains(team.TeamID))
                {
                    Response.Write("selected");
                }
                w.Write(">" + HttpUtility.HtmlEncode(team.GetNameTranslation(null)) + "</option>\r\n                            ");
            }

            w.Write("\r\n                        </select>\r\n                    </div>\r\n                </div>\r\n                <div class=\"configcategory\">\r\n                    " + Tr.Do("Agents", new object[0])
                + InfoImage + prefix + InfoImageFile
                + HttpUtility.HtmlEncode(Tr.Do("Selecting agents underneath will show only the events which contain one of the selected agents or contain a team which has one of the selected agents as member.", new object[0])));
            WriteUTF8ResourceString(w, 40917, 277, true);
            w.Write(HttpUtility.HtmlEncode(Tr.Do("Select Agents", new object[0]))
                + "\" style=\"width: 100%;margin: 2px;\">\r\n                            ");

            // Only active agents are listed; the rest are left out even if their IDs are still in
            // FilteredAgents.
            List<Agent> agents = AgentController.GetClonedCachedAgents()
                .Where(agent => agent.Value.Active)
                .Select(agent => agent.Value)
                .ToList();
            foreach (Agent agent in agents)
            {
                w.Write("\r\n                                <option value=\"" + HttpUtility.HtmlEncode(agent.AgentID) + "\" ");
                if (current.CalendarSettings.FilteredAgents.Contains(agent.AgentID))
                {
                    Response.Write("selected");
                }
                // The display name is read through the Client base type.
                w.Write(">" + HttpUtility.HtmlEncode(((Client)agent).Name) + "</option>\r\n                            ");
            }

            WriteUTF8ResourceString(w, 41194, 334, true);
            // Ends the main content with a loading spinner image under the path prefix.
            w.Write(prefix + "img/spinnerLarge.gif\" width=\"60\" height=\"60\" style=\"margin-left:45%;\"/></div>\r\n        </div>\r\n    </div>\r\n");
        }
    }
}
