/*
 * Checks the tree's rules directly on its classes, with no page involved. The tests cover node
 * ids, depth-first search, selection outside a tree, the style collection, sorting, view-state
 * round trips and CSS text. Sample builds Fruit (children pear, and Apple with Cox under it) and
 * Veg (child Leek), which several tests start from and extend.
 */
using System.Collections;
using System.Web.UI;
using Infragistics.WebUI.UltraWebNavigator;
using Xunit;

namespace UltraWebNavigator.Tests
{
	// The rules the tree's jobs rest on, through src's own classes.
	public class NodeRulesTests
	{
		static UltraWebTree Sample()
		{
			UltraWebTree tree = new UltraWebTree();
			Node fruit = tree.Nodes.Add("Fruit");
			fruit.Nodes.Add("pear");
			fruit.Nodes.Add("Apple").Nodes.Add("Cox");
			tree.Nodes.Add("Veg").Nodes.Add("Leek");
			return tree;
		}

		[Fact]
		public void IdsAddressNodesFromTheRootAndResolveBack()
		{
			UltraWebTree tree = Sample();
			Node cox = tree.Nodes[0].Nodes[1].Nodes[0];
			// Each level adds an underscore and the node's 1-based position: Fruit 1, Apple its
			// second child 2, Cox its first child 1, giving _1_2_1.
			Assert.Equal("_1_2_1", cox.GetIdString());
			Assert.Same(cox, tree.GetNodeFromId("T1_1_2_1"));
			// There are only two top nodes, so position 3 resolves to null.
			Assert.Null(tree.GetNodeFromId("T1_3"));
		}

		[Fact]
		public void FindWalksDepthFirstAndFindNextContinuesAfterTheStart()
		{
			UltraWebTree tree = Sample();
			tree.Nodes[1].Nodes.Add("apple");
			Node first = tree.Find("apple", false);
			// With false, case is ignored and the walk is depth first, so Apple under Fruit comes
			// before the apple added under Veg.
			Assert.Same(tree.Nodes[0].Nodes[1], first);
			Assert.Same(tree.Nodes[1].Nodes[1], tree.FindNext(first, "apple", false));
			// With true, case must match exactly, so only the lower-case apple under Veg
			// qualifies.
			Assert.Same(tree.Nodes[1].Nodes[1], tree.Find("apple", true));
			Assert.Null(tree.FindNext(tree.Nodes[1].Nodes[1], "apple", false));
			// With every criterion null, Search returns the first node, Fruit.
			Assert.Same(tree.Nodes[0], tree.Nodes.Search(null, null, null, false));
		}

		[Fact]
		public void NodeOutsideATreeIsNeverSelected()
		{
			Node node = new Node();
			// The node belongs to no tree, so the value set here does not stick and reading it
			// back gives false.
			node.Selected = true;
			Assert.False(node.Selected);
		}

		[Fact]
		public void StylesRemoveEveryStyleOfAClassAndCopyIntoAStyleArray()
		{
			UltraWebTree tree = new UltraWebTree();
			tree.Styles.Add("Big", new Style());
			tree.Styles.Add("Big", new Style());
			Style small = tree.Styles.Add("Small", new Style());
			// Removing by name drops both Big entries and leaves only Small, which fits the
			// one-slot array.
			tree.Styles.Remove("Big");
			Style[] copy = new Style[1];
			tree.Styles.CopyTo(copy, 0);
			Assert.Same(small, copy[0]);
		}

		[Fact]
		public void SortOrdersSiblingsAndOptionallyDescendants()
		{
			UltraWebTree tree = Sample();
			Node fruit = tree.Nodes[0];
			fruit.Nodes[1].Nodes.Add("Bramley");
			tree.Nodes.Sort(false, false);
			Assert.Equal("Fruit", tree.Nodes[0].Text);
			Assert.Equal("pear", fruit.Nodes[0].Text);
			// The first flag also sorts descendants: under Fruit, Apple now comes before pear,
			// while Bramley, Apple's only child, stays first.
			tree.Nodes.Sort(true, false);
			Assert.Equal("Apple", fruit.Nodes[0].Text);
			Assert.Equal("Bramley", fruit.Nodes[0].Nodes[0].Text);
		}

		[Fact]
		public void NodeCollectionRoundTripsThroughViewState()
		{
			UltraWebTree tree = Sample();
			Node apple = tree.Nodes[0].Nodes[1];
			apple.Expanded = true;
			apple.Checked = true;
			apple.Tag = "t1";
			apple.Style.ForeColor = System.Drawing.Color.Red;
			// The collection's own view state carries each node's text, expand and check state,
			// tag, style and children.
			object state = ((IStateManager)tree.Nodes).SaveViewState();

			Nodes copy = new Nodes();
			((IStateManager)copy).LoadViewState(state);
			Node back = copy[0].Nodes[1];
			Assert.Equal("Apple", back.Text);
			Assert.True(back.Expanded);
			Assert.True(back.Checked);
			Assert.Equal("t1", back.Tag);
			Assert.Equal(System.Drawing.Color.Red, back.Style.ForeColor);
			Assert.Equal("Cox", back.Nodes[0].Text);
			// The copy belongs to no tree, yet Cox's id is still built from its position, _1_2_1.
			Assert.Equal("_1_2_1", back.Nodes[0].GetIdString());
		}

		[Fact]
		public void StyleCssTextCarriesBordersPaddingImageCursorAndRules()
		{
			Infragistics.WebUI.Shared.Style style = new Infragistics.WebUI.Shared.Style();
			style.ForeColor = System.Drawing.Color.Red;
			style.BorderDetails.StyleLeft = System.Web.UI.WebControls.BorderStyle.Dashed;
			style.BorderDetails.WidthLeft = System.Web.UI.WebControls.Unit.Pixel(2);
			style.Padding.Top = System.Web.UI.WebControls.Unit.Pixel(3);
			style.BackgroundImage = "bg.gif";
			style.Cursor = Infragistics.WebUI.Shared.Cursors.Hand;
			style.CustomRules = "text-decoration:underline;";
			// The image path is put in front of bg.gif, and Cursors.Hand is written as
			// cursor:pointer. The expected order is color, background image, border, cursor,
			// padding, then the custom rules.
			string css = new RenderDownLevelTree(new RenderProps()).writeStyles(style, "", "/img/");
			Assert.Equal("color:Red;background-image:url(/img/bg.gif);border-left-style:dashed;border-left-width:2px;"
				+ "cursor:pointer;padding-top:3px;text-decoration:underline;", css);
		}
	}
}
