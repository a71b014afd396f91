/*
 * Shows a dashboard page: it remembers which page the user picked, fills the page dropdown and
 * loads the report rows assigned to that page. Load sets the form action, then either stores the
 * posted SelectPage value in the handler's XML state or loads the saved state, and calls Run once.
 * Run binds all pages, selects the stored page if it is listed, and returns that page's reports
 * through the ref table.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    public static class DashBoard
    {
        public static void Load(
            object sender,
            EventArgs e,
            ref HtmlForm WidgetForm,
            ref DropDownList SelectPage,
            ref DataTable dspages,
            ref DataTable dsreports)
        {

            // INIT
            BaseControl me = ((BaseControl)HttpContext.Current.CurrentHandler);

            // CODE Form Actions
            WidgetForm.Action = me.FormAction;

            // The save branch returns after its own Run call, so Run runs exactly once per request
            // on either path.
            if (me.IsSaveState())
            {
                // SAVE STATE                
                me.State = new XElement("state", "");
                me.State.Add(new XElement("SelectPage", HttpContext.Current.Request["SelectPage"]));
                me.SaveState();

                //RUN
                Run(ref SelectPage, ref dspages, ref dsreports);

                return;
            }
            else
            {
                // LOAD STATE                        
                me.LoadState();
            }

            // RUN
            Run(ref SelectPage, ref dspages, ref dsreports);
        }

        // CODE run script
        private static void Run(ref DropDownList SelectPage, ref DataTable dspages, ref DataTable dsreports)
        {
            // INIT
            BaseControl me = ((BaseControl)HttpContext.Current.CurrentHandler);

            // FIRST RUN
            if (me.State == null)
            {
                // On a first view page 1 is used. If no page has that value, the dropdown keeps
                // its default selection, but reports are still requested for 1.
                me.State = new XElement("state", "");
                me.State.Add(new XElement("SelectPage", "1"));
            }

            // DATA: PAGES
            dspages = DB.ExecuteDataset("SELECT * FROM tsyspages ORDER BY Pagename");
            // The list is filled before the stored value is checked, because FindByValue searches
            // the items bound here.
            SelectPage.DataSource = dspages;
            SelectPage.DataBind();

            // CAN WE SELECT
            if (SelectPage.Items.FindByValue(me.State.Element("SelectPage").Value) != null)
            {
                // SELECT ACTIVE PAGE FROM USER
                SelectPage.SelectedValue = me.State.Element("SelectPage").Value;
            }

            // DATA: REPORTS
            try
            {
                // The reports are those joined to the selected page through HomepageQuery, each
                // with its report title as homepagetitle and the Total column.
                dsreports = DB.ExecuteDataset(@"SELECT  tsysreportpages.*, tsysreports.Reporttitle AS homepagetitle  , tsysreports.Total 
                    FROM  tsysreports  INNER JOIN   tsysreportpages ON tsysreports.Reportquery = tsysreportpages.HomepageQuery 
                    WHERE  (tsysreportpages.PageID = @page)   
                    ORDER BY tsysreportpages.Priority, tsysreportpages.Sortorder"
                    , true, DB.NewDBParameter("@page", me.State.Element("SelectPage").Value));
            }
            catch (Exception ex)
            {
                // On failure the page value is logged with the exception, and an empty table is
                // returned so the caller can still bind it.
                ErrorLogging.LogToFile(ex, "SelectPage: " + me.State.Element("SelectPage").Value);
                dsreports = new DataTable();
            }
        }
    }
}
