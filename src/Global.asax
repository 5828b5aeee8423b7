<%@ Application Codebehind="Global.asax.cs" Inherits="NTBS.Global" %>
