/*
 * Builds and renders the scanning server actions page. FrameworkInitialize points the page at its
 * string resource, then BuildControlTree adds seven controls to the page in a fixed order and
 * installs RenderPage as its render delegate. RenderPage uses the request's action value to pick
 * which control to draw, by its index in that order, and draws nothing on a postback. The last
 * control is an empty form whose fields RenderDomainControllerForm writes, filled from the current
 * domain controller when editing.
 */
#pragma warning disable 1591

namespace ASP
{
    
    
    public partial class scanning_scanningmethods_scanningserveractions_aspx : global::Scanning_ScanningMethods_ScanningServerActions, System.Web.IHttpHandler
    {
        /// <summary>
        /// frmUploadScanningText control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm frmUploadScanningText;
        
        /// <summary>
        /// Form4 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form4;
        
        /// <summary>
        /// importForm control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm importForm;
        
        /// <summary>
        /// Form6 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form6;
        
        /// <summary>
        /// acteditscantargetFrm control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm acteditscantargetFrm;
        
        /// <summary>
        /// Combined with the path prefix in the actEditScanTarget branch to form the URL that the
        /// page's own script calls with action getscantime.
        /// </summary>
        private const string PagePath = "Scanning/ScanningMethods/ScanningServerActions.aspx";
        
        /// <summary>
        /// Creates a form with no child controls, so the delegate alone draws its content. It
        /// becomes Controls[6], which RenderPage draws for the add and edit domain controller
        /// actions.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlForm BuildDomainControllerForm()
        {
            global::System.Web.UI.HtmlControls.HtmlForm form = new global::System.Web.UI.HtmlControls.HtmlForm();
            form.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(RenderDomainControllerForm));
            return form;
        }
        
        private void RenderDomainControllerForm(global::System.Web.UI.HtmlTextWriter writer, global::System.Web.UI.Control container)
        {
            writer.Write("\r\n    ");
            // The string comparison is exact and case-sensitive. Any other action, such as
            // AddPreferredDomainController, leaves the id at 0 and the text fields empty.
            bool editing = Request["action"] == "EditPreferredDomainController";
            writer.Write("\r\n    <input type=\"hidden\" name=\"servername\" value=\"");
            // Request's indexer looks the key up in the query string, form, cookies and server
            // variables. The value is HTML-encoded so that quotes in it cannot end the value
            // attribute.
            writer.Write(global::System.Web.HttpUtility.HtmlEncode(Request["Servername"]));
            writer.Write("\"/>\r\n    <input type=\"hidden\" name=\"id\" value=\"");
            // When editing, the hidden id holds the current domain controller's ID. Otherwise it
            // is 0.
            if (editing)
            {
                Response.Write(global::System.Web.HttpUtility.HtmlEncode(CurrentDomainController["DomainControllerID"]));
            }
            else
            {
                Response.Write(0);
            }
            writer.Write("\"/>\r\n        <table>\r\n            <tr>\r\n                <td>Domain Controller DNS name</td>\r\n                <td style=\"padding-left: 10px\"><input type=\"text\" name=\"dns\" style=\"width: 200px;\" class=\"stylish required\" value=\"");
            if (editing)
            {
                Response.Write(global::System.Web.HttpUtility.HtmlEncode(CurrentDomainController["DomainControllerDns"]));
            }
            writer.Write("\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td>Domain Netbios</td>\r\n                <td style=\"padding-left: 10px\"><input type=\"text\" name=\"netbios\" style=\"width: 200px;\" class=\"stylish required netbios netbiosvalid\" value=\"");
            if (editing)
            {
                Response.Write(global::System.Web.HttpUtility.HtmlEncode(CurrentDomainController["DomainNetbios"]));
            }
            writer.Write("\"/></td>\r\n            </tr>\r\n        </table>\r\n    ");
        }
        
        private void BuildControlTree(scanning_scanningmethods_scanningserveractions_aspx page)
        {
            // Turning off view state and event validation means posted values are not checked
            // against what was rendered, and controls keep no state across postbacks.
            page.ResponseEncoding = "utf-8";
            page.EnableViewState = false;
            page.EnableEventValidation = false;
            this.InitializeCulture();
            global::System.Web.UI.IParserAccessor parser = page;
            // The order of these calls fixes each control's index in Controls, and RenderPage
            // depends on those indexes. For example, adding a control before Form4 would move
            // Form4 from index 1 to 2, so frmaddexclusion would draw the import form instead.
            parser.AddParsedSubObject(__BuildControlfrmUploadScanningText());
            parser.AddParsedSubObject(__BuildControlForm4());
            parser.AddParsedSubObject(__BuildControlimportForm());
            parser.AddParsedSubObject(__BuildControlForm6());
            parser.AddParsedSubObject(__BuildControl__control6());
            parser.AddParsedSubObject(__BuildControlacteditscantargetFrm());
            parser.AddParsedSubObject(BuildDomainControllerForm());
            page.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(RenderPage));
        }
        
        private void RenderPage(global::System.Web.UI.HtmlTextWriter writer, global::System.Web.UI.Control container)
        {
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            // This check stands alone, outside the else-if chain below. Every branch requires a
            // first request, so a postback renders nothing.
            if (!IsPostBack && Action == "addscanningtext")
            {
                container.Controls[0].RenderControl(writer);
                writer.Write("\r\n  ");
            }
            if (!IsPostBack && Request["action"] == "frmaddexclusion")
            {
                container.Controls[1].RenderControl(writer);
                writer.Write("\r\n\r\n  ");
            }
            else if (Request["action"] == "loadimportranges" && !IsPostBack)
            {
                // Writes a slice of the string resource that FrameworkInitialize registered, given
                // by offset and length, and then the control itself.
                WriteUTF8ResourceString(writer, 16941, 3264, true);
                container.Controls[2].RenderControl(writer);
                writer.Write("   \r\n  ");
            }
            else if (!IsPostBack && Request["action"] == "acteditexclusion")
            {
                WriteUTF8ResourceString(writer, 20205, 828, true);
                writer.Write(GARTATRO.General.PathPrefix());
                WriteUTF8ResourceString(writer, 21033, 3710, true);
                writer.Write(GARTATRO.General.PathPrefix());
                WriteUTF8ResourceString(writer, 24743, 2122, true);
                container.Controls[3].RenderControl(writer);
                writer.Write("\r\n\r\n  ");
            }
            else if (!IsPostBack && Request["action"] == "actaddscanningtarget")
            {
                WriteUTF8ResourceString(writer, 26865, 6838, true);
                container.Controls[4].RenderControl(writer);
                writer.Write("\r\n");
            }
            else if (!IsPostBack && Request["action"] == "actEditScanTarget")
            {
                WriteUTF8ResourceString(writer, 33703, 1231, true);
                // The scan target type is HTML-encoded before it goes into the markup that
                // surrounds the edit form.
                writer.Write(global::System.Web.HttpUtility.HtmlEncode(Request["type"].ToString()));
                WriteUTF8ResourceString(writer, 34934, 1106, true);
                writer.Write(GARTATRO.General.PathPrefix());
                // Writes part of a script call. The IP range and timeout come from the edit fields
                // at run time, and the server name that follows closes the object.
                writer.Write(PagePath + "\", { action: \"getscantime\", ipstart: $('#IpstartEdit').val(), ipend: $('#IpendEdit').val(), timeout: $('#PingTimeoutEdit').val(), servername: \"");
                writer.Write(global::System.Web.HttpUtility.HtmlEncode(Request["Servername"]));
                WriteUTF8ResourceString(writer, 36040, 5519, true);
                container.Controls[5].RenderControl(writer);
                writer.Write("\r\n\r\n    \r\n");
            }
            else if (!IsPostBack)
            {
                if (Request["action"] == "AddPreferredDomainController" || Request["action"] == "EditPreferredDomainController")
                {
                    container.Controls[6].RenderControl(writer);
                    writer.Write("\r\n");
                }
            }
        }
        
        /// <summary>
        /// The string resource pointer is set before the tree is built, so that the resource writes
        /// in RenderPage can find their text. ValidateInput turns on request validation for the
        /// collections that are read afterwards.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            SetStringResourcePointer(__stringResource, 0);
            BuildControlTree(this);
            AddWrappedFileDependencies(__fileDependencies);
            Request.ValidateInput();
        }
        
        /// <summary>
        /// A fixed value that identifies this page type.
        /// </summary>
        public override int GetTypeHashCode()
        {
            return -1182007700;
        }
        
        /// <summary>
        /// Passes the request to the base page, which runs the full page lifecycle.
        /// </summary>
        public override void ProcessRequest(global::System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
