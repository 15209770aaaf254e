namespace CustomControls
{
    /// <summary>
    /// 遷移先の画面番号<br />
    /// ダイアログを閉じた後に呼出し元が次に行う処理を表す。
    /// </summary>
    public enum ReturnCode
    {
        /// <summary>
        /// 未設定
        /// </summary>
        NoSet,
        /// <summary>
        /// システム終了
        /// </summary>
        SystemEnd
    }
}
