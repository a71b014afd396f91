using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO;

/// <summary>
/// Code-behind of the ticket updates widget (~/Widgets/TicketUpdates.aspx; only its loader GARTATRO.Widgets.TicketUpdates
/// came): the last changed open tickets of my teams (report 1) or assigned to me or sent by me (report 2), as many as the
/// settings say (top).
/// </summary>
public class Widgets_TicketUpdates : BaseControl
{
    protected HtmlForm WidgetForm;
    protected DropDownList ticketschangerep;
    protected TextBox topchanges;
    protected Button save;
    public string title;
    public DataTable changes;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();
        ticketschangerep.Items.Add(new ListItem(Tr.Do("My teams ticket changes"), "1"));
        ticketschangerep.Items.Add(new ListItem(Tr.Do("My assigned tickets & my tickets changes"), "2"));
        GARTATRO.Widgets.TicketUpdates.Load(sender, e, ref WidgetForm, ref title, ref ticketschangerep, ref topchanges);
        save.Text = Tr.Do("Save Settings");

        int top;
        if (!int.TryParse(topchanges.Text, out top)) top = 15;
        string where = ticketschangerep.SelectedValue == "2"
            ? "(htblticket.agentid = @aid OR htblticket.fromuserid = @uid)"
            : "htblticket.ticketid IN (SELECT htblticketteam.ticketid FROM htblticketteam INNER JOIN htblagentteam ON htblagentteam.teamid = htblticketteam.teamid WHERE htblagentteam.agentid = @aid)";
        changes = DB.ExecuteDataset("SELECT TOP " + top + " htblticket.ticketid, htblticket.subject, htblticket.updated, htblticket.ticketstateid FROM htblticket WHERE htblticket.spam <> 1 AND " + where + " ORDER BY htblticket.updated DESC, htblticket.ticketid DESC",
            true, DB.NewDBParameter("@aid", GARTATRO.User.Current().AgentID), DB.NewDBParameter("@uid", GARTATRO.User.Current().UserID));
    }
}
