<%@ Page Language="C#" %>
<script runat="server">
	// Each server event of the up-level tree adds "<event>:<node text>" to the Events label.
	void Show(string evt, Node node) { Events.Text += evt + ":" + (node == null ? "" : node.Text) + "; "; }
	void Tree_NodeClicked(object sender, WebTreeNodeEventArgs e) { Show("NodeClicked", e.Node); }
	void Tree_NodeExpanded(object sender, WebTreeNodeEventArgs e) { Show("NodeExpanded", e.Node); }
	void Tree_NodeCollapsed(object sender, WebTreeNodeEventArgs e) { Show("NodeCollapsed", e.Node); }
	void Tree_NodeChecked(object sender, WebTreeNodeCheckedEventArgs e) { Show("NodeChecked " + e.OldChecked + "->" + e.Node.Checked, e.Node); }
	void Tree_NodeSelectionChanged(object sender, WebTreeNodeEventArgs e) { Show("NodeSelectionChanged", e.Node); }
	void Tree_NodeChanged(object sender, WebTreeNodeEventArgs e) { Show("NodeChanged", e.Node); }
	void Tree_NodeDropped(object sender, WebTreeNodeDroppedEventArgs e) { Show("NodeDropped", e.Node); }
	// Load on demand (smart callback): the children of a ShowExpand node are made here.
	void Tree_DemandLoad(object sender, WebTreeNodeEventArgs e)
	{
		e.Node.Nodes.Add(e.Node.Text + " child 1");
		e.Node.Nodes.Add(e.Node.Text + " child 2");
	}
</script>
<html>
<head><meta charset="utf-8" /><title>Up-level tree</title>
<script type="text/javascript">
	// Client-side events of the tree.
	function UpTree_NodeChecked(treeId, nodeId, bChecked) { document.getElementById("ClientLog").innerHTML += "NodeChecked:" + nodeId + ":" + bChecked + "; "; }
	function UpTree_NodeExpand(treeId, nodeId) { document.getElementById("ClientLog").innerHTML += "NodeExpand:" + nodeId + "; "; }
</script>
</head>
<body><form id="form1" runat="server">
<p>Up-level (DHTML) tree: expands, collapses, checks, selects (arrow keys) and edits (F2 on the selected node) on the
client; a click on a node posts back (NodeClicked), dragging a node onto another too (NodeDropped); the other changes
reach the server with the next postback. "Load on demand" gets its children by a smart callback.
<a href="Default.aspx">Down-level tree</a></p>
<ignav:UltraWebTree ID="UpTree" runat="server" BrowserTarget="UpLevel" CheckBoxes="true" Editable="true" ToolTip="The kitchen garden's tree"
	LoadOnDemand="ManualSmartCallbacks" AllowDrag="true" AllowDrop="true"
	OnNodeClicked="Tree_NodeClicked" OnNodeExpanded="Tree_NodeExpanded" OnNodeCollapsed="Tree_NodeCollapsed"
	OnNodeChecked="Tree_NodeChecked" OnNodeSelectionChanged="Tree_NodeSelectionChanged" OnNodeChanged="Tree_NodeChanged"
	OnNodeDropped="Tree_NodeDropped" OnDemandLoad="Tree_DemandLoad">
	<AutoPostBackFlags NodeExpanded="false" NodeCollapsed="false" NodeChecked="false" NodeChanged="false" />
	<ClientSideEvents NodeChecked="UpTree_NodeChecked" NodeExpand="UpTree_NodeExpand" />
	<Nodes>
		<ignav:Node Text="Fruit">
			<Nodes>
				<ignav:Node Text="Apple" />
				<ignav:Node Text="Pear" />
			</Nodes>
		</ignav:Node>
		<ignav:Node Text="Vegetables">
			<Nodes>
				<ignav:Node Text="Carrot" />
				<ignav:Node Text="Leek" />
			</Nodes>
		</ignav:Node>
		<ignav:Node Text="Load on demand" ShowExpand="true" />
	</Nodes>
</ignav:UltraWebTree>
<p><asp:Button ID="Post" runat="server" Text="Post back" /></p>
<p>Server events: <asp:Label ID="Events" runat="server" EnableViewState="false" /></p>
<p>Client events: <span id="ClientLog"></span></p>
</form></body></html>
