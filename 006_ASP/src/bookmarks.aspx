<%@ Page Language="C#" AutoEventWireup="true" Inherits="Controls_bookmarks" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<% Response.CacheControl = "no-cache"; Response.AddHeader("Pragma", "no-cache"); Response.Expires = -1; %>
<form id="WidgetForm" runat="server" target="frmwidget">
    <script type="text/javascript">
        $(document).ready(function () {
            $('#WTitle<%=TabControlID%>', window.top.document).text('<%=GARTATRO.Tr.Do("Bookmarks", true)%>');
        });
        
    </script>
    <div class="editpanel" style="display: none;padding:4px;">
        <table width="100%" id="bookmarktable<%=TabControlID%>">
            
            <thead>
                <tr>
                    <th><%:GARTATRO.Tr.Do("Name")%></th>
                    <th><%:GARTATRO.Tr.Do("Link")%></th>
                    <th></th>
                </tr>
            </thead>
            <tbody>
                <tr class="dummy">
                    <td><input type="text" style="width: 100%" class="title required"></input></td>
                    <td><input type="text" style="width: 100%" class="link required"></input></td>
                    <td><a href="#" class="table-action-deletelink"><img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png"></a></td>
                </tr>
                
            <% int counter = 0; foreach (System.Xml.Linq.XElement bookmark in bookmarks.Elements()) { counter++; %>
                <tr>
                    <td><input type="text" style="width: 100%" class="title required" name="title<%=counter%>" value="<%:bookmark.Element("title").Value%>"></input></td>
                    <td><input type="text" style="width: 100%" class="link required" name="link<%=counter%>" value="<%:bookmark.Element("link").Value%>"></input></td>
                    <td><a href="#" class="table-action-deletelink"><img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png"></a></td>
                </tr>
            <% } %>    
            </tbody>
        </table>
        <asp:HiddenField ID="nrBookmarks" runat="server" EnableViewState="false" />
<br class="clear" />
<a href="#" class="btn" id="Addbookmark<%=TabControlID%>"><img height="11" width="11" src="<%=GARTATRO.General.PathPrefix()%>images/plus.png"> <%:GARTATRO.Tr.Do("Add bookmark")%></a>&nbsp;<asp:Button ID="save" runat="server" CssClass="widgetssavebutton" EnableViewState="false" />
    </div>
</form>
    

    <div id="bookmarks<%=TabControlID%>">
      <table border="0" cellspacing="0" cellpadding="2">
          


        
<% foreach (System.Xml.Linq.XElement bookmark in bookmarks.Elements()) { %>

       <tr>
          <td valign="top"><img src="<%=GARTATRO.General.PathPrefix()%>images/link_go.png" width="16" height="16" /></td>
          <td><a target="_blank" href="<%:bookmark.Element("link").Value%>"><%:bookmark.Element("title").Value%></a></td>
        </tr>
                

<% } %>   

      </table>
    </div>

<script type="text/javascript">
    var teller<%=TabControlID%> = $("#bookmarktable<%=TabControlID%> tbody tr").length - 1;

   //ADD
    $("#Addbookmark<%=TabControlID%>").off("click");
    $("#Addbookmark<%=TabControlID%>").on("click", function (event) {
        event.preventDefault();
        var table<%=TabControlID%> = $("#bookmarktable<%=TabControlID%> tbody");
        
        teller<%=TabControlID%>++;

        var newrow<%=TabControlID%> = $("#bookmarktable<%=TabControlID%> tbody tr.dummy").clone();
        //adjust ids and classes
        newrow<%=TabControlID%>.removeClass("dummy");
        $("input.title", newrow<%=TabControlID%>).attr("name", "title" + teller<%=TabControlID%>);
        $("input.link", newrow<%=TabControlID%>).attr("name", "link" + teller<%=TabControlID%>);
        

        table<%=TabControlID%>.append(newrow<%=TabControlID%>);


        //set #rows

        $(this).closest("form").find("#nrBookmarks").attr("value", teller<%=TabControlID%>);

    });

    //removerow

    $(document).off("click","#bookmarktable<%=TabControlID%> a.table-action-deletelink");
    $(document).on("click","#bookmarktable<%=TabControlID%> a.table-action-deletelink", function (event) {
        event.preventDefault();


        $(this).closest("tr").remove();

    });
</script>
