/*
 * Handles page loads for a knowledgebase article page by handing each load's event to a shared
 * helper that may fill the page's article dictionary.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO.Enums;
using GARTATRO.Models;
using System.Collections.Generic;
using GARTATRO.WS;

public partial class Knowledgebase_KBArticle : System.Web.UI.Page
{
    public Dictionary<int, GARTATRO.Models.KBArticle> kbData = new Dictionary<int, GARTATRO.Models.KBArticle>();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Passed by ref, so the helper can replace the dictionary instance outright, not just add
        // entries to it.
        HelpdeskKnowledgebase.KBArticle(sender, e, ref kbData);
    }
}
