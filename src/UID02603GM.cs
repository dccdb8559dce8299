using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// The model of UID02603G: the rows of ZNCFGTBM whose LOGON_ID is 'Everyone', keyed by ROLE_CODE
    /// and VART_CODE. Every write runs in Trans; the action commits it.
    /// </summary>
    public class UID02603GM
    {
        private const string LOGON_ID = "Everyone";
        private const string KEY = "ROLE_CODE = @p1 AND VART_CODE = @p2";
        private static readonly string[] COMPULSORY = { "ROLE_CODE", "VART_CODE", "VART_NAME01", "VART_TP_CODE", "VART_VALUE" };

        public StreamContext Trans;
        public string ZZLiveBlock = "";
        public string ZZLOGON_ID = "";

        private string _TableName = "";
        private Dictionary<string, PropertyInfo> _Columns = new Dictionary<string, PropertyInfo>();

        /// <summary>Reads the table and the column of each property from the entity's AttributeMapping.</summary>
        public void Initialize()
        {
            foreach (PropertyInfo oProperty in typeof(UID02603GE).GetProperties())
            {
                AttributeMapping oMapping = (AttributeMapping)Attribute.GetCustomAttribute(oProperty, typeof(AttributeMapping));
                if (oMapping == null) continue;
                _TableName = oMapping.TableName;
                _Columns[oMapping.ColumnName] = oProperty;
            }
        }

        /// <summary>LOOKUP: the first row whose LOOKUP_COLUMN_NAME column (or any of its ';' list) is like
        /// LOOKUP_DATA, in the entity's role or any role; NEXT: the row after the entity's within its
        /// role; any other code: the row of the entity's key.</summary>
        public UID02603GE Retrieves(XEventArgs args, UID02603GE entity)
        {
            if (args.UDEF_CODE == "LOOKUP")
            {
                string sLike = WebCellsPanel.LikeAny(args.Data["LOOKUP_COLUMN_NAME"].Split(';'), "@p2");
                return Found(Select("(@p1 = '' OR ROLE_CODE = @p1) AND " + (sLike != "" ? sLike : "0 = 1"), entity.ROLE_CODE, "%" + args.Data["LOOKUP_DATA"] + "%"), entity);
            }
            if (args.UDEF_CODE == "NEXT")
                return Found(Select("ROLE_CODE = @p1 AND VART_CODE > @p2", entity.ROLE_CODE, entity.VART_CODE), entity);
            return Read(entity);
        }

        public UID02603GE Default(UID02603GE entity)
        {
            UID02603GE oEntity = new UID02603GE();
            oEntity.ROLE_CODE = entity.ROLE_CODE;
            oEntity.ACTIVE_BIT = true;
            return oEntity;
        }

        public UID02603GE AddNew(UID02603GE entity)
        {
            List<LogisticException> oErrors = Compulsory(entity);
            if (oErrors.Count == 0 && Read(entity).DATA_STATUS_CODE == DataStatus.Verified)
                oErrors.Add(new LogisticException("VART_CODE", "already exists", entity.ROLE_CODE + "/" + entity.VART_CODE));
            if (oErrors.Count > 0)
                return Failed(entity, oErrors);

            List<string> sColumns = _Columns.Keys.ToList();
            Trans.Execute("INSERT INTO " + _TableName + " (LOGON_ID, UZADD_DATE, UZADD_USER, " + string.Join(", ", sColumns)
                + ") VALUES (@p0, @p1, @p2, " + string.Join(", ", sColumns.Select((c, i) => "@p" + (i + 3))) + ")",
                new object[] { LOGON_ID, Now(), ZZLOGON_ID }.Concat(sColumns.Select(c => _Columns[c].GetValue(entity))).ToArray());
            return Read(entity);
        }

        /// <summary>Writes every mapped column but the key, and stamps the change.</summary>
        public UID02603GE Update(UID02603GE entity)
        {
            List<LogisticException> oErrors = Compulsory(entity);
            if (oErrors.Count == 0 && Read(entity).DATA_STATUS_CODE != DataStatus.Verified)
                return entity;
            if (oErrors.Count > 0)
                return Failed(entity, oErrors);

            List<string> sColumns = _Columns.Keys.Where(c => c != "ROLE_CODE" && c != "VART_CODE").ToList();
            Trans.Execute("UPDATE " + _TableName + " SET UZCHG_DATE = @p3, UZCHG_USER = @p4, "
                + string.Join(", ", sColumns.Select((c, i) => c + " = @p" + (i + 5))) + " WHERE LOGON_ID = @p0 AND " + KEY,
                new object[] { LOGON_ID, entity.ROLE_CODE, entity.VART_CODE, Now(), ZZLOGON_ID }
                .Concat(sColumns.Select(c => _Columns[c].GetValue(entity))).ToArray());
            return Read(entity);
        }

        public UID02603GE Delete(UID02603GE entity)
        {
            if (Read(entity).DATA_STATUS_CODE != DataStatus.Verified)
                return entity;
            Trans.Execute("DELETE FROM " + _TableName + " WHERE LOGON_ID = @p0 AND " + KEY, LOGON_ID, entity.ROLE_CODE, entity.VART_CODE);
            return entity;
        }

        /// <summary>The screen has no functions of its own: the row of the entity's key, read back.</summary>
        public UID02603GE UserDefine(XEventArgs args, UID02603GE entity)
        {
            return Read(entity);
        }

        /// <summary>The row of the entity's key; when it is missing, the given entity itself, marked
        /// Unproven with a "not found" (Update and Delete return it so).</summary>
        private UID02603GE Read(UID02603GE entity)
        {
            return Found(Select(KEY, entity.ROLE_CODE, entity.VART_CODE), entity);
        }

        private DataTable Select(string where, params object[] values)
        {
            return Trans.Query("SELECT * FROM " + _TableName + " WHERE LOGON_ID = @p0 AND " + where + " ORDER BY VART_CODE LIMIT 1",
                new object[] { LOGON_ID }.Concat(values).ToArray());
        }

        /// <summary>The entity of the first row, Verified, with its footer columns; else the given
        /// entity, Unproven, with a "not found".</summary>
        private UID02603GE Found(DataTable table, UID02603GE entity)
        {
            if (table.Rows.Count == 0)
                return Failed(entity, new List<LogisticException> { new LogisticException("VART_CODE", "not found", entity.ROLE_CODE + "/" + entity.VART_CODE) });

            UID02603GE oEntity = new UID02603GE();
            foreach (DataColumn oColumn in table.Columns)
            {
                PropertyInfo oProperty;
                if (!_Columns.TryGetValue(oColumn.ColumnName, out oProperty))
                    oProperty = typeof(UID02603GE).GetProperty(oColumn.ColumnName);
                object oValue = table.Rows[0][oColumn];
                if (oProperty == null || oValue is DBNull) continue;
                oProperty.SetValue(oEntity, oProperty.PropertyType == typeof(bool)
                    ? new XConvert().ToBoolean(oValue.ToString()) : Convert.ChangeType(oValue, oProperty.PropertyType));
            }
            oEntity.DATA_STATUS_CODE = DataStatus.Verified;
            return oEntity;
        }

        private List<LogisticException> Compulsory(UID02603GE entity)
        {
            return COMPULSORY.Where(c => (string)_Columns[c].GetValue(entity) == "")
                .Select(c => new LogisticException(c, "is compulsory", "")).ToList();
        }

        private UID02603GE Failed(UID02603GE entity, List<LogisticException> errors)
        {
            entity.DATA_STATUS_CODE = DataStatus.Unproven;
            entity.Exceptions = errors;
            return entity;
        }

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
