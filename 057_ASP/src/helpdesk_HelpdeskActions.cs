/*
 * Serves one page that runs helpdesk actions. The page takes session state read-only. Profile and
 * ApplicationInstance give typed access to the request context. The many form fields are declared
 * for the page's forms, and this class never reads them. On load, the page checks the current
 * user's website access, then hands the request to HelpdeskActions.Load. That handler can write
 * its result into the public strdata field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using GARTATRO;
using System.Web.SessionState;
/// <summary>
/// With IReadOnlySessionState, ASP.NET lets the page read the session but does not save changes to
/// it.
/// </summary>
public class helpdesk_HelpdeskActions : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
	/// <summary>
	/// The cast throws InvalidCastException if Context.Profile is not a DefaultProfile.
	/// </summary>
	protected System.Web.Profile.DefaultProfile Profile
	{
		get
		{
			return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
		}
	}
	
	/// <summary>
	/// Same cast rule: the running application object must be an ASP.global_asax.
	/// </summary>
	protected ASP.global_asax ApplicationInstance
	{
		get
		{
			return ((ASP.global_asax)(this.Context.ApplicationInstance));
		}
	}
	
	/// <summary>
	/// These form references are never used in this class; Page_Load leaves all form handling to
	/// the action handler.
	/// </summary>
	protected System.Web.UI.HtmlControls.HtmlForm frmAssignTicket;
	
	protected System.Web.UI.HtmlControls.HtmlForm frmchangetypes;
	
	protected System.Web.UI.HtmlControls.HtmlForm frmchangepriorities;
	
	protected System.Web.UI.HtmlControls.HtmlForm frmrenamefilter;
	
	protected System.Web.UI.HtmlControls.HtmlForm addassetfrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm edittickfrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm selectknowledgefrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm editnotefrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm frmedittickclient;
	
	protected System.Web.UI.HtmlControls.HtmlForm editnotehistoryfrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm changeslafrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm customslafrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm customfieldselect;
	
	protected System.Web.UI.HtmlControls.HtmlForm duplicateticketfrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm addfromoutsidefrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm addassetnewticketfrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm selectclientfrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm removeccclientfrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm frmSelectSubscriber;
	
	protected System.Web.UI.HtmlControls.HtmlForm submitemailfrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm selecttemplatefrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm changefooterfrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm frmAddSubscription;
	
	protected System.Web.UI.HtmlControls.HtmlForm frmAddCustomFollowup;
	
	protected System.Web.UI.HtmlControls.HtmlForm addtemplatefrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm addclientfrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm frmChangeteams;
	
	protected System.Web.UI.HtmlControls.HtmlForm frmEditDescription;
	
	protected System.Web.UI.HtmlControls.HtmlForm editsubjecthistoryfrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm settimeworkedfrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm selectcustomfieldsfrm;
	
	protected System.Web.UI.HtmlControls.HtmlForm frmchangetemplatetext;
	
	/// <summary>
	/// Public, and filled by reference from Page_Load; it stays null until the handler assigns it.
	/// </summary>
	public string strdata;
	
	protected void Page_Load(object sender, System.EventArgs e)
	{
		// The access check runs first, so the action handler runs only if this call returns.
		GARTATRO.User.Current().CheckUserWebsiteAccess();
		// Passing strdata by ref lets the handler replace the page's field directly rather than
		// return a value.
		GARTATRO.WS.HelpdeskActions.Load(sender, e, ref strdata);
	}
}
