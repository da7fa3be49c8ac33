using System;
using System.Collections;
using System.Data;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Builds the nodes of an <see cref="UltraWebTree"/> from a DataView (with the DataRelations of its table) or from any IEnumerable.
	/// </summary>
	public class DataBindTree
	{
		private UltraWebTree tree;
		private ArrayList expandList;

		/// <summary>
		/// The render properties of the tree (MaxDataBindDepth, Levels).
		/// </summary>
		internal RenderProps rp;

		/// <summary>
		/// Constructor.
		/// </summary>
		public DataBindTree(UltraWebTree tree)
		{
			this.tree = tree;
			this.rp = tree.rp;
		}

		/// <summary>
		/// Adds a node to the collection for each element of the data.
		/// </summary>
		public void DataBind(IEnumerable data, string dataMember, Nodes nodes)
		{
			DataBind(data, dataMember, nodes, null);
		}

		/// <summary>
		/// Adds a node to the collection for each element of the data and expands the nodes whose ids
		/// (<see cref="Leaf.GetIdString"/>) are in expandList.
		/// </summary>
		public void DataBind(IEnumerable data, string dataMember, Nodes nodes, ArrayList expandList)
		{
			// Kept in a field so NodeBound can see it while Bind runs. Each call replaces it, and
			// null means nothing is expanded.
			this.expandList = expandList;
			Bind(data, nodes, true, rp, new BoundHandler(NodeBound));
		}

		private void NodeBound(Leaf leaf, object dataKey)
		{
			Node node = (Node)leaf;
			node.DataKey = dataKey;
			// Contains compares with Equals, so the list must hold the same strings GetIdString
			// returns.
			if (expandList != null && expandList.Contains(node.GetIdString()))
				node.SetExpanded(true);
			tree.OnNodeBound(node);
		}

		/// <summary>
		/// Called for each node or item made, with the row's primary key value (or null).
		/// </summary>
		internal delegate void BoundHandler(Leaf leaf, object dataKey);

		/// <summary>
		/// Adds a leaf to the collection for each element of the data. A row (DataRowView) gives its
		/// first column as the text, the level's CheckboxColumnName as Checked, its primary key as
		/// DataKey, and the rows related through each child DataRelation of its table as child leafs,
		/// down to MaxDataBindDepth. At the top, rows that have a parent through a relation of the
		/// table with itself are left to their parent.
		/// </summary>
		internal static void Bind(IEnumerable data, LeafCollection leafs, bool top, RenderProps rp, BoundHandler bound)
		{
			foreach (object dataItem in data)
			{
				DataRowView row = dataItem as DataRowView;
				// At the top, rows with a parent through a self-relation are skipped. They are
				// bound under their parent instead, so they don't also appear as roots.
				if (top && row != null && HasParentRow(row.Row))
					continue;

				Leaf leaf = XmlRead.NewLeaf(leafs);
				int level = leaf.Level;
				leaf.SetDataItem(dataItem);
				leaf.SetDataBound(true);
				// A plain item gets its ToString as text, a null DataKey and no children.
				if (row == null)
				{
					leaf.Text = dataItem.ToString();
					bound(leaf, null);
					continue;
				}

				DataTable table = row.Row.Table;
				// The first column gives the text; a DBNull value gives "".
				leaf.Text = row[0].ToString();
				Level settings = rp.Levels.item(level);
				if (settings != null && settings.CheckboxColumnName != null && table.Columns.Contains(settings.CheckboxColumnName))
					leaf.Checked = row[settings.CheckboxColumnName] is bool && (bool)row[settings.CheckboxColumnName];
				// The handler runs before the children are bound, so it sees the leaf without
				// them. Only the first primary key column is used, so a compound key gives only
				// its first part.
				bound(leaf, table.PrimaryKey.Length > 0 ? row[table.PrimaryKey[0].ColumnName] : null);

				// A value of -1 means no limit. Otherwise a leaf whose Level has reached
				// MaxDataBindDepth gets no child leafs.
				if (rp.MaxDataBindDepth != -1 && level >= rp.MaxDataBindDepth)
					continue;
				foreach (DataRelation relation in table.ChildRelations)
				{
					DataView children = row.CreateChildView(relation);
					if (children.Count > 0)
						Bind(children, leaf.Leafs, false, rp, bound);
				}
			}
		}

		private static bool HasParentRow(DataRow row)
		{
			foreach (DataRelation relation in row.Table.ParentRelations)
			{
				// Only relations of a table with itself count; a parent row in another table
				// doesn't hide the row at the top.
				if (relation.ParentTable == relation.ChildTable && row.GetParentRow(relation) != null)
					return true;
			}
			return false;
		}
	}
}
