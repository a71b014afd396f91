/*
 * Writes the markup of the new-ticket form straight to an HtmlTextWriter in document order,
 * alternating fixed text blocks with values read from the helpdesk master page, its settings and
 * the current user. The default ticket type named in hdSettings decides which optional rows start
 * hidden, whether the priority row shows, and how the description area and send buttons appear.
 * The page's asset and foruser tables preselect the asset and the user concerning, and a nested
 * Server.Execute call adds custom-field output. Sections run inside try blocks that log a labelled
 * error and rethrow, and writes are wrapped in paired begin and end tracing calls.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Newtonsoft.Json;
    
    
    #line 383 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    
    #line default
    #line hidden
    
    #line 8 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    
    #line default
    #line hidden
    
    #line 1 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    using System.Data;
    
    #line default
    #line hidden
    
    #line 215 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    
    #line default
    #line hidden
    
    #line 9 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    
    #line default
    #line hidden
    
    #line 72 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    using System.Net.Mail;
    
    #line default
    #line hidden
    
    #line 1 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    
    #line default
    #line hidden
    
    #line 1 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    
    #line default
    #line hidden
    
    #line 76 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 1 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 1 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    using System.Web.SessionState;
    
    #line default
    #line hidden
    
    #line 1 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 2 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    using System.Web.UI.HtmlControls;
    
    #line default
    #line hidden
    
    #line 3 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    #line 388 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    using System.Web.UI.WebControls.WebParts;
    
    #line default
    #line hidden
    
    #line 9 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    
    #line default
    #line hidden
    
    #line 11 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    using Newtonsoft.Json;
    
    #line default
    #line hidden
    
    #line 97 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    using GARTATRO;
    
    #line default
    #line hidden
    
    #line 8 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    
    #line default
    #line hidden
    
    #line 216 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    
    #line default
    #line hidden
    
    #line 7 "C:/ProgramData/Ralvorix/helpdesk/NewTicket.aspx"
    using System.Web.Configuration;
    
    #line default
    #line hidden
    
    
    public partial class helpdesk_newticket_aspx : global::helpdesk_NewTicket, System.Web.IHttpHandler {
        
        /// <summary>
        /// Output follows statement order exactly, so moving a block moves its markup on the page.
        /// Most conditional blocks add or omit attribute text such as display: none; or selected
        /// inside a tag that a neighbouring literal left open, so each opening literal, its
        /// condition and its closing literal must stay adjacent and in order. Rows hidden by a
        /// style are still written into the page and can be shown later, while rows behind role
        /// checks are left out of the page altogether.
        /// </summary>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {

// Begin receives the writer, the page path, a character offset and length within the page source,
// and a flag that is true for literal text and false for code. Offsets chain from one block to the
// next: 36097 + 81 = 36178, which is where the following block starts, so the offsets describe one
// continuous run through the page source.
__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",36097,81,true});

            #line 9 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Opens the form and leaves its action attribute unterminated; the prefix written next and the
// static block after it complete the attribute, so these three writes must stay together and in
// this order or the form tag breaks.
__w.Write("\r\n    <form id=\"newticketfrm\" name=\"newticketfrm\" class=\"frmConfigPopup\" action=\"");

#line default
#line hidden

// End takes only the writer and closes the most recent Begin; each Begin here is followed by its
// End before the next Begin, so adding or removing a write means adding or removing the pair
// around it as well.
__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",36178,26,false});

#line 14 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// PathPrefix supplies the base that the form action and the image and link paths further down
// start from, and it is written without encoding; the same call is repeated before each images/
// path, so all of those paths share one base.
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",36204,335,true});

#line 14 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
            // Copies a stored static block by start position and length. The blocks are
            // contiguous: 21304 + 335 = 21639 is exactly where the next block starts, and the
            // length matches the 335 given to the tracing call around it. Changing the length of
            // one block therefore shifts the start of every block after it.
            WriteUTF8ResourceString(__w, 21304, 335, true);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",36539,23,false});

#line 14 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("Subject"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",36562,720,true});

#line 14 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Static block 21639 + 720 = 22359 sits between the Subject text and the Type label; it must end
// inside an open label, because the code after it writes the Type text and then the literal that
// closes the label.
WriteUTF8ResourceString(__w, 21639, 720, true);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",37282,20,false});

#line 75 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("Type"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",37302,180,true});

#line 75 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Opens the ttype select; its options come from the loop below and the closing select tag is a
// later literal, so an exception inside the loop stops the output before the select is ever
// closed.
__w.Write(":</label></td>\r\n                                <td>\r\n                                    <select id=\"ttype\" name=\"ttype\" class=\"selectp\">\r\n                                        ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",37482,404,false});

#line 79 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Ticket type options are built in their own try, so a failure while reading the types, the
// default setting or the user is logged under the label Error 7 before it is rethrown.
try {
                                            // Master is cast to helpdesk_helpdesk on each access,
                                            // so a page placed under any other master throws
                                            // InvalidCastException here. The option list reads
                                            // filteredtickettypes, whereas the visibility checks
                                            // further down read tickettypes, so the default type
                                            // is looked up in a different collection from the one
                                            // that supplies these options.
                                            foreach (GARTATRO.Models.TicketType tickettype in ( ( global::helpdesk_helpdesk)(Master)).filteredtickettypes.Values) {
                                                // Disabled types are never listed, whatever the role
                                                // of the current user, so the checks inside apply
                                                // only to enabled types.
                                                if (tickettype.Enabled) {
                                                    // An enabled type is shown when it has no
                                                    // replacement (ReplacementID 0), when it names
                                                    // itself as its replacement, or to agents in every
                                                    // case. Example: type 5 with ReplacementID 7 is
                                                    // listed for an agent but skipped for any other
                                                    // user; type 7 with ReplacementID 7 is listed for
                                                    // everyone, and so is a type with ReplacementID 0.
                                                    if (tickettype.ReplacementID == 0 || tickettype.TicketTypeID == tickettype.ReplacementID || GARTATRO.User.Current().IsAgent()) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",37886,65,true});

#line 82 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// The option tag is assembled from several writes in turn: the value, the data-content attribute
// with icon and name, an optional selected attribute, then the closing bracket and the visible
// name, followed by the closing option tag.
__w.Write("\r\n                                                <option value=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",37951,28,false});

#line 82 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// TicketTypeID becomes the value posted as ttype; HtmlEncode(object) encodes the string form of
// the value, which for a number is just its digits, e.g. 4 is written as 4.
__w.Write(System.Web.HttpUtility.HtmlEncode(tickettype.TicketTypeID));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",37979,67,true});

#line 82 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// data-content carries markup for the icon and name inside a double-quoted attribute, so the inner
// img attributes use single quotes; a double quote inside this text would end data-content early
// and break the option tag.
__w.Write("\" data-content=\"<img width='16' height='16' align='absbottom' src='");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",38046,55,false});

#line 82 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// The icon path is ResolveUrl of the application root followed by helpdesk/icons/ and the type's
// Icon. With the application at the site root and an Icon of 'bug.png', this writes
// '/helpdesk/icons/bug.png' into the single-quoted src.
__w.Write(base.ResolveUrl("~/") + "helpdesk/icons/" + tickettype.Icon);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",38101,4,true});

#line 82 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("'>  ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",38105,58,false});

#line 82 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// The type name for the current user's Lang goes into data-content after the icon; the same
// GetNameTranslation call is made again further on for the visible option text, so both show the
// same name.
__w.Write(System.Web.HttpUtility.HtmlEncode(tickettype.GetNameTranslation(GARTATRO.User.Current().Lang)));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",38163,2,true});

#line 82 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Closes the data-content attribute; the trailing space keeps a following selected attribute
// separate from it, and is harmless when no selected is written.
__w.Write("\" ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",38165,82,false});

#line 82 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                                        // Marks the option whose ID equals
                                                        // hdSettings["defaulttickettype"]. The (int) cast
                                                        // unboxes the stored object, so the setting must
                                                        // hold a boxed int; null or a value of another type
                                                        // throws. If the default type was filtered out
                                                        // above, no option carries selected and the browser
                                                        // shows the first listed option.
                                                        if ((int)( ( global::helpdesk_helpdesk)(Master)).hdSettings["defaulttickettype"] == tickettype.TicketTypeID) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",38247,19,true});

#line 82 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("selected=\"selected\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",38266,7,false});

#line 82 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                                        }

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",38273,1,true});

#line 82 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Ends the option start tag whether or not selected was written, so this bracket has to stay
// outside the if above.
__w.Write(">");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",38274,58,false});

#line 82 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(tickettype.GetNameTranslation(GARTATRO.User.Current().Lang)));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",38332,55,true});

#line 82 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("</option>\r\n                                            ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",38387,340,false});

#line 82 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                                    }
                                                }
                                            }
                                        } catch (Exception el) {
                                            // Logs the exception to file under the label Error 7;
                                            // throw; then rethrows the same exception with its
                                            // stack trace intact, so the render stops here and the
                                            // failure still reaches the caller instead of being
                                            // swallowed.
                                            GARTATRO.ErrorLogging.LogToFile(el, "Error 7");
                                            throw;
                                        }

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",38727,209,true});

            #line 88 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Closes the type select. The next cell holds the Required text styled with visibility: hidden,
// which keeps its space in the layout while showing nothing to the user.
__w.Write("\r\n                                    </select>\r\n                                </td>\r\n                                <td></td>\r\n                                <td style=\"visibility: hidden; color: white;\">");

            #line default
            #line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",38936,22,false});

                                __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Required")));

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",38958,98,true});

// Leaves the setinitialpriority tag open so that the condition below can add a style attribute
// before the closing bracket is written.
__w.Write("</td>\r\n                            </tr>\r\n                            <tr id=\"setinitialpriority\" ");

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39056,123,false});

#line 93 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Hides the priority row unless the default ticket type has Initialpriority set or the user is an
// agent. Example: Initialpriority false for a non-agent makes this test true, so display: none; is
// written; an agent always sees the row. The lookup assumes the default ID is a key of
// tickettypes, and the setting must again be a boxed int.
if (!((((global::helpdesk_helpdesk)Master).tickettypes[(int)((global::helpdesk_helpdesk)Master).hdSettings["defaulttickettype"]].Initialpriority) || GARTATRO.User.Current().IsAgent())) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39179,22,true});

#line 93 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("style=\"display: none;\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39201,6,false});

#line 93 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
}

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39207,95,true});

#line 93 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(">\r\n                                <td valign=\"top\" style=\"width: 47px\"><label for=\"tpriority\">");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39302,24,false});

#line 93 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("Priority"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39326,188,true});

#line 93 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(":</label></td>\r\n                                <td>\r\n                                    <select id=\"tpriority\" name=\"tpriority\" class=\"selectp\">\r\n                                        ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39514,114,false});

#line 99 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
try {
                                            // Every priority in the master's priorities is listed,
                                            // in collection order and without the enabled or
                                            // replacement filters applied to ticket types; a
                                            // failure anywhere in this loop is logged as Error 8
                                            // before being rethrown.
                                            foreach (GARTATRO.Models.Priority priority in ((global::helpdesk_helpdesk)Master).priorities.Values) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39628,61,true});

#line 100 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\r\n                                            <option value=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39689,26,false});

#line 100 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(priority.PriorityID));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39715,2,true});

#line 100 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\" ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39717,76,false});

#line 100 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                                // Same selection rule as for ticket types, keyed on
                                                // hdSettings["defaultpriority"], which must also
                                                // hold a boxed int. Here selected is written before
                                                // data-content, so the tag reads value, optional
                                                // selected, then data-content; the surrounding
                                                // literals supply the spaces between them.
                                                if ((int)((global::helpdesk_helpdesk)Master).hdSettings["defaultpriority"] == priority.PriorityID) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39793,19,true});

#line 100 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("selected=\"selected\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39812,7,false});

#line 100 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                                }

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39819,34,true});

#line 100 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// data-content here wraps the name in a div coloured with the priority's Color; single quotes
// around the style value keep it inside the double-quoted attribute.
__w.Write(" data-content=\"<div style='color: ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39853,43,false});

#line 100 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Encoded twice because the value goes into markup that sits inside an attribute. For example, "&"
// becomes "&amp;amp;". The attribute parse turns that back into "&amp;", and the widget then
// renders "&".
__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.HtmlEncode(priority.Color)));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39896,3,true});

#line 100 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(";'>");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39899,82,false});

#line 100 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Double-encoded like the color, because the name is part of the markup held in data-content. The
// visible option text written after the closing quote is ordinary element content and is encoded
// only once.
__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.HtmlEncode(priority.GetNameTranslation(GARTATRO.User.Current().Lang))));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39981,9,true});

#line 100 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("</div>\" >");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",39990,57,false});

#line 100 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(priority.GetNameTranslation(GARTATRO.User.Current().Lang)));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",40047,51,true});

#line 100 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("</option>\r\n                                        ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",40098,293,false});

#line 100 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                            }
                                        }
                                        catch(Exception em)
                                        {
                                            // The unqualified ErrorLogging is resolved through the
                                            // file's using directives; the label Error 8 separates
                                            // failures in the priority list from those in the
                                            // ticket type list above.
                                            ErrorLogging.LogToFile(em, "Error 8");
                                            throw;
                                        }

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",40391,389,true});

#line 105 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Static block 22359 with length 389 follows the priority select and comes before the custom-field
// output below; 22359 + 389 = 22748, which is where the next block starts.
WriteUTF8ResourceString(__w, 22359, 389, true);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",40780,426,false});

#line 110 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"

        
        try {
            // Runs HelpdeskActions.aspx inside this request with action getcustfields, the default
            // type ID and ticket ID 0; Server.Execute(string) sends the executed page's output to
            // the current response's output. Example: with the application at the site root and
            // default type 4, the path is
            // '/helpdesk/HelpdeskActions.aspx?action=getcustfields&typeid=4&ticketid=0'. The
            // setting is concatenated through its string form, so no int cast is involved here.
            Server.Execute(ResolveUrl("~/") + "helpdesk/HelpdeskActions.aspx?action=getcustfields&typeid=" + ((global::helpdesk_helpdesk)Master).hdSettings["defaulttickettype"] + "&ticketid=" + 0);
        } catch (Exception ex) {
            // Error 9 marks a failure in the nested custom-field request; throw; passes the
            // exception on unchanged.
            GARTATRO.ErrorLogging.LogToFile(ex, "Error 9");
            throw;
        }

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",41206,219,true});

#line 117 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Closes the left-hand table and opens the extraticketoptions cell, whose rows are all written
// inside the next try.
__w.Write("\r\n                        </table>\r\n                    </td>\r\n                    <td valign=\"top\" id=\"extraticketoptions\">\r\n                        <table cellpadding=\"4\" cellspacing=\"1\">\r\n                            ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",41425,579,false});

#line 123 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"

                            // One try covers the whole options column, from the assignment row
                            // through the CC row, and logs failures as Error 10. extraoptionscheck
                            // is declared inside it, so that variable exists only up to the
                            // matching catch.
                            try {
                            // Extraticketoptions on the default type sets whether the optional
                            // rows show: 1 shows them to everyone, 2 to agents only, and any other
                            // value to nobody. Example: 2 for a non-agent gives false, so each row
                            // below still renders but carries display: none;. The default ID is
                            // looked up twice in this expression and must be a key of tickettypes.
                            bool extraoptionscheck = ((global::helpdesk_helpdesk)Master).tickettypes[(int)((global::helpdesk_helpdesk)Master).hdSettings["defaulttickettype"]].Extraticketoptions == 1 || (((global::helpdesk_helpdesk)Master).tickettypes[(int)((global::helpdesk_helpdesk)Master).hdSettings["defaulttickettype"]].Extraticketoptions == 2 && GARTATRO.User.Current().IsAgent());

                            // Assignment controls exist only for agents who may assign to other
                            // agents, to themselves, or both; any other user gets no assignment
                            // row at all rather than a hidden one.
                            if (GARTATRO.User.Current().IsAgent()) {
                                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AssignOtherAgents) || GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AssignToSelf)) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",42004,53,true});

#line 128 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\r\n                                        <tr style=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",42057,28,false});

#line 128 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// display: none; lands inside the style attribute that the preceding literal opened, so the row
// stays in the page and is only hidden; the same pattern repeats for each optional row below.
if (!extraoptionscheck) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",42085,14,true});

#line 128 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("display: none;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",42099,6,false});

#line 128 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
}

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",42105,90,true});

#line 128 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\">\r\n                                            <td valign=\"top\"><label for=\"agentassign\">");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",42195,30,false});

#line 128 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Assign to agent")));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",42225,351,true});

#line 128 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Static block 22748 + 351 = 23099 sits between the assignment label and the Select agent text; it
// ends inside an image src, which the prefix and images/agent.png written next complete.
WriteUTF8ResourceString(__w, 22748, 351, true);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",42576,25,false});

#line 128 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",42601,43,true});

#line 128 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("images/agent.png\" align=\"absbottom\"/>&nbsp;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",42644,27,false});

#line 128 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Select agent")));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",42671,64,true});

#line 128 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("</a>&nbsp;\r\n                                                    ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",42735,117,false});

#line 130 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// The Set self button depends on AssignToSelf alone, so an agent holding only AssignOtherAgents
// gets the Select agent link but not this button.
if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AssignToSelf)) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",42852,131,true});

#line 130 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\r\n                                                        <a id=\"assigntoself\" class=\"btn\"><img width=\"16\" height=\"16\" alt=\"\" src=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",42983,25,false});

#line 131 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",43008,49,true});

#line 131 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("images/user--arrow.png\" align=\"absbottom\"/>&nbsp;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",43057,23,false});

#line 131 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Set self")));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",43080,58,true});

#line 131 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("</a>\r\n                                                    ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",43138,7,false});

#line 132 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
}

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",43145,192,true});

#line 132 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// The </div> written here closes a div that was opened in the static block written earlier in this
// row, so the two must be changed together.
__w.Write("\r\n                                                </div>\r\n                                            </td>\r\n                                        </tr>\r\n                                    ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",43337,209,false});

#line 134 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                }

                                // The subscriber row needs AlterSubscribers as well as agent
                                // status; an agent without that permission gets no subscriber row.
                                if (GARTATRO.User.Current().IsAgent() && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSubscribers)) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",43546,53,true});

#line 136 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\r\n                                        <tr style=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",43599,28,false});

#line 136 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
if (!extraoptionscheck) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",43627,14,true});

#line 136 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("display: none;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",43641,6,false});

#line 136 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
}

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",43647,92,true});

#line 136 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\">\r\n                                            <td valign=\"top\"><label for=\"addsubscriber\">");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",43739,31,false});

#line 136 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("Add subscribers"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",43770,257,true});

#line 136 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Static blocks 23099 (length 257) and 23356 (length 307) surround the subscriber button's icon
// and label; 23099 + 257 = 23356, and 23356 + 307 = 23663 is where the next block starts.
WriteUTF8ResourceString(__w, 23099, 257, true);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",44027,25,false});

#line 136 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",44052,30,true});

#line 136 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("images/layer--plus.png\">&nbsp;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",44082,26,false});

#line 136 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("Subscriber"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",44108,307,true});

#line 136 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
WriteUTF8ResourceString(__w, 23356, 307, true);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",44415,73,false});

#line 136 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                }
                            }

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",44488,71,true});

#line 136 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// The agent-only section ends here; the asset row below is written for every user and hidden only
// through extraoptionscheck.
__w.Write("\r\n                            \r\n                            <tr style=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",44559,28,false});

#line 139 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
if (!extraoptionscheck) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",44587,14,true});

#line 139 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("display: none;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",44601,6,false});

#line 139 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
}

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",44607,60,true});

#line 139 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\">\r\n                                <td valign=\"top\"><label>");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",44667,33,false});

#line 139 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("Assets concerning"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",44700,211,true});

#line 139 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(":</label></td>\r\n                                <td>\r\n                                    <a href=\"#\" id=\"selectconcerning\" class=\"btn\"><img width=\"16\" height=\"16\" style=\"padding-top:0px\" align=\"absmiddle\" src=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",44911,25,false});

#line 141 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",44936,30,true});

#line 141 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("images/block--plus.png\">&nbsp;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",44966,21,false});

#line 141 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("Asset"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",44987,197,true});

#line 141 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// selectedclientassets receives at most one preselected item from the code below.
__w.Write("</a>\r\n                                    <ul style=\"width: 100%; margin: 0px; list-style: none; padding: 0px; margin-top: 2px;\" id=\"selectedclientassets\">\r\n                                        ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",45184,73,false});

#line 144 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Only the first row of asset is read, even if the table holds more, and an empty table leaves the
// list without items. asset must be non-null by the time this renders, or reading Rows throws.
if (asset.Rows.Count > 0) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",45257,64,true});

#line 145 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\r\n                                            <li data-assetid=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",45321,31,false});

#line 145 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(asset.Rows[0]["AssetID"]);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",45352,71,true});

#line 145 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\"><a class=\"delclientasset\" href=\"#\">x</a>&nbsp;<span><img alt=\"\" src=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",45423,25,false});

#line 145 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                                                                                                                          __w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",45448,7,true});

#line 145 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("images/");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",45455,73,false});

#line 145 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// AssetTypeIcon10 is URL-encoded because it becomes a path segment after images/; ToString is
// called on the cell first, so a DBNull icon gives an empty segment.
__w.Write(HttpUtility.UrlEncode(asset.Rows[0]["AssetTypeIcon10"].ToString()));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",45528,27,true});

#line 145 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\" width=\"10\" height=\"10\" />");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",45555,96,false});

#line 145 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                                                                                                                                                                                                                            // Prefixes the domain and a backslash only when
                                                                                                                                                                                                                                            // Domain is non-empty. Example: Domain 'CORP' and
                                                                                                                                                                                                                                            // AssetName 'PC01' render as CORP\PC01, while an
                                                                                                                                                                                                                                            // empty Domain renders PC01 alone. A DBNull Domain
                                                                                                                                                                                                                                            // gives an empty string from ToString and counts as
                                                                                                                                                                                                                                            // empty.
                                                                                                                                                                                                                                            __w.Write(System.Web.HttpUtility.HtmlEncode(asset.Rows[0]["Domain"].ToString() == "" ? "" : asset.Rows[0]["Domain"].ToString() + "\\"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",45651,33,false});

#line 145 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                                                                                                  // HtmlEncode(object) encodes the string form of the
                                                                                                                  // cell, so a DBNull AssetName renders as nothing
                                                                                                                  // after the domain part.
                                                                                                                  __w.Write(System.Web.HttpUtility.HtmlEncode(asset.Rows[0]["AssetName"]));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",45684,54,true});

#line 145 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("</span></li>\r\n                                        ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",45738,7,false});

#line 146 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                        }

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",45745,149,true});

#line 146 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Closes the list and the asset row whether or not an item was written above.
__w.Write("\r\n                                    </ul>\r\n                                </td>\r\n                            </tr>\r\n\r\n                            ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",45894,145,false});

#line 150 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// The user-concerning row is for agents, or for anyone when the first row of the application-level
// hdsetup table has allowselectotheruser true. The table must exist and hold at least one row, and
// the column must hold a bool; a missing table, an empty table or a DBNull value throws here.
if (GARTATRO.User.Current().IsAgent() || (bool)((DataTable)Application["hdsetup"]).Rows[0]["allowselectotheruser"]) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",46039,45,true});

#line 151 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\r\n                                <tr style=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",46084,28,false});

#line 151 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
if (!extraoptionscheck) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",46112,14,true});

#line 151 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("display: none;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",46126,6,false});

#line 151 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
}

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",46132,64,true});

#line 151 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\">\r\n                                    <td valign=\"top\"><label>");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",46196,31,false});

#line 151 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("User concerning"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",46227,166,true});

#line 151 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(":</label></td>\r\n                                    <td>\r\n                                        <table><tbody><tr><td>\r\n                                            ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",46393,467,false});

#line 153 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// userLinkWritten records whether the bold profile link went out, so the plain span fallback below
// is written only when no link was produced; as a local it starts false on every render.
bool userLinkWritten = false;
// With a row in foruser, that stored user is shown; otherwise the else branch shows the current
// user. foruser must be non-null, and only its first row is read.
if (foruser.Rows.Count > 0) {
                                                // A profile link needs AlterClient plus a non-empty
                                                // domain and a non-empty user name; a stored user
                                                // with an empty domain falls through to the span.
                                                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterClient) && foruser.Rows[0]["userdomain"].ToString() != "" && foruser.Rows[0]["username"].ToString() != "") {
                                                    // Only the exact pair of username 'Unauthenticated'
                                                    // with domain '..' is excluded, because the link is
                                                    // written when either part differs. Example:
                                                    // 'Unauthenticated' in domain 'CORP' still gets a
                                                    // link, while 'Unauthenticated' with '..' falls to
                                                    // the span.
                                                    if ((foruser.Rows[0]["username"].ToString() != "Unauthenticated") || (foruser.Rows[0]["userdomain"].ToString() != "..")) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",46860,78,true});

#line 156 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// In rel the domain and name are HtmlEncoded and joined by '||'; in href the same values are
// UrlEncoded as query parameters. Example: domain 'CORP' and user 'user 1' give rel 'u||CORP||user
// 1' and href '/user.aspx?username=user+1&userdomain=CORP'.
__w.Write("\r\n                                                   <a class=\"popup\" rel=\"u||");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",46938,36,false});

#line 156 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(foruser.Rows[0]["userdomain"]));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",46974,2,true});

#line 156 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("||");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",46976,34,false});

#line 156 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(foruser.Rows[0]["username"]));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",47010,28,true});

#line 156 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\" href=\"/user.aspx?username=");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",47038,68,false});

#line 156 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(foruser.Rows[0]["username"].ToString()));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",47106,12,true});

#line 156 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("&userdomain=");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",47118,70,false});

#line 156 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(foruser.Rows[0]["userdomain"].ToString()));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",47188,29,true});

#line 156 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\" style=\"font-weight: bold;\">");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",47217,30,false});

#line 156 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// The link text is the row's name column, not the user name used in rel and href.
__w.Write(System.Web.HttpUtility.HtmlEncode(foruser.Rows[0]["name"]));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",47247,55,true});

#line 156 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("</a> \r\n                                                ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",47302,115,false});

#line 157 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                                        // Set only after the closing tag of the link has
                                                        // been written, so the check below sees true only
                                                        // for a finished link.
                                                        userLinkWritten = true;
                                                    }
                                                }

                                                // Fallback for a stored user without a link: a span
                                                // whose rel is 'hdu||' plus the row's userid.
                                                // Example: userid 42 gives rel 'hdu||42', with the
                                                // row's name as the text.
                                                if (!userLinkWritten) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",47417,99,true});

#line 161 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\r\n                                                        <span class=\"popup clientname\" rel=\"hdu||");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",47516,32,false});

#line 161 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(foruser.Rows[0]["userid"]));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",47548,11,true});

#line 161 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\" href=\"#\">");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",47559,30,false});

#line 161 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(foruser.Rows[0]["name"]));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",47589,59,true});

#line 161 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("</span>  \r\n                                                ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",47648,378,false});

#line 162 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                                }

                                            } else {
                                                // no user exists in db.

                                                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterClient)) {
                                                    // With no foruser row the current user is shown
                                                    // instead, using the same AlterClient permission and
                                                    // the same 'Unauthenticated' with '..' exclusion,
                                                    // applied to UserName and UserDomain.
                                                    if ((GARTATRO.User.Current().UserName != "Unauthenticated") || (GARTATRO.User.Current().UserDomain != "..")) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",48026,78,true});

#line 166 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\r\n                                                   <a class=\"popup\" rel=\"u||");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",48104,35,false});

#line 166 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().UserDomain));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",48139,2,true});

#line 166 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("||");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",48141,33,false});

#line 166 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().UserName));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",48174,28,true});

#line 166 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\" href=\"/user.aspx?username=");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",48202,56,false});

#line 166 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(GARTATRO.User.Current().UserName));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",48258,12,true});

#line 166 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("&userdomain=");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",48270,58,false});

#line 166 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(GARTATRO.User.Current().UserDomain));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",48328,29,true});

#line 166 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\" style=\"font-weight: bold;\">");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",48357,36,false});

#line 166 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Displayname, not UserName, is the visible text, in line with the name column shown for stored
// users.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().Displayname));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",48393,55,true});

#line 166 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("</a> \r\n                                                ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",48448,399,false});

#line 167 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                                        userLinkWritten = true;
                                                    }
                                                }
                                                
                                                // Reached when the current user lacks AlterClient or
                                                // is the excluded pair. The span's userid is not
                                                // read from the current user object but fetched from
                                                // htblusers by user name and domain.
                                                if (!userLinkWritten) {
                                                // User name and domain are bound as the parameters
                                                // @p1 and @p2 instead of being concatenated into the
                                                // statement text.
                                                string sql = "SELECT userid FROM htblusers WHERE username = @p1 AND userdomain = @p2";
                                                IDbDataParameter[] para = {
                                                        GARTATRO.DB.NewDBParameter("@p1", GARTATRO.User.Current().UserName), 
                                                        GARTATRO.DB.NewDBParameter("@p2", GARTATRO.User.Current().UserDomain)
                                                };
                                                // Convert.ToString turns a null or DBNull result
                                                // into an empty string, so with no matching row the
                                                // span gets rel 'hdu||' and nothing throws at this
                                                // step.
                                                string userid = Convert.ToString(GARTATRO.DB.ExecuteScalar(sql, para));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",48847,95,true});

#line 174 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\r\n                                                    <span class=\"popup clientname\" rel=\"hdu||");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",48942,13,false});

#line 174 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(userid);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",48955,11,true});

#line 174 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\" href=\"#\">");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",48966,36,false});

#line 174 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().Displayname));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49002,59,true});

#line 174 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                                              __w.Write("</span>  \r\n                                                " );

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49061,60,false});

#line 175 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                                }
                                            }

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49121,119,true});

#line 179 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Closes the inner table; the Change user link that follows points at helpdeskactions.aspx with
// action selectclient under PathPrefix.
__w.Write("\r\n                                        </td></tr></tbody></table>\r\n                                        <a href=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49240,25,false});

#line 180 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49265,156,true});

#line 180 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("helpdesk\\helpdeskactions.aspx?action=selectclient\" id=\"selectclient\" class=\"btn\"><img width=\"16\" height=\"16\" style=\"padding-top:0px\" align=\"absmiddle\" src=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49421,25,false});

#line 180 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                                                                                                                                                                                   __w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49446,23,true});

#line 180 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("images/user.png\">&nbsp;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49469,26,false});

#line 180 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("Change user"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49495,163,true});

#line 180 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// selectclient2, with an empty href, is a second button that carries the same Set self text as the
// button in the assignment row; the two are told apart only by their id.
__w.Write("</a>\r\n                                        <a href=\"\" id=\"selectclient2\" class=\"btn\"><img width=\"16\" height=\"16\" style=\"padding-top:0px\" align=\"absmiddle\" src=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49658,25,false});

#line 181 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49683,30,true});

#line 181 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("images/user--arrow.png\">&nbsp;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49713,23,false});

#line 181 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("Set self"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49736,116,true});

#line 181 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                                                                                                                              __w.Write("</a>\r\n                                    </td>\r\n                                </tr>\r\n                            ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49852,7,false});

#line 183 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                            }

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49859,56,true});

#line 183 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// sourceRow follows the same extraoptionscheck rule as the rows above and is written for every
// user.
__w.Write("\r\n                            <tr id=\"sourceRow\" style=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49915,28,false});

#line 183 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
if (!extraoptionscheck) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49943,14,true});

#line 183 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("display: none;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49957,6,false});

#line 183 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
}

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",49963,60,true});

#line 183 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\">\r\n                                <td valign=\"top\"><label>");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",50023,22,false});

#line 183 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("Source"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",50045,215,true});

#line 183 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(":</label></td>\r\n                                <td>\r\n                                    <select id=\"sourceselect\" name=\"sourceselect\" style=\"width: 282px\" class=\"selectp\">\r\n                                        ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",50260,205,false});

#line 186 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Sources come from the master's hdsource collection, in its order; this loop has no try of its
// own but sits inside the Error 10 block.
foreach (GARTATRO.Models.HDSource hdsource in ((global::helpdesk_helpdesk)Master).hdsource.Values) {
                                            // Sources with ID 2 or 3 are never offered; every
                                            // other source is listed, and none is marked selected,
                                            // so the browser preselects the first one listed.
                                            if (hdsource.SourceID != 2 && hdsource.SourceID != 3) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",50465,61,true});

#line 188 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\r\n                                            <option value=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",50526,22,false});

#line 188 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(hdsource.SourceID);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",50548,26,true});

#line 188 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\" data-content=\"<img src='");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",50574,25,false});

#line 188 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",50599,15,true});

#line 188 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("helpdesk/icons/");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",50614,41,false});

#line 188 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// The source Icon is URL-encoded as a path segment under PathPrefix and helpdesk/icons/.
__w.Write(HttpUtility.UrlEncode(hdsource.Icon));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",50655,50,true});

#line 188 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("' align='absbottom' width='16' height='16'/>&nbsp;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",50705,57,false});

#line 188 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Double-encoded like the priority names, because the name sits in data-content markup; the
// visible text written after it is encoded once. GetNameTranslation takes no language here, unlike
// the type and priority calls, which pass the current user's Lang.
__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.HtmlEncode(hdsource.GetNameTranslation())));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",50762,2,true});

#line 188 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\">");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",50764,33,false});

#line 188 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(hdsource.GetNameTranslation()));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",50797,51,true});

#line 188 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("</option>\r\n                                        ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",50848,7,false});

#line 189 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                        }
                                    }

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",50855,151,true});

#line 189 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\r\n                                    </select>\r\n                                </td>\r\n                            </tr>\r\n                            ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",51006,103,false});

#line 193 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// The agent-initiated and set-personal rows are written only for agents; other users do not get
// them, not even hidden.
if (GARTATRO.User.Current().IsAgent()) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",51109,65,true});

#line 194 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\r\n                                <tr id=\"agentinitiated\" style=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",51174,28,false});

#line 194 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
if (!extraoptionscheck) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",51202,14,true});

#line 194 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("display: none;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",51216,6,false});

#line 194 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
}

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",51222,80,true});

#line 194 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\">\r\n                                    <td valign=\"top\"><label for=\"agentinit\">");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",51302,31,false});

#line 194 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("Agent initiated"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",51333,321,true});

#line 194 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Static block 23663 + 321 = 23984 follows the Agent initiated label and ends inside a quoted
// attribute, which the hint text written next fills.
WriteUTF8ResourceString(__w, 23663, 321, true);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",51654,93,false});

#line 194 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// The hint is HtmlEncoded because it lands inside a quoted attribute opened by the static block
// before it; the '.\" src=\"' literal after it ends that attribute and starts the image source.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("If selected, the user concerning will be mailed the initial ticket description")));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",51747,8,true});

#line 194 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(".\" src=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",51755,25,false});

#line 194 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",51780,334,true});

#line 194 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Static block 23984 + 334 = 24318 continues the agent-initiated row after its icon path; the
// block starting at 24318 follows the Set personal label.
WriteUTF8ResourceString(__w, 23984, 334, true);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",52114,134,false});

#line 194 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                // Set personal additionally needs SetPersonal, on top of the agent
                                // check that surrounds it.
                                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.SetPersonal)) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",52248,49,true});

#line 195 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\r\n                                    <tr style=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",52297,28,false});

#line 195 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
if (!extraoptionscheck) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",52325,14,true});

#line 195 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("display: none;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",52339,6,false});

#line 195 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
}

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",52345,86,true});

#line 195 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\">\r\n                                        <td valign=\"top\"><label for=\"setpersonal\">");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",52431,28,false});

#line 195 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("Set personal"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",52459,341,true});

#line 195 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
WriteUTF8ResourceString(__w, 24318, 341, true);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",52800,78,false});

#line 195 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("If selected, users will be able to see agent's names in E-mails")));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",52878,8,true});

#line 195 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(".\" src=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",52886,25,false});

#line 195 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",52911,354,true});

#line 195 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
WriteUTF8ResourceString(__w, 24659, 354, true);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",53265,40,false});

#line 195 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                                }
                            }

                            

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",53305,61,true});

#line 201 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\r\n                            <tr id=\"addccclientrow\" style=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",53366,141,false});

#line 201 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                                                // Precedence groups this as (no Addccusers on the
                                                                // default type AND not an agent) OR extra options
                                                                // hidden. Example: an agent with extraoptionscheck
                                                                // true gives (x AND false) OR false = false, so the
                                                                // row shows; a non-agent with Addccusers false gives
                                                                // true, so it is hidden; anyone with
                                                                // extraoptionscheck false gets it hidden.
                                                                if (!( ((global::helpdesk_helpdesk)Master).tickettypes[(int)((global::helpdesk_helpdesk)Master).hdSettings["defaulttickettype"]].Addccusers) && !(GARTATRO.User.Current().IsAgent()) || !(extraoptionscheck)) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",53507,14,true});

#line 201 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("display: none;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",53521,6,false});

#line 201 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
}

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",53527,78,true});

#line 201 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\">\r\n                                <td valign=\"top\"><label for=\"addccclient\">");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",53605,27,false});

#line 201 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("Add CC user"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",53632,209,true});

#line 201 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(":</label></td>\r\n                                <td>\r\n                                    <a href=\"#\" id=\"selectccclient\" class=\"btn\"><img width=\"16\" height=\"16\" style=\"padding-top:0px\" align=\"absmiddle\" src=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",53841,25,false});

#line 203 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",53866,30,true});

#line 203 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("images/users--plus.png\">&nbsp;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",53896,23,false});

#line 203 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("CC User"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",53919,261,true});

#line 203 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
WriteUTF8ResourceString(__w, 25013, 261, true);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",54180,197,false});

#line 203 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                        } catch (Exception e) {
                            // Error 10 covers everything from the assignment row through the CC
                            // row, including the source list and the user-id lookup.
                            GARTATRO.ErrorLogging.LogToFile(e, "Error 10");
                            throw;
                        }

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",54377,150,true});

#line 208 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Closes both tables and the enclosing div after the options try, so they are written only if that
// section did not throw.
__w.Write("\r\n                        </table>\r\n                    </td>\r\n                </tr>\r\n            </tbody>\r\n        </table>\r\n        </div>\r\n        ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",54527,10,false});

#line 219 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// This try spans the top send button, the description area, the attachment controls, the hidden
// inputs and the progress markup, all logged as Error 11.
try {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",54537,42,true});

#line 219 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\r\n        <div id=\"savebtnreplace\" style=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",54579,98,false});

#line 219 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Initialdescription on the default type drives three places: 3 shows this top send button and
// hides the description line and table; 1 adds the required class to the textarea; other values
// show the description without it. Example: 2 hides this button, shows the description and leaves
// the textarea optional.
if (((global::helpdesk_helpdesk)Master).tickettypes[(int)((global::helpdesk_helpdesk)Master).hdSettings["defaulttickettype"]].Initialdescription != 3) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",54677,14,true});

#line 219 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("display: none;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",54691,6,false});

#line 219 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
}

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",54697,207,true});

#line 219 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// The style attribute began before the condition above, so display: none; and the float and margin
// rules written here share the same attribute.
__w.Write(" float: left; margin-left: 870px;\">\r\n            <a href=\"#\" id=\"savenewticket\" style=\"\" class=\"knop ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only\"><span><img align=\"absbottom\" src=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",54904,25,false});

#line 220 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",54929,68,true});

#line 220 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("images/mail.png\" style=\"margin-right: 2px;\" width=\"16\" height=\"16\"/>");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",54997,20,false});

#line 220 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("Send"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",55017,222,true});

#line 220 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("</span></a>\r\n            <br class=\"clear\"/>\r\n        </div>\r\n        <br/>\r\n        <div id=\"descriptionline\" style=\" box-shadow: 1px 1px 1px rgb(233, 233, 233);margin: 15px 44px 0px 24px;border-bottom: #E1E1E1 1px solid;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",55239,98,false});

#line 223 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// The opposite test to the button above, so exactly one of the top send button and the description
// line is visible for any type.
if (((global::helpdesk_helpdesk)Master).tickettypes[(int)((global::helpdesk_helpdesk)Master).hdSettings["defaulttickettype"]].Initialdescription == 3) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",55337,14,true});

#line 223 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("display: none;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",55351,6,false});

#line 223 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
}

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",55357,203,true});

#line 223 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\"></div>\r\n        <br class=\"clear\"/>\r\n        \r\n        <table id=\"descriptiontable\" cellpadding=\"0\" cellspacing=\"0\" class=\"newtickettable\" style=\"border-spacing: 0px; float: left; margin-bottom: 15px; ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",55560,98,false});

#line 226 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// descriptiontable uses the same == 3 test, so it hides together with the description line.
if (((global::helpdesk_helpdesk)Master).tickettypes[(int)((global::helpdesk_helpdesk)Master).hdSettings["defaulttickettype"]].Initialdescription == 3) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",55658,14,true});

#line 226 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("display: none;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",55672,6,false});

#line 226 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
}

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",55678,156,true});

#line 226 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\">\r\n            <tbody>\r\n                <tr>\r\n                    <td><textarea id=\"tdescription\" name=\"tdescription\" style=\"width: 919px; height: 455px;\" ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",55834,98,false});

#line 229 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// The textarea tag is still open here; for value 1 the class required is added before the static
// block that follows.
if (((global::helpdesk_helpdesk)Master).tickettypes[(int)((global::helpdesk_helpdesk)Master).hdSettings["defaulttickettype"]].Initialdescription == 1) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",55932,16,true});

#line 229 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("class=\"required\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",55948,6,false});

#line 229 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
}

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",55954,550,true});

#line 229 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
WriteUTF8ResourceString(__w, 25274, 550, true);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",56504,110,false});

#line 229 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                            // bool.Parse on the setting's string form accepts only True or False,
                            // ignoring case and surrounding spaces; a null setting throws on
                            // ToString, and any other text throws FormatException.
                            if (bool.Parse(((global::helpdesk_helpdesk)Master).hdSettings["allowattachments"].ToString())) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",56614,170,true});

#line 230 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\r\n                                        <div style=\"display: inline-block;height:0px;\">\r\n                                            <a id=\"ButtonBrowseOverlap\" title=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",56784,96,false});

#line 232 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// The tooltip text for the attachment button goes into a title attribute; the literal after it
// adds the closing period and the closing quote.
__w.Write(GARTATRO.Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",56880,69,true});

#line 232 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(".\" class=\"btn\" style=\"z-index: 2;margin-left:20px;\"><img alt=\"\" src=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",56949,25,false});

#line 232 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",56974,75,true});

#line 232 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",57049,30,false});

#line 232 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("Add attachment"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",57079,327,true});

#line 232 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Static blocks 25824, 26151 and 26478 (lengths 327, 327 and 286) run back to back: 25824 + 327 =
// 26151 and 26151 + 327 = 26478. The first is written only when attachments are allowed; the other
// two are written in every case.
WriteUTF8ResourceString(__w, 25824, 327, true);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",57406,7,false});

#line 232 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                                        }

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",57413,327,true});

#line 232 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
WriteUTF8ResourceString(__w, 26151, 327, true);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",57740,25,false});

#line 232 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",57765,68,true});

#line 232 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("images/mail.png\" style=\"margin-right: 2px;\" width=\"16\" height=\"16\"/>");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",57833,20,false});

#line 232 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("Send"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",57853,286,true});

#line 232 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
WriteUTF8ResourceString(__w, 26478, 286, true);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",58139,31,false});

#line 237 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                            // When an asset is preselected, value="AssetID" is written into the
                            // tag that the static block before it left open; the ' />' literal
                            // after it closes that tag either way.
                            if (asset.Rows.Count > 0) {

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",58170,7,true});

#line 237 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("value=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",58177,31,false});

#line 237 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(asset.Rows[0]["AssetID"]));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",58208,1,true});

#line 237 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",58209,6,false});

#line 237 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
                            }

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",58215,87,true});

#line 237 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(" />\r\n        <input type=\"hidden\" id=\"clientconcerning\" name=\"clientconcerning\" value=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",58302,83,false});

#line 238 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// clientconcerning posts the ticket's user: the foruser row's userid when one exists, otherwise
// the current user's UserID. It is written even when the user-concerning row was left out for this
// user.
__w.Write(foruser.Rows.Count > 0 ? foruser.Rows[0]["userid"] : GARTATRO.User.Current().UserID);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",58385,79,true});

#line 238 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\"/>\r\n        <input type=\"hidden\" id=\"usercomputer\" name=\"usercomputer\" value=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",58464,26,false});

#line 239 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// usercomputer is taken from the master page and HtmlEncoded because it is attribute text.
__w.Write(System.Web.HttpUtility.HtmlEncode(((global::helpdesk_helpdesk)Master).usercomputer));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",58490,67,true});

#line 239 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write("\"/>\r\n        <input type=\"hidden\" id=\"userip\" name=\"userip\" value=\"");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",58557,27,false});

#line 240 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().IP));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",58584,588,true});

#line 240 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
WriteUTF8ResourceString(__w, 26764, 588, true);

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",59172,27,false});

#line 244 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(GARTATRO.Tr.Do("Please wait"));

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",59199,204,true});

#line 244 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
__w.Write(" ...</div>\r\n            <div class=\"barbg\"></div>         \r\n            <div class=\"bar\"></div>\r\n            <div class=\"percent\">0%</div >\r\n        </div>\r\n    \r\n        <div id=\"status\"></div>\r\n        ");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",59403,117,false});

#line 256 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
} catch (Exception el) {
                // Error 11 labels failures from the send button down to the progress markup; the
                // closing form tag below is written only if nothing threw.
                GARTATRO.ErrorLogging.LogToFile(el, "Error 11");
                throw;
            }

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

__PageInspector_BeginRenderTracing(new object[]{__w,"/helpdesk/NewTicket.aspx",59520,15,true});

#line 260 "C:\ProgramData\Ralvorix\helpdesk\NewTicket.aspx"
// Closes the form opened at the top; because each catch rethrows, any failure above means this tag
// is never written.
__w.Write("\r\n    </form>\r\n");

#line default
#line hidden

__PageInspector_EndRenderTracing(new object[]{__w});

        }
    }
}
