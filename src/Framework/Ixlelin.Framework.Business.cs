/*
 * Holds the shared building blocks of screens. VContexts keeps one row as name/string pairs and
 * writes them in the PK_DATA layout that Spliter reads back. AComponent renders a form field as an
 * HTML input and leaves the field markup to its subclasses. The small types carry event data,
 * business errors, data status values and the table/column mapping that models read by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    /// <summary>One row of values by column name; an absent column reads "", 0 or false.</summary>
    public class VContexts
    {
        /// <summary>
        /// Names are compared ignoring case, so "uid_code" and "UID_CODE" reach the same value.
        /// </summary>
        private Dictionary<string, string> _Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public VContexts()
        {
        }

        public VContexts(DataRow row)
        {
            // Every column is copied as text; a DBNull cell becomes "" through Convert.ToString.
            foreach (DataColumn oColumn in row.Table.Columns)
                _Values[oColumn.ColumnName] = Convert.ToString(row[oColumn]);
        }

        public static List<VContexts> Rows(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(oRow => new VContexts(oRow)).ToList();
        }

        public string getValue(string name)
        {
            string sValue;
            return _Values.TryGetValue(name, out sValue) ? sValue : "";
        }

        public int getInteger(string name)
        {
            int iValue;
            // A failed parse leaves 0, so "", "abc" and numbers beyond the int range all read as
            // 0.
            int.TryParse(getValue(name), out iValue);
            return iValue;
        }

        public bool getBoolean(string name)
        {
            return new XConvert().ToBoolean(getValue(name));
        }

        public void setValue(string name, string value)
        {
            // A null is stored as "", so reads never return null.
            _Values[name] = value ?? "";
        }

        /// <summary>The values in the PK_DATA layout, which Spliter reads back.</summary>
        public override string ToString()
        {
            // Each pair becomes one ZZGeneral.Base64Encoder segment of "name=value", and the
            // segments are joined by '|'; for example, A=1 and B=2 give two segments. Spliter
            // splits on '|' first and then decodes each segment as Base64.
            return string.Join("|", _Values.Select(oPair => ZZGeneral.Base64Encoder(oPair.Key + "=" + oPair.Value)));
        }
    }

    /// <summary>A field of a form; it renders itself as an input.</summary>
    public abstract class AComponent
    {
        public string Name = "", Text = "", Caption = "", STATUS_CODE = "", OnBlurEvents = "";
        public string VIEW_STATUS_CODE = "", VIEW_STAGEU_CODE = "";
        public int Length, Height, Decimal_Point, COLSPAN = 1, ROWSPAN = 1, Index;
        public bool Compulsory, NEW_LINE, NEW_CELL, LINE_REVEAL;

        /// <summary>The value that the field posts.</summary>
        protected virtual string Value { get { return Text; } }

        public void Render(HtmlTextWriter writer, bool editable)
        {
            // A HIDDEN field is always written as a hidden input carrying Value, whatever editable
            // says, so a read-only form still posts it.
            if (STATUS_CODE == "HIDDEN")
                Input(writer, "hidden", Value, true, "");
            else
                RenderField(writer, editable);
        }

        protected abstract void RenderField(HtmlTextWriter writer, bool editable);

        protected void Input(HtmlTextWriter writer, string type, string value, bool editable, string extra)
        {
            // Name, value and the onblur script are attribute-encoded, but extra is written as
            // given. Callers therefore pass finished attribute text that starts with a space; a
            // read-only field gets " readonly".
            writer.Write("<input type=\"" + type + "\" name=\"" + Enc(Name) + "\" value=\"" + Enc(value) + "\"" + extra
                + (editable ? "" : " readonly")
                + (OnBlurEvents != "" ? " onblur=\"" + Enc(OnBlurEvents) + "\"" : "") + " />");
        }

        public static string Enc(string text)
        {
            return HttpUtility.HtmlAttributeEncode(text);
        }
    }

    public class XEventArgs
    {
        public string UDEF_CODE = "", Events = "", STATUS_CODE = "", Sender = "";
        public Dictionary<string, string> Data = new Dictionary<string, string>();
    }

    public class LogisticException : Exception
    {
        public string Name, Logistic, Refx;

        /// <summary>
        /// The message joins the three parts, as in "VART_CODE: not found R1/V1".
        /// </summary>
        public LogisticException(string name, string logistic, string refx) : base(name + ": " + logistic + " " + refx)
        {
            Name = name;
            Logistic = logistic;
            Refx = refx;
        }
    }

    public class DataStatus
    {
        public const string Verified = "VERIFIED";
        public const string Unproven = "UNPROVEN";
    }

    public abstract class EntityObject
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
    }
}
