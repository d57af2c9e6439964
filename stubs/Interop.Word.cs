// Stand-in for Word's object model (Microsoft.Office.Interop.Word): only the members that the add-in
// calls, doing their work on a document held in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public enum WdUnits { wdCharacter = 1, wdLine = 5 }
    public enum WdMovementType { wdMove = 0 }
    public enum WdFindWrap { wdFindContinue = 1 }
    public enum WdInformation { wdWithInTable = 12 }
    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1 }
    public enum WdSelectionType { wdSelectionIP = 1, wdSelectionNormal = 2 }
    public enum WdShapePosition { wdShapeTop = -999999, wdShapeLeft = -999998 }

    public abstract class _Application
    {
        public Application Application { get { return (Application)this; } }
    }

    public class Application : _Application
    {
        public Application(Document document)
        {
            ActiveDocument = document;
            document.Application = this;
            Selection = new Selection(document.TextBlocks().First());
        }

        public Document ActiveDocument { get; }
        public Selection Selection { get; }
        public Options Options { get; } = new Options();
    }

    public class Options
    {
        /// <summary>
        /// This value is only stored, and TypeText in this stub always inserts. In Word, with
        /// overtype on, typed text replaces the characters that follow.
        /// </summary>
        public bool Overtype { get; set; }
    }

    /// <summary>Paragraphs separated by '\r': the text between two tables, or the text of one cell.</summary>
    internal class TextBlock
    {
        internal const char PictureMark = '\u0001';
        internal readonly Document Document;
        internal readonly Cell Cell;
        internal string Text = "";
        internal readonly List<WdParagraphAlignment> Alignments = new List<WdParagraphAlignment> { WdParagraphAlignment.wdAlignParagraphLeft };
        internal readonly List<InlineShape> Pictures = new List<InlineShape>();
        /// <summary>Ranges the document keeps (comments, shape anchors), moved along when the text changes.</summary>
        internal readonly List<Range> Anchors = new List<Range>();

        internal TextBlock(Document document, Cell cell, string text)
        {
            Document = document;
            Cell = cell;
            Replace(0, 0, text);
        }

        internal int ParagraphAt(int position)
        {
            return Text.Take(position).Count(c => c == '\r');
        }

        internal void Replace(int start, int end, string text, InlineShape picture = null)
        {
            string old = Text.Substring(start, end - start);
            int paragraph = ParagraphAt(start);
            Alignments.RemoveRange(paragraph + 1, old.Count(c => c == '\r'));
            Alignments.InsertRange(paragraph + 1, Enumerable.Repeat(Alignments[paragraph], text.Count(c => c == '\r')));
            int picturesBefore = Text.Take(start).Count(c => c == PictureMark);
            Pictures.RemoveRange(picturesBefore, old.Count(c => c == PictureMark));
            if (picture != null)
                Pictures.Insert(picturesBefore, picture);
            Text = Text.Substring(0, start) + text + Text.Substring(end);
            Func<int, int> shift = p => p <= start ? p : p >= end ? p + text.Length - old.Length : start;
            foreach (Range anchor in Anchors)
            {
                anchor.Start = shift(anchor.Start);
                anchor.End = shift(anchor.End);
            }
        }
    }

    internal class Table
    {
        internal readonly List<List<Cell>> Rows = new List<List<Cell>>();
    }

    public class Document
    {
        internal readonly List<object> Blocks = new List<object>();
        internal readonly List<Comment> Comments = new List<Comment>();
        internal readonly List<Shape> Shapes = new List<Shape>();

        /// <summary>Opens a document from text: each line a paragraph; a line that starts with '|' is a table row.</summary>
        public Document(string text)
        {
            TextBlock block = null;
            Table table = null;
            foreach (string line in text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n'))
            {
                if (line.StartsWith("|"))
                {
                    if (table == null)
                        Blocks.Add(table = new Table());
                    block = null;
                    string[] parts = line.Trim().Split('|');
                    var row = new List<Cell>();
                    foreach (string cellText in parts.Skip(1).Take(parts.Length - (parts.Last().Trim() == "" ? 2 : 1)))
                        row.Add(new Cell(this, table, table.Rows.Count, row.Count, cellText.Trim()));
                    table.Rows.Add(row);
                }
                else
                {
                    if (block == null)
                        Blocks.Add(block = new TextBlock(this, null, line));
                    else
                        block.Replace(block.Text.Length, block.Text.Length, "\r" + line);
                    table = null;
                }
            }
            if (table != null)
                Blocks.Add(new TextBlock(this, null, ""));
        }

        public Application Application { get; internal set; }

        internal List<Table> Tables { get { return Blocks.OfType<Table>().ToList(); } }

        internal IEnumerable<TextBlock> TextBlocks()
        {
            foreach (object block in Blocks)
                if (block is Table table)
                    foreach (Cell cell in table.Rows.SelectMany(row => row))
                        yield return cell.Text;
                else
                    yield return (TextBlock)block;
        }

        /// <summary>The document in the form it was opened from, with the selection (‸ or «…»), pictures, shapes and comments.</summary>
        public override string ToString()
        {
            var text = new StringBuilder();
            foreach (object block in Blocks)
                if (block is Table table)
                    foreach (List<Cell> row in table.Rows)
                        text.Append("| " + string.Join(" | ", row.Select(cell => Show(cell.Text))) + " |\n");
                else
                    text.Append(Show((TextBlock)block) + "\n");
            foreach (Shape shape in Shapes)
                text.AppendFormat("shape {0}x{1} pt, Left {2}, Top {3}, transparent background {4}, fill {5}, {6}\n", shape.Width, shape.Height,
                    shape.Left, shape.Top, shape.PictureFormat.TransparentBackground, shape.Fill.Visible, Where(shape.Anchor));
            foreach (Comment comment in Comments)
                text.AppendFormat("comment \"{0}\" on \"{1}\", {2}\n", comment.Text, Around(comment.Scope), Where(comment.Scope));
            return text.ToString();
        }

        /// <summary>The paragraph that the range starts in, with the range between [ and ].</summary>
        private static string Around(Range range)
        {
            string text = range.Block.Text;
            int start = range.Start == 0 ? 0 : text.LastIndexOf('\r', range.Start - 1) + 1, end = text.IndexOf('\r', range.End);
            return text.Substring(start, range.Start - start) + "[" + range.Text + "]" + text.Substring(range.End, (end < 0 ? text.Length : end) - range.End);
        }

        private string Show(TextBlock block)
        {
            Selection selection = Application.Selection;
            bool inBlockOfCells = selection.LastCell != null && selection.Cells.Cast<Cell>().Contains(block.Cell);
            bool marked = block == selection.Block && !inBlockOfCells;
            var text = new StringBuilder();
            int picture = 0;
            for (int i = 0; i <= block.Text.Length; i++)
            {
                if (marked && i == selection.Start)
                    text.Append(selection.Start == selection.End ? "‸" : "«");
                if (marked && i == selection.End && selection.End > selection.Start)
                    text.Append("»");
                if (i == block.Text.Length)
                    break;
                char c = block.Text[i];
                if (c == TextBlock.PictureMark)
                    text.AppendFormat("{{picture {0}x{1} pt, {2}}}", block.Pictures[picture].Width, block.Pictures[picture++].Height,
                        block.Alignments[block.ParagraphAt(i)].ToString().Replace("wdAlignParagraph", "aligned "));
                else
                    text.Append(c == '\r' ? (block.Cell == null ? "\n" : "¶") : c.ToString());
            }
            return inBlockOfCells ? "«" + text + "»" : text.ToString();
        }

        private string Where(Range range)
        {
            Cell cell = range.Block.Cell;
            return cell == null ? "in the text" : string.Format("in cell {0} {1} {2}", Tables.IndexOf(cell.Table) + 1, cell.Row + 1, cell.Column + 1);
        }
    }

    public class Cell
    {
        internal readonly TextBlock Text;
        internal readonly Table Table;
        internal readonly int Row, Column;

        internal Cell(Document document, Table table, int row, int column, string text)
        {
            Table = table;
            Row = row;
            Column = column;
            Text = new TextBlock(document, this, text);
        }

        /// <summary>
        /// This range ends at the cell's text. Word's cell range also takes in the end-of-cell
        /// mark, so its Text ends with "\r\a".
        /// </summary>
        public Range Range { get { return new Range(Text, 0, Text.Text.Length); } }

        public void Select()
        {
            Range.Select();
        }
    }

    public class Cells : IEnumerable
    {
        private readonly List<Cell> cells;

        internal Cells(List<Cell> cells)
        {
            this.cells = cells;
        }

        public IEnumerator GetEnumerator()
        {
            return cells.GetEnumerator();
        }
    }

    public class Range
    {
        internal TextBlock Block;
        internal int Start, End;

        internal Range(TextBlock block, int start, int end)
        {
            Block = block;
            Start = start;
            End = end;
        }

        public string Text
        {
            get { return Block.Text.Substring(Start, End - Start); }
            set { Block.Replace(Start, End, value); End = Start + value.Length; }
        }

        public ParagraphFormat ParagraphFormat { get { return new ParagraphFormat(this); } }

        public void Select()
        {
            Block.Document.Application.Selection.Set(Block, Start, End);
        }
    }

    public class ParagraphFormat
    {
        private readonly Range range;

        internal ParagraphFormat(Range range)
        {
            this.range = range;
        }

        public WdParagraphAlignment Alignment
        {
            get { return range.Block.Alignments[range.Block.ParagraphAt(range.Start)]; }
            set { range.Block.Alignments[range.Block.ParagraphAt(range.Start)] = value; }
        }
    }

    /// <summary>An insertion point, a span of text in one paragraph or cell, or a block of cells from Block's cell to LastCell.</summary>
    public class Selection : Range
    {
        internal Cell LastCell;

        internal Selection(TextBlock block) : base(block, 0, 0)
        {
        }

        internal void Set(TextBlock block, int start, int end, Cell lastCell = null)
        {
            Block = block;
            Start = start;
            End = end;
            LastCell = lastCell;
        }

        public Range Range { get { return new Range(Block, Start, End); } }

        public WdSelectionType Type
        {
            // Only these two types are given, so a block of cells also reports wdSelectionNormal.
            // Word has further types for row and column selections.
            get { return Start == End && LastCell == null ? WdSelectionType.wdSelectionIP : WdSelectionType.wdSelectionNormal; }
        }

        public Information Information { get { return new Information(this); } }

        public Cells Cells
        {
            get
            {
                Cell first = Block.Cell;
                if (first == null)
                    throw new COMException("This method or property is not available because some or all of the object does not refer to a table");
                Cell last = LastCell ?? first;
                return new Cells(first.Table.Rows.SelectMany(row => row).Where(cell =>
                    cell.Row >= Math.Min(first.Row, last.Row) && cell.Row <= Math.Max(first.Row, last.Row) &&
                    cell.Column >= Math.Min(first.Column, last.Column) && cell.Column <= Math.Max(first.Column, last.Column)).ToList());
            }
        }

        public Comments Comments { get { return new Comments(Block.Document); } }

        public InlineShapes InlineShapes { get { return new InlineShapes(this); } }

        public Find Find { get { return new Find(this); } }

        internal void Insert(string text, InlineShape picture = null)
        {
            Block.Replace(Start, End, text, picture);
            Set(Block, Start + text.Length, Start + text.Length);
        }

        public void TypeText(string Text)
        {
            Insert(Text);
        }

        public void TypeParagraph()
        {
            Insert("\r");
        }

        /// <summary>
        /// Unit and Extend are ignored here: the stub always moves by characters and collapses the
        /// selection. Word honours the unit and can extend the selection instead of moving it.
        /// </summary>
        public void MoveLeft(ref object Unit, ref object Count, ref object Extend)
        {
            int to = Start == End ? Math.Max(0, Start - (int)Count) : Start;
            Set(Block, to, to);
        }

        public void MoveRight(ref object Unit, ref object Count, ref object Extend)
        {
            int to = Start == End ? Math.Min(Block.Text.Length, End + (int)Count) : End;
            Set(Block, to, to);
        }

        public void MoveUp(ref object Unit, ref object Count, ref object Extend)
        {
            // Count and Unit are ignored, so each call moves exactly one row or paragraph. Word
            // moves Count lines, counting laid-out lines rather than paragraphs.
            MoveLine(-1);
        }

        public void MoveDown(ref object Unit, ref object Count, ref object Extend)
        {
            MoveLine(1);
        }

        /// <summary>To the same column of the next row in a table, else to the next paragraph; step is 1 or -1.</summary>
        private void MoveLine(int step)
        {
            List<object> blocks = Block.Document.Blocks;
            Cell cell = Block.Cell;
            if (cell != null && cell.Row + step >= 0 && cell.Row + step < cell.Table.Rows.Count)
            {
                List<Cell> row = cell.Table.Rows[cell.Row + step];
                Set(row[Math.Min(cell.Column, row.Count - 1)].Text, 0, 0);
                return;
            }
            string[] paragraphs = Block.Text.Split('\r');
            int paragraph = Block.ParagraphAt(Start), to = paragraph + step;
            if (cell == null && to >= 0 && to < paragraphs.Length)
            {
                int column = Start - paragraphs.Take(paragraph).Sum(p => p.Length + 1);
                int position = paragraphs.Take(to).Sum(p => p.Length + 1) + Math.Min(column, paragraphs[to].Length);
                Set(Block, position, position);
                return;
            }
            int next = blocks.IndexOf(cell != null ? (object)cell.Table : Block) + step;
            if (next < 0 || next >= blocks.Count)
                return;
            if (blocks[next] is Table table)
                Set(table.Rows[step > 0 ? 0 : table.Rows.Count - 1][0].Text, 0, 0);
            else
            {
                var text = (TextBlock)blocks[next];
                int start = step > 0 ? 0 : text.Text.LastIndexOf('\r') + 1;
                Set(text, start, start);
            }
        }
    }

    public class Information
    {
        private readonly Selection selection;

        internal Information(Selection selection)
        {
            this.selection = selection;
        }

        /// <summary>
        /// Only wdWithInTable is answered, and every other type gives false. Word's Information
        /// returns a value of a type that depends on the item asked for.
        /// </summary>
        public bool this[WdInformation type] { get { return type == WdInformation.wdWithInTable && selection.Block.Cell != null; } }
    }

    public class Comments
    {
        private readonly Document document;

        internal Comments(Document document)
        {
            this.document = document;
        }

        public Comment Add(Range Range, ref object Text)
        {
            var comment = new Comment { Scope = new Range(Range.Block, Range.Start, Range.End), Text = (string)Text };
            Range.Block.Anchors.Add(comment.Scope);
            document.Comments.Add(comment);
            return comment;
        }
    }

    public class Comment
    {
        internal Range Scope;
        internal string Text;
    }

    /// <summary>What a picture in the text and a floating shape have in common.</summary>
    public abstract class Picture
    {
        private float width;

        public MsoTriState LockAspectRatio { get; set; }

        public float Height { get; set; }

        /// <summary>With the aspect ratio locked, the height is scaled by the same factor.</summary>
        public float Width
        {
            get { return width; }
            set
            {
                if (LockAspectRatio == MsoTriState.msoTrue)
                    Height *= value / width;
                width = value;
            }
        }
    }

    public class InlineShapes
    {
        private readonly Selection selection;

        internal InlineShapes(Selection selection)
        {
            this.selection = selection;
        }

        /// <summary>Puts the picture at the selection as one character; its size in points comes from its pixels and resolution.</summary>
        public InlineShape AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument, ref object Range)
        {
            var picture = new InlineShape(selection.Block);
            using (Image image = Image.FromFile(FileName))
            {
                picture.Width = image.Width * 72f / (image.HorizontalResolution > 0 ? image.HorizontalResolution : 96);
                picture.Height = image.Height * 72f / (image.VerticalResolution > 0 ? image.VerticalResolution : 96);
            }
            selection.Insert(TextBlock.PictureMark.ToString(), picture);
            return picture;
        }
    }

    public class InlineShape : Picture
    {
        private readonly TextBlock block;

        internal InlineShape(TextBlock block)
        {
            this.block = block;
        }

        private int Position
        {
            get
            {
                int position = -1;
                for (int n = block.Pictures.IndexOf(this); n >= 0; n--)
                    position = block.Text.IndexOf(TextBlock.PictureMark, position + 1);
                return position;
            }
        }

        public Range Range { get { return new Range(block, Position, Position + 1); } }

        public void Select()
        {
            Range.Select();
        }

        /// <summary>Takes the picture out of the text and floats it, anchored where it stood.</summary>
        public Shape ConvertToShape()
        {
            Range range = Range;
            range.Text = "";
            range.Select();
            var shape = new Shape { Width = Width, Height = Height, LockAspectRatio = LockAspectRatio, Anchor = range };
            block.Anchors.Add(range);
            block.Document.Shapes.Add(shape);
            return shape;
        }
    }

    public class Shape : Picture
    {
        internal Range Anchor;

        public float Left { get; set; }
        public float Top { get; set; }
        public PictureFormat PictureFormat { get; } = new PictureFormat();
        public FillFormat Fill { get; } = new FillFormat();
    }

    public class PictureFormat
    {
        public MsoTriState TransparentBackground { get; set; }
    }

    public class FillFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
    }

    public class Find
    {
        private readonly Selection selection;

        internal Find(Selection selection)
        {
            this.selection = selection;
        }

        /// <summary>
        /// This does nothing, as the stub's search never looks at formatting. Word clears the
        /// formatting criteria of the search here.
        /// </summary>
        public void ClearFormatting()
        {
        }

        /// <summary>Searches forward from the end of the selection, within each paragraph run or cell; a match becomes the selection.</summary>
        public bool Execute(ref object FindText, ref object MatchCase, ref object _3, ref object _4, ref object _5, ref object _6,
            ref object Forward, ref object Wrap, ref object _9, ref object _10, ref object _11, ref object _12, ref object _13,
            ref object _14, ref object _15)
        {
            // Only FindText, MatchCase and Wrap are read, so the search always runs forward. Word
            // honours Forward and the other arguments, and can also find text that spans
            // paragraphs.
            var text = (string)FindText;
            StringComparison comparison = true.Equals(MatchCase) ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            List<TextBlock> blocks = selection.Block.Document.TextBlocks().ToList();
            int from = blocks.IndexOf(selection.Block);
            int last = WdFindWrap.wdFindContinue.Equals(Wrap) ? from + blocks.Count : blocks.Count - 1;
            for (int i = from; i <= last; i++)
            {
                TextBlock block = blocks[i % blocks.Count];
                int at = block.Text.IndexOf(text, i == from ? selection.End : 0, comparison);
                if (at >= 0)
                {
                    selection.Set(block, at, at + text.Length);
                    return true;
                }
            }
            return false;
        }
    }
}
