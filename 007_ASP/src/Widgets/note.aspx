<%@ Page Language="C#" AutoEventWireup="true" Inherits="Controls_note" %>
<%-- The widget builds and writes its own markup (007 note.aspx.cs). --%>
