/*
 * Unit tests for Wildcard matching and for ListFiles.generateFileList on real temporary folders.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using FileSort;

public class RuleTests
{
    /// <summary>
    /// Cases: case is ignored; the anchors reject a.jpg.txt; ? takes exactly one character; a dot
    /// and + are literal, so a.c misses abc and c++* matches "c++ notes".
    /// </summary>
    [Theory]
    [InlineData("*.JPG", "a.jpg", true)]
    [InlineData("*.JPG", "a.jpg.txt", false)]
    [InlineData("?.txt", "a.txt", true)]
    [InlineData("?.txt", "ab.txt", false)]
    [InlineData("a.c", "abc", false)]
    [InlineData("c++*", "c++ notes", true)]
    public void WildcardMatchesTheWholeNameIgnoringCase(string pattern, string name, bool matches)
    {
        Assert.Equal(matches, new Wildcard(pattern, RegexOptions.IgnoreCase).IsMatch(name));
    }

    [Fact]
    public void ListFilesTakesSubfoldersOnlyWithRecursion()
    {
        string top = Path.Combine(Ui.NewHome(), "top");
        string a = Ui.MakeFile(top, "a.txt", 1, 0);
        string b = Ui.MakeFile(Path.Combine(top, "sub"), "b.txt", 1, 0);

        ListFiles.generateFileList(top, false);
        Assert.Equal(new[] { a }, ListFiles.fileList.Select(f => f.ToString()));

        ListFiles.generateFileList(top, true);
        // Sorted because the order of the found files is not fixed; the subfolder's b.txt appears
        // only with recursion.
        Assert.Equal(new[] { a, b }, ListFiles.fileList.Select(f => f.ToString()).OrderBy(f => f));
    }

    [Fact]
    public void ListFilesOfAMissingFolderIsEmptyAndLogged()
    {
        string missing = Path.Combine(Ui.NewHome(), "missing");

        ListFiles.generateFileList(missing, true);

        Assert.Empty(ListFiles.fileList);
        // The logged exception message names the missing folder.
        Assert.Contains("missing", Ui.Log());
    }
}
