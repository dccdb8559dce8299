/*
 * Builds and renders one screen for rows of table ZNCFGTBM: an edit form for one record, a
 * column-restricted search box and a paged list. OnInit must run first. It loads the request and
 * window state, opens the shared StreamContext and reads the logon id and language from the live
 * session. It then builds the window, the lookup, the fixed and custom fields, the
 * permission-gated footer captions and the list panel. setValue copies the form controls into the
 * entity, and getValue copies the entity back into the controls. Render then builds the toolbar,
 * filters the list and writes the HTML.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Business.Routines;
using Ixlelin.Framework.Util;

using Ixlelin.Framework.UI;
using Dot.StreamObject;

namespace Ixlelin.UserPanel

{
    public class UID02603GV
    {

        /// <summary>
        /// Tag passed to ZZTrace in OnInit and Render so trace lines name this screen.
        /// </summary>
        private const string ZFILE_NAME   = "UID02603GV";
        /// <summary>
        /// Passed to the list panel as its ZZMUKI_EDITION in OnInit.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Created in OnInit, where it receives every field control and is then added to oWindow.
        /// </summary>
        private Ixlelin.Framework.UI.XForm oXForm;
        /// <summary>
        /// Created in OnInit from DbName and given to the converter, permission check, dbTab,
        /// window, lookup, option and dependency loaders, custom-field loader, toolbars and list
        /// panel. Render uses it, so OnInit must have run first.
        /// </summary>
        private StreamContext Trans;

        /// <summary>
        /// Replaced in OnInit by the panels built by dbTab. getValue writes the record keys under
        /// "UID02603G", while Render reads XROLE_CODE under "UID02603A" to filter the list.
        /// </summary>
        private Ixlelin.Framework.UI.WebPanels objWebPanels = new Ixlelin.Framework.UI.WebPanels();
        private Ixlelin.Framework.Business.XEventArgs objXEventArgs = new Ixlelin.Framework.Business.XEventArgs();

        /// <summary>
        /// Uses Trans; its AccessRight result in OnInit decides whether the footer captions are
        /// added to the form.
        /// </summary>
        private Ixlelin.Framework.ZZDocsPermission _DocsPermission = new Ixlelin.Framework.ZZDocsPermission();

        /// <summary>
        /// String-keyed request and window state. OnInit initialises it from the HttpContext before
        /// any key is read. setValue tests "IsPostBack", and Render writes the view status and
        /// stage back and hands the whole object to the window.
        /// </summary>
        private Ixlelin.Framework.UI.XStatus       _STATUS_DATA     = new Ixlelin.Framework.UI.XStatus();
        /// <summary>
        /// Search text box. Its Text, exposed as ZZLookup, must be non-empty together with
        /// _WebOption.Text for Render to add a search clause.
        /// </summary>
        private Ixlelin.Framework.UI.WebLookup     _WebLookup       = new Ixlelin.Framework.UI.WebLookup();
        /// <summary>
        /// Drop-down of searchable columns named "Txt_Quick_Field"; each entry's value is a
        /// table.column name or ZZLOOKUP_ANY_COLUMN.
        /// </summary>
        private Ixlelin.Framework.UI.WebOption     _WebOption       = new Ixlelin.Framework.UI.WebOption();

        /// <summary>
        /// Root container that receives the panels, lookup, form, list and toolbar, and renders
        /// them all at the end of Render.
        /// </summary>
        private Ixlelin.Framework.UI.Window        oWindow          = new  Ixlelin.Framework.UI.Window();
        /// <summary>
        /// Replaced in Render by the buttons built by dbToolbar before being added to the window.
        /// </summary>
        private Ixlelin.Framework.UI.WebBTNS       objWebBTNS       = new Ixlelin.Framework.UI.WebBTNS();

        /// <summary>
        /// Paged list panel named "Wxf", set up in OnInit and filtered and processed in Render.
        /// </summary>
        private Ixlelin.Framework.UI.WebCellsPanel _WebCellsPanel   = new Ixlelin.Framework.UI.WebCellsPanel();


		//KHAI BAO BIEN CAP PHAN QUYEN TRUY XUAT DU LIEU //

		private Ixlelin.Framework.UI.WebCaption objZNCFGTBM_USECURITY_CODE1 = new Ixlelin.Framework.UI.WebCaption();
		
		/// <summary>
		/// Captions 1 to 6, the audit fields, USECURITY_RIGHT and USTAGE_CODE join the form only
		/// when the permission check in OnInit passes. getValue fills all of them except
		/// USTAGE_CODE, which Render fills from the view stage.
		/// </summary>
		private Ixlelin.Framework.UI.WebCaption objZNCFGTBM_USECURITY_CODE2 = new Ixlelin.Framework.UI.WebCaption();
		
		private Ixlelin.Framework.UI.WebCaption objZNCFGTBM_USECURITY_CODE3 = new Ixlelin.Framework.UI.WebCaption();
		
		private Ixlelin.Framework.UI.WebCaption objZNCFGTBM_USECURITY_CODE4 = new Ixlelin.Framework.UI.WebCaption();
		
		private Ixlelin.Framework.UI.WebCaption objZNCFGTBM_USECURITY_CODE5 = new Ixlelin.Framework.UI.WebCaption();
		
		private Ixlelin.Framework.UI.WebCaption objZNCFGTBM_USECURITY_CODE6 = new Ixlelin.Framework.UI.WebCaption();
		
		private Ixlelin.Framework.UI.WebCaption objZNCFGTBM_UZADD_DATE = new Ixlelin.Framework.UI.WebCaption();
		
		private Ixlelin.Framework.UI.WebCaption objZNCFGTBM_UZADD_USER = new Ixlelin.Framework.UI.WebCaption();
		
		private Ixlelin.Framework.UI.WebCaption objZNCFGTBM_UZCHG_DATE = new Ixlelin.Framework.UI.WebCaption();
		
		private Ixlelin.Framework.UI.WebCaption objZNCFGTBM_UZCHG_USER = new Ixlelin.Framework.UI.WebCaption();
		
		private Ixlelin.Framework.UI.WebCaption objZNCFGTBM_USECURITY_RIGHT = new Ixlelin.Framework.UI.WebCaption();
		
		private Ixlelin.Framework.UI.WebCaption objZNCFGTBM_USTAGE_CODE = new Ixlelin.Framework.UI.WebCaption();


        //KHAI BAO BIEN//
		private Ixlelin.Framework.UI.WebHideBox objDATA_VFS_UXDIR_CODE  = new Ixlelin.Framework.UI.WebHideBox();	

		/// <summary>
		/// Caption with the fixed text "UID02603G"; OnInit adds it whether or not the permission
		/// check passes.
		/// </summary>
		private Ixlelin.Framework.UI.WebCaption objZNCFGTBM_XUID_CODE = new Ixlelin.Framework.UI.WebCaption();

        /// <summary>
        /// Collects every custom-field control built in OnInit, in the order the definitions
        /// arrive.
        /// </summary>
        private List<AComponent>  _ZZCDFElect   = new  List<AComponent>();

        /// <summary>
        /// Handed to oWindow in Render just before the window is drawn.
        /// </summary>
        public List<LogisticException> Exceptions  = new List<LogisticException>();


        private string _ATVT_CODE   = "";

        /// <summary>
        /// Key used for captions, permission, dbTab, option and dependency lookups, and toolbars;
        /// OnInit sets it again before use.
        /// </summary>
        private string UID_CODE      = "UID02603G";

        private string _DbName             = "";
        
		/// <summary>
		/// Starts as "NONE" and is exposed through DATA_STATUS_CODE; the toolbars in Render read
		/// the entity's DATA_STATUS_CODE instead.
		/// </summary>
		private string _DATA_STATUS_CODE = "NONE";		
		private string _LOGON_LANG        = "";
        private string _ZZLiveBlock		= "";
        private string _ZZEventOpts		= "";
        private string _ZZVIEW_STATUS_CODE = "";
        private string _ZZVIEW_STAGEU_CODE = "";
        
		private string _ZZEventStatus	= "";
		private string _ZZEventStage	= "";
		private string _ZZEventArgs		= "";
        private string _ZZLOGON_ID = "";

        private Ixlelin.Framework.Util.XConvert _Convert = new Ixlelin.Framework.Util.XConvert();
        private Ixlelin.Framework.ZZCaptions  _Captions  = new Ixlelin.Framework.ZZCaptions();

        /// <summary>
        /// The record shown by the form. setValue fills it from the controls, getValue displays it,
        /// and Entity replaces it.
        /// </summary>
        private UID02603GE _UID02603GEntity = new UID02603GE();

        private Ixlelin.Framework.UI.WebTextBox objZNCFGTBM_ROLE_CODE = new Ixlelin.Framework.UI.WebTextBox();		
		
        private Ixlelin.Framework.UI.WebTextBox objZNCFGTBM_VART_CODE = new Ixlelin.Framework.UI.WebTextBox();		
		
        private Ixlelin.Framework.UI.WebTextBox objZNCFGTBM_VART_NAME01 = new Ixlelin.Framework.UI.WebTextBox();		
		
        /// <summary>
        /// Choice control whose options are loaded from OPT_VART_TP_CODE in OnInit.
        /// </summary>
        private Ixlelin.Framework.UI.WebOption objZNCFGTBM_VART_TP_CODE = new Ixlelin.Framework.UI.WebOption();		
		
        private Ixlelin.Framework.UI.WebTextBox objZNCFGTBM_VART_VALUE = new Ixlelin.Framework.UI.WebTextBox();		
		
        /// <summary>
        /// setValue converts its Text to a bool and getValue converts the bool back to text.
        /// </summary>
        private Ixlelin.Framework.UI.WebCheckBox objZNCFGTBM_ACTIVE_BIT = new Ixlelin.Framework.UI.WebCheckBox();
		
        /// <summary>
        /// Does no setup; all controls are configured in OnInit.
        /// </summary>
        public UID02603GV()
        {

        }

		/// <summary>
		/// On the first request, when "IsPostBack" is empty, a non-empty lnk_ request parameter
		/// overrides the key field typed on the form. On a postback the control text stands.
		/// Example: a first load with lnk_ZNCFGTBM_VART_CODE=A1 and an empty box gives VART_CODE
		/// "A1".
		/// </summary>
		public void setValue()
		{
            _UID02603GEntity.ROLE_CODE = _Convert.ToString(this.objZNCFGTBM_ROLE_CODE.Text);
             if (this._STATUS_DATA["IsPostBack"] == "")
             {
                 // An empty parameter does not override, so the text box value from the previous
                 // line is kept.
                 if (ZZGeneral.XRequest("lnk_ZNCFGTBM_ROLE_CODE") != "")
                     _UID02603GEntity.ROLE_CODE = ZZGeneral.XRequest("lnk_ZNCFGTBM_ROLE_CODE");
             }
			
            _UID02603GEntity.VART_CODE = _Convert.ToString(this.objZNCFGTBM_VART_CODE.Text);
             if (this._STATUS_DATA["IsPostBack"] == "")
             {
                 if (ZZGeneral.XRequest("lnk_ZNCFGTBM_VART_CODE") != "")
                     _UID02603GEntity.VART_CODE = ZZGeneral.XRequest("lnk_ZNCFGTBM_VART_CODE");
             }
			
            // Non-key fields come only from their controls and have no request override.
            _UID02603GEntity.VART_NAME01 = _Convert.ToString(this.objZNCFGTBM_VART_NAME01.Text);
			
            _UID02603GEntity.VART_TP_CODE = _Convert.ToString(this.objZNCFGTBM_VART_TP_CODE.Text);
			
            _UID02603GEntity.VART_VALUE = _Convert.ToString(this.objZNCFGTBM_VART_VALUE.Text);
			
            // How the checkbox text maps to true or false is decided by XConvert.ToBoolean.
            _UID02603GEntity.ACTIVE_BIT = _Convert.ToBoolean(this.objZNCFGTBM_ACTIVE_BIT.Text);
        }

        /// <summary>
        /// Besides filling the controls, this stores both record keys in the panel collection under
        /// "UID02603G" so the window can carry them.
        /// </summary>
        public void getValue()
        {
            objWebPanels["UID02603G","XROLE_CODE"] = _Convert.ToString(_UID02603GEntity.ROLE_CODE);
            objWebPanels["UID02603G","XVART_CODE"] = _Convert.ToString(_UID02603GEntity.VART_CODE);
			
            this.objZNCFGTBM_ROLE_CODE.Text = _Convert.ToString(_UID02603GEntity.ROLE_CODE);
			
            this.objZNCFGTBM_VART_CODE.Text = _Convert.ToString(_UID02603GEntity.VART_CODE);
			
            this.objZNCFGTBM_VART_NAME01.Text = _Convert.ToString(_UID02603GEntity.VART_NAME01);
			
            this.objZNCFGTBM_VART_TP_CODE.Text = _Convert.ToString(_UID02603GEntity.VART_TP_CODE);
			
            this.objZNCFGTBM_VART_VALUE.Text = _Convert.ToString(_UID02603GEntity.VART_VALUE);
			
            // The checkbox receives the string form of the entity's bool value.
            this.objZNCFGTBM_ACTIVE_BIT.Text = _Convert.ToString(_UID02603GEntity.ACTIVE_BIT);
			
			// KHI CO YEU CAU THI THUC THỊ DIEU KIEN CÁC FIELD TRÊN FORM KHI RENDER FORM//
			
			
			this.objZNCFGTBM_USECURITY_CODE1.Text = _UID02603GEntity.USECURITY_CODE1;
			
			this.objZNCFGTBM_USECURITY_CODE2.Text = _UID02603GEntity.USECURITY_CODE2;
			
			this.objZNCFGTBM_USECURITY_CODE3.Text = _UID02603GEntity.USECURITY_CODE3;
			
			this.objZNCFGTBM_USECURITY_CODE4.Text = _UID02603GEntity.USECURITY_CODE4;
			
			this.objZNCFGTBM_USECURITY_CODE5.Text = _UID02603GEntity.USECURITY_CODE5;
			
			this.objZNCFGTBM_USECURITY_CODE6.Text = _UID02603GEntity.USECURITY_CODE6;
			
			
			this.objZNCFGTBM_USECURITY_RIGHT.Text = _UID02603GEntity.USECURITY_RIGHT.ToString();
			
			// Audit values are shown without conversion.
			this.objZNCFGTBM_UZADD_DATE.Text = _UID02603GEntity.UZADD_DATE;
			
			this.objZNCFGTBM_UZADD_USER.Text = _UID02603GEntity.UZADD_USER;
			
			this.objZNCFGTBM_UZCHG_DATE.Text = _UID02603GEntity.UZCHG_DATE;
			
			this.objZNCFGTBM_UZCHG_USER.Text = _UID02603GEntity.UZCHG_USER;

        }

        /// <summary>
        /// Steps run in a fixed order. The state is read first, then Trans is opened, then captions
        /// are loaded before any Caption call. All fields are added before the dependencies are
        /// attached, and oWindow.OnInit runs last, once every part has been added.
        /// </summary>
        public void OnInit(HttpContext objHttpContext)
        {
            Ixlelin.Framework.Business.AComponent oComponent;


			UID_CODE = "UID02603G";
            // Overwrites any DbName set by a caller; Trans and every component below use this
            // value.
            DbName = ZZGeneral.DbName();

            // Must run before the indexer reads below, which take their values from this request's
            // state.
            _STATUS_DATA.OnInit(objHttpContext);
            _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            // Same query code the list panel uses further down.
            _STATUS_DATA["ZZUSQL_CODE"] = "QID02603G";


            // Event status

            ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            // Key into the live-session store used a few lines below to find the logon id and
            // language.
            ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            LOGON_LANG = _STATUS_DATA["LOGON_LANG"];

            //View status

            ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            ZZEventStage = _STATUS_DATA["ZZEventStage"];
            ZZEventArgs = _STATUS_DATA["ZZEventArgs"];

            //Create Stage and Status

            ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];

            // Created only after DbName is known; everything built below shares it.
            Trans = new StreamContext(DbName); //DB

            ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
            // Shared live-session store. The entry for ZZLiveBlock gives LOGON_ID and, when the
            // state held no language, LOGON_LANG.
            XLiveManagement oLives = XLiveManagement.getInstance();
            oLives.DbName = DbName;
            ZZLOGON_ID = oLives[ZZLiveBlock].getValue("LOGON_ID");

            // A language already in the request state wins over the session's language.
            if (LOGON_LANG == "")
                LOGON_LANG = oLives[ZZLiveBlock].getValue("LOGON_LANG");

            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;

            // Replaces the field's instance; DbName must be set before LoadCaption further down.
            _Captions = new ZZCaptions();
            _Captions.DbName = DbName;



            _DocsPermission.Trans = Trans;

			//KHAI BAO WINDOW CHINH  DUNG PUSH FORM UI ,TOOLBAR UI....
			
            dbTab _dbTab      = new Ixlelin.Framework.UI.dbTab();

            // dbTab needs UID_CODE and Trans before Create; its panels then replace objWebPanels
            // and go into the window.
            _dbTab.UID_CODE = UID_CODE;
            _dbTab.Trans = Trans;
            _dbTab.Create();

            objWebPanels = _dbTab.Panels;


            oWindow.AddPanels(objWebPanels);

            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG = LOGON_LANG;

            // Used only to read the ZZLOOKUP_ANY_COLUMN setting below.
            ZZSetting _setting = new ZZSetting();

            _setting.Trans = Trans;

            // Loads captions once; every Caption call after this line depends on it.
            _Captions.LoadCaption();

            _WebOption.Name = "Txt_Quick_Field";
            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";

            // The second argument "YES" is passed along with the setting name. When the result is
            // true, an "any column" entry is added first and the column drop-down is marked
            // HIDDEN.
            bool allowAnyColumn = _setting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");

            if (allowAnyColumn)
            {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }

            // Each value is a table.column name; Render passes the chosen one to AddXWhereClause.
            _WebOption.Add("ZNCFGTBM.ROLE_CODE", _Captions.Caption(UID_CODE, "lbl_ROLE_CODE"));
            _WebOption.Add("ZNCFGTBM.VART_CODE", _Captions.Caption(UID_CODE, "lbl_VART_CODE"));
            _WebOption.Add("ZNCFGTBM.VART_NAME01", _Captions.Caption(UID_CODE, "lbl_VART_NAME01"));
            _WebOption.Add("ZNCFGTBM.VART_TP_CODE", _Captions.Caption(UID_CODE, "lbl_VART_TP_CODE"));
            _WebOption.Add("ZNCFGTBM.VART_VALUE", _Captions.Caption(UID_CODE, "lbl_VART_VALUE"));

            // Query code the lookup uses for its own data.
            _WebLookup.UGET_CODE = "QDD02603G";

            _WebLookup.Trans = Trans;
            _WebLookup.DbName = DbName;

            _WebLookup.XWebOption = _WebOption;

            oWindow.AddLookUp(_WebLookup);

            // XOption, XDepend and ZZCDF each need UID_CODE and Trans before their Process call.
            XOption oXOption      = new XOption();

            oXOption.UID_CODE = UID_CODE;
            oXOption.Trans = Trans;

            XDepend oXDepend = new XDepend();

            oXDepend.UID_CODE = UID_CODE;
            oXDepend.Trans = Trans;

            ZZCDF oZZCDF = new ZZCDF();

            oZZCDF.UID_CODE = UID_CODE;
            oZZCDF.Trans = Trans;

            oXForm = new XForm();
            
			oXForm.UID_CODE = UID_CODE;

            oXForm.DbName = DbName;
			
			
		// objZNCFGTBM_ROLE_CODE KHAI BAO CHO FIELD ZNCFGTBM.ROLE_CODE TREN FORM UI_


        objZNCFGTBM_ROLE_CODE.Name = "Txt_ZNCFGTBM_ROLE_CODE";
        objZNCFGTBM_ROLE_CODE.OnBlurEvents = "";
        objZNCFGTBM_ROLE_CODE.Length = 12;
        objZNCFGTBM_ROLE_CODE.Height = 0;
        objZNCFGTBM_ROLE_CODE.Decimal_Point = 0;
        // STATUS_CODE lists data states per field: empty for ROLE_CODE and VART_NAME01, "ADDNEW"
        // for VART_CODE and VART_TP_CODE, and "ADDNEW,UPDATE" for VART_VALUE and ACTIVE_BIT. The
        // form interprets them.
        objZNCFGTBM_ROLE_CODE.STATUS_CODE = "";
        // ROLE_CODE is the only fixed field not marked compulsory.
        objZNCFGTBM_ROLE_CODE.Compulsory  = false;
        objZNCFGTBM_ROLE_CODE.Caption     = _Captions.Caption(UID_CODE,"lbl_ROLE_CODE");
        objZNCFGTBM_ROLE_CODE.COLSPAN = 1;
        objZNCFGTBM_ROLE_CODE.ROWSPAN = 1;
        // Index orders the fields: ROLE_CODE 102000, the hidden directory box 102002, VART_CODE
        // 104000, then 105000 to 108000. Custom fields use their ORDINAL on the same property.
        objZNCFGTBM_ROLE_CODE.Index   = 102000;
        objZNCFGTBM_ROLE_CODE.NEW_LINE = true;
        objZNCFGTBM_ROLE_CODE.NEW_CELL = true;
        objZNCFGTBM_ROLE_CODE.LINE_REVEAL = false;

        oXForm.AddObject(objZNCFGTBM_ROLE_CODE);

		
		// objZNCFGTBM_VART_CODE KHAI BAO CHO FIELD ZNCFGTBM.VART_CODE TREN FORM UI_


        objZNCFGTBM_VART_CODE.Name = "Txt_ZNCFGTBM_VART_CODE";
        objZNCFGTBM_VART_CODE.OnBlurEvents = "";
        objZNCFGTBM_VART_CODE.Length = 25;
        objZNCFGTBM_VART_CODE.Height = 0;
        objZNCFGTBM_VART_CODE.Decimal_Point = 0;
        objZNCFGTBM_VART_CODE.STATUS_CODE = "ADDNEW";
        objZNCFGTBM_VART_CODE.Compulsory  = true;
        objZNCFGTBM_VART_CODE.Caption     = _Captions.Caption(UID_CODE,"lbl_VART_CODE");
        objZNCFGTBM_VART_CODE.COLSPAN = 1;
        objZNCFGTBM_VART_CODE.ROWSPAN = 1;
        objZNCFGTBM_VART_CODE.Index   = 104000;
        objZNCFGTBM_VART_CODE.NEW_LINE = true;
        objZNCFGTBM_VART_CODE.NEW_CELL = true;
        objZNCFGTBM_VART_CODE.LINE_REVEAL = false;

        oXForm.AddObject(objZNCFGTBM_VART_CODE);

		
		// objZNCFGTBM_VART_NAME01 KHAI BAO CHO FIELD ZNCFGTBM.VART_NAME01 TREN FORM UI_


        objZNCFGTBM_VART_NAME01.Name = "Txt_ZNCFGTBM_VART_NAME01";
        objZNCFGTBM_VART_NAME01.OnBlurEvents = "";
        objZNCFGTBM_VART_NAME01.Length = 40;
        objZNCFGTBM_VART_NAME01.Height = 0;
        objZNCFGTBM_VART_NAME01.Decimal_Point = 0;
        objZNCFGTBM_VART_NAME01.STATUS_CODE = "";
        objZNCFGTBM_VART_NAME01.Compulsory  = true;
        objZNCFGTBM_VART_NAME01.Caption     = _Captions.Caption(UID_CODE,"lbl_VART_NAME01");
        objZNCFGTBM_VART_NAME01.COLSPAN = 1;
        objZNCFGTBM_VART_NAME01.ROWSPAN = 1;
        objZNCFGTBM_VART_NAME01.Index   = 105000;
        objZNCFGTBM_VART_NAME01.NEW_LINE = true;
        objZNCFGTBM_VART_NAME01.NEW_CELL = true;
        objZNCFGTBM_VART_NAME01.LINE_REVEAL = false;

        oXForm.AddObject(objZNCFGTBM_VART_NAME01);

		
		// objZNCFGTBM_VART_TP_CODE KHAI BAO CHO FIELD ZNCFGTBM.VART_TP_CODE TREN FORM UI_


        objZNCFGTBM_VART_TP_CODE.Name = "Txt_ZNCFGTBM_VART_TP_CODE";
        objZNCFGTBM_VART_TP_CODE.OnBlurEvents = "";
        objZNCFGTBM_VART_TP_CODE.Length = 10;
        objZNCFGTBM_VART_TP_CODE.Height = 0;
        objZNCFGTBM_VART_TP_CODE.Decimal_Point = 0;
        objZNCFGTBM_VART_TP_CODE.STATUS_CODE = "ADDNEW";
        objZNCFGTBM_VART_TP_CODE.Compulsory  = true;
        objZNCFGTBM_VART_TP_CODE.Caption     = _Captions.Caption(UID_CODE,"lbl_VART_TP_CODE");
        objZNCFGTBM_VART_TP_CODE.COLSPAN = 1;
        objZNCFGTBM_VART_TP_CODE.ROWSPAN = 1;
        objZNCFGTBM_VART_TP_CODE.Index   = 106000;
        objZNCFGTBM_VART_TP_CODE.NEW_LINE = true;
        objZNCFGTBM_VART_TP_CODE.NEW_CELL = true;
        objZNCFGTBM_VART_TP_CODE.LINE_REVEAL = false;

        oXForm.AddObject(objZNCFGTBM_VART_TP_CODE);
		
            // The option list is loaded after the control joins the form and is then assigned to
            // it.
            oXOption.OPT_CODE = "OPT_VART_TP_CODE";

            oXOption.Process();


            objZNCFGTBM_VART_TP_CODE.Option = oXOption.Option;
			
		
		// objZNCFGTBM_VART_VALUE KHAI BAO CHO FIELD ZNCFGTBM.VART_VALUE TREN FORM UI_


        objZNCFGTBM_VART_VALUE.Name = "Txt_ZNCFGTBM_VART_VALUE";
        objZNCFGTBM_VART_VALUE.OnBlurEvents = "";
        objZNCFGTBM_VART_VALUE.Length = 25;
        objZNCFGTBM_VART_VALUE.Height = 0;
        objZNCFGTBM_VART_VALUE.Decimal_Point = 0;
        objZNCFGTBM_VART_VALUE.STATUS_CODE = "ADDNEW,UPDATE";
        objZNCFGTBM_VART_VALUE.Compulsory  = true;
        objZNCFGTBM_VART_VALUE.Caption     = _Captions.Caption(UID_CODE,"lbl_VART_VALUE");
        objZNCFGTBM_VART_VALUE.COLSPAN = 1;
        objZNCFGTBM_VART_VALUE.ROWSPAN = 1;
        objZNCFGTBM_VART_VALUE.Index   = 107000;
        objZNCFGTBM_VART_VALUE.NEW_LINE = true;
        objZNCFGTBM_VART_VALUE.NEW_CELL = true;
        objZNCFGTBM_VART_VALUE.LINE_REVEAL = false;

        oXForm.AddObject(objZNCFGTBM_VART_VALUE);

		
		// objZNCFGTBM_ACTIVE_BIT KHAI BAO CHO FIELD ZNCFGTBM.ACTIVE_BIT TREN FORM UI_


        objZNCFGTBM_ACTIVE_BIT.Name = "Txt_ZNCFGTBM_ACTIVE_BIT";
        objZNCFGTBM_ACTIVE_BIT.OnBlurEvents = "";
        // Length 0 for the checkbox, where other fields give a character width.
        objZNCFGTBM_ACTIVE_BIT.Length = 0;
        objZNCFGTBM_ACTIVE_BIT.Height = 0;
        objZNCFGTBM_ACTIVE_BIT.Decimal_Point = 0;
        objZNCFGTBM_ACTIVE_BIT.STATUS_CODE = "ADDNEW,UPDATE";
        objZNCFGTBM_ACTIVE_BIT.Compulsory  = true;
        objZNCFGTBM_ACTIVE_BIT.Caption     = _Captions.Caption(UID_CODE,"lbl_ACTIVE_BIT");
        objZNCFGTBM_ACTIVE_BIT.COLSPAN = 1;
        objZNCFGTBM_ACTIVE_BIT.ROWSPAN = 1;
        objZNCFGTBM_ACTIVE_BIT.Index   = 108000;
        objZNCFGTBM_ACTIVE_BIT.NEW_LINE = true;
        objZNCFGTBM_ACTIVE_BIT.NEW_CELL = true;
        objZNCFGTBM_ACTIVE_BIT.LINE_REVEAL = false;

        oXForm.AddObject(objZNCFGTBM_ACTIVE_BIT);

		
            // Loads the custom-field definitions for this screen; the loop builds one control per
            // definition.
            oZZCDF.Process();

            foreach (VContexts _context in oZZCDF.ZZCDFS)
            {

                // CDF_TP_CODE "D" gives a date box, "L" a checkbox and "N" a number box; any other
                // code, including empty, gives a text box.
                if (_context.getValue("CDF_TP_CODE") == "D")
                {
                    oComponent = new WebDateBox();
                }
                else if (_context.getValue("CDF_TP_CODE") == "L")
                {
                    oComponent = new WebCheckBox();
                }
                else if (_context.getValue("CDF_TP_CODE") == "N")
                {
                    oComponent = new WebFloatBox();
                }
                else
                {
                    oComponent = new WebTextBox();
                }

                // Example: CDF_CODE "REF" yields the control name "Txt_CDF_REF".
                oComponent.Name = "Txt_CDF_" + _context.getValue("CDF_CODE");
                oComponent.Length = _context.getInteger("CDF_LENGTH");

                // Custom fields get Height 1, whereas the fixed fields use 0.
                oComponent.Height = 1;
                oComponent.Decimal_Point = _context.getInteger("DECIMAL_POINT");

                oComponent.STATUS_CODE = _context.getValue("STATUS_CODE");
                // A nullable column makes the field optional; a non-nullable one makes it
                // compulsory.
                oComponent.Compulsory = !_context.getBoolean("COLUMN_NULLABLE");

                // A LABEL_ID takes the translated caption; without one, the raw CDF_NAME01 text is
                // shown.
                if (_context.getValue("LABEL_ID") != "")
                {
                    oComponent.Caption = _Captions.Caption(UID_CODE, _context.getValue("LABEL_ID"));
                }
                else
                {
                    oComponent.Caption = _context.getValue("CDF_NAME01");
                }

                oComponent.COLSPAN = 1;
                oComponent.ROWSPAN = 1;
                oComponent.Index = _context.getInteger("ORDINAL");

                oComponent.NEW_LINE = true;
                oComponent.NEW_CELL = true;
                oComponent.LINE_REVEAL = false;

                // Each control goes both into _ZZCDFElect and onto the form.
                _ZZCDFElect.Add(oComponent);

                oXForm.AddObject(oComponent);

            }

			//KHAI BAO CAC FOOTER TREN FORM UI //


            if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE"))
            {
				// NEW_LINE is set on captions 1, 3 and 5, RIGHT and the two date captions, so they
				// pair on rows: 1 and 2, 3 and 4, 5 and 6, RIGHT and stage, add date and user,
				// change date and user.
				objZNCFGTBM_USECURITY_CODE1.NEW_LINE = true;
				objZNCFGTBM_USECURITY_CODE1.Name = "Txt_ZNCFGTBM_USECURITY_CODE1";
				objZNCFGTBM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
				oXForm.AuthObject(objZNCFGTBM_USECURITY_CODE1);
				
				objZNCFGTBM_USECURITY_CODE2.Name = "Txt_ZNCFGTBM_USECURITY_CODE2";
				objZNCFGTBM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
				oXForm.AuthObject(objZNCFGTBM_USECURITY_CODE2);
				
				objZNCFGTBM_USECURITY_CODE3.NEW_LINE = true;
				objZNCFGTBM_USECURITY_CODE3.Name = "Txt_ZNCFGTBM_USECURITY_CODE3";
				objZNCFGTBM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
				oXForm.AuthObject(objZNCFGTBM_USECURITY_CODE3);
				
				objZNCFGTBM_USECURITY_CODE4.Name = "Txt_ZNCFGTBM_USECURITY_CODE4";
				objZNCFGTBM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
				oXForm.AuthObject(objZNCFGTBM_USECURITY_CODE4);
				
				objZNCFGTBM_USECURITY_CODE5.NEW_LINE = true;
				objZNCFGTBM_USECURITY_CODE5.Name = "Txt_ZNCFGTBM_USECURITY_CODE5";
				objZNCFGTBM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
				oXForm.AuthObject(objZNCFGTBM_USECURITY_CODE5);
				
				objZNCFGTBM_USECURITY_CODE6.Name = "Txt_ZNCFGTBM_USECURITY_CODE6";
				objZNCFGTBM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
				oXForm.AuthObject(objZNCFGTBM_USECURITY_CODE6);
				
				objZNCFGTBM_USECURITY_RIGHT.NEW_LINE = true;
				objZNCFGTBM_USECURITY_RIGHT.Name = "Txt_ZNCFGTBM_USECURITY_RIGHT";
				objZNCFGTBM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
				oXForm.AuthObject(objZNCFGTBM_USECURITY_RIGHT);
				
				// Explicitly false so the stage stays on the same row as USECURITY_RIGHT.
				objZNCFGTBM_USTAGE_CODE.NEW_LINE = false;
				objZNCFGTBM_USTAGE_CODE.Name = "Txt_ZNCFGTBM_USTAGE_CODE";
				objZNCFGTBM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
				oXForm.AuthObject(objZNCFGTBM_USTAGE_CODE);
				
				objZNCFGTBM_UZADD_DATE.NEW_LINE = true; 
				objZNCFGTBM_UZADD_DATE.Name = "Txt_ZNCFGTBM_UZADD_DATE";
				objZNCFGTBM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
				oXForm.AuthObject(objZNCFGTBM_UZADD_DATE);
				
				objZNCFGTBM_UZADD_USER.Name = "Txt_ZNCFGTBM_UZADD_USER";
				objZNCFGTBM_UZADD_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_USER");
				oXForm.AuthObject(objZNCFGTBM_UZADD_USER);
				
				objZNCFGTBM_UZCHG_DATE.NEW_LINE = true; 
				objZNCFGTBM_UZCHG_DATE.Name = "Txt_ZNCFGTBM_UZCHG_DATE";
				objZNCFGTBM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
				oXForm.AuthObject(objZNCFGTBM_UZCHG_DATE);
				
				objZNCFGTBM_UZCHG_USER.Name = "Txt_ZNCFGTBM_UZCHG_USER";
				objZNCFGTBM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_USER");
				oXForm.AuthObject(objZNCFGTBM_UZCHG_USER);
            }

            // Added with AddObject and status HIDDEN, so it is on the form whatever the permission
            // result.
            objDATA_VFS_UXDIR_CODE.Name		= "Txt_DATA_VFS_UXDIR_CODE";
            objDATA_VFS_UXDIR_CODE.Caption	= _Captions.Caption(UID_CODE,"lbl_UXDIR_CODE"); 
            objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
            objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
            objDATA_VFS_UXDIR_CODE.Index    = 102002;
            objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";

            oXForm.AddObject(objDATA_VFS_UXDIR_CODE);

            objZNCFGTBM_XUID_CODE.NEW_LINE = true;
            objZNCFGTBM_XUID_CODE.Name = "Txt_ZNCFGTBM_XUID_CODE";
            objZNCFGTBM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
            objZNCFGTBM_XUID_CODE.Text = "UID02603G";

            oXForm.AuthObject(objZNCFGTBM_XUID_CODE);

            // Processed after all fields are on the form; the dependencies are then attached to
            // it.
            oXDepend.Process();

            oXForm.AddXDepend(oXDepend.Depends);

            oWindow.AddWebForm(oXForm);


            //KHAI BAO WINDOW PANELS CHUA DANH SACH //

            _WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
            // Runs the list query QID02603G and starts in VIEW status.
            _WebCellsPanel.Name = "Wxf";
            _WebCellsPanel.UID_CODE = UID_CODE;
            _WebCellsPanel.USQL_CODE = "QID02603G";
            _WebCellsPanel.STATUS_CODE = "VIEW";
            _WebCellsPanel.IsRender = true;
            _WebCellsPanel.DbName = DbName;

            // Shows 15 rows per page.
            _WebCellsPanel.PageSize = 15;

            // The panel's own OnInit runs before WxfLook_Up is switched on.
            _WebCellsPanel.OnInit(objHttpContext);
            _WebCellsPanel.WxfLook_Up = true;

            // The list is added to the window only when it has a query code.
            if (_WebCellsPanel.USQL_CODE != "")
            {
                oWindow.AddWxfPanel(_WebCellsPanel);
            }

            // DbName is set, and the window initialised, only after all its parts have been added.
            oWindow.DbName = DbName;
            oWindow.OnInit(objHttpContext);

        }

        /// <summary>
        /// Expects OnInit to have run and, for a record to be shown, Entity and getValue to have
        /// been applied. Toolbars are built first, then view state is pushed, the list is filtered
        /// and processed, and the window is rendered last.
        /// </summary>
        public void Render(HtmlTextWriter objTextWriter)
        {


            //View Status

            objWebPanels.setValue("UID02603G", "view_status", _WebCellsPanel.VIEW_STATUS);

            objWebPanels["UID02603G", "stage"] = ZZVIEW_STAGEU_CODE;

            //-------------------------------------------HIEN NUT LENH TREN TOOLBAR-----------------------------
			
            dbToolbar _dbToolbar = new dbToolbar();


            // The toolbar shows the UPDATE buttons, filtered by the record's data status.
            _dbToolbar.BTNS_CODE = "UPDATE;";
            _dbToolbar.UID_CODE  = UID_CODE;
            _dbToolbar.Trans     = Trans;
            _dbToolbar.DATA_STATUS_CODE = _UID02603GEntity.DATA_STATUS_CODE;

            _dbToolbar.Process();

            objWebBTNS = _dbToolbar.XWebBTNS;

            ZZBTNS _WBFUN      = new ZZBTNS();

            // Function buttons of class FUNS for this screen and "Basic_VFS", filtered by the
            // record's data status.
            _WBFUN.BTNS_CODE = "UID02603G_FUNS;Basic_VFS";
            _WBFUN.UID_CODE  = UID_CODE;
            _WBFUN.BTN_CLASS_CODE = "FUNS";
            _WBFUN.Trans          = Trans;
            _WBFUN.DATA_STATUS_CODE = _UID02603GEntity.DATA_STATUS_CODE;

            _WBFUN.Process();


            ZZBTNS _WBPrint = new ZZBTNS();

            // Print buttons of class PRINT; they also receive the view stage.
            _WBPrint.BTNS_CODE = "ADVANCE;UID02603G";
            _WBPrint.UID_CODE = UID_CODE;
            _WBPrint.BTN_CLASS_CODE = "PRINT";
            _WBPrint.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WBPrint.Trans = Trans;
            _WBPrint.DATA_STATUS_CODE = _UID02603GEntity.DATA_STATUS_CODE;

            _WBPrint.Process();

            oWindow.AddToolBar(objWebBTNS);

            //--------------------------------------------HIEN NUT LENH TREN TOOLBAR------------------------------


			
            objZNCFGTBM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;

                // Written back into the state so the next request reads the same view status and
                // stage in OnInit.
                _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
                _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;

            oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;


            _WebCellsPanel.Trans = Trans;

            _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;

            _WebCellsPanel.ZZEventArgs = ZZEventArgs;

            // The current record's key is handed to the list panel.
            _WebCellsPanel.Pointer_Value = _UID02603GEntity.PK_DATA;

            if (_WebCellsPanel.USQL_CODE != "")
            {
                // First filter: ROLE_CODE from panel "UID02603A", a different panel key from the
                // "UID02603G" that getValue writes.
                _WebCellsPanel.AddSimpleWhereClause("ZNCFGTBM", "ROLE_CODE", objWebPanels["UID02603A", "XROLE_CODE"]);

                // A search clause is added only when both a column choice and search text are
                // present.
                if (_WebOption.Text != "" && _WebLookup.Text != "")
                {
                    // Builds ";ZNCFGTBM.ROLE_CODE;ZNCFGTBM.VART_CODE;...", with a leading
                    // semicolon, for the any-column case.
                    string _Columns = "";

                    _Columns += ";ZNCFGTBM.ROLE_CODE";
                    _Columns += ";ZNCFGTBM.VART_CODE";
                    _Columns += ";ZNCFGTBM.VART_NAME01";
                    _Columns += ";ZNCFGTBM.VART_TP_CODE";
                    _Columns += ";ZNCFGTBM.VART_VALUE";

                    ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);


                    // Three cases. Text containing ";" is passed as a column list. Exactly
                    // "ZZLOOKUP_ANY_COLUMN" expands to the five columns above. Anything else is
                    // one column: option "ZNCFGTBM.VART_NAME01" with lookup "abc" gives
                    // AddXWhereClause("", "ZNCFGTBM.VART_NAME01", "abc").
                    if (_WebOption.Text.IndexOf(";") >= 0)
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
                    }
                    else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _Columns, _WebLookup.Text);
                    }
                    else
                    {
                        _WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
                    }
                }

                // Adds ROLE_CODE from the form's text box and LOGON_ID fixed to "Everyone" to the
                // filters already set.
                _WebCellsPanel.AddSimpleWhereClause("ZNCFGTBM", "ROLE_CODE", objZNCFGTBM_ROLE_CODE.Text);
                _WebCellsPanel.AddSimpleWhereClause("ZNCFGTBM", "LOGON_ID", "Everyone");
            }

            //---------------------------------------------------------------------------

            _WebCellsPanel.Process();

            // The window receives the updated state, the identity, Trans and Exceptions before it
            // draws.
            oWindow.WindowsStatus = _STATUS_DATA;

            oWindow.UID_CODE = "UID02603G";
            oWindow.Template = "";

            oWindow.Trans = Trans;
            oWindow.Exceptions = Exceptions;

            oWindow.Render(objTextWriter);
        }


        /// <summary>
        /// Setting it replaces the record; Render reads its DATA_STATUS_CODE and PK_DATA, so set it
        /// before Render.
        /// </summary>
        public UID02603GE Entity
        {
            set
            {
                _UID02603GEntity = value;
            }
            get { return _UID02603GEntity; }
        }

        /// <summary>
        /// Search text; Render needs it non-empty, together with ZZWebOption, to add a search
        /// clause.
        /// </summary>
        public string ZZLookup
        {
            set
            {
                _WebLookup.Text = value;
            }
            get { return _WebLookup.Text; }
        }

        /// <summary>
        /// Chosen search column or column list, read by Render to pick the kind of where clause.
        /// </summary>
        public string ZZWebOption
        {
            set
            {
                _WebOption.Text = value;
            }
            get { return _WebOption.Text; }
        }

        /// <summary>
        /// OnInit replaces this collection with the one from dbTab, so a value set before OnInit is
        /// lost.
        /// </summary>
        public WebPanels ZZPanels
        {
            set
            {
                objWebPanels = value;
            }
            get { return objWebPanels; }
        }

        /// <summary>
        /// OnInit overwrites this from ZZGeneral.DbName().
        /// </summary>
        public string DbName
        {
            set
            {
                _DbName = value;
            }
            get { return _DbName; }

        }

        /// <summary>
        /// OnInit loads this from the request state; it selects the live-session entry.
        /// </summary>
        public string ZZLiveBlock
        {
            set
            {
                _ZZLiveBlock = value;
            }
            get { return _ZZLiveBlock; }
        }

        /// <summary>
        /// OnInit fills this from the live session; the permission check uses it.
        /// </summary>
        public string ZZLOGON_ID
        {
            set
            {
                _ZZLOGON_ID = value;
            }
            get { return _ZZLOGON_ID; }
        }


        /// <summary>
        /// OnInit loads this from the request state.
        /// </summary>
        public string ZZEventOpts
        {
            set
            {
                _ZZEventOpts = value;
            }
            get { return _ZZEventOpts; }
        }

        /// <summary>
        /// Loaded in OnInit, written back to the state in Render and passed to the window and list.
        /// </summary>
        public string ZZVIEW_STATUS_CODE
        {
            set
            {
                _ZZVIEW_STATUS_CODE = value;
            }
            get { return _ZZVIEW_STATUS_CODE; }
        }

        /// <summary>
        /// Also sets the stage caption and filters the print buttons in Render.
        /// </summary>
        public string ZZVIEW_STAGEU_CODE
        {
            set
            {
                _ZZVIEW_STAGEU_CODE = value;
            }
            get { return _ZZVIEW_STAGEU_CODE; }
        }


        /// <summary>
        /// OnInit loads this from the request state.
        /// </summary>
        public string ZZEventStatus
        {
            set
            {
                _ZZEventStatus = value;

            }
            get { return _ZZEventStatus; }
        }

        /// <summary>
        /// OnInit loads this from the request state.
        /// </summary>
        public string ZZEventStage
        {
            set
            {
                _ZZEventStage = value;

            }
            get { return _ZZEventStage; }
        }

        /// <summary>
        /// Loaded in OnInit and passed to the list panel in Render.
        /// </summary>
        public string ZZEventArgs
        {
            set
            {
                _ZZEventArgs = value;
            }
            get { return _ZZEventArgs; }

        }

        /// <summary>
        /// Request-state value, or the session's language when that is empty; the window receives
        /// it.
        /// </summary>
        public string LOGON_LANG
        {
            set
            {
                _LOGON_LANG = value;
            }
            get { return _LOGON_LANG; }
        }


        public string ATVT_CODE
        {
            set
            {
                _ATVT_CODE = value;
            }
            get { return _ATVT_CODE; }
        }

        /// <summary>
        /// Starts as "NONE"; the toolbars read the entity's data status, not this property.
        /// </summary>
        public string DATA_STATUS_CODE
        {
            set
            {
                _DATA_STATUS_CODE = value;
            }

            get { return _DATA_STATUS_CODE; }

        }

    }

}
