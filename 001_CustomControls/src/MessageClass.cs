/*
 * Looks up a message template by its ID, fills in any arguments using the current culture, and
 * shows the text in a message box with the given title, returning the button the user pressed.
 */
using System.Globalization;
using System.Windows.Forms;

namespace CustomControls
{
    /// <summary>
    /// メッセージ表示クラス
    /// </summary>
    public static class MessageClass
    {
        /// <summary>
        /// メッセージIDのメッセージをメッセージ一覧（Message.xml）から取り出し、メッセージボックスに表示する。
        /// </summary>
        /// <param name="jigyosyaID">事業者ID（メッセージ一覧は全事業者共通のため、表示には使わない）</param>
        /// <param name="messageId">メッセージID</param>
        /// <param name="title">メッセージボックスのタイトル</param>
        /// <param name="args">メッセージの {0}, {1}… に埋め込む値（null なら埋め込まない）</param>
        /// <returns>押されたボタン</returns>
        public static DialogResult ShowMessage(string jigyosyaID, string messageId, string title, object[] args)
        {
            string text = Torlafen.Framework2010.Utility.Message.GetMessage(messageId);
            // With null or empty args the template is shown unformatted, so any {0} placeholders
            // in it appear literally.
            if (args != null && args.Length > 0)
            {
                text = string.Format(CultureInfo.CurrentCulture, text, args);
            }
            return MessageBox.Show(text, title);
        }
    }
}
