/*
 * Builds an ASP.NET page that shows a configurable iframe widget together with a settings form for
 * its URL, height, title and optional per-weekday URLs. The constructor loads the shared string
 * resource once, and FrameworkInitialize builds the control tree (a form holding one save button)
 * and installs two render delegates. RenderPage writes the styles, the client script and a content
 * wrapper, then renders the form, whose delegate RenderWidgetForm writes the settings fields, the
 * button and finally the iframe. Element ids are suffixed with TabControlID so each widget's
 * markup and script target only its own elements.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ASP
{
    public class widgets_iframe_aspx : global::Widgets_Site, IHttpHandler
    {
        /// <summary>
        /// Static, so the resource is read once per application domain and then shared by every
        /// instance of the page.
        /// </summary>
        private static bool initialized;
        private static object stringResource;

        public widgets_iframe_aspx()
        {
            AppRelativeVirtualPath = "~/Widgets/Iframe.aspx";
            if (!initialized)
            {
                stringResource = ReadStringResource();
                initialized = true;
            }
            Server.ScriptTimeout = 30000000;
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // The pointer is set before any rendering, because the WriteUTF8ResourceString calls
            // in RenderWidgetForm read from this resource.
            SetStringResourcePointer(stringResource, 0);
            ContentType = "text/html";
            ResponseEncoding = "utf-8";
            EnableViewState = false;
            EnableEventValidation = false;
            this.InitializeCulture();
            // The form becomes the page's only child control, which is why RenderPage renders
            // Controls[0].
            WidgetForm = new HtmlForm();
            WidgetForm.ID = "WidgetForm";
            WidgetForm.Target = "frmwidget";
                // The save button is the form's only child, so RenderWidgetForm renders it through
                // parameterContainer.Controls[0] between the settings tables and the iframe.
                save = new Button();
                save.ApplyStyleSheetSkin(this);
                save.CssClass = "widgetssavebutton";
                save.ID = "save";
                WidgetForm.Controls.Add(save);
            WidgetForm.SetRenderMethodDelegate(new RenderMethod(RenderWidgetForm));
            Controls.Add(WidgetForm);
            SetRenderMethodDelegate(new RenderMethod(RenderPage));
            Request.ValidateInput();
        }

        void RenderPage(HtmlTextWriter __w, Control parameterContainer)
        {
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;

            __w.Write("\r\n\r\n<style type=\"text/css\">\r\n    #frameholder");
            __w.Write(TabControlID);
            __w.Write(" {\r\n        overflow:hidden;\r\n    }\r\n    #frame");
            __w.Write(TabControlID);
            __w.Write(" {\r\n        border:0;\r\n        width: 100%;\r\n        height: 100%;\r\n        background-repeat: no-repeat;\r\n        background-position: 50% 50%;\r\n        scrolling: auto;\r\n     }\r\n     .loadingBG \r\n     {\r\n        background-image: url(\"");
            __w.Write(GARTATRO.General.PathPrefix());
            __w.Write("images/loading.gif\");\r\n     }\r\n     \r\n     .errorBG \r\n     {\r\n         background-image: url(\"");
            __w.Write(GARTATRO.General.PathPrefix());
            // Two seconds after the frame is ready, its class is switched from loadingBG to
            // errorBG, which swaps the loading background image for the error image.
            __w.Write("images/iframeErr.png\");\r\n     }\r\n     \r\n     .hidden \r\n     {\r\n        display: none;   \r\n     }\r\n</style>\r\n\r\n<script type=\"text/javascript\">\r\n\r\n    $(document).ready(function () {\r\n\r\n        $(\"#frame");
            __w.Write(TabControlID);
            __w.Write("\").ready(function () {\r\n            $('#frame");
            __w.Write(TabControlID);
            __w.Write("').delay(2000).queue(function (next) { $(this).attr('class', 'errorBG'); next(); });\r\n        });\r\n\r\n        $('#WTitle");
            __w.Write(TabControlID);
            // The title lands inside a JavaScript string literal, so it is JavaScript-encoded here
            // rather than HTML-encoded, and it updates the matching title element in the top-level
            // window.
            __w.Write("', window.top.document).text(\"");
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(title));
            // The handler is delegated from document, so it still fires if the checkbox is
            // replaced, and it shows or hides the weekday table as the box is ticked.
            __w.Write("\");\r\n\r\n        $(document).on('change', '#dailyURL");
            __w.Write(TabControlID);
            __w.Write("', function () {\r\n            if (this.checked) $('#widgetweek");
            __w.Write(TabControlID);
            __w.Write("').removeClass('hidden');\r\n            else $('#widgetweek");
            __w.Write(TabControlID);
            __w.Write("').addClass('hidden');\r\n        });\r\n    });\r\n    \r\n</script>\r\n\r\n<div class=\"dragbox-content\">\r\n    ");

            parameterContainer.Controls[0].RenderControl(__w);

            __w.Write("\r\n</div>");
        }

        void RenderWidgetForm(HtmlTextWriter __w, Control parameterContainer)
        {
            // Values written into HTML attributes are HTML-encoded, while the fixed markup between
            // them comes from the resource by offset and length.
            WriteUTF8ResourceString(__w, 13652, 378, true);
            __w.Write(System.Web.HttpUtility.HtmlEncode(url));
            WriteUTF8ResourceString(__w, 14030, 295, true);
            __w.Write(System.Web.HttpUtility.HtmlEncode(height));
            WriteUTF8ResourceString(__w, 14325, 291, true);
            __w.Write(System.Web.HttpUtility.HtmlEncode(title));
            __w.Write("\"/></label></td>\r\n                </tr>\r\n            </table>\r\n            <table width=\"100%\">\r\n                <tr>\r\n                    <td><label for=\"dailyURL");
            __w.Write(TabControlID);
            __w.Write("\"><input type=\"checkbox\" name=\"dailyURL");
            __w.Write(TabControlID);
            __w.Write("\" id=\"dailyURL");
            __w.Write(TabControlID);
            __w.Write("\" ");
            if (dailyURL)
            {
                __w.Write("checked=\"checked\"");
            }
            __w.Write("/>&nbsp;Daily URL</label></td>\r\n                </tr>\r\n            </table>\r\n            <table id=\"widgetweek");
            __w.Write(TabControlID);
            __w.Write("\" width=\"100%\" style=\"margin-left: -3px;\" ");
            // The server applies the same hidden class that the client script toggles, so the
            // weekday table's first appearance matches the checkbox state.
            if (!dailyURL)
            {
                __w.Write("class=\"hidden\"");
            }
            __w.Write(">\r\n                <tr>\r\n                    <td style=\"width: 50px;\"><label style=\"width: 50px;\" for=\"monURL\">Monday:</label></td>\r\n                    <td style=\"width: 100%;\"><input type=\"text\" style=\"width: 90%;\" name=\"monURL\" id=\"monURL\" value=\"");
            // URLs is indexed like DayOfWeek, where Sunday is 0, so Monday uses index 1 and index
            // 0 is written last.
            __w.Write(System.Web.HttpUtility.HtmlEncode(URLs[1]));
            WriteUTF8ResourceString(__w, 14616, 281, true);
            __w.Write(System.Web.HttpUtility.HtmlEncode(URLs[2]));
            WriteUTF8ResourceString(__w, 14897, 283, true);
            __w.Write(System.Web.HttpUtility.HtmlEncode(URLs[3]));
            WriteUTF8ResourceString(__w, 15180, 282, true);
            __w.Write(System.Web.HttpUtility.HtmlEncode(URLs[4]));
            WriteUTF8ResourceString(__w, 15462, 280, true);
            __w.Write(System.Web.HttpUtility.HtmlEncode(URLs[5]));
            WriteUTF8ResourceString(__w, 15742, 282, true);
            __w.Write(System.Web.HttpUtility.HtmlEncode(URLs[6]));
            WriteUTF8ResourceString(__w, 16024, 280, true);
            __w.Write(System.Web.HttpUtility.HtmlEncode(URLs[0]));
            __w.Write("\"/></td>\r\n                </tr>\r\n            </table>\r\n            <br/>\r\n            ");

parameterContainer.Controls[0].RenderControl(__w);

            __w.Write(@"
        </div>

        <p style=""""></p>

        <div id=""frameholder");

__w.Write(TabControlID);

__w.Write(@""" style=""height:");

__w.Write(System.Web.HttpUtility.HtmlEncode(height));

__w.Write(@"px;"">
            <iframe class=""loadingBG"" id=""frame");

__w.Write(TabControlID);

__w.Write(@""" src=""");

// The daily URL is used only when the option is on and today's entry is not empty; otherwise url
// is used. For example, on a Wednesday DayOfWeek is 3, so URLs[3] is chosen if it is set, and url
// if it is "".
__w.Write(System.Web.HttpUtility.HtmlEncode( dailyURL && URLs[(int)System.DateTime.Now.DayOfWeek] != "" ? URLs[(int)System.DateTime.Now.DayOfWeek] : url));

__w.Write(@""" marginheight=""0"" marginwidth=""0"" frameborder=""0""><p style=""color: red;"">Your browser can't handle iframes.</p></iframe>
        </div>
    ");
        }
    }
}
