<%@ Page language="c#" Codebehind="ShoppingCart.aspx.cs" AutoEventWireup="false" Inherits="NTBS.ShoppingCart" %>
<%@ Register TagPrefix="uc1" TagName="Header" Src="Header.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<HTML>
	<HEAD>
		<title>Shopping Cart</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<uc1:Header id="Header1" runat="server"></uc1:Header>
			<asp:DataGrid id="dgShoppingCart" runat="server" AutoGenerateColumns="False">
				<Columns>
					<asp:BoundColumn DataField="BookId" HeaderText="Book Id"></asp:BoundColumn>
					<asp:BoundColumn DataField="Title" HeaderText="Title"></asp:BoundColumn>
					<asp:BoundColumn DataField="Price" HeaderText="Price"></asp:BoundColumn>
					<asp:ButtonColumn Text="REMOVE" CommandName="REMOVE"></asp:ButtonColumn>
				</Columns>
			</asp:DataGrid>
			<asp:LinkButton id="lnkPayment" runat="server">proceed to payment</asp:LinkButton>
			<asp:Label id="lblError" runat="server" ForeColor="Red"></asp:Label>
		</form>
	</body>
</HTML>
