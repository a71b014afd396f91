/*
 * Renders a dashboard widget page that shows a jqPlot time chart, along with a hidden edit panel
 * for the chart's settings. FrameworkInitialize builds the control tree in code. BuildControlTree
 * hooks RenderPage onto the page and RenderWidgetForm onto the form, and these two delegates write
 * the markup. RenderPage writes cache headers, a script block and the opening widget container,
 * then the form, then either the chart host div or an error message. The chart script is assembled
 * from values the class reads but does not declare, such as Data, Error, timeRange and
 * TabControlID; TabControlID is appended to every element id and script variable name.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using GARTATRO.Widgets;

public class Widgets_TimeChart : TimeChart
{
    /// <summary>
    /// These controls are created in BuildControlTree rather than declared in markup, so each field
    /// is null until FrameworkInitialize has run.
    /// </summary>
    protected RadioButtonList charttype;
    protected DropDownList report;
    protected CheckBox chkAverages;
    protected CheckBox chkTotals;
    protected CheckBox chkShowlegend;
    protected DropDownList drplegendposition;
    protected TextBox txtheight;
    protected Button save;
    protected HtmlForm WidgetForm;

    /// <summary>
    /// Base initialization runs first and the control tree is built next, so the fields exist
    /// before any later page stage reads them. ValidateInput comes last and turns on request
    /// validation for the Form, QueryString and Cookies collections; the check happens when those
    /// collections are first read.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        BuildControlTree();
        Request.ValidateInput();
    }

    /// <summary>
    /// Sets page-level options, creates each input control, nests all of them in one HtmlForm and
    /// registers the two render delegates. The IDs assigned here are the ones rendered and posted
    /// back.
    /// </summary>
    private void BuildControlTree()
    {
        ResponseEncoding = "utf-8";
        // With view state off, control values are not carried in the hidden view state field
        // between posts, so they must come from posted data or be set again on each request.
        EnableViewState = false;
        EnableEventValidation = false;
        InitializeCulture();

        charttype = new RadioButtonList();
        // Skins from the page theme are applied before the properties below, so every value set
        // afterwards wins over the skin's value.
        charttype.ApplyStyleSheetSkin(this);
        charttype.ID = "charttype";
        charttype.RepeatDirection = RepeatDirection.Horizontal;
        charttype.Width = Unit.Pixel(250);
        // Horizontal direction with two columns lays the items out two per row; four chart types,
        // for example, would give two rows of two.
        charttype.RepeatColumns = 2;

        report = new DropDownList();
        report.ApplyStyleSheetSkin(this);
        report.ID = "report";
        report.Attributes["style"] = "width: 260px";

        chkAverages = new CheckBox();
        chkAverages.ApplyStyleSheetSkin(this);
        chkAverages.ID = "chkAverages";
        chkAverages.CssClass = "chkOption";
        // Both option checkboxes share the class chkOption and the name attribute option, which
        // the legend checkbox does not have.
        chkAverages.Attributes["name"] = "option";

        chkTotals = new CheckBox();
        chkTotals.ApplyStyleSheetSkin(this);
        chkTotals.ID = "chkTotals";
        chkTotals.CssClass = "chkOption";
        chkTotals.Attributes["name"] = "option";

        chkShowlegend = new CheckBox();
        chkShowlegend.ApplyStyleSheetSkin(this);
        chkShowlegend.ID = "chkShowlegend";

        drplegendposition = new DropDownList();
        drplegendposition.ApplyStyleSheetSkin(this);
        drplegendposition.ID = "drplegendposition";
        drplegendposition.Attributes["style"] = "width:165px";

        txtheight = new TextBox();
        txtheight.ApplyStyleSheetSkin(this);
        txtheight.Width = Unit.Percentage(100);
        txtheight.ID = "txtheight";
        txtheight.Attributes["style"] = "width:40px;";

        save = new Button();
        save.ApplyStyleSheetSkin(this);
        save.CssClass = "widgetssavebutton";
        save.ID = "save";

        // Target sends the form's submission to a window or frame named frmwidget rather than the
        // current page, and the same name is used as the form's class.
        WidgetForm = new HtmlForm();
        WidgetForm.Attributes["class"] = "frmwidget";
        WidgetForm.ID = "WidgetForm";
        WidgetForm.Target = "frmwidget";
        // Adding the controls to the form puts them in the page's control tree, which gives them
        // their client IDs and posted data. Their place in the output is decided by
        // RenderWidgetForm, not by this order of adds.
        WidgetForm.Controls.Add(charttype);
        WidgetForm.Controls.Add(report);
        WidgetForm.Controls.Add(chkAverages);
        WidgetForm.Controls.Add(chkTotals);
        WidgetForm.Controls.Add(chkShowlegend);
        WidgetForm.Controls.Add(drplegendposition);
        WidgetForm.Controls.Add(txtheight);
        WidgetForm.Controls.Add(save);
        // The delegate replaces the form's default child rendering. RenderWidgetForm must
        // therefore call RenderControl for each child, and any child it skips is missing from the
        // output.
        WidgetForm.SetRenderMethodDelegate(RenderWidgetForm);

        Controls.Add(WidgetForm);
        // RenderPage likewise takes over rendering of the page's children, which here is only the
        // form added above; it renders that form itself between its script and chart markup.
        SetRenderMethodDelegate(RenderPage);
    }

    /// <summary>
    /// Writes the edit panel as a two-column table, interleaving literal HTML with each child
    /// control's RenderControl output. The panel starts hidden with display:none, and every label
    /// text passes through Tr.Do and is HTML-encoded before it is written.
    /// </summary>
    private void RenderWidgetForm(HtmlTextWriter w, Control container)
    {
        w.Write(@"
    <div class=""editpanel"" style=""display: none"">
      <table width=""100%"">
        <tr>
          <td width=""68"">" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Chart")) + @":</td>
          <td>
              ");
        charttype.RenderControl(w);
        w.Write(@"
            </td>
        </tr>
        <tr>
          <td>" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Report")) + @":</td>
          <td>");
        report.RenderControl(w);
        w.Write(@"</td>
        </tr>
        <tr><td></td><td>");
        chkAverages.RenderControl(w);
        w.Write(@"</td></tr>
        <tr><td></td><td>");
        chkTotals.RenderControl(w);
        w.Write(@"</td></tr>
        <tr>
            <td></td>
          <td>");
        // The legend checkbox and the legend position list share one cell, while the averages and
        // totals checkboxes each get a row of their own.
        chkShowlegend.RenderControl(w);
        w.Write(@"
          ");
        drplegendposition.RenderControl(w);
        // The time-range inputs are plain HTML, not server controls. Two radios named rangeType
        // choose between the standardTimeRange select and the startdate/enddate pair. Their ids
        // carry TabControlID, so RenderPage's script reaches only this widget's inputs. The option
        // values 1 to 11 are what RenderPage compares with (int)timeRange when preselecting.
        w.Write(@"
          </td>
        </tr>
        <tr><td style=""white-space: nowrap"">" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Time Range")) + @":</td></tr>
        <tr>
            <td></td>
            <td colspan=""2"">
                <input type=""radio"" name=""rangeType"" id=""standardRange" + TabControlID + @""" value=""standard"" style=""margin-left: 0px""/>
                <select style=""width: 237px; margin-left: -1px;"" id=""standardRangeSelect" + TabControlID + @""" name=""standardTimeRange"">
                    <option value=""1"">" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Last 24 Hours")) + @"</option>
                    <option value=""2"">" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Today")) + @"</option>
                    <option value=""3"">" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Yesterday")) + @"</option>
                    <option value=""4"">" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("This Week")) + @"</option>
                    <option value=""5"">" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Last 7 Days")) + @"</option>
                    <option value=""6"">" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("This Month")) + @"</option>
                    <option value=""7"">" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Last 30 Days")) + @"</option>
                    <option value=""8"">" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("This Year")) + @"</option>
                    <option value=""9"">" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Last 12 Months")) + @"</option>
                    <option value=""10"">" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Previous Year")) + @"</option>
                    <option value=""11"">" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Last 5 years")) + @"</option>
                </select>
            </td>
        </tr>
        <tr>
            <td></td>
            <td colspan=""2"">
                <input type=""radio"" name=""rangeType"" id=""customRange" + TabControlID + @""" value=""custom"" style=""margin-left: 0px""/>
                <input class=""txtstartdate"" id=""startdate" + TabControlID + @""" style=""width:112px"" name=""startdate""/>-<input class=""txtenddate"" id=""enddate" + TabControlID + @""" style=""width:112px""  name=""enddate""/>
            </td>
        </tr>
        <tr>
          <td>" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Height")) + @":</td>
          <td>");
        txtheight.RenderControl(w);
        w.Write("&nbsp;(" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("auto/px")) + @")</td>
        </tr>
        <tr><td></td><td>");
        save.RenderControl(w);
        w.Write(@"</td></tr>
      </table>
      </div>
      ");
    }

    /// <summary>
    /// Writes the whole widget in order: cache headers, one string of script plus the opening
    /// container, the form through WidgetForm.RenderControl, then the chart div or error span and
    /// the closing tag. The chart div is written after the script, so the code that draws into it
    /// runs inside $(document).ready.
    /// </summary>
    private void RenderPage(HtmlTextWriter w, Control container)
    {
        // These three headers tell browsers and proxies not to reuse a stored copy, so each load
        // reflects the current settings and data; Expires of -1 marks the response as already
        // expired.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        // The first ready handler sets the widget title, attaches date pickers to the start and
        // end boxes using the user's date format and first weekday, and rewires the labels.
        // maxDate 0 stops both pickers at today. Each onSelect narrows the other picker: start
        // sets the end's minDate and end sets the start's maxDate, so a picked range cannot be
        // inverted. Labels lose their for attribute and instead pass a click and focus to the
        // element just before them.
        string jsCode = @"
<script type=""text/javascript"" src=""" + GARTATRO.General.PathPrefix() + @"js/jquery.ui.datepicker-variable.js.aspx?" + System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)) + @"""></script>
<script type=""text/javascript"" src=""" + GARTATRO.General.PathPrefix() + @"js/excanvas.min.js?" + GARTATRO.General.GetWebversion(false) + @"""></script>
<script type=""text/javascript"" src=""" + GARTATRO.General.PathPrefix() + @"js/dropdown.js?" + GARTATRO.General.GetWebversion(false) + @"""></script>
<script type=""text/javascript"" src=""" + GARTATRO.General.PathPrefix() + @"js/jqplot/jqplot.jqprettydate.js?" + GARTATRO.General.GetWebversion(false) + @"""></script>
<script type=""text/javascript"" src=""" + GARTATRO.General.PathPrefix() + @"js/jqplot/jqplot.dateAxisRenderer.js?" + GARTATRO.General.GetWebversion(false) + @"""></script>

<script>
    $(document).ready(function () {
        var title = $('#WTitle" + TabControlID + @"', window.top.document).text(""" + System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Time Chart", true)) + @""");
        
        $(""#widget" + TabControlID + @" .txtstartdate"").datepicker({
            maxDate: 0,
            dateFormat: '" + GARTATRO.User.Current().JDateFormat + @"',
            onSelect: function(selected) {
                $(""#enddate" + TabControlID + @""").datepicker(""option"", ""minDate"", selected);
            },
            firstDay: '" + GARTATRO.User.Current().Firstdayofweek + @"',
        });
        
        $(""#widget" + TabControlID + @" .txtenddate"").datepicker({
            maxDate: 0,
            dateFormat: '" + GARTATRO.User.Current().JDateFormat + @"',
            onSelect: function(selected) {
                $(""#startdate" + TabControlID + @""").datepicker(""option"", ""maxDate"", selected);
            },
            firstDay: '" + GARTATRO.User.Current().Firstdayofweek + @"'
        });

        $('#widget" + TabControlID + @" label').removeAttr('for');
        $(document).on('click', '#widget" + TabControlID + @" label', function() {
            $(this).prev().trigger('click');
            $(this).prev().trigger('focus');
        });  
        
        ";
        // A set timeRange selects the option whose value equals its integer value, checks the
        // standard radio and disables the date boxes. For example, a timeRange with value 5
        // selects the Last 7 Days option.
        if (timeRange != TimeRange.None)
        {
            jsCode += @"
            $(""#standardRangeSelect" + TabControlID + @""").val(""" + (int)timeRange + @""");
            $(""#startdate" + TabControlID + @""").prop(""disabled"",true);
            $(""#enddate" + TabControlID + @""").prop(""disabled"",true);
            $(""#standardRange" + TabControlID + @""").prop(""checked"",true);
        ";
        }
        else
        {
            // Without a standard range, the custom radio is checked and the select is disabled, so
            // only the date boxes are usable.
            jsCode += @"
            $(""#customRange" + TabControlID + @""").prop(""checked"",true);
            $(""#standardRangeSelect" + TabControlID + @""").prop(""disabled"",true);
            ";
            // DateTime.MinValue means no date, so an unset start or end leaves its box empty;
            // dates that are set are formatted with the user's DateFormat.
            if (startdate != DateTime.MinValue)
            {
                jsCode += @"
               $(""#startdate" + TabControlID + @""").val(""" + startdate.ToString(GARTATRO.User.Current().DateFormat) + @""");   
            ";
            }
            if (enddate != DateTime.MinValue)
            {
                jsCode += @"
               $(""#enddate" + TabControlID + @""").val(""" + enddate.ToString(GARTATRO.User.Current().DateFormat) + @""");  
            ";
            }
        }
        // On a change of either radio, all three range inputs are disabled first. Only the inputs
        // belonging to the checked radio are then enabled again, so just one way of entering a
        // range stays usable.
        jsCode += @"
        $(""#customRange" + TabControlID + @", #standardRange" + TabControlID + @""").on(""change"", function(parameters) {
            $(""#startdate" + TabControlID + @""").prop(""disabled"",true);
            $(""#enddate" + TabControlID + @""").prop(""disabled"",true);
            $(""#standardRangeSelect" + TabControlID + @""").prop(""disabled"",true);
            if($(this).is("":checked"")) {
                if($(this).attr(""id"")==""customRange" + TabControlID + @""") {
                    $(""#startdate" + TabControlID + @""").prop(""disabled"",false);
                    $(""#enddate" + TabControlID + @""").prop(""disabled"",false);
                }else if($(this).attr(""id"")==""standardRange" + TabControlID + @""") {
                    $(""#standardRangeSelect" + TabControlID + @""").prop(""disabled"",false);
                }
            }
        });
    });
    
  ";
        // When Error is set, no chart script is emitted, and the markup after the form shows the
        // error instead of the chart div. Otherwise the script built below reacts to a highlighted
        // point by saving the widget title once and replacing it with that point's values; leaving
        // the chart restores the saved title. Each handler is removed with off before on, so
        // running the script again does not stack copies. A resize of the enclosing .drbox replots
        // with the axes reset.
        if (string.IsNullOrEmpty(Error))
        {
            // Builds a JS array with one inner array per series. Series keys come from the first
            // tick's entry, and every tick in Data is looked up with each of them, so all ticks
            // need those keys. For Data {Mon: {A: 1.5, B: 2}, Tue: {A: 3, B: 0.25}} the result is
            // [[1.5,3],[2,0.25]].
            StringBuilder chartData = new StringBuilder();
            chartData.Append("[");
            if (Data.Values.Count != 0 && Data.Values.First().Keys.Count != 0)
            {
                foreach (string seriesKey in Data.Values.First().Keys)
                {
                    chartData.Append("[");
                    foreach (string tick in Data.Keys)
                    {
                        // ToString can write a comma as the decimal separator under some cultures;
                        // replacing it gives a JavaScript number literal, so 1,5 becomes 1.5.
                        chartData.Append(Data[tick][seriesKey].ToString().Replace(',', '.') + ",");
                    }
                    // Each loop appends a comma after every item, and these Remove calls strip the
                    // last one, so [1.5,3, becomes [1.5,3 before the closing bracket is added.
                    if (Data.Keys.Count != 0)
                        chartData.Remove(chartData.Length - 1, 1);
                    chartData.Append("],");
                }
                if (Data.Values.First().Keys.Count != 0)
                    chartData.Remove(chartData.Length - 1, 1);
            }
            else
            {
                // With no ticks or no series, the plot still gets one series holding a single null
                // point, giving [[null]].
                chartData.Append("[null]");
            }
            chartData.Append("]");

            // Produces jqPlot series options in the same order as chartData, one {label:'...'} per
            // key of the first tick. Labels are JavaScript-string-encoded because they sit inside
            // single quotes.
            StringBuilder seriesLabels = new StringBuilder();
            if (Data.Values.Count != 0)
            {
                foreach (string label in Data.First().Value.Keys)
                {
                    seriesLabels.Append("{label:'" + HttpUtility.JavaScriptStringEncode(label) + "'},");
                }
            }
            else
            {
                // Without data, one fixed label is used, to go with the single null series built
                // above.
                seriesLabels.Append("{label:'Average of Totals'},");
            }
            if (Data.Values.Count != 0)
            {
                if (Data.First().Value.Keys.Count != 0)
                    seriesLabels.Remove(seriesLabels.Length - 1, 1);
            }

            // Tick labels become a quoted, encoded array such as ['Mon','Tue'], or [] for empty
            // Data. The script stores it as ticks plus TabControlID for the x axis. When CurSelect
            // is 8 or less, the highlight title names the two values after ticks[0] and ticks[1]
            // and turns decimal hours into a time: 2.1 gives floor 2 and round(0.1*60) = 6,
            // written 02:06:00.
            StringBuilder tickLabels = new StringBuilder();
            tickLabels.Append("[");
            foreach (string tick in Data.Keys)
            {
                tickLabels.Append("'" + HttpUtility.JavaScriptStringEncode(tick) + "',");
            }
            if (Data.Keys.Count != 0)
                tickLabels.Remove(tickLabels.Length - 1, 1);
            tickLabels.Append("]");

            // The chart script sets the title to the chart name and the encoded Title. It caps the
            // chart div at the window height minus 70, so a 600 px window allows 530 px. It then
            // draws the plot with category ticks on the x axis and a y axis starting at 0, with
            // two decimals plus the Tr.Do("Hrs") text, so 1.5 shows as 1.50. The x tick renderer
            // changes when Data holds exactly one tick. Chartoptions, header, footer and CurSelect
            // are written in as script code, not as quoted strings.
            jsCode += @"
    $('#WTitle" + TabControlID + @"', window.top.document).text("" " + GARTATRO.Tr.Do("TimeChart", true) + @": " + System.Web.HttpUtility.JavaScriptStringEncode(Title) + @""");

        //CHECK height > window
        var winhei = $(window).height() - 70;
        if ($('#timeChart" + TabControlID + @"').height() >= winhei) $('#timeChart" + TabControlID + @"').height(winhei);

        //if window is not too small -> show legend in east. otherwise show in south
        var showlegend = """ + System.Web.HttpUtility.HtmlEncode(Legendposition) + @""";
        if ($(""#widget" + TabControlID + @""").width() <= 600) showlegend = ""s"";
        if ($(""#widget" + TabControlID + @""").width() <= 450) showlegend = ""se"";
" +
                    // define time ticks on the x axis
                    @"

    var ticks" + TabControlID + @" = " + tickLabels.ToString() + @";
    $(document).ready(function () {
    var plot" + TabControlID + @" = $.jqplot('timeChart" + TabControlID + @"', " + chartData.ToString() + @", {            
       gridPadding: {
            top:10, 
            right:60, 
            left:50,
            bottom:30
        },
        title: { text: ''},             
        FlutterUtils: { 
            shown: false
        },
        highlighter: {
            sizeAdjust: 10,
            tooltipAxes: 'y',
            tooltipLocation: 'nw',
            showMarker: false,
            tooltipSeparator: ""     "",
            tooltipContentEditor: function(str, seriesIndex, pointIndex, plot, ev) {
                var t = new Date();
                t.setTime(parseInt(plot.data[1][pointIndex][0]));                
                var month = (1 + t.getMonth());
                var day = t.getDate();
                var month2;
                month2 =""0"" + month;
                var day2 = ""0"" + day;
                var month3 = month2.substr(month2.length - 2);
                var day3 = day2.substr(day2.length - 2);
                month3 = (day2 > 12) ? day3 : month3;
                day3 = (day2 > 12) ? month3 : day3;
                var output = day3 + "" "" + t.toLocaleDateString( ""default"", {weekday: ""long""}) 
                + "" ""
                + t.getFullYear() 
                + ""-"" 
                + month3 
                + ""-"" 
                + day3;
                + "":""
                if (ev.type === ""mouseleave""){
                    return null;
                }
                return " + Chartoptions + @"
            }
        },
            axes: {
            // Use a category axis on the x axis and use our custom ticks.
                xaxis: {
                    renderer: $.jqplot.CategoryAxisRenderer,
                    ticks: ticks" + TabControlID + @"
                },
                yaxis: {
                    min:0,
                    autoscale: true
                }
            },
            series:[
                " + seriesLabels + @"
            ],
            legend: {
                show: true,
                placement: 'insideGrid',
                show: " + (Showlegend ? "true" : "false") + @"
            },
            axesDefaults: {
              labelRenderer: $.jqplot.CanvasAxisLabelRenderer
            },
            seriesDefaults: {
                shadow: false
            },
            axes: {
                xaxis: {
                    renderer: " + (Data.Count == 1 ? "$.jqplot.CategoryAxisTickRenderer" : "$.jqplot.CanvasAxisTickRenderer") + @",
                    ticks: ticks" + TabControlID + @"
                },
                yaxis: {
                    min:0,
                    autoscale: true,
                    tickOptions: {
                        formatString: '%.2f' + """
        + GARTATRO.Tr.Do("Hrs") + @"""
                        //formatString: '%d'
                    }
                }
            },
            seriesDefaults: {
                fillAndStroke: true,
                fill: true,
                shadow: false,
                showMarker: true,
                shadowAngle: 45                 
            }
        });
        $( ""#widget" + TabControlID + @""").closest('.drbox').resize(function(event) {
            plot" + TabControlID + @".replot({ resetAxes: true });
        });

        $(""#timeChart" + TabControlID + @""").off(""mousemove"");
        $(""#timeChart" + TabControlID + @""").on(""mousemove"",function(e) {
        if (titleChanged" + TabControlID + @") {
            $('#WTitle" + TabControlID + @"', window.top.document).text(defaultWidgetTitle" + TabControlID + @");
            titleChanged" + TabControlID + @" = false;
        }
        });
        
        var titleChanged" + TabControlID + @" = false;
        var defaultWidgetTitle" + TabControlID + @" = '';
        $(""#timeChart" + TabControlID + @""").off(""jqplotDataHighlight"");
        $(""#timeChart" + TabControlID + @""").on(""jqplotDataHighlight"",
        function (ev, seriesIndex, pointIndex, data) {
            if (titleChanged" + TabControlID + @" == false) {
                defaultWidgetTitle" + TabControlID + @" = $('#WTitle" + TabControlID + @"', window.top.document).text();
                titleChanged" + TabControlID + @" = true;
            }
            var s = data[2].split('.');
            if (typeof"
        + header.Replace('"', '\'')
        + @" === 'undefined') {
                var seconds =""0"" + s[0];
                seconds = seconds.substr(seconds.length - 2);
                var minutes = ""0"" + s[1];
                minutes = minutes.substr(minutes.length - 2);
                var hours = s[2];
                var timestring = hours + "":"" + minutes + "":"" + seconds;
                var newtitle = defaultWidgetTitle" + TabControlID + @" + '(' + """
        + GARTATRO.Tr.Do("Average") + @"""+ "": "" + timestring + "" " + GARTATRO.Tr.Do("Hrs") + @"""+')';
            } else if (typeof"
        + footer.Replace('"', '\'')
        + @" === 'undefined') {
                var seconds = ""0"" + s[0];
                seconds = seconds.substr(seconds.length - 2);
                var minutes = ""0"" + s[1];
                minutes = minutes.substr(minutes.length - 2);
                var hours = s[2];
                var timestring = hours + "":"" + minutes + "":"" + seconds;
                var newtitle = defaultWidgetTitle" + TabControlID + @" + '(' + """
        + GARTATRO.Tr.Do("Total") + @"""+ "": "" + timestring + "" " + GARTATRO.Tr.Do("Hrs") + @"""+')';
            } else {
                if (" + CurSelect + @" > 8){
                    var comparison1 = """ + GARTATRO.Tr.Do("Average") + @""";
                    var comparison2 = """ + GARTATRO.Tr.Do("Total") + @""";
                    var newtitle = defaultWidgetTitle" + TabControlID + @" + '(' + comparison1 + "": "" + data[1] + "" " + GARTATRO.Tr.Do("Hrs") + @" and "" + comparison2 + "": "" + data[2] + "" " + GARTATRO.Tr.Do("Hrs") + @"""+')';
                }else{
                    var displayhours = Math.floor(data[1]);
                    var displayminutes = Math.round((data[1] % 1) * 60);
                    var timestring1 = '0'+displayhours + "":"" + '0'+displayminutes + "":00"";
                    var displayhours2 = Math.floor(data[2]);
                    var displayminutes2 = Math.round((data[2] % 1) * 60);
                    var timestring2 = '0'+displayhours2 + "":'0""+displayminutes2 + "":00"";
                    var comparison1 = ticks" + TabControlID + @"[0];
                    var comparison2 = ticks" + TabControlID + @"[1];
                    
                    var newtitle = defaultWidgetTitle" + TabControlID + @" + '(' + comparison1 + "": "" + timestring1 + "" " + GARTATRO.Tr.Do("Hrs") + @" and "" + comparison2 + "": "" + timestring2 + "" " + GARTATRO.Tr.Do("Hrs") + @"""+')';
                }
            }
            $('#WTitle" + TabControlID + @"', window.top.document).text(newtitle);
        });

        $(""#timeChart" + TabControlID + @""").off(""mouseleave"");
        $(""#timeChart" + TabControlID + @""").on(""mouseleave"", function(ev) {
            $('#WTitle" + TabControlID + @"', window.top.document).text(defaultWidgetTitle" + TabControlID + @");
            titleChanged" + TabControlID + @" = false;
        });
    });

    function SelectClick(e){
        var title = e.serieIndex + "": "" + e.data[3] + "": "" + e.data[2] + """ + GARTATRO.Tr.Do("Hrs") + @"""+ "" ("" + ticks" + TabControlID + @"[0] + "": "" + e.data[1] + """ + GARTATRO.Tr.Do("Hrs") + @"""+"")"";
        $('#WTitle" + TabControlID + @"', window.top.document).text(title);
    }

  ";
        }
        // Closes the script block and opens the widget container. Its id, widget plus
        // TabControlID, is the one the script's selectors and width checks refer to.
        jsCode += @"

</script>

<div class=""dragbox-content"" id=""widget" + TabControlID + @""" style=""padding: 20px;"">
  ";
        // Writing the script and the opening container before the form puts the edit panel inside
        // the widget container, ahead of the chart.
        w.Write(jsCode);

        // Rendering the form here triggers RenderWidgetForm through the delegate set in
        // BuildControlTree.
        WidgetForm.RenderControl(w);

        // Writes either the encoded error in a red span or the chart host div, then closes the
        // container. The div's id matches the one passed to $.jqplot, and its height comes from
        // the encoded Height with a 200 px minimum.
        jsCode = @"

  " + (!string.IsNullOrEmpty(Error) ? @"
  <span class=""rred"">" + HttpUtility.HtmlEncode(Error) + @"</span>
  " 
  : @"
    <div id=""timeChart" + TabControlID + @""" style=""width:100%; height:" + HttpUtility.HtmlEncode(Height) + @"px; min-height: 200px;""> </div>   
  ") + @"
  </div>";


        w.Write(jsCode);
    }
}
