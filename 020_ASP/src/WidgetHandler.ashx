<%@ WebHandler Language="C#" Class="WidgetHandler" %>
