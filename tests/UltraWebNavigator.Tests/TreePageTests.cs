/*
 * Drives Default.aspx through PageClient and checks the trees' rendered HTML and their postbacks.
 * A postback argument has the form Tree_path:Action, where the path gives the 1-based position at
 * each level; Tree1_2_1, for example, is Leek, the first child of Veg. Each test starts with its
 * own GET, and state seen across postbacks comes from the hidden fields that PageClient sends
 * back.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace UltraWebNavigator.Tests
{
	// Server-side jobs of the tree on Default.aspx (down-level rendering, as for today's browsers).
	public class TreePageTests
	{
		[Fact]
		public void DeclaredNodesRenderHierarchicalAndClassic()
		{
			PageClient page = new PageClient("Default.aspx");
			Assert.Contains(">Fruit<", page.Html);
			Assert.Contains(">Leek<", page.Html);
			// Apple sits under the collapsed Fruit, so it is not rendered.
			Assert.DoesNotContain(">Apple<", page.Html);
			Assert.Contains("__doPostBack('Tree1','Tree1_1:Expand')", page.Html);
			Assert.Contains("__doPostBack('Tree2','Tree2_1:Expand')", page.Html);
			Assert.Contains(">Animals<", page.Html);
			Assert.Matches("<a [^<>]*><font color='C0C0C0'[^>]*>Dodo<", page.Html);
			Assert.Contains("class=\"TopNode\"", page.Html);
		}

		[Fact]
		public void NodeLinkRaisesNodeClickedAndSelectsTheNode()
		{
			PageClient page = new PageClient("Default.aspx").PostBack("Tree1", "Tree1_2_1:Clicked");
			Assert.Equal("NodeClicked: Leek, selected: Leek", page.Message);
			page.PostBack("Tree1", "Tree1_1:Expand");
			// Selection must survive the later expand postback: Leek is still rendered with the
			// selected colors.
			Assert.Contains("<font color='FFFFFF' size='2'  style=\"color:#FFFFFF; background-color:#000088; ", page.Html);
		}

		[Fact]
		public void ExpandAndCollapseImagesRaiseTheirEventsAndTheStateSurvives()
		{
			PageClient page = new PageClient("Default.aspx").PostBack("Tree1", "Tree1_1:Expand");
			Assert.Equal("NodeExpanded: Fruit", page.Message);
			Assert.Contains(">Apple<", page.Html);
			page.PostBack("Tree2", "Tree2_1:Expand");
			// Expanding Tree2 leaves Tree1's Fruit open, so each tree keeps its own state across
			// the other's postback.
			Assert.Contains(">Apple<", page.Html);
			Assert.Contains(">Cat<", page.Html);
			page.PostBack("Tree1", "Tree1_1:Collapse");
			Assert.Equal("NodeCollapsed: Fruit", page.Message);
			Assert.DoesNotContain(">Apple<", page.Html);
		}

		[Fact]
		public void CheckBoxRaisesNodeCheckedAndStaysCheckedTillASecondClick()
		{
			PageClient page = new PageClient("Default.aspx");
			page.PostBack("Tree1", LeekCheckBoxArgument(page));
			Assert.Equal("NodeChecked: Leek = True", page.Message);
			page.PostBack("Tree1", LeekCheckBoxArgument(page));
			Assert.Equal("NodeChecked: Leek = False", page.Message);
		}

		// The postback argument of the onclick of Leek's rendered check box.
		static string LeekCheckBoxArgument(PageClient page)
		{
			// The action after Tree1_2_1 is read from the page just returned, and it is read again
			// before each click.
			return Regex.Match(page.Html, @"<input type=checkbox[^>]*__doPostBack\('Tree1','(Tree1_2_1:\w+)'\)").Groups[1].Value;
		}

		[Fact]
		public void ManualLoadOnDemandRaisesDemandLoadAndRendersTheNewChildren()
		{
			PageClient page = new PageClient("Default.aspx").PostBack("Tree3", "Tree3_1:DemandLoad");
			Assert.Equal("DemandLoad: Remote", page.Message);
			Assert.Contains(">Remote child 2<", page.Html);
			// Remote child 2 exists only once DemandLoad has added it, and this click reaches it
			// by the id Tree3_1_2.
			page.PostBack("Tree3", "Tree3_1_2:Clicked");
			Assert.Equal("NodeClicked: Remote child 2, selected: Remote child 2", page.Message);
		}
	}
}
