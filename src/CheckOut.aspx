<%@ Page language="c#" Codebehind="CheckOut.aspx.cs" AutoEventWireup="false" Inherits="NTBS.CheckOut" %>
<%@ Register TagPrefix="uc1" TagName="Header" Src="Header.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<HTML>
	<HEAD>
		<title>Bill</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<uc1:Header id="Header1" runat="server"></uc1:Header>
			<table>
				<tr>
					<td>Bill No</td>
					<td><asp:Label id="lblBillNo" runat="server"></asp:Label></td>
				</tr>
				<tr>
					<td>Bill Date</td>
					<td><asp:Label id="lblBillDate" runat="server"></asp:Label></td>
				</tr>
			</table>
			<asp:DataGrid id="dgCheckOut" runat="server" AutoGenerateColumns="False">
				<Columns>
					<asp:BoundColumn DataField="title" HeaderText="Title"></asp:BoundColumn>
					<asp:BoundColumn DataField="price" HeaderText="Price"></asp:BoundColumn>
				</Columns>
			</asp:DataGrid>
			<table>
				<tr>
					<td>Total (Rupees)</td>
					<td><asp:Label id="lblINR" runat="server"></asp:Label></td>
				</tr>
				<tr>
					<td>Euro</td>
					<td><asp:Label id="lblEuro" runat="server"></asp:Label></td>
				</tr>
				<tr>
					<td>Ruble</td>
					<td><asp:Label id="lblRuble" runat="server"></asp:Label></td>
				</tr>
				<tr>
					<td>Yen</td>
					<td><asp:Label id="lblYen" runat="server"></asp:Label></td>
				</tr>
				<tr>
					<td>Pound</td>
					<td><asp:Label id="lblPound" runat="server"></asp:Label></td>
				</tr>
			</table>
			<asp:Label id="lblError" runat="server" ForeColor="Red"></asp:Label>
		</form>
	</body>
</HTML>
