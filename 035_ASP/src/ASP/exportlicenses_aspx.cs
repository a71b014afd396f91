/*
 * Handles a request for ~/exportlicenses.aspx and writes no markup of its own: its render delegate
 * gets the current user, runs a check against the EditLicenses permission, and then calls
 * General.ExportLicense. The constructor fills the static string resource and file dependency
 * fields once per type, guarded by __initialized. FrameworkInitialize then points each instance at
 * those statics, builds the control tree, which installs the render delegate, and registers the
 * dependencies. View state and event validation are turned off, and the response encoding is
 * UTF-8.
 */
using System.CodeDom.Compiler;
using System.Security;
using System.Security.Principal;
using System.Diagnostics;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.Hosting;

namespace ASP {
    /// <summary>
    /// exportlicenses_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class exportlicenses_aspx : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.SessionState.IReadOnlySessionState {

        /// <summary>
        /// Shared by every instance of the page, so the resource read and dependency setup below
        /// run only on the first construction.
        /// </summary>
        private static bool __initialized;

        /// <summary>
        /// Read once in the constructor; FrameworkInitialize hands it to each instance at offset 0.
        /// </summary>
        private static object __stringResource;

        /// <summary>
        /// Wraps the single path "~/exportlicenses.aspx"; FrameworkInitialize adds it to each
        /// instance.
        /// </summary>
        private static object __fileDependencies;

        /// <summary>
        /// exportlicenses_aspx constructor.
        /// </summary>
        /// <remarks>
        /// Auto-generated constructor.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public exportlicenses_aspx() {
            this.AppRelativeVirtualPath = "~/exportlicenses.aspx";
            if ((global::ASP.exportlicenses_aspx.__initialized == false)) {
                global::ASP.exportlicenses_aspx.__stringResource = this.ReadStringResource();
                string[] dependencies = new string[1];
                dependencies[0] = "~/exportlicenses.aspx";
                global::ASP.exportlicenses_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.exportlicenses_aspx.__initialized = true;
            }
            // Sits outside the __initialized guard, so it runs on every construction, not only the
            // first.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// profile property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                // The cast throws InvalidCastException if Context.Profile is not a DefaultProfile.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// SupportAutoEvents override.
        /// </summary>
        /// <remarks>
        /// Auto-generated override.
        /// </remarks>
        protected override bool SupportAutoEvents {
            get {
                // Returning false turns off automatic binding of handlers such as Page_Load by
                // method name.
                return false;
            }
        }

        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected global::global_asax ApplicationInstance {
            get {
                // The cast throws if the running application instance is not global_asax.
                return ((global::global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// __BuildControlTree method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(exportlicenses_aspx __ctrl) {
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            // Rendering then goes through __Render__control1 instead of the usual rendering of
            // child controls; none are added here.
            __ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Render__control1));
        }

        /// <summary>
        /// __Render__control1 method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        private void __Render__control1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {

	// The user object is used only for the permission check below.
	GARTATRO.User CurrentUser = GARTATRO.User.Current();
	// Runs before the export, so ExportLicense is reached only if this call returns normally.
	CurrentUser.CheckRoleRedirect(GARTATRO.Enums.Permission.EditLicenses);

	// Runs during rendering, after the permission check; nothing is written to __w here.
	GARTATRO.General.ExportLicense();

        }

        /// <summary>
        /// FrameworkInitialize method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(__fileDependencies);
            // Marks the request collections for validation, which then happens when they are first
            // read.
            this.Request.ValidateInput();
        }

        /// <summary>
        /// GetTypeHashCode method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed constant, so every instance of this type reports the same value.
            return 5381;
        }

        /// <summary>
        /// ProcessRequest method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
