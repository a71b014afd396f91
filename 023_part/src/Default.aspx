<%@ Page Title="" Language="C#" MasterPageFile="~/Configuration/Config.master" CodeFile="Default.aspx.cs" Inherits="Configuration_DatabaseServer_Default" EnableViewState="false" Debug="true"  %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="HeadContent">
<script type="text/javascript">

<% if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration)) { %>
    $(document).ready(function () {
        $('#databaserefresh').click(function () {
            $('#databasefeedback').html('<img src="<%=GARTATRO.General.PathPrefix()%>img/spinnerLarge.gif" alt="please wait..."/>');

                         $.get('<%=GARTATRO.General.PathPrefix()%>Configuration/DatabaseOptions/Options.aspx?action=refreshdb', '', function (data) {
                            location.reload();
                        });

        });
    });
<%} %>
</script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    
  <div class="configbartop">Database Information</div>
  <div class="content">
   <% if ((bool)System.Web.HttpContext.Current.Application["IsSqlServer"])
      { %>
      <table cellspacing="1" cellpadding="2" border="0">
          <tr>
            <td valign="top"><img src="../../images/database.png" alt="Database" width="16" height="16" align="absbottom"/></td>
            <td valign="top" ><strong><%= HttpUtility.HtmlEncode(Dsname.Rows[0]["name"]) %></strong></td>
            <td ><%= HttpUtility.HtmlEncode(Dssql.Rows[0]["theversion"]) %></td>
          </tr>
          <tr>
            <td valign="top"></td>
            <td valign="top"><b>Database:</b></td>
            <td><%=HttpUtility.HtmlEncode(Dsspace.Rows[0]["database_name"]) %></td>
          </tr>
           <tr>
             <td valign="top"></td>
             <td valign="top"><b>Server:</b></td>
             <td><%= GARTATRO.DB.GetDataSource() %></td>
           </tr>
           <tr>
            <td valign="top"></td>
            <td valign="top"><b>Schema Version:</b></td>
            <td><%= HttpUtility.HtmlEncode(Schemaversion) %></td>
          </tr> 
            <tr>
            <td valign="top"></td>
            <td valign="top"><b>Assets:</b></td>
            <td><%= HttpUtility.HtmlEncode(TotalAssets) %></td>
          </tr>         
          

          <tr>
            <td valign="top"></td>
            <td valign="top"><b>Size:</b></td>
            <td><%=HttpUtility.HtmlEncode(Dsspace.Rows[0]["database_size"]) %></td>
          </tr>
          <tr>
            <td valign="top"></td>
            <td valign="top"><b>Unallocated: </b></td>
            <td><%=HttpUtility.HtmlEncode(Dsspace.Rows[0]["unallocated space"])%></td>
          </tr><% if (DefaultPassword) { %><tr><td valign="top"></td><td valign="top" colspan="2">
              <img src="../../images/warning.png" width="16" height="16" alt="!"/><strong>Warning!</strong> This database uses a default password....</td></tr><% } %>
      </table>
 <% }
      else
      {
          string EKey = System.Web.HttpContext.Current.Application["connectionstring"].ToString();
          EKey = EKey.Substring(EKey.IndexOf('=') + 1);
          EKey = EKey.Substring(0, EKey.IndexOf(".sdf") + 4);
          string localpath=Server.MapPath("/") + "..\\SQLDATA";
          EKey = EKey.Replace(@"|DataDirectory|", localpath);
          System.IO.FileInfo databasefile = new System.IO.FileInfo(@EKey);

      %>
       <div >
            <table cellspacing="1" cellpadding="2" border="0">
            <tr>
                <td valign="top"><img src="../../images/database.png" alt="Database" width="16" height="16" align="absbottom"/></td>
                <td valign="top" ><strong>compact edition</strong></td>
                <td><%= HttpUtility.HtmlEncode(EKey) %></td>
            </tr>
       <tr>
            <td valign="top"></td>
            <td valign="top"><b>Schema Version:</b></td>
            <td><%= HttpUtility.HtmlEncode(Schemaversion) %></td>
          </tr> 
            <tr>
            <td valign="top"></td>
            <td valign="top"><b>Assets:</b></td>
            <td><%= HttpUtility.HtmlEncode(TotalAssets) %></td>
          </tr>   
         <tr>
            <td valign="top"></td>
            <td valign="top"><b>Size:</b>&nbsp;</td>
            <td><%= HttpUtility.HtmlEncode(databasefile.Length / 1048576) %> 
            / 4090 MB</td>
        </tr> 
    </table>
 <%} %>
    
<% if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration)) { %>        
<a id="databaserefresh" title="Database refresh"><img src="<%=GARTATRO.General.PathPrefix()%>images/refreshweb.png" width="16" height="16" alt="refresh" /> <span class="color:black">Refresh</span></a>&nbsp;&nbsp;
<%} %>
        

  <br class="clear"/>
    
    <% if ((bool)System.Web.HttpContext.Current.Application["IsSqlServer"])
       { %>
      <script type="text/javascript">
          $(document).on("change", "#ShrinkLog", function (e) {
              $.post("<%=GARTATRO.General.PathPrefix()%>configuration/DatabaseOptions/Options.aspx?action=ShrinkLog", '&ShrinkLog=' + $('#ShrinkLog').is(':checked'));
            $('#shrinklog').html('please wait while log is being shrinked...<img src="ajax/loading.gif" alt=""/>')
        });
</script>
<div class="configbar">Database configuration</div><div class="configrow">
    <input type="checkbox" class="inputcheckbox" name="ShrinkLog" id="ShrinkLog" <% if (ShrinkLog) {
									  Response.Write("checked");
								  }
								  
								   %>/><label for="ShrinkLog">Shrink database log</label></div>
    <br class="clear"/>
    <% } %> 
    

     <div class="configbar">Database Table Size</div>
     
     
     
     
     <div id="tblsize">
        <img src="<%=GARTATRO.General.PathPrefix()%>images/loading.gif" />
    </div>
    
    

</div>  


</asp:Content>
