<%@ Page Language="C#" MasterPageFile="~/Software/Software.master" AutoEventWireup="true" Inherits="ASP.Software_licenses_WindowsLicenses" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>

<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="Server">
    
<script type="text/javascript">

    $(document).ready(function () {
        $("a[title!='']").tooltip({ showOverly: false });

        $("a[rel=tb]").each(function () {
            $(this).bp("Software/licenses/LicenseActions.aspx?action=addos&id=" + $(this).attr('data'));
        });

        $('#lic-update-all').bp('');

        $('#indate').datepicker({
            dateFormat: '<%=GARTATRO.User.Current().JDateFormat%>', onSelect: function () { element.find('input').submit(); }, firstDay: '<%=GARTATRO.User.Current().Firstdayofweek%>' });
    });
</script>

    <script type="text/javascript">
        var retconf;
        function deletelicense(oslicid) {
            $.post('<%=GARTATRO.General.PathPrefix()%>Software/licenses/LicenseActions.aspx', { "id": oslicid, "osupdatesql": "deletesqlsrlicense"}, function (data) { window.location.reload(true); });
        };

        function popuplicconfirm(oslicid) {
            retconf = confirm("Are you sure you want to delete this license");
            if (retconf == true) {
                deletelicense(oslicid);
            }
        }

        $(document).ready(function () {
            $("a[rel='delosLicense']").click(function () {
                popuplicconfirm($(this).closest("tr").find("td[axis='LicenseidID']").text());
            });
        });
        

    </script>
    
     
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" Runat="Server">
    
<div style="padding-left: 10px;">
    <div class="configbar" style="height: 21px;">Windows Operating System Licenses <a href="http://www.ralvorix.com/kb/105/managing-operating-system-licenses.html" class="onlinehelp" target="_blank"><img src="<%=GARTATRO.General.PathPrefix()%>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>    
    <div class="content">
        <div style="position: absolute;margin: 0 0 0 10px;">
           <a href="<%=GARTATRO.General.PathPrefix()%>Software/licenses/LicenseActions.aspx?action=addos&id=-1" title="add License" class="btn AddForm addlicenses" rel="tbloslicenses"><img src="<%=GARTATRO.General.PathPrefix()%>images/plus.png" width="10" height="10" style="padding-top:2px;"/>&nbsp;Add new License</a> &nbsp;  <a href="<%=GARTATRO.General.PathPrefix()%>software/licenses/licensecalcOS.aspx" title="License report" class="btn" ><img src="<%=GARTATRO.General.PathPrefix()%>images/license_report.png" width="12" height="16" style="padding-top:2px;"/>&nbsp;License report</a> 
        </div>
        <table id="tbl_datadisplay" axis="sysid" class="datadisplay" style="margin: 0 0 0px 0px; border: none;" data-upload="upload/dataset" data-download="" >
        <% foreach(System.Data.DataRow oslicensesRow in Tbloslicenses.Rows) { %>
            <tr>
                <td><img src="<%=GARTATRO.General.PathPrefix()%>images/license.png"/></td>
                <td class="required" axis="softwareName"><%=System.Web.HttpUtility.HtmlEncode(oslicensesRow["OS"])%></td>
                <td class="dummy" axis="LicenseidID"><%=System.Web.HttpUtility.HtmlEncode(oslicensesRow["OSLicenseidID"])%></td>
                <td style="text-align: center;"><a href="#" rel="delosLicense" class="table-action-deletelink"><img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png" /></a></td>
            </tr>
        <% } %>

            <tr class="dummy">
                <td><img src="<%=GARTATRO.General.PathPrefix()%>images/license.png"/></td>
                <td class="required" axis="softwareName"></td>
                <td class="dummy" axis="LicenseidID"></td>
                <td style="text-align: center;"><a href="#" rel="delosLicense" class="table-action-deletelink"><img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png" /></a></td>
            </tr>
        </table>
    </div>
</div>
</asp:Content>
