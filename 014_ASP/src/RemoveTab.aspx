<%@ Page Language="C#" AutoEventWireup="true" Inherits="RemoveTab" ResponseEncoding="utf-8" EnableViewState="false" %>
