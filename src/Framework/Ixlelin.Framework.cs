/*
 * Shared helpers for the screens: they read configuration and the current request's values, write
 * trace lines, and look up captions, access rights and live blocks in the database. ZZCaptions
 * must run LoadCaption before Caption returns anything but the label itself. getInstance always
 * returns the same static XLiveManagement, so its DbName is shared by every caller and must be set
 * before the indexer is read.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    public class ZZGeneral
    {
        /// <summary>The connectionStrings entry that appSettings DbName names.</summary>
        public static string DbName()
        {
            return ConfigurationManager.AppSettings["DbName"];
        }

        /// <summary>The value of the current request, or "" when it has none.</summary>
        public static string XRequest(string name)
        {
            // HttpContext.Current is null outside a request, so both that case and a missing name
            // give "".
            return (HttpContext.Current == null ? null : HttpContext.Current.Request[name]) ?? "";
        }

        public static string Base64Encoder(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }

    public class ZZTrace
    {
        public static void Debug(string file, string text)
        {
            Trace.WriteLine(DateTime.Now.ToString("s") + " DEBUG " + file + ": " + text);
        }

        public static void Error(string file, object error)
        {
            // Errors go to standard error, not to the Trace listeners that Debug writes to.
            Console.Error.WriteLine(DateTime.Now.ToString("s") + " ERROR " + file + ": " + error);
        }
    }

    public class ZZCaptions
    {
        public string DbName = "";
        private Dictionary<string, string> _Captions = new Dictionary<string, string>();

        public void LoadCaption()
        {
            // Runs on its own StreamContext, so the connection opens for this one statement; keys
            // join UID_CODE and LABEL_ID with '|', so screen "A" and label "B" give "A|B". A
            // repeated key keeps the last row, and a second load overwrites entries without
            // clearing the others.
            foreach (DataRow oRow in new StreamContext(DbName).Query("SELECT UID_CODE, LABEL_ID, CAPTION_TEXT FROM ZZCAPTION").Rows)
                _Captions[oRow["UID_CODE"] + "|" + oRow["LABEL_ID"]] = oRow["CAPTION_TEXT"].ToString();
        }

        /// <summary>The caption of a label on a screen, else the label itself.</summary>
        public string Caption(string uid, string label)
        {
            string sText;
            return _Captions.TryGetValue(uid + "|" + label, out sText) ? sText : label;
        }
    }

    public class ZZDocsPermission
    {
        public StreamContext Trans;

        public bool AccessRight(string uid, string logon, string right)
        {
            // The right is held when any row matches all three values; Trans must be set first.
            return Trans.Query("SELECT 1 FROM ZZDOCSRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2",
                uid, logon, right).Rows.Count > 0;
        }
    }

    /// <summary>
    /// The live blocks of the logons (table ZZLIVE). The logon that writes them is not part of this
    /// program; here they are only read.
    /// </summary>
    public class XLiveManagement
    {
        private static readonly XLiveManagement _Instance = new XLiveManagement();
        public string DbName = "";

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }

        public VContexts this[string liveBlock]
        {
            get
            {
                DataTable oTable = new StreamContext(DbName).Query("SELECT * FROM ZZLIVE WHERE LIVE_BLOCK = @p0", liveBlock);
                // Only the first matching row is used, and a missing block gives an empty
                // VContexts rather than null.
                return oTable.Rows.Count > 0 ? new VContexts(oTable.Rows[0]) : new VContexts();
            }
        }
    }
}
