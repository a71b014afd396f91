/*
 * Declares the controls of a page with several forms and, for each weekday, a checkbox paired with
 * two text inputs. On load it checks the current user against the EditConfiguration permission,
 * then passes the load event on to a shared handler.
 */
using System;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO;
	public partial class configuration_HelpdeskSetup_HelpdeskSetupActions : NoViewStatePage
	{
		protected HtmlForm Form1;
		protected HtmlForm frmaddexclusion;
		/// <summary>
		/// Each day from Monday to Sunday repeats one pattern: a checkbox followed by its txtDay
		/// and txtDay2 inputs.
		/// </summary>
		protected CheckBox chMon;
		protected HtmlInputText txtMon;
		protected HtmlInputText txtMon2;
		protected CheckBox chTue;
		protected HtmlInputText txtTue;
		protected HtmlInputText txtTue2;
		protected CheckBox chWed;
		protected HtmlInputText txtWed;
		protected HtmlInputText txtWed2;
		protected CheckBox chThu;
		protected HtmlInputText txtThu;
		protected HtmlInputText txtThu2;
		protected CheckBox chFri;
		protected HtmlInputText txtFri;
		protected HtmlInputText txtFri2;
		protected CheckBox chSat;
		protected HtmlInputText txtSat;
		protected HtmlInputText txtSat2;
		protected CheckBox chSun;
		protected HtmlInputText txtSun;
		protected HtmlInputText txtSun2;
		protected HtmlForm Form2;
		protected HtmlForm frmaddscheduletype;
		protected HtmlForm addshownrelationfrm;
		protected HtmlForm Form3;
		protected HtmlForm addslafrm;

		/// <summary>
		/// The cast fails with InvalidCastException if the context profile is not a DefaultProfile.
		/// </summary>
		protected DefaultProfile Profile {
			get { return (DefaultProfile)Context.Profile; }
		}
		protected ASP.global_asax ApplicationInstance {
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}

		protected void Page_Load(object sender, EventArgs e)
		{
            // The permission check runs before the shared handler, so the load logic comes after
            // the role check.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
            GARTATRO.CF.HelpdeskSetupActions.Load(sender, e);
		}
	}
