using System.Linq;
using FillTRF_blog_C1;
using Word;
using Xunit;

public class AddInTests
{
    private const string Report = "Report\n| a | b | c |\n| d | e | f |\n| g | h | i |\nafter the table";

    private readonly Host word = new Host(Report);

    [Fact]
    public void LoadsTheAddInAndListsItsRibbon()
    {
        string[] buttons = word.Load(typeof(Ribbon1).Assembly.Location).TrimEnd('\n').Split('\n');

        Assert.Equal(19, buttons.Length);
        Assert.Equal(11, buttons.Count(line => line.EndsWith("32x32")));
    }
}
