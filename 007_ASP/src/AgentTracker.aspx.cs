/*
 * Code-behind for an agent tracker widget that checks the current user's agent redirect, sets
 * translated labels, then hands its controls and public fields by reference to
 * GARTATRO.Widgets.AgentTracker.Load to populate. Implementing IReadOnlySessionState gives it
 * read-only access to session state.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;
using System.Data;
using System.Web.SessionState;

public partial class Widgets_AgentTracker : GARTATRO.BaseControl, IReadOnlySessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();

        save.Text = GARTATRO.Tr.Do("Save Settings");
            
        // Every control and field is passed by ref, so Load can assign any of them, including
        // replacing the initial empty strings.
        GARTATRO.Widgets.AgentTracker.Load(ref WidgetForm, ref selectteams, ref selectagent,ref selectagent2,ref selectreport,ref charttype, ref chkdatatable,ref chkShowlegend,ref drplegendposition,
                                           ref error, ref data, ref chartoptions, ref chartdata,ref legend, ref ticks,ref datestart, ref dateend, ref txtrange1, ref txtrange2,ref chkagentdata, ref agentdata, ref today, 
                                           ref subscriptions,ref avgwork,ref agentslist,ref tabledata,ref mostworkedon,ref leastworkedon,ref avgresponse,ref rangeselect,ref rangeTypeAT1,ref rangeTypeAT2,ref bestresponse,ref worstresponse,
                                           ref avgresolution,ref slapercentage,ref date1,ref date2);
        
        // These checkbox labels are set after Load, so they replace any text Load gave these
        // checkboxes.
        chkdatatable.Text = GARTATRO.Tr.Do("Show data table");
        chkShowlegend.Text = GARTATRO.Tr.Do("Show legend");
        chkagentdata.Text = GARTATRO.Tr.Do("Show agent data");
        
    }

    /// <summary>
    /// These two start as empty strings, so they hold a string even if Load never assigns them.
    /// </summary>
    public string error = "";
    public string chartoptions = "";

    /// <summary>
    /// The list fields stay null until Load assigns them.
    /// </summary>
    public List<DataTable> data;
    public List<List<string>> chartdata;
    public List<string> legend;
    public List<string> ticks;
    public List<DataTable> agentdata;
    public List<DataTable> subscriptions;
    public List<int> avgwork;
    public List<string> agentslist;
    public List<DataTable> tabledata;
    public List<Tuple<string,string>> mostworkedon;
    public List<Tuple<string, string>> leastworkedon;
    public List<Tuple<string, string>> bestresponse;
    public List<Tuple<string, string>> worstresponse;
    public List<int> avgresponse;
    public List<int> avgresolution;
    public List<int> slapercentage;
    public string date1;
    public string date2;
    public string datestart;
    public string dateend;
    public bool today;
}
