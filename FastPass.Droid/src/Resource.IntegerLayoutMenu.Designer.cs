#pragma warning disable 1591

namespace FastPass.Droid {
    public partial class Resource {
        /// <summary>
        /// This class holds all of the references to the Ids in the project
        /// </summary>
        public partial class Id {
            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        /// <summary>
        /// This class holds all of the references to the Integers in the project
        /// </summary>
        public partial class Integer {
            // Integer IDs
            public const int TaxRegIdDigits12 = 2131361812;
            public const int abc_config_activityDefaultDur = 2131361793;
            public const int abc_config_activityShortDur = 2131361794;
            public const int app_bar_elevation_anim_duration = 2131361798;
            public const int bottom_sheet_slide_duration = 2131361799;
            public const int cancel_button_image_alpha = 2131361795;
            public const int config_tooltipAnimTime = 2131361796;
            public const int design_snackbar_text_max_lines = 2131361797;
            public const int exceedTotalFinanceAmount = 2131361811;
            public const int google_play_services_version = 2131361792;
            public const int hide_password_duration = 2131361800;
            public const int maxSearchSize = 2131361803;
            public const int maxTotalFinanceAmount = 2131361809;
            public const int maxpasswordlength = 2131361807;
            public const int maxusernamelength = 2131361806;
            public const int minSearchSize = 2131361804;
            public const int minTotalFinanceAmount = 2131361810;
            public const int pinlength = 2131361805;
            public const int progress = 2131361814;
            public const int progressbarmax = 2131361813;
            public const int show_password_duration = 2131361801;
            public const int status_bar_notification_info_maxnum = 2131361802;
            public const int uidlength = 2131361808;
            
            static Integer() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Integer() {
            }
        }
        
        public partial class Layout {
            
            public const int abc_action_bar_title_item = 2130968576;
            
            public const int abc_action_bar_up_container = 2130968577;
            
            public const int abc_action_menu_item_layout = 2130968578;
            
            public const int abc_action_menu_layout = 2130968579;
            
            public const int abc_action_mode_bar = 2130968580;
            
            public const int abc_action_mode_close_item_material = 2130968581;
            
            public const int abc_activity_chooser_view = 2130968582;
            
            public const int abc_activity_chooser_view_list_item = 2130968583;
            
            public const int abc_alert_dialog_button_bar_material = 2130968584;
            
            public const int abc_alert_dialog_material = 2130968585;
            
            public const int abc_alert_dialog_title_material = 2130968586;
            
            public const int abc_dialog_title_material = 2130968587;
            
            public const int abc_expanded_menu_layout = 2130968588;
            
            public const int abc_list_menu_item_checkbox = 2130968589;
            
            public const int abc_list_menu_item_icon = 2130968590;
            
            public const int abc_list_menu_item_layout = 2130968591;
            
            public const int abc_list_menu_item_radio = 2130968592;
            
            public const int abc_popup_menu_header_item_layout = 2130968593;
            
            public const int abc_popup_menu_item_layout = 2130968594;
            
            public const int abc_screen_content_include = 2130968595;
            
            public const int abc_screen_simple = 2130968596;
            
            public const int abc_screen_simple_overlay_action_mode = 2130968597;
            
            public const int abc_screen_toolbar = 2130968598;
            
            public const int abc_search_dropdown_item_icons_2line = 2130968599;
            
            public const int abc_search_view = 2130968600;
            
            public const int abc_select_dialog_material = 2130968601;
            
            public const int activity_main = 2130968602;
            
            public const int add_customer_item = 2130968603;
            
            public const int adddoc_pager_frag_layout = 2130968604;
            
            public const int additional_documents_frag_layout = 2130968605;
            
            public const int AdditionalDocumentsLayout = 2130968606;
            
            public const int alertdialogue = 2130968607;
            
            public const int app_bar_main = 2130968608;
            
            public const int app_update_dialogue = 2130968609;
            
            public const int border_portion = 2130968610;
            
            public const int border_portion2 = 2130968611;
            
            public const int border_portion_firmquote = 2130968612;
            
            public const int confirmpin_activity_layout = 2130968613;
            
            public const int contactusLayout = 2130968614;
            
            public const int content_main = 2130968615;
            
            public const int create_pin_activity_layout = 2130968616;
            
            public const int creditapp_pager_frag_layout = 2130968617;
            
            public const int creditappdialogue = 2130968618;
            
            public const int custom_progress_dialog = 2130968619;
            
            public const int custom_spinner_item = 2130968620;
            
            public const int customerdetails_expandedoverview_layout = 2130968621;
            
            public const int customeroverview_frag_layout = 2130968622;
            
            public const int customersearch_frag_layout = 2130968623;
            
            public const int dashboard_fragment_layout = 2130968624;
            
            public const int dashboardadapteritem = 2130968625;
            
            public const int design_bottom_navigation_item = 2130968626;
            
            public const int design_bottom_sheet_dialog = 2130968627;
            
            public const int design_layout_snackbar = 2130968628;
            
            public const int design_layout_snackbar_include = 2130968629;
            
            public const int design_layout_tab_icon = 2130968630;
            
            public const int design_layout_tab_text = 2130968631;
            
            public const int design_menu_item_action_area = 2130968632;
            
            public const int design_navigation_item = 2130968633;
            
            public const int design_navigation_item_header = 2130968634;
            
            public const int design_navigation_item_separator = 2130968635;
            
            public const int design_navigation_item_subheader = 2130968636;
            
            public const int design_navigation_menu = 2130968637;
            
            public const int design_navigation_menu_item = 2130968638;
            
            public const int design_text_input_password_icon = 2130968639;
            
            public const int detailquote_fragment_layout = 2130968640;
            
            public const int detailquoteaddproduct_fragment_layout = 2130968641;
            
            public const int detailquoteaddproductslist = 2130968642;
            
            public const int detailquotepagerlayout = 2130968643;
            
            public const int detailquoteresult_fragment_layout = 2130968644;
            
            public const int detailquoteresultlist = 2130968645;
            
            public const int DocumentUploaded_dialog = 2130968646;
            
            public const int firmquote_customer_info_fraglayout = 2130968647;
            
            public const int firmquote_display_item = 2130968648;
            
            public const int firmquote_third_frag = 2130968649;
            
            public const int firmquoteaddproducts = 2130968650;
            
            public const int firmquoteaddproductslist = 2130968651;
            
            public const int firmquotelayout = 2130968652;
            
            public const int firmquotepagerlayout = 2130968653;
            
            public const int firmquotesettingslayout = 2130968654;
            
            public const int gotodashboarddialogue = 2130968655;
            
            public const int helpfragmentslayout = 2130968656;
            
            public const int keyboard_preview = 2130968657;
            
            public const int layout_spotlight = 2130968658;
            
            public const int ListViewWithTextAndImage = 2130968659;
            
            public const int loginactivitylayout = 2130968660;
            
            public const int loginoptionlayout = 2130968661;
            
            public const int Main = 2130968662;
            
            public const int mpin_login_user_layout = 2130968663;
            
            public const int nav_header_main = 2130968664;
            
            public const int notification_action = 2130968665;
            
            public const int notification_action_tombstone = 2130968666;
            
            public const int notification_badge_layout = 2130968667;
            
            public const int notification_media_action = 2130968668;
            
            public const int notification_media_cancel_action = 2130968669;
            
            public const int notification_template_big_media = 2130968670;
            
            public const int notification_template_big_media_custom = 2130968671;
            
            public const int notification_template_big_media_narrow = 2130968672;
            
            public const int notification_template_big_media_narrow_custom = 2130968673;
            
            public const int notification_template_custom_big = 2130968674;
            
            public const int notification_template_icon_group = 2130968675;
            
            public const int notification_template_lines_media = 2130968676;
            
            public const int notification_template_media = 2130968677;
            
            public const int notification_template_media_custom = 2130968678;
            
            public const int notification_template_part_chronometer = 2130968679;
            
            public const int notification_template_part_time = 2130968680;
            
            public const int notificationitem = 2130968681;
            
            public const int notifications_fragment_layout = 2130968682;
            
            public const int partnersearch_frag_layout = 2130968683;
            
            public const int passportdialogue = 2130968684;
            
            public const int progressbar_dialogue = 2130968685;
            
            public const int quickquote_calculate_fragment_layout = 2130968686;
            
            public const int quickquote_fragment_layout = 2130968687;
            
            public const int quickquote_total_equipmentcostfrag_layout = 2130968688;
            
            public const int quickquotelayoutnewthirdlist = 2130968689;
            
            public const int quickquotepagerfragment_layout = 2130968690;
            
            public const int quickquotesettingslayout = 2130968691;
            
            public const int savequotelayout = 2130968692;
            
            public const int savequotelists_layout = 2130968693;
            
            public const int select_dialog_item_material = 2130968694;
            
            public const int select_dialog_multichoice_material = 2130968695;
            
            public const int select_dialog_singlechoice_material = 2130968696;
            
            public const int settingfragmentlayout = 2130968697;
            
            public const int showappintro = 2130968698;
            
            public const int splash_screen_layout = 2130968699;
            
            public const int support_simple_spinner_dropdown_item = 2130968700;
            
            public const int tooltip = 2130968701;
            
            public const int tutorial_fragment_layout = 2130968702;
            
            public const int tutorial_item_layout = 2130968703;
            
            static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout() {
            }
        }
        
        public partial class Menu {
            
            public const int activity_main_drawer = 2131820544;
            
            public const int bottom_navigation_main = 2131820545;
            
            static Menu() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Menu() {
            }
        }
        
        public class Mipmap {
            
            // aapt resource value: 0x7f030000
            public const int iconnew = 2130903040;
            
            static Mipmap() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Mipmap() {
            }
        }
        
        public class Raw {
            
            // aapt resource value: 0x7f080000
            public const int dashboard = 2131230720;
            
            // aapt resource value: 0x7f080001
            public const int firmquote = 2131230721;
            
            // aapt resource value: 0x7f080002
            public const int logout = 2131230722;
            
            // aapt resource value: 0x7f080003
            public const int quickquoterepayment = 2131230723;
            
            // aapt resource value: 0x7f080004
            public const int settings = 2131230724;
            
            static Raw() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Raw() {
            }
        }
    }
}
#pragma warning restore 1591
