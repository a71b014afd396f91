/*
 * Renders one of several popup dialog forms for asset actions, chosen by the "action" query value
 * on a first, non-postback request. BuildControlTree creates every form on each request and adds
 * them to the page in a fixed order. Most forms get a render delegate that writes their inner
 * markup. RenderPage then picks the wanted form by its position in the page's control collection
 * and writes the scripts and styles around it. Static markup comes partly from string literals and
 * partly from byte ranges of a string resource kept in a static field, and list contents such as
 * groups, states, domains, relation types and locations are queried from the database during
 * rendering.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using GARTATRO;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class AssetActions : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Read on the first FrameworkInitialize call while it is still null, then shared by every
    /// instance of this page in the application domain; every WriteUTF8ResourceString call in this
    /// class passes an offset and length into it, so those ranges must match the resource's
    /// content.
    /// </summary>
    private static object stringResource;

    /// <summary>
    /// Forms and controls created in BuildControlTree. RenderPage does not use these fields; it
    /// reaches each form through its position in the page's control collection.
    /// </summary>
    protected HtmlForm frmAddComment;
    protected HtmlForm adddocfrm;
    /// <summary>
    /// fileup, txtdocname and btnOK are children of adddocfrm at positions 0, 1 and 2, and
    /// RenderAddDocForm places them by those positions.
    /// </summary>
    protected FileUpload fileup;
    protected TextBox txtdocname;
    protected Button btnOK;
    protected HtmlForm addtogroupfrm;
    protected HtmlForm Form1;
    protected HtmlForm getqrcodes;
    protected HtmlForm Form2;
    protected HtmlForm getqrcodessingle;
    protected HtmlForm frmAssetfieldschange;
    protected HtmlForm Form3;
    /// <summary>
    /// The only non-literal child of Form3; it posts its value under the name "addingassets".
    /// </summary>
    protected HtmlInputHidden addingassets;
    protected HtmlForm selectuserfrm;
    protected HtmlForm frmAddRelation;
    protected HtmlForm frmUploadImg;
    /// <summary>
    /// FileText and btnOKimg are children of frmUploadImg at positions 0 and 1, and
    /// RenderUploadImgForm places them by those positions.
    /// </summary>
    protected FileUpload FileText;
    protected Button btnOKimg;
    protected HtmlForm frmaddtolocation;
    protected HtmlForm masseditinfoform;

    /// <summary>
    /// Sets the app-relative path this page serves and sets the request's script timeout to
    /// 30000000 seconds, which applies to every request the page handles, postbacks included.
    /// </summary>
    public AssetActions()
    {
        AppRelativeVirtualPath = "~/AssetActions.aspx";
        Server.ScriptTimeout = 30000000;
    }

    /// <summary>
    /// Registers the shared string resource on every request before the control tree is built. The
    /// resource is read only when the static field is still null, so later requests reuse the first
    /// read.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        if (stringResource == null)
        {
            stringResource = ReadStringResource();
        }
        SetStringResourcePointer(stringResource, 0);
        BuildControlTree();
    }

    /// <summary>
    /// Creates all dialog forms on every request, whichever action is asked for. Each is appended
    /// to the page's Controls, so each form's position equals its add order here: comment 0,
    /// document 1, group 2, edit comment 3, QR codes 4, label docs 5, single QR 6, asset fields 7,
    /// select asset 8, select user 9, relation 10, image 11, location 12, mass edit 13.
    /// </summary>
    private void BuildControlTree()
    {
        ResponseEncoding = "utf-8";
        // With view state off the page keeps no control state between requests, so every value a
        // dialog shows is rebuilt from the request and the database on each render.
        EnableViewState = false;
        // With event validation off, ASP.NET does not check posted values against those registered
        // during rendering.
        EnableEventValidation = false;
        // Runs before any markup is written, so the currency symbol and the number and date
        // formats read later come from the culture chosen here.
        InitializeCulture();

        //Add comment form
        frmAddComment = new HtmlForm();
        // No render delegate is set, so this form renders its single literal child as it stands: a
        // label and a required textarea.
        frmAddComment.ID = "frmAddComment";
        frmAddComment.Attributes["class"] = "frmConfigPopup";
        frmAddComment.Controls.Add(new LiteralControl("\r\n      <label>Comment:&nbsp;</label>\r\n      <textarea name=\"txtcomment\" cols=\"60\" rows=\"6\" id=\"txtComment\" class=\"required\"></textarea>\r\n  "));
        Controls.Add(frmAddComment);

        //Add doc form
        fileup = new FileUpload();
        // Rendered inside RenderAddDocForm's table as the file location input.
        fileup.ID = "fileup";
        fileup.Attributes["style"] = "width:250px;";

        txtdocname = new TextBox();
        txtdocname.ID = "txtdocname";
        txtdocname.CssClass = "filename";
        txtdocname.Attributes["style"] = "width:250px;";

        btnOK = new Button();
        btnOK.ID = "btnOK";
        btnOK.Text = "Upload";

        // Multipart encoding is needed for the FileUpload child to post file content.
        adddocfrm = new HtmlForm();
        adddocfrm.ID = "adddocfrm";
        adddocfrm.Method = "post";
        adddocfrm.Enctype = "multipart/form-data";
        adddocfrm.Attributes["class"] = "frmConfigPopup";
        adddocfrm.Controls.Add(fileup);
        adddocfrm.Controls.Add(txtdocname);
        adddocfrm.Controls.Add(btnOK);
        // HtmlForm still writes its own form tag; the delegate replaces only the rendering of the
        // content, so children appear only where RenderAddDocForm renders them.
        adddocfrm.SetRenderMethodDelegate(RenderAddDocForm);
        Controls.Add(adddocfrm);

        //Add to group form
        addtogroupfrm = new HtmlForm();
        addtogroupfrm.ID = "addtogroupfrm";
        addtogroupfrm.Method = "post";
        addtogroupfrm.Enctype = "multipart/form-data";
        addtogroupfrm.Attributes["class"] = "frmConfigPopup";
        addtogroupfrm.Attributes["style"] = "max-width: 570px;";
        addtogroupfrm.SetRenderMethodDelegate(RenderAddToGroupForm);
        Controls.Add(addtogroupfrm);

        //Edit comment form
        Form1 = new HtmlForm();
        Form1.ID = "Form1";
        Form1.Attributes["class"] = "frmConfigPopup";
        Form1.SetRenderMethodDelegate(RenderEditCommentForm);
        Controls.Add(Form1);

        //QR codes form
        getqrcodes = new HtmlForm();
        getqrcodes.ID = "getqrcodes";
        getqrcodes.Method = "post";
        getqrcodes.Enctype = "multipart/form-data";
        getqrcodes.Attributes["class"] = "frmConfigPopup";
        getqrcodes.Attributes["style"] = "max-width: 280px;";
        getqrcodes.SetRenderMethodDelegate(RenderQrCodesForm);
        Controls.Add(getqrcodes);

        //Label documents form
        Form2 = new HtmlForm();
        Form2.ID = "Form2";
        Form2.Method = "post";
        Form2.Enctype = "multipart/form-data";
        Form2.Attributes["class"] = "frmConfigPopup";
        Form2.Attributes["style"] = "max-width: 280px;";
        Form2.SetRenderMethodDelegate(RenderLabelDocsForm);
        Controls.Add(Form2);

        //Single QR code form
        getqrcodessingle = new HtmlForm();
        getqrcodessingle.ID = "getqrcodessingle";
        getqrcodessingle.Method = "post";
        getqrcodessingle.Enctype = "multipart/form-data";
        getqrcodessingle.Attributes["class"] = "frmConfigPopup";
        getqrcodessingle.Attributes["style"] = "max-width: 280px;";
        getqrcodessingle.SetRenderMethodDelegate(RenderQrCodeSingleForm);
        Controls.Add(getqrcodessingle);

        //Asset fields form
        frmAssetfieldschange = new HtmlForm();
        frmAssetfieldschange.ID = "frmAssetfieldschange";
        frmAssetfieldschange.Method = "post";
        frmAssetfieldschange.Enctype = "multipart/form-data";
        frmAssetfieldschange.Attributes["class"] = "frmConfigPopup";
        frmAssetfieldschange.Attributes["style"] = "width: 420px;";
        frmAssetfieldschange.SetRenderMethodDelegate(RenderAssetFieldsChangeForm);
        Controls.Add(frmAssetfieldschange);

        //Select asset form
        addingassets = new HtmlInputHidden();
        addingassets.ID = "addingassets";
        addingassets.Name = "addingassets";

        // Has no render delegate, so its children render in order: whitespace, the hidden
        // addingassets field, whitespace.
        Form3 = new HtmlForm();
        Form3.ID = "Form3";
        Form3.Controls.Add(new LiteralControl("\r\n        "));
        Form3.Controls.Add(addingassets);
        Form3.Controls.Add(new LiteralControl("\r\n    "));
        Controls.Add(Form3);

        //Select user form
        selectuserfrm = new HtmlForm();
        selectuserfrm.ID = "selectuserfrm";
        selectuserfrm.Method = "post";
        selectuserfrm.Enctype = "multipart/form-data";
        selectuserfrm.Attributes["class"] = "frmConfigPopup";
        selectuserfrm.Attributes["style"] = "max-width: 350px; position: relative;";
        selectuserfrm.SetRenderMethodDelegate(RenderSelectUserForm);
        Controls.Add(selectuserfrm);

        //Add relation form
        frmAddRelation = new HtmlForm();
        frmAddRelation.ID = "frmAddRelation";
        frmAddRelation.Method = "post";
        frmAddRelation.Enctype = "multipart/form-data";
        frmAddRelation.Attributes["class"] = "frmConfigPopup";
        frmAddRelation.Attributes["style"] = "max-width: 350px; position: relative;";
        frmAddRelation.SetRenderMethodDelegate(RenderAddRelationForm);
        Controls.Add(frmAddRelation);

        //Image upload form
        FileText = new FileUpload();
        FileText.ID = "FileText";
        FileText.Attributes["size"] = "35";
        // The accept list is only a hint to the browser's file picker.
        FileText.Attributes["accept"] = ".jpg, .gif, .bmp, .png";

        btnOKimg = new Button();
        btnOKimg.ID = "btnOKimg";
        btnOKimg.Text = "Upload";
        btnOKimg.Attributes["class"] = "btn";

        // Multipart encoding lets FileText post the chosen image file.
        frmUploadImg = new HtmlForm();
        frmUploadImg.ID = "frmUploadImg";
        frmUploadImg.Method = "post";
        frmUploadImg.Name = "frmUploadImg";
        frmUploadImg.Attributes["class"] = "frmConfigPopup";
        frmUploadImg.Enctype = "multipart/form-data";
        frmUploadImg.Attributes["style"] = "height: 100px;";
        frmUploadImg.Controls.Add(FileText);
        frmUploadImg.Controls.Add(btnOKimg);
        frmUploadImg.SetRenderMethodDelegate(RenderUploadImgForm);
        Controls.Add(frmUploadImg);

        //Add to location form
        frmaddtolocation = new HtmlForm();
        frmaddtolocation.ID = "frmaddtolocation";
        frmaddtolocation.Method = "post";
        frmaddtolocation.Name = "frmaddtolocation";
        frmaddtolocation.Attributes["class"] = "frmConfigPopup";
        frmaddtolocation.Enctype = "multipart/form-data";
        frmaddtolocation.SetRenderMethodDelegate(RenderAddToLocationForm);
        Controls.Add(frmaddtolocation);

        //Mass edit info form
        masseditinfoform = new HtmlForm();
        masseditinfoform.ID = "masseditinfoform";
        masseditinfoform.Method = "post";
        // Sets the name attribute this form renders with.
        masseditinfoform.Name = "frmaddtolocation";
        masseditinfoform.Attributes["class"] = "frmConfigPopup";
        masseditinfoform.Enctype = "multipart/form-data";
        masseditinfoform.SetRenderMethodDelegate(RenderMassEditInfoForm);
        Controls.Add(masseditinfoform);

        // The page's whole output now comes from RenderPage, so none of the forms added above is
        // written unless RenderPage renders it by position.
        SetRenderMethodDelegate(RenderPage);
    }

    /// <summary>
    /// Writes exactly one dialog when the request is not a postback and "action" matches one of the
    /// branches below. A postback or any other action writes nothing after the access check. Each
    /// branch writes its scripts and styles in the order the client markup needs, rendering its
    /// form between them.
    /// </summary>
    private void RenderPage(HtmlTextWriter writer, Control container)
    {
        // Runs before anything is written, for every request, including postbacks and unknown
        // actions.
        GARTATRO.General.CheckWebsiteAccess();
        //Add comment window
        if (IsPostBack == false && (Request["action"] == "addcomment"))
        {
            // Position 0 is frmAddComment because it was added first in BuildControlTree; every
            // branch below uses the same add order, so inserting or reordering forms there shifts
            // all these positions.
            container.Controls[0].RenderControl(writer);
            writer.Write("\r\n");
        }
        //Add doc window
        else if (IsPostBack == false && (Request["action"] == "addDoc"))
        {
            // Renders adddocfrm (position 1), then a loading block written hidden after it, with
            // its image path built from PathPrefix.
            container.Controls[1].RenderControl(writer);
            writer.Write("\r\n\r\n<div style=\"visibility:hidden; text-align: center; vertical-align: central\" id=\"loading\" >\r\n    <img src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/loading.gif\" />\r\n    <br class=\"clear\"/>\r\n    <span>Uploading File to the webserver ...</span>\r\n</div>\r\n");
        }
        //Add to group window
        else if (IsPostBack == false && (Request["action"] == "addtogroup"))
        {
            // The resource range is written before the group form (position 2).
            WriteUTF8ResourceString(writer, 8835, 2705, true);
            container.Controls[2].RenderControl(writer);
            writer.Write("\r\n");
        }
        //Edit comment window
        else if (IsPostBack == false && (Request["action"] == "editcomment"))
        {
            // Position 3 is Form1, whose delegate fills the textarea with the encoded comment.
            container.Controls[3].RenderControl(writer);
            writer.Write("\r\n");
        }
        //Generate and print qrcodes
        else if (IsPostBack == false && (Request["action"] == "qrcodes"))
        {
            // Links the color picker stylesheet, then opens a script tag. Each PathPrefix written
            // here leaves an attribute open, so the next literal or resource range must begin by
            // finishing that URL.
            writer.Write("\r\n   \r\n   <link rel=\"stylesheet\" media=\"screen\" type=\"text/css\" href=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("css/colorpicker/colorpicker.css\" />\r\n   <script type=\"text/javascript\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteUTF8ResourceString(writer, 11540, 985, true);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteUTF8ResourceString(writer, 12525, 7554, true);
            // The QR codes form (position 4) sits between the script ranges and a preview block
            // whose image source is completed by the last resource range.
            container.Controls[4].RenderControl(writer);
            writer.Write("\r\n    \r\n    <div id=\"previewLabel\" class=\"lblSideways\" style=\"border: solid 1px grey; position: absolute; bottom: 50px; left: 180px;\">\r\n        <img id=\"miniCode\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteUTF8ResourceString(writer, 20079, 395, true);
        }
        //Label documents
        else if (IsPostBack == false && (Request["action"] == "labeldocs"))
        {
            writer.Write("\r\n      \r\n      <style type=\"text/css\">\r\n          ");
            // Adds the extra style range only when orientation is exactly "1"; a missing or other
            // value adds nothing.
            if (Request["orientation"] == "1")
            {
                WriteUTF8ResourceString(writer, 20474, 349, true);
            }
            writer.Write("\r\n             </style>\r\n      \r\n      <script type=\"text/javascript\">\r\n          $(document).ready(function () {\r\n              $('#LabelDocSelect').find('option[value=\"");
            // The encoded "current" value is placed inside a jQuery attribute selector, so the
            // list option whose value matches it is selected on load and its value names the
            // example image.
            writer.Write(HttpUtility.HtmlEncode(Request["current"]));
            writer.Write("\"]').attr('selected', 'selected');\r\n              $('#exampleIMG').attr('src', '");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("' + 'images\\/labeldocs\\/' + $('#LabelDocSelect').find('option[value=\"");
            writer.Write(HttpUtility.HtmlEncode(Request["current"]));
            writer.Write("\"]').val() + '.png');\r\n              $('#assetsPerSheet').html(");
            // Multiplies the digits at character positions 0 and 2 of "current"; for "3x8" that is
            // 3 * 8 = 24, and the middle character is never read. A value shorter than three
            // characters, or non-digits at those positions, makes Substring or int.Parse throw,
            // and a missing value makes ToString throw.
            writer.Write(HttpUtility.HtmlEncode(int.Parse(Request["current"].ToString().Substring(0, 1)) * int.Parse(Request["current"].ToString().Substring(2, 1))));
            writer.Write(");\r\n              $('#LabelDocSelect').focus();\r\n              $(document).on('change', '#LabelDocSelect', function () {\r\n                  $('#exampleIMG').attr('src', '");
            // Here the image base path is taken from ResolveUrl("~/") rather than PathPrefix,
            // which the rest of this page uses.
            writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
            WriteUTF8ResourceString(writer, 20823, 311, true);
            container.Controls[5].RenderControl(writer);
            writer.Write("\r\n\r\n        <img id=\"exampleIMG\" alt=\"exampleIMG\" style=\"margin-left: 30px; margin-top: 15px; *position: absolute; *top: 0px; *left: 190px;\"/>\r\n        <p id=\"assetsPerSheet\" style=\"font-size: 24px; position: absolute; top: 110px; left: 335px;\"></p>\r\n");
        }
        //Generate a single qrcode
        else if (IsPostBack == false && (Request["action"] == "qrcodesingle"))
        {
            // Raises the color picker's z-index to 10005 so it draws above this dialog.
            writer.Write("\r\n\r\n<style type=\"text/css\">\r\n    .colorpicker {\r\n        z-index: 10005;\r\n    }\r\n    #colorSelect:hover {\r\n        cursor: pointer;\r\n    }\r\n</style>\r\n\r\n<link rel=\"stylesheet\" media=\"screen\" type=\"text/css\" href=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("css/colorpicker/colorpicker.css\" />\r\n<script type=\"text/javascript\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteUTF8ResourceString(writer, 21134, 771, true);
            // Position 6 is getqrcodessingle, whose delegate writes the size list.
            container.Controls[6].RenderControl(writer);
            writer.Write("\r\n");
        }
        //Change asset fields
        else if (IsPostBack == false && (Request["action"] == "assetfieldschange"))
        {
            // Builds a client script for the asset fields dialog. Its fieldValues map is keyed by
            // the same Customname values that RenderAssetFieldsChangeForm writes as option values,
            // so the script can look up allowed values for a selected custom field.
            WriteUTF8ResourceString(writer, 21905, 938, true);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteUTF8ResourceString(writer, 22843, 1158, true);
            foreach (DataRow dr in CustomFieldValues.Rows)
            {
                writer.Write("\r\n        fieldValues['");
                writer.Write(HttpUtility.HtmlEncode(dr["Customname"]));
                writer.Write("'] = '");
                writer.Write(HttpUtility.HtmlEncode(dr["Values"]));
                writer.Write("' ;\r\n        ");
            }
            writer.Write("\r\n\r\n        $('#addCustomField').click(function (e) {\r\n            e.preventDefault();\r\n            if(nrfields < '");
            // Writes the custom field row count into the script's condition on nrfields, which
            // limits how many fields the add button adds.
            writer.Write(HttpUtility.HtmlEncode(CustomFieldValues.Rows.Count));
            WriteUTF8ResourceString(writer, 24001, 4383, true);
            // The currency symbol comes from the culture set in InitializeCulture and is written
            // HTML-encoded into the script.
            writer.Write(HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Server.HtmlEncode(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol)));
            WriteUTF8ResourceString(writer, 28384, 440, true);
            // States are queried on every render and each becomes an option with value State and
            // text Statename in the script's typeHtml string.
            DataTable states = GARTATRO.DB.ExecuteDataset("SELECT State, Statename FROM tblState ORDER BY Statename ASC");
            foreach (DataRow drState in states.Rows)
            {
                writer.Write("\r\n                        typeHtml += '<option value=\"");
                writer.Write(HttpUtility.HtmlEncode(drState["State"]));
                writer.Write("\">");
                writer.Write(HttpUtility.HtmlEncode(drState["Statename"]));
                writer.Write("</option>';\r\n                        ");
            }
            WriteUTF8ResourceString(writer, 28824, 583, true);
            // The user's date format and first day of week configure the date pickers the script
            // creates.
            writer.Write(GARTATRO.User.Current().JDateFormat);
            writer.Write("', firstDay: '");
            writer.Write(GARTATRO.User.Current().Firstdayofweek);
            writer.Write("' });\r\n                }\r\n            }\r\n        };\r\n    });\r\n</script>\r\n\r\n    ");
            // Position 7 is frmAssetfieldschange; the add-field button below it is wired by the
            // script written above.
            container.Controls[7].RenderControl(writer);
            writer.Write("\r\n\r\n    <div style=\"margin-top: 10px; margin-bottom: 5px;\">\r\n        <a style=\"margin-left: 3px; margin-top: -4px;\" href=\"#\" id=\"addCustomField\" class=\"btn\" title=\"add field\"><img src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/plus.png\" alt=\"add field\"/></a>\r\n    </div>\r\n");
        }
        //Select asset
        else if (IsPostBack == false && (Request["action"] == "selectasset"))
        {
            // The script it builds loads rows from this same page with action=getassets, passing
            // the request's type value encoded.
            WriteUTF8ResourceString(writer, 29407, 6236, true);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("AssetActions.aspx?action=getassets&type=");
            writer.Write(HttpUtility.HtmlEncode(Request["type"]));
            WriteUTF8ResourceString(writer, 35643, 1158, true);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteUTF8ResourceString(writer, 36801, 7025, true);
            // Unless multiple is "1", the script clears every other checkbox and row highlight, so
            // only one asset stays selected.
            if (Request["multiple"] != "1")
            {
                writer.Write("\r\n                $('.chkadd').prop('checked', false);\r\n                $('.chkadd').parent().parent().removeClass('selectedrow');\r\n                ");
            }
            WriteUTF8ResourceString(writer, 43826, 1210, true);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/table_header_gradient_1.png\") repeat scroll 0 0 transparent;\r\n        \r\n    }\r\n    \r\n    #assetsnotingrouptitle {\r\n         background-image: url(\"");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteUTF8ResourceString(writer, 45036, 2076, true);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/sort_desc.png\") no-repeat scroll right center transparent;\r\n    }\r\n    .sorting_desc {\r\n        background: url(\"");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteUTF8ResourceString(writer, 47112, 535, true);
            // Position 8 is Form3, which carries the hidden addingassets field into the selection
            // markup.
            container.Controls[8].RenderControl(writer);
            WriteUTF8ResourceString(writer, 47647, 2097, true);
            // Only multi-selection gets a select-all checkbox in the header; otherwise the column
            // header is a blank cell.
            if (Request["multiple"] == "1")
            {
                writer.Write("<th><input type=\"checkbox\" class=\"headerCheckbox\" id=\"selectAllInGroup\"></th> ");
            }
            else
            {
                writer.Write("<th>&nbsp;</th>");
            }
            WriteUTF8ResourceString(writer, 49744, 326, true);
            // Asset type names fill a filter select, using each name as both value and text.
            DataTable assetTypes = GARTATRO.DB.ExecuteDataset("SELECT AssetTypename FROM tsysAssetTypes ORDER BY AssetTypename ASC");
            foreach (DataRow drType in assetTypes.Rows)
            {
                writer.Write("\r\n                                <option value=\"");
                writer.Write(HttpUtility.HtmlEncode(drType["AssetTypename"]));
                writer.Write("\">");
                writer.Write(HttpUtility.HtmlEncode(drType["AssetTypename"]));
                writer.Write("</option>\r\n                            ");
            }
            writer.Write("\r\n                            </select>\r\n                        </th>\r\n                        <th><select class=\"filtercol\">\r\n                            ");
            DataTable states = GARTATRO.DB.ExecuteDataset("SELECT State, Statename FROM tblstate ORDER BY Statename ASC");
            foreach (DataRow drState in states.Rows)
            {
                writer.Write("\r\n                                <option value=\"");
                writer.Write(HttpUtility.HtmlEncode(drState["State"]));
                writer.Write("\" ");
                // The state whose value reads "1" is preselected; comparing ToString results works
                // whatever the column's numeric type is.
                if (drState["State"].ToString() == "1")
                {
                    writer.Write("selected=\"selected\"");
                }
                writer.Write(">");
                writer.Write(HttpUtility.HtmlEncode(drState["Statename"]));
                writer.Write("</option>\r\n                            ");
            }
            WriteUTF8ResourceString(writer, 50070, 584, true);
        }
        //Select user
        else if (IsPostBack == false && (Request["action"] == "selectuser"))
        {
            // The script builds a user lookup URL on this page with action=showusers, the
            // lowercased search text, the page number, the display count, the chosen domain and
            // the request's type value.
            WriteUTF8ResourceString(writer, 50654, 2769, true);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("AssetActions.aspx?action=showusers&username=' + $(\"#usertxt\").val().toLowerCase() + '&page=' + page + '&display=' + $('#displayUsersSelect').val() + '&dom=' + $('#domselect').val() + '&type=");
            writer.Write(HttpUtility.HtmlEncode(Request["type"]));
            WriteUTF8ResourceString(writer, 53423, 1520, true);
            writer.Write(GARTATRO.General.PathPrefix());
            WriteUTF8ResourceString(writer, 54943, 409, true);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("css/images/forward_enabled.png\"></a>'));\r\n\r\n                        enableAll();\r\n                        busy = false;\r\n                    });\r\n                }\r\n            }\r\n\r\n        </script>\r\n\r\n       ");
            // Position 9 is selectuserfrm.
            container.Controls[9].RenderControl(writer);
            writer.Write("\r\n  ");
        }
        //Add relation
        else if (IsPostBack == false && (Request["action"] == "addrelation"))
        {
            // Disables the dialog's first button when the document is ready, and sets up date
            // pickers with the user's format that are disabled and then enabled again after 100
            // ms.
            writer.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $('#frmAddRelation').parent().parent().find('.ui-dialog-buttonset button:first-child').button('disable');\r\n    });\r\n\r\n    $(\".datepicker\").datepicker({ dateFormat: '");
            writer.Write(GARTATRO.User.Current().JDateFormat);
            writer.Write("', firstDay: '");
            writer.Write(GARTATRO.User.Current().Firstdayofweek);
            writer.Write("' });\r\n    $(\".datepicker\").datepicker('disable');\r\n    setTimeout(function() { $(\".datepicker\").datepicker('enable'); }, 100);\r\n</script>\r\n\r\n        ");
            // Position 10 is frmAddRelation.
            container.Controls[10].RenderControl(writer);
            writer.Write("\r\n");
        }
        //Image upload
        else if (IsPostBack == false && (Request["action"] == "imgupload"))
        {
            // Position 11 is frmUploadImg, whose delegate places the file input and the hidden
            // button.
            container.Controls[11].RenderControl(writer);
            writer.Write("\r\n");
        }
        //Add to location
        else if (IsPostBack == false && (Request["action"] == "addtolocation"))
        {
            writer.Write("\r\n    <script type=\"text/javascript\">\r\n        ");
            // Looks for relations of type 14 where the requested asset is the child, with assetid
            // passed as a query parameter; type 14 is also the one type left out of the relation
            // list in RenderAddRelationForm.
            DataTable asrel = GARTATRO.DB.ExecuteDataset("SELECT RelationID FROM tblAssetRelations WHERE ChildAssetID = @p1 AND Type = 14", GARTATRO.DB.NewDBParameter("@p1", Request["assetid"]));
            // The extra script range is written only when at least one such relation exists;
            // otherwise the script block stays empty.
            if (asrel.Rows.Count > 0)
            {
                WriteUTF8ResourceString(writer, 55352, 271, true);
            }
            writer.Write("\r\n    </script>\r\n    ");
            // Position 12 is frmaddtolocation.
            container.Controls[12].RenderControl(writer);
            writer.Write("\r\n");
        }
        //Mass edit information
        else if (IsPostBack == false && (Request["action"] == "masseditinfo"))
        {
            WriteUTF8ResourceString(writer, 55623, 366, true);
            // Position 13 is masseditinfoform, rendered after its resource range.
            container.Controls[13].RenderControl(writer);
            writer.Write("\r\n");
        }
    }

    /// <summary>
    /// Lays out the document upload dialog as a table; container is adddocfrm, so its children are
    /// at positions 0 (file input), 1 (display name) and 2 (upload button).
    /// </summary>
    private void RenderAddDocForm(HtmlTextWriter writer, Control container)
    {
        writer.Write(" \r\n    <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\r\n        <tr>\r\n            <td>File location:</td>\r\n            <td>");
        container.Controls[0].RenderControl(writer);
        writer.Write("</td>\r\n        </tr>\r\n        <tr>\r\n            <td><label>Display name:</label></td>\r\n            <td>");
        container.Controls[1].RenderControl(writer);
        writer.Write("</td>\r\n        </tr>\r\n        <tr class=\"ui-state-error\">      \r\n            <td colspan=\"2\">\r\n               ");
        // A missing error parameter is null, which also differs from the empty string, so the span
        // is written with no text; only an explicit empty value skips it.
        if (Request["error"] != "")
        {
            writer.Write(" <span class=\"ui-state-error-text\" style=\"color: red;\">");
            writer.Write(HttpUtility.HtmlEncode(Request["error"]));
            writer.Write("</span>  ");
        }
        writer.Write("  \r\n            </td>\r\n        </tr>\r\n    </table>\r\n    <div style=\"visibility: hidden\">\r\n    ");
        // The upload button is rendered inside a hidden div, so it stays in the form without being
        // visible.
        container.Controls[2].RenderControl(writer);
        writer.Write("\r\n    </div>\r\n");
    }

    /// <summary>
    /// Writes a list of asset groups from the database and a link that opens the add-group action
    /// of the asset group pages.
    /// </summary>
    private void RenderAddToGroupForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n        ");
        DataTable dt = GARTATRO.DB.ExecuteDataset("SELECT AssetGroupID, AssetGroup FROM tblAssetGroups WHERE Builtin=0 AND Dynamic = 0 OR Dynamic IS NULL ORDER BY AssetGroup");
        // This range comes before the group loop, so it must hold the markup up to and including
        // the opening of the select the options go into.
        WriteUTF8ResourceString(writer, 0, 263, true);
        foreach (DataRow dr in dt.Rows)
        {
            writer.Write("\r\n                <option value=\"");
            writer.Write(dr["AssetGroupID"]);
            writer.Write("\" title=\"");
            // Group names are HTML-encoded for both the title tooltip and the visible text.
            writer.Write(Server.HtmlEncode(dr["AssetGroup"].ToString()));
            writer.Write("\">");
            writer.Write(Server.HtmlEncode(dr["AssetGroup"].ToString()));
            writer.Write("</option>\r\n            ");
        }
        writer.Write("\r\n        </select>\r\n        <input id=\"ToAppend\" type=\"hidden\"/>\r\n        <br class=\"clear\"/>\r\n        <a class=\"btn addnewgroup\" id=\"addAssetGroup\" href=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=frmAddGroup\" style=\"float:left; margin-left: 10px; margin-top: 10px; margin-bottom: 10px;\">\r\n            <img width=\"10\" height=\"10\" style=\"padding-top:2px\" src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/plus.png\">\r\n             Add new group\r\n        </a>\r\n    ");
    }

    /// <summary>
    /// Prefills the textarea with the page's comment value, HTML-encoded so markup in a stored
    /// comment is shown as text.
    /// </summary>
    private void RenderEditCommentForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n      <label>Comment:&nbsp;</label>\r\n      <textarea name=\"txtcomment\" cols=\"60\" rows=\"6\" id=\"txtcomment\">");
        writer.Write(HttpUtility.HtmlEncode(comment));
        writer.Write("</textarea>\r\n  ");
    }

    private string GetQrHostname()
    {
        Uri d = System.Web.HttpContext.Current.Request.Url;
        string fullpath = d.Scheme + Uri.SchemeDelimiter + d.Host + ":" + d.Port + ResolveUrl("~/");
        string conQrHostname = GARTATRO.DB.ExecuteScalar("SELECT Qrcodehostname FROM TsysConfig WHERE Config='LSW' ").ToString();
        // A non-empty Qrcodehostname value from the configuration row replaces the request-based
        // URL completely.
        if (conQrHostname != "") fullpath = conQrHostname;
        return fullpath;
    }

    private void RenderQrCodesForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\r\n            <tr>\r\n                <td><label>Hostname:</label></td>\r\n                <td>\r\n                    ");
        // The hostname is computed here so the prefilled value matches what the single QR form
        // shows.
        string fullpath = GetQrHostname();
        writer.Write("\r\n                    <input class=\"required\" id=\"hostname\" name=\"hostname\" type=\"text\" value=\"");
        writer.Write(HttpUtility.HtmlEncode(fullpath));
        // The previous write leaves the value attribute open, so this resource range must start by
        // closing it and then finishes the form's markup.
        WriteUTF8ResourceString(writer, 263, 2640, true);
    }

    private void RenderLabelDocsForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n            ");
        // Lists label document types. Each option's value is the type with all spaces removed and
        // its text is the type as stored, so "A B" becomes value "AB" with text "A B".
        DataTable dt = GARTATRO.DB.ExecuteDataset("SELECT type FROM tsysLabelDocs");
        writer.Write("\r\n            <select class=\"required\" name=\"LabelDocSelect\" id=\"LabelDocSelect\" size=\"10\" style=\"float: left; margin-right: 20px; max-height: 160px; margin-left: 10px;\">\r\n                ");
        foreach (DataRow dr in dt.Rows)
        {
            writer.Write("\r\n                <option value=\"");
            writer.Write(HttpUtility.HtmlEncode(dr["type"].ToString().Replace(" ", "")));
            writer.Write("\">");
            writer.Write(HttpUtility.HtmlEncode(dr["type"].ToString()));
            writer.Write("</option>\r\n                ");
        }
        writer.Write("\r\n            </select>\r\n        ");
    }

    private void RenderQrCodeSingleForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\r\n            <tr>\r\n                <td><label>Hostname:</label></td>\r\n                <td>\r\n                    ");
        string fullpath = GetQrHostname();
        writer.Write("\r\n                    <input class=\"required\" id=\"hostname\" name=\"hostname\" type=\"text\" value=\"");
        writer.Write(HttpUtility.HtmlEncode(fullpath));
        // This range closes the hostname input's open attribute and opens the select that the loop
        // fills.
        WriteUTF8ResourceString(writer, 2903, 712, true);
        // Writes 22 options: value i + 2 with text i * 37 + 75. For i = 1 that is value 3, text
        // 112; for i = 22 it is value 24, text 889.
        for (int i = 1; i < 23; i++)
        {
            writer.Write("\r\n                            <option value=\"");
            writer.Write(HttpUtility.HtmlEncode(i + 2));
            writer.Write("\">");
            writer.Write(HttpUtility.HtmlEncode(i * 37 + 75));
            writer.Write("</option>\r\n                        ");
        }
        WriteUTF8ResourceString(writer, 3615, 631, true);
    }

    /// <summary>
    /// Writes the field chooser for changing asset fields. Custom fields come from
    /// CustomFieldValues, and each option carries data-custom="1" plus its type and info so the
    /// client script can tell them from other options and build the matching input.
    /// </summary>
    private void RenderAssetFieldsChangeForm(HtmlTextWriter writer, Control container)
    {
        WriteUTF8ResourceString(writer, 4246, 433, true);
        foreach (DataRow dr in CustomFieldValues.Rows)
        {
            writer.Write("\r\n                            <option data-custom=\"1\" data-type=\"");
            writer.Write(HttpUtility.HtmlEncode(dr["Type"]));
            writer.Write("\" data-info=\"");
            writer.Write(HttpUtility.HtmlEncode(dr["Info"]));
            writer.Write("\" value=\"");
            // Customname is the option value and must match the keys of the fieldValues map that
            // RenderPage writes from the same rows.
            writer.Write(HttpUtility.HtmlEncode(dr["Customname"]));
            writer.Write("\">");
            writer.Write(HttpUtility.HtmlEncode(dr["Displayname"]));
            writer.Write("</option>\r\n                        ");
        }
        // Finishes the field row with a remove button whose image path comes from PathPrefix.
        WriteUTF8ResourceString(writer, 4679, 259, true);
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/minus.png\" alt=\"remove field\"/></a>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
    }

    /// <summary>
    /// Writes the user search form: a list of distinct user domains, then a results select. The
    /// select becomes multi-select only when multiple is "1".
    /// </summary>
    private void RenderSelectUserForm(HtmlTextWriter writer, Control container)
    {
        // The distinct domain query runs after this range, and its options go into the domselect
        // element that the lookup script reads.
        WriteUTF8ResourceString(writer, 4938, 930, true);
        DataTable dt = GARTATRO.DB.ExecuteDataset("SELECT DISTINCT Userdomain FROM tblADusers");
        writer.Write("\r\n            <select id=\"domselect\" class=\"stylish\" style=\"margin-left: 5px;width: 245px;float:none\">\r\n                ");
        foreach (DataRow dr in dt.Rows)
        {
            writer.Write("\r\n                       <option value=\"");
            writer.Write(HttpUtility.HtmlEncode(dr["Userdomain"]));
            writer.Write("\">");
            writer.Write(HttpUtility.HtmlEncode(dr["Userdomain"]));
            writer.Write("</option>\r\n                ");
        }
        WriteUTF8ResourceString(writer, 5868, 265, true);
        // The results select tag is opened by the preceding resource range and left without its
        // closing ">", so the multiple attribute can still be added here.
        if (Request["multiple"] == "1")
        {
            writer.Write("multiple = \"multiple\"");
        }
        writer.Write(">\r\n        </select>\r\n        <br/>\r\n        ");
    }

    /// <summary>
    /// Writes the add-relation form: a relation type list without type 14, a date field defaulted
    /// to today, and buttons to pick an asset or a user.
    /// </summary>
    private void RenderAddRelationForm(HtmlTextWriter writer, Control container)
    {
        WriteUTF8ResourceString(writer, 6133, 260, true);
        DataTable dt = GARTATRO.DB.ExecuteDataset("SELECT RelationtypeID, Name FROM tsysAssetRelationTypes WHERE RelationtypeID <> 14 ORDER BY Name ASC");
        writer.Write("\r\n                        <select id=\"typeSelect\" name=\"typeSelect\">\r\n                        ");
        foreach (DataRow dr in dt.Rows)
        {
            writer.Write("\r\n                            <option value=\"");
            // DataRow lookups by column name ignore case when names are unique, so
            // "RelationTypeID" finds the RelationtypeID column selected above.
            writer.Write(HttpUtility.HtmlEncode(dr["RelationTypeID"]));
            writer.Write("\">");
            writer.Write(HttpUtility.HtmlEncode(dr["Name"]));
            writer.Write("</option>  \r\n                        ");
        }
        WriteUTF8ResourceString(writer, 6393, 295, true);
        // The default date is the server's local current time, formatted with the user's
        // DateFormat and HTML-encoded.
        writer.Write(HttpUtility.HtmlEncode(DateTime.Now.ToString(GARTATRO.User.Current().DateFormat)));
        WriteUTF8ResourceString(writer, 6688, 370, true);
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/block.png\" alt=\"\"/>&nbsp;Select Asset</a>\r\n                        &nbsp;\r\n                        <a href=\"#\" id=\"selectUserForRelation\" class=\"btn\"><img width=\"10\" height=\"10\"src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        WriteUTF8ResourceString(writer, 7058, 285, true);
        writer.Write(GARTATRO.General.PathPrefix());
        WriteUTF8ResourceString(writer, 7343, 527, true);
    }

    /// <summary>
    /// Lays out the image upload dialog; container is frmUploadImg, so position 0 is the file input
    /// and position 1 is the upload button, which is placed in a hidden div.
    /// </summary>
    private void RenderUploadImgForm(HtmlTextWriter writer, Control container)
    {
        WriteUTF8ResourceString(writer, 7870, 423, true);
        container.Controls[0].RenderControl(writer);
        writer.Write("</td>\r\n           \r\n             </tr>\r\n        </table>\r\n        \r\n        <span style=\"color: red;\">");
        // The error text is HTML-encoded before it is written into the red span.
        writer.Write(Server.HtmlEncode(Request["error"]));
        writer.Write("</span>\r\n   \r\n        <div style=\"visibility: hidden\">\r\n            ");
        container.Controls[1].RenderControl(writer);
        // A loading block is written hidden after the form content, with its image path built from
        // PathPrefix.
        writer.Write("\r\n        </div>\r\n\r\n        <div style=\"visibility:hidden; text-align: center; vertical-align: central\" id=\"loading\" >\r\n            <img src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/loading.gif\" />\r\n            <br class=\"clear\"/>\r\n            <span style=\"font-family:Arial, Helvetica, sans-serif;font-size: 12px;\">Processing File ...</span>\r\n        </div>\r\n    ");
    }

    /// <summary>
    /// Lists assets with Assettype 66 other than the requested asset as location choices, and adds
    /// a link to the map page with new=1 and the encoded asset id.
    /// </summary>
    private void RenderAddToLocationForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n        <table width=\"100%\" id=\"selectmap\">\r\n            <tr>\r\n                <td>\r\n                    <select id=\"locationSelect\" name=\"locationSelect\">\r\n                        ");
        // The requested assetid is passed as a query parameter, both to exclude the asset itself
        // and to build the new-location link.
        DataTable dt = GARTATRO.DB.ExecuteDataset("SELECT AssetID, Assetname FROM tblAssets WHERE Assettype=66 AND AssetID <> @thisid ORDER BY Assetname ASC", GARTATRO.DB.NewDBParameter("@thisid", Request["assetid"]));
        foreach (DataRow dr in dt.Rows)
        {
            writer.Write("\r\n                                    <option value=\"");
            writer.Write(HttpUtility.HtmlEncode(dr["AssetID"]));
            writer.Write("\">");
            writer.Write(HttpUtility.HtmlEncode(dr["Assetname"]));
            writer.Write("</option>\r\n                            ");
        }
        writer.Write("\r\n                    </select>\r\n                    &nbsp;\r\n                    <a id=\"newloc\" href=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("Map.aspx?new=1&aid=");
        writer.Write(HttpUtility.HtmlEncode(Request["assetid"]));
        writer.Write("\" class=\"btn\" style=\"margin-top: -2px;\"><img alt=\"\" src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/addloc.png\" align=\"absbottom\"/>&nbsp;Add to a new location</a>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
    }

    /// <summary>
    /// Writes the mass edit introduction: text, three example images whose paths are split across
    /// PathPrefix writes and resource ranges, and a seenit checkbox that posts with the form.
    /// </summary>
    private void RenderMassEditInfoForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n        <p>\r\n            This page can be used to edit the data of all your assets quickly and easily, just like an excel document.\r\n        </p>\r\n        <p style=\"margin-bottom: 5px;\"><img width=\"298\" height=\"165\" alt=\"\" src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        WriteUTF8ResourceString(writer, 8293, 259, true);
        writer.Write(GARTATRO.General.PathPrefix());
        WriteUTF8ResourceString(writer, 8552, 283, true);
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/masseditinfo3.png\"/></p>\r\n        <br class=\"clear\"/>\r\n        <label style=\"margin-bottom: 5px;\"><input type=\"checkbox\" id=\"seenit\" name=\"seenit\"/>&nbsp;Do not show this in the future.</label>\r\n    ");
    }
}
