/*
 * Builds and renders a report widget page. The constructor loads a shared string resource once per
 * application domain. FrameworkInitialize then builds a control tree with one form, which holds a
 * report drop-down, two text boxes and a save button. Two render delegates write the markup around
 * those controls. RenderWidgetForm writes a hidden edit panel and an empty report table, and
 * RenderPage writes no-cache headers, then a jQuery loader script when State is set, then styles,
 * and finally the form. Most element ids the page writes end in TabControlID, and the renderers
 * find child controls by their position in the order they were added.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace ASP
{
    public partial class widgets_onereport_aspx : global::Controls_onereport
    {
        /// <summary>
        /// Static, so every instance of the page shares it; the first construction sets it and
        /// later constructions skip the load.
        /// </summary>
        private static bool initialized;
        /// <summary>
        /// Holds the resource block whose slices WriteUTF8ResourceString writes later, each chosen
        /// by an offset and a length.
        /// </summary>
        private static object stringResource;

        public widgets_onereport_aspx()
        {
            AppRelativeVirtualPath = "~/Widgets/onereport.aspx";
            if (!initialized)
            {
                stringResource = ReadStringResource();
                initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 is roughly 347 days per request.
            Server.ScriptTimeout = 30000000;
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // Must run before rendering, because RenderPage writes slices of this resource by
            // offset, for example 459 characters from offset 9367.
            SetStringResourcePointer(stringResource, 0);
            BuildControlTree();
            Request.ValidateInput();
        }

        private void BuildControlTree()
        {
            ResponseEncoding = "utf-8";
            // View state and event validation are both turned off, so postbacks carry no saved
            // control state.
            EnableViewState = false;
            EnableEventValidation = false;
            InitializeCulture();
            IParserAccessor parser = this;
            // The form is the page's only parsed child, which is why RenderPage can render it as
            // container.Controls[0].
            parser.AddParsedSubObject(BuildWidgetForm());
            // Replaces the default child rendering, so RenderPage writes all page output and
            // renders the form itself at the end.
            SetRenderMethodDelegate(RenderPage);
        }

        private DropDownList BuildReport()
        {
            DropDownList list = new DropDownList();
            // Assigns both the base field and this class's field of the same name, so code in the
            // base class and code here see the same instance.
            base.report = report = list;
            // The skin is applied before ID and the other properties are set, so values assigned
            // afterwards win over skin values.
            list.ApplyStyleSheetSkin(this);
            list.ID = "report";
            return list;
        }

        private TextBox BuildTxtHeight()
        {
            TextBox box = new TextBox();
            base.txtheight = txtheight = box;
            box.ApplyStyleSheetSkin(this);
            box.ID = "txtheight";
            return box;
        }

        private TextBox BuildTxtTop()
        {
            TextBox box = new TextBox();
            base.txtTop = txtTop = box;
            box.ApplyStyleSheetSkin(this);
            box.ID = "txtTop";
            return box;
        }

        private Button BuildSave()
        {
            Button button = new Button();
            base.save = save = button;
            button.ApplyStyleSheetSkin(this);
            // Set after the skin, so this class overrides any CSS class the skin supplies.
            button.CssClass = "widgetssavebutton";
            button.ID = "save";
            return button;
        }

        private HtmlForm BuildWidgetForm()
        {
            HtmlForm form = new HtmlForm();
            base.WidgetForm = WidgetForm = form;
            form.ID = "WidgetForm";
            // The form posts into the window or frame named frmwidget instead of replacing the
            // current page.
            form.Target = "frmwidget";
            IParserAccessor parser = form;
            // The add order fixes the indexes that RenderWidgetForm uses: report is 0, txtheight
            // 1, txtTop 2 and save 3.
            parser.AddParsedSubObject(BuildReport());
            parser.AddParsedSubObject(BuildTxtHeight());
            parser.AddParsedSubObject(BuildTxtTop());
            parser.AddParsedSubObject(BuildSave());
            form.SetRenderMethodDelegate(RenderWidgetForm);
            return form;
        }

        private void RenderWidgetForm(HtmlTextWriter writer, Control container)
        {
            // The edit panel is written with display:none, so the controls are present but start
            // hidden.
            writer.Write("\r\n<div class=\"dragbox-content\"  style=\"padding: 0;\">\r\n    <div class=\"editpanel\" style=\"display: none\">\r\n<table border=\"0\" cellspacing=\"2\" cellpadding=\"2\">\r\n  <tr>\r\n    <td>Report:</td>\r\n    <td>\r\n      ");
            container.Controls[0].RenderControl(writer);
            writer.Write("\r\n    </td>\r\n  </tr>\r\n  <tr>\r\n    <td>Height:</td>\r\n    <td>");
            container.Controls[1].RenderControl(writer);
            writer.Write("      \r\n    </td>\r\n  </tr>  \r\n  <tr>\r\n    <td>Limit results:</td>\r\n    <td>");
            container.Controls[2].RenderControl(writer);
            writer.Write("      \r\n    </td>\r\n  </tr>\r\n  <tr>\r\n    <td>&nbsp;</td>\r\n    <td>\r\n      ");
            container.Controls[3].RenderControl(writer);
            // With TabControlID "7" the ids become reptablewrapper7 and reptable7, the ids the
            // script targets. The class "empty" marks a table that has not been loaded; Getreport
            // removes it on its first call.
            writer.Write("      \r\n    </td>\r\n  </tr>\r\n</table>\r\n    </div>\r\n    <div id=\"reptablewrapper");
            writer.Write(TabControlID);
            writer.Write("\" >\r\n<table id=\"reptable");
            writer.Write(TabControlID);
            writer.Write("\" class=\"reporttable empty\"  cellpadding=\"0\" cellspacing=\"0\" >\r\n    <thead id=\"reptablehead\"></thead>\r\n   <tbody></tbody>\r\n   </table></div>\r\n\r\n    </div>\r\n");
        }

        private void RenderPage(HtmlTextWriter writer, Control container)
        {
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;

            // When State is null, only the style block and the form are written, with no loader
            // script.
            if (State != null)
            {
                writer.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function() {\r\n        $('#WTitle");
                writer.Write(TabControlID);
                writer.Write("', window.top.document).text(\"");
                // The title goes inside a double-quoted JavaScript literal, so it is encoded for a
                // JavaScript string.
                writer.Write(HttpUtility.JavaScriptStringEncode(Convert.ToString(title)));
                writer.Write("\");\r\n\r\n\r\n        //scroll ??\r\n        ");

                int heightValue;
                // Height styles are written only if height parses as an int. For example, "300"
                // sets a 300px height, scroll overflow and a 70px minimum height; "abc" or an
                // empty value skips this block.
                if (int.TryParse(height, out heightValue))
                {
                    writer.Write("\r\n\r\n        $(\"#reptablewrapper");
                    writer.Write(TabControlID);
                    writer.Write("\").css(\"height\", ");
                    writer.Write(HttpUtility.HtmlEncode(heightValue));
                    writer.Write(");\r\n        $(\"#reptablewrapper");
                    writer.Write(TabControlID);
                    writer.Write("\").css(\"overflow\", \"scroll\");\r\n        $(\"#reptablewrapper");
                    writer.Write(TabControlID);
                    writer.Write("\").css(\"min-height\", \"70px\");\r\n\r\n        ");
                }

                writer.Write("\r\n        $(\"#drbox");
                writer.Write(TabControlID);
                writer.Write("  #reptablewrapper");
                writer.Write(TabControlID);
                writer.Write("\").show();\r\n\r\n\r\n        //TODO: when scroll -> scroll header\r\n        $(\"#reptablewrapper");
                writer.Write(TabControlID);
                // Keeps the separate header table lined up with the body: scrolling the wrapper
                // 40px right sets the header's margin-left to -40.
                writer.Write("\").scroll(function() {\r\n            $('#fixedhead");
                writer.Write(TabControlID);
                writer.Write("').css({ 'margin-left': 0 - $(this).scrollLeft() });\r\n        });\r\n        $(\"#drbox");
                writer.Write(TabControlID);
                writer.Write("\").closest(\"div.dragbox \").css(\"padding-left\", \"0px\");\r\n\r\n\r\n\r\n\r\n        $(\"#drbox");
                // The handler is removed before it is added again, so rendering the widget more
                // than once does not stack duplicate click handlers.
                writer.Write(TabControlID);
                writer.Write("\").off(\"click\", \"#fixedhead");
                writer.Write(TabControlID);
                writer.Write(" thead tr:first th:not(:last-child)\");\r\n        $(\"#drbox");
                writer.Write(TabControlID);
                writer.Write("\").on(\"click\", \"#fixedhead");
                writer.Write(TabControlID);
                // Clicking any header except the last clears the sort classes from all headers,
                // then marks the clicked one descending if it was ascending, or ascending
                // otherwise, and reloads the report.
                writer.Write(" thead tr:first th:not(:last-child)\", function(event) {\r\n             var d = $(this);\r\n            if (d.hasClass(\"sorting_asc\")) {\r\n                $(\"#fixedhead");
                writer.Write(TabControlID);
                writer.Write(" th\").removeClass(\"sorting_desc\");\r\n                $(\"#fixedhead");
                writer.Write(TabControlID);
                writer.Write(" th\").removeClass(\"sorting_asc\");\r\n                d.addClass(\"sorting_desc\");\r\n            }\r\n            else {\r\n                $(\"#fixedhead");
                writer.Write(TabControlID);
                writer.Write(" th\").removeClass(\"sorting_desc\");\r\n                $(\"#fixedhead");
                writer.Write(TabControlID);
                writer.Write(" th\").removeClass(\"sorting_asc\");\r\n                d.addClass(\"sorting_asc\");\r\n            }\r\n            Getreport");
                writer.Write(TabControlID);
                writer.Write("();\r\n        });\r\n\r\n      $(\"#drbox");
                writer.Write(TabControlID);
                writer.Write("\").off(\"keyup\", \".filtercol\");\r\n      $(\"#drbox");
                writer.Write(TabControlID);
                // Debounces filter typing: each keyup clears and restarts a 600 ms timer held in a
                // per-widget window variable, so only a pause in typing starts a fetch.
                writer.Write("\").on(\"keyup\",\".filtercol\" , function (event) {\r\n            //clear current page\r\n            clearTimeout(window.timeout");
                writer.Write(TabControlID);
                writer.Write(");\r\n            window.timeout");
                writer.Write(TabControlID);
                writer.Write(" = setTimeout(function () {  Getreport");
                writer.Write(TabControlID);
                writer.Write("(); }, 600);\r\n        });\r\n        Getreport");
                writer.Write(TabControlID);
                writer.Write("();\r\n    });\r\n\r\n    function Getreport");
                writer.Write(TabControlID);
                writer.Write("() {\r\n        var table = $(\"#reptable");
                writer.Write(TabControlID);
                writer.Write("\");\r\n        var empty = table.hasClass(\"empty\");\r\n        table.removeClass(\"empty\");\r\n\r\n         //search fields\r\n        var search = new Object();\r\n        $(\"#fixedhead");
                writer.Write(TabControlID);
                // Only non-empty filter inputs are collected, keyed by input id, and posted as the
                // request body.
                writer.Write(" thead tr input\").each(function() {\r\n            if(this.value != \"\") {\r\n                search[this.id] = this.value;\r\n            }\r\n        });\r\n        //get sort\r\n        var sort = \"\";\r\n        var th = $(\"#fixedhead");
                writer.Write(TabControlID);
                WriteUTF8ResourceString(writer, 9367, 459, true);
                writer.Write(TabControlID);
                writer.Write(" tr:first-child th').off(\"click\");\r\n\r\n        \r\n        var url = \"");
                // The request URL is the path prefix plus ReportJson.aspx, with the selected
                // report, top and page=1 as query values; the client appends the sort string
                // afterwards.
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("ReportJson.aspx?det=");
                writer.Write(HttpUtility.HtmlEncode(report.SelectedValue));
                writer.Write("&top=");
                writer.Write(HttpUtility.HtmlEncode(top));
                // On an error reply the header and table are removed, and data.Emsg is shown in
                // red inside the widget's content area.
                writer.Write("&page=1\" + sort;\r\n        $.post(url, search, function(ret) {\r\n            var data = $.parseJSON(ret);\r\n            if (data.Error) {\r\n                $(\"#fixedhead");
                writer.Write(TabControlID);
                writer.Write("\").remove();\r\n                $(\"#reptablewrapper");
                writer.Write(TabControlID);
                writer.Write("\").remove();\r\n                $(\"#drbox");
                writer.Write(TabControlID);
                writer.Write(" .dragbox-content\").append(\"<p style='color:red; margin-left:15px'>\"+data.Emsg+\"</p>\");\r\n            } else {\r\n                if ( ");
                // On success data.Emsg is compared with top as a count. For example, if top is 50
                // and Emsg is 120, the title becomes "Title (50/120)"; otherwise the other branch
                // sets the title.
                writer.Write("Number(\"");
                writer.Write(HttpUtility.JavaScriptStringEncode(Convert.ToString(top)));
                writer.Write("\") < data.Emsg) $('#WTitle");
                writer.Write(TabControlID);
                writer.Write("', window.top.document).text(\"");
                writer.Write(HttpUtility.JavaScriptStringEncode(title));
                writer.Write(" (");
                writer.Write(HttpUtility.HtmlEncode(top));
                writer.Write("/\" + data.Emsg + \")\");\r\n                else $('#WTitle");
                writer.Write(TabControlID);
                writer.Write("', window.top.document).text(\"");
                writer.Write(HttpUtility.JavaScriptStringEncode(title));
                WriteUTF8ResourceString(writer, 9826, 2456, true);
                writer.Write(TabControlID);
                writer.Write("\").remove();\r\n                $(\"#reptablewrapper");
                writer.Write(TabControlID);
                // The fixed header table is inserted before the wrapper, so it stays above the
                // scrolling body.
                writer.Write("\").before(\"<table id=\\\"fixedhead");
                writer.Write(TabControlID);
                WriteUTF8ResourceString(writer, 12282, 2418, true);
                writer.Write(TabControlID);
                writer.Write("');\r\n            changeCulumnNames('fixedhead");
                writer.Write(TabControlID);
                writer.Write("');\r\n\r\n            //todo: -> after draw set colmn width\r\n            //calc colmn width\r\n            $(\"#fixedhead");
                writer.Write(TabControlID);
                // For each header except the last, this reads the width of the cell in the same
                // column of the first body row, using nth-child(key + 1) because key starts at 0.
                writer.Write(" thead tr:first th:not(:last-child)\").each(function(key, obj) {\r\n                var w = $(\"tbody tr:first td:nth-child(\" + (key + 1) + \")\", table).width();\r\n                var minw = $(\"#fixedhead");
                writer.Write(TabControlID);
                WriteUTF8ResourceString(writer, 14700, 611, true);
            }

            // Written whether or not State is set; these slices and the literals between them form
            // a style block whose selectors are scoped by TabControlID.
            WriteUTF8ResourceString(writer, 15311, 305, true);
            writer.Write(TabControlID);
            WriteUTF8ResourceString(writer, 15616, 754, true);
            writer.Write(TabControlID);
            writer.Write(" {\r\n        float: left;\r\n        border-left: none;         \r\n    }\r\n    \r\n    #reptable");
            writer.Write(TabControlID);
            WriteUTF8ResourceString(writer, 16370, 756, true);
            writer.Write(TabControlID);
            WriteUTF8ResourceString(writer, 17126, 1526, true);
            writer.Write(TabControlID);
            // Shades the odd rows of this widget's table body.
            writer.Write(" tbody tr:nth-child(odd)\r\n    {\r\n        background-color: #F6F6F6;\r\n    }\r\n        \r\n    .uneven \r\n    {\r\n        background-color: #f6f6f6;   \r\n    }\r\n  </style>\r\n\r\n");
            // The form is written last, after the script and the styles; it is the only child
            // added in BuildControlTree.
            container.Controls[0].RenderControl(writer);
            writer.Write("\r\n");
        }
    }
}
