/*
 * Renders the comment list for one asset inside the "assetdetail" content area of the asset master
 * page. The constructor loads the string resource and the file dependency list once per process.
 * FrameworkInitialize then builds the control tree, which registers a template whose container
 * draws its output through __RenderContent2. That render method checks access, reads the asset's
 * comments newest first, and writes a small script with the comment count and a row toggle
 * handler. It then writes one table row per comment, adding add, edit and delete links only for
 * users holding AddComments.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using global::GARTATRO.Enums;
    using global::GARTATRO;


    public class assetcomments_aspx : global::GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {

        /// <summary>
        /// Shared by all instances, so the resource read and dependency wrapping in the constructor
        /// run for the first page object only; later instances reuse the two static fields below.
        /// </summary>
        private static bool @__initialized = false;
        private static object @__stringResource;
        private static object @__fileDependencies;

        protected DefaultProfile Profile
        {
            get
            {
                return ((DefaultProfile)(this.Context.Profile));
            }
        }

        protected override bool SupportAutoEvents
        {
            get
            {
                return false;
            }
        }

        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            // The container gets a render delegate instead of child controls, so everything in the
            // content area is written directly by __RenderContent2 when the container renders.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent2));
        }

        private void __RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n");
            // Runs before the request or database is touched, so a user without
            // AccessAssetManagement is redirected before any comment is read.
            GARTATRO.User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);
            // int.Parse throws if AssetID is missing or not an integer, so "12a" aborts the
            // render. The parsed value feeds only the add link; the query below binds the raw
            // request string as its parameter.
            int assetId = int.Parse(Request["AssetID"]);
            // Ordering by commentid descending puts the highest id first, so ids 2, 5 and 7 render
            // as 7, 5, 2.
            DataTable dtcomments = DB.ExecuteDataset("select * from tblAssetComments where assetid=@assetid order by commentid desc", true, DB.NewDBParameter("@assetid", Request["AssetID"]));
            @__w.Write("\r\n <script type=\"text/javascript\">\r\n     var commentCount; \r\n     $(document).ready(function ()  {\r\n         commentCount = ");
            // The row count goes into the client script, so three comments yield "commentCount =
            // 3;".
            @__w.Write(dtcomments.Rows.Count);
            // In the script, a click on a row of tblcomments toggles the 'hide' class on the
            // following row and swaps ExpandButton and CollapseButton on its .exp-col element;
            // clicks on linked images are ignored.
            @__w.Write(";\r\n           \r\n         //tblcomments click event\r\n         $(function () {\r\n             $(\'#tblcomments tr\').click(function (e) {\r\n\r\n                 var table = $(this).closest(\'table\');\r\n                 if (table.attr(\'id\') === \'tblcomments\') {\r\n\r\n                     if (!$(e.target).is(\'a img\')) {\r\n\r\n                         var list = $(this).find(\'.exp-col\');\r\n                         if ($(this).next().hasClass(\'hide\')) {                            \r\n                             list.removeClass(\'ExpandButton\').addClass(\'CollapseButton\');\r\n                             \r\n                             $(this).next().removeClass(\'hide\')\r\n                         } else {\r\n                             $(this).next().addClass(\'hide\');\r\n                             list.removeClass(\'CollapseButton\').addClass(\'ExpandButton\');\r\n                         }\r\n                     }\r\n                 }\r\n             });\r\n\r\n             //$(\'.hiddenrow\').click(function () {alert(\'You clicked table2.\')});\r\n         });\r\n                  \r\n     });\r\n </script>\r\n<table id=\"tblcomments\" class=\"tbl\" width=\"100%\" cellspacing=\"0\" cellpadding=\"0\">\r\n  <tr align=\"center\">    \r\n    <th class=\"headercol\" scope=\"col\"> &nbsp;</th>    \r\n   ");
            // The same permission is checked again for the header cells and for each row, so the
            // add link, the two extra header cells and the edit and delete cells appear together
            // or not at all.
            if (GARTATRO.User.Current().IsInRole(Permission.AddComments)) {
                @__w.Write("\r\n    <div style=\"margin:6px;\">\r\n        <a class=\"btn\" id=\"addComment\" href=\"AssetActions.aspx?action=addcomment&assetId=");
                @__w.Write(HttpUtility.HtmlEncode(assetId));
                @__w.Write("\" title=\"Add comment\"><img src=\"");
                @__w.Write(General.PathPrefix());
                @__w.Write("images/comment.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Add comment</a>\r\n    </div>\r\n");
            }
            @__w.Write("\r\n   \r\n    <th align=\"left\" class=\"headercol\">Date</th>  \r\n    <th align=\"left\" class=\"headercol\">Comment</th>\r\n    <th align=\"left\" class=\"headercol\">Added By</th> \r\n  ");
            if (GARTATRO.User.Current().IsInRole(Permission.AddComments)) {
                @__w.Write("    \r\n    <td class=\"tblcell\" style=\"white-space: nowrap\">&nbsp;</td>\r\n    <td class=\"tblcell\" style=\"white-space: nowrap\">&nbsp;</td>\r\n  ");
            }
            @__w.Write("  \r\n   <td align=\"right\" valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\r\n  </tr>\r\n  ");
            // i starts at 1, so the first row gets no class and every second row (i = 2, 4, ...)
            // gets class "ne".
            int i = 1;
            foreach (DataRow dr in dtcomments.Rows) {
                @__w.Write("\r\n  <tr valign=\"top\" ");
                if (i % 2 == 0) {
                    @__w.Write("class=\"ne\"");
                }
                @__w.Write(">\r\n    <td align=\"center\" class=\"stippel\"><img src=\"");
                @__w.Write(General.PathPrefix());
                @__w.Write("images/comment.png\" width=\"16\" height=\"16\" /></td>\r\n    <td class=\"lef\" style=\"white-space: nowrap\">");
                // The Added column is cast straight to DateTime, so a DBNull value throws an
                // InvalidCastException here. It is then formatted with the current user's
                // DateFormatTime.
                @__w.Write(((DateTime)dr["Added"]).ToString(GARTATRO.User.Current().DateFormatTime));
                @__w.Write("</td>\r\n    <td class=\"lef\"><div>");
                @__w.Write(General.FixMessage(HttpUtility.HtmlEncode(dr["Comment"].ToString())));
                @__w.Write("</div></td>\r\n    <td class=\"lef\" style=\"white-space: nowrap\">");
                @__w.Write(HttpUtility.HtmlEncode(dr["AddedBy"]));
                @__w.Write("</td>\r\n");
                if (GARTATRO.User.Current().IsInRole(Permission.AddComments)) {
                    @__w.Write("    \r\n    <td class=\"lef\" style=\"white-space: nowrap\"><a href=\"AssetActions.aspx?action=editcomment&commentId=");
                    // CommentID is passed in the query string to AssetActions.aspx, along with the
                    // action name, for both edit and delete.
                    @__w.Write(HttpUtility.HtmlEncode(dr["CommentID"]));
                    @__w.Write("\" class=\"editrow\"><img src=\"");
                    @__w.Write(General.PathPrefix());
                    @__w.Write("images/edit.png\" width=\"16\" height=\"16\" title=\"Edit comment\" /></a></td>\r\n    <td class=\"lef\" style=\"white-space: nowrap\"><a href=\"AssetActions.aspx?action=delcomment&commentId=");
                    @__w.Write(HttpUtility.HtmlEncode(dr["CommentID"]));
                    @__w.Write("\" class=\"deleterow\"><img src=\"");
                    @__w.Write(General.PathPrefix());
                    @__w.Write("images/comment_delete.png\" width=\"16\" height=\"16\" title=\"Delete comment\" /></a></td>\r\n   ");
                }
                @__w.Write(" <td class=\"lef\">&nbsp;</td>\r\n  </tr>\r\n  ");
                i = i + 1;
            }
            @__w.Write("\r\n</table>\r\n");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public assetcomments_aspx() {
            this.AppRelativeVirtualPath = "~/AssetComments.aspx";
            if ((@__initialized == false)) {
                // The list covers this page and both master pages with their code files. It is
                // wrapped once and attached to every instance in FrameworkInitialize.
                string[] fileDependencies = new string[] {
                    "~/AssetComments.aspx",
                    "~/asset.master",
                    "~/asset.master.cs",
                    "~/main.master",
                    "~/main.master.cs"};
                @__stringResource = this.ReadStringResource();
                @__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                @__initialized = true;
            }
            // Sets the script timeout, in seconds, on every construction, so it applies to each
            // request this page handles.
            Server.ScriptTimeout = 30000000;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The steps run in order: base setup, resource pointer, control tree, dependencies,
            // and finally ValidateInput. ValidateInput marks the Request collections so that later
            // reads of them are checked by request validation.
            this.SetStringResourcePointer(@__stringResource, 0);
            @__BuildControlTree(this);
            AddWrappedFileDependencies(@__fileDependencies);
            this.Request.ValidateInput();
        }

#pragma warning disable 1591

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -892091304;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }

#pragma warning restore 1591

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(assetcomments_aspx @__ctrl) {
            this.MasterPageFile = "~/asset.master";
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            // Binds __BuildControlContent2 to the master's "assetdetail" placeholder; the master
            // page file must be set first for that placeholder to exist.
            this.AddContentTemplate("assetdetail", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // The page itself receives only a line break; all visible content comes through the
            // content template above.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n"));
        }
    }
}
