<%@ Page Language="C#" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="Infragistics.WebUI.UltraWebNavigator" %>
<script runat="server">
	void Page_Load(object sender, EventArgs e)
	{
		DataSet ds = new DataSet();
		DataTable teams = ds.Tables.Add("Teams");
		teams.Columns.Add("Name");
		teams.Columns.Add("TeamId", typeof(int));
		DataTable people = ds.Tables.Add("People");
		people.Columns.Add("Name");
		people.Columns.Add("TeamId", typeof(int));
		teams.Rows.Add("Sales", 1); teams.Rows.Add("Support", 2);
		people.Rows.Add("Ann", 1); people.Rows.Add("Bob", 1); people.Rows.Add("Cid", 2);
		ds.Relations.Add("TeamPeople", teams.Columns["TeamId"], people.Columns["TeamId"]);
		DataSetMenu.DataSource = ds;
		DataSetMenu.DataMember = Request.QueryString["nomember"] == null ? "Teams" : "";
		if (!IsPostBack)
		{
			DataSetMenu.DataBind();
			FileTree.DataBind();
			XslTree.DataBind();
		}
	}
	void Show(string what) { Msg.Text += what + "; "; }
	void Tree_NodeBound(object sender, WebTreeNodeEventArgs e) { Show("NodeBound: " + e.Node.Text); }
	void Menu_ItemBound(object sender, WebMenuItemEventArgs e) { Show("MenuItemBound: " + e.Item.Text); }
	void Menu_ItemClicked(object sender, WebMenuItemEventArgs e) { Show("MenuItemClicked: " + e.Item.Text); }
</script>
<html><head><title>UltraWebNavigator data binding</title></head><body><form id="form1" runat="server">
<p><asp:Label ID="Msg" runat="server" EnableViewState="false" /></p>
<asp:XmlDataSource ID="StaffSource" runat="server" DataFile="~/staff.xml" XPath="/staff/team" />
<asp:SiteMapDataSource ID="MapSource" runat="server" />

<h3>Tree from an XML file</h3>
<ignav:UltraWebTree ID="FileTree" runat="server" FileUrl="tree.xml" FileFlags="StylesAndItems" />
<h3>Tree from an XML file through XSL</h3>
<ignav:UltraWebTree ID="XslTree" runat="server" FileUrl="staff.xml" XslFile="staff.xsl" />
<h3>Tree from an XmlDataSource</h3>
<ignav:UltraWebTree ID="XmlTree" runat="server" DataSourceID="StaffSource" OnNodeBound="Tree_NodeBound">
	<DataBindings>
		<ignav:NodeBinding DataMember="team" TextField="name" />
		<ignav:NodeBinding DataMember="person" TextField="name" />
	</DataBindings>
</ignav:UltraWebTree>
<h3>Tree from the site map</h3>
<ignav:UltraWebTree ID="MapTree" runat="server" DataSourceID="MapSource" OnNodeBound="Tree_NodeBound" />
<h3>Menu from an XmlDataSource</h3>
<ignav:UltraWebMenu ID="XmlMenu" runat="server" BrowserTarget="UpLevel" DataSourceID="StaffSource" OnMenuItemBound="Menu_ItemBound" OnMenuItemClicked="Menu_ItemClicked">
	<DataBindings>
		<ignav:ItemBinding DataMember="team" TextField="name" />
		<ignav:ItemBinding DataMember="person" TextField="name" />
	</DataBindings>
</ignav:UltraWebMenu>
<h3>Menu from a DataSet</h3>
<ignav:UltraWebMenu ID="DataSetMenu" runat="server" OnMenuItemBound="Menu_ItemBound" OnMenuItemClicked="Menu_ItemClicked" />
</form></body></html>
