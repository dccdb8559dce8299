/*
 * Exercises the screen's posted events: lookup, pickup, active tab, default, add, update, delete
 * and a user function. Each test starts on the empty database that Screen's constructor rebuilds
 * and seeds rows with AddRow or Sql. It then sends one event through Post, as an event name plus
 * the status the form is in. Results are read back with Input for a field and its readonly mark,
 * ListedCodes for the listed codes, and Value for what the database holds.
 */
using System.Linq;
using Ixlelin.UserPanel;
using Xunit;

namespace Ixlelin.Tests
{
    public class EventTests : Screen
    {
        /// <summary>
        /// Flattens one form row into alternating field names and values for Post. The value type
        /// is fixed at TEXT, and an inactive row sends an empty Active value where an active one
        /// sends True.
        /// </summary>
        private static string[] Row(string role, string code, string name, string value, bool active)
        {
            return new[] { "Txt_ZNCFGTBM_ROLE_CODE", role, "Txt_ZNCFGTBM_VART_CODE", code, "Txt_ZNCFGTBM_VART_NAME01", name,
                "Txt_ZNCFGTBM_VART_TP_CODE", "TEXT", "Txt_ZNCFGTBM_VART_VALUE", value, "Txt_ZNCFGTBM_ACTIVE_BIT", active ? "True" : "" };
        }

        /// <summary>
        /// Only A1 lacks "needle": A2 has it in the value, A3 in the name, and B1 in the value but
        /// under role S. So the role and the column chosen each change which codes match.
        /// </summary>
        private static void AddNeedles()
        {
            AddRow("R", "A1", "alpha", "x");
            AddRow("R", "A2", "beta", "a needle");
            AddRow("R", "A3", "needle name", "y");
            AddRow("S", "B1", "gamma", "needle");
        }

        [Fact]
        public void LookupOverAnyColumnLoadsTheFirstMatch()
        {
            AddNeedles();

            // Role R with every column searched drops A1, which has no match, and B1, which is in
            // another role, leaving A2 and A3. The form loads A2, the first of them, with its key
            // readonly.
            string sPage = Post("RETRIEVE;LOOKUP", "VIEW", "Txt_ZNCFGTBM_ROLE_CODE", "R", "Txt_Quick_Field", "ZZLOOKUP_ANY_COLUMN", "Txt_Quick_Search", "needle");

            Assert.Equal("A2 (readonly)", Input(sPage, "Txt_ZNCFGTBM_VART_CODE"));
            Assert.Equal(new[] { "A2", "A3" }, ListedCodes(sPage));
        }

        [Fact]
        public void LookupOverOneColumnWhenAnyColumnIsOff()
        {
            AddNeedles();
            // With the any-column setting stored as NO, the page renders Txt_Quick_Field as a
            // select of columns.
            Sql("INSERT INTO ZZSETTING (SETTING_CODE, SETTING_VALUE) VALUES ('ZZLOOKUP_ANY_COLUMN', 'NO')");
            Assert.Contains("<select name=\"Txt_Quick_Field\">", Page());

            // Searching VART_NAME01 alone matches only A3, since A2 and B1 hold the word only in
            // VART_VALUE.
            string sPage = Post("RETRIEVE;LOOKUP", "VIEW", "Txt_Quick_Field", "ZNCFGTBM.VART_NAME01", "Txt_Quick_Search", "needle");
            Assert.Equal("A3 (readonly)", Input(sPage, "Txt_ZNCFGTBM_VART_CODE"));
            Assert.Equal(new[] { "A3" }, ListedCodes(sPage));

            Assert.Contains("VART_CODE: not found", Post("RETRIEVE;LOOKUP", "VIEW", "Txt_Quick_Field", "ZNCFGTBM.VART_NAME01", "Txt_Quick_Search", "zzz"));
        }

        [Fact]
        public void PickupShowsThePickedRow()
        {
            AddNeedles();
            // PK_DATA of role R, code A3 is the same option the list's rows send when clicked.
            UID02603GE oPicked = new UID02603GE { ROLE_CODE = "R", VART_CODE = "A3" };

            string sPage = Post("RETRIEVE;PICKUP", "VIEW", "ZZEventOpts", oPicked.PK_DATA);

            Assert.Equal("needle name (readonly)", Input(sPage, "Txt_ZNCFGTBM_VART_NAME01"));
            // The listed row's onclick carries that PK_DATA, with its quotes HTML-encoded as
            // &#39;.
            Assert.Contains("<tr class=\"pointer\" onclick=\"ZZEvent(&#39;RETRIEVE;PICKUP&#39;, &#39;" + oPicked.PK_DATA, sPage);
            // A key that is not in the PK_DATA layout fails the event, not the page.
            Assert.Contains("</html>", Post("RETRIEVE;PICKUP", "VIEW", "ZZEventOpts", "not base64"));
        }

        [Fact]
        public void ActiveTabRestoresTheSearch()
        {
            AddNeedles();

            // No role is posted, so B1 matches too; the ZZPanels value read from this page carries
            // the search into the ACTIVETAB post.
            string sLookup = Post("RETRIEVE;LOOKUP", "VIEW", "Txt_Quick_Field", "ZZLOOKUP_ANY_COLUMN", "Txt_Quick_Search", "needle");
            string sPage = Post("RETRIEVE;ACTIVETAB", "VIEW", "ZZPanels", Input(sLookup, "ZZPanels"));
            Assert.Equal("needle", Input(sPage, "Txt_Quick_Search"));
            Assert.Equal(new[] { "A2", "A3", "B1" }, ListedCodes(sPage));

            // With no column chosen the panel keeps no column, not the search text.
            sLookup = Post("RETRIEVE;LOOKUP", "VIEW", "Txt_Quick_Search", "needle");
            sPage = Post("RETRIEVE;ACTIVETAB", "VIEW", "ZZPanels", Input(sLookup, "ZZPanels"));
            Assert.Equal("needle", Input(sPage, "Txt_Quick_Search"));
            // Without a column the list is not filtered, so A1 is listed as well.
            Assert.Equal(new[] { "A1", "A2", "A3", "B1" }, ListedCodes(sPage));
        }

        [Fact]
        public void DefaultOpensAnEmptyFormToAdd()
        {
            // The posted row stands for a form showing OLD. The new form keeps role R but clears
            // code and name and ticks Active, in ADDNEW status.
            string sPage = Post("DEFAULT", "ADDNEW", Row("R", "OLD", "old", "old", false));

            Assert.Equal("R", Input(sPage, "Txt_ZNCFGTBM_ROLE_CODE"));
            Assert.Equal("", Input(sPage, "Txt_ZNCFGTBM_VART_CODE"));
            Assert.Equal("", Input(sPage, "Txt_ZNCFGTBM_VART_NAME01"));
            Assert.Contains("value=\"True\" checked", sPage);
            Assert.Equal("ADDNEW", Input(sPage, "ZZVIEW_STATUS_CODE"));
        }

        [Fact]
        public void AddNewSavesTheRowAndRefusesAnEmptyFieldOrADuplicate()
        {
            // Live block LB1 belongs to logon U1, who becomes UZADD_USER of the saved row, stored
            // under logon Everyone with ACTIVE_BIT 1.
            Sql("INSERT INTO ZZLIVE (LIVE_BLOCK, LOGON_ID) VALUES ('LB1', 'U1')");

            string sPage = Post("ADDNEW", "VIEW", new[] { "ZZLiveBlock", "LB1" }.Concat(Row("R", "A9", "Nine", "9", true)));
            Assert.Equal("Nine|9|1|U1", Value("SELECT VART_NAME01 || '|' || VART_VALUE || '|' || ACTIVE_BIT || '|' || UZADD_USER FROM ZNCFGTBM WHERE LOGON_ID = 'Everyone' AND VART_CODE = 'A9'"));
            Assert.Contains("value=\"Edit\"", sPage);

            // An empty name is refused, and reusing A9 under role R hits the existing key.
            Assert.Contains("VART_NAME01: is compulsory", Post("ADDNEW", "VIEW", Row("R", "A8", "", "8", true)));
            Assert.Contains("VART_CODE: already exists", Post("ADDNEW", "VIEW", Row("R", "A9", "Again", "9", true)));
            // Value joins every row with commas, so a lone A9 proves neither refused post wrote a
            // row.
            Assert.Equal("A9", Value("SELECT VART_CODE FROM ZNCFGTBM"));
        }

        [Fact]
        public void EditThenUpdateSavesTheValue()
        {
            AddRow("R", "A1", "one", "old");

            // EDIT reads the stored row by key, so the empty name and value posted here give way
            // to what the database holds.
            string sPage = Post("RETRIEVE;EDIT", "UPDATE", Row("R", "A1", "", "", false));
            Assert.Equal("old", Input(sPage, "Txt_ZNCFGTBM_VART_VALUE"));
            Assert.Equal("A1 (readonly)", Input(sPage, "Txt_ZNCFGTBM_VART_CODE"));

            // An unticked Active saves as ACTIVE_BIT 0, and the page returns to VIEW with its
            // fields readonly.
            sPage = Post("UPDATE", "VIEW", Row("R", "A1", "one", "new", false));
            Assert.Equal("new|0", Value("SELECT VART_VALUE || '|' || ACTIVE_BIT FROM ZNCFGTBM WHERE VART_CODE = 'A1'"));
            Assert.Equal("new (readonly)", Input(sPage, "Txt_ZNCFGTBM_VART_VALUE"));
        }

        [Fact]
        public void RefusedUpdateLeavesTheDatabaseAsItWas()
        {
            AddRow("R", "A1", "one", "old");

            // Both refusals, an empty value and a missing key A2, must leave the only row at
            // one|old.
            Assert.Contains("VART_VALUE: is compulsory", Post("UPDATE", "VIEW", Row("R", "A1", "changed", "", true)));
            Assert.Contains("VART_CODE: not found", Post("UPDATE", "VIEW", Row("R", "A2", "two", "new", true)));
            Assert.Equal("one|old", Value("SELECT VART_NAME01 || '|' || VART_VALUE FROM ZNCFGTBM"));
        }

        [Fact]
        public void DeleteRemovesTheRowAndShowsTheNext()
        {
            AddRow("R", "A1", "one", "1");
            AddRow("R", "A2", "two", "2");

            // Deleting A1 leaves A2, which the page then loads; deleting A1 a second time finds no
            // key.
            string sPage = Post("DELETE", "VIEW", Row("R", "A1", "one", "1", true));

            Assert.Equal("A2", Value("SELECT VART_CODE FROM ZNCFGTBM"));
            Assert.Equal("A2 (readonly)", Input(sPage, "Txt_ZNCFGTBM_VART_CODE"));
            Assert.Contains("VART_CODE: not found", Post("DELETE", "VIEW", Row("R", "A1", "one", "1", true)));
        }

        [Fact]
        public void UserFunctionReadsTheRowBack()
        {
            AddRow("R", "A1", "stored", "1");

            // The user function reloads the row from the database, so the typed name is neither
            // shown nor stored.
            string sPage = Post("FUNS;X", "VIEW", Row("R", "A1", "typed", "1", true));

            Assert.Equal("stored (readonly)", Input(sPage, "Txt_ZNCFGTBM_VART_NAME01"));
            Assert.Equal("stored", Value("SELECT VART_NAME01 FROM ZNCFGTBM"));
        }
    }
}
