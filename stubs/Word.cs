// A plain stand-in for Word, the host that loads VerseeZ: its application, one open document, the
// cursor and ranges of text. It holds only the members that the add-in and the example call. The
// document is plain text with one font: there are no formatting runs and nothing is rendered.
using System;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
	public enum WdUnderline
	{
		wdUnderlineNone = 0,
		wdUnderlineSingle = 1
	}

	public enum WdCollapseDirection
	{
		wdCollapseEnd = 0,
		wdCollapseStart = 1
	}

	public class Application
	{
		private Document activeDocument = new Document();
		private Selection selection;
		private Microsoft.Office.Core.CommandBars commandBars = new Microsoft.Office.Core.CommandBars();

		public Application()
		{
			selection = new Selection(activeDocument);
		}

		public Document ActiveDocument
		{
			get { return activeDocument; }
		}

		public Selection Selection
		{
			get { return selection; }
		}

		public Microsoft.Office.Core.CommandBars CommandBars
		{
			get { return commandBars; }
		}
	}

	public class Document
	{
		internal StringBuilder text = new StringBuilder();
		internal Font font = new Font();

		/// <summary>
		///		The whole text of the document.
		/// </summary>
		public Range Content
		{
			get { return new Range(this, 0, text.Length); }
		}
	}

	/// <summary>
	///		The cursor: an empty selection where Start equals End.
	/// </summary>
	public class Selection
	{
		private Document document;
		public int Start;
		public int End;

		internal Selection(Document document)
		{
			this.document = document;
		}

		public Range Range
		{
			get { return new Range(document, Start, End); }
		}
	}

	public class Range
	{
		private Document document;
		private int start;
		private int end;

		internal Range(Document document, int start, int end)
		{
			this.document = document;
			this.start = start;
			this.end = end;
		}

		public int Start
		{
			get { return start; }
		}

		public int End
		{
			get { return end; }
		}

		public string Text
		{
			get { return document.text.ToString(start, end - start); }
		}

		public Font Font
		{
			get { return document.font; }
		}

		/// <summary>
		///		Inserts the text at the end of the range and extends the range over it.
		/// </summary>
		public void InsertAfter(string Text)
		{
			document.text.Insert(end, Text);
			end += Text.Length;
		}

		public void Collapse(ref object Direction)
		{
			if ((WdCollapseDirection)Direction == WdCollapseDirection.wdCollapseStart)
				end = start;
			else
				start = end;
		}
	}

	public class Font
	{
		private static readonly float[] sizes = {8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72};

		public string Name = "Times New Roman";
		public float Size = 12;
		public int Bold;
		public int Italic;
		public int StrikeThrough;
		public int Superscript;
		public WdUnderline Underline = WdUnderline.wdUnderlineNone;

		/// <summary>
		///		Steps the size up to the next size in Word's list.
		/// </summary>
		public void Grow()
		{
			foreach (float size in sizes)
				if (size > Size)
				{
					Size = size;
					return;
				}
		}

		/// <summary>
		///		Steps the size down to the next size in Word's list.
		/// </summary>
		public void Shrink()
		{
			for (int i = sizes.Length - 1; i >= 0; i--)
				if (sizes[i] < Size)
				{
					Size = sizes[i];
					return;
				}
		}
	}
}
