namespace Intel.SoftwareManager.DataProvider.IRC.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Intel.SoftwareManager.DataProvider.IRC.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string activation_error_invalide_sn_description {
            get {
                return ResourceManager.GetString("activation_error_invalide_sn_description", resourceCulture);
            }
        }
        
        internal static string activation_error_invalide_sn_floating_description {
            get {
                return ResourceManager.GetString("activation_error_invalide_sn_floating_description", resourceCulture);
            }
        }
        
        internal static string activation_error_invalide_sn_floating_title {
            get {
                return ResourceManager.GetString("activation_error_invalide_sn_floating_title", resourceCulture);
            }
        }
        
        internal static string activation_error_invalide_sn_for_product_description {
            get {
                return ResourceManager.GetString("activation_error_invalide_sn_for_product_description", resourceCulture);
            }
        }
        
        internal static string activation_error_invalide_sn_for_product_title {
            get {
                return ResourceManager.GetString("activation_error_invalide_sn_for_product_title", resourceCulture);
            }
        }
        
        internal static string activation_error_invalide_sn_format_description {
            get {
                return ResourceManager.GetString("activation_error_invalide_sn_format_description", resourceCulture);
            }
        }
        
        internal static string activation_error_invalide_sn_format_title {
            get {
                return ResourceManager.GetString("activation_error_invalide_sn_format_title", resourceCulture);
            }
        }
        
        internal static string activation_error_invalide_sn_title {
            get {
                return ResourceManager.GetString("activation_error_invalide_sn_title", resourceCulture);
            }
        }
        
        internal static string activation_error_no_connection_description {
            get {
                return ResourceManager.GetString("activation_error_no_connection_description", resourceCulture);
            }
        }

        internal static string activation_error_no_connection_title {
            get {
                return ResourceManager.GetString("activation_error_no_connection_title", resourceCulture);
            }
        }

        internal static string activation_error_unknown_description {
            get {
                return ResourceManager.GetString("activation_error_unknown_description", resourceCulture);
            }
        }
        
        internal static string activation_error_unknown_title {
            get {
                return ResourceManager.GetString("activation_error_unknown_title", resourceCulture);
            }
        }
        
        internal static string activation_form_title_add_license {
            get {
                return ResourceManager.GetString("activation_form_title_add_license", resourceCulture);
            }
        }
        
        internal static string activation_form_title_refresh_license {
            get {
                return ResourceManager.GetString("activation_form_title_refresh_license", resourceCulture);
            }
        }
        
        internal static string activation_form_title_remove_license {
            get {
                return ResourceManager.GetString("activation_form_title_remove_license", resourceCulture);
            }
        }
        
        internal static string activation_success_add_license {
            get {
                return ResourceManager.GetString("activation_success_add_license", resourceCulture);
            }
        }
        
        internal static string activation_success_refresh_license {
            get {
                return ResourceManager.GetString("activation_success_refresh_license", resourceCulture);
            }
        }
        
        internal static string activation_success_remove_license {
            get {
                return ResourceManager.GetString("activation_success_remove_license", resourceCulture);
            }
        }
        
        internal static string activation_title_remove_license {
            get {
                return ResourceManager.GetString("activation_title_remove_license", resourceCulture);
            }
        }
        
        internal static string button_activate {
            get {
                return ResourceManager.GetString("button_activate", resourceCulture);
            }
        }
        
        internal static string button_add {
            get {
                return ResourceManager.GetString("button_add", resourceCulture);
            }
        }
        
        internal static string button_cancel {
            get {
                return ResourceManager.GetString("button_cancel", resourceCulture);
            }
        }
        
        internal static string button_close {
            get {
                return ResourceManager.GetString("button_close", resourceCulture);
            }
        }
        
        internal static string button_delete {
            get {
                return ResourceManager.GetString("button_delete", resourceCulture);
            }
        }
        
        internal static string button_refresh {
            get {
                return ResourceManager.GetString("button_refresh", resourceCulture);
            }
        }
        
        internal static string button_retry {
            get {
                return ResourceManager.GetString("button_retry", resourceCulture);
            }
        }
        
        internal static string download_file_checksum_error {
            get {
                return ResourceManager.GetString("download_file_checksum_error", resourceCulture);
            }
        }
        
        internal static string eval_expired_desc {
            get {
                return ResourceManager.GetString("eval_expired_desc", resourceCulture);
            }
        }
        
        internal static string eval_expired_warning_desc {
            get {
                return ResourceManager.GetString("eval_expired_warning_desc", resourceCulture);
            }
        }
        
        internal static string eval_ok_desc {
            get {
                return ResourceManager.GetString("eval_ok_desc", resourceCulture);
            }
        }
        
        internal static string invalid_serial_number_desc {
            get {
                return ResourceManager.GetString("invalid_serial_number_desc", resourceCulture);
            }
        }
        
        internal static string license_expired_12m_ago_desc {
            get {
                return ResourceManager.GetString("license_expired_12m_ago_desc", resourceCulture);
            }
        }
        
        internal static string license_expired_desc {
            get {
                return ResourceManager.GetString("license_expired_desc", resourceCulture);
            }
        }
        
        internal static string license_expired_warning_desc {
            get {
                return ResourceManager.GetString("license_expired_warning_desc", resourceCulture);
            }
        }
        
        internal static string license_ok_desc {
            get {
                return ResourceManager.GetString("license_ok_desc", resourceCulture);
            }
        }
        
        internal static string license_tll_expired_12m_ago_desc {
            get {
                return ResourceManager.GetString("license_tll_expired_12m_ago_desc", resourceCulture);
            }
        }
        
        internal static string license_tll_expired_desc {
            get {
                return ResourceManager.GetString("license_tll_expired_desc", resourceCulture);
            }
        }
        
        internal static string license_tll_expired_warning_desc {
            get {
                return ResourceManager.GetString("license_tll_expired_warning_desc", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap pop_up_error_32x32 {
            get {
                object obj = ResourceManager.GetObject("pop_up_error_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pop_up_warning_32x32 {
            get {
                object obj = ResourceManager.GetObject("pop_up_warning_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string retired_license_desc {
            get {
                return ResourceManager.GetString("retired_license_desc", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap shield_16x16 {
            get {
                object obj = ResourceManager.GetObject("shield_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string subscription_expired_12m_ago_desc {
            get {
                return ResourceManager.GetString("subscription_expired_12m_ago_desc", resourceCulture);
            }
        }
        
        internal static string subscription_expired_desc {
            get {
                return ResourceManager.GetString("subscription_expired_desc", resourceCulture);
            }
        }
        
        internal static string subscription_expired_warning_desc {
            get {
                return ResourceManager.GetString("subscription_expired_warning_desc", resourceCulture);
            }
        }
        
        internal static string subscription_ok_desc {
            get {
                return ResourceManager.GetString("subscription_ok_desc", resourceCulture);
            }
        }
    }
}
