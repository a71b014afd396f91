/*
 * A page whose public fields and three protected controls are all handed by reference to
 * GARTATRO.WS.HoverAsset.Load, together with the page's sender and event arguments, after the
 * current user's website access check runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using GARTATRO;

public class hoverasset : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// The tables start as empty objects, so they are not null unless the loader replaces them,
    /// whereas dsAssetRelations starts as null.
    /// </summary>
    public DataTable DsAsset = new DataTable();
    public int children;
    public DataTable lastlogon = new DataTable();
    public int type;

    public int assetid;
    public DataTable dsAssetRelations;
    public int tasks;
    public int notes;
    public int agentnotes;
    public string lastnote = "";
    public string[] metroimgs;
    public int subtype;
    public int comments;
    public int docs;
    public int deploym;
    public bool showpriority;
    public bool inlocation;
    public DataTable subscribers = new DataTable();
    protected System.Web.UI.HtmlControls.HtmlTableRow assetrelationsdiv;
    protected System.Web.UI.WebControls.Repeater relationsrepeateruser;
    protected System.Web.UI.HtmlControls.HtmlTableRow userrelationsdiv;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // Argument order must match the loader's parameter list.
        GARTATRO.WS.HoverAsset.Load(sender, e, ref DsAsset, ref children, ref type, ref lastlogon, ref assetid, ref dsAssetRelations, ref tasks, ref notes, ref agentnotes, ref metroimgs, ref lastnote, ref subscribers, ref subtype, ref assetrelationsdiv, ref userrelationsdiv, ref relationsrepeateruser, ref comments, ref docs, ref deploym, ref showpriority, ref inlocation);
    }
}
