/*
 * Answers each load with an empty response that caches should not reuse: it sets expiry and
 * no-cache headers, then ends the response before any page output.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using GARTATRO;
using Newtonsoft.Json;
using System.Web.Script.Serialization;

public partial class Reportjson : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Expires = -1;
        Response.AddHeader("Pragma", "no-cache");
        Response.CacheControl = "no-cache";
        // Response.End stops the request here, so the return below and any page rendering never
        // run.
        Response.End();
        return;

    }

}
