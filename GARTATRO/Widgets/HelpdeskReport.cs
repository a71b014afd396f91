using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    /// <summary>
    /// Loader of the helpdesk report widget (~/Widgets/HelpdeskReport.aspx, code-behind Widgets_HelpdeskReport): the
    /// first rows of a report that reads the helpdesk tables (htbl...), picked in the settings. The settings (report,
    /// height, row limit) are kept in the box's State; result holds the rows, count all the rows the report gave.
    /// </summary>
    public static class HelpdeskReport
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref int count, ref DataTable dschanges, ref string errormessage,
            ref bool hasassetid, ref bool hasthestate, ref string height, ref DataTable result, ref string title,
            ref DropDownList report, ref TextBox txtheight, ref TextBox txtTop, ref int top)
        {
            HttpRequest request = HttpContext.Current.Request;
            BaseControl me = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = me.FormAction;

            // The reports of the helpdesk: those whose query reads a helpdesk table.
            dschanges = DB.ExecuteDataset("SELECT tsysreports.Reportquery, tsysreports.Reporttitle FROM tsysreports INNER JOIN tsysDBObjects ON tsysDBObjects.DBobjName = tsysreports.Reportquery WHERE tsysDBObjects.query LIKE '%htbl%' ORDER BY tsysreports.Reporttitle", true);
            report.DataSource = dschanges;
            report.DataTextField = "Reporttitle";
            report.DataValueField = "Reportquery";
            report.DataBind();
            if (dschanges.Rows.Count == 0)
            {
                errormessage = Tr.Do("No helpdesk reports available in database");
                return;
            }

            if (me.IsSaveState())
            {
                // A row limit that is no number throws here, before anything is saved.
                me.State = new XElement("bc.State",
                    new XElement("report", request["report"]),
                    new XElement("txtheight", request["txtheight"] ?? ""),
                    new XElement("txtTop", int.Parse(request["txtTop"])));
                me.SaveState();
            }
            else
            {
                me.LoadState();
            }

            top = 10;
            height = "auto";
            DataRow[] picked = me.State == null || me.State.Element("report") == null ? new DataRow[0]
                : dschanges.Select("Reportquery = '" + me.State.Element("report").Value.Replace("'", "''") + "'");
            if (picked.Length == 0)
            {
                errormessage = Tr.Do("Please select a report to show.");
            }
            else
            {
                report.SelectedValue = picked[0]["Reportquery"].ToString();
                title = picked[0]["Reporttitle"].ToString();
                height = me.State.Element("txtheight").Value;
                top = int.Parse(me.State.Element("txtTop").Value);
                string error;
                DataTable rows = DB.ExecuteReport(report.SelectedValue, out error, true);
                if (!string.IsNullOrEmpty(error))
                {
                    errormessage = error;
                }
                else
                {
                    count = rows.Rows.Count;
                    result = rows.Rows.Count > top ? rows.AsEnumerable().Take(top).CopyToDataTable() : rows;
                    hasassetid = result.Columns.Contains("AssetID");
                    hasthestate = result.Columns.Contains("State");
                }
            }
            txtheight.Text = height;
            txtTop.Text = top.ToString();
        }
    }
}
