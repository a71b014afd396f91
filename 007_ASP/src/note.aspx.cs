/*
 * Builds a sticky-note widget control in code. FrameworkInitialize assembles a form holding a
 * multiline text box and installs two render delegates. RenderPage writes no-cache headers, a
 * style block and a jQuery script keyed by TabControlID, then renders the form. RenderWidgetForm
 * wraps the text box in nested divs with a hidden save field, and a pause in typing submits that
 * form.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Controls_note : GARTATRO.BaseControl
{
    protected HtmlForm WidgetForm;
    protected TextBox txtnote;

    /// <summary>
    /// Builds the control tree before any render; the delegates set here replace default child
    /// rendering, so each child appears only where a delegate renders it.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        InitializeCulture();

        WidgetForm = new HtmlForm();
        WidgetForm.ID = "WidgetForm";
        // Submissions go to the window or frame named frmwidget instead of replacing the widget's
        // own page.
        WidgetForm.Target = "frmwidget";

        txtnote = new TextBox();
        txtnote.ApplyStyleSheetSkin(this);
        txtnote.TextMode = TextBoxMode.MultiLine;
        txtnote.Attributes["spellcheck"] = "false";
        txtnote.Attributes["ows"] = "5";
        txtnote.ID = "txtnote";
        txtnote.Attributes["style"] = "resize: none;width: 100%; height: 100%; background-color: #FFFFCC; border: none;";

        ((IParserAccessor)WidgetForm).AddParsedSubObject(txtnote);
        WidgetForm.SetRenderMethodDelegate(RenderWidgetForm);

        ((IParserAccessor)this).AddParsedSubObject(WidgetForm);
        SetRenderMethodDelegate(RenderPage);
    }

    /// <summary>
    /// Every script name gets TabControlID as a suffix, so several notes on one page keep separate
    /// timers and save functions; TabControlID 3 yields timer3 and SaveNote3.
    /// </summary>
    private void RenderPage(HtmlTextWriter writer, Control container)
    {
        // These three settings ask the browser not to reuse a cached copy, so it refetches the
        // note.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        writer.Write("\r\n<style type=\"text/css\">\r\n    #note");
        writer.Write(TabControlID);
        writer.Write(" textarea \r\n    {\r\n        overflow-y: auto;   \r\n    }\r\n</style>\r\n<script type=\"text/javascript\">\r\n     $(document).ready(function () {\r\n        $('#WTitle");
        writer.Write(TabControlID);
        writer.Write("', window.top.document).text(\"");
        writer.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Web note", true, new object[0])));
        writer.Write("\");\r\n    });\r\n    //Auto expand textarea\r\n    $(\"#note");
        writer.Write(TabControlID);
        writer.Write(" textarea\").TextAreaExpander(200, 9999);\r\n\r\n    //Onchange OR On keyup with timeout\r\n    var timer");
        writer.Write(TabControlID);
        // Removing the delegated keyup handler before adding it keeps repeated renders from
        // stacking handlers; each keystroke clears the pending timer, so only a 750 ms pause
        // submits once.
        writer.Write(";\r\n    $(document).off(\"keyup\", \"#note");
        writer.Write(TabControlID);
        writer.Write(" textarea\");\r\n    $(document).on(\"keyup\", \"#note");
        writer.Write(TabControlID);
        writer.Write(" textarea\", function (event) {\r\n        clearTimeout(timer");
        writer.Write(TabControlID);
        writer.Write(");\r\n        timer");
        writer.Write(TabControlID);
        writer.Write(" = setTimeout(SaveNote");
        writer.Write(TabControlID);
        writer.Write(", 750);\r\n    });\r\n\r\n\r\n    function SaveNote");
        writer.Write(TabControlID);
        writer.Write("() {\r\n        \r\n        var form = $(\"#note");
        writer.Write(TabControlID);
        writer.Write("\").closest(\"form\");\r\n        form.submit();\r\n    }\r\n</script>\r\n");
        // Controls[0] is WidgetForm, added as the page's only parsed child, so the form renders
        // right after the script.
        container.Controls[0].RenderControl(writer);
        writer.Write("\r\n");
    }

    private void RenderWidgetForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n\r\n\r\n\r\n<div class=\"dragbox-content\" id=\"widget");
        writer.Write(TabControlID);
        writer.Write("\" style=\"background-color: #FFFFCC;\">\r\n  \r\n    <div id=\"note");
        writer.Write(TabControlID);
        writer.Write("\" class=\"note\" style=\"height: 200px;\">\r\n   \r\n    \r\n    \r\n    ");
        // SaveNote posts this form; the loader saves only a post that carries "save".
        writer.Write("<input type=\"hidden\" name=\"save\" value=\"save\" />");
        // Here Controls[0] is txtnote, the form's only child, so the textarea follows the hidden
        // field inside the note div.
        container.Controls[0].RenderControl(writer);
        writer.Write("\r\n    </div>\r\n</div>\r\n\r\n\r\n\r\n\r\n\r\n");
    }
}
