/*
 * Builds an RSS reader widget page. The page holds a form with feed URL, item count, refresh
 * seconds and layout fields, and emits client script that fetches the feed as JSON and fills a div
 * named after TabControlID. FrameworkInitialize adds the form and hooks RenderPage, and RenderPage
 * renders that form through RenderWidgetForm before writing its style and script. Static markup
 * comes from a string resource that is loaded once and shared by every instance. Several rendered
 * identifiers are suffixed with TabControlID, so more than one copy of the widget can live on one
 * page.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace ASP
{
    public class widgets_rss_aspx : Controls_RssReader, IHttpHandler
    {
        /// <summary>
        /// Shared by all instances of the page; the first constructor to see null fills it, and
        /// later instances reuse it.
        /// </summary>
        private static object pageText;

        public widgets_rss_aspx()
        {
            AppRelativeVirtualPath = "~/Widgets/RSS.aspx";
            if (pageText == null)
                pageText = ReadStringResource();
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // Gives the page the loaded resource, which the WriteUTF8ResourceString calls in
            // RenderPage read from.
            SetStringResourcePointer(pageText, 0);

            ResponseEncoding = "utf-8";
            EnableViewState = false;
            EnableEventValidation = false;
            InitializeCulture();

            // This makes the form Controls[0] of the page, which is the index RenderPage renders.
            Controls.Add(BuildWidgetForm());
            // With this delegate, rendering goes through RenderPage rather than the default child
            // rendering.
            SetRenderMethodDelegate(RenderPage);

            // Turns on request validation, so later reads of form, query string and cookie values
            // are checked.
            Request.ValidateInput();
        }

        private HtmlForm BuildWidgetForm()
        {
            FeedUrl = new TextBox();
            FeedUrl.ApplyStyleSheetSkin(this);
            FeedUrl.ID = "FeedUrl";
            FeedUrl.MaxLength = 1024;
            FeedUrl.Attributes["style"] = "width:100%;";

            FeedCount = new DropDownList();
            FeedCount.ApplyStyleSheetSkin(this);
            FeedCount.ID = "FeedCount";
            // Fills the list with 1 to 20, each item's text and value being the number.
            for (int i = 1; i <= 20; i++)
                FeedCount.Items.Add(new ListItem(i.ToString()));

            refresh = new TextBox();
            refresh.ApplyStyleSheetSkin(this);
            refresh.ID = "refresh";
            refresh.CssClass = "number required";
            refresh.MaxLength = 1024;
            refresh.Attributes["style"] = "width: 25px;";
            refresh.ViewStateMode = ViewStateMode.Disabled;

            layout = new DropDownList();
            layout.ApplyStyleSheetSkin(this);
            layout.ID = "layout";

            save = new Button();
            save.ApplyStyleSheetSkin(this);
            save.CssClass = "widgetssavebutton";
            save.ID = "save";

            WidgetForm = new HtmlForm();
            WidgetForm.ID = "WidgetForm";
            // The form posts into a window or frame named frmwidget rather than replacing the
            // current page.
            WidgetForm.Target = "frmwidget";
            // The order of these Add calls sets the indices 0 to 4 that RenderWidgetForm uses, so
            // reordering them changes which control lands in which table row.
            WidgetForm.Controls.Add(FeedUrl);
            WidgetForm.Controls.Add(FeedCount);
            WidgetForm.Controls.Add(refresh);
            WidgetForm.Controls.Add(layout);
            WidgetForm.Controls.Add(save);
            WidgetForm.SetRenderMethodDelegate(RenderWidgetForm);

            return WidgetForm;
        }

        /// <summary>
        /// Writes the hidden edit panel as a table of label and field rows, with labels passed
        /// through GARTATRO.Tr.Do, followed by the empty feed div the script fills.
        /// </summary>
        private void RenderWidgetForm(HtmlTextWriter writer, Control container)
        {
            writer.Write("\r\n<div class=\"dragbox-content\">\r\n    <div class=\"editpanel\" style=\"display: none\"><table border=\"0\" cellspacing=\"2\" cellpadding=\"2\" width=\"100%\">\r\n  <tr>\r\n    <td width=\"70\">");
            writer.Write(GARTATRO.Tr.Do("Url"));
            writer.Write(":</td>\r\n    <td>");
            container.Controls[0].RenderControl(writer);
            writer.Write("</td>\r\n  </tr>\r\n  <tr>\r\n    <td>");
            writer.Write(GARTATRO.Tr.Do("Show"));
            writer.Write(":</td>\r\n    <td>");
            container.Controls[1].RenderControl(writer);
            writer.Write("</td>\r\n    <td></td>\r\n  </tr>\r\n  <tr>\r\n      <td>");
            writer.Write(GARTATRO.Tr.Do("Refresh"));
            writer.Write(":</td>\r\n      <td>");
            container.Controls[2].RenderControl(writer);
            writer.Write(" ");
            // Only this label is HTML-encoded before it is written.
            writer.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("seconds")));
            writer.Write("</td>\r\n      <td></td>\r\n  </tr>\r\n  <tr>\r\n    <td>");
            writer.Write(GARTATRO.Tr.Do("Layout"));
            writer.Write(":</td>\r\n    <td> ");
            container.Controls[3].RenderControl(writer);
            writer.Write("</td>\r\n        <td></td>\r\n  </tr>\r\n  <tr>\r\n    <td>&nbsp;</td>\r\n    <td>");
            container.Controls[4].RenderControl(writer);
            // The div id is RSSfeed plus TabControlID; the script finds it by that id and reaches
            // the refresh field through its preceding sibling.
            writer.Write("</td>\r\n    <td></td>\r\n  </tr>\r\n    </table>\r\n\r\n     \r\n    </div>\r\n    <div id=\"RSSfeed");
            writer.Write(TabControlID);
            writer.Write("\">\r\n    </div>\r\n</div>\r\n");
        }

        private void RenderPage(HtmlTextWriter writer, Control container)
        {
            // Sets no-cache headers and Expires -1, so the rendered widget is marked as already
            // expired.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;

            container.Controls[0].RenderControl(writer);

            // Each WriteUTF8ResourceString call writes the resource slice at the given offset and
            // length. The slices here follow one another, for example 7962 + 471 = 8433, the next
            // offset.
            WriteUTF8ResourceString(writer, 7962, 471, true);
            writer.Write(TabControlID);
            writer.Write(" {\r\n    background: url(\"");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteUTF8ResourceString(writer, 8433, 632, true);
            writer.Write(TabControlID);
            writer.Write(":hover {\r\n\r\n    color: black;\r\n    text-decoration: none;\r\n}\r\n    \r\n</style>\r\n\r\n  <script type=\"text/javascript\">      \r\n\r\n   $(document).ready(function () {\r\n      Getdata");
            writer.Write(TabControlID);
            writer.Write("();\r\n\r\n      var refresh = $(\"#RSSfeed");
            writer.Write(TabControlID);
            // In the script, the refresh field is read as seconds and turned into milliseconds,
            // with a floor of 1000. A value of 30 gives 30000 ms, while 0 or an empty field gives
            // 1000.
            writer.Write("\").prev().find(\"#refresh\").val() * 1000;\r\n       if(refresh < 1000) refresh = 1000;//min 1 sec\r\n        clearInterval(window.WidgetIntervals[\"");
            writer.Write(TabControlID);
            // The old timer stored under this widget's key is cleared before a new one is set, so
            // running the ready handler again does not stack timers.
            writer.Write("\"]);\r\n        window.WidgetIntervals[\"");
            writer.Write(TabControlID);
            writer.Write("\"] = setInterval(Getdata");
            writer.Write(TabControlID);
            writer.Write(", refresh);\r\n      \r\n\r\n\r\n      //SEARCHFEED\r\n      //https://ajax.googleapis.com/ajax/services/feed/find?v=1.0&q=TEST\r\n      $(\"#searchfeed");
            writer.Write(TabControlID);
            // Removing the click handler before adding it keeps one handler per button when the
            // script runs more than once.
            writer.Write("\").off(\"click\");\r\n      $(\"#searchfeed");
            writer.Write(TabControlID);
            writer.Write("\").on(\"click\", function(event) {\r\n            event.preventDefault();\r\n          var s = $.trim($(\"#drbox");
            writer.Write(TabControlID);
            writer.Write(" #FeedUrl\").val());\r\n          //trim if nes\r\n\r\n\r\n          if(s.indexOf(\"http://\") != -1) s = \"\";\r\n          s = encodeURI(s);\r\n\r\n          StandardDialog(\"");
            writer.Write(GARTATRO.General.PathPrefix());
            // When the dialog returns JSON without Error, the first cell of the first added row
            // becomes the feed URL, and clicking the save button submits it.
            writer.Write("Widgets/RSS_search.aspx?s=\"+s, \"Select RSS feed\", function(data) {\r\n              \r\n            var json = $.parseJSON(data);\r\n              \r\n            if(!json.Error) {\r\n                  var feed = json.AddedRows[0][0];\r\n\r\n                  $(\"#drbox");
            writer.Write(TabControlID);
            writer.Write(" #FeedUrl\").val(feed);\r\n                $(\"#drbox");
            writer.Write(TabControlID);
            writer.Write(" .widgetssavebutton\").trigger(\"click\");\r\n                \r\n              }\r\n\r\n          });\r\n\r\n          \r\n\r\n\r\n      });\r\n       \r\n  });\r\n      function Getdata");
            writer.Write(TabControlID);
            // Builds a query URL holding MyUrl and MyCount and sets caching off for jQuery ajax
            // calls, so each poll makes a fresh request.
            writer.Write("() {\r\n\r\n       \r\n        $.ajaxSetup({ cache: false });\r\n\r\n      var gurl = \"https://query.yahooapis.com/v1/public/yql?q=select%20*%20from%20xml%20where%20url%3D'");
            writer.Write(HttpUtility.HtmlEncode(MyUrl));
            writer.Write("'%20limit%20");
            writer.Write(HttpUtility.HtmlEncode(MyCount));
            writer.Write("&format=json&env=store%3A%2F%2Fdatatables.org%2Falltableswithkeys\";\r\n      $.getJSON(gurl, function(data) {\r\n          if (!data.query || !data.query.results) {\r\n              $(\"#RSSfeed");
            writer.Write(TabControlID);
            writer.Write("\").append('<span style=\"color:Red;\">");
            writer.Write(GARTATRO.Tr.Do("There was an error loading this feed", true));
            writer.Write(".</span>');\r\n          } else {\r\n              var feeds = data.query.results.rss.channel;\r\n              if (!feeds) {\r\n                  $(\"#RSSfeed");
            writer.Write(TabControlID);
            writer.Write("\").html('");
            writer.Write(GARTATRO.Tr.Do("There was an error loading this feed", true));
            // The number of items shown is capped at MyCount. For example, 25 feed items with
            // MyCount 10 gives cnt 10.
            writer.Write(".');\r\n              } else {\r\n                  var cnt = feeds.item.length;\r\n                  if (cnt > ");
            writer.Write(MyCount);
            writer.Write(") {\r\n                      cnt = ");
            writer.Write(MyCount);
            writer.Write(";\r\n                  }\r\n                  var widgettitle = htmlDecode(feeds.title);\r\n                  $('#WTitle");
            writer.Write(TabControlID);
            WriteUTF8ResourceString(writer, 9065, 430, true);

            // llayout picks the item markup for each loop pass. Values "1" to "5" each write their
            // own fragment, and any other value writes none, leaving just the shared loop and
            // table end.
            if (llayout == "1")
            {
                WriteUTF8ResourceString(writer, 9495, 488, true);
                writer.Write(GARTATRO.General.PathPrefix());
                WriteUTF8ResourceString(writer, 9983, 333, true);
            }
            else if (llayout == "2")
            {
                WriteUTF8ResourceString(writer, 10316, 451, true);
                writer.Write(GARTATRO.General.PathPrefix());
                // Layout "2" writes each item as a row with a small image cell and a link that
                // opens in a new window, titled with the item text.
                writer.Write("images/show.gif' width='7' height='7' vspace='2' /></td>\";\r\n                            html += \"<td><a target='_blank' href='\"+link+\"' title='\"+text+\"'>\"+title+\"</a></td>\";\r\n                            html += \"</tr>\";\r\n                        ");
            }
            else if (llayout == "3")
            {
                WriteUTF8ResourceString(writer, 10767, 369, true);
                writer.Write(GARTATRO.General.PathPrefix());
                WriteUTF8ResourceString(writer, 11136, 329, true);
            }
            else if (llayout == "4")
            {
                WriteUTF8ResourceString(writer, 11465, 926, true);
            }
            else if (llayout == "5")
            {
                WriteUTF8ResourceString(writer, 12391, 519, true);
            }

            // Closes the item loop and the table, then replaces the feed div's content with the
            // built HTML.
            writer.Write("\r\n}\r\n                html += \"</table>\";\r\n                   $(\"#RSSfeed");
            writer.Write(TabControlID);
            writer.Write("\").html(html);\r\n              }\r\n          }\r\n      });\r\n      }\r\n\r\n        \r\n  </script>  ");
        }
    }
}
