/*
 * Renders a pair of multi-select lists that let a user choose which helpdesk custom fields are
 * shown, and builds the form control used for changing template text. The list method reads the
 * pipe-separated "current" request value once and uses it three ways: to leave fields out of the
 * "Available fields" list, to set the order of the "Shown fields" list, and to echo it back into
 * the markup. Field data comes from the custom field cache via HDCustomFieldController, and every
 * dynamic value written to the page passes through HttpUtility.HtmlEncode. Each piece of output
 * sits between paired begin and end render tracing calls. The form builder stores its HtmlForm in
 * the frmchangetemplatetext field and gives it __Renderfrmchangetemplatetext as its render
 * delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using GARTATRO;
using System.Web.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using GARTATRO.Models;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using System.Net.Mail;
using System.Web;

namespace ASP
{
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler
    {
        /// <summary>
        /// Writes the custom field picker straight to __w and never reads parameterContainer; it
        /// depends on the current Request, so it expects a "current" value to be present.
        /// </summary>
        private void __Renderselectcustomfieldsfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            #line 352 "..\..\helpdesk\HelpdeskActions.aspx"
            
        
        
        
#line default
#line hidden
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 352162, 10, true});
__w.Write("\r\n        ");
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 352172, 345, false});
             

                // Splitting on '|' with RemoveEmptyEntries drops blanks, so "5|12||3|" yields
                // ["5","12","3"]; an empty value yields an empty list, which puts every cached
                // field in the available list and none in the shown list.
                List<string> arrCurrent = Request["current"].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                // ToList copies the enumerated pairs into a new list, so the in-place Sort below
                // reorders only this local list.
                List<KeyValuePair<int, HDCustomField>> customFields = HDCustomFieldController.GetClonedCachedCustomFields().ToList();
                // Orders by the untranslated Name with the culture-sensitive string.CompareTo,
                // while the option text below uses the translated name, so the visible order
                // follows Name rather than the displayed label.
                customFields.Sort((pair1, pair2) => pair1.Value.Name.CompareTo(pair2.Value.Name));

            
#line default
#line hidden
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 352517, 174, true});
__w.Write("\r\n        <table border=\"0\" cellspacing=\"0\" cellpadding=\"10\" style=\"border-right: 1" +
"px dotted #E1E1E1;\">\r\n            <tr>\r\n                <td valign=\"top\"><str" +
"ong><img src=\"");
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 352691, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 352716, 80, true});
__w.Write("images/customfields.png\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" " +
"/> ");
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 352796, 31, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Available fields")));
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 352827, 153, true});
__w.Write("</strong><br /><br />\r\n                    <select name=\"customfieldslist\" id=\"cus" +
"tomfieldslist\" size=\"25\" multiple=\"multiple\">\r\n                        ");
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 352980, 170, false});
     // A field goes into the available list only when the text of its HDCustomFieldID is not among
     // the "current" entries; the match is exact, so with current "5|12" field 5 is left out while
     // field 50 is still listed.
     foreach (KeyValuePair<int, HDCustomField> customField in customFields)
                        {  if (!arrCurrent.Contains(customField.Value.HDCustomFieldID.ToString()))
                            {
                            
#line default
#line hidden
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 353150, 45, true});
__w.Write("\r\n                            <option value=\"");
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 353195, 30, false});
__w.Write(System.Web.HttpUtility.HtmlEncode((customField.Value.HDCustomFieldID)));
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 353225, 9, true});
__w.Write("\" title=\"");
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 353234, 57, false});
// Title and visible text both use the name translated for the current user's language, so hovering
// shows the same label; User.Current() is looked up again for each field.
__w.Write(System.Web.HttpUtility.HtmlEncode((customField.Value.GetNameTranslation(GARTATRO.User.Current().Lang))));
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 353291, 2, true});
__w.Write("\">");
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 353293, 57, false});
__w.Write(System.Web.HttpUtility.HtmlEncode((customField.Value.GetNameTranslation(GARTATRO.User.Current().Lang))));
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 353350, 35, true});
__w.Write("</option>\r\n                        ");
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 353385, 7, false});
                            }
                        }
                        
#line default
#line hidden
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 353392, 260, true});
// Writes a stored block of static markup from the page's resources; it ends just before the image
// path of the second column's icon, which the prefix below completes.
WriteUTF8ResourceString(__w, 77637, 260, true);
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 353652, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 353677, 80, true});
__w.Write("images/customfields.png\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" " +
"/> ");
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 353757, 27, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Shown fields")));
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 353784, 155, true});
__w.Write("</strong><br /><br />\r\n                    <select name=\"customfieldsshown\" id=\"cust" +
"omfieldsshown\" size=\"25\" multiple=\"multiple\">\r\n                        ");
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 353939, 183, false});
 // The shown list follows the order of the "current" entries rather than the name sort and skips
 // entries with no matching cache key; with current "3|99|5" and no field 99 it lists field 3 and
 // then field 5. Every entry goes through int.Parse, so a non-numeric entry throws
 // FormatException.
 foreach (string item in arrCurrent) { if (customFields.Any(x => x.Key == int.Parse(item))) { 
#line default
#line hidden
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 354122, 49, true});
__w.Write("\r\n                                <option value=\"");
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 354171, 78, false});
// The lookup is repeated with First for the ID, the title and the text; the Any check above
// guarantees a match, so First does not throw here.
__w.Write(System.Web.HttpUtility.HtmlEncode((customFields.First(x => x.Key == int.Parse(item)).Value.HDCustomFieldID)));
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 354249, 9, true});
__w.Write("\" title=\"");
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 354258, 105, false});
__w.Write(System.Web.HttpUtility.HtmlEncode((customFields.First(x => x.Key == int.Parse(item)).Value.GetNameTranslation(GARTATRO.User.Current().Lang))));
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 354363, 2, true});
__w.Write("\">");
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 354365, 105, false});
__w.Write(System.Web.HttpUtility.HtmlEncode((customFields.First(x => x.Key == int.Parse(item)).Value.GetNameTranslation(GARTATRO.User.Current().Lang))));
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 354470, 39, true});
__w.Write("</option>\r\n                            ");
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 354509, 40, false});
} } 
#line default
#line hidden
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 354549, 512, true});
// Another stored static block; it closes the shown list and opens the attribute whose value is
// written next, closed by the "/> that follows.
WriteUTF8ResourceString(__w, 77897, 512, true);
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 355061, 25, false});
// The raw "current" text is echoed, not the filtered list, so entries skipped in the shown list
// (99 in the example above) are still carried in this value.
__w.Write(System.Web.HttpUtility.HtmlEncode(Request["current"]));
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 355086, 9, true});
__w.Write("\"/>\r\n    ");
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w, "/helpdesk/HelpdeskActions.aspx", 355095, 7, false});

#line default
#line hidden
        }

        /// <summary>
        /// Creates the template text form, assigns it to frmchangetemplatetext before setting its
        /// properties, and returns it; its inner markup comes from a render delegate rather than
        /// from child controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmchangetemplatetext() {
            
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
#line 357 "..\..\helpdesk\HelpdeskActions.aspx"
this.frmchangetemplatetext = @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

#line default
#line hidden

#line 357 "..\..\helpdesk\HelpdeskActions.aspx"
@__ctrl.ID = "frmchangetemplatetext";

#line default
#line hidden

#line 357 "..\..\helpdesk\HelpdeskActions.aspx"
@__ctrl.Method = "post";

#line default
#line hidden

#line 357 "..\..\helpdesk\HelpdeskActions.aspx"
// Posting as multipart/form-data lets file inputs inside the form send their contents; the default
// url-encoded encoding would send only the file names.
@__ctrl.Enctype = "multipart/form-data";

#line default
#line hidden

#line 357 "..\..\helpdesk\HelpdeskActions.aspx"
((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");

#line default
#line hidden

#line 357 "..\..\helpdesk\HelpdeskActions.aspx"
// When the form renders, it calls __Renderfrmchangetemplatetext with its writer, so that method
// alone decides the form's contents.
@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderfrmchangetemplatetext));

#line default
#line hidden
 __PageInspector_SetTraceData(new object[]{@__ctrl, null, 357560, 115, false});

            return @__ctrl;
        }
    }
}
