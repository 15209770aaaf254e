using System.Windows.Forms;

namespace CustomControls
{
    /// <summary>
    /// 日付入力コントロール<br />
    /// BaseFormDialog の背景色の初期化で白に戻される。
    /// </summary>
    public class CalenderControl : DateTimePicker
    {
    }
}
