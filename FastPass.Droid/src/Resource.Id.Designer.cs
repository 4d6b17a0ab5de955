#pragma warning disable 1591

namespace FastPass.Droid {
	
	
	public partial class Resource {
		
		public partial class Id {
			
			// gen::FastPass.Droid.Resource.Id.ALT
			public const int ALT = 2131492923;
			
			// gen::FastPass.Droid.Resource.Id.Arraw
			public const int Arraw = 2131493359;
			
			// gen::FastPass.Droid.Resource.Id.AttachDoctextView
			public const int AttachDoctextView = 2131493038;
			
			// gen::FastPass.Droid.Resource.Id.Btnnext_firm
			public const int Btnnext_firm = 2131493370;
			
			// gen::FastPass.Droid.Resource.Id.CD_BS
			public const int CD_BS = 2131493052;
			
			// gen::FastPass.Droid.Resource.Id.CD_PA
			public const int CD_PA = 2131493098;
			
			// gen::FastPass.Droid.Resource.Id.CD_TR
			public const int CD_TR = 2131493075;
			
			// gen::FastPass.Droid.Resource.Id.CTRL
			public const int CTRL = 2131492924;
			
			// gen::FastPass.Droid.Resource.Id.CommissionVisibility
			public const int CommissionVisibility = 2131493522;
			
			// gen::FastPass.Droid.Resource.Id.Edit_Add_Comments_BS
			public const int Edit_Add_Comments_BS = 2131493059;
			
			// gen::FastPass.Droid.Resource.Id.Edit_Add_Comments_PA
			public const int Edit_Add_Comments_PA = 2131493105;
			
			// gen::FastPass.Droid.Resource.Id.Edit_Add_Comments_TR
			public const int Edit_Add_Comments_TR = 2131493082;
			
			// gen::FastPass.Droid.Resource.Id.Edit_Comments_BS
			public const int Edit_Comments_BS = 2131493049;
			
			// gen::FastPass.Droid.Resource.Id.Edit_Comments_PA
			public const int Edit_Comments_PA = 2131493095;
			
			// gen::FastPass.Droid.Resource.Id.Edit_Comments_TR
			public const int Edit_Comments_TR = 2131493072;
			
			// gen::FastPass.Droid.Resource.Id.FUNCTION
			public const int FUNCTION = 2131492925;
			
			// gen::FastPass.Droid.Resource.Id.IV_Alert
			public const int IV_Alert = 2131493030;
			
			// gen::FastPass.Droid.Resource.Id.IV_BS
			public const int IV_BS = 2131493053;
			
			// gen::FastPass.Droid.Resource.Id.IV_PA
			public const int IV_PA = 2131493099;
			
			// gen::FastPass.Droid.Resource.Id.IV_TR
			public const int IV_TR = 2131493076;
			
			// gen::FastPass.Droid.Resource.Id.IV_downarrow
			public const int IV_downarrow = 2131493448;
			
			// gen::FastPass.Droid.Resource.Id.IV_uparrow
			public const int IV_uparrow = 2131493447;
			
			// gen::FastPass.Droid.Resource.Id.ImgCloseIcon
			public const int ImgCloseIcon = 2131493187;
			
			// gen::FastPass.Droid.Resource.Id.ImgInfoIcon
			public const int ImgInfoIcon = 2131493533;
			
			// gen::FastPass.Droid.Resource.Id.Imglogo
			public const int Imglogo = 2131493536;
			
			// gen::FastPass.Droid.Resource.Id.LL_Comments_BS
			public const int LL_Comments_BS = 2131493050;
			
			// gen::FastPass.Droid.Resource.Id.LL_Comments_PA
			public const int LL_Comments_PA = 2131493096;
			
			// gen::FastPass.Droid.Resource.Id.LL_Comments_TR
			public const int LL_Comments_TR = 2131493073;
			
			// gen::FastPass.Droid.Resource.Id.LL_disclaimerText
			public const int LL_disclaimerText = 2131493449;
			
			// gen::FastPass.Droid.Resource.Id.ListViewText
			public const int ListViewText = 2131493532;
			
			// gen::FastPass.Droid.Resource.Id.META
			public const int META = 2131492926;
			
			// gen::FastPass.Droid.Resource.Id.Relative_BS
			public const int Relative_BS = 2131493047;
			
			// gen::FastPass.Droid.Resource.Id.Relative_BS2
			public const int Relative_BS2 = 2131493057;
			
			// gen::FastPass.Droid.Resource.Id.Relative_PA
			public const int Relative_PA = 2131493093;
			
			// gen::FastPass.Droid.Resource.Id.Relative_PA2
			public const int Relative_PA2 = 2131493103;
			
			// gen::FastPass.Droid.Resource.Id.Relative_TR
			public const int Relative_TR = 2131493070;
			
			// gen::FastPass.Droid.Resource.Id.Relative_TR2
			public const int Relative_TR2 = 2131493080;
			
			// gen::FastPass.Droid.Resource.Id.Rlin_layout
			public const int Rlin_layout = 2131493025;
			
			// gen::FastPass.Droid.Resource.Id.SHIFT
			public const int SHIFT = 2131492927;
			
			// gen::FastPass.Droid.Resource.Id.SYM
			public const int SYM = 2131492928;
			
			// gen::FastPass.Droid.Resource.Id.Spin_Fam
			public const int Spin_Fam = 2131493240;
			
			// gen::FastPass.Droid.Resource.Id.Spin_State
			public const int Spin_State = 2131493226;
			
			// gen::FastPass.Droid.Resource.Id.View1
			public const int View1 = 2131493346;
			
			// gen::FastPass.Droid.Resource.Id.View2
			public const int View2 = 2131493348;
			
			// gen::FastPass.Droid.Resource.Id.View3
			public const int View3 = 2131493350;
			
			// gen::FastPass.Droid.Resource.Id.View4
			public const int View4 = 2131493352;
			
			// gen::FastPass.Droid.Resource.Id.View5
			public const int View5 = 2131493354;
			
			// gen::FastPass.Droid.Resource.Id.View_LeaseType1
			public const int View_LeaseType1 = 2131493338;
			
			// gen::FastPass.Droid.Resource.Id.View_LeaseType2
			public const int View_LeaseType2 = 2131493340;
			
			// gen::FastPass.Droid.Resource.Id.View_Program1
			public const int View_Program1 = 2131493508;
			
			// gen::FastPass.Droid.Resource.Id.View_Program2
			public const int View_Program2 = 2131493510;
			
			// gen::FastPass.Droid.Resource.Id.View_Program3
			public const int View_Program3 = 2131493512;
			
			// gen::FastPass.Droid.Resource.Id.View_Program4
			public const int View_Program4 = 2131493514;
			
			// gen::FastPass.Droid.Resource.Id.action0
			public const int action0 = 2131493560;
			
			// gen::FastPass.Droid.Resource.Id.action_bar
			public const int action_bar = 2131492996;
			
			// gen::FastPass.Droid.Resource.Id.action_bar_activity_content
			public const int action_bar_activity_content = 2131492866;
			
			// gen::FastPass.Droid.Resource.Id.action_bar_container
			public const int action_bar_container = 2131492995;
			
			// gen::FastPass.Droid.Resource.Id.action_bar_root
			public const int action_bar_root = 2131492991;
			
			// gen::FastPass.Droid.Resource.Id.action_bar_spinner
			public const int action_bar_spinner = 2131492867;
			
			// gen::FastPass.Droid.Resource.Id.action_bar_subtitle
			public const int action_bar_subtitle = 2131492963;
			
			// gen::FastPass.Droid.Resource.Id.action_bar_title
			public const int action_bar_title = 2131492962;
			
			// gen::FastPass.Droid.Resource.Id.action_container
			public const int action_container = 2131493555;
			
			// gen::FastPass.Droid.Resource.Id.action_context_bar
			public const int action_context_bar = 2131492997;
			
			// gen::FastPass.Droid.Resource.Id.action_divider
			public const int action_divider = 2131493564;
			
			// gen::FastPass.Droid.Resource.Id.action_image
			public const int action_image = 2131493556;
			
			// gen::FastPass.Droid.Resource.Id.action_menu_divider
			public const int action_menu_divider = 2131492868;
			
			// gen::FastPass.Droid.Resource.Id.action_menu_presenter
			public const int action_menu_presenter = 2131492869;
			
			// gen::FastPass.Droid.Resource.Id.action_mode_bar
			public const int action_mode_bar = 2131492993;
			
			// gen::FastPass.Droid.Resource.Id.action_mode_bar_stub
			public const int action_mode_bar_stub = 2131492992;
			
			// gen::FastPass.Droid.Resource.Id.action_mode_close_button
			public const int action_mode_close_button = 2131492964;
			
			// gen::FastPass.Droid.Resource.Id.action_text
			public const int action_text = 2131493557;
			
			// gen::FastPass.Droid.Resource.Id.actions
			public const int actions = 2131493573;
			
			// gen::FastPass.Droid.Resource.Id.activity_chooser_view_content
			public const int activity_chooser_view_content = 2131492965;
			
			// gen::FastPass.Droid.Resource.Id.add
			public const int add = 2131492912;
			
			// gen::FastPass.Droid.Resource.Id.addSpinner_State
			public const int addSpinner_State = 2131493282;
			
			// gen::FastPass.Droid.Resource.Id.addView
			public const int addView = 2131493017;
			
			// gen::FastPass.Droid.Resource.Id.adjust_height
			public const int adjust_height = 2131492894;
			
			// gen::FastPass.Droid.Resource.Id.adjust_width
			public const int adjust_width = 2131492895;
			
			// gen::FastPass.Droid.Resource.Id.alertTitle
			public const int alertTitle = 2131492984;
			
			// gen::FastPass.Droid.Resource.Id.all
			public const int all = 2131492954;
			
			// gen::FastPass.Droid.Resource.Id.always
			public const int always = 2131492929;
			
			// gen::FastPass.Droid.Resource.Id.amountEdit
			public const int amountEdit = 2131493424;
			
			// gen::FastPass.Droid.Resource.Id.amountLayout
			public const int amountLayout = 2131493420;
			
			// gen::FastPass.Droid.Resource.Id.amtTitle
			public const int amtTitle = 2131493398;
			
			// gen::FastPass.Droid.Resource.Id.amtTitle1
			public const int amtTitle1 = 2131493404;
			
			// gen::FastPass.Droid.Resource.Id.amtVal1
			public const int amtVal1 = 2131493405;
			
			// gen::FastPass.Droid.Resource.Id.arrowIcon
			public const int arrowIcon = 2131493419;
			
			// gen::FastPass.Droid.Resource.Id.async
			public const int async = 2131492958;
			
			// gen::FastPass.Droid.Resource.Id.auto
			public const int auto = 2131492900;
			
			// gen::FastPass.Droid.Resource.Id.badge_frame_layout
			public const int badge_frame_layout = 2131493558;
			
			// gen::FastPass.Droid.Resource.Id.badge_text_view
			public const int badge_text_view = 2131493559;
			
			// gen::FastPass.Droid.Resource.Id.beginning
			public const int beginning = 2131492920;
			
			// gen::FastPass.Droid.Resource.Id.blocking
			public const int blocking = 2131492959;
			
			// gen::FastPass.Droid.Resource.Id.bottom
			public const int bottom = 2131492934;
			
			// gen::FastPass.Droid.Resource.Id.bottom_navigation
			public const int bottom_navigation = 2131493136;
			
			// gen::FastPass.Droid.Resource.Id.bottomview
			public const int bottomview = 2131493451;
			
			// gen::FastPass.Droid.Resource.Id.btn1
			public const int btn1 = 2131493028;
			
			// gen::FastPass.Droid.Resource.Id.btn2
			public const int btn2 = 2131493034;
			
			// gen::FastPass.Droid.Resource.Id.btn_12
			public const int btn_12 = 2131493345;
			
			// gen::FastPass.Droid.Resource.Id.btn_24
			public const int btn_24 = 2131493347;
			
			// gen::FastPass.Droid.Resource.Id.btn_36
			public const int btn_36 = 2131493349;
			
			// gen::FastPass.Droid.Resource.Id.btn_48
			public const int btn_48 = 2131493351;
			
			// gen::FastPass.Droid.Resource.Id.btn_60
			public const int btn_60 = 2131493353;
			
			// gen::FastPass.Droid.Resource.Id.btn_AddComment_BS
			public const int btn_AddComment_BS = 2131493062;
			
			// gen::FastPass.Droid.Resource.Id.btn_AddComment_PA
			public const int btn_AddComment_PA = 2131493108;
			
			// gen::FastPass.Droid.Resource.Id.btn_AddComment_TA
			public const int btn_AddComment_TA = 2131493085;
			
			// gen::FastPass.Droid.Resource.Id.btn_AddCust
			public const int btn_AddCust = 2131493299;
			
			// gen::FastPass.Droid.Resource.Id.btn_AddDiffAddress
			public const int btn_AddDiffAddress = 2131493209;
			
			// gen::FastPass.Droid.Resource.Id.btn_Attach_BS
			public const int btn_Attach_BS = 2131493043;
			
			// gen::FastPass.Droid.Resource.Id.btn_Attach_PA
			public const int btn_Attach_PA = 2131493089;
			
			// gen::FastPass.Droid.Resource.Id.btn_Attach_TR
			public const int btn_Attach_TR = 2131493066;
			
			// gen::FastPass.Droid.Resource.Id.btn_Calculate
			public const int btn_Calculate = 2131493590;
			
			// gen::FastPass.Droid.Resource.Id.btn_Cancel
			public const int btn_Cancel = 2131493244;
			
			// gen::FastPass.Droid.Resource.Id.btn_CustSelect
			public const int btn_CustSelect = 2131493197;
			
			// gen::FastPass.Droid.Resource.Id.btn_EditDoc_BS
			public const int btn_EditDoc_BS = 2131493055;
			
			// gen::FastPass.Droid.Resource.Id.btn_EditDoc_PA
			public const int btn_EditDoc_PA = 2131493101;
			
			// gen::FastPass.Droid.Resource.Id.btn_EditDoc_TR
			public const int btn_EditDoc_TR = 2131493078;
			
			// gen::FastPass.Droid.Resource.Id.btn_GotoDashboard
			public const int btn_GotoDashboard = 2131493183;
			
			// gen::FastPass.Droid.Resource.Id.btn_Next
			public const int btn_Next = 2131493109;
			
			// gen::FastPass.Droid.Resource.Id.btn_NoDOC_AddDocument_BS
			public const int btn_NoDOC_AddDocument_BS = 2131493117;
			
			// gen::FastPass.Droid.Resource.Id.btn_NoDOC_AddDocument_PA
			public const int btn_NoDOC_AddDocument_PA = 2131493129;
			
			// gen::FastPass.Droid.Resource.Id.btn_NoDOC_AddDocument_TR
			public const int btn_NoDOC_AddDocument_TR = 2131493123;
			
			// gen::FastPass.Droid.Resource.Id.btn_NoDoc_BS
			public const int btn_NoDoc_BS = 2131493045;
			
			// gen::FastPass.Droid.Resource.Id.btn_NoDoc_PA
			public const int btn_NoDoc_PA = 2131493091;
			
			// gen::FastPass.Droid.Resource.Id.btn_NoDoc_TR
			public const int btn_NoDoc_TR = 2131493068;
			
			// gen::FastPass.Droid.Resource.Id.btn_NoMatch
			public const int btn_NoMatch = 2131493305;
			
			// gen::FastPass.Droid.Resource.Id.btn_Repay_Calculate
			public const int btn_Repay_Calculate = 2131493591;
			
			// gen::FastPass.Droid.Resource.Id.btn_Submit
			public const int btn_Submit = 2131493245;
			
			// gen::FastPass.Droid.Resource.Id.btn_TakePhoto_BS
			public const int btn_TakePhoto_BS = 2131493044;
			
			// gen::FastPass.Droid.Resource.Id.btn_TakePhoto_PA
			public const int btn_TakePhoto_PA = 2131493090;
			
			// gen::FastPass.Droid.Resource.Id.btn_accept
			public const int btn_accept = 2131493548;
			
			// gen::FastPass.Droid.Resource.Id.btn_advance
			public const int btn_advance = 2131493507;
			
			// gen::FastPass.Droid.Resource.Id.btn_arrears
			public const int btn_arrears = 2131493509;
			
			// gen::FastPass.Droid.Resource.Id.btn_cancel
			public const int btn_cancel = 2131493168;
			
			// gen::FastPass.Droid.Resource.Id.btn_confirm
			public const int btn_confirm = 2131493160;
			
			// gen::FastPass.Droid.Resource.Id.btn_createPin
			public const int btn_createPin = 2131493173;
			
			// gen::FastPass.Droid.Resource.Id.btn_decline
			public const int btn_decline = 2131493547;
			
			// gen::FastPass.Droid.Resource.Id.btn_dismiss
			public const int btn_dismiss = 2131493531;
			
			// gen::FastPass.Droid.Resource.Id.btn_editSelectedPartner
			public const int btn_editSelectedPartner = 2131493201;
			
			// gen::FastPass.Droid.Resource.Id.btn_finance
			public const int btn_finance = 2131493339;
			
			// gen::FastPass.Droid.Resource.Id.btn_firmcalculate
			public const int btn_firmcalculate = 2131493387;
			
			// gen::FastPass.Droid.Resource.Id.btn_fmw
			public const int btn_fmw = 2131493337;
			
			// gen::FastPass.Droid.Resource.Id.btn_hide
			public const int btn_hide = 2131493396;
			
			// gen::FastPass.Droid.Resource.Id.btn_login
			public const int btn_login = 2131493543;
			
			// gen::FastPass.Droid.Resource.Id.btn_menu
			public const int btn_menu = 2131493355;
			
			// gen::FastPass.Droid.Resource.Id.btn_monthly
			public const int btn_monthly = 2131493362;
			
			// gen::FastPass.Droid.Resource.Id.btn_nitnydayreferal
			public const int btn_nitnydayreferal = 2131493513;
			
			// gen::FastPass.Droid.Resource.Id.btn_quarterly
			public const int btn_quarterly = 2131493363;
			
			// gen::FastPass.Droid.Resource.Id.btn_save
			public const int btn_save = 2131493525;
			
			// gen::FastPass.Droid.Resource.Id.btn_sixtydayreferal
			public const int btn_sixtydayreferal = 2131493511;
			
			// gen::FastPass.Droid.Resource.Id.btn_skip
			public const int btn_skip = 2131493529;
			
			// gen::FastPass.Droid.Resource.Id.btn_submit
			public const int btn_submit = 2131493169;
			
			// gen::FastPass.Droid.Resource.Id.btn_subscription
			public const int btn_subscription = 2131493341;
			
			// gen::FastPass.Droid.Resource.Id.btn_takePhoto_TR
			public const int btn_takePhoto_TR = 2131493067;
			
			// gen::FastPass.Droid.Resource.Id.button1
			public const int button1 = 2131493598;
			
			// gen::FastPass.Droid.Resource.Id.buttonPanel
			public const int buttonPanel = 2131492971;
			
			// gen::FastPass.Droid.Resource.Id.cV_Address2
			public const int cV_Address2 = 2131493092;
			
			// gen::FastPass.Droid.Resource.Id.cV_Address5
			public const int cV_Address5 = 2131493128;
			
			// gen::FastPass.Droid.Resource.Id.cV_BankStatement2
			public const int cV_BankStatement2 = 2131493046;
			
			// gen::FastPass.Droid.Resource.Id.cV_BankStatement3
			public const int cV_BankStatement3 = 2131493056;
			
			// gen::FastPass.Droid.Resource.Id.cV_BankStatement4
			public const int cV_BankStatement4 = 2131493061;
			
			// gen::FastPass.Droid.Resource.Id.cV_BankStatement5
			public const int cV_BankStatement5 = 2131493116;
			
			// gen::FastPass.Droid.Resource.Id.cV_TaxReturn2
			public const int cV_TaxReturn2 = 2131493069;
			
			// gen::FastPass.Droid.Resource.Id.cV_address3
			public const int cV_address3 = 2131493102;
			
			// gen::FastPass.Droid.Resource.Id.cV_address4
			public const int cV_address4 = 2131493107;
			
			// gen::FastPass.Droid.Resource.Id.cV_taxReturn4
			public const int cV_taxReturn4 = 2131493084;
			
			// gen::FastPass.Droid.Resource.Id.cV_taxReturn5
			public const int cV_taxReturn5 = 2131493122;
			
			// gen::FastPass.Droid.Resource.Id.cancelBtn
			public const int cancelBtn = 2131493427;
			
			// gen::FastPass.Droid.Resource.Id.cancel_action
			public const int cancel_action = 2131493561;
			
			// gen::FastPass.Droid.Resource.Id.card_ButtonInstallAddress
			public const int card_ButtonInstallAddress = 2131493267;
			
			// gen::FastPass.Droid.Resource.Id.card_City
			public const int card_City = 2131493265;
			
			// gen::FastPass.Droid.Resource.Id.card_CustomerName
			public const int card_CustomerName = 2131493257;
			
			// gen::FastPass.Droid.Resource.Id.card_FinalInstallAddress
			public const int card_FinalInstallAddress = 2131493289;
			
			// gen::FastPass.Droid.Resource.Id.card_InstallationAddress
			public const int card_InstallationAddress = 2131493268;
			
			// gen::FastPass.Droid.Resource.Id.card_PostalCode
			public const int card_PostalCode = 2131493221;
			
			// gen::FastPass.Droid.Resource.Id.card_State
			public const int card_State = 2131493225;
			
			// gen::FastPass.Droid.Resource.Id.card_StreetAddress
			public const int card_StreetAddress = 2131493261;
			
			// gen::FastPass.Droid.Resource.Id.card_StreetAddress2
			public const int card_StreetAddress2 = 2131493262;
			
			// gen::FastPass.Droid.Resource.Id.card_TaxRegId
			public const int card_TaxRegId = 2131493252;
			
			// gen::FastPass.Droid.Resource.Id.card_ZipCode
			public const int card_ZipCode = 2131493228;
			
			// gen::FastPass.Droid.Resource.Id.card_email
			public const int card_email = 2131493467;
			
			// gen::FastPass.Droid.Resource.Id.card_firstname
			public const int card_firstname = 2131493461;
			
			// gen::FastPass.Droid.Resource.Id.card_lastname
			public const int card_lastname = 2131493464;
			
			// gen::FastPass.Droid.Resource.Id.card_phone
			public const int card_phone = 2131493470;
			
			// gen::FastPass.Droid.Resource.Id.card_spin
			public const int card_spin = 2131493458;
			
			// gen::FastPass.Droid.Resource.Id.cardview_seekbar
			public const int cardview_seekbar = 2131493364;
			
			// gen::FastPass.Droid.Resource.Id.center
			public const int center = 2131492941;
			
			// gen::FastPass.Droid.Resource.Id.center_horizontal
			public const int center_horizontal = 2131492942;
			
			// gen::FastPass.Droid.Resource.Id.center_vertical
			public const int center_vertical = 2131492943;
			
			// gen::FastPass.Droid.Resource.Id.checkbox
			public const int checkbox = 2131492987;
			
			// gen::FastPass.Droid.Resource.Id.chronometer
			public const int chronometer = 2131493569;
			
			// gen::FastPass.Droid.Resource.Id.circularProgressbar
			public const int circularProgressbar = 2131493499;
			
			// gen::FastPass.Droid.Resource.Id.clip_horizontal
			public const int clip_horizontal = 2131492950;
			
			// gen::FastPass.Droid.Resource.Id.clip_vertical
			public const int clip_vertical = 2131492951;
			
			// gen::FastPass.Droid.Resource.Id.collapseActionView
			public const int collapseActionView = 2131492930;
			
			// gen::FastPass.Droid.Resource.Id.contactmainlabel
			public const int contactmainlabel = 2131493161;
			
			// gen::FastPass.Droid.Resource.Id.contactus
			public const int contactus = 2131493636;
			
			// gen::FastPass.Droid.Resource.Id.container
			public const int container = 2131493323;
			
			// gen::FastPass.Droid.Resource.Id.contentPanel
			public const int contentPanel = 2131492974;
			
			// gen::FastPass.Droid.Resource.Id.content_frame
			public const int content_frame = 2131493170;
			
			// gen::FastPass.Droid.Resource.Id.coordinator
			public const int coordinator = 2131493324;
			
			// gen::FastPass.Droid.Resource.Id.crash_reporting_present
			public const int crash_reporting_present = 2131492864;
			
			// gen::FastPass.Droid.Resource.Id.createPDFBtn
			public const int createPDFBtn = 2131493493;
			
			// gen::FastPass.Droid.Resource.Id.custom
			public const int custom = 2131492981;
			
			// gen::FastPass.Droid.Resource.Id.customPanel
			public const int customPanel = 2131492980;
			
			// gen::FastPass.Droid.Resource.Id.cv_Address
			public const int cv_Address = 2131493087;
			
			// gen::FastPass.Droid.Resource.Id.cv_BankStatement
			public const int cv_BankStatement = 2131493041;
			
			// gen::FastPass.Droid.Resource.Id.cv_possibleSearchMatches
			public const int cv_possibleSearchMatches = 2131493014;
			
			// gen::FastPass.Droid.Resource.Id.cv_txtReturn
			public const int cv_txtReturn = 2131493064;
			
			// gen::FastPass.Droid.Resource.Id.cv_txtReturn3
			public const int cv_txtReturn3 = 2131493079;
			
			// gen::FastPass.Droid.Resource.Id.dark
			public const int dark = 2131492901;
			
			// gen::FastPass.Droid.Resource.Id.decor_content_parent
			public const int decor_content_parent = 2131492994;
			
			// gen::FastPass.Droid.Resource.Id.default_activity_button
			public const int default_activity_button = 2131492968;
			
			// gen::FastPass.Droid.Resource.Id.deleteBtn
			public const int deleteBtn = 2131493413;
			
			// gen::FastPass.Droid.Resource.Id.description
			public const int description = 2131493528;
			
			// gen::FastPass.Droid.Resource.Id.design_bottom_sheet
			public const int design_bottom_sheet = 2131493326;
			
			// gen::FastPass.Droid.Resource.Id.design_menu_item_action_area
			public const int design_menu_item_action_area = 2131493333;
			
			// gen::FastPass.Droid.Resource.Id.design_menu_item_action_area_stub
			public const int design_menu_item_action_area_stub = 2131493332;
			
			// gen::FastPass.Droid.Resource.Id.design_menu_item_text
			public const int design_menu_item_text = 2131493331;
			
			// gen::FastPass.Droid.Resource.Id.design_navigation_view
			public const int design_navigation_view = 2131493330;
			
			// gen::FastPass.Droid.Resource.Id.devider
			public const int devider = 2131493319;
			
			// gen::FastPass.Droid.Resource.Id.deviderview
			public const int deviderview = 2131493141;
			
			// gen::FastPass.Droid.Resource.Id.disableHome
			public const int disableHome = 2131492906;
			
			// gen::FastPass.Droid.Resource.Id.docTxt
			public const int docTxt = 2131493474;
			
			// gen::FastPass.Droid.Resource.Id.drawecontentlayout
			public const int drawecontentlayout = 2131493023;
			
			// gen::FastPass.Droid.Resource.Id.drawer_layout
			public const int drawer_layout = 2131493011;
			
			// gen::FastPass.Droid.Resource.Id.editBtn
			public const int editBtn = 2131493412;
			
			// gen::FastPass.Droid.Resource.Id.editIcon
			public const int editIcon = 2131493416;
			
			// gen::FastPass.Droid.Resource.Id.editLayout
			public const int editLayout = 2131493414;
			
			// gen::FastPass.Droid.Resource.Id.editTextLayout
			public const int editTextLayout = 2131493442;
			
			// gen::FastPass.Droid.Resource.Id.edit_card
			public const int edit_card = 2131493415;
			
			// gen::FastPass.Droid.Resource.Id.edit_nostandardterm
			public const int edit_nostandardterm = 2131493357;
			
			// gen::FastPass.Droid.Resource.Id.edit_query
			public const int edit_query = 2131492998;
			
			// gen::FastPass.Droid.Resource.Id.edt_cmnts
			public const int edt_cmnts = 2131493167;
			
			// gen::FastPass.Droid.Resource.Id.edt_email
			public const int edt_email = 2131493468;
			
			// gen::FastPass.Droid.Resource.Id.edt_firstname
			public const int edt_firstname = 2131493462;
			
			// gen::FastPass.Droid.Resource.Id.edt_lastname
			public const int edt_lastname = 2131493465;
			
			// gen::FastPass.Droid.Resource.Id.edt_phone
			public const int edt_phone = 2131493472;
			
			// gen::FastPass.Droid.Resource.Id.edt_sub
			public const int edt_sub = 2131493164;
			
			// gen::FastPass.Droid.Resource.Id.end
			public const int end = 2131492921;
			
			// gen::FastPass.Droid.Resource.Id.end_padder
			public const int end_padder = 2131493575;
			
			// gen::FastPass.Droid.Resource.Id.enterAlways
			public const int enterAlways = 2131492936;
			
			// gen::FastPass.Droid.Resource.Id.enterAlwaysCollapsed
			public const int enterAlwaysCollapsed = 2131492937;
			
			// gen::FastPass.Droid.Resource.Id.et_AddCity
			public const int et_AddCity = 2131493275;
			
			// gen::FastPass.Droid.Resource.Id.et_AddCitylayout
			public const int et_AddCitylayout = 2131493274;
			
			// gen::FastPass.Droid.Resource.Id.et_AddPostalCode
			public const int et_AddPostalCode = 2131493279;
			
			// gen::FastPass.Droid.Resource.Id.et_AddPostalCodelayout
			public const int et_AddPostalCodelayout = 2131493278;
			
			// gen::FastPass.Droid.Resource.Id.et_AddStreetAddress
			public const int et_AddStreetAddress = 2131493270;
			
			// gen::FastPass.Droid.Resource.Id.et_AddStreetAddress2
			public const int et_AddStreetAddress2 = 2131493273;
			
			// gen::FastPass.Droid.Resource.Id.et_AddStreetAddress2layout
			public const int et_AddStreetAddress2layout = 2131493272;
			
			// gen::FastPass.Droid.Resource.Id.et_AddStreetAddresslayout
			public const int et_AddStreetAddresslayout = 2131493269;
			
			// gen::FastPass.Droid.Resource.Id.et_AddTotalFinanceAmount
			public const int et_AddTotalFinanceAmount = 2131493242;
			
			// gen::FastPass.Droid.Resource.Id.et_AddZipCode
			public const int et_AddZipCode = 2131493286;
			
			// gen::FastPass.Droid.Resource.Id.et_AddZipCodelayout
			public const int et_AddZipCodelayout = 2131493285;
			
			// gen::FastPass.Droid.Resource.Id.et_Amount
			public const int et_Amount = 2131493377;
			
			// gen::FastPass.Droid.Resource.Id.et_City
			public const int et_City = 2131493219;
			
			// gen::FastPass.Droid.Resource.Id.et_Citylayout
			public const int et_Citylayout = 2131493218;
			
			// gen::FastPass.Droid.Resource.Id.et_CustomerName
			public const int et_CustomerName = 2131493259;
			
			// gen::FastPass.Droid.Resource.Id.et_CustomerNamelayout
			public const int et_CustomerNamelayout = 2131493258;
			
			// gen::FastPass.Droid.Resource.Id.et_Description
			public const int et_Description = 2131493443;
			
			// gen::FastPass.Droid.Resource.Id.et_PostalCode
			public const int et_PostalCode = 2131493223;
			
			// gen::FastPass.Droid.Resource.Id.et_PostalCodelayout
			public const int et_PostalCodelayout = 2131493222;
			
			// gen::FastPass.Droid.Resource.Id.et_StreetAddress
			public const int et_StreetAddress = 2131493214;
			
			// gen::FastPass.Droid.Resource.Id.et_StreetAddress2
			public const int et_StreetAddress2 = 2131493217;
			
			// gen::FastPass.Droid.Resource.Id.et_StreetAddress2layout
			public const int et_StreetAddress2layout = 2131493216;
			
			// gen::FastPass.Droid.Resource.Id.et_StreetAddresslayout
			public const int et_StreetAddresslayout = 2131493213;
			
			// gen::FastPass.Droid.Resource.Id.et_StreetAddresslayout2
			public const int et_StreetAddresslayout2 = 2131493263;
			
			// gen::FastPass.Droid.Resource.Id.et_TaxRegId
			public const int et_TaxRegId = 2131493255;
			
			// gen::FastPass.Droid.Resource.Id.et_TaxRegIdlayout
			public const int et_TaxRegIdlayout = 2131493254;
			
			// gen::FastPass.Droid.Resource.Id.et_Value
			public const int et_Value = 2131493380;
			
			// gen::FastPass.Droid.Resource.Id.et_ZipCode
			public const int et_ZipCode = 2131493230;
			
			// gen::FastPass.Droid.Resource.Id.et_ZipCodelayout
			public const int et_ZipCodelayout = 2131493229;
			
			// gen::FastPass.Droid.Resource.Id.et_hardware
			public const int et_hardware = 2131493582;
			
			// gen::FastPass.Droid.Resource.Id.et_pin
			public const int et_pin = 2131493146;
			
			// gen::FastPass.Droid.Resource.Id.et_printer
			public const int et_printer = 2131493584;
			
			// gen::FastPass.Droid.Resource.Id.et_repayment_amt
			public const int et_repayment_amt = 2131493589;
			
			// gen::FastPass.Droid.Resource.Id.et_servicesOther
			public const int et_servicesOther = 2131493586;
			
			// gen::FastPass.Droid.Resource.Id.exitUntilCollapsed
			public const int exitUntilCollapsed = 2131492938;
			
			// gen::FastPass.Droid.Resource.Id.expand_activities_button
			public const int expand_activities_button = 2131492966;
			
			// gen::FastPass.Droid.Resource.Id.expanded_menu
			public const int expanded_menu = 2131492986;
			
			// gen::FastPass.Droid.Resource.Id.fill
			public const int fill = 2131492952;
			
			// gen::FastPass.Droid.Resource.Id.fill_horizontal
			public const int fill_horizontal = 2131492953;
			
			// gen::FastPass.Droid.Resource.Id.fill_vertical
			public const int fill_vertical = 2131492944;
			
			// gen::FastPass.Droid.Resource.Id.firmquote_frame
			public const int firmquote_frame = 2131493494;
			
			// gen::FastPass.Droid.Resource.Id.firmrootview
			public const int firmrootview = 2131493428;
			
			// gen::FastPass.Droid.Resource.Id.fixed
			public const int @fixed = 2131492956;
			
			// gen::FastPass.Droid.Resource.Id.forever
			public const int forever = 2131492960;
			
			// gen::FastPass.Droid.Resource.Id.ghost_view
			public const int ghost_view = 2131492875;
			
			// gen::FastPass.Droid.Resource.Id.heading
			public const int heading = 2131493527;
			
			// gen::FastPass.Droid.Resource.Id.home
			public const int home = 2131492870;
			
			// gen::FastPass.Droid.Resource.Id.homeAsUp
			public const int homeAsUp = 2131492907;
			
			// gen::FastPass.Droid.Resource.Id.hpCard
			public const int hpCard = 2131493397;
			
			// gen::FastPass.Droid.Resource.Id.hp_logo
			public const int hp_logo = 2131493554;
			
			// gen::FastPass.Droid.Resource.Id.ic_clear
			public const int ic_clear = 2131493309;
			
			// gen::FastPass.Droid.Resource.Id.icon
			public const int icon = 2131492970;
			
			// gen::FastPass.Droid.Resource.Id.icon_group
			public const int icon_group = 2131493574;
			
			// gen::FastPass.Droid.Resource.Id.icon_only
			public const int icon_only = 2131492897;
			
			// gen::FastPass.Droid.Resource.Id.ifRoom
			public const int ifRoom = 2131492931;
			
			// gen::FastPass.Droid.Resource.Id.image
			public const int image = 2131492967;
			
			// gen::FastPass.Droid.Resource.Id.img
			public const int img = 2131493298;
			
			// gen::FastPass.Droid.Resource.Id.imgDownArrow
			public const int imgDownArrow = 2131493210;
			
			// gen::FastPass.Droid.Resource.Id.imgDownArrow_Edit
			public const int imgDownArrow_Edit = 2131493239;
			
			// gen::FastPass.Droid.Resource.Id.imgUpArrow
			public const int imgUpArrow = 2131493233;
			
			// gen::FastPass.Droid.Resource.Id.info
			public const int info = 2131493570;
			
			// gen::FastPass.Droid.Resource.Id.innerCard_PostalCode
			public const int innerCard_PostalCode = 2131493277;
			
			// gen::FastPass.Droid.Resource.Id.innerCard_State
			public const int innerCard_State = 2131493281;
			
			// gen::FastPass.Droid.Resource.Id.innerCard_ZipCode
			public const int innerCard_ZipCode = 2131493284;
			
			// gen::FastPass.Droid.Resource.Id.inputSearch
			public const int inputSearch = 2131493307;
			
			// gen::FastPass.Droid.Resource.Id.interior
			public const int interior = 2131493383;
			
			// gen::FastPass.Droid.Resource.Id.italic
			public const int italic = 2131492961;
			
			// gen::FastPass.Droid.Resource.Id.item_touch_helper_previous_elevation
			public const int item_touch_helper_previous_elevation = 2131492865;
			
			// gen::FastPass.Droid.Resource.Id.iv_back
			public const int iv_back = 2131493519;
			
			// gen::FastPass.Droid.Resource.Id.iv_hide
			public const int iv_hide = 2131493491;
			
			// gen::FastPass.Droid.Resource.Id.iv_quickquotesettings
			public const int iv_quickquotesettings = 2131493611;
			
			// gen::FastPass.Droid.Resource.Id.iv_radio
			public const int iv_radio = 2131493315;
			
			// gen::FastPass.Droid.Resource.Id.iv_search
			public const int iv_search = 2131493308;
			
			// gen::FastPass.Droid.Resource.Id.iv_show
			public const int iv_show = 2131493485;
			
			// gen::FastPass.Droid.Resource.Id.keyboard_view
			public const int keyboard_view = 2131493137;
			
			// gen::FastPass.Droid.Resource.Id.keypad
			public const int keypad = 2131493147;
			
			// gen::FastPass.Droid.Resource.Id.keypad_0
			public const int keypad_0 = 2131493158;
			
			// gen::FastPass.Droid.Resource.Id.keypad_1
			public const int keypad_1 = 2131493148;
			
			// gen::FastPass.Droid.Resource.Id.keypad_10
			public const int keypad_10 = 2131493157;
			
			// gen::FastPass.Droid.Resource.Id.keypad_12
			public const int keypad_12 = 2131493159;
			
			// gen::FastPass.Droid.Resource.Id.keypad_2
			public const int keypad_2 = 2131493149;
			
			// gen::FastPass.Droid.Resource.Id.keypad_3
			public const int keypad_3 = 2131493150;
			
			// gen::FastPass.Droid.Resource.Id.keypad_4
			public const int keypad_4 = 2131493151;
			
			// gen::FastPass.Droid.Resource.Id.keypad_5
			public const int keypad_5 = 2131493152;
			
			// gen::FastPass.Droid.Resource.Id.keypad_6
			public const int keypad_6 = 2131493153;
			
			// gen::FastPass.Droid.Resource.Id.keypad_7
			public const int keypad_7 = 2131493154;
			
			// gen::FastPass.Droid.Resource.Id.keypad_8
			public const int keypad_8 = 2131493155;
			
			// gen::FastPass.Droid.Resource.Id.keypad_9
			public const int keypad_9 = 2131493156;
			
			// gen::FastPass.Droid.Resource.Id.label
			public const int label = 2131493162;
			
			// gen::FastPass.Droid.Resource.Id.largeLabel
			public const int largeLabel = 2131493322;
			
			// gen::FastPass.Droid.Resource.Id.lb_password
			public const int lb_password = 2131493540;
			
			// gen::FastPass.Droid.Resource.Id.lb_titleEULA
			public const int lb_titleEULA = 2131493545;
			
			// gen::FastPass.Droid.Resource.Id.lb_username
			public const int lb_username = 2131493538;
			
			// gen::FastPass.Droid.Resource.Id.left
			public const int left = 2131492945;
			
			// gen::FastPass.Droid.Resource.Id.light
			public const int light = 2131492902;
			
			// gen::FastPass.Droid.Resource.Id.linLayout1
			public const int linLayout1 = 2131493375;
			
			// gen::FastPass.Droid.Resource.Id.linLayout2
			public const int linLayout2 = 2131493378;
			
			// gen::FastPass.Droid.Resource.Id.linLayout3
			public const int linLayout3 = 2131493381;
			
			// gen::FastPass.Droid.Resource.Id.lin_layout
			public const int lin_layout = 2131493024;
			
			// gen::FastPass.Droid.Resource.Id.line1
			public const int line1 = 2131492888;
			
			// gen::FastPass.Droid.Resource.Id.line3
			public const int line3 = 2131492889;
			
			// gen::FastPass.Droid.Resource.Id.linearLayout1
			public const int linearLayout1 = 2131493495;
			
			// gen::FastPass.Droid.Resource.Id.linearLayout3
			public const int linearLayout3 = 2131493535;
			
			// gen::FastPass.Droid.Resource.Id.linear_Address
			public const int linear_Address = 2131493088;
			
			// gen::FastPass.Droid.Resource.Id.linear_BankStatement
			public const int linear_BankStatement = 2131493042;
			
			// gen::FastPass.Droid.Resource.Id.linear_taxReturn
			public const int linear_taxReturn = 2131493065;
			
			// gen::FastPass.Droid.Resource.Id.linlay1
			public const int linlay1 = 2131493436;
			
			// gen::FastPass.Droid.Resource.Id.listMode
			public const int listMode = 2131492903;
			
			// gen::FastPass.Droid.Resource.Id.list_item
			public const int list_item = 2131492969;
			
			// gen::FastPass.Droid.Resource.Id.ll_Frequency
			public const int ll_Frequency = 2131493361;
			
			// gen::FastPass.Droid.Resource.Id.ll_LeaseType
			public const int ll_LeaseType = 2131493336;
			
			// gen::FastPass.Droid.Resource.Id.ll_Program
			public const int ll_Program = 2131493521;
			
			// gen::FastPass.Droid.Resource.Id.ll_ProgramType
			public const int ll_ProgramType = 2131493506;
			
			// gen::FastPass.Droid.Resource.Id.ll_SaveAndDownloadLayout
			public const int ll_SaveAndDownloadLayout = 2131493439;
			
			// gen::FastPass.Droid.Resource.Id.ll_addNewCustomer
			public const int ll_addNewCustomer = 2131493250;
			
			// gen::FastPass.Droid.Resource.Id.ll_conditional_msg
			public const int ll_conditional_msg = 2131493516;
			
			// gen::FastPass.Droid.Resource.Id.ll_equipment
			public const int ll_equipment = 2131493202;
			
			// gen::FastPass.Droid.Resource.Id.ll_firmquotesettings
			public const int ll_firmquotesettings = 2131493612;
			
			// gen::FastPass.Droid.Resource.Id.ll_first
			public const int ll_first = 2131493477;
			
			// gen::FastPass.Droid.Resource.Id.ll_imgUpArrow
			public const int ll_imgUpArrow = 2131493288;
			
			// gen::FastPass.Droid.Resource.Id.ll_ivlayout
			public const int ll_ivlayout = 2131493530;
			
			// gen::FastPass.Droid.Resource.Id.ll_loginoptions
			public const int ll_loginoptions = 2131493614;
			
			// gen::FastPass.Droid.Resource.Id.ll_logout
			public const int ll_logout = 2131493551;
			
			// gen::FastPass.Droid.Resource.Id.ll_progress
			public const int ll_progress = 2131493312;
			
			// gen::FastPass.Droid.Resource.Id.ll_proposal
			public const int ll_proposal = 2131493479;
			
			// gen::FastPass.Droid.Resource.Id.ll_quickquotesettings
			public const int ll_quickquotesettings = 2131493609;
			
			// gen::FastPass.Droid.Resource.Id.ll_repayment
			public const int ll_repayment = 2131493599;
			
			// gen::FastPass.Droid.Resource.Id.ll_require_docs
			public const int ll_require_docs = 2131493027;
			
			// gen::FastPass.Droid.Resource.Id.ll_second
			public const int ll_second = 2131493486;
			
			// gen::FastPass.Droid.Resource.Id.ll_topdrawer
			public const int ll_topdrawer = 2131493600;
			
			// gen::FastPass.Droid.Resource.Id.ll_tutorial
			public const int ll_tutorial = 2131493617;
			
			// gen::FastPass.Droid.Resource.Id.ll_uparrow
			public const int ll_uparrow = 2131493232;
			
			// gen::FastPass.Droid.Resource.Id.loginoptsettings
			public const int loginoptsettings = 2131493616;
			
			// gen::FastPass.Droid.Resource.Id.logout
			public const int logout = 2131493552;
			
			// gen::FastPass.Droid.Resource.Id.lv
			public const int lv = 2131493373;
			
			// gen::FastPass.Droid.Resource.Id.lv1_NoDOC_Attached_BS
			public const int lv1_NoDOC_Attached_BS = 2131493114;
			
			// gen::FastPass.Droid.Resource.Id.lv1_NoDOC_Attached_PA
			public const int lv1_NoDOC_Attached_PA = 2131493126;
			
			// gen::FastPass.Droid.Resource.Id.lv1_NoDOC_Attached_TR
			public const int lv1_NoDOC_Attached_TR = 2131493120;
			
			// gen::FastPass.Droid.Resource.Id.lv_NoDOC_Attached_BS
			public const int lv_NoDOC_Attached_BS = 2131493112;
			
			// gen::FastPass.Droid.Resource.Id.lv_NoDOC_Attached_PA
			public const int lv_NoDOC_Attached_PA = 2131493124;
			
			// gen::FastPass.Droid.Resource.Id.lv_NoDOC_Attached_TR
			public const int lv_NoDOC_Attached_TR = 2131493118;
			
			// gen::FastPass.Droid.Resource.Id.lv_SearchCust
			public const int lv_SearchCust = 2131493296;
			
			// gen::FastPass.Droid.Resource.Id.ly_AddCustomer
			public const int ly_AddCustomer = 2131493248;
			
			// gen::FastPass.Droid.Resource.Id.ly_AddDiffAddress
			public const int ly_AddDiffAddress = 2131493207;
			
			// gen::FastPass.Droid.Resource.Id.ly_CustDetails_Header
			public const int ly_CustDetails_Header = 2131493185;
			
			// gen::FastPass.Droid.Resource.Id.ly_Custdetails_Address
			public const int ly_Custdetails_Address = 2131493194;
			
			// gen::FastPass.Droid.Resource.Id.ly_Custdetails_CustUid
			public const int ly_Custdetails_CustUid = 2131493191;
			
			// gen::FastPass.Droid.Resource.Id.ly_Custdetails_CustomerName
			public const int ly_Custdetails_CustomerName = 2131493188;
			
			// gen::FastPass.Droid.Resource.Id.ly_CustomerDelails_Main
			public const int ly_CustomerDelails_Main = 2131493300;
			
			// gen::FastPass.Droid.Resource.Id.ly_CustomerMatches
			public const int ly_CustomerMatches = 2131493301;
			
			// gen::FastPass.Droid.Resource.Id.ly_CustomerSearch
			public const int ly_CustomerSearch = 2131493290;
			
			// gen::FastPass.Droid.Resource.Id.ly_InstallAddress
			public const int ly_InstallAddress = 2131493234;
			
			// gen::FastPass.Droid.Resource.Id.ly_InstallAddressData
			public const int ly_InstallAddressData = 2131493235;
			
			// gen::FastPass.Droid.Resource.Id.ly_InstallAddressImg
			public const int ly_InstallAddressImg = 2131493236;
			
			// gen::FastPass.Droid.Resource.Id.ly_InstallationAddress
			public const int ly_InstallationAddress = 2131493211;
			
			// gen::FastPass.Droid.Resource.Id.ly_Login
			public const int ly_Login = 2131493534;
			
			// gen::FastPass.Droid.Resource.Id.ly_PrivacyAgreement
			public const int ly_PrivacyAgreement = 2131493544;
			
			// gen::FastPass.Droid.Resource.Id.ly_leftPartPossibleSearchMatches
			public const int ly_leftPartPossibleSearchMatches = 2131493016;
			
			// gen::FastPass.Droid.Resource.Id.ly_mainlayout
			public const int ly_mainlayout = 2131493130;
			
			// gen::FastPass.Droid.Resource.Id.ly_search
			public const int ly_search = 2131493371;
			
			// gen::FastPass.Droid.Resource.Id.lyselectedPartner
			public const int lyselectedPartner = 2131493198;
			
			// gen::FastPass.Droid.Resource.Id.mainLayout
			public const int mainLayout = 2131493039;
			
			// gen::FastPass.Droid.Resource.Id.mainLinLayout
			public const int mainLinLayout = 2131493374;
			
			// gen::FastPass.Droid.Resource.Id.mainLinLayout_repayment
			public const int mainLinLayout_repayment = 2131493587;
			
			// gen::FastPass.Droid.Resource.Id.mainLinearlayout
			public const int mainLinearlayout = 2131493022;
			
			// gen::FastPass.Droid.Resource.Id.mainLoadingLayout
			public const int mainLoadingLayout = 2131493110;
			
			// gen::FastPass.Droid.Resource.Id.mainScrollLayout
			public const int mainScrollLayout = 2131493111;
			
			// gen::FastPass.Droid.Resource.Id.maincard
			public const int maincard = 2131493478;
			
			// gen::FastPass.Droid.Resource.Id.masked
			public const int masked = 2131493629;
			
			// gen::FastPass.Droid.Resource.Id.media_actions
			public const int media_actions = 2131493563;
			
			// gen::FastPass.Droid.Resource.Id.menu_CreditApp
			public const int menu_CreditApp = 2131493638;
			
			// gen::FastPass.Droid.Resource.Id.menu_Dashboard
			public const int menu_Dashboard = 2131493630;
			
			// gen::FastPass.Droid.Resource.Id.menu_quick_quote_green
			public const int menu_quick_quote_green = 2131493631;
			
			// gen::FastPass.Droid.Resource.Id.message
			public const int message = 2131493623;
			
			// gen::FastPass.Droid.Resource.Id.middle
			public const int middle = 2131492922;
			
			// gen::FastPass.Droid.Resource.Id.mini
			public const int mini = 2131492955;
			
			// gen::FastPass.Droid.Resource.Id.multiply
			public const int multiply = 2131492913;
			
			// gen::FastPass.Droid.Resource.Id.myButton
			public const int myButton = 2131493553;
			
			// gen::FastPass.Droid.Resource.Id.nav_creditapp
			public const int nav_creditapp = 2131493634;
			
			// gen::FastPass.Droid.Resource.Id.nav_detailquote
			public const int nav_detailquote = 2131493632;
			
			// gen::FastPass.Droid.Resource.Id.nav_notifications
			public const int nav_notifications = 2131493637;
			
			// gen::FastPass.Droid.Resource.Id.nav_savedetailquote
			public const int nav_savedetailquote = 2131493633;
			
			// gen::FastPass.Droid.Resource.Id.nav_setting
			public const int nav_setting = 2131493635;
			
			// gen::FastPass.Droid.Resource.Id.nav_view
			public const int nav_view = 2131493012;
			
			// gen::FastPass.Droid.Resource.Id.navigation_header_container
			public const int navigation_header_container = 2131493329;
			
			// gen::FastPass.Droid.Resource.Id.never
			public const int never = 2131492932;
			
			// gen::FastPass.Droid.Resource.Id.newlabel
			public const int newlabel = 2131493033;
			
			// gen::FastPass.Droid.Resource.Id.none
			public const int none = 2131492896;
			
			// gen::FastPass.Droid.Resource.Id.normal
			public const int normal = 2131492904;
			
			// gen::FastPass.Droid.Resource.Id.notification_background
			public const int notification_background = 2131493572;
			
			// gen::FastPass.Droid.Resource.Id.notification_description
			public const int notification_description = 2131493577;
			
			// gen::FastPass.Droid.Resource.Id.notification_main_column
			public const int notification_main_column = 2131493566;
			
			// gen::FastPass.Droid.Resource.Id.notification_main_column_container
			public const int notification_main_column_container = 2131493565;
			
			// gen::FastPass.Droid.Resource.Id.notification_title
			public const int notification_title = 2131493576;
			
			// gen::FastPass.Droid.Resource.Id.notificationrecyclerView
			public const int notificationrecyclerView = 2131493578;
			
			// gen::FastPass.Droid.Resource.Id.papoupcard
			public const int papoupcard = 2131493492;
			
			// gen::FastPass.Droid.Resource.Id.parallax
			public const int parallax = 2131492948;
			
			// gen::FastPass.Droid.Resource.Id.parentPanel
			public const int parentPanel = 2131492973;
			
			// gen::FastPass.Droid.Resource.Id.parent_matrix
			public const int parent_matrix = 2131492876;
			
			// gen::FastPass.Droid.Resource.Id.part2
			public const int part2 = 2131493388;
			
			// gen::FastPass.Droid.Resource.Id.password
			public const int password = 2131493541;
			
			// gen::FastPass.Droid.Resource.Id.pin
			public const int pin = 2131492949;
			
			// gen::FastPass.Droid.Resource.Id.printerDscEditTxt
			public const int printerDscEditTxt = 2131493418;
			
			// gen::FastPass.Droid.Resource.Id.printerDscTxt1
			public const int printerDscTxt1 = 2131493409;
			
			// gen::FastPass.Droid.Resource.Id.printerEditTxt
			public const int printerEditTxt = 2131493417;
			
			// gen::FastPass.Droid.Resource.Id.printerTxt1
			public const int printerTxt1 = 2131493407;
			
			// gen::FastPass.Droid.Resource.Id.privacy
			public const int privacy = 2131493013;
			
			// gen::FastPass.Droid.Resource.Id.progressBar1
			public const int progressBar1 = 2131493143;
			
			// gen::FastPass.Droid.Resource.Id.progressBar2
			public const int progressBar2 = 2131493036;
			
			// gen::FastPass.Droid.Resource.Id.progressLayout
			public const int progressLayout = 2131493035;
			
			// gen::FastPass.Droid.Resource.Id.progress_circular
			public const int progress_circular = 2131492871;
			
			// gen::FastPass.Droid.Resource.Id.progress_horizontal
			public const int progress_horizontal = 2131492872;
			
			// gen::FastPass.Droid.Resource.Id.progresstext
			public const int progresstext = 2131493314;
			
			// gen::FastPass.Droid.Resource.Id.prompttitle
			public const int prompttitle = 2131493621;
			
			// gen::FastPass.Droid.Resource.Id.quoteRecyclerView
			public const int quoteRecyclerView = 2131493501;
			
			// gen::FastPass.Droid.Resource.Id.radio
			public const int radio = 2131492989;
			
			// gen::FastPass.Droid.Resource.Id.radioGroup1
			public const int radioGroup1 = 2131493292;
			
			// gen::FastPass.Droid.Resource.Id.rd_CustomerName
			public const int rd_CustomerName = 2131493293;
			
			// gen::FastPass.Droid.Resource.Id.rd_CustomerUid
			public const int rd_CustomerUid = 2131493294;
			
			// gen::FastPass.Droid.Resource.Id.recyclerLayout
			public const int recyclerLayout = 2131493386;
			
			// gen::FastPass.Droid.Resource.Id.recyclerLayout_custMatching
			public const int recyclerLayout_custMatching = 2131493303;
			
			// gen::FastPass.Droid.Resource.Id.recyclerView
			public const int recyclerView = 2131493311;
			
			// gen::FastPass.Droid.Resource.Id.recyclerView_custMatching
			public const int recyclerView_custMatching = 2131493306;
			
			// gen::FastPass.Droid.Resource.Id.relative
			public const int relative = 2131493496;
			
			// gen::FastPass.Droid.Resource.Id.relativelay
			public const int relativelay = 2131493403;
			
			// gen::FastPass.Droid.Resource.Id.right
			public const int right = 2131492946;
			
			// gen::FastPass.Droid.Resource.Id.rightIcon
			public const int rightIcon = 2131493401;
			
			// gen::FastPass.Droid.Resource.Id.rightIcon1
			public const int rightIcon1 = 2131493408;
			
			// gen::FastPass.Droid.Resource.Id.right_icon
			public const int right_icon = 2131493571;
			
			// gen::FastPass.Droid.Resource.Id.right_side
			public const int right_side = 2131493567;
			
			// gen::FastPass.Droid.Resource.Id.rl1_require_docs
			public const int rl1_require_docs = 2131493446;
			
			// gen::FastPass.Droid.Resource.Id.rl_conditional_msg
			public const int rl_conditional_msg = 2131493517;
			
			// gen::FastPass.Droid.Resource.Id.rl_possibleSearchMatches
			public const int rl_possibleSearchMatches = 2131493015;
			
			// gen::FastPass.Droid.Resource.Id.rl_require_docs
			public const int rl_require_docs = 2131493029;
			
			// gen::FastPass.Droid.Resource.Id.row1
			public const int row1 = 2131493437;
			
			// gen::FastPass.Droid.Resource.Id.row2
			public const int row2 = 2131493438;
			
			// gen::FastPass.Droid.Resource.Id.rv_SaveQuoteRecyclerView
			public const int rv_SaveQuoteRecyclerView = 2131493604;
			
			// gen::FastPass.Droid.Resource.Id.save_image_matrix
			public const int save_image_matrix = 2131492877;
			
			// gen::FastPass.Droid.Resource.Id.save_non_transition_alpha
			public const int save_non_transition_alpha = 2131492878;
			
			// gen::FastPass.Droid.Resource.Id.save_scale_type
			public const int save_scale_type = 2131492879;
			
			// gen::FastPass.Droid.Resource.Id.screen
			public const int screen = 2131492914;
			
			// gen::FastPass.Droid.Resource.Id.scroll
			public const int scroll = 2131492939;
			
			// gen::FastPass.Droid.Resource.Id.scrollIndicatorDown
			public const int scrollIndicatorDown = 2131492979;
			
			// gen::FastPass.Droid.Resource.Id.scrollIndicatorUp
			public const int scrollIndicatorUp = 2131492975;
			
			// gen::FastPass.Droid.Resource.Id.scrollView
			public const int scrollView = 2131492976;
			
			// gen::FastPass.Droid.Resource.Id.scrollViewMain
			public const int scrollViewMain = 2131493520;
			
			// gen::FastPass.Droid.Resource.Id.scroll_AddCustomer
			public const int scroll_AddCustomer = 2131493249;
			
			// gen::FastPass.Droid.Resource.Id.scroll_view
			public const int scroll_view = 2131493435;
			
			// gen::FastPass.Droid.Resource.Id.scrollable
			public const int scrollable = 2131492957;
			
			// gen::FastPass.Droid.Resource.Id.search
			public const int search = 2131493372;
			
			// gen::FastPass.Droid.Resource.Id.search_badge
			public const int search_badge = 2131493000;
			
			// gen::FastPass.Droid.Resource.Id.search_bar
			public const int search_bar = 2131492999;
			
			// gen::FastPass.Droid.Resource.Id.search_button
			public const int search_button = 2131493001;
			
			// gen::FastPass.Droid.Resource.Id.search_close_btn
			public const int search_close_btn = 2131493006;
			
			// gen::FastPass.Droid.Resource.Id.search_edit_frame
			public const int search_edit_frame = 2131493002;
			
			// gen::FastPass.Droid.Resource.Id.search_go_btn
			public const int search_go_btn = 2131493008;
			
			// gen::FastPass.Droid.Resource.Id.search_mag_icon
			public const int search_mag_icon = 2131493003;
			
			// gen::FastPass.Droid.Resource.Id.search_plate
			public const int search_plate = 2131493004;
			
			// gen::FastPass.Droid.Resource.Id.search_src_text
			public const int search_src_text = 2131493005;
			
			// gen::FastPass.Droid.Resource.Id.search_voice_btn
			public const int search_voice_btn = 2131493009;
			
			// gen::FastPass.Droid.Resource.Id.seekBar1
			public const int seekBar1 = 2131493368;
			
			// gen::FastPass.Droid.Resource.Id.seekMaxValue
			public const int seekMaxValue = 2131493369;
			
			// gen::FastPass.Droid.Resource.Id.seekMinValue
			public const int seekMinValue = 2131493367;
			
			// gen::FastPass.Droid.Resource.Id.selectBtn
			public const int selectBtn = 2131493020;
			
			// gen::FastPass.Droid.Resource.Id.select_dialog_listview
			public const int select_dialog_listview = 2131493010;
			
			// gen::FastPass.Droid.Resource.Id.shortcut
			public const int shortcut = 2131492988;
			
			// gen::FastPass.Droid.Resource.Id.showCustom
			public const int showCustom = 2131492908;
			
			// gen::FastPass.Droid.Resource.Id.showHome
			public const int showHome = 2131492909;
			
			// gen::FastPass.Droid.Resource.Id.showTitle
			public const int showTitle = 2131492910;
			
			// gen::FastPass.Droid.Resource.Id.smallLabel
			public const int smallLabel = 2131493321;
			
			// gen::FastPass.Droid.Resource.Id.snackbar_action
			public const int snackbar_action = 2131493328;
			
			// gen::FastPass.Droid.Resource.Id.snackbar_text
			public const int snackbar_text = 2131493327;
			
			// gen::FastPass.Droid.Resource.Id.snap
			public const int snap = 2131492940;
			
			// gen::FastPass.Droid.Resource.Id.sp_customercontact
			public const int sp_customercontact = 2131493459;
			
			// gen::FastPass.Droid.Resource.Id.spacer
			public const int spacer = 2131492972;
			
			// gen::FastPass.Droid.Resource.Id.spinnerImageView
			public const int spinnerImageView = 2131493313;
			
			// gen::FastPass.Droid.Resource.Id.spinner_State
			public const int spinner_State = 2131493266;
			
			// gen::FastPass.Droid.Resource.Id.spinner_txt
			public const int spinner_txt = 2131493184;
			
			// gen::FastPass.Droid.Resource.Id.split_action_bar
			public const int split_action_bar = 2131492873;
			
			// gen::FastPass.Droid.Resource.Id.src_atop
			public const int src_atop = 2131492915;
			
			// gen::FastPass.Droid.Resource.Id.src_in
			public const int src_in = 2131492916;
			
			// gen::FastPass.Droid.Resource.Id.src_over
			public const int src_over = 2131492917;
			
			// gen::FastPass.Droid.Resource.Id.standard
			public const int standard = 2131492898;
			
			// gen::FastPass.Droid.Resource.Id.start
			public const int start = 2131492947;
			
			// gen::FastPass.Droid.Resource.Id.status_bar_latest_event_content
			public const int status_bar_latest_event_content = 2131493562;
			
			// gen::FastPass.Droid.Resource.Id.subView
			public const int subView = 2131493426;
			
			// gen::FastPass.Droid.Resource.Id.sub_cusmatches
			public const int sub_cusmatches = 2131493302;
			
			// gen::FastPass.Droid.Resource.Id.submenuarrow
			public const int submenuarrow = 2131492990;
			
			// gen::FastPass.Droid.Resource.Id.submitBtn
			public const int submitBtn = 2131493425;
			
			// gen::FastPass.Droid.Resource.Id.submit_area
			public const int submit_area = 2131493007;
			
			// gen::FastPass.Droid.Resource.Id.sv
			public const int sv = 2131493579;
			
			// gen::FastPass.Droid.Resource.Id.sv_SearchCust
			public const int sv_SearchCust = 2131493295;
			
			// gen::FastPass.Droid.Resource.Id.swiperefreshlayout
			public const int swiperefreshlayout = 2131493310;
			
			// gen::FastPass.Droid.Resource.Id.switchDoc
			public const int switchDoc = 2131493475;
			
			// gen::FastPass.Droid.Resource.Id.switchlayout
			public const int switchlayout = 2131493473;
			
			// gen::FastPass.Droid.Resource.Id.tabMode
			public const int tabMode = 2131492905;
			
			// gen::FastPass.Droid.Resource.Id.tab_layout
			public const int tab_layout = 2131493026;
			
			// gen::FastPass.Droid.Resource.Id.tag_transition_group
			public const int tag_transition_group = 2131492890;
			
			// gen::FastPass.Droid.Resource.Id.termEditTextPanel
			public const int termEditTextPanel = 2131493356;
			
			// gen::FastPass.Droid.Resource.Id.termNumberPanel
			public const int termNumberPanel = 2131493344;
			
			// gen::FastPass.Droid.Resource.Id.text
			public const int text = 2131492891;
			
			// gen::FastPass.Droid.Resource.Id.text2
			public const int text2 = 2131492892;
			
			// gen::FastPass.Droid.Resource.Id.textSelectedTerm
			public const int textSelectedTerm = 2131493358;
			
			// gen::FastPass.Droid.Resource.Id.textSpacerNoButtons
			public const int textSpacerNoButtons = 2131492978;
			
			// gen::FastPass.Droid.Resource.Id.textSpacerNoTitle
			public const int textSpacerNoTitle = 2131492977;
			
			// gen::FastPass.Droid.Resource.Id.textView1
			public const int textView1 = 2131493037;
			
			// gen::FastPass.Droid.Resource.Id.textView2
			public const int textView2 = 2131493622;
			
			// gen::FastPass.Droid.Resource.Id.text_input_password_toggle
			public const int text_input_password_toggle = 2131493334;
			
			// gen::FastPass.Droid.Resource.Id.text_tfa
			public const int text_tfa = 2131493384;
			
			// gen::FastPass.Droid.Resource.Id.text_tfa_val
			public const int text_tfa_val = 2131493385;
			
			// gen::FastPass.Droid.Resource.Id.text_tfa_val1
			public const int text_tfa_val1 = 2131493503;
			
			// gen::FastPass.Droid.Resource.Id.text_tfa_val2
			public const int text_tfa_val2 = 2131493504;
			
			// gen::FastPass.Droid.Resource.Id.textinput_counter
			public const int textinput_counter = 2131492885;
			
			// gen::FastPass.Droid.Resource.Id.textinput_error
			public const int textinput_error = 2131492886;
			
			// gen::FastPass.Droid.Resource.Id.time
			public const int time = 2131493568;
			
			// gen::FastPass.Droid.Resource.Id.title
			public const int title = 2131492893;
			
			// gen::FastPass.Droid.Resource.Id.titleDividerNoCustom
			public const int titleDividerNoCustom = 2131492985;
			
			// gen::FastPass.Droid.Resource.Id.title_template
			public const int title_template = 2131492983;
			
			// gen::FastPass.Droid.Resource.Id.togle
			public const int togle = 2131493135;
			
			// gen::FastPass.Droid.Resource.Id.togle_visible_in_firmq
			public const int togle_visible_in_firmq = 2131493524;
			
			// gen::FastPass.Droid.Resource.Id.togle_visible_in_quickq
			public const int togle_visible_in_quickq = 2131493603;
			
			// gen::FastPass.Droid.Resource.Id.toolbar
			public const int toolbar = 2131493133;
			
			// gen::FastPass.Droid.Resource.Id.top
			public const int top = 2131492935;
			
			// gen::FastPass.Droid.Resource.Id.topPanel
			public const int topPanel = 2131492982;
			
			// gen::FastPass.Droid.Resource.Id.touch_outside
			public const int touch_outside = 2131493325;
			
			// gen::FastPass.Droid.Resource.Id.transition_current_scene
			public const int transition_current_scene = 2131492880;
			
			// gen::FastPass.Droid.Resource.Id.transition_layout_save
			public const int transition_layout_save = 2131492881;
			
			// gen::FastPass.Droid.Resource.Id.transition_position
			public const int transition_position = 2131492882;
			
			// gen::FastPass.Droid.Resource.Id.transition_scene_layoutid_cache
			public const int transition_scene_layoutid_cache = 2131492883;
			
			// gen::FastPass.Droid.Resource.Id.transition_transform
			public const int transition_transform = 2131492884;
			
			// gen::FastPass.Droid.Resource.Id.tutorial
			public const int tutorial = 2131493619;
			
			// gen::FastPass.Droid.Resource.Id.tutorialrecyclerView
			public const int tutorialrecyclerView = 2131493624;
			
			// gen::FastPass.Droid.Resource.Id.tutorialvideo
			public const int tutorialvideo = 2131493627;
			
			// gen::FastPass.Droid.Resource.Id.tv1
			public const int tv1 = 2131493174;
			
			// gen::FastPass.Droid.Resource.Id.tv1_Add_Comments_BS
			public const int tv1_Add_Comments_BS = 2131493115;
			
			// gen::FastPass.Droid.Resource.Id.tv1_Add_Comments_PA
			public const int tv1_Add_Comments_PA = 2131493127;
			
			// gen::FastPass.Droid.Resource.Id.tv1_Add_Comments_TR
			public const int tv1_Add_Comments_TR = 2131493121;
			
			// gen::FastPass.Droid.Resource.Id.tv2
			public const int tv2 = 2131493175;
			
			// gen::FastPass.Droid.Resource.Id.tv3
			public const int tv3 = 2131493177;
			
			// gen::FastPass.Droid.Resource.Id.tv4
			public const int tv4 = 2131493179;
			
			// gen::FastPass.Droid.Resource.Id.tvAddproduct
			public const int tvAddproduct = 2131493382;
			
			// gen::FastPass.Droid.Resource.Id.tv_AddCity
			public const int tv_AddCity = 2131493276;
			
			// gen::FastPass.Droid.Resource.Id.tv_AddPostalCode
			public const int tv_AddPostalCode = 2131493280;
			
			// gen::FastPass.Droid.Resource.Id.tv_AddState
			public const int tv_AddState = 2131493283;
			
			// gen::FastPass.Droid.Resource.Id.tv_AddStreetAddress
			public const int tv_AddStreetAddress = 2131493271;
			
			// gen::FastPass.Droid.Resource.Id.tv_AddZipCode
			public const int tv_AddZipCode = 2131493287;
			
			// gen::FastPass.Droid.Resource.Id.tv_Add_Comments_BS
			public const int tv_Add_Comments_BS = 2131493060;
			
			// gen::FastPass.Droid.Resource.Id.tv_Add_Comments_PA
			public const int tv_Add_Comments_PA = 2131493106;
			
			// gen::FastPass.Droid.Resource.Id.tv_Add_Comments_TR
			public const int tv_Add_Comments_TR = 2131493083;
			
			// gen::FastPass.Droid.Resource.Id.tv_Address
			public const int tv_Address = 2131493086;
			
			// gen::FastPass.Droid.Resource.Id.tv_Address2
			public const int tv_Address2 = 2131493094;
			
			// gen::FastPass.Droid.Resource.Id.tv_AddressHeader
			public const int tv_AddressHeader = 2131493206;
			
			// gen::FastPass.Droid.Resource.Id.tv_Amount
			public const int tv_Amount = 2131493454;
			
			// gen::FastPass.Droid.Resource.Id.tv_Amt
			public const int tv_Amt = 2131493399;
			
			// gen::FastPass.Droid.Resource.Id.tv_Apply
			public const int tv_Apply = 2131493456;
			
			// gen::FastPass.Droid.Resource.Id.tv_BankStatement
			public const int tv_BankStatement = 2131493040;
			
			// gen::FastPass.Droid.Resource.Id.tv_BankStatement2
			public const int tv_BankStatement2 = 2131493048;
			
			// gen::FastPass.Droid.Resource.Id.tv_BankStatement3
			public const int tv_BankStatement3 = 2131493058;
			
			// gen::FastPass.Droid.Resource.Id.tv_City
			public const int tv_City = 2131493220;
			
			// gen::FastPass.Droid.Resource.Id.tv_Conditional_Message
			public const int tv_Conditional_Message = 2131493518;
			
			// gen::FastPass.Droid.Resource.Id.tv_CreatePDF
			public const int tv_CreatePDF = 2131493605;
			
			// gen::FastPass.Droid.Resource.Id.tv_CreatePin
			public const int tv_CreatePin = 2131493171;
			
			// gen::FastPass.Droid.Resource.Id.tv_CreatePin_Validation
			public const int tv_CreatePin_Validation = 2131493172;
			
			// gen::FastPass.Droid.Resource.Id.tv_CreditAppStatus
			public const int tv_CreditAppStatus = 2131493181;
			
			// gen::FastPass.Droid.Resource.Id.tv_CreditAppapplicationId
			public const int tv_CreditAppapplicationId = 2131493182;
			
			// gen::FastPass.Droid.Resource.Id.tv_CustSearchSelectedPartner
			public const int tv_CustSearchSelectedPartner = 2131493247;
			
			// gen::FastPass.Droid.Resource.Id.tv_CustSearchSelectedPartnerText
			public const int tv_CustSearchSelectedPartnerText = 2131493246;
			
			// gen::FastPass.Droid.Resource.Id.tv_Custdetails_Address
			public const int tv_Custdetails_Address = 2131493196;
			
			// gen::FastPass.Droid.Resource.Id.tv_Custdetails_CustUid
			public const int tv_Custdetails_CustUid = 2131493193;
			
			// gen::FastPass.Droid.Resource.Id.tv_Custdetails_CutomerName
			public const int tv_Custdetails_CutomerName = 2131493190;
			
			// gen::FastPass.Droid.Resource.Id.tv_Custdetails_Header
			public const int tv_Custdetails_Header = 2131493186;
			
			// gen::FastPass.Droid.Resource.Id.tv_Custdetails_lblAddress
			public const int tv_Custdetails_lblAddress = 2131493195;
			
			// gen::FastPass.Droid.Resource.Id.tv_Custdetails_lblCustUid
			public const int tv_Custdetails_lblCustUid = 2131493192;
			
			// gen::FastPass.Droid.Resource.Id.tv_Custdetails_lblCutomerName
			public const int tv_Custdetails_lblCutomerName = 2131493189;
			
			// gen::FastPass.Droid.Resource.Id.tv_CustomerMatchesHeader
			public const int tv_CustomerMatchesHeader = 2131493304;
			
			// gen::FastPass.Droid.Resource.Id.tv_CustomerName
			public const int tv_CustomerName = 2131493204;
			
			// gen::FastPass.Droid.Resource.Id.tv_CustomerName_error
			public const int tv_CustomerName_error = 2131493260;
			
			// gen::FastPass.Droid.Resource.Id.tv_CustomerOverview
			public const int tv_CustomerOverview = 2131493203;
			
			// gen::FastPass.Droid.Resource.Id.tv_Date
			public const int tv_Date = 2131493608;
			
			// gen::FastPass.Droid.Resource.Id.tv_DealAmount
			public const int tv_DealAmount = 2131493607;
			
			// gen::FastPass.Droid.Resource.Id.tv_EquipmentTotal
			public const int tv_EquipmentTotal = 2131493601;
			
			// gen::FastPass.Droid.Resource.Id.tv_FMVLeaseType
			public const int tv_FMVLeaseType = 2131493453;
			
			// gen::FastPass.Droid.Resource.Id.tv_FMVLeaseType_new
			public const int tv_FMVLeaseType_new = 2131493482;
			
			// gen::FastPass.Droid.Resource.Id.tv_FMVLeaseType_old
			public const int tv_FMVLeaseType_old = 2131493488;
			
			// gen::FastPass.Droid.Resource.Id.tv_FinalAddress
			public const int tv_FinalAddress = 2131493238;
			
			// gen::FastPass.Droid.Resource.Id.tv_Frequency
			public const int tv_Frequency = 2131493434;
			
			// gen::FastPass.Droid.Resource.Id.tv_HeaderInstallationAddress
			public const int tv_HeaderInstallationAddress = 2131493212;
			
			// gen::FastPass.Droid.Resource.Id.tv_LeaseTerm
			public const int tv_LeaseTerm = 2131493432;
			
			// gen::FastPass.Droid.Resource.Id.tv_LeaseType
			public const int tv_LeaseType = 2131493430;
			
			// gen::FastPass.Droid.Resource.Id.tv_Message
			public const int tv_Message = 2131493580;
			
			// gen::FastPass.Droid.Resource.Id.tv_MonthTerm
			public const int tv_MonthTerm = 2131493452;
			
			// gen::FastPass.Droid.Resource.Id.tv_MonthTerm_new
			public const int tv_MonthTerm_new = 2131493481;
			
			// gen::FastPass.Droid.Resource.Id.tv_MonthTerm_old
			public const int tv_MonthTerm_old = 2131493487;
			
			// gen::FastPass.Droid.Resource.Id.tv_NoDOC_Attached_BS
			public const int tv_NoDOC_Attached_BS = 2131493113;
			
			// gen::FastPass.Droid.Resource.Id.tv_NoDOC_Attached_PA
			public const int tv_NoDOC_Attached_PA = 2131493125;
			
			// gen::FastPass.Droid.Resource.Id.tv_NoDOC_Attached_TR
			public const int tv_NoDOC_Attached_TR = 2131493119;
			
			// gen::FastPass.Droid.Resource.Id.tv_PINValidation
			public const int tv_PINValidation = 2131493145;
			
			// gen::FastPass.Droid.Resource.Id.tv_PlusImage
			public const int tv_PlusImage = 2131493208;
			
			// gen::FastPass.Droid.Resource.Id.tv_PostalCode
			public const int tv_PostalCode = 2131493224;
			
			// gen::FastPass.Droid.Resource.Id.tv_Price
			public const int tv_Price = 2131493379;
			
			// gen::FastPass.Droid.Resource.Id.tv_Quantity
			public const int tv_Quantity = 2131493376;
			
			// gen::FastPass.Droid.Resource.Id.tv_QuoteId
			public const int tv_QuoteId = 2131493606;
			
			// gen::FastPass.Droid.Resource.Id.tv_Save
			public const int tv_Save = 2131493440;
			
			// gen::FastPass.Droid.Resource.Id.tv_SelectedPartner
			public const int tv_SelectedPartner = 2131493199;
			
			// gen::FastPass.Droid.Resource.Id.tv_SelectedPartnerName
			public const int tv_SelectedPartnerName = 2131493200;
			
			// gen::FastPass.Droid.Resource.Id.tv_ShowFrequency
			public const int tv_ShowFrequency = 2131493433;
			
			// gen::FastPass.Droid.Resource.Id.tv_ShowLeaseTerm
			public const int tv_ShowLeaseTerm = 2131493431;
			
			// gen::FastPass.Droid.Resource.Id.tv_ShowLeaseType
			public const int tv_ShowLeaseType = 2131493429;
			
			// gen::FastPass.Droid.Resource.Id.tv_State
			public const int tv_State = 2131493227;
			
			// gen::FastPass.Droid.Resource.Id.tv_StreetAddress
			public const int tv_StreetAddress = 2131493215;
			
			// gen::FastPass.Droid.Resource.Id.tv_StreetAddress2
			public const int tv_StreetAddress2 = 2131493264;
			
			// gen::FastPass.Droid.Resource.Id.tv_TaxRegID
			public const int tv_TaxRegID = 2131493205;
			
			// gen::FastPass.Droid.Resource.Id.tv_YourCustomer
			public const int tv_YourCustomer = 2131493515;
			
			// gen::FastPass.Droid.Resource.Id.tv_ZipCode
			public const int tv_ZipCode = 2131493231;
			
			// gen::FastPass.Droid.Resource.Id.tv_accept
			public const int tv_accept = 2131493480;
			
			// gen::FastPass.Droid.Resource.Id.tv_action
			public const int tv_action = 2131493320;
			
			// gen::FastPass.Droid.Resource.Id.tv_addNewCustomer
			public const int tv_addNewCustomer = 2131493251;
			
			// gen::FastPass.Droid.Resource.Id.tv_addTotalFinanceAmount
			public const int tv_addTotalFinanceAmount = 2131493241;
			
			// gen::FastPass.Droid.Resource.Id.tv_address3
			public const int tv_address3 = 2131493104;
			
			// gen::FastPass.Droid.Resource.Id.tv_address_NoDoc
			public const int tv_address_NoDoc = 2131493097;
			
			// gen::FastPass.Droid.Resource.Id.tv_address_fileName
			public const int tv_address_fileName = 2131493100;
			
			// gen::FastPass.Droid.Resource.Id.tv_amount_new
			public const int tv_amount_new = 2131493483;
			
			// gen::FastPass.Droid.Resource.Id.tv_amount_old
			public const int tv_amount_old = 2131493489;
			
			// gen::FastPass.Droid.Resource.Id.tv_attach_reqdoc
			public const int tv_attach_reqdoc = 2131493032;
			
			// gen::FastPass.Droid.Resource.Id.tv_authenticationerror
			public const int tv_authenticationerror = 2131493537;
			
			// gen::FastPass.Droid.Resource.Id.tv_bankStatement_NoDoc
			public const int tv_bankStatement_NoDoc = 2131493051;
			
			// gen::FastPass.Droid.Resource.Id.tv_bankStatement_fileName
			public const int tv_bankStatement_fileName = 2131493054;
			
			// gen::FastPass.Droid.Resource.Id.tv_button
			public const int tv_button = 2131493132;
			
			// gen::FastPass.Droid.Resource.Id.tv_cancel
			public const int tv_cancel = 2131493476;
			
			// gen::FastPass.Droid.Resource.Id.tv_chars
			public const int tv_chars = 2131493166;
			
			// gen::FastPass.Droid.Resource.Id.tv_close
			public const int tv_close = 2131493140;
			
			// gen::FastPass.Droid.Resource.Id.tv_cmm
			public const int tv_cmm = 2131493597;
			
			// gen::FastPass.Droid.Resource.Id.tv_cmmissionprogress
			public const int tv_cmmissionprogress = 2131493366;
			
			// gen::FastPass.Droid.Resource.Id.tv_cmnts
			public const int tv_cmnts = 2131493165;
			
			// gen::FastPass.Droid.Resource.Id.tv_commission
			public const int tv_commission = 2131493365;
			
			// gen::FastPass.Droid.Resource.Id.tv_countrycode
			public const int tv_countrycode = 2131493471;
			
			// gen::FastPass.Droid.Resource.Id.tv_createPdf
			public const int tv_createPdf = 2131493441;
			
			// gen::FastPass.Droid.Resource.Id.tv_customerAddress
			public const int tv_customerAddress = 2131493019;
			
			// gen::FastPass.Droid.Resource.Id.tv_customerName
			public const int tv_customerName = 2131493018;
			
			// gen::FastPass.Droid.Resource.Id.tv_description
			public const int tv_description = 2131493318;
			
			// gen::FastPass.Droid.Resource.Id.tv_dialoguetitle
			public const int tv_dialoguetitle = 2131493138;
			
			// gen::FastPass.Droid.Resource.Id.tv_disclaim
			public const int tv_disclaim = 2131493502;
			
			// gen::FastPass.Droid.Resource.Id.tv_disclaimer
			public const int tv_disclaimer = 2131493445;
			
			// gen::FastPass.Droid.Resource.Id.tv_disclaimerText
			public const int tv_disclaimerText = 2131493450;
			
			// gen::FastPass.Droid.Resource.Id.tv_equipment
			public const int tv_equipment = 2131493389;
			
			// gen::FastPass.Droid.Resource.Id.tv_equipmentcostlabel
			public const int tv_equipmentcostlabel = 2131493497;
			
			// gen::FastPass.Droid.Resource.Id.tv_equipmenttotal
			public const int tv_equipmenttotal = 2131493592;
			
			// gen::FastPass.Droid.Resource.Id.tv_err_email
			public const int tv_err_email = 2131493466;
			
			// gen::FastPass.Droid.Resource.Id.tv_err_firstname
			public const int tv_err_firstname = 2131493460;
			
			// gen::FastPass.Droid.Resource.Id.tv_err_lastname
			public const int tv_err_lastname = 2131493463;
			
			// gen::FastPass.Droid.Resource.Id.tv_err_phone
			public const int tv_err_phone = 2131493469;
			
			// gen::FastPass.Droid.Resource.Id.tv_errorTotalFinanceAmount
			public const int tv_errorTotalFinanceAmount = 2131493243;
			
			// gen::FastPass.Droid.Resource.Id.tv_firmquote
			public const int tv_firmquote = 2131493317;
			
			// gen::FastPass.Droid.Resource.Id.tv_firmquotesettings
			public const int tv_firmquotesettings = 2131493613;
			
			// gen::FastPass.Droid.Resource.Id.tv_forgotpassword
			public const int tv_forgotpassword = 2131493542;
			
			// gen::FastPass.Droid.Resource.Id.tv_freq
			public const int tv_freq = 2131493455;
			
			// gen::FastPass.Droid.Resource.Id.tv_freq_new
			public const int tv_freq_new = 2131493484;
			
			// gen::FastPass.Droid.Resource.Id.tv_freq_old
			public const int tv_freq_old = 2131493490;
			
			// gen::FastPass.Droid.Resource.Id.tv_frequency
			public const int tv_frequency = 2131493360;
			
			// gen::FastPass.Droid.Resource.Id.tv_gotoDashBoard
			public const int tv_gotoDashBoard = 2131493457;
			
			// gen::FastPass.Droid.Resource.Id.tv_hardware
			public const int tv_hardware = 2131493581;
			
			// gen::FastPass.Droid.Resource.Id.tv_installAddText
			public const int tv_installAddText = 2131493237;
			
			// gen::FastPass.Droid.Resource.Id.tv_label
			public const int tv_label = 2131493134;
			
			// gen::FastPass.Droid.Resource.Id.tv_leasetype
			public const int tv_leasetype = 2131493335;
			
			// gen::FastPass.Droid.Resource.Id.tv_leasetypetext
			public const int tv_leasetypetext = 2131493595;
			
			// gen::FastPass.Droid.Resource.Id.tv_loginoptions
			public const int tv_loginoptions = 2131493615;
			
			// gen::FastPass.Droid.Resource.Id.tv_message
			public const int tv_message = 2131493131;
			
			// gen::FastPass.Droid.Resource.Id.tv_msgNoResults
			public const int tv_msgNoResults = 2131493291;
			
			// gen::FastPass.Droid.Resource.Id.tv_pinlogin
			public const int tv_pinlogin = 2131493549;
			
			// gen::FastPass.Droid.Resource.Id.tv_printer
			public const int tv_printer = 2131493583;
			
			// gen::FastPass.Droid.Resource.Id.tv_programtype
			public const int tv_programtype = 2131493505;
			
			// gen::FastPass.Droid.Resource.Id.tv_quickquotesettings
			public const int tv_quickquotesettings = 2131493610;
			
			// gen::FastPass.Droid.Resource.Id.tv_reenterPIN
			public const int tv_reenterPIN = 2131493144;
			
			// gen::FastPass.Droid.Resource.Id.tv_regId
			public const int tv_regId = 2131493256;
			
			// gen::FastPass.Droid.Resource.Id.tv_regIdMandatorySymbol
			public const int tv_regIdMandatorySymbol = 2131493253;
			
			// gen::FastPass.Droid.Resource.Id.tv_repayment_amt
			public const int tv_repayment_amt = 2131493588;
			
			// gen::FastPass.Droid.Resource.Id.tv_repaymentamount
			public const int tv_repaymentamount = 2131493593;
			
			// gen::FastPass.Droid.Resource.Id.tv_require_docs
			public const int tv_require_docs = 2131493031;
			
			// gen::FastPass.Droid.Resource.Id.tv_resetpin
			public const int tv_resetpin = 2131493550;
			
			// gen::FastPass.Droid.Resource.Id.tv_select
			public const int tv_select = 2131493596;
			
			// gen::FastPass.Droid.Resource.Id.tv_selectallapply
			public const int tv_selectallapply = 2131493343;
			
			// gen::FastPass.Droid.Resource.Id.tv_service
			public const int tv_service = 2131493585;
			
			// gen::FastPass.Droid.Resource.Id.tv_sub
			public const int tv_sub = 2131493163;
			
			// gen::FastPass.Droid.Resource.Id.tv_submit
			public const int tv_submit = 2131493444;
			
			// gen::FastPass.Droid.Resource.Id.tv_taxReturn
			public const int tv_taxReturn = 2131493063;
			
			// gen::FastPass.Droid.Resource.Id.tv_taxReturn2
			public const int tv_taxReturn2 = 2131493071;
			
			// gen::FastPass.Droid.Resource.Id.tv_taxReturn3
			public const int tv_taxReturn3 = 2131493081;
			
			// gen::FastPass.Droid.Resource.Id.tv_taxReturn_NoDoc
			public const int tv_taxReturn_NoDoc = 2131493074;
			
			// gen::FastPass.Droid.Resource.Id.tv_taxReturn_fileName
			public const int tv_taxReturn_fileName = 2131493077;
			
			// gen::FastPass.Droid.Resource.Id.tv_term
			public const int tv_term = 2131493342;
			
			// gen::FastPass.Droid.Resource.Id.tv_text1
			public const int tv_text1 = 2131493391;
			
			// gen::FastPass.Droid.Resource.Id.tv_text2
			public const int tv_text2 = 2131493393;
			
			// gen::FastPass.Droid.Resource.Id.tv_text3
			public const int tv_text3 = 2131493395;
			
			// gen::FastPass.Droid.Resource.Id.tv_title
			public const int tv_title = 2131493316;
			
			// gen::FastPass.Droid.Resource.Id.tv_total
			public const int tv_total = 2131493402;
			
			// gen::FastPass.Droid.Resource.Id.tv_totalAmt
			public const int tv_totalAmt = 2131493498;
			
			// gen::FastPass.Droid.Resource.Id.tv_totalAmt_pie
			public const int tv_totalAmt_pie = 2131493500;
			
			// gen::FastPass.Droid.Resource.Id.tv_tutorial
			public const int tv_tutorial = 2131493618;
			
			// gen::FastPass.Droid.Resource.Id.tv_tutorialdesc
			public const int tv_tutorialdesc = 2131493626;
			
			// gen::FastPass.Droid.Resource.Id.tv_tutorialheading
			public const int tv_tutorialheading = 2131493625;
			
			// gen::FastPass.Droid.Resource.Id.tv_update
			public const int tv_update = 2131493142;
			
			// gen::FastPass.Droid.Resource.Id.tv_updatemessage
			public const int tv_updatemessage = 2131493139;
			
			// gen::FastPass.Droid.Resource.Id.tv_version
			public const int tv_version = 2131493620;
			
			// gen::FastPass.Droid.Resource.Id.tv_visibleinfirmquote
			public const int tv_visibleinfirmquote = 2131493523;
			
			// gen::FastPass.Droid.Resource.Id.tv_visibleinquickquote
			public const int tv_visibleinquickquote = 2131493602;
			
			// gen::FastPass.Droid.Resource.Id.tv_ylt1
			public const int tv_ylt1 = 2131493390;
			
			// gen::FastPass.Droid.Resource.Id.tv_ylt2
			public const int tv_ylt2 = 2131493392;
			
			// gen::FastPass.Droid.Resource.Id.tv_ylt3
			public const int tv_ylt3 = 2131493394;
			
			// gen::FastPass.Droid.Resource.Id.tvalue2
			public const int tvalue2 = 2131493176;
			
			// gen::FastPass.Droid.Resource.Id.tvalue3
			public const int tvalue3 = 2131493178;
			
			// gen::FastPass.Droid.Resource.Id.tvalue4
			public const int tvalue4 = 2131493180;
			
			// gen::FastPass.Droid.Resource.Id.txtOr
			public const int txtOr = 2131493297;
			
			// gen::FastPass.Droid.Resource.Id.txtPrice
			public const int txtPrice = 2131493423;
			
			// gen::FastPass.Droid.Resource.Id.txtQuantity
			public const int txtQuantity = 2131493421;
			
			// gen::FastPass.Droid.Resource.Id.uniform
			public const int uniform = 2131492918;
			
			// gen::FastPass.Droid.Resource.Id.up
			public const int up = 2131492874;
			
			// gen::FastPass.Droid.Resource.Id.updateCard
			public const int updateCard = 2131493410;
			
			// gen::FastPass.Droid.Resource.Id.updateCard_
			public const int updateCard_ = 2131493411;
			
			// gen::FastPass.Droid.Resource.Id.useLogo
			public const int useLogo = 2131492911;
			
			// gen::FastPass.Droid.Resource.Id.user
			public const int user = 2131493539;
			
			// gen::FastPass.Droid.Resource.Id.valueEdit
			public const int valueEdit = 2131493422;
			
			// gen::FastPass.Droid.Resource.Id.view1
			public const int view1 = 2131493526;
			
			// gen::FastPass.Droid.Resource.Id.view2
			public const int view2 = 2131493594;
			
			// gen::FastPass.Droid.Resource.Id.viewPager
			public const int viewPager = 2131493021;
			
			// gen::FastPass.Droid.Resource.Id.view_offset_helper
			public const int view_offset_helper = 2131492887;
			
			// gen::FastPass.Droid.Resource.Id.views
			public const int views = 2131493400;
			
			// gen::FastPass.Droid.Resource.Id.views1
			public const int views1 = 2131493406;
			
			// gen::FastPass.Droid.Resource.Id.visible
			public const int visible = 2131493628;
			
			// gen::FastPass.Droid.Resource.Id.webview_PrivacyAgreement
			public const int webview_PrivacyAgreement = 2131493546;
			
			// gen::FastPass.Droid.Resource.Id.wide
			public const int wide = 2131492899;
			
			// gen::FastPass.Droid.Resource.Id.withText
			public const int withText = 2131492933;
			
			// gen::FastPass.Droid.Resource.Id.wrap_content
			public const int wrap_content = 2131492919;
		}
	}
}
#pragma warning restore 1591
