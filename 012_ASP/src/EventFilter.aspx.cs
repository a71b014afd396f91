using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using GARTATRO;

/// <summary>
/// Code-behind of the event filter widget (~/Widgets/EventFilter.aspx; generated class in 012, its code-behind was
/// lost): the scanned event log entries (tblNtlog) of the last days that match every filter of the settings. A filter
/// is a selector (1 computer, 2 event id, 3 event type, 4 log file, 5 source, 6 user, 7 domain, 8 message, 9 domain
/// role), an operator (1 equal, 2 not equal, 3 like, 4 not like) and a value; the form sends them as selecN,
/// operN and filterN for N up to nrFilters. The settings are kept in the box's State.
/// </summary>
public class Controls_eventfilter : BaseControl, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm WidgetForm;
    protected TextBox txttitle;
    protected TextBox txtdays;
    protected TextBox txtheight;
    protected TextBox txttop;
    protected TextBox nrFilters;
    protected Button save;

    public XElement filters = new XElement("filters");
    public DataTable ntlogfiles;
    public DataTable sources;
    public DataTable domainroles;
    public DataTable result;
    public int height = 300;
    public string title = "Event filter";

    static readonly string[] Columns = { "", "tblAssets.AssetName", "tblNtlog.Eventcode", "tblNtlog.Eventtype", "tblNtlog.LogfileID", "tblNtlog.SourcenameID",
        "tblNtlog.Loguser", "tblAssets.Domain", "tblNtlog.Message", "tblComputersystem.Domainrole" };

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
        WidgetForm.Action = FormAction;
        int days = 7, top = 100;

        if (IsSaveState())
        {
            // Numbers that are no numbers throw here, before anything is saved.
            State = new XElement("bc.State", new XElement("title", Request["txttitle"] ?? ""), new XElement("days", int.Parse(Request["txtdays"])),
                new XElement("height", int.Parse(Request["txtheight"])), new XElement("top", int.Parse(Request["txttop"])), new XElement("filters"));
            int rows;
            int.TryParse(Request["nrFilters"], out rows);
            for (int i = 1; i <= rows; i++)
            {
                int selector, op;
                // A row removed in the form is missing from the post.
                if (!int.TryParse(Request["selec" + i], out selector) || selector < 1 || selector > 9 || !int.TryParse(Request["oper" + i], out op) || op < 1 || op > 4)
                    continue;
                State.Element("filters").Add(new XElement("item", new XElement("selector", selector), new XElement("operator", op), new XElement("filter", Request["filter" + i] ?? "")));
            }
            SaveState();
        }
        else
        {
            LoadState();
        }
        if (State != null)
        {
            title = State.Element("title").Value;
            days = int.Parse(State.Element("days").Value);
            height = int.Parse(State.Element("height").Value);
            top = int.Parse(State.Element("top").Value);
            filters = State.Element("filters");
        }
        txttitle.Text = title;
        txtdays.Text = days.ToString();
        txtheight.Text = height.ToString();
        txttop.Text = top.ToString();
        nrFilters.Text = System.Linq.Enumerable.Count(filters.Elements()).ToString();

        ntlogfiles = DB.ExecuteDataset("SELECT LogfileID, Logfile FROM tblNtlogFile ORDER BY Logfile", true);
        sources = DB.ExecuteDataset("SELECT SourcenameID, Sourcename FROM tblNtlogSource ORDER BY Sourcename", true);
        domainroles = DB.ExecuteDataset("SELECT Domainrole, Domainrolename FROM tblDomainroles ORDER BY Domainrole", true);

        string where = "";
        var parameters = new List<System.Data.IDbDataParameter> { DB.NewDBParameter("@days", -days) };
        int n = 0;
        foreach (XElement item in filters.Elements())
        {
            n++;
            string column = Columns[int.Parse(item.Element("selector").Value)];
            string op = item.Element("operator").Value;
            where += " AND " + (op == "1" ? column + " = @f" + n : op == "2" ? "COALESCE(" + column + ", '') <> @f" + n : op == "3" ? column + " LIKE @f" + n : "COALESCE(" + column + ", '') NOT LIKE @f" + n);
            parameters.Add(DB.NewDBParameter("@f" + n, op == "3" || op == "4" ? "%" + item.Element("filter").Value + "%" : item.Element("filter").Value));
        }
        // Grouped by asset and source, as the list shows them, the newest first in each.
        result = DB.ExecuteDataset("SELECT TOP " + top + @" tblAssets.AssetID, tblAssets.AssetName, tblNtlogSource.Sourcename, tblNtlog.Eventtype, tblNtlog.TimeGenerated, tblNtlog.Eventcode AS eventcode, tblNtlog.Message
            FROM tblNtlog INNER JOIN tblAssets ON tblAssets.AssetID = tblNtlog.AssetID
                INNER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID
                LEFT OUTER JOIN tblComputersystem ON tblComputersystem.AssetID = tblNtlog.AssetID
            WHERE tblNtlog.TimeGenerated > DATEADD(d, @days, GETDATE())" + where + @"
            ORDER BY tblAssets.AssetName, tblNtlogSource.Sourcename, tblNtlog.TimeGenerated DESC", true, parameters.ToArray());
        save.Text = Tr.Do("Save Settings");
    }
}
