<%@ Page Language="C#" AutoEventWireup="true" Inherits="quicksearch" EnableViewState="false" %>
