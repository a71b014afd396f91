/*
 * Loads the follow-up widget's data on each page load. Query-string values r, o and h set the
 * report, a three-character options string and the height, and each one is saved to the widget's
 * options row keyed by WdgID. If no valid options arrive, the stored row is read back, or inserted
 * with defaults when missing. The report and the option characters then become parameters for
 * uspFollowUpsWidget, whose rows fill tickets with each non-empty subject HTML-encoded.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Ralvorix;

public partial class Widgets_FollowUp : Ralvorix.LSPage
{
    public string cssClass = "followuppanel";
    public string height = "";
    public DataTable tickets;
    /// <summary>
    /// options holds exactly three characters, each read by position when the procedure parameters
    /// are built.
    /// </summary>
    public string options = "", title = "";
    /// <summary>
    /// A report of 2 gives the "My follow ups" title; any other value gives "Team follow ups".
    /// </summary>
    public int report = 1;
    protected void Page_Load(object sender, EventArgs e)
    {
        //Get options
        Connection cn = new Connection();
        if (Request.QueryString["r"] != null)
        {
            report = MyInt(Request.QueryString["r"]);
            cn.Execute("UPDATE ralvorix2.tWidgetOptions SET Option3 = '" + report + "' WHERE Widget = 'Followup' AND WidgetWatchID = '" + WdgID + "'");
        }
        if (Request.QueryString["o"] != null)
        {
            // Only a three-character value is kept, because options[0] through options[2] are
            // indexed later.
            if (Request.QueryString["o"].Length == 3)
            {
                options = Request.QueryString["o"];
                cn.Execute("UPDATE ralvorix2.tWidgetOptions SET Option4 = '" + options.Replace("'", "''") + "' WHERE Widget = 'Followup' AND WidgetWatchID = '" + WdgID + "'");
            }
        }
        if (Request.QueryString["h"] != null)
        {
            // Heights of zero or less are ignored, which keeps the stored value.
            if (MyInt(Request.QueryString["h"]) > 0)
            {
                height = MyInt(Request.QueryString["h"]).ToString();
                cn.Execute("UPDATE ralvorix2.tWidgetOptions SET Option5 = '" + height + "' WHERE Widget = 'Followup' AND WidgetWatchID = '" + WdgID + "'");
            }
        }

        // The stored row is read whenever o gave no valid options, so r or h alone still lead
        // here.
        if (String.IsNullOrEmpty(options) || options.Trim().Length != 3)
        {
            //Widget options
            DataTable widgetoptions = cn.GetDataTable("SELECT Option2, Option3, Option4, Option5 FROM tWidgetOptions WHERE Widget = 'Followup' AND WidgetWatchID = " + WdgID);
            if (widgetoptions.Rows.Count == 0)
            {
                // With no row yet, the defaults depend on report: r=2 gives "111" and 320,
                // anything else gives "101" and 110. They replace any h value read above.
                if (report == 2)
                {
                    options = "111";
                    height = "320";
                }
                else
                {
                    options = "101";
                    height = "110";
                }
                cn.Execute("INSERT INTO tWidgetOptions (Widget, WidgetWatchID, Option2,Option3,Option4,Option5) VALUES ('Followup','" + WdgID + "','','" + report + "','" + options + "','" + height + "')");
            }
            else
            {
                options = widgetoptions.Rows[0]["Option4"].ToString();
                // A stored option string that is not three characters falls back to "101", and an
                // empty height falls back to "320".
                if (String.IsNullOrEmpty(options) || options.Trim().Length != 3) options = "101";
                height = widgetoptions.Rows[0]["Option5"].ToString();
                if (String.IsNullOrEmpty(height)) height = "320";

                // Option3 "2" selects report 2; anything else, including empty, selects 1.
                if (widgetoptions.Rows[0]["Option3"].ToString() == "2")
                {
                    report = 2;
                }
                else
                {
                    report = 1;
                }
            }
        }
        //Get results
        Parameters p = new Parameters();
        p.Add("reportid", report);
        p.Add("EmailAddress", Session[RalvorixSessionKey.USER_EMAIL_ADDRESS_KEY]);
        p.Add("show1", options[0]);
        p.Add("show2", options[1]);
        // A third character of '1' sets show3 to '1' and show5 to '0'. Any other character sets
        // show3 to '0' and show5 to the string "-2". show4 is always '0'.
        if (options[2] == '1')
        {
            p.Add("show3", '1');
            p.Add("show4", '0');
            p.Add("show5", '0');
        }
        else
        {
            p.Add("show3", '0');
            p.Add("show4", '0');
            p.Add("show5", "-2");
        }
        //Get tickets
        tickets = cn.ProcedureTable("uspFollowUpsWidget", p);
        if (report == 2)
        {
            title = GARTATRO.Tr.Do("My follow ups");
        }
        else
        {
            title = GARTATRO.Tr.Do("Team follow ups");
        }

        // Subjects are encoded in place inside the returned table.
        foreach (DataRow ticket in tickets.Rows)
        {
            if (!String.IsNullOrEmpty(ticket["subject"].ToString()))
            {
                ticket["subject"] = HttpUtility.HtmlEncode(ticket["subject"].ToString());
            }
        }
    }
}
