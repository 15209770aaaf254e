using System.Windows.Forms;

namespace CustomControls
{
    /// <summary>
    /// 公共施設推計用のグリッド<br />
    /// BaseFormDialog のエラー背景色の設定・初期化の対象になる。
    /// </summary>
    public class KokyoSuikeiDataGridView : DataGridView
    {
    }
}
