/*
 * Exercises the tree and menu controls' XML round trips, preset save and load, and data binding,
 * calling their public methods directly with no page. Teams builds the DataSet shared by the
 * binding tests. The XML and preset tests write one control, read the result into a fresh one,
 * then compare its properties. The binding tests record each bound event's text in order, which
 * shows how team and people rows are walked.
 */
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Xml;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebNavigator;
using Xunit;

namespace UltraWebNavigator.Tests
{
	// The controls' XML, preset and data-set jobs, through their public methods as a page's code calls them.
	public class ControlDataTests
	{
		/// <summary>
		/// Two teams and three people, with Ann under both teams so that a search continuing past
		/// the first match has a second one to find; OnCall is true only for Bob and the second
		/// Ann.
		/// </summary>
		static DataSet Teams()
		{
			DataSet ds = new DataSet();
			DataTable teams = ds.Tables.Add("Teams");
			teams.Columns.Add("Name");
			teams.Columns.Add("Id", typeof(int));
			DataTable people = ds.Tables.Add("People");
			people.Columns.Add("Name");
			people.Columns.Add("TeamId", typeof(int));
			people.Columns.Add("OnCall", typeof(bool));
			teams.Rows.Add("Sales", 1);
			teams.Rows.Add("Support", 2);
			people.Rows.Add("Ann", 1, false);
			people.Rows.Add("Bob", 1, true);
			people.Rows.Add("Ann", 2, true);
			// Links People.TeamId to Teams.Id, so Sales owns the rows Ann and Bob and Support owns
			// the second Ann, the order the bound-event lists below expect.
			ds.Relations.Add(teams.Columns["Id"], people.Columns["TeamId"]);
			return ds;
		}

		[Fact]
		public void TreeXmlWrittenAndReadBackGivesTheSameNodesAndStyles()
		{
			UltraWebTree tree = new UltraWebTree();
			Node a = tree.Nodes.Add("A");
			a.TargetUrl = "a.aspx";
			a.Expanded = true;
			a.Nodes.Add("B").Checked = true;
			a.Style.BackColor = Color.Red;
			tree.Styles.Add("Big", new Infragistics.WebUI.UltraWebNavigator.Style()).Font.Bold = true;
			tree.Levels[1].LevelClass = "second";
			string xml = tree.WriteXmlString(true, true);

			UltraWebTree copy = new UltraWebTree();
			copy.ReadXmlString(xml, true, true);
			// Compared as a whole string, so any node attribute, style or level setting lost or
			// changed on the way back fails here before the single-property checks run.
			Assert.Equal(xml, copy.WriteXmlString(true, true));
			Assert.Equal("a.aspx", copy.Nodes[0].TargetUrl);
			Assert.True(copy.Nodes[0].Nodes[0].Checked);
			Assert.Equal(Color.Red, copy.Nodes[0].Style.BackColor);
			Assert.True(copy.Styles.Lookup("Big").Font.Bold);
			Assert.Equal("second", copy.Levels[1].LevelClass);

			UltraWebTree dataOnly = new UltraWebTree();
			// Reading with the second flag false brings back the nodes but not the Big style.
			dataOnly.ReadXmlString(xml, true, false);
			Assert.Null(dataOnly.Styles.Lookup("Big"));
			Assert.Equal("B", dataOnly.Nodes[0].Nodes[0].Text);
		}

		[Fact]
		public void MenuReadsItsItemsFromAnXmlFile()
		{
			string file = Path.GetTempFileName();
			// The file holds four Item elements, File with its children Open and the separator,
			// then Help, and ReadXmlText must return that count.
			File.WriteAllText(file, "<UltraWebMenu><Items><Item Text='File'><Items><Item Text='Open' TargetUrl='open.aspx'/>"
				+ "<Item Separator='True'/></Items></Item><Item Text='Help'/></Items></UltraWebMenu>");
			UltraWebMenu menu = new UltraWebMenu();
			XmlTextReader reader = new XmlTextReader(file);
			Assert.Equal(4, menu.ReadXmlText(reader, true, false));
			// The reader is closed before the delete, because an XmlTextReader opened on a path
			// keeps that file open.
			reader.Close();
			File.Delete(file);
			Assert.Equal("Help", menu.Items[1].Text);
			Assert.Equal("open.aspx", menu.Items[0].Items[0].TargetUrl);
			Assert.True(menu.Items[0].Items[1].Separator);
			// Find with false matches the lower-case open against the item text Open, so this
			// search ignores case.
			Assert.Same(menu.Items[0].Items[0], menu.Find("open", false));
		}

		[Fact]
		public void NodeReadingABrokenXmlFileThrowsAndLetsTheFileGo()
		{
			string file = Path.GetTempFileName();
			// The Node element is never closed, so loading this file must raise XmlException.
			File.WriteAllText(file, "<Nodes><Node Text='A'></Nodes>");
			Assert.Throws<XmlException>(() => new Node().ReadXmlFile(file));
			// Opening with FileShare.None succeeds only if ReadXmlFile let go of the file despite
			// the exception; otherwise this throws and the test fails.
			File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
			File.Delete(file);
		}

		[Fact]
		public void PresetSavedAndLoadedBackWithReset()
		{
			UltraWebTree tree = new UltraWebTree();
			tree.NodeStyle.ForeColor = Color.Navy;
			tree.Indentation = 31;
			// The node is data rather than appearance, so it must not travel in the preset; the
			// zero count on the loading tree checks that.
			tree.Nodes.Add("data is not part of a preset");
			StringWriter saved = new StringWriter();
			tree.SavePreset(saved, "Navy", "navy nodes", PresetType.All);
			Assert.Contains("navy nodes", saved.ToString());

			UltraWebTree other = new UltraWebTree();
			other.HoverNodeStyle.BackColor = Color.Yellow;
			// With reset true, every property named by the preset mask is reset before the file is
			// applied. The yellow hover color is cleared because the saved tree never set it, so
			// the file holds nothing to put back.
			other.LoadPreset(new StringReader(saved.ToString()), true);
			Assert.Equal(Color.Navy, other.NodeStyle.ForeColor);
			Assert.Equal(31, other.Indentation);
			Assert.True(other.HoverNodeStyle.BackColor.IsEmpty);
			Assert.Equal(0, other.Nodes.Count);

			UltraWebTree kept = new UltraWebTree();
			kept.HoverNodeStyle.BackColor = Color.Yellow;
			// With reset false, a property the file does not name keeps whatever value it already
			// had.
			kept.LoadPreset(new StringReader(saved.ToString()), false);
			Assert.Equal(Color.Yellow, kept.HoverNodeStyle.BackColor);

#pragma warning disable 618 // SetStylePresets: the older way to a preset, still public
			UltraWebMenu silver = new UltraWebMenu();
			silver.SetStylePresets(WebMenuStylePresets.WinXPSilver, true);
			Assert.Equal(Color.FromArgb(199, 199, 202), silver.HoverItemStyle.BackColor);
#pragma warning restore 618
		}

		[Fact]
		public void DataSetWithARelationBindsTreeNodesAndTheirSearch()
		{
			UltraWebTree tree = new UltraWebTree();
			ArrayList bound = new ArrayList();
			tree.NodeBound += delegate(object sender, WebTreeNodeEventArgs e) { bound.Add(e.Node.Text); };
			// Level 1 holds the people rows, so their OnCall column sets the check boxes: Bob and
			// the second Ann, the two CheckedNodes counted below.
			tree.Levels[1].CheckboxColumnName = "OnCall";
			tree.DataSource = Teams();
			tree.DataMember = "Teams";
			tree.DataBind();

			// Each team comes before its own people, so binding runs parent first, then that
			// parent's children.
			Assert.Equal(new[] { "Sales", "Ann", "Bob", "Support", "Ann" }, bound.ToArray());
			Assert.Equal("Bob", tree.Nodes[0].Nodes[1].Text);
			// DataItem keeps the DataRowView the node was bound from.
			Assert.Equal("Sales", ((DataRowView)tree.Nodes[0].DataItem)["Name"]);
			Node ann = tree.Find("ann", false);
			Assert.Same(tree.Nodes[0].Nodes[0], ann);
			// FindNext starts after the first Ann, under Sales, and reaches the Ann under Support.
			Assert.Same(tree.Nodes[1].Nodes[0], tree.FindNext(ann, "ann", false));
			Assert.Equal(2, tree.CheckedNodes.Count);
			tree.ExpandAll();
			Assert.True(tree.Nodes[1].Expanded);
		}

		[Fact]
		public void DataSetBindsMenuItemsAndRaisesMenuItemBound()
		{
			UltraWebMenu menu = new UltraWebMenu();
			ArrayList bound = new ArrayList();
			menu.MenuItemBound += delegate(object sender, WebMenuItemEventArgs e) { bound.Add(e.Item.Text); };
			menu.DataSource = Teams();
			menu.DataMember = "Teams";
			menu.DataBind();
			// The menu binds the same rows in the same parent-then-children order as the tree.
			Assert.Equal(new[] { "Sales", "Ann", "Bob", "Support", "Ann" }, bound.ToArray());
			Assert.Equal("Bob", menu.Items[0].Items[1].Text);
		}

		[Fact]
		public void RemovedDefaultBindingNoLongerAppliesToUnmatchedNodes()
		{
			UltraWebTree tree = new UltraWebTree();
			NodeBinding all = new NodeBinding();
			all.TextField = "name";
			tree.DataBindings.Add(all);
			// The binding's TextField names the name attribute, so the team element binds with the
			// text Sales.
			tree.DataSource = new System.Web.UI.WebControls.XmlDataSource { Data = "<staff><team name='Sales'/></staff>", XPath = "/staff/team", EnableCaching = false };
			tree.DataBind();
			Assert.Equal("Sales", tree.Nodes[0].Text);
			tree.DataBindings.Remove(all);
			tree.DataBind();
			// After the binding is removed and DataBind runs again, the node takes the element
			// name team instead, so the removed binding no longer applies.
			Assert.Equal("team", tree.Nodes[0].Text);
		}
	}
}
