<%@ WebService Language="C#" Class="PM2003WS.PM2003WS" %>
