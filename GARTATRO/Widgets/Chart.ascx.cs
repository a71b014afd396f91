/*
 * Builds the data for a chart widget that shows one stored report, either as a pie, column or bar
 * chart. Load fills the chart-type and legend-position lists, then either saves the posted form
 * values into the handler's XML state or loads that state, and calls Run in both cases. Run picks
 * the list of reports by the user's roles, reloads the chosen report's rows and turns helpdesk ID
 * columns into names. It also trims the rows, and for the average response time reports it groups
 * them per agent or team. Run then passes the table to pie, bar or column, which write JavaScript
 * array text for jqPlot into the ref outputs. Every result, including any error text, goes back to
 * the caller through ref parameters, and Run depends on the state that Load has just set up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.Web.Script.Serialization;
using System.Text;
using System.Data;

namespace GARTATRO.Widgets
{
    public static class Chart
    {
        /// <summary>
        /// Entry point for each request. It rebuilds the option lists before Run so that the
        /// selected values Run sets can be found in them.
        /// </summary>
        public static void Load(ref HtmlForm WidgetForm, 
                                ref string MyCount,
                                ref string MyUrl,
                                ref List<string> chartdata,
                                ref string chartoptions,
                                ref string charttypeselected,
                                ref DataTable data,
                                ref string error,
                                ref int height,
                                ref string legend,
                                ref string legendposition,
                                ref bool showdata,
                                ref bool showlegend,
                                ref string ticks,
                                ref string title,
                                ref CheckBox chkdatatable,
                                ref CheckBox chkShowlegend,
                                ref DropDownList drplegendposition,
                                ref DropDownList report,
                                ref TextBox txtheight,
                                ref RadioButtonList charttype,
                                ref DataGrid tabledata,
                                ref TextBox txtshowtop)
        {
            var contex = HttpContext.Current;

            // The cast throws InvalidCastException unless the page handling the request derives
            // from BaseControl. The State, FormAction and save/load members used below all come
            // from that object.
            BaseControl me = ((BaseControl)HttpContext.Current.CurrentHandler);

            //remember state
            WidgetForm.Action = me.FormAction;
                       
            // The lists are cleared first so that items added on an earlier request are not added
            // twice. The values Pie, Column, Bar and Line are what Run's switch compares,
            // lowercased; the text is img markup plus a label.
            charttype.Items.Clear();
            charttype.Items.Add(new ListItem("<img src=\"" + General.PathPrefix() + "images/chart_pie.png\" width=\"16\" height=\"16\" /> " + Tr.Do("Pie"), "Pie"));
            charttype.Items.Add(new ListItem("<img src=\"" + General.PathPrefix() + "images/chart_column.png\" width=\"16\" height=\"16\" /> " + Tr.Do("Column"), "Column"));
            charttype.Items.Add(new ListItem("<img src=\"" + General.PathPrefix() + "images/bar.png\" width=\"16\" height=\"16\" /> " + Tr.Do("Bar"), "Bar"));
            charttype.Items.Add(new ListItem("<img src=\"" + General.PathPrefix() + "images/chart_line.png\" width=\"16\" height=\"16\" /> " + Tr.Do("Line"), "Line"));
            
            // The values are compass codes from nw to w. Run picks ne on a first view and
            // otherwise sets the stored code back.
            drplegendposition.Items.Clear();
            drplegendposition.Items.Add(new ListItem(Tr.Do("Top-Left"), "nw"));
            drplegendposition.Items.Add(new ListItem(Tr.Do("Top"), "n"));
            drplegendposition.Items.Add(new ListItem(Tr.Do("Top-Right"), "ne"));
            drplegendposition.Items.Add(new ListItem(Tr.Do("Right"), "e"));
            drplegendposition.Items.Add(new ListItem(Tr.Do("Bottom-Right"), "se"));
            drplegendposition.Items.Add(new ListItem(Tr.Do("Bottom"), "s"));
            drplegendposition.Items.Add(new ListItem(Tr.Do("Bottom-Left"), "sw"));
            drplegendposition.Items.Add(new ListItem(Tr.Do("Left"), "w"));

            if (me.IsSaveState())
            {
                // SAVE STATE                
                me.State = new XElement("bc.State", "");

                // These values are read from the raw request by control name, so each holds the
                // posted string or null. The element names (chartreport rather than report) are
                // the keys Run reads back.
                me.State.Add(new XElement("chartreport", contex.Request["report"]));
                me.State.Add(new XElement("charttype", contex.Request["charttype"]));
                me.State.Add(new XElement("txtheight", contex.Request["txtheight"]));
                // The posted top count is stored as given. Run falls back to 100 rows when it
                // cannot be parsed.
                me.State.Add(new XElement("txtshowtop", contex.Request["txtshowtop"]));
                // The checkboxes are read from the controls instead of the request. They are
                // stored as True or False, which is the form bool.Parse in Run expects.
                me.State.Add(new XElement("showdata", chkdatatable.Checked));
                me.State.Add(new XElement("showlegend", chkShowlegend.Checked));
                me.State.Add(new XElement("legendposition", HttpContext.Current.Request["drplegendposition"]));
                // After this call me.State holds exactly the values posted on this request, and
                // Run reads them from there.
                me.SaveState();

                // Both branches pass the same arguments. They differ only in where me.State came
                // from: this request's post, or whatever LoadState restored.
                Chart.Run(ref chartdata,
                   ref chartoptions,
                   ref charttypeselected,
                   ref data,
                   ref error,
                   ref height,
                   ref legend,
                   ref legendposition,
                   ref showdata,
                   ref showlegend,
                   ref ticks,
                   ref title,
                   ref chkdatatable,
                   ref chkShowlegend,
                   ref drplegendposition,
                   ref report,
                   ref txtheight,
                   ref charttype,
                   ref tabledata,
                  ref txtshowtop);
            }
            else
            {
                // LOAD STATE                        
                me.LoadState();

                // If no state was restored, me.State stays null and Run shows the report picker
                // with default settings instead of a chart.
                Chart.Run(ref chartdata,
                   ref chartoptions,
                   ref charttypeselected,
                   ref data,
                   ref error,
                   ref height,
                   ref legend,
                   ref legendposition,
                   ref showdata,
                   ref showlegend,
                   ref ticks,
                   ref title,
                   ref chkdatatable,
                   ref chkShowlegend,
                   ref drplegendposition,
                   ref report,
                   ref txtheight,
                   ref charttype,
                   ref tabledata,
                   ref txtshowtop);
            }
        }


        /// <summary>
        /// Fills the ref outputs from me.State. Any exception thrown inside is caught at the end
        /// and turned into the error text, so callers get a message rather than an exception.
        /// </summary>
        private static void Run(ref List<string> chartdata,
                                ref string chartoptions,
                                ref string charttypeselected,
                                ref DataTable datatable,
                                ref string error,
                                ref int height,
                                ref string legend,
                                ref string legendposition,
                                ref bool showdata,
                                ref bool showlegend,
                                ref string ticks,
                                ref string title,
                                ref CheckBox chkdatatable,                            
                                ref CheckBox chkShowlegend,
                                ref DropDownList drplegendposition,
                                ref DropDownList report,
                                ref TextBox txtheight,
                                ref RadioButtonList charttype,
                                ref DataGrid tabledata,
                                ref TextBox txtshowtop)
        {
            try
            {
                var me = ((BaseControl)HttpContext.Current.CurrentHandler);
                
                //get reports for the dropdown(s)
                DataTable dt = new DataTable();

                // The report list depends on the roles. Users with both rights get both sources,
                // users with one right get one source, and users with neither keep the empty
                // table, which leads to the no-reports error below.
                if (User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) && User.Current().IsAgent())
                {
                    // everything
                    dt = DB.ExecuteDataset("SELECT Reportquery, Reporttitle FROM tsysreports WHERE Reporttitle LIKE '%chart:%' UNION\r\n" +
                                                    "SELECT DBobjName AS Reportquery, Displayname AS Reporttitle FROM tsysDBobjects WHERE DBobjName LIKE '%chartHD%' " +
                                                    "AND DBobjName NOT LIKE '%timechart%'"
                                    ,true);
                    // The combined query has no ORDER BY, so the sort is done here. ToTable copies
                    // the rows in the view's order, giving a title-sorted table like the other two
                    // branches.
                    var sortedView = dt.DefaultView;
                    sortedView.Sort = "Reporttitle ASC";
                    dt = sortedView.ToTable();
                }
                else if (User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement))
                {
                    // only chart asset
                    dt = DB.ExecuteDataset("SELECT Reportquery, Reporttitle FROM tsysreports WHERE Reporttitle LIKE '%chart:%' order by reporttitle asc"
                                    ,true);
                }
                else if (User.Current().IsAgent())
                {
                    //only helpdesk chart
                    dt = DB.ExecuteDataset("SELECT DBobjName AS Reportquery, Displayname AS Reporttitle FROM tsysDBobjects WHERE DBobjName LIKE '%chartHD%' " +
                                                    "AND DBobjName NOT LIKE '%timechart%' order by Displayname asc"
                                    ,true);
                }
             
                // This is null both when there is no state and when the state has no chartreport
                // element.
                var reportselect = (me.State == null) ? null : me.State.Element("chartreport");

                // When this error is set, nothing else runs: the dropdown is not bound and no
                // chart output is made.
                if (dt.Rows.Count == 0)
                {
                    error = "No chart reports available in database";
                }
                else if (me.State == null || (reportselect != null && 
                            ((reportselect.Value.Contains("chartHD") && !User.Current().IsAgent()) ||
                             dt.Select("Reportquery='" + reportselect.Value.Replace("'", "''") + "'").Length == 0)))
                {
                    // The picker is shown on a first view. It is also shown when a saved report is
                    // a chartHD object and the user is not an agent, or when the saved report is
                    // not in this user's list. Quotes are doubled for the Select filter syntax, so
                    // O'Neil becomes 'O''Neil'.
                    error = Tr.Do("Please select a report to show.");

                    report.DataSource = dt;
                    report.DataTextField = "Reporttitle";
                    report.DataValueField = "Reportquery";
                    report.DataBind();

                    // These are the defaults for a first view: automatic height, 100 rows, pie
                    // chart, legend at the top right.
                    txtheight.Text = "auto";
                    txtshowtop.Text = "100";
                    charttype.SelectedValue = "Pie";
                    drplegendposition.SelectedValue = "ne";
                }
                else
                {
                    // do the data
                    if (reportselect != null)
                    {
                        // With state present but no chartreport element, this block is skipped.
                        // The chart switch below then runs on the datatable and charttypeselected
                        // that the caller passed in.
                        string reportname = reportselect.Value;

                        // other stuff
                        if (me.State.Element("charttype") != null)
                        {
                            // Each setting keeps the value the caller passed in when its element
                            // is missing from the state.
                            charttypeselected = me.State.Element("charttype").Value;
                        }
                        if (me.State.Element("showdata") != null)
                        {
                            // A value other than True or False makes bool.Parse throw, which ends
                            // Run through the outer catch with the parse message as the error.
                            showdata = bool.Parse(me.State.Element("showdata").Value);
                        }
                        if (me.State.Element("showlegend") != null)
                        {
                            showlegend = bool.Parse(me.State.Element("showlegend").Value);
                        }
                        if (me.State.Element("legendposition") != null)
                        {
                            legendposition = me.State.Element("legendposition").Value;
                        }
                        // A stored value of 0 or less turns off both row cuts below, because each
                        // cut requires limittop > 0.
                        int limittop = 100;
                        try
                        {
                            
                            if (me.State.Element("txtshowtop") != null)
                            {
                                limittop = int.Parse(me.State.Element("txtshowtop").Value);
                            }
                        }
                        catch { }

                        // The controls are set back to the stored choices so that the rendered
                        // form matches what is charted. A legend code that is not in the list
                        // makes SelectedValue throw into the outer catch.
                        chkShowlegend.Checked = showlegend;
                        chkdatatable.Checked = showdata;
                        drplegendposition.SelectedValue = legendposition;

                        // The list is bound again on every request; the saved report is selected
                        // after the data has loaded.
                        report.DataSource = dt;
                        report.DataTextField = "Reporttitle";
                        report.DataValueField = "Reportquery";
                        report.DataBind();

                        charttype.SelectedValue = charttypeselected;

                        // reports                    
                        if (me.State.Element("txtheight") != null)
                        {
                            // The height text is restored as stored; it is read only in the size
                            // step near the end of Run.
                            txtheight.Text = me.State.Element("txtheight").Value;
                        }
                        try
                        {

                            if (me.State.Element("txtshowtop") != null)
                            {
                                // The text box shows the raw stored value, even when limittop fell
                                // back to 100 because that value did not parse.
                                txtshowtop.Text = me.State.Element("txtshowtop").Value;
                            }
                        }
                        catch { txtshowtop.Text = "100"; }
                        
                        // grab the report from the DB
                        List<IDbDataParameter> param = new List<IDbDataParameter>();

                        // Names containing chartHD refer to helpdesk objects whose SQL is kept in
                        // the Query column. Other names go to ExecuteReport instead.
                        if (reportname.Contains("chartHD"))
                        {
                            //get querytext from db
                            string helpdeskquery = DB.ExecuteScalar("SELECT [Query] FROM tsysDBobjects WHERE DBobjName = @p1", true, DB.NewDBParameter("@p1", reportname)).ToString();

                            //teamrestriction
                            string teamrestriction = "";

                            // The team limit is added only for agents without the all-tickets
                            // right, and only when the query refers to htblticket columns.
                            if (User.Current().IsAgent() && !User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets) &&
                                        helpdeskquery.Contains("htblticket."))
                            {
                                int temppos = 0;
                                // Element 0 of the result is used as a text fragment and element 1
                                // as the parameter list. That list replaces the empty one, so its
                                // parameters are passed with the query.
                                object[] restrictioninfo = GARTATRO.WS.HelpdeskActions.GetTeamLimitation(ref temppos);
                                teamrestriction = (restrictioninfo[0]).ToString();
                                param = (List<IDbDataParameter>)restrictioninfo[1];

                                // The user ID is added as both @uid and @userid, and the agent ID
                                // as both @aid and @agentid, so the fragment can use either name.
                                param.Add(DB.NewDBParameter("@uid", User.Current().UserID));
                                param.Add(DB.NewDBParameter("@aid", User.Current().AgentID));
                                param.Add(DB.NewDBParameter("@userid", User.Current().UserID));
                                param.Add(DB.NewDBParameter("@agentid", User.Current().AgentID));
                            }

                            // The placeholder is always replaced, with the fragment or with a
                            // single space when there is no limit, so the token never reaches the
                            // query text.
                            helpdeskquery = helpdeskquery.Replace("[teamrestriction]", teamrestriction + " ");

                            //get data
                            datatable = DB.ExecuteDataset(helpdeskquery
                                                    ,true,param.ToArray());

                            //remove ids, replace with names and capitalize
                            foreach (DataColumn col in datatable.Columns)
                            {
                                // Each ID column is turned into a name stored in a companion
                                // column (typename, name, teamname or statename). The query must
                                // return that column as well, or the row indexer throws.
                                if (col.ColumnName.ToLower() == "tickettypeid")
                                {
                                    foreach (DataRow row in datatable.Rows)
                                        row["typename"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Name, row["tickettypeid"].ToString());
                                }
                                else if (col.ColumnName.ToLower() == "priority")
                                {
                                    foreach (DataRow row in datatable.Rows)
                                        row["name"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Priority, GARTATRO.Enums.TranslationAttribute.Name, row["priority"].ToString());
                                }
                                else if (col.ColumnName.ToLower() == "teamid")
                                {
                                    // When teamid is empty (DBNull gives an empty string), the
                                    // existing teamname text is passed to Tr.Do instead of being
                                    // looked up.
                                    foreach (DataRow row in datatable.Rows)
                                        row["teamname"] = row["teamid"].ToString() != "" ? 
                                                            GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Team, GARTATRO.Enums.TranslationAttribute.Name, row["teamid"].ToString())
                                                            : Tr.Do(row["teamname"].ToString());
                                }
                                else if (col.ColumnName.ToLower() == "ticketstateid")
                                {
                                    foreach (DataRow row in datatable.Rows)
                                        row["statename"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketState, GARTATRO.Enums.TranslationAttribute.Name, row["ticketstateid"].ToString());
                                }
                                else if(col.ColumnName.ToLower() == "source")
                                {
                                    foreach (DataRow row in datatable.Rows)
                                        row["source"] = Tr.Do(row["source"].ToString());
                                }
                                else if (col.ColumnName.ToLower() == "day")
                                {
                                    foreach (DataRow row in datatable.Rows)
                                        row["day"] = Tr.Do(row["day"].ToString());
                                }

                                // Renaming a column does not change the collection, so the foreach
                                // keeps going. For example, teamname becomes Teamname.
                                col.ColumnName = col.ColumnName.Substring(0, 1).ToUpper() + col.ColumnName.Substring(1);
                            }

                            // Column lookup by name ignores case, so the IDs renamed to
                            // Tickettypeid and the like are still found and removed. Only the name
                            // columns stay in the chart.
                            if (datatable.Columns.Contains("tickettypeid"))
                                datatable.Columns.Remove("tickettypeid");
                            if (datatable.Columns.Contains("priority"))
                                datatable.Columns.Remove("priority");
                            if (datatable.Columns.Contains("teamid"))
                                datatable.Columns.Remove("teamid");
                            if (datatable.Columns.Contains("ticketstateid"))
                                datatable.Columns.Remove("ticketstateid");
                        }
                        else
                        {
                            // The out parameter overwrites error. Any text in it becomes a
                            // CustomException, which the outer catch reports without logging.
                            datatable = DB.ExecuteReport(reportname, out error,false);

                            if (!String.IsNullOrWhiteSpace(error))
                            {
                                throw new GARTATRO.Exceptions.CustomException("This report no longer exists.");
                            }
                        }

                        //only keep the number of results to show
                        if (limittop > 0 && datatable.Rows.Count > 1 && !reportname.StartsWith("web50repchartHDAverageResponseTimePer"))
                        {

                            // This keeps the first limittop rows in report order; with 250 rows
                            // and limittop 100, rows 1 to 100 remain. The Rows.Count > 1 check
                            // means CopyToDataTable never gets an empty sequence here.
                            var dv = new DataView(datatable);                            
                            datatable = dv.ToTable().AsEnumerable().Take(limittop).CopyToDataTable();
                        }
                        
                        //AGENT STATISTICS
                        switch (reportname)
                        {
                            // This case replaces the ticket rows with one row per agent. The
                            // average counts every ticket, but only tickets with both dates add
                            // minutes. For example, 30 and 50 minutes plus one unanswered ticket
                            // gives 80 / 3, about 26.7. The top-row cut is applied to the
                            // per-agent rows after the math, so every ticket is averaged.
                            case  "web50repchartHDAverageResponseTimePerAgent":                                
                                //create agent name collection
                                var agentnames = (from c in datatable.AsEnumerable() select c["username"].ToString()).Distinct().ToList();   
                                //group by
                                DataTable agentstats = new DataTable();

                                // The average is a double, and the float column narrows it when
                                // the row is stored.
                                agentstats.Columns.Add("Agent", typeof(string));
                                agentstats.Columns.Add("Average Minutes", typeof(float));

                                foreach (string agentname in agentnames){
                                    //do the calculations and replace data						    
                                    var tickets = (from c in datatable.AsEnumerable() where c["username"].ToString() == agentname select new {v1 = c["assigndate"] , v2 = c["responsedate"] }).ToList();
                                        var minutes = 0.0;
                                        foreach (var tick in tickets)
                                        {	
                                            // A null date gives an empty string through DBNull, so
                                            // that ticket adds no minutes but is still in
                                            // tickets.Count.
                                            if (tick.v1.ToString() != "" && tick.v2.ToString() != "")
                                            {
                                                minutes += ((DateTime)(tick.v2) - (DateTime)(tick.v1)).TotalMinutes;
                                            }
                                        }
                                        // Count is at least 1, because each agent name was taken
                                        // from these same rows.
                                        var averageresponse = minutes / tickets.Count;

                                        //prep row
                                        var agentrow = agentstats.NewRow();
                                        agentrow["Agent"] = agentname;
                                        agentrow["Average Minutes"] = averageresponse;

                                        //add to table
                                        agentstats.Rows.Add(agentrow);
                                }

                        // From here the table has two columns, name and average, which the chart
                        // and row-count checks then use.
                        datatable = agentstats;

                        break;
                        // Same steps as the agent case, grouped by teamname. Team names were
                        // already translated or looked up above, so rows with no teamid are
                        // grouped by their translated text.
                        case "web50repchartHDAverageResponseTimePerTeam":
                        
                        //create team name collection
                        var teamnames = (from c in datatable.AsEnumerable() select c["teamname"].ToString()).Distinct().ToList();      
                        //group by
                        DataTable teamstats = new DataTable();

                        teamstats.Columns.Add("Team", typeof(string));
                        teamstats.Columns.Add("Average Minutes", typeof(float));
                      
                        foreach (string teamname in teamnames){
                            //do the calculations and replace data	
                            var tickets = (from c in datatable.AsEnumerable() where c["teamname"].ToString() == teamname select new {v1 = c["assigndate"] , v2 = c["responsedate"] }).ToList();
                            // Only tickets with both dates add minutes, but all of the team's
                            // tickets divide the sum below.
                            var minutes = 0.0;
                            foreach (var tick in tickets)
                            {
                                if (tick.v1.ToString() != "" && tick.v2.ToString() != "")
                                {
                                    minutes += ((DateTime)(tick.v2) - (DateTime)(tick.v1)).TotalMinutes;
                                }
                            }
                            var averageresponse = minutes / tickets.Count;
                            
                            //prep row
                            var teamrow = teamstats.NewRow();
                            teamrow["Team"] = teamname;
                            teamrow["Average Minutes"] = averageresponse;

                            //add to table
                            teamstats.Rows.Add(teamrow);
                        }

                        datatable = teamstats;
                        
                        break;
                        }

                        // This is the cut skipped earlier, now applied to the grouped rows: 40
                        // agents with limittop 10 keep the first 10 in the order they first
                        // appeared.
                        if (limittop > 0 && datatable.Rows.Count > 1 && reportname.StartsWith("web50repchartHDAverageResponseTimePer"))
                        {
                            datatable = datatable.AsEnumerable().Take(limittop).CopyToDataTable();
                        }

                        // The title comes from the matching list row with its first six characters
                        // removed, so Chart:Open tickets becomes Open tickets. A title shorter
                        // than six characters throws into the outer catch.
                        title = dt.Select("Reportquery='" + reportname.Replace("'", "''") + "'")[0]["Reporttitle"].ToString().Remove(0, 6);
                        report.SelectedValue = reportname;
                    }

                    // The type is compared in lowercase. Line, and any other value, falls to the
                    // default: column data with an empty renderer option. Each option string holds
                    // a renderer setting that starts with a comma.
                    switch (charttypeselected.ToLower())
                	{
		                case "pie":
                        {                            
                            chartoptions = ",renderer: jQuery.jqplot.PieRenderer";
                            // pie sets only chartdata and ticks; legend keeps whatever value it
                            // had before.
                            pie(ref datatable,
                                ref chartdata,
                                ref legend,
                                ref ticks);
                            break;
                        }
                        case "bar":
                        {
                            chartoptions = ",renderer:$.jqplot.BarRenderer";
                            // Bar and column use the same renderer option; they differ in the data
                            // layout that bar and column build.
                            bar(ref datatable,
                                 ref chartdata,
                                 ref legend,
                                 ref ticks);
                            break;
                        }
                        case "column":
                        {
                            chartoptions = ",renderer:$.jqplot.BarRenderer";
                            column(ref datatable,
                                ref chartdata,
                                ref legend,
                                ref ticks);
                            break;
                        }
                        default:
                        {
                            chartoptions = "";
                            column(ref datatable,
                                ref chartdata,
                                ref legend,
                                ref ticks);
                            break;
                        }
                    }

                    // CHART DATA TABLE                    
                    if (showdata)
                    {
                        // The grid gets a copy from Utils.HtmlEncodeDataTable rather than the
                        // table itself.
                        tabledata.DataSource = Utils.HtmlEncodeDataTable(datatable);
                        tabledata.DataBind();
                    }

                    // CHART SIZE
                    try
                    {
                        // Auto height is rows × columns × 20, so 10 rows and 2 columns give 400.
                        // Text that int.Parse cannot read falls back to the same formula in the
                        // catch.
                        if (txtheight.Text.ToLowerInvariant() == "auto")
                        {
                            height = datatable.Rows.Count * datatable.Columns.Count * 20;
                        }
                        else
                        {
                            height = int.Parse(txtheight.Text);
                        }
                    }
                    catch (Exception)
                    {
                        height = datatable.Rows.Count * datatable.Columns.Count * 20;
                    }

                    // These checks come after the chart strings are built, so outputs set above
                    // stay set when the error is returned.
                    if (datatable.Columns.Count < 2)
                    {
                        error = Tr.Do( "This report has less than 2 columns...");
                        return;
                    }

                    if (datatable.Rows.Count == 0)
                    {
                        error = Tr.Do( "This report has no results...");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // CustomException messages, such as the missing-report one, go straight to error.
                // Every other exception is also logged to file first.
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, string.Empty);
                }
                
                error = ex.Message;
            }
        }

        /// <summary>
        /// Writes every value column as its own series of [value, position] pairs into one string.
        /// Rows are walked from last to first, with positions starting at 1. For rows A=5 and B=7
        /// with one value column, chartdata[0] is [[7,1],[5,2]] and ticks is ["B","A"].
        /// </summary>
        private static void bar(ref DataTable data,
                                ref List<string> chartdata,
                                ref string legend,
                                ref string ticks)
        {
            var serializer = new JavaScriptSerializer();
            var datasb = new StringBuilder();
            string[] datatypeNames = new string[data.Rows.Count];
            // Column 0 holds the category names, so every later column is a series; a table with n
            // columns gives n − 1 series.
            string[] serienames = new string[data.Columns.Count - 1];

            for (int i = 1; i < data.Columns.Count; i++)
            {
                serienames[i - 1] = HttpUtility.HtmlEncode(data.Columns[i].ColumnName);
            }

            chartdata = new List<string>();

            for (int coln = 1; coln < data.Columns.Count; coln++)
            {
                int pos = 0;
                datasb.Append('[');

                for (int rown = data.Rows.Count - 1; rown > -1; rown--)
                {
                    //reverse to keep same order
                    try
                    {
                        // A cell that float.Parse cannot read drops to the catch and is charted as
                        // 0 at the same position.
                        datasb.Append("[" +
                                  serializer.Serialize(float.Parse(data.Rows[rown][coln].ToString())) + ","
                                  + (pos + 1) + "],");
                        //+1 to pos for the bars to be correct
                    }
                    catch (Exception)
                    {
                        datasb.Append("[0," + (pos + 1) + "],");
                    }

                    //needed so that names and datapoints have the same order
                    if (coln == 1)
                    {
                        datatypeNames[pos] = HttpUtility.HtmlEncode(data.Rows[rown][0].ToString());
                    }

                    pos++;
                }

                // This removes the trailing comma after the last pair and closes the series with
                // ], and the series are also separated by commas.
                datasb.Remove(datasb.Length - 1, 1);
                datasb.Append("],");
            }

            //remove last char
            datasb.Remove(datasb.Length - 1, 1);
            
            // All series go into one entry, for example [[7,1],[5,2]],[[3,1],[4,2]] for two value
            // columns.
            chartdata.Add(datasb.ToString());

            //types for graph
            ticks = serializer.Serialize(datatypeNames);

            //serienames for the graph
            legend = serializer.Serialize(serienames);
        }
       
        /// <summary>
        /// Uses only the first two columns, as label and value, and keeps rows in table order. Rows
        /// A=5 and B=7 give [["A",5],["B",7]]. Labels are HTML-encoded in the data but not in
        /// ticks, and legend is left unchanged.
        /// </summary>
        private static void pie(ref DataTable data,
                                ref List<string> chartdata,
                                ref string legend,
                                ref string ticks)
        {
            string[] datatypeNames = new string[data.Rows.Count];
            var serializer = new JavaScriptSerializer();

            //pie can only have first name as chart name otherwise errors!!!
            var datasb = new StringBuilder();
            datasb.Append('[');
            int pos = 0;

            foreach (DataRow Dr in data.Rows)
            {
                // The value cell is serialized as it is, so numbers stay numbers and text cells
                // become quoted strings.
                datasb.Append("[" +
                               serializer.Serialize(HttpUtility.HtmlEncode(Dr[0].ToString())) + ","
                               + serializer.Serialize(Dr[1]) + "],");

                //needed so that names and datapoints have the same order
                datatypeNames[pos++] =  Dr[0].ToString();
            }

            // This removes the comma after the last pair before the closing bracket.
            datasb.Remove(datasb.Length - 1, 1);
            datasb.Append(']');
            
            chartdata = new List<string>();
            chartdata.Add(datasb.ToString());

            ticks = serializer.Serialize(datatypeNames);
        }

        /// <summary>
        /// Builds one float array per value column in table order. Cells that cannot be parsed
        /// become 0, and ticks are taken from column 0.
        /// </summary>
        private static void column(ref DataTable data,
                                    ref List<string> chartdata,
                                    ref string legend,
                                    ref string ticks)
        {
            var serializer = new JavaScriptSerializer();

            float[] chartNumbers;
            string[] datatypeNames = new string[data.Rows.Count];
            string[] serienames = new string[data.Columns.Count - 1];

            for (int i = 1; i < data.Columns.Count; i++)
            {
                serienames[i - 1] = HttpUtility.HtmlEncode(data.Columns[i].ColumnName);
            }

            chartdata = new List<string>();
                            
            for (int coln = 1; coln < data.Columns.Count; coln++)
            {
                int pos = 0;
                chartNumbers = new float[data.Rows.Count];

                foreach (DataRow Dr in data.Rows)
                {
                    try
                    {
                        chartNumbers[pos] = float.Parse(Dr[coln].ToString());
                    }
                    catch (Exception)
                    {
                        chartNumbers[pos] = 0;
                    }

                    //needed so that names and datapoints have the same order
                    if (coln == 1)
                    {
                        datatypeNames[pos] = Dr[0].ToString();
                    }

                    pos++;
                }

                // chartdata gets one entry per series; for a three-column table with rows A=1,3
                // and B=2,4 these are [1,2] and [3,4].
                chartdata.Add(serializer.Serialize(chartNumbers));
            }

            //glue all arrays in chartdtasets with a separation comma
            var datasb = new StringBuilder();
            
            // The series are joined with commas into one string, so the example above gives
            // [1,2],[3,4].
            foreach (string dataserie in chartdata)
            {
                datasb.Append(dataserie);
                datasb.Append(',');
            }

            //remove last char
            datasb.Remove(datasb.Length - 1, 1);
            // Only the first entry is overwritten with the joined text; the other per-series
            // entries stay in the list after it.
            chartdata[0] = datasb.ToString();

            //types for chart
            ticks = serializer.Serialize(datatypeNames);

            //serienames for chart
            legend = serializer.Serialize(serienames);
        }
    }
}
