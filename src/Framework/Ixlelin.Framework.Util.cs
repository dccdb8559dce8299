/*
 * Converts loose values to text and booleans, and parses the PK_DATA layout that
 * VContexts.ToString writes back into a VContexts.
 */
using System;
using System.Text;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.Util
{
    public class XConvert
    {
        public string ZZLiveBlock = "";
        public StreamContext Trans;

        public string ToString(object value)
        {
            return value == null ? "" : value.ToString();
        }

        /// <summary>True for "True", "1" and "YES" in any case.</summary>
        public bool ToBoolean(string text)
        {
            // Null reads as ""; text is trimmed and upper-cased, so " yes " is true while "Y" and
            // "on" are false.
            string sText = ToString(text).Trim().ToUpperInvariant();
            return sText == "TRUE" || sText == "1" || sText == "YES";
        }
    }

    /// <summary>Reads the PK_DATA layout back: segments split by Separator, each "NAME" Separatorb "value".</summary>
    public class Spliter
    {
        public char Separator = '|';
        public char Separatorb = '=';
        public bool DecodeBase64 = true;
        public VContexts Values = new VContexts();
        private string _Text;

        public Spliter(string text)
        {
            _Text = text ?? "";
        }

        public void Split()
        {
            foreach (string sSegment in _Text.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                // With DecodeBase64 set, each segment is decoded from Base64 as UTF-8, and a
                // segment that is not valid Base64 throws a FormatException.
                string sPair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(sSegment)) : sSegment;
                int iAt = sPair.IndexOf(Separatorb);
                // Only the first Separatorb splits, so "A=b=c" stores "b=c" under A. A segment
                // with no Separatorb, or one that begins with it, is skipped.
                if (iAt > 0)
                    Values.setValue(sPair.Substring(0, iAt), sPair.Substring(iAt + 1));
            }
        }

        public string this[string name]
        {
            get { return Values.getValue(name); }
        }
    }
}
