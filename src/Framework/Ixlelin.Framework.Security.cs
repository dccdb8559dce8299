using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.Security
{
    /// <summary>
    /// The handler of one screen: OnInit reads the request, Process dispatches ZZEventArgs to the
    /// event handlers, Render writes the page.
    /// </summary>
    public abstract class BaseAction : IHttpHandler
    {
        public string DbName = "";
        public StreamContext Trans;
        public string ZZEventArgs = "";
        public string ZZVIEW_STATUS_CODE = "";

        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            OnInit(context);
            Process();
            Render(new HtmlTextWriter(context.Response.Output));
        }

        public abstract void OnInit(HttpContext objHttpContext);
        public abstract void Render(HtmlTextWriter objTextWriter);
        public abstract void OnRetrieve(string cDefined_Code);
        public abstract void OnDefault();
        public abstract void OnAddNew();
        public abstract void OnUpdate();
        public abstract void OnDelete();
        public abstract void OnUserDef(string cAction_Code, string cDefined_Code);

        /// <summary>"RETRIEVE;X" goes to OnRetrieve(X), DEFAULT, ADDNEW, UPDATE and DELETE to their
        /// handlers, any other "A;B" to OnUserDef(A, B); "" does nothing.</summary>
        public virtual void Process()
        {
            if (ZZEventArgs == "") return;
            string[] cParts = ZZEventArgs.Split(new[] { ';' }, 2);
            string cAction = cParts[0], cDefined = cParts.Length > 1 ? cParts[1] : "";

            if (cAction == "RETRIEVE") OnRetrieve(cDefined);
            else if (ZZEventArgs == "DEFAULT") OnDefault();
            else if (ZZEventArgs == "ADDNEW") OnAddNew();
            else if (ZZEventArgs == "UPDATE") OnUpdate();
            else if (ZZEventArgs == "DELETE") OnDelete();
            else OnUserDef(cAction, cDefined);
        }
    }
}
