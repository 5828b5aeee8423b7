<%@ Page language="c#" Codebehind="CardDetails.aspx.cs" AutoEventWireup="false" Inherits="NTBS.CardDetails" %>
<%@ Register TagPrefix="uc1" TagName="Header" Src="Header.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<HTML>
	<HEAD>
		<title>Card Details</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<uc1:Header id="Header1" runat="server"></uc1:Header>
			<table>
				<tr>
					<td>Card No</td>
					<td>
						<asp:TextBox id="txtCardNo" runat="server" MaxLength="16"></asp:TextBox>
						<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtCardNo" ErrorMessage="Card No is required.">*</asp:RequiredFieldValidator>
					</td>
				</tr>
				<tr>
					<td>Card Type</td>
					<td>
						<asp:DropDownList id="ddlCardType" runat="server">
							<asp:ListItem Value="0">Select Card Type</asp:ListItem>
							<asp:ListItem Value="Visa">Visa</asp:ListItem>
							<asp:ListItem Value="MasterCard">MasterCard</asp:ListItem>
							<asp:ListItem Value="American Express">American Express</asp:ListItem>
						</asp:DropDownList>
					</td>
				</tr>
				<tr>
					<td>Expiry Date</td>
					<td>
						<asp:DropDownList id="ddlMonth" runat="server">
							<asp:ListItem Value="0">Month</asp:ListItem>
							<asp:ListItem Value="1">1</asp:ListItem>
							<asp:ListItem Value="2">2</asp:ListItem>
							<asp:ListItem Value="3">3</asp:ListItem>
							<asp:ListItem Value="4">4</asp:ListItem>
							<asp:ListItem Value="5">5</asp:ListItem>
							<asp:ListItem Value="6">6</asp:ListItem>
							<asp:ListItem Value="7">7</asp:ListItem>
							<asp:ListItem Value="8">8</asp:ListItem>
							<asp:ListItem Value="9">9</asp:ListItem>
							<asp:ListItem Value="10">10</asp:ListItem>
							<asp:ListItem Value="11">11</asp:ListItem>
							<asp:ListItem Value="12">12</asp:ListItem>
						</asp:DropDownList>
						<asp:DropDownList id="ddlYear" runat="server">
							<asp:ListItem Value="0">Year</asp:ListItem>
							<asp:ListItem Value="2026">2026</asp:ListItem>
							<asp:ListItem Value="2027">2027</asp:ListItem>
							<asp:ListItem Value="2028">2028</asp:ListItem>
							<asp:ListItem Value="2029">2029</asp:ListItem>
							<asp:ListItem Value="2030">2030</asp:ListItem>
							<asp:ListItem Value="2031">2031</asp:ListItem>
							<asp:ListItem Value="2032">2032</asp:ListItem>
							<asp:ListItem Value="2033">2033</asp:ListItem>
							<asp:ListItem Value="2034">2034</asp:ListItem>
							<asp:ListItem Value="2035">2035</asp:ListItem>
							<asp:ListItem Value="2036">2036</asp:ListItem>
						</asp:DropDownList>
					</td>
				</tr>
				<tr>
					<td colspan="2"><asp:LinkButton id="lnkProceed" runat="server">Proceed</asp:LinkButton></td>
				</tr>
			</table>
			<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
			<asp:Label id="lblError" runat="server" ForeColor="Red"></asp:Label>
		</form>
	</body>
</HTML>
