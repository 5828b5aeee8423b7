<%@ Page language="c#" Codebehind="Login.aspx.cs" AutoEventWireup="false" Inherits="NTBS.Login" %>
<%@ Register TagPrefix="uc1" TagName="Header" Src="Header.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<HTML>
	<HEAD>
		<title>Login</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<uc1:Header id="Header1" runat="server"></uc1:Header>
			<table>
				<tr>
					<td>User Name</td>
					<td><input id="txtUserName" type="text" runat="server"></td>
					<td><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserName" ErrorMessage="User Name is required.">*</asp:RequiredFieldValidator></td>
				</tr>
				<tr>
					<td>Password</td>
					<td><input id="txtPassword" type="password" runat="server"></td>
					<td><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtPassword" ErrorMessage="Password is required.">*</asp:RequiredFieldValidator></td>
				</tr>
				<tr>
					<td colspan="3"><asp:LinkButton id="lnkLogin" runat="server">Login</asp:LinkButton></td>
				</tr>
			</table>
			<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
			<asp:Label id="lblError" runat="server" ForeColor="Red"></asp:Label>
		</form>
	</body>
</HTML>
