#pragma warning disable 1591

namespace FastPass.Droid
{
	
	
	public partial class Resource
	{
		
		public partial class String
		{
			
			// aapt resource value: 0x7f1201d4
			public const int ADDDOCUMENS_AC = 2131296724;
			
			// aapt resource value: 0x7f1201cb
			public const int ADDDOCUMENS_AD = 2131296715;
			
			// aapt resource value: 0x7f1201da
			public const int ADDDOCUMENS_ADDDOCUMENT = 2131296730;
			
			// aapt resource value: 0x7f1201d2
			public const int ADDDOCUMENS_ADU = 2131296722;
			
			// aapt resource value: 0x7f1201c7
			public const int ADDDOCUMENS_ARD = 2131296711;
			
			// aapt resource value: 0x7f1201d3
			public const int ADDDOCUMENS_ATTACH = 2131296723;
			
			// aapt resource value: 0x7f1201d9
			public const int ADDDOCUMENS_ATTDOC = 2131296729;
			
			// aapt resource value: 0x7f1201c8
			public const int ADDDOCUMENS_BS = 2131296712;
			
			// aapt resource value: 0x7f1201ce
			public const int ADDDOCUMENS_COMMENTS = 2131296718;
			
			// aapt resource value: 0x7f1201d0
			public const int ADDDOCUMENS_DNA = 2131296720;
			
			// aapt resource value: 0x7f1201d5
			public const int ADDDOCUMENS_EDITDOC = 2131296725;
			
			// aapt resource value: 0x7f1201d7
			public const int ADDDOCUMENS_FILESIZE = 2131296727;
			
			// aapt resource value: 0x7f1201dc
			public const int ADDDOCUMENS_GUARANTOR = 2131296732;
			
			// aapt resource value: 0x7f1201db
			public const int ADDDOCUMENS_GUARANTORDETAILS = 2131296731;
			
			// aapt resource value: 0x7f1201cd
			public const int ADDDOCUMENS_ND = 2131296717;
			
			// aapt resource value: 0x7f1201cf
			public const int ADDDOCUMENS_NDA = 2131296719;
			
			// aapt resource value: 0x7f1201d1
			public const int ADDDOCUMENS_NEXT = 2131296721;
			
			// aapt resource value: 0x7f1201ca
			public const int ADDDOCUMENS_POA = 2131296714;
			
			// aapt resource value: 0x7f1201d6
			public const int ADDDOCUMENS_SA = 2131296726;
			
			// aapt resource value: 0x7f1201d8
			public const int ADDDOCUMENS_SELDOC = 2131296728;
			
			// aapt resource value: 0x7f1201cc
			public const int ADDDOCUMENS_TP = 2131296716;
			
			// aapt resource value: 0x7f1201c9
			public const int ADDDOCUMENS_TR = 2131296713;
			
			// aapt resource value: 0x7f1201c5
			public const int ADDDOCUMENTS_AD = 2131296709;
			
			// aapt resource value: 0x7f1201c6
			public const int ADDDOCUMENTS_CARAD = 2131296710;
			
			// aapt resource value: 0x7f1200e5
			public const int ADV = 2131296485;
			
			// aapt resource value: 0x7f120105
			public const int ALL = 2131296517;
			
			// aapt resource value: 0x7f1203cf
			public const int API_AcceptQuote_AcceptProposal = 2131297231;
			
			// aapt resource value: 0x7f1203ce
			public const int API_AcceptQuote_MarkForAcceptance = 2131297230;
			
			// aapt resource value: 0x7f1203d3
			public const int API_AddressValidation = 2131297235;
			
			// aapt resource value: 0x7f1203d8
			public const int API_CreateCreditRequestPP_AddNewCustomer = 2131297240;
			
			// aapt resource value: 0x7f1203d6
			public const int API_CreateCreditRequestPP_CustomerOverview = 2131297238;
			
			// aapt resource value: 0x7f1203c2
			public const int API_DQ_GetProductList = 2131297218;
			
			// aapt resource value: 0x7f1203c6
			public const int API_DQ_GetProductList_Edit = 2131297222;
			
			// aapt resource value: 0x7f1203c7
			public const int API_DeleteSavedDetailQuote = 2131297223;
			
			// aapt resource value: 0x7f1203cb
			public const int API_DeleteSavedFirmQuote = 2131297227;
			
			// aapt resource value: 0x7f1203c3
			public const int API_GenerateViewDocument_DQ = 2131297219;
			
			// aapt resource value: 0x7f1203cc
			public const int API_GenerateViewDocument_FQ = 2131297228;
			
			// aapt resource value: 0x7f1203bf
			public const int API_GenerateViewDocument_QQ = 2131297215;
			
			// aapt resource value: 0x7f1203b9
			public const int API_GetConfigValueList = 2131297209;
			
			// aapt resource value: 0x7f1203ba
			public const int API_GetConfigValueList_UpdateConfig = 2131297210;
			
			// aapt resource value: 0x7f1203db
			public const int API_GetCreditRequestStatus_AddDoc = 2131297243;
			
			// aapt resource value: 0x7f1203c8
			public const int API_GetCreditRequestStatus_FirmQuote = 2131297224;
			
			// aapt resource value: 0x7f1203d2
			public const int API_GetCustomerContacts = 2131297234;
			
			// aapt resource value: 0x7f1203d7
			public const int API_GetCustomerList = 2131297239;
			
			// aapt resource value: 0x7f1203bb
			public const int API_GetDealStatus = 2131297211;
			
			// aapt resource value: 0x7f1203c0
			public const int API_GetDetailedPricing_SaveFalse = 2131297216;
			
			// aapt resource value: 0x7f1203c1
			public const int API_GetDetailedPricing_SaveTrue = 2131297217;
			
			// aapt resource value: 0x7f1203d0
			public const int API_GetFirmQuote = 2131297232;
			
			// aapt resource value: 0x7f1203bc
			public const int API_GetIndicativePricingPartner_SaveFalse = 2131297212;
			
			// aapt resource value: 0x7f1203bd
			public const int API_GetIndicativePricingPartner_SaveTrue = 2131297213;
			
			// aapt resource value: 0x7f1203c5
			public const int API_GetIndicativeQuoteList = 2131297221;
			
			// aapt resource value: 0x7f1203cd
			public const int API_GetProductList = 2131297229;
			
			// aapt resource value: 0x7f1203d1
			public const int API_GetProductList_Edit = 2131297233;
			
			// aapt resource value: 0x7f1203ca
			public const int API_GetSavedFirmQuote = 2131297226;
			
			// aapt resource value: 0x7f1203c9
			public const int API_GetSavedFirmQuote_Edit = 2131297225;
			
			// aapt resource value: 0x7f1203d4
			public const int API_GetStateList = 2131297236;
			
			// aapt resource value: 0x7f1203be
			public const int API_RepaymentGetIndicativePricingPartner = 2131297214;
			
			// aapt resource value: 0x7f1203c4
			public const int API_Saved_GenerateViewDocument_DQ = 2131297220;
			
			// aapt resource value: 0x7f1203d5
			public const int API_SearchPartnerList = 2131297237;
			
			// aapt resource value: 0x7f1203d9
			public const int API_SearchPartnerList_forFAMList = 2131297241;
			
			// aapt resource value: 0x7f1203da
			public const int API_ViewBLADocument = 2131297242;
			
			// aapt resource value: 0x7f1200e6
			public const int ARR = 2131296486;
			
			// aapt resource value: 0x7f1200f8
			public const int AcceptProposal = 2131296504;
			
			// aapt resource value: 0x7f12010f
			public const int AcceptQuote = 2131296527;
			
			// aapt resource value: 0x7f1203e8
			public const int AccessLevelId_Distributor = 2131297256;
			
			// aapt resource value: 0x7f120150
			public const int AccessLevelId_FAM = 2131296592;
			
			// aapt resource value: 0x7f12012e
			public const int AccessLevelId_HidePartnerScreen = 2131296558;
			
			// aapt resource value: 0x7f120156
			public const int AccessLevelId_NewUser = 2131296598;
			
			// aapt resource value: 0x7f120176
			public const int AccessLevel_Commission = 2131296630;
			
			// aapt resource value: 0x7f1203fb
			public const int AccessLevel_Commission_ = 2131297275;
			
			// aapt resource value: 0x7f12011c
			public const int AddComment = 2131296540;
			
			// aapt resource value: 0x7f120122
			public const int AddCommentDesc = 2131296546;
			
			// aapt resource value: 0x7f120068
			public const int AddCust_view_hint = 2131296360;
			
			// aapt resource value: 0x7f120123
			public const int AddDcouments = 2131296547;
			
			// aapt resource value: 0x7f120070
			public const int AddDiffAddress = 2131296368;
			
			// aapt resource value: 0x7f12014a
			public const int AddDocuments = 2131296586;
			
			// aapt resource value: 0x7f1203a0
			public const int AddNewCustomer_Address = 2131297184;
			
			// aapt resource value: 0x7f1203a1
			public const int AddNewCustomer_InstallationAddress = 2131297185;
			
			// aapt resource value: 0x7f12039f
			public const int AddNewCustomer_StateList = 2131297183;
			
			// aapt resource value: 0x7f1200e1
			public const int AddProduct = 2131296481;
			
			// aapt resource value: 0x7f12006f
			public const int AddTotalFinanceAmount = 2131296367;
			
			// aapt resource value: 0x7f120089
			public const int Addanewcustomer = 2131296393;
			
			// aapt resource value: 0x7f120073
			public const int Address = 2131296371;
			
			// aapt resource value: 0x7f120178
			public const int AdminUser = 2131296632;
			
			// aapt resource value: 0x7f120400
			public const int AdminUserDefaultUpliftPercentage = 2131297280;
			
			// aapt resource value: 0x7f1203de
			public const int After = 2131297246;
			
			// aapt resource value: 0x7f120128
			public const int AllDocumentsuploaded = 2131296552;
			
			// aapt resource value: 0x7f1200b4
			public const int ApplyforCredit = 2131296436;
			
			// aapt resource value: 0x7f1200e9
			public const int ApprovalAmount = 2131296489;
			
			// aapt resource value: 0x7f120113
			public const int AttachDoc = 2131296531;
			
			// aapt resource value: 0x7f120124
			public const int AttachedDocument = 2131296548;
			
			// aapt resource value: 0x7f120112
			public const int BankStatement = 2131296530;
			
			// aapt resource value: 0x7f1203dd
			public const int Before = 2131297245;
			
			// aapt resource value: 0x7f120173
			public const int Bold = 2131296627;
			
			// aapt resource value: 0x7f1203b5
			public const int Btn_AD_Next = 2131297205;
			
			// aapt resource value: 0x7f120369
			public const int Btn_AP_Cancel = 2131297129;
			
			// aapt resource value: 0x7f120368
			public const int Btn_AP_Submit = 2131297128;
			
			// aapt resource value: 0x7f120364
			public const int Btn_AccptProposal = 2131297124;
			
			// aapt resource value: 0x7f12039e
			public const int Btn_AddNewCustomer = 2131297182;
			
			// aapt resource value: 0x7f12035b
			public const int Btn_AddProduct = 2131297115;
			
			// aapt resource value: 0x7f120339
			public const int Btn_ApplyforCredit = 2131297081;
			
			// aapt resource value: 0x7f1203b4
			public const int Btn_BS_AddComment = 2131297204;
			
			// aapt resource value: 0x7f1203b8
			public const int Btn_BS_AddDoc = 2131297208;
			
			// aapt resource value: 0x7f1203b0
			public const int Btn_BS_AttachDoc = 2131297200;
			
			// aapt resource value: 0x7f1203b3
			public const int Btn_BS_EditDoc = 2131297203;
			
			// aapt resource value: 0x7f1203b2
			public const int Btn_BS_NoDoc = 2131297202;
			
			// aapt resource value: 0x7f1203b1
			public const int Btn_BS_TakePhoto = 2131297201;
			
			// aapt resource value: 0x7f12039d
			public const int Btn_CA_ANCCancel = 2131297181;
			
			// aapt resource value: 0x7f12039c
			public const int Btn_CA_ANCSubmit = 2131297180;
			
			// aapt resource value: 0x7f1203a3
			public const int Btn_CA_COCancel = 2131297187;
			
			// aapt resource value: 0x7f1203a2
			public const int Btn_CA_COSubmit = 2131297186;
			
			// aapt resource value: 0x7f120318
			public const int Btn_CPin_Back = 2131297048;
			
			// aapt resource value: 0x7f120317
			public const int Btn_ConfPin_back = 2131297047;
			
			// aapt resource value: 0x7f120315
			public const int Btn_ConfirmPin = 2131297045;
			
			// aapt resource value: 0x7f120316
			public const int Btn_CreatePin = 2131297046;
			
			// aapt resource value: 0x7f12038b
			public const int Btn_DQ2_Cancel = 2131297163;
			
			// aapt resource value: 0x7f12038d
			public const int Btn_DQ2_Delete = 2131297165;
			
			// aapt resource value: 0x7f12038e
			public const int Btn_DQ2_Edit = 2131297166;
			
			// aapt resource value: 0x7f12038c
			public const int Btn_DQ2_Submit = 2131297164;
			
			// aapt resource value: 0x7f120397
			public const int Btn_DQ3_Delete = 2131297175;
			
			// aapt resource value: 0x7f120396
			public const int Btn_DQ3_Edit = 2131297174;
			
			// aapt resource value: 0x7f12037f
			public const int Btn_DQ_12 = 2131297151;
			
			// aapt resource value: 0x7f120380
			public const int Btn_DQ_24 = 2131297152;
			
			// aapt resource value: 0x7f120381
			public const int Btn_DQ_36 = 2131297153;
			
			// aapt resource value: 0x7f120382
			public const int Btn_DQ_48 = 2131297154;
			
			// aapt resource value: 0x7f120383
			public const int Btn_DQ_60 = 2131297155;
			
			// aapt resource value: 0x7f12038a
			public const int Btn_DQ_AddProduct = 2131297162;
			
			// aapt resource value: 0x7f120392
			public const int Btn_DQ_ApplyforCredit = 2131297170;
			
			// aapt resource value: 0x7f120391
			public const int Btn_DQ_Calculate = 2131297169;
			
			// aapt resource value: 0x7f120393
			public const int Btn_DQ_CreatePDF = 2131297171;
			
			// aapt resource value: 0x7f120394
			public const int Btn_DQ_CreatePDFSubmit = 2131297172;
			
			// aapt resource value: 0x7f12037c
			public const int Btn_DQ_FMV = 2131297148;
			
			// aapt resource value: 0x7f12037d
			public const int Btn_DQ_Finance = 2131297149;
			
			// aapt resource value: 0x7f120386
			public const int Btn_DQ_Monthly = 2131297158;
			
			// aapt resource value: 0x7f120389
			public const int Btn_DQ_Next = 2131297161;
			
			// aapt resource value: 0x7f120387
			public const int Btn_DQ_Quarterly = 2131297159;
			
			// aapt resource value: 0x7f120395
			public const int Btn_DQ_SaveQuote = 2131297173;
			
			// aapt resource value: 0x7f120398
			public const int Btn_DQ_SavedCreatePDF = 2131297176;
			
			// aapt resource value: 0x7f120384
			public const int Btn_DQ_ShowNonStdTerm = 2131297156;
			
			// aapt resource value: 0x7f120385
			public const int Btn_DQ_ShowStdTerm = 2131297157;
			
			// aapt resource value: 0x7f12037e
			public const int Btn_DQ_Subscription = 2131297150;
			
			// aapt resource value: 0x7f120336
			public const int Btn_EQ_Calculate = 2131297078;
			
			// aapt resource value: 0x7f12035c
			public const int Btn_FQ2_Cancel = 2131297116;
			
			// aapt resource value: 0x7f12035e
			public const int Btn_FQ2_Delete = 2131297118;
			
			// aapt resource value: 0x7f12035f
			public const int Btn_FQ2_Edit = 2131297119;
			
			// aapt resource value: 0x7f12035d
			public const int Btn_FQ2_Submit = 2131297117;
			
			// aapt resource value: 0x7f120367
			public const int Btn_FQ3_Delete = 2131297127;
			
			// aapt resource value: 0x7f120366
			public const int Btn_FQ3_Edit = 2131297126;
			
			// aapt resource value: 0x7f12036e
			public const int Btn_FQS_12 = 2131297134;
			
			// aapt resource value: 0x7f12036f
			public const int Btn_FQS_24 = 2131297135;
			
			// aapt resource value: 0x7f120370
			public const int Btn_FQS_36 = 2131297136;
			
			// aapt resource value: 0x7f120371
			public const int Btn_FQS_48 = 2131297137;
			
			// aapt resource value: 0x7f120372
			public const int Btn_FQS_60 = 2131297138;
			
			// aapt resource value: 0x7f12037a
			public const int Btn_FQS_60Days = 2131297146;
			
			// aapt resource value: 0x7f12037b
			public const int Btn_FQS_90Days = 2131297147;
			
			// aapt resource value: 0x7f120378
			public const int Btn_FQS_Advance = 2131297144;
			
			// aapt resource value: 0x7f120379
			public const int Btn_FQS_Arrears = 2131297145;
			
			// aapt resource value: 0x7f12036b
			public const int Btn_FQS_Back = 2131297131;
			
			// aapt resource value: 0x7f12036c
			public const int Btn_FQS_Cancel = 2131297132;
			
			// aapt resource value: 0x7f120375
			public const int Btn_FQS_FMV = 2131297141;
			
			// aapt resource value: 0x7f120376
			public const int Btn_FQS_Finance = 2131297142;
			
			// aapt resource value: 0x7f120373
			public const int Btn_FQS_Monthly = 2131297139;
			
			// aapt resource value: 0x7f120374
			public const int Btn_FQS_Quarterly = 2131297140;
			
			// aapt resource value: 0x7f12036a
			public const int Btn_FQS_Save = 2131297130;
			
			// aapt resource value: 0x7f120377
			public const int Btn_FQS_Subscription = 2131297143;
			
			// aapt resource value: 0x7f12034b
			public const int Btn_FQ_12 = 2131297099;
			
			// aapt resource value: 0x7f12034c
			public const int Btn_FQ_24 = 2131297100;
			
			// aapt resource value: 0x7f12034d
			public const int Btn_FQ_36 = 2131297101;
			
			// aapt resource value: 0x7f12034e
			public const int Btn_FQ_48 = 2131297102;
			
			// aapt resource value: 0x7f12034f
			public const int Btn_FQ_60 = 2131297103;
			
			// aapt resource value: 0x7f120359
			public const int Btn_FQ_60Days = 2131297113;
			
			// aapt resource value: 0x7f12035a
			public const int Btn_FQ_90Days = 2131297114;
			
			// aapt resource value: 0x7f120357
			public const int Btn_FQ_Advance = 2131297111;
			
			// aapt resource value: 0x7f120358
			public const int Btn_FQ_Arrears = 2131297112;
			
			// aapt resource value: 0x7f120362
			public const int Btn_FQ_Calculate = 2131297122;
			
			// aapt resource value: 0x7f120365
			public const int Btn_FQ_CreatePDF = 2131297125;
			
			// aapt resource value: 0x7f120352
			public const int Btn_FQ_FMV = 2131297106;
			
			// aapt resource value: 0x7f120353
			public const int Btn_FQ_Finance = 2131297107;
			
			// aapt resource value: 0x7f120350
			public const int Btn_FQ_Monthly = 2131297104;
			
			// aapt resource value: 0x7f120355
			public const int Btn_FQ_Next = 2131297109;
			
			// aapt resource value: 0x7f120351
			public const int Btn_FQ_Quarterly = 2131297105;
			
			// aapt resource value: 0x7f120349
			public const int Btn_FQ_ShowNonStdTerm = 2131297097;
			
			// aapt resource value: 0x7f12034a
			public const int Btn_FQ_ShowStdTerm = 2131297098;
			
			// aapt resource value: 0x7f120354
			public const int Btn_FQ_Subscription = 2131297108;
			
			// aapt resource value: 0x7f120314
			public const int Btn_ForgotPassword = 2131297044;
			
			// aapt resource value: 0x7f12031e
			public const int Btn_GenerateFirmQuote = 2131297054;
			
			// aapt resource value: 0x7f120313
			public const int Btn_Login = 2131297043;
			
			// aapt resource value: 0x7f120319
			public const int Btn_Logout = 2131297049;
			
			// aapt resource value: 0x7f120363
			public const int Btn_MarkForAcceptance = 2131297123;
			
			// aapt resource value: 0x7f12031f
			public const int Btn_MoreInfo = 2131297055;
			
			// aapt resource value: 0x7f1203aa
			public const int Btn_PA_AddComment = 2131297194;
			
			// aapt resource value: 0x7f1203b6
			public const int Btn_PA_AddDoc = 2131297206;
			
			// aapt resource value: 0x7f1203a6
			public const int Btn_PA_AttachDoc = 2131297190;
			
			// aapt resource value: 0x7f1203a9
			public const int Btn_PA_EditDoc = 2131297193;
			
			// aapt resource value: 0x7f1203a8
			public const int Btn_PA_NoDoc = 2131297192;
			
			// aapt resource value: 0x7f1203a7
			public const int Btn_PA_TakePhoto = 2131297191;
			
			// aapt resource value: 0x7f120320
			public const int Btn_PrintLeaseDocuments = 2131297056;
			
			// aapt resource value: 0x7f12033e
			public const int Btn_QQS_12 = 2131297086;
			
			// aapt resource value: 0x7f12033f
			public const int Btn_QQS_24 = 2131297087;
			
			// aapt resource value: 0x7f120340
			public const int Btn_QQS_36 = 2131297088;
			
			// aapt resource value: 0x7f120341
			public const int Btn_QQS_48 = 2131297089;
			
			// aapt resource value: 0x7f120342
			public const int Btn_QQS_60 = 2131297090;
			
			// aapt resource value: 0x7f12033b
			public const int Btn_QQS_Back = 2131297083;
			
			// aapt resource value: 0x7f12033c
			public const int Btn_QQS_Cancel = 2131297084;
			
			// aapt resource value: 0x7f120345
			public const int Btn_QQS_FMV = 2131297093;
			
			// aapt resource value: 0x7f120346
			public const int Btn_QQS_Finance = 2131297094;
			
			// aapt resource value: 0x7f120343
			public const int Btn_QQS_Monthly = 2131297091;
			
			// aapt resource value: 0x7f120344
			public const int Btn_QQS_Quarterly = 2131297092;
			
			// aapt resource value: 0x7f12033a
			public const int Btn_QQS_Save = 2131297082;
			
			// aapt resource value: 0x7f120347
			public const int Btn_QQS_Subscription = 2131297095;
			
			// aapt resource value: 0x7f120329
			public const int Btn_QQ_12 = 2131297065;
			
			// aapt resource value: 0x7f12032a
			public const int Btn_QQ_24 = 2131297066;
			
			// aapt resource value: 0x7f12032b
			public const int Btn_QQ_36 = 2131297067;
			
			// aapt resource value: 0x7f12032c
			public const int Btn_QQ_48 = 2131297068;
			
			// aapt resource value: 0x7f12032d
			public const int Btn_QQ_60 = 2131297069;
			
			// aapt resource value: 0x7f120337
			public const int Btn_QQ_CreatePDF = 2131297079;
			
			// aapt resource value: 0x7f120338
			public const int Btn_QQ_CreatePDFSubmit = 2131297080;
			
			// aapt resource value: 0x7f120327
			public const int Btn_QQ_Equipment = 2131297063;
			
			// aapt resource value: 0x7f120330
			public const int Btn_QQ_FMV = 2131297072;
			
			// aapt resource value: 0x7f120331
			public const int Btn_QQ_Finance = 2131297073;
			
			// aapt resource value: 0x7f12032e
			public const int Btn_QQ_Monthly = 2131297070;
			
			// aapt resource value: 0x7f120333
			public const int Btn_QQ_Next = 2131297075;
			
			// aapt resource value: 0x7f12032f
			public const int Btn_QQ_Quarterly = 2131297071;
			
			// aapt resource value: 0x7f120328
			public const int Btn_QQ_Repayment = 2131297064;
			
			// aapt resource value: 0x7f120325
			public const int Btn_QQ_ShowNonStdTerm = 2131297061;
			
			// aapt resource value: 0x7f120326
			public const int Btn_QQ_ShowStdTerm = 2131297062;
			
			// aapt resource value: 0x7f120332
			public const int Btn_QQ_Subscription = 2131297074;
			
			// aapt resource value: 0x7f120321
			public const int Btn_QuoteList = 2131297057;
			
			// aapt resource value: 0x7f120335
			public const int Btn_RP_Calculate = 2131297077;
			
			// aapt resource value: 0x7f12031a
			public const int Btn_ResetPin = 2131297050;
			
			// aapt resource value: 0x7f1203af
			public const int Btn_TR_AddComment = 2131297199;
			
			// aapt resource value: 0x7f1203b7
			public const int Btn_TR_AddDoc = 2131297207;
			
			// aapt resource value: 0x7f1203ab
			public const int Btn_TR_AttachDoc = 2131297195;
			
			// aapt resource value: 0x7f1203ae
			public const int Btn_TR_EditDoc = 2131297198;
			
			// aapt resource value: 0x7f1203ad
			public const int Btn_TR_NoDoc = 2131297197;
			
			// aapt resource value: 0x7f1203ac
			public const int Btn_TR_TakePhoto = 2131297196;
			
			// aapt resource value: 0x7f1202fd
			public const int CONFIGREFRESH_SUCCESS = 2131297021;
			
			// aapt resource value: 0x7f1202fb
			public const int CONTACTUS_COMMENTS = 2131297019;
			
			// aapt resource value: 0x7f1202f9
			public const int CONTACTUS_CONTACTUS = 2131297017;
			
			// aapt resource value: 0x7f1202fc
			public const int CONTACTUS_ENTERDETAILSFORISSUE = 2131297020;
			
			// aapt resource value: 0x7f1202fe
			public const int CONTACTUS_ALRITRO = 2131297022;
			
			// aapt resource value: 0x7f1202fa
			public const int CONTACTUS_SUBJECT = 2131297018;
			
			// aapt resource value: 0x7f120201
			public const int CREDIT_ADD = 2131296769;
			
			// aapt resource value: 0x7f120202
			public const int CREDIT_ADD2 = 2131296770;
			
			// aapt resource value: 0x7f1201e6
			public const int CREDIT_ADDRESS = 2131296742;
			
			// aapt resource value: 0x7f120208
			public const int CREDIT_AID = 2131296776;
			
			// aapt resource value: 0x7f1201ea
			public const int CREDIT_ANC = 2131296746;
			
			// aapt resource value: 0x7f1201f7
			public const int CREDIT_ANC_ADDRESS = 2131296759;
			
			// aapt resource value: 0x7f1201eb
			public const int CREDIT_ANC_ANC = 2131296747;
			
			// aapt resource value: 0x7f1201ed
			public const int CREDIT_ANC_ANC1 = 2131296749;
			
			// aapt resource value: 0x7f1201f8
			public const int CREDIT_ANC_ATFA = 2131296760;
			
			// aapt resource value: 0x7f1201f9
			public const int CREDIT_ANC_CANCEL = 2131296761;
			
			// aapt resource value: 0x7f1201fa
			public const int CREDIT_ANC_SUBMIT = 2131296762;
			
			// aapt resource value: 0x7f1201ec
			public const int CREDIT_ANC_YNC = 2131296748;
			
			// aapt resource value: 0x7f120207
			public const int CREDIT_AS = 2131296775;
			
			// aapt resource value: 0x7f1201e7
			public const int CREDIT_ATFA = 2131296743;
			
			// aapt resource value: 0x7f1201ff
			public const int CREDIT_CAA = 2131296767;
			
			// aapt resource value: 0x7f1201e8
			public const int CREDIT_CANCEL = 2131296744;
			
			// aapt resource value: 0x7f1201fc
			public const int CREDIT_CAP = 2131296764;
			
			// aapt resource value: 0x7f1201f1
			public const int CREDIT_CITY = 2131296753;
			
			// aapt resource value: 0x7f1201ef
			public const int CREDIT_CN = 2131296751;
			
			// aapt resource value: 0x7f1201f6
			public const int CREDIT_CO = 2131296758;
			
			// aapt resource value: 0x7f1201dd
			public const int CREDIT_CREDITAPPLICAITON = 2131296733;
			
			// aapt resource value: 0x7f1201e1
			public const int CREDIT_CS = 2131296737;
			
			// aapt resource value: 0x7f120213
			public const int CREDIT_CUSTOMERDETAILS = 2131296787;
			
			// aapt resource value: 0x7f1201fe
			public const int CREDIT_DASHBOARD = 2131296766;
			
			// aapt resource value: 0x7f120210
			public const int CREDIT_ENTERINSTALLADDRESS = 2131296784;
			
			// aapt resource value: 0x7f1201fd
			public const int CREDIT_GFQ = 2131296765;
			
			// aapt resource value: 0x7f120203
			public const int CREDIT_INSTALLADD = 2131296771;
			
			// aapt resource value: 0x7f120212
			public const int CREDIT_LIST = 2131296786;
			
			// aapt resource value: 0x7f12020b
			public const int CREDIT_LOAD = 2131296779;
			
			// aapt resource value: 0x7f1201e0
			public const int CREDIT_NEXT = 2131296736;
			
			// aapt resource value: 0x7f120215
			public const int CREDIT_NOMATCH = 2131296789;
			
			// aapt resource value: 0x7f120200
			public const int CREDIT_OR = 2131296768;
			
			// aapt resource value: 0x7f1201f4
			public const int CREDIT_PCM = 2131296756;
			
			// aapt resource value: 0x7f120214
			public const int CREDIT_POSSIBLEMATCHES = 2131296788;
			
			// aapt resource value: 0x7f120204
			public const int CREDIT_POSTALCODE = 2131296772;
			
			// aapt resource value: 0x7f1201fb
			public const int CREDIT_PROCESSING = 2131296763;
			
			// aapt resource value: 0x7f1201de
			public const int CREDIT_PS = 2131296734;
			
			// aapt resource value: 0x7f120206
			public const int CREDIT_PSELECT = 2131296774;
			
			// aapt resource value: 0x7f1201f0
			public const int CREDIT_SA = 2131296752;
			
			// aapt resource value: 0x7f12020f
			public const int CREDIT_SB = 2131296783;
			
			// aapt resource value: 0x7f1201e4
			public const int CREDIT_SEARCH = 2131296740;
			
			// aapt resource value: 0x7f1201f5
			public const int CREDIT_SELECT = 2131296757;
			
			// aapt resource value: 0x7f120205
			public const int CREDIT_SELECTSTATE = 2131296773;
			
			// aapt resource value: 0x7f1201e3
			public const int CREDIT_SFC = 2131296739;
			
			// aapt resource value: 0x7f1201df
			public const int CREDIT_SOP = 2131296735;
			
			// aapt resource value: 0x7f1201f2
			public const int CREDIT_STATE = 2131296754;
			
			// aapt resource value: 0x7f12020d
			public const int CREDIT_STATELIST = 2131296781;
			
			// aapt resource value: 0x7f12020c
			public const int CREDIT_STATUS = 2131296780;
			
			// aapt resource value: 0x7f1201e9
			public const int CREDIT_SUBMIT = 2131296745;
			
			// aapt resource value: 0x7f1201ee
			public const int CREDIT_TAX = 2131296750;
			
			// aapt resource value: 0x7f120209
			public const int CREDIT_TRID = 2131296777;
			
			// aapt resource value: 0x7f120211
			public const int CREDIT_UID = 2131296785;
			
			// aapt resource value: 0x7f12020a
			public const int CREDIT_VA = 2131296778;
			
			// aapt resource value: 0x7f12020e
			public const int CREDIT_VADDRESS = 2131296782;
			
			// aapt resource value: 0x7f1201e5
			public const int CREDIT_YPS = 2131296741;
			
			// aapt resource value: 0x7f1201e2
			public const int CREDIT_YSP = 2131296738;
			
			// aapt resource value: 0x7f1201f3
			public const int CREDIT_ZIPCODE = 2131296755;
			
			// aapt resource value: 0x7f1200dd
			public const int Calculate = 2131296477;
			
			// aapt resource value: 0x7f120072
			public const int Cancel = 2131296370;
			
			// aapt resource value: 0x7f120077
			public const int City = 2131296375;
			
			// aapt resource value: 0x7f120361
			public const int ClearEnteredProduct = 2131297121;
			
			// aapt resource value: 0x7f120360
			public const int CloseOpenCardview = 2131297120;
			
			// aapt resource value: 0x7f120303
			public const int Comments_error = 2131297027;
			
			// aapt resource value: 0x7f1200ac
			public const int Commission = 2131296428;
			
			// aapt resource value: 0x7f120175
			public const int Commission_No = 2131296629;
			
			// aapt resource value: 0x7f120174
			public const int Commission_Yes = 2131296628;
			
			// aapt resource value: 0x7f1200df
			public const int Conditional = 2131296479;
			
			// aapt resource value: 0x7f12015e
			public const int ConditionalCreditApproval = 2131296606;
			
			// aapt resource value: 0x7f12018f
			public const int ConfirmPIN = 2131296655;
			
			// aapt resource value: 0x7f120127
			public const int CorporateGuarantor = 2131296551;
			
			// aapt resource value: 0x7f120137
			public const int CountryCode_MX = 2131296567;
			
			// aapt resource value: 0x7f120402
			public const int CountryLevelUpliftPercentage = 2131297282;
			
			// aapt resource value: 0x7f120133
			public const int CountryTaxRegid_12digit = 2131296563;
			
			// aapt resource value: 0x7f120135
			public const int Country_State2Chars = 2131296565;
			
			// aapt resource value: 0x7f120136
			public const int Country_showState = 2131296566;
			
			// aapt resource value: 0x7f1200dc
			public const int CreatePDFText = 2131296476;
			
			// aapt resource value: 0x7f12018c
			public const int CreatePin = 2131296652;
			
			// aapt resource value: 0x7f12005b
			public const int CreatePinText = 2131296347;
			
			// aapt resource value: 0x7f120194
			public const int CreateYourPin = 2131296660;
			
			// aapt resource value: 0x7f12017d
			public const int CreatingDetailQuote = 2131296637;
			
			// aapt resource value: 0x7f12010d
			public const int CreatingDocs = 2131296525;
			
			// aapt resource value: 0x7f12010e
			public const int CreatingPdf = 2131296526;
			
			// aapt resource value: 0x7f12010c
			public const int CreatingQuotes = 2131296524;
			
			// aapt resource value: 0x7f1203ec
			public const int CreditAppCommomMethods = 2131297260;
			
			// aapt resource value: 0x7f12011a
			public const int CreditApproval = 2131296538;
			
			// aapt resource value: 0x7f120167
			public const int CreditDecisionCode_CNAPP = 2131296615;
			
			// aapt resource value: 0x7f12013a
			public const int CreditPP = 2131296570;
			
			// aapt resource value: 0x7f120054
			public const int Credit_App = 2131296340;
			
			// aapt resource value: 0x7f1200e2
			public const int CurrentProductTotal = 2131296482;
			
			// aapt resource value: 0x7f1203f1
			public const int CustDetail_CustomerName = 2131297265;
			
			// aapt resource value: 0x7f1203f3
			public const int CustDetail_Select = 2131297267;
			
			// aapt resource value: 0x7f1203f4
			public const int CustDetail_SelectClick = 2131297268;
			
			// aapt resource value: 0x7f1203f0
			public const int CustomerDetails = 2131297264;
			
			// aapt resource value: 0x7f120144
			public const int CustomerInformation = 2131296580;
			
			// aapt resource value: 0x7f12040f
			public const int CustomerMatches_SelectButton = 2131297295;
			
			// aapt resource value: 0x7f120075
			public const int CustomerName = 2131296373;
			
			// aapt resource value: 0x7f120143
			public const int CustomerOverview = 2131296579;
			
			// aapt resource value: 0x7f1203a5
			public const int CustomerOverview_InstallationAddress = 2131297189;
			
			// aapt resource value: 0x7f1203a4
			public const int CustomerOverview_StateList = 2131297188;
			
			// aapt resource value: 0x7f120142
			public const int CustomerSearch = 2131296578;
			
			// aapt resource value: 0x7f120067
			public const int Custsearch_view_hint = 2131296359;
			
			// aapt resource value: 0x7f12006b
			public const int Custsearch_view_hint_Name = 2131296363;
			
			// aapt resource value: 0x7f12006c
			public const int Custsearch_view_hint_UId = 2131296364;
			
			// aapt resource value: 0x7f12006e
			public const int CutomerOverview = 2131296366;
			
			// aapt resource value: 0x7f1201a4
			public const int DASHBOARD_CCA = 2131296676;
			
			// aapt resource value: 0x7f1201a7
			public const int DASHBOARD_CHANNELDESC = 2131296679;
			
			// aapt resource value: 0x7f1201a6
			public const int DASHBOARD_CHANNELNAME = 2131296678;
			
			// aapt resource value: 0x7f1203e4
			public const int DASHBOARD_CRD = 2131297252;
			
			// aapt resource value: 0x7f1201a1
			public const int DASHBOARD_DASHBOARD = 2131296673;
			
			// aapt resource value: 0x7f1203e5
			public const int DASHBOARD_EXP = 2131297253;
			
			// aapt resource value: 0x7f1201a8
			public const int DASHBOARD_GETQUOTELIST = 2131296680;
			
			// aapt resource value: 0x7f1203e0
			public const int DASHBOARD_GFQ = 2131297248;
			
			// aapt resource value: 0x7f1203e1
			public const int DASHBOARD_MIR = 2131297249;
			
			// aapt resource value: 0x7f1201a5
			public const int DASHBOARD_PDF = 2131296677;
			
			// aapt resource value: 0x7f1203e3
			public const int DASHBOARD_PLD = 2131297251;
			
			// aapt resource value: 0x7f1203e2
			public const int DASHBOARD_QL = 2131297250;
			
			// aapt resource value: 0x7f1201a2
			public const int DASHBOARD_SEARCH = 2131296674;
			
			// aapt resource value: 0x7f1203e6
			public const int DASHBOARD_WD = 2131297254;
			
			// aapt resource value: 0x7f1201a3
			public const int DASHBOARD_YC = 2131296675;
			
			// aapt resource value: 0x7f120309
			public const int DETAILQUOTE_CREATINGDETAILQUOTE = 2131297033;
			
			// aapt resource value: 0x7f120308
			public const int DETAILQUOTE_DETAILQUOTE = 2131297032;
			
			// aapt resource value: 0x7f12030d
			public const int DETAILQUOTE_GETTINGYOURQUOTES = 2131297037;
			
			// aapt resource value: 0x7f12030b
			public const int DETAILQUOTE_QUOTESSAVED = 2131297035;
			
			// aapt resource value: 0x7f12030c
			public const int DETAILQUOTE_SAVEDQUOTELIST = 2131297036;
			
			// aapt resource value: 0x7f12030a
			public const int DETAILQUOTE_VIEWSAVEDQUOTES = 2131297034;
			
			// aapt resource value: 0x7f1203f2
			public const int DNB_Number = 2131297266;
			
			// aapt resource value: 0x7f1200fe
			public const int DQ = 2131296510;
			
			// aapt resource value: 0x7f120390
			public const int DQ_ClearEnteredProduct = 2131297168;
			
			// aapt resource value: 0x7f12038f
			public const int DQ_CloseOpenCardview = 2131297167;
			
			// aapt resource value: 0x7f120388
			public const int DQ_CommissionSlider = 2131297160;
			
			// aapt resource value: 0x7f12039a
			public const int DQ_DownloadPDf = 2131297178;
			
			// aapt resource value: 0x7f12039b
			public const int DQ_SaveDownloadPDF = 2131297179;
			
			// aapt resource value: 0x7f120052
			public const int Dashboard = 2131296338;
			
			// aapt resource value: 0x7f120102
			public const int Data_Received = 2131296514;
			
			// aapt resource value: 0x7f1200b9
			public const int Delete = 2131296441;
			
			// aapt resource value: 0x7f1200de
			public const int Desc = 2131296478;
			
			// aapt resource value: 0x7f120055
			public const int Detail_Quote = 2131296341;
			
			// aapt resource value: 0x7f1200b5
			public const int Disclaimer = 2131296437;
			
			// aapt resource value: 0x7f1200ec
			public const int Dollar = 2131296492;
			
			// aapt resource value: 0x7f120139
			public const int DummyStateCode_AB = 2131296569;
			
			// aapt resource value: 0x7f1200fa
			public const int EQ = 2131296506;
			
			// aapt resource value: 0x7f1202ed
			public const int ERR_ALERT = 2131297005;
			
			// aapt resource value: 0x7f1202e5
			public const int ERR_CANNOTCALCULATE = 2131296997;
			
			// aapt resource value: 0x7f1202f1
			public const int ERR_CORRECTPIN = 2131297009;
			
			// aapt resource value: 0x7f1202f0
			public const int ERR_CREDITSUBMITPROBLEM = 2131297008;
			
			// aapt resource value: 0x7f1202e9
			public const int ERR_DASHBOARDNORESULTS = 2131297001;
			
			// aapt resource value: 0x7f1202e6
			public const int ERR_ENTERNONSTD = 2131296998;
			
			// aapt resource value: 0x7f1202b0
			public const int ERR_EXIT = 2131296944;
			
			// aapt resource value: 0x7f1202b5
			public const int ERR_HIGHFINAMT = 2131296949;
			
			// aapt resource value: 0x7f1202de
			public const int ERR_LESSAMT = 2131296990;
			
			// aapt resource value: 0x7f1202e1
			public const int ERR_LOGOUT = 2131296993;
			
			// aapt resource value: 0x7f1202b4
			public const int ERR_LOWFINAMT = 2131296948;
			
			// aapt resource value: 0x7f1202e8
			public const int ERR_MANDATORY = 2131297000;
			
			// aapt resource value: 0x7f1202ee
			public const int ERR_MAXATTEMPTS = 2131297006;
			
			// aapt resource value: 0x7f1202df
			public const int ERR_MOREAMT = 2131296991;
			
			// aapt resource value: 0x7f1202af
			public const int ERR_NETWORK = 2131296943;
			
			// aapt resource value: 0x7f1202ae
			public const int ERR_NODATA = 2131296942;
			
			// aapt resource value: 0x7f1202b2
			public const int ERR_NORESULTS = 2131296946;
			
			// aapt resource value: 0x7f1202e0
			public const int ERR_OK = 2131296992;
			
			// aapt resource value: 0x7f1202ec
			public const int ERR_PINCHECK = 2131297004;
			
			// aapt resource value: 0x7f1202f2
			public const int ERR_PINLENGTH = 2131297010;
			
			// aapt resource value: 0x7f1202eb
			public const int ERR_PINMATCH = 2131297003;
			
			// aapt resource value: 0x7f1202e2
			public const int ERR_PLEASESELECTFREQ = 2131296994;
			
			// aapt resource value: 0x7f1202e3
			public const int ERR_PLEASESELECTPGM = 2131296995;
			
			// aapt resource value: 0x7f1202e4
			public const int ERR_PLEASESELECTTERM = 2131296996;
			
			// aapt resource value: 0x7f1202ea
			public const int ERR_PLSELECTLT = 2131297002;
			
			// aapt resource value: 0x7f1202b6
			public const int ERR_REFERREDSALES = 2131296950;
			
			// aapt resource value: 0x7f1202b1
			public const int ERR_SEARCH = 2131296945;
			
			// aapt resource value: 0x7f1202b3
			public const int ERR_SOFTWARE = 2131296947;
			
			// aapt resource value: 0x7f1202ef
			public const int ERR_SUBMITT = 2131297007;
			
			// aapt resource value: 0x7f1202e7
			public const int ERR_UPLOADDOC = 2131296999;
			
			// aapt resource value: 0x7f120305
			public const int EULA_ACCEPT = 2131297029;
			
			// aapt resource value: 0x7f120306
			public const int EULA_DECLINE = 2131297030;
			
			// aapt resource value: 0x7f120307
			public const int EULA_EULA = 2131297031;
			
			// aapt resource value: 0x7f12004f
			public const int EYP = 2131296335;
			
			// aapt resource value: 0x7f1200b8
			public const int Edit = 2131296440;
			
			// aapt resource value: 0x7f120118
			public const int EditDoc = 2131296536;
			
			// aapt resource value: 0x7f1200ea
			public const int EditRestricted = 2131296490;
			
			// aapt resource value: 0x7f12019c
			public const int EnterCorrectPin = 2131296668;
			
			// aapt resource value: 0x7f1203df
			public const int EnterRequiredInputs = 2131297247;
			
			// aapt resource value: 0x7f12018a
			public const int EnterUsernamePassword = 2131296650;
			
			// aapt resource value: 0x7f120193
			public const int EnterYourPin = 2131296659;
			
			// aapt resource value: 0x7f1200d1
			public const int EquipmentTotal = 2131296465;
			
			// aapt resource value: 0x7f120410
			public const int ErrorMessage_NotExist_RepId_FamId_StateList = 2131297296;
			
			// aapt resource value: 0x7f1200a0
			public const int ExceededAmount = 2131296416;
			
			// aapt resource value: 0x7f12015d
			public const int FAMPrimaryInd = 2131296605;
			
			// aapt resource value: 0x7f1203f8
			public const int FAMUser = 2131297272;
			
			// aapt resource value: 0x7f1200bf
			public const int FIN = 2131296447;
			
			// aapt resource value: 0x7f1202a4
			public const int FIRMQUOTESETTING_60DAYS = 2131296932;
			
			// aapt resource value: 0x7f1202a5
			public const int FIRMQUOTESETTING_90DAYS = 2131296933;
			
			// aapt resource value: 0x7f1202a2
			public const int FIRMQUOTESETTING_ADVANCE = 2131296930;
			
			// aapt resource value: 0x7f1202a3
			public const int FIRMQUOTESETTING_ARREARS = 2131296931;
			
			// aapt resource value: 0x7f1202a8
			public const int FIRMQUOTESETTING_CANCEL = 2131296936;
			
			// aapt resource value: 0x7f1202a6
			public const int FIRMQUOTESETTING_COMMISSION = 2131296934;
			
			// aapt resource value: 0x7f120299
			public const int FIRMQUOTESETTING_FINANCE = 2131296921;
			
			// aapt resource value: 0x7f120296
			public const int FIRMQUOTESETTING_FIRMQUOTESETTING = 2131296918;
			
			// aapt resource value: 0x7f120298
			public const int FIRMQUOTESETTING_FMV = 2131296920;
			
			// aapt resource value: 0x7f12029e
			public const int FIRMQUOTESETTING_FREQUENCY = 2131296926;
			
			// aapt resource value: 0x7f120297
			public const int FIRMQUOTESETTING_LT = 2131296919;
			
			// aapt resource value: 0x7f12029f
			public const int FIRMQUOTESETTING_MONTHLY = 2131296927;
			
			// aapt resource value: 0x7f12029d
			public const int FIRMQUOTESETTING_NST = 2131296925;
			
			// aapt resource value: 0x7f1202a1
			public const int FIRMQUOTESETTING_POGRAMTYPE = 2131296929;
			
			// aapt resource value: 0x7f1202a0
			public const int FIRMQUOTESETTING_QUARTERLY = 2131296928;
			
			// aapt resource value: 0x7f1202a9
			public const int FIRMQUOTESETTING_SAVE = 2131296937;
			
			// aapt resource value: 0x7f12029c
			public const int FIRMQUOTESETTING_SST = 2131296924;
			
			// aapt resource value: 0x7f12029a
			public const int FIRMQUOTESETTING_SUBSCRIPTION = 2131296922;
			
			// aapt resource value: 0x7f12029b
			public const int FIRMQUOTESETTING_TERM = 2131296923;
			
			// aapt resource value: 0x7f1202a7
			public const int FIRMQUOTESETTING_VFQ = 2131296935;
			
			// aapt resource value: 0x7f120252
			public const int FIRMQUOTE_60DAYS = 2131296850;
			
			// aapt resource value: 0x7f120253
			public const int FIRMQUOTE_90DAYS = 2131296851;
			
			// aapt resource value: 0x7f12025a
			public const int FIRMQUOTE_AA = 2131296858;
			
			// aapt resource value: 0x7f120277
			public const int FIRMQUOTE_ACCEPT = 2131296887;
			
			// aapt resource value: 0x7f120250
			public const int FIRMQUOTE_ADVANCE = 2131296848;
			
			// aapt resource value: 0x7f120257
			public const int FIRMQUOTE_AMOUNT = 2131296855;
			
			// aapt resource value: 0x7f12025b
			public const int FIRMQUOTE_AP = 2131296859;
			
			// aapt resource value: 0x7f120251
			public const int FIRMQUOTE_ARREARS = 2131296849;
			
			// aapt resource value: 0x7f12027a
			public const int FIRMQUOTE_ARREARSNOTALLOWED = 2131296890;
			
			// aapt resource value: 0x7f12025e
			public const int FIRMQUOTE_CALCULATE = 2131296862;
			
			// aapt resource value: 0x7f120272
			public const int FIRMQUOTE_CANEL = 2131296882;
			
			// aapt resource value: 0x7f120266
			public const int FIRMQUOTE_CI = 2131296870;
			
			// aapt resource value: 0x7f120254
			public const int FIRMQUOTE_COMMISSION = 2131296852;
			
			// aapt resource value: 0x7f12027e
			public const int FIRMQUOTE_COMPLETED = 2131296894;
			
			// aapt resource value: 0x7f120259
			public const int FIRMQUOTE_CPT = 2131296857;
			
			// aapt resource value: 0x7f120279
			public const int FIRMQUOTE_CREDITAPPROVAL = 2131296889;
			
			// aapt resource value: 0x7f12025f
			public const int FIRMQUOTE_CYQ = 2131296863;
			
			// aapt resource value: 0x7f12023e
			public const int FIRMQUOTE_DASHBOARD = 2131296830;
			
			// aapt resource value: 0x7f12025d
			public const int FIRMQUOTE_DELETE = 2131296861;
			
			// aapt resource value: 0x7f120264
			public const int FIRMQUOTE_DELETE1 = 2131296868;
			
			// aapt resource value: 0x7f120265
			public const int FIRMQUOTE_DISCLAIMER = 2131296869;
			
			// aapt resource value: 0x7f120260
			public const int FIRMQUOTE_DISPLAY = 2131296864;
			
			// aapt resource value: 0x7f120275
			public const int FIRMQUOTE_DPDF = 2131296885;
			
			// aapt resource value: 0x7f120276
			public const int FIRMQUOTE_DQ = 2131296886;
			
			// aapt resource value: 0x7f12025c
			public const int FIRMQUOTE_EDIT = 2131296860;
			
			// aapt resource value: 0x7f120263
			public const int FIRMQUOTE_EDIT1 = 2131296867;
			
			// aapt resource value: 0x7f12027f
			public const int FIRMQUOTE_EDITPRODUCT = 2131296895;
			
			// aapt resource value: 0x7f12026a
			public const int FIRMQUOTE_EMAIL = 2131296874;
			
			// aapt resource value: 0x7f120247
			public const int FIRMQUOTE_FINANCE = 2131296839;
			
			// aapt resource value: 0x7f120243
			public const int FIRMQUOTE_FIRMQUOTE = 2131296835;
			
			// aapt resource value: 0x7f120268
			public const int FIRMQUOTE_FIRSTNAME = 2131296872;
			
			// aapt resource value: 0x7f120246
			public const int FIRMQUOTE_FMV = 2131296838;
			
			// aapt resource value: 0x7f12024c
			public const int FIRMQUOTE_FREQUENCY = 2131296844;
			
			// aapt resource value: 0x7f120269
			public const int FIRMQUOTE_LASTNAME = 2131296873;
			
			// aapt resource value: 0x7f12026f
			public const int FIRMQUOTE_LEASETERM = 2131296879;
			
			// aapt resource value: 0x7f12026e
			public const int FIRMQUOTE_LEASETYPE = 2131296878;
			
			// aapt resource value: 0x7f1202ab
			public const int FIRMQUOTE_LEASETYPENOTALLOWED = 2131296939;
			
			// aapt resource value: 0x7f120245
			public const int FIRMQUOTE_LT = 2131296837;
			
			// aapt resource value: 0x7f120244
			public const int FIRMQUOTE_LTT = 2131296836;
			
			// aapt resource value: 0x7f120278
			public const int FIRMQUOTE_MARKACCEPT = 2131296888;
			
			// aapt resource value: 0x7f1202ad
			public const int FIRMQUOTE_MAXALLOWTERM = 2131296941;
			
			// aapt resource value: 0x7f12024d
			public const int FIRMQUOTE_MONTHLY = 2131296845;
			
			// aapt resource value: 0x7f12027c
			public const int FIRMQUOTE_MONTHLYNOTALLOWED = 2131296892;
			
			// aapt resource value: 0x7f120255
			public const int FIRMQUOTE_NEXT = 2131296853;
			
			// aapt resource value: 0x7f12024b
			public const int FIRMQUOTE_NST = 2131296843;
			
			// aapt resource value: 0x7f120262
			public const int FIRMQUOTE_PDF = 2131296866;
			
			// aapt resource value: 0x7f12026b
			public const int FIRMQUOTE_PHONE = 2131296875;
			
			// aapt resource value: 0x7f12024f
			public const int FIRMQUOTE_POGRAMTYPE = 2131296847;
			
			// aapt resource value: 0x7f120271
			public const int FIRMQUOTE_PRICE = 2131296881;
			
			// aapt resource value: 0x7f12023f
			public const int FIRMQUOTE_PROCEED = 2131296831;
			
			// aapt resource value: 0x7f12027d
			public const int FIRMQUOTE_PRODUCTSELECTION = 2131296893;
			
			// aapt resource value: 0x7f120241
			public const int FIRMQUOTE_PYQ = 2131296833;
			
			// aapt resource value: 0x7f120274
			public const int FIRMQUOTE_QD = 2131296884;
			
			// aapt resource value: 0x7f12026d
			public const int FIRMQUOTE_QTY = 2131296877;
			
			// aapt resource value: 0x7f12027b
			public const int FIRMQUOTE_QUARNOTALLOWED = 2131296891;
			
			// aapt resource value: 0x7f12024e
			public const int FIRMQUOTE_QUARTERLY = 2131296846;
			
			// aapt resource value: 0x7f120240
			public const int FIRMQUOTE_QUOTEACCEPTED = 2131296832;
			
			// aapt resource value: 0x7f1202aa
			public const int FIRMQUOTE_REVISEAPPROVEAMOUNT = 2131296938;
			
			// aapt resource value: 0x7f120267
			public const int FIRMQUOTE_SCC = 2131296871;
			
			// aapt resource value: 0x7f120256
			public const int FIRMQUOTE_SEARCH = 2131296854;
			
			// aapt resource value: 0x7f120273
			public const int FIRMQUOTE_SHOW = 2131296883;
			
			// aapt resource value: 0x7f12026c
			public const int FIRMQUOTE_SIGNATURE = 2131296876;
			
			// aapt resource value: 0x7f120280
			public const int FIRMQUOTE_SLT = 2131296896;
			
			// aapt resource value: 0x7f12024a
			public const int FIRMQUOTE_SST = 2131296842;
			
			// aapt resource value: 0x7f120242
			public const int FIRMQUOTE_SUBMIT = 2131296834;
			
			// aapt resource value: 0x7f120248
			public const int FIRMQUOTE_SUBSCRIPTION = 2131296840;
			
			// aapt resource value: 0x7f120261
			public const int FIRMQUOTE_TEC = 2131296865;
			
			// aapt resource value: 0x7f120249
			public const int FIRMQUOTE_TERM = 2131296841;
			
			// aapt resource value: 0x7f1202ac
			public const int FIRMQUOTE_TERMNOTALLOWED = 2131296940;
			
			// aapt resource value: 0x7f120258
			public const int FIRMQUOTE_VALUE = 2131296856;
			
			// aapt resource value: 0x7f120270
			public const int FIRMQUOTE_YF = 2131296880;
			
			// aapt resource value: 0x7f1200a4
			public const int FL = 2131296420;
			
			// aapt resource value: 0x7f1202ca
			public const int FLASH_DRARORO = 2131296970;
			
			// aapt resource value: 0x7f1202cb
			public const int FLASH_LI = 2131296971;
			
			// aapt resource value: 0x7f1200a5
			public const int FMV = 2131296421;
			
			// aapt resource value: 0x7f1200fd
			public const int FQ = 2131296509;
			
			// aapt resource value: 0x7f12036d
			public const int FQS_CommissionSlider = 2131297133;
			
			// aapt resource value: 0x7f120356
			public const int FQ_CommissionSlider = 2131297110;
			
			// aapt resource value: 0x7f120281
			public const int FQ_DownloadPDf = 2131296897;
			
			// aapt resource value: 0x7f12012d
			public const int Famitem_prompt = 2131296557;
			
			// aapt resource value: 0x7f120120
			public const int FileSize = 2131296544;
			
			// aapt resource value: 0x7f1200a6
			public const int Finance = 2131296422;
			
			// aapt resource value: 0x7f1200d7
			public const int FinanceLeaseType = 2131296471;
			
			// aapt resource value: 0x7f1200eb
			public const int Firm_Quote = 2131296491;
			
			// aapt resource value: 0x7f120184
			public const int ForgotPassword = 2131296644;
			
			// aapt resource value: 0x7f1200ab
			public const int Frequency = 2131296427;
			
			// aapt resource value: 0x7f120177
			public const int GeneralUser = 2131296631;
			
			// aapt resource value: 0x7f1203ff
			public const int GeneralUserDefaultUpliftPercentage = 2131297279;
			
			// aapt resource value: 0x7f120324
			public const int GetDashBoardData = 2131297060;
			
			// aapt resource value: 0x7f120111
			public const int GettingYourQuote = 2131296529;
			
			// aapt resource value: 0x7f120066
			public const int GoToQuickQuote = 2131296358;
			
			// aapt resource value: 0x7f12011f
			public const int GuarantorMessage = 2131296543;
			
			// aapt resource value: 0x7f12011e
			public const int GuarantorTitle = 2131296542;
			
			// aapt resource value: 0x7f1201ad
			public const int HAMBURGER_CREDITAPPLICATION = 2131296685;
			
			// aapt resource value: 0x7f1201ab
			public const int HAMBURGER_DASHBOARD = 2131296683;
			
			// aapt resource value: 0x7f1201af
			public const int HAMBURGER_HELP = 2131296687;
			
			// aapt resource value: 0x7f1201a9
			public const int HAMBURGER_DRARORO = 2131296681;
			
			// aapt resource value: 0x7f1201aa
			public const int HAMBURGER_LM = 2131296682;
			
			// aapt resource value: 0x7f1201b0
			public const int HAMBURGER_LOGOUT = 2131296688;
			
			// aapt resource value: 0x7f1201ac
			public const int HAMBURGER_QUICKQUOTE = 2131296684;
			
			// aapt resource value: 0x7f1201ae
			public const int HAMBURGER_SETTINGS = 2131296686;
			
			// aapt resource value: 0x7f1201b1
			public const int HELP_DESC = 2131296689;
			
			// aapt resource value: 0x7f1200ae
			public const int Hardware = 2131296430;
			
			// aapt resource value: 0x7f120129
			public const int Help = 2131296553;
			
			// aapt resource value: 0x7f12012a
			public const int Help_Message = 2131296554;
			
			// aapt resource value: 0x7f12012b
			public const int Help_Messagesec = 2131296555;
			
			// aapt resource value: 0x7f120187
			public const int IncorrectUsernamePassword = 2131296647;
			
			// aapt resource value: 0x7f12006d
			public const int InstallationAddress = 2131296365;
			
			// aapt resource value: 0x7f120192
			public const int LD_GoToDashboard = 2131296658;
			
			// aapt resource value: 0x7f1201b5
			public const int LOGINOPTION_CANCEL = 2131296693;
			
			// aapt resource value: 0x7f1201b2
			public const int LOGINOPTION_LOGINOPTION = 2131296690;
			
			// aapt resource value: 0x7f1201b3
			public const int LOGINOPTION_PINLOGIN = 2131296691;
			
			// aapt resource value: 0x7f1201b4
			public const int LOGINOPTION_RESETPIN = 2131296692;
			
			// aapt resource value: 0x7f1201b9
			public const int LOGINOPTION_RETURN = 2131296697;
			
			// aapt resource value: 0x7f1201b6
			public const int LOGINOPTION_SAVE = 2131296694;
			
			// aapt resource value: 0x7f1201b8
			public const int LOGINOPTION_SETPIN = 2131296696;
			
			// aapt resource value: 0x7f1201b7
			public const int LOGINOPTION_SUCCESS = 2131296695;
			
			// aapt resource value: 0x7f1202d5
			public const int LOGIN_BLANK = 2131296981;
			
			// aapt resource value: 0x7f1202d2
			public const int LOGIN_CALLHP = 2131296978;
			
			// aapt resource value: 0x7f1202d0
			public const int LOGIN_FPW = 2131296976;
			
			// aapt resource value: 0x7f1202d1
			public const int LOGIN_FYPW = 2131296977;
			
			// aapt resource value: 0x7f1202cc
			public const int LOGIN_DRARORO = 2131296972;
			
			// aapt resource value: 0x7f1202d4
			public const int LOGIN_INCORRECT = 2131296980;
			
			// aapt resource value: 0x7f1202cd
			public const int LOGIN_LI = 2131296973;
			
			// aapt resource value: 0x7f1202d3
			public const int LOGIN_LOGIN = 2131296979;
			
			// aapt resource value: 0x7f1201bb
			public const int LOGIN_NO = 2131296699;
			
			// aapt resource value: 0x7f1201c3
			public const int LOGIN_PASSPORTUSERIDNOTMATCH = 2131296707;
			
			// aapt resource value: 0x7f1201bc
			public const int LOGIN_PASSWORD = 2131296700;
			
			// aapt resource value: 0x7f1201c2
			public const int LOGIN_PINBLANK = 2131296706;
			
			// aapt resource value: 0x7f1202cf
			public const int LOGIN_PW = 2131296975;
			
			// aapt resource value: 0x7f1201be
			public const int LOGIN_SIGNOUT = 2131296702;
			
			// aapt resource value: 0x7f1201bf
			public const int LOGIN_SIGNOUTCONFIRMATION = 2131296703;
			
			// aapt resource value: 0x7f1201c4
			public const int LOGIN_STATEMENT = 2131296708;
			
			// aapt resource value: 0x7f1202ce
			public const int LOGIN_UN = 2131296974;
			
			// aapt resource value: 0x7f1201bd
			public const int LOGIN_USERNAME = 2131296701;
			
			// aapt resource value: 0x7f1201c0
			public const int LOGIN_VERSION = 2131296704;
			
			// aapt resource value: 0x7f1201ba
			public const int LOGIN_YES = 2131296698;
			
			// aapt resource value: 0x7f1200ee
			public const int Lease = 2131296494;
			
			// aapt resource value: 0x7f1200d9
			public const int LeaseType = 2131296473;
			
			// aapt resource value: 0x7f1200ce
			public const int LeaseTypeAndTerm = 2131296462;
			
			// aapt resource value: 0x7f120164
			public const int LeaseTypeNotAllowed = 2131296612;
			
			// aapt resource value: 0x7f120166
			public const int LeaseTypesNotpermitted = 2131296614;
			
			// aapt resource value: 0x7f120171
			public const int Light = 2131296625;
			
			// aapt resource value: 0x7f1203eb
			public const int Log_CustomerSearch = 2131297259;
			
			// aapt resource value: 0x7f1203ea
			public const int Log_PartnerSearch = 2131297258;
			
			// aapt resource value: 0x7f120186
			public const int Login = 2131296646;
			
			// aapt resource value: 0x7f120197
			public const int LoginFailed = 2131296663;
			
			// aapt resource value: 0x7f120185
			public const int LogoTitle = 2131296645;
			
			// aapt resource value: 0x7f1200a9
			public const int M = 2131296425;
			
			// aapt resource value: 0x7f12040a
			public const int MANDAT_UPDATE = 2131297290;
			
			// aapt resource value: 0x7f1200c1
			public const int MON = 2131296449;
			
			// aapt resource value: 0x7f1200f1
			public const int MONTHLY = 2131296497;
			
			// aapt resource value: 0x7f120138
			public const int MX_CurrencyCode = 2131296568;
			
			// aapt resource value: 0x7f120157
			public const int MandatorySymbol = 2131296599;
			
			// aapt resource value: 0x7f1200f9
			public const int MarkForAcceptance = 2131296505;
			
			// aapt resource value: 0x7f1200a2
			public const int MaxAmount = 2131296418;
			
			// aapt resource value: 0x7f120399
			public const int Max_Amount = 2131297177;
			
			// aapt resource value: 0x7f120172
			public const int Medium = 2131296626;
			
			// aapt resource value: 0x7f1200a1
			public const int MinAmount = 2131296417;
			
			// aapt resource value: 0x7f1200ed
			public const int Month = 2131296493;
			
			// aapt resource value: 0x7f1200d8
			public const int MonthTerm = 2131296472;
			
			// aapt resource value: 0x7f1200a8
			public const int Monthly = 2131296424;
			
			// aapt resource value: 0x7f12015f
			public const int MonthlyArrearsNotAllowed = 2131296607;
			
			// aapt resource value: 0x7f120161
			public const int MonthlyQuarterlyArrearsNotAllowed = 2131296609;
			
			// aapt resource value: 0x7f1200db
			public const int N = 2131296475;
			
			// aapt resource value: 0x7f120125
			public const int NA = 2131296549;
			
			// aapt resource value: 0x7f120103
			public const int NON = 2131296515;
			
			// aapt resource value: 0x7f120447
			public const int NOTIFICATIONS_NOTIFICATIONS = 2131297351;
			
			// aapt resource value: 0x7f120448
			public const int NOTIFICATIONS_SYSTEMMAINTANCE = 2131297352;
			
			// aapt resource value: 0x7f120096
			public const int Networklost = 2131296406;
			
			// aapt resource value: 0x7f120056
			public const int Next = 2131296342;
			
			// aapt resource value: 0x7f1200e8
			public const int NintyDays = 2131296488;
			
			// aapt resource value: 0x7f120115
			public const int NoDoc = 2131296533;
			
			// aapt resource value: 0x7f12011d
			public const int NoDocAttached = 2131296541;
			
			// aapt resource value: 0x7f120412
			public const int NoMatch = 2131297298;
			
			// aapt resource value: 0x7f120188
			public const int NoNetwork = 2131296648;
			
			// aapt resource value: 0x7f120322
			public const int NoQuotes_GenerateFirmQuote = 2131297058;
			
			// aapt resource value: 0x7f12009a
			public const int NoResultInvalidtext = 2131296410;
			
			// aapt resource value: 0x7f120099
			public const int NoResultValidtext = 2131296409;
			
			// aapt resource value: 0x7f120087
			public const int NoResultsFound = 2131296391;
			
			// aapt resource value: 0x7f1200a3
			public const int Ok = 2131296419;
			
			// aapt resource value: 0x7f1203e9
			public const int OnCreateView = 2131297257;
			
			// aapt resource value: 0x7f120088
			public const int Or = 2131296392;
			
			// aapt resource value: 0x7f1203fc
			public const int OverrideCountryUpliftRules_ = 2131297276;
			
			// aapt resource value: 0x7f1203fa
			public const int OverrideCountryUpliftRules_Y = 2131297274;
			
			// aapt resource value: 0x7f12019a
			public const int PINCheck = 2131296666;
			
			// aapt resource value: 0x7f12019b
			public const int PINLoginAttemptsExceeded = 2131296667;
			
			// aapt resource value: 0x7f12019d
			public const int PIN_CANCEL = 2131296669;
			
			// aapt resource value: 0x7f1202db
			public const int PIN_CONFIRMPIN = 2131296987;
			
			// aapt resource value: 0x7f1202d9
			public const int PIN_CREATEPIN = 2131296985;
			
			// aapt resource value: 0x7f1202d6
			public const int PIN_CYP = 2131296982;
			
			// aapt resource value: 0x7f1201a0
			public const int PIN_DASHBOARD = 2131296672;
			
			// aapt resource value: 0x7f1202d7
			public const int PIN_EYP = 2131296983;
			
			// aapt resource value: 0x7f12019f
			public const int PIN_LAE = 2131296671;
			
			// aapt resource value: 0x7f1202d8
			public const int PIN_LENGTH = 2131296984;
			
			// aapt resource value: 0x7f12019e
			public const int PIN_LOCKED = 2131296670;
			
			// aapt resource value: 0x7f1202da
			public const int PIN_RYP = 2131296986;
			
			// aapt resource value: 0x7f1202dc
			public const int PIN_SUCCESS = 2131296988;
			
			// aapt resource value: 0x7f1202dd
			public const int PIN_YUSSYP = 2131296989;
			
			// aapt resource value: 0x7f12018e
			public const int PINshouldmatch = 2131296654;
			
			// aapt resource value: 0x7f120117
			public const int POA = 2131296535;
			
			// aapt resource value: 0x7f1202f6
			public const int PROGRESS_CYD = 2131297014;
			
			// aapt resource value: 0x7f1202f8
			public const int PROGRESS_CYF = 2131297016;
			
			// aapt resource value: 0x7f1202f5
			public const int PROGRESS_CYQ = 2131297013;
			
			// aapt resource value: 0x7f12044b
			public const int PROGRESS_MSG1 = 2131297355;
			
			// aapt resource value: 0x7f12044d
			public const int PROGRESS_MSG2 = 2131297357;
			
			// aapt resource value: 0x7f12044f
			public const int PROGRESS_MSG3 = 2131297359;
			
			// aapt resource value: 0x7f120451
			public const int PROGRESS_MSG4 = 2131297361;
			
			// aapt resource value: 0x7f1202f4
			public const int PROGRESS_PW = 2131297012;
			
			// aapt resource value: 0x7f1202f7
			public const int PROGRESS_PYCA = 2131297015;
			
			// aapt resource value: 0x7f1203fe
			public const int PartnerDefaultUpliftPercentage = 2131297278;
			
			// aapt resource value: 0x7f120141
			public const int PartnerSearch = 2131296577;
			
			// aapt resource value: 0x7f12008a
			public const int PartnerSearch_SearchTypeString = 2131296394;
			
			// aapt resource value: 0x7f120069
			public const int PartnerSearch_view_hint = 2131296361;
			
			// aapt resource value: 0x7f120183
			public const int Password = 2131296643;
			
			// aapt resource value: 0x7f120126
			public const int PersonalGuarantor = 2131296550;
			
			// aapt resource value: 0x7f120121
			public const int PleaseAddComments = 2131296545;
			
			// aapt resource value: 0x7f12011b
			public const int PleaseAttach = 2131296539;
			
			// aapt resource value: 0x7f12014f
			public const int PleaseCheckYourNetwork = 2131296591;
			
			// aapt resource value: 0x7f120199
			public const int PleaseEnterPassword = 2131296665;
			
			// aapt resource value: 0x7f120198
			public const int PleaseEnterUserName = 2131296664;
			
			// aapt resource value: 0x7f120119
			public const int PleaseSelect = 2131296537;
			
			// aapt resource value: 0x7f1200f7
			public const int PleaseSelectFrequency = 2131296503;
			
			// aapt resource value: 0x7f1200f4
			public const int PleaseSelectLeaseType = 2131296500;
			
			// aapt resource value: 0x7f1200f6
			public const int PleaseSelectProgram = 2131296502;
			
			// aapt resource value: 0x7f1200f5
			public const int PleaseSelectTerm = 2131296501;
			
			// aapt resource value: 0x7f120189
			public const int PleaseTryAgain = 2131296649;
			
			// aapt resource value: 0x7f120196
			public const int PleaseWait = 2131296662;
			
			// aapt resource value: 0x7f120411
			public const int PossibleCustomerMatches = 2131297297;
			
			// aapt resource value: 0x7f12007b
			public const int PostalCode = 2131296379;
			
			// aapt resource value: 0x7f120098
			public const int Pressbackonhomescreen = 2131296408;
			
			// aapt resource value: 0x7f1200e4
			public const int Price = 2131296484;
			
			// aapt resource value: 0x7f1200af
			public const int Printers = 2131296431;
			
			// aapt resource value: 0x7f12010b
			public const int ProcessingCreditApplication = 2131296523;
			
			// aapt resource value: 0x7f1200fc
			public const int QQ = 2131296508;
			
			// aapt resource value: 0x7f1200b6
			public const int QQDisclaimertext = 2131296438;
			
			// aapt resource value: 0x7f12033d
			public const int QQS_CommissionSlider = 2131297085;
			
			// aapt resource value: 0x7f120334
			public const int QQ_CommissionSlider = 2131297076;
			
			// aapt resource value: 0x7f120348
			public const int QQ_DownloadPDf = 2131297096;
			
			// aapt resource value: 0x7f1200c2
			public const int QUA = 2131296450;
			
			// aapt resource value: 0x7f1200f2
			public const int QUARTERLY = 2131296498;
			
			// aapt resource value: 0x7f120294
			public const int QUICKQUOTESETTING_CANCEL = 2131296916;
			
			// aapt resource value: 0x7f120292
			public const int QUICKQUOTESETTING_COMMISSION = 2131296914;
			
			// aapt resource value: 0x7f12028a
			public const int QUICKQUOTESETTING_FINANCE = 2131296906;
			
			// aapt resource value: 0x7f120289
			public const int QUICKQUOTESETTING_FMV = 2131296905;
			
			// aapt resource value: 0x7f12028f
			public const int QUICKQUOTESETTING_FREQUENCY = 2131296911;
			
			// aapt resource value: 0x7f120288
			public const int QUICKQUOTESETTING_LT = 2131296904;
			
			// aapt resource value: 0x7f120287
			public const int QUICKQUOTESETTING_LTT = 2131296903;
			
			// aapt resource value: 0x7f120290
			public const int QUICKQUOTESETTING_MONTHLY = 2131296912;
			
			// aapt resource value: 0x7f12028e
			public const int QUICKQUOTESETTING_NST = 2131296910;
			
			// aapt resource value: 0x7f120291
			public const int QUICKQUOTESETTING_QUARTERLY = 2131296913;
			
			// aapt resource value: 0x7f120286
			public const int QUICKQUOTESETTING_QUICKQUOTESETTING = 2131296902;
			
			// aapt resource value: 0x7f120295
			public const int QUICKQUOTESETTING_SAVE = 2131296917;
			
			// aapt resource value: 0x7f12028d
			public const int QUICKQUOTESETTING_SST = 2131296909;
			
			// aapt resource value: 0x7f12028b
			public const int QUICKQUOTESETTING_SUBSCRIPTION = 2131296907;
			
			// aapt resource value: 0x7f12028c
			public const int QUICKQUOTESETTING_TERM = 2131296908;
			
			// aapt resource value: 0x7f120293
			public const int QUICKQUOTESETTING_VQQ = 2131296915;
			
			// aapt resource value: 0x7f120232
			public const int QUICKQUOTE_AFC = 2131296818;
			
			// aapt resource value: 0x7f12022d
			public const int QUICKQUOTE_CALCULATE = 2131296813;
			
			// aapt resource value: 0x7f12023a
			public const int QUICKQUOTE_CLOSE = 2131296826;
			
			// aapt resource value: 0x7f120224
			public const int QUICKQUOTE_COMMISSION = 2131296804;
			
			// aapt resource value: 0x7f120230
			public const int QUICKQUOTE_CYQ = 2131296816;
			
			// aapt resource value: 0x7f120237
			public const int QUICKQUOTE_DESC = 2131296823;
			
			// aapt resource value: 0x7f120233
			public const int QUICKQUOTE_DISCLAIMER = 2131296819;
			
			// aapt resource value: 0x7f120234
			public const int QUICKQUOTE_DISCLAIMERTEXT = 2131296820;
			
			// aapt resource value: 0x7f120218
			public const int QUICKQUOTE_ET = 2131296792;
			
			// aapt resource value: 0x7f120239
			public const int QUICKQUOTE_FE = 2131296825;
			
			// aapt resource value: 0x7f12021c
			public const int QUICKQUOTE_FINANCE = 2131296796;
			
			// aapt resource value: 0x7f12021b
			public const int QUICKQUOTE_FMV = 2131296795;
			
			// aapt resource value: 0x7f120221
			public const int QUICKQUOTE_FREQUENCY = 2131296801;
			
			// aapt resource value: 0x7f12023d
			public const int QUICKQUOTE_GOTOQUICKQUOTE = 2131296829;
			
			// aapt resource value: 0x7f12022a
			public const int QUICKQUOTE_HARDWARE = 2131296810;
			
			// aapt resource value: 0x7f120228
			public const int QUICKQUOTE_LEASETERM = 2131296808;
			
			// aapt resource value: 0x7f120227
			public const int QUICKQUOTE_LEASETYPE = 2131296807;
			
			// aapt resource value: 0x7f12021a
			public const int QUICKQUOTE_LT = 2131296794;
			
			// aapt resource value: 0x7f120217
			public const int QUICKQUOTE_LTT = 2131296791;
			
			// aapt resource value: 0x7f120222
			public const int QUICKQUOTE_MONTHLY = 2131296802;
			
			// aapt resource value: 0x7f12023c
			public const int QUICKQUOTE_MONTHS = 2131296828;
			
			// aapt resource value: 0x7f120225
			public const int QUICKQUOTE_NEXT = 2131296805;
			
			// aapt resource value: 0x7f120220
			public const int QUICKQUOTE_NST = 2131296800;
			
			// aapt resource value: 0x7f120235
			public const int QUICKQUOTE_PDF = 2131296821;
			
			// aapt resource value: 0x7f12022b
			public const int QUICKQUOTE_PRINTERS = 2131296811;
			
			// aapt resource value: 0x7f120223
			public const int QUICKQUOTE_QUARTERLY = 2131296803;
			
			// aapt resource value: 0x7f120216
			public const int QUICKQUOTE_QUICKQUOTE = 2131296790;
			
			// aapt resource value: 0x7f120219
			public const int QUICKQUOTE_RA = 2131296793;
			
			// aapt resource value: 0x7f120238
			public const int QUICKQUOTE_RT = 2131296824;
			
			// aapt resource value: 0x7f12022c
			public const int QUICKQUOTE_SO = 2131296812;
			
			// aapt resource value: 0x7f12021f
			public const int QUICKQUOTE_SST = 2131296799;
			
			// aapt resource value: 0x7f12021d
			public const int QUICKQUOTE_SUBSCRIPTION = 2131296797;
			
			// aapt resource value: 0x7f120231
			public const int QUICKQUOTE_TEC = 2131296817;
			
			// aapt resource value: 0x7f12021e
			public const int QUICKQUOTE_TERM = 2131296798;
			
			// aapt resource value: 0x7f120226
			public const int QUICKQUOTE_TFA = 2131296806;
			
			// aapt resource value: 0x7f12022e
			public const int QUICKQUOTE_TRA = 2131296814;
			
			// aapt resource value: 0x7f12022f
			public const int QUICKQUOTE_TRA_CALCULATE = 2131296815;
			
			// aapt resource value: 0x7f120236
			public const int QUICKQUOTE_TRP = 2131296822;
			
			// aapt resource value: 0x7f120229
			public const int QUICKQUOTE_YF = 2131296809;
			
			// aapt resource value: 0x7f1202f3
			public const int QUOTES_ENTERREQUIREDINPUT = 2131297011;
			
			// aapt resource value: 0x7f12023b
			public const int QUOTE_ACCEPTANCE = 2131296827;
			
			// aapt resource value: 0x7f120310
			public const int QUOTE_BETWEEN = 2131297040;
			
			// aapt resource value: 0x7f120311
			public const int QUOTE_QTY = 2131297041;
			
			// aapt resource value: 0x7f12030f
			public const int QUOTE_SELECTALLTHATAPPLY = 2131297039;
			
			// aapt resource value: 0x7f12030e
			public const int QUOTE_TERM = 2131297038;
			
			// aapt resource value: 0x7f120312
			public const int QUOTE_TOTAL = 2131297042;
			
			// aapt resource value: 0x7f1200e3
			public const int Quantity = 2131296483;
			
			// aapt resource value: 0x7f1200aa
			public const int Quarterly = 2131296426;
			
			// aapt resource value: 0x7f120160
			public const int QuarterlyArrearsNotAllowed = 2131296608;
			
			// aapt resource value: 0x7f120061
			public const int QuickDetailedQuoteSettings = 2131296353;
			
			// aapt resource value: 0x7f120053
			public const int Quick_Quote = 2131296339;
			
			// aapt resource value: 0x7f1200e0
			public const int QuoteAcceptance = 2131296480;
			
			// aapt resource value: 0x7f1200d0
			public const int QuoteDisplay = 2131296464;
			
			// aapt resource value: 0x7f120179
			public const int QuoteUser = 2131296633;
			
			// aapt resource value: 0x7f120401
			public const int QuoteUserDefaultUpliftPercentage = 2131297281;
			
			// aapt resource value: 0x7f120181
			public const int QuoteshavebeenSaved = 2131296641;
			
			// aapt resource value: 0x7f1200fb
			public const int RP = 2131296507;
			
			// aapt resource value: 0x7f120323
			public const int RS_False_GenerateFirmQuote = 2131297059;
			
			// aapt resource value: 0x7f12018d
			public const int Re_enterYourPin = 2131296653;
			
			// aapt resource value: 0x7f12016f
			public const int Regular = 2131296623;
			
			// aapt resource value: 0x7f1200d2
			public const int RepaymentAmount = 2131296466;
			
			// aapt resource value: 0x7f120195
			public const int ReturntoSettings = 2131296661;
			
			// aapt resource value: 0x7f120165
			public const int RevisedApprovedAmount = 2131296613;
			
			// aapt resource value: 0x7f120283
			public const int SETTINGS_FIRMQUOTE = 2131296899;
			
			// aapt resource value: 0x7f120284
			public const int SETTINGS_LOGINOPTION = 2131296900;
			
			// aapt resource value: 0x7f120285
			public const int SETTINGS_QUICKDETAILQUOTESETTING = 2131296901;
			
			// aapt resource value: 0x7f120282
			public const int SETTINGS_QUICKQUOTE = 2131296898;
			
			// aapt resource value: 0x7f1200b0
			public const int SO = 2131296432;
			
			// aapt resource value: 0x7f1200c0
			public const int SUB = 2131296448;
			
			// aapt resource value: 0x7f120140
			public const int SaveCreditPP = 2131296576;
			
			// aapt resource value: 0x7f120107
			public const int SaveQuote = 2131296519;
			
			// aapt resource value: 0x7f12017e
			public const int SavedDetailQuote = 2131296638;
			
			// aapt resource value: 0x7f12017f
			public const int SavedQuoteList = 2131296639;
			
			// aapt resource value: 0x7f120180
			public const int SavedYourQuoteSuccessfully = 2131296640;
			
			// aapt resource value: 0x7f120110
			public const int SavingYourQuote = 2131296528;
			
			// aapt resource value: 0x7f1203e7
			public const int SearchTransaction = 2131297255;
			
			// aapt resource value: 0x7f12006a
			public const int Searchproduct = 2131296362;
			
			// aapt resource value: 0x7f120109
			public const int SelectAllThatApply = 2131296521;
			
			// aapt resource value: 0x7f120086
			public const int SelectedPartnerText = 2131296390;
			
			// aapt resource value: 0x7f120170
			public const int Semibold = 2131296624;
			
			// aapt resource value: 0x7f120097
			public const int ServerNotResponding = 2131296407;
			
			// aapt resource value: 0x7f120064
			public const int SetPin = 2131296356;
			
			// aapt resource value: 0x7f120131
			public const int Show_City = 2131296561;
			
			// aapt resource value: 0x7f120130
			public const int Show_Postalcode = 2131296560;
			
			// aapt resource value: 0x7f120132
			public const int Show_PostalcodeState = 2131296562;
			
			// aapt resource value: 0x7f12012f
			public const int Show_StateZipcode = 2131296559;
			
			// aapt resource value: 0x7f120162
			public const int SixtyAndNinty = 2131296610;
			
			// aapt resource value: 0x7f120163
			public const int SixtyAndNintyDaysDeferralNotAllowed = 2131296611;
			
			// aapt resource value: 0x7f1200e7
			public const int SixtyDays = 2131296487;
			
			// aapt resource value: 0x7f120104
			public const int Software = 2131296516;
			
			// aapt resource value: 0x7f120078
			public const int State = 2131296376;
			
			// aapt resource value: 0x7f120076
			public const int StreetAddress = 2131296374;
			
			// aapt resource value: 0x7f12007a
			public const int StreetAddress2 = 2131296378;
			
			// aapt resource value: 0x7f120071
			public const int Submit = 2131296369;
			
			// aapt resource value: 0x7f1200a7
			public const int Subscription = 2131296423;
			
			// aapt resource value: 0x7f120065
			public const int Success = 2131296357;
			
			// aapt resource value: 0x7f1200ef
			public const int TEC = 2131296495;
			
			// aapt resource value: 0x7f1200f0
			public const int TRA = 2131296496;
			
			// aapt resource value: 0x7f120421
			public const int TUTORIAL_ARROWEDITDESCRIPTION = 2131297313;
			
			// aapt resource value: 0x7f12043f
			public const int TUTORIAL_DASHBOARDTUTORIAL = 2131297343;
			
			// aapt resource value: 0x7f12041d
			public const int TUTORIAL_DONE = 2131297309;
			
			// aapt resource value: 0x7f120432
			public const int TUTORIAL_DRAWER = 2131297330;
			
			// aapt resource value: 0x7f120434
			public const int TUTORIAL_DRAWERTEXT = 2131297332;
			
			// aapt resource value: 0x7f12041f
			public const int TUTORIAL_EDITARROW = 2131297311;
			
			// aapt resource value: 0x7f12043b
			public const int TUTORIAL_FIRMQUOTETUTORIAL = 2131297339;
			
			// aapt resource value: 0x7f12041c
			public const int TUTORIAL_GETQUICKLINKS = 2131297308;
			
			// aapt resource value: 0x7f120423
			public const int TUTORIAL_LOGOUT = 2131297315;
			
			// aapt resource value: 0x7f120424
			public const int TUTORIAL_LOGOUTTEXT = 2131297316;
			
			// aapt resource value: 0x7f12043c
			public const int TUTORIAL_LOGOUTTUTORIAL = 2131297340;
			
			// aapt resource value: 0x7f12041b
			public const int TUTORIAL_MENU = 2131297307;
			
			// aapt resource value: 0x7f120419
			public const int TUTORIAL_NEXT = 2131297305;
			
			// aapt resource value: 0x7f120428
			public const int TUTORIAL_QUICKQUOTETEXT = 2131297320;
			
			// aapt resource value: 0x7f12043d
			public const int TUTORIAL_QUICKQUOTETUTORIAL = 2131297341;
			
			// aapt resource value: 0x7f12041e
			public const int TUTORIAL_QUICKTIPS = 2131297310;
			
			// aapt resource value: 0x7f12042a
			public const int TUTORIAL_REPAYMENT = 2131297322;
			
			// aapt resource value: 0x7f12042c
			public const int TUTORIAL_REPAYMENTTEXT = 2131297324;
			
			// aapt resource value: 0x7f12043e
			public const int TUTORIAL_SETTINGSTETUTORIAL = 2131297342;
			
			// aapt resource value: 0x7f120417
			public const int TUTORIAL_SKIP = 2131297303;
			
			// aapt resource value: 0x7f12042e
			public const int TUTORIAL_SWIPE = 2131297326;
			
			// aapt resource value: 0x7f120430
			public const int TUTORIAL_SWIPETEXT = 2131297328;
			
			// aapt resource value: 0x7f12043a
			public const int TUTORIAL_TUTORIAL = 2131297338;
			
			// aapt resource value: 0x7f120426
			public const int TUTORIAL_USERDEFAULTS = 2131297318;
			
			// aapt resource value: 0x7f120436
			public const int TUTORIAL_USERDEFAULTSTEXT = 2131297334;
			
			// aapt resource value: 0x7f120438
			public const int TUTORIAL_VIEWLOGINOPTIONS = 2131297336;
			
			// aapt resource value: 0x7f120114
			public const int TakePhoto = 2131296532;
			
			// aapt resource value: 0x7f120074
			public const int TaxRegID = 2131296372;
			
			// aapt resource value: 0x7f120134
			public const int TaxRegidNotMandatory_Country = 2131296564;
			
			// aapt resource value: 0x7f120116
			public const int TaxRet = 2131296534;
			
			// aapt resource value: 0x7f12015c
			public const int TaxidMandatoryYes = 2131296604;
			
			// aapt resource value: 0x7f120108
			public const int Term = 2131296520;
			
			// aapt resource value: 0x7f1200c8
			public const int TermEditText = 2131296456;
			
			// aapt resource value: 0x7f1200c9
			public const int TermSelectText = 2131296457;
			
			// aapt resource value: 0x7f1200b2
			public const int TermText = 2131296434;
			
			// aapt resource value: 0x7f12004a
			public const int Title_EULA = 2131296330;
			
			// aapt resource value: 0x7f1200f3
			public const int Total = 2131296499;
			
			// aapt resource value: 0x7f1200cf
			public const int TotalFinancedAmount = 2131296463;
			
			// aapt resource value: 0x7f1203fd
			public const int TurnOnUpliftForPartner_ = 2131297277;
			
			// aapt resource value: 0x7f1203f9
			public const int TurnOnUpliftForPartner_Y = 2131297273;
			
			// aapt resource value: 0x7f12040d
			public const int UPDATE_AVAILABLE = 2131297293;
			
			// aapt resource value: 0x7f12040b
			public const int UPDATE_DISMISS = 2131297291;
			
			// aapt resource value: 0x7f120409
			public const int UPDATE_MSG = 2131297289;
			
			// aapt resource value: 0x7f12040c
			public const int UPDATE_UPDATE = 2131297292;
			
			// aapt resource value: 0x7f12031d
			public const int UpdateConfigSuccessfully = 2131297053;
			
			// aapt resource value: 0x7f120182
			public const int UserName = 2131296642;
			
			// aapt resource value: 0x7f1202b9
			public const int VALID_ADDRESS = 2131296953;
			
			// aapt resource value: 0x7f1202ba
			public const int VALID_CITY = 2131296954;
			
			// aapt resource value: 0x7f1202bc
			public const int VALID_CODE = 2131296956;
			
			// aapt resource value: 0x7f1202c1
			public const int VALID_CUSTNAME = 2131296961;
			
			// aapt resource value: 0x7f1202c2
			public const int VALID_DESCNAME = 2131296962;
			
			// aapt resource value: 0x7f1202c7
			public const int VALID_EMAIL = 2131296967;
			
			// aapt resource value: 0x7f1202c4
			public const int VALID_FILESIZELESS = 2131296964;
			
			// aapt resource value: 0x7f1202c5
			public const int VALID_FIRSTNAME = 2131296965;
			
			// aapt resource value: 0x7f1202bf
			public const int VALID_FORMATPOSTALCODE = 2131296959;
			
			// aapt resource value: 0x7f1202c0
			public const int VALID_FORMATTAXID = 2131296960;
			
			// aapt resource value: 0x7f1202be
			public const int VALID_FORMATZIPCODE = 2131296958;
			
			// aapt resource value: 0x7f1202c6
			public const int VALID_LASTNAME = 2131296966;
			
			// aapt resource value: 0x7f1202b8
			public const int VALID_NAME = 2131296952;
			
			// aapt resource value: 0x7f1202c8
			public const int VALID_PHONENUMBER = 2131296968;
			
			// aapt resource value: 0x7f1202c3
			public const int VALID_PLEASEADDCOMMENT = 2131296963;
			
			// aapt resource value: 0x7f1202c9
			public const int VALID_PLTOTALAMOUNT = 2131296969;
			
			// aapt resource value: 0x7f1202bd
			public const int VALID_POSTALCODE = 2131296957;
			
			// aapt resource value: 0x7f1202bb
			public const int VALID_STATE = 2131296955;
			
			// aapt resource value: 0x7f1202b7
			public const int VALID_TAX = 2131296951;
			
			// aapt resource value: 0x7f1200b3
			public const int VFQ = 2131296435;
			
			// aapt resource value: 0x7f1200b1
			public const int VQQ = 2131296433;
			
			// aapt resource value: 0x7f1203dc
			public const int Valid = 2131297244;
			
			// aapt resource value: 0x7f12009b
			public const int WS_Exception = 2131296411;
			
			// aapt resource value: 0x7f12009c
			public const int WS_ExceptionErrorMsg = 2131296412;
			
			// aapt resource value: 0x7f12031c
			public const int Week_4 = 2131297052;
			
			// aapt resource value: 0x7f12031b
			public const int Week_8 = 2131297051;
			
			// aapt resource value: 0x7f1200da
			public const int Y = 2131296474;
			
			// aapt resource value: 0x7f120191
			public const int YouhavesuccessfullysetyourPIN = 2131296657;
			
			// aapt resource value: 0x7f1200d6
			public const int YourCustomer = 2131296470;
			
			// aapt resource value: 0x7f1200d5
			public const int YourFrequency = 2131296469;
			
			// aapt resource value: 0x7f1200d4
			public const int YourLeaseTerm = 2131296468;
			
			// aapt resource value: 0x7f1200d3
			public const int YourLeaseType = 2131296467;
			
			// aapt resource value: 0x7f12018b
			public const int YourPin4_6charlong = 2131296651;
			
			// aapt resource value: 0x7f120079
			public const int ZipCode = 2131296377;
			
			// aapt resource value: 0x7f120018
			public const int abc_action_bar_home_description = 2131296280;
			
			// aapt resource value: 0x7f120019
			public const int abc_action_bar_up_description = 2131296281;
			
			// aapt resource value: 0x7f12001a
			public const int abc_action_menu_overflow_description = 2131296282;
			
			// aapt resource value: 0x7f12001b
			public const int abc_action_mode_done = 2131296283;
			
			// aapt resource value: 0x7f12001c
			public const int abc_activity_chooser_view_see_all = 2131296284;
			
			// aapt resource value: 0x7f12001d
			public const int abc_activitychooserview_choose_application = 2131296285;
			
			// aapt resource value: 0x7f12001e
			public const int abc_capital_off = 2131296286;
			
			// aapt resource value: 0x7f12001f
			public const int abc_capital_on = 2131296287;
			
			// aapt resource value: 0x7f12002a
			public const int abc_font_family_body_1_material = 2131296298;
			
			// aapt resource value: 0x7f12002b
			public const int abc_font_family_body_2_material = 2131296299;
			
			// aapt resource value: 0x7f12002c
			public const int abc_font_family_button_material = 2131296300;
			
			// aapt resource value: 0x7f12002d
			public const int abc_font_family_caption_material = 2131296301;
			
			// aapt resource value: 0x7f12002e
			public const int abc_font_family_display_1_material = 2131296302;
			
			// aapt resource value: 0x7f12002f
			public const int abc_font_family_display_2_material = 2131296303;
			
			// aapt resource value: 0x7f120030
			public const int abc_font_family_display_3_material = 2131296304;
			
			// aapt resource value: 0x7f120031
			public const int abc_font_family_display_4_material = 2131296305;
			
			// aapt resource value: 0x7f120032
			public const int abc_font_family_headline_material = 2131296306;
			
			// aapt resource value: 0x7f120033
			public const int abc_font_family_menu_material = 2131296307;
			
			// aapt resource value: 0x7f120034
			public const int abc_font_family_subhead_material = 2131296308;
			
			// aapt resource value: 0x7f120035
			public const int abc_font_family_title_material = 2131296309;
			
			// aapt resource value: 0x7f120020
			public const int abc_search_hint = 2131296288;
			
			// aapt resource value: 0x7f120021
			public const int abc_searchview_description_clear = 2131296289;
			
			// aapt resource value: 0x7f120022
			public const int abc_searchview_description_query = 2131296290;
			
			// aapt resource value: 0x7f120023
			public const int abc_searchview_description_search = 2131296291;
			
			// aapt resource value: 0x7f120024
			public const int abc_searchview_description_submit = 2131296292;
			
			// aapt resource value: 0x7f120025
			public const int abc_searchview_description_voice = 2131296293;
			
			// aapt resource value: 0x7f120026
			public const int abc_shareactionprovider_share_with = 2131296294;
			
			// aapt resource value: 0x7f120027
			public const int abc_shareactionprovider_share_with_application = 2131296295;
			
			// aapt resource value: 0x7f120028
			public const int abc_toolbar_collapse_description = 2131296296;
			
			// aapt resource value: 0x7f120059
			public const int accept = 2131296345;
			
			// aapt resource value: 0x7f120042
			public const int action_settings = 2131296322;
			
			// aapt resource value: 0x7f1200ca
			public const int advance = 2131296458;
			
			// aapt resource value: 0x7f120168
			public const int alert = 2131296616;
			
			// aapt resource value: 0x7f12003f
			public const int app_name = 2131296319;
			
			// aapt resource value: 0x7f120036
			public const int appbar_scrolling_view_behavior = 2131296310;
			
			// aapt resource value: 0x7f1200ff
			public const int arrear = 2131296511;
			
			// aapt resource value: 0x7f1200cb
			public const int arrears = 2131296459;
			
			// aapt resource value: 0x7f120420
			public const int arrow_edit = 2131297312;
			
			// aapt resource value: 0x7f120422
			public const int arrow_edit_desc = 2131297314;
			
			// aapt resource value: 0x7f120037
			public const int bottom_sheet_behavior = 2131296311;
			
			// aapt resource value: 0x7f1200c3
			public const int btn12 = 2131296451;
			
			// aapt resource value: 0x7f1200c4
			public const int btn24 = 2131296452;
			
			// aapt resource value: 0x7f1200c5
			public const int btn36 = 2131296453;
			
			// aapt resource value: 0x7f1200c6
			public const int btn48 = 2131296454;
			
			// aapt resource value: 0x7f1200c7
			public const int btn60 = 2131296455;
			
			// aapt resource value: 0x7f120106
			public const int btnselectStdterm = 2131296518;
			
			// aapt resource value: 0x7f1203f7
			public const int camera_permission = 2131297271;
			
			// aapt resource value: 0x7f120058
			public const int cancel = 2131296344;
			
			// aapt resource value: 0x7f12013c
			public const int channel_description = 2131296572;
			
			// aapt resource value: 0x7f12013b
			public const int channel_name = 2131296571;
			
			// aapt resource value: 0x7f120038
			public const int character_counter_pattern = 2131296312;
			
			// aapt resource value: 0x7f12017b
			public const int cliktofollow = 2131296635;
			
			// aapt resource value: 0x7f120405
			public const int close = 2131297285;
			
			// aapt resource value: 0x7f120155
			public const int com_crashlytics_android_build_id = 2131296597;
			
			// aapt resource value: 0x7f1203ef
			public const int comments = 2131297263;
			
			// aapt resource value: 0x7f120008
			public const int common_google_play_services_enable_button = 2131296264;
			
			// aapt resource value: 0x7f120009
			public const int common_google_play_services_enable_text = 2131296265;
			
			// aapt resource value: 0x7f12000a
			public const int common_google_play_services_enable_title = 2131296266;
			
			// aapt resource value: 0x7f12000b
			public const int common_google_play_services_install_button = 2131296267;
			
			// aapt resource value: 0x7f12000c
			public const int common_google_play_services_install_text = 2131296268;
			
			// aapt resource value: 0x7f12000d
			public const int common_google_play_services_install_title = 2131296269;
			
			// aapt resource value: 0x7f12000e
			public const int common_google_play_services_notification_ticker = 2131296270;
			
			// aapt resource value: 0x7f120007
			public const int common_google_play_services_unknown_issue = 2131296263;
			
			// aapt resource value: 0x7f12000f
			public const int common_google_play_services_unsupported_text = 2131296271;
			
			// aapt resource value: 0x7f120010
			public const int common_google_play_services_update_button = 2131296272;
			
			// aapt resource value: 0x7f120011
			public const int common_google_play_services_update_text = 2131296273;
			
			// aapt resource value: 0x7f120012
			public const int common_google_play_services_update_title = 2131296274;
			
			// aapt resource value: 0x7f120013
			public const int common_google_play_services_updating_text = 2131296275;
			
			// aapt resource value: 0x7f120014
			public const int common_google_play_services_wear_update_text = 2131296276;
			
			// aapt resource value: 0x7f120015
			public const int common_open_on_phone = 2131296277;
			
			// aapt resource value: 0x7f120016
			public const int common_signin_button_text = 2131296278;
			
			// aapt resource value: 0x7f120017
			public const int common_signin_button_text_long = 2131296279;
			
			// aapt resource value: 0x7f120151
			public const int confirm = 2131296593;
			
			// aapt resource value: 0x7f12016d
			public const int confirm_pin = 2131296621;
			
			// aapt resource value: 0x7f12016b
			public const int confirmpin_screen_title = 2131296619;
			
			// aapt resource value: 0x7f120300
			public const int contacthpefs = 2131297024;
			
			// aapt resource value: 0x7f120301
			public const int contactus_label = 2131297025;
			
			// aapt resource value: 0x7f120050
			public const int createpin = 2131296336;
			
			// aapt resource value: 0x7f12008c
			public const int customername = 2131296396;
			
			// aapt resource value: 0x7f120152
			public const int customernamevalidation = 2131296594;
			
			// aapt resource value: 0x7f12005a
			public const int decline = 2131296346;
			
			// aapt resource value: 0x7f120002
			public const int default_web_client_id = 2131296258;
			
			// aapt resource value: 0x7f120445
			public const int descdashboardtutorial = 2131297349;
			
			// aapt resource value: 0x7f120441
			public const int descfirmquotetutorial = 2131297345;
			
			// aapt resource value: 0x7f12016e
			public const int desclaimer = 2131296622;
			
			// aapt resource value: 0x7f120442
			public const int desclogouttutorial = 2131297346;
			
			// aapt resource value: 0x7f120444
			public const int descquickquotetutorial = 2131297348;
			
			// aapt resource value: 0x7f120153
			public const int descriptionvalidation = 2131296595;
			
			// aapt resource value: 0x7f120443
			public const int descsettingtutorial = 2131297347;
			
			// aapt resource value: 0x7f120416
			public const int done = 2131297302;
			
			// aapt resource value: 0x7f1200bd
			public const int email = 2131296445;
			
			// aapt resource value: 0x7f120085
			public const int enterInstallationAddress = 2131296389;
			
			// aapt resource value: 0x7f120147
			public const int enter_email = 2131296583;
			
			// aapt resource value: 0x7f120145
			public const int enter_first_name = 2131296581;
			
			// aapt resource value: 0x7f120146
			public const int enter_last_name = 2131296582;
			
			// aapt resource value: 0x7f120148
			public const int enter_phone = 2131296584;
			
			// aapt resource value: 0x7f120051
			public const int entercorrectpin = 2131296337;
			
			// aapt resource value: 0x7f12009f
			public const int errorAmountAboveExceedLimit = 2131296415;
			
			// aapt resource value: 0x7f12009e
			public const int errorAmountAboveLimit = 2131296414;
			
			// aapt resource value: 0x7f12009d
			public const int errorAmountBelowLimit = 2131296413;
			
			// aapt resource value: 0x7f12007f
			public const int errorCity = 2131296383;
			
			// aapt resource value: 0x7f12007d
			public const int errorCustomerName = 2131296381;
			
			// aapt resource value: 0x7f120082
			public const int errorPostalCode = 2131296386;
			
			// aapt resource value: 0x7f120080
			public const int errorState = 2131296384;
			
			// aapt resource value: 0x7f12007e
			public const int errorStreetAddress = 2131296382;
			
			// aapt resource value: 0x7f12007c
			public const int errorTaxRegID = 2131296380;
			
			// aapt resource value: 0x7f120084
			public const int errorTaxRegID12Digit = 2131296388;
			
			// aapt resource value: 0x7f120083
			public const int errorTotalFinanceAmount = 2131296387;
			
			// aapt resource value: 0x7f120081
			public const int errorZipCode = 2131296385;
			
			// aapt resource value: 0x7f120169
			public const int exceeded_attempts = 2131296617;
			
			// aapt resource value: 0x7f12016a
			public const int exceeded_pinlength = 2131296618;
			
			// aapt resource value: 0x7f120003
			public const int firebase_database_url = 2131296259;
			
			// aapt resource value: 0x7f12013f
			public const int firmquotefurther = 2131296575;
			
			// aapt resource value: 0x7f12005d
			public const int firmquotesettings = 2131296349;
			
			// aapt resource value: 0x7f1200bb
			public const int firstname = 2131296443;
			
			// aapt resource value: 0x7f120000
			public const int gcm_defaultSenderId = 2131296256;
			
			// aapt resource value: 0x7f12013d
			public const int gettingquotelist = 2131296573;
			
			// aapt resource value: 0x7f120004
			public const int google_api_key = 2131296260;
			
			// aapt resource value: 0x7f120001
			public const int google_app_id = 2131296257;
			
			// aapt resource value: 0x7f120005
			public const int google_crash_reporting_api_key = 2131296261;
			
			// aapt resource value: 0x7f120006
			public const int google_storage_bucket = 2131296262;
			
			// aapt resource value: 0x7f120062
			public const int gotodashboard = 2131296354;
			
			// aapt resource value: 0x7f120063
			public const int gotosettings = 2131296355;
			
			// aapt resource value: 0x7f1200b7
			public const int ifun = 2131296439;
			
			// aapt resource value: 0x7f12012c
			public const int item_prompt = 2131296556;
			
			// aapt resource value: 0x7f1200bc
			public const int lastname = 2131296444;
			
			// aapt resource value: 0x7f120046
			public const int loader_message = 2131296326;
			
			// aapt resource value: 0x7f12005e
			public const int login_options = 2131296350;
			
			// aapt resource value: 0x7f120044
			public const int loginerr = 2131296324;
			
			// aapt resource value: 0x7f12014e
			public const int logout_dialogue_message = 2131296590;
			
			// aapt resource value: 0x7f12014b
			public const int logout_dialogue_title = 2131296587;
			
			// aapt resource value: 0x7f120404
			public const int mandatoryupdate = 2131297284;
			
			// aapt resource value: 0x7f12017a
			public const int mobileautherror = 2131296634;
			
			// aapt resource value: 0x7f1202ff
			public const int nav_contactus = 2131297023;
			
			// aapt resource value: 0x7f12014c
			public const int nav_logout = 2131296588;
			
			// aapt resource value: 0x7f12014d
			public const int nav_signout = 2131296589;
			
			// aapt resource value: 0x7f120041
			public const int navigation_drawer_close = 2131296321;
			
			// aapt resource value: 0x7f120040
			public const int navigation_drawer_open = 2131296320;
			
			// aapt resource value: 0x7f120101
			public const int nintydaydeferral = 2131296513;
			
			// aapt resource value: 0x7f1200cd
			public const int nintydayreferral = 2131296461;
			
			// aapt resource value: 0x7f12015b
			public const int no = 2131296603;
			
			// aapt resource value: 0x7f120446
			public const int notifications = 2131297350;
			
			// aapt resource value: 0x7f120413
			public const int open_menu = 2131297299;
			
			// aapt resource value: 0x7f120414
			public const int open_quicklinks = 2131297300;
			
			// aapt resource value: 0x7f12017c
			public const int passportvalidationmsg = 2131296636;
			
			// aapt resource value: 0x7f120039
			public const int password_toggle_content_description = 2131296313;
			
			// aapt resource value: 0x7f120045
			public const int passworderr = 2131296325;
			
			// aapt resource value: 0x7f12003a
			public const int path_password_eye = 2131296314;
			
			// aapt resource value: 0x7f12003b
			public const int path_password_eye_mask_strike_through = 2131296315;
			
			// aapt resource value: 0x7f12003c
			public const int path_password_eye_mask_visible = 2131296316;
			
			// aapt resource value: 0x7f12003d
			public const int path_password_strike_through = 2131296317;
			
			// aapt resource value: 0x7f1203f6
			public const int pdf_permission = 2131297270;
			
			// aapt resource value: 0x7f1200be
			public const int phone = 2131296446;
			
			// aapt resource value: 0x7f12004e
			public const int pin_err_dialogue_cancel = 2131296334;
			
			// aapt resource value: 0x7f12004c
			public const int pin_err_dialogue_message = 2131296332;
			
			// aapt resource value: 0x7f12004d
			public const int pin_err_dialogue_shouldbematch = 2131296333;
			
			// aapt resource value: 0x7f12004b
			public const int pin_err_dialogue_title = 2131296331;
			
			// aapt resource value: 0x7f120060
			public const int pin_login = 2131296352;
			
			// aapt resource value: 0x7f120095
			public const int pleaseSelectFreq = 2131296405;
			
			// aapt resource value: 0x7f1203ed
			public const int privacy = 2131297261;
			
			// aapt resource value: 0x7f1203ee
			public const int privacy_statement = 2131297262;
			
			// aapt resource value: 0x7f1200ba
			public const int productselection = 2131296442;
			
			// aapt resource value: 0x7f1200ad
			public const int program_type = 2131296429;
			
			// aapt resource value: 0x7f12010a
			public const int progressbarMessage = 2131296522;
			
			// aapt resource value: 0x7f120437
			public const int qqsettingsdescription = 2131297335;
			
			// aapt resource value: 0x7f120304
			public const int querrie_submitted = 2131297028;
			
			// aapt resource value: 0x7f120415
			public const int quick_tips = 2131297301;
			
			// aapt resource value: 0x7f12005c
			public const int quickquotesettings = 2131296348;
			
			// aapt resource value: 0x7f12016c
			public const int reenterpin = 2131296620;
			
			// aapt resource value: 0x7f12005f
			public const int reset_pin = 2131296351;
			
			// aapt resource value: 0x7f120057
			public const int save = 2131296343;
			
			// aapt resource value: 0x7f120029
			public const int search_menu_title = 2131296297;
			
			// aapt resource value: 0x7f120149
			public const int select_customer = 2131296585;
			
			// aapt resource value: 0x7f120094
			public const int servernotreachable = 2131296404;
			
			// aapt resource value: 0x7f120159
			public const int signout_message = 2131296601;
			
			// aapt resource value: 0x7f120158
			public const int signout_title = 2131296600;
			
			// aapt resource value: 0x7f120100
			public const int sixtydaydeferral = 2131296512;
			
			// aapt resource value: 0x7f1200cc
			public const int sixtydayreferral = 2131296460;
			
			// aapt resource value: 0x7f12003e
			public const int status_bar_notification_info_overflow = 2131296318;
			
			// aapt resource value: 0x7f120093
			public const int strCreditApplicationID = 2131296403;
			
			// aapt resource value: 0x7f12008e
			public const int strShow_AddNewCustomer = 2131296398;
			
			// aapt resource value: 0x7f1203f5
			public const int strShow_CustomerDetails = 2131297269;
			
			// aapt resource value: 0x7f12040e
			public const int strShow_CustomerMatches = 2131297294;
			
			// aapt resource value: 0x7f12008d
			public const int strShow_CustomerSearch = 2131296397;
			
			// aapt resource value: 0x7f120091
			public const int strShow_EnterInstallAddress = 2131296401;
			
			// aapt resource value: 0x7f120092
			public const int strShow_FinalInstallAddress = 2131296402;
			
			// aapt resource value: 0x7f120090
			public const int strShow_InstallAddressButton = 2131296400;
			
			// aapt resource value: 0x7f12008f
			public const int strShow_PossibleMatches = 2131296399;
			
			// aapt resource value: 0x7f120049
			public const int str_blank_username_password = 2131296329;
			
			// aapt resource value: 0x7f120048
			public const int str_incorrecttv = 2131296328;
			
			// aapt resource value: 0x7f120047
			public const int str_login = 2131296327;
			
			// aapt resource value: 0x7f120408
			public const int str_sendmessage = 2131297288;
			
			// aapt resource value: 0x7f12044a
			public const int strmsg1 = 2131297354;
			
			// aapt resource value: 0x7f12044c
			public const int strmsg2 = 2131297356;
			
			// aapt resource value: 0x7f12044e
			public const int strmsg3 = 2131297358;
			
			// aapt resource value: 0x7f120450
			public const int strmsg4 = 2131297360;
			
			// aapt resource value: 0x7f120302
			public const int subject = 2131297026;
			
			// aapt resource value: 0x7f120190
			public const int success = 2131296656;
			
			// aapt resource value: 0x7f120431
			public const int swipetext = 2131297329;
			
			// aapt resource value: 0x7f120449
			public const int systemmaintance = 2131297353;
			
			// aapt resource value: 0x7f120154
			public const int belrorio = 2131296596;
			
			// aapt resource value: 0x7f12013e
			public const int thisfirmquoteaccepted = 2131296574;
			
			// aapt resource value: 0x7f120425
			public const int tutorial_logout_text = 2131297317;
			
			// aapt resource value: 0x7f120433
			public const int tutorialdrawer = 2131297331;
			
			// aapt resource value: 0x7f120435
			public const int tutorialdrawertext = 2131297333;
			
			// aapt resource value: 0x7f120439
			public const int tutorialloginoptionstext = 2131297337;
			
			// aapt resource value: 0x7f12041a
			public const int tutorialnext = 2131297306;
			
			// aapt resource value: 0x7f12042b
			public const int tutorialrepayment = 2131297323;
			
			// aapt resource value: 0x7f12042d
			public const int tutorialrepaymenttext = 2131297325;
			
			// aapt resource value: 0x7f120440
			public const int tutorials = 2131297344;
			
			// aapt resource value: 0x7f120418
			public const int tutorialskip = 2131297304;
			
			// aapt resource value: 0x7f12042f
			public const int tutorialswipe = 2131297327;
			
			// aapt resource value: 0x7f12008b
			public const int uid = 2131296395;
			
			// aapt resource value: 0x7f120406
			public const int update = 2131297286;
			
			// aapt resource value: 0x7f120403
			public const int updatemessage = 2131297283;
			
			// aapt resource value: 0x7f120407
			public const int upgradetitle = 2131297287;
			
			// aapt resource value: 0x7f120427
			public const int userdefaults = 2131297319;
			
			// aapt resource value: 0x7f120429
			public const int userdefaultstext = 2131297321;
			
			// aapt resource value: 0x7f120043
			public const int usernameerr = 2131296323;
			
			// aapt resource value: 0x7f1201c1
			public const int version = 2131296705;
			
			// aapt resource value: 0x7f12015a
			public const int yes = 2131296602;
		}
	}
}
#pragma warning restore 1591
