using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;
using GARTATRO.Enums;

public partial class editreport : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// These strings start empty so the page renders even when no saved report exists.
    /// </summary>
    public String lastsaved = ""; //last saved dateTime
    public String lastsavedby = ""; //last saved by
    public String prevlink = ""; //Previous view
    public String reporttitle = ""; //Report Title
    /// <summary>
    /// The report title is shown unless this is switched off.
    /// </summary>
    public bool showTitle = true;
}
