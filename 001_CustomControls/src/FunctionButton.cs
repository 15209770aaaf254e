using System.ComponentModel;
using System.Windows.Forms;

namespace CustomControls
{
    /// <summary>
    /// ファンクションボタン<br />
    /// FunctionKey に割り当てたファンクションキーが押されると、BaseFormDialog がこのボタンをクリックする。
    /// </summary>
    public class FunctionButton : Button
    {
        /// <summary>
        /// 割り当てるファンクションキー（既定値：未設定）
        /// </summary>
        [DefaultValue(FunctionKeyID.NoSetting)]
        public FunctionKeyID FunctionKey { get; set; } = FunctionKeyID.NoSetting;
    }
}
