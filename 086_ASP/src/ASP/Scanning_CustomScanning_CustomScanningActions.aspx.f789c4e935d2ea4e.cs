/*
 * Builds and renders a popup that shows one of two small forms, picked by the request's action
 * value. One form takes a file name and an enabled flag; the other takes a registry root key,
 * path, value and enabled flag. FrameworkInitialize builds both forms as the page's first two
 * child controls. The render delegate then writes only the matching form, chosen by its index,
 * plus a short footer. Postbacks and any other action write no markup.
 */
#pragma warning disable 1591

namespace ASP {
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    
    /// <summary>
    /// scanning_customscanning_customscanningactions_aspx class.
    /// </summary>
    /// <remarks>
    /// Builds the layout of the custom scanning actions page.
    /// </remarks>
    public class scanning_customscanning_customscanningactions_aspx : global::Scanning_CustomScanning_CustomScanningActions, System.Web.IHttpHandler {

        public scanning_customscanning_customscanningactions_aspx() {
            AppRelativeVirtualPath = "~/Scanning/CustomScanning/CustomScanningActions.aspx";
            // ScriptTimeout is in seconds, so 30000000 lifts the execution limit to about 347
            // days.
            Server.ScriptTimeout = 30000000;
        }

        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The base setup runs first, then the tree is built, so every control exists before
            // load-time code touches the fields.
            BuildControlTree();
        }

        private void BuildControlTree() {
            ResponseEncoding = "utf-8";
            EnableViewState = false;
            EnableEventValidation = false;
            InitializeCulture();
            IParserAccessor parser = this;
            // Order matters: the file form becomes Controls[0] and the registry form Controls[1],
            // the indexes RenderPage uses. Swapping these calls would render the wrong form for
            // each action.
            parser.AddParsedSubObject(BuildFileForm());
            parser.AddParsedSubObject(BuildRegistryForm());
            // Replaces normal child rendering with RenderPage, so the forms appear only when that
            // method calls RenderControl on them.
            SetRenderMethodDelegate(new RenderMethod(RenderPage));
        }

        private HtmlForm BuildFileForm() {
            HtmlForm form = new HtmlForm();
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            IParserAccessor parser = form;
            parser.AddParsedSubObject(new LiteralControl("\r\n    <label style=\"width:80px;\">Filename:</label>\r\n    "));

            TextBox fileName = new TextBox();
            // Stores the control in the base class field so the code-behind can reach it after the
            // tree is built.
            txtfilename = fileName;
            // The skin is applied before the explicit settings below, so those assignments take
            // precedence over skin values.
            fileName.ApplyStyleSheetSkin(this);
            fileName.ID = "txtfilename";
            fileName.CssClass = "required";
            ((IAttributeAccessor)fileName).SetAttribute("style", "width:300px;");
            parser.AddParsedSubObject(fileName);

            parser.AddParsedSubObject(new LiteralControl("   <br class=\"clear\"/><label style=\"width:78px;\">&nbsp;</label>"));

            CheckBox enabled = new CheckBox();
            fEnabled = enabled;
            enabled.ApplyStyleSheetSkin(this);
            enabled.ID = "fEnabled";
            enabled.Text = "Enabled";
            // Starts checked, so a new entry is enabled unless the user clears the box.
            enabled.Checked = true;
            parser.AddParsedSubObject(enabled);

            parser.AddParsedSubObject(new LiteralControl("<br  class=\"clearall\"/>\r\n"));
            return form;
        }

        private HtmlForm BuildRegistryForm() {
            HtmlForm form = new HtmlForm();
            Form1 = form;
            form.ID = "Form1";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            IParserAccessor parser = form;
            parser.AddParsedSubObject(new LiteralControl("\r\n    \r\n    \r\n    <label style=\"width:70px;\">Rootkey:</label>\r\n    "));

            DropDownList rootKey = new DropDownList();
            Rrootkey = rootKey;
            rootKey.ApplyStyleSheetSkin(this);
            rootKey.ID = "Rrootkey";
            ((IAttributeAccessor)rootKey).SetAttribute("style", "width:180px;");
            // Each item's display text equals its submitted value, and the first item,
            // HKEY_LOCAL_MACHINE, is selected by default.
            rootKey.Items.Add(new ListItem("HKEY_LOCAL_MACHINE", "HKEY_LOCAL_MACHINE"));
            rootKey.Items.Add(new ListItem("HKEY_CURRENT_USER", "HKEY_CURRENT_USER"));
            rootKey.Items.Add(new ListItem("HKEY_USERS", "HKEY_USERS"));
            rootKey.Items.Add(new ListItem("HKEY_CURRENT_CONFIG", "HKEY_CURRENT_CONFIG"));
            rootKey.Items.Add(new ListItem("HKEY_CLASSES_ROOT", "HKEY_CLASSES_ROOT"));
            parser.AddParsedSubObject(rootKey);

            parser.AddParsedSubObject(new LiteralControl("\r\n    \r\n    \r\n    <br class=\"clear\"/>\r\n    <label style=\"width:70px;\">Regpath:</label>\r\n    "));

            TextBox regPath = new TextBox();
            txtRegpath = regPath;
            regPath.ApplyStyleSheetSkin(this);
            regPath.ID = "txtRegpath";
            regPath.CssClass = "required";
            ((IAttributeAccessor)regPath).SetAttribute("style", "width:340px;");
            parser.AddParsedSubObject(regPath);

            parser.AddParsedSubObject(new LiteralControl("\r\n    <br class=\"clear\"/>\r\n    <label style=\"width:70px;\">Regvalue:</label>\r\n    "));

            TextBox regValue = new TextBox();
            txtRegvalue = regValue;
            regValue.ApplyStyleSheetSkin(this);
            regValue.ID = "txtRegvalue";
            ((IAttributeAccessor)regValue).SetAttribute("style", "width:340px;");
            parser.AddParsedSubObject(regValue);

            parser.AddParsedSubObject(new LiteralControl("   \r\n    <br class=\"clear\"/>\r\n    <label style=\"width:68px;\">&nbsp;</label>"));

            CheckBox enabled = new CheckBox();
            REnabled = enabled;
            enabled.ApplyStyleSheetSkin(this);
            enabled.ID = "REnabled";
            enabled.Text = "Enabled";
            enabled.Checked = true;
            parser.AddParsedSubObject(enabled);

            parser.AddParsedSubObject(new LiteralControl("\r\n    \r\n"));
            return form;
        }

        private void RenderPage(HtmlTextWriter writer, Control container) {
            // These three headers keep browsers and proxies from reusing an earlier copy of the
            // popup; Expires of -1 minutes marks it as already expired.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            // Request["action"] searches the query string, form, cookies and server variables in
            // turn. On a postback, or with any other action, neither branch runs and nothing is
            // written.
            if (!IsPostBack && Request["action"] == "frmaddTsysfiles") {
                container.Controls[0].RenderControl(writer);
                writer.Write(" <br />\r\n<strong>Parameters:</strong> %windir%, %programfiles%, %programfiles(x86)%<br />\r\n");
            } else if (!IsPostBack && Request["action"] == "frmaddTsysregistry") {
                container.Controls[1].RenderControl(writer);
                writer.Write("\r\n  \r\n\r\n  \r\n");
            }
        }
    }
}

#pragma warning restore 1591
