<%@ Page Language="C#" MasterPageFile="../Config.master" AutoEventWireup="true" Inherits="configuration_TicketContent_Default" EnableViewState="false" Title="Ticket Content | Configuration" %>
<%-- The plain form of Default.aspx beside it, which can't be served: its 30 save and upload handlers (OnCommand/OnClick),
     LS.General and its Strings resources exist nowhere. This shows what the code-behind fills: the notification to the
     ticket's opener (content, report types, extra headers, head) and the survey mails' completed texts, from htblhtmlemails. --%>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div class="ContextMenuConfigurationHTML">
        <asp:TextBox TextMode="MultiLine" runat="server" ID="RowControlDefinitionTemplates0" Visible="false" />
        <asp:TextBox TextMode="MultiLine" runat="server" ID="RowControlDefinitionTemplates1" Visible="false" />
        <asp:TextBox TextMode="MultiLine" runat="server" ID="RowControlDefinitionTemplates2" Visible="false" />
        <asp:TextBox TextMode="MultiLine" runat="server" ID="RowControlDefinitionTemplatesExternal0" Visible="false" />
        <asp:TextBox TextMode="MultiLine" runat="server" ID="RowControlDefinitionTemplatesExternal1" Visible="false" />
        <asp:TextBox TextMode="MultiLine" runat="server" ID="RowControlDefinitionTemplatesExternal2" Visible="false" />
        <asp:TextBox TextMode="MultiLine" runat="server" ID="RowTemplates0" Visible="false" />
        <asp:TextBox TextMode="MultiLine" runat="server" ID="RowTemplates1" Visible="false" />
        <asp:TextBox TextMode="MultiLine" runat="server" ID="RowTemplates2" Visible="false" />
        <asp:TextBox TextMode="MultiLine" runat="server" ID="RowTemplates3" Visible="false" />
        <asp:TextBox TextMode="MultiLine" runat="server" ID="RowTemplatesExternal0" Visible="false" />
        <asp:TextBox TextMode="MultiLine" runat="server" ID="RowTemplatesExternal1" Visible="false" />
        <asp:TextBox TextMode="MultiLine" runat="server" ID="RowTemplatesExternal2" Visible="false" />
        <asp:TextBox TextMode="MultiLine" runat="server" ID="RowTemplatesExternal3" Visible="false" />
        <asp:TextBox TextMode="MultiLine" runat="server" ID="FieldControlDefinitions" Visible="false" />
        <asp:TextBox TextMode="MultiLine" runat="server" ID="FieldControlDefinitionsExternal" Visible="false" />
    </div>
    <h2>Ticket opener notification</h2>
    <asp:LinkButton runat="server" ID="CKEditor" />
    <asp:CheckBoxList ID="Open_AllowedReportTypesCheckBoxList" runat="server">
        <asp:ListItem Text="Open" /><asp:ListItem Text="Set type" /><asp:ListItem Text="Set status" /><asp:ListItem Text="Asset assignment" />
        <asp:ListItem Text="Asset assignment (external)" /><asp:ListItem Text="Solve" /><asp:ListItem Text="Materials" /><asp:ListItem Text="Solution" />
    </asp:CheckBoxList>
    <asp:HiddenField ID="RestFieldNames" runat="server" />
    <asp:TextBox TextMode="MultiLine" runat="server" ID="Open_TicketOpenersNotificationContentTextBox" />
    <asp:RegularExpressionValidator ID="XHTMLValidator" runat="server" ControlToValidate="Open_TicketOpenersNotificationContentTextBox">*</asp:RegularExpressionValidator>
    <asp:TextBox TextMode="MultiLine" runat="server" ID="Open_AdditionalHTMLHeadersTextBox" />
    <asp:TextBox TextMode="MultiLine" runat="server" ID="Open_AppendHTMLHeadTextBox" />
    <h2>Client survey</h2>
    <asp:TextBox TextMode="MultiLine" runat="server" ID="HDClientSurveyCompleted" />
    <h2>Client survey reminder</h2>
    <asp:TextBox TextMode="MultiLine" runat="server" ID="HDClientSurveyCompleted2" />
</asp:Content>
