<%@ Page Language="C#" %>
<%@ Register TagPrefix="igtab" Namespace="Infragistics.WebUI.UltraWebTab" Assembly="Infragistics.WebUI.UltraWebTab" %>
<script runat="server">
	void Tabs_TabClick(object sender, WebTabEvent e)
	{
		Clicked.Text = "Clicked: " + e.Tab.Text;
	}

	void Send_Click(object sender, EventArgs e)
	{
		Sent.Text = "Sent: " + Message.Text;
	}
</script>
<!DOCTYPE html>
<html>
<head><title>UltraWebTab</title></head>
<body>
	<h1>UltraWebTab</h1>
	<form id="form1" runat="server">
		<p><asp:Label ID="Clicked" runat="server" /> <asp:Label ID="Sent" runat="server" /></p>
		<igtab:UltraWebTab ID="Tabs" runat="server" Width="500px" Height="200px" OnTabClick="Tabs_TabClick">
			<DefaultTabStyle BackColor="#E0E0E0" />
			<SelectedTabStyle BackColor="#FFFFE0" Font-Bold="true" />
			<Tabs>
				<igtab:Tab Text="Form">
					<ContentPane>
						Message <asp:TextBox ID="Message" runat="server" />
						<asp:Button ID="Send" runat="server" Text="Send" OnClick="Send_Click" />
					</ContentPane>
				</igtab:Tab>
				<igtab:TabSeparator />
				<igtab:Tab Text="Page">
					<ContentPane TargetUrl="Default.aspx" BorderStyle="Solid" BorderWidth="1px" BorderColor="Gray" />
				</igtab:Tab>
				<igtab:Tab Text="Text">
					<Style ForeColor="Navy" />
					<ContentPane>A plain pane with text.</ContentPane>
				</igtab:Tab>
			</Tabs>
		</igtab:UltraWebTab>
		<h2>Up-level, ViewStateBias</h2>
		<igtab:UltraWebTab ID="UpLevelTabs" runat="server" Width="500px" Height="150px" BrowserTarget="UpLevel" ViewStateBias="true">
			<HoverTabStyle BackColor="#D0E0FF" />
			<Tabs>
				<igtab:Tab Text="First"><ContentPane>First pane.</ContentPane></igtab:Tab>
				<igtab:Tab Text="Second"><ContentPane>Second pane.</ContentPane></igtab:Tab>
				<igtab:Tab Text="Page"><ContentPane TargetUrl="Default.aspx" /></igtab:Tab>
			</Tabs>
		</igtab:UltraWebTab>
	</form>
</body>
</html>
