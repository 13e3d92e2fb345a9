<%@ Page Language="C#" %>
<%@ Register TagPrefix="igsch" Namespace="Infragistics.WebUI.WebSchedule" Assembly="Infragistics.WebUI.WebDateChooser" %>
<%@ Import Namespace="Infragistics.WebUI.WebSchedule" %>
<script runat="server">
	void Chooser_ValueChanged(object sender, WebDateChooser.WebDateChooserEventArgs e)
	{
		Chosen.Text = "Date chooser: " + e.Value;
	}

	void Calendar_ValueChanged(object sender, ValueChangedEventArgs e)
	{
		Chosen.Text = "Calendar: " + e.Value.ToShortDateString();
	}
</script>
<!DOCTYPE html>
<html>
<head><title>WebDateChooser and WebCalendar</title></head>
<body>
	<h1>WebDateChooser and WebCalendar</h1>
	<form id="form1" runat="server">
		<p>Date <igsch:WebDateChooser ID="Chooser" runat="server" NullDateLabel="(none)" OnValueChanged="Chooser_ValueChanged">
			<AutoPostBack ValueChanged="true" />
		</igsch:WebDateChooser></p>
		<igsch:WebCalendar ID="Calendar" runat="server" OnValueChanged="Calendar_ValueChanged">
			<AutoPostBack ValueChanged="true" />
		</igsch:WebCalendar>
		<p><asp:Label ID="Chosen" runat="server" /></p>
	</form>
</body>
</html>
