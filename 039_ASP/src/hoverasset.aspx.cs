/*
 * Page whose public fields hold the asset data read by the hover markup. Page_Load first checks
 * the current user's website access. It then passes every field, plus two table rows and a
 * repeater, by ref to GARTATRO.WS.HoverAsset.Load so that method can set them.
 */
using System;
using System.Data;
using GARTATRO;

public partial class hoverasset : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState
{
    public DataTable DsAsset = new DataTable();
    public int children;
    public int type;
    public DataTable lastlogon = new DataTable();
    public int assetid;
    public DataTable dsAssetRelations;
    public int tasks;
    public int notes;
    public int agentnotes;
    public string[] metroimgs;
    public string lastnote = "";
    public DataTable subscribers = new DataTable();
    public int subtype;
    public int comments;
    public int docs;
    public int deploym;
    public bool showpriority = false;
    public bool inlocation;


    protected void Page_Load(object sender, EventArgs e)
    {
        WebUser usr = GARTATRO.User.Current();
        // Runs before the load call so the access check comes ahead of any asset data being
        // gathered.
        usr.CheckUserWebsiteAccess();

        GARTATRO.WS.HoverAsset.Load(sender, e, ref DsAsset, ref children, ref type, ref lastlogon, ref assetid, ref dsAssetRelations, ref tasks, ref notes, ref agentnotes, ref metroimgs, ref lastnote, ref subscribers, ref subtype, ref assetrelationsdiv, ref userrelationsdiv, ref relationsrepeateruser, ref comments, ref docs, ref deploym, ref showpriority, ref inlocation);
    }
    protected System.Web.UI.HtmlControls.HtmlTableRow assetrelationsdiv;
    protected System.Web.UI.WebControls.Repeater relationsrepeateruser;
    protected System.Web.UI.HtmlControls.HtmlTableRow userrelationsdiv;
}
