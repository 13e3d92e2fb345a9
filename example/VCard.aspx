<%@ Page Language="C#" %>
<%@ Import Namespace="Utility.PIM" %>
<script runat="server">
	void Make_Click(object sender, EventArgs e)
	{
		vCard card = new vCard();
		card.Identification.FirstName = FirstName.Text;
		card.Identification.LastName = LastName.Text;
		if (Birthday.Text.Length > 0)
			card.Identification.Birthday = DateTime.Parse(Birthday.Text);
		if (Photo.HasFile)
			card.Identification.Photograph = System.Drawing.Image.FromStream(Photo.PostedFile.InputStream);
		DeliveryAddress address = new DeliveryAddress((AddressType)Enum.Parse(typeof(AddressType), AddressKind.SelectedValue), "", "", Street.Text, Locality.Text, Region.Text, Country.Text);
		address.PostalCode = PostalCode.Text;
		card.DeliveryAddressing.AddAddress(address);
		AddTelephone(card, Phone1.Text, Phone1Types);
		AddTelephone(card, Phone2.Text, Phone2Types);
		if (EmailAddress.Text.Length > 0)
			card.Telecommunications.AddEmail(new Email(EmailAddress.Text, EmailType.INTERNET));
		card.Organizational.Title = JobTitle.Text;
		card.Organizational.Orginazation = Organization.Text;
		card.Geographical.Timezone = Timezone.Text;
		if (WebAddress.Text.Length > 0)
			card.Explanitory.AddUrl(new Url(WebAddress.Text, UrlType.WORK));

		Response.Clear();
		Response.ContentType = "text/x-vcard";
		Response.AddHeader("Content-Disposition", "attachment; filename=card.vcf");
		Response.Write(card.Render());
		Response.End();
	}

	void AddTelephone(vCard card, string number, CheckBoxList types)
	{
		if (number.Length == 0)
			return;
		TelephoneType type = 0;
		foreach (ListItem item in types.Items)
			if (item.Selected)
				type |= (TelephoneType)Enum.Parse(typeof(TelephoneType), item.Value);
		card.Telecommunications.AddTelephone(new Telephone(number, type));
	}
</script>
<!DOCTYPE html>
<html>
<head><title>vCard</title></head>
<body>
	<h1>vCard</h1>
	<form id="form1" runat="server" enctype="multipart/form-data">
		<p>First name <asp:TextBox ID="FirstName" runat="server" /> Last name <asp:TextBox ID="LastName" runat="server" /></p>
		<p>Birthday (yyyy-mm-dd) <asp:TextBox ID="Birthday" runat="server" /></p>
		<p>Address <asp:DropDownList ID="AddressKind" runat="server"><asp:ListItem>WORK</asp:ListItem><asp:ListItem>HOME</asp:ListItem><asp:ListItem>POSTAL</asp:ListItem></asp:DropDownList>
			street <asp:TextBox ID="Street" runat="server" /> locality <asp:TextBox ID="Locality" runat="server" />
			region <asp:TextBox ID="Region" runat="server" /> postal code <asp:TextBox ID="PostalCode" runat="server" />
			country <asp:TextBox ID="Country" runat="server" /></p>
		<p>Telephone <asp:TextBox ID="Phone1" runat="server" />
			<asp:CheckBoxList ID="Phone1Types" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"><asp:ListItem>WORK</asp:ListItem><asp:ListItem>HOME</asp:ListItem><asp:ListItem>VOICE</asp:ListItem><asp:ListItem>CELL</asp:ListItem><asp:ListItem>FAX</asp:ListItem></asp:CheckBoxList></p>
		<p>Telephone <asp:TextBox ID="Phone2" runat="server" />
			<asp:CheckBoxList ID="Phone2Types" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"><asp:ListItem>WORK</asp:ListItem><asp:ListItem>HOME</asp:ListItem><asp:ListItem>VOICE</asp:ListItem><asp:ListItem>CELL</asp:ListItem><asp:ListItem>FAX</asp:ListItem></asp:CheckBoxList></p>
		<p>E-mail <asp:TextBox ID="EmailAddress" runat="server" /></p>
		<p>Title <asp:TextBox ID="JobTitle" runat="server" /> Organisation <asp:TextBox ID="Organization" runat="server" /></p>
		<p>Time zone <asp:TextBox ID="Timezone" runat="server" /> URL <asp:TextBox ID="WebAddress" runat="server" /></p>
		<p>Photo <asp:FileUpload ID="Photo" runat="server" /></p>
		<asp:Button ID="Make" runat="server" Text="Make vCard" OnClick="Make_Click" />
	</form>
</body>
</html>
