<%@ Page language="c#" Codebehind="Registration.aspx.cs" AutoEventWireup="false" Inherits="NTBS.Registration" %>
<%@ Register TagPrefix="uc1" TagName="Header" Src="Header.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<HTML>
	<HEAD>
		<title>Registration</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<uc1:Header id="Header1" runat="server"></uc1:Header>
			<asp:Label id="UsrLabel" runat="server" ForeColor="Red"></asp:Label>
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
					<td>Retype Password</td>
					<td><input id="txtREPassword" type="password" runat="server"></td>
					<td><asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="txtREPassword" ControlToCompare="txtPassword" ErrorMessage="Retyped password does not match the password.">*</asp:CompareValidator></td>
				</tr>
				<tr>
					<td>First Name</td>
					<td><input id="txtFirstName" type="text" runat="server"></td>
					<td><asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="txtFirstName" ErrorMessage="First Name is required.">*</asp:RequiredFieldValidator></td>
				</tr>
				<tr>
					<td>Middle Name</td>
					<td><input id="txtMiddleName" type="text" runat="server"></td>
					<td></td>
				</tr>
				<tr>
					<td>Last Name</td>
					<td><input id="txtLastName" type="text" runat="server"></td>
					<td><asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="txtLastName" ErrorMessage="Last Name is required.">*</asp:RequiredFieldValidator></td>
				</tr>
				<tr>
					<td>E-mail</td>
					<td><input id="txtEmail" type="text" runat="server"></td>
					<td>
						<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ErrorMessage="E-mail is not valid." ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*">*</asp:RegularExpressionValidator>
						<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="txtEmail" ErrorMessage="E-mail is required.">*</asp:RequiredFieldValidator>
					</td>
				</tr>
				<tr>
					<td>Address 1</td>
					<td><input id="txtAddress1" type="text" runat="server"></td>
					<td></td>
				</tr>
				<tr>
					<td>Address 2</td>
					<td><input id="txtAddress2" type="text" runat="server"></td>
					<td></td>
				</tr>
				<tr>
					<td>City</td>
					<td><input id="txtCity" type="text" runat="server"></td>
					<td></td>
				</tr>
				<tr>
					<td>State</td>
					<td><input id="txtState" type="text" runat="server"></td>
					<td></td>
				</tr>
				<tr>
					<td>Pin Code</td>
					<td><input id="txtZip" type="text" runat="server"></td>
					<td></td>
				</tr>
				<tr>
					<td>Telephone</td>
					<td><input id="txtTelephone" type="text" runat="server"></td>
					<td></td>
				</tr>
				<tr>
					<td colspan="3">
						<asp:Button id="btnSubmit" runat="server" Text="Submit"></asp:Button>
						<asp:Button id="btnReset" runat="server" Text="Reset" CausesValidation="False"></asp:Button>
					</td>
				</tr>
			</table>
			<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
			<asp:Label id="lblErr" runat="server" ForeColor="Red"></asp:Label>
		</form>
	</body>
</HTML>
