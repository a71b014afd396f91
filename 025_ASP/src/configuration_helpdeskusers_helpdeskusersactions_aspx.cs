/*
 * Builds the page's "frmchangepermission" form, a 400-pixel-wide popup form that posts multipart
 * data, and hands drawing of its inner content to a render method instead of child controls.
 */
namespace ASP
{
	using System.Diagnostics;
	using System.Web;
	using System.Web.Caching;
	using System.Web.DynamicData;
	using System.Web.Security;
	using System.Web.SessionState;
	using System.Web.Profile;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using System.Web.UI.HtmlControls;
	using System.Data.Common;
	using System.Data.Linq;
	using System.Runtime.CompilerServices;
	using System.CodeDom.Compiler;
	using System.Diagnostics.CodeAnalysis;

	[CompilerGlobalScopeAttribute()]
	public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.IHttpHandler
	{
		
		#line hidden
		[DebuggerNonUserCode()]
		private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmchangepermission() {
			global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
			@__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
			// The page field is set before the form is configured, so other page code sees this
			// same instance with every setting below.
			this.@frmchangepermission = @__ctrl;
			@__ctrl.ID = "frmchangepermission";
			@__ctrl.Method = "post";
			@__ctrl.Name = "frmchangepermission";
			((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
			// Multipart encoding lets the post carry file uploads alongside ordinary fields.
			@__ctrl.Enctype = "multipart/form-data";
			((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 400px;");
			// Whatever the form shows inside is produced by __Renderfrmchangepermission when the
			// form renders.
			@__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Renderfrmchangepermission));
			__PageInspector_SetTraceData(new object[] {
				@__ctrl, null, 55546, 162, false});
			return @__ctrl;
		}
	}
}
