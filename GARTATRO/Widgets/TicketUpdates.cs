/*
 * Keeps the settings of a ticket-changes widget, a report choice and a count, in the page's XML
 * state and copies them back into the form controls. Load either stores the posted values or loads
 * stored state, then changedropdown fills the dropdown, title and text box from that state. When
 * there is no state, it uses report "1" and a count of 15.
 */
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System;
using System.Web;
using GARTATRO.Enums;

namespace GARTATRO.Widgets
{
    public class TicketUpdates
    {
        public TicketUpdates()
        {

        }

        public static void Load(Object sender, EventArgs e, ref HtmlForm WidgetForm, ref string title, ref DropDownList ticketschangerep, ref TextBox topchanges)
        {

            BaseControl page = (BaseControl)System.Web.HttpContext.Current.CurrentHandler;
            WidgetForm.Action = page.FormAction;

            if (page.IsSaveState())
            {
                page.State = new XElement("state", "");

                // The report value is read from the raw request field, not from the dropdown
                // control.
                page.State.Add(new XElement("report", HttpContext.Current.Request["ticketschangerep"]));
                int top = 15;
                // int.TryParse sets top to 0 when the text is not a whole number, so an empty box
                // is saved as 0.
                int.TryParse(topchanges.Text, out top);
                page.State.Add(new XElement("top", top));
                page.SaveState();
                changedropdown(ref title, ref ticketschangerep, ref topchanges);
            }
            else
            {
                page.LoadState();
                changedropdown(ref title, ref ticketschangerep, ref topchanges);
            }
        }

        private static void changedropdown(ref string title, ref DropDownList ticketschangerep, ref TextBox topchanges)
        {
            BaseControl page = (BaseControl)System.Web.HttpContext.Current.CurrentHandler;

            if (page.State == null)
            {
                page.State = new XElement("state", "");
                page.State.Add(new XElement("report", "1"));
                page.State.Add(new XElement("top", "15"));
            }
            ticketschangerep.SelectedValue = page.State.Element("report").Value;
            ticketschangerep.DataBind();
            // Report "2" gets the assigned-and-own title; any other value gets the teams title.
            title = page.State.Element("report").Value == "2" ? Tr.Do("My assigned tickets & my tickets changes") : Tr.Do("My teams ticket changes");
            topchanges.Text = page.State.Element("top").Value;
        }
    }
}
