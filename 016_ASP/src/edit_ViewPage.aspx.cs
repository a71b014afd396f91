/*
 * Holds public page fields for ViewPage, on top of NoViewStatePage. Template and tab IDs start at
 * 1 and 0, and the global flag starts off.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;
using GARTATRO.Enums;
using RalvorixWebsite;
using GARTATRO.WS;


public partial class ViewPage : GARTATRO.NoViewStatePage
{

	#region Variables

	public String Loadertext;
	public int NumberOfWidgets;
    public int TemplateID = 1;
    public int tabID = 0;
    public bool isGlobal = false;
	#endregion Variables
      
}
