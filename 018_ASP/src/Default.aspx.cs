/*
 * Prepares a configuration page for HTML email templates, doing all its work on the first,
 * non-postback request. Page_Load creates ten template models of different kinds, sets
 * context-menu source off and textareas on for each before loading it, then copies the survey
 * models' Completed text and the Open model's settings into page controls, partly through SetOpen.
 * The model fields are assigned only on that first-load path, so SetOpen depends on it and every
 * field stays null on a postback. Two builders then fill page controls with HTML snippets and
 * field option lists for a context menu, one set for internal use and one for external.
 */
using System;
using System.Web.UI.WebControls;
using System.Collections.Generic;

using System.Data.SqlClient;
using GARTATRO;
using System.Linq;

using GARTATRO.Models;


public partial class configuration_TicketContent_Default : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Everything happens inside the first-load branch, so a postback changes no control here and
    /// leaves every model field null.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The object initializer assigns both flags after the constructor runs and before the
            // Load call below, so Load sees them. Each of the ten models repeats this same create,
            // set and load pattern.
            openContentModel = new GARTATRO.Models.Open.HTMLEmail()
            {
                SupportsContextMenuSource = false,
                SupportsTextareas = true
            };

            // Must run before SetOpen and before the AdditionalHTMLHeaders copy further down,
            // since both read this model's loaded values.
            openContentModel.Load();

            solvedContentModel = new GARTATRO.Models.Solved.HTMLEmail()
            {
                SupportsContextMenuSource = false,
                SupportsTextareas = true
            };

            // The Solved model is created and loaded like the others, but its values are not
            // copied into any control in this method.
            solvedContentModel.Load();

            updateContentModel = new GARTATRO.Models.Update.HTMLEmail()
            {
                SupportsContextMenuSource = false,
                SupportsTextareas = true
            };
            // Update and UpdateExternal are separate model types, each loaded on its own.
            updateContentModel.Load();

            updateContentModelExternal = new GARTATRO.Models.UpdateExternal.HTMLEmail()
            {
                SupportsContextMenuSource = false,
                SupportsTextareas = true
            };
            updateContentModelExternal.Load();

            usernameProvideCredentialsContentModel = new GARTATRO.Models.UsernameCreateAccountConfirmation.HTMLEmail()
            {
                SupportsContextMenuSource = false,
                SupportsTextareas = true
            };
            usernameProvideCredentialsContentModel.Load();

            usernameForgotPasswordContentModel = new GARTATRO.Models.UsernameForgotPassword.HTMLEmail()
            {
                SupportsContextMenuSource = false,
                SupportsTextareas = true
            };
            usernameForgotPasswordContentModel.Load();

            usernameConfirmResetRequestContentModel = new GARTATRO.Models.UsernameConfirmResetRequest.HTMLEmail()
            {
                SupportsContextMenuSource = false,
                SupportsTextareas = true
            };
            usernameConfirmResetRequestContentModel.Load();

            passwordResetContentModel = new GARTATRO.Models.PasswordReset.HTMLEmail()
            {
                SupportsContextMenuSource = false,
                SupportsTextareas = true
            };
            passwordResetContentModel.Load();

            hdClientSurveyContentModel = new GARTATRO.Models.HDClientSurvey.HTMLEmail()
            {
                SupportsContextMenuSource = false,
                SupportsTextareas = true
            };
            // This survey model and the reminder model below must both be loaded before their
            // Completed texts are copied into the labels.
            hdClientSurveyContentModel.Load();

            hdClientSurveyReminderContentModel = new GARTATRO.Models.HDClientSurveyReminder.HTMLEmail()
            {
                SupportsContextMenuSource = false,
                SupportsTextareas = true
            };
            hdClientSurveyReminderContentModel.Load();

            // The survey's text goes to HDClientSurveyCompleted and the reminder's to
            // HDClientSurveyCompleted2, so the two controls stay paired with their own model.
            HDClientSurveyCompleted.Text = hdClientSurveyContentModel.Completed;
            HDClientSurveyCompleted2.Text = hdClientSurveyReminderContentModel.Completed;

            // SetOpen reads openContentModel with no null check, so it only works here after that
            // model's Load has run.
            SetOpen();
            // This copy happens outside SetOpen, but it reads the same Open model and has the same
            // dependency on it being loaded.
            Open_AdditionalHTMLHeadersTextBox.Text = openContentModel.AdditionalHTMLHeaders;

            // Both builders use only the path prefix and translations, not the loaded models, so
            // they do not depend on running after the loads.
            UpdateContextMenuConfiguration();
            UpdateContextMenuConfigurationExternal();
        }
    }

    /// <summary>
    /// Builds the internal context-menu configuration as three lists of strings and writes them
    /// into page controls: control templates and row templates by fixed index, and field
    /// definitions as one joined string of option elements. It reads no model and no request data,
    /// so it gives the same output for the same path prefix and translations.
    /// </summary>
    public void UpdateContextMenuConfiguration()
    {
        // Each template is a run of table cells holding links with the classes edit, undo and
        // remove. The second and third entries go on with fmtStrong, fmtItalic and fmtUnderline
        // links and the opening of a colorpicker select. PathPrefix is concatenated directly
        // before "img/ContextMenu/", so a prefix of "../" yields "../img/ContextMenu/accept.png".
        List<string> rowControlDefinitionTemplates = new List<string>() 
        { 
            "<td><a href=\"#\" class=\"edit\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/accept.png\" width=\"10\" height=\"10\"/></a></td><td><a href=\"#\" class=\"undo\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/attach.png\" width=\"10\" height=\"10\"/></a></td><td><a href=\"#\" class=\"remove\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/unknown.png\" width=\"10\" height=\"10\"/></a></td>",
	        "<td><a href=\"#\" class=\"edit\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/accept.png\" width=\"10\" height=\"10\"/></a></td><td><a href=\"#\" class=\"undo\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/attach.png\" width=\"10\" height=\"10\"/></a></td><td><a href=\"#\" class=\"remove\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/unknown.png\" width=\"10\" height=\"10\"/></a></td><td><a href=\"#\" class=\"fmtStrong\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/bold.png\" width=\"11\" height=\"10\"/></a></td><td><a href=\"#\" class=\"fmtItalic\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/italic.png\" width=\"11\" height=\"10\"/></a></td><td><a href=\"#\" class=\"fmtUnderline\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/underline.png\" width=\"11\" height=\"10\"/></a></td><td><select class=\"colorpicker\"><option class=\"forecolor\">" + HttpModules.TriggerModule.Translate("Foreground"),
	        "<td><a href=\"#\" class=\"edit\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/accept.png\" width=\"10\" height=\"10\"/></a></td><td><a href=\"#\" class=\"undo\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/attach.png\" width=\"10\" height=\"10\"/></a></td><td><a href=\"#\" class=\"remove\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/unknown.png\" width=\"10\" height=\"10\"/></a></td><td><a href=\"#\" class=\"fmtStrong\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/bold.png\" width=\"11\" height=\"10\"/></a></td><td><a href=\"#\" class=\"fmtItalic\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/italic.png\" width=\"11\" height=\"10\"/></a></td><td><a href=\"#\" class=\"fmtUnderline\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/underline.png\" width=\"11\" height=\"10\"/></a></td><td><select class=\"colorpicker\"><option class=\"forecolor\">" + HttpModules.TriggerModule.Translate("Foreground")
        };

        // Four row templates, each made of one or more table rows that pair a translated label
        // with a text input. Every input is marked only by its class (text, font, size, color,
        // forecolor, length, property, said, dit, emptyText), with no id or name attribute.
        List<string> rowTemplates = new List<string>() 
        {
             "<tr><td>" + GARTATRO.Tr.Do("Text") + "&nbsp;</td><td><input type=\"text\" class=\"text\"/>&nbsp;</td></tr>",
             "<tr><td>" + HttpModules.TriggerModule.Translate("Font") + "&nbsp;</td><td><input type=\"text\" class=\"font\"/>&nbsp;</td></tr><tr><td>" + HttpModules.TriggerModule.Translate("Size") + "&nbsp;</td><td><input type=\"text\" class=\"size\"/>&nbsp;</td></tr><tr><td>" + HttpModules.TriggerModule.Translate("Color RGB") + "&nbsp;</td><td><input type=\"text\" class=\"color\"/>&nbsp;</td></tr><tr><td>" + HttpModules.TriggerModule.Translate("Foreground") + "&nbsp;</td><td><input type=\"text\" class=\"forecolor\"/></td></tr>", 
             "<tr><td>" + HttpModules.TriggerModule.Translate("Length") + "&nbsp;</td><td><input type=\"text\" class=\"length\"/>&nbsp;</td></tr>",
             "<tr><td>" + HttpModules.TriggerModule.Translate("Property") + "&nbsp;</td><td><input type=\"text\" class=\"property\"/>&nbsp;</td></tr><tr><td>" + HttpModules.TriggerModule.Translate("Old value") + "&nbsp;</td><td><input type=\"text\" class=\"said\"/>&nbsp;</td></tr><tr><td>" + HttpModules.TriggerModule.Translate("New value") + "&nbsp;</td><td><input type=\"text\" class=\"dit\"/>&nbsp;</td></tr><tr><td>" + HttpModules.TriggerModule.Translate("Not applicable text") + "&nbsp;</td><td><input type=\"text\" class=\"emptyText\"/>&nbsp;</td></tr>"
        };

        // Each entry starts with an element name, span or div, followed by a field path or a call.
        // Some entries add parameters after " - ", for example "span assetinfo() -
        // StringValue:ProductName". The doubled quotes inside the Trend entries are part of the
        // stored text.
        List<string> fieldControlDefinitions = new List<string>() 
        {
            "span assetgroup.Name",
            "span asset.AssetID",
            "span asset.AssetTypeName",
            "span asset.AssetTypeHTML",
            "span asset.Domain",
            "span asset.FQDN",
            "span asset.IPAddress",
            "span asset.LastUsername",
            "span asset.Manufacturer",
            "span asset.Model",
            "span asset.OperatingSystem",
            "span asset.SerialNumber",
            "span asset.State",
            "span asset.StateHTML",
            "span asset.Subnet",
            "span asset.Username",
            "span assetinfo() - StringValue:ProductName",
            "span assetinfo() - StringValue:CSName",
            "span assetinfo() - StringValue:Name",
            "span assetinfo() - StringValue:Caption",
            "span assetinfo() - StringValue:OSArchitecture",
            "span assetinfo() - StringValue:OSLanguage",
            "span assetinfo() - DateValue:YYYYMMDD:InstallDate",
            "span assetinfo() - DateValue:YYYYMMDD:ReleaseDate",
            "span ticket.PhoneClient",
            "span user.CredentialsResetURL",
            "span user.CredentialsResetURLHTML",
            "span user.LastName",
            "span user.FirstName",
            "span user.E-mail",
            "span user.PhoneBusiness",
            "span user.PhoneCell",
            "span user.PhoneFax",
            "span user.PhoneHome",
            "span ticket.BodyHTML",
            "span ticket.BodyPlain",
            "span ticket.ID",
            "span ticketlink.ID",
            "span ticketlink.DescriptionHTML",
            "span relatedticket.BodyHTML",
            "span relatedticket.BodyPlain",
            "span relatedticket.OpenDateUS",
            "span relatedticket.ReportedDateUS",
            "span relatedticket.Subject",
            "span relatedticket.I18NStatus",
            "span relatedticket.ID",
            "span ticket.OpenDateUS",
            "span ticket.OpenDateYYYYMMDD",
            "span ticket.OwnerEmail",
            "span ticket.OwnerName",
            "span ticket.PriorityColor",
            "span ticket.PriorityHTML",
            "span ticket.I18NPriority",
            "span ticket.ReportedDateUS",
            "span ticket.ReportedDateYYYYMMDD",
            "span ticketsolution.CodeName",
            "span ticketsolution.CodeName2",
            "span ticketsolution.CodeName3",
            "span ticketsolution.Description",
            "span ticketsolution.Solution",
            "span ticketstatus.Color",
            "span ticketstatus.I18NStatus",
            "span ticketstatus.State",
            "span ticket.Subject",
            "span techgroup.Name",
            "span ticket.TypeColor",
            "span ticket.TypeHTML",
            "span ticket.I18NType",
            "span ticket.Username",
            "span ticket.CSID",
            "span ticketvalue.Value",
            "span user.WeakPassword()",
            "span user.Groups()",
            "span asset.Created()",
            "span asset.Detected()",
            "span asset.LastChanged()",
            "span asset.Trend() - text:\"Count breaches\",valueframe:\"I18N(\"\"Since last week\"\")\"",
            "span asset.Trend() - text:\"First breach\",valueframe:\"\"Date\"\"",
            "span asset.Trend() - text:\"Uptime\",valueframe:\"I18N(\"\"Since last week\"\")\"",
            "span asset.Visits()",
            "div HTMLTable() - Col8:property,Col5:said,Col6:dit,Col4:siteSurvey,Col9:uptime,Col7:dateFound,EmptyCellValue:-,DatenYYYYMMDDByColumn:dateFound",
            "div ListChanges() - Col8value:property,Col5value:said,Col6value:dit,EmptyCellValue:-",
            "span server.Now() - YYYY-MM-DD",
            "span user.Now()"
        };
        
        // The indexes are fixed, so the list must keep at least three entries or the indexer
        // throws ArgumentOutOfRangeException.
        RowControlDefinitionTemplates0.Text = rowControlDefinitionTemplates[0];
        RowControlDefinitionTemplates1.Text = rowControlDefinitionTemplates[1];
        RowControlDefinitionTemplates2.Text = rowControlDefinitionTemplates[2];

        // Likewise, rowTemplates must hold at least four entries for these assignments to work.
        RowTemplates0.Text = rowTemplates[0];
        RowTemplates1.Text = rowTemplates[1];
        RowTemplates2.Text = rowTemplates[2];
        RowTemplates3.Text = rowTemplates[3];

        // Each entry becomes the value and the visible text of one option, HTML-encoded, so the
        // quotes in the trend entries stay inside the value. The options are joined with no
        // separator, so two entries turn into "<option
        // value=\"a\">a</option><option value=\"b\">b</option>".
        FieldControlDefinitions.Text = String.Join("", fieldControlDefinitions.ConvertAll(itm => "<option value=\"" + System.Web.HttpUtility.HtmlEncode(itm) + "\">" + System.Web.HttpUtility.HtmlEncode(itm) + "</option>").ToArray());
    }


    /// <summary>
    /// External counterpart of UpdateContextMenuConfiguration. It builds the same kinds of lists
    /// and writes them into the controls whose names end in External. The one difference in content
    /// is an extra "span assetcustom() - " entry in its field list.
    /// </summary>
    public void UpdateContextMenuConfigurationExternal()
    {
        // These control templates match the internal ones character for character, so a change to
        // one copy has to be repeated in the other to keep both menus alike.
        List<string> rowControlDefinitionTemplates = new List<string>() 
        { 
            "<td><a href=\"#\" class=\"edit\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/accept.png\" width=\"10\" height=\"10\"/></a></td><td><a href=\"#\" class=\"undo\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/attach.png\" width=\"10\" height=\"10\"/></a></td><td><a href=\"#\" class=\"remove\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/unknown.png\" width=\"10\" height=\"10\"/></a></td>",
	        "<td><a href=\"#\" class=\"edit\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/accept.png\" width=\"10\" height=\"10\"/></a></td><td><a href=\"#\" class=\"undo\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/attach.png\" width=\"10\" height=\"10\"/></a></td><td><a href=\"#\" class=\"remove\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/unknown.png\" width=\"10\" height=\"10\"/></a></td><td><a href=\"#\" class=\"fmtStrong\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/bold.png\" width=\"11\" height=\"10\"/></a></td><td><a href=\"#\" class=\"fmtItalic\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/italic.png\" width=\"11\" height=\"10\"/></a></td><td><a href=\"#\" class=\"fmtUnderline\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/underline.png\" width=\"11\" height=\"10\"/></a></td><td><select class=\"colorpicker\"><option class=\"forecolor\">" + HttpModules.TriggerModule.Translate("Foreground"),
	        "<td><a href=\"#\" class=\"edit\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/accept.png\" width=\"10\" height=\"10\"/></a></td><td><a href=\"#\" class=\"undo\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/attach.png\" width=\"10\" height=\"10\"/></a></td><td><a href=\"#\" class=\"remove\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/unknown.png\" width=\"10\" height=\"10\"/></a></td><td><a href=\"#\" class=\"fmtStrong\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/bold.png\" width=\"11\" height=\"10\"/></a></td><td><a href=\"#\" class=\"fmtItalic\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/italic.png\" width=\"11\" height=\"10\"/></a></td><td><a href=\"#\" class=\"fmtUnderline\"><img src=\"" + GARTATRO.General.PathPrefix() + "img/ContextMenu/underline.png\" width=\"11\" height=\"10\"/></a></td><td><select class=\"colorpicker\"><option class=\"forecolor\">" + HttpModules.TriggerModule.Translate("Foreground")
        };

        // These row templates are the same four as the internal ones, in the same order, so index
        // n means the same row in both menus.
        List<string> rowTemplates = new List<string>() 
        {
             "<tr><td>" + GARTATRO.Tr.Do("Text") + "&nbsp;</td><td><input type=\"text\" class=\"text\"/>&nbsp;</td></tr>",
             "<tr><td>" + HttpModules.TriggerModule.Translate("Font") + "&nbsp;</td><td><input type=\"text\" class=\"font\"/>&nbsp;</td></tr><tr><td>" + HttpModules.TriggerModule.Translate("Size") + "&nbsp;</td><td><input type=\"text\" class=\"size\"/>&nbsp;</td></tr><tr><td>" + HttpModules.TriggerModule.Translate("Color RGB") + "&nbsp;</td><td><input type=\"text\" class=\"color\"/>&nbsp;</td></tr><tr><td>" + HttpModules.TriggerModule.Translate("Foreground") + "&nbsp;</td><td><input type=\"text\" class=\"forecolor\"/></td></tr>", 
             "<tr><td>" + HttpModules.TriggerModule.Translate("Length") + "&nbsp;</td><td><input type=\"text\" class=\"length\"/>&nbsp;</td></tr>",
             "<tr><td>" + HttpModules.TriggerModule.Translate("Property") + "&nbsp;</td><td><input type=\"text\" class=\"property\"/>&nbsp;</td></tr><tr><td>" + HttpModules.TriggerModule.Translate("Old value") + "&nbsp;</td><td><input type=\"text\" class=\"said\"/>&nbsp;</td></tr><tr><td>" + HttpModules.TriggerModule.Translate("New value") + "&nbsp;</td><td><input type=\"text\" class=\"dit\"/>&nbsp;</td></tr><tr><td>" + HttpModules.TriggerModule.Translate("Not applicable text") + "&nbsp;</td><td><input type=\"text\" class=\"emptyText\"/>&nbsp;</td></tr>"
        };

        // Matches the internal field list except for "span assetcustom() - ", which is placed
        // after asset.Username and ends in a trailing space.
        List<string> fieldControlDefinitions = new List<string>() 
        {
            "span assetgroup.Name",
            "span asset.AssetID",
            "span asset.AssetTypeName",
            "span asset.AssetTypeHTML",
            "span asset.Domain",
            "span asset.FQDN",
            "span asset.IPAddress",
            "span asset.LastUsername",
            "span asset.Manufacturer",
            "span asset.Model",
            "span asset.OperatingSystem",
            "span asset.SerialNumber",
            "span asset.State",
            "span asset.StateHTML",
            "span asset.Subnet",
            "span asset.Username",
            "span assetcustom() - ",
            "span assetinfo() - StringValue:ProductName",
            "span assetinfo() - StringValue:CSName",
            "span assetinfo() - StringValue:Name",
            "span assetinfo() - StringValue:Caption",
            "span assetinfo() - StringValue:OSArchitecture",
            "span assetinfo() - StringValue:OSLanguage",
            "span assetinfo() - DateValue:YYYYMMDD:InstallDate",
            "span assetinfo() - DateValue:YYYYMMDD:ReleaseDate",
            "span ticket.PhoneClient",
            "span user.CredentialsResetURL",
            "span user.CredentialsResetURLHTML",
            "span user.LastName",
            "span user.FirstName",
            "span user.E-mail",
            "span user.PhoneBusiness",
            "span user.PhoneCell",
            "span user.PhoneFax",
            "span user.PhoneHome",
            "span ticket.BodyHTML",
            "span ticket.BodyPlain",
            "span ticket.ID",
            "span ticketlink.ID",
            "span ticketlink.DescriptionHTML",
            "span relatedticket.BodyHTML",
            "span relatedticket.BodyPlain",
            "span relatedticket.OpenDateUS",
            "span relatedticket.ReportedDateUS",
            "span relatedticket.Subject",
            "span relatedticket.I18NStatus",
            "span relatedticket.ID",
            "span ticket.OpenDateUS",
            "span ticket.OpenDateYYYYMMDD",
            "span ticket.OwnerEmail",
            "span ticket.OwnerName",
            "span ticket.PriorityColor",
            "span ticket.PriorityHTML",
            "span ticket.I18NPriority",
            "span ticket.ReportedDateUS",
            "span ticket.ReportedDateYYYYMMDD",
            "span ticketsolution.CodeName",
            "span ticketsolution.CodeName2",
            "span ticketsolution.CodeName3",
            "span ticketsolution.Description",
            "span ticketsolution.Solution",
            "span ticketstatus.Color",
            "span ticketstatus.I18NStatus",
            "span ticketstatus.State",
            "span ticket.Subject",
            "span techgroup.Name",
            "span ticket.TypeColor",
            "span ticket.TypeHTML",
            "span ticket.I18NType",
            "span ticket.Username",
            "span ticket.CSID",
            "span ticketvalue.Value",
            "span user.WeakPassword()",
            "span user.Groups()",
            "span asset.Created()",
            "span asset.Detected()",
            "span asset.LastChanged()",
            "span asset.Trend() - text:\"Count breaches\",valueframe:\"I18N(\"\"Since last week\"\")\"",
            "span asset.Trend() - text:\"First breach\",valueframe:\"\"Date\"\"",
            "span asset.Trend() - text:\"Uptime\",valueframe:\"I18N(\"\"Since last week\"\")\"",
            "span asset.Visits()",
            "div HTMLTable() - Col8:property,Col5:said,Col6:dit,Col4:siteSurvey,Col9:uptime,Col7:dateFound,EmptyCellValue:-,DatenYYYYMMDDByColumn:dateFound",
            "div ListChanges() - Col8value:property,Col5value:said,Col6value:dit,EmptyCellValue:-",
            "span server.Now() - YYYY-MM-DD",
            "span user.Now()"
        };
        
        // Fixed indexes again: the three control templates and four row templates must all be
        // present, or the indexer throws.
        RowControlDefinitionTemplatesExternal0.Text = rowControlDefinitionTemplates[0];
        RowControlDefinitionTemplatesExternal1.Text = rowControlDefinitionTemplates[1];
        RowControlDefinitionTemplatesExternal2.Text = rowControlDefinitionTemplates[2];

        RowTemplatesExternal0.Text = rowTemplates[0];
        RowTemplatesExternal1.Text = rowTemplates[1];
        RowTemplatesExternal2.Text = rowTemplates[2];
        RowTemplatesExternal3.Text = rowTemplates[3];

        // Encoding keeps the assetcustom entry's trailing space, so it renders as <option
        // value="span assetcustom() - ">span assetcustom() - </option>. The trend entries' quotes
        // become &quot; in both the value and the text.
        FieldControlDefinitionsExternal.Text = String.Join("", fieldControlDefinitions.ConvertAll(itm => "<option value=\"" + System.Web.HttpUtility.HtmlEncode(itm) + "\">" + System.Web.HttpUtility.HtmlEncode(itm) + "</option>").ToArray());
    }

    /// <summary>
    /// Set only on a first load in Page_Load, and read by SetOpen and by the AdditionalHTMLHeaders
    /// copy; it is null on every postback.
    /// </summary>
    GARTATRO.Models.Open.HTMLEmail openContentModel;

    /// <summary>
    /// Copies the loaded Open model into the Open-prefixed controls and the RestFieldNames field,
    /// sets the editor link text, and attaches the XHTML validator to the content textbox with its
    /// pattern and translated message. It requires openContentModel to be loaded and the checkbox
    /// list to contain its items already.
    /// </summary>
    void SetOpen()
    {
        // Flag i sets checkbox item i, so the order of the items in the page markup must match the
        // model's AllowedReportTypes order. Both the item collection and the array need at least
        // eight entries, or indexing throws.
        Open_AllowedReportTypesCheckBoxList.Items[0].Selected = openContentModel.AllowedReportTypes[0];
        Open_AllowedReportTypesCheckBoxList.Items[1].Selected = openContentModel.AllowedReportTypes[1];
        Open_AllowedReportTypesCheckBoxList.Items[2].Selected = openContentModel.AllowedReportTypes[2];
        Open_AllowedReportTypesCheckBoxList.Items[3].Selected = openContentModel.AllowedReportTypes[3];
        Open_AllowedReportTypesCheckBoxList.Items[4].Selected = openContentModel.AllowedReportTypes[4];
        Open_AllowedReportTypesCheckBoxList.Items[5].Selected = openContentModel.AllowedReportTypes[5];
        Open_AllowedReportTypesCheckBoxList.Items[6].Selected = openContentModel.AllowedReportTypes[6];
        Open_AllowedReportTypesCheckBoxList.Items[7].Selected = openContentModel.AllowedReportTypes[7];
        // The names are HTML-encoded before they go into the hidden field. So "a<b" is stored as
        // "a&lt;b", and whoever reads RestFieldNames back gets the encoded form.
        RestFieldNames.Value = System.Web.HttpUtility.HtmlEncode(openContentModel.RestFieldNames);
        // AppendToHead and Content are assigned to the textboxes as they stand; only
        // RestFieldNames is HTML-encoded in this method.
        Open_AppendHTMLHeadTextBox.Text = openContentModel.AppendToHead;
        Open_TicketOpenersNotificationContentTextBox.Text = openContentModel.Content;
        // Only the visible text comes from the translation; nothing else about the CKEditor
        // control is set here.
        CKEditor.Text = HttpModules.TriggerModule.Translate("Edit template");

        // The control is referenced by its ID string, so renaming the content textbox in the
        // markup needs the same change here, or the validator cannot find its target.
        XHTMLValidator.ControlToValidate = "Open_TicketOpenersNotificationContentTextBox";
        // Every alternative matches a pattern the error message names as a problem. It covers tags
        // other than b, br, font, i, p, table, td, tr and u, a hr attribute, a tag broken across a
        // CRLF, self-closing "/>", quotes mixed inside attributes or text, "'s", and the
        // ASSETCUSTOM function marker. RegularExpressionValidator passes only when the whole value
        // matches, and it always passes an empty value, so the alternatives sit in a negative
        // lookahead: the whole value matches only when none of them occurs anywhere in it.
        XHTMLValidator.ValidationExpression = "^(?![\\s\\S]*(?:(<(?!\\/?(b|br|font|i|p|table|td|tr|u)))|(<[^>]*?[\\s]hr[\\s])|(<[^>]+\r\n)|(<[^>]+\\s+/\\s*>)|(<[^>]+='[^']+[\\s]+[^']+'[^>]+>)|([\\s]/>)|([^\\\"])\\'s[\\s|<]|([\\\"][^<]+\\'[^<]+[\\\"][\\s|<])|(\\'[^<]+\"[^<]+\\'[\\s|<])|(#FUNCTION#TESTED:ASSETCUSTOM\\([^\\)]*\\))))[\\s\\S]*$";
        // The full English sentence is the argument given to Translate, so changing its wording
        // changes the text passed for translation. Its examples, such as the quote before "<",
        // "\'s" and "/>", correspond to alternatives in the pattern above.
        XHTMLValidator.ErrorMessage = HttpModules.TriggerModule.Translate("Please change your content. Some text can be interpreted as XSLT instructions or be wrongly encoded causing SYNTAX ERRORS in templates where this content is used. For instance \" <,\\'s, />. Usually a blank can be inserted between confusing characters, entities can be used or the text can simply be removed.");
    }

    /// <summary>
    /// Like openContentModel, these fields are assigned only on a first load in Page_Load and are
    /// null on a postback. Apart from the two survey models, which supply the Completed texts, none
    /// of them is read after loading in this class.
    /// </summary>
    GARTATRO.Models.Update.HTMLEmail updateContentModel;
    GARTATRO.Models.UpdateExternal.HTMLEmail updateContentModelExternal;
    GARTATRO.Models.UsernameCreateAccountConfirmation.HTMLEmail usernameProvideCredentialsContentModel;
    GARTATRO.Models.UsernameForgotPassword.HTMLEmail usernameForgotPasswordContentModel;
    GARTATRO.Models.UsernameConfirmResetRequest.HTMLEmail usernameConfirmResetRequestContentModel;
    GARTATRO.Models.PasswordReset.HTMLEmail passwordResetContentModel;
    GARTATRO.Models.HDClientSurvey.HTMLEmail hdClientSurveyContentModel;
    GARTATRO.Models.HDClientSurveyReminder.HTMLEmail hdClientSurveyReminderContentModel;
    GARTATRO.Models.Solved.HTMLEmail solvedContentModel;
}
