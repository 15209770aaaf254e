namespace CustomControls
{
    /// <summary>
    /// ファンクションキーID<br />
    /// 値 - 1 が BaseFormDialog のファンクションボタン配列の添字になる（F1～F12 = 1～12、Shift+F1～Shift+F12 = 13～24）。
    /// </summary>
    public enum FunctionKeyID
    {
        /// <summary>
        /// 未設定
        /// </summary>
        NoSetting = 0,
        /// <summary>
        /// F1キー
        /// </summary>
        F1 = 1,
        /// <summary>
        /// F2キー
        /// </summary>
        F2 = 2,
        /// <summary>
        /// F3キー
        /// </summary>
        F3 = 3,
        /// <summary>
        /// F4キー
        /// </summary>
        F4 = 4,
        /// <summary>
        /// F5キー
        /// </summary>
        F5 = 5,
        /// <summary>
        /// F6キー
        /// </summary>
        F6 = 6,
        /// <summary>
        /// F7キー
        /// </summary>
        F7 = 7,
        /// <summary>
        /// F8キー
        /// </summary>
        F8 = 8,
        /// <summary>
        /// F9キー
        /// </summary>
        F9 = 9,
        /// <summary>
        /// F10キー
        /// </summary>
        F10 = 10,
        /// <summary>
        /// F11キー
        /// </summary>
        F11 = 11,
        /// <summary>
        /// F12キー
        /// </summary>
        F12 = 12,
        /// <summary>
        /// Shift+F1キー
        /// </summary>
        ShiftF1 = 13,
        /// <summary>
        /// Shift+F2キー
        /// </summary>
        ShiftF2 = 14,
        /// <summary>
        /// Shift+F3キー
        /// </summary>
        ShiftF3 = 15,
        /// <summary>
        /// Shift+F4キー
        /// </summary>
        ShiftF4 = 16,
        /// <summary>
        /// Shift+F5キー
        /// </summary>
        ShiftF5 = 17,
        /// <summary>
        /// Shift+F6キー
        /// </summary>
        ShiftF6 = 18,
        /// <summary>
        /// Shift+F7キー
        /// </summary>
        ShiftF7 = 19,
        /// <summary>
        /// Shift+F8キー
        /// </summary>
        ShiftF8 = 20,
        /// <summary>
        /// Shift+F9キー
        /// </summary>
        ShiftF9 = 21,
        /// <summary>
        /// Shift+F10キー
        /// </summary>
        ShiftF10 = 22,
        /// <summary>
        /// Shift+F11キー
        /// </summary>
        ShiftF11 = 23,
        /// <summary>
        /// Shift+F12キー
        /// </summary>
        ShiftF12 = 24
    }
}
