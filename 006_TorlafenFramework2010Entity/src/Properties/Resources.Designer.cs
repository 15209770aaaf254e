namespace Torlafen.Framework2010.Entity.Properties {
    /// <summary>
    ///   厳密に型付けされたリソース クラスなどを検索するためのメソッド。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Torlafen.Framework2010.Entity.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   すべてについて、現在のスレッドの CurrentUICulture プロパティをオーバーライドします
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Torlafen.Framework2010.Entity.Properties.Settings に「接続文字列のキーが空です。」 に類似した文字列を検索します。
        /// </summary>
        internal static string ConnectionStringKeyEmpty {
            get {
                return ResourceManager.GetString("ConnectionStringKeyEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Torlafen.Framework2010.Entity.Properties.Settings に「分離レベルには値を設定できません。」 に類似した文字列を検索します。
        /// </summary>
        internal static string IsolationLevelError {
            get {
                return ResourceManager.GetString("IsolationLevelError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Torlafen.Framework2010.Entity.Properties.Settings に「すでにトランザクション処理中です。」 に類似した文字列を検索します。
        /// </summary>
        internal static string NowTransaction {
            get {
                return ResourceManager.GetString("NowTransaction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Torlafen.Framework2010.Entity.Properties.Settings に「データセットが空です。」 に類似した文字列を検索します。
        /// </summary>
        internal static string ParameterErrorDataSetEmpty {
            get {
                return ResourceManager.GetString("ParameterErrorDataSetEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Torlafen.Framework2010.Entity.Properties.Settings に「データセットがありません。」 に類似した文字列を検索します。
        /// </summary>
        internal static string ParameterErrorDataSetNull {
            get {
                return ResourceManager.GetString("ParameterErrorDataSetNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Torlafen.Framework2010.Entity.Properties.Settings に「パラメータ不正（返却フィールド指定文が空です）」 に類似した文字列を検索します。
        /// </summary>
        internal static string SetFieldEmpty {
            get {
                return ResourceManager.GetString("SetFieldEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Torlafen.Framework2010.Entity.Properties.Settings に「テーブル(モデル)名がありません」 に類似した文字列を検索します。
        /// </summary>
        internal static string TableNameEmpty {
            get {
                return ResourceManager.GetString("TableNameEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Torlafen.Framework2010.Entity.Properties.Settings に「トランザクションがありません。」 に類似した文字列を検索します。
        /// </summary>
        internal static string TransactionEmpty {
            get {
                return ResourceManager.GetString("TransactionEmpty", resourceCulture);
            }
        }
    }
}
