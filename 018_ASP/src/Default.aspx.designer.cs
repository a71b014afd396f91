using System.Web.UI.WebControls;

// The controls of ~/configuration/TicketContent/Default.aspx that the code-behind (Default.aspx.cs) fills: its markup came
// without a designer file (CodeFile page); the page is served from the plain markup Default.plain.aspx.
public partial class configuration_TicketContent_Default
{
    protected TextBox RowControlDefinitionTemplates0;
    protected TextBox RowControlDefinitionTemplates1;
    protected TextBox RowControlDefinitionTemplates2;
    protected TextBox RowControlDefinitionTemplatesExternal0;
    protected TextBox RowControlDefinitionTemplatesExternal1;
    protected TextBox RowControlDefinitionTemplatesExternal2;
    protected TextBox RowTemplates0;
    protected TextBox RowTemplates1;
    protected TextBox RowTemplates2;
    protected TextBox RowTemplates3;
    protected TextBox RowTemplatesExternal0;
    protected TextBox RowTemplatesExternal1;
    protected TextBox RowTemplatesExternal2;
    protected TextBox RowTemplatesExternal3;
    protected TextBox FieldControlDefinitions;
    protected TextBox FieldControlDefinitionsExternal;
    protected CheckBoxList Open_AllowedReportTypesCheckBoxList;
    protected HiddenField RestFieldNames;
    protected TextBox Open_AppendHTMLHeadTextBox;
    protected TextBox Open_TicketOpenersNotificationContentTextBox;
    protected TextBox Open_AdditionalHTMLHeadersTextBox;
    protected LinkButton CKEditor;
    protected RegularExpressionValidator XHTMLValidator;
    protected TextBox HDClientSurveyCompleted;
    protected TextBox HDClientSurveyCompleted2;
}
