using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using Dot.StreamObject;
using Ixlelin.UserPanel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.Tests
{
    /// <summary>A fresh database from db/schema.sql for each test, and the screen run as the host runs it.</summary>
    public abstract class Screen
    {
        private static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory + "/";

        /// <summary>Mono's System.Web reads its settings as a hosted application's: the web.config
        /// (App.config) of this folder, at the virtual path "/".</summary>
        static Screen()
        {
            AppDomain.CurrentDomain.SetData(".appPath", Folder);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
        }

        /// <summary>A request of the host, mapped on this folder.</summary>
        private class WorkerRequest : SimpleWorkerRequest
        {
            public WorkerRequest(string query, TextWriter output) : base("/", Folder, "UID02603G.aspx", query, output)
            {
            }

            public override string MapPath(string path)
            {
                return Path.Combine(Folder, path.TrimStart('/'));
            }
        }

        protected Screen()
        {
            File.Delete(Path.Combine(Folder, "ixlelin-test.db"));
            Sql(File.ReadAllText(Path.Combine(Folder, "schema.sql")));
        }

        protected static int Sql(string sql, params object[] values)
        {
            return new StreamContext("Ixlelin").Execute(sql, values);
        }

        protected static string Value(string sql, params object[] values)
        {
            return string.Join(",", new StreamContext("Ixlelin").Query(sql, values).Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()));
        }

        protected static void AddRow(string role, string code, string name, string value, string logon = "Everyone")
        {
            Sql("INSERT INTO ZNCFGTBM (LOGON_ID, ROLE_CODE, VART_CODE, VART_NAME01, VART_TP_CODE, VART_VALUE, ACTIVE_BIT) VALUES (@p0, @p1, @p2, @p3, 'TEXT', @p4, 1)",
                logon, role, code, name, value);
        }

        /// <summary>The page for a request of these name/value pairs, through UID02603GUI.ProcessRequest.</summary>
        protected static string Page(params string[] pairs)
        {
            string sQuery = string.Join("&", Enumerable.Range(0, pairs.Length / 2)
                .Select(i => pairs[2 * i] + "=" + HttpUtility.UrlEncode(pairs[2 * i + 1])));
            StringWriter oOutput = new StringWriter();
            HttpContext.Current = new HttpContext(new WorkerRequest(sQuery, oOutput));
            new UID02603GUI().ProcessRequest(HttpContext.Current);
            HttpContext.Current.Response.Flush();
            return oOutput.ToString();
        }

        /// <summary>A posted page: the event and the form's values.</summary>
        protected static string Post(string args, string status, IEnumerable<string> pairs)
        {
            return Page(new[] { "IsPostBack", "1", "ZZEventArgs", args, "ZZEventStatus", status }.Concat(pairs).ToArray());
        }

        protected static string Post(string args, string status, params string[] pairs)
        {
            return Post(args, status, (IEnumerable<string>)pairs);
        }

        /// <summary>The value of the input named so, as the page holds it.</summary>
        protected static string Input(string page, string name)
        {
            Match oMatch = Regex.Match(page, "<input type=\"[a-z]+\" name=\"" + name + "\" value=\"([^\"]*)\"([^>]*)/>");
            Assert.True(oMatch.Success, name + " is missing");
            return HttpUtility.HtmlDecode(oMatch.Groups[1].Value) + (oMatch.Groups[2].Value.Contains("readonly") ? " (readonly)" : "");
        }

        protected static string[] ListedCodes(string page)
        {
            return Regex.Matches(page, "<tr[^>]*PICKUP[^>]*><td>[^<]*</td><td>([^<]*)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }
    }
}
