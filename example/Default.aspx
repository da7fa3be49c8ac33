<%@ Page Language="C#" %>
<%@ Import Namespace="Infragistics.WebUI.UltraWebNavigator" %>
<script runat="server">
	void Show(string what) { Msg.Text = what; }
	void Tree_NodeClicked(object sender, WebTreeNodeEventArgs e) { Show("NodeClicked: " + e.Node.Text + ", selected: " + ((UltraWebTree)sender).SelectedNode.Text); }
	void Tree_NodeExpanded(object sender, WebTreeNodeEventArgs e) { Show("NodeExpanded: " + e.Node.Text); }
	void Tree_NodeCollapsed(object sender, WebTreeNodeEventArgs e) { Show("NodeCollapsed: " + e.Node.Text); }
	void Tree_NodeChecked(object sender, WebTreeNodeCheckedEventArgs e) { Show("NodeChecked: " + e.Node.Text + " = " + e.Node.Checked); }
	void Tree_DemandLoad(object sender, WebTreeNodeEventArgs e)
	{
		e.Node.Nodes.Add(e.Node.Text + " child 1");
		e.Node.Nodes.Add(e.Node.Text + " child 2");
		e.Node.Expanded = true;
		Show("DemandLoad: " + e.Node.Text);
	}
	void Menu_ItemClicked(object sender, WebMenuItemEventArgs e) { Show("MenuItemClicked: " + e.Item.Text); }
</script>
<html><head><title>UltraWebNavigator example</title></head><body><form id="form1" runat="server">
<div style="height:30px"></div>
<p><a href="UpLevelTree.aspx">Up-level tree</a> | <a href="Menus.aspx">Up-level and enhanced menus</a> | <a href="Data.aspx">Data binding</a></p>
<p><asp:Label ID="Msg" runat="server" /></p>

<h3>Menu</h3>
<ignav:UltraWebMenu ID="Menu1" runat="server" OnMenuItemClicked="Menu_ItemClicked">
	<Items>
		<ignav:Item Text="File"><Items><ignav:Item Text="Open" /><ignav:Item Text="Save" /><ignav:Item Text="Save as" />
			<ignav:Item Text="Close" /><ignav:Item Text="Print" /><ignav:Item Text="Print preview" /><ignav:Item Text="Page setup" />
			<ignav:Item Text="Properties" /><ignav:Item Text="Send to" /><ignav:Item Text="Exit" /></Items></ignav:Item>
		<ignav:Item Text="Help"><Items><ignav:Item Text='About "Navigator"' /></Items></ignav:Item>
	</Items>
</ignav:UltraWebMenu>

<h3>Tree</h3>
<ignav:UltraWebTree ID="Tree1" runat="server" BrowserTarget="DownLevel" CheckBoxes="true" OnNodeClicked="Tree_NodeClicked"
	OnNodeExpanded="Tree_NodeExpanded" OnNodeCollapsed="Tree_NodeCollapsed" OnNodeChecked="Tree_NodeChecked">
	<Levels><ignav:Level Index="0" LevelClass="TopNode" /></Levels>
	<NodeStyle ForeColor="Navy" />
	<Nodes>
		<ignav:Node Text="Fruit"><Nodes><ignav:Node Text="Apple" /><ignav:Node Text="Pear" /></Nodes></ignav:Node>
		<ignav:Node Text="Vegetables" Expanded="true"><Nodes><ignav:Node Text="Leek" /></Nodes></ignav:Node>
	</Nodes>
</ignav:UltraWebTree>

<h3>Classic tree</h3>
<ignav:UltraWebTree ID="Tree2" runat="server" WebTreeTarget="ClassicTree" OnNodeClicked="Tree_NodeClicked"
	OnNodeExpanded="Tree_NodeExpanded" OnNodeCollapsed="Tree_NodeCollapsed">
	<Nodes><ignav:Node Text="Animals"><Nodes><ignav:Node Text="Cat" /></Nodes></ignav:Node><ignav:Node Text="Dodo" Enabled="false" /></Nodes>
</ignav:UltraWebTree>

<h3>Load on demand</h3>
<ignav:UltraWebTree ID="Tree3" runat="server" LoadOnDemand="Manual" OnDemandLoad="Tree_DemandLoad" OnNodeClicked="Tree_NodeClicked">
	<Nodes><ignav:Node Text="Remote" ShowExpand="true" /></Nodes>
</ignav:UltraWebTree>
</form></body></html>
