/*
 * Builds the scan-schedule part of a configuration popup form: checkboxes for each weekday, a
 * recurrence checkbox with a count box, a DNS-name checkbox, an enable checkbox, and the form that
 * holds them. Each builder creates one control and stores it in the matching page field so page
 * code can read it later. Where the control is a web control, the builder applies the page's
 * stylesheet skin and then sets explicit defaults. The form builder calls the field builders in a
 * fixed order, adds each result as a parsed child and hands rendering to a delegate.
 */
namespace ASP {
    using Ralvorix;
    using System.Diagnostics;
    using System.Web;
    using System.Xml.XPath;
    using System.Xml.Serialization;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Web.Caching;
    using System.Web.Hosting;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    
    
    public partial class scanning_scanningmethods_scanningserveractions_aspx : Scanning_ScanningMethods_ScanningServerActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Creates the Monday checkbox; the other weekday builders follow the same steps with their
        /// own ID and label.
        /// </summary>
        [DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlchMon() {
            System.Web.UI.WebControls.CheckBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.CheckBox();
            // The field is assigned before configuration, so the page field and the control placed
            // in the form are one object, and handlers reading chMon see the user's choice.
            this.chMon = __ctrl;
            // The skin is applied before the properties below are set, so Checked, ID and Text set
            // afterwards override any values the stylesheet skin supplies.
            __ctrl.ApplyStyleSheetSkin(this);
            // This is only the starting state; a posted-back value replaces it.
            __ctrl.Checked = true;
            __ctrl.ID = "chMon";
            __ctrl.Text = "Monday";
            // Passes the finished control, with constant values, to the trace hook; every builder
            // ends this way after all its properties are set.
            __PageInspector_SetTraceData(new object[] { __ctrl, null, 36874, 70, false });
            return __ctrl;
        }
        
        /// <summary>
        /// All seven weekday boxes start checked, so a new schedule covers every day until the user
        /// clears some.
        /// </summary>
        [DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlchTue() {
            System.Web.UI.WebControls.CheckBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chTue = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.Checked = true;
            __ctrl.ID = "chTue";
            __ctrl.Text = "Tuesday";
            __PageInspector_SetTraceData(new object[] { __ctrl, null, 37168, 72, false });
            return __ctrl;
        }
        
        [DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlchWed() {
            System.Web.UI.WebControls.CheckBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chWed = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.Checked = true;
            __ctrl.ID = "chWed";
            __ctrl.Text = "Wednesday";
            __PageInspector_SetTraceData(new object[] { __ctrl, null, 37464, 73, false });
            return __ctrl;
        }
        
        [DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlchThu() {
            System.Web.UI.WebControls.CheckBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chThu = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.Checked = true;
            __ctrl.ID = "chThu";
            __ctrl.Text = "Thursday";
            __PageInspector_SetTraceData(new object[] { __ctrl, null, 37742, 72, false });
            return __ctrl;
        }
        
        [DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlchFri() {
            System.Web.UI.WebControls.CheckBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chFri = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.Checked = true;
            __ctrl.ID = "chFri";
            __ctrl.Text = "Friday";
            __PageInspector_SetTraceData(new object[] { __ctrl, null, 38019, 70, false });
            return __ctrl;
        }
        
        [DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlchSat() {
            System.Web.UI.WebControls.CheckBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chSat = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.Checked = true;
            __ctrl.ID = "chSat";
            __ctrl.Text = "Saturday";
            __PageInspector_SetTraceData(new object[] { __ctrl, null, 38294, 72, false });
            return __ctrl;
        }
        
        /// <summary>
        /// Sunday is the last weekday box; the form adds the seven in Monday-to-Sunday order right
        /// after the port text boxes.
        /// </summary>
        [DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlchSun() {
            System.Web.UI.WebControls.CheckBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chSun = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.Checked = true;
            __ctrl.ID = "chSun";
            __ctrl.Text = "Sunday";
            __PageInspector_SetTraceData(new object[] { __ctrl, null, 38571, 70, false });
            return __ctrl;
        }
        
        /// <summary>
        /// Unlike the weekday boxes, Checked is never set here, so the box starts unchecked unless
        /// the skin applied below sets it.
        /// </summary>
        [DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlchRecur() {
            System.Web.UI.WebControls.CheckBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chRecur = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "chRecur";
            // The label ends with a trailing space, and the next child of the form is txtRecurr,
            // so the label reads as a phrase that the count box completes.
            __ctrl.Text = "Recurring every ";
            __PageInspector_SetTraceData(new object[] { __ctrl, null, 38951, 68, false });
            return __ctrl;
        }
        
        /// <summary>
        /// Builds a plain HTML input rather than a web control, so no skin is applied; its state is
        /// exactly what the lines below set.
        /// </summary>
        [DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControltxtRecurr() {
            System.Web.UI.HtmlControls.HtmlInputText __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.txtRecurr = __ctrl;
            __ctrl.ID = "txtRecurr";
            __ctrl.Name = "txtRecurr";
            // The number value is only a CSS class attribute; nothing in this builder limits the
            // input to digits.
            __ctrl.Attributes["class"] = "number";
            // The default count shown beside the recurrence checkbox is the string 1, held as
            // text.
            __ctrl.Value = "1";
            __ctrl.Attributes["style"] = "margin-left: 10px; width: 35px;";
            // Turns off browser autocomplete so earlier entries are not offered as suggestions in
            // the count box.
            __ctrl.Attributes["autocomplete"] = "off";
            __PageInspector_SetTraceData(new object[] { __ctrl, null, 39041, 139, false });
            return __ctrl;
        }
        
        /// <summary>
        /// Builds the DNS-name checkbox, which starts cleared.
        /// </summary>
        [DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlDNSCheck() {
            System.Web.UI.WebControls.CheckBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.CheckBox();
            this.DNSCheck = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "DNSCheck";
            // The chDNSg name is added only through Attributes; the ID, and so the name the
            // checkbox posts under, stays based on DNSCheck.
            __ctrl.Attributes["name"] = "chDNSg";
            __ctrl.Text = "Use DNS name";
            // False is set after the skin is applied, so this box starts cleared even if a skin
            // would check it.
            __ctrl.Checked = false;
            __PageInspector_SetTraceData(new object[] { __ctrl, null, 39675, 94, false });
            return __ctrl;
        }
        
        /// <summary>
        /// Starts checked, so a new configuration is enabled unless the user clears the box.
        /// </summary>
        [DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlenabledcheck() {
            System.Web.UI.WebControls.CheckBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.CheckBox();
            this.enabledcheck = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.Checked = true;
            __ctrl.ID = "enabledcheck";
            __ctrl.Text = "Enable";
            __PageInspector_SetTraceData(new object[] { __ctrl, null, 39882, 78, false });
            return __ctrl;
        }
        
        /// <summary>
        /// Assembles the popup form. Each child builder runs and its result goes to
        /// AddParsedSubObject, which appends it to the form's children, so the order of these calls
        /// fixes each child's position. The max-height style caps the popup at 550 pixels.
        /// </summary>
        [DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControl__control6() {
            System.Web.UI.HtmlControls.HtmlForm __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            __ctrl.Attributes["class"] = "frmConfigPopup";
            __ctrl.Attributes["style"] = "max-height: 550px;";
            System.Web.UI.WebControls.TextBox __ctrl1;
            __ctrl1 = this.__BuildControlTarget();
            // The cast exposes AddParsedSubObject through the IParserAccessor interface that
            // HtmlForm implements; one accessor is reused for all 26 children.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.TextBox __ctrl2;
            __ctrl2 = this.__BuildControlDomDNS();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.TextBox __ctrl3;
            __ctrl3 = this.__BuildControlAdsi();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.TextBox __ctrl4;
            __ctrl4 = this.__BuildControlDomNetbios();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.WebControls.TextBox __ctrl5;
            __ctrl5 = this.__BuildControlWorkgroupTxt();
            __parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.WebControls.TextBox __ctrl6;
            __ctrl6 = this.__BuildControltxtIpStart();
            __parser.AddParsedSubObject(__ctrl6);
            System.Web.UI.WebControls.TextBox __ctrl7;
            __ctrl7 = this.__BuildControltxtIpend();
            __parser.AddParsedSubObject(__ctrl7);
            System.Web.UI.WebControls.TextBox __ctrl8;
            __ctrl8 = this.__BuildControltxtPingTimeout();
            __parser.AddParsedSubObject(__ctrl8);
            System.Web.UI.WebControls.CheckBox __ctrl9;
            // The checkboxes that follow the text boxes are added in a block after them, so each
            // text box keeps its index no matter how many checkboxes are added.
            __ctrl9 = this.__BuildControlchPing();
            __parser.AddParsedSubObject(__ctrl9);
            System.Web.UI.WebControls.CheckBox __ctrl10;
            __ctrl10 = this.__BuildControlchWindows();
            __parser.AddParsedSubObject(__ctrl10);
            System.Web.UI.WebControls.CheckBox __ctrl11;
            __ctrl11 = this.__BuildControlchNoSSH();
            __parser.AddParsedSubObject(__ctrl11);
            System.Web.UI.WebControls.CheckBox __ctrl12;
            __ctrl12 = this.__BuildControlchNewWindowsOnly();
            __parser.AddParsedSubObject(__ctrl12);
            System.Web.UI.WebControls.CheckBox __ctrl13;
            __ctrl13 = this.__BuildControlsavePingedId();
            __parser.AddParsedSubObject(__ctrl13);
            System.Web.UI.WebControls.TextBox __ctrl14;
            __ctrl14 = this.__BuildControlSSHPort();
            __parser.AddParsedSubObject(__ctrl14);
            System.Web.UI.WebControls.TextBox __ctrl15;
            __ctrl15 = this.__BuildControlSIPPort();
            __parser.AddParsedSubObject(__ctrl15);
            System.Web.UI.WebControls.CheckBox __ctrl16;
            // The weekday boxes go in Monday-to-Sunday order, followed by the recurrence checkbox
            // and its count box, so those two stay adjacent.
            __ctrl16 = this.__BuildControlchMon();
            __parser.AddParsedSubObject(__ctrl16);
            System.Web.UI.WebControls.CheckBox __ctrl17;
            __ctrl17 = this.__BuildControlchTue();
            __parser.AddParsedSubObject(__ctrl17);
            System.Web.UI.WebControls.CheckBox __ctrl18;
            __ctrl18 = this.__BuildControlchWed();
            __parser.AddParsedSubObject(__ctrl18);
            System.Web.UI.WebControls.CheckBox __ctrl19;
            __ctrl19 = this.__BuildControlchThu();
            __parser.AddParsedSubObject(__ctrl19);
            System.Web.UI.WebControls.CheckBox __ctrl20;
            __ctrl20 = this.__BuildControlchFri();
            __parser.AddParsedSubObject(__ctrl20);
            System.Web.UI.WebControls.CheckBox __ctrl21;
            __ctrl21 = this.__BuildControlchSat();
            __parser.AddParsedSubObject(__ctrl21);
            System.Web.UI.WebControls.CheckBox __ctrl22;
            __ctrl22 = this.__BuildControlchSun();
            __parser.AddParsedSubObject(__ctrl22);
            System.Web.UI.WebControls.CheckBox __ctrl23;
            __ctrl23 = this.__BuildControlchRecur();
            __parser.AddParsedSubObject(__ctrl23);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl24;
            __ctrl24 = this.__BuildControltxtRecurr();
            __parser.AddParsedSubObject(__ctrl24);
            System.Web.UI.WebControls.CheckBox __ctrl25;
            // The DNS and enable checkboxes are added last, as children 25 and 26.
            __ctrl25 = this.__BuildControlDNSCheck();
            __parser.AddParsedSubObject(__ctrl25);
            System.Web.UI.WebControls.CheckBox __ctrl26;
            __ctrl26 = this.__BuildControlenabledcheck();
            __parser.AddParsedSubObject(__ctrl26);
            // Once this delegate is set, the form renders through __Render__control6 instead of
            // its default loop over children, so that method decides where each child added above
            // appears among the surrounding markup.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control6));
            // The trace hook runs only after every child is attached and the render delegate is
            // set, so it receives the fully built form.
            __PageInspector_SetTraceData(new object[] { __ctrl, null, 27341, 71, false });
            // Returns the form with all 26 children attached; by this point every field assignment
            // made in the builders it called is complete.
            return __ctrl;
        }
    }
}
