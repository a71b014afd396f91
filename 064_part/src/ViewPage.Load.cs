using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;

/// <summary>
/// The dashboard page (~/Default.aspx, ~/edit/ViewPage.aspx): its tabs and the selected tab's widgets, loaded by
/// CF.HelpdeskDefault (whose redirect for a tab of another user goes back to Default.aspx). The other piece (064)
/// declares the page's controls and fields.
/// </summary>
public partial class ViewPage {

    public DataTable dsTabs;

    public JsReturnObject mytickets = new JsReturnObject();

    public JsReturnObject recentchanges = new JsReturnObject();

    public DataTable clienttickettypes;

    public DataTable tickettypeicons;

    public bool kbenabled;

    public Dictionary<int, KBArticle> lastkb = new Dictionary<int, KBArticle>();

    protected void Page_Load(object sender, EventArgs e) {
        GARTATRO.CF.HelpdeskDefault.Load(sender, e, ref tabID, ref TemplateID, out NumberOfWidgets, ref Loadertext, ref dsTabs, template, pageHeader, mainWidgets, listDiv, ref mytickets, ref recentchanges, ref clienttickettypes, ref tickettypeicons, ref kbenabled, ref lastkb);
    }
}
