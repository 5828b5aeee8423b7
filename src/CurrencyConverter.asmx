<%@ WebService Language="c#" Codebehind="CurrencyConverter.asmx.cs" Class="NTBS.CurrencyConverter" %>
