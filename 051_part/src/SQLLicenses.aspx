<%@ Page Language="C#" Inherits="Software_licenses_SQLLicenses" EnableEventValidation="false" CodeFile="SQLLicenses.aspx.cs" MasterPageFile="~/Software/Software.master" ResponseEncoding="utf-8" EnableViewState="false"  %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="GARTATRO" %>
    
<asp:Content id="Content1" ContentPlaceHolderID="HeadContent" runat="server">
<script type="text/javascript">
$(function() {
 $('#allsettings').attr("class", "menu-item-selected");
    $('#checkpoint').datepicker({
    dateFormat: '<%=GARTATRO.User.Current().JDateFormat%>', onSelect: function () { element.find('input').submit(); }, firstDay: '<%=GARTATRO.User.Current().Firstdayofweek%>' });

$('#vianosettings').attr("class", "menu-item-selected");
$('#liclict').attr("class", "menu-item-selected"); $('#licicon').attr("src", "images/menu/license.png");
 $('#ccalc').attr("class", "menu-item-selected");
$('#s_licensereport').attr("class", "menu-item-selected");

$("#tblsqllicenses").ligeTableDefaults();
$(".AddForm").live("click", function () {
                arguments[0] = "<form method=post>" +
                "<table class=config width=100%><tr class='dummy'><td width=200 class=item><b>Server Group</b><td class=value><input class='lic' type=text name=name id=pgroepname width=30></table>" +
                "</form>";
  var result = $(this).callbackDialogV2(this, arguments);
                $(result).ajaxform({
                    dataType: "json",
                    success: function (data) {
                        if (data.success == "1") {
                            $('#tblsqllicenses').LigeAddRow(["<img src='<%=General.PathPrefix()%>images/license.png'/> &nbsp; "+data.newitem+"",
                            data.newitemid + "<input name='id' type='hidden' value='" + data.newitemid + "'>",
                            "<a href=# rel=delsqllicense class=table-action-deletelink><img src='<%=General.PathPrefix()%>images/delete16.png' /></a>"]);
                         

                            $.modal.close(); 
                        }
                    }
                });
                return false;
            });
        
});</script>
</asp:Content>
<asp:Content id="bla" ContentPlaceHolderID="MainContent" runat="server">
    
<div style="padding-left: 10px;">        
<div class="configbar" style="height: 21px;">SQL Licenses</div>    
<div class="content">
    <div style="position: absolute;margin: 0 0 0 10px;">
       <a href="<%=General.PathPrefix()%>Software/licenses/LicenseActions.aspx?action=addsqllicense&id=-1" title="add Server Group" class="btn AddForm" rel="tblsqllicenses"><img src="<%=General.PathPrefix()%>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add new Server Group</a>
        &nbsp;  <a href="<%=General.PathPrefix()%>Software/licenses/licensecalcSQL.aspx" title="License report" class="btn" ><img src="<%=General.PathPrefix()%>images/monitor_add2.gif"/> License calculation and report</a></div>
        <table id="tblsqllicenses" class="ligeTable lic-org completecol">
        <thead>
        
            <tr>
                <th axis="Name" style="min-width: 200px; max-width: 400px;">Version/Name (double click to rename)</th>
                <th axis="LicenseID" class="dummy" style="min-width: 70px; max-width: 100px;">Remarks</th>
                <th axis="Action" style="text-align: center; width: 40px; min-width: 40px; max-width: 40px;"><img src="<%=General.PathPrefix()%>images/preferences16.png" /></th>
            </tr>
        </thead>
        <tbody> 
    <% foreach (DataRow dr in TblSQLLicenses.Rows)
       {%>
        <tr>
            <td><img src="<%=General.PathPrefix()%>images/license.png"/></td>
            <td class="required" axis="Name"><%=HttpUtility.HtmlEncode(dr["Name"])%></td>
            <td class="dummy" axis="LicenseID"><%=HttpUtility.HtmlEncode(dr["LicenseID"])%></td>
            <td style="text-align: center;"><a href="#" rel="delsqllicense" class="table-action-deletelink"><img src="<%=General.PathPrefix()%>images/delete16.png" /></a></td>
        </tr>
    <%} %>

        <tr class="dummy">
            <td><img src="<%=General.PathPrefix()%>images/license.png"/></td>
            <td class="required" axis="Name"></td>
            <td class="dummy" axis="LicenseID"></td>
            <td style="text-align: center;"><a href="#" rel="delsqllicense" class="table-action-deletelink"><img src="<%=General.PathPrefix()%>images/delete16.png" /></a></td>
        </tr>
   </tbody>
   </table></div></div>
</asp:Content>
