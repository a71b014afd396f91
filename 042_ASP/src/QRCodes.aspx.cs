/*
 * Checks the configuration-edit permission, then sends the response to one of two QR code
 * generators in GARTATRO.General.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;

public partial class qrcodes : Page
{
    public qrcodes()
    {
        EnableViewState = false;
        EnableEventValidation = false;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        // Any value of single, even an empty one, picks the single-code path; only its absence
        // picks the full set.
        if (Request["single"] != null)
        {
            GARTATRO.General.QRCodesSingle();
        }
        else
        {
            GARTATRO.General.QRCodes();
        }
    }
}
