namespace ASP {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    
    
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class software_productkeys_productkeysactions_aspx : global::Configuration_ProductKeys_ProductKeysActions, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;

		private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
		private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
		private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public software_productkeys_productkeysactions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Software/ProductKeys/ProductKeysActions.aspx";
            if ((global::ASP.software_productkeys_productkeysactions_aspx.@__initialized == false)) {
                global::ASP.software_productkeys_productkeysactions_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/Software/ProductKeys/ProductKeysActions.aspx";
                dependencies[1] = "~/Software/ProductKeys/ProductKeysActions.aspx.cs";
                global::ASP.software_productkeys_productkeysactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.software_productkeys_productkeysactions_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl __ctrl;
            #line 23 "ProductKeysActions.aspx"

        #line default
        #line hidden
			__ctrl = new System.Web.UI.LiteralControl("\r\n        \r\n        \r\n        <label style=\"width:80px;\">Product: </label>\r\n        ");
			__PageInspector_SetTraceData(__ctrl, null, 542, 84, true);
#line 30 "ProductKeysActions.aspx"
             return __ctrl;
        }

		private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
		{
			System.Type traceHelpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", throwOnError: false /*throwOnError*/, ignoreCase: false /*ignoreCase*/);
			if (traceHelpersType != null)
			{
				return traceHelpersType.GetMethod(helperName);
			}
			return null;
		}
		private void __PageInspector_SetTraceData(params object[] parameters)
		{
			if (__PageInspector_SetTraceDataMethod != null)
			{
				__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
			}
		}
		private void __PageInspector_BeginRenderTracing(params object[] parameters)
		{
			if (__PageInspector_BeginRenderTracingMethod != null)
			{
				__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
			}
		}
		private void __PageInspector_EndRenderTracing(params object[] parameters)
		{
			if (__PageInspector_EndRenderTracingMethod != null)
			{
				__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
			}
		}
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControlProduct() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            #line 31 "ProductKeysActions.aspx"

			#line default
			#line hidden
			@__ctrl = new global::System.Web.UI.WebControls.TextBox();

            #line 31 "ProductKeysActions.aspx"
             this.Product = @__ctrl;

			#line default
			#line hidden
            #line 31 "ProductKeysActions.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden

            #line 31 "ProductKeysActions.aspx"
            @__ctrl.CssClass = @"required";
            #line default
            #line hidden

            #line 31 "ProductKeysActions.aspx"
            @__ctrl.ID = "Product";
            #line default
            #line hidden

            #line 31 "ProductKeysActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", @"width:280px;");
            #line default
            #line hidden
			this.__PageInspector_SetTraceData(@__ctrl, null, 626, 97, false);
            #line 32 "ProductKeysActions.aspx"
             return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control3() {
            System.Web.UI.LiteralControl __ctrl;
            #line 33 "ProductKeysActions.aspx"

        #line default
        #line hidden
			__ctrl = new System.Web.UI.LiteralControl("\r\n        <br class=\"clear\" />\r\n        <label style=\"width:80px;\">Regkey: </label>\r\n        ");
            #line default
            #line hidden

			__PageInspector_SetTraceData(__ctrl, null, 723, 93, true);
#line 38 "ProductKeysActions.aspx"
             return __ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControlRegkey() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            #line 39 "ProductKeysActions.aspx"

			#line default
			#line hidden
			@__ctrl = new global::System.Web.UI.WebControls.TextBox();

            #line 39 "ProductKeysActions.aspx"
             this.Regkey = @__ctrl;

			#line default
			#line hidden
            #line 39 "ProductKeysActions.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden

            #line 39 "ProductKeysActions.aspx"
            @__ctrl.CssClass = @"required";
            #line default
            #line hidden

            #line 39 "ProductKeysActions.aspx"
            @__ctrl.ID = "Regkey";
            #line default
            #line hidden

            #line 39 "ProductKeysActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", @"width:280px;");
            #line default
            #line hidden
			this.__PageInspector_SetTraceData(@__ctrl, null, 816, 96, false);
            #line 40 "ProductKeysActions.aspx"
             return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl __ctrl;
            #line 41 "ProductKeysActions.aspx"

        #line default
        #line hidden
			__ctrl = new System.Web.UI.LiteralControl("\r\n        <br class=\"clear\" />\r\n        <label style=\"width:80px;\">Value:</label>\r\n        ");
			__PageInspector_SetTraceData(__ctrl, null, 912, 91, true);
#line 46 "ProductKeysActions.aspx"
             return __ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControlvalue() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            #line 47 "ProductKeysActions.aspx"

			#line default
			#line hidden
			@__ctrl = new global::System.Web.UI.WebControls.TextBox();

            #line 47 "ProductKeysActions.aspx"
             this.value = @__ctrl;

			#line default
			#line hidden
            #line 47 "ProductKeysActions.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden

            #line 47 "ProductKeysActions.aspx"
            @__ctrl.CssClass = @"required";
            #line default
            #line hidden

            #line 47 "ProductKeysActions.aspx"
            @__ctrl.ID = "value";
            #line default
            #line hidden

            #line 47 "ProductKeysActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", @"width:280px;");
            #line default
            #line hidden
			this.__PageInspector_SetTraceData(@__ctrl, null, 1003, 95, false);
            #line 48 "ProductKeysActions.aspx"
             return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control5() {
            System.Web.UI.LiteralControl __ctrl;
            #line 49 "ProductKeysActions.aspx"

        #line default
        #line hidden
			__ctrl = new System.Web.UI.LiteralControl("\r\n\r\n            <br class=\"clear\" />\r\n        <label style=\"width:80px;\">Type: </label>\r\n        ");
			__PageInspector_SetTraceData(__ctrl, null, 1098, 97, true);
#line 55 "ProductKeysActions.aspx"
             return __ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            #line 57 "ProductKeysActions.aspx"

#line default
#line hidden
			@__ctrl = new System.Web.UI.WebControls.ListItem();

            #line 57 "ProductKeysActions.aspx"
            @__ctrl.Value = "1";

            #line default
            #line hidden

            #line 57 "ProductKeysActions.aspx"
            @__ctrl.Text = "Microsoft";

            #line default
            #line hidden
            #line 57 "ProductKeysActions.aspx"
             return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            #line 57 "ProductKeysActions.aspx"

#line default
#line hidden
			@__ctrl = new System.Web.UI.WebControls.ListItem();

            #line 57 "ProductKeysActions.aspx"
            @__ctrl.Value = "2";

            #line default
            #line hidden

            #line 57 "ProductKeysActions.aspx"
            @__ctrl.Text = "Adobe";

            #line default
            #line hidden
            #line 57 "ProductKeysActions.aspx"
             return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control9() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            #line 57 "ProductKeysActions.aspx"

#line default
#line hidden
			@__ctrl = new System.Web.UI.WebControls.ListItem();

            #line 57 "ProductKeysActions.aspx"
            @__ctrl.Value = "3";

            #line default
            #line hidden

            #line 57 "ProductKeysActions.aspx"
            @__ctrl.Text = "Plain Text";

            #line default
            #line hidden
            #line 57 "ProductKeysActions.aspx"
             return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control6(global::System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            global::System.Web.UI.WebControls.ListItem @__ctrl1;
            #line 57 "ProductKeysActions.aspx"
            @__ctrl1 = this.@__BuildControl__control7();
            #line 57 "ProductKeysActions.aspx"
            @__ctrl.Add(@__ctrl1);
            global::System.Web.UI.WebControls.ListItem @__ctrl2;
            #line 57 "ProductKeysActions.aspx"
            @__ctrl2 = this.@__BuildControl__control8();
            #line 57 "ProductKeysActions.aspx"
            @__ctrl.Add(@__ctrl2);
            global::System.Web.UI.WebControls.ListItem @__ctrl3;
            #line 57 "ProductKeysActions.aspx"
            @__ctrl3 = this.@__BuildControl__control9();
            #line 57 "ProductKeysActions.aspx"
            @__ctrl.Add(@__ctrl3);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlType() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            #line 56 "ProductKeysActions.aspx"

			#line default
			#line hidden
			@__ctrl = new global::System.Web.UI.WebControls.DropDownList();

            #line 56 "ProductKeysActions.aspx"
             this.Type = @__ctrl;

			#line default
			#line hidden
            #line 56 "ProductKeysActions.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden

            #line 56 "ProductKeysActions.aspx"
            @__ctrl.ID = "Type";
            #line default
            #line hidden

            #line 56 "ProductKeysActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", @"width:280px;");
            #line default
            #line hidden
            #line 57 "ProductKeysActions.aspx"
            this.@__BuildControl__control6(@__ctrl.Items);
            #line default
            #line hidden
			this.__PageInspector_SetTraceData(@__ctrl, null, 1195, 345, false);
            #line 59 "ProductKeysActions.aspx"
             return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control10() {
            System.Web.UI.LiteralControl __ctrl;
            #line 60 "ProductKeysActions.aspx"

        #line default
        #line hidden
			__ctrl = new System.Web.UI.LiteralControl("\r\n    \r\n    <br class=\"clear\"/>\r\n    ");
			__PageInspector_SetTraceData(__ctrl, null, 1540, 37, true);
#line 64 "ProductKeysActions.aspx"
            return __ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlVariations() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            #line 66 "ProductKeysActions.aspx"

			#line default
			#line hidden
			@__ctrl = new global::System.Web.UI.WebControls.CheckBox();

            #line 66 "ProductKeysActions.aspx"
             this.Variations = @__ctrl;

			#line default
			#line hidden
            #line 66 "ProductKeysActions.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden

            #line 66 "ProductKeysActions.aspx"
            @__ctrl.ID = "Variations";
            #line default
            #line hidden

            #line 66 "ProductKeysActions.aspx"
            @__ctrl.Text = "Variations";
            #line default
            #line hidden
			this.__PageInspector_SetTraceData(@__ctrl, null, 1577, 64, false);
            #line 67 "ProductKeysActions.aspx"
             return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control11() {
            System.Web.UI.LiteralControl __ctrl;
            #line 68 "ProductKeysActions.aspx"

        #line default
        #line hidden
			__ctrl = new System.Web.UI.LiteralControl("        <br class=\"clear\"/>\r\n    ");
			__PageInspector_SetTraceData(__ctrl, null, 1641, 33, true);
#line 70 "ProductKeysActions.aspx"
             return __ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlEnabled() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            #line 71 "ProductKeysActions.aspx"

			#line default
			#line hidden
			@__ctrl = new global::System.Web.UI.WebControls.CheckBox();

            #line 71 "ProductKeysActions.aspx"
             this.Enabled = @__ctrl;

			#line default
			#line hidden
            #line 71 "ProductKeysActions.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden

            #line 71 "ProductKeysActions.aspx"
            @__ctrl.ID = "Enabled";
            #line default
            #line hidden

            #line 71 "ProductKeysActions.aspx"
            @__ctrl.Text = "Enabled";
            #line default
            #line hidden

            #line 71 "ProductKeysActions.aspx"
            @__ctrl.Checked = true;
            #line default
            #line hidden
			this.__PageInspector_SetTraceData(@__ctrl, null, 1674, 73, false);
            #line 72 "ProductKeysActions.aspx"
             return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control12() {
            System.Web.UI.LiteralControl __ctrl;
            #line 73 "ProductKeysActions.aspx"

        #line default
        #line hidden
			__ctrl = new System.Web.UI.LiteralControl("\r\n\r\n    ");
			__PageInspector_SetTraceData(__ctrl, null, 1747, 8, true);
#line 75 "ProductKeysActions.aspx"
             return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;

            #line 18 "ProductKeysActions.aspx"

			#line default
			#line hidden
			@__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();

            #line 18 "ProductKeysActions.aspx"
             this.Form1 = @__ctrl;

			#line default
			#line hidden
            #line 18 "ProductKeysActions.aspx"
            @__ctrl.ID = "Form1";
            #line default
            #line hidden

            #line 18 "ProductKeysActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", @"frmConfigPopup");
            #line default
            #line hidden
            global::System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = @__ctrl;
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControlProduct();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.WebControls.TextBox @__ctrl4;
            @__ctrl4 = this.@__BuildControlRegkey();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Web.UI.WebControls.TextBox @__ctrl6;
            @__ctrl6 = this.@__BuildControlvalue();
            @__parser.AddParsedSubObject(@__ctrl6);
            global::System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl7);
            global::System.Web.UI.WebControls.DropDownList @__ctrl8;
            @__ctrl8 = this.@__BuildControlType();
            @__parser.AddParsedSubObject(@__ctrl8);
            global::System.Web.UI.LiteralControl @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control10();
            @__parser.AddParsedSubObject(@__ctrl9);
            global::System.Web.UI.WebControls.CheckBox @__ctrl10;
            @__ctrl10 = this.@__BuildControlVariations();
            @__parser.AddParsedSubObject(@__ctrl10);
            global::System.Web.UI.LiteralControl @__ctrl11;
            @__ctrl11 = this.@__BuildControl__control11();
            @__parser.AddParsedSubObject(@__ctrl11);
            global::System.Web.UI.WebControls.CheckBox @__ctrl12;
            @__ctrl12 = this.@__BuildControlEnabled();
            @__parser.AddParsedSubObject(@__ctrl12);
            global::System.Web.UI.LiteralControl @__ctrl13;
            @__ctrl13 = this.@__BuildControl__control12();
            @__parser.AddParsedSubObject(@__ctrl13);
			this.__PageInspector_SetTraceData(@__ctrl, null, 487, 1275, false);
            #line 76 "ProductKeysActions.aspx"
             return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.software_productkeys_productkeysactions_aspx @__ctrl) {

            #line 1 "ProductKeysActions.aspx"
            this.ResponseEncoding = "utf-8";

            #line default
            #line hidden

            #line 1 "ProductKeysActions.aspx"
            this.EnableViewState = false;

            #line default
            #line hidden

            #line 1 "ProductKeysActions.aspx"
            this.EnableEventValidation = false;

            #line default
            #line hidden
            #line 1 "ProductKeysActions.aspx"
            this.InitializeCulture();

            #line default
            #line hidden
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlForm1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            #line 77 "ProductKeysActions.aspx"
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
            #line default
            #line hidden
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {

			__PageInspector_BeginRenderTracing(__w, "/Software/ProductKeys/ProductKeysActions.aspx", 284, 191, false);
            #line 10 "ProductKeysActions.aspx"
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;

            #line default
            #line hidden
            #line 14 "ProductKeysActions.aspx"
    if(!IsPostBack && Request["action"] == "actproductkeyadd")
    {

            #line default
            #line hidden
			__PageInspector_EndRenderTracing(@__w);
            #line 16 "ProductKeysActions.aspx"
   parameterContainer.Controls[0].RenderControl(@__w);

            #line default
            #line hidden
			__PageInspector_BeginRenderTracing(@__w, "/Software/ProductKeys/ProductKeysActions.aspx", 1762, 10, true);
			@__w.Write("\r\n    \r\n  ");
			__PageInspector_EndRenderTracing(@__w);
			__PageInspector_BeginRenderTracing(@__w, "/Software/ProductKeys/ProductKeysActions.aspx", 1772, 6, false);
            #line 79 "ProductKeysActions.aspx"

    }

#line default
#line hidden
			__PageInspector_EndRenderTracing(@__w);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.software_productkeys_productkeysactions_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.software_productkeys_productkeysactions_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -388577648;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP {
    internal class @FastObjectFactory_app_web_tzwabiqp {
        
        private @FastObjectFactory_app_web_tzwabiqp() {
        }
        
        private static object Create_ASP_software_productkeys_productkeysactions_aspx() {
            return new global::ASP.software_productkeys_productkeysactions_aspx();
        }
    }
}
