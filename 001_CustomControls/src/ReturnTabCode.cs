namespace CustomControls
{
    /// <summary>
    /// 遷移先のタブNo
    /// </summary>
    public enum ReturnTabCode
    {
        /// <summary>
        /// 未設定
        /// </summary>
        NoSet
    }
}
