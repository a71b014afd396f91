/*
 * Serves the dashboard configuration popups and picks the work from the action query value, after
 * a configuration permission check. GET requests fill Results for the page to list. The addreport
 * and addpage posts send an INSERT and write a JsReturnObject as JSON, carrying either an error
 * message or the new row's ID. The page id comes from the id query value and is shared by every
 * action.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using GARTATRO;
using GARTATRO.WS.Exclude;

/// <summary>
/// The code-behind of ~/configuration/Dashboard/Dashboardactions.aspx (lost; the generated page is in 078): the popups
/// of the dashboard pages' configuration. action=addreport lists the reports a page (id) does not show yet, and its
/// post (selected = the report) adds one to the page's first column; action=addpage shows the name and image form, and
/// its post adds the page; action=showdashboarddetails (id) lists the page's reports by column (Priority 1-3).
/// Tables: tsyspages, tsysreportpages, tsysreports (as Widgets.DashBoard reads them).
/// </summary>
public class configuration_Dashboard_Dashboardactions : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Starts empty rather than null, so it stays usable when an action, such as addpage or an
    /// unknown one, leaves it unset.
    /// </summary>
    protected DataTable Results = new DataTable();
    protected TextBox pagename;
    protected TextBox pageimage;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        int id;
        // A missing or non-numeric id leaves 0, and the SQL then gets 0 as @page.
        int.TryParse(Request["id"], out id);
        var jso = new JsReturnObject();

        // A missing action becomes an empty string, which matches no case; lowercasing makes the
        // match case-insensitive.
        switch ((Request["action"] ?? "").ToLower())
        {
            case "addreport":
                if (IsPostBack)
                {
                    // The selected query must exist in tsysreports before it is placed; a missing
                    // value is looked up as an empty string.
                    if (DB.ExecuteDataset("SELECT Reportquery FROM tsysreports WHERE Reportquery = @query", DB.NewDBParameter("@query", Request["selected"] ?? "")).Rows.Count == 0)
                    {
                        jso.Error = true;
                        jso.Emsg = "Report cannot be found.";
                    }
                    else
                    {
                        // The new report goes to the end of column 1. With Sortorder values 1, 2
                        // and 5 it gets 6; on an empty column MAX gives NULL, which is read as 0
                        // and gives 1.
                        object sortorder = DB.ExecuteScalar("SELECT MAX(Sortorder) FROM tsysreportpages WHERE PageID = @page AND Priority = 1", DB.NewDBParameter("@page", id));
                        int homepageId;
                        // Showcolor starts at 0; the insert's out value goes back to the caller as
                        // ReturnValue.
                        DB.ExecuteInsert("INSERT INTO tsysreportpages (PageID, HomepageQuery, Priority, Sortorder, Showcolor) VALUES (@page, @query, 1, @sortorder, 0)", out homepageId,
                            DB.NewDBParameter("@page", id),
                            DB.NewDBParameter("@query", Request["selected"]),
                            DB.NewDBParameter("@sortorder", (sortorder == null || sortorder == DBNull.Value ? 0 : Convert.ToInt32(sortorder)) + 1));
                        jso.ReturnValue = homepageId;
                    }
                    Response.Write(jso.GetJson());
                }
                else
                    Results = DB.ExecuteDataset("SELECT Reportquery, Reporttitle FROM tsysreports WHERE Reportquery NOT IN (SELECT HomepageQuery FROM tsysreportpages WHERE PageID = @page) ORDER BY Reporttitle", true, DB.NewDBParameter("@page", id));
                break;

            case "addpage":
                if (IsPostBack)
                {
                    // Only the name is required and trimmed; the image text is stored as typed,
                    // empty or not.
                    if (pagename.Text.Trim() == "")
                    {
                        jso.Error = true;
                        jso.Emsg = "This field is required.";
                    }
                    else
                    {
                        int pageId;
                        DB.ExecuteInsert("INSERT INTO tsyspages (Pagename, Pageimage) VALUES (@name, @image)", out pageId,
                            DB.NewDBParameter("@name", pagename.Text.Trim()),
                            DB.NewDBParameter("@image", pageimage.Text));
                        jso.ReturnValue = pageId;
                    }
                    Response.Write(jso.GetJson());
                }
                break;

            case "showdashboarddetails":
                // The inner join drops placements whose report no longer exists in tsysreports;
                // rows come by column, then by position within it.
                Results = DB.ExecuteDataset(@"SELECT tsysreportpages.HomepageID, tsysreportpages.HomepageQuery AS Reportquery, tsysreports.Reporttitle, tsysreportpages.Priority, tsysreportpages.Sortorder, tsysreportpages.Showcolor
                    FROM tsysreportpages INNER JOIN tsysreports ON tsysreports.Reportquery = tsysreportpages.HomepageQuery
                    WHERE tsysreportpages.PageID = @page ORDER BY tsysreportpages.Priority, tsysreportpages.Sortorder", true, DB.NewDBParameter("@page", id));
                break;
        }
    }
}
