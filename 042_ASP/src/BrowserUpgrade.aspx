<%@ Page Language="C#" AutoEventWireup="true" Inherits="BrowserUpgrade" %>
