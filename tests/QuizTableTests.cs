/*
 * Calls Inst on a new MyMathMgr and compares the loaded table with the rows of
 * Resources/Config/MyMath.csv, which are split on CRLF after a skipped header line.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class QuizTableTests : GameTest
{
    static MyMathMgr LoadTable()
    {
        var math = new GameObject("Math").AddComponent<MyMathMgr>();
        math.Inst();
        return math;
    }

    [Fact]
    public void EveryRowOfTheFileLoadsUnderItsIdWithItsColumns()
    {
        var math = LoadTable();
        var rows = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/Config/MyMath.csv"))
            .Split("\r\n").Skip(1).Select(r => r.Split(','));
        // Ids run from 1001 through 1109, 109 rows, and each is loaded once.
        Assert.Equal(Enumerable.Range(1001, 109), math.MathTable.Keys.OrderBy(id => id));
        foreach (var row in rows)
            for (int column = 1; column <= 5; column++)
                Assert.Equal(row[column], math.GetMathTitle(int.Parse(row[0]), column));
    }

    [Fact]
    public void OtherColumnsGiveZerosAndUnknownIdsGiveTheId()
    {
        var math = LoadTable();
        // Column 0 gives "0000", and 1110, one past the last id, gives the id itself as text.
        Assert.Equal("0000", math.GetMathTitle(1001, 0));
        Assert.Equal("1110", math.GetMathTitle(1110, 1));
    }
}
