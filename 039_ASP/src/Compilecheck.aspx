<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Compilecheck.aspx.cs" Inherits="Compilecheck" %>
OK
