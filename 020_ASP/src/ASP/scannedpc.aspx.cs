/*
 * Renders an HTML table of scan entries for the asset named by the AssetID request value, with one
 * row per record from the web50lastscancomp query. The constructor loads a shared string resource
 * and a file-dependency list once into static fields. FrameworkInitialize then attaches both to
 * the page and installs __RenderContent0 as the render method, so the output comes from that
 * method rather than from child controls. Rendering checks a permission first, then writes each
 * row with a status icon, a name, the wait days, the last time and the scan time.
 */
namespace ASP 
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Profile;
	using GARTATRO;

	[System.Runtime.CompilerServices.CompilerGlobalScope]
	public class scannedpc_aspx : Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
		/// <summary>
		/// Set once the first instance has filled the two static fields below, so later instances
		/// reuse them.
		/// </summary>
		private static bool __initialized;

		private static object __stringResource;

		private static object __fileDependencies;

		public scannedpc_aspx() {
			this.AppRelativeVirtualPath = "~/scannedpc.aspx";
			if (!__initialized) {
				__stringResource = this.ReadStringResource();
				__fileDependencies = this.GetWrappedFileDependencies(new string[] { "~/scannedpc.aspx" });
				__initialized = true;
			}
			// ScriptTimeout is in seconds and is set again on every new instance.
			Server.ScriptTimeout = 30000000;
		}

		protected DefaultProfile Profile {
			get {
				return ((DefaultProfile)(this.Context.Profile));
			}
		}

		protected override bool SupportAutoEvents {
			get {
				return false;
			}
		}

		protected global_asax ApplicationInstance {
			get {
				return ((global_asax)(this.Context.ApplicationInstance));
			}
		}
        
        int count;

		private void __BuildControlTree(scannedpc_aspx __ctrl) {
			__ctrl.ContentType = "text/html";
			__ctrl.ResponseEncoding = "utf-8";
			__ctrl.EnableViewState = false;
			__ctrl.EnableEventValidation = false;
			this.InitializeCulture();
			__ctrl.SetRenderMethodDelegate(new RenderMethod(this.__RenderContent0));
		}

        private void __RenderContent0(HtmlTextWriter __w, Control parameterContainer) {
        GARTATRO.User.Current().CheckRoleRedirect(Enums.Permission.AccessAssetManagement);
__w.Write("\r\n<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"sml\">\r\n    ");
        DataTable Assets = GARTATRO.DB.ExecuteObject("web50lastscancomp", true, GARTATRO.DB.NewDBParameter("@comp", Request["AssetID"]));
        count = 0;
 WriteUTF8ResourceString(__w, 55989, 456, true);
 
        foreach (DataRow Asset in Assets.Rows)
        {
__w.Write("\r\n    <tr>\r\n        <td width=\"16\" align=\"center\" valign=\"middle\">\r\n            ");
 // A DBNull Lasttime converts to an empty string, so a missing time shows nok.png and any other
 // value shows clock.png.
 if (Asset["Lasttime"].ToString() == "") {
__w.Write("\r\n            <img src=\"");
__w.Write(General.PathPrefix());
__w.Write("images/nok.png\" />\r\n            ");
 }
            else
            {  
__w.Write("\r\n            <img src=\"");
__w.Write(General.PathPrefix());
__w.Write("images/clock.png\" />\r\n            ");
 } 
__w.Write("\r\n        </td>\r\n        <td align=\"left\">\r\n            ");
__w.Write(HttpUtility.HtmlEncode(General.MakeTextok(Asset["CFGname"])));
__w.Write("&nbsp;\r\n        </td>\r\n        <td align=\"right\">\r\n            ");
__w.Write(HttpUtility.HtmlEncode(Asset["Waitdays"]));
__w.Write("&nbsp;\r\n        </td>\r\n        <td align=\"right\">\r\n            ");
 // A failure in this guarded cell writes a blank cell instead of breaking the rest of the table.
 try { 
__w.Write(HttpUtility.HtmlEncode(Asset["lasttime"]));
__w.Write("&nbsp;\r\n            ");
 } catch { 
__w.Write("\r\n            &nbsp;\r\n            ");
 } 
__w.Write("\r\n        </td>\r\n        <td align=\"right\">\r\n            ");
 try { 
__w.Write(Convert.ToDouble(Asset["Scantime"]).ToString("N2"));
__w.Write("\r\n            ");
 } catch { 
__w.Write("\r\n            &nbsp;\r\n            ");
 } 
__w.Write("\r\n        </td>\r\n    </tr>\r\n    ");

            count++;
        }
        
__w.Write("\r\n</table>\r\n");
}

		protected override void FrameworkInitialize() {
			base.FrameworkInitialize();
			this.SetStringResourcePointer(__stringResource, 0);
			this.__BuildControlTree(this);
			this.AddWrappedFileDependencies(__fileDependencies);
			// Turns on request validation, so later reads such as Request["AssetID"] are checked
			// as they are accessed.
			this.Request.ValidateInput();
		}

		public override int GetTypeHashCode() {
			return -950543551;
		}

		public override void ProcessRequest(HttpContext context) {
			base.ProcessRequest(context);
		}
    }
}
