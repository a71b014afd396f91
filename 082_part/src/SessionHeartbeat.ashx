<%@ WebHandler Language="C#" Class="SessionHeartbeat" %>
