/*
 * Builds a popup page that outputs one of four HTML forms, chosen by the "action" request value:
 * add or edit an agent license key, or add or edit an API key with its description.
 * FrameworkInitialize creates the four forms in a fixed order and adds them as child controls, and
 * RenderPage picks one by its position among those controls. The two add forms hold fixed markup.
 * The two edit forms render through delegates that load the existing record by the "id" request
 * value and write its fields, HTML-encoded, into the inputs. Nothing is rendered on a postback or
 * for any other action value.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using GARTATRO;

/// <summary>
/// Builds its controls in code and fills the Form1 to Form4 fields it inherits, since this class
/// declares none of its own.
/// </summary>
public class configuration_helpdesklicensesactions_aspx : hdconfig_HelpdeskLicenses_HelpdeskLicensesActions
{
    public configuration_helpdesklicensesactions_aspx()
    {
        // This path ties the class to the configuration page it serves.
        AppRelativeVirtualPath = "~/configuration/HelpdeskLicensesActions.aspx";
        Server.ScriptTimeout = 30000000;
    }

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        InitializeCulture();

        // The forms are added as Form1 to Form4, which gives them child indices 0 to 3; RenderPage
        // depends on that order.
        Form1 = CreatePopupForm( "Form1" );
        Form1.Controls.Add( new LiteralControl( "\r\n        <table>\r\n            <tr>\r\n                <td valign=\"top\"><label>Key: </label></td>\r\n                <td><textarea id=\"licensekey\" name=\"licensekey\" spellcheck=\"false\" cols=\"70\" rows=\"10\" class=\"required\"></textarea></td>\r\n            </tr>\r\n        </table>\r\n   " ) );
        AddParsedSubObject( Form1 );

        Form2 = CreatePopupForm( "Form2" );
        // Form2 has no fixed content; its delegate writes the markup at render time so the stored
        // key can be filled in.
        Form2.SetRenderMethodDelegate( RenderEditAgentLicense );
        AddParsedSubObject( Form2 );

        Form3 = CreatePopupForm( "Form3" );
        Form3.Controls.Add( new LiteralControl( "\r\n        <table>\r\n            <tr>\r\n                <td><label>Description: </label></td>\r\n                <td><input type=\"text\" id=\"description\" name=\"description\" style=\"width: 360px;\" class=\"required\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td><label>Key: </label></td>\r\n                <td><input type=\"password\" id=\"apikey\" name=\"apikey\" class=\"required\" spellcheck=\"false\"/></td>\r\n            </tr>\r\n        </table>\r\n   " ) );
        AddParsedSubObject( Form3 );

        Form4 = CreatePopupForm( "Form4" );
        Form4.SetRenderMethodDelegate( RenderEditApiKey );
        AddParsedSubObject( Form4 );

        // The page's own render delegate replaces normal child rendering, so only the form
        // RenderPage selects is written.
        SetRenderMethodDelegate( RenderPage );
        // Turns on request validation for values read after this call, such as action and id.
        Request.ValidateInput();
    }

    /// <summary>
    /// Gives each popup form its id and the shared frmConfigPopup class.
    /// </summary>
    private static HtmlForm CreatePopupForm( string id )
    {
        HtmlForm form = new HtmlForm();
        form.ID = id;
        form.Attributes[ "class" ] = "frmConfigPopup";
        return form;
    }

    private void RenderPage( HtmlTextWriter writer, Control container )
    {
        // The comparison is case-sensitive; for example, "?action=editapikey" renders
        // container.Controls[3], which is Form4.
        if ( ( Request[ "action" ] == "addagentlicense" ) && !IsPostBack )
        {
            container.Controls[ 0 ].RenderControl( writer );
            writer.Write( "    \r\n" );
        }
        else if ( ( Request[ "action" ] == "editagentlicense" ) && !IsPostBack )
        {
            container.Controls[ 1 ].RenderControl( writer );
            writer.Write( "    \r\n" );
        }
        else if ( ( Request[ "action" ] == "addapikey" ) && !IsPostBack )
        {
            container.Controls[ 2 ].RenderControl( writer );
            writer.Write( "    \r\n" );
        }
        else if ( ( Request[ "action" ] == "editapikey" ) && !IsPostBack )
        {
            container.Controls[ 3 ].RenderControl( writer );
            writer.Write( "    \r\n" );
        }
    }

    private void RenderEditAgentLicense( HtmlTextWriter writer, Control container )
    {
        writer.Write( "\r\n        <table>\r\n            " );
        // The id is passed as a query parameter, and only the first row is used; if no license
        // matches, Rows[0] throws instead of rendering an empty form.
        DataRow agentLicense = DB.ExecuteDataset( "SELECT [key] FROM htblagentlicenses WHERE licenseid=@p1", DB.NewDBParameter( "@p1", Request[ "id" ] ) ).Rows[ 0 ];
        writer.Write( "\r\n            <tr>\r\n                <td valign=\"top\"><label>Key: </label></td>\r\n                <td><textarea id=\"licensekey\" name=\"licensekey\" cols=\"70\" rows=\"10\" class=\"required\" spellcheck=\"false\">" );
        // Encoding stops stored key text from closing the textarea or adding markup.
        writer.Write( HttpUtility.HtmlEncode( agentLicense[ "key" ] ) );
        writer.Write( "</textarea></td>\r\n            </tr>\r\n        </table>\r\n   " );
    }

    private void RenderEditApiKey( HtmlTextWriter writer, Control container )
    {
        writer.Write( "\r\n        " );
        // As with the license lookup, a missing keyid makes Rows[0] throw.
        DataRow apiKey = DB.ExecuteDataset( "SELECT * FROM tsysApiKeys WHERE [keyid] = @p1", DB.NewDBParameter( "@p1", Request[ "id" ] ) ).Rows[ 0 ];
        writer.Write( "\r\n        <table>\r\n            <tr>\r\n                <td><label>Description: </label></td>\r\n                <td><input type=\"text\" id=\"description\" name=\"description\" style=\"width: 360px;\" class=\"required\" value=\"" );
        writer.Write( HttpUtility.HtmlEncode( apiKey[ "description" ] ) );
        writer.Write( "\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td><label>Key: </label></td>\r\n                <td><input type=\"password\" id=\"apikey\" name=\"apikey\" class=\"required\" spellcheck=\"false\" value=\"" );
        // The stored key is written into the password input's value, so it is in the page source
        // even though it is masked on screen.
        writer.Write( HttpUtility.HtmlEncode( apiKey[ "key" ] ) );
        writer.Write( "\"/></td>\r\n            </tr>\r\n        </table>\r\n   " );
    }
}
