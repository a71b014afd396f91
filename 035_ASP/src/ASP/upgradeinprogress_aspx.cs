/*
 * Shows a progress page while an upgrade runs, and is also the URL its own script polls. The
 * control tree has a head holding an empty title, then a form named form1 whose render delegate
 * writes the status text. The page-level delegate writes a script block, then the head
 * (Controls[0]), then a body wrapping the form (Controls[1]). A request with action=checkReady
 * gets none of this markup. The action values "schema" and "server" hide one of two progress
 * paragraphs. ServerCurrentlyUpdating and CurrentSchema are inherited members read at render time.
 * Static markup comes from a string resource that the constructor loads once per type.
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
    /// upgradeinprogress_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class upgradeinprogress_aspx : global::UpgradeInProgress, global::System.Web.IHttpHandler {

        /// <summary>
        /// Shared by every instance, so the resource read and dependency setup in the constructor
        /// happen once per type.
        /// </summary>
        private static bool __initialized;

        private static object __stringResource;

        /// <summary>
        /// Wraps both the .aspx path and its .cs code file.
        /// </summary>
        private static object __fileDependencies;

        /// <summary>
        /// upgradeinprogress_aspx constructor.
        /// </summary>
        /// <remarks>
        /// Auto-generated constructor.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public upgradeinprogress_aspx() {
            this.AppRelativeVirtualPath = "~/UpgradeInProgress.aspx";
            if ((global::ASP.upgradeinprogress_aspx.__initialized == false)) {
                global::ASP.upgradeinprogress_aspx.__stringResource = this.ReadStringResource();
                string[] dependencies = new string[2];
                dependencies[0] = "~/UpgradeInProgress.aspx";
                dependencies[1] = "~/UpgradeInProgress.aspx.cs";
                global::ASP.upgradeinprogress_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.upgradeinprogress_aspx.__initialized = true;
            }
            // Outside the __initialized guard, so it is set on every construction.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// __BuildControl__control3 method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control3() {
            // Gets no text or children; its only use is as the head's child.
            global::System.Web.UI.HtmlControls.HtmlTitle title = new global::System.Web.UI.HtmlControls.HtmlTitle();
            return title;
        }

        /// <summary>
        /// __BuildControl__control2 method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead __BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead head = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            global::System.Web.UI.HtmlControls.HtmlTitle title = this.__BuildControl__control3();
            global::System.Web.UI.IParserAccessor parser = ((global::System.Web.UI.IParserAccessor)(head));
            // The title becomes the only parsed child of the head.
            parser.AddParsedSubObject(title);
            return head;
        }

        /// <summary>
        /// __BuildControlform1 method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm form = new global::System.Web.UI.HtmlControls.HtmlForm();
            // The form is stored in form1 before its ID and render delegate are set.
            this.form1 = form;
            form.ID = "form1";
            // The form's content comes from __Renderform1 rather than from parsed children, and it
            // has none.
            form.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Renderform1));
            return form;
        }

        /// <summary>
        /// __Renderform1 method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        private void __Renderform1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            // Writes a stored span of static markup from the string resource. The PathPrefix
            // output that follows is written raw as the start of the loading image URL.
            this.WriteUTF8ResourceString(__w, 1257, 302, true);
            __w.Write(GARTATRO.General.PathPrefix());
            __w.Write("images/loading.gif\" style=\"vertical-align: middle;margin-right:10px\">\r\n        </div>\r\n        <div style=\"display: inline-block\"><b style=\"vertical-align: middle; white-space: pre-wrap;\" id=\"processingserver\">");
            // A null or empty name selects the generic text. Otherwise the name is HTML-encoded,
            // so "a<b" is written as "a&lt;b".
            if (!string.IsNullOrEmpty(this.ServerCurrentlyUpdating)) {
                __w.Write("Scanserver '");
                __w.Write(global::System.Web.HttpUtility.HtmlEncode(this.ServerCurrentlyUpdating));
                __w.Write("' is currently updating Ralvorix.");
            }
            else {
                __w.Write("Update in progress.");
            }
            __w.Write("</b>\r\n            <p id=\"serverupdate\" ");
            // Request["action"] is null when absent, so both paragraphs stay visible unless action
            // is exactly "schema" or "server".
            if ((this.Request["action"] == "schema")) {
                __w.Write("style=\"display: none;\"");
            }
            __w.Write(">Applying database scripts or waiting for <br />encryption file creation by Ralvorix service.</p>\r\n            <p id=\"schemaupdate\" ");
            if ((this.Request["action"] == "server")) {
                __w.Write("style=\"display: none;\"");
            }
            __w.Write(">Processing script <span id=\"currentSchema\">");
            // With CurrentSchema 3 and a required version of 7, the text reads "Processing script
            // 3 of 7".
            __w.Write(this.CurrentSchema);
            __w.Write("</span> of ");
            __w.Write(GARTATRO.General.GetRequiredSchemaVersion());
            this.WriteUTF8ResourceString(__w, 1559, 380, true);
        }

        /// <summary>
        /// __BuildControlTree method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(upgradeinprogress_aspx __ctrl) {
            // View state and event validation are off for the whole page.
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlHead head = this.__BuildControl__control2();
            global::System.Web.UI.IParserAccessor parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            // The head is added before the form, so it is Controls[0] and the form is Controls[1];
            // __Render__control1 depends on this order.
            parser.AddParsedSubObject(head);
            global::System.Web.UI.HtmlControls.HtmlForm form = this.__BuildControlform1();
            parser.AddParsedSubObject(form);
            // Everything written for this page goes through __Render__control1.
            __ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Render__control1));
        }

        /// <summary>
        /// __Render__control1 method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        private void __Render__control1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            // For action=checkReady nothing is written here, and the head and form are not
            // rendered either, because they are rendered only from inside this block.
            if ((this.Request["action"] != "checkReady")) {
                __w.Write("\r\n<script src=\"");
                // ResolveUrl turns "~/" into a path under the application root. The web version is
                // appended as a query string, so the script URL changes when the version changes.
                __w.Write(this.ResolveUrl("~/js/jquery-1.9.1.min.js?" + GARTATRO.General.GetWebversion(false)));
                this.WriteUTF8ResourceString(__w, 1939, 275, true);
                __w.Write(GARTATRO.General.PathPrefix());
                // The emitted script requests this page with action=checkReady and navigates away
                // when the first comma-separated field of the reply is "True".
                __w.Write("upgradeinprogress.aspx?action=checkReady\", function (result) {\r\n            if (result.split(\",\")[0] == \"True\") window.location = \"");
                __w.Write(GARTATRO.General.PathPrefix());
                this.WriteUTF8ResourceString(__w, 2214, 752, true);
                // Renders the head, which holds the empty title.
                parameterContainer.Controls[0].RenderControl(__w);
                __w.Write("\r\n<body>\r\n    ");
                // Renders the form, which runs __Renderform1 to write the status text.
                parameterContainer.Controls[1].RenderControl(__w);
                __w.Write("\r\n</body>\r\n</html>\r\n");
            }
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
            // Lets the WriteUTF8ResourceString calls in the render methods find their spans in the
            // resource read by the constructor.
            this.SetStringResourcePointer(global::ASP.upgradeinprogress_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.upgradeinprogress_aspx.__fileDependencies);
            // Marks the request collections, including the "action" value read during rendering,
            // for validation when they are first read.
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
            return -1630611379;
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
