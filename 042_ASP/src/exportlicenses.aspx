<%@ Page Language="C#" AutoEventWireup="true" Inherits="exportlicenses" EnableViewState="false" %>
