<%@ WebService Language="C#" Class="NTBS.CurrencyConverter" %>
