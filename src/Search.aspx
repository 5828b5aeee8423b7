<%@ Page language="c#" Codebehind="Search.aspx.cs" AutoEventWireup="false" Inherits="NTBS.Search" %>
<%@ Register TagPrefix="uc1" TagName="Header" Src="Header.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<HTML>
	<HEAD>
		<title>Search</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<uc1:Header id="Header1" runat="server"></uc1:Header>
			<asp:Panel id="pnlCombo" runat="server">
				<asp:Label id="lblSelectCategory" runat="server">Select Category</asp:Label>
				<asp:DropDownList id="ddlSelectCategory" runat="server" AutoPostBack="True"></asp:DropDownList>
			</asp:Panel>
			<asp:Panel id="pnlBookList" runat="server">
				<asp:DataGrid id="dgBooklist" runat="server" AutoGenerateColumns="False">
					<Columns>
						<asp:BoundColumn DataField="BookId" HeaderText="Book Id"></asp:BoundColumn>
						<asp:BoundColumn DataField="Title" HeaderText="Title"></asp:BoundColumn>
						<asp:BoundColumn DataField="Price" HeaderText="Price"></asp:BoundColumn>
						<asp:ButtonColumn Text="ADD" CommandName="ADD"></asp:ButtonColumn>
					</Columns>
				</asp:DataGrid>
			</asp:Panel>
			<asp:LinkButton id="lnkShowMyCart" runat="server">show my cart</asp:LinkButton>
			<asp:Label id="lblError" runat="server" ForeColor="Red"></asp:Label>
		</form>
	</body>
</HTML>
