<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reportjson" ResponseEncoding="utf-8" EnableViewState="false" %>
