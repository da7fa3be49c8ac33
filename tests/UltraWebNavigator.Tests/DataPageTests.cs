/*
 * Requests Data.aspx and Default.aspx from the running example site through PageClient, then
 * checks the HTML, the Msg span and the shared HM_Arrays.js script. A menu postback argument has
 * the form control_path:MenuClick, where the path numbers items from 1 at each level. For example,
 * DataSetMenu_2_1 is the first child of the second top item, Cid under Support.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace UltraWebNavigator.Tests
{
	// Data jobs of both controls on Data.aspx, and the down-level menu on Default.aspx.
	public class DataPageTests
	{
		[Fact]
		public void TreeReadsItsXmlFileWithStylesAndItsXslTransform()
		{
			PageClient page = new PageClient("Data.aspx");
			Assert.Contains(">From file<", page.Html);
			Assert.Contains(".FileNode {color:Green;", page.Html);
			Assert.Contains(">Support<", page.Html);
		}

		[Fact]
		public void DataSourcesBindTreeNodesAndMenuItemsRaisingBoundEvents()
		{
			PageClient page = new PageClient("Data.aspx");
			string message = page.Message;
			Assert.Contains("NodeBound: Sales; NodeBound: Ann; NodeBound: Bob; NodeBound: Support; NodeBound: Cid;", message);
			Assert.Contains("NodeBound: Home; NodeBound: Data;", message);
			Assert.Contains("MenuItemBound: Sales; MenuItemBound: Ann;", message);
			// XmlMenu shows Cid as the text of a div inside the cell of item 2_1.
			Assert.Matches("id='XmlMenu_2_1'[^<]*<td[^>]*>[^<]*<div[^>]*>Cid<", page.Html);
			string arrays = PageClient.Get("HM_Arrays.js");
			Assert.Contains("[\"Cid\",\"javascript:__doPostBack('DataSetMenu', 'DataSetMenu_2_1:MenuClick');\"", arrays);
			Assert.Contains("MenuItemClicked: Cid", page.PostBack("DataSetMenu", "DataSetMenu_2_1:MenuClick").Message);
			// After a postback has rendered the page again, the arrays script still holds Sales
			// just once, so the items are not written twice.
			Assert.Single(Regex.Matches(PageClient.Get("HM_Arrays.js"), "\"Sales\""));
		}

		[Fact]
		public void DataSetWithoutDataMemberGivesTheCodesOwnMessage()
		{
			Assert.Contains("A DataMember must be given when the DataSource is a DataSet.", new PageClient("Data.aspx?nomember=1").Html);
		}

		[Fact]
		public void DownLevelMenuWritesItsArraysAndAnItemClickRaisesMenuItemClicked()
		{
			PageClient page = new PageClient("Default.aspx");
			Assert.Contains("/ig_common/webnavigator31/HM_Loader.js", page.Html);
			string arrays = PageClient.Get("HM_Arrays.js");
			Assert.Contains("[\"Save\",\"javascript:__doPostBack('Menu1', 'Menu1_1_2:MenuClick');\"", arrays);
			Assert.Contains("[\"Exit\",\"javascript:__doPostBack('Menu1', 'Menu1_1_10:MenuClick');\"", arrays);
			// The quotes in the item text come out as \" inside the JavaScript string.
			Assert.Contains("[\"About \\\"Navigator\\\"\",", arrays);
			Assert.Equal("MenuItemClicked: Save", page.PostBack("Menu1", "Menu1_1_2:MenuClick").Message);
		}
	}
}
