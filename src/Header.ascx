<%@ Control Language="c#" AutoEventWireup="false" Codebehind="Header.ascx.cs" Inherits="NTBS.Header" %>
<table width="100%">
	<tr>
		<td><asp:Image id="Image1" runat="server" ImageUrl="images/blank.gif" AlternateText="NTBS" Width="120" Height="40"></asp:Image></td>
		<td align="right">
			<asp:LinkButton id="lnkLogin" runat="server" CausesValidation="False">Login</asp:LinkButton>
			<asp:LinkButton id="lnkLogout" runat="server" CausesValidation="False">Logout</asp:LinkButton>
			<asp:LinkButton id="lnkRegistration" runat="server" CausesValidation="False">Registration</asp:LinkButton>
			<asp:LinkButton id="lnkSearch" runat="server" CausesValidation="False">Search</asp:LinkButton>
		</td>
	</tr>
</table>
<hr>
