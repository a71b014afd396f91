/*
 * Disables browser and proxy caching for the response, extends the script timeout, and hands all
 * request handling to a shared loader. It passes the loader the upload control, the document-name
 * box, and two public fields that the loader may replace.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class AssetActions : GARTATRO.NoViewStatePage
{
    protected HtmlForm frmAddComment;
    protected FileUpload fileup;
    protected TextBox txtdocname;
    protected Button btnOK;
    protected HtmlForm adddocfrm;
    protected HtmlForm addtogroupfrm;
    protected HtmlForm Form1;
    protected HtmlForm getqrcodes;
    protected HtmlForm Form2;
    protected HtmlForm getqrcodessingle;
    protected HtmlForm frmAssetfieldschange;
    protected HtmlInputHidden addingassets;
    protected HtmlForm Form3;
    protected HtmlForm selectuserfrm;
    protected HtmlForm frmAddRelation;
    protected FileUpload FileText;
    protected Button btnOKimg;
    protected HtmlForm frmUploadImg;
    protected HtmlForm frmaddtolocation;
    protected HtmlForm masseditinfoform;

    /// <summary>
    /// Passed by reference to the loader, so this empty table may be swapped for another instance
    /// before the page renders.
    /// </summary>
    public DataTable CustomFieldValues = new DataTable();
    public string comment;

    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    /// <summary>
    /// Applicationstate wrapper class
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
    
    protected void Page_Load(object sender, EventArgs e)
    {        
        // No-cache headers plus an already-past expiry keep browsers and proxies from reusing the
        // response.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
        // Allows the request up to 600 seconds before it is aborted.
        Server.ScriptTimeout = 600;
        GARTATRO.WS.AssetActions.Load(sender,e, fileup, txtdocname, ref comment, ref CustomFieldValues);
    }
    
    
}
