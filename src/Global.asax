<%@ Application Inherits="NTBS.Global" %>
