<%@ Page Language="C#" %>
<script runat="server">
	void Tree_Clicked(object sender, EventArgs e) { Msg.Text = "Clicked event raised"; }
</script>
<html><body><form id="form1" runat="server">
<ignav:UltraWebTree ID="Tree1" runat="server" OnClicked="Tree_Clicked" />
<asp:Label ID="Msg" runat="server" />
</form></body></html>
