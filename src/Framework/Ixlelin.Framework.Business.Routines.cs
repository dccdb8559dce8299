using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business.Routines
{
    /// <summary>The settings of table ZZSETTING.</summary>
    public class ZZSetting
    {
        public StreamContext Trans;

        /// <summary>True when the setting, or the default where it is missing, is YES.</summary>
        public bool getBoolean(string code, string defaultValue)
        {
            DataTable oTable = Trans.Query("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0", code);
            return new XConvert().ToBoolean(oTable.Rows.Count > 0 ? oTable.Rows[0][0].ToString() : defaultValue);
        }
    }

    /// <summary>A read of the rows that one screen (UID_CODE) keeps in a table.</summary>
    public abstract class ScreenRows
    {
        public string UID_CODE = "";
        public StreamContext Trans;
        protected List<VContexts> Rows = new List<VContexts>();

        protected void Read(string table)
        {
            Rows = VContexts.Rows(Trans.Query("SELECT * FROM " + table + " WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE));
        }
    }

    /// <summary>The value/caption pairs of ZZOPTION for OPT_CODE.</summary>
    public class XOption
    {
        public string UID_CODE = "", OPT_CODE = "";
        public StreamContext Trans;
        public List<KeyValuePair<string, string>> Option = new List<KeyValuePair<string, string>>();

        public void Process()
        {
            Option = VContexts.Rows(Trans.Query("SELECT OPT_VALUE, OPT_CAPTION FROM ZZOPTION WHERE OPT_CODE = @p0 ORDER BY ORDINAL", OPT_CODE))
                .Select(oRow => new KeyValuePair<string, string>(oRow.getValue("OPT_VALUE"), oRow.getValue("OPT_CAPTION"))).ToList();
        }
    }

    /// <summary>The extra fields (ZZCDF) of a screen, by ORDINAL.</summary>
    public class ZZCDF : ScreenRows
    {
        public List<VContexts> ZZCDFS { get { return Rows; } }

        public void Process()
        {
            Read("ZZCDF");
        }
    }

    /// <summary>The field dependencies (ZZDEPEND) of a screen: the ON_BLUR script of each OBJECT_NAME.</summary>
    public class XDepend : ScreenRows
    {
        public List<VContexts> Depends { get { return Rows; } }

        public void Process()
        {
            Read("ZZDEPEND");
        }
    }
}
