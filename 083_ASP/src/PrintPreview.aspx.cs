/*
 * Builds a print preview page. It first checks the current user's website access, then makes one
 * call to GARTATRO.WS.PrintPreview.Load that receives the page's public fields by reference so it
 * can fill them, and finally records whether the user is an agent.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;

public partial class helpdesk_PrintPreview : GARTATRO.NoViewStatePage
{
    public string hdlogo = "";
    public DataTable hdheader = new DataTable();
    public DataTable user = new DataTable();
    /// <summary>
    /// Starts as true and is passed by reference to the load call, which may change it.
    /// </summary>
    public Boolean hasaccess = true;
    public DataTable notes = new DataTable();
    public DataTable ticketdetails;
    public DataRow hdSettings;
    public Boolean agent;
    public int subtype;
    public int nroftickets;
    public DateTime firstticket = new DateTime();
    public DateTime lastticket = new DateTime();
    public DataTable ccusers;
    public DateTime updated;
    public DataTable lastupdater;
    public DataTable assets;
    public DataTable schedule;
    public DataTable agents;
    public DataTable customfields;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();

        // Fields declared without initializers, such as ticketdetails and hdSettings, stay null
        // unless this call assigns them.
        GARTATRO.WS.PrintPreview.Load(sender, e, ref hasaccess, ref hdlogo, ref hdheader, ref user, ref notes, ref ticketdetails, ref hdSettings, ref subtype, ref nroftickets, ref firstticket, ref lastticket, ref ccusers, ref updated, ref lastupdater, ref assets, ref schedule, ref agents, ref customfields);

        // Set after loading and not passed to the load call.
        agent = GARTATRO.User.Current().IsAgent();
    }
}
