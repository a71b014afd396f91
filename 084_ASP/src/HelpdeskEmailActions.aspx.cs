/*
 * Checks the current user for the EditConfiguration permission, then hands the page load, with the
 * same sender and event arguments, to GARTATRO.CF.HelpdeskEmailActions.Load.
 */
using System;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using GARTATRO;
	public partial class configuration_HelpdeskEmail_HelpdeskEmailActions : NoViewStatePage
	{
		protected HtmlForm Form2;

		/// <summary>
		/// The cast throws InvalidCastException when Context.Profile is not a DefaultProfile.
		/// </summary>
		protected DefaultProfile Profile {
			get { return (DefaultProfile)Context.Profile; }
		}
		protected ASP.global_asax ApplicationInstance {
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
			GARTATRO.CF.HelpdeskEmailActions.Load(sender, e);
		}
	}
