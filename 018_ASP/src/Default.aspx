<%@ Page Language="C#" MasterPageFile="../Config.master" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="configuration_TicketContent_Default" %>

<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" Runat="Server">
    <title>Ticket Content | Configuration</title>
    <link rel="stylesheet" media="screen" type="text/css" href="<%=LS.General.PathPrefix()%>css/colorpicker/colorpicker.css" />
    <script src="<%=LS.General.PathPrefix()%>js/jquery.MultiFile.js.aspx?<%=HttpUtility.HtmlEncode(LS.General.GetWebversion(false))%>" type="text/javascript"></script>
    <script type="text/javascript" src="<%=LS.General.PathPrefix()%>js/jquery.themes.js"></script>
        <script type="text/javascript">
        $(document).ready(function () {
            $(".hdClientSurveyNumberOfNotificationDaysTextBox").keydown(function (event) {
                // Allow backspace, delete, tab, escape, and enter
                if (event.keyCode == 46 || event.keyCode == 8 || event.keyCode == 9 || event.keyCode == 27 || event.keyCode == 13 ||
                    // Allow Ctrl+A
                    (event.keyCode == 65 && event.ctrlKey === true) ||
                    // Allow: home, end, left, right
                    (event.keyCode >= 35 && event.keyCode <= 39)) {
                    // let it happen, don't do anything
                    return;
                }
                else {
                    // Ensure that it is a number and stop the keypress
                    if (event.shiftKey || (event.keyCode < 48 || event.keyCode > 57) && (event.keyCode < 96 || event.keyCode > 105)) {
                        event.preventDefault();
                    }
                }
            });
        });
       </script>


</asp:Content>


<asp:Content ID="Content2" ContentPlaceHolderID="Main" runat="Server">
 <div class="ContextMenuConfigurationHTML">
        <asp:TextBox TextMode="multiline" runat="server" ID="RowControlDefinitionTemplates0" Visible="false"></asp:TextBox>
        <asp:TextBox TextMode="multiline" runat="server" ID="RowControlDefinitionTemplates1" Visible="false"></asp:TextBox>
        <asp:TextBox TextMode="multiline" runat="server" ID="RowControlDefinitionTemplates2" Visible="false"></asp:TextBox>
        <asp:TextBox TextMode="multiline" runat="server" ID="RowControlDefinitionTemplates3" Visible="false"></asp:TextBox>
        <asp:TextBox TextMode="multiline" runat="server" ID="RowControlDefinitionTemplatesExternal0" Visible="false"></asp:TextBox>
        <asp:TextBox TextMode="multiline" runat="server" ID="RowControlDefinitionTemplatesExternal1" Visible="false"></asp:TextBox>
        <asp:TextBox TextMode="multiline" runat="server" ID="RowControlDefinitionTemplatesExternal2" Visible="false"></asp:TextBox>
        <asp:TextBox TextMode="multiline" runat="server" ID="RowControlDefinitionTemplatesExternal3" Visible="false"></asp:TextBox>
        <asp:TextBox TextMode="multiline" runat="server" ID="RowTemplates0" Visible="false"></asp:TextBox>
        <asp:TextBox TextMode="multiline" runat="server" ID="RowTemplates1" Visible="false"></asp:TextBox>
        <asp:TextBox TextMode="multiline" runat="server" ID="RowTemplates2" Visible="false"></asp:TextBox>
        <asp:TextBox TextMode="multiline" runat="server" ID="RowTemplates3" Visible="false"></asp:TextBox>
        <asp:TextBox TextMode="multiline" runat="server" ID="RowTemplatesExternal0" Visible="false"></asp:TextBox>
        <asp:TextBox TextMode="multiline" runat="server" ID="RowTemplatesExternal1" Visible="false"></asp:TextBox>
        <asp:TextBox TextMode="multiline" runat="server" ID="RowTemplatesExternal2" Visible="false"></asp:TextBox>
        <asp:TextBox TextMode="multiline" runat="server" ID="RowTemplatesExternal3" Visible="false"></asp:TextBox>
        <asp:TextBox TextMode="multiline" runat="server" ID="FieldControlDefinitions" Visible="false"></asp:TextBox>
        <asp:TextBox TextMode="multiline" runat="server" ID="FieldControlDefinitionsExternal" Visible="false"></asp:TextBox>
    </div>

    <div class="panel panelConfiguration">
        <asp:Panel runat="server">
            <h2><asp:Label Text="<%$ Resources:Strings,configuration_Home_Default_Aspx_5 %>" runat="server"/></h2>
            <asp:HiddenField ID="HiddenCheckBoxListAllowedReportTypes" runat="server" />
                <div class="simpleForm balloonButtonForm">
                    <dl>
                    <dt><label for="Open_TicketOpenersNotificationContentConfiguration"><asp:Label Text="<%$ Resources:Strings,HttpModules_TriggerModule_Default_aspx_3 %>" runat="server"/></label></dt>
                    <dd class="ContextMenuConfigurationContainer" style="position:relative; overflow:auto;">
                        <asp:PlaceHolder runat="server">
                            <div class="fontLegacy">
                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/accept.png" width="10" height="10"/>&nbsp;Confirm edit<br/>
                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/attach.png" width="10" height="10"/>&nbsp;Undo edit<br/>
                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/unknown.png" width="10" height="10"/>&nbsp;Remove this line<br/>
                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/bold.png" width="11" height="10"/>&nbsp;Strong<br/>
                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/italic.png" width="11" height="10"/>&nbsp;Italic<br/>
                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/underline.png" width="11" height="10"/>&nbsp;Underline<br/>
                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/arrow_down.png" width="16" height="16"/>&nbsp;Mouse over an icon, preview, font, font size, color, font color and boldness<br/>
                            </div>
                        </asp:PlaceHolder>
                    </dd>
                    <dd>
                        <asp:PlaceHolder runat="server">
                            <asp:LinkButton runat="server" ID="CKEditor" OnClick="LaunchCKEditor" ToolTip="Click to edit content"></asp:LinkButton>
                        </asp:PlaceHolder>
                    </dd>
                    <asp:Panel runat="server">
<dt id="Open_AllowedReportTypes_Dt1"><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_14 %>" runat="server"/></dt>
                    <dd><asp:CheckBoxList AutoPostBack="true" ID="Open_AllowedReportTypesCheckBoxList" OnSelectedIndexChanged="OpenReportCheckboxClicked" runat="server" style="width:100%">
                            <asp:ListItem Text="<%$ Resources:Strings,Ticket_Open_Default_aspx_2 %>"/>
                            <asp:ListItem Text="<%$ Resources:Strings,Ticket_SetType_aspx_1 %>"/>
                            <asp:ListItem Text="<%$ Resources:Strings,Ticket_SetStatus_aspx_1 %>"/>
                            <asp:ListItem Text="<%$ Resources:Strings,Ticket_UpdateAssetAssignment_aspx_9 %>"/>
                            <asp:ListItem Text="<%$ Resources:Strings,Ticket_UpdateAssetAssignmentExternal_aspx_3 %>"/>
                            <asp:ListItem Text="<%$ Resources:Strings,Ticket_Solve_Default_Aspx_5 %>"/>
                            <asp:ListItem Text="<%$ Resources:Strings,Ticket_Update_Materials_Filsolvere_Subs_Fileupload1_Filedetail_Aspx_4 %>"/>
                            <asp:ListItem Text="<%$ Resources:Strings,Public_Solution_Default_aspx_3 %>"/>
                        </asp:CheckBoxList>
                        <asp:HiddenField ID="RestFieldNames" runat="server" />
                    </dd>
                    </asp:Panel>
                        <dt><label><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_15 %>" runat="server"/></label></dt>
                    <dd id="Open_Fields_dd2"></dd>
                    <asp:CheckBoxList ID="Open_FieldsCheckBoxList" ClientIDMode="Static" RepeatColumns="2" style="width:100%" runat="server">
                    </asp:CheckBoxList>
                    <dt><asp:Label ID="Open_TicketOpenersNotificationContentLabel" runat="server" for="Open_TicketOpenersNotificationContentTextBox" Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_16 %>"></asp:Label></dt>
                    <asp:Panel runat="server">
                    <dd>
                        <span class="EntryFieldTipContainer">
                            <img src="<%=LS.General.PathPrefix()%>img/pen.png" alt="<%= GetGlobalResourceObject("Strings", "configuration_TicketContent_Default_Aspx_18") %>"/>
                            <div style="width:auto;" class="EntryFieldTip"><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_23 %>" runat="server"/></div>
                        </span>
                        <asp:TextBox Width="425px" Height="150px" TextMode="MultiLine" ControlToValidate="Open_TicketOpenersNotificationContentTextBox" runat="server" ID="Open_TicketOpenersNotificationContentTextBoxAlt" Visible="false"></asp:TextBox>
                        <asp:TextBox TextMode="MultiLine" ControlToValidate="Open_TicketOpenersNotificationContentTextBox" runat="server" ID="Open_TicketOpenersNotificationContentTextBox" Visible="false"></asp:TextBox>
                        <asp:RegularExpressionValidator ID="XHTMLValidator" runat="server" ControlToValidate="Open_TicketOpenersNotificationContentTextBox" ErrorMessage="Please change your content. Some text can be interpreted as XSLT instructions or be wrongly encoded causing SYNTAX ERRORS in templates where this content is used. For instance <, &apos;s, />. Usually a blank can be inserted between confusing characters, entities can be used or the text can simply be removed.">*</asp:RegularExpressionValidator>
                    </dd>
                    <dt><label><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_19 %>" runat="server"/></label><span class="EntryFieldTipContainer"><span style="color:red; font-weight:bold;">*</span><div style="width:150px;" class="EntryFieldTip"><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_24 %>" runat="server"/></div></span></dt>
                    <dd>
                        <span class="EntryFieldTipContainer">
                            <img src="<%=LS.General.PathPrefix()%>img/pen.png" alt="<%= GetGlobalResourceObject("Strings", "configuration_TicketContent_Default_Aspx_21") %>"/>
                            <div style="width:500px;" class="EntryFieldTip"><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_25 %>" runat="server"/></div>
                        </span>
                <asp:TextBox Height="150px" TextMode="MultiLine" runat="server" ID="Open_AdditionalHTMLHeadersTextBox" Width="425px"></asp:TextBox>
                    </dd>
                        </asp:Panel>
                    </div>
                <asp:PlaceHolder ID="Open_AppendHTMLHeadPlaceHolder" runat="server">
                    <div class="simpleForm balloonButtonForm">
                           <h2><asp:Label Text="<%$ Resources:Strings,Ticket_Update_Details_Aspx_cs_12_T0 %>" runat="server"/></h2>
                        <dl>
                            <dt><label for="Open_TicketOpenersNotificationContentConfigurationField"><asp:Label Text="<%$ Resources:Strings,HttpModules_TriggerModule_Default_aspx_3 %>" runat="server"/></label></dt>
                            <dd class="ContextMenuConfigurationContainer" style="position:relative; overflow:auto;">
                                <asp:PlaceHolder runat="server">
                                    <div class="fontLegacy">
                                        <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/accept.png" width="10" height="10"/>&nbsp;Confirm edit<br/>
                                        <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/attach.png" width="10" height="10"/>&nbsp;Undo edit<br/>
                                        <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/unknown.png" width="10" height="10"/>&nbsp;Remove this line<br/>
                                        <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/bold.png" width="11" height="10"/>&nbsp;Strong<br/>
                                        <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/italic.png" width="11" height="10"/>&nbsp;Italic<br/>
                                        <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/underline.png" width="11" height="10"/>&nbsp;Underline<br/>
                                        <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/arrow_down.png" width="16" height="16"/>&nbsp;Mouse over an icon, preview, font, font size, color, font color and boldness<br/>
                                    </div>
                                </asp:PlaceHolder>
                            </dd>
                            <dd>
                                <asp:PlaceHolder runat="server">
                                    <asp:LinkButton ID="Open_LaunchSeamlessCKEditorAppendHTMLHead" OnClick="Open_LaunchSeamlessCKEditorAppendHTMLHead" runat="server"><asp:Label Text="<%$ Resources:Strings,Ticket_Report_Edit_Materials_et_aspx_m3_T0 %>" runat="server"/></asp:LinkButton>
                                </asp:PlaceHolder>
                            </dd>
                            <dt><label for="Open_AppendHTMLHeadTextBox"><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_16 %>" runat="server"/>&nbsp;<span class="EntryFieldTipContainer"><span style="color:red; font-weight:bold;">*</span><div style="width:680px; text-align:center;" class="EntryFieldTip"><span dir="ltr"><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_26 %>" runat="server"/></span></div></span></label></dt>
                            <dd>
                        <span class="EntryFieldTipContainer">
                            <img src="<%=LS.General.PathPrefix()%>img/pen.png" alt="<%= GetGlobalResourceObject("Strings", "configuration_TicketContent_Default_Aspx_21") %>"/>
                            <div style="width:500px;" class="EntryFieldTip"><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_25 %>" runat="server"/></div>
                        </span>
                                <asp:TextBox ID="Open_AppendHTMLHeadTextBox" TextMode="MultiLine" runat="server"  Width="440px" Height="150px" DataFormatString="{0}"></asp:TextBox>
                            </dd>
                        </dl>
                    </div>
                </asp:PlaceHolder>
                <div>  
                    <h3 style="margin-top:0.5em;"><asp:Label Text="<%$ Resources:Strings,Config_Ticket_Template_Internal_Main_masterEngine_aspx_cs_t1 %>" runat="server"/></h3>
                </div>
                <div class="simpleForm balloonButtonForm">
                    <dl>
                    <dt><label><asp:Label Text="<%$ Resources:Strings,Config_Ticket_Template_Internal_Main_masterEngine_aspx_cs_t5 %>" runat="server"/></label></dt>
                <dd>
                    <span class="EntryFieldTipContainer">
                        <img src="<%=LS.General.PathPrefix()%>img/pen.png" alt="<%= GetGlobalResourceObject("Strings", "configuration_TicketContent_Default_Aspx_18") %>"/>
                        <div style="width:auto;" class="EntryFieldTip"><asp:Label Text="<%$ Resources:Strings,engine_aspx_59 %>" runat="server"/>.</div>
                    </span>
                    <asp:FileUpload ID="Update_TicketOpenersNotificationContentUpload" CssClass="multi" runat="server" />
                </dd><dd>
                     <div id="HTMLTemplateUploadConfirmContainer" class="hidden" title="<asp:Label Text="<%$ Resources:Strings,engine_aspx_59 %>" runat="server"/>">
                       <asp:LinkButton OnClientClick='$(".jqui").ltrDialog("close");return true;' CommandName="UploadFile" OnCommand="Ticket_Update_TicketOpenersNotificationContentUpload_OnCommand" ID="Update_TicketOpenersNotificationContentUploadLinkButton" runat="server"><asp:Label Text="<%$ Resources:Strings,Application_Default_aspx_2 %>" runat="server"/></asp:LinkButton>
                       &nbsp;&nbsp;
                       <span class="a" onclick='$(".jqui").ltrDialog("close");'><asp:Label Text="<%$ Resources:Strings,Trigger_Invoker_aspx_9 %>" runat="server"/></span>
                    </div>
                    </dd>
                    <asp:PlaceHolder runat="server" Visible="false">
                        <dt><label>&nbsp;</label></dt>
                        <dd>
                            <asp:DropDownList Enabled="false" ID="Update_FromAddress" runat="server"></asp:DropDownList>
                        </dd>
                    </asp:PlaceHolder>
                        <dt><label for="Update_TicketOpenersNotificationContentConfiguration"><asp:Label Text="<%$ Resources:Strings,HttpModules_TriggerModule_Default_aspx_3 %>" runat="server"/></label></dt>
                    <dd class="ContextMenuConfigurationContainer" style="position:relative; overflow:auto;">
                        <asp:PlaceHolder runat="server">
                            <div class="fontLegacy">
                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/accept.png" width="10" height="10"/>&nbsp;Confirm edit<br/>
                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/attach.png" width="10" height="10"/>&nbsp;Undo edit<br/>
                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/unknown.png" width="10" height="10"/>&nbsp;Remove this line<br/>
                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/bold.png" width="11" height="10"/>&nbsp;Strong<br/>
                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/italic.png" width="11" height="10"/>&nbsp;Italic<br/>
                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/underline.png" width="11" height="10"/>&nbsp;Underline<br/>
                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/arrow_down.png" width="16" height="16"/>&nbsp;Mouse over an icon, preview, font, font size, color, font color and boldness<br/>
                            </div>
                        </asp:PlaceHolder>
                    </dd>
                    <dd>
                        <asp:PlaceHolder runat="server">
                            <asp:LinkButton ID="Update_LaunchSeamlessCKEditorForUpdateInternal" OnClick="Update_LaunchSeamlessCKEditorForUpdateInternal" runat="server"><asp:Label Text="<%$ Resources:Strings,Ticket_Report_Edit_Materials_et_aspx_m3_T0 %>" runat="server"/></asp:LinkButton>
                        </asp:PlaceHolder>
                    </dd>
                        <dt><label for="Update_FieldsCheckBoxList"><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_15 %>" runat="server"/></label></dt>
                    <dd id="Update_Fields_dd2"></dd>
                    <asp:CheckBoxList ID="Update_FieldsCheckBoxList" ClientIDMode="Static" RepeatColumns="2" runat="server">
                    </asp:CheckBoxList>
                    </div>
                    <asp:PlaceHolder ID="Update_AppendHTMLHeadPlaceHolder" runat="server">
                        <div class="simpleForm balloonButtonForm">
                               <h2><asp:Label Text="<%$ Resources:Strings,Ticket_Update_Details_Aspx_cs_12_T0 %>" runat="server"/></h2>
                            <dl>
                                <dt><label for="Update_AppendHTMLHeadConfiguration"><asp:Label Text="<%$ Resources:Strings,HttpModules_TriggerModule_Default_aspx_3 %>" runat="server"/></label></dt>
                                <dd class="ContextMenuConfigurationContainer" style="position:relative; overflow:auto;">
                                    <asp:PlaceHolder runat="server">
                                        <div class="fontLegacy">
                                            <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/accept.png" width="10" height="10"/>&nbsp;Confirm edit<br/>
                                            <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/attach.png" width="10" height="10"/>&nbsp;Undo edit<br/>
                                            <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/unknown.png" width="10" height="10"/>&nbsp;Remove this line<br/>
                                            <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/bold.png" width="11" height="10"/>&nbsp;Strong<br/>
                                            <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/italic.png" width="11" height="10"/>&nbsp;Italic<br/>
                                            <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/underline.png" width="11" height="10"/>&nbsp;Underline<br/>
                                            <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/arrow_down.png" width="16" height="16"/>&nbsp;Mouse over an icon, preview, font, font size, color, font color and boldness<br/>
                                        </div>
                                    </asp:PlaceHolder>
                                </dd>
                                <dd>
                                    <asp:PlaceHolder runat="server">
                                        <asp:LinkButton ID="Update_LaunchSeamlessCKEditorAppendHTMLHead" OnClick="Update_LaunchSeamlessCKEditorAppendHTMLHead" runat="server"><asp:Label Text="<%$ Resources:Strings,Ticket_Report_Edit_Materials_et_aspx_m3_T0 %>" runat="server"/></asp:LinkButton>
                                    </asp:PlaceHolder>
                                </dd>
                                <dt><label for="Update_AppendHTMLHeadTextBox"><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_16 %>" runat="server"/>&nbsp;<span class="EntryFieldTipContainer"><span style="color:red; font-weight:bold;">*</span><div style="width:680px; text-align:center;" class="EntryFieldTip"><span dir="ltr"><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_26 %>" runat="server"/></span></div></span></label></dt>
                                <dd>
                        <span class="EntryFieldTipContainer">
                            <img src="<%=LS.General.PathPrefix()%>img/pen.png" alt="<%= GetGlobalResourceObject("Strings", "configuration_TicketContent_Default_Aspx_21") %>"/>
                            <div style="width:500px;" class="EntryFieldTip"><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_25 %>" runat="server"/></div>
                        </span>
                                    <asp:TextBox ID="Update_AppendHTMLHeadTextBox" TextMode="MultiLine" runat="server"  Width="440px" Height="150px" DataFormatString="{0}"></asp:TextBox>
                                </dd>
                            </dl>
                        </div>
                    </asp:PlaceHolder>
                    <div>
                        <h3 style="margin-top:0.5em;"><asp:Label Text="<%$ Resources:Strings,Config_Ticket_Template_External_Main_masterEngine_aspx_t1 %>" runat="server"/></h3>
                    </div>
                    <div class="simpleForm balloonButtonForm">
                        <dl>
                    <dt><label><asp:Label Text="<%$ Resources:Strings,Config_Ticket_Template_External_Main_masterEngine_aspx_t5 %>" runat="server"/></label></dt>
                            <dd>
                    <span class="EntryFieldTipContainer">
                        <img src="<%=LS.General.PathPrefix()%>img/pen.png" alt="<%= GetGlobalResourceObject("Strings", "configuration_TicketContent_Default_Aspx_18") %>"/>
                        <div style="width:auto;" class="EntryFieldTip"><asp:Label Text="<%$ Resources:Strings,Config_Ticket_Template_External_Main_masterEngine_aspx_cs_3 %>" runat="server"/>.</div>
                    </span>
                                <asp:FileUpload ID="UpdateExternal_TicketOpenersNotificationContentUpload" CssClass="multi" runat="server" />
                            </dd><dd>
                     <div id="HTMLTemplateUploadConfirmContainerUpdateExternal" class="hidden" title="<asp:Label Text="<%$ Resources:Strings,Config_Ticket_Template_External_Main_masterEngine_aspx_t5 %>" runat="server"/>">
                       <asp:LinkButton OnClientClick='$(".jqui").ltrDialog("close");return true;' CommandName="UploadFile" OnCommand="Ticket_UpdateExternal_TicketOpenersNotificationContentUpload_OnCommand" ID="UpdateExternal_TicketOpenersNotificationContentUploadLinkButton" runat="server"><asp:Label Text="<%$ Resources:Strings,Application_Default_aspx_2 %>" runat="server"/>·</asp:LinkButton>
                       &nbsp;&nbsp;
                       <span class="a" onclick='$(".jqui").ltrDialog("close");'><asp:Label Text="<%$ Resources:Strings,Trigger_Invoker_aspx_9 %>" runat="server"/></span>
                    </div>
                            </dd>
                            <asp:PlaceHolder runat="server" Visible="false">
                                <dt><label>&nbsp;</label></dt>
                        <dd>
                            <asp:DropDownList Enabled="false" ID="UpdateExternal_FromAddress" runat="server"></asp:DropDownList>
                        </dd>
                            </asp:PlaceHolder>
                        <dt><label for="Update_TicketOpenersNotificationContentConfiguration"><asp:Label Text="<%$ Resources:Strings,HttpModules_TriggerModule_Default_aspx_3 %>" runat="server"/></label></dt>
                        <dd class="ContextMenuConfigurationContainer" style="position:relative; overflow:auto;">
                            <asp:PlaceHolder runat="server">
                                <div class="fontLegacy">
                                    <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/accept.png" width="10" height="10"/>&nbsp;Confirm edit<br/>
                                    <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/attach.png" width="10" height="10"/>&nbsp;Undo edit<br/>
                                    <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/unknown.png" width="10" height="10"/>&nbsp;Remove this line<br/>
                                    <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/bold.png" width="11" height="10"/>&nbsp;Strong<br/>
                                    <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/italic.png" width="11" height="10"/>&nbsp;Italic<br/>
                                    <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/underline.png" width="11" height="10"/>&nbsp;Underline<br/>
                                    <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/arrow_down.png" width="16" height="16"/>&nbsp;Mouse over an icon, preview, font, font size, color, font color and boldness<br/>
                                </div>
                            </asp:PlaceHolder>
                        </dd>
                        <dd>
                            <asp:PlaceHolder runat="server">
                                <asp:LinkButton ID="Update_LaunchSeamlessCKEditorForUpdateExternal" OnClick="Update_LaunchSeamlessCKEditorForUpdateExternal" runat="server"><asp:Label Text="<%$ Resources:Strings,Ticket_Report_Edit_Materials_et_aspx_m3_T0 %>" runat="server"/></asp:LinkButton>
                            </asp:PlaceHolder>
                        </dd>
                        <dt><label for="Update_FieldsCheckBoxListExternal"><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_15 %>" runat="server"/></label></dt>
                        <dd id="Update_Fields_dd2External"></dd>
                        <asp:CheckBoxList ID="Update_FieldsCheckBoxListExternal" ClientIDMode="Static" RepeatColumns="2" runat="server">
                        </asp:CheckBoxList>
                        </div>
                        <asp:PlaceHolder ID="Update_AppendHTMLHeadPlaceHolderExternal" runat="server">
                            <div class="simpleForm balloonButtonForm">
                                   <h2><asp:Label Text="<%$ Resources:Strings,Ticket_Update_Details_Aspx_cs_12_T0 %>" runat="server"/></h2>
                                <dl>
                                    <dt><label for="Update_AppendHTMLHeadConfigurationExternal"><asp:Label Text="<%$ Resources:Strings,HttpModules_TriggerModule_Default_aspx_3 %>" runat="server"/></label></dt>
                                    <dd class="ContextMenuConfigurationContainer" style="position:relative; overflow:auto;">
                                        <asp:PlaceHolder runat="server">
                                            <div class="fontLegacy">
                                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/accept.png" width="10" height="10"/>&nbsp;Confirm edit<br/>
                                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/attach.png" width="10" height="10"/>&nbsp;Undo edit<br/>
                                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/unknown.png" width="10" height="10"/>&nbsp;Remove this line<br/>
                                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/bold.png" width="11" height="10"/>&nbsp;Strong<br/>
                                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/italic.png" width="11" height="10"/>&nbsp;Italic<br/>
                                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/underline.png" width="11" height="10"/>&nbsp;Underline<br/>
                                                <img src="<%=LS.General.PathPrefix()%>img/ContextMenu/arrow_down.png" width="16" height="16"/>&nbsp;Mouse over an icon, preview, font, font size, color, font color and boldness<br/>
                                            </div>
                                        </asp:PlaceHolder>
                                    </dd>
                                    <dd>
                                        <asp:PlaceHolder runat="server">
                                            <asp:LinkButton ID="Update_LaunchSeamlessCKEditorAppendHTMLHeadExternal" OnClick="Update_LaunchSeamlessCKEditorAppendHTMLHeadExternal" runat="server"><asp:Label Text="<%$ Resources:Strings,Ticket_Report_Edit_Materials_et_aspx_m3_T0 %>" runat="server"/></asp:LinkButton>
                                        </asp:PlaceHolder>
                                    </dd>
                                    <dt><label for="Update_AppendHTMLHeadTextBoxExternal"><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_16 %>" runat="server"/><span class="EntryFieldTipContainer"><span style="color:red; font-weight:bold;">*</span><div style="width:680px; text-align:center;" class="EntryFieldTip"><span dir="ltr"><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_26 %>" runat="server"/></span></div></span></label></dt>
                                    <dd>
                        <span class="EntryFieldTipContainer">
                            <img src="<%=LS.General.PathPrefix()%>img/pen.png" alt="<%= GetGlobalResourceObject("Strings", "configuration_TicketContent_Default_Aspx_21") %>"/>
                            <div style="width:500px;" class="EntryFieldTip"><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_25 %>" runat="server"/></div>
                        </span>
                                        <asp:TextBox ID="Update_AppendHTMLHeadTextBoxExternal" TextMode="MultiLine" runat="server"  Width="440px" Height="150px" DataFormatString="{0}"></asp:TextBox>
                                    </dd>
                                </dl>
                            </div>
                        </asp:PlaceHolder>
                        <div>
                            <h3 style="margin-top:0.5em;"><asp:Label Text="<%$ Resources:Strings,Ticket_UsernameCreateAccount_Do_Aspx_18 %>" runat="server"/></h3>
                        </div>
                        <div class="simpleForm balloonButtonForm">
                            <dl>
                                <dt><label>&nbsp;</label></dt>
                                    <dd>
                            <asp:LinkButton CausesValidation="False" OnCommand="UsernameProvideCredentialsTemplateDownload_OnCommand" CommandName="DownloadTemplate" ID="UsernameProvideCredentialsTemplateDownloadTemplateFromServer" runat="server"><asp:Label Text="<%$ Resources:Strings,Email_aspx_28 %>" runat="server"/></asp:LinkButton>
                                    </dd>
                                <dt><label><asp:Label Text="<%$ Resources:Strings,Public_NewUsername_aspx_30 %>" runat="server"/></label></dt>
                                <dd>
                                    <asp:FileUpload ID="Update_UsernameProvideCredentialsContentUpload" CssClass="multi" runat="server" />
                                </dd>
                                <dd>
                                    <div id="Update_UsernameProvideCredentialsContentDiv" class="hidden" title="<asp:Label Text="<%$ Resources:Strings,Public_NewUsername_aspx_30 %>" runat="server"/>">
                                        <asp:LinkButton CausesValidation="False" OnClientClick='$(".jqui").ltrDialog("close");return true;' CommandName="UploadFile" OnCommand="Update_UsernameProvideCredentialsContentUpload_OnCommand" ID="Update_UsernameProvideCredentialsContentUploadLinkButton" runat="server"><asp:Label Text="<%$ Resources:Strings,Application_Default_aspx_2 %>" runat="server"/></asp:LinkButton>
                                        &nbsp;&nbsp;
                                        <span class="a" onclick='$(".jqui").ltrDialog("close");'><asp:Label Text="<%$ Resources:Strings,Trigger_Invoker_aspx_9 %>" runat="server"/></span>
                                    </div>
                                </dd>
                            <dt><label for="Update_createUsernameForTicketCommunicationCC"><asp:Label Text="<%$ Resources:Strings,Ticket_UsernameCreateAccount_Do_Aspx_19 %>" runat="server"/></label></dt>
                                <dd>
                                    <asp:TextBox ID="Update_createUsernameForTicketCommunicationCC" runat="server" Width="70%"></asp:TextBox>
                                </dd>
                            <dt><label for="Update_createUsernameForTicketCommunicationBcc"><asp:Label Text="<%$ Resources:Strings,Ticket_UsernameCreateAccount_Do_Aspx_20 %>" runat="server"/></label></dt>
                            <dd>
                                    <asp:TextBox ID="Update_createUsernameForTicketCommunicationBcc" runat="server" Width="70%"></asp:TextBox>
                            </dd>
                            </dl>
                        </div>

                        <div>
                            <h3 style="margin-top:0.5em;"><asp:Label Text="<%$ Resources:Strings,Public_Username_aspx_87 %>" runat="server"/></h3>
                        </div>
                        <div class="simpleForm balloonButtonForm">
                            <dl>
                                <dt><label>&nbsp;</label></dt>
                                    <dd>
                            <asp:LinkButton CausesValidation="False" OnCommand="UsernameForgotPasswordTemplateDownload_OnCommand" CommandName="DownloadTemplate" ID="UsernameForgotPasswordTemplateDownloadTemplateFromServer" runat="server"><asp:Label Text="<%$ Resources:Strings,Email_aspx_28 %>" runat="server"/></asp:LinkButton>
                                    </dd>
                                <dt><label><asp:Label Text="<%$ Resources:Strings,Public_NewUsername_aspx_30 %>" runat="server"/></label></dt>
                                <dd>
                                    <asp:FileUpload ID="Update_UsernameForgotPasswordContentUpload" CssClass="multi" runat="server" />
                                </dd>
                                <dd>
                                    <div id="Update_UsernameForgotPasswordContentDiv" class="hidden" title="<asp:Label Text="<%$ Resources:Strings,Public_NewUsername_aspx_30 %>" runat="server"/>">
                                        <asp:LinkButton CausesValidation="False" OnClientClick='$(".jqui").ltrDialog("close");return true;' CommandName="UploadFile" OnCommand="Update_UsernameForgotPasswordContentUpload_OnCommand" ID="Update_UsernameForgotPasswordContentUploadLinkButton" runat="server"><asp:Label Text="<%$ Resources:Strings,Application_Default_aspx_2 %>" runat="server"/></asp:LinkButton>
                                        &nbsp;&nbsp;
                                        <span class="a" onclick='$(".jqui").ltrDialog("close");'><asp:Label Text="<%$ Resources:Strings,Trigger_Invoker_aspx_9 %>" runat="server"/></span>
                                    </div>
                                </dd>
                            <dt><label for="Update_createUsernameForTicketCommunicationForgotPasswordCC"><asp:Label Text="<%$ Resources:Strings,Ticket_UsernameCreateAccount_Do_Aspx_23 %>" runat="server"/></label></dt>
                                <dd>
                                    <asp:TextBox ID="Update_createUsernameForTicketCommunicationForgotPasswordCC" runat="server" Width="70%"></asp:TextBox>
                                </dd>
                            <dt><label for="Update_createUsernameForTicketCommunicationForgotPasswordBcc"><asp:Label Text="<%$ Resources:Strings,Ticket_UsernameCreateAccount_Do_Aspx_25 %>" runat="server"/></label></dt>
                            <dd>
                                    <asp:TextBox ID="Update_createUsernameForTicketCommunicationForgotPasswordBcc" runat="server" Width="70%"></asp:TextBox>
                            </dd>
                            </dl>
                        </div>

                    <div>
                        <h3 style="margin-top:0.5em;"><asp:Label Text="<%$ Resources:Strings,trigger_clientsurvey_aspx_10 %>" runat="server"/></h3>
                    </div>
                    <div class="simpleForm balloonButtonForm">
                            <dl>
                            <dt><label>&nbsp;</label></dt>
                                <dd>
                        <asp:LinkButton CausesValidation="False" OnCommand="HDClientSurveyTemplateDownload_OnCommand" CommandName="DownloadTemplate" ID="HDClientSurveyDownloadTemplateFromServer" runat="server"><asp:Label Text="<%$ Resources:Strings,Email_aspx_28 %>" runat="server"/></asp:LinkButton>
                                </dd>
                            <dt><label><asp:Label Text="<%$ Resources:Strings,Public_NewUsername_aspx_30 %>" runat="server"/></label></dt>
                            <dd>
                            <asp:FileUpload ID="HDClientSurvey_ContentUpload" CssClass="multi" runat="server" />
                            </dd>
                            <dd>
                                <div id="HDClientSurvey_ContentDiv" class="hidden" title="<asp:Label Text="<%$ Resources:Strings,Public_NewUsername_aspx_30 %>" runat="server"/>">
                                    <asp:LinkButton CausesValidation="False" OnClientClick='$(".jqui").ltrDialog("close");return true;' CommandName="UploadFile" OnCommand="HDClientSurvey_ContentUpload_OnCommand" ID="HDClientSurvey_ContentUploadLinkButton" runat="server"><asp:Label Text="<%$ Resources:Strings,Application_Default_aspx_2 %>" runat="server"/></asp:LinkButton>
                                    &nbsp;&nbsp;
                                    <span class="a" onclick='$(".jqui").ltrDialog("close");'><asp:Label Text="<%$ Resources:Strings,Trigger_Invoker_aspx_9 %>" runat="server"/></span>
                                </div>
                            </dd>
                            <dt><label for="HDClientSurveyNoLinkAddress"><asp:Label Text="<%$ Resources:Strings,Ticket_Solve_Default_Aspx_17 %>" runat="server"/></label></dt>
                            <dd>
                                <asp:TextBox Text='support@helpdesk.example' ID="HDClientSurveyNoLinkAddress" MaxLength="150" runat="server" Width="90%"></asp:TextBox>
                            </dd>
                            <dt><label for="HDClientSurveyNoLinkText"><asp:Label Text="<%$ Resources:Strings,Ticket_Solve_Default_Aspx_18 %>" runat="server"/></label></dt>
                            <dd>
                                <asp:TextBox Text='We would really appreciate it if you could find 5 minutes to fill out this: {link}' ID="HDClientSurveyNoLinkText" TextMode="multiline" runat="server" Width="90%"></asp:TextBox>
                            </dd> 
							<dt><label><asp:Label Text="<%$ Resources:Strings,Ticket_Solve_Default_Aspx_19 %>" runat="server"/></label></dt>
                            <dd>
                                <asp:TextBox Text='Filling out a survey is very easy and only takes 5 minutes.<br /><br />
                                Thank you for your participation!' ID="HDClientSurveyCompleted" TextMode="multiline" runat="server" Width="90%"></asp:TextBox>
                            </dd>                            							
                            </dl>
                        </div>

                    <div>
                        <h3 style="margin-top:0.5em;"><asp:Label Text="<%$ Resources:Strings,trigger_priorityreminder_aspx_3 %>" runat="server"/></h3>
                    </div>
                    <div class="simpleForm balloonButtonForm">
                        <dl>
                            <dt><label><asp:Label Text="<%$ Resources:Strings,HttpModules_TriggerModule_Default_aspx_7 %>" runat="server"/></label></dt>
                                <dd>
                            <asp:DropDownList runat="server" ID="HDClientSurveyReminderStatusDropDownList">
                                <asp:ListItem Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_27 %>" runat="server"/>
                            </asp:DropDownList>
                            </dd>
                            <dt><label><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_28 %>" runat="server"/></label></dt>
                                <dd>
                            <asp:TextBox ID="hdClientSurveyNumberOfNotificationDaysTextBox" CssClass="hdClientSurveyNumberOfNotificationDaysTextBox" Text="5" runat="server" Width="100px"></asp:TextBox>
                            </dd>
                        </dl>
                    </div>

                     <div>
                            <h3 style="margin-top:0.5em;"><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_29 %>" runat="server"/></h3>
                        </div>

                        <div class="simpleForm balloonButtonForm">
                            <dl>
                            <dt><label>&nbsp;</label></dt>
                                <dd>
                        <asp:LinkButton CausesValidation="False" OnCommand="HDClientSurveyReminderTemplateDownload_OnCommand" CommandName="DownloadTemplate" ID="HDClientSurveyReminderDownloadTemplateFromServer" runat="server"><asp:Label Text="<%$ Resources:Strings,Email_aspx_28 %>" runat="server"/></asp:LinkButton>
                                </dd>
                            <dt><label><asp:Label Text="<%$ Resources:Strings,Public_NewUsername_aspx_30 %>" runat="server"/></label></dt>
                            <dd>
                            <asp:FileUpload ID="HDClientSurveyReminder_ContentUpload" CssClass="multi" runat="server" />
                            </dd>
                            <dd>
                                <div id="HDClientSurveyReminder_ContentDiv" class="hidden" title="<asp:Label Text="<%$ Resources:Strings,Public_NewUsername_aspx_30 %>" runat="server"/>">
                                    <asp:LinkButton CausesValidation="False" OnClientClick='$(".jqui").ltrDialog("close");return true;' CommandName="UploadFile" OnCommand="HDClientSurveyReminder_ContentUpload_OnCommand" ID="HDClientSurveyReminder_ContentUploadLinkButton" runat="server"><asp:Label Text="<%$ Resources:Strings,Application_Default_aspx_2 %>" runat="server"/></asp:LinkButton>
                                    &nbsp;&nbsp;
                                    <span class="a" onclick='$(".jqui").ltrDialog("close");'><asp:Label Text="<%$ Resources:Strings,Trigger_Invoker_aspx_9 %>" runat="server"/></span>
                                </div>
                            </dd>
                            <dt><label for="HDClientSurveyReminder_NoLinkAddress"><asp:Label Text="<%$ Resources:Strings,Ticket_Solve_Default_Aspx_17 %>" runat="server"/></label></dt>
                            <dd>
                                <asp:TextBox Text='support@helpdesk.example' ID="HDClientSurveyReminder_NoLinkAddress" MaxLength="150" runat="server" Width="90%"></asp:TextBox>
                            </dd>
                            <dt><label for="HDClientSurveyReminder_NoLinkText"><asp:Label Text="<%$ Resources:Strings,Ticket_Solve_Default_Aspx_18 %>" runat="server"/></label></dt>
                            <dd>
                                <asp:TextBox Text='We would really appreciate it if you could find 5 minutes to fill out this: {link}' ID="HDClientSurveyReminder_NoLinkText" TextMode="multiline" runat="server" Width="90%"></asp:TextBox>
                            </dd>
							<dt><label><asp:Label Text="<%$ Resources:Strings,Ticket_Solve_Default_Aspx_19 %>" runat="server"/></label></dt>
                            <dd>
                                <asp:TextBox Text='Filling out a survey is very easy and only takes 5 minutes.<br /><br />
                                Thank you for your participation!' ID="HDClientSurveyCompleted2" TextMode="multiline" runat="server" Width="90%"></asp:TextBox>
                            </dd>                                 							
                            </dl>
                        </div>

                        <div>
                            <h3 style="margin-top:0.5em;"><asp:Label Text="<%$ Resources:Strings,Ticket_SetType_aspx_11 %>" runat="server"/></h3>
                        </div>
                        <div class="simpleForm balloonButtonForm">
                            <dl>
                                <dt><label>&nbsp;</label></dt>
                                    <dd>
                            <asp:LinkButton CausesValidation="False" OnCommand="UsernameConfirmResetRequestTemplateDownload_OnCommand" CommandName="DownloadTemplate" ID="UsernameConfirmResetRequestTemplateDownloadTemplateFromServer" runat="server"><asp:Label Text="<%$ Resources:Strings,Email_aspx_28 %>" runat="server"/></asp:LinkButton>
                                    </dd>
                                <dt><label><asp:Label Text="<%$ Resources:Strings,Public_NewUsername_aspx_30 %>" runat="server"/></label></dt>
                                <dd>
                                    <asp:FileUpload ID="Update_UsernameConfirmResetRequestContentUpload" CssClass="multi" runat="server" />
                                </dd>
                                <dd>
                                    <div id="Update_UsernameConfirmResetRequestContentDiv" class="hidden" title="<asp:Label Text="<%$ Resources:Strings,Public_NewUsername_aspx_30 %>" runat="server"/>">
                                        <asp:LinkButton CausesValidation="False" OnClientClick='$(".jqui").ltrDialog("close");return true;' CommandName="UploadFile" OnCommand="Update_UsernameConfirmResetRequestContentUpload_OnCommand" ID="Update_UsernameConfirmResetRequestContentUploadLinkButton" runat="server"><asp:Label Text="<%$ Resources:Strings,Application_Default_aspx_2 %>" runat="server"/></asp:LinkButton>
                                        &nbsp;&nbsp;
                                        <span class="a" onclick='$(".jqui").ltrDialog("close");'><asp:Label Text="<%$ Resources:Strings,Trigger_Invoker_aspx_9 %>" runat="server"/></span>
                                    </div>
                                </dd>
                            <dt><label for="Update_createUsernameForTicketCommunicationConfirmResetRequestAlertCC"><asp:Label Text="<%$ Resources:Strings,Ticket_UsernameCreateAccount_Do_Aspx_26 %>" runat="server"/></label></dt>
                                <dd>
                                    <asp:TextBox ID="Update_createUsernameForTicketCommunicationConfirmResetRequestAlertCC" runat="server" Width="70%"></asp:TextBox>
                                </dd>
                            <dt><label for="Update_createUsernameForTicketCommunicationConfirmResetRequestAlertBcc"><asp:Label Text="<%$ Resources:Strings,Ticket_UsernameCreateAccount_Do_Aspx_28 %>" runat="server"/></label></dt>
                            <dd>
                                    <asp:TextBox ID="Update_createUsernameForTicketCommunicationConfirmResetRequestAlertBcc" runat="server" Width="70%"></asp:TextBox>
                            </dd>
                            </dl>
                        </div>

                        <div>
                            <h3 style="margin-top:0.5em;"><asp:Label Text="<%$ Resources:Strings,Ticket_Solve_Default_Aspx_4 %>" runat="server"/></h3>
                        </div>
                        <div class="simpleForm balloonButtonForm">
                            <dl>
                                <dt><label>&nbsp;</label></dt>
                                    <dd>
                            <asp:LinkButton CausesValidation="False" OnCommand="SolvedTemplateDownload_OnCommand" CommandName="DownloadTemplate" ID="SolvedTemplateDownloadTemplateFromServer" runat="server"><asp:Label Text="<%$ Resources:Strings,Email_aspx_28 %>" runat="server"/></asp:LinkButton>
                                    </dd>
                                <dt><label><asp:Label Text="<%$ Resources:Strings,Public_NewUsername_aspx_30 %>" runat="server"/></label></dt>
                                <dd>
                                    <asp:FileUpload ID="Update_SolvedContentUpload" CssClass="multi" runat="server" />
                                </dd>
                                <dd>
                                    <div id="Update_SolvedContentDiv" class="hidden" title="<asp:Label Text="<%$ Resources:Strings,Public_NewUsername_aspx_30 %>" runat="server"/>">
                                        <asp:LinkButton CausesValidation="False" OnClientClick='$(".jqui").ltrDialog("close");return true;' CommandName="UploadFile" OnCommand="Update_SolvedContentUpload_OnCommand" ID="Update_SolvedContentUploadLinkButton" runat="server"><asp:Label Text="<%$ Resources:Strings,Application_Default_aspx_2 %>" runat="server"/></asp:LinkButton>
                                        &nbsp;&nbsp;
                                        <span class="a" onclick='$(".jqui").ltrDialog("close");'><asp:Label Text="<%$ Resources:Strings,Trigger_Invoker_aspx_9 %>" runat="server"/></span>
                                    </div>
                                </dd>
                            <dt><label for="Update_createSolvedCommunicationCC"><asp:Label Text="<%$ Resources:Strings,Ticket_Solve_Default_Aspx_10 %>" runat="server"/></label></dt>
                                <dd>
                                    <asp:TextBox ID="Update_createSolvedCommunicationCC" runat="server" Width="70%"></asp:TextBox>
                                </dd>
                            <dt><label for="Update_createSolvedCommunicationBcc"><asp:Label Text="<%$ Resources:Strings,Ticket_Solve_Default_Aspx_11 %>" runat="server"/></label></dt>
                            <dd>
                                    <asp:TextBox ID="Update_createSolvedCommunicationBcc" runat="server" Width="70%"></asp:TextBox>
                            </dd>
                            </dl>
                        </div>

                        <div>
                            <h3 style="margin-top:0.5em;"><asp:Label Text="<%$ Resources:Strings,configuration_TicketContent_Default_Aspx_30 %>" runat="server"/></h3>
                        </div>
                        <div class="simpleForm balloonButtonForm">
                            <dl>
                                <dt><label>&nbsp;</label></dt>
                                    <dd>
                            <asp:LinkButton CausesValidation="False" OnCommand="UsernameResetPasswordTemplateDownload_OnCommand" CommandName="DownloadTemplate" ID="UsernameResetPasswordTemplateDownloadTemplateFromServer" runat="server"><asp:Label Text="<%$ Resources:Strings,Email_aspx_28 %>" runat="server"/></asp:LinkButton>
                                    </dd>
                                <dt><label><asp:Label Text="<%$ Resources:Strings,Public_NewUsername_aspx_30 %>" runat="server"/></label></dt>
                                <dd>
                                    <asp:FileUpload ID="Update_UsernameResetPasswordContentUpload" CssClass="multi" runat="server" />
                                </dd>
                                <dd>
                                    <div id="Update_UsernameResetPasswordContentDiv" class="hidden" title="<asp:Label Text="<%$ Resources:Strings,Public_NewUsername_aspx_30 %>" runat="server"/>">
                                        <asp:LinkButton CausesValidation="False" OnClientClick='$(".jqui").ltrDialog("close");return true;' CommandName="UploadFile" OnCommand="Update_UsernameResetPasswordContentUpload_OnCommand" ID="Update_UsernameResetPasswordContentUploadLinkButton" runat="server"><asp:Label Text="<%$ Resources:Strings,Application_Default_aspx_2 %>" runat="server"/></asp:LinkButton>
                                        &nbsp;&nbsp;
                                        <span class="a" onclick='$(".jqui").ltrDialog("close");'><asp:Label Text="<%$ Resources:Strings,Trigger_Invoker_aspx_9 %>" runat="server"/></span>
                                    </div>
                                </dd>
                            <dt><label for="Update_createUsernameForTicketCommunicationPasswordResetCC"><asp:Label Text="<%$ Resources:Strings,Ticket_UsernameCreateAccount_Do_Aspx_24 %>" runat="server"/></label></dt>
                                <dd>
                                    <asp:TextBox ID="Update_createUsernameForTicketCommunicationPasswordResetCC" runat="server" Width="70%"></asp:TextBox>
                                </dd>
                            <dt><label for="Update_createUsernameForTicketCommunicationPasswordResetBcc"><asp:Label Text="<%$ Resources:Strings,Ticket_UsernameCreateAccount_Do_Aspx_26 %>" runat="server"/></label></dt>
                            <dd>
                                    <asp:TextBox ID="Update_createUsernameForTicketCommunicationPasswordResetBcc" runat="server" Width="70%"></asp:TextBox>
                            </dd>
                            </dl>
                        </div>

        </asp:Panel>
                </div>
                  
</asp:Content>
