<%@ Page Language="C#" CodeFile="securityadvisory.aspx.cs" Inherits="Widgets_securityadvisory"  EnableViewState="false" Debug="true" ResponseEncoding="utf-8" EnableEventValidation="false" Async="false" %>
<% Response.CacheControl = "no-cache"; Response.AddHeader("Pragma", "no-cache"); Response.Expires = -1; %>
<div class="dragbox-content" style="padding:2px;">

    <div id="RSSfeed<%= TabControlID %>">
    </div>
    
        <%= AutoRefresh(7200) %>

  <script type="text/javascript" language="JavaScript">

      <% Response.Write(Ralvorix.BaseControl.sr(8811)); %><%: MyCount %>&format=json&env=store%3A%2F%2Fdatatables.org%2Falltableswithkeys";
      $.getJSON(gurl, function (data) {
          var escapeHtml = function (s) {
              return String(s == null ? '' : s).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/"/g, '&quot;').replace(/'/g, '&#39;');
          };
          var escapeUrl = function (u) {
              var s = String(u == null ? '' : u);
              return /^\s*https?:\/\//i.test(s) ? escapeHtml(s) : '#';
          };
          if (!data.query || !data.query.results) {
              $("#RSSfeed<%= TabControlID %>").append('<span style="color:Red;">There was an error loading this feed.</span>');
          } else {
              var feeds = data.query.results.rss.channel;
              if (!feeds) {
                  $("#RSSfeed<%= TabControlID %>").html('There was an error loading this feed.');
              } else {

               

                  var cnt = feeds.item.length;
                  if (cnt > <%= MyCount %>) {
                      cnt = <%= MyCount %>;
                  }
                  var widgettitle = feeds.title;
                  $('#WTitle<%= TabControlID %>', window.top.document).html('<% Response.Write(BaseControl.sr(9067)); %>' + '<a target="_self" href="' + escapeUrl(feeds.link) + '">' + escapeHtml(widgettitle) + '</a>');
                  html = '<div class="dragbox-content" style="padding-left:2px;"><ol style="color:black; font-size:12px; list-style-type:none; padding: 0; margin:0;">';

                  for (i = 0; i < cnt; i++) {
                      html += '<li style="float:none; height: 32px;">';
                      html += '<img src="Images/small-exclamation.png" border="0" align="middle">';
                      html += '<span style="padding-left:2px;"><a href="' + escapeUrl(feeds.item[i].link) + '">' + escapeHtml(feeds.item[i].title) + '</a></span></li>';

                  }
                  html += "</ol></div>";
                  $("#RSSfeed<%= TabControlID %>", window.top.document).append(html);

              }
          }
      });

        
  </script>    
