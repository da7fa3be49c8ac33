<%@ Page Language="C#" %>
<script runat="server">
	// Each server event of the menus adds "<menu> <event>:<item text>" to the Events label.
	void Show(object menu, string evt, Item item) { Events.Text += ((Control)menu).ID + " " + evt + ":" + item.Text + "; "; }
	void Menu_Clicked(object sender, WebMenuItemEventArgs e) { Show(sender, "MenuItemClicked", e.Item); }
	void Menu_Checked(object sender, WebMenuItemCheckedEventArgs e) { Show(sender, "MenuItemChecked", e.Item); }
</script>
<html>
<head><title>Up-level menus</title>
<script type="text/javascript">
	// Client-side events of the menus.
	function Menu_ItemClick(menuId, itemId) { document.getElementById("ClientLog").innerHTML += "ItemClick:" + itemId + "; "; }
	function Menu_SubMenuDisplay(menuId, itemId, bDisplay) { if (bDisplay) document.getElementById("ClientLog").innerHTML += "SubMenuDisplay:" + itemId + "; "; }
</script>
</head>
<body><form id="form1" runat="server">
<p>Up-level (DHTML) menus: sub-menus open on hover; a click on an item posts back (MenuItemClicked), a check item
toggles and posts back (MenuItemChecked); the popup menu opens on a right-click. <a href="Default.aspx">Down-level menu and tree</a></p>
<p>Horizontal (ig_webmenu.js):</p>
<ignav:UltraWebMenu ID="UpMenu" runat="server" BrowserTarget="UpLevel" WebMenuTarget="HorizontalMenu"
	OnMenuItemClicked="Menu_Clicked" OnMenuItemChecked="Menu_Checked">
	<IslandStyle BackColor="#F0F0F0" BorderColor="Gray" BorderStyle="Solid" BorderWidth="1px" />
	<HoverItemStyle BackColor="DarkBlue" ForeColor="White" />
	<MenuClientSideEvents ItemClick="Menu_ItemClick" SubMenuDisplay="Menu_SubMenuDisplay" />
	<Items>
		<ignav:Item Text="File">
			<Items>
				<ignav:Item Text="Open" />
				<ignav:Item Text="Save" />
			</Items>
		</ignav:Item>
		<ignav:Item Text="View">
			<Items>
				<ignav:Item Text="Status bar" CheckBox="True" />
				<ignav:Item Text="Zoom">
					<Items>
						<ignav:Item Text="Larger" />
						<ignav:Item Text="Smaller" />
					</Items>
				</ignav:Item>
			</Items>
		</ignav:Item>
		<ignav:Item Text="Help" />
	</Items>
</ignav:UltraWebMenu>
<p>Vertical, enhanced rendering (ig_webmenux.js):</p>
<ignav:UltraWebMenu ID="XMenu" runat="server" BrowserTarget="UpLevel" EnhancedRendering="true" WebMenuTarget="VerticalMenu"
	Width="120px" OnMenuItemClicked="Menu_Clicked" OnMenuItemChecked="Menu_Checked">
	<IslandStyle BackColor="#F0F0F0" BorderColor="Gray" BorderStyle="Solid" BorderWidth="1px" />
	<HoverItemStyle BackColor="DarkBlue" ForeColor="White" />
	<MenuClientSideEvents ItemClick="Menu_ItemClick" />
	<Items>
		<ignav:Item Text="Colours">
			<Items>
				<ignav:Item Text="Red" />
				<ignav:Item Text="Green" />
			</Items>
		</ignav:Item>
		<ignav:Item Separator="True" />
		<ignav:Item Text="Bold" CheckBox="True" />
	</Items>
</ignav:UltraWebMenu>
<p>Popup (ig_webmenu.js): right-click the box below.</p>
<div id="PopArea" oncontextmenu="igmenu_showMenu('PopMenu', event); return false;"
	style="width:300px;height:80px;border:1px dashed gray;">Right-click here</div>
<ignav:UltraWebMenu ID="PopMenu" runat="server" BrowserTarget="UpLevel" WebMenuTarget="PopupMenu"
	OnMenuItemClicked="Menu_Clicked">
	<IslandStyle BackColor="#F0F0F0" BorderColor="Gray" BorderStyle="Solid" BorderWidth="1px" />
	<HoverItemStyle BackColor="DarkBlue" ForeColor="White" />
	<Items>
		<ignav:Item Text="Cut" />
		<ignav:Item Text="Copy" />
		<ignav:Item Text="Paste as">
			<Items>
				<ignav:Item Text="Text" />
				<ignav:Item Text="Picture" />
			</Items>
		</ignav:Item>
	</Items>
</ignav:UltraWebMenu>
<p><asp:Button ID="Post" runat="server" Text="Post back" /></p>
<p>Server events: <asp:Label ID="Events" runat="server" EnableViewState="false" /></p>
<p>Client events: <span id="ClientLog"></span></p>
</form></body></html>
