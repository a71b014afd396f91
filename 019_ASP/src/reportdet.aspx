<%@ Page Language="C#" AutoEventWireup="true" Inherits="reportdet" ResponseEncoding="utf-8" EnableViewState="false" %>
