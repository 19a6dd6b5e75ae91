namespace SportsDriveRecorder.Properties {
    using System;
    
    
    /// <summary>
    ///   指定された文字列テーブル、イメージ テーブル、およびその他のリソースを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder というクラスを ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SportsDriveRecorder.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string BACK_TEXT_RETRY {
            get {
                return ResourceManager.GetString("BACK_TEXT_RETRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   button_05g に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_05g {
            get {
                object obj = ResourceManager.GetObject("button_05g", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_05g_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_05g_click {
            get {
                object obj = ResourceManager.GetObject("button_05g_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_10g に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_10g {
            get {
                object obj = ResourceManager.GetObject("button_10g", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_10g_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_10g_click {
            get {
                object obj = ResourceManager.GetObject("button_10g_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_15g に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_15g {
            get {
                object obj = ResourceManager.GetObject("button_15g", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_15g_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_15g_click {
            get {
                object obj = ResourceManager.GetObject("button_15g_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_1modosu に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_1modosu {
            get {
                object obj = ResourceManager.GetObject("button_1modosu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_1modosu_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_1modosu_click {
            get {
                object obj = ResourceManager.GetObject("button_1modosu_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_1modosu_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_1modosu_off {
            get {
                object obj = ResourceManager.GetObject("button_1modosu_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_20g に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_20g {
            get {
                object obj = ResourceManager.GetObject("button_20g", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_20g_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_20g_click {
            get {
                object obj = ResourceManager.GetObject("button_20g_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_25g に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_25g {
            get {
                object obj = ResourceManager.GetObject("button_25g", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_25g_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_25g_click {
            get {
                object obj = ResourceManager.GetObject("button_25g_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_30g に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_30g {
            get {
                object obj = ResourceManager.GetObject("button_30g", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_30g_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_30g_click {
            get {
                object obj = ResourceManager.GetObject("button_30g_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_back に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_back {
            get {
                object obj = ResourceManager.GetObject("button_back", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_back_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_back_click {
            get {
                object obj = ResourceManager.GetObject("button_back_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_back_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_back_off {
            get {
                object obj = ResourceManager.GetObject("button_back_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_back_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_back_on {
            get {
                object obj = ResourceManager.GetObject("button_back_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_circle に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_circle {
            get {
                object obj = ResourceManager.GetObject("button_circle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_circle_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_circle_on {
            get {
                object obj = ResourceManager.GetObject("button_circle_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_cut に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_cut {
            get {
                object obj = ResourceManager.GetObject("button_cut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_cut_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_cut_off {
            get {
                object obj = ResourceManager.GetObject("button_cut_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_cut_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_cut_on {
            get {
                object obj = ResourceManager.GetObject("button_cut_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_default に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_default {
            get {
                object obj = ResourceManager.GetObject("button_default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_default_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_default_on {
            get {
                object obj = ResourceManager.GetObject("button_default_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_full_screen に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_full_screen {
            get {
                object obj = ResourceManager.GetObject("button_full_screen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_full_screen_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_full_screen_click {
            get {
                object obj = ResourceManager.GetObject("button_full_screen_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_full_screen_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_full_screen_off {
            get {
                object obj = ResourceManager.GetObject("button_full_screen_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_go に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_go {
            get {
                object obj = ResourceManager.GetObject("button_go", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_go_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_go_click {
            get {
                object obj = ResourceManager.GetObject("button_go_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_go_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_go_off {
            get {
                object obj = ResourceManager.GetObject("button_go_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_go_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_go_on {
            get {
                object obj = ResourceManager.GetObject("button_go_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_google_eath に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_google_eath {
            get {
                object obj = ResourceManager.GetObject("button_google_eath", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_google_eath_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_google_eath_off {
            get {
                object obj = ResourceManager.GetObject("button_google_eath_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_google_eath_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_google_eath_on {
            get {
                object obj = ResourceManager.GetObject("button_google_eath_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_koma_back に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_koma_back {
            get {
                object obj = ResourceManager.GetObject("button_koma_back", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_koma_back_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_koma_back_click {
            get {
                object obj = ResourceManager.GetObject("button_koma_back_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_koma_back_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_koma_back_off {
            get {
                object obj = ResourceManager.GetObject("button_koma_back_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_koma_back_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_koma_back_on {
            get {
                object obj = ResourceManager.GetObject("button_koma_back_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_koma_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_koma_click {
            get {
                object obj = ResourceManager.GetObject("button_koma_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_koma_go に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_koma_go {
            get {
                object obj = ResourceManager.GetObject("button_koma_go", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_koma_go_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_koma_go_off {
            get {
                object obj = ResourceManager.GetObject("button_koma_go_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_koma_go_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_koma_go_on {
            get {
                object obj = ResourceManager.GetObject("button_koma_go_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_map_hide に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_map_hide {
            get {
                object obj = ResourceManager.GetObject("button_map_hide", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_map_hide_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_map_hide_click {
            get {
                object obj = ResourceManager.GetObject("button_map_hide_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_map_hyouji に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_map_hyouji {
            get {
                object obj = ResourceManager.GetObject("button_map_hyouji", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_map_hyouji_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_map_hyouji_click {
            get {
                object obj = ResourceManager.GetObject("button_map_hyouji_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_map_popup に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_map_popup {
            get {
                object obj = ResourceManager.GetObject("button_map_popup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_map_popup_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_map_popup_click {
            get {
                object obj = ResourceManager.GetObject("button_map_popup_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_mback に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_mback {
            get {
                object obj = ResourceManager.GetObject("button_mback", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_mback_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_mback_click {
            get {
                object obj = ResourceManager.GetObject("button_mback_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_mback_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_mback_off {
            get {
                object obj = ResourceManager.GetObject("button_mback_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_mback_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_mback_on {
            get {
                object obj = ResourceManager.GetObject("button_mback_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_mgo に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_mgo {
            get {
                object obj = ResourceManager.GetObject("button_mgo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_mgo_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_mgo_click {
            get {
                object obj = ResourceManager.GetObject("button_mgo_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_mgo_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_mgo_off {
            get {
                object obj = ResourceManager.GetObject("button_mgo_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_mgo_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_mgo_on {
            get {
                object obj = ResourceManager.GetObject("button_mgo_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_open に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_open {
            get {
                object obj = ResourceManager.GetObject("button_open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_open_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_open_off {
            get {
                object obj = ResourceManager.GetObject("button_open_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_open_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_open_on {
            get {
                object obj = ResourceManager.GetObject("button_open_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_play に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_play {
            get {
                object obj = ResourceManager.GetObject("button_play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_play_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_play_click {
            get {
                object obj = ResourceManager.GetObject("button_play_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_play_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_play_off {
            get {
                object obj = ResourceManager.GetObject("button_play_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_play_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_play_on {
            get {
                object obj = ResourceManager.GetObject("button_play_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_rapleset に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_rapleset {
            get {
                object obj = ResourceManager.GetObject("button_rapleset", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_rapleset_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_rapleset_click {
            get {
                object obj = ResourceManager.GetObject("button_rapleset_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_rapleset_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_rapleset_off {
            get {
                object obj = ResourceManager.GetObject("button_rapleset_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_redcut_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_redcut_click {
            get {
                object obj = ResourceManager.GetObject("button_redcut_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_save に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_save {
            get {
                object obj = ResourceManager.GetObject("button_save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_save_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_save_off {
            get {
                object obj = ResourceManager.GetObject("button_save_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_save_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_save_on {
            get {
                object obj = ResourceManager.GetObject("button_save_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_setting に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_setting {
            get {
                object obj = ResourceManager.GetObject("button_setting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_setting_allinone に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_setting_allinone {
            get {
                object obj = ResourceManager.GetObject("button_setting_allinone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_setting_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_setting_off {
            get {
                object obj = ResourceManager.GetObject("button_setting_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_setting_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_setting_on {
            get {
                object obj = ResourceManager.GetObject("button_setting_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_setting_separate に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_setting_separate {
            get {
                object obj = ResourceManager.GetObject("button_setting_separate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_small_screen_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_small_screen_click {
            get {
                object obj = ResourceManager.GetObject("button_small_screen_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_snap_shot に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_snap_shot {
            get {
                object obj = ResourceManager.GetObject("button_snap_shot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_snap_shot_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_snap_shot_off {
            get {
                object obj = ResourceManager.GetObject("button_snap_shot_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_snap_shot_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_snap_shot_on {
            get {
                object obj = ResourceManager.GetObject("button_snap_shot_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_speed に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_speed {
            get {
                object obj = ResourceManager.GetObject("button_speed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_speed_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_speed_on {
            get {
                object obj = ResourceManager.GetObject("button_speed_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_startstop に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_startstop {
            get {
                object obj = ResourceManager.GetObject("button_startstop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_startstop_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_startstop_click {
            get {
                object obj = ResourceManager.GetObject("button_startstop_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_startstop_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_startstop_off {
            get {
                object obj = ResourceManager.GetObject("button_startstop_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_stop に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_stop {
            get {
                object obj = ResourceManager.GetObject("button_stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_stop_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_stop_click {
            get {
                object obj = ResourceManager.GetObject("button_stop_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_stop_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_stop_off {
            get {
                object obj = ResourceManager.GetObject("button_stop_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_stop_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_stop_on {
            get {
                object obj = ResourceManager.GetObject("button_stop_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_stop_watch に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_stop_watch {
            get {
                object obj = ResourceManager.GetObject("button_stop_watch", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_stop_watch_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_stop_watch_off {
            get {
                object obj = ResourceManager.GetObject("button_stop_watch_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_stop_watch_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_stop_watch_on {
            get {
                object obj = ResourceManager.GetObject("button_stop_watch_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_stopwatch_click_defalt に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_stopwatch_click_defalt {
            get {
                object obj = ResourceManager.GetObject("button_stopwatch_click_defalt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_stopwatch_defalt に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_stopwatch_defalt {
            get {
                object obj = ResourceManager.GetObject("button_stopwatch_defalt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_stopwatch_off_defalt に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_stopwatch_off_defalt {
            get {
                object obj = ResourceManager.GetObject("button_stopwatch_off_defalt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_temp に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_temp {
            get {
                object obj = ResourceManager.GetObject("button_temp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_temp_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_temp_click {
            get {
                object obj = ResourceManager.GetObject("button_temp_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_temp_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_temp_off {
            get {
                object obj = ResourceManager.GetObject("button_temp_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_temp_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_temp_on {
            get {
                object obj = ResourceManager.GetObject("button_temp_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_zoom に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_zoom {
            get {
                object obj = ResourceManager.GetObject("button_zoom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_zoom_10 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_zoom_10 {
            get {
                object obj = ResourceManager.GetObject("button_zoom_10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_zoom_10_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_zoom_10_click {
            get {
                object obj = ResourceManager.GetObject("button_zoom_10_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_zoom_20 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_zoom_20 {
            get {
                object obj = ResourceManager.GetObject("button_zoom_20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_zoom_20_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_zoom_20_click {
            get {
                object obj = ResourceManager.GetObject("button_zoom_20_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_zoom_30 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_zoom_30 {
            get {
                object obj = ResourceManager.GetObject("button_zoom_30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_zoom_30_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_zoom_30_click {
            get {
                object obj = ResourceManager.GetObject("button_zoom_30_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_zoom_40 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_zoom_40 {
            get {
                object obj = ResourceManager.GetObject("button_zoom_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_zoom_40_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_zoom_40_click {
            get {
                object obj = ResourceManager.GetObject("button_zoom_40_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_zoom_50 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_zoom_50 {
            get {
                object obj = ResourceManager.GetObject("button_zoom_50", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_zoom_50_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_zoom_50_click {
            get {
                object obj = ResourceManager.GetObject("button_zoom_50_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_zoom_click_default に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_zoom_click_default {
            get {
                object obj = ResourceManager.GetObject("button_zoom_click_default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_zoom_default に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_zoom_default {
            get {
                object obj = ResourceManager.GetObject("button_zoom_default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_zoom_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_zoom_off {
            get {
                object obj = ResourceManager.GetObject("button_zoom_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   button_zoom_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap button_zoom_on {
            get {
                object obj = ResourceManager.GetObject("button_zoom_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DialogBackupSelectLabel {
            get {
                return ResourceManager.GetString("DialogBackupSelectLabel", resourceCulture);
            }
        }
        
        public static string DialogBackupSelectTitle {
            get {
                return ResourceManager.GetString("DialogBackupSelectTitle", resourceCulture);
            }
        }
        
        public static string DialogBackupTitle {
            get {
                return ResourceManager.GetString("DialogBackupTitle", resourceCulture);
            }
        }
        
        public static string DialogCleanupTitle {
            get {
                return ResourceManager.GetString("DialogCleanupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   downarrow に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap downarrow {
            get {
                object obj = ResourceManager.GetObject("downarrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ERROR {
            get {
                return ResourceManager.GetString("ERROR", resourceCulture);
            }
        }
        
        public static string ErrorFailedCombining {
            get {
                return ResourceManager.GetString("ErrorFailedCombining", resourceCulture);
            }
        }
        
        public static string ErrorFailedCut {
            get {
                return ResourceManager.GetString("ErrorFailedCut", resourceCulture);
            }
        }
        
        public static string ErrorFileCopy {
            get {
                return ResourceManager.GetString("ErrorFileCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Byte[] 型のローカライズされたリソースを検索します。
        /// </summary>
        public static byte[] Eurostile {
            get {
                object obj = ResourceManager.GetObject("Eurostile", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] 型のローカライズされたリソースを検索します。
        /// </summary>
        public static byte[] Eurostile_Bold {
            get {
                object obj = ResourceManager.GetObject("Eurostile_Bold", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] 型のローカライズされたリソースを検索します。
        /// </summary>
        public static byte[] Eurostile_Extended {
            get {
                object obj = ResourceManager.GetObject("Eurostile_Extended", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] 型のローカライズされたリソースを検索します。
        /// </summary>
        public static byte[] Eurostile_Normal {
            get {
                object obj = ResourceManager.GetObject("Eurostile_Normal", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static string EVENT_LIST_TYPE_G {
            get {
                return ResourceManager.GetString("EVENT_LIST_TYPE_G", resourceCulture);
            }
        }
        
        public static string EVENT_LIST_TYPE_NON {
            get {
                return ResourceManager.GetString("EVENT_LIST_TYPE_NON", resourceCulture);
            }
        }
        
        public static string EVENT_LIST_TYPE_SW {
            get {
                return ResourceManager.GetString("EVENT_LIST_TYPE_SW", resourceCulture);
            }
        }
        
        public static string EVENT_YES {
            get {
                return ResourceManager.GetString("EVENT_YES", resourceCulture);
            }
        }
        
        public static string GEARTH_NAME_ADVENTURE {
            get {
                return ResourceManager.GetString("GEARTH_NAME_ADVENTURE", resourceCulture);
            }
        }
        
        public static string GEARTH_NAME_CHAPTER {
            get {
                return ResourceManager.GetString("GEARTH_NAME_CHAPTER", resourceCulture);
            }
        }
        
        public static string GEARTH_NAME_EVENT {
            get {
                return ResourceManager.GetString("GEARTH_NAME_EVENT", resourceCulture);
            }
        }
        
        public static string GEARTH_NAME_MYCAR {
            get {
                return ResourceManager.GetString("GEARTH_NAME_MYCAR", resourceCulture);
            }
        }
        
        public static string GEARTH_NAME_ROOT {
            get {
                return ResourceManager.GetString("GEARTH_NAME_ROOT", resourceCulture);
            }
        }
        
        public static string GEARTH_NAME_SURVEILLANCE {
            get {
                return ResourceManager.GetString("GEARTH_NAME_SURVEILLANCE", resourceCulture);
            }
        }
        
        public static string GEARTH_NAME_TRIP {
            get {
                return ResourceManager.GetString("GEARTH_NAME_TRIP", resourceCulture);
            }
        }
        
        public static string LBL_CuttingScreen {
            get {
                return ResourceManager.GetString("LBL_CuttingScreen", resourceCulture);
            }
        }
        
        public static string MessageBoxAnnouncementTitle {
            get {
                return ResourceManager.GetString("MessageBoxAnnouncementTitle", resourceCulture);
            }
        }
        
        public static string MessageBoxBackupCancel {
            get {
                return ResourceManager.GetString("MessageBoxBackupCancel", resourceCulture);
            }
        }
        
        public static string MessageBoxBackupComplete {
            get {
                return ResourceManager.GetString("MessageBoxBackupComplete", resourceCulture);
            }
        }
        
        public static string MessageBoxCancelScreenCut {
            get {
                return ResourceManager.GetString("MessageBoxCancelScreenCut", resourceCulture);
            }
        }
        
        public static string MessageBoxCannotBeRead {
            get {
                return ResourceManager.GetString("MessageBoxCannotBeRead", resourceCulture);
            }
        }
        
        public static string MessageBoxCleanupCancel {
            get {
                return ResourceManager.GetString("MessageBoxCleanupCancel", resourceCulture);
            }
        }
        
        public static string MessageBoxCleanupComplete {
            get {
                return ResourceManager.GetString("MessageBoxCleanupComplete", resourceCulture);
            }
        }
        
        public static string MessageBoxCleanupPlayNow {
            get {
                return ResourceManager.GetString("MessageBoxCleanupPlayNow", resourceCulture);
            }
        }
        
        public static string MessageBoxConfirmation {
            get {
                return ResourceManager.GetString("MessageBoxConfirmation", resourceCulture);
            }
        }
        
        public static string MessageBoxDeleteAllFile {
            get {
                return ResourceManager.GetString("MessageBoxDeleteAllFile", resourceCulture);
            }
        }
        
        public static string MessageBoxDeleteChapter {
            get {
                return ResourceManager.GetString("MessageBoxDeleteChapter", resourceCulture);
            }
        }
        
        public static string MessageBoxExecutionOS {
            get {
                return ResourceManager.GetString("MessageBoxExecutionOS", resourceCulture);
            }
        }
        
        public static string MessageBoxExit {
            get {
                return ResourceManager.GetString("MessageBoxExit", resourceCulture);
            }
        }
        
        public static string MessageBoxFailedToReplay {
            get {
                return ResourceManager.GetString("MessageBoxFailedToReplay", resourceCulture);
            }
        }
        
        public static string MessageBoxFailedToSave {
            get {
                return ResourceManager.GetString("MessageBoxFailedToSave", resourceCulture);
            }
        }
        
        public static string MessageBoxFileNotFound {
            get {
                return ResourceManager.GetString("MessageBoxFileNotFound", resourceCulture);
            }
        }
        
        public static string MessageBoxGENotInstall {
            get {
                return ResourceManager.GetString("MessageBoxGENotInstall", resourceCulture);
            }
        }
        
        public static string MessageBoxInformation {
            get {
                return ResourceManager.GetString("MessageBoxInformation", resourceCulture);
            }
        }
        
        public static string MessageBoxLessThan20 {
            get {
                return ResourceManager.GetString("MessageBoxLessThan20", resourceCulture);
            }
        }
        
        public static string MessageBoxNeedFileName {
            get {
                return ResourceManager.GetString("MessageBoxNeedFileName", resourceCulture);
            }
        }
        
        public static string MessageBoxNewVersion {
            get {
                return ResourceManager.GetString("MessageBoxNewVersion", resourceCulture);
            }
        }
        
        public static string MessageBoxNoBackupFolder {
            get {
                return ResourceManager.GetString("MessageBoxNoBackupFolder", resourceCulture);
            }
        }
        
        public static string MessageBoxNotDeleteFile {
            get {
                return ResourceManager.GetString("MessageBoxNotDeleteFile", resourceCulture);
            }
        }
        
        public static string MessageBoxNotDeleteFileExist {
            get {
                return ResourceManager.GetString("MessageBoxNotDeleteFileExist", resourceCulture);
            }
        }
        
        public static string MessageBoxNotEnoughDisc {
            get {
                return ResourceManager.GetString("MessageBoxNotEnoughDisc", resourceCulture);
            }
        }
        
        public static string MessageBoxNotExecutionOS {
            get {
                return ResourceManager.GetString("MessageBoxNotExecutionOS", resourceCulture);
            }
        }
        
        public static string MessageBoxNotFileRead {
            get {
                return ResourceManager.GetString("MessageBoxNotFileRead", resourceCulture);
            }
        }
        
        public static string MessageBoxNotFindDrive {
            get {
                return ResourceManager.GetString("MessageBoxNotFindDrive", resourceCulture);
            }
        }
        
        public static string MessageBoxNotFindOS {
            get {
                return ResourceManager.GetString("MessageBoxNotFindOS", resourceCulture);
            }
        }
        
        public static string MessageBoxNotSelectChapter {
            get {
                return ResourceManager.GetString("MessageBoxNotSelectChapter", resourceCulture);
            }
        }
        
        public static string MessageBoxOverBackupCapacity {
            get {
                return ResourceManager.GetString("MessageBoxOverBackupCapacity", resourceCulture);
            }
        }
        
        public static string MessageBoxQuestionCuttingMovie {
            get {
                return ResourceManager.GetString("MessageBoxQuestionCuttingMovie", resourceCulture);
            }
        }
        
        public static string MessageBoxQuestionGE {
            get {
                return ResourceManager.GetString("MessageBoxQuestionGE", resourceCulture);
            }
        }
        
        public static string MessageBoxQuestionStopWatch {
            get {
                return ResourceManager.GetString("MessageBoxQuestionStopWatch", resourceCulture);
            }
        }
        
        public static string MessageBoxQuestionTilteGE {
            get {
                return ResourceManager.GetString("MessageBoxQuestionTilteGE", resourceCulture);
            }
        }
        
        public static string MessageBoxRestart {
            get {
                return ResourceManager.GetString("MessageBoxRestart", resourceCulture);
            }
        }
        
        public static string MessageBoxSave {
            get {
                return ResourceManager.GetString("MessageBoxSave", resourceCulture);
            }
        }
        
        public static string MessageBoxSaveFolderOverWrite {
            get {
                return ResourceManager.GetString("MessageBoxSaveFolderOverWrite", resourceCulture);
            }
        }
        
        public static string MessageBoxSelectFolder {
            get {
                return ResourceManager.GetString("MessageBoxSelectFolder", resourceCulture);
            }
        }
        
        public static string MessageBoxSettingMutex {
            get {
                return ResourceManager.GetString("MessageBoxSettingMutex", resourceCulture);
            }
        }
        
        public static string MessageBoxSetupSaved {
            get {
                return ResourceManager.GetString("MessageBoxSetupSaved", resourceCulture);
            }
        }
        
        public static string MessageBoxUnableOverwriteSetup {
            get {
                return ResourceManager.GetString("MessageBoxUnableOverwriteSetup", resourceCulture);
            }
        }
        
        public static string MessageBoxUnableReadSetup {
            get {
                return ResourceManager.GetString("MessageBoxUnableReadSetup", resourceCulture);
            }
        }
        
        public static string MessageBoxUnableSaveRange {
            get {
                return ResourceManager.GetString("MessageBoxUnableSaveRange", resourceCulture);
            }
        }
        
        public static string MessageBoxUnableToLoad {
            get {
                return ResourceManager.GetString("MessageBoxUnableToLoad", resourceCulture);
            }
        }
        
        public static string MessageBoxUnableToReplay {
            get {
                return ResourceManager.GetString("MessageBoxUnableToReplay", resourceCulture);
            }
        }
        
        public static string MessageBoxUnsupportFile {
            get {
                return ResourceManager.GetString("MessageBoxUnsupportFile", resourceCulture);
            }
        }
        
        public static string MessageBoxValidFileName {
            get {
                return ResourceManager.GetString("MessageBoxValidFileName", resourceCulture);
            }
        }
        
        public static string MessageBoxWarning {
            get {
                return ResourceManager.GetString("MessageBoxWarning", resourceCulture);
            }
        }
        
        public static string MessageBoxWarningExecution {
            get {
                return ResourceManager.GetString("MessageBoxWarningExecution", resourceCulture);
            }
        }
        
        public static string MessageBoxWriteInfoFile {
            get {
                return ResourceManager.GetString("MessageBoxWriteInfoFile", resourceCulture);
            }
        }
        
        public static string OpenFileFilter {
            get {
                return ResourceManager.GetString("OpenFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   parts_acceleration に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_acceleration {
            get {
                object obj = ResourceManager.GetObject("parts_acceleration", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_bg_sv に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_bg_sv {
            get {
                object obj = ResourceManager.GetObject("parts_bg_sv", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_bg_sv_sw に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_bg_sv_sw {
            get {
                object obj = ResourceManager.GetObject("parts_bg_sv_sw", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_gps_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_gps_off {
            get {
                object obj = ResourceManager.GetObject("parts_gps_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_gps_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_gps_on {
            get {
                object obj = ResourceManager.GetObject("parts_gps_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_init_back に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_init_back {
            get {
                object obj = ResourceManager.GetObject("parts_init_back", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_kentinitiji_kirokunitiji_obi_defalt に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_kentinitiji_kirokunitiji_obi_defalt {
            get {
                object obj = ResourceManager.GetObject("parts_kentinitiji_kirokunitiji_obi_defalt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_kentinitiji_obi に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_kentinitiji_obi {
            get {
                object obj = ResourceManager.GetObject("parts_kentinitiji_obi", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_kirokunitiji_obi に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_kirokunitiji_obi {
            get {
                object obj = ResourceManager.GetObject("parts_kirokunitiji_obi", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_kmh に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_kmh {
            get {
                object obj = ResourceManager.GetObject("parts_kmh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_light に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_light {
            get {
                object obj = ResourceManager.GetObject("parts_light", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_light_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_light_off {
            get {
                object obj = ResourceManager.GetObject("parts_light_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_line に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_line {
            get {
                object obj = ResourceManager.GetObject("parts_line", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_logo に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_logo {
            get {
                object obj = ResourceManager.GetObject("parts_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_map_obi_kahen に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_map_obi_kahen {
            get {
                object obj = ResourceManager.GetObject("parts_map_obi_kahen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_map_obi_moji に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_map_obi_moji {
            get {
                object obj = ResourceManager.GetObject("parts_map_obi_moji", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_marker_end に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_marker_end {
            get {
                object obj = ResourceManager.GetObject("parts_marker_end", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_marker_g に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_marker_g {
            get {
                object obj = ResourceManager.GetObject("parts_marker_g", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_marker_n0 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_marker_n0 {
            get {
                object obj = ResourceManager.GetObject("parts_marker_n0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_marker_n1 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_marker_n1 {
            get {
                object obj = ResourceManager.GetObject("parts_marker_n1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_marker_n2 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_marker_n2 {
            get {
                object obj = ResourceManager.GetObject("parts_marker_n2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_marker_n3 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_marker_n3 {
            get {
                object obj = ResourceManager.GetObject("parts_marker_n3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_marker_n4 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_marker_n4 {
            get {
                object obj = ResourceManager.GetObject("parts_marker_n4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_marker_n5 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_marker_n5 {
            get {
                object obj = ResourceManager.GetObject("parts_marker_n5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_marker_n6 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_marker_n6 {
            get {
                object obj = ResourceManager.GetObject("parts_marker_n6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_marker_n7 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_marker_n7 {
            get {
                object obj = ResourceManager.GetObject("parts_marker_n7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_marker_n8 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_marker_n8 {
            get {
                object obj = ResourceManager.GetObject("parts_marker_n8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_marker_n9 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_marker_n9 {
            get {
                object obj = ResourceManager.GetObject("parts_marker_n9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_marker_s に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_marker_s {
            get {
                object obj = ResourceManager.GetObject("parts_marker_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_marker_start に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_marker_start {
            get {
                object obj = ResourceManager.GetObject("parts_marker_start", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_marker_sw に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_marker_sw {
            get {
                object obj = ResourceManager.GetObject("parts_marker_sw", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_MPH に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_MPH {
            get {
                object obj = ResourceManager.GetObject("parts_MPH", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_obi_572x31 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_obi_572x31 {
            get {
                object obj = ResourceManager.GetObject("parts_obi_572x31", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_samuneiru_obi_moji に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_samuneiru_obi_moji {
            get {
                object obj = ResourceManager.GetObject("parts_samuneiru_obi_moji", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_samuneiru_obi_moji_defalt に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_samuneiru_obi_moji_defalt {
            get {
                object obj = ResourceManager.GetObject("parts_samuneiru_obi_moji_defalt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_speed_0 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_speed_0 {
            get {
                object obj = ResourceManager.GetObject("parts_speed_0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_speed_1 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_speed_1 {
            get {
                object obj = ResourceManager.GetObject("parts_speed_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_speed_2 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_speed_2 {
            get {
                object obj = ResourceManager.GetObject("parts_speed_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_speed_3 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_speed_3 {
            get {
                object obj = ResourceManager.GetObject("parts_speed_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_speed_4 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_speed_4 {
            get {
                object obj = ResourceManager.GetObject("parts_speed_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_speed_5 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_speed_5 {
            get {
                object obj = ResourceManager.GetObject("parts_speed_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_speed_6 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_speed_6 {
            get {
                object obj = ResourceManager.GetObject("parts_speed_6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_speed_7 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_speed_7 {
            get {
                object obj = ResourceManager.GetObject("parts_speed_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_speed_8 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_speed_8 {
            get {
                object obj = ResourceManager.GetObject("parts_speed_8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_speed_9 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_speed_9 {
            get {
                object obj = ResourceManager.GetObject("parts_speed_9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_speed_hyphen に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_speed_hyphen {
            get {
                object obj = ResourceManager.GetObject("parts_speed_hyphen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_speed_meter に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_speed_meter {
            get {
                object obj = ResourceManager.GetObject("parts_speed_meter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_speed_meter_bar に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_speed_meter_bar {
            get {
                object obj = ResourceManager.GetObject("parts_speed_meter_bar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_speed_meter_bar_td に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_speed_meter_bar_td {
            get {
                object obj = ResourceManager.GetObject("parts_speed_meter_bar_td", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_speed_meter_MPH に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_speed_meter_MPH {
            get {
                object obj = ResourceManager.GetObject("parts_speed_meter_MPH", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_stopwatch_obi_defalt に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_stopwatch_obi_defalt {
            get {
                object obj = ResourceManager.GetObject("parts_stopwatch_obi_defalt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_stopwatch_obi_moji に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_stopwatch_obi_moji {
            get {
                object obj = ResourceManager.GetObject("parts_stopwatch_obi_moji", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_vol に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_vol {
            get {
                object obj = ResourceManager.GetObject("parts_vol", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   parts_vol_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap parts_vol_off {
            get {
                object obj = ResourceManager.GetObject("parts_vol_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ReportProgressCombining {
            get {
                return ResourceManager.GetString("ReportProgressCombining", resourceCulture);
            }
        }
        
        public static string ReportProgressCuttingVideo {
            get {
                return ResourceManager.GetString("ReportProgressCuttingVideo", resourceCulture);
            }
        }
        
        public static string ReportProgressFileBackup {
            get {
                return ResourceManager.GetString("ReportProgressFileBackup", resourceCulture);
            }
        }
        
        public static string ReportProgressFileCleanup {
            get {
                return ResourceManager.GetString("ReportProgressFileCleanup", resourceCulture);
            }
        }
        
        public static string ReportProgressSave {
            get {
                return ResourceManager.GetString("ReportProgressSave", resourceCulture);
            }
        }
        
        public static string SETINFO_BUZZER_HIGH {
            get {
                return ResourceManager.GetString("SETINFO_BUZZER_HIGH", resourceCulture);
            }
        }
        
        public static string SETINFO_BUZZER_LOW {
            get {
                return ResourceManager.GetString("SETINFO_BUZZER_LOW", resourceCulture);
            }
        }
        
        public static string SETINFO_BUZZER_OFF {
            get {
                return ResourceManager.GetString("SETINFO_BUZZER_OFF", resourceCulture);
            }
        }
        
        public static string SETINFO_HIGH {
            get {
                return ResourceManager.GetString("SETINFO_HIGH", resourceCulture);
            }
        }
        
        public static string SETINFO_HIGH_SENSITIVITY {
            get {
                return ResourceManager.GetString("SETINFO_HIGH_SENSITIVITY", resourceCulture);
            }
        }
        
        public static string SETINFO_LOW {
            get {
                return ResourceManager.GetString("SETINFO_LOW", resourceCulture);
            }
        }
        
        public static string SETINFO_OFF {
            get {
                return ResourceManager.GetString("SETINFO_OFF", resourceCulture);
            }
        }
        
        public static string SETINFO_ON {
            get {
                return ResourceManager.GetString("SETINFO_ON", resourceCulture);
            }
        }
        
        public static string SETINFO_PIC_Q_HIGH {
            get {
                return ResourceManager.GetString("SETINFO_PIC_Q_HIGH", resourceCulture);
            }
        }
        
        public static string SETINFO_PIC_Q_LONG {
            get {
                return ResourceManager.GetString("SETINFO_PIC_Q_LONG", resourceCulture);
            }
        }
        
        public static string SETINFO_PIC_Q_STANDARD {
            get {
                return ResourceManager.GetString("SETINFO_PIC_Q_STANDARD", resourceCulture);
            }
        }
        
        public static string SETINFO_PWR_QUICK {
            get {
                return ResourceManager.GetString("SETINFO_PWR_QUICK", resourceCulture);
            }
        }
        
        public static string SETINFO_PWR_SAVING {
            get {
                return ResourceManager.GetString("SETINFO_PWR_SAVING", resourceCulture);
            }
        }
        
        public static string SETINFO_STANDARD {
            get {
                return ResourceManager.GetString("SETINFO_STANDARD", resourceCulture);
            }
        }
        
        public static string SETINFO_SURV_TIME_0 {
            get {
                return ResourceManager.GetString("SETINFO_SURV_TIME_0", resourceCulture);
            }
        }
        
        public static string SETINFO_SURV_TIME_1 {
            get {
                return ResourceManager.GetString("SETINFO_SURV_TIME_1", resourceCulture);
            }
        }
        
        public static string SETINFO_SURV_TIME_3 {
            get {
                return ResourceManager.GetString("SETINFO_SURV_TIME_3", resourceCulture);
            }
        }
        
        public static string SETINFO_SURV_TIME_5 {
            get {
                return ResourceManager.GetString("SETINFO_SURV_TIME_5", resourceCulture);
            }
        }
        
        public static string StringHours {
            get {
                return ResourceManager.GetString("StringHours", resourceCulture);
            }
        }
        
        public static string StringMinutes {
            get {
                return ResourceManager.GetString("StringMinutes", resourceCulture);
            }
        }
        
        public static string SubtitlesAcceleration {
            get {
                return ResourceManager.GetString("SubtitlesAcceleration", resourceCulture);
            }
        }
        
        public static string SubtitlesLatitude {
            get {
                return ResourceManager.GetString("SubtitlesLatitude", resourceCulture);
            }
        }
        
        public static string SubtitlesLongitude {
            get {
                return ResourceManager.GetString("SubtitlesLongitude", resourceCulture);
            }
        }
        
        public static string SubtitlesSpeed {
            get {
                return ResourceManager.GetString("SubtitlesSpeed", resourceCulture);
            }
        }
        
        public static string SubtitlesTime {
            get {
                return ResourceManager.GetString("SubtitlesTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   tab に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap tab {
            get {
                object obj = ResourceManager.GetObject("tab", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_adventure に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap tab_adventure {
            get {
                object obj = ResourceManager.GetObject("tab_adventure", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_adventure_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap tab_adventure_on {
            get {
                object obj = ResourceManager.GetObject("tab_adventure_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_chapter に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap tab_chapter {
            get {
                object obj = ResourceManager.GetObject("tab_chapter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_chapter_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap tab_chapter_on {
            get {
                object obj = ResourceManager.GetObject("tab_chapter_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap tab_click {
            get {
                object obj = ResourceManager.GetObject("tab_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_click_two_defalt に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap tab_click_two_defalt {
            get {
                object obj = ResourceManager.GetObject("tab_click_two_defalt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_event に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap tab_event {
            get {
                object obj = ResourceManager.GetObject("tab_event", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_event_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap tab_event_on {
            get {
                object obj = ResourceManager.GetObject("tab_event_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_jyouji に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap tab_jyouji {
            get {
                object obj = ResourceManager.GetObject("tab_jyouji", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_jyouji_four_default に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap tab_jyouji_four_default {
            get {
                object obj = ResourceManager.GetObject("tab_jyouji_four_default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_jyouji_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap tab_jyouji_on {
            get {
                object obj = ResourceManager.GetObject("tab_jyouji_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_surveillance に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap tab_surveillance {
            get {
                object obj = ResourceManager.GetObject("tab_surveillance", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_surveillance_on に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap tab_surveillance_on {
            get {
                object obj = ResourceManager.GetObject("tab_surveillance_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab2 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap tab2 {
            get {
                object obj = ResourceManager.GetObject("tab2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab2_click に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap tab2_click {
            get {
                object obj = ResourceManager.GetObject("tab2_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string TEXT_PLAY_SPEED_005 {
            get {
                return ResourceManager.GetString("TEXT_PLAY_SPEED_005", resourceCulture);
            }
        }
        
        public static string TEXT_PLAY_SPEED_010 {
            get {
                return ResourceManager.GetString("TEXT_PLAY_SPEED_010", resourceCulture);
            }
        }
        
        public static string TEXT_PLAY_SPEED_020 {
            get {
                return ResourceManager.GetString("TEXT_PLAY_SPEED_020", resourceCulture);
            }
        }
        
        public static string TEXT_PLAY_SPEED_030 {
            get {
                return ResourceManager.GetString("TEXT_PLAY_SPEED_030", resourceCulture);
            }
        }
        
        public static string TEXT_PLAY_SPEED_050 {
            get {
                return ResourceManager.GetString("TEXT_PLAY_SPEED_050", resourceCulture);
            }
        }
        
        public static string TEXT_PLAY_SPEED_100 {
            get {
                return ResourceManager.GetString("TEXT_PLAY_SPEED_100", resourceCulture);
            }
        }
        
        public static string TEXT_ZOOM_10 {
            get {
                return ResourceManager.GetString("TEXT_ZOOM_10", resourceCulture);
            }
        }
        
        public static string TEXT_ZOOM_20 {
            get {
                return ResourceManager.GetString("TEXT_ZOOM_20", resourceCulture);
            }
        }
        
        public static string TEXT_ZOOM_30 {
            get {
                return ResourceManager.GetString("TEXT_ZOOM_30", resourceCulture);
            }
        }
        
        public static string TEXT_ZOOM_40 {
            get {
                return ResourceManager.GetString("TEXT_ZOOM_40", resourceCulture);
            }
        }
        
        public static string TEXT_ZOOM_50 {
            get {
                return ResourceManager.GetString("TEXT_ZOOM_50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ThumbBottom に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap ThumbBottom {
            get {
                object obj = ResourceManager.GetObject("ThumbBottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   ThumbMiddle に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap ThumbMiddle {
            get {
                object obj = ResourceManager.GetObject("ThumbMiddle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   ThumbSpanBottom に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap ThumbSpanBottom {
            get {
                object obj = ResourceManager.GetObject("ThumbSpanBottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   ThumbSpanTop に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap ThumbSpanTop {
            get {
                object obj = ResourceManager.GetObject("ThumbSpanTop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   ThumbTop に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap ThumbTop {
            get {
                object obj = ResourceManager.GetObject("ThumbTop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string TITLE_ERROR {
            get {
                return ResourceManager.GetString("TITLE_ERROR", resourceCulture);
            }
        }
        
        public static string TITLE_SCREEN_CUT {
            get {
                return ResourceManager.GetString("TITLE_SCREEN_CUT", resourceCulture);
            }
        }
        
        public static string TitleAlways {
            get {
                return ResourceManager.GetString("TitleAlways", resourceCulture);
            }
        }
        
        public static string TitleEvent {
            get {
                return ResourceManager.GetString("TitleEvent", resourceCulture);
            }
        }
        
        public static string TOOLTIO_BTN_VOLUME {
            get {
                return ResourceManager.GetString("TOOLTIO_BTN_VOLUME", resourceCulture);
            }
        }
        
        public static string TOOLTIO_BTN_VOLUME_MUTE {
            get {
                return ResourceManager.GetString("TOOLTIO_BTN_VOLUME_MUTE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_FULLSCREEN_CLOSE {
            get {
                return ResourceManager.GetString("TOOLTIP_FULLSCREEN_CLOSE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MOVIE_FIRST_ADVENTURE {
            get {
                return ResourceManager.GetString("TOOLTIP_MOVIE_FIRST_ADVENTURE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MOVIE_FIRST_EVENT {
            get {
                return ResourceManager.GetString("TOOLTIP_MOVIE_FIRST_EVENT", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MOVIE_FIRST_TRIP {
            get {
                return ResourceManager.GetString("TOOLTIP_MOVIE_FIRST_TRIP", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MOVIE_LAST_ADVENTURE {
            get {
                return ResourceManager.GetString("TOOLTIP_MOVIE_LAST_ADVENTURE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MOVIE_LAST_EVENT {
            get {
                return ResourceManager.GetString("TOOLTIP_MOVIE_LAST_EVENT", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MOVIE_LAST_TRIP {
            get {
                return ResourceManager.GetString("TOOLTIP_MOVIE_LAST_TRIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   trackbar に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap trackbar {
            get {
                object obj = ResourceManager.GetObject("trackbar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   trackbar_02 に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap trackbar_02 {
            get {
                object obj = ResourceManager.GetObject("trackbar_02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   trackbar_active に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap trackbar_active {
            get {
                object obj = ResourceManager.GetObject("trackbar_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   trackbar_back に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap trackbar_back {
            get {
                object obj = ResourceManager.GetObject("trackbar_back", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   trackbar_off に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap trackbar_off {
            get {
                object obj = ResourceManager.GetObject("trackbar_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   trackbar_select に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap trackbar_select {
            get {
                object obj = ResourceManager.GetObject("trackbar_select", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   trackbar_thumb に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap trackbar_thumb {
            get {
                object obj = ResourceManager.GetObject("trackbar_thumb", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   trackbar_thumb_min に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap trackbar_thumb_min {
            get {
                object obj = ResourceManager.GetObject("trackbar_thumb_min", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   trackbar_timebase に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap trackbar_timebase {
            get {
                object obj = ResourceManager.GetObject("trackbar_timebase", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   trackcontrol_bak に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap trackcontrol_bak {
            get {
                object obj = ResourceManager.GetObject("trackcontrol_bak", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   treeview_close に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap treeview_close {
            get {
                object obj = ResourceManager.GetObject("treeview_close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   treeview_open に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap treeview_open {
            get {
                object obj = ResourceManager.GetObject("treeview_open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   uparrow に類似した System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap uparrow {
            get {
                object obj = ResourceManager.GetObject("uparrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string URL_DOWNLOAD_SITE {
            get {
                return ResourceManager.GetString("URL_DOWNLOAD_SITE", resourceCulture);
            }
        }
        
        public static string VIEWER_SETINFO_DATE_FORMAT_MDY_24H {
            get {
                return ResourceManager.GetString("VIEWER_SETINFO_DATE_FORMAT_MDY_24H", resourceCulture);
            }
        }
        
        public static string VIEWER_SETINFO_DATE_FORMAT_MDY_AMPM {
            get {
                return ResourceManager.GetString("VIEWER_SETINFO_DATE_FORMAT_MDY_AMPM", resourceCulture);
            }
        }
        
        public static string VIEWER_SETINFO_DATE_FORMAT_YMD_24H {
            get {
                return ResourceManager.GetString("VIEWER_SETINFO_DATE_FORMAT_YMD_24H", resourceCulture);
            }
        }
        
        public static string VIEWER_SETINFO_DATE_FORMAT_YMD_AMPM {
            get {
                return ResourceManager.GetString("VIEWER_SETINFO_DATE_FORMAT_YMD_AMPM", resourceCulture);
            }
        }
        
        public static string VIEWER_SETINFO_LANG_EN {
            get {
                return ResourceManager.GetString("VIEWER_SETINFO_LANG_EN", resourceCulture);
            }
        }
        
        public static string VIEWER_SETINFO_LANG_FR {
            get {
                return ResourceManager.GetString("VIEWER_SETINFO_LANG_FR", resourceCulture);
            }
        }
        
        public static string VIEWER_SETINFO_LANG_SP {
            get {
                return ResourceManager.GetString("VIEWER_SETINFO_LANG_SP", resourceCulture);
            }
        }
        
        public static string VIEWER_SETINFO_TIMEZONE_AKST {
            get {
                return ResourceManager.GetString("VIEWER_SETINFO_TIMEZONE_AKST", resourceCulture);
            }
        }
        
        public static string VIEWER_SETINFO_TIMEZONE_AST {
            get {
                return ResourceManager.GetString("VIEWER_SETINFO_TIMEZONE_AST", resourceCulture);
            }
        }
        
        public static string VIEWER_SETINFO_TIMEZONE_CST {
            get {
                return ResourceManager.GetString("VIEWER_SETINFO_TIMEZONE_CST", resourceCulture);
            }
        }
        
        public static string VIEWER_SETINFO_TIMEZONE_EST {
            get {
                return ResourceManager.GetString("VIEWER_SETINFO_TIMEZONE_EST", resourceCulture);
            }
        }
        
        public static string VIEWER_SETINFO_TIMEZONE_HAST {
            get {
                return ResourceManager.GetString("VIEWER_SETINFO_TIMEZONE_HAST", resourceCulture);
            }
        }
        
        public static string VIEWER_SETINFO_TIMEZONE_MST {
            get {
                return ResourceManager.GetString("VIEWER_SETINFO_TIMEZONE_MST", resourceCulture);
            }
        }
        
        public static string VIEWER_SETINFO_TIMEZONE_NST {
            get {
                return ResourceManager.GetString("VIEWER_SETINFO_TIMEZONE_NST", resourceCulture);
            }
        }
        
        public static string VIEWER_SETINFO_TIMEZONE_PST {
            get {
                return ResourceManager.GetString("VIEWER_SETINFO_TIMEZONE_PST", resourceCulture);
            }
        }
        
        public static string WARNING {
            get {
                return ResourceManager.GetString("WARNING", resourceCulture);
            }
        }
    }
}
