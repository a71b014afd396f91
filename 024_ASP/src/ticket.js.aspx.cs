#pragma warning disable 1591

namespace ASP
{
    
    
    public partial class js_ticket_js_aspx : global::GARTATRO.NoViewStatePage, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Builds the whole script in one pass over __w. Each piece is one of three kinds: a
        /// resource chunk copied by WriteUTF8ResourceString, a short literal passed straight to
        /// __w.Write, or the string produced by a server expression. The order of the calls is the
        /// order of the JavaScript text, so moving, removing or duplicating any call shifts where
        /// its text lands and can leave a JavaScript string, call or block unbalanced in the
        /// emitted script.
        /// </summary>
        private void __Render__control1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            // Opens the tracing span for the code block that sets Response.Expires. The arguments
            // are the writer, the template path, the start offset 166, the length 266, and false,
            // which marks code rather than literal text. The span stays open until the first End
            // call on whichever branch of the "access" test runs, so both branches begin with an
            // End.
            __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 166, 266, false});
#line 8 "ticket.js.aspx"
// HttpResponse.Expires is given in minutes, so 10080 is 10080 / 60 = 168 hours, or 168 / 24 = 7
// days. A client or proxy may keep reusing this script for that long, so a changed Tr.Do result or
// user format may only reach that client once its copy has expired.
Response.Expires = 10080;

#line default
#line hidden

            
            
                // The HttpRequest indexer searches the query string, form, cookies and server
                // variables in turn, and yields null when the key is absent. Null, an empty
                // string, or anything other than exactly "1" skips the whole long script and lands
                // in the else branch near the end, which writes a single 262-byte chunk before the
                // shared tail.
                if(Request["access"] == "1") {
                
                // Closes the span opened for the Response.Expires block. The else branch starts
                // with its own End for the same reason, so exactly one of the two closes that span
                // whichever path runs.
                __PageInspector_EndRenderTracing(new object[] { __w});
                // Spans follow one another without gaps in the template: this one starts at 432
                // and covers 702 characters, so the next one starts at 432 + 702 = 1134, which is
                // the offset the following Begin uses. The true flag marks literal text, as on
                // every span that wraps a resource chunk or a literal string.
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 432, 702, true});
            
            #line default
            #line hidden
// Copies 702 bytes from offset 278818 of the page's UTF-8 resource block; the last argument marks
// the chunk as ASCII-only. The size equals the span length above, and the next chunk begins at
// 278818 + 702 = 279520, so chunks written one after another read the resource block in order.
WriteUTF8ResourceString(__w,278818,702,true);

            #line 119 "ticket.js.aspx"
                
                
                // Closes the literal span before the expression that follows; each Begin is closed
                // by the next End, so a segment's output is always enclosed by exactly one pair.
                __PageInspector_EndRenderTracing(new object[] { __w});
                // A span of length 25 flagged false wraps an expression rather than literal text;
                // here it covers the PathPrefix write below.
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 1134, 25, false});
            
            #line 119 "ticket.js.aspx"
// Nothing is written between this value and the next chunk, so the string PathPrefix returns must
// itself end in whatever separator the relative path that follows needs. The same holds for every
// later PathPrefix write that is directly followed by literals such as "helpdesk/..." or
// "images/...".
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                // The largest chunk in the opening part: 5799 characters starting at template
                // offset 1159, taken from resource offset 279520, so the next chunk resumes at
                // 279520 + 5799 = 285319.
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 1159, 5799, true});
            
            #line default
            #line hidden
// When a PathPrefix write sits between two chunks, the resource offset still continues where the
// previous chunk stopped, because expression output is never stored in the resource block.
WriteUTF8ResourceString(__w,279520,5799,true);

            #line 119 "ticket.js.aspx"
                
                
                // Expression spans such as this one (start 6958, length 47) are flagged false, so
                // a tool reading the tracing calls can tell computed text from template text.
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 6958, 47, false});
            
            #line 119 "ticket.js.aspx"
// The English phrase is only the argument handed to Tr.Do; the script receives whatever string
// that call returns, at the position the preceding chunk leaves open.
__w.Write(GARTATRO.Tr.Do("Unexpected error occurred", true));

            #line default
            #line hidden
// The next span starts at 6958 + 47 = 7005, which keeps the run of template offsets unbroken
// across the expression.
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 7005, 1189, true});
            
            #line default
            #line hidden
// Reads 1189 bytes from 285319, ending at 286508, which is exactly where the chunk after the next
// expression starts.
WriteUTF8ResourceString(__w,285319,1189,true);

            #line 119 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 8194, 63, false});
            
            #line 119 "ticket.js.aspx"
// The phrase has no closing question mark; any punctuation around the returned text has to come
// from the neighbouring chunk, as it does with the literal "?" written after several other prompts
// further down.
__w.Write(GARTATRO.Tr.Do("Are you sure you want to remove this event", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 8257, 738, true});
            
            #line default
            #line hidden
// Chunk of 738 bytes from resource offset 286508; the next one starts at 286508 + 738 = 287246.
WriteUTF8ResourceString(__w,286508,738,true);

            #line 119 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 8995, 80, false});
            
            #line 119 "ticket.js.aspx"
// A separate Tr.Do call per prompt means each confirmation text is looked up on its own, so
// editing one phrase here does not touch the event prompt above.
__w.Write(GARTATRO.Tr.Do("Are you sure you want to remove this asset from this ticket", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 9075, 1421, true});
            
            #line default
            #line hidden
// 1421 bytes from offset 287246, ending at 288667 where the next chunk resumes.
WriteUTF8ResourceString(__w,287246,1421,true);

            #line 119 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 10496, 25, false});
            
            #line 119 "ticket.js.aspx"
// A second PathPrefix write in the same stretch of script; each occurrence is evaluated again on
// its own, so the script contains the value once for each place a relative path needs it.
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 10521, 434, true});
            
            #line default
            #line hidden
// 434 bytes from 288667 up to 289101.
WriteUTF8ResourceString(__w,288667,434,true);

            #line 119 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 10955, 30, false});
            
            #line 119 "ticket.js.aspx"
// Text returned for "Add event"; what quoting surrounds it is decided by the chunk before it, not
// by this call.
__w.Write(GARTATRO.Tr.Do("Add event", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 10985, 1041, true});
            
            #line default
            #line hidden
// 1041 bytes from 289101, ending at 290142; the literal written directly with __w.Write a few
// steps later does not consume resource bytes, so the chunk after it still starts at 290142.
WriteUTF8ResourceString(__w,289101,1041,true);

            #line 119 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                // The span for the button caption expression below covers 44 template characters
                // from offset 12026.
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 12026, 44, false});
            
            #line 119 "ticket.js.aspx"
// HtmlEncode runs on the button caption after the first letter is upper-cased, so it is the cased
// text that gets encoded. On this framework HtmlEncode also turns a single quote into &#39;, which
// keeps the caption from breaking the surrounding single-quoted argument.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Add", true))));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                // This literal is written straight from a C# string rather than from the resource
                // block, which is why it has its own span (12070, length 228) but does not move
                // the resource offset.
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 12070, 228, true});
            
            #line 119 "ticket.js.aspx"
// Closes the single-quoted caption argument, then passes tmprow, undefined and an options object
// whose preSubmitCheck function runs only when the #schedulestate field equals 1. Inside it a
// jQuery ajax call is started and its url option opens a double quote, so the PathPrefix written
// next lands inside that double-quoted URL string.
__w.Write("', tmprow,undefined, {preSubmitCheck : function () {\r\n                    if($(\"#schedulestate\").val() == 1){\r\n                        var openRequiredFields;\r\n                        $.ajax({\r\n                            url: \"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 12298, 25, false});
            
            #line 135 "ticket.js.aspx"
// Goes into the url string opened by the literal above; the resource chunk that follows continues
// the same string and the rest of the request.
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 12323, 1050, true});
            
            #line default
            #line hidden
// Resumes at resource offset 290142 even though two template spans lie between it and the last
// chunk, confirming that direct literals and expressions never take space in the resource block.
WriteUTF8ResourceString(__w,290142,1050,true);

            #line 135 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 13373, 45, false});
            
            #line 135 "ticket.js.aspx"
// The user's moment format is written inside a double-quoted JavaScript string as the second
// argument of a moment constructor; the literal right after it closes that string and call with a
// quote and parenthesis.
__w.Write(GARTATRO.User.Current().JMomentShortTimeFormat);

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 13418, 112, true});
            
            #line 135 "ticket.js.aspx"
// Builds the end moment from the #enddate field and the #txtEnd field joined by one space, parsed
// with the same user format that is written next.
__w.Write("\");\r\n                                    var end = new moment($(\"#enddate\").val()  + \" \" + $(\"#txtEnd\").val(), \"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 13530, 45, false});
            
            #line 136 "ticket.js.aspx"
// The start and end moments are parsed with the same format string, so their difference compares
// like with like; if either were parsed with another format, the day count below would be computed
// from mismatched fields.
__w.Write(GARTATRO.User.Current().JMomentShortTimeFormat);

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 13575, 187, true});
            
            #line 136 "ticket.js.aspx"
// Sets the warning only when the #alllday box is unchecked and the span is more than one day. For
// example, 09:00 on one day to 10:00 the next is 25 hours, 25 / 24 ≈ 1.04 days, so the message is
// set; exactly 24 hours gives 1.0, which is not greater than 1, so no message.
__w.Write("\");\r\n                                    if (!form.find(\"#alllday\").is(\":checked\") && moment.duration(end.diff(start)).asDays() > 1) {\r\n                                        message = \"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                // Expression span of 86 characters at template offset 13762 for the encoded
                // warning below.
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 13762, 86, false});
            
            #line 137 "ticket.js.aspx"
// This text goes into a double-quoted JavaScript string. It is HTML-encoded because the message is
// later shown as markup. Encoding also turns a double quote into &quot;, so the string stays
// closed.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("The event's duration is larger than a day. Are you sure this is correct?")));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 13848, 236, true});
            
            #line 137 "ticket.js.aspx"
// Closes the warning string, returns message from preSubmitCheck, then closes the options object,
// the dialog call and the surrounding handler. It then starts a datetimepicker on every
// .datepicker element and opens the single-quoted dateFormat option, so the value written next
// sits inside that quote.
__w.Write("\";\r\n                                    }\r\n                                    return message;\r\n                                }\r\n            });\r\n\r\n\r\n        });\r\n\r\n        $(\".datepicker\").datetimepicker({ \r\n            dateFormat: '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 14084, 36, false});
            
            #line 145 "ticket.js.aspx"
// The user's JDateFormat fills the dateFormat option of the date-time picker, so the picker shows
// and reads dates in the same format the user sees elsewhere.
__w.Write(GARTATRO.User.Current().JDateFormat);

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 14120, 29, true});
            
            #line 145 "ticket.js.aspx"
// Closes dateFormat and opens the single-quoted timeFormat option for the expression that follows.
__w.Write("', \r\n            timeFormat:'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 14149, 63, false});
            
            #line 146 "ticket.js.aspx"
// The time format here comes from CultureInfo.CurrentCulture, the culture of the thread serving
// this request, not from the user's moment format used above; a pattern such as "HH:mm" contains
// no character HtmlEncode changes, so it reaches the picker unchanged.
__w.Write(System.Web.HttpUtility.HtmlEncode(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 14212, 2014, true});
            
            #line default
            #line hidden
// 2014 bytes from 291192, ending at 293206.
WriteUTF8ResourceString(__w,291192,2014,true);

            #line 220 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 16226, 25, false});
            
            #line 220 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 16251, 90, true});
            
            #line 220 "ticket.js.aspx"
// Builds the selectclient dialog URL from window.ticketid with single=1, closes that single-quoted
// argument, and opens the next one for the dialog title written below.
__w.Write("helpdesk/HelpdeskActions.aspx?action=selectclient&tid=' + window.ticketid + '&single=1', '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 16341, 33, false});
            
            #line 220 "ticket.js.aspx"
// Title of the client selection dialog, placed in the single-quoted argument the previous literal
// opened.
__w.Write(GARTATRO.Tr.Do("Change user", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 16374, 1413, true});
            
            #line default
            #line hidden
// 1413 bytes from 293206, ending at 294619.
WriteUTF8ResourceString(__w,293206,1413,true);

            #line 220 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 17787, 61, false});
            
            #line 220 "ticket.js.aspx"
// The oversize-upload message is built from two looked-up parts with ". " between them; the figure
// that completes "Maximum file size is" comes from the script chunk after the second part, not
// from this code.
__w.Write(GARTATRO.Tr.Do("The file is too big to upload to the webserver"));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 17848, 2, true});
            
            #line 220 "ticket.js.aspx"
// Joins the two sentences; because each half is looked up separately, the separator has to be
// written here rather than inside either phrase.
__w.Write(". ");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 17850, 36, false});
            
            #line 220 "ticket.js.aspx"
// Second half of the upload message; the following chunk continues the same JavaScript text.
__w.Write(GARTATRO.Tr.Do("Maximum file size is"));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 17886, 1757, true});
            
            #line default
            #line hidden
// 1757 bytes from 294619, ending at 296376.
WriteUTF8ResourceString(__w,294619,1757,true);

            #line 220 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 19643, 57, false});
            
            #line 220 "ticket.js.aspx"
// The phrase ends with a colon, so the chunk that follows is expected to append the list of file
// names.
__w.Write(GARTATRO.Tr.Do("These files can no longer be found:", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 19700, 356, true});
            
            #line default
            #line hidden
WriteUTF8ResourceString(__w,296376,356,true);

            #line 220 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 20056, 75, false});
            
            #line 220 "ticket.js.aspx"
// First part of the empty-message warning; the literal after it ends the sentence with a full stop
// and an HTML line break, so the two parts are shown on separate lines when the text is rendered
// as markup.
__w.Write(GARTATRO.Tr.Do("This message appears to contain no attachments or text", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 20131, 7, true});
            
            #line 220 "ticket.js.aspx"
// The "<br/>" only has an effect where the warning is displayed as HTML; as plain text it would
// show literally.
__w.Write(".<br/> ");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 20138, 53, false});
            
            #line 220 "ticket.js.aspx"
// The question that follows the line break; any question mark comes from the next chunk.
__w.Write(GARTATRO.Tr.Do("Are you sure you want to send it", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 20191, 698, true});
            
            #line default
            #line hidden
// 698 bytes from 296732, ending at 297430.
WriteUTF8ResourceString(__w,296732,698,true);

            #line 220 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 20889, 25, false});
            
            #line 220 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 20914, 584, true});
            
            #line default
            #line hidden
// 584 bytes from 297430, ending at 298014.
WriteUTF8ResourceString(__w,297430,584,true);

            #line 220 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 21498, 25, false});
            
            #line 264 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 21523, 91, true});
            
            #line 264 "ticket.js.aspx"
// Dialog URL for saving the ticket form with closing=1 on the current window.ticketid. The same
// URL is built again in the two closing paths further down, while the plain edit path omits
// closing=1, so the flag is what tells the save action it comes from a close attempt.
__w.Write("helpdesk/HelpdeskActions.aspx?action=savefrmticket&id=' + window.ticketid + '&closing=1', '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 21614, 31, false});
            
            #line 264 "ticket.js.aspx"
// Dialog title for the save form, written into the single-quoted argument opened by the URL
// literal.
__w.Write(GARTATRO.Tr.Do("Edit Ticket", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 21645, 1765, true});
            
            #line default
            #line hidden
// 1765 bytes from 298014, ending at 299779.
WriteUTF8ResourceString(__w,298014,1765,true);

            #line 264 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 23410, 28, false});
            
            #line 265 "ticket.js.aspx"
// Link text inside an anchor that the next literal closes with "</a>".
__w.Write(GARTATRO.Tr.Do("KB link", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 23438, 250, true});
            
            #line 265 "ticket.js.aspx"
// Ends the link, adds a thin right-bordered paragraph as a separator, closes the preceding block,
// and appends to the .cleditorToolbar element the collected inserts followed by an anchor with id
// inserttemplate. That anchor is created here at run time, which is why its click handler further
// down is bound through $(document).on rather than directly.
__w.Write("</a><p style=\"border-right: solid 1px #cccccc; display: block; float: left; margin-top: 5px;\">&nbsp;</p>';\r\n            }\r\n            $('.cleditorToolbar').append(inserts + '<a style=\"margin-left: 5px; margin-top: 1px;\" href=\"#\" id=\"inserttemplate\">");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 23688, 29, false});
            
            #line 267 "ticket.js.aspx"
// Text of the inserttemplate anchor appended to the toolbar just above.
__w.Write(GARTATRO.Tr.Do("Template", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 23717, 914, true});
            
            #line default
            #line hidden
// 914 bytes from 299779, ending at 300693.
WriteUTF8ResourceString(__w,299779,914,true);

            #line 269 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 24631, 25, false});
            
            #line 269 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 24656, 1008, true});
            
            #line default
            #line hidden
// 1008 bytes from 300693, ending at 301701.
WriteUTF8ResourceString(__w,300693,1008,true);

            #line 269 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 25664, 25, false});
            
            #line 272 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 25689, 5359, true});
            
            #line default
            #line hidden
// 5359 bytes from 301701, ending at 307060, the second largest chunk of the script.
WriteUTF8ResourceString(__w,301701,5359,true);

            #line 276 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 31048, 25, false});
            
            #line 276 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 31073, 77, true});
            
            #line 276 "ticket.js.aspx"
// Dialog URL for the addfromoutside action on the current ticket; the literal then opens the
// single-quoted title argument.
__w.Write("helpdesk/HelpdeskActions.aspx?action=addfromoutside&id=' + window.ticketid, '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 31150, 32, false});
            
            #line 276 "ticket.js.aspx"
// The dialog title is HTML-encoded before it enters the single-quoted argument, so characters such
// as & or < are written as entities.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Add CC user", true)));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 31182, 1603, true});
            
            #line default
            #line hidden
// 1603 bytes from 307060, ending at 308663.
WriteUTF8ResourceString(__w,307060,1603,true);

            #line 276 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 32785, 25, false});
            
            #line 276 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 32810, 54, true});
            
            #line 276 "ticket.js.aspx"
// The C# string "\\/>" writes \/> into the script; inside a JavaScript string \/ reads as /, so
// the image tag ends up self-closing.
__w.Write("images/arrowtop.png\" alt=\"\" width=\"16\" height=\"16\"\\/> ");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 32864, 30, false});
            
            #line 276 "ticket.js.aspx"
// Text shown next to the arrow image of the first "go to top" link.
__w.Write(GARTATRO.Tr.Do("Go to top", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 32894, 555, true});
            
            #line default
            #line hidden
// 555 bytes from 308663, ending at 309218.
WriteUTF8ResourceString(__w,308663,555,true);

            #line 277 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 33449, 25, false});
            
            #line 277 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 33474, 54, true});
            
            #line 277 "ticket.js.aspx"
// Same image markup as the earlier "go to top" link; the two links are written separately, so
// changing one leaves the other as it is.
__w.Write("images/arrowtop.png\" alt=\"\" width=\"16\" height=\"16\"\\/> ");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 33528, 30, false});
            
            #line 277 "ticket.js.aspx"
// Text for the second "go to top" link; it is looked up again rather than reused from the first
// call.
__w.Write(GARTATRO.Tr.Do("Go to top", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 33558, 718, true});
            
            #line default
            #line hidden
// 718 bytes from 309218, ending at 309936.
WriteUTF8ResourceString(__w,309218,718,true);

            #line 277 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 34276, 25, false});
            
            #line 280 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 34301, 281, true});
            
            #line default
            #line hidden
// 281 bytes from 309936, ending at 310217.
WriteUTF8ResourceString(__w,309936,281,true);

            #line 280 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 34582, 25, false});
            
            #line 283 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 34607, 390, true});
            
            #line default
            #line hidden
// 390 bytes from 310217, ending at 310607.
WriteUTF8ResourceString(__w,310217,390,true);

            #line 283 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 34997, 25, false});
            
            #line 663 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 35022, 2299, true});
            
            #line default
            #line hidden
// 2299 bytes from 310607, ending at 312906.
WriteUTF8ResourceString(__w,310607,2299,true);

            #line 663 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 37321, 51, false});
            
            #line 665 "ticket.js.aspx"
// Lead-in text of the notice about who is editing the ticket; the name itself is added by the
// chunk that follows.
__w.Write(GARTATRO.Tr.Do("This ticket is being edited by", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 37372, 3180, true});
            
            #line default
            #line hidden
// 3180 bytes from 312906, ending at 316086, one of the larger chunks of the polling code.
WriteUTF8ResourceString(__w,312906,3180,true);

            #line 665 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 40552, 26, false});
            
            #line 665 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 40578, 112, true});
            
            #line 665 "ticket.js.aspx"
// The agent's image name comes from data.AgentImg and the visible text from data.TicketData[0],
// both from the server response; the literal then sets the element's title attribute and opens its
// single-quoted value.
__w.Write("images/' + data.AgentImg + '\" align=\"absbottom\" width=\"16\" height=\"16\"/> ' + data.TicketData[0]).attr('title', '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 40690, 26, false});
            
            #line 665 "ticket.js.aspx"
// Title attribute value for the agent element built just above.
__w.Write(GARTATRO.Tr.Do("Agent", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 40716, 297, true});
            
            #line default
            #line hidden
// 297 bytes from 316086, ending at 316383.
WriteUTF8ResourceString(__w,316086,297,true);

            #line 665 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 41013, 26, false});
            
            #line 667 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 41039, 72, true});
            
            #line 667 "ticket.js.aspx"
// Markup for the pick-up link: a 16×16 user--arrow icon followed by a non-breaking space and the
// link text written next.
__w.Write("images/user--arrow.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 41111, 28, false});
            
            #line 667 "ticket.js.aspx"
// Text of the pick-up link; the next literal closes the anchor.
__w.Write(GARTATRO.Tr.Do("Pick up", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 41139, 90, true});
            
            #line 667 "ticket.js.aspx"
// Closes the pick-up link and switches to the case where the server response names no agent,
// filling .Cagent with a single quoted string.
__w.Write("</a>');\r\n                        } else {\r\n                            $('.Cagent').html('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 41229, 29, false});
            
            #line 669 "ticket.js.aspx"
// Text placed in .Cagent when the ticket has no agent.
__w.Write(GARTATRO.Tr.Do("Unassigned", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 41258, 452, true});
            
            #line default
            #line hidden
// 452 bytes from 316383, ending at 316835.
WriteUTF8ResourceString(__w,316383,452,true);

            #line 669 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 41710, 26, false});
            
            #line 671 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 41736, 132, true});
            
            #line 671 "ticket.js.aspx"
// The ticket icon path is the prefix, "helpdesk/icons/" and data.TicketData[7]; the literal then
// starts replacing the href of the page's shortcut icon link, whose value begins with the prefix
// written next.
__w.Write("helpdesk/icons/' + data.TicketData[7]);\r\n                        \r\n                    $('link[rel=\"shortcut icon\"]').attr('href', '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 41868, 26, false});
            
            #line 673 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 41894, 346, true});
            
            #line default
            #line hidden
// 346 bytes from 316835, ending at 317181.
WriteUTF8ResourceString(__w,316835,346,true);

            #line 673 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 42240, 26, false});
            
            #line 674 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 42266, 303, true});
            
            #line default
            #line hidden
// 303 bytes from 317181, ending at 317484.
WriteUTF8ResourceString(__w,317181,303,true);

            #line 674 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 42569, 30, false});
            
            #line 681 "ticket.js.aspx"
// Label for the priority text; the literal after it appends ": " and data.TicketData[11] from the
// polling response.
__w.Write(GARTATRO.Tr.Do("Priority", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 42599, 75, true});
            
            #line 681 "ticket.js.aspx"
// Ends the first priority element and starts .Cpriority2, which gets the same label in bold.
__w.Write(": ' + data.TicketData[11]);\r\n                    $('.Cpriority2').html('<b>");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 42674, 30, false});
            
            #line 682 "ticket.js.aspx"
// The second priority label; both elements are refreshed from the same response field, so they
// show the same value after each update.
__w.Write(GARTATRO.Tr.Do("Priority", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 42704, 611, true});
            
            #line default
            #line hidden
// 611 bytes from 317484, ending at 318095.
WriteUTF8ResourceString(__w,317484,611,true);

            #line 682 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 43315, 50, false});
            
            #line 687 "ticket.js.aspx"
// Plural form of the note notice; the literal after it adds data.NoteUsers in parentheses and an
// ellipsis cell.
__w.Write(GARTATRO.Tr.Do("other users are adding a note", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 43365, 142, true});
            
            #line 687 "ticket.js.aspx"
// The else branch writes the singular notice with the digit 1 in the literal itself, so the count
// is typed here only in the single-user case.
__w.Write("</td><td>(' + data.NoteUsers + ')</td><td>......</td></tr></table>');\r\n                        else $('#addingnotes').html('<table><tr><td> 1 ");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 43507, 48, false});
            
            #line 688 "ticket.js.aspx"
// Singular text that follows the literal "1 ".
__w.Write(GARTATRO.Tr.Do("other user is adding a note", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 43555, 1002, true});
            
            #line default
            #line hidden
// 1002 bytes from 318095, ending at 319097.
WriteUTF8ResourceString(__w,318095,1002,true);

            #line 688 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 44557, 42, false});
            
            #line 699 "ticket.js.aspx"
// Used as a title attribute; the literal after it closes that attribute with a double quote and
// starts an image tag.
__w.Write(GARTATRO.Tr.Do("Note editing history", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 44599, 19, true});
            
            #line 699 "ticket.js.aspx"
// Closes the title attribute, opens an img tag and leaves its src open for the prefix written
// next.
__w.Write("\"><img alt=\"\" src=\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 44618, 26, false});
            
            #line 699 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 44644, 2227, true});
            
            #line default
            #line hidden
// 2227 bytes from 319097, ending at 321324.
WriteUTF8ResourceString(__w,319097,2227,true);

            #line 699 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 46871, 25, false});
            
            #line 724 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 46896, 247, true});
            
            #line 724 "ticket.js.aspx"
// Ends the agent image cell and builds the next subscription cell with data-type 2. That cell is
// drawn at 25% opacity unless value[1] is '2'; for example with value[1] equal to '3' the type-2
// cell is dimmed and only the type-3 cell is shown at full strength. The filter alpha(opacity=25)
// repeats the same dimming in the older filter syntax.
__w.Write("images/agent.png\" width=\"16\" height=\"16\"/></td>';\r\n                        tr += '<td style=\"text-align: center; ' + (value[1] != '2' ? 'opacity: 0.25; filter: alpha(opacity=25);' : '') + '\" data-type=\"2\" class=\"subscriptionitem\"><img alt=\"\" src=\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 47143, 25, false});
            
            #line 725 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 47168, 246, true});
            
            #line 725 "ticket.js.aspx"
// Same rule for the data-type 3 cell, which holds note.gif: it is dimmed unless value[1] is '3',
// so at most one of these cells is at full opacity for a given row.
__w.Write("images/note.gif\" width=\"16\" height=\"16\"/></td>';\r\n                        tr += '<td style=\"text-align: center; ' + (value[1] != '3' ? 'opacity: 0.25; filter: alpha(opacity=25);' : '') + '\" data-type=\"3\" class=\"subscriptionitem\"><img alt=\"\" src=\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 47414, 25, false});
            
            #line 726 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 47439, 273, true});
            
            #line default
            #line hidden
// 273 bytes from 321324, ending at 321597.
WriteUTF8ResourceString(__w,321324,273,true);

            #line 726 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 47712, 25, false});
            
            #line 726 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 47737, 954, true});
            
            #line default
            #line hidden
// 954 bytes from 321597, ending at 322551.
WriteUTF8ResourceString(__w,321597,954,true);

            #line 726 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 48691, 25, false});
            
            #line 728 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 48716, 86, true});
            
            #line 728 "ticket.js.aspx"
// The flag image name is the part of data.Flag after the "|"; for data.Flag "3|red" the image is
// images/flag_red.png.
__w.Write("images/flag_' + data.Flag.split('|')[1] + '.png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 48802, 30, false});
            
            #line 728 "ticket.js.aspx"
// Visible label of the follow-up flag; the literal after it decides what is appended.
__w.Write(GARTATRO.Tr.Do("Follow up", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 48832, 88, true});
            
            #line 728 "ticket.js.aspx"
// No suffix is added when the colour part is "blue"; otherwise ": " is added, followed by the text
// written next when the count part is "0". So "0|green" yields the label plus ": " and the "today"
// text.
__w.Write("' + (data.Flag.split('|')[1] == 'blue' ? '' : ': ' + (data.Flag.split('|')[0] == '0' ? '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 48920, 26, false});
            
            #line 728 "ticket.js.aspx"
// Text used when the part before "|" is "0".
__w.Write(GARTATRO.Tr.Do("today", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 48946, 33, true});
            
            #line 728 "ticket.js.aspx"
// For any other count, the number before "|" and a space come first; "3|red" gives ": 3 " followed
// by the "days" text.
__w.Write("' : (data.Flag.split('|')[0] + ' ");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 48979, 25, false});
            
            #line 728 "ticket.js.aspx"
// Unit text after the day count in the follow-up label.
__w.Write(GARTATRO.Tr.Do("days", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 49004, 1131, true});
            
            #line default
            #line hidden
// 1131 bytes from 322551, ending at 323682.
WriteUTF8ResourceString(__w,322551,1131,true);

            #line 728 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 50135, 39, false});
            
            #line 735 "ticket.js.aspx"
// Link text for resending a note; the same phrase is looked up again further down for the note
// list.
__w.Write(GARTATRO.Tr.Do("Try resending note", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 50174, 7051, true});
            
            #line default
            #line hidden
// 7051 bytes from 323682, ending at 330733, the largest chunk in the file.
WriteUTF8ResourceString(__w,323682,7051,true);

            #line 735 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 57225, 25, false});
            
            #line 891 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 57250, 166, true});
            
            #line 891 "ticket.js.aspx"
// Builds a user link to user.aspx from value[2] as username and value[3] as domain, with value[1]
// as the visible name; the else-if that follows starts a separate link when window.assetmanagement
// is truthy.
__w.Write("user.aspx?username=' + value[2] + '&userdomain=' + value[3] + '\">' + value[1] + '</a>';\r\n        } else if(window.assetmanagement){\r\n            userdata = '<a href=\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 57416, 25, false});
            
            #line 893 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 57441, 742, true});
            
            #line default
            #line hidden
// 742 bytes from 330733, ending at 331475.
WriteUTF8ResourceString(__w,330733,742,true);

            #line 893 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 58183, 25, false});
            
            #line 893 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 58208, 631, true});
            
            #line default
            #line hidden
// 631 bytes from 331475, ending at 332106.
WriteUTF8ResourceString(__w,331475,631,true);

            #line 893 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 58839, 25, false});
            
            #line 895 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 58864, 222, true});
            
            #line 895 "ticket.js.aspx"
// Popup variant of the same user link: class popup and a rel of "u||" + domain + "||" + username,
// so any popup code reading rel gets the domain before the username. The else branch then starts a
// plain link in clienthtml.
__w.Write("user.aspx?username=' + value[2] + '&userdomain=' + value[3] + '\" class=\"popup\" rel=\"u||' + value[3] + '||' + value[2] + '\">' + value[1] + '</a>';\r\n            } else\r\n            {\r\n                clienthtml += '<a href=\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 59086, 25, false});
            
            #line 899 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 59111, 1141, true});
            
            #line default
            #line hidden
// 1141 bytes from 332106, ending at 333247.
WriteUTF8ResourceString(__w,332106,1141,true);

            #line 899 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 60252, 25, false});
            
            #line 899 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 60277, 227, true});
            
            #line 899 "ticket.js.aspx"
// Adds the phone row with value[8] after a tel2.gif icon, then adds a mobile phone row only when
// value[9] is not an empty string.
__w.Write("images/tel2.gif\" width=\"18\" height=\"15\" hspace=\"4\" /></td><td>' + value[8] + '</td></tr>';\r\n        }\r\n        if (value[9] != '') \r\n        {\r\n            clienthtml += '<tr><td width=\"16\" align=\"right\" valign=\"top\"><img src=\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 60504, 25, false});
            
            #line 907 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 60529, 255, true});
            
            #line 907 "ticket.js.aspx"
// The ticket-count rows are added only when parseInt(value[11]) is greater than 1: "1" shows
// nothing, "2" shows the rows, and a non-numeric value gives NaN, which is never greater than 1,
// so the rows are skipped.
__w.Write("images/mobile-phone.png\" width=\"16\" height=\"16\" hspace=\"4\" /></td><td>' + value[9] + '</td></tr>';\r\n        }\r\n        if(parseInt(value[11]) > 1)\r\n        {\r\n            clienthtml += '<tr><td align=\"right\" valign=\"top\" style=\"white-space: nowrap;\"><b># ");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 60784, 23, false});
            
            #line 911 "ticket.js.aspx"
// Label of the ticket-count row; the count value[11] comes from the literal after it.
__w.Write(GARTATRO.Tr.Do("tickets"));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 60807, 116, true});
            
            #line 911 "ticket.js.aspx"
// Writes value[11] and starts the row for value[12].
__w.Write(":</b>&nbsp;</td><td>' + value[11] + '</td></tr>';\r\n            clienthtml += '<tr><td align=\"right\" valign=\"top\"><b>");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 60923, 21, false});
            
            #line 912 "ticket.js.aspx"
// Label of the row that shows value[12].
__w.Write(GARTATRO.Tr.Do("First"));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 60944, 116, true});
            
            #line 912 "ticket.js.aspx"
// Writes value[12] and starts the row for value[13].
__w.Write(":</b>&nbsp;</td><td>' + value[12] + '</td></tr>';\r\n            clienthtml += '<tr><td align=\"right\" valign=\"top\"><b>");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 61060, 20, false});
            
            #line 913 "ticket.js.aspx"
// Label of the row that shows value[13].
__w.Write(GARTATRO.Tr.Do("Last"));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 61080, 204, true});
            
            #line 913 "ticket.js.aspx"
// Ends the count rows and starts an info row that is added only when value[10] is not empty.
__w.Write(":</b>&nbsp;</td><td>' + value[13] + '</td></tr>';\r\n        }\r\n        if (value[10] != '') \r\n        {\r\n            clienthtml += '<tr><td width=\"16\" align=\"right\" valign=\"top\" style=\"color: #2222bb;\"><b>");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 61284, 20, false});
            
            #line 916 "ticket.js.aspx"
// Bold label of the info row, drawn in the colour set by the literal before it.
__w.Write(GARTATRO.Tr.Do("Info"));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 61304, 526, true});
            
            #line default
            #line hidden
// 526 bytes from 333247, ending at 333773.
WriteUTF8ResourceString(__w,333247,526,true);

            #line 916 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 61830, 25, false});
            
            #line 917 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 61855, 128, true});
            
            #line 917 "ticket.js.aspx"
// Link to the deleteccuser action with the current ticket id and value[0] as uid; its content is
// an image whose src starts with the prefix written next.
__w.Write("helpdesk/HelpdeskActions.aspx?action=deleteccuser&tid=' + window.ticketid + '&uid=' + value[0] + '\"><img align=\"absbottom\" src=\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 61983, 25, false});
            
            #line 917 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 62008, 168, true});
            
            #line 917 "ticket.js.aspx"
// Closes the remove link, then adds a CC user link only when both value[2] and value[3] are
// non-empty, so rows missing a username or domain get no link.
__w.Write("images/user-delete.png\" alt=\"edit\" width=\"16\" height=\"16\"/></a>';\r\n        }\r\n        if(value[2] != '' && value[3] != '')\r\n        {\r\n            cchtml += '<img src=\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 62176, 25, false});
            
            #line 922 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 62201, 307, true});
            
            #line default
            #line hidden
// 307 bytes from 333773, ending at 334080.
WriteUTF8ResourceString(__w,333773,307,true);

            #line 922 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 62508, 25, false});
            
            #line 922 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 62533, 685, true});
            
            #line default
            #line hidden
// 685 bytes from 334080, ending at 334765.
WriteUTF8ResourceString(__w,334080,685,true);

            #line 922 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 63218, 25, false});
            
            #line 924 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 63243, 218, true});
            
            #line 924 "ticket.js.aspx"
// Popup link in cchtml built the same way as the one in clienthtml above: rel carries domain and
// username separated by "||".
__w.Write("user.aspx?username=' + value[2] + '&userdomain=' + value[3] + '\" class=\"popup\" rel=\"u||' + value[3] + '||' + value[2] + '\">' + value[1] + '</a>';\r\n            } else\r\n            {\r\n                cchtml += '<a href=\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 63461, 25, false});
            
            #line 928 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 63486, 1091, true});
            
            #line default
            #line hidden
// 1091 bytes from 334765, ending at 335856.
WriteUTF8ResourceString(__w,334765,1091,true);

            #line 928 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 64577, 25, false});
            
            #line 928 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 64602, 198, true});
            
            #line 928 "ticket.js.aspx"
// Adds a phone row to cchtml using value[7], then a further row only when value[9] is not empty.
__w.Write("images/tel2.gif\" width=\"18\" height=\"15\" /></td><td>' + value[7] + '</td></tr>';\r\n        }\r\n        if (value[9] != '') \r\n        {\r\n            cchtml += '<tr><td width=\"16\" valign=\"top\"><img src=\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 64800, 25, false});
            
            #line 933 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 64825, 427, true});
            
            #line default
            #line hidden
// 427 bytes from 335856, ending at 336283.
WriteUTF8ResourceString(__w,335856,427,true);

            #line 933 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 65252, 25, false});
            
            #line 933 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 65277, 87, true});
            
            #line 933 "ticket.js.aspx"
// When the ticket is personal the toggle gets the user_comment_del icon and its span text is
// replaced by the string written next.
__w.Write("images/user_comment_del.png');\r\n                $('#setpersonalon').find('span').html('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 65364, 35, false});
            
            #line 934 "ticket.js.aspx"
// Caption of the toggle while the ticket is personal.
__w.Write(GARTATRO.Tr.Do("Unset personal", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 65399, 120, true});
            
            #line 934 "ticket.js.aspx"
// Changes the toggle's id from setpersonalon to setpersonaloff, so any handler selected by id now
// matches the other state; the alert that follows is shown only when Isetpersonal is false.
__w.Write("');\r\n                $('#setpersonalon').attr('id', 'setpersonaloff');\r\n                if (!Isetpersonal) CustomAlert('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 65519, 50, false});
            
            #line 936 "ticket.js.aspx"
// Alert text; the literal after it adds the full stop and the 'Info' title and type.
__w.Write(GARTATRO.Tr.Do("Ticket has been made personal", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 65569, 127, true});
            
            #line 936 "ticket.js.aspx"
// Resets Isetpersonal to false after the check above, so the alert is skipped only once per time
// the flag is set. Then the label of the notetype option with value 1 is replaced.
__w.Write(".', 'Info', 'info');\r\n                Isetpersonal = false;\r\n            }\r\n            $('#notetype option[value=\"1\"]').html('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 65696, 35, false});
            
            #line 939 "ticket.js.aspx"
// Label of notetype option 1 while the ticket is personal; the else branch sets the other label on
// the same option.
__w.Write(GARTATRO.Tr.Do("Personal reply", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 65731, 125, true});
            
            #line 939 "ticket.js.aspx"
// Else branch: hides .ticketispersonal and starts restoring the toggle image from the
// setpersonaloff element.
__w.Write("');\r\n        } else {\r\n            $('.ticketispersonal').hide();\r\n            $('#setpersonaloff').find('img').attr('src', '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 65856, 25, false});
            
            #line 942 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 65881, 80, true});
            
            #line 942 "ticket.js.aspx"
// Restores the user_comment icon and opens the span text for the caption written next.
__w.Write("images/user_comment.png');\r\n            $('#setpersonaloff').find('span').html('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 65961, 33, false});
            
            #line 943 "ticket.js.aspx"
// Caption of the toggle when the ticket is not personal.
__w.Write(GARTATRO.Tr.Do("Set personal", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 65994, 119, true});
            
            #line 943 "ticket.js.aspx"
// Moves the id back from setpersonaloff to setpersonalon, the reverse of the personal branch, and
// starts resetting notetype option 1.
__w.Write("');\r\n            $('#setpersonaloff').attr('id', 'setpersonalon');\r\n            $('#notetype option[value=\"1\"]').html('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 66113, 33, false});
            
            #line 945 "ticket.js.aspx"
// Label of notetype option 1 when the ticket is not personal.
__w.Write(GARTATRO.Tr.Do("Public reply", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 66146, 646, true});
            
            #line default
            #line hidden
// 646 bytes from 336283, ending at 336929.
WriteUTF8ResourceString(__w,336283,646,true);

            #line 945 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 66792, 26, false});
            
            #line 950 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 66818, 347, true});
            
            #line default
            #line hidden
// 347 bytes from 336929, ending at 337276.
WriteUTF8ResourceString(__w,336929,347,true);

            #line 950 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 67165, 26, false});
            
            #line 951 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 67191, 493, true});
            
            #line default
            #line hidden
// 493 bytes from 337276, ending at 337769.
WriteUTF8ResourceString(__w,337276,493,true);

            #line 951 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 67684, 26, false});
            
            #line 955 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 67710, 85, true});
            
            #line default
            #line hidden
// Each \\\" in the C# source writes \" into the script, so this markup sits inside a double-quoted
// JavaScript string. The imessage image starts hidden, and the title attribute is left open for
// the text written next.
__w.Write("images/imessage-32.png\\\" width=\\\"32\\\" height=\\\"32\\\" style=\\\"display: none;\\\" title=\\\"");

            #line 955 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 67795, 39, false});
            
            #line 955 "ticket.js.aspx"
// Title of the hidden personal-ticket image, inside the escaped attribute quote opened above.
__w.Write(GARTATRO.Tr.Do("Ticket is personal", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 67834, 412, true});
            
            #line default
            #line hidden
// 412 bytes from 337769, ending at 338181.
WriteUTF8ResourceString(__w,337769,412,true);

            #line 955 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 68246, 25, false});
            
            #line 988 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 68271, 236, true});
            
            #line 988 "ticket.js.aspx"
// Double-quoted form of the popup user link: the attribute quotes are escaped as \" so they do not
// end the JavaScript string that buffer is built from. The else branch starts a plain link whose
// href begins with the next prefix.
__w.Write("user.aspx?username=\" + username + \"&userdomain=\" + userdomain + \"\\\" class=\\\"popup\\\" rel=\\\"u||\" + userdomain + \"||\" + username + \"\\\">\" + name + \"</a>\";\r\n                } else\r\n                {\r\n                    buffer += \"<a href=\\\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 68507, 25, false});
            
            #line 991 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 68532, 616, true});
            
            #line default
            #line hidden
// 616 bytes from 338181, ending at 338797.
WriteUTF8ResourceString(__w,338181,616,true);

            #line 991 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 69148, 39, false});
            
            #line 991 "ticket.js.aspx"
// Title of the set-time-worked link; the literal after it closes the attribute and starts the
// image.
__w.Write(GARTATRO.Tr.Do("Set time worked on", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 69187, 19, true});
            
            #line 991 "ticket.js.aspx"
// Closes the title attribute and opens the img src for the prefix written next.
__w.Write("\"><img alt=\"\" src=\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 69206, 25, false});
            
            #line 991 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 69231, 312, true});
            
            #line default
            #line hidden
// 312 bytes from 338797, ending at 339109.
WriteUTF8ResourceString(__w,338797,312,true);

            #line 991 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 69543, 26, false});
            
            #line 995 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 69569, 2181, true});
            
            #line default
            #line hidden
// 2181 bytes from 339109, ending at 341290.
WriteUTF8ResourceString(__w,339109,2181,true);

            #line 995 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 71750, 26, false});
            
            #line 998 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 71776, 542, true});
            
            #line default
            #line hidden
// 542 bytes from 341290, ending at 341832.
WriteUTF8ResourceString(__w,341290,542,true);

            #line 998 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 72318, 26, false});
            
            #line 1002 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 72344, 85, true});
            
            #line default
            #line hidden
// The same hidden imessage markup as earlier, written a second time for another place in the
// script; both copies must keep their escaped quotes in step with the string that encloses them.
__w.Write("images/imessage-32.png\\\" width=\\\"32\\\" height=\\\"32\\\" style=\\\"display: none;\\\" title=\\\"");

            #line 1002 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 72429, 39, false});
            
            #line 1002 "ticket.js.aspx"
// Title text for the second hidden personal-ticket image.
__w.Write(GARTATRO.Tr.Do("Ticket is personal", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 72468, 403, true});
            
            #line default
            #line hidden
// 403 bytes from 341832, ending at 342235.
WriteUTF8ResourceString(__w,341832,403,true);

            #line 1002 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 72871, 25, false});
            
            #line 978 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 72896, 236, true});
            
            #line default
            #line hidden
// The same popup link literal as the earlier double-quoted one; its tracing span reports an
// earlier template position than the spans around it, but the text is written here, in the order
// of the calls.
__w.Write("user.aspx?username=\" + username + \"&userdomain=\" + userdomain + \"\\\" class=\\\"popup\\\" rel=\\\"u||\" + userdomain + \"||\" + username + \"\\\">\" + name + \"</a>\";\r\n                } else\r\n                {\r\n                    buffer += \"<a href=\\\"");

            #line 978 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 73132, 25, false});
            
            #line 985 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 73157, 612, true});
            
            #line default
            #line hidden
// 612 bytes from 342235, ending at 342847.
WriteUTF8ResourceString(__w,342235,612,true);

            #line 985 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 73769, 39, false});
            
            #line 1005 "ticket.js.aspx"
// Second set-time-worked title, looked up separately from the first one.
__w.Write(GARTATRO.Tr.Do("Set time worked on", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 73808, 19, true});
            
            #line 1005 "ticket.js.aspx"
__w.Write("\"><img alt=\"\" src=\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 73827, 25, false});
            
            #line 1005 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 73852, 313, true});
            
            #line default
            #line hidden
// 313 bytes from 342847, ending at 343160.
WriteUTF8ResourceString(__w,342847,313,true);

            #line 1005 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 74165, 26, false});
            
            #line 1009 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 74191, 2295, true});
            
            #line default
            #line hidden
// 2295 bytes from 343160, ending at 345455.
WriteUTF8ResourceString(__w,343160,2295,true);

            #line 1009 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 76486, 25, false});
            
            #line 1029 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 76511, 289, true});
            
            #line default
            #line hidden
// 289 bytes from 345455, ending at 345744.
WriteUTF8ResourceString(__w,345455,289,true);

            #line 1029 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 76800, 25, false});
            
            #line 1032 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 76825, 277, true});
            
            #line default
            #line hidden
// 277 bytes from 345744, ending at 346021.
WriteUTF8ResourceString(__w,345744,277,true);

            #line 1032 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 77102, 26, false});
            
            #line 1036 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 77128, 701, true});
            
            #line default
            #line hidden
// 701 bytes from 346021, ending at 346722.
WriteUTF8ResourceString(__w,346021,701,true);

            #line 1036 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 77829, 25, false});
            
            #line 1095 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 77854, 167, true});
            
            #line 1095 "ticket.js.aspx"
// The date icon file is date.png when repeat is an empty string and date_repeat.png otherwise; a
// link cell with class popup and rel "cal||" plus scheduleid is added only when editable is '1'.
__w.Write("images/date' + (repeat == '' ? '' : '_repeat') + '.png\"/></td>';\r\n        if(editable == '1') buffer += \"<td><a class=\\\"popup\\\" rel=\\\"cal||\" + scheduleid + \"\\\" href=\\\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 78021, 25, false});
            
            #line 1096 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 78046, 374, true});
            
            #line default
            #line hidden
// 374 bytes from 346722, ending at 347096.
WriteUTF8ResourceString(__w,346722,374,true);

            #line 1096 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 78420, 26, false});
            
            #line 1098 "ticket.js.aspx"
// Text for the case that precedes case "2" in the end-rule switch; the literal after it ends that
// case with break.
__w.Write(GARTATRO.Tr.Do("Never", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 78446, 40, true});
            
            #line 1098 "ticket.js.aspx"
// Case "2" of the same switch starts a single-quoted string that is completed with the occurrence
// count below.
__w.Write("'; break;\r\n        case \"2\": buffer += '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 78486, 26, false});
            
            #line 1099 "ticket.js.aspx"
// First word of the case "2" text; the literal after it inserts the occurrences variable between
// two spaces.
__w.Write(GARTATRO.Tr.Do("After", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 78512, 21, true});
            
            #line 1099 "ticket.js.aspx"
// Puts the JavaScript variable occurrences between the two looked-up words; for occurrences 5 the
// text reads as the "After" text, 5, then the "occurrences" text.
__w.Write(" ' + occurrences + ' ");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 78533, 32, false});
            
            #line 1099 "ticket.js.aspx"
// Last word of the case "2" text.
__w.Write(GARTATRO.Tr.Do("occurrences", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 78565, 389, true});
            
            #line default
            #line hidden
// 389 bytes from 347096, ending at 347485.
WriteUTF8ResourceString(__w,347096,389,true);

            #line 1099 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 78954, 25, false});
            
            #line 1113 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 78979, 945, true});
            
            #line default
            #line hidden
// 945 bytes from 347485, ending at 348430.
WriteUTF8ResourceString(__w,347485,945,true);

            #line 1113 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 79924, 25, false});
            
            #line 1154 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 79949, 211, true});
            
            #line 1154 "ticket.js.aspx"
// The merge dialog uses HelpdeskActions2.aspx rather than HelpdeskActions.aspx, and its title
// 'Merge ticket' is part of this literal. The callback parses the response and sends the browser
// to a new location, starting with the prefix written next, only when ret.Error is falsy.
__w.Write("helpdesk/HelpdeskActions2.aspx?action=merge&id=' + window.ticketid, 'Merge ticket', function (data) {\r\n            var ret = $.parseJSON(data);\r\n            if (!ret.Error) {\r\n                window.location = '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 80160, 25, false});
            
            #line 1156 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 80185, 653, true});
            
            #line default
            #line hidden
// 653 bytes from 348430, ending at 349083.
WriteUTF8ResourceString(__w,348430,653,true);

            #line 1156 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 80838, 26, false});
            
            #line 1159 "ticket.js.aspx"
// Text for the merge button.
__w.Write(GARTATRO.Tr.Do("Merge", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 80864, 1326, true});
            
            #line default
            #line hidden
// 1326 bytes from 349083, ending at 350409.
WriteUTF8ResourceString(__w,349083,1326,true);

            #line 1159 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 82190, 25, false});
            
            #line 1171 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 82215, 1126, true});
            
            #line default
            #line hidden
// 1126 bytes from 350409, ending at 351535.
WriteUTF8ResourceString(__w,350409,1126,true);

            #line 1171 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 83341, 23, false});
            
            #line 1178 "ticket.js.aspx"
__w.Write(GARTATRO.Tr.Do("by", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 83364, 62, true});
            
            #line 1178 "ticket.js.aspx"
// Writes the author dat[i][1] in bold, then adds a line break and the "Reason" text only when
// dat[i][5] is not an empty string. Here <\/b> and <br\/> read as </b> and <br/> inside the
// JavaScript string.
__w.Write(" <b>' + dat[i][1] + '<\\/b>') + (dat[i][5] == '' ? '' : '<br\\/>");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 83426, 27, false});
            
            #line 1178 "ticket.js.aspx"
// Label of the reason line that follows the line break.
__w.Write(GARTATRO.Tr.Do("Reason", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 83453, 489, true});
            
            #line default
            #line hidden
// 489 bytes from 351535, ending at 352024.
WriteUTF8ResourceString(__w,351535,489,true);

            #line 1178 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 83942, 39, false});
            
            #line 1179 "ticket.js.aspx"
__w.Write(GARTATRO.Tr.Do("Try resending note", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 83981, 229, true});
            
            #line 1179 "ticket.js.aspx"
// Closes the resend cell or appends an empty cell, then starts a 30px cell that holds no image
// when dat[i][12] is 1. Otherwise the image's alt text depends on whether dat[i][6] is '1'.
__w.Write("</a><\\/td>');\r\n                    }\r\n                    else tr.append('<td>&nbsp;<\\/td>');\r\n                    tr.append('<td style=\"width: 30px; padding: 3px;\">' + (dat[i][12] == 1 ? '' : '<img alt=\"' + (dat[i][6] == '1' ? '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 84210, 29, false});
            
            #line 1181 "ticket.js.aspx"
// Alt text used when dat[i][6] is '1'.
__w.Write(GARTATRO.Tr.Do("resolved", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 84239, 5, true});
            
            #line 1181 "ticket.js.aspx"
__w.Write("' : '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 84244, 33, false});
            
            #line 1181 "ticket.js.aspx"
__w.Write(GARTATRO.Tr.Do("not resolved", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 84277, 40, true});
            
            #line 1181 "ticket.js.aspx"
// The title attribute uses the same test on dat[i][6], so alt and title always agree for a row.
__w.Write("') + '\" title=\"' + (dat[i][6] == '1' ? '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 84317, 29, false});
            
            #line 1181 "ticket.js.aspx"
__w.Write(GARTATRO.Tr.Do("resolved", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 84346, 5, true});
            
            #line 1181 "ticket.js.aspx"
__w.Write("' : '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 84351, 33, false});
            
            #line 1181 "ticket.js.aspx"
__w.Write(GARTATRO.Tr.Do("not resolved", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 84384, 13, true});
            
            #line 1181 "ticket.js.aspx"
// Closes the title and opens the image src, which starts with the prefix written next.
__w.Write("') + '\" src=\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 84397, 25, false});
            
            #line 1181 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 84422, 703, true});
            
            #line default
            #line hidden
// 703 bytes from 352024, ending at 352727.
WriteUTF8ResourceString(__w,352024,703,true);

            #line 1181 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 85125, 35, false});
            
            #line 1184 "ticket.js.aspx"
// Bold label of the time-worked line; the literal after it adds a non-breaking space and an
// opening parenthesis.
__w.Write(GARTATRO.Tr.Do("Time worked on", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 85160, 7, true});
            
            #line 1184 "ticket.js.aspx"
// Opens the parenthesis around the text written next.
__w.Write("&nbsp;(");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 85167, 27, false});
            
            #line 1184 "ticket.js.aspx"
// Text inside the parenthesis; the literal after it closes the parenthesis, the colon and the bold
// label.
__w.Write(GARTATRO.Tr.Do("states", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 85194, 29, true});
            
            #line 1184 "ticket.js.aspx"
// The time worked is shown as days, hours and minutes, each followed by its translated unit and
// joined with &nbsp;, so the line does not wrap between a number and its unit.
__w.Write("):</b>&nbsp' + days + '&nbsp;");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 85223, 25, false});
            
            #line 1184 "ticket.js.aspx"
// Unit after the days value.
__w.Write(GARTATRO.Tr.Do("days", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 85248, 25, true});
            
            #line 1184 "ticket.js.aspx"
// Places the hours value between non-breaking spaces.
__w.Write("&nbsp;' + hours + '&nbsp;");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 85273, 26, false});
            
            #line 1184 "ticket.js.aspx"
// Unit after the hours value.
__w.Write(GARTATRO.Tr.Do("hours", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 85299, 27, true});
            
            #line 1184 "ticket.js.aspx"
// Places the minutes value between non-breaking spaces.
__w.Write("&nbsp;' + minutes + '&nbsp;");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 85326, 28, false});
            
            #line 1184 "ticket.js.aspx"
// Unit after the minutes value, the last piece of the time-worked line.
__w.Write(GARTATRO.Tr.Do("minutes", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 85354, 1171, true});
            
            #line default
            #line hidden
// 1171 bytes from 352727, ending at 353898.
WriteUTF8ResourceString(__w,352727,1171,true);

            #line 1184 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 86525, 26, false});
            
            #line 1195 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 86551, 1846, true});
            
            #line default
            #line hidden
// 1846 bytes from 353898, ending at 355744.
WriteUTF8ResourceString(__w,353898,1846,true);

            #line 1195 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 88397, 74, false});
            
            #line 1209 "ticket.js.aspx"
// Prompt stored in msg; the question mark is added by the literal after it rather than by the
// phrase.
__w.Write(GARTATRO.Tr.Do("The ticket is being edited, do you want to continue anyway"));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 88471, 135, true});
            
            #line 1209 "ticket.js.aspx"
// Ends the prompt with "?'" and closes that case; case 2 sets msg to the string '-1' instead of a
// prompt. When msg is '-1' an error alert is shown instead of a confirmation, so '-1' acts as a
// marker that cannot be mistaken for any of the prompts.
__w.Write("?';\r\n            break;\r\n        case 2:\r\n            msg = '-1';\r\n            break;\r\n        }\r\n        if(msg == '-1') CustomAlert('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 88606, 63, false});
            
            #line 1216 "ticket.js.aspx"
// Error text for the '-1' case; the literal after it adds the full stop and the 'Error' title and
// type.
__w.Write(GARTATRO.Tr.Do("The ticket is being edited by someone else", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 88669, 240, true});
            
            #line 1216 "ticket.js.aspx"
// In every other case it first triggers a click on the first cell of each row in the #innerticket
// table, then asks for confirmation with msg and opens the edit dialog only when the callback
// receives a truthy answer.
__w.Write(".', 'Error', 'error');\r\n        else {\r\n            $('#innerticket table tbody tr td:nth-child(1)').trigger('click');\r\n            CustomConfirmdialog(msg, function(data) {\r\n                if (data) {\r\n                    StandardDialog('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 88909, 25, false});
            
            #line 1221 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 88934, 76, true});
            
            #line 1221 "ticket.js.aspx"
// Edit-form URL without closing=1, which separates this plain edit path from the three closing
// paths that add the flag.
__w.Write("helpdesk/HelpdeskActions.aspx?action=savefrmticket&id=' + window.ticketid, '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 89010, 31, false});
            
            #line 1221 "ticket.js.aspx"
// Title of the edit dialog in the plain edit path.
__w.Write(GARTATRO.Tr.Do("Edit Ticket", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 89041, 1515, true});
            
            #line default
            #line hidden
// 1515 bytes from 355744, ending at 357259.
WriteUTF8ResourceString(__w,355744,1515,true);

            #line 1221 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 90556, 25, false});
            
            #line 1226 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 90581, 404, true});
            
            #line default
            #line hidden
// 404 bytes from 357259, ending at 357663.
WriteUTF8ResourceString(__w,357259,404,true);

            #line 1226 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 90985, 98, false});
            
            #line 1232 "ticket.js.aspx"
 // Decided on the server while the script is written: only one of the two fragments between these
 // braces is sent to the browser, depending on HasEditRights for the ticket id. Request["tid"]
 // must be present and hold an integer, because it is passed straight to int.Parse, which throws
 // for a missing or non-numeric value.
 if (GARTATRO.Controllers.TicketController.HasEditRights(int.Parse(Request["tid"]))) {
                
                // Closes the span of the if statement itself; when the check fails, the else
                // fragment's first End closes the same span instead, so the tracing stays paired
                // either way.
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 91083, 109, true});
            
            #line default
            #line hidden
// Fragment written only for users with edit rights: when window.editrestriction is 2 the close is
// refused with an error alert.
__w.Write("\r\n                            if(window.editrestriction == 2){\r\n                                CustomAlert('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 91192, 142, false});
            
            #line 1233 "ticket.js.aspx"
// Error text for editrestriction 2; the literal after it supplies the 'Error' title and type.
__w.Write(GARTATRO.Tr.Do("Some required fields need to be filled in first and the ticket is being edited by someone else. Try closing again later.", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 91334, 162, true});
            
            #line default
            #line hidden
// Otherwise, when editrestriction is 1, msg is set to the question written next; the confirmation
// that uses it is in the following chunk.
__w.Write("', 'Error', 'error');\r\n                            } \r\n                            else {\r\n                                if(window.editrestriction == 1) msg = '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 91496, 133, false});
            
            #line 1235 "ticket.js.aspx"
// Question for editrestriction 1, placed inside the single quote opened by the literal above.
__w.Write(GARTATRO.Tr.Do("The ticket is being edited and some required fields need to be filled in first, do you want to continue anyway?", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 91629, 447, true});
            
            #line default
            #line hidden
// 447 bytes from 357663, ending at 358110.
WriteUTF8ResourceString(__w,357663,447,true);

            #line 1235 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 92076, 27, false});
            
            #line 1237 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 92103, 91, true});
            
            #line 1237 "ticket.js.aspx"
// Same closing=1 save URL as in the first close path, here opened from the rights-checked branch.
__w.Write("helpdesk/HelpdeskActions.aspx?action=savefrmticket&id=' + window.ticketid + '&closing=1', '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 92194, 33, false});
            
            #line 1237 "ticket.js.aspx"
__w.Write(GARTATRO.Tr.Do("Edit Ticket", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 92227, 1759, true});
            
            #line default
            #line hidden
// 1759 bytes from 358110, ending at 359869.
WriteUTF8ResourceString(__w,358110,1759,true);

            #line 1237 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 93986, 13, false});
            
            #line 1238 "ticket.js.aspx"
 } else {
                
                // Start of the fragment written when HasEditRights is false; this End closes the
                // span opened for the if statement, since the if branch's own End was never
                // reached.
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 93999, 162, true});
            
            #line default
            #line hidden
// Users without edit rights get only a fixed info alert in place of the whole restriction and save
// logic above.
__w.Write("\r\n                               CustomAlert(\"Additional agent actions are required before this ticket can be closed.\", 'Info', 'info');\r\n                        ");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 94161, 5, false});
            
            #line 1240 "ticket.js.aspx"
 } 
                
                // Closes the span of the closing brace; both the if and the else branch arrive
                // here, so the tracing sequence continues from one point.
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 94166, 62, true});
            
            #line default
            #line hidden
// The JavaScript else that follows is written for everyone, whichever fragment the server check
// chose; it posts to the URL built from the prefix written next.
__w.Write("\r\n                    }else{\r\n                        $.post('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 94228, 25, false});
            
            #line 1242 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 94253, 335, true});
            
            #line default
            #line hidden
// 335 bytes from 359869, ending at 360204.
WriteUTF8ResourceString(__w,359869,335,true);

            #line 1242 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 94588, 25, false});
            
            #line 1252 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 94613, 1036, true});
            
            #line default
            #line hidden
// 1036 bytes from 360204, ending at 361240.
WriteUTF8ResourceString(__w,360204,1036,true);

            #line 1252 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 95649, 25, false});
            
            #line 1262 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 95674, 307, true});
            
            #line default
            #line hidden
// 307 bytes from 361240, ending at 361547.
WriteUTF8ResourceString(__w,361240,307,true);

            #line 1262 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 95981, 132, false});
            
            #line 1266 "ticket.js.aspx"
// Same question as in the rights-checked branch, but the phrase here has no question mark; the
// literal after it adds "?'".
__w.Write(GARTATRO.Tr.Do("The ticket is being edited and some required fields need to be filled in first, do you want to continue anyway", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 96113, 227, true});
            
            #line default
            #line hidden
// Ends the prompt and the case; case 2 sets msg to '-1', and the test that follows turns that
// marker into an error alert instead of a confirmation.
__w.Write("?';\r\n                    \r\n                    break;\r\n                case 2:\r\n                    msg = '-1';\r\n                    \r\n                    break;\r\n                }\r\n                if(msg == '-1') CustomAlert('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 96340, 142, false});
            
            #line 1281 "ticket.js.aspx"
// Error text for the '-1' case of this second close path, the same phrase used in the
// rights-checked branch.
__w.Write(GARTATRO.Tr.Do("Some required fields need to be filled in first and the ticket is being edited by someone else. Try closing again later.", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 96482, 350, true});
            
            #line default
            #line hidden
// 350 bytes from 361547, ending at 361897.
WriteUTF8ResourceString(__w,361547,350,true);

            #line 1281 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 96832, 25, false});
            
            #line 1284 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 96857, 91, true});
            
            #line 1284 "ticket.js.aspx"
// The third close path opens the same closing=1 save dialog.
__w.Write("helpdesk/HelpdeskActions.aspx?action=savefrmticket&id=' + window.ticketid + '&closing=1', '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 96948, 31, false});
            
            #line 1284 "ticket.js.aspx"
__w.Write(GARTATRO.Tr.Do("Edit Ticket", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 96979, 1605, true});
            
            #line default
            #line hidden
// 1605 bytes from 361897, ending at 363502.
WriteUTF8ResourceString(__w,361897,1605,true);

            #line 1284 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 98584, 25, false});
            
            #line 1291 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 98609, 398, true});
            
            #line default
            #line hidden
// 398 bytes from 363502, ending at 363900.
WriteUTF8ResourceString(__w,363502,398,true);

            #line 1291 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 99007, 25, false});
            
            #line 1298 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 99032, 236, true});
            
            #line default
            #line hidden
__w.Write("helpdesk/HelpdeskActions.aspx?action=checkticketagent&id=' + window.ticketid, function (data) {\r\n            data = JSON.parse(data);\r\n            var msg = '';\r\n            if (data.AddedRows.length > 0) msg = data.AddedRows[0][0] + ' ");

            #line 1298 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 99268, 58, false});
            
            #line 1301 "ticket.js.aspx"
// Sentence that follows the name taken from AddedRows.
__w.Write(GARTATRO.Tr.Do("is already assigned to this ticket", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 99326, 2, true});
            
            #line 1301 "ticket.js.aspx"
// Joins the two sentences of the prompt.
__w.Write(". ");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 99328, 47, false});
            
            #line 1301 "ticket.js.aspx"
// Second sentence of the prompt; the question mark comes from the literal after it.
__w.Write(GARTATRO.Tr.Do("Assign yourself instead", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 99375, 117, true});
            
            #line 1301 "ticket.js.aspx"
// Closes msg with "?'" and asks for confirmation, posting only when the answer is truthy.
__w.Write("?';\r\n            CustomConfirmdialog(msg, function(data) {\r\n                if (data) {\r\n                    $.post('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 99492, 25, false});
            
            #line 1303 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 99517, 1617, true});
            
            #line default
            #line hidden
// 1617 bytes from 363900, ending at 365517.
WriteUTF8ResourceString(__w,363900,1617,true);

            #line 1303 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 101134, 33, false});
            
            #line 1321 "ticket.js.aspx"
// Alt text of the send-status image, inside the attribute the previous chunk opened.
__w.Write(GARTATRO.Tr.Do("not resolved", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 101167, 7, true});
            
            #line 1321 "ticket.js.aspx"
__w.Write("\" src=\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 101174, 25, false});
            
            #line 1321 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 101199, 69, true});
            
            #line default
            #line hidden
// The status icon file is "s" plus sendstatus plus ".png", so a sendstatus of 1 loads
// images/s1.png; the literal then closes the image, adds a non-breaking space and starts the text
// written next.
__w.Write("images/s' + sendstatus + '.png\" width=\"10\" height=\"10\"\\/>&nbsp;') + '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 101268, 36, false});
            
            #line 1322 "ticket.js.aspx"
// Text before the date of the last update.
__w.Write(GARTATRO.Tr.Do("last updated on", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 101304, 30, true});
            
            #line 1322 "ticket.js.aspx"
// Opens a call to $.datepicker.formatDate whose format argument is written next inside single
// quotes.
__w.Write(" ' + $.datepicker.formatDate('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 101334, 36, false});
            
            #line 1322 "ticket.js.aspx"
// The user's JDateFormat, HTML-encoded, is the format argument here, so the date in this line
// follows the same format as the date pickers set up earlier.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().JDateFormat));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 101370, 67, true});
            
            #line default
            #line hidden
// Adds the hours and minutes from the same date object after the formatted date, then the text
// written next.
__w.Write("', date) + ' ' + (date).getHours() + ':' + (date).getMinutes() + ' ");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 101437, 23, false});
            
            #line 1322 "ticket.js.aspx"
// Text before the bold user name usr.
__w.Write(GARTATRO.Tr.Do("by", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 101460, 149, true});
            
            #line 1322 "ticket.js.aspx"
// Closes the update line and binds the #inserttemplate click through $(document).on, which also
// reaches the anchor appended to the editor toolbar after the page loads. preventDefault keeps the
// "#" href from moving the page.
__w.Write(" <b>' + usr + '</b>');\r\n    }\r\n\r\n    $(document).on('click', '#inserttemplate', function (e) {\r\n        e.preventDefault();\r\n        StandardDialog('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 101609, 25, false});
            
            #line 1326 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 101634, 91, true});
            
            #line default
            #line hidden
// Template selection URL with new=1 and the client id from window.fromuserid.
__w.Write("helpdesk/HelpdeskActions.aspx?action=selecttemplate&new=1&clientid=' + window.fromuserid, '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 101725, 36, false});
            
            #line 1326 "ticket.js.aspx"
// Title of the template dialog.
__w.Write(GARTATRO.Tr.Do("Insert template", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 101761, 958, true});
            
            #line default
            #line hidden
// 958 bytes from 365517, ending at 366475.
WriteUTF8ResourceString(__w,365517,958,true);

            #line 1326 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 102719, 25, false});
            
            #line 1334 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 102744, 718, true});
            
            #line default
            #line hidden
// 718 bytes from 366475, ending at 367193.
WriteUTF8ResourceString(__w,366475,718,true);

            #line 1334 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 103462, 25, false});
            
            #line 1339 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 103487, 62, true});
            
            #line 1339 "ticket.js.aspx"
// Knowledge base selection URL with new=1; it does not include the ticket id.
__w.Write("helpdesk/HelpdeskActions.aspx?action=selectknowledge&new=1', '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 103549, 35, false});
            
            #line 1339 "ticket.js.aspx"
// Title of the knowledge base link dialog.
__w.Write(GARTATRO.Tr.Do("Insert KB link", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 103584, 766, true});
            
            #line default
            #line hidden
// 766 bytes from 367193, ending at 367959.
WriteUTF8ResourceString(__w,367193,766,true);

            #line 1339 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 104350, 57, false});
            
            #line 1346 "ticket.js.aspx"
// First sentence of the ignore prompt; the literal after it adds ". ".
__w.Write(GARTATRO.Tr.Do("You are about to ignore this ticket", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 104407, 2, true});
            
            #line 1346 "ticket.js.aspx"
// Separator between the two looked-up sentences.
__w.Write(". ");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 104409, 37, false});
            
            #line 1346 "ticket.js.aspx"
// Second sentence; the question mark comes from the next literal.
__w.Write(GARTATRO.Tr.Do("Is this correct", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 104446, 105, true});
            
            #line 1346 "ticket.js.aspx"
// Closes msg with "?'" and posts only after a truthy confirmation.
__w.Write("?';\r\n        CustomConfirmdialog(msg, function(data) {\r\n            if (data) {\r\n                $.post('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 104551, 25, false});
            
            #line 1348 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 104576, 225, true});
            
            #line default
            #line hidden
// Posts to the declarespam action of HelpdeskActions2.aspx with the ticket id, and navigates away
// only when the parsed response has no Error.
__w.Write("helpdesk/HelpdeskActions2.aspx?action=declarespam&tid=' + window.ticketid, function (data) {\r\n                    var ret = $.parseJSON(data);\r\n                    if(!ret.Error) {\r\n                        window.location = '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 104801, 25, false});
            
            #line 1351 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 104826, 369, true});
            
            #line default
            #line hidden
// 369 bytes from 367959, ending at 368328.
WriteUTF8ResourceString(__w,367959,369,true);

            #line 1351 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 105195, 25, false});
            
            #line 1358 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 105220, 220, true});
            
            #line default
            #line hidden
// Opens the knowledge base page with tickart set to the current ticket in a new window ('_blank').
// The .editnote handler that follows reads the note id from the clicked element's data-id
// attribute.
__w.Write("Knowledgebase/Default.aspx?tickart=' + window.ticketid, '_blank');\r\n    });\r\n\r\n    $(document).on('click', '.editnote', function(e) {\r\n        e.preventDefault();\r\n        var element = $(this);\r\n        StandardDialog('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 105440, 25, false});
            
            #line 1364 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 105465, 79, true});
            
            #line default
            #line hidden
// Edit-note dialog URL using the data-id of the clicked element.
__w.Write("helpdesk/HelpdeskActions.aspx?action=editnote&id=' + element.attr('data-id'), '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 105544, 28, false});
            
            #line 1364 "ticket.js.aspx"
// Title of the edit-note dialog.
__w.Write(GARTATRO.Tr.Do("Edit note", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 105572, 609, true});
            
            #line default
            #line hidden
// 609 bytes from 368328, ending at 368937.
WriteUTF8ResourceString(__w,368328,609,true);

            #line 1364 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 106181, 42, false});
            
            #line 1368 "ticket.js.aspx"
// Title attribute for the note history link; the same phrase is used for the earlier history icon
// and the history dialog further down.
__w.Write(GARTATRO.Tr.Do("Note editing history", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 106223, 19, true});
            
            #line 1368 "ticket.js.aspx"
__w.Write("\"><img alt=\"\" src=\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 106242, 26, false});
            
            #line 1368 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 106268, 567, true});
            
            #line default
            #line hidden
// 567 bytes from 368937, ending at 369504.
WriteUTF8ResourceString(__w,368937,567,true);

            #line 1368 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 106835, 25, false});
            
            #line 1437 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 106860, 1834, true});
            
            #line default
            #line hidden
// 1834 bytes from 369504, ending at 371338.
WriteUTF8ResourceString(__w,369504,1834,true);

            #line 1437 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 108694, 46, false});
            
            #line 1440 "ticket.js.aspx"
// Shown inside a span when an image preview cannot be loaded; the literal adds the full stop and
// closes the span.
__w.Write(GARTATRO.Tr.Do("Image cannot be displayed", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 108740, 97, true});
            
            #line 1440 "ticket.js.aspx"
// When imgtxt is exactly "ics" a separate post is made instead of the image preview.
__w.Write(".</span>');\r\n            });\r\n        }\r\n        else if(imgtxt == \"ics\") {\r\n            $.post('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 108837, 25, false});
            
            #line 1446 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 108862, 1117, true});
            
            #line default
            #line hidden
// 1117 bytes from 371338, ending at 372455.
WriteUTF8ResourceString(__w,371338,1117,true);

            #line 1446 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 109979, 25, false});
            
            #line 1446 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 110004, 225, true});
            
            #line default
            #line hidden
// Both mouseover and mouseout on #attachmentdisplay hide the preview and put the spinner image
// back, so the next preview always starts from the spinner.
__w.Write("img/spinner.gif\" width=\"32\" height=\"32\"/>');\r\n    });\r\n    \r\n    $(document).on('mouseover', '#attachmentdisplay', function() {\r\n        $('#attachmentdisplay').hide();\r\n        $('#attachmentdisplay').html('<img alt=\"\" src=\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 110229, 25, false});
            
            #line 1450 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 110254, 218, true});
            
            #line default
            #line hidden
// mouseout repeats the reset done on mouseover; the src of the spinner begins with the prefix
// written next.
__w.Write("img/spinner.gif\" width=\"32\" height=\"32\"/>');\r\n    });\r\n    $(document).on('mouseout', '#attachmentdisplay', function() {\r\n        $('#attachmentdisplay').hide();\r\n        $('#attachmentdisplay').html('<img alt=\"\" src=\"");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 110472, 25, false});
            
            #line 1455 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 110497, 3026, true});
            
            #line default
            #line hidden
// 3026 bytes from 372455, ending at 375481.
WriteUTF8ResourceString(__w,372455,3026,true);

            #line 1455 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 113523, 25, false});
            
            #line 1461 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 113548, 161, true});
            
            #line default
            #line hidden
// The add-asset URL carries the ticket id and window.fromuserid, and adds "&aid=" plus
// window.assetid only when assetid is not an empty string; with assetid '' the URL ends at the cid
// value.
__w.Write("helpdesk/HelpdeskActions.aspx?action=addasset&tid=' + window.ticketid + '&cid=' + window.fromuserid + (window.assetid == '' ? '' : ('&aid=' + window.assetid)), '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 113709, 28, false});
            
            #line 1461 "ticket.js.aspx"
// Title of the add-asset dialog.
__w.Write(GARTATRO.Tr.Do("Add asset", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 113737, 233, true});
            
            #line default
            #line hidden
// For each row in ret.AddedRows, calls Addasset with its first three columns; forEach passes the
// row as the first argument, here named key. It then schedules Getnewnotes 150 ms later and keeps
// the timer in window.t.
__w.Write("', function (data) {\r\n        var ret = $.parseJSON(data);\r\n\r\n        ret.AddedRows.forEach(function (key, val) {\r\n            Addasset(key[0], key[1], key[2]);\r\n        });\r\n        window.t = setTimeout(Getnewnotes, 150);\r\n    }, '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 113970, 45, false});
            
            #line 1467 "ticket.js.aspx"
// Caption of the add-asset button, written into the single-quoted argument the literal opened.
__w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Add", true)));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 114015, 178, true});
            
            #line default
            #line hidden
// Registers the #addtoassets click handler only when window.assetid is not an empty string, so
// with no asset the element has no such handler at all.
__w.Write("', tmprow);\r\n    });\r\n\r\n    if(window.assetid != \'\') \r\n    {\r\n        $(document).on(\'click\', \'#addtoassets\', function(e) {\r\n            e.preventDefault();\r\n            $.post(\'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 114193, 25, false});
            
            #line 1473 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 114218, 617, true});
            
            #line default
            #line hidden
// 617 bytes from 375481, ending at 376098.
WriteUTF8ResourceString(__w,375481,617,true);

            #line 1473 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 114835, 25, false});
            
            #line 1473 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 114860, 78, true});
            
            #line default
            #line hidden
// URL of the dialog for editing the ticket's client data.
__w.Write("helpdesk/HelpdeskActions.aspx?action=edittickclient&tid=' + window.ticketid, '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 114938, 36, false});
            
            #line 1473 "ticket.js.aspx"
// Title of the client data dialog.
__w.Write(GARTATRO.Tr.Do("Edit user data", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 114974, 733, true});
            
            #line default
            #line hidden
// 733 bytes from 376098, ending at 376831.
WriteUTF8ResourceString(__w,376098,733,true);

            #line 1473 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 115707, 25, false});
            
            #line 1475 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 115732, 86, true});
            
            #line default
            #line hidden
// Note history URL using the data-id of the clicked element.
__w.Write("helpdesk/HelpdeskActions.aspx?action=editnotehistory&id=\' + $(this).attr(\'data-id\'), \'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 115818, 42, false});
            
            #line 1475 "ticket.js.aspx"
__w.Write(GARTATRO.Tr.Do("Note editing history", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 115860, 826, true});
            
            #line default
            #line hidden
// 826 bytes from 376831, ending at 377657.
WriteUTF8ResourceString(__w,376831,826,true);

            #line 1475 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 116686, 25, false});
            
            #line 1498 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 116711, 352, true});
            
            #line default
            #line hidden
// 352 bytes from 377657, ending at 378009.
WriteUTF8ResourceString(__w,377657,352,true);

            #line 1498 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 117063, 25, false});
            
            #line 1500 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 117088, 276, true});
            
            #line default
            #line hidden
// 276 bytes from 378009, ending at 378285.
WriteUTF8ResourceString(__w,378009,276,true);

            #line 1500 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 117364, 25, false});
            
            #line 1506 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 117389, 83, true});
            
            #line default
            #line hidden
// SLA change URL for the current ticket with one=1.
__w.Write("helpdesk/HelpdeskActions.aspx?action=changesla&id=' + window.ticketid + '&one=1', '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 117472, 30, false});
            
            #line 1506 "ticket.js.aspx"
// Title of the SLA change dialog.
__w.Write(GARTATRO.Tr.Do("Alter SLA", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 117502, 236, true});
            
            #line default
            #line hidden
// On a response with Error set, shows data.Emsg as an error; otherwise refreshes through
// Getnewnotes after 150 ms, the same delayed refresh used after adding assets.
__w.Write("', function (data) {\r\n            data = JSON.parse(data);\r\n            if (data.Error) {\r\n                CustomAlert(data.Emsg, 'Error', 'error');\r\n            }\r\n            else window.t = setTimeout(Getnewnotes, 150);\r\n        }, '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 117738, 46, false});
            
            #line 1512 "ticket.js.aspx"
// Caption of the SLA change button.
__w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Alter", true)));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 117784, 186, true});
            
            #line default
            #line hidden
// Binds #addcustomsla: tmprow is an object with one key, the ticket id, mapped to an empty string,
// and it is passed as the last argument of the dialog call.
__w.Write("', tmprow);\r\n    });\r\n    \r\n    $(document).on('click', '#addcustomsla', function() {\r\n        var tmprow = new Object();\r\n        tmprow[window.ticketid] = '';\r\n        StandardDialog('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 117970, 25, false});
            
            #line 1520 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 117995, 83, true});
            
            #line default
            #line hidden
// Custom SLA dialog URL, also with one=1.
__w.Write("helpdesk/HelpdeskActions.aspx?action=customsla&id=' + window.ticketid + '&one=1', '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 118078, 31, false});
            
            #line 1520 "ticket.js.aspx"
// Title of the custom SLA dialog.
__w.Write(GARTATRO.Tr.Do("Custom SLA", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 118109, 236, true});
            
            #line default
            #line hidden
// Same error-or-refresh callback as the SLA change dialog.
__w.Write("', function (data) {\r\n            data = JSON.parse(data);\r\n            if (data.Error) {\r\n                CustomAlert(data.Emsg, 'Error', 'error');\r\n            }\r\n            else window.t = setTimeout(Getnewnotes, 150);\r\n        }, '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 118345, 23, false});
            
            #line 1526 "ticket.js.aspx"
// HTML-encoded button caption, so a returned "&" arrives as "&amp;".
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Ok", true)));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 118368, 113, true});
            
            #line default
            #line hidden
// Binds #removesla and opens a confirmation whose message is written next.
__w.Write("', tmprow);\r\n    });\r\n    \r\n    $(document).on('click', '#removesla', function() {\r\n        CustomConfirmdialog('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 118481, 77, false});
            
            #line 1531 "ticket.js.aspx"
// Confirmation text; the literal after it adds the question mark.
__w.Write(GARTATRO.Tr.Do("Are you sure you want to remove this SLA from the ticket", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 118558, 253, true});
            
            #line default
            #line hidden
// After a truthy answer, hides #singleslastatus, #increaseslatime and #removesla before the post,
// so these controls disappear without waiting for the response.
__w.Write("?', function(data) {\r\n            if (data) {\r\n                var strids = window.ticketid;\r\n                $('#singleslastatus').hide();\r\n                $('#increaseslatime').hide();\r\n                $('#removesla').hide();\r\n                $.post('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 118811, 25, false});
            
            #line 1538 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 118836, 651, true});
            
            #line default
            #line hidden
// 651 bytes from 378285, ending at 378936.
WriteUTF8ResourceString(__w,378285,651,true);

            #line 1538 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 119487, 25, false});
            
            #line 1543 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 119512, 376, true});
            
            #line default
            #line hidden
// 376 bytes from 378936, ending at 379312.
WriteUTF8ResourceString(__w,378936,376,true);

            #line 1543 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 119888, 25, false});
            
            #line 1549 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 119913, 75, true});
            
            #line default
            #line hidden
// Team change URL for the current ticket.
__w.Write("helpdesk/HelpdeskActions.aspx?action=changeteams&tid=' + window.ticketid, '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 119988, 31, false});
            
            #line 1549 "ticket.js.aspx"
// Title of the team change dialog.
__w.Write(GARTATRO.Tr.Do("Alter team", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 120019, 505, true});
            
            #line default
            #line hidden
// 505 bytes from 379312, ending at 379817.
WriteUTF8ResourceString(__w,379312,505,true);

            #line 1549 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 120524, 23, false});
            
            #line 1555 "ticket.js.aspx"
// HTML-encoded caption of the team dialog button.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Ok", true)));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 120547, 208, true});
            
            #line default
            #line hidden
// Binds #changetype with the same one-key tmprow object as the other single-ticket dialogs.
__w.Write("', tmprow);\r\n            }\r\n        });\r\n    });\r\n\r\n    $(document).on('click', '#changetype', function() {\r\n        var tmprow = new Object();\r\n        tmprow[window.ticketid] = '';\r\n        StandardDialog('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 120755, 25, false});
            
            #line 1561 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 120780, 75, true});
            
            #line default
            #line hidden
// Ticket type change URL.
__w.Write("helpdesk/HelpdeskActions.aspx?action=changetypes&tid=' + window.ticketid, '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 120855, 38, false});
            
            #line 1561 "ticket.js.aspx"
// Title of the ticket type dialog.
__w.Write(GARTATRO.Tr.Do("Alter ticket type", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 120893, 268, true});
            
            #line default
            #line hidden
// 268 bytes from 379817, ending at 380085.
WriteUTF8ResourceString(__w,379817,268,true);

            #line 1561 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 121161, 25, false});
            
            #line 1568 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 121186, 1005, true});
            
            #line default
            #line hidden
// 1005 bytes from 380085, ending at 381090.
WriteUTF8ResourceString(__w,380085,1005,true);

            #line 1568 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 122191, 46, false});
            
            #line 1574 "ticket.js.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Alter", true))));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 122237, 188, true});
            
            #line default
            #line hidden
// Binds #changepriority with the same one-key tmprow object.
__w.Write("', tmprow);\r\n    });\r\n    \r\n    $(document).on('click', '#changepriority', function() {\r\n        var tmprow = new Object();\r\n        tmprow[window.ticketid] = '';\r\n        StandardDialog('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 122425, 25, false});
            
            #line 1580 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 122450, 80, true});
            
            #line default
            #line hidden
// Priority change URL for the current ticket.
__w.Write("helpdesk/HelpdeskActions.aspx?action=changepriorities&tid=' + window.ticketid, '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 122530, 42, false});
            
            #line 1580 "ticket.js.aspx"
// Title of the priority dialog.
__w.Write(GARTATRO.Tr.Do("Alter ticket priority", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 122572, 311, true});
            
            #line default
            #line hidden
// 311 bytes from 381090, ending at 381401.
WriteUTF8ResourceString(__w,381090,311,true);

            #line 1580 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 122883, 30, false});
            
            #line 1583 "ticket.js.aspx"
// Label for .Cpriority after a successful change; the value is data.AddedRows[0][0] from the
// response.
__w.Write(GARTATRO.Tr.Do("Priority", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 122913, 72, true});
            
            #line 1583 "ticket.js.aspx"
// Writes the new priority and moves on to .Cpriority2, which gets the same value in bold.
__w.Write(": ' + data.AddedRows[0][0]);\r\n                $('.Cpriority2').html('<b>");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 122985, 30, false});
            
            #line 1584 "ticket.js.aspx"
// Bold label of the second priority element.
__w.Write(GARTATRO.Tr.Do("Priority", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 123015, 121, true});
            
            #line 1584 "ticket.js.aspx"
// After both elements are updated, removeTicketNotification is called with the current ticket id.
__w.Write(":</b> ' + data.AddedRows[0][0]);\r\n                removeTicketNotification(window.ticketid);\r\n            }\r\n        }, '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 123136, 46, false});
            
            #line 1586 "ticket.js.aspx"
// HTML-encoded caption of the priority button.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Alter", true))));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 123182, 193, true});
            
            #line default
            #line hidden
// Binds .addsubscriber; a data-type of '-1' takes a direct post instead of the dialog below.
__w.Write("', tmprow);\r\n    });\r\n\r\n    $(document).on('click', '.addsubscriber', function() {\r\n        var strids = window.ticketid;\r\n        if ($(this).attr('data-type') == '-1') {\r\n            $.post('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 123375, 25, false});
            
            #line 1590 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 123400, 514, true});
            
            #line default
            #line hidden
// 514 bytes from 381401, ending at 381915.
WriteUTF8ResourceString(__w,381401,514,true);

            #line 1590 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 123914, 36, false});
            
            #line 1590 "ticket.js.aspx"
// Title used for the first data-type test in the chunk before; the literal after it tests '2'.
__w.Write(GARTATRO.Tr.Do("Secondary agent", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 123950, 67, true});
            
            #line 1590 "ticket.js.aspx"
// A data-type of '2' gets the text written next.
__w.Write("';\r\n            else if($(this).attr('data-type') == '2') title = '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 124017, 40, false});
            
            #line 1591 "ticket.js.aspx"
// Title for data-type '2'.
__w.Write(GARTATRO.Tr.Do("Internal notes only", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 124057, 30, true});
            
            #line 1591 "ticket.js.aspx"
// Any other data-type falls back to the text written next.
__w.Write("';\r\n            else title = '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 124087, 31, false});
            
            #line 1592 "ticket.js.aspx"
// Fallback title for the remaining subscription types.
__w.Write(GARTATRO.Tr.Do("Watch Only", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 124118, 32, true});
            
            #line 1592 "ticket.js.aspx"
// Opens the subscription dialog whose URL starts with the prefix written next.
__w.Write("';\r\n            StandardDialog('");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 124150, 25, false});
            
            #line 1593 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 124175, 106, true});
            
            #line default
            #line hidden
// Subscription URL with the clicked element's data-type and strids, which holds window.ticketid.
__w.Write("helpdesk/HelpdeskActions.aspx?action=addsubscription&type=' + $(this).attr('data-type') + '&id='+strids, '");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 124281, 46, false});
            
            #line 1593 "ticket.js.aspx"
// Fixed dialog title; the per-type title chosen above is used by the chunk that follows.
__w.Write(GARTATRO.Tr.Do("Subscribe agent to ticket", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 124327, 398, true});
            
            #line default
            #line hidden
// 398 bytes from 381915, ending at 382313.
WriteUTF8ResourceString(__w,381915,398,true);

            #line 1593 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                // Span flagged false for the if statement below; when the condition is false the
                // End after the closing brace closes this span.
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 124725, 162, false});
            
            #line 1601 "ticket.js.aspx"
 // Server-side check: the removal script between these braces is written only when the current
 // user is an agent and is in the AlterSubscribers role. When the check fails, no part of it
 // reaches the browser, so the client has no remove-subscriber handler at all.
 if (GARTATRO.User.Current().IsAgent() && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSubscribers) && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSubscribers)) {
                
                // Closes the span of the if statement on the path where the check passed.
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 124887, 302, true});
            
            #line default
            #line hidden
// 302 bytes from 382313, ending at 382615.
WriteUTF8ResourceString(__w,382313,302,true);

            #line 1601 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 125189, 68, false});
            
            #line 1601 "ticket.js.aspx"
// Confirmation text for removing a subscriber.
__w.Write(GARTATRO.Tr.Do("Are you sure you want to remove this subscriber", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 125257, 1124, true});
            
            #line default
            #line hidden
// 1124 bytes from 382615, ending at 383739.
WriteUTF8ResourceString(__w,382615,1124,true);

            #line 1601 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 126381, 25, false});
            
            #line 1603 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 126406, 667, true});
            
            #line default
            #line hidden
// 667 bytes from 383739, ending at 384406.
WriteUTF8ResourceString(__w,383739,667,true);

            #line 1603 "ticket.js.aspx"
                
                // Closes the span of the last chunk inside the permission block; the next Begin
                // then covers the closing brace.
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 127073, 7, false});
            
            #line 1606 "ticket.js.aspx"
 } 
                // Both outcomes of the permission check arrive here, so this End closes either the
                // span of the if statement or that of its closing brace.
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 127080, 204, true});
            
            #line default
            #line hidden
// Binds .followupedit; a data-length of '-2' opens the custom follow-up dialog, and other values
// are handled by the chunk further down.
__w.Write("\r\n\r\n    $(document).on(\'click\', \'.followupedit\', function(e) {\r\n        e.preventDefault();\r\n        var element = $(this);\r\n        if($(this).attr(\'data-length\') == \'-2\') {\r\n            StandardDialog(\'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 127284, 25, false});
            
            #line 1611 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 127309, 80, true});
            
            #line default
            #line hidden
// Custom follow-up URL for the current ticket.
__w.Write("helpdesk/HelpdeskActions.aspx?action=addcustomfollowup&id=\' + window.ticketid, \'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 127389, 41, false});
            
            #line 1611 "ticket.js.aspx"
// Title of the custom follow-up dialog.
__w.Write(GARTATRO.Tr.Do("Add custom follow up", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 127430, 352, true});
            
            #line default
            #line hidden
// 352 bytes from 384406, ending at 384758.
WriteUTF8ResourceString(__w,384406,352,true);

            #line 1611 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 127782, 25, false});
            
            #line 1614 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 127807, 712, true});
            
            #line default
            #line hidden
// 712 bytes from 384758, ending at 385470.
WriteUTF8ResourceString(__w,384758,712,true);

            #line 1614 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 128519, 33, false});
            
            #line 1619 "ticket.js.aspx"
// Title of the assign dialog.
__w.Write(GARTATRO.Tr.Do("Assign Ticket", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 128552, 134, true});
            
            #line default
            #line hidden
// On return, sets the text of span.Cagent to the second column of the first added row and opens
// its title attribute for the text written next.
__w.Write("', function (data) {\r\n            var ret = $.parseJSON(data);\r\n            $(\"span.Cagent\").text(ret.AddedRows[0][1]).attr(\'title\', \'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 128686, 26, false});
            
            #line 1623 "ticket.js.aspx"
// Title value of the agent element after assignment.
__w.Write(GARTATRO.Tr.Do("Agent", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 128712, 271, true});
            
            #line default
            #line hidden
// 271 bytes from 385470, ending at 385741.
WriteUTF8ResourceString(__w,385470,271,true);

            #line 1623 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 128983, 27, false});
            
            #line 1628 "ticket.js.aspx"
// HTML-encoded caption of the assign button.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Assign", true)));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 129010, 597, true});
            
            #line default
            #line hidden
// 597 bytes from 385741, ending at 386338.
WriteUTF8ResourceString(__w,385741,597,true);

            #line 1628 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 129607, 25, false});
            
            #line 1644 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 129632, 576, true});
            
            #line default
            #line hidden
// 576 bytes from 386338, ending at 386914.
WriteUTF8ResourceString(__w,386338,576,true);

            #line 1644 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 130208, 25, false});
            
            #line 1650 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 130233, 1380, true});
            
            #line default
            #line hidden
// 1380 bytes from 386914, ending at 388294.
WriteUTF8ResourceString(__w,386914,1380,true);

            #line 1650 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 131613, 25, false});
            
            #line 1652 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 131638, 78, true});
            
            #line default
            #line hidden
// Duplicate ticket URL for the current ticket.
__w.Write("helpdesk/HelpdeskActions.aspx?action=duplicateticket&id=\' + window.ticketid, \'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 131716, 37, false});
            
            #line 1652 "ticket.js.aspx"
// Title of the duplicate dialog.
__w.Write(GARTATRO.Tr.Do("Duplicate ticket", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 131753, 225, true});
            
            #line default
            #line hidden
// When ret.Error is set, ret.Emsg is shown as the error text; otherwise the browser is sent to the
// ticket page.
__w.Write("\', function (data) {\r\n            var ret = $.parseJSON(data);\r\n            if(ret.Error) {\r\n                CustomAlert(ret.Emsg, \"Error during saving to DB...\", \"error\");\r\n            }\r\n            else window.location = \'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 131978, 25, false});
            
            #line 1655 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 132003, 210, true});
            
            #line default
            #line hidden
__w.Write("helpdesk/Ticket.aspx?tid=\' + ret.Emsg;\r\n        });\r\n    });\r\n\r\n    $(document).on(\'click\', \'.deleteccuser\', function(e) {\r\n        e.preventDefault();\r\n        var dit = $(this);\r\n        CustomConfirmdialog(\'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 132213, 65, false});
            
            #line 1660 "ticket.js.aspx"
// Confirmation text for removing a CC user.
__w.Write(GARTATRO.Tr.Do("Are you sure you want to remove this CC user", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 132278, 1003, true});
            
            #line default
            #line hidden
// 1003 bytes from 388294, ending at 389297.
WriteUTF8ResourceString(__w,388294,1003,true);

            #line 1660 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 133281, 25, false});
            
            #line 1662 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 133306, 602, true});
            
            #line default
            #line hidden
// 602 bytes from 389297, ending at 389899.
WriteUTF8ResourceString(__w,389297,602,true);

            #line 1662 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 133908, 25, false});
            
            #line 1669 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 133933, 75, true});
            
            #line default
            #line hidden
// URL of the dialog for adding a CC client to the current ticket.
__w.Write("helpdesk/HelpdeskActions.aspx?action=addccclient&tid=\' + window.ticketid, \'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 134008, 32, false});
            
            #line 1669 "ticket.js.aspx"
// Title of the add-CC dialog; unlike the earlier add-CC title it is not HTML-encoded here.
__w.Write(GARTATRO.Tr.Do("Add CC user", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 134040, 298, true});
            
            #line default
            #line hidden
// 298 bytes from 389899, ending at 390197.
WriteUTF8ResourceString(__w,389899,298,true);

            #line 1669 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 134338, 63, false});
            
            #line 1683 "ticket.js.aspx"
// Text shown when the action is refused; the literal after it adds the full stop and closes the
// alert and handlers.
__w.Write(GARTATRO.Tr.Do("You are not allowed to perform this action", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 134401, 164, true});
            
            #line default
            #line hidden
// Binds #removeccclient and opens its dialog.
__w.Write(".\');\r\n            }\r\n        });\r\n    });\r\n    \r\n    $(document).on(\'click\', \'#removeccclient\', function(e) {\r\n        e.preventDefault();\r\n        StandardDialog(\'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 134565, 25, false});
            
            #line 1691 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 134590, 78, true});
            
            #line default
            #line hidden
// Remove-CC URL for the current ticket.
__w.Write("helpdesk/HelpdeskActions.aspx?action=removeccclient&tid=\' + window.ticketid, \'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 134668, 33, false});
            
            #line 1691 "ticket.js.aspx"
// Called with the phrase alone, without the second argument most other Tr.Do calls in this file
// pass.
__w.Write(GARTATRO.Tr.Do("Remove CC user(s)"));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 134701, 1021, true});
            
            #line default
            #line hidden
// 1021 bytes from 390197, ending at 391218.
WriteUTF8ResourceString(__w,390197,1021,true);

            #line 1691 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 135722, 25, false});
            
            #line 1694 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 135747, 359, true});
            
            #line default
            #line hidden
// 359 bytes from 391218, ending at 391577.
WriteUTF8ResourceString(__w,391218,359,true);

            #line 1694 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 136106, 108, false});
            
            #line 1697 "ticket.js.aspx"
// In a C# string \' is a plain apostrophe, so the phrase passed to Tr.Do reads "agent's" with an
// ordinary apostrophe.
__w.Write(GARTATRO.Tr.Do("Users will be able to see agent\'s names in E-mails. Are you sure you want to change this", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 136214, 137, true});
            
            #line default
            #line hidden
// Closes msg with "?'", keeps the clicked element in element for later use, and posts only after a
// truthy confirmation.
__w.Write("?\';\r\n        var element = $(this);\r\n        CustomConfirmdialog(msg, function(data) {\r\n            if (data) {\r\n                $.post(\'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 136351, 25, false});
            
            #line 1700 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 136376, 769, true});
            
            #line default
            #line hidden
// 769 bytes from 391577, ending at 392346.
WriteUTF8ResourceString(__w,391577,769,true);

            #line 1700 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 137145, 25, false});
            
            #line 1705 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 137170, 616, true});
            
            #line default
            #line hidden
// 616 bytes from 392346, ending at 392962.
WriteUTF8ResourceString(__w,392346,616,true);

            #line 1705 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 137786, 25, false});
            
            #line 1711 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 137811, 81, true});
            
            #line default
            #line hidden
// Assign-to-me URL: me=1 together with the current ticket id.
__w.Write("helpdesk/HelpdeskActions.aspx?action=assigntickets&me=1&id=\' + window.ticketid, \'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 137892, 33, false});
            
            #line 1711 "ticket.js.aspx"
// Title of the assign-to-me dialog.
__w.Write(GARTATRO.Tr.Do("Assign to me", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 137925, 466, true});
            
            #line default
            #line hidden
// 466 bytes from 392962, ending at 393428.
WriteUTF8ResourceString(__w,392962,466,true);

            #line 1711 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 138391, 27, false});
            
            #line 1716 "ticket.js.aspx"
// HTML-encoded caption of the assign-to-me button.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Assign", true)));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 138418, 158, true});
            
            #line default
            #line hidden
// Binds #deleteticket; the confirmation text is built from two looked-up sentences joined by "? "
// and ended by "!".
__w.Write("\', tmprow);\r\n        }\r\n    });\r\n    \r\n    $(document).on(\'click\', \'#deleteticket\', function (e) {\r\n        e.preventDefault();\r\n        CustomConfirmdialog(\'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 138576, 64, false});
            
            #line 1720 "ticket.js.aspx"
// First sentence; the question mark and space come from the literal after it.
__w.Write(GARTATRO.Tr.Do("Are you sure you want to delete this ticket", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 138640, 2, true});
            
            #line 1720 "ticket.js.aspx"
// Joins the question to the warning that follows.
__w.Write("? ");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 138642, 48, false});
            
            #line 1720 "ticket.js.aspx"
// Warning sentence; the literal after it adds "!" and posts only after a truthy answer.
__w.Write(GARTATRO.Tr.Do("This action is irreversible", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 138690, 72, true});
            
            #line default
            #line hidden
// Closes the confirmation text and starts the post whose URL begins with the prefix written next.
__w.Write("!\', function (data) {\r\n            if (data) {\r\n                $.post(\'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 138762, 25, false});
            
            #line 1722 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 138787, 573, true});
            
            #line default
            #line hidden
// 573 bytes from 393428, ending at 394001.
WriteUTF8ResourceString(__w,393428,573,true);

            #line 1722 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 139360, 25, false});
            
            #line 1729 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 139385, 78, true});
            
            #line default
            #line hidden
// URL of the dialog for editing the ticket's subject and description.
__w.Write("helpdesk/HelpdeskActions.aspx?action=editdescription&id=\' + window.ticketid, \'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 139463, 47, false});
            
            #line 1729 "ticket.js.aspx"
// Title of the description dialog, called without the second Tr.Do argument.
__w.Write(GARTATRO.Tr.Do("Edit ticket subject/description"));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 139510, 449, true});
            
            #line default
            #line hidden
// 449 bytes from 394001, ending at 394450.
WriteUTF8ResourceString(__w,394001,449,true);

            #line 1729 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 139959, 25, false});
            
            #line 1736 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 139984, 243, true});
            
            #line default
            #line hidden
// Opens the description history for the current ticket, then binds .settimeworked, which passes
// the ticket id and the clicked element's data-nid.
__w.Write("helpdesk/HelpdeskActions.aspx?action=editdescriptionhistory&id=\' + window.ticketid);\r\n    });\r\n\r\n    $(document).on(\'click\', \'.settimeworked\', function(e) {\r\n        e.preventDefault();\r\n        var element = $(this);\r\n        StandardDialog(\'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 140227, 25, false});
            
            #line 1741 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 140252, 113, true});
            
            #line default
            #line hidden
// Time-worked URL with the ticket id as id and the note id as nid.
__w.Write("helpdesk/HelpdeskActions.aspx?action=settimeworked&id=\' + window.ticketid + \'&nid=\' + $(this).attr(\'data-nid\'), \'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 140365, 39, false});
            
            #line 1741 "ticket.js.aspx"
// Title of the time-worked dialog.
__w.Write(GARTATRO.Tr.Do("Set time worked on", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 140404, 414, true});
            
            #line default
            #line hidden
// 414 bytes from 394450, ending at 394864, the last chunk of the full script.
WriteUTF8ResourceString(__w,394450,414,true);

            #line 1741 "ticket.js.aspx"
                
                
                // Span of the brace that ends the "access" block; on the full-script path this
                // span is closed by the End after the else branch, since the else body is skipped.
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 140818, 15, false});
            
            #line 1742 "ticket.js.aspx"
 } else {
                
                // First step of the else branch of the "access" test; this End closes the span
                // still open since the Response.Expires block.
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 140833, 262, true});
            
            #line default
            #line hidden
// When "access" is not "1", these 262 bytes from 394864 are the only branch-specific text; the
// shared tail begins right after.
WriteUTF8ResourceString(__w,394864,262,true);

            #line 1743 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                // Span of the brace that ends the else branch.
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 141095, 5, false});
            
            #line 1744 "ticket.js.aspx"
 } 
                
                // Both outcomes of the "access" test meet here, so this End closes either the
                // brace span of the full-script path or that of the else branch.
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 141100, 262, true});
            
            #line default
            #line hidden
// Shared tail: 262 bytes from 395126, ending at 395388, written whichever way the "access" test
// went.
WriteUTF8ResourceString(__w,395126,262,true);

            #line 1745 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 141362, 42, false});
            
            #line 1751 "ticket.js.aspx"
// Text shown when the search input is too short; the literal after it adds "!" and returns before
// any navigation.
__w.Write(GARTATRO.Tr.Do("Not enough characters", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 141404, 85, true});
            
            #line default
            #line hidden
// Otherwise the error element #ticketsearcherr is given the text written next.
__w.Write("!\');\r\n            return;\r\n        } else {\r\n            $(\'#ticketsearcherr\').html(\'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 141489, 26, false});
            
            #line 1754 "ticket.js.aspx"
// Text placed in #ticketsearcherr when the input is long enough.
__w.Write(GARTATRO.Tr.Do("Empty", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 141515, 345, true});
            
            #line default
            #line hidden
// 345 bytes from 395388, ending at 395733.
WriteUTF8ResourceString(__w,395388,345,true);

            #line 1754 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 141860, 25, false});
            
            #line 1757 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 141885, 232, true});
            
            #line default
            #line hidden
// Takes the ticket id from the #ticketsearchleft value minus its first character, so a value of
// "x1234" opens ticket 1234. ShowLoading is called before navigating; the else branch builds a
// different search link.
__w.Write("helpdesk/ticket.aspx?tid=\' + $(\'#ticketsearchleft\').val().substring(1, $(\'#ticketsearchleft\').val().length);\r\n            ShowLoading();\r\n            window.location = srchlnk;\r\n        }\r\n        else {\r\n            var srchlnk = \'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 142117, 25, false});
            
            #line 1762 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 142142, 409, true});
            
            #line default
            #line hidden
// 409 bytes from 395733, ending at 396142.
WriteUTF8ResourceString(__w,395733,409,true);

            #line 1762 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 142551, 25, false});
            
            #line 1764 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 142576, 177, true});
            
            #line default
            #line hidden
// Delete-everywhere URL with the attachment id and the file id from the element's data; the
// confirmation below says the attachment is removed from all notes of the ticket.
__w.Write("helpdesk/HelpdeskActions.aspx?action=deleteattachment&attachmentid=\' + attachmentElement.data(\'id\') + \'&fileid=\' + attachmentElement.data(\'fileid\');\r\n\r\n    CustomConfirmdialog(\'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 142753, 98, false});
            
            #line 1766 "ticket.js.aspx"
// Confirmation text for removing the attachment from all notes.
__w.Write(GARTATRO.Tr.Do("Are you sure you want to remove this attachment from all notes of this ticket", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 142851, 747, true});
            
            #line default
            #line hidden
// 747 bytes from 396142, ending at 396889.
WriteUTF8ResourceString(__w,396142,747,true);

            #line 1766 "ticket.js.aspx"
                
                
                __PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 143598, 25, false});
            
            #line 1768 "ticket.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 143623, 135, true});
            
            #line default
            #line hidden
// Single-attachment URL with only the attachment id, no file id, matching the narrower
// confirmation written next.
__w.Write("helpdesk/HelpdeskActions.aspx?action=deletesingleattachment&attachmentid=\' + attachmentElement.data(\'id\');\r\n\r\n    CustomConfirmdialog(\'");

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 143758, 68, false});
            
            #line 1770 "ticket.js.aspx"
// Confirmation text for removing a single attachment.
__w.Write(GARTATRO.Tr.Do("Are you sure you want to remove this attachment", true));

            #line default
            #line hidden
__PageInspector_EndRenderTracing(new object[] { __w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/js/ticket.js.aspx", 143826, 1352, true});
            
            #line default
            #line hidden
// Final chunk: 1352 bytes from 396889, ending at 398241, which closes the script.
WriteUTF8ResourceString(__w,396889,1352,true);

            #line 1770 "ticket.js.aspx"
                
                
                // Closes the last span; no Begin follows, so every Begin in the method has been
                // matched by an End when rendering returns.
                __PageInspector_EndRenderTracing(new object[] { __w});
        }
    }
}
#pragma warning restore 1591
