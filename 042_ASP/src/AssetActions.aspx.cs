/*
 * Page load turns off response caching, raises the script timeout, then lets a shared loader set
 * the public comment and custom-field table.
 */
using System;
using System.Data;
using System.Web;
using GARTATRO;

public partial class AssetActions : GARTATRO.NoViewStatePage
{
    public string comment;
    public System.Data.DataTable CustomFieldValues = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
        // Allows 600 seconds before the request times out.
        Server.ScriptTimeout = 600;

        GARTATRO.WS.AssetActions.Load(sender, e, fileup, txtdocname, out comment, ref CustomFieldValues);
    }
}
