using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using FillTRF_blog_C1;
using Word;
using Xunit;

/// <summary>Each test loads the add-in into the Word stand-in, as Word does, and clicks its buttons.</summary>
public class AddInTests : IDisposable
{
    private static readonly string Configuration = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Configuration.xml";

    private readonly Host word = new Host("Report\n| a | b | c |\n| d | e | f |\n| g | h | i |\nafter the table");
    private readonly string buttons;

    public AddInTests()
    {
        buttons = word.Load(typeof(Ribbon1).Assembly.Location);
    }

    public void Dispose()
    {
        File.Delete(Configuration);
    }

    private string Document { get { return word.Application.ActiveDocument.ToString(); } }

    private void Do(params string[] commands)
    {
        // Host.Do returns an empty string on success, so any error text fails here and shows its
        // message.
        foreach (string command in commands)
            Assert.Equal("", word.Do(command));
    }

    [Fact]
    public void RibbonCallbacksAndIcons()
    {
        XElement ui = XElement.Parse(new Ribbon1().GetCustomUI("Microsoft.Word.Document"));
        string[] callbacks = ui.DescendantsAndSelf().Attributes()
            .Where(a => a.Name == "onLoad" || a.Name == "onAction" || a.Name == "getImage").Select(a => a.Value).ToArray();

        // This is one onLoad, plus an onAction and a getImage for each of 19 buttons.
        Assert.Equal(1 + 19 * 2, callbacks.Length);
        Assert.All(callbacks, name => Assert.NotNull(typeof(Ribbon1).GetMethod(name)));
        Assert.Contains("FillP\tP\t32x32\n", buttons);
        Assert.Contains("FillHyphen\t----\tno icon\n", buttons);
    }

    [Fact]
    public void MarksFillEachSelectedCellOrTypeAtTheCursor()
    {
        // This selects the block from row 2 column 1 to row 3 column 3. The expected text has
        // every selected cell replaced by P and the cursor at the start of the paragraph after the
        // table.
        Do("cell 1 2 1 3 3", "FillP");
        Assert.Equal("Report\n| a | b | c |\n| P | P | P |\n| P | P | P |\n‸after the table\n", Document);

        Do("at after", "FillY");
        Assert.Contains("afterY‸ the table", Document);
    }

    [Fact]
    public void NameFillsTheSelectedCells()
    {
        operateConfigXML.setConfigXML("username", "Ann Lee");
        Do("cell 1 1 2 2 2", "FillName");

        Assert.Contains("| a | Ann Lee | c |\n| d | Ann Lee | f |", Document);
    }

    [Fact]
    public void SymbolsAndPairsGoInAtTheCursor()
    {
        Do("at Report", "InsertOM", "InsertParentheses", "InsertMiu");

        // The caret before ')' shows that the parentheses leave the cursor between them, so μ
        // lands inside.
        Assert.StartsWith("ReportΩ(μ‸)\n", Document);
    }

    [Fact]
    public void SettingsFileKeepsOneValueEachName()
    {
        // This holds only because Dispose deletes the file after every test.
        Assert.Null(operateConfigXML.getConfigXML("username"));

        operateConfigXML.setConfigXML("username", "Ann");
        Assert.True(File.Exists(Configuration));
        operateConfigXML.setConfigXML("signImageAddress", "sign.png");
        operateConfigXML.setConfigXML("username", "Bob");

        Assert.Equal("Bob", operateConfigXML.getConfigXML("username"));
        Assert.Equal("sign.png", operateConfigXML.getConfigXML("signImageAddress"));
        Assert.Null(operateConfigXML.getConfigXML("other"));
    }

    [Fact]
    public void SignFloatsTheSavedPictureAtTheCellsLeft()
    {
        string picture = Path.Combine(Path.GetTempPath(), "AddInTests-sign.png");
        using (var bitmap = new Bitmap(200, 100))
            bitmap.Save(picture, ImageFormat.Png);
        operateConfigXML.setConfigXML("signImageAddress", picture);
        try
        {
            // The first Sign runs in cell 2,2 and the second in the heading. -999998 and -999999
            // are the stub's wdShapeLeft and wdShapeTop values.
            Do("cell 1 2 2", "Sign", "at Report", "Sign");
        }
        finally
        {
            File.Delete(picture);
        }

        Assert.Contains("shape 100x50 pt, Left -999998, Top -999999, transparent background msoTrue, fill msoFalse, in cell 1 2 2\n" +
            "shape 100x50 pt, Left 0, Top 0, transparent background msoTrue, fill msoFalse, in the text\n", Document);
    }

    [Fact]
    public void CommentQuestionMarkWhereItStands()
    {
        Do("at Report", "AddComment");

        Assert.StartsWith("Report?‸\n", Document);
        // The comment's range is the empty point after the typed '?', rendered as [].
        Assert.EndsWith("comment \"?\" on \"Report?[]\", in the text\n", Document);
    }

    [Fact]
    public void FindSelectsTheNextMatchMatchingCaseAndWraps()
    {
        // The first 't' is found in "Report". The second finds no more in that paragraph or in the
        // cells, so it lands in "after the table". 'E' matches nowhere with its case, so the
        // selection stays.
        Static_Tools.HyperLink_TRF("t");
        Static_Tools.HyperLink_TRF("t");
        Static_Tools.HyperLink_TRF("E");
        Assert.Contains("\naf«t»er the table", Document);

        Static_Tools.HyperLink_TRF("Report");
        Assert.StartsWith("«Report»\n", Document);
    }

    [Fact]
    public void CursorMovesRowsInATable()
    {
        // Cell 2,2 holds "e". Up keeps column 2 in row 1, and two moves down reach row 3.
        Do("cell 1 2 2");
        Static_Tools.moveUp();
        Assert.Contains("| a | ‸b | c |", Document);

        Static_Tools.moveDown();
        Static_Tools.moveDown();
        Assert.Contains("| g | ‸h | i |", Document);
    }
}
