/*
 * Renders an HTML fragment of asset on/off timelines for one week (Request["action"] is "week") or
 * for one month, using inherited members such as DsDateList, DsUptimeData, DsMinutesOn,
 * daysbefore, minutesPerPixel and heightCalendarrows. The constructor and FrameworkInitialize set
 * up shared static resources and configure the page, and __BuildControlTree hands all output to
 * the single render delegate __Render__control1. That method walks each day row and each pixel
 * column, merges runs of columns into coloured image segments carrying data-* attributes, draws
 * hour lines and the day's on-time, and ends with totals and daily averages. Optional tracing
 * helpers are called around every chunk of output; they are looked up once by reflection and do
 * nothing when their type cannot be loaded.
 */
#pragma warning disable 1591

using System;

namespace ASP {
    
    
    /// <summary>
    ///assetuptime_aspx 的类
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class assetuptime_aspx : global::AssetUptime, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first instance constructed in the application domain, so the string resource
        /// and file dependency lookups in the constructor run once and later instances reuse the
        /// static values.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Result of ReadStringResource, shared by every instance and passed to
        /// SetStringResourcePointer in FrameworkInitialize with offset 0.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Resolved once during static field initialisation; stays null when the tracing helper
        /// type cannot be loaded, which makes every __PageInspector_BeginRenderTracing call a
        /// no-op.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Counterpart of the Begin helper above, resolved the same way; null here turns every
        /// __PageInspector_EndRenderTracing call into a no-op.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Wrapped dependency list for the page markup and its code file, built once in the
        /// constructor and attached to each instance in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Sets the page's application-relative path, fills the shared static fields the first time
        /// any instance is created, and raises the script timeout on every construction.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public assetuptime_aspx() {
            string[] dependencies;
            ((global::System.Web.UI.Page)(this)).AppRelativeVirtualPath = "~/AssetUptime.aspx";
            if ((global::ASP.assetuptime_aspx.__initialized == false)) {
                global::ASP.assetuptime_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/AssetUptime.aspx";
                dependencies[1] = "~/AssetUptime.aspx.cs";
                // FrameworkInitialize later hands this wrapped object, not the raw path array, to
                // AddWrappedFileDependencies.
                global::ASP.assetuptime_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.assetuptime_aspx.__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 allows about 347 days. It sits
            // outside the one-time block, so each new instance sets it again.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Configures the page object itself: UTF-8 response, view state and event validation off,
        /// culture initialised, and rendering handed to __Render__control1. Once the render
        /// delegate is set, everything the page emits comes from that one method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.assetuptime_aspx __ctrl) {
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // InitializeCulture runs here, during FrameworkInitialize, so its culture is in place
            // before rendering. The "MMMM yyyy", "ddd", "dd" and "MMM" date formats used later
            // take names from the current culture.
            this.InitializeCulture();
            __ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Render__control1));
        }

        /// <summary>
        /// Writes the page body. The mode comes from Request["action"]. "week" renders seven rows
        /// that start on a Monday. Any other value, including none, renders one row per
        /// first-dimension entry of DsUptimeData for the month in Request["month"]. Each row is a
        /// ul whose segment images together span 1440 / minutesPerPixel columns, followed by hour
        /// lines and that day's on-time. Totals and averages follow the rows, or a "No data" text
        /// when DsDateList is empty.
        /// </summary>
        private void __Render__control1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            // Every output chunk is bracketed by a Begin/End tracing pair. The last argument is
            // true around literal markup and false around computed output or control flow; the
            // other values are passed to the helper unchanged. When the helper is not loaded these
            // calls do nothing, so the written HTML never depends on them.
            __PageInspector_BeginRenderTracing(new object[] {
                        ((object)(__w)),
                        "/AssetUptime.aspx",
                        292,
                        361,
                        false});
            // Week mode only: when all seven daily on-time values are zero, the first uptime cell
            // is -1 and daysbefore is set, a hidden marker input is written. The && chain
            // short-circuits from the left, so month mode never reads the arrays. In week mode
            // DsMinutesOn needs at least seven entries and DsUptimeData at least one cell, or the
            // indexing throws IndexOutOfRangeException.
            if (((this.Request["action"] == "week") 
                        && (DsMinutesOn[0] == 0) 
                        && (DsMinutesOn[1] == 0) 
                        && (DsMinutesOn[2] == 0) 
                        && (DsMinutesOn[3] == 0) 
                        && (DsMinutesOn[4] == 0) 
                        && (DsMinutesOn[5] == 0) 
                        && (DsMinutesOn[6] == 0) 
                        && (DsUptimeData[0, 0] == -1) 
                        && (daysbefore == true))) {
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        653,
                        76,
                        true});
// This marker is written before and independently of the DsDateList check, so it can appear next
// to the "No data to display for this week yet." text.
__w.Write("\r\n            <input type=\"hidden\" id=\"showdaysbefore\" value=\"1\"/>\r\n        ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        729,
                        1460,
                        false});
}
            // An empty DsDateList skips every timeline and goes straight to the "No data" text at
            // the end. Everything inside reads DsDateList[0] or DsDateList[Count - 1], and this
            // check keeps those reads in range.
            if ((DsDateList.Count > 0)) {
                // startHour, end, startDay and endDay persist across columns and rows. They start
                // from the first list entry, or "?" when unknown, and are overwritten whenever a
                // column matches a list key, so each segment's data-* attributes carry the values
                // left by the most recent match or reset.
                string startHour = "?";
                string end = DsDateList[0].Value.ToString("HH:mm");
                string startDay = "?";
                string endDay = DsDateList[0].Value.Day.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
                // Running sum of DsMinutesOn over the rendered rows, read after the row loop for
                // the total and the daily averages.
                int minutesontotal = 0;
                int gradientMapWidth = 0;
                // Pixel width of the hour scale, of each row list and of each summary list, for
                // minutesPerPixel 1 to 5. Any other value leaves the width 0. Example: at 2
                // minutes per pixel a day has 1440 / 2 = 720 columns and the width is 895.
                switch (minutesPerPixel) {
                    case 1:
                        gradientMapWidth = 1630;
                        break;
                    case 2:
                        gradientMapWidth = 895;
                        break;
                    case 3:
                        gradientMapWidth = 645;
                        break;
                    case 4:
                        gradientMapWidth = 530;
                        break;
                    case 5:
                        gradientMapWidth = 455;
                        break;
                    default:
                        break;
                }
                int calendarWeekWidth = 0;
                // Absolute left position of the total and average labels. Each week value is 21 px
                // larger than its month value (1550 vs 1529, 830 vs 809, 590 vs 569, 470 vs 449,
                // 398 vs 377), the same gap as between the hour-line offsets 100 and 79 in the row
                // loop.
                switch (minutesPerPixel) {
                    case 1:
                        calendarWeekWidth = this.Request["action"] == "week" ? 1550 : 1529;
                        break;
                    case 2:
                        calendarWeekWidth = this.Request["action"] == "week" ? 830 : 809;
                        break;
                    case 3:
                        calendarWeekWidth = this.Request["action"] == "week" ? 590 : 569;
                        break;
                    case 4:
                        calendarWeekWidth = this.Request["action"] == "week" ? 470 : 449;
                        break;
                    case 5:
                        calendarWeekWidth = this.Request["action"] == "week" ? 398 : 377;
                        break;
                    default:
                        break;
                }
                // Month mode wraps the rows in an uptimeWeekData container with a heading, a
                // loader image, previous and next links and an hour scale. Week mode writes none
                // of this and starts directly with the rows. The two divs opened in this block are
                // closed by the month-only block after the summary.
                if ((this.Request["action"] != "week")) {
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            2189,
                            101,
                            true});
__w.Write("\r\n            <div id=\"uptimeWeekData\">\r\n                     \r\n                <p id=\"calendarYear\">");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            2290,
                            149,
                            false});
// The heading takes its year from the first DsDateList entry and its month from Request["month"].
// Int32.Parse throws on a missing or non-numeric month, and a month outside 1 to 12 makes the
// DateTime constructor throw ArgumentOutOfRangeException. The month name follows the current
// culture and is HTML-encoded before writing.
__w.Write(System.Web.HttpUtility.HtmlEncode(new DateTime(Int32.Parse(DsDateList[0].Value.ToString("yyyy")), global::System.Int32.Parse(this.Request["month"]), 1, 0, 0, 0).ToString("MMMM yyyy")));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            2439,
                            128,
                            true});
__w.Write("</p>\r\n\r\n                <img style=\"position: absolute; top: -11px; left: 20px; padding: 2px 6px;\" id=\"calendarWeekLoader\" src=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            2567,
                            25,
                            false});
// PathPrefix supplies the leading part of every image URL this method writes; the literal that
// follows adds the file path under images/ or css/images/.
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            2592,
                            113,
                            true});
__w.Write("images/loading.gif\"/>\r\n\r\n                <div id=\"calendarWeekBrowse\">                     \r\n                    ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            2705,
                            72,
                            false});
                    // The previous-month link appears only when daysbefore is set or the first
                    // uptime cell is not -1. The next-month link after this block is written
                    // unconditionally.
                    if (daysbefore || (DsUptimeData[0, 0] != -1)) {
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            2777,
                            224,
                            true});
__w.Write("\r\n                        <a href=\"#\" id=\"previousMonth\" class=\"btn\" style=\"position: absolute; top: -7px; left: 2px; padding: 2px 6px; color: #0084B4;\" title=\"Previous month\"><img width=\"12\" height=\"12\" align=\"middle\" src=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            3001,
                            25,
                            false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            3026,
                            55,
                            true});
__w.Write("css\\images\\back_enabled.png\"></a>\r\n                    ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            3081,
                            7,
                            false});
}

__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        3088,
                        214,
                        true});
__w.Write(" \r\n                    <a href=\"#\" id=\"nextMonth\" class=\"btn\" style=\"position: absolute; top: -7px; left: 58px; padding: 2px 6px; color: #0084B4;\" title=\"Next month\"><img width=\"12\" height=\"12\" align=\"middle\" src=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        3302,
                        25,
                        false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        3327,
                        147,
                        true});
// The hour scale list starts here; its width is the gradientMapWidth value also used for every row
// list.
__w.Write("css\\images\\forward_enabled.png\"></a>\r\n                </div>  \r\n                        \r\n                <ul id=\"calendarWeekHours\" style=\"width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        3474,
                        23,
                        false});
// With an unsupported minutesPerPixel the scale is written 0 px wide, and so is every row list.
__w.Write(System.Web.HttpUtility.HtmlEncode(gradientMapWidth));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        3497,
                        51,
                        true});
__w.Write("\">         \r\n                    <li style=\"width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        3548,
                        32,
                        false});
// Each label li covers two hours (120 minutes), so its base width is 120 / minutesPerPixel px with
// integer division. Small corrections follow for the labels 2 to 22: -1, 0, 0, -2, 0, -1, 0, -1,
// +1, 0, +5. At 3 minutes per pixel the base is 40, this first li is 39 px, and the eleven labels
// add up to 11 * 40 + 1 = 441 px.
__w.Write(System.Web.HttpUtility.HtmlEncode(((120 / minutesPerPixel) 
                                    - 1)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        3580,
                        74,
                        true});
__w.Write("px\"><p>2<sup>00</sup></p></li>\r\n                        <li style=\"width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        3654,
                        28,
                        false});
// 4:00 label at the plain base width, e.g. 120 / 4 = 30 px at 4 minutes per pixel.
__w.Write(System.Web.HttpUtility.HtmlEncode((120 / minutesPerPixel)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        3682,
                        74,
                        true});
__w.Write("px\"><p>4<sup>00</sup></p></li>\r\n                        <li style=\"width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        3756,
                        28,
                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode((120 / minutesPerPixel)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        3784,
                        74,
                        true});
__w.Write("px\"><p>6<sup>00</sup></p></li>\r\n                        <li style=\"width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        3858,
                        32,
                        false});
// The 8:00 label is the narrowest correction, two pixels under the base: 60 - 2 = 58 px at 2
// minutes per pixel.
__w.Write(System.Web.HttpUtility.HtmlEncode(((120 / minutesPerPixel) 
                                    - 2)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        3890,
                        74,
                        true});
__w.Write("px\"><p>8<sup>00</sup></p></li>\r\n                        <li style=\"width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        3964,
                        28,
                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode((120 / minutesPerPixel)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        3992,
                        75,
                        true});
__w.Write("px\"><p>10<sup>00</sup></p></li>\r\n                        <li style=\"width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        4067,
                        32,
                        false});
// 12:00 label, one pixel under the base: 24 - 1 = 23 px at 5 minutes per pixel.
__w.Write(System.Web.HttpUtility.HtmlEncode(((120 / minutesPerPixel) 
                                    - 1)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        4099,
                        75,
                        true});
__w.Write("px\"><p>12<sup>00</sup></p></li>\r\n                        <li style=\"width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        4174,
                        28,
                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode((120 / minutesPerPixel)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        4202,
                        75,
                        true});
__w.Write("px\"><p>14<sup>00</sup></p></li>\r\n                        <li style=\"width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        4277,
                        32,
                        false});
// 16:00 label, also one pixel under the base: 119 px at 1 minute per pixel.
__w.Write(System.Web.HttpUtility.HtmlEncode(((120 / minutesPerPixel) 
                                    - 1)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        4309,
                        75,
                        true});
__w.Write("px\"><p>16<sup>00</sup></p></li>\r\n                        <li style=\"width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        4384,
                        32,
                        false});
// 18:00 label, the only one widened by a single pixel: 41 px at 3 minutes per pixel.
__w.Write(System.Web.HttpUtility.HtmlEncode(((120 / minutesPerPixel) 
                                    + 1)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        4416,
                        75,
                        true});
__w.Write("px\"><p>18<sup>00</sup></p></li>\r\n                        <li style=\"width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        4491,
                        28,
                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode((120 / minutesPerPixel)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        4519,
                        75,
                        true});
__w.Write("px\"><p>20<sup>00</sup></p></li>\r\n                        <li style=\"width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        4594,
                        32,
                        false});
// The 22:00 label gets the largest correction, +5: 24 + 5 = 29 px at 5 minutes per pixel.
__w.Write(System.Web.HttpUtility.HtmlEncode(((120 / minutesPerPixel) 
                                    + 5)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        4626,
                        216,
                        true});
// Closes the hour scale with an "Asset on" heading above the per-day on-time values. It also opens
// the calendarWeekLoadingData container that holds the month rows.
__w.Write("px\"><p>22<sup>00</sup></p></li>\r\n                        <li><p style=\"padding: 4px; margin-top: -4px;\">Asset on</p></li>\r\n                </ul>\r\n        \r\n                <div id=\"calendarWeekLoadingData\">\r\n        ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                        "/AssetUptime.aspx",
                        4842,
                        751,
                        false});
}
                // Counts consecutive grey segments. It is declared outside the row loop, so a grey
                // run at the end of one day continues into the next day's first segment. Once it
                // reaches 2, segment start and end times are written as "?".
                int loopCounter = 0;
                DateTime startbased;
                // startbased is the first day shown: day 1 of the requested month in the current
                // year, or this week's Monday moved back weeksback whole weeks. Only its Day is
                // used, for comparisons with DsDateList and with each row's date.
                if ((this.Request["action"] != "week")) {
                    startbased = new DateTime(DateTime.Now.Year, global::System.Int32.Parse(this.Request["month"]), 1, 0, 0, 0);
                }
                else {
                    // Adding a zero TimeSpan leaves the date unchanged. With weeksback 2 the
                    // Monday moves back 14 days. A missing weeksback counts as 0, while a
                    // non-numeric one makes Int32.Parse throw.
                    startbased = global::GARTATRO.General.StartOfWeek(DateTime.Now, DayOfWeek.Monday).Add(new System.TimeSpan(0, 0, 0, 0));
                    startbased = startbased.Subtract(new System.TimeSpan(((this.Request["weeksback"] != null) ? Int32.Parse(this.Request["weeksback"]) : 0) * 7, 0, 0, 0));
                }
                // When the first shown day differs from the first entry's day, end starts as "?".
                // Example: a week starting on the 10th with the first entry on the 12th keeps end
                // "?" on the rows for the 10th and 11th. The row for the 12th restores it.
                int day1 = startbased.Day;
                if ((day1 != DsDateList[0].Value.Day)) {
                    end = "?";
                }
                // Row count: seven in week mode, otherwise the first dimension of DsUptimeData. In
                // month mode that count must not exceed the days of the requested month, or
                // building the date for row i + 1 throws ArgumentOutOfRangeException.
                for (int i = 0; (i 
                            < ((this.Request["action"] == "week") ? 7 : DsUptimeData.GetLength(0))); i++) {
                    // Per-row state. kid becomes 1 once a matched entry is followed by an entry on
                    // another day, and stays 1 for the rest of the row. timeSameCounter counts the
                    // columns of the open segment. nonBreaks stays true until the row's first
                    // boundary after column 0.
                    int kid = 0;
                    int timeSameCounter = 1;
                    bool nonBreaks = true;
                    // filterYear is the number of years subtracted from the current year for month
                    // rows. TryParse leaves it 0 when Request["year"] is missing or not a whole
                    // number.
                    int filterYear = 0;
                    try {
                        Int32.TryParse(this.Request["year"], out filterYear);
                    }
                    catch {
                    }
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            5593,
                            31,
                            true});
__w.Write("             \r\n        <ul id=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            5624,
                            64,
                            false});
// Week rows use the id calendarGradientMap and month rows calendarWeekGradientMap; the summary
// lists after the loop reuse the same pair.
__w.Write(System.Web.HttpUtility.HtmlEncode((this.Request["action"] == "week") ? "calendarGradientMap" : "calendarWeekGradientMap"));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            5688,
                            16,
                            true});
__w.Write("\" style=\"width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            5704,
                            23,
                            false});
__w.Write(System.Web.HttpUtility.HtmlEncode(gradientMapWidth));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            5727,
                            12,
                            true});
__w.Write("px; height: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            5739,
                            24,
                            false});
// Row height comes from heightCalendarrows, which also sets the height of every segment image and
// hour line in the row.
__w.Write(System.Web.HttpUtility.HtmlEncode(heightCalendarrows));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            5763,
                            18,
                            true});
__w.Write("px\">\r\n            ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                            "/AssetUptime.aspx",
                            5781,
                            505,
                            false});
                    DateTime daysbased;
                    if ((this.Request["action"] != "week")) {
                        // Month rows are day i + 1 of the requested month, in the current year
                        // minus filterYear. With year=1 and month=3, row 0 is day 1 of month 3 of
                        // the previous year.
                        daysbased = new DateTime((DateTime.Now.Year - filterYear), global::System.Int32.Parse(this.Request["month"]), (i + 1), 0, 0, 0);
                    }
                    else {
                        // Week rows are Monday plus i days, moved back weeksback weeks exactly
                        // like startbased, so row 0 always has the same date as startbased.
                        daysbased = global::GARTATRO.General.StartOfWeek(DateTime.Now, DayOfWeek.Monday).Add(new System.TimeSpan(i, 0, 0, 0));
                        daysbased = daysbased.Subtract(new System.TimeSpan(((this.Request["weeksback"] != null) ? Int32.Parse(this.Request["weeksback"]) : 0) * 7, 0, 0, 0));
                    }
                    // Restores end to the first entry's time once the row's day is past the first
                    // shown day and not before the first entry's day. Only day-of-month numbers
                    // are compared. In a week starting on the 29th, rows for the 1st to the 4th
                    // have smaller Day values and never pass the first test.
                    if (((end == "?") 
                                && (daysbased.Day > startbased.Day))) {
                        if ((daysbased.Day >= DsDateList[0].Value.Day)) {
                            end = DsDateList[0].Value.ToString("HH:mm");
                        }
                    }
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                6286,
                                86,
                                true});
__w.Write("\r\n            <li>\r\n                <div>\r\n                    <p style=\"padding-top: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                6372,
                                35,
                                false});
// Pushes the weekday label down by a quarter of the row height minus 3, e.g. 40 / 4 - 3 = 7 px
// when heightCalendarrows is 40.
__w.Write(System.Web.HttpUtility.HtmlEncode(((heightCalendarrows / 4) 
                                            - 3)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                6407,
                                31,
                                true});
__w.Write("px; width: 20px; float: left;\">");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                6438,
                                25,
                                false});
// Abbreviated weekday name and two-digit day of this row, both taken from the current culture and
// HTML-encoded.
__w.Write(System.Web.HttpUtility.HtmlEncode(daysbased.ToString("ddd")));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                6463,
                                83,
                                true});
__w.Write(",</p> \r\n                    <p style=\"width: 10px; float: left; padding-top: 2px;\">");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                6546,
                                24,
                                false});
__w.Write(System.Web.HttpUtility.HtmlEncode(daysbased.ToString("dd")));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                6570,
                                27,
                                true});
__w.Write("</p> \r\n                    ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                6597,
                                39,
                                false});
                    // Week rows add their own month abbreviation and four-digit year, so each row
                    // of a week that crosses into a new month or year shows its own. Month rows
                    // rely on the heading written once above.
                    if ((this.Request["action"] == "week")) {
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    6636,
                                    63,
                                    true});
__w.Write("\r\n                        <p style=\"width: 15px; float: left;\">");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    6699,
                                    25,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode(daysbased.ToString("MMM")));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    6724,
                                    68,
                                    true});
__w.Write("</p> \r\n                        <p style=\"width: 15px; float: left;\">");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    6792,
                                    26,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode(daysbased.ToString("yyyy")));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    6818,
                                    26,
                                    true});
__w.Write("</p>\r\n                    ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    6844,
                                    7,
                                    false});
                    }
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                6851,
                                53,
                                true});
// Closes the day label; the row's segments follow as sibling li elements in the same list.
__w.Write("\r\n                </div>\r\n            </li>\r\n        ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                6904,
                                1618,
                                false});
                    // imageUrl names the colour of the open segment. It is set when a segment
                    // starts and read when that segment's image is written at the next boundary or
                    // at the row end, so each image uses the colour chosen at its segment's first
                    // column.
                    string imageUrl = "";
                    bool isWorkinghoursOnly = false;
                    // One iteration per pixel column, each column covering minutesPerPixel
                    // minutes, so a day has 1440 / minutesPerPixel columns (288 at 5 minutes per
                    // pixel). A column starts a new segment when it is column 0 or when its key is
                    // found in DsDateList. Other columns only widen the open segment.
                    for (int j = 0; (j < (1440 / minutesPerPixel)); j++) {
                        isWorkinghoursOnly = false;
                        // Linear search of DsDateList for a key made of the row index followed by
                        // the column index as invariant-culture digits. Row 2, column 15 gives
                        // "215". The first matching entry wins, and its successor supplies the end
                        // values.
                        for (int e = 0; (e < DsDateList.Count); e++) {
                            if ((DsDateList[e].Key == (i.ToString(global::System.Globalization.CultureInfo.InvariantCulture)
                                        + j.ToString(global::System.Globalization.CultureInfo.InvariantCulture)))) {
                                // A match marks a segment boundary, and the entry's time and day
                                // become the start values of the segment that begins here.
                                isWorkinghoursOnly = true;
                                startHour = DsDateList[e].Value.ToString("HH:mm");
                                startDay = DsDateList[e].Value.Day.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
                                // The last entry has no successor, so end and endDay become "?"
                                // for the segment that begins here.
                                if ((e == (DsDateList.Count - 1))) {
                                    end = "?";
                                    endDay = "?";
                                    break;
                                }
                                // Otherwise the next entry supplies the end time and day. When it
                                // is on the same day the search stops there. When it is on another
                                // day, kid is first set to 1, and this and every later segment of
                                // the row get data-otherday 1.
                                end = DsDateList[(e + 1)].Value.ToString("HH:mm");
                                endDay = DsDateList[(e + 1)].Value.Day.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
                                if ((DsDateList[e].Value.Day 
                                            == DsDateList[(e + 1)].Value.Day)) {
                                    break;
                                }
                                kid = 1;
                                break;
                            }
                        }
                        // An unmatched column on a row whose day is past the last entry's day
                        // clears end, so segments after the last recorded day show no end time.
                        // The cleared value also drives the end-of-row test below.
                        if (((isWorkinghoursOnly == false) 
                                    && (daysbased.Day > DsDateList[(DsDateList.Count - 1)].Value.Day))) {
                            end = "?";
                        }
                        // Boundary handling. At any boundary after column 0, the open segment is
                        // first closed with an image as wide as its column count, then the new
                        // segment's li is opened. Column 0 has nothing to close, so it only opens
                        // the row's first li.
                        if (((isWorkinghoursOnly == true) 
                                    || (j == 0))) {
                            if ((j != 0)) {
                                // nonBreaks turns false at the row's first inner boundary. Until
                                // then data-date1 is written as "?", so the first segment of every
                                // row shows no start time in this branch.
                                nonBreaks = false;
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        8522,
                                        61,
                                        true});
// The closing image goes straight after the open segment's li start tag and is followed by its end
// tag, so each segment li written this way holds exactly one image.
__w.Write(" \r\n                        <img class=\"calendarColor\" width=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        8583,
                                        18,
                                        false});
// Width in pixels equals the columns counted in the closed segment. Boundaries at columns 0 and
// 300 give the first segment a 300 px image.
__w.Write(System.Web.HttpUtility.HtmlEncode(timeSameCounter));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        8601,
                                        10,
                                        true});
__w.Write("\" height=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        8611,
                                        24,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(heightCalendarrows));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        8635,
                                        28,
                                        true});
__w.Write("\" style=\"float: left;\" src=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        8663,
                                        25,
                                        false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        8688,
                                        7,
                                        true});
__w.Write("images/");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        8695,
                                        10,
                                        false});
// imageUrl still names the colour of the segment being closed here; the new segment's colour is
// only chosen after this write.
__w.Write(System.Web.HttpUtility.HtmlEncode(imageUrl));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        8705,
                                        31,
                                        true});
__w.Write("\"/></li> \r\n                    ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        8736,
                                        1615,
                                        false});
                            }
                            // The new segment starts with a count of one, its first column.
                            timeSameCounter = 1;
                            // When the first list entry, written with invariant culture, equals
                            // the start of the current week written the same way, every segment is
                            // grey and advances loopCounter, whatever DsUptimeData holds. The
                            // comparison covers the whole date-time text, so the time of day must
                            // match as well.
                            string day1string = DsDateList[0].Value.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
                            if ((day1string == global::GARTATRO.General.StartOfWeek(DateTime.Now, DayOfWeek.Monday).ToString(global::System.Globalization.CultureInfo.InvariantCulture))) {
                                imageUrl = "grey_gradient.png";
                                loopCounter++;
                            }
                            else {
                                // Colour of the new segment from the uptime code at this row and
                                // column: 1 and 4 green, 2 blue, 3 pink, 5 red, anything else
                                // (including -1) grey. Coloured segments reset loopCounter to 0
                                // and grey ones raise it. In a run of grey segments, the second is
                                // the first to hide its times.
                                switch (DsUptimeData[i, j]) {
                                    case 1:
                                        imageUrl = "green_gradient.png";
                                        loopCounter = 0;
                                        break;
                                    case 2:
                                        imageUrl = "blue_gradient.png";
                                        loopCounter = 0;
                                        break;
                                    case 3:
                                        imageUrl = "pink_gradient.png";
                                        loopCounter = 0;
                                        break;
                                    case 4:
                                        imageUrl = "green_gradient.png";
                                        loopCounter = 0;
                                        break;
                                    case 5:
                                        imageUrl = "red_gradient.png";
                                        loopCounter = 0;
                                        break;
                                    default:
                                        imageUrl = "grey_gradient.png";
                                        loopCounter++;
                                        break;
                                }
                            }
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    10351,
                                    37,
                                    true});
// Opens the segment's li with its attributes. It stays open until its image and end tag are
// written at the next boundary or at the end of the row.
__w.Write("\r\n                    <li data-stat=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    10388,
                                    25,
                                    false});
// data-stat carries the raw uptime code of the segment's first column.
__w.Write(System.Web.HttpUtility.HtmlEncode(DsUptimeData[i, j]));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    10413,
                                    14,
                                    true});
__w.Write("\" data-date1=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    10427,
                                    53,
                                    false});
// data-date1 shows startHour only when loopCounter is 0 or 1 and the row has already had an inner
// boundary; otherwise it is "?". Right after a green segment loopCounter is 0, so the next matched
// segment shows its start hour.
__w.Write(System.Web.HttpUtility.HtmlEncode(((loopCounter < 2) 
                                            && (nonBreaks == false)) ? startHour : "?"));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    10480,
                                    14,
                                    true});
__w.Write("\" data-date2=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    10494,
                                    35,
                                    false});
// data-date2 depends only on loopCounter, not on nonBreaks, so the first segment of a row can show
// an end time while its start is "?".
__w.Write(System.Web.HttpUtility.HtmlEncode((loopCounter < 2) ? end : "?"));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    10529,
                                    13,
                                    true});
__w.Write("\" data-day1=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    10542,
                                    15,
                                    false});
// data-day1 and data-day2 are day-of-month numbers from the last matched entry and its successor,
// or "?" before any match and after the last entry.
__w.Write(System.Web.HttpUtility.HtmlEncode(startDay));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    10557,
                                    13,
                                    true});
__w.Write("\" data-day2=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    10570,
                                    14,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode(endDay));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    10584,
                                    17,
                                    true});
__w.Write("\" data-otherday=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    10601,
                                    15,
                                    false});
// data-otherday is the row's kid flag as it stands when the segment opens.
__w.Write(System.Web.HttpUtility.HtmlEncode(kid));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    10616,
                                    46,
                                    true});
__w.Write("\">                          \r\n                ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    10662,
                                    459,
                                    false});
                        }
                        else {
                            // Columns that start no segment only widen the open one.
                            timeSameCounter = (timeSameCounter + 1);
                        }
                        // The last column closes the open segment. The normal close writes one
                        // image of width timeSameCounter. The special case below applies while end
                        // is still "?".
                        if ((j == ((1440 / minutesPerPixel) 
                                    - 1))) {
                            if ((end == "?")) {
                                // The special case is limited to the current period: week mode
                                // with weeksback missing or 0, or month mode with month missing or
                                // equal to the current month. In any other period an unknown end
                                // is closed the normal way.
                                if ((((this.Request["action"] == "week") 
                                            && ((this.Request["weeksback"] == null) || System.Int32.Parse(this.Request["weeksback"]).Equals(0)))
                                            || ((this.Request["action"] != "week") 
                                            && ((this.Request["month"] == null) || System.Int32.Parse(this.Request["month"]).Equals(DateTime.Now.Month))))) {
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11121,
                                        71,
                                        true});
// Closes the open segment with a 1 px image, then writes an extra li holding an image of
// timeSameCounter - 1 px, so the row keeps its total width. If the last column was itself a
// boundary, timeSameCounter is 1 and the extra image is 0 px wide.
__w.Write("\r\n                        <img class=\"calendarColor\" width=\"1\" height=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11192,
                                        24,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(heightCalendarrows));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11216,
                                        28,
                                        true});
__w.Write("\" style=\"float: left;\" src=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11244,
                                        25,
                                        false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11269,
                                        7,
                                        true});
__w.Write("images/");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11276,
                                        10,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(imageUrl));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11286,
                                        49,
                                        true});
__w.Write("\"/></li>\r\n                        <li data-stat=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11335,
                                        25,
                                        false});
// The extra li's data-stat is the code of the row's last column, not the code of a segment's first
// column as in the regular li.
__w.Write(System.Web.HttpUtility.HtmlEncode(DsUptimeData[i, j]));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11360,
                                        14,
                                        true});
__w.Write("\" data-date1=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11374,
                                        36,
                                        false});
// Unlike the regular segment, this start time ignores nonBreaks and depends only on loopCounter.
__w.Write(System.Web.HttpUtility.HtmlEncode((loopCounter < 2) ? startHour : "?"));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11410,
                                        60,
                                        true});
// The extra li always has no end time, zeroed day fields and the row's current kid flag.
__w.Write("\" data-date2=\"?\" data-day1=\"0\" data-day2=\"0\" data-otherday=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11470,
                                        15,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(kid));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11485,
                                        66,
                                        true});
__w.Write("\">\r\n                            <img class=\"calendarColor\" width=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11551,
                                        22,
                                        false});
// This width plus the 1 px sliver above equals the segment's column count, e.g. 1 + 39 for a
// 40-column segment.
__w.Write(System.Web.HttpUtility.HtmlEncode((timeSameCounter - 1)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11573,
                                        10,
                                        true});
__w.Write("\" height=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11583,
                                        24,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(heightCalendarrows));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11607,
                                        28,
                                        true});
__w.Write("\" style=\"float: left;\" src=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11635,
                                        25,
                                        false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11660,
                                        7,
                                        true});
__w.Write("images/");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11667,
                                        9,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(imageUrl));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11676,
                                        56,
                                        true});
__w.Write("\"/>\r\n                        </li>\r\n                    ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        11732,
                                        56,
                                        false});
                                    // This is the last column, so continue ends the column loop
                                    // and skips the normal close below.
                                    continue;
                                }
                            }
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    11788,
                                    60,
                                    true});
// Normal close: one image as wide as the segment's column count, in the segment's colour, followed
// by the li end tag.
__w.Write("\r\n                        <img class=\"calendarColor\" width=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    11848,
                                    18,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode(timeSameCounter));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    11866,
                                    10,
                                    true});
__w.Write("\" height=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    11876,
                                    24,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode(heightCalendarrows));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    11900,
                                    28,
                                    true});
__w.Write("\" style=\"float: left;\" src=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    11928,
                                    25,
                                    false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    11953,
                                    7,
                                    true});
__w.Write("images/");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    11960,
                                    10,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode(imageUrl));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    11970,
                                    8,
                                    true});
__w.Write("\"/></li>");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    11978,
                                    155,
                                    false});
                        }
                    }
                    // Draws a vertical grey line every hour. The step is 60 / minutesPerPixel
                    // columns, and k runs up to and including 1440 / minutesPerPixel, which gives
                    // 25 lines (hours 0 to 24) for each value from 1 to 5. At 2 minutes per pixel
                    // k is 0, 30, ..., 720.
                    for (int k = 0; (k 
                                < (1440 / minutesPerPixel + 1)); k = (k + (60 / minutesPerPixel))) {
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    12133,
                                    53,
                                    true});
__w.Write("\r\n            <li style = \"position: absolute; left: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    12186,
                                    30,
                                    false});
// Each line is absolutely positioned at its column index plus an offset of 100 px in week mode or
// 79 px in month mode. At 2 minutes per pixel the 12:00 line (k = 360) sits at 460 or 439 px.
__w.Write(System.Web.HttpUtility.HtmlEncode((k + ((this.Request["action"] == "week") ? 100 : 79))));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    12216,
                                    45,
                                    true});
__w.Write("px;\"  class=\"calendarBlackline\"><img height=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    12261,
                                    24,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode(heightCalendarrows));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    12285,
                                    17,
                                    true});
__w.Write("\" width=\"1\" src=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    12302,
                                    25,
                                    false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    12327,
                                    38,
                                    true});
// The line image is 1 px wide and as tall as the row.
__w.Write("images/grey_line.png\"/></li>\r\n        ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    12365,
                                    121,
                                    false});
                    }
                    // The day's on-time is added to the running total before it is shown;
                    // DsMinutesOn needs an entry for every rendered row.
                    minutesontotal = (minutesontotal + DsMinutesOn[i]);
                    // Whole hours from the minute count: 1440 to 1499 minutes are written as the
                    // fixed text 24:00, because a DateTime cannot hold hour 24.
                    if ((global::System.Math.Floor(((double)(DsMinutesOn[i]) 
                                        / 60)) 
                                == 24)) {
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    12486,
                                    62,
                                    true});
__w.Write("\r\n                <li class=\"assetOn\">24:00</li>\r\n            ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    12548,
                                    261,
                                    false});
                    }
                    else {
                        // The DateTime only serves to format hours and minutes as HH:mm: 605
                        // minutes gives hour 10 and minute 5, shown as 10:05. At 1500 minutes or
                        // more the hour exceeds 23 and the constructor throws
                        // ArgumentOutOfRangeException. Negative values throw the same way.
                        DateTime date = new DateTime(2000, 1, 1, ((int)(global::System.Math.Floor(((double)(DsMinutesOn[i]) 
                                        / 60)))), ((int)(global::System.Math.Round((double)(DsMinutesOn[i] % 60)))), 0);
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        12809,
                                        30,
                                        true});
__w.Write("\r\n        <li class=\"assetOn\">");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        12839,
                                        27,
                                        false});
// The "HH:mm" pattern has no culture-dependent names, so only the numbers from the helper DateTime
// appear.
__w.Write(System.Web.HttpUtility.HtmlEncode(date.ToString("HH:mm")));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        12866,
                                        15,
                                        true});
__w.Write("</li>\r\n        ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        12881,
                                        7,
                                        false});
                    }
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    12888,
                                    21,
                                    true});
__w.Write("\r\n        </ul>\r\n    ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    12909,
                                    51,
                                    false});
                }
                // Week summary: three lists for the week total, the average over seven days and
                // the average over weekdays, each with its value label placed at
                // calendarWeekWidth.
                if ((this.Request["action"] == "week")) {
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                12960,
                                70,
                                true});
__w.Write("                 \r\n        <ul id=\"calendarGradientMap\" style=\"width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                13030,
                                23,
                                false});
__w.Write(System.Web.HttpUtility.HtmlEncode(gradientMapWidth));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                13053,
                                115,
                                true});
__w.Write("px; position: relative;\">\r\n            <li><div style=\"padding-left: 10px;\">Asset on total</div></li>\r\n            ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                13168,
                                233,
                                false});
                    // Splits the total into days, hours and minutes with integer steps;
                    // hoursontotal holds whole days. With 3725 minutes, 3725 / 60 = 62 and 62 / 24
                    // = 2 days, leaving 3725 - 2880 = 845 minutes. That is 14 h and 5 m, written
                    // as 2d 14h 5m.
                    int hoursontotal = ((int)(global::System.Math.Floor(((double)(((minutesontotal / 60)) 
                                        / 24)))));
                    int minutesontotalHours = ((int)(global::System.Math.Floor(((double)((minutesontotal 
                                            - ((hoursontotal * 60) 
                                            * 24)) 
                                        / 60)))));
                    int minutesontotalMinutes = ((int)(global::System.Math.Floor(((double)((minutesontotal 
                                            - ((hoursontotal * 60) 
                                            * 24)) 
                                        - minutesontotalHours * 60)))));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    13401,
                                    51,
                                    true});
__w.Write("\r\n            <li style=\"position: absolute; left: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    13452,
                                    18,
                                    false});
// Every summary value label uses calendarWeekWidth as its left position, so an unsupported
// minutesPerPixel places them at 0.
__w.Write(System.Web.HttpUtility.HtmlEncode(calendarWeekWidth));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    13470,
                                    9,
                                    true});
__w.Write("px; top: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    13479,
                                    28,
                                    false});
// Value labels sit a tenth of the row height from the top, e.g. 4 px when heightCalendarrows is
// 40.
__w.Write(System.Web.HttpUtility.HtmlEncode((heightCalendarrows / 10)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    13507,
                                    21,
                                    true});
__w.Write("px; font-size: 9px;\">");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    13528,
                                    11,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode(hoursontotal));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    13539,
                                    2,
                                    true});
__w.Write("d ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    13541,
                                    12,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode(minutesontotalHours));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    13553,
                                    2,
                                    true});
__w.Write("h ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    13555,
                                    14,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode(minutesontotalMinutes));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    13569,
                                    74,
                                    true});
// Ends the total list and starts the seven-day average list, which has no top border.
__w.Write("m</li>\r\n        </ul>\r\n        <ul id=\"calendarGradientMap\" style=\"width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                13643,
                                23,
                                false});
__w.Write(System.Web.HttpUtility.HtmlEncode(gradientMapWidth));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                13666,
                                218,
                                true});
__w.Write("px; position: relative; border-top: none; *margin-top: -8px;\">\r\n            <li><div style=\"padding-left: 10px; *padding-top: 7px; padding-bottom: 2px; width: 120px;\">Daily average on this week</div></li>\r\n            ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                13884,
                                139,
                                false});
                    // The daily average always divides by seven, with integer division. 3725 / 7 =
                    // 532 minutes, which is 8 hours and 52 minutes.
                    minutesontotalHours = ((int)(global::System.Math.Floor(((double)(((minutesontotal / 7)) 
                                            / 60)))));
                    minutesontotalMinutes = ((int)(global::System.Math.Floor(((double)(((minutesontotal 
                                                / 7)) 
                                            - minutesontotalHours * 60)))));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    14023,
                                    51,
                                    true});
__w.Write("\r\n            <li style=\"position: absolute; left: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    14074,
                                    18,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode(calendarWeekWidth));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    14092,
                                    9,
                                    true});
__w.Write("px; top: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    14101,
                                    28,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode((heightCalendarrows / 10)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    14129,
                                    25,
                                    true});
__w.Write("px; font-size: 9px; *top:");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    14154,
                                    27,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode((heightCalendarrows / 3)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    14181,
                                    5,
                                    true});
__w.Write("px;\">");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    14186,
                                    118,
                                    false});
// Hours and minutes are zero-padded to two digits by hand using invariant culture, so 8 and 52
// become 08:52. Values of 10 or more are written unchanged.
__w.Write(System.Web.HttpUtility.HtmlEncode(minutesontotalHours < 10 ? ("0" 
                                                + minutesontotalHours.ToString(global::System.Globalization.CultureInfo.InvariantCulture)) : minutesontotalHours.ToString(global::System.Globalization.CultureInfo.InvariantCulture)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    14304,
                                    1,
                                    true});
__w.Write(":");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    14305,
                                    124,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode(minutesontotalMinutes < 10 ? ("0" 
                                                + minutesontotalMinutes.ToString(global::System.Globalization.CultureInfo.InvariantCulture)) : minutesontotalMinutes.ToString(global::System.Globalization.CultureInfo.InvariantCulture)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    14429,
                                    92,
                                    true});
// Third list, marked last-child, holds the weekday average.
__w.Write("</li>\r\n        </ul>\r\n        <ul id=\"calendarGradientMap\" class=\"last-child\" style=\"width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                14521,
                                23,
                                false});
__w.Write(System.Web.HttpUtility.HtmlEncode(gradientMapWidth));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                14544,
                                227,
                                true});
__w.Write("px; position: relative; border-top: none; *margin-top: -8px;\">\r\n            <li><div style=\"padding-left: 10px; *padding-top: 7px; padding-bottom: 2px; width: 170px;\">Daily average weekdays on this week</div></li>\r\n            ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                14771,
                                165,
                                false});
                    // The weekday average divides the inherited weekdaysontotal by the inherited
                    // weekdays; the month branch below uses the same pair.
                    minutesontotalHours = ((int)(global::System.Math.Floor(((double)(((weekdaysontotal 
                                                / weekdays)) 
                                            / 60)))));
                    minutesontotalMinutes = ((int)(global::System.Math.Floor(((double)(((weekdaysontotal 
                                                / weekdays)) 
                                            - minutesontotalHours * 60)))));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    14936,
                                    27,
                                    true});
__w.Write("\r\n            <li data-wd=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    14963,
                                    15,
                                    false});
// data-wd exposes the weekdays divisor on the label.
__w.Write(System.Web.HttpUtility.HtmlEncode(weekdays));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    14978,
                                    35,
                                    true});
__w.Write("\" style=\"position: absolute; left: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    15013,
                                    18,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode(calendarWeekWidth));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    15031,
                                    9,
                                    true});
__w.Write("px; top: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    15040,
                                    28,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode((heightCalendarrows / 10)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    15068,
                                    25,
                                    true});
__w.Write("px; font-size: 9px; *top:");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    15093,
                                    27,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode((heightCalendarrows / 3)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    15120,
                                    5,
                                    true});
__w.Write("px;\">");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    15125,
                                    118,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode(minutesontotalHours < 10 ? ("0" 
                                                + minutesontotalHours.ToString(global::System.Globalization.CultureInfo.InvariantCulture)) : minutesontotalHours.ToString(global::System.Globalization.CultureInfo.InvariantCulture)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    15243,
                                    1,
                                    true});
__w.Write(":");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    15244,
                                    124,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode(minutesontotalMinutes < 10 ? ("0" 
                                                + minutesontotalMinutes.ToString(global::System.Globalization.CultureInfo.InvariantCulture)) : minutesontotalMinutes.ToString(global::System.Globalization.CultureInfo.InvariantCulture)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    15368,
                                    30,
                                    true});
__w.Write("</li>\r\n        </ul>\r\n        ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    15398,
                                    32,
                                    false});
                }
                else {
// The month summary mirrors the week summary with calendarWeekGradientMap lists. Its daily average
// divides by the number of rows, DsUptimeData.GetLength(0), instead of seven.
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    15430,
                                    89,
                                    true});
__w.Write("\r\n                    <ul id=\"calendarWeekGradientMap\" style=\"position: relative; width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    15519,
                                    23,
                                    false});
__w.Write(System.Web.HttpUtility.HtmlEncode(gradientMapWidth));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    15542,
                                    158,
                                    true});
__w.Write("px; padding-top: 2px; padding-bottom: 2px;\">\r\n                        <li><div style=\"padding-left: 10px;\">Asset on total</div></li>\r\n                        ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    15700,
                                    276,
                                    false});
                        // Same day, hour and minute split as in the week summary. The variables
                        // are declared again because the week branch's locals are scoped to that
                        // branch.
                        int hoursontotal = ((int)(global::System.Math.Floor(((double)(((minutesontotal / 60)) 
                                            / 24)))));
                        int minutesontotalHours = ((int)(global::System.Math.Floor(((double)((minutesontotal 
                                                - ((hoursontotal * 60) 
                                                * 24)) 
                                            / 60)))));
                        int minutesontotalMinutes = ((int)(global::System.Math.Floor(((double)((minutesontotal 
                                                - ((hoursontotal * 60) 
                                                * 24)) 
                                            - minutesontotalHours * 60)))));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        15976,
                                        63,
                                        true});
__w.Write("\r\n                        <li style=\"position: absolute; left: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16039,
                                        18,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(calendarWeekWidth));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16057,
                                        9,
                                        true});
__w.Write("px; top: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16066,
                                        30,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode((heightCalendarrows / 10)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16096,
                                        21,
                                        true});
__w.Write("px; font-size: 9px;\">");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16117,
                                        11,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(hoursontotal));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16128,
                                        2,
                                        true});
__w.Write("d ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16130,
                                        12,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(minutesontotalHours));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16142,
                                        2,
                                        true});
__w.Write("h ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16144,
                                        14,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(minutesontotalMinutes));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16158,
                                        140,
                                        true});
__w.Write("m</li>\r\n                    </ul>\r\n                    <ul id=\"calendarWeekGradientMap\" style=\"position: relative; border-top: none; width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16298,
                                        23,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(gradientMapWidth));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16321,
                                        185,
                                        true});
__w.Write("px; padding-top: 2px; padding-bottom: 2px;\">\r\n                        <li><div style=\"padding-left: 10px; width: 120px;\">Daily average on this month</div></li>\r\n                        ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16506,
                                        201,
                                        false});
                        // Average over the rendered day count: 13950 minutes over 31 rows gives
                        // 13950 / 31 = 450, shown as 07:30.
                        minutesontotalHours = ((int)(global::System.Math.Floor(((double)(((minutesontotal 
                                                / DsUptimeData.GetLength(0))) 
                                            / 60)))));
                        minutesontotalMinutes = ((int)(global::System.Math.Floor(((double)(((minutesontotal 
                                                / DsUptimeData.GetLength(0))) 
                                            - minutesontotalHours * 60)))));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16707,
                                        63,
                                        true});
__w.Write("\r\n                        <li style=\"position: absolute; left: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16770,
                                        18,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(calendarWeekWidth));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16788,
                                        9,
                                        true});
__w.Write("px; top: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16797,
                                        30,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode((heightCalendarrows / 10)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16827,
                                        21,
                                        true});
__w.Write("px; font-size: 9px;\">");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16848,
                                        118,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(minutesontotalHours < 10 ? ("0" 
                                                + minutesontotalHours.ToString(global::System.Globalization.CultureInfo.InvariantCulture)) : minutesontotalHours.ToString(global::System.Globalization.CultureInfo.InvariantCulture)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16966,
                                        1,
                                        true});
__w.Write(":");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        16967,
                                        124,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(minutesontotalMinutes < 10 ? ("0" 
                                                + minutesontotalMinutes.ToString(global::System.Globalization.CultureInfo.InvariantCulture)) : minutesontotalMinutes.ToString(global::System.Globalization.CultureInfo.InvariantCulture)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        17091,
                                        158,
                                        true});
__w.Write("</li>\r\n                    </ul>\r\n                    <ul id=\"calendarWeekGradientMap\" class=\"last-child\" style=\"position: relative; border-top: none; width: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        17249,
                                        23,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(gradientMapWidth));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        17272,
                                        194,
                                        true});
__w.Write("px; padding-top: 2px; padding-bottom: 2px;\">\r\n                        <li><div style=\"padding-left: 10px; width: 170px;\">Daily average weekdays on this month</div></li>\r\n                        ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        17466,
                                        181,
                                        false});
                        // The month's weekday average uses the same inherited weekdaysontotal and
                        // weekdays as the week summary.
                        minutesontotalHours = ((int)(global::System.Math.Floor(((double)(((weekdaysontotal 
                                                / weekdays)) 
                                            / 60)))));
                        minutesontotalMinutes = ((int)(global::System.Math.Floor(((double)(((weekdaysontotal 
                                                / weekdays)) 
                                            - minutesontotalHours * 60)))));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        17647,
                                        63,
                                        true});
__w.Write("\r\n                        <li style=\"position: absolute; left: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        17710,
                                        18,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(calendarWeekWidth));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        17728,
                                        9,
                                        true});
__w.Write("px; top: ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        17737,
                                        30,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode((heightCalendarrows / 10)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        17767,
                                        21,
                                        true});
__w.Write("px; font-size: 9px;\">");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        17788,
                                        118,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(minutesontotalHours < 10 ? ("0" 
                                                + minutesontotalHours.ToString(global::System.Globalization.CultureInfo.InvariantCulture)) : minutesontotalHours.ToString(global::System.Globalization.CultureInfo.InvariantCulture)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        17906,
                                        1,
                                        true});
__w.Write(":");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        17907,
                                        124,
                                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(minutesontotalMinutes < 10 ? ("0" 
                                                + minutesontotalMinutes.ToString(global::System.Globalization.CultureInfo.InvariantCulture)) : minutesontotalMinutes.ToString(global::System.Globalization.CultureInfo.InvariantCulture)));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        18031,
                                        42,
                                        true});
__w.Write("</li>\r\n                    </ul>\r\n        ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                        "/AssetUptime.aspx",
                                        18073,
                                        54,
                                        false});
                }
                // Closes the calendarWeekLoadingData and uptimeWeekData containers that only month
                // mode opened.
                if ((this.Request["action"] != "week")) {
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    18127,
                                    50,
                                    true});
__w.Write("\r\n            </div>\r\n            </div>\r\n        ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                    "/AssetUptime.aspx",
                                    18177,
                                    62,
                                    false});
                }
            }

            else {
                // With no DsDateList entries only a short text is written, chosen by mode; no
                // rows, hour lines or totals follow.
                if ((this.Request["action"] == "week")) {
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                18239,
                                38,
                                true});
// Week-mode text; month mode writes its own text in the else branch.
__w.Write("No data to display for this week yet. ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                18277,
                                38,
                                false});
                }
                else {
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                18315,
                                65,
                                true});
__w.Write("\r\n             No data to display for this month yet.  \r\n        ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] {
__w,                                "/AssetUptime.aspx",
                                18380,
                                20,
                                false});
                }
            }
__PageInspector_EndRenderTracing(new object[] { __w});
}
        
        /// <summary>
        /// Looks up a public method on the tracing helper type by name. Type.GetType is called with
        /// throwOnError false, so a type or assembly that cannot be loaded yields null. The method
        /// then returns null as well, which leaves tracing inactive. It runs once for each of the
        /// two static fields.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            global::System.Type helperClass = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // Only a resolved type is searched. GetMethod also returns null when no public method
            // has the name, which disables that helper too.
            if ((null != helperClass)) {
                return helperClass.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the helper as a static method (null target) with the argument array unchanged,
        /// and does nothing when the helper was not found.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((null != __PageInspector_BeginRenderTracingMethod)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Same pattern as the Begin wrapper, using the End helper.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((null != __PageInspector_EndRenderTracingMethod)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Runs page setup in a fixed order: base initialisation, string resource pointer, control
        /// tree (encoding, view state, culture, render delegate), file dependencies, then request
        /// validation. Request.ValidateInput turns on validation of the request's input
        /// collections, which the render method reads through Request[...].
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.assetuptime_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.assetuptime_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns the same fixed value for every instance of this page type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1221787058;
        }
        
        /// <summary>
        /// Passes the request straight to the Page implementation, which runs the page life cycle
        /// that ends in the render delegate set in __BuildControlTree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
