using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    /// <summary>
    /// Loader of the one-report widget (~/Widgets/onereport.aspx, code-behind Controls_onereport): a report of
    /// tsysreports picked in the settings, whose rows the widget's script fetches from ReportJson.aspx (det = the
    /// report, top = the row limit). The settings (report, height, row limit) are kept in the box's State.
    /// </summary>
    public static class OneReport
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref int count, ref DataTable dschanges, ref string errormessage,
            ref bool hasassetid, ref bool hasthestate, ref string height, ref DataTable result, ref string title,
            ref DropDownList report, ref TextBox txtheight, ref TextBox txtTop, ref int top)
        {
            HttpRequest request = HttpContext.Current.Request;
            BaseControl me = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = me.FormAction;

            result = DB.ExecuteDataset("SELECT Reportquery, Reporttitle FROM tsysreports ORDER BY Reporttitle", true);
            count = result.Rows.Count;
            report.DataSource = result;
            report.DataTextField = "Reporttitle";
            report.DataValueField = "Reportquery";
            report.DataBind();
            if (count == 0)
            {
                errormessage = Tr.Do("No reports available in database");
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

            top = 100;
            height = "auto";
            if (me.State != null && me.State.Element("report") != null)
            {
                DataRow[] picked = result.Select("Reportquery = '" + me.State.Element("report").Value.Replace("'", "''") + "'");
                if (picked.Length == 0)
                {
                    // The saved report is gone: the widget asks for another and shows no rows.
                    errormessage = Tr.Do("Please select a report to show.");
                    me.State = null;
                }
                else
                {
                    report.SelectedValue = picked[0]["Reportquery"].ToString();
                    title = picked[0]["Reporttitle"].ToString();
                    height = me.State.Element("txtheight").Value;
                    top = int.Parse(me.State.Element("txtTop").Value);
                }
            }
            else
            {
                errormessage = Tr.Do("Please select a report to show.");
            }
            txtheight.Text = height;
            txtTop.Text = top.ToString();
        }
    }
}
