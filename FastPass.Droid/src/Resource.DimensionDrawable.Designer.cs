#pragma warning disable 1591

namespace FastPass.Droid {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		public class Dimension {
			public const int CustDetail_TextSize_15 = 2131558684;

			public const int DQTextSize_12 = 2131558685;

			public const int DQTextSize_13 = 2131558686;

			public const int DQTextSize_14 = 2131558687;

			public const int DQTextSize_15 = 2131558688;

			public const int DQTextSize_16 = 2131558689;

			public const int DQTextSize_17 = 2131558690;

			public const int FQTextSize_10 = 2131558661;

			public const int FQTextSize_11 = 2131558663;

			public const int FQTextSize_12 = 2131558664;

			public const int FQTextSize_13 = 2131558665;

			public const int FQTextSize_13sp = 2131558669;

			public const int FQTextSize_14 = 2131558671;

			public const int FQTextSize_15 = 2131558662;

			public const int FQTextSize_16 = 2131558672;

			public const int FQTextSize_17 = 2131558666;

			public const int FQTextSize_18 = 2131558670;

			public const int FQTextSize_20 = 2131558667;

			public const int FQTextSize_22 = 2131558668;

			public const int LTextsize_10 = 2131558673;

			public const int LTextsize_13 = 2131558674;

			public const int LTextsize_15 = 2131558675;

			public const int LTextsize_18 = 2131558676;

			public const int QQS2_EditTextWidth_90 = 2131558677;

			public const int QQTextSize_12 = 2131558678;

			public const int QQTextSize_13 = 2131558679;

			public const int QQTextSize_14 = 2131558680;

			public const int QQTextSize_15 = 2131558681;

			public const int QQTextSize_16 = 2131558682;

			public const int QQTextSize_17 = 2131558683;
			
			public const int abc_action_bar_content_inset_material = 2131558421;

			public const int abc_action_bar_content_inset_with_nav = 2131558422;

			public const int abc_action_bar_default_height_material = 2131558410;

			public const int abc_action_bar_default_padding_end_material = 2131558423;

			public const int abc_action_bar_default_padding_start_material = 2131558424;

			public const int abc_action_bar_elevation_material = 2131558426;

			public const int abc_action_bar_icon_vertical_padding_material = 2131558427;

			public const int abc_action_bar_overflow_padding_end_material = 2131558428;

			public const int abc_action_bar_overflow_padding_start_material = 2131558429;

			public const int abc_action_bar_progress_bar_size = 2131558411;

			public const int abc_action_bar_stacked_max_height = 2131558430;

			public const int abc_action_bar_stacked_tab_max_width = 2131558431;

			public const int abc_action_bar_subtitle_bottom_margin_material = 2131558432;

			public const int abc_action_bar_subtitle_top_margin_material = 2131558433;

			public const int abc_action_button_min_height_material = 2131558434;

			public const int abc_action_button_min_width_material = 2131558435;

			public const int abc_action_button_min_width_overflow_material = 2131558436;

			public const int abc_alert_dialog_button_bar_height = 2131558409;

			public const int abc_button_inset_horizontal_material = 2131558437;

			public const int abc_button_inset_vertical_material = 2131558438;

			public const int abc_button_padding_horizontal_material = 2131558439;

			public const int abc_button_padding_vertical_material = 2131558440;

			public const int abc_cascading_menus_min_smallest_width = 2131558441;

			public const int abc_config_prefDialogWidth = 2131558414;

			public const int abc_control_corner_material = 2131558442;

			public const int abc_control_inset_material = 2131558443;

			public const int abc_control_padding_material = 2131558444;

			public const int abc_dialog_fixed_height_major = 2131558415;

			public const int abc_dialog_fixed_height_minor = 2131558416;

			public const int abc_dialog_fixed_width_major = 2131558417;

			public const int abc_dialog_fixed_width_minor = 2131558418;

			public const int abc_dialog_list_padding_bottom_no_buttons = 2131558445;

			public const int abc_dialog_list_padding_top_no_title = 2131558446;

			public const int abc_dialog_min_width_major = 2131558419;

			public const int abc_dialog_min_width_minor = 2131558420;

			public const int abc_dialog_padding_material = 2131558447;

			public const int abc_dialog_padding_top_material = 2131558448;

			public const int abc_dialog_title_divider_material = 2131558449;

			public const int abc_disabled_alpha_material_dark = 2131558450;

			public const int abc_disabled_alpha_material_light = 2131558451;

			public const int abc_dropdownitem_icon_width = 2131558452;

			public const int abc_dropdownitem_text_padding_left = 2131558453;

			public const int abc_dropdownitem_text_padding_right = 2131558454;

			public const int abc_edit_text_inset_bottom_material = 2131558455;

			public const int abc_edit_text_inset_horizontal_material = 2131558456;

			public const int abc_edit_text_inset_top_material = 2131558457;

			public const int abc_floating_window_z = 2131558458;

			public const int abc_list_item_padding_horizontal_material = 2131558459;

			public const int abc_panel_menu_list_width = 2131558460;

			public const int abc_progress_bar_height_material = 2131558461;

			public const int abc_search_view_preferred_height = 2131558462;

			public const int abc_search_view_preferred_width = 2131558463;

			public const int abc_seekbar_track_background_height_material = 2131558464;

			public const int abc_seekbar_track_progress_height_material = 2131558465;

			public const int abc_select_dialog_padding_start_material = 2131558466;

			public const int abc_switch_padding = 2131558425;

			public const int abc_text_size_body_1_material = 2131558467;

			public const int abc_text_size_body_2_material = 2131558468;

			public const int abc_text_size_button_material = 2131558469;

			public const int abc_text_size_caption_material = 2131558470;

			public const int abc_text_size_display_1_material = 2131558471;

			public const int abc_text_size_display_2_material = 2131558472;

			public const int abc_text_size_display_3_material = 2131558473;

			public const int abc_text_size_display_4_material = 2131558474;

			public const int abc_text_size_headline_material = 2131558475;

			public const int abc_text_size_large_material = 2131558476;

			public const int abc_text_size_medium_material = 2131558477;

			public const int abc_text_size_menu_header_material = 2131558478;

			public const int abc_text_size_menu_material = 2131558479;

			public const int abc_text_size_small_material = 2131558480;

			public const int abc_text_size_subhead_material = 2131558481;

			public const int abc_text_size_subtitle_material_toolbar = 2131558412;

			public const int abc_text_size_title_material = 2131558482;

			public const int abc_text_size_title_material_toolbar = 2131558413;

			public const int activity_horizontal_margin = 2131558558;

			public const int activity_vertical_margin = 2131558559;

			public const int cardview_compat_inset_shadow = 2131558406;

			public const int cardview_default_elevation = 2131558407;

			public const int cardview_default_radius = 2131558408;

			public const int compat_button_inset_horizontal_material = 2131558542;

			public const int compat_button_inset_vertical_material = 2131558543;

			public const int compat_button_padding_horizontal_material = 2131558544;

			public const int compat_button_padding_vertical_material = 2131558545;

			public const int compat_control_corner_material = 2131558546;

			public const int design_appbar_elevation = 2131558508;

			public const int design_bottom_navigation_active_item_max_width = 2131558509;

			public const int design_bottom_navigation_active_text_size = 2131558510;

			public const int design_bottom_navigation_elevation = 2131558511;

			public const int design_bottom_navigation_height = 2131558512;

			public const int design_bottom_navigation_item_max_width = 2131558513;

			public const int design_bottom_navigation_item_min_width = 2131558514;

			public const int design_bottom_navigation_margin = 2131558515;

			public const int design_bottom_navigation_shadow_height = 2131558516;

			public const int design_bottom_navigation_text_size = 2131558517;

			public const int design_bottom_sheet_modal_elevation = 2131558518;

			public const int design_bottom_sheet_peek_height_min = 2131558519;

			public const int design_fab_border_width = 2131558520;

			public const int design_fab_elevation = 2131558521;

			public const int design_fab_image_size = 2131558522;

			public const int design_fab_size_mini = 2131558523;

			public const int design_fab_size_normal = 2131558524;

			public const int design_fab_translation_z_pressed = 2131558525;

			public const int design_navigation_elevation = 2131558526;

			public const int design_navigation_icon_padding = 2131558527;

			public const int design_navigation_icon_size = 2131558528;

			public const int design_navigation_max_width = 2131558500;

			public const int design_navigation_padding_bottom = 2131558529;

			public const int design_navigation_separator_vertical_padding = 2131558530;

			public const int design_snackbar_action_inline_max_width = 2131558501;

			public const int design_snackbar_background_corner_radius = 2131558502;

			public const int design_snackbar_elevation = 2131558531;

			public const int design_snackbar_extra_spacing_horizontal = 2131558503;

			public const int design_snackbar_max_width = 2131558504;

			public const int design_snackbar_min_width = 2131558505;

			public const int design_snackbar_padding_horizontal = 2131558532;

			public const int design_snackbar_padding_vertical = 2131558533;

			public const int design_snackbar_padding_vertical_2lines = 2131558506;

			public const int design_snackbar_text_size = 2131558534;

			public const int design_tab_max_width = 2131558535;

			public const int design_tab_scrollable_min_width = 2131558507;

			public const int design_tab_text_size = 2131558536;

			public const int design_tab_text_size_2line = 2131558537;

			public const int disabled_alpha_material_dark = 2131558483;

			public const int disabled_alpha_material_light = 2131558484;

			public const int fab_margin = 2131558562;

			public const int fastscroll_default_thickness = 2131558400;

			public const int fastscroll_margin = 2131558401;

			public const int fastscroll_minimum_range = 2131558402;

			public const int h_0 = 2131558607;

			public const int h_10 = 2131558611;

			public const int h_120 = 2131558621;

			public const int h_130 = 2131558622;

			public const int h_15 = 2131558612;

			public const int h_20 = 2131558613;

			public const int h_25 = 2131558614;

			public const int h_30 = 2131558615;

			public const int h_35 = 2131558616;

			public const int h_40 = 2131558617;

			public const int h_45 = 2131558618;

			public const int h_5 = 2131558609;

			public const int h_50 = 2131558619;

			public const int h_56 = 2131558623;

			public const int h_60 = 2131558620;

			public const int h_8 = 2131558608;

			public const int h_9 = 2131558610;

			public const int highlight_alpha_material_colored = 2131558485;

			public const int highlight_alpha_material_dark = 2131558486;

			public const int highlight_alpha_material_light = 2131558487;

			public const int hint_alpha_material_dark = 2131558488;

			public const int hint_alpha_material_light = 2131558489;

			public const int hint_pressed_alpha_material_dark = 2131558490;

			public const int hint_pressed_alpha_material_light = 2131558491;

			public const int item_touch_helper_max_drag_scroll_per_frame = 2131558403;

			public const int item_touch_helper_swipe_escape_max_velocity = 2131558404;

			public const int item_touch_helper_swipe_escape_velocity = 2131558405;

			public const int keypadbutton_height = 2131558565;

			public const int keypadbutton_width = 2131558564;

			public const int margin_0 = 2131558571;

			public const int margin_10 = 2131558575;

			public const int margin_130 = 2131558587;

			public const int margin_15 = 2131558576;

			public const int margin_17 = 2131558577;

			public const int margin_2 = 2131558570;

			public const int margin_20 = 2131558578;

			public const int margin_25 = 2131558579;

			public const int margin_30 = 2131558580;

			public const int margin_35 = 2131558581;

			public const int margin_38 = 2131558582;

			public const int margin_40 = 2131558583;

			public const int margin_45 = 2131558584;

			public const int margin_5 = 2131558573;

			public const int margin_50 = 2131558585;

			public const int margin_60 = 2131558586;

			public const int margin_8 = 2131558572;

			public const int margin_9 = 2131558574;

			public const int minheight_25 = 2131558659;

			public const int nav_header_height = 2131558561;

			public const int nav_header_vertical_spacing = 2131558560;

			public const int notification_action_icon_size = 2131558547;

			public const int notification_action_text_size = 2131558548;

			public const int notification_big_circle_margin = 2131558549;

			public const int notification_content_margin_start = 2131558539;

			public const int notification_large_icon_height = 2131558550;

			public const int notification_large_icon_width = 2131558551;

			public const int notification_main_column_padding_top = 2131558540;

			public const int notification_media_narrow_margin = 2131558541;

			public const int notification_right_icon_size = 2131558552;

			public const int notification_right_side_padding_top = 2131558538;

			public const int notification_small_icon_background_padding = 2131558553;

			public const int notification_small_icon_size_as_large = 2131558554;

			public const int notification_subtext_size = 2131558555;

			public const int notification_top_pad = 2131558556;

			public const int notification_top_pad_large_text = 2131558557;

			public const int padding_3 = 2131558624;

			public const int table_width_282 = 2131558660;

			public const int textheight = 2131558568;

			public const int textsize = 2131558569;

			public const int textsize_11 = 2131558626;

			public const int textsize_12 = 2131558627;

			public const int textsize_13 = 2131558628;

			public const int textsize_14 = 2131558629;

			public const int textsize_15 = 2131558630;

			public const int textsize_16 = 2131558631;

			public const int textsize_17 = 2131558632;

			public const int textsize_19 = 2131558633;

			public const int textsize_20 = 2131558634;

			public const int textsize_23 = 2131558635;

			public const int textsize_32 = 2131558636;

			public const int textsize_36 = 2131558563;

			public const int textsize_39 = 2131558566;

			public const int textsize_9 = 2131558625;

			public const int textwidth = 2131558567;

			public const int tooltip_corner_radius = 2131558492;

			public const int tooltip_horizontal_padding = 2131558493;

			public const int tooltip_margin = 2131558494;

			public const int tooltip_precise_anchor_extra_offset = 2131558495;

			public const int tooltip_precise_anchor_threshold = 2131558496;

			public const int tooltip_vertical_padding = 2131558497;

			public const int tooltip_y_offset_non_touch = 2131558498;

			public const int tooltip_y_offset_touch = 2131558499;

			public const int tvs_10 = 2131558637;

			public const int tvs_11 = 2131558638;

			public const int tvs_12 = 2131558639;

			public const int tvs_13 = 2131558640;

			public const int tvs_14 = 2131558641;

			public const int tvs_15 = 2131558642;

			public const int tvs_16 = 2131558643;

			public const int tvs_17 = 2131558644;

			public const int tvs_18 = 2131558645;

			public const int tvs_20 = 2131558646;

			public const int tvs_22 = 2131558647;

			public const int tvs_24 = 2131558648;

			public const int tvs_25 = 2131558649;

			public const int tvs_30 = 2131558650;

			public const int tvs_35 = 2131558651;

			public const int tvs_40 = 2131558652;

			public const int tvs_45 = 2131558653;

			public const int tvs_50 = 2131558654;

			public const int tvs_55 = 2131558655;

			public const int tvs_60 = 2131558656;

			public const int tvs_65 = 2131558657;

			public const int tvs_70 = 2131558658;

			public const int w_10 = 2131558591;

			public const int w_100 = 2131558606;

			public const int w_130 = 2131558601;

			public const int w_15 = 2131558592;

			public const int w_20 = 2131558593;

			public const int w_25 = 2131558594;

			public const int w_30 = 2131558595;

			public const int w_35 = 2131558596;

			public const int w_40 = 2131558597;

			public const int w_45 = 2131558598;

			public const int w_5 = 2131558589;

			public const int w_50 = 2131558599;

			public const int w_57 = 2131558602;

			public const int w_60 = 2131558600;

			public const int w_70 = 2131558603;

			public const int w_8 = 2131558588;

			public const int w_80 = 2131558604;

			public const int w_9 = 2131558590;

			public const int w_90 = 2131558605;
			
			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
		
		public partial class Drawable {
			public const int abc_ab_share_pack_mtrl_alpha = 2130837504;

			public const int abc_action_bar_item_background_material = 2130837505;

			public const int abc_btn_borderless_material = 2130837506;

			public const int abc_btn_check_material = 2130837507;

			public const int abc_btn_check_to_on_mtrl_000 = 2130837508;

			public const int abc_btn_check_to_on_mtrl_015 = 2130837509;

			public const int abc_btn_colored_material = 2130837510;

			public const int abc_btn_default_mtrl_shape = 2130837511;

			public const int abc_btn_radio_material = 2130837512;

			public const int abc_btn_radio_to_on_mtrl_000 = 2130837513;

			public const int abc_btn_radio_to_on_mtrl_015 = 2130837514;

			public const int abc_btn_switch_to_on_mtrl_00001 = 2130837515;

			public const int abc_btn_switch_to_on_mtrl_00012 = 2130837516;

			public const int abc_cab_background_internal_bg = 2130837517;

			public const int abc_cab_background_top_material = 2130837518;

			public const int abc_cab_background_top_mtrl_alpha = 2130837519;

			public const int abc_control_background_material = 2130837520;

			public const int abc_dialog_material_background = 2130837521;

			public const int abc_edit_text_material = 2130837522;

			public const int abc_ic_ab_back_material = 2130837523;

			public const int abc_ic_arrow_drop_right_black_24dp = 2130837524;

			public const int abc_ic_clear_material = 2130837525;

			public const int abc_ic_commit_search_api_mtrl_alpha = 2130837526;

			public const int abc_ic_go_search_api_material = 2130837527;

			public const int abc_ic_menu_copy_mtrl_am_alpha = 2130837528;

			public const int abc_ic_menu_cut_mtrl_alpha = 2130837529;

			public const int abc_ic_menu_overflow_material = 2130837530;

			public const int abc_ic_menu_paste_mtrl_am_alpha = 2130837531;

			public const int abc_ic_menu_selectall_mtrl_alpha = 2130837532;

			public const int abc_ic_menu_share_mtrl_alpha = 2130837533;

			public const int abc_ic_search_api_material = 2130837534;

			public const int abc_ic_star_black_16dp = 2130837535;

			public const int abc_ic_star_black_36dp = 2130837536;

			public const int abc_ic_star_black_48dp = 2130837537;

			public const int abc_ic_star_half_black_16dp = 2130837538;

			public const int abc_ic_star_half_black_36dp = 2130837539;

			public const int abc_ic_star_half_black_48dp = 2130837540;

			public const int abc_ic_voice_search_api_material = 2130837541;

			public const int abc_item_background_holo_dark = 2130837542;

			public const int abc_item_background_holo_light = 2130837543;

			public const int abc_list_divider_mtrl_alpha = 2130837544;

			public const int abc_list_focused_holo = 2130837545;

			public const int abc_list_longpressed_holo = 2130837546;

			public const int abc_list_pressed_holo_dark = 2130837547;

			public const int abc_list_pressed_holo_light = 2130837548;

			public const int abc_list_selector_background_transition_holo_dark = 2130837549;

			public const int abc_list_selector_background_transition_holo_light = 2130837550;

			public const int abc_list_selector_disabled_holo_dark = 2130837551;

			public const int abc_list_selector_disabled_holo_light = 2130837552;

			public const int abc_list_selector_holo_dark = 2130837553;

			public const int abc_list_selector_holo_light = 2130837554;

			public const int abc_menu_hardkey_panel_mtrl_mult = 2130837555;

			public const int abc_popup_background_mtrl_mult = 2130837556;

			public const int abc_ratingbar_indicator_material = 2130837557;

			public const int abc_ratingbar_material = 2130837558;

			public const int abc_ratingbar_small_material = 2130837559;

			public const int abc_scrubber_control_off_mtrl_alpha = 2130837560;

			public const int abc_scrubber_control_to_pressed_mtrl_000 = 2130837561;

			public const int abc_scrubber_control_to_pressed_mtrl_005 = 2130837562;

			public const int abc_scrubber_primary_mtrl_alpha = 2130837563;

			public const int abc_scrubber_track_mtrl_alpha = 2130837564;

			public const int abc_seekbar_thumb_material = 2130837565;

			public const int abc_seekbar_tick_mark_material = 2130837566;

			public const int abc_seekbar_track_material = 2130837567;

			public const int abc_spinner_mtrl_am_alpha = 2130837568;

			public const int abc_spinner_textfield_background_material = 2130837569;

			public const int abc_switch_thumb_material = 2130837570;

			public const int abc_switch_track_mtrl_alpha = 2130837571;

			public const int abc_tab_indicator_material = 2130837572;

			public const int abc_tab_indicator_mtrl_alpha = 2130837573;

			public const int abc_text_cursor_material = 2130837574;

			public const int abc_text_select_handle_left_mtrl_dark = 2130837575;

			public const int abc_text_select_handle_left_mtrl_light = 2130837576;

			public const int abc_text_select_handle_middle_mtrl_dark = 2130837577;

			public const int abc_text_select_handle_middle_mtrl_light = 2130837578;

			public const int abc_text_select_handle_right_mtrl_dark = 2130837579;

			public const int abc_text_select_handle_right_mtrl_light = 2130837580;

			public const int abc_textfield_activated_mtrl_alpha = 2130837581;

			public const int abc_textfield_default_mtrl_alpha = 2130837582;

			public const int abc_textfield_search_activated_mtrl_alpha = 2130837583;

			public const int abc_textfield_search_default_mtrl_alpha = 2130837584;

			public const int abc_textfield_search_material = 2130837585;

			public const int abc_vector_test = 2130837586;

			public const int add_green = 2130837587;

			public const int addnewcustomer = 2130837588;

			public const int addnewcustomerNew = 2130837589;

			public const int addnewcustomeruser = 2130837590;

			public const int alertdialogubackgrounderror = 2130837591;

			public const int aletdialoguebackground = 2130837592;

			public const int apploading = 2130837593;

			public const int apploadingnew = 2130837594;

			public const int appupdatebackground = 2130837595;

			public const int avd_hide_password = 2130837596;

			public const int avd_hide_password_1 = 2130837768;

			public const int avd_hide_password_2 = 2130837769;

			public const int avd_hide_password_3 = 2130837770;

			public const int avd_show_password = 2130837597;

			public const int avd_show_password_1 = 2130837771;

			public const int avd_show_password_2 = 2130837772;

			public const int avd_show_password_3 = 2130837773;

			public const int backspace = 2130837598;

			public const int bg_edit_text = 2130837599;

			public const int black_button = 2130837600;

			public const int border_portion = 2130837601;

			public const int Button_Border = 2130837602;

			public const int buttonbackground = 2130837603;

			public const int buttonbackgroundlight = 2130837604;

			public const int CancelButton = 2130837605;

			public const int cardviewbackground = 2130837606;

			public const int Checkmark_green = 2130837607;

			public const int circle_exterior = 2130837608;

			public const int circle_exterior2 = 2130837609;

			public const int circle_exterior_firmquote = 2130837610;

			public const int circle_orange = 2130837611;

			public const int circle_progress = 2130837612;

			public const int Close_icon_white = 2130837613;

			public const int CloseIcon_BlackBG = 2130837614;

			public const int CommentsBorder = 2130837615;

			public const int common_full_open_on_phone = 2130837616;

			public const int common_google_signin_btn_icon_dark = 2130837617;

			public const int common_google_signin_btn_icon_dark_focused = 2130837618;

			public const int common_google_signin_btn_icon_dark_normal = 2130837619;

			public const int common_google_signin_btn_icon_dark_normal_background = 2130837620;

			public const int common_google_signin_btn_icon_disabled = 2130837621;

			public const int common_google_signin_btn_icon_light = 2130837622;

			public const int common_google_signin_btn_icon_light_focused = 2130837623;

			public const int common_google_signin_btn_icon_light_normal = 2130837624;

			public const int common_google_signin_btn_icon_light_normal_background = 2130837625;

			public const int common_google_signin_btn_text_dark = 2130837626;

			public const int common_google_signin_btn_text_dark_focused = 2130837627;

			public const int common_google_signin_btn_text_dark_normal = 2130837628;

			public const int common_google_signin_btn_text_dark_normal_background = 2130837629;

			public const int common_google_signin_btn_text_disabled = 2130837630;

			public const int common_google_signin_btn_text_light = 2130837631;

			public const int common_google_signin_btn_text_light_focused = 2130837632;

			public const int common_google_signin_btn_text_light_normal = 2130837633;

			public const int common_google_signin_btn_text_light_normal_background = 2130837634;

			public const int credit_green = 2130837635;

			public const int credit_white = 2130837636;

			public const int dashbaord_green = 2130837637;

			public const int dashboard_white = 2130837638;

			public const int dashboardbackground = 2130837639;

			public const int default_dot = 2130837640;

			public const int design_bottom_navigation_item_background = 2130837641;

			public const int design_fab_background = 2130837642;

			public const int design_ic_visibility = 2130837643;

			public const int design_ic_visibility_off = 2130837644;

			public const int design_password_eye = 2130837645;

			public const int design_snackbar_background = 2130837646;

			public const int detailquote_white = 2130837647;

			public const int DetailQuoteIcon = 2130837648;

			public const int dismissbackground = 2130837649;

			public const int document = 2130837650;

			public const int doneicon = 2130837651;

			public const int DownArrow = 2130837652;

			public const int downArrow_20dp = 2130837653;

			public const int DownArrowNew = 2130837654;

			public const int DQ_Icon = 2130837655;

			public const int dropdown_background = 2130837656;

			public const int dropdown_backgroundwithborders = 2130837657;

			public const int Edit_green = 2130837658;

			public const int edittext_background_black = 2130837659;

			public const int edittextbackground = 2130837660;

			public const int edittextbackground_dashboard = 2130837661;

			public const int editTextBackgroundBorder = 2130837662;

			public const int edittextbackgroundred = 2130837663;

			public const int googleg_disabled_color_18 = 2130837664;

			public const int googleg_standard_color_18 = 2130837665;

			public const int Gradient = 2130837666;

			public const int gradient_progress = 2130837667;

			public const int gray_arrow_next = 2130837668;

			public const int GrayArrowNext = 2130837669;

			public const int grayBorder = 2130837670;

			public const int green_button = 2130837671;

			public const int green_color_cursor = 2130837672;

			public const int GreenBGColor = 2130837673;

			public const int DRARORO_gif = 2130837674;

			public const int DRARORO_Logo = 2130837675;

			public const int ic_alert_outline = 2130837676;

			public const int ic_alert_red = 2130837677;

			public const int ic_arrow_back = 2130837678;

			public const int ic_arrow_right = 2130837679;

			public const int ic_check = 2130837680;

			public const int ic_clear = 2130837681;

			public const int ic_contactus = 2130837682;

			public const int ic_down_arrow = 2130837683;

			public const int ic_fiber_manual_record = 2130837684;

			public const int ic_help = 2130837685;

			public const int ic_keyboard_arrow_up = 2130837686;

			public const int ic_lens = 2130837687;

			public const int ic_list_itemnotification = 2130837688;

			public const int ic_logout = 2130837689;

			public const int ic_menu_camera = 2130837762;

			public const int ic_menu_gallery = 2130837763;

			public const int ic_menu_manage = 2130837765;

			public const int ic_menu_send = 2130837767;

			public const int ic_menu_share = 2130837766;

			public const int ic_menu_slideshow = 2130837764;

			public const int ic_minimize = 2130837690;

			public const int ic_notification = 2130837691;

			public const int ic_search = 2130837692;

			public const int ic_setting = 2130837693;

			public const int ic_settings = 2130837694;

			public const int ic_up_arrow = 2130837695;

			public const int info_icon = 2130837696;

			public const int information_icon = 2130837697;

			public const int L1 = 2130837698;

			public const int L10 = 2130837699;

			public const int L11 = 2130837700;

			public const int L2 = 2130837701;

			public const int L3 = 2130837702;

			public const int L4 = 2130837703;

			public const int L5 = 2130837704;

			public const int L6 = 2130837705;

			public const int L7 = 2130837706;

			public const int L8 = 2130837707;

			public const int L9 = 2130837708;

			public const int linearlayoutbackground = 2130837709;

			public const int loadingImage = 2130837710;

			public const int Menu = 2130837711;

			public const int menu_text_color = 2130837712;

			public const int navigation_empty_icon = 2130837713;

			public const int newsplash = 2130837714;

			public const int next_white = 2130837715;

			public const int notification_action_background = 2130837716;

			public const int notification_bg = 2130837717;

			public const int notification_bg_low = 2130837718;

			public const int notification_bg_low_normal = 2130837719;

			public const int notification_bg_low_pressed = 2130837720;

			public const int notification_bg_normal = 2130837721;

			public const int notification_bg_normal_pressed = 2130837722;

			public const int notification_icon_background = 2130837723;

			public const int notification_template_icon_bg = 2130837760;

			public const int notification_template_icon_low_bg = 2130837761;

			public const int notification_tile_bg = 2130837724;

			public const int notify_panel_notification_icon_bg = 2130837725;

			public const int orange_color_cursor = 2130837726;

			public const int OrangeBGColor = 2130837727;

			public const int pinbackground = 2130837728;

			public const int pinbuttonbackground = 2130837729;

			public const int progressbar = 2130837730;

			public const int PupleBGColor = 2130837731;

			public const int purple_color_cursor = 2130837732;

			public const int quick_quote_green = 2130837733;

			public const int quick_quote_white = 2130837734;

			public const int Rectangle_Single_logo = 2130837735;

			public const int rectanglewhite = 2130837736;

			public const int rectanlebackground = 2130837737;

			public const int rectanlebackgroundlight = 2130837738;

			public const int relative_layout_background = 2130837739;

			public const int report_problem = 2130837740;

			public const int rightarrow = 2130837741;

			public const int rounded_button = 2130837742;

			public const int seek_bar = 2130837743;

			public const int selected_dot = 2130837744;

			public const int side_nav_bar = 2130837745;

			public const int tab_selector = 2130837746;

			public const int tabbackgroud = 2130837747;

			public const int toggle_background_off = 2130837748;

			public const int toggle_background_on = 2130837749;

			public const int toggle_button_off = 2130837750;

			public const int toggle_button_on = 2130837751;

			public const int toggleselector = 2130837752;

			public const int tooltip_frame_dark = 2130837753;

			public const int tooltip_frame_light = 2130837754;

			public const int uparrow = 2130837755;

			public const int UpArrowNew = 2130837756;

			public const int webviewbackground = 2130837757;

			public const int white_toggle_icon = 2130837758;

			public const int WhiteBGColor = 2130837759;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
	}
}
#pragma warning restore 1591
