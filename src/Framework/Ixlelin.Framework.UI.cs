/*
 * Builds the HTML page of a screen and the list query behind it. Window.OnInit copies posted
 * values into the Text of the form and lookup components. Window.Render then writes one post form:
 * exceptions, toolbar, search, fields, the optional list, and hidden inputs for the status values
 * and the serialized panels. Buttons, list rows and page links submit through the ZZEvent script,
 * which fills the four event inputs that Render has just reset to "". WebCellsPanel gathers
 * parameterised where clauses, reads one page of rows plus one extra row, and renders it with
 * paging links.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>The status values of the page; a value not set here comes from the request.</summary>
    public class XStatus
    {
        /// <summary>
        /// Values set here take precedence over the request; OnInit must have been called before a
        /// name that is not in Values is read.
        /// </summary>
        public Dictionary<string, string> Values = new Dictionary<string, string>();
        private HttpContext _Context;

        public void OnInit(HttpContext context)
        {
            _Context = context;
        }

        public string this[string name]
        {
            get
            {
                string sValue;
                // An explicitly set value wins, even if it is ""; a name found in neither place
                // reads as "".
                return Values.TryGetValue(name, out sValue) ? sValue : (_Context.Request[name] ?? "");
            }
            set { Values[name] = value ?? ""; }
        }
    }

    /// <summary>Values kept per screen; they travel with the page in one hidden input.</summary>
    public class WebPanels
    {
        public VContexts Values = new VContexts();

        public string this[string uid, string key]
        {
            // Entries are keyed "uid.key"; for example, uid UID02603G and key ROLE use the entry
            // "UID02603G.ROLE", matched ignoring case.
            get { return Values.getValue(uid + "." + key); }
            set { Values.setValue(uid + "." + key, value); }
        }

        public void setValue(string uid, string key, VContexts value)
        {
            // A whole VContexts is stored as its PK_DATA text inside a single entry, so it is
            // encoded again when the panels themselves are serialized.
            this[uid, key] = value.ToString();
        }

        public VContexts getVContexts(string uid, string key)
        {
            return Read(this[uid, key]);
        }

        public static VContexts Read(string text)
        {
            // Null or "" text yields an empty VContexts, because Spliter treats null as "".
            Spliter oSpliter = new Spliter(text);
            oSpliter.Split();
            return oSpliter.Values;
        }
    }

    /// <summary>The panels that came back with the request.</summary>
    public class dbTab
    {
        public string UID_CODE = "";
        public StreamContext Trans;
        public WebPanels Panels = new WebPanels();

        public void Create()
        {
            // Window.Render writes the serialized panels into the hidden input named
            // Window.PANELS, so this reads back what the previous page sent.
            Panels.Values = WebPanels.Read(ZZGeneral.XRequest(Window.PANELS));
        }
    }

    public class WebTextBox : AComponent
    {
        protected override void RenderField(HtmlTextWriter writer, bool editable)
        {
            // The size attribute is written only when Length is positive.
            Input(writer, "text", Text, editable, Length > 0 ? " size=\"" + Length + "\"" : "");
        }
    }

    public class WebDateBox : WebTextBox
    {
    }

    public class WebFloatBox : WebTextBox
    {
    }

    /// <summary>Posts "True" when ticked.</summary>
    public class WebCheckBox : AComponent
    {
        protected override void RenderField(HtmlTextWriter writer, bool editable)
        {
            // The value is always "True". When the box is unticked the browser posts nothing under
            // Name, and Window.OnInit then leaves Text as it was. Browsers ignore readonly on
            // checkboxes, so a read-only box blocks clicks instead.
            Input(writer, "checkbox", "True", editable,
                (new XConvert().ToBoolean(Text) ? " checked" : "") + (editable ? "" : " onclick=\"return false\""));
        }
    }

    /// <summary>Text only, not an input.</summary>
    public class WebCaption : AComponent
    {
        protected override void RenderField(HtmlTextWriter writer, bool editable)
        {
            // The editable flag plays no part here; the text is HTML-encoded into a span whose id
            // is the field name.
            writer.Write("<span id=\"" + Enc(Name) + "\">" + HttpUtility.HtmlEncode(Text) + "</span>");
        }
    }

    public class WebHideBox : AComponent
    {
        protected override void RenderField(HtmlTextWriter writer, bool editable)
        {
            // The input is always written without readonly.
            Input(writer, "hidden", Text, true, "");
        }
    }

    /// <summary>A select; an empty Text stands on the first option.</summary>
    public class WebOption : AComponent
    {
        public List<KeyValuePair<string, string>> Option = new List<KeyValuePair<string, string>>();

        public void Add(string value, string caption)
        {
            Option.Add(new KeyValuePair<string, string>(value, caption));
        }

        protected override string Value
        {
            // For example, with Text "" and options (A, x), (B, y), Value is "A": option A is
            // marked selected and a read-only select posts A.
            get { return Text == "" && Option.Count > 0 ? Option[0].Key : Text; }
        }

        protected override void RenderField(HtmlTextWriter writer, bool editable)
        {
            // A disabled select posts nothing, so the read-only case below adds a hidden input
            // with the same name that carries Value.
            writer.Write("<select name=\"" + Enc(Name) + "\"" + (editable ? "" : " disabled") + ">");
            foreach (KeyValuePair<string, string> oPair in Option)
                writer.Write("<option value=\"" + Enc(oPair.Key) + "\"" + (oPair.Key == Value ? " selected" : "") + ">"
                    + HttpUtility.HtmlEncode(oPair.Value) + "</option>");
            writer.Write("</select>");
            if (!editable)
                Input(writer, "hidden", Value, true, "");
        }
    }

    /// <summary>The quick search box, its column choice and the search button.</summary>
    public class WebLookup : WebTextBox
    {
        public string UGET_CODE = "", DbName = "";
        public StreamContext Trans;
        public WebOption XWebOption = new WebOption();

        public WebLookup()
        {
            // The fixed name lets Window.OnInit pick up the posted search text under
            // Txt_Quick_Search.
            Name = "Txt_Quick_Search";
        }

        protected override void RenderField(HtmlTextWriter writer, bool editable)
        {
            // The search box and its column choice are always rendered editable, whatever argument
            // was passed.
            base.RenderField(writer, true);
            XWebOption.Render(writer, true);
            // The button sends "RETRIEVE;LOOKUP" with status VIEW, which BaseAction.Process routes
            // to OnRetrieve("LOOKUP").
            writer.Write("<input type=\"button\" value=\"Search\" onclick=\"" + Window.EventScript("RETRIEVE;LOOKUP", "", "VIEW") + "\" />");
        }
    }

    /// <summary>The form: fields by Index, NEW_LINE starts a row; the AuthObject fields form the footer.</summary>
    public class XForm
    {
        public string UID_CODE = "", DbName = "";
        public List<AComponent> Objects = new List<AComponent>();
        private List<AComponent> _Footer = new List<AComponent>();

        public void AddObject(AComponent component)
        {
            Objects.Add(component);
        }

        public void AuthObject(AComponent component)
        {
            _Footer.Add(component);
        }

        /// <summary>Puts each dependency's ON_BLUR into the OnBlurEvents of the field it names.</summary>
        public void AddXDepend(List<VContexts> depends)
        {
            // Every field whose Name equals OBJECT_NAME (case-sensitive) gets the script; a later
            // dependency on the same name replaces an earlier one.
            foreach (VContexts oDepend in depends)
                foreach (AComponent oComponent in Objects.Where(o => o.Name == oDepend.getValue("OBJECT_NAME")))
                    oComponent.OnBlurEvents = oDepend.getValue("ON_BLUR");
        }

        public void Render(HtmlTextWriter writer, string viewStatus)
        {
            // Fields can be editable only while the view is ADDNEW or UPDATE.
            bool bOpen = viewStatus == "ADDNEW" || viewStatus == "UPDATE";
            // OrderBy is stable, so fields with equal Index keep the order in which they were
            // added.
            List<AComponent> oFields = Objects.OrderBy(o => o.Index).ToList();
            // Hidden fields are written before and outside the tables.
            foreach (AComponent oHidden in oFields.Where(o => o.STATUS_CODE == "HIDDEN"))
                oHidden.Render(writer, false);
            RenderTable(writer, "form", oFields.Where(o => o.STATUS_CODE != "HIDDEN"),
                o => bOpen && (o.STATUS_CODE == "" || o.STATUS_CODE.Split(',').Contains(viewStatus)));
            // Footer fields are never editable.
            RenderTable(writer, "footer", _Footer, o => false);
        }

        private void RenderTable(HtmlTextWriter writer, string cssClass, IEnumerable<AComponent> fields, Func<AComponent, bool> editable)
        {
            writer.Write("<table class=\"" + cssClass + "\"><tr>");
            bool bFirst = true;
            foreach (AComponent oField in fields)
            {
                // A NEW_LINE on the first field does not open an empty row; each field takes a
                // caption cell and an input cell.
                if (oField.NEW_LINE && !bFirst)
                    writer.Write("</tr><tr>");
                bFirst = false;
                // A compulsory field's caption gets " *".
                writer.Write("<td class=\"caption\">" + HttpUtility.HtmlEncode(oField.Caption) + (oField.Compulsory ? " *" : "") + "</td><td>");
                oField.Render(writer, editable(oField));
                writer.Write("</td>");
            }
            writer.Write("</tr></table>");
        }
    }

    /// <summary>The toolbar's buttons, each sending its ZZEventArgs and ZZEventStatus.</summary>
    public class WebBTNS
    {
        public List<VContexts> Buttons = new List<VContexts>();

        public void Render(HtmlTextWriter writer)
        {
            writer.Write("<div class=\"toolbar\">");
            foreach (VContexts oButton in Buttons)
                writer.Write("<input type=\"button\" value=\"" + AComponent.Enc(oButton.getValue("BTN_NAME01")) + "\" onclick=\""
                    + Window.EventScript(oButton.getValue("ZZEventArgs"), "", oButton.getValue("ZZEventStatus")) + "\" />");
            writer.Write("</div>");
        }
    }

    /// <summary>The buttons of the ';'-listed sets and the class whose DATA_STATUS_CODE is "" or the entity's.</summary>
    public class ZZBTNS
    {
        public string BTNS_CODE = "", UID_CODE = "", BTN_CLASS_CODE = "", VIEW_STAGEU_CODE = "", DATA_STATUS_CODE = "";
        public StreamContext Trans;
        public WebBTNS XWebBTNS = new WebBTNS();

        public void Process()
        {
            // Empty entries are dropped, so "A;;B" queries set A and then set B. The buttons are
            // appended in set order and then by ORDINAL. Rows with DATA_STATUS_CODE '' always
            // match, alongside those of the given status.
            foreach (string sSet in BTNS_CODE.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                XWebBTNS.Buttons.AddRange(VContexts.Rows(Trans.Query(
                    "SELECT * FROM ZZBTNS WHERE BTNS_CODE = @p0 AND BTN_CLASS_CODE = @p1 AND DATA_STATUS_CODE IN ('', @p2) ORDER BY ORDINAL",
                    sSet, BTN_CLASS_CODE, DATA_STATUS_CODE)));
        }
    }

    public class dbToolbar : ZZBTNS
    {
        public dbToolbar()
        {
            // The only difference from ZZBTNS is the preset button class.
            BTN_CLASS_CODE = "TOOLBAR";
        }
    }

    public class Wxf
    {
    }

    /// <summary>The page: one form with the exceptions, toolbar, search, form, footer, list, status and panels.</summary>
    public class Window
    {
        public const string PANELS = "ZZPanels";
        /// <summary>
        /// The script fills the four hidden event inputs of the first form and submits it; Render
        /// writes those inputs, so the script needs them on the page.
        /// </summary>
        private const string SCRIPT = "function ZZEvent(a, o, s, g) { var f = document.forms[0]; f.ZZEventArgs.value = a; "
            + "f.ZZEventOpts.value = o; f.ZZEventStatus.value = s; f.ZZEventStage.value = g; f.submit(); }";

        public StreamContext Trans;
        public string ZZLiveBlock = "", LOGON_LANG = "", DbName = "", VIEW_STATUS_CODE = "", VIEW_STAGEU_CODE = "", UID_CODE = "", Template = "";
        public XStatus WindowsStatus = new XStatus();
        public List<LogisticException> Exceptions = new List<LogisticException>();
        private WebPanels _Panels = new WebPanels();
        private WebLookup _Lookup = new WebLookup();
        private XForm _Form = new XForm();
        private WebCellsPanel _List;
        private WebBTNS _Toolbar = new WebBTNS();

        public void AddPanels(WebPanels panels) { _Panels = panels; }
        public void AddLookUp(WebLookup lookup) { _Lookup = lookup; }
        public void AddWebForm(XForm form) { _Form = form; }
        public void AddWxfPanel(WebCellsPanel panel) { _List = panel; }
        public void AddToolBar(WebBTNS buttons) { _Toolbar = buttons; }

        /// <summary>The call that sets the four ZZEvent values and submits the form, as an attribute value.</summary>
        public static string EventScript(string args, string opts, string status)
        {
            // Each argument is JavaScript-string-encoded and single-quoted, and the whole call is
            // attribute-encoded because it goes inside an onclick attribute. For example,
            // ("RETRIEVE;LOOKUP", "", "VIEW") builds ZZEvent('RETRIEVE;LOOKUP', '', 'VIEW', '');
            // the stage is always ''.
            return AComponent.Enc("ZZEvent(" + string.Join(", ", new[] { args, opts, status, "" }
                .Select(s => "'" + HttpUtility.JavaScriptStringEncode(s) + "'")) + ")");
        }

        /// <summary>Loads each posted value into the Text of its component.</summary>
        public void OnInit(HttpContext context)
        {
            // This uses the form and lookup set at the time of the call, so it has to run after
            // AddWebForm and AddLookUp. A component whose name was not posted keeps its Text.
            foreach (AComponent oComponent in _Form.Objects.Concat(new AComponent[] { _Lookup, _Lookup.XWebOption }))
                if (context.Request[oComponent.Name] != null)
                    oComponent.Text = context.Request[oComponent.Name];
        }

        public void Render(HtmlTextWriter writer)
        {
            // The page is a single form that posts back to the same URL.
            writer.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\" /><title>" + HttpUtility.HtmlEncode(UID_CODE)
                + "</title><script>" + SCRIPT + "</script></head><body><form method=\"post\" action=\"\"><div class=\"exceptions\">");
            foreach (LogisticException oException in Exceptions)
                writer.Write("<p>" + HttpUtility.HtmlEncode(oException.Name + ": " + oException.Logistic + " " + oException.Refx) + "</p>");
            writer.Write("</div>");
            _Toolbar.Render(writer);
            _Lookup.Render(writer, true);
            _Form.Render(writer, VIEW_STATUS_CODE);
            // The list is written only when one was added and its IsRender is set.
            if (_List != null && _List.IsRender)
                _List.Render(writer);

            // Copying the dictionary keeps the fixed entries below out of WindowsStatus.Values.
            Dictionary<string, string> oStatus = new Dictionary<string, string>(WindowsStatus.Values);
            oStatus["ZZLiveBlock"] = ZZLiveBlock;
            oStatus["LOGON_LANG"] = LOGON_LANG;
            oStatus["ZZVIEW_STATUS_CODE"] = VIEW_STATUS_CODE;
            oStatus["ZZVIEW_STAGEU_CODE"] = VIEW_STAGEU_CODE;
            // The event inputs are sent empty, so a submit that does not go through ZZEvent, such
            // as a page link, carries no event and BaseAction.Process does nothing.
            foreach (string sEvent in new[] { "ZZEventArgs", "ZZEventOpts", "ZZEventStatus", "ZZEventStage" })
                oStatus[sEvent] = "";
            oStatus["IsPostBack"] = "1";
            // All panels travel back in a single hidden input, which dbTab.Create reads on the
            // next request.
            oStatus[PANELS] = _Panels.Values.ToString();
            foreach (KeyValuePair<string, string> oPair in oStatus)
                new WebHideBox { Name = oPair.Key, Text = oPair.Value }.Render(writer, true);
            writer.Write("</form></body></html>");
        }
    }

    /// <summary>The list: the ZZUSQL query of USQL_CODE with the where clauses, PageSize rows a page.</summary>
    public class WebCellsPanel
    {
        public string ZZMUKI_EDITION = "", Name = "", UID_CODE = "", USQL_CODE = "", STATUS_CODE = "", DbName = "";
        public string VIEW_STATUS_CODE = "", VIEW_STAGEU_CODE = "", ZZEventArgs = "", Pointer_Value = "";
        public bool IsRender, WxfLook_Up;
        public int PageSize = 15;
        public StreamContext Trans;
        public VContexts VIEW_STATUS = new VContexts();

        private List<string> _Where = new List<string>();
        private List<object> _Values = new List<object>();
        private DataTable _Table = new DataTable();
        private string[] _Keys = new string[0];
        private bool _More;

        public void OnInit(HttpContext objHttpContext)
        {
            // The page comes from the posted input "<Name>_PAGE" that Render writes; if it is
            // absent, the page is stored as "".
            VIEW_STATUS.setValue("PAGE", objHttpContext.Request[Name + "_PAGE"]);
        }

        /// <summary>"(a LIKE p OR b LIKE p)" over the columns that are plain identifiers (letters, digits,
        /// _ and .), empty ones skipped; "" when none is left.</summary>
        public static string LikeAny(IEnumerable<string> columns, string parameter)
        {
            // Only names made of letters, digits, '_' and '.' are kept, so "" and "NAME 1" are
            // skipped. For example, ["CODE", "NAME 1", ""] with "@p2" gives "(CODE LIKE @p2)".
            string[] sColumns = columns.Where(c => Regex.IsMatch(c, "^[A-Za-z0-9_.]+$")).ToArray();
            return sColumns.Length == 0 ? "" : "(" + string.Join(" OR ", sColumns.Select(c => c + " LIKE " + parameter)) + ")";
        }

        public void AddSimpleWhereClause(string table, string column, string value)
        {
            // An empty value adds no condition.
            if (value != "")
                AddClause(table + "." + column + " = {0}", value);
        }

        /// <summary>ZZLOOKUP_ANY_COLUMN: any column of the ';' list is LIKE the value; else the one column.</summary>
        public void AddXWhereClause(string kind, string columns, string value)
        {
            // The list is split on ';' only for ZZLOOKUP_ANY_COLUMN. Otherwise the whole string is
            // one column name, and it is dropped if it contains anything but identifier
            // characters. The value is wrapped in '%' on both sides.
            string sLike = LikeAny(kind == "ZZLOOKUP_ANY_COLUMN" ? columns.Split(';') : new[] { columns }, "{0}");
            if (sLike != "")
                AddClause(sLike, "%" + value + "%");
        }

        private void AddClause(string clause, object value)
        {
            // {0} becomes the next parameter name in the order the clauses are added: the first
            // clause gets @p0, the second @p1, and so on.
            _Where.Add(string.Format(clause, "@p" + _Values.Count));
            _Values.Add(value);
        }

        public void Process()
        {
            // Indexing [0] throws when USQL_CODE has no row in ZZUSQL.
            VContexts oUsql = VContexts.Rows(Trans.Query("SELECT SQL_TEXT, KEY_COLUMNS FROM ZZUSQL WHERE USQL_CODE = @p0", USQL_CODE))[0];
            _Keys = oUsql.getValue("KEY_COLUMNS").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // The page is at least 1, so "", 0 or text all start on page 1; the corrected page is
            // written back for Render.
            int iPage = Math.Max(1, VIEW_STATUS.getInteger("PAGE"));
            VIEW_STATUS.setValue("PAGE", iPage.ToString());

            // The clauses are joined with AND after SQL_TEXT, so SQL_TEXT must end where a WHERE
            // can follow, and KEY_COLUMNS must name at least one column for the ORDER BY.
            string sSql = oUsql.getValue("SQL_TEXT") + (_Where.Count > 0 ? " WHERE " + string.Join(" AND ", _Where) : "")
                + " ORDER BY " + string.Join(", ", _Keys) + " LIMIT @p" + _Values.Count + " OFFSET @p" + (_Values.Count + 1);
            // One row beyond PageSize is fetched to tell whether a next page exists. For example,
            // PageSize 15 and page 3 give LIMIT 16 OFFSET 30; after two where clauses these bind
            // to @p2 and @p3.
            _Table = Trans.Query(sSql, _Values.Concat(new object[] { PageSize + 1, (iPage - 1) * PageSize }).ToArray());
            // The extra row only sets _More and is removed before rendering.
            _More = _Table.Rows.Count > PageSize;
            if (_More)
                _Table.Rows.RemoveAt(PageSize);
        }

        /// <summary>Header, rows (each picks its key in the PK_DATA layout), previous and next page.</summary>
        public void Render(HtmlTextWriter writer)
        {
            ZZCaptions oCaptions = new ZZCaptions();
            oCaptions.DbName = DbName;
            // Captions are loaded on every render, and each header shows the "lbl_" plus column
            // name caption of UID_CODE.
            oCaptions.LoadCaption();
            int iPage = VIEW_STATUS.getInteger("PAGE");

            writer.Write("<table class=\"list\"><tr>");
            foreach (DataColumn oColumn in _Table.Columns)
                writer.Write("<th>" + HttpUtility.HtmlEncode(oCaptions.Caption(UID_CODE, "lbl_" + oColumn.ColumnName)) + "</th>");
            writer.Write("</tr>");
            foreach (DataRow oRow in _Table.Rows)
            {
                VContexts oKey = new VContexts();
                // Each row's key columns form a VContexts in the PK_DATA layout; a key column
                // missing from the result throws here.
                foreach (string sKey in _Keys)
                    oKey.setValue(sKey, oRow[sKey].ToString());
                // The row whose key text equals Pointer_Value is marked with class "pointer"; in
                // lookup mode a click sends "RETRIEVE;PICKUP" with the key as the options.
                writer.Write("<tr" + (oKey.ToString() == Pointer_Value ? " class=\"pointer\"" : "")
                    + (WxfLook_Up ? " onclick=\"" + Window.EventScript("RETRIEVE;PICKUP", oKey.ToString(), "VIEW") + "\"" : "") + ">");
                foreach (object oValue in oRow.ItemArray)
                    writer.Write("<td>" + HttpUtility.HtmlEncode(oValue.ToString()) + "</td>");
                writer.Write("</tr>");
            }
            // The current page is written back under "<Name>_PAGE" so that OnInit reads it on the
            // next post.
            writer.Write("</table><input type=\"hidden\" name=\"" + AComponent.Enc(Name) + "_PAGE\" value=\"" + iPage + "\" />");
            // Previous appears only after page 1, and Next only when the extra row was found.
            if (iPage > 1)
                PageLink(writer, iPage - 1, "Previous");
            if (_More)
                PageLink(writer, iPage + 1, "Next");
        }

        private void PageLink(HtmlTextWriter writer, int page, string text)
        {
            // The link sets the page input and submits with the event inputs still empty, so only
            // the list page changes.
            writer.Write(" <a href=\"#\" onclick=\"var f = document.forms[0]; f." + AComponent.Enc(Name) + "_PAGE.value = " + page
                + "; f.submit(); return false;\">" + text + "</a>");
        }
    }
}
