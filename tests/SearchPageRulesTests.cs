/*
 * Pins the behaviour of the two rule classes and the text helpers: loading a blank row yields
 * fixed defaults, every field survives a save and a load through both a DataRow and a DataRowView,
 * the two column guessers map sample text to names and remarks, and FilePath splits a
 * "path|width,height" value. Fill and AssertSameFields drive the round trips by reflection over
 * public fields, so a field added to a rule is covered without editing the tests.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using Image360;
using Xunit;

public class SearchPageRulesTests
{
    const string PageColumns = "SearchID,SearchTitle,Step,WebSite,Method,EncodeType,EmptyTag,PageStartTag,PageStartTagOffset,PageStartTagNeedDelete,PageEndTag,PageEndTagOffset,PageEndTagNeedDelete,NextPageTag,NextPageUrlModel,RowStartTag,RowStartTagOffset,RowStartTagNeedDelete,RowEndTag,RowEndTagOffset,RowEndTagNeedDelete,PageRowNum,RowColNum,TotalSearchPageNum,SearchUrl,ResponseUrl,SubGetSql,SavePrd,SaveAtPageEnd";
    const string ColumnColumns = "SearchID,ColTitle,ColType,SeqID,ColStartTag,ColStartTagOffset,ColStartTagNeedDelete,ColEndTag,ColEndTagOffset,ColEndTagNeedDelete,ColNeedDelete,GetMethod,GetMethod2";

    static DataTable Table(string columns)
    {
        var table = new DataTable();
        foreach (string column in columns.Split(','))
        {
            table.Columns.Add(column);
        }
        table.Rows.Add(table.NewRow());
        return table;
    }

    // Gives every public field but the skipped ones a value other than its default.
    static void Fill(object rule, params string[] skip)
    {
        // Numbering from 2 keeps every int clear of 0 and 1, the values blank cells load as
        // (PageRowNum 0, Step 1), so a field the save drops cannot pass by coincidence; each int
        // is also distinct, so two fields swapped in the save or the load show up.
        int number = 2;
        foreach (FieldInfo field in rule.GetType().GetFields().Where(f => !skip.Contains(f.Name)))
        {
            // Any non-int field gets a string, so Fill assumes every public field it touches is an
            // int or a string.
            field.SetValue(rule, field.FieldType == typeof(int) ? (object)number++ : field.Name + " value");
        }
    }

    static void AssertSameFields(object expected, object actual)
    {
        foreach (FieldInfo field in expected.GetType().GetFields())
        {
            // The field name is on both sides so a failure names the field; all fields are
            // compared, skipped ones too, so those must load back as a fresh instance holds them.
            Assert.Equal(field.Name + "=" + field.GetValue(expected), field.Name + "=" + field.GetValue(actual));
        }
    }

    [Fact]
    public void PageRuleLoadsBlankCellsAsDefaults()
    {
        DataTable table = Table(PageColumns);
        table.Rows[0]["SearchID"] = 7;
        var rule = new CSearchPageDefine();
        rule.SetAttributeValue(table.Rows[0]);

        Assert.Equal(7, rule.SearchID);
        Assert.Equal(1, rule.Step);
        Assert.Equal("GET", rule.Method);
        Assert.Equal("default", rule.EncodeType);
        Assert.Equal(1, rule.PageStartTagOffset);
        Assert.Equal("1", rule.RowEndTagNeedDelete);
        Assert.Equal(0, rule.PageRowNum);
        Assert.Equal(1, rule.RowColNum);
        Assert.Equal(1, rule.TotalSearchPageNum);
    }

    [Fact]
    public void PageRuleSurvivesASaveAndALoad()
    {
        var saved = new CSearchPageDefine();
        Fill(saved, "SubGetSql", "SavePrd", "SaveAtPageEnd");

        DataTable table = Table(PageColumns);
        saved.GetValueFromAttribute(table.Rows[0]);
        var loaded = new CSearchPageDefine();
        loaded.SetAttributeValue(table.Rows[0]);
        AssertSameFields(saved, loaded);

        // A second, empty table checks the DataRowView overloads apart from the DataRow ones.
        DataRowView view = Table(PageColumns).DefaultView[0];
        saved.GetValueFromAttribute(view);
        loaded = new CSearchPageDefine();
        loaded.SetAttributeValue(view);
        AssertSameFields(saved, loaded);
    }

    [Fact]
    public void ColumnRuleSurvivesASaveAndALoad()
    {
        var saved = new CSearchPageDefineDetail();
        Fill(saved, "ColValue", "RowColNum");

        DataTable table = Table(ColumnColumns);
        saved.GetValueFromAttribute(table.Rows[0]);
        var loaded = new CSearchPageDefineDetail();
        loaded.SetAttributeValue(table.Rows[0]);
        AssertSameFields(saved, loaded);

        DataRowView view = Table(ColumnColumns).DefaultView[0];
        saved.GetValueFromAttribute(view);
        loaded = new CSearchPageDefineDetail();
        loaded.SetAttributeValue(view);
        AssertSameFields(saved, loaded);
    }

    [Theory]
    [InlineData("2024-01-01", "oprTime", "时间", "oprTime", "时间")]
    [InlineData("某某有限公司", "CompanyName", "公司名称", "companyname", "公司/用户名称")]
    [InlineData("北京市", "City", "城市", "City", "城市")]
    [InlineData("供应优质钢材", "PrdName", "产品名称", "PrdName", "产品名称")]
    [InlineData("￥100", "", "unchanged", "price", "价格")]
    [InlineData("hello", "", "unchanged", "unchanged", "unchanged")]
    public void GuessesAColumnFromSampleText(string text, string name, string nameRemarks, string colName, string colRemarks)
    {
        var detail = new CSearchPageDefineDetail();
        // Both ref values start as "unchanged" so the cases can tell a written value from an
        // untouched one: for "￥100" GuessColumnName returns "" and leaves remarks alone while
        // GuessColFromShowText names price, and for "hello" neither writes anything.
        string remarks = "unchanged";
        Assert.Equal(name, detail.GuessColumnName(text, ref remarks));
        Assert.Equal(nameRemarks, remarks);

        string guessed = "unchanged";
        remarks = "unchanged";
        detail.GuessColFromShowText(text, ref guessed, ref remarks);
        Assert.Equal(colName, guessed);
        Assert.Equal(colRemarks, remarks);
    }

    [Fact]
    public void FilePathSplitsPathWidthAndHeight()
    {
        int width = 1, height = 2;
        Assert.Equal("a.jpg", ProBase.FilePath("a.jpg|800,600", ref width, ref height));
        Assert.Equal(800, width);
        Assert.Equal(600, height);

        // Without a '|' the whole text is the path, and width and height keep 800 and 600 from the
        // call before.
        Assert.Equal("b.jpg", ProBase.FilePath("b.jpg", ref width, ref height));
        Assert.Equal(800, width);
        Assert.Equal(600, height);
    }
}
