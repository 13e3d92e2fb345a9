<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><title>Infragistics.WebUI examples</title></head>
<body>
	<h1>Infragistics.WebUI examples</h1>
	<ul>
		<li><a href="VCard.aspx">vCard (Utility.PIM)</a></li>
		<li><a href="Listbar.aspx">UltraWebListbar</a></li>
		<li><a href="Tab.aspx">UltraWebTab</a></li>
		<li><a href="DateChooser.aspx">WebDateChooser and WebCalendar</a></li>
	</ul>
</body>
</html>
