/*
 * Handles the events of one web screen for rows of table ZNCFGTBM, which are keyed by ROLE_CODE
 * and VART_CODE. UID02603GE is the record passed between the view object _UID02603GV and the model
 * _UID02603GM. OnInit copies the database name, event arguments, view status and logon id from the
 * view. Process then opens a writable StreamContext, shares it with the model and runs
 * base.Process, rolling back on an exception and closing in finally. Each handler sends the view's
 * entity to the model, copies the result back only on success and always publishes the model's
 * exceptions. Render pulls the view's values before drawing it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Security;
using Ixlelin.Framework.Business;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Each instance owns its own view, model and event-argument objects, and the handlers exchange
    /// state only through _UID02603GV and its ZZPanels store.
    /// </summary>
    public class UID02603GUI : BaseAction
    {
        /// <summary>
        /// Tag passed to every ZZTrace call in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID02603GC";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// Shared by OnRetrieve and OnUserDef, so UDEF_CODE and Data set in one handler are still
        /// present if another handler runs later on the same instance.
        /// </summary>
        private XEventArgs _XEventArgs = new XEventArgs();

        private UID02603GM _UID02603GM = new UID02603GM();

        private WebLookup objWebLookup = new WebLookup();
        private WebOption objWebOption = new WebOption();
        private WebCellsPanel oWebWxfPanel = new WebCellsPanel();

        private ZZCaptions _Captions = new ZZCaptions();

        private UID02603GV _UID02603GV = new UID02603GV();


        public UID02603GUI()
        {
        }

        /// <summary>
        /// Prepares _XEventArgs and the entity according to cDefined_Code, then asks the model to
        /// retrieve. Any code other than LOOKUP, PICKUP or ACTIVETAB (for example "NEXT" from
        /// OnDelete) reaches the model with the entity unchanged.
        /// </summary>
        public override void OnRetrieve(string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;

            UID02603GE entity = _UID02603GV.Entity;
            if (cDefined_Code == "LOOKUP")
            {
                // An empty ZZWebOption goes to the else branch, which searches on VART_CODE.
                if (_UID02603GV.ZZWebOption != "")
                {
                    // For a single named column, the lookup text and column are also saved in
                    // ZZPanels under "UID02603G", so that ACTIVETAB can restore them later.
                    if (_UID02603GV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02603GV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02603GV.ZZWebOption;

                        _UID02603GV.ZZPanels["UID02603G", "lookup"] = _UID02603GV.ZZLookup;
                        _UID02603GV.ZZPanels["UID02603G", "column"] = _UID02603GV.ZZWebOption;
                    }
                    else
                    {
                        // Builds a list of all five mapped text columns, each preceded by ';',
                        // e.g. ";ZNCFGTBM.ROLE_CODE;ZNCFGTBM.VART_CODE;…". The panel stores the
                        // marker rather than this list, so a restored value comes back into this
                        // branch.
                        string sColumns = "";
                        sColumns += ";ZNCFGTBM.ROLE_CODE"; 
                        sColumns += ";ZNCFGTBM.VART_CODE"; 
                        sColumns += ";ZNCFGTBM.VART_NAME01"; 
                        sColumns += ";ZNCFGTBM.VART_TP_CODE"; 
                        sColumns += ";ZNCFGTBM.VART_VALUE"; 
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02603GV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = sColumns;

                        _UID02603GV.ZZPanels["UID02603G", "lookup"] = _UID02603GV.ZZLookup;
                        _UID02603GV.ZZPanels["UID02603G", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
                else
                {   
                    // Default search column is VART_CODE, while the panel stores ZZWebOption,
                    // which is empty on this path.
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02603GV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "VART_CODE";

                    _UID02603GV.ZZPanels["UID02603G", "lookup"] = _UID02603GV.ZZLookup;
                    _UID02603GV.ZZPanels["UID02603G", "column"] = _UID02603GV.ZZWebOption;
                }
            }
            else if (cDefined_Code == "PICKUP")
            {
                // ZZEventOpts is read in the format PK_DATA builds: Base64 "NAME=value" pairs
                // joined by '|'. Splitting on '|' and then '=' with Base64 decoding recovers the
                // two key fields of the picked row.
                Spliter oSpliter = new Spliter(_UID02603GV.ZZEventOpts);
                oSpliter.Separator = '|';
                oSpliter.Separatorb = '=';
                oSpliter.DecodeBase64 = true;
                oSpliter.Split();

                entity.ROLE_CODE = oSpliter["ROLE_CODE"];
                entity.VART_CODE = oSpliter["VART_CODE"];
            }
            else if (cDefined_Code == "ACTIVETAB")
            {
				// Restores the lookup text, column and stage saved by earlier LOOKUP calls, so the
				// search survives a tab switch.
				_UID02603GV.ZZLookup = _UID02603GV.ZZPanels["UID02603G", "lookup"];
				_UID02603GV.ZZWebOption = _UID02603GV.ZZPanels["UID02603G", "column"];
				_UID02603GV.ZZEventStage = _UID02603GV.ZZPanels["UID02603G", "stage"];
				oWebWxfPanel.VIEW_STATUS = _UID02603GV.ZZPanels.getVContexts("UID02603G", "view_status");

				// ROLE_CODE is taken from the panel entry of screen UID02603A, key XROLE_CODE,
				// rather than from this screen.
				entity.ROLE_CODE = _UID02603GV.ZZPanels["UID02603A", "XROLE_CODE"]; 
            }

			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
            // The model receives the shared _XEventArgs, so UDEF_CODE and any lookup data set
            // above go with the entity.
            UID02603GE oMsg = _UID02603GM.Retrieves(_XEventArgs, entity);
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oMsg.DATA_STATUS_CODE);
            foreach (LogisticException oException in oMsg.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oException.Name + " - " + oException.Logistic + " - " + oException.Refx);
            }
			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oMsg.Exceptions.Count );
			ZZTrace.Debug(ZFILE_NAME, oMsg.ROLE_CODE );
			ZZTrace.Debug(ZFILE_NAME, oMsg.VART_CODE );

            // Both branches apply the same rule: a Verified result replaces the view's entity and
            // takes status and stage from the event; any other status leaves the displayed entity
            // as it was.
            if (cDefined_Code == "LOOKUP")
            {
                if (oMsg.DATA_STATUS_CODE == DataStatus.Verified)
                {
                    _UID02603GV.Entity = oMsg;
                    _UID02603GV.ZZVIEW_STATUS_CODE = _UID02603GV.ZZEventStatus;
                    _UID02603GV.ZZVIEW_STAGEU_CODE = _UID02603GV.ZZEventStage;
                }
            }
            else
            {
                if (oMsg.DATA_STATUS_CODE == DataStatus.Verified)
                {
                    _UID02603GV.Entity = oMsg;
                    _UID02603GV.ZZVIEW_STATUS_CODE = _UID02603GV.ZZEventStatus;
                    _UID02603GV.ZZVIEW_STAGEU_CODE = _UID02603GV.ZZEventStage;
                }
            }
            // Set whatever the status, replacing any earlier list on the view.
            _UID02603GV.Exceptions = oMsg.Exceptions;
        }

        /// <summary>
        /// The model fills in default values; the transaction is committed and the result shown
        /// only when no exceptions came back.
        /// </summary>
        public override void OnDefault()
        {
            UID02603GE oMsg = _UID02603GM.Default(_UID02603GV.Entity);
            if (oMsg.Exceptions.Count == 0)
            {
                // The commit comes before the entity is copied. If Commit throws, Process catches
                // it and rolls back, and the view keeps its old entity.
                base.Trans.Commit();
                _UID02603GV.Entity = oMsg;
                _UID02603GV.ZZVIEW_STATUS_CODE = _UID02603GV.ZZEventStatus;
                _UID02603GV.ZZVIEW_STAGEU_CODE = _UID02603GV.ZZEventStage;
            }

            _UID02603GV.Exceptions = oMsg.Exceptions;
        }

        /// <summary>
        /// Same flow as OnDefault, plus tracing of the status code and of each exception returned
        /// by the model.
        /// </summary>
        public override void OnUpdate()
        {             
            UID02603GE oMsg = _UID02603GM.Update(_UID02603GV.Entity);
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oMsg.DATA_STATUS_CODE);
            foreach (LogisticException oException in oMsg.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oException.Name + " - " + oException.Logistic + " - " + oException.Refx);
            }
			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oMsg.Exceptions.Count );

            if (oMsg.Exceptions.Count == 0)
            {
                base.Trans.Commit();
                _UID02603GV.Entity = oMsg;
                _UID02603GV.ZZVIEW_STATUS_CODE = _UID02603GV.ZZEventStatus;
                _UID02603GV.ZZVIEW_STAGEU_CODE = _UID02603GV.ZZEventStage;
            }

            _UID02603GV.Exceptions = oMsg.Exceptions;
        }

        /// <summary>
        /// Same flow as OnUpdate, but the model inserts rather than updates.
        /// </summary>
        public override void OnAddNew()
        {
            UID02603GE oMsg = _UID02603GM.AddNew(_UID02603GV.Entity);
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oMsg.DATA_STATUS_CODE);
            foreach (LogisticException oException in oMsg.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oException.Name + " - " + oException.Logistic + " - " + oException.Refx);
            }
			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oMsg.Exceptions.Count );

            if (oMsg.Exceptions.Count == 0)
            {
                base.Trans.Commit();
                _UID02603GV.Entity = oMsg;
                _UID02603GV.ZZVIEW_STATUS_CODE = _UID02603GV.ZZEventStatus;
                _UID02603GV.ZZVIEW_STAGEU_CODE = _UID02603GV.ZZEventStage;
            }

            _UID02603GV.Exceptions = oMsg.Exceptions;
        }

        /// <summary>
        /// After a successful delete and commit, OnRetrieve("NEXT") loads a following record using
        /// the keys still held in the view's entity.
        /// </summary>
        public override void OnDelete()
        {
            UID02603GE oMsg = _UID02603GM.Delete(_UID02603GV.Entity);
            if (oMsg.Exceptions.Count == 0)
            {
                base.Trans.Commit();
				// OnRetrieve sets the view's exceptions, but they are then replaced by the delete
				// result's empty list at the end of this method, so retrieval errors are not
				// shown.
				OnRetrieve("NEXT");
                _UID02603GV.ZZVIEW_STATUS_CODE = _UID02603GV.ZZEventStatus;
                _UID02603GV.ZZVIEW_STAGEU_CODE = _UID02603GV.ZZEventStage;
            }

            _UID02603GV.Exceptions = oMsg.Exceptions;
        }

        /// <summary>
        /// Passes the action code, defined code, current view status and the sender "UID02603G" to
        /// the model. Unlike the write handlers, this method does not commit.
        /// </summary>
        public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;

            _XEventArgs.STATUS_CODE = _UID02603GV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02603G"; 

            UID02603GE oMsg = _UID02603GM.UserDefine(_XEventArgs, _UID02603GV.Entity);
            if (oMsg.Exceptions.Count == 0)
            {
                _UID02603GV.Entity = oMsg;
                _UID02603GV.ZZVIEW_STATUS_CODE = _UID02603GV.ZZEventStatus;
                _UID02603GV.ZZVIEW_STAGEU_CODE = _UID02603GV.ZZEventStage;
                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }

            _UID02603GV.Exceptions = oMsg.Exceptions;
        }

        /// <summary>
        /// Order matters: the transaction must exist before the model gets it, and ZZLiveBlock must
        /// be set before Initialize. All handlers run inside base.Process on this one transaction.
        /// </summary>
        public override void Process()
        {
            try
            {
                Trans = new StreamContext(DbName);
                Trans.Writeable = true;
                _UID02603GM.Trans = this.Trans;
                _UID02603GM.ZZLiveBlock = _UID02603GV.ZZLiveBlock;
                _UID02603GM.Initialize();

                base.Process();
                ZZTrace.Debug(ZFILE_NAME, "Process");
            }
            catch (LogisticException oException)
            {
                // Only LogisticException is added to the view's exceptions; any other exception is
                // only traced.
                _UID02603GV.Exceptions.Add(oException);
                ZZTrace.Error(ZFILE_NAME, oException);
                try
                {
                    // A failing rollback is traced here, so the original error stays the one
                    // reported.
                    Trans.RollBack();
                }
                catch(Exception oTemp)
                {
                    ZZTrace.Error(ZFILE_NAME, oTemp);
                }
            }
            catch (Exception oException)
            {
                ZZTrace.Error(ZFILE_NAME, oException);
                try
                {
                    // A failing rollback is ignored on this path.
                    Trans.RollBack();
                }
                catch(Exception)
                {
                }
            }
            finally
            {
                // Runs on success and on failure, so the transaction is closed after each Process
                // call.
                Trans.Close();
                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
        }

        /// <summary>
        /// The view is initialised from the HttpContext first, because the values copied next come
        /// from it. DbName must be set here before Process opens the transaction.
        /// </summary>
        public override void OnInit(HttpContext objHttpContext)
        {
            _UID02603GV.OnInit(objHttpContext);

            DbName = _UID02603GV.DbName;
            ZZEventArgs = _UID02603GV.ZZEventArgs;
            ZZVIEW_STATUS_CODE = _UID02603GV.ZZVIEW_STATUS_CODE;
            _UID02603GM.ZZLOGON_ID = _UID02603GV.ZZLOGON_ID;

            _UID02603GV.setValue();
        }

        /// <summary>
        /// getValue runs before Render, so the view draws its current values.
        /// </summary>
        public override void Render(HtmlTextWriter objTextWriter)
        {
            _UID02603GV.getValue();
            _UID02603GV.Render(objTextWriter);
        }
    }


    /// <summary>
    /// Record for screen UID02603G. Only the six attributed properties map to ZNCFGTBM columns; the
    /// others carry status, security and audit values. String fields start as "" rather than null.
    /// </summary>
    public class UID02603GE : EntityObject
    {
        private String _ROLE_CODE = "";
        [AttributeMapping(TableName = "ZNCFGTBM", ColumnName = "ROLE_CODE")]
        public String ROLE_CODE { get { return _ROLE_CODE; } set { _ROLE_CODE = value; } }

        private String _VART_CODE = "";
        [AttributeMapping(TableName = "ZNCFGTBM", ColumnName = "VART_CODE")]
        public String VART_CODE { get { return _VART_CODE; } set { _VART_CODE = value; } }

        private String _VART_NAME01 = "";
        [AttributeMapping(TableName = "ZNCFGTBM", ColumnName = "VART_NAME01")]
        public String VART_NAME01 { get { return _VART_NAME01; } set { _VART_NAME01 = value; } }

        private String _VART_TP_CODE = "";
        [AttributeMapping(TableName = "ZNCFGTBM", ColumnName = "VART_TP_CODE")]
        public String VART_TP_CODE { get { return _VART_TP_CODE; } set { _VART_TP_CODE = value; } }

        private String _VART_VALUE = "";
        [AttributeMapping(TableName = "ZNCFGTBM", ColumnName = "VART_VALUE")]
        public String VART_VALUE { get { return _VART_VALUE; } set { _VART_VALUE = value; } }

        private Boolean _ACTIVE_BIT = false;
        [AttributeMapping(TableName = "ZNCFGTBM", ColumnName = "ACTIVE_BIT")]
        public Boolean ACTIVE_BIT { get { return _ACTIVE_BIT; } set { _ACTIVE_BIT = value; } }

        /// <summary>
        /// Errors from the model. An empty list is what the write handlers treat as success.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

        private string _DATA_ATVT_CODE = "";
        public string DATA_ATVT_CODE { get { return _DATA_ATVT_CODE; } set { _DATA_ATVT_CODE = value; } }

        /// <summary>
        /// Starts as Unproven; OnRetrieve shows a retrieved record only when the model sets this to
        /// Verified.
        /// </summary>
        private string _DATA_STATUS_CODE = DataStatus.Unproven;
        public string DATA_STATUS_CODE { get { return _DATA_STATUS_CODE; } set { _DATA_STATUS_CODE = value; } }

        private string _ATVT_CODE = "";
        public string ATVT_CODE { get { return _ATVT_CODE; } set { _ATVT_CODE = value; } }

        private string _P_DATA = "";
        public string P_DATA { get { return _P_DATA; } set { _P_DATA = value; } }

        private Wxf _Wxf = new Wxf();
        public Wxf Wxf { get { return _Wxf; } set { _Wxf = value; } }

        /// <summary>
        /// Key string for a row, read back by the PICKUP branch. E.g. ROLE_CODE "A" and VART_CODE
        /// "B" give Base64("ROLE_CODE=A") + "|" + Base64("VART_CODE=B").
        /// </summary>
        public string PK_DATA
        {
            get
            {
                return ZZGeneral.Base64Encoder("ROLE_CODE" + "=" + ROLE_CODE) + "|" + ZZGeneral.Base64Encoder("VART_CODE" + "=" + VART_CODE);
            }
        }

        private string _USECURITY_CODE1 = "";
        public string USECURITY_CODE1 { get { return _USECURITY_CODE1; } set { _USECURITY_CODE1 = value; } }

        private string _USECURITY_CODE2 = "";
        public string USECURITY_CODE2 { get { return _USECURITY_CODE2; } set { _USECURITY_CODE2 = value; } }

        private string _USECURITY_CODE3 = "";
        public string USECURITY_CODE3 { get { return _USECURITY_CODE3; } set { _USECURITY_CODE3 = value; } }

        private string _USECURITY_CODE4 = "";
        public string USECURITY_CODE4 { get { return _USECURITY_CODE4; } set { _USECURITY_CODE4 = value; } }

        private string _USECURITY_CODE5 = "";
        public string USECURITY_CODE5 { get { return _USECURITY_CODE5; } set { _USECURITY_CODE5 = value; } }

        private string _USECURITY_CODE6 = "";
        public string USECURITY_CODE6 { get { return _USECURITY_CODE6; } set { _USECURITY_CODE6 = value; } }

        private int _USECURITY_RIGHT = 50;
        public int USECURITY_RIGHT { get { return _USECURITY_RIGHT; } set { _USECURITY_RIGHT = value; } }

        private String _UZADD_DATE = "";
        public String UZADD_DATE { get { return _UZADD_DATE; } set { _UZADD_DATE = value; } }

        private String _UZADD_USER = "";
        public String UZADD_USER { get { return _UZADD_USER; } set { _UZADD_USER = value; } }

        private String _UZCHG_DATE = "";
        public String UZCHG_DATE { get { return _UZCHG_DATE; } set { _UZCHG_DATE = value; } }

        private String _UZCHG_USER = "";
        public String UZCHG_USER { get { return _UZCHG_USER; } set { _UZCHG_USER = value; } }
    }
}
