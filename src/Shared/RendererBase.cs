using System.Drawing;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Base of the renderers: writes HTML to a writer (or to a buffer) and turns styles into CSS text.
	/// </summary>
	public abstract class RendererBase
	{
		/// <summary>The writer w() writes to.</summary>
		protected internal HtmlTextWriter o;
		/// <summary>The current nesting level; iw() indents by it.</summary>
		protected internal int _level;
		/// <summary>The line break wl() writes.</summary>
		protected internal string newLine = "\r\n";
		/// <summary>The indentation written once per level by iw().</summary>
		protected internal string inchar = "\t";
		/// <summary>Pixels a level is indented by (see writeMargin(int)).</summary>
		protected internal int Indentation;
		/// <summary>When true, writeStyles marks every declaration !important.</summary>
		protected internal bool _important;
		/// <summary>When true, w() appends to buffer instead of writing to o.</summary>
		protected internal bool BufferOutput;
		/// <summary>Receives the output while BufferOutput is true.</summary>
		protected internal StringBuilder buffer = new StringBuilder();

		/// <summary>
		/// Renders to output: sets o and calls VisitObjects.
		/// </summary>
		public virtual void Render(HtmlTextWriter output)
		{
			// o is only set here; w() writes to it unless BufferOutput is on, so buffered
			// rendering never touches the writer.
			this.o = output;
			VisitObjects(output);
		}

		/// <summary>
		/// Writes the content; overridden by the renderers.
		/// </summary>
		public virtual void VisitObjects(HtmlTextWriter output)
		{
		}

		/// <summary>
		/// Writes s to the buffer (BufferOutput) or to o.
		/// </summary>
		public void w(string s)
		{
			if (BufferOutput)
				buffer.Append(s);
			else
				o.Write(s);
		}

		/// <summary>
		/// Writes a line break.
		/// </summary>
		public void wl()
		{
			w(newLine);
		}

		/// <summary>
		/// Writes s and a line break.
		/// </summary>
		public void wl(string s)
		{
			w(s);
			w(newLine);
		}

		/// <summary>
		/// Writes the indentation of the current level, then s.
		/// </summary>
		public void iw(string s)
		{
			for (int i = 0; i < _level; i++)
				w(inchar);
			w(s);
		}

		/// <summary>
		/// Writes the indentation of the current level, s and a line break.
		/// </summary>
		public void iwl(string s)
		{
			iw(s);
			w(newLine);
		}

		/// <summary>
		/// Goes one level deeper.
		/// </summary>
		public void indent()
		{
			_level++;
		}

		/// <summary>
		/// Goes one level back.
		/// </summary>
		public void outdent()
		{
			// There is no lower bound; below zero iw() simply writes no indentation.
			_level--;
		}

		/// <summary>
		/// Returns what has been written to the buffer.
		/// </summary>
		public string GetBufferOutput()
		{
			return buffer.ToString();
		}

		/// <summary>
		/// Returns the RGB part of a color as six hex digits, without '#'.
		/// </summary>
		public string tohex(int argb)
		{
			// The alpha byte is masked off and the rest is padded to six digits: 0xFF102030 gives
			// "102030", and 0x000A0B0C gives "0A0B0C".
			return (argb & 0xFFFFFF).ToString("X6");
		}

		private void add(StringBuilder sb, string name, string value, string newLine)
		{
			sb.Append(name).Append(':').Append(value);
			// With _important on, every declaration gets the suffix, for example "width:10px
			// !important;" followed by newLine.
			if (_important)
				sb.Append(" !important");
			sb.Append(';').Append(newLine);
		}

		private static string css(Unit u)
		{
			// The invariant culture keeps '.' as the decimal separator whatever the server culture
			// is, so 1.5em never comes out as "1,5em".
			return u.ToString(CultureInfo.InvariantCulture);
		}

		private static string css(Color c)
		{
			// Known colors come out by name (Color.Red gives "Red"), others as "#RRGGBB"
			// (FromArgb(240,240,240) gives "#F0F0F0").
			return ColorTranslator.ToHtml(c);
		}

		private void writeRect(StringBuilder sb, string name, Rectangle r, string newLine)
		{
			if (r == null)
				return;
			// Each side is written only when set, so a margin with just Top set gives only
			// margin-top.
			if (!r.Top.IsEmpty) add(sb, name + "-top", css(r.Top), newLine);
			if (!r.Right.IsEmpty) add(sb, name + "-right", css(r.Right), newLine);
			if (!r.Bottom.IsEmpty) add(sb, name + "-bottom", css(r.Bottom), newLine);
			if (!r.Left.IsEmpty) add(sb, name + "-left", css(r.Left), newLine);
		}

		private void writeBorderSide(StringBuilder sb, string side, Color color, BorderStyle style, Unit width, string newLine)
		{
			if (!color.IsEmpty) add(sb, "border-" + side + "-color", css(color), newLine);
			// The enum name is lower-cased: Outset gives "outset", and NotSet is left out.
			if (style != BorderStyle.NotSet) add(sb, "border-" + side + "-style", style.ToString().ToLowerInvariant(), newLine);
			if (!width.IsEmpty) add(sb, "border-" + side + "-width", css(width), newLine);
		}

		/// <summary>
		/// Returns the CSS value of a cursor: the lower-case name, hyphen before each inner capital, Hand as "pointer".
		/// </summary>
		internal static string cursorName(Cursors cursor)
		{
			if (cursor == Cursors.Hand)
				return "pointer";
			string name = cursor.ToString();
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < name.Length; i++)
			{
				// The check on i > 0 keeps a hyphen off the front: NwResize gives "nw-resize",
				// AllScroll gives "all-scroll", Default gives "default".
				if (i > 0 && char.IsUpper(name[i]))
					sb.Append('-');
				sb.Append(char.ToLowerInvariant(name[i]));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns the CSS declarations of a style, each followed by newLine: colors, background image
		/// (a bare file name is taken from imageDirectory), font, borders, size, cursor, margin, padding,
		/// then the custom rules as they are.
		/// </summary>
		public string writeStyles(Style style, string newLine, string imageDirectory)
		{
			StringBuilder sb = new StringBuilder();
			if (!style.ForeColor.IsEmpty) add(sb, "color", css(style.ForeColor), newLine);
			if (!style.BackColor.IsEmpty) add(sb, "background-color", css(style.BackColor), newLine);

			string image = style.BackgroundImage;
			if (image.Length > 0)
			{
				// Only a bare file name (no '/' or '\') is prefixed, and imageDirectory is joined
				// as it is, so it must end with its own separator: "ig_menuSep.gif" with
				// "/images/" gives url(/images/ig_menuSep.gif).
				if (imageDirectory != null && image.IndexOf('/') == -1 && image.IndexOf('\\') == -1)
					image = imageDirectory + image;
				add(sb, "background-image", "url(" + image + ")", newLine);
			}

			FontInfo font = style.Font;
			if (font.Names.Length > 0) add(sb, "font-family", string.Join(",", font.Names), newLine);
			if (!font.Size.IsEmpty) add(sb, "font-size", font.Size.ToString(CultureInfo.InvariantCulture).ToLowerInvariant(), newLine);
			if (font.Bold) add(sb, "font-weight", "bold", newLine);
			if (font.Italic) add(sb, "font-style", "italic", newLine);
			// Each flag adds a leading space, and Substring(1) drops the first one: underline plus
			// strikeout gives "underline line-through".
			string decoration = (font.Underline ? " underline" : "") + (font.Overline ? " overline" : "") + (font.Strikeout ? " line-through" : "");
			if (decoration.Length > 0) add(sb, "text-decoration", decoration.Substring(1), newLine);

			if (!style.BorderColor.IsEmpty) add(sb, "border-color", css(style.BorderColor), newLine);
			// A nonzero width with no style gets "solid", because CSS draws no border without a
			// style. A zero width gets no border-style at all.
			if (style.BorderStyle != BorderStyle.NotSet)
				add(sb, "border-style", style.BorderStyle.ToString().ToLowerInvariant(), newLine);
			else if (!style.BorderWidth.IsEmpty && style.BorderWidth.Value != 0)
				add(sb, "border-style", "solid", newLine);
			if (!style.BorderWidth.IsEmpty) add(sb, "border-width", css(style.BorderWidth), newLine);

			// The per-side declarations come after the shorthand ones, so in CSS they override
			// them for their side.
			BorderDetails borders = style.BorderDetails;
			writeBorderSide(sb, "top", borders.ColorTop, borders.StyleTop, borders.WidthTop, newLine);
			writeBorderSide(sb, "right", borders.ColorRight, borders.StyleRight, borders.WidthRight, newLine);
			writeBorderSide(sb, "bottom", borders.ColorBottom, borders.StyleBottom, borders.WidthBottom, newLine);
			writeBorderSide(sb, "left", borders.ColorLeft, borders.StyleLeft, borders.WidthLeft, newLine);

			if (!style.Width.IsEmpty) add(sb, "width", css(style.Width), newLine);
			if (!style.Height.IsEmpty) add(sb, "height", css(style.Height), newLine);
			// The cursor is written only once it has been assigned, even when assigned Default; an
			// untouched style writes no cursor.
			if (style.IsSet("Cursor")) add(sb, "cursor", cursorName(style.Cursor), newLine);

			writeRect(sb, "margin", style.Margin, newLine);
			writeRect(sb, "padding", style.Padding, newLine);

			// Appended raw with no separator or newLine, so the rules must carry their own ';'.
			sb.Append(style.CustomRules);
			return sb.ToString();
		}

		/// <summary>
		/// Returns the CSS declarations of a margin (empty when it has none).
		/// </summary>
		public string writeMargin(Margin margin)
		{
			StringBuilder sb = new StringBuilder();
			// An empty newLine makes the declarations run together, for example
			// "margin-top:2px;margin-left:4px;".
			writeRect(sb, "margin", margin, "");
			return sb.ToString();
		}

		/// <summary>
		/// Returns the left margin that indents a node of the given level: level * Indentation pixels.
		/// </summary>
		public string writeMargin(int level)
		{
			// Level 3 with Indentation 16 gives "margin-left:48px;", and level 0 gives
			// "margin-left:0px;".
			return "margin-left:" + (level * Indentation).ToString(CultureInfo.InvariantCulture) + "px;";
		}

		/// <summary>
		/// Returns the CSS declarations of a padding (empty when it has none).
		/// </summary>
		public string writePadding(Padding padding)
		{
			StringBuilder sb = new StringBuilder();
			writeRect(sb, "padding", padding, "");
			return sb.ToString();
		}
	}
}
