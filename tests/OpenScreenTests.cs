/*
 * Checks the screen as first opened and as listed: captions and value-type options, a role fixed
 * by link, a list paged fifteen rows at a time, the clauses the quick search adds, and a security
 * footer shown only to a logon holding the right.
 */
using System.Linq;
using Xunit;

namespace Ixlelin.Tests
{
    public class OpenScreenTests : Screen
    {
        [Fact]
        public void OpensOnARoleWithItsFieldsOptionsAndPagedList()
        {
            // Sixteen rows in role R overflow the first page, which holds fifteen, so V16 moves to
            // page two.
            for (int i = 1; i <= 16; i++)
                AddRow("R", "V" + i.ToString("00"), "Name " + i, "x");
            // S01 and P01, of another role and another logon, must stay out of both pages.
            AddRow("S", "S01", "Other role", "x");
            AddRow("R", "P01", "Other logon", "x", "U1");

            // Opening by the role link fixes role R and renders it readonly.
            string sPage = Page("lnk_ZNCFGTBM_ROLE_CODE", "R");

            foreach (string sCaption in new[] { "Role", "Variable *", "Variable name *", "Value type *", "Value *", "Active *" })
                Assert.Contains("<td class=\"caption\">" + sCaption + "</td>", sPage);
            Assert.Contains("<option value=\"NUMBER\">Number</option>", sPage);
            Assert.Equal("R (readonly)", Input(sPage, "Txt_ZNCFGTBM_ROLE_CODE"));
            Assert.Contains("value=\"New\"", sPage);
            Assert.Contains("name=\"Txt_Quick_Search\"", sPage);
            Assert.Equal(Enumerable.Range(1, 15).Select(i => "V" + i.ToString("00")), ListedCodes(sPage));
            Assert.Contains(">Next</a>", sPage);
            Assert.DoesNotContain(">Previous</a>", sPage);

            // Page two is asked for with the role posted in its field and Wxf_PAGE set to 2.
            string sSecond = Page("IsPostBack", "1", "Txt_ZNCFGTBM_ROLE_CODE", "R", "Wxf_PAGE", "2");
            Assert.Equal(new[] { "V16" }, ListedCodes(sSecond));
            Assert.Contains(">Previous</a>", sSecond);
        }

        [Fact]
        public void ListWhereClauses()
        {
            AddRow("R", "A1", "needle in name", "x");
            AddRow("R", "A2", "plain", "a needle value");
            AddRow("S", "B1", "plain", "x");

            // An empty role adds no clause: every role is listed.
            Assert.Equal(new[] { "A1", "A2", "B1" }, ListedCodes(Page()));
            // Any column ORs the columns of the list.
            Assert.Equal(new[] { "A1", "A2" }, ListedCodes(Page("IsPostBack", "1", "Txt_Quick_Field", "ZZLOOKUP_ANY_COLUMN", "Txt_Quick_Search", "needle")));
            // One column: only that column.
            Assert.Equal(new[] { "A2" }, ListedCodes(Page("IsPostBack", "1", "Txt_Quick_Field", "ZNCFGTBM.VART_VALUE", "Txt_Quick_Search", "needle")));
        }

        [Fact]
        public void SecurityFooterOnlyWithTheRight()
        {
            // Only U1, behind LB1, holds SECURITY_CODE on UID02603G; U2, behind LB2, holds no
            // right.
            Sql("INSERT INTO ZZLIVE (LIVE_BLOCK, LOGON_ID) VALUES ('LB1', 'U1'), ('LB2', 'U2')");
            Sql("INSERT INTO ZZDOCSRIGHT (UID_CODE, LOGON_ID, RIGHT_CODE) VALUES ('UID02603G', 'U1', 'SECURITY_CODE')");

            Assert.Contains("Security code 1", Page("ZZLiveBlock", "LB1"));
            Assert.DoesNotContain("Security code 1", Page("ZZLiveBlock", "LB2"));
        }
    }
}
