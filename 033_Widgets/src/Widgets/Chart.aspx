<%@ Page Language="C#" AutoEventWireup="true" Inherits="Controls_chart" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Linq" %>
<% Response.CacheControl = "no-cache"; Response.AddHeader("Pragma", "no-cache"); Response.Expires = -1; %>
<% if (error == "") { %>
<script type="text/javascript">    
   
    $(document).ready(function() {
        $('#WTitle<%= TabControlID %>', window.top.document).text(" <%: GARTATRO.Tr.Do("Chart", true) %>: <%= HttpUtility.JavaScriptStringEncode(title) %>");

        //CHECK height > window
        var winhei = $(window).height() - 70;
        if ($('#chart<%= TabControlID %>').height() >= winhei) $('#chart<%= TabControlID %>').height(winhei);

        //if window is not too small -> show legend in east. otherwise show in south
        var showlegend = "<%: legendposition %>";
        // if($('#chart<%= TabControlID %><%= chartdata.First() %>]; 
        <% if (charttypeselected.ToLower() != "pie") { %>
        var ticks = <%= ticks %>;
        var legend = <%= legend %>;
        <% } %>

            var plot<%= TabControlID %> = jQuery.jqplot('chart<%= TabControlID %>',
                data,
                {
                    <% if (charttypeselected.ToLower() == "pie") { %>
                    gridPadding: { top: 0, right: 0, bottom: 0, left: 0 },
                    <% } %><% if (charttypeselected.ToLower() != "pie") { %>"n"<% } else { %>"s"<% } %>,
                        bringSeriesToFront: false,
                        showMarker: false,
                        textColor: "#000000"
                        <% if (charttypeselected.ToLower() == "pie") { %>
                        ,
                        useAxesFormatters: false,
                        formatString: '%s : <b>%P</b> '
                        <% } %><% if (charttypeselected.ToLower() == "bar") { %>
                            barDirection: 'horizontal'
                            <% } %>
                        },
                        pointLabels: { show: true }
                        <%= chartoptions %>
                        <% if (charttypeselected.ToLower() == "pie") { %><% } %>
                    },
                    <% if (charttypeselected.ToLower() != "pie" && charttypeselected.ToLower() != "bar") { %><% } else if (charttypeselected.ToLower() == "bar") { %><% } %>
                    legend: {
                        show: <% if (showlegend) { %>true<% } else { %>false<% } %>,
                        placement: "insideGrid",
                        location: showlegend 
                        <% if (charttypeselected.ToLower() != "pie") { %>
                        ,
                        labels: legend
                        <% } %>
                    }
            });

                 


        //Capture mouse position for highlighter
        $("#chart<%= TabControlID %>").off("mousemove");
        $("#chart<%= TabControlID %><%= TabControlID %><%= TabControlID %>").closest('.drbox').resize(function(event) {
            plot<%= TabControlID %>.replot({ resetAxes: true });
        });


       
        
        /* handle too big legend (ie9... still propblem) */
        var legendTable = $('#chart<%= TabControlID %><%= TabControlID %> label').removeAttr('for');
        $(document).on('click', '#widget<%= TabControlID %> label', function() {
            $(this).prev().trigger('click');
            $(this).prev().trigger('focus');
        });        

    });
</script>
<% } %>

<div class="dragbox-content" id="widget<%= TabControlID %>">
  <form id="WidgetForm" runat="server" class="frmwidget" target="frmwidget">
    <div class="editpanel" style="display: none">
      <table width="100%">
        <tr>
          <td width="68"> <%: GARTATRO.Tr.Do("Chart") %>:</td>
          <td><asp:RadioButtonList ID="charttype" runat="server" RepeatDirection="Horizontal" Width="300px" RepeatColumns="4"></asp:RadioButtonList>
            </td>
        </tr>
        <tr>
          <td><%: GARTATRO.Tr.Do("Report") %>:</td>
          <td><asp:DropDownList ID="report" runat="server"></asp:DropDownList></td>
        </tr>
        <tr>
          <td><%: GARTATRO.Tr.Do("Show top") %>:</td>
          <td><asp:TextBox ID="txtshowtop" runat="server" Width="100%" style="width:40px;" Class="number required"></asp:TextBox></td>
        </tr>
        <tr>
          <td><%: GARTATRO.Tr.Do("Height") %>:</td>
          <td><asp:TextBox ID="txtheight" runat="server" Width="100%" style="width:40px;"></asp:TextBox>&nbsp;(<%: GARTATRO.Tr.Do("auto/px") %>)</td>
        </tr>
        <tr>
          <td colspan="2"><asp:CheckBox ID="chkdatatable" runat="server" Text="Show data table" /></td>
        </tr>
        <tr>
          <td colspan="2"><asp:CheckBox ID="chkShowlegend" runat="server" Text="Show legend" />
          <asp:DropDownList ID="drplegendposition" runat="server">
            <asp:ListItem Value="nw" Text="Top-Left"></asp:ListItem>
            <asp:ListItem Value="n" Text="Top"></asp:ListItem>
            <asp:ListItem Value="ne" Text="Top-Right"></asp:ListItem>
            <asp:ListItem Value="e" Text="Right"></asp:ListItem>
            <asp:ListItem Value="se" Text="Bottom-Right"></asp:ListItem>
            <asp:ListItem Value="s" Text="Bottom"></asp:ListItem>
            <asp:ListItem Value="sw" Text="Bottom-Left"></asp:ListItem>
            <asp:ListItem Value="w" Text="Left"></asp:ListItem>
          </asp:DropDownList>
          </td>
        </tr>
      </table>
     
      
      <asp:Button ID="save" runat="server" CssClass="widgetssavebutton chartSubmit" />
      
      

      </div>
      </form>

  <% if (error != "") { %>
  <span class="rred"><%: error %></span>
  <% } else { %>
  <div id="chart<%= TabControlID %>" style="width:100%; height:<%= height %>px; min-height: 200px;"> </div>
  <div id="dataTable<%= TabControlID %>">
    <% if (showdata) { %><asp:DataGrid ID="tabledata" runat="server" CssClass="configtable" Width="100%"></asp:DataGrid>
    <% } %>
  </div>
  <% } %>

</div>
