<%@ Page Language="C#" AutoEventWireup="true" Inherits="Configuration_DatabaseOptions_Options" EnableViewState="false" EnableEventValidation="false" %>
<%-- The page's markup and code are lost: the code-behind Options.aspx.cs answers the database server page's
     refreshdb and ShrinkLog calls with a short text. --%>
