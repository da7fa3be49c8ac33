/*
 * Applies named visual presets to a RenderProps object for the tree and menu designers, and
 * returns those settings to defaults. Each Do method writes some mix of images, fonts, colors,
 * borders and CSS-class styles onto rp. The presets only add and overwrite; they never clear
 * rp.Styles, so ResetTreeStyles and ResetMenuStyles are what empty it before a new look is
 * applied. The XP and Office 2003 color variants first call their shared base preset and then
 * override a few values. Among those is the "TopHover" style the base added to rp.Styles, which
 * the variants find again with Lookup. Menu image names are built by joining the static ImagePath
 * prefix to a file name.
 */
#region Using directives
using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using System.Web.UI.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebNavigator;
using Infragistics.WebUI.UltraWebNavigator.Design;
using Unit = System.Web.UI.WebControls.Unit;
using BorderStyle = System.Web.UI.WebControls.BorderStyle;
using Cursors = Infragistics.WebUI.Shared.Cursors;
#endregion

namespace Infragistics.WebUI.UltraWebNavigator.Design {
	using Style = Infragistics.WebUI.Shared.Style;
	/// <summary>
	/// This class includes the methods for the preset symantics  
	/// and implementation
	/// </summary>
	public class PresetMethods {
		/// <summary>
		/// Default constructor
		/// </summary>
		public PresetMethods() {
		}

		/// <summary>
		/// Sets the tree property to its default state
		/// </summary>
		internal static void ResetTreeStyles(RenderProps rp)
		{
			// Empties the shared style list first, so CSS classes added by an earlier preset (for
			// example "DefaultItemClass" from DoMSDNTree) are gone once the class-name properties
			// below are nulled.
			rp.Styles.Clear();
			// Resets only the tree-specific style objects; the menu style objects under MenuProps
			// are not touched here, apart from topSelectedClass further down.
			rp.TreeProps.IslandStyle.Reset();
			rp.TreeProps.NodeStyle.Reset();
			rp.TreeProps.HoverNodeStyle.Reset();
			rp.TreeProps.SelectedNodeStyle.Reset();
			rp.TreeProps.DisabledStyle.Reset();
			// Unlike ResetMenuStyles, the control's own Style is reset without saving Width and
			// Height first, so a tree does not keep a size set on it.
			rp.Style.Reset();
			rp.DefaultIslandClass = null;
			rp.DefaultItemClass = null;
			rp.DisabledClass = null;
			rp.SeparatorClass = null;
			// Index 0 of Levels is written before Levels.Clear() runs, so an entry must still
			// exist at that index when this line runs; after Clear, the level classes set by the
			// menu presets are gone.
			rp.Levels[0].LevelClass = null;
			rp.Levels.Clear();
			rp.MenuProps.topSelectedClass = null;
			rp.Style.BackColor = Color.Empty;
			rp.Style.ForeColor = Color.Empty;
		}

		/// <summary>
		/// Sets the menu property to its default state
		/// </summary>
		internal static void ResetMenuStyles(RenderProps rp)
		{
			// Clears the shared CSS-class style list so styles registered by a menu preset
			// (MenuIslandClass, TopHover, TopClass and so on) do not stay behind when another
			// preset is applied afterwards.
			rp.Styles.Clear();
			rp.MenuProps.IslandStyle.Reset();
			rp.MenuProps.ItemStyle.Reset();
			rp.MenuProps.HoverItemStyle.Reset();
			rp.MenuProps.TopSelectedStyle.Reset();
			rp.MenuProps.SeparatorStyle.Reset();
			rp.MenuProps.DisabledStyle.Reset();
			// Width and Height are read before Style.Reset and written back after it, so switching
			// presets keeps the menu's size: a menu at 200px by 24px is still 200px by 24px
			// afterwards.
			System.Web.UI.WebControls.Unit width = rp.Style.Width, height = rp.Style.Height;
			rp.Style.Reset();
			rp.Style.Width = width;
			rp.Style.Height = height;
			rp.DefaultIslandClass = null;
			rp.DefaultItemClass = null;
			rp.DisabledClass = null;
			rp.SeparatorClass = null;
			// As in ResetTreeStyles, Levels[0] is written before the list is cleared, so an entry
			// at index 0 must exist when this runs.
			rp.Levels[0].LevelClass = null;
			rp.Levels.Clear();
			rp.MenuProps.topSelectedClass = null;
			rp.Style.BackColor = Color.Empty;
			rp.Style.ForeColor = Color.Empty;
			// The menu presets set Type, ShadowColor and Duration on ExpandEffects, so they are
			// reset here; the tree reset has no such step.
			rp.ExpandEffects.Reset();
		}

		/// <summary>
		/// Prefix joined in front of the submenu arrow, scroll images and most spacer image names
		/// the menu presets assign. Because it is static, one value serves all presets and all
		/// calls; the tree presets and the separator background images do not use it.
		/// </summary>
		static string ImagePath = "";

		/// <summary>
		/// Sets the structure to the standard preset for hierarchical trees
		/// </summary>
		internal static void DoStandardTree(RenderProps rp) {
			// Folder images for normal and selected nodes; DoMSDNTree writes different values to
			// these two properties.
			rp.DefaultImage = "ig_treeFolder.gif";
			rp.TreeProps.DefaultSelectedImage = "ig_treeFolderOpen.gif";
			// DoStandardTree and DoClassicTree write the same fonts and selected-node style, so
			// this ComponentTarget value is the only setting that tells them apart.
			rp.ProjectProps.ComponentTarget = ComponentTarget.HierarchicalTree;

			// The font is set on the tree control and again on NodeEditStyle, so text shown while
			// a node is being edited uses the same 9pt face.
			rp.webTree.Font.Name = "Microsoft Sans Serif";
			rp.webTree.Font.Size = new System.Web.UI.WebControls.FontUnit("9pt");
			rp.webTree.NodeEditStyle.Font.Name = "Microsoft Sans Serif";
			rp.webTree.NodeEditStyle.Font.Size = new System.Web.UI.WebControls.FontUnit("9pt");


			// The selected-node look is configured through the hlight local on
			// TreeProps.SelectedNodeStyle; unlike DoMSDNTree, no CSS-class style is added to
			// rp.Styles.
			Style hlight = rp.TreeProps.SelectedNodeStyle;
			hlight.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
			hlight.BorderWidth = new System.Web.UI.WebControls.Unit("1px");
			hlight.BackColor = System.Drawing.Color.Navy;
			hlight.ForeColor = System.Drawing.Color.White;
			// Padding is 1px top and bottom and 2px left and right. Together with the 1px solid
			// border, under the usual CSS box model a selected node is 4px taller and 6px wider
			// than its text alone.
			hlight.Padding.Top = new System.Web.UI.WebControls.Unit("1px");
			hlight.Padding.Left = new System.Web.UI.WebControls.Unit("2px");
			hlight.Padding.Right = new System.Web.UI.WebControls.Unit("2px");
			hlight.Padding.Bottom = new System.Web.UI.WebControls.Unit("1px");
			hlight.Cursor = Cursors.Hand;
		}

		/// <summary>
		/// Sets the structure to the Classic preset for hierarchical trees
		/// </summary>
		internal static void DoClassicTree(RenderProps rp) {
			// Same settings as DoStandardTree except ComponentTarget; a change meant for both tree
			// presets has to be made in both methods.
			rp.DefaultImage = "ig_treeFolder.gif";
			rp.TreeProps.DefaultSelectedImage = "ig_treeFolderOpen.gif";
			rp.ProjectProps.ComponentTarget = ComponentTarget.ClassicTree;

			rp.webTree.Font.Name = "Microsoft Sans Serif";
			rp.webTree.Font.Size = new System.Web.UI.WebControls.FontUnit("9pt");
			rp.webTree.NodeEditStyle.Font.Name = "Microsoft Sans Serif";
			rp.webTree.NodeEditStyle.Font.Size = new System.Web.UI.WebControls.FontUnit("9pt");


			Style hlight = rp.TreeProps.SelectedNodeStyle;
			hlight.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
			hlight.BorderWidth = new System.Web.UI.WebControls.Unit("1px");
			hlight.BackColor = System.Drawing.Color.Navy;
			hlight.ForeColor = System.Drawing.Color.White;
			hlight.Padding.Top = new System.Web.UI.WebControls.Unit("1px");
			hlight.Padding.Left = new System.Web.UI.WebControls.Unit("2px");
			hlight.Padding.Right = new System.Web.UI.WebControls.Unit("2px");
			hlight.Padding.Bottom = new System.Web.UI.WebControls.Unit("1px");
			hlight.Cursor = Cursors.Hand;
		}

		/// <summary>
		/// Sets the structure to the MSDN preset for hierarchical trees
		/// </summary>
		internal static void DoMSDNTree(RenderProps rp) {
			// Both node images are overwritten here, replacing any folder images that a previously
			// applied tree preset left on rp.
			rp.DefaultImage = "";
			rp.TreeProps.DefaultSelectedImage = "";
			rp.ProjectProps.ComponentTarget = ComponentTarget.HierarchicalTree;
			// Expand and collapse images are set only by this tree preset; the other two keep
			// whatever values these properties already hold.
			rp.ExpandImage = "ig_treePlus2.gif";
			rp.CollapseImage = "ig_treeMinus2.gif";
			// DefaultItemClass names a CSS class and only gets its look from the Style added to
			// rp.Styles further down with the same CssClass, so the two strings must match.
			rp.DefaultItemClass = "DefaultItemClass";
			// Top padding goes on the control's own Style (5px), while NodePaddings adds 2px above
			// each node.
			rp.Style.Padding.Top = new System.Web.UI.WebControls.Unit("5px");
			rp.NodePaddings.Top = new System.Web.UI.WebControls.Unit("2px");
			rp.Style.BackColor = System.Drawing.Color.FromArgb(240,240,240);
			rp.Style.BorderStyle = System.Web.UI.WebControls.BorderStyle.Outset;
			rp.Style.BorderWidth = new System.Web.UI.WebControls.Unit("2px");
			// Unlike the other tree presets, the font here is written on rp.Style rather than on
			// rp.webTree.Font.
			rp.Style.Font.Name = "Microsoft Sans Serif";
			rp.Style.Font.Size = new System.Web.UI.WebControls.FontUnit("9pt");
			rp.webTree.NodeEditStyle.Font.Name = "Microsoft Sans Serif";
			rp.webTree.NodeEditStyle.Font.Size = new System.Web.UI.WebControls.FontUnit("9pt");
			// defclass is a new Style registered in rp.Styles. Its 1px solid border uses the same
			// FromArgb(240,240,240) as the control background, so normal nodes have the same
			// border width as the selected and hover styles below, drawn in the background color.
			Style defclass = new Style();
			defclass.CssClass = "DefaultItemClass";
			defclass.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
			defclass.BorderWidth = new System.Web.UI.WebControls.Unit("1px");
			defclass.BorderColor = System.Drawing.Color.FromArgb(240,240,240);
			defclass.Padding.Top = new System.Web.UI.WebControls.Unit("1px");
			defclass.Padding.Left = new System.Web.UI.WebControls.Unit("2px");
			defclass.Padding.Right = new System.Web.UI.WebControls.Unit("2px");
			defclass.Padding.Bottom = new System.Web.UI.WebControls.Unit("2px");
			defclass.Cursor = Cursors.Hand;
			rp.Styles.Add(defclass);

			// Selected node gets a white background, black text and a 1px black border; its bottom
			// padding is 1px, where DefaultItemClass uses 2px.
			Style hlight = rp.TreeProps.SelectedNodeStyle;
			hlight.BackColor = System.Drawing.Color.White;
			hlight.ForeColor = System.Drawing.Color.Black;
			hlight.Padding.Top = new System.Web.UI.WebControls.Unit("1px");
			hlight.Padding.Left = new System.Web.UI.WebControls.Unit("2px");
			hlight.Padding.Right = new System.Web.UI.WebControls.Unit("2px");
			hlight.Padding.Bottom = new System.Web.UI.WebControls.Unit("1px");
			hlight.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
			hlight.BorderWidth = new System.Web.UI.WebControls.Unit("1px");
			hlight.BorderColor = System.Drawing.Color.Black;
			hlight.Cursor = Cursors.Hand;

			// The same local is pointed at HoverNodeStyle; from here on, writes go to the hover
			// style, not the selected one.
			hlight = rp.TreeProps.HoverNodeStyle;
			hlight.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
			hlight.BorderWidth = new System.Web.UI.WebControls.Unit("1px");
			// FromArgb with one int takes a packed 32-bit ARGB value; unchecked is required
			// because casting a constant above int.MaxValue to int does not compile in a checked
			// context.
			hlight.BackColor = System.Drawing.Color.FromArgb(unchecked((int)0xFFC0C0C0));
			hlight.ForeColor = System.Drawing.Color.FromArgb(unchecked((int)0xFF000000));
			hlight.BorderColor = System.Drawing.Color.FromArgb(unchecked((int)0xFF808080));
			hlight.Padding.Top = new System.Web.UI.WebControls.Unit("1px");
			hlight.Padding.Left = new System.Web.UI.WebControls.Unit("2px");
			hlight.Padding.Right = new System.Web.UI.WebControls.Unit("2px");
			hlight.Padding.Bottom = new System.Web.UI.WebControls.Unit("1px");
			hlight.Cursor = Cursors.Hand;
		}

		/// <summary>
		/// Sets the structure to the Web Standard preset for menus
		/// </summary>
		internal static void DoWebStandardMenu(RenderProps rp) {
			// Unlike the other menu presets, this one leaves MenuProps.WebMenuStyle and
			// ExpandEffects unchanged, so whatever values they hold remain.
			rp.TopAlignment = TextAlignment.Center;
			rp.SubMenuImage = ImagePath + "ig_menuTri.gif";
			rp.ScrollImageBottom = ImagePath + "ig_menu_scrolldown.gif";
			rp.ScrollImageBottomDisabled = ImagePath + "ig_menu_scrolldown_disabled.gif";
			rp.ScrollImageTop = ImagePath + "ig_menu_scrollup.gif";
			rp.ScrollImageTopDisabled = ImagePath + "ig_menu_scrollup_disabled.gif";
			// Here the whole look comes from CSS-class styles: every Style is added to rp.Styles
			// and its CssClass string is then assigned to the matching class property, so renaming
			// one side without the other detaches the look.
			Style defClass = new Style();
			defClass.CssClass = "MenuIslandClass";
			defClass.BackColor = Color.LightBlue;
			defClass.ForeColor = Color.Black;
			defClass.Cursor = Cursors.Hand;
			defClass.Font.Name = "MS Sans Serif";
			defClass.Font.Size = new System.Web.UI.WebControls.FontUnit("8pt");
			rp.Styles.Add(defClass);
			rp.DefaultIslandClass = "MenuIslandClass";

			defClass = new Style();
			defClass.CssClass = "HoverClass";
			defClass.BackColor = Color.SteelBlue;
			defClass.ForeColor = Color.White;
			defClass.Cursor = Cursors.Hand;
			// Unit.Pixel(1) is a 1px width, the same value that the (Unit)1 conversion produces in
			// the other presets.
			defClass.BorderWidth = Unit.Pixel(1);
			defClass.BorderStyle = System.Web.UI.WebControls.BorderStyle.Inset;
			rp.Styles.Add(defClass);
			rp.HoverClass = "HoverClass";

			defClass = new Style();
			defClass.CssClass = "SeparatorClass";
			// The separator is drawn by a background image repeated along the x axis through the
			// raw CSS text in CustomRules; no height or color is set for it.
			defClass.BackgroundImage = "ig_menuStandardSep.gif";
			defClass.CustomRules = "background-repeat:repeat-x; ";
			rp.Styles.Add(defClass);
			rp.SeparatorClass = "SeparatorClass";

			defClass = new Style();
			defClass.CssClass = "DisabledClass";
			defClass.ForeColor = Color.Gray;
			defClass.Font.Name = "MS Sans Serif";
			defClass.Font.Size = new System.Web.UI.WebControls.FontUnit("8pt");
			rp.Styles.Add(defClass);
			rp.DisabledClass = "DisabledClass";

			defClass = new Style();
			defClass.CssClass = "MenuItemClass";
			defClass.Font.Name = "MS Sans Serif";
			defClass.Font.Size = new System.Web.UI.WebControls.FontUnit("8pt");
			defClass.BorderStyle = System.Web.UI.WebControls.BorderStyle.Outset;
			defClass.BorderWidth = Unit.Pixel(1);
			rp.Styles.Add(defClass);
			rp.DefaultItemClass = "MenuItemClass";
		}

		/// <summary>
		/// Sets the structure to the WinClient preset for menus
		/// </summary>
		internal static void DoWinClientMenu(RenderProps rp) {
			// Uses the same submenu and scroll images as DoWebStandardMenu, then sets the
			// WinClient menu style and a fade expand effect.
			rp.SubMenuImage = ImagePath + "ig_menuTri.gif";
			rp.ScrollImageBottom = ImagePath + "ig_menu_scrolldown.gif";
			rp.ScrollImageBottomDisabled = ImagePath + "ig_menu_scrolldown_disabled.gif";
			rp.ScrollImageTop = ImagePath + "ig_menu_scrollup.gif";
			rp.ScrollImageTopDisabled = ImagePath + "ig_menu_scrollup_disabled.gif";
			rp.MenuProps.WebMenuStyle = WebMenuStyle.WinClient;
			rp.ExpandEffects.Type = ExpandEffectType.Fade;
			rp.ExpandEffects.ShadowColor = Color.DarkGray;
			rp.ExpandEffects.Duration = 300;
			rp.TopAlignment = TextAlignment.Center;
			Style defClass = new Style();
			defClass.CssClass = "MenuIslandClass";
			defClass.BackColor = Color.LightGray;
			defClass.ForeColor = Color.Black;
			defClass.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
			// (Unit)1 converts an int to a pixel Unit, so the island border is 1px on top and left
			// and 2px on bottom and right, with white top and left edges and gray bottom and right
			// edges.
			defClass.BorderDetails.WidthTop = (Unit)1;
			defClass.BorderDetails.WidthLeft = (Unit)1;
			defClass.BorderDetails.WidthBottom = (Unit)2;
			defClass.BorderDetails.WidthRight = (Unit)2;
			defClass.BorderDetails.ColorTop = Color.White;
			defClass.BorderDetails.ColorLeft = Color.White;
			defClass.BorderDetails.ColorBottom = Color.Gray;
			defClass.BorderDetails.ColorRight  = Color.Gray;
			defClass.Cursor = Cursors.Hand;

			defClass.Font.Name = "MS Sans Serif";
			defClass.Font.Size = new System.Web.UI.WebControls.FontUnit("8pt");
			rp.Styles.Add(defClass);
			rp.DefaultIslandClass = "MenuIslandClass";

			defClass = new Style();
			defClass.CssClass = "MenuHoverClass";
			defClass.ForeColor = Color.White;
			defClass.BackColor = Color.LightSteelBlue;
			defClass.BorderWidth = (Unit)1;
			defClass.BorderStyle = System.Web.UI.WebControls.BorderStyle.Outset;
			defClass.Cursor = Cursors.Hand;
			rp.Styles.Add(defClass);
			rp.HoverClass = "MenuHoverClass";

			// TopHover and TopClass are attached through rp.Levels[0] rather than through the
			// menu-wide HoverClass and DefaultItemClass properties.
			defClass = new Style();
			defClass.CssClass = "TopHover";
			defClass.BorderWidth = (Unit)1;
			defClass.BorderStyle = BorderStyle.Outset;
			defClass.BackColor = Color.LightSteelBlue;
			defClass.Cursor = Cursors.Hand;
			rp.Styles.Add(defClass);
			rp.Levels[0].LevelHoverClass = "TopHover";

			// TopClass has a 1px solid border in LightGray, the island's background, so top items
			// have the same size as under TopHover's 1px outset border.
			defClass = new Style();
			defClass.CssClass = "TopClass";
			defClass.BorderWidth = (Unit)1;
			defClass.BorderColor = Color.LightGray; 
			defClass.BorderStyle = BorderStyle.Solid;
			rp.Styles.Add(defClass);
			rp.Levels[0].LevelClass = "TopClass";

			// This preset selects the top-item selected look by class name through
			// topSelectedClass; the XP and Office presets instead write
			// rp.webMenu.TopSelectedStyle directly.
			defClass = new Style();
			defClass.CssClass = "TopSelected";
			defClass.BorderStyle = BorderStyle.Inset;
			defClass.BorderWidth = (Unit)1;
			rp.Styles.Add(defClass);
			rp.MenuProps.topSelectedClass = "TopSelected";

			defClass = new Style();
			defClass.CssClass = "SeparatorClass";
			defClass.BackgroundImage = "ig_menuStandardSep.gif";
			defClass.CustomRules = "background-repeat:repeat-x; ";
			rp.Styles.Add(defClass);
			rp.SeparatorClass = "SeparatorClass";

			defClass = new Style();
			defClass.CssClass = "MenuDisabledClass";
			defClass.ForeColor = Color.LightGray;
			rp.Styles.Add(defClass);
			rp.DisabledClass = "MenuDisabledClass";

			defClass = new Style();
			defClass.CssClass = "MenuItemClass";
			defClass.BorderWidth = (Unit)1;
			defClass.BorderStyle = BorderStyle.Solid;
			defClass.BorderColor = Color.LightGray;
			rp.Styles.Add(defClass);
			rp.DefaultItemClass = "MenuItemClass";
		}

		/// <summary>
		/// Sets the structure to the XpClient Silver preset for menus
		/// </summary>
		internal static void DoXPClientMenuSilver(RenderProps rp) {
			// The base XP preset must run first: it sets the common style objects and adds the
			// "TopHover" style that the Lookup below fetches, so the two steps cannot be swapped.
			DoXPClientMenu(rp);
			rp.ScrollImageBottom = ImagePath + "ig_menuSilverDown.gif";
			rp.ScrollImageBottomDisabled = ImagePath + "ig_menuSilverDown_disabled.gif";
			rp.ScrollImageTop = ImagePath + "ig_menuSilverUp.gif";
			rp.ScrollImageTopDisabled = ImagePath + "ig_menuSilverUp_disabled.gif";
			Style xpClass = rp.webMenu.HoverItemStyle;
			xpClass.BackColor = Color.FromArgb(199,199,202);
			xpClass.BorderWidth = Unit.Pixel(0);
			// The lookup result is cast to Style; the style found is the one DoXPClientMenu
			// registered, so the changes here alter the TopHover class in rp.Styles.
			xpClass = (Style)rp.Styles.Lookup("TopHover");
			xpClass.BackColor = System.Drawing.Color.FromArgb(199,199,202);
			xpClass.BorderColor = System.Drawing.Color.FromArgb(169,171,181);
			xpClass.BackColor = Color.LightGray;
		}

		/// <summary>
		/// Sets the structure to the XpClient Blue preset for menus
		/// </summary>
		internal static void DoXPClientMenuBlue(RenderProps rp) {
			// Same pattern as the Silver variant: base preset first, then the blue scroll images
			// and blue hover colors are written over its values.
			DoXPClientMenu(rp);
			rp.ScrollImageBottom = ImagePath + "ig_menuBlueDown.gif";
			rp.ScrollImageBottomDisabled = ImagePath + "ig_menuBlueDown_disabled.gif";
			rp.ScrollImageTop = ImagePath + "ig_menuBlueUp.gif";
			rp.ScrollImageTopDisabled = ImagePath + "ig_menuBlueUp_disabled.gif";
			Style xpClass = rp.webMenu.HoverItemStyle;
			// HoverItemStyle's border style becomes NotSet here, replacing the None that
			// DoXPClientMenu assigned.
			xpClass.BorderStyle = System.Web.UI.WebControls.BorderStyle.NotSet;
			xpClass.BorderWidth = Unit.Pixel(0);
			xpClass.BackColor = System.Drawing.Color.FromArgb(193,210,238);
			xpClass = (Style)rp.Styles.Lookup("TopHover");
			xpClass.BackColor = System.Drawing.Color.FromArgb(193,210,238);
			xpClass.BorderColor = System.Drawing.Color.FromArgb(49, 106, 197);
		}

		/// <summary>
		/// Sets the structure to the Xp Client Olive preset for menus
		/// </summary>
		internal static void DoXPClientMenuOlive(RenderProps rp) {
			// Same pattern as the other XP variants, with green scroll images and (206,209,195)
			// and (147,160,112) as hover background and border colors.
			DoXPClientMenu(rp);
			rp.ScrollImageBottom = ImagePath + "ig_menuGreenDown.gif";
			rp.ScrollImageBottomDisabled = ImagePath + "ig_menuGreenDown_disabled.gif";
			rp.ScrollImageTop = ImagePath + "ig_menuGreenUp.gif";
			rp.ScrollImageTopDisabled = ImagePath + "ig_menuGreenUp_disabled.gif";
			Style xpClass = rp.webMenu.HoverItemStyle;
			xpClass.BackColor = Color.FromArgb(206,209,195);
			xpClass.BorderColor = Color.FromArgb(147,160,112);
			xpClass.BorderWidth = Unit.Pixel(0);
			xpClass.BorderStyle = System.Web.UI.WebControls.BorderStyle.NotSet;
			xpClass = (Style)rp.Styles.Lookup("TopHover");
			xpClass.BackColor = System.Drawing.Color.FromArgb(206,209,195);
			xpClass.BorderColor = Color.FromArgb(147,160,112);
		}

		/// <summary>
		/// Sets the structure to the XpClient properties for menus
		/// </summary>
		internal static void DoXPClientMenu(RenderProps rp) {
			// Shared base for the XP color variants; DoXPClientMenuSilver, Blue and Olive call it
			// first and then override scroll images and hover colors.
			rp.ExpandEffects.ShadowColor = Color.Black;
			rp.ExpandEffects.Type = ExpandEffectType.Fade;
			rp.ExpandEffects.Duration = 300;
			rp.TopAlignment = TextAlignment.Center;
			// WebMenuStyle is XPClient here and also in DoOffice2003Menu; the two families differ
			// in colors, spacer images and styles, not in this setting.
			rp.MenuProps.WebMenuStyle = WebMenuStyle.XPClient;
			rp.ScrollImageBottom = ImagePath + "ig_menuSilverDown.gif";
			rp.ScrollImageBottomDisabled = ImagePath + "ig_menuSilverDown_disabled.gif";
			rp.ScrollImageTop = ImagePath + "ig_menuSilverUp.gif";
			rp.ScrollImageTopDisabled = ImagePath + "ig_menuSilverUp_disabled.gif";
			rp.SubMenuImage = ImagePath + "ig_menuTri.gif";
			// Unlike the WebStandard and WinClient presets, most of the XP look is written
			// directly to the menu's style objects instead of through named CSS classes; only
			// TopHover and TopClass are added to rp.Styles.
			Style xpClass = rp.webMenu.IslandStyle;
			xpClass.BackColor = Color.FloralWhite;
			xpClass.ForeColor = Color.Black;
			xpClass.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
			xpClass.BorderColor = System.Drawing.Color.Black;
			xpClass.BorderWidth = (Unit)1;
			xpClass.Cursor = Cursors.Hand;
			xpClass.Font.Name = "MS Sans Serif";
			xpClass.Font.Size = new System.Web.UI.WebControls.FontUnit("8pt");
			// Items have a 0px border and hover also gets 0px, so moving the pointer over an item
			// changes its colors without changing its size.
			xpClass = rp.webMenu.ItemStyle;
			xpClass.BorderStyle = BorderStyle.NotSet;
			xpClass.BorderWidth = Unit.Pixel(0);
			xpClass = rp.webMenu.HoverItemStyle;
			xpClass.BackColor = Color.LightSteelBlue;
			xpClass.ForeColor = Color.Black ;
			xpClass.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
			xpClass.BorderWidth = Unit.Pixel(0);
			xpClass.Cursor = Cursors.Hand;
			// TopHover is registered in rp.Styles and attached to Levels[0]; the color variants
			// depend on this exact CssClass string when they look it up.
			Style defClass = new Style();
			defClass.CssClass = "TopHover";
			defClass.BorderWidth = (Unit)1;
			defClass.BackColor = Color.LightSteelBlue;
			defClass.ForeColor = Color.Black ;
			defClass.BorderStyle = BorderStyle.Solid;
			defClass.BorderColor = Color.Black;
			defClass.Cursor = Cursors.Hand;
			rp.Styles.Add(defClass);
			rp.Levels[0].LevelHoverClass = "TopHover";
			// TopClass uses FloralWhite for both background and border, the same as the island, so
			// the 1px border blends in and top items keep their size when TopHover's black 1px
			// border applies.
			defClass = new Style();
			defClass.CssClass = "TopClass";
			defClass.BorderWidth = (Unit)1;
			defClass.BackColor = System.Drawing.Color.FloralWhite;
			defClass.ForeColor = Color.Black ;
			defClass.BorderColor = System.Drawing.Color.FloralWhite;
			defClass.BorderStyle = BorderStyle.Solid;
			rp.Styles.Add(defClass);
			rp.Levels[0].LevelClass = "TopClass";
			xpClass = rp.webMenu.TopSelectedStyle;
			xpClass.BorderWidth = (Unit) 1;
			xpClass.BackColor = System.Drawing.Color.FloralWhite;
			xpClass.ForeColor = Color.Black ;
			xpClass.BorderColor = Color.Black;
			xpClass.BorderStyle = BorderStyle.Solid;
			xpClass = rp.webMenu.SeparatorStyle;
			xpClass.BackgroundImage = "ig_menuSep.gif";
			xpClass.CustomRules = "background-repeat:repeat-x; ";
			xpClass = rp.webMenu.DisabledStyle;
			xpClass.ForeColor = System.Drawing.Color.LightGray;
			rp.MenuProps.XpSpacerImage = "/ig_common/WebNavigator31/ig_menuXPSpacer1.gif";
		}

		/// <summary>
		/// Sets the structure to the Office 2003 Silver preset for menus
		/// </summary>
		internal static void DoOffice2003Silver(RenderProps rp) {
			// The base Office preset runs first because it adds TopHover, which is fetched below;
			// the base adds no TopClass, so every Office variant adds its own in colors matching
			// its menu background.
			DoOffice2003Menu(rp);
			rp.Style.BackColor = System.Drawing.Color.FromArgb(224,224,224);
			rp.webMenu.BorderWidth = (Unit)0;
			Style xpClass = rp.webMenu.HoverItemStyle;
			xpClass.BackColor = System.Drawing.Color.FromArgb(252,239,195);
			xpClass.ForeColor =  Color.Black;
			xpClass.BorderColor = System.Drawing.Color.FromArgb(169,171,181);
			xpClass.Cursor = Cursors.Hand;
			xpClass = (Style)rp.Styles.Lookup("TopHover");
			xpClass.BackColor = Color.FromArgb(244,182,71);
			xpClass.Cursor = Cursors.Hand;
			xpClass.BorderColor = Color.FromArgb(169,171,181);
			// TopClass background and border both use (224,224,224), the value given to the
			// control background above, so top items blend with the bar while keeping a 1px
			// border.
			Style defClass = new Style();
			defClass.CssClass = "TopClass";
			defClass.BorderWidth = (Unit)1;
			defClass.BorderStyle = BorderStyle.Solid;
			defClass.BackColor = Color.FromArgb(224,224,224);
			defClass.ForeColor = Color.Black;
			defClass.BorderColor = Color.FromArgb(224,224,224);
			rp.Styles.Add(defClass);
			rp.Levels[0].LevelClass = "TopClass";
			xpClass = rp.webMenu.TopSelectedStyle;
			xpClass.BorderWidth = (Unit) 1;
			xpClass.BackColor = Color.FromArgb(199,199,202);
			xpClass.ForeColor = Color.Black;
			xpClass.BorderColor = Color.Black;
			xpClass.BorderStyle = BorderStyle.Solid;
			// The spacer and scroll images written by DoOffice2003Menu are replaced here with the
			// silver versions.
			rp.MenuProps.XpSpacerImage = ImagePath + "ig_menu2003SpacerSilver.gif";
			rp.ScrollImageBottom = ImagePath + "ig_menuSilverDown.gif";
			rp.ScrollImageBottomDisabled = ImagePath + "ig_menuSilverDown_disabled.gif";
			rp.ScrollImageTop = ImagePath + "ig_menuSilverUp.gif";
			rp.ScrollImageTopDisabled = ImagePath + "ig_menuSilverUp_disabled.gif";
		}

		/// <summary>
		/// Sets the structure to the Office 2003 Blue preset for menus
		/// </summary>
		internal static void DoOffice2003Blue(RenderProps rp) {
			// After the base, the menu background and TopClass both use (181,204,250), and the
			// hover and TopHover borders use (49,106,197), so the bar, its top items and the hover
			// outlines share one set of colors.
			DoOffice2003Menu(rp);
			rp.webMenu.BackColor = System.Drawing.Color.FromArgb(181,204,250);
			rp.webMenu.BorderWidth = (Unit)0;
			Style xpClass = rp.webMenu.HoverItemStyle;
			xpClass.BackColor = System.Drawing.Color.FromArgb(252,239,195);
			xpClass.ForeColor =  Color.Black;
			xpClass.Cursor = Cursors.Hand;
			xpClass.BorderColor = System.Drawing.Color.FromArgb(49,106,197);
			xpClass = (Style)rp.Styles.Lookup("TopHover");
			xpClass.BackColor = Color.FromArgb(244,182,71);
			xpClass.Cursor = Cursors.Hand;
			xpClass.BorderColor = Color.FromArgb(49,106,197);
			Style defClass = new Style();
			defClass.CssClass = "TopClass";
			defClass.BorderWidth = (Unit)1;
			defClass.BorderStyle = BorderStyle.Solid;
			defClass.BackColor = System.Drawing.Color.FromArgb(181,204,250);
			defClass.ForeColor = System.Drawing.Color.Black;
			defClass.BorderColor = System.Drawing.Color.FromArgb(181,204,250);
			rp.Styles.Add(defClass);
			rp.Levels[0].LevelClass = "TopClass";
			xpClass = rp.webMenu.TopSelectedStyle;
			xpClass.BorderWidth = (Unit) 1;
			xpClass.BackColor = System.Drawing.Color.FromArgb(195,220,255);
			xpClass.ForeColor = System.Drawing.Color.Black;
			xpClass.BorderColor = Color.Black;
			xpClass.BorderStyle = BorderStyle.Solid;
			rp.MenuProps.XpSpacerImage = ImagePath + "ig_menu2003SpacerBlue.gif";
			rp.ScrollImageBottom = ImagePath + "ig_menuBlueDown.gif";
			rp.ScrollImageBottomDisabled = ImagePath + "ig_menuBlueDown_disabled.gif";
			rp.ScrollImageTop = ImagePath + "ig_menuBlueUp.gif";
			rp.ScrollImageTopDisabled = ImagePath + "ig_menuBlueUp_disabled.gif";
		}

		/// <summary>
		/// Sets the structure to the Office 2003 Olive preset for menus
		/// </summary>
		internal static void DoOffice2003Olive(RenderProps rp) {
			// Same structure as the Blue variant, with (220,217,172) as bar and TopClass color and
			// (147,160,112) for the hover borders.
			DoOffice2003Menu(rp);
			rp.webMenu.BackColor = System.Drawing.Color.FromArgb(220,217,172);
			rp.webMenu.BorderWidth = (Unit)0;
			Style xpClass = rp.webMenu.HoverItemStyle;
			xpClass.BackColor = System.Drawing.Color.FromArgb(252,239,195);
			xpClass.ForeColor =  Color.Black;
			xpClass.Cursor = Cursors.Hand;
			xpClass.BorderColor = System.Drawing.Color.FromArgb(147,160,112);
			xpClass = (Style)rp.Styles.Lookup("TopHover");
			xpClass.BackColor = Color.FromArgb(244,182,71);
			xpClass.BorderColor = Color.FromArgb(147,160,112);
			Style defClass = new Style();
			defClass.CssClass = "TopClass";
			defClass.BackColor = Color.FromArgb(220,217,172);
			defClass.ForeColor = System.Drawing.Color.Black;
			defClass.BorderWidth = (Unit)1;
			defClass.BorderStyle = BorderStyle.Solid;
			defClass.BorderColor = Color.FromArgb(220,217,172);
			rp.Styles.Add(defClass);
			rp.Levels[0].LevelClass = "TopClass";
			xpClass = rp.webMenu.TopSelectedStyle;
			xpClass.BorderWidth = (Unit) 1;
			xpClass.BackColor = Color.DarkKhaki;
			xpClass.ForeColor = Color.Black;
			xpClass.BorderColor = Color.Black;
			xpClass.BorderStyle = BorderStyle.Solid;
			rp.MenuProps.XpSpacerImage = ImagePath + "ig_menu2003SpacerOlive.gif";
			rp.ScrollImageBottom = ImagePath + "ig_menuGreenDown.gif";
			rp.ScrollImageBottomDisabled = ImagePath + "ig_menuGreenDown_disabled.gif";
			rp.ScrollImageTop = ImagePath + "ig_menuGreenUp.gif";
			rp.ScrollImageTopDisabled = ImagePath + "ig_menuGreenUp_disabled.gif";
		}

		/// <summary>
		/// Sets the structure to the Office 2003 style for menus
		/// </summary>
		internal static void DoOffice2003Menu(RenderProps rp) {
			// Shared base for the Office 2003 variants; each variant writes its own scroll and
			// spacer images after calling it, replacing the ones set here.
			rp.ExpandEffects.ShadowColor = Color.Black;
			rp.ExpandEffects.Type = ExpandEffectType.Fade;
			rp.ExpandEffects.Duration = 300;
			rp.TopAlignment = TextAlignment.Center;
			rp.MenuProps.WebMenuStyle = WebMenuStyle.XPClient;
			rp.ScrollImageBottom = ImagePath + "ig_menuBlueDown.gif";
			rp.ScrollImageBottomDisabled = ImagePath + "ig_menuBlueDown_disabled.gif";
			rp.ScrollImageTop = ImagePath + "ig_menuBlueUp.gif";
			rp.ScrollImageTopDisabled = ImagePath + "ig_menuBlueUp_disabled.gif";
			rp.MenuProps.XpSpacerImage = ImagePath + "ig_menu2003Spacer1.gif";
			rp.SubMenuImage = ImagePath + "ig_menuTri.gif";
			Style xpClass = rp.webMenu.IslandStyle;
			xpClass.BackColor = Color.WhiteSmoke;
			xpClass.ForeColor = Color.Black;
			xpClass.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
			xpClass.BorderColor = System.Drawing.Color.Black;
			xpClass.BorderWidth = (Unit)1;
			xpClass.Cursor = Cursors.Hand;
			xpClass.Font.Name = "MS Sans Serif";
			xpClass.Font.Size = new System.Web.UI.WebControls.FontUnit("8pt");
			// Hover and item styles both get a 0px solid border in Color.Transparent, so the
			// border colors the variants set later still have zero width.
			xpClass = rp.webMenu.HoverItemStyle;
			xpClass.BorderStyle = BorderStyle.Solid;
			xpClass.BorderColor = Color.Transparent;
			xpClass.BorderWidth = (Unit)0;
			xpClass.Cursor = Cursors.Hand;
			xpClass = rp.webMenu.ItemStyle;
			xpClass.BorderWidth = (Unit)0;
			xpClass.BorderColor = Color.Transparent;
			xpClass.BorderStyle = BorderStyle.Solid;
			// TopHover's background (244,182,71) is written again by every Office variant, which
			// also sets its own border color on it.
			Style defClass = new Style();
			defClass.CssClass = "TopHover";
			defClass.BorderStyle = BorderStyle.Solid;
			defClass.BorderColor = Color.Black;
			defClass.BackColor = Color.FromArgb(244,182,71);
			defClass.BorderWidth = (Unit)1;
			defClass.Cursor = Cursors.Hand;
			rp.Styles.Add(defClass);
			rp.Levels[0].LevelHoverClass = "TopHover";
			xpClass = rp.webMenu.SeparatorStyle;
			xpClass.BackgroundImage = "ig_menuSep.gif";
			xpClass.CustomRules = "background-repeat:repeat-x; ";
			xpClass = rp.webMenu.DisabledStyle;
			xpClass.ForeColor = System.Drawing.Color.LightGray;
		}

		/// <summary>
		/// Sets the structure to the Jet Black preset for menus
		/// </summary>
		internal static void DoJetBlackMenu(RenderProps rp) {
			// Sets WebMenuStyle.WebStandard explicitly, whereas DoWebStandardMenu leaves that
			// property unchanged.
			rp.TopAlignment = TextAlignment.Center;
			rp.ExpandEffects.Type = ExpandEffectType.Fade;
			rp.ExpandEffects.ShadowColor = Color.LightGray;
			rp.ExpandEffects.Duration = 300;
			rp.MenuProps.WebMenuStyle = WebMenuStyle.WebStandard;
			// The submenu arrow comes from an arrows subfolder under ImagePath, and it and the
			// scroll images are the white versions, matching the black island set below.
			rp.SubMenuImage = ImagePath + "arrows/arrow_white.gif";
			rp.ScrollImageBottom = ImagePath + "ig_menu_scrollDownWhite.gif";
			rp.ScrollImageBottomDisabled = ImagePath + "ig_menu_scrollDown_disabled.gif";
			rp.ScrollImageTop = ImagePath + "ig_menu_scrollUpWhite.gif";
			rp.ScrollImageTopDisabled = ImagePath + "ig_menu_scrollUp_disabled.gif";
			Style xpClass = rp.webMenu.IslandStyle;
			xpClass.BackColor = Color.Black;
			xpClass.ForeColor = Color.White;
			xpClass.BorderStyle = BorderStyle.Outset;
			xpClass.BorderWidth = (Unit)2;
			xpClass.Cursor = Cursors.Hand;
			xpClass.Font.Name = "MS Sans Serif";
			xpClass.Font.Size = new System.Web.UI.WebControls.FontUnit("8pt");
			xpClass = rp.webMenu.HoverItemStyle;
			xpClass.BackColor = Color.DarkBlue;
			xpClass.ForeColor = Color.White;
			xpClass.Cursor = Cursors.Hand;
			// TopHover here sets only a 1px outset border and a hand cursor, with no colors of its
			// own.
			Style defClass = new Style();
			defClass.CssClass = "TopHover";
			defClass.BorderWidth = (Unit)1;
			defClass.BorderStyle = BorderStyle.Outset;
			defClass.Cursor = Cursors.Hand;
			rp.Styles.Add(defClass);
			rp.Levels[0].LevelHoverClass = "TopHover";
			// TopClass has a 1px solid black border, the island's background color, so top items
			// keep the same size when TopHover's 1px outset border replaces it.
			defClass = new Style();
			defClass.CssClass = "TopClass";
			defClass.BorderWidth = (Unit)1;
			defClass.BorderColor = Color.Black; 
			defClass.BorderStyle = BorderStyle.Solid;
			rp.Styles.Add(defClass);
			rp.Levels[0].LevelClass = "TopClass";
			xpClass = rp.webMenu.SeparatorStyle;
			xpClass.BackgroundImage = "ig_menuStandardSep.gif";
			xpClass.CustomRules = "background-repeat:repeat-x; ";
			xpClass = rp.webMenu.DisabledStyle;
			xpClass.ForeColor = System.Drawing.Color.LightGray;
			xpClass = rp.webMenu.ItemStyle;
			// Only this preset fixes item height; Unit("20px") parses the string into a 20-pixel
			// Unit.
			xpClass.Height = new Unit("20px");
		}

		/// <summary>
		/// Sets the structure to the MSDN style for menus
		/// </summary>
		internal static void DoMSDNMenu(RenderProps rp) {
			// Like DoMSDNTree, this writes the control's own Style (background, 2px outset border,
			// 9pt font) as well as the menu style objects; the island font below is 8pt.
			rp.ExpandEffects.Type = ExpandEffectType.Fade;
			rp.ExpandEffects.ShadowColor = Color.DarkGray;
			rp.ExpandEffects.Duration = 300;
			// unchecked lets these constant casts above int.MaxValue compile; the hover colors
			// further down are the same three values used by DoMSDNTree's hover style.
			rp.Style.BackColor = System.Drawing.Color.FromArgb(unchecked((int)0xFFF0F0F0));
			rp.Style.BorderColor = System.Drawing.Color.FromArgb(unchecked((int)0xFFC0C0C0));
			rp.Style.BorderStyle = System.Web.UI.WebControls.BorderStyle.Outset;
			rp.Style.BorderWidth = new System.Web.UI.WebControls.Unit("2px");
			rp.Style.Font.Name = "Microsoft Sans Serif";
			rp.Style.Font.Size = new System.Web.UI.WebControls.FontUnit("9pt");
			Style xpClass = rp.webMenu.IslandStyle;
			xpClass.BackColor = System.Drawing.Color.FromArgb(unchecked((int)0xFFF0F0F0));
			xpClass.ForeColor = System.Drawing.Color.FromArgb(unchecked((int)0xFF000000));
			xpClass.BorderColor = System.Drawing.Color.FromArgb(unchecked((int)0xFF000000));
			xpClass.BorderStyle = BorderStyle.Solid;
			xpClass.BorderWidth = (Unit)1;
			xpClass.Cursor = Cursors.Hand;
			xpClass.Font.Name = "MS Sans Serif";
			xpClass.Font.Size = new System.Web.UI.WebControls.FontUnit("8pt");
			xpClass = rp.webMenu.HoverItemStyle;
			xpClass.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
			xpClass.BorderWidth = new System.Web.UI.WebControls.Unit("1px");
			xpClass.BackColor = System.Drawing.Color.FromArgb(unchecked((int)0xFFC0C0C0));
			xpClass.ForeColor = System.Drawing.Color.FromArgb(unchecked((int)0xFF000000));
			xpClass.BorderColor = System.Drawing.Color.FromArgb(unchecked((int)0xFF808080));
			xpClass.Cursor = Cursors.Hand;
			xpClass.BorderWidth = (Unit)1;
			xpClass = rp.webMenu.SeparatorStyle;
			xpClass.BackgroundImage = "ig_menuStandardSep.gif";
			xpClass.CustomRules = "background-repeat:repeat-x; ";
			xpClass = rp.webMenu.DisabledStyle;
			xpClass.ForeColor = System.Drawing.Color.LightGray;
			// Items carry a 1px solid border in the same color as their background, so they have
			// the same outer size as the hover style with its 1px border and do not shift when
			// hovered.
			xpClass = rp.webMenu.ItemStyle;
			xpClass.BorderWidth = (Unit) 1;
			xpClass.BorderColor = System.Drawing.Color.FromArgb(unchecked((int)0xFFF0F0F0));
			xpClass.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
			xpClass.BackColor = System.Drawing.Color.FromArgb(unchecked((int)0xFFF0F0F0));
		}
	}
}
