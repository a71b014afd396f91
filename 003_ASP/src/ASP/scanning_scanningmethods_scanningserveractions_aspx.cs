/*
 * Renders the HTML body of a scan-target edit form into an HtmlTextWriter. Which inputs appear,
 * and which values they start with, depend on the request's "type" value and on the fields of the
 * CurrentInformation data row. Static markup comes from string literals or from contiguous chunks
 * of a UTF-8 resource, and dynamic values are written through HttpUtility.HtmlEncode. Each emitted
 * span is wrapped in a pair of __PageInspector_EndRenderTracing and
 * __PageInspector_BeginRenderTracing calls that carry the page path, a running offset, a length
 * and a literal flag. The method only reads Request, CurrentInformation and the row tables, so its
 * only effect is the text appended to the writer.
 */
using System;

namespace ASP {
    
    #line 1230 "C:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
    
[System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
public partial class scanning_scanningmethods_scanningserveractions_aspx : Scanning_ScanningMethods_ScanningServerActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Writes the form rows in a fixed order: scan target, domain DNS name, ADSI path,
        /// workgroup, an asset group select, an asset type select, a report select, IP range with
        /// ping and port options, OU and site filters, seven weekday schedule rows, recurrence, DNS
        /// and Enable. Row wrappers and labels are written for every type. Only the input cells,
        /// preset values and checked or selected flags vary with Request["type"]. The
        /// parameterContainer argument is not read here, and all output goes to __w in call order.
        /// </summary>
        private void __RenderacteditscantargetFrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
#line 46 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
// The first tracing call closes a span, not opens one. No Begin inside this method precedes it.
// From here on, every End closes the span opened by the nearest Begin before it, so the two calls
// alternate through the whole method.
__PageInspector_EndRenderTracing(new object[] {
__w});
// Tracing offsets run back to back. Each Begin's offset equals the previous Begin's offset plus
// its length. For example, 48340 + 1279 = 49619, which is the offset of the next Begin. The last
// argument is true for spans written as literal markup and false for spans of code or encoded
// expressions.
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
48340,
1279,
true});

#line 46 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                // Writes a 1279-long chunk of the page resource
                                                                // starting at offset 12013. The length matches the
                                                                // one in the tracing call above. The resource chunks
                                                                // in this method also sit end to end: 12013 + 1279 =
                                                                // 13292, where the next chunk starts. The chain
                                                                // continues through 16647, so resizing one chunk
                                                                // moves every later offset.
                                                                base.WriteUTF8ResourceString(__w, 12013, 1279, true);

#line default
#line hidden

#line 46 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                               
// Closes the literal span opened just above, before the code span for the first type test begins.
__PageInspector_EndRenderTracing(new object[] {
__w});
// Opens a false-flagged span of length 61 for the type test that follows. 49619 + 61 = 49680, the
// offset of the next literal span.
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
49619,
61,
false});

#line 63 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                         // Every branch in the form keys off Request["type"].
                                                         // The HttpRequest indexer searches the query string,
                                                         // form, cookies and server variables, and returns
                                                         // null when the key is absent. With a null type,
                                                         // each == test here is false, so no typed input is
                                                         // written. Types 7 and 10 get a target text box in
                                                         // this cell. Every other type leaves the row without
                                                         // it.
                                                         if (Request["type"] == "7" || Request["type"] == "10") { 

#line default
#line hidden

#line 63 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
// When type is 7 or 10, this End closes the code span opened before the test. Otherwise control
// skips ahead to the End after the block, which closes the same span. Begin and End therefore stay
// paired on both paths.
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
49680,
114,
true});

#line default
#line hidden
            // Opens the value attribute of the target input. The attribute stays open until the
            // literal written after the encoded Scantarget closes the quote.
            __w.Write("<td>\r\n                   <input type=\"text\" class=\"required targetadd\" name=\"target\" style=\"w" +
"idth: 230px;\" value=\"");

#line 65 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
49794,
37,
false});

#line default
#line hidden
            // HtmlEncode turns double quotes, ampersands and angle brackets into entities. A
            // Scantarget such as a"b<c is therefore written as a&quot;b&lt;c, and the value
            // attribute's quotes stay balanced.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Scantarget"]));

#line 65 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
49831,
27,
true});

#line default
#line hidden
            // Closes the value attribute and the target input, then indents for the optional
            // hidden field.
            __w.Write("\"  />\r\n                    ");

#line 66 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
49858,
33,
false});

#line default
#line hidden
 // Inside the 7-or-10 branch, only type 7 adds its hidden UniqueInformation field here. Type 10
 // gets its own hidden field later in the ADSI row, under the test for 10 or 11. Each of the two
 // types ends up with exactly one such field.
 if (Request["type"] == "7") { 

#line default
#line hidden

#line 66 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
49891,
79,
true});

#line default
#line hidden
            // Starts a hidden input named UniqueInformation. Other types write fields with the
            // same name holding other identifying values.
            __w.Write("\r\n                        <input type=\"hidden\" name=\"UniqueInformation\" value=\"");

#line 67 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
49970,
38,
false});

#line default
#line hidden
            // For type 7 the hidden identifier is the schedule's ScheduleID, encoded like the
            // visible fields.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["ScheduleID"]));

#line 67 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50008,
26,
true});

#line default
#line hidden
            // Closes the hidden ScheduleID input.
            __w.Write("\" />\r\n                    ");

#line 68 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
// The brace after this Begin ends the type-7 block, so this Begin runs only for type 7. The End
// that follows runs for both 7 and 10 and closes whichever span is open at that point.
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50034,
6,
false}); } 

#line default
#line hidden

#line 68 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
// Closes either the span opened inside the type-7 block or, for type 10, the code span opened
// before the nested test.
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50040,
41,
true});

#line default
#line hidden
            // Closes the target cell. Only types 7 and 10 reach this literal.
            __w.Write("\r\n                </td>\r\n                ");

#line 69 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
// The brace at the end of this call closes the 7-or-10 block opened at the first type test.
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50081,
6,
false}); } 

#line default
#line hidden

#line 69 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50087,
131,
true});

#line default
#line hidden
            // The DomainAS row and its label are written for every type. Only type 1 adds the
            // input cell, so other types get a row holding just the label.
            __w.Write("\r\n            </tr>\r\n            <tr class=\"DomainAS\">\r\n                <td><label>Domain DNS name: </label></td>\r\n                ");

#line 72 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50218,
54,
false});

#line default
#line hidden

#line 72 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                     // Type 1 is the only type that fills the domain row. The same type later
                     // fills the ADSI field with Netbiosname and renders the OU and site filter
                     // rows.
                     if (Request["type"] == "1") { 

#line default
#line hidden

#line 72 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50272,
105,
true});

#line default
#line hidden
            // Opens the DomDNS text input and its value attribute for type 1.
            __w.Write("\r\n                <td><input type=\"text\" class=\"required dns\" name=\"DomDNS\" style=\"width:" +
" 230px;\" value=\"");

#line 73 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50377,
38,
false});

#line default
#line hidden
            // Presets DomDNS with the row's Domainname, encoded.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Domainname"]));

#line 73 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50415,
79,
true});

#line default
#line hidden
            // Starts the hidden UniqueInformation field for type 1. Its value combines the domain
            // name and the NetBIOS name.
            __w.Write("\"/></td>\r\n                <input type=\"hidden\" name=\"UniqueInformation\" value" +
"=\"");

#line 74 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50494,
38,
false});

#line default
#line hidden
            // The hidden value starts with the same Domainname shown in the DomDNS box.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Domainname"]));

#line 74 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50532,
1,
true});

#line default
#line hidden
            // The literal parenthesis separates the two names. Domainname "corp.local" and
            // Netbiosname "corp" produce "corp.local(CORP)".
            __w.Write("(");

#line 74 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50533,
61,
false});

#line default
#line hidden
            // Netbiosname is converted to a string and upper-cased with the current culture before
            // encoding. A DBNull value converts to an empty string, which yields "corp.local()".
            // The ADSI field later writes Netbiosname without upper-casing.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Netbiosname"].ToString().ToUpper()));

#line 74 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50594,
23,
true});

#line default
#line hidden
            // Closes the parenthesised value and the hidden input.
            __w.Write(")\" />\r\n                ");

#line 75 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
// The brace after this Begin closes the type-1 block of the domain row.
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50617,
6,
false}); } 

#line default
#line hidden

#line 75 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50623,
234,
true});

#line default
#line hidden
            // Writes the AdsiPath row with its label and opens the adsi input's value attribute
            // for every type. Whether anything goes inside depends on the tests that follow.
            __w.Write("\r\n            </tr>\r\n            <tr class=\"AdsiPath\">\r\n                <td><label >Adsi Path: </label></td>" +
"\r\n                <td>\r\n                    <input type=\"text\" class=\"required adsi\" " +
"name=\"adsi\" style=\"width: 230px;\" value=\"");

#line 78 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50857,
87,
false});

#line default
#line hidden

#line 78 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                                                             // Types 8, 9 and 11 preset the adsi value with
                                                                                                                             // Scantarget. Types 7 and 10 read Scantarget into
                                                                                                                             // the target box instead, so the two fields never
                                                                                                                             // both receive it.
                                                                                                                             if (Request["type"] == "8" || Request["type"] == "9" || Request["type"] == "11") { 

#line default
#line hidden

#line 78 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50944,
37,
false});

#line default
#line hidden
            // Encodes Scantarget into the open adsi value attribute for types 8, 9 and 11.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Scantarget"]));

#line 78 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50981,
6,
false}); } 

#line default
#line hidden

#line 78 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
50987,
274,
true});

#line default
#line hidden
 // Writes resource chunk 13292, length 274, for every type. 13292 + 274 = 13566 is where the next
 // chunk begins.
 base.WriteUTF8ResourceString(__w, 13292, 274, true); 

#line default
#line hidden

#line 79 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
51261,
54,
false});

#line default
#line hidden

#line 79 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                                    // Only type 8 writes a hidden ScheduleID at this
                                                                                                    // point. Types 10 and 11 get theirs further down in
                                                                                                    // the same row. Type 9 writes no UniqueInformation
                                                                                                    // field anywhere in this method.
                                                                                                    if (Request["type"] == "8") { 

#line default
#line hidden

#line 79 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
51315,
79,
true});

#line default
#line hidden
            // Starts the hidden UniqueInformation input for type 8.
            __w.Write("\r\n                        <input type=\"hidden\" name=\"UniqueInformation\" value=\"");

#line 80 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
51394,
38,
false});

#line default
#line hidden
            // For type 8 the identifier is ScheduleID, as for types 7, 10 and 11.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["ScheduleID"]));

#line 80 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
51432,
26,
true});

#line default
#line hidden
            __w.Write("\" />\r\n                    ");

#line 81 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
51458,
6,
false}); } 

#line default
#line hidden

#line 81 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
51464,
294,
true});

#line default
#line hidden
 // Writes resource chunk 13566, length 294, for every type. It ends where chunk 13860 starts.
 base.WriteUTF8ResourceString(__w, 13566, 294, true); 

#line default
#line hidden

#line 82 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
51758,
140,
false});

#line default
#line hidden

#line 82 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                            // Picks the text written into the field that the
                                                                            // following quote closes. Types 7, 8, 9, 10 and 11
                                                                            // use Netbiosdomain, type 1 uses Netbiosname, and
                                                                            // every other type leaves it empty. The Begin just
                                                                            // before the else sits inside the first branch, so
                                                                            // the End after the chain closes the right span on
                                                                            // each path.
                                                                            if (Request["type"] == "8" || Request["type"] == "7" || Request["type"] == "9" ||Request["type"] == "10" || Request["type"] == "11") {

#line default
#line hidden

#line 82 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
51898,
40,
false});

#line default
#line hidden
            // Writes Netbiosdomain, encoded, for the five types in the list above.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Netbiosdomain"]));

#line 82 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
51938,
39,
false});

#line default
#line hidden
} else if (Request["type"] == "1") { 

#line default
#line hidden

#line 82 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
51977,
39,
false});

#line default
#line hidden
            // Type 1 writes Netbiosname as stored, without the upper-casing used in the hidden
            // domain value. A stored "corp" is shown here as "corp".
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Netbiosname"]));

#line 82 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
52016,
6,
false}); } 

#line default
#line hidden

#line 82 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
52022,
25,
true});

#line default
#line hidden
            // Closes the attribute value that the preceding branches filled, then closes the
            // input.
            __w.Write("\"/>\r\n                    ");

#line 83 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
52047,
66,
false});

#line default
#line hidden
 // Types 10 and 11 add their hidden ScheduleID here. Type 10 passed the target-row test but
 // skipped its type-7-only hidden field, so this is its only one.
 if (Request["type"] == "10" || Request["type"] == "11") { 

#line default
#line hidden

#line 83 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
52113,
75,
true});

#line default
#line hidden
            // Starts the hidden UniqueInformation input for types 10 and 11.
            __w.Write("\r\n                    <input type=\"hidden\" name=\"UniqueInformation\" value=\"");

#line 84 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
52188,
38,
false});

#line default
#line hidden
            // Writes ScheduleID, encoded, as the identifier for types 10 and 11.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["ScheduleID"]));

#line 84 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
52226,
26,
true});

#line default
#line hidden
            __w.Write("\" />\r\n                    ");

#line 85 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
52252,
6,
false}); } 

#line default
#line hidden

#line 85 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
52258,
152,
true});

#line default
#line hidden
            // Closes the ADSI row and starts the Workgroup row. The label is written for every
            // type.
            __w.Write("\r\n                </td>\r\n\r\n            </tr>\r\n            <tr class=\"Workgroup\">\r\n    " +
"            <td><label >Workgroup: </label></td>\r\n                ");

#line 89 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
52410,
33,
false});

#line default
#line hidden

#line 89 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                     // Only type 2 writes the workgroup input and its hidden identifier.
                     if (Request["type"] == "2") { 

#line default
#line hidden

#line 89 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
52443,
117,
true});

#line default
#line hidden
            // Opens the workgroup text input. The value is filled from the row's Workgroup field.
            __w.Write("\r\n                <td><input type=\"text\" name=\"workgroup\" class=\"required workgroup" +
"add\" style=\"width: 230px;\" value=\"");

#line 90 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
52560,
38,
false});

#line default
#line hidden
            // Presets the visible workgroup box with Workgroup, encoded.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Workgroup"]));

#line 90 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
52598,
58,
true});

#line default
#line hidden
            // Type 2 uses the workgroup name itself as the hidden UniqueInformation value, with no
            // suffix.
            __w.Write("\" /> <input type=\"hidden\" name=\"UniqueInformation\" value=\"");

#line 90 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
52656,
38,
false});

#line default
#line hidden
            // Writes the same Workgroup text a second time, as the hidden value.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Workgroup"]));

#line 90 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
52694,
27,
true});

#line default
#line hidden
            __w.Write("\" /></td>\r\n                ");

#line 91 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
52721,
5,
false}); } 

#line default
#line hidden

#line 91 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
52726,
347,
true});

#line default
#line hidden
 // Writes resource chunk 13860, length 347. 13860 + 347 = 14207, where the next chunk starts.
 base.WriteUTF8ResourceString(__w, 13860, 347, true); 

#line default
#line hidden

#line 92 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53073,
34,
false});

#line default
#line hidden

#line 92 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                          // Type 4 gets a select built from assetGroups, with the
                                          // row's current group preselected.
                                          if (Request["type"] == "4") { 

#line default
#line hidden

#line 92 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53107,
147,
true});

#line default
#line hidden
            // Opens the assetGroupSelect element. The options come from the loop below.
            __w.Write("\r\n                <td>\r\n                    <select id=\"assetGroupSelect\" name=\"assetGroupSelect\"  style=\"wi" +
"dth: 235px;\">\r\n                        ");

#line 94 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53254,
169,
false});

#line default
#line hidden

#line 94 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                         // Emits one option per assetGroups row. An option is marked selected when
                         // the string forms of the two AssetGroupID values are equal, so an int 5
                         // and a string "5" match. An empty table yields an empty select. Two rows
                         // sharing the current ID both carry selected. For type 4 the
                         // CurrentInformation row must have an AssetGroupID column, because the
                         // DataRow indexer throws ArgumentException for an unknown name.
                         foreach (System.Data.DataRow row in assetGroups.Rows) { if (CurrentInformation["AssetGroupID"].ToString() == row["AssetGroupID"].ToString()) { 

#line default
#line hidden

#line 94 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53423,
45,
true});

#line default
#line hidden
            // Starts the option for the matching row. The two branches differ only in the selected
            // attribute.
            __w.Write("\r\n                            <option value=\"");

#line 95 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53468,
25,
false});

#line default
#line hidden
            // The option value is the group's AssetGroupID, encoded.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetGroupID"]));

#line 95 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53493,
13,
true});

#line default
#line hidden
            // Marks this option as the current group.
            __w.Write("\"  selected >");

#line 95 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53506,
23,
false});

#line default
#line hidden
            // The visible option text is the AssetGroup name, not its ID.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetGroup"]));

#line 95 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53529,
35,
true});

#line default
#line hidden
            __w.Write("</option>\r\n                        ");

#line 96 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53564,
43,
false});

#line default
#line hidden
 } else { 

#line default
#line hidden

#line 96 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53607,
48,
true});

#line default
#line hidden
            // Starts the option for rows that do not match the current group. It has no selected
            // attribute.
            __w.Write("\r\n                               <option value=\"");

#line 97 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53655,
25,
false});

#line default
#line hidden
            // Writes the same AssetGroupID value as the matching branch, so the submitted value is
            // an ID in both cases.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetGroupID"]));

#line 97 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53680,
5,
true});

#line default
#line hidden
            // Closes the value attribute without a selected flag.
            __w.Write("\"   >");

#line 97 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53685,
23,
false});

#line default
#line hidden
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetGroup"]));

#line 97 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53708,
35,
true});

#line default
#line hidden
            __w.Write("</option>\r\n                        ");

#line 98 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53743,
40,
false});

#line default
#line hidden
 } } 

#line default
#line hidden

#line 98 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53783,
109,
true});

#line default
#line hidden
            // Closes the select and starts the hidden UniqueInformation field that types 4, 5 and
            // 6 fill from AssetGroupScanID.
            __w.Write("   \r\n                    </select>\r\n                    <input type=\"hidden\" nam" +
"e=\"UniqueInformation\" value=\"");

#line 100 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53892,
44,
false});

#line default
#line hidden
            // Type 4 identifies its record by AssetGroupScanID, not by the selected AssetGroupID.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["AssetGroupScanID"]));

#line 100 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53936,
45,
true});

#line default
#line hidden
            __w.Write("\" />\r\n                </td>\r\n                ");

#line 101 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53981,
6,
false}); } 

#line default
#line hidden

#line 101 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
53987,
367,
true});

#line default
#line hidden
 // Writes resource chunk 14207, length 367. It ends at 14574, where the next chunk starts.
 base.WriteUTF8ResourceString(__w, 14207, 367, true); 

#line default
#line hidden

#line 102 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
54354,
34,
false});

#line default
#line hidden

#line 102 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                          // Type 5 gets a select built from AssetTypes, following
                                          // the same match-and-select pattern as the asset group
                                          // list.
                                          if (Request["type"] == "5") { 

#line default
#line hidden

#line 102 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
54388,
151,
true});

#line default
#line hidden
            // Opens the assetType select.
            __w.Write("\r\n                <td>\r\n                    \r\n                    <select id=\"assetType\" name=" +
"\"assetType\"  style=\"width: 235px;\">\r\n                    ");

#line 104 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
54539,
152,
false});

#line default
#line hidden

#line 104 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                         // Compares the string forms of AssetType in CurrentInformation and in
                         // each AssetTypes row. Equal strings mark the option selected. If no row
                         // matches, no option carries the attribute, and the browser then shows
                         // the first option.
                         foreach (System.Data.DataRow row in AssetTypes.Rows) { if (CurrentInformation["AssetType"].ToString() == row["AssetType"].ToString()) { 

#line default
#line hidden

#line 104 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
54691,
44,
true});

#line default
#line hidden
            // Starts the option for the matching asset type.
            __w.Write("\r\n                           <option value=\"");

#line 105 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
54735,
22,
false});

#line default
#line hidden
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetType"]));

#line 105 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
54757,
12,
true});

#line default
#line hidden
            // Marks the matching asset type as selected.
            __w.Write("\"  selected>");

#line 105 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
54769,
25,
false});

#line default
#line hidden
            // The option text is AssetTypename, while its value is the AssetType key.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetTypename"]));

#line 105 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
54794,
31,
true});

#line default
#line hidden
            __w.Write("</option>\r\n                    ");

#line 106 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
54825,
38,
false});

#line default
#line hidden
 } else { 

#line default
#line hidden

#line 106 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
54863,
48,
true});

#line default
#line hidden
            __w.Write("\r\n                               <option value=\"");

#line 107 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
54911,
22,
false});

#line default
#line hidden
            // Non-matching options use the same AssetType key as their value.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetType"]));

#line 107 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
54933,
2,
true});

#line default
#line hidden
            // Closes the value attribute with no selected flag.
            __w.Write("\">");

#line 107 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
54935,
25,
false});

#line default
#line hidden
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetTypename"]));

#line 107 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
54960,
35,
true});

#line default
#line hidden
            __w.Write("</option>\r\n                        ");

#line 108 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
54995,
14,
false});

#line default
#line hidden
 } } 

#line default
#line hidden

#line 108 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
55009,
106,
true});

#line default
#line hidden
            // Closes the assetType select and starts the shared hidden identifier field.
            __w.Write("\r\n                    </select>\r\n                    <input type=\"hidden\" nam" +
"e=\"UniqueInformation\" value=\"");

#line 110 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
55115,
44,
false});

#line default
#line hidden
            // Type 5 also uses AssetGroupScanID as its identifier, matching types 4 and 6.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["AssetGroupScanID"]));

#line 110 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
55159,
45,
true});

#line default
#line hidden
            __w.Write("\" />\r\n                </td>\r\n                ");

#line 111 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
55204,
6,
false}); } 

#line default
#line hidden

#line 111 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
55210,
346,
true});

#line default
#line hidden
 // Writes resource chunk 14574, length 346. 14574 + 346 = 14920, where the next chunk starts.
 base.WriteUTF8ResourceString(__w, 14574, 346, true); 

#line default
#line hidden

#line 112 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
55556,
34,
false});

#line default
#line hidden

#line 112 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                          // Type 6 gets a select built from Reports, with the
                                          // current report preselected.
                                          if (Request["type"] == "6") { 

#line default
#line hidden

#line 112 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
55590,
127,
true});

#line default
#line hidden
            // Opens the report select.
            __w.Write("\r\n                <td>\r\n                    <select id=\"report\" name=\"rep" +
"ort\"  style=\"width: 235px;\">\r\n                        ");

#line 114 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
55717,
152,
false});

#line default
#line hidden

#line 114 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                         // Matches on text: CurrentInformation's Report string is compared with
                         // each row's Reportquery. The submitted option value is that query text,
                         // not a numeric key, so the two must match exactly, including case and
                         // whitespace.
                         foreach (System.Data.DataRow row in Reports.Rows) { if (CurrentInformation["Report"].ToString() == row["Reportquery"].ToString()) { 

#line default
#line hidden

#line 114 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
55869,
48,
true});

#line default
#line hidden
            __w.Write("\r\n                               <option value=\"");

#line 115 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
55917,
24,
false});

#line default
#line hidden
            // Writes Reportquery into the value attribute. HtmlEncode turns any quotes in the
            // query text into entities.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Reportquery"]));

#line 115 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
55941,
11,
true});

#line default
#line hidden
            __w.Write("\" selected>");

#line 115 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
55952,
22,
false});

#line default
#line hidden
            // The visible option text is ReportName.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["ReportName"]));

#line 115 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
55974,
35,
true});

#line default
#line hidden
            __w.Write("</option>\r\n                        ");

#line 116 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56009,
42,
false});

#line default
#line hidden
 } else { 

#line default
#line hidden

#line 116 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56051,
48,
true});

#line default
#line hidden
            __w.Write("\r\n                               <option value=\"");

#line 117 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56099,
24,
false});

#line default
#line hidden
            // Non-matching reports carry the same encoded Reportquery as their value.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Reportquery"]));

#line 117 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56123,
2,
true});

#line default
#line hidden
            __w.Write("\">");

#line 117 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56125,
22,
false});

#line default
#line hidden
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["ReportName"]));

#line 117 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56147,
35,
true});

#line default
#line hidden
            __w.Write("</option>\r\n                        ");

#line 118 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56182,
14,
false});

#line default
#line hidden
 } } 

#line default
#line hidden

#line 118 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56196,
106,
true});

#line default
#line hidden
            // Closes the report select and starts the hidden identifier input.
            __w.Write("\r\n                    </select>\r\n                    <input type=\"hidden\" nam" +
"e=\"UniqueInformation\" value=\"");

#line 120 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56302,
44,
false});

#line default
#line hidden
            // Type 6 also identifies its record by AssetGroupScanID.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["AssetGroupScanID"]));

#line 120 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56346,
45,
true});

#line default
#line hidden
            __w.Write("\" />\r\n                </td>\r\n                ");

#line 121 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56391,
6,
false}); } 

#line default
#line hidden

#line 121 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56397,
237,
true});

#line default
#line hidden
            // Closes the preceding row, writes a row holding an empty scanTimeEdit div, and opens
            // the IP Start row for every type.
            __w.Write("\r\n            </tr>\r\n            <tr style=\"position:relative;\"><td>&nbsp;</t" +
"d><td><div style=\"\" id=\"scanTimeEdit\"></div></td></tr>\r\n            <tr class=\"IPAddres" +
"s\">\r\n                <td><label>IP Start: </label></td>\r\n                ");

#line 125 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56634,
34,
false});

#line default
#line hidden

#line 125 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                     // Only type 3 writes the IP start input and the hidden IP-range identifier.
                     if (Request["type"] == "3") { 

#line default
#line hidden

#line 125 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56668,
133,
true});

#line default
#line hidden
            // Opens the IpStart input. The required and ipv4 classes and the startip class are
            // part of its markup.
            __w.Write("\r\n                <td><input type=\"text\" name=\"IpStart\" id=\"IpstartEdit\"  style=\"wid" +
"th: 230px;\" class=\"required ipv4 startip\" value=\"");

#line 126 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56801,
54,
false});

#line default
#line hidden
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["IpStart"].ToString().Trim()));

#line 126 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56855,
81,
true});

#line default
#line hidden
            // Starts the hidden identifier for type 3. Its value is the start and end addresses
            // joined with a dash.
            __w.Write("\"  /></td>\r\n                <input type=\"hidden\" name=\"UniqueInformation\" " +
"value=\"");

#line 127 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56936,
36,
false});

#line default
#line hidden
            // Writes IpStart without the Trim used in the visible box. Surrounding whitespace in
            // the stored value carries into the hidden identifier.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["IpStart"]));

#line 127 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56972,
1,
true});

#line default
#line hidden
            __w.Write("-");

#line 127 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
56973,
32,
false});

#line default
#line hidden
            // Writes IpEnd as the second half of the range identifier.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["IpEnd"]));

#line 127 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
57005,
43,
true});

#line default
#line hidden
            __w.Write("\" style=\"width: 230px;\"/>\r\n                ");

#line 128 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
57048,
5,
false}); } 

#line default
#line hidden

#line 128 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
57053,
235,
true});

#line default
#line hidden
            // The IP End row and its input are written for every type, but the input's value
            // attribute is filled only for type 3.
            __w.Write("\r\n            </tr>    \r\n            <tr class=\"IPAddress\">\r\n                <td" +
"><label>IP End: </label></td>\r\n                <td><input type=\"text\" id=\"IpendEdit" +
"\" name=\"Ipend\" style=\"width: 230px;\" class=\"required ipv4 endip\" value=\"");

#line 131 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
57288,
34,
false});

#line default
#line hidden

#line 131 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                         // For types other than 3 the IpEnd value stays empty,
                                         // because the quote closes immediately after this test.
                                         if (Request["type"] == "3") { 

#line default
#line hidden

#line 131 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
57322,
32,
false});

#line default
#line hidden
            // Writes IpEnd, untrimmed, into the IP End box for type 3.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["IpEnd"]));

#line 131 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
57354,
6,
false}); } 

#line default
#line hidden

#line 131 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
57360,
232,
true});

#line default
#line hidden
            // Writes the Ping Time-out row for every type, with its value attribute left open.
            __w.Write("\"/></td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n               " +
" <td><label>Ping Time-out: </label></td>\r\n                <td><input type=\"text\" " +
"class=\"required digits\" name=\"PingTimeout\" id=\"PingTimeoutEdit\" value=\"");

#line 134 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
57592,
33,
false});

#line default
#line hidden

#line 134 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                 // Only type 3 presets the ping timeout. Other types
                                                                                 // get an empty box.
                                                                                 if (Request["type"] == "3") { 

#line default
#line hidden

#line 134 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
57625,
39,
false});

#line default
#line hidden
            // Writes the stored PingTimeout, encoded.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["PingTimeout"]));

#line 134 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
57664,
5,
false}); } 

#line default
#line hidden

#line 134 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
57669,
264,
true});

#line default
#line hidden
 // Writes resource chunk 14920, length 264, for every type. It ends at 15184, where the next chunk
 // starts.
 base.WriteUTF8ResourceString(__w, 14920, 264, true); 

#line default
#line hidden

#line 137 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
57933,
40,
false});

#line default
#line hidden
            // Description is written for every type with no type test. Its encoded text sits just
            // before the closing textarea tag. HtmlEncode leaves line breaks unchanged, so
            // multi-line descriptions keep their lines.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Description"]));

#line 137 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
57973,
235,
true});

#line default
#line hidden
            // Closes the description and writes the Don't ping checkbox opening. Whether it is
            // checked depends on the test that follows.
            __w.Write("</textarea></td>\r\n            </tr>\r\n            <tr class=\"IPAddress\"><t" +
"d>&nbsp;</td><td>&nbsp;</td></tr>\r\n            <tr class=\"IPAddress\">\r\n                " +
"<td>&nbsp;</td>\r\n                <td><input type=\"checkbox\" name=\"chPing\"  ");

#line 141 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
58208,
99,
false});

#line default
#line hidden

#line 141 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                    // With &&, DontPing is read only when type is 3, so
                                                                    // rows for other types need not carry that column. A
                                                                    // bool field converts to "True" or "False". DBNull
                                                                    // converts to an empty string and leaves the box
                                                                    // unchecked.
                                                                    if (Request["type"] == "3" && CurrentInformation["DontPing"].ToString() == "True") { 

#line default
#line hidden

#line 141 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
58307,
19,
true});

#line default
#line hidden
            // Writes the checked attribute inside the chPing input tag.
            __w.Write(" checked=\"checked\" ");

#line 141 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
58326,
13,
false}); } 

#line default
#line hidden

#line 141 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
58339,
251,
true});

#line default
#line hidden
            // Closes the ping checkbox and opens the chWindows checkbox for every type.
            __w.Write(" />\r\n                    <label for=\"dntpingchk\">Don\'t ping</label>\r\n       " +
"         </td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n               " +
" <td width=\"90\">&nbsp;</td>\r\n                <td><input type=\"checkbox\" name=\"chWi" +
"ndows\" ");

#line 145 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
58590,
106,
false});

#line default
#line hidden

#line 145 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                      // Checks chWindows only for type 3 with
                                                                      // IPIgnoreWindows "True". As with DontPing,
                                                                      // short-circuiting keeps other types from reading
                                                                      // the column.
                                                                      if (Request["type"] == "3" && CurrentInformation["IPIgnoreWindows"].ToString() == "True") { 

#line default
#line hidden

#line 145 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
58696,
19,
true});

#line default
#line hidden
            __w.Write(" checked=\"checked\" ");

#line 145 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
58715,
13,
false}); } 

#line default
#line hidden

#line 145 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
58728,
253,
true});

#line default
#line hidden
            // Closes chWindows and opens the chNoSSH checkbox.
            __w.Write("/>\r\n                    <label for=\"IgnWindows\">Ignore Windows</label>\r\n       " +
"         </td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n               " +
" <td width=\"90\">&nbsp;</td>\r\n                <td><input type=\"checkbox\" name=\"chNo" +
"SSH\"  ");

#line 149 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
58981,
96,
false});

#line default
#line hidden

#line 149 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                // Checks chNoSSH only for type 3 when the NoSSH
                                                                // field converts to "True".
                                                                if (Request["type"] == "3" && CurrentInformation["NoSSH"].ToString() == "True") { 

#line default
#line hidden

#line 149 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
59077,
19,
true});

#line default
#line hidden
            __w.Write(" checked=\"checked\" ");

#line 149 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
59096,
13,
false}); } 

#line default
#line hidden

#line 149 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
59109,
251,
true});

#line default
#line hidden
            // Closes chNoSSH and opens the chNewWindowsOnly checkbox.
            __w.Write(" />\r\n                    <label for=\"noSSH\"> NO SSH</label>\r\n                " +
"</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td wid" +
"th=\"90\">&nbsp;</td>\r\n                <td><input type=\"checkbox\" name=\"chNewWindowsO" +
"nly\"  ");

#line 153 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
59360,
111,
false});

#line default
#line hidden

#line 153 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                           // chNewWindowsOnly mirrors the IPIgnoreKnownWindows
                                                                           // field for type 3 only.
                                                                           if (Request["type"] == "3" && CurrentInformation["IPIgnoreKnownWindows"].ToString() == "True") { 

#line default
#line hidden

#line 153 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
59471,
19,
true});

#line default
#line hidden
            __w.Write(" checked=\"checked\" ");

#line 153 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
59490,
13,
false}); } 

#line default
#line hidden

#line 153 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
59503,
264,
true});

#line default
#line hidden
 // Writes resource chunk 15184, length 264. 15184 + 264 = 15448, where the next chunk starts.
 base.WriteUTF8ResourceString(__w, 15184, 264, true); 

#line default
#line hidden

#line 156 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
59767,
103,
false});

#line default
#line hidden

#line 156 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                           // Checks the box opened in the preceding chunk when
                                                                           // type is 3 and SavePingedIP converts to "True".
                                                                           if (Request["type"] == "3" && CurrentInformation["SavePingedIP"].ToString() == "True") { 

#line default
#line hidden

#line 156 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
59870,
19,
true});

#line default
#line hidden
            __w.Write(" checked=\"checked\" ");

#line 156 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
59889,
13,
false}); } 

#line default
#line hidden

#line 156 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
59902,
377,
true});

#line default
#line hidden
 // Writes resource chunk 15448, length 377. It ends at 15825, where the type-1 chunk starts.
 base.WriteUTF8ResourceString(__w, 15448, 377, true); 

#line default
#line hidden

#line 160 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
60279,
34,
false});

#line default
#line hidden

#line 160 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                     // Only type 3 presets the SSH port value. Other
                                                                     // types leave it empty.
                                                                     if (Request["type"] == "3") { 

#line default
#line hidden

#line 160 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
60313,
36,
false});

#line default
#line hidden
            // Writes SSHport, encoded, into the open value attribute.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["SSHport"]));

#line 160 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
60349,
5,
false}); } 

#line default
#line hidden

#line 160 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
60354,
245,
true});

#line default
#line hidden
            // Closes the SSH port input and writes the SIP port row, which is always present.
            __w.Write("\"  style=\"width:30px;\" /></td>\r\n            </tr>\r\n            <tr class=" +
"\"IPAddress\">\r\n                <td><label style=\"width:90px;\">SIP port: </label></t" +
"d>\r\n                <td><input type=\"text\"  class=\"required digits\" name=\"SIPport" +
"\" value=\"");

#line 163 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
60599,
34,
false});

#line default
#line hidden

#line 163 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                     // Only type 3 presets the SIP port value.
                                                                     if (Request["type"] == "3") { 

#line default
#line hidden

#line 163 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
60633,
36,
false});

#line default
#line hidden
            // Writes SIPport, encoded.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["SIPport"]));

#line 163 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
60669,
5,
false}); } 

#line default
#line hidden

#line 163 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
60674,
63,
true});

#line default
#line hidden
            // Closes the SIP port row. The domain filter rows follow, for type 1 only.
            __w.Write("\"  style=\"width:60px;\" /></td>\r\n            </tr>\r\n            ");

#line 164 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
60737,
32,
false});

#line default
#line hidden

#line 164 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
         // Everything up to the matching closing brace renders only for type 1: a fixed resource
         // chunk, the OU filter rows, the add-site button, the site filter rows and two dummy
         // rows.
         if (Request["type"] == "1") { 

#line default
#line hidden

#line 164 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
60769,
521,
true});

#line default
#line hidden
 // Writes resource chunk 15825, length 521, only for type 1. The next chunk, at 15825 + 521 =
 // 16346, is written for every type.
 base.WriteUTF8ResourceString(__w, 15825, 521, true); 

#line default
#line hidden

#line 165 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
61290,
44,
false});

#line default
#line hidden

#line 165 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                          // Emits one OU Filter row per OUFilters row. An empty table writes no OU
                          // rows, and the add-site button still follows.
                          foreach (System.Data.DataRow row in OUFilters.Rows) { 

#line default
#line hidden

#line 165 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
61334,
141,
true});

#line default
#line hidden
            // Each OU row gets a text input named OUFilter. Several inputs can share that name.
            __w.Write("\r\n                <tr ><td>OU Filter</td><td><input type=\"text\" name=\"OUFilter" +
"\" style=\"width: 230px;\" class=\"OUFilter nospecialsigns\" value=\"");

#line 166 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
61475,
81,
false});

#line default
#line hidden
            // Shows only the part of the OU path before the first ",dc".
            // "OU=Sales,dc=corp,dc=local" splits into "OU=Sales" and two more parts, and element 0
            // is kept. The match is case-sensitive, so ",DC=corp" is not split and the whole
            // string is shown.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["OU"].ToString().Split(new string[]{",dc"}, StringSplitOptions.None)[0]));

#line 166 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
61556,
115,
true});

#line default
#line hidden
            // Adds a delete link after each OU input. The href is "#".
            __w.Write("\"/>&nbsp;<a href=\"#\" class=\"deleteinputfieldrow\"><img src=\"../../image" +
"s/delete16.png\"/></a></td></tr>\r\n            ");

#line 167 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
61671,
6,
false}); } 

#line default
#line hidden

#line 167 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
61677,
224,
true});

#line default
#line hidden
            // Writes the Add Site Filter button between the OU rows and the site rows.
            __w.Write("\r\n\r\n            <tr><td><a title=\"Site filter\" class=\"btn AddForm AddSiteFilt" +
"er\"><img src=\"../../images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px" +
"\">&nbsp;Add Site Filter</a></td></tr>\r\n            \r\n            ");

#line 171 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
61901,
48,
false});

#line default
#line hidden

#line 171 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
 // Emits one Site Filter row per SiteFilters row, in table order.
 foreach (System.Data.DataRow row in SiteFilters.Rows) { 

#line default
#line hidden

#line 171 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
61949,
146,
true});

#line default
#line hidden
            // Site inputs share the name SiteFilter, as OU inputs share OUFilter.
            __w.Write("\r\n                <tr><td>Site Filter</td><td><input type=\"text\" name=\"SiteFil" +
"ter\" style=\"width: 230px;\" class=\"SiteFilter nospecialsigns\" value=\"");

#line 172 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
62095,
23,
false});

#line default
#line hidden
            // Site rows show Sitename as stored, with no splitting.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Sitename"]));

#line 172 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
62118,
116,
true});

#line default
#line hidden
            // Each site row gets the same delete link as the OU rows.
            __w.Write("\"/> <a href=\"#\" class=\"deleteinputfieldrow\">&nbsp;<img src=\"../../" +
"images/delete16.png\"/></a></td></tr>\r\n            ");

#line 173 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
62234,
6,
false}); } 

#line default
#line hidden

#line 173 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
62240,
208,
true});

#line default
#line hidden
            // Writes two hidden-classed dummy rows whose inputs are named ous and sites, tagged by
            // their axis attributes ouvalues and sitevalues.
            __w.Write("\r\n\r\n            <tr class=\"dummy\" axis=\"ouvalues\"><td><input type=\"text\" name=" +
"\"ous\" /></td></tr>\r\n            <tr class=\"dummy\" axis=\"sitevalues\"><td><input type=\"tex" +
"t\" name=\"sites\" /></td></tr>\r\n            ");

#line 176 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
// The brace after this Begin closes the type-1 block.
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
62448,
6,
false}); } 

#line default
#line hidden

#line 176 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
62454,
301,
true});

#line default
#line hidden
 // Writes resource chunk 16346, length 301, for every type. 16346 + 301 = 16647, the last chunk's
 // offset.
 base.WriteUTF8ResourceString(__w, 16346, 301, true); 

#line default
#line hidden

#line 177 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
62755,
121,
false});

#line default
#line hidden

#line 177 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                        // Disables the Monday checkbox when the row has a
                                        // Recurring column whose value converts to "True". The
                                        // Columns.Contains test runs first because the DataRow
                                        // string indexer throws ArgumentException for an unknown
                                        // column. Rows without the column leave the checkbox
                                        // enabled.
                                        if ( CurrentInformation.Table.Columns.Contains("Recurring") &&  CurrentInformation["Recurring"].ToString() == "True") { 

#line default
#line hidden

#line 177 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
62876,
19,
true});

#line default
#line hidden
            // The disabled attribute lands inside the checkbox tag, just before its name.
            __w.Write("disabled=\"disabled\"");

#line 177 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
62895,
6,
false}); } 

#line default
#line hidden

#line 177 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
62901,
16,
true});

#line default
#line hidden
            // The checkbox name carries the day number 1, which pairs with the Day1 and Day1Time
            // fields below.
            __w.Write(" name=\"chkDay1\" ");

#line 177 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
62917,
251,
false});

#line default
#line hidden

#line 177 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                             // Only types 3 through 9 read the day flags and
                                                                                             // times. Types 1, 2, 10, 11 or a missing type leave
                                                                                             // every day unchecked and every time box empty.
                                                                                             if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" || Request["type"] == "7" || Request["type"] == "8" || Request["type"] == "9"){ 

#line default
#line hidden

#line 177 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
// Checks Monday when Day1 converts to "True". DBNull gives an empty string and leaves it
// unchecked.
if (CurrentInformation["Day1"].ToString() == "True") { 

#line default
#line hidden

#line 177 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
63168,
19,
true});

#line default
#line hidden
            // Writes checked into the Monday checkbox tag.
            __w.Write(" checked=\"checked\" ");

#line 177 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
63187,
13,
false}); } } 

#line default
#line hidden

#line 177 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
63200,
191,
true});

#line default
#line hidden
            // Day1 is labelled Monday. Days are numbered from Monday as 1 to Sunday as 7, unlike
            // .NET's DayOfWeek, where Sunday is 0.
            __w.Write("/>\r\n                    <label for=\"chkDay1\">Monday</label>\r\n                " +
"</td>\r\n                <td> <input type=\"text\" style=\"width: 60px;\" id=\"txtMon\" na" +
"me=\"txtMon\" class=\"time\" value=\"");

#line 179 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
63391,
189,
false});

#line default
#line hidden

#line 179 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                                                         // Presets the Monday time box only for types 3
                                                                                                                         // through 9, the same set that reads the day flag.
                                                                                                                         if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" || Request["type"] == "7" || Request["type"] == "8" || Request["type"] == "9" ) { 

#line default
#line hidden

#line 179 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
63580,
81,
false});

#line default
#line hidden
            // DateTime.Parse uses the current culture and fills today's date when only a time is
            // stored. "HH:mm" then prints 24-hour time, so "14:30:00" becomes "14:30". An empty or
            // DBNull value converts to "" and makes Parse throw FormatException. For these types,
            // each DayNTime must hold a parseable value even when its day is unchecked.
            __w.Write(System.Web.HttpUtility.HtmlEncode(DateTime.Parse(CurrentInformation["Day1Time"].ToString()).ToString("HH:mm")));

#line 179 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
63661,
5,
false}); } 

#line default
#line hidden

#line 179 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
63666,
155,
true});

#line default
#line hidden
            // Closes the Monday row and opens the Tuesday checkbox. Each of the seven day rows
            // repeats this layout.
            __w.Write("\"  />\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n     " +
"           <td class=\"scheduleDay\" width=\"100\"><input id=\"chkDay2\" type=\"checkbox\" ");

#line 182 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
63821,
121,
false});

#line default
#line hidden

#line 182 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                               // Runs the Recurring test again for Tuesday. It
                                                                               // gives the same result as for Monday, so either all
                                                                               // seven boxes are disabled or none are.
                                                                               if ( CurrentInformation.Table.Columns.Contains("Recurring") && CurrentInformation["Recurring"].ToString() == "True") { 

#line default
#line hidden

#line 182 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
63942,
19,
true});

#line default
#line hidden
            __w.Write("disabled=\"disabled\"");

#line 182 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
63961,
6,
false}); } 

#line default
#line hidden

#line 182 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
63967,
16,
true});

#line default
#line hidden
            // Tuesday's checkbox name carries 2, matching the Day2 and Day2Time fields read below.
            __w.Write(" name=\"chkDay2\" ");

#line 182 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
63983,
251,
false});

#line default
#line hidden

#line 182 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                            // Tuesday reads its flag only for types 3 through 9,
                                                                                            // like every day row.
                                                                                            if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" || Request["type"] == "7" || Request["type"] == "8" || Request["type"] == "9" ){ 

#line default
#line hidden

#line 182 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
// Day2 converting to "True" checks Tuesday.
if (CurrentInformation["Day2"].ToString() == "True") { 

#line default
#line hidden

#line 182 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
64234,
19,
true});

#line default
#line hidden
            __w.Write(" checked=\"checked\" ");

#line 182 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
64253,
13,
false}); } } 

#line default
#line hidden

#line 182 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
64266,
192,
true});

#line default
#line hidden
            // Labels chkDay2 as Tuesday and opens the txtTue time box.
            __w.Write("/>\r\n                    <label for=\"chkDay2\">Tuesday</label>\r\n                " +
"</td>\r\n                <td> <input type=\"text\" style=\"width: 60px;\" id=\"txtTue\" na" +
"me=\"txtTue\" class=\"time\" value=\"");

#line 184 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
64458,
189,
false});

#line default
#line hidden

#line 184 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                                                         // Only types 3 through 9 preset the Tuesday time.
                                                                                                                         if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" || Request["type"] == "7" || Request["type"] == "8" || Request["type"] == "9" ) { 

#line default
#line hidden

#line 184 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
64647,
81,
false});

#line default
#line hidden
            // Formats Day2Time as HH:mm, so a stored "08:00:00" shows as "08:00", with the leading
            // zero kept.
            __w.Write(System.Web.HttpUtility.HtmlEncode(DateTime.Parse(CurrentInformation["Day2Time"].ToString()).ToString("HH:mm")));

#line 184 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
64728,
5,
false}); } 

#line default
#line hidden

#line 184 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
64733,
154,
true});

#line default
#line hidden
            // Closes Tuesday and opens the Wednesday checkbox.
            __w.Write("\" />\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n       " +
"         <td class=\"scheduleDay\" width=\"100\"><input id=\"chkDay3\" type=\"checkbox\" ");

#line 187 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
64887,
121,
false});

#line default
#line hidden

#line 187 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                               // Wednesday's disabled state follows the same
                                                                               // Recurring guard as the other days.
                                                                               if ( CurrentInformation.Table.Columns.Contains("Recurring") && CurrentInformation["Recurring"].ToString() == "True") { 

#line default
#line hidden

#line 187 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
65008,
19,
true});

#line default
#line hidden
            __w.Write("disabled=\"disabled\"");

#line 187 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
65027,
6,
false}); } 

#line default
#line hidden

#line 187 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
65033,
16,
true});

#line default
#line hidden
            // Wednesday's checkbox name carries 3.
            __w.Write(" name=\"chkDay3\" ");

#line 187 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
65049,
251,
false});

#line default
#line hidden

#line 187 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                            // Wednesday's flag is read only for types 3 through
                                                                                            // 9.
                                                                                            if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" || Request["type"] == "7" || Request["type"] == "8" || Request["type"] == "9" ){ 

#line default
#line hidden

#line 187 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
// Day3 converting to "True" checks Wednesday.
if (CurrentInformation["Day3"].ToString() == "True") { 

#line default
#line hidden

#line 187 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
65300,
19,
true});

#line default
#line hidden
            __w.Write(" checked=\"checked\" ");

#line 187 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
65319,
13,
false}); } } 

#line default
#line hidden

#line 187 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
65332,
193,
true});

#line default
#line hidden
            // Labels chkDay3 as Wednesday and opens txtWed.
            __w.Write("/>\r\n                    <label for=\"chkDay3\">Wednesday</label>\r\n                " +
"</td>\r\n                <td><input type=\"text\" style=\"width: 60px;\" id=\"txtWed\" nam" +
"e=\"txtWed\" class=\"time\" value=\"");

#line 189 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
65525,
189,
false});

#line default
#line hidden

#line 189 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                                                         // Only types 3 through 9 preset the Wednesday time.
                                                                                                                         if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" || Request["type"] == "7" || Request["type"] == "8" || Request["type"] == "9" ) { 

#line default
#line hidden

#line 189 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
65714,
81,
false});

#line default
#line hidden
            // Formats Day3Time as HH:mm. Seconds are dropped, so "23:59:59" shows as "23:59".
            __w.Write(System.Web.HttpUtility.HtmlEncode(DateTime.Parse(CurrentInformation["Day3Time"].ToString()).ToString("HH:mm")));

#line 189 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
65795,
5,
false}); } 

#line default
#line hidden

#line 189 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
65800,
136,
true});

#line default
#line hidden
            // Closes Wednesday and opens the Thursday checkbox.
            __w.Write("\" /></td>\r\n            </tr>\r\n            <tr>\r\n                <td class" +
"=\"scheduleDay\" width=\"100\"><input id=\"chkDay4\" type=\"checkbox\" ");

#line 192 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
65936,
121,
false});

#line default
#line hidden

#line 192 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                               // Thursday's disabled state uses the same Recurring
                                                                               // guard.
                                                                               if ( CurrentInformation.Table.Columns.Contains("Recurring") && CurrentInformation["Recurring"].ToString() == "True") { 

#line default
#line hidden

#line 192 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
66057,
19,
true});

#line default
#line hidden
            __w.Write("disabled=\"disabled\"");

#line 192 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
66076,
6,
false}); } 

#line default
#line hidden

#line 192 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
66082,
16,
true});

#line default
#line hidden
            // Thursday's checkbox name carries 4.
            __w.Write(" name=\"chkDay4\" ");

#line 192 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
66098,
251,
false});

#line default
#line hidden

#line 192 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                            if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" || Request["type"] == "7" || Request["type"] == "8" || Request["type"] == "9" ){ 

#line default
#line hidden

#line 192 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
// Day4 converting to "True" checks Thursday, for types 3 through 9 only.
if (CurrentInformation["Day4"].ToString() == "True") { 

#line default
#line hidden

#line 192 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
66349,
19,
true});

#line default
#line hidden
            __w.Write(" checked=\"checked\" ");

#line 192 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
66368,
13,
false}); } } 

#line default
#line hidden

#line 192 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
66381,
192,
true});

#line default
#line hidden
            // Labels chkDay4 as Thursday and opens txtThu.
            __w.Write("/>\r\n                    <label for=\"chkDay4\">Thursday</label>\r\n                " +
"</td>\r\n                <td><input type=\"text\" style=\"width: 60px;\" id=\"txtThu\" na" +
"me=\"txtThu\" class=\"time\" value=\"");

#line 194 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
66573,
189,
false});

#line default
#line hidden

#line 194 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                                                         if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" || Request["type"] == "7" || Request["type"] == "8" || Request["type"] == "9" ) { 

#line default
#line hidden

#line 194 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
66762,
81,
false});

#line default
#line hidden
            // Formats Day4Time as HH:mm. An afternoon value such as "3:15 PM" parses to 15:15
            // where the culture uses that designator.
            __w.Write(System.Web.HttpUtility.HtmlEncode(DateTime.Parse(CurrentInformation["Day4Time"].ToString()).ToString("HH:mm")));

#line 194 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
66843,
5,
false}); } 

#line default
#line hidden

#line 194 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
66848,
136,
true});

#line default
#line hidden
            // Closes Thursday and opens the Friday checkbox.
            __w.Write("\" /></td>\r\n            </tr>\r\n            <tr>\r\n                <td class" +
"=\"scheduleDay\" width=\"100\"><input id=\"chkDay5\" type=\"checkbox\" ");

#line 197 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
66984,
121,
false});

#line default
#line hidden

#line 197 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                               // Friday's disabled state follows the same Recurring
                                                                               // guard.
                                                                               if ( CurrentInformation.Table.Columns.Contains("Recurring") && CurrentInformation["Recurring"].ToString() == "True") { 

#line default
#line hidden

#line 197 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
67105,
19,
true});

#line default
#line hidden
            __w.Write("disabled=\"disabled\"");

#line 197 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
67124,
6,
false}); } 

#line default
#line hidden

#line 197 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
67130,
16,
true});

#line default
#line hidden
            // Friday's checkbox name carries 5.
            __w.Write(" name=\"chkDay5\" ");

#line 197 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
67146,
251,
false});

#line default
#line hidden

#line 197 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                            if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" || Request["type"] == "7" || Request["type"] == "8" || Request["type"] == "9" ){ 

#line default
#line hidden

#line 197 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
// Day5 converting to "True" checks Friday, for types 3 through 9 only.
if (CurrentInformation["Day5"].ToString() == "True") { 

#line default
#line hidden

#line 197 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
67397,
19,
true});

#line default
#line hidden
            __w.Write(" checked=\"checked\" ");

#line 197 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
67416,
13,
false}); } } 

#line default
#line hidden

#line 197 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
67429,
190,
true});

#line default
#line hidden
            // Labels chkDay5 as Friday and opens txtFri.
            __w.Write("/>\r\n                    <label for=\"chkDay5\">Friday</label>\r\n                </" +
"td>\r\n                <td><input type=\"text\" style=\"width: 60px;\" id=\"txtFri\" name=" +
"\"txtFri\" class=\"time\" value=\"");

#line 199 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
67619,
189,
false});

#line default
#line hidden

#line 199 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                                                         if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" || Request["type"] == "7" || Request["type"] == "8" || Request["type"] == "9" ) { 

#line default
#line hidden

#line 199 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
67808,
81,
false});

#line default
#line hidden
            // Formats Day5Time as HH:mm. Types 10 and 11 never reach this and leave the Friday box
            // empty.
            __w.Write(System.Web.HttpUtility.HtmlEncode(DateTime.Parse(CurrentInformation["Day5Time"].ToString()).ToString("HH:mm")));

#line 199 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
67889,
5,
false}); } 

#line default
#line hidden

#line 199 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
67894,
136,
true});

#line default
#line hidden
            // Closes Friday and opens the Saturday checkbox.
            __w.Write("\" /></td>\r\n            </tr>\r\n            <tr>\r\n                <td class" +
"=\"scheduleDay\" width=\"100\"><input id=\"chkDay6\" type=\"checkbox\" ");

#line 202 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
68030,
121,
false});

#line default
#line hidden

#line 202 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                               // Saturday's disabled state follows the same
                                                                               // Recurring guard.
                                                                               if ( CurrentInformation.Table.Columns.Contains("Recurring") && CurrentInformation["Recurring"].ToString() == "True") { 

#line default
#line hidden

#line 202 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
68151,
19,
true});

#line default
#line hidden
            __w.Write("disabled=\"disabled\"");

#line 202 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
68170,
6,
false}); } 

#line default
#line hidden

#line 202 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
68176,
16,
true});

#line default
#line hidden
            // Saturday's checkbox name carries 6.
            __w.Write(" name=\"chkDay6\" ");

#line 202 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
68192,
251,
false});

#line default
#line hidden

#line 202 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                            if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" || Request["type"] == "7" || Request["type"] == "8" || Request["type"] == "9" ){ 

#line default
#line hidden

#line 202 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
// Day6 converting to "True" checks Saturday, for types 3 through 9 only.
if (CurrentInformation["Day6"].ToString() == "True") { 

#line default
#line hidden

#line 202 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
68443,
19,
true});

#line default
#line hidden
            __w.Write(" checked=\"checked\" ");

#line 202 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
68462,
13,
false}); } } 

#line default
#line hidden

#line 202 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
68475,
192,
true});

#line default
#line hidden
            // Labels chkDay6 as Saturday and opens txtSat.
            __w.Write("/>\r\n                    <label for=\"chkDay6\">Saturday</label>\r\n                " +
"</td>\r\n                <td><input type=\"text\" style=\"width: 60px;\" id=\"txtSat\" nam" +
"e=\"txtSat\" class=\"time\" value=\"");

#line 204 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
68667,
189,
false});

#line default
#line hidden

#line 204 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                                                         if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" || Request["type"] == "7" || Request["type"] == "8" || Request["type"] == "9" ) { 

#line default
#line hidden

#line 204 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
68856,
81,
false});

#line default
#line hidden
            // Formats Day6Time as HH:mm. A parse failure here stops rendering partway through the
            // schedule table.
            __w.Write(System.Web.HttpUtility.HtmlEncode(DateTime.Parse(CurrentInformation["Day6Time"].ToString()).ToString("HH:mm")));

#line 204 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
68937,
5,
false}); } 

#line default
#line hidden

#line 204 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
68942,
136,
true});

#line default
#line hidden
            // Closes Saturday and opens the Sunday checkbox, the last day row.
            __w.Write("\" /></td>\r\n            </tr>\r\n            <tr>\r\n                <td class" +
"=\"scheduleDay\" width=\"100\"><input id=\"chkDay7\" type=\"checkbox\" ");

#line 207 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
69078,
121,
false});

#line default
#line hidden

#line 207 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                               // Sunday's disabled state follows the same Recurring
                                                                               // guard.
                                                                               if ( CurrentInformation.Table.Columns.Contains("Recurring") && CurrentInformation["Recurring"].ToString() == "True") { 

#line default
#line hidden

#line 207 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
69199,
19,
true});

#line default
#line hidden
            __w.Write("disabled=\"disabled\"");

#line 207 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
69218,
6,
false}); } 

#line default
#line hidden

#line 207 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
69224,
16,
true});

#line default
#line hidden
            // Sunday's checkbox name carries 7, the highest day number.
            __w.Write(" name=\"chkDay7\" ");

#line 207 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
69240,
251,
false});

#line default
#line hidden

#line 207 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                            if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" || Request["type"] == "7" || Request["type"] == "8" || Request["type"] == "9" ){ 

#line default
#line hidden

#line 207 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
// Day7 converting to "True" checks Sunday, for types 3 through 9 only.
if (CurrentInformation["Day7"].ToString() == "True") { 

#line default
#line hidden

#line 207 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
69491,
19,
true});

#line default
#line hidden
            __w.Write(" checked=\"checked\" ");

#line 207 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
69510,
13,
false}); } } 

#line default
#line hidden

#line 207 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
69523,
190,
true});

#line default
#line hidden
            // Labels chkDay7 as Sunday and opens txtSun.
            __w.Write("/>\r\n                    <label for=\"chkDay7\">Sunday</label>\r\n                </" +
"td>\r\n                <td><input type=\"text\" style=\"width: 60px;\" id=\"txtSun\" name=" +
"\"txtSun\" class=\"time\" value=\"");

#line 209 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
69713,
189,
false});

#line default
#line hidden

#line 209 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                                                         if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" || Request["type"] == "7" || Request["type"] == "8" || Request["type"] == "9" ) { 

#line default
#line hidden

#line 209 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
69902,
81,
false});

#line default
#line hidden
            // Formats Day7Time as HH:mm for the last day row.
            __w.Write(System.Web.HttpUtility.HtmlEncode(DateTime.Parse(CurrentInformation["Day7Time"].ToString()).ToString("HH:mm")));

#line 209 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
69983,
5,
false}); } 

#line default
#line hidden

#line 209 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
69988,
193,
true});

#line default
#line hidden
            // Closes the schedule table and opens the Recurring table for every type.
            __w.Write("\" /></td>\r\n            </tr>\r\n        </table>\r\n\r\n        <table style" +
"=\" margin-top: 5px;\" class=\"Recurring\">\r\n            <tr>\r\n                <td s" +
"tyle=\"width: 300px;\">\r\n                    ");

#line 214 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
70181,
62,
false});

#line default
#line hidden

#line 214 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                     // Writes the recurring checkbox unless type is 10 or 11. A missing type is
                     // null, and null != "10" is true, so requests without a type still get the
                     // checkbox.
                     if (Request["type"] != "10" && Request["type"] != "11") { 

#line default
#line hidden

#line 214 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
70243,
89,
true});

#line default
#line hidden
            // Opens the chrecurring checkbox, whose name is chRecurringip.
            __w.Write(" \r\n                        <input type=\"checkbox\" id=\"chrecurring\" name" +
"=\"chRecurringip\"  ");

#line 215 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
70332,
178,
false});

#line default
#line hidden

#line 215 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
         // For types 3 through 6, the checkbox is checked when Recurring converts to "True". This
         // read has no Columns.Contains guard, so rows for those types must carry a Recurring
         // column.
         if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" ){ if (CurrentInformation["Recurring"].ToString() == "True") { 

#line default
#line hidden

#line 215 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
70510,
19,
true});

#line default
#line hidden
            // Writes checked into the recurring checkbox.
            __w.Write(" checked=\"checked\" ");

#line 215 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
70529,
13,
false}); } } 

#line default
#line hidden

#line 215 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
70542,
24,
true});

#line default
#line hidden
            // Closes the recurring checkbox tag.
            __w.Write("/>\r\n                    ");

#line 216 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
// The brace after this Begin ends the block that skips types 10 and 11.
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
70566,
6,
false}); } 

#line default
#line hidden

#line 216 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
70572,
150,
true});

#line default
#line hidden
            // Writes the Recurring every label and opens the txtRecurr value, which has no type
            // gate of its own.
            __w.Write("\r\n                    <label for=\"chrecurring\">Recurring every</label>\r\n " +
"                   <input type=\"text\" name=\"txtRecurr\" class=\"number\" value=\"");

#line 217 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
70722,
111,
false});

#line default
#line hidden

#line 217 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                             // Chooses the source of the interval number. Types 3
                                                                             // through 6 use WaitTime, and types 10 and 11 use
                                                                             // EveryXValue. Types 1, 2, 7, 8 and 9 leave the box
                                                                             // empty.
                                                                             if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" ){ 

#line default
#line hidden

#line 217 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
70833,
36,
false});

#line default
#line hidden
            // Writes WaitTime as the interval for types 3 through 6.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["WaitTime"]));

#line 217 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
70869,
68,
false});

#line default
#line hidden
 } else if (Request["type"] == "10" || Request["type"] == "11") { 

#line default
#line hidden

#line 218 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
70937,
39,
false});

#line default
#line hidden
            // Writes EveryXValue as the interval for types 10 and 11.
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["EveryXValue"]));

#line 218 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
70976,
6,
false}); } 

#line default
#line hidden

#line 218 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
70982,
211,
true});

#line default
#line hidden
            // Closes the interval input and opens the minhourip select with its Minutes option.
            __w.Write("\" style=\"float:left;margin-left: 10px; width: 35px;\" autocomplete=\"o" +
"ff\"/>\r\n                    <select style=\" width: 77px; margin-left: 10px;\" name=\"minh" +
"ourip\">\r\n                        <option value=\"Minutes\" ");

#line 220 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
71193,
174,
false});

#line default
#line hidden

#line 220 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                          // The else if pairs with the outer type-list test,
                                                          // not with the Minutes test. Types 3 through 6
                                                          // select Minutes when the Minutes field converts to
                                                          // "True". Types 10 and 11 select it when EveryX is
                                                          // "M". Any other combination writes no selected flag
                                                          // for this option.
                                                          if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" ){  if (CurrentInformation["Minutes"].ToString() == "True") { 

#line default
#line hidden

#line 220 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
71367,
21,
true});

#line default
#line hidden
            // Marks Minutes as selected for types 3 through 6.
            __w.Write(" selected=\"selected\" ");

#line 220 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
71388,
137,
false}); } } 

#line default
#line hidden
 else if (Request["type"] == "10" || Request["type"] == "11") { 

#line default
#line hidden

#line 220 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                                                                               // Types 10 and 11 store the unit as a letter, and
                                                                                                                                               // "M" selects Minutes.
                                                                                                                                               if (CurrentInformation["EveryX"].ToString() == "M") { 

#line default
#line hidden

#line 220 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
71525,
21,
true});

#line default
#line hidden
            __w.Write(" selected=\"selected\" ");

#line 220 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
71546,
15,
false}); } } 

#line default
#line hidden

#line 220 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
71561,
64,
true});

#line default
#line hidden
            // Closes the Minutes option and opens the Hour option.
            __w.Write(">Minutes</option>\r\n                        <option value=\"Hour\" ");

#line 221 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
71625,
175,
false});

#line default
#line hidden

#line 221 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                          // Hour is chosen from the opposite signals: Minutes
                                                          // converting to "False" for types 3 through 6, or
                                                          // EveryX equal to "H" for types 10 and 11. A DBNull
                                                          // Minutes becomes "" and marks neither option, so
                                                          // the browser shows the first one, Minutes.
                                                          if (Request["type"] == "3" || Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6" ){  if (CurrentInformation["Minutes"].ToString() == "False") { 

#line default
#line hidden

#line 221 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
71800,
21,
true});

#line default
#line hidden
            __w.Write(" selected=\"selected\" ");

#line 221 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
71821,
137,
false}); } } 

#line default
#line hidden
 else if (Request["type"] == "10" || Request["type"] == "11") { 

#line default
#line hidden

#line 221 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                                                                                                               // Types 10 and 11 select Hour when EveryX is "H".
                                                                                                                                               // Any other letter leaves both options unselected.
                                                                                                                                               if (CurrentInformation["EveryX"].ToString() == "H") { 

#line default
#line hidden

#line 221 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
71958,
21,
true});

#line default
#line hidden
            __w.Write(" selected=\"selected\" ");

#line 221 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
71979,
15,
false}); } } 

#line default
#line hidden

#line 221 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
71994,
294,
true});

#line default
#line hidden
 // Writes resource chunk 16647, length 294, the last of the chain, for every type.
 base.WriteUTF8ResourceString(__w, 16647, 294, true); 

#line default
#line hidden

#line 223 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
72288,
144,
false});

#line default
#line hidden

#line 223 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                     // Checks the Use DNS name box only for types 4, 5 and 6 when DNS converts to
                     // "True". Other types never read the DNS column.
                     if (Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6") { if (CurrentInformation["DNS"].ToString() == "True") { 

#line default
#line hidden

#line 223 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
72432,
19,
true});

#line default
#line hidden
            __w.Write(" checked=\"checked\" ");

#line 223 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
72451,
13,
false}); } } 

#line default
#line hidden

#line 223 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
72464,
233,
true});

#line default
#line hidden
            // Closes the DNS checkbox and opens the Enable checkbox row.
            __w.Write("/>\r\n                    <label>Use DNS name</label>\r\n                </td>" +
"\r\n                <td>&nbsp;</td>\r\n            </tr>\r\n            <tr class=\"enabled" +
"\">\r\n                <td><input type=\"checkbox\" id=\"enabled\" name=\"enabled\" ");

#line 228 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
72697,
62,
false});

#line default
#line hidden

#line 228 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
                                                 // Enabled is read for every type with no type test,
                                                 // so every CurrentInformation row must have an
                                                 // Enabled column, or the indexer throws
                                                 // ArgumentException.
                                                 if (CurrentInformation["Enabled"].ToString() == "True") { 

#line default
#line hidden

#line 228 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
72759,
19,
true});

#line default
#line hidden
            __w.Write(" checked=\"checked\" ");

#line 228 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
72778,
6,
false}); } 

#line default
#line hidden

#line 228 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
72784,
161,
true});

#line default
#line hidden
            // Closes the Enable checkbox, its row and the Recurring table.
            __w.Write(" />\r\n                    <label for=\"enabled\">Enable</label>\r\n                " +
"</td>\r\n                <td>&nbsp;</td>\r\n            </tr>\r\n        </table>\r\n\r\n    " +
"");

#line 234 "c:\inetpub\wwwroot\Scanning\ScanningMethods\ScanningServerActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
__w});
// Opens a final span of length 7. No End inside this method closes it, mirroring the unmatched End
// the method starts with.
__PageInspector_BeginRenderTracing(new object[] {
__w,
"/Scanning/ScanningMethods/ScanningServerActions.aspx",
72945,
7,
false});

#line default
#line hidden
        }
    }
}
