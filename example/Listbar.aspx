<%@ Page Language="C#" %>
<%@ Register TagPrefix="igtbar" Namespace="Infragistics.WebUI.UltraWebListbar" Assembly="Infragistics.WebUI.UltraWebListbar" %>
<script runat="server">
	void Listbar_ItemClicked(object sender, Infragistics.WebUI.UltraWebListbar.WebListbarItemEvent e)
	{
		Clicked.Text = "Clicked: " + e.Item.Text;
	}
</script>
<!DOCTYPE html>
<html>
<head><title>UltraWebListbar</title></head>
<body>
	<h1>UltraWebListbar</h1>
	<form id="form1" runat="server">
		<p><asp:Label ID="Clicked" runat="server" /></p>
		<igtbar:UltraWebListbar ID="Listbar" runat="server" Width="160px" Height="300px" OnItemClicked="Listbar_ItemClicked">
			<Groups>
				<igtbar:Group Text="Mail">
					<Items>
						<igtbar:Item Text="Inbox" />
						<igtbar:Item Text="Sent Items" />
					</Items>
				</igtbar:Group>
				<igtbar:Group Text="Folders">
					<Items>
						<igtbar:Item Text="Calendar" />
						<igtbar:Item Text="Contacts" ToolTip="People you write to" />
					</Items>
				</igtbar:Group>
			</Groups>
		</igtbar:UltraWebListbar>
	</form>
</body>
</html>
