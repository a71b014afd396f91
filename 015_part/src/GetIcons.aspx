<%@ Page Language="C#" AutoEventWireup="true" Inherits="Configuration_GetIcons" EnableViewState="false" %><%-- The page's markup is lost: CF.GetIcons writes the icon list. --%>
