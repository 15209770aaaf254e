/*
 * Keeps messages in a static in-memory table keyed by ID and returns the text for an ID. The table
 * is filled from an XML file when the file name changes, or on the first GetMessage call while no
 * table exists; AddMessage adds rows directly. Because AddMessage creates the table, calling it
 * first means the file is not read until the name changes, and changing the name clears rows added
 * earlier.
 */
using System.Globalization;
using Torlafen.Framework2010.Utility.Properties;

namespace Torlafen.Framework2010.Utility
{
  /// <summary>Messageを操作するクラス.</summary>
  public static class Message
  {
    #region フィールド

    /// <summary>
    /// The default is a relative path, so it is resolved against the process's current directory.
    /// </summary>
    private static string _messageFileName = "Message.xml";
    #endregion フィールド

    #region プロパティ
    /// <summary>メッセージファイル名をセットする（フルパスでセットすること）.</summary>
    public static string MessageXmlName
    {
      set
      {
        // Assigning the same name again does not reload, so rows added with AddMessage are kept.
        if (value != _messageFileName)
        {
          _messageFileName = value;
          ReadMessageFile();
        }
      }
    }

    private static MessageDS.MessageDataTable _messageTable;
    #endregion プロパティ

    #region メソッド

    /// <summary>メッセージファイルを読み込み、メモリに格納.</summary>
    private static void ReadMessageFile()
    {
      if (_messageTable == null)
      {
        _messageTable = new MessageDS.MessageDataTable();
      }
      else
      {
        // The table is cleared and reused, so reading a new file replaces the rows rather than
        // merging with them.
        _messageTable.Clear();
      }

      // A blank name or missing file leaves the table empty, which GetMessage reports as a missing
      // message file.
      if (!string.IsNullOrWhiteSpace(_messageFileName) && System.IO.File.Exists(_messageFileName))
      {
        _messageTable.ReadXml(_messageFileName);
      }
    }


    /// <summary>指定したキーと値をメモリに格納.</summary>
    /// <param name="id">キー.</param>
    /// <param name="value">値.</param>
    public static void AddMessage(string id, string value)
    {
      if (_messageTable == null)
      {
        _messageTable = new MessageDS.MessageDataTable();
      }

      _messageTable.AddMessageRow(id, value);
    }

    /// <summary>指定したkeyに対する値を返す.</summary>
    /// <param name="messageId">キー.</param>
    /// <returns>メッセージ.</returns>
    public static string GetMessage(string messageId)
    {
        if (_messageTable == null)
      {
        ReadMessageFile();
      }

      // メッセージファイルが存在しない
      if (_messageTable.Rows.Count == 0)
      {
          // This empty-table check comes before the ID check, so with no rows even an empty ID
          // gets the missing-file text followed by the ID in parentheses.
          return string.Format(CultureInfo.CurrentCulture, "{0}({1})", Resources.NoMessageFile, messageId);
      }

      // キーが指定されていない
      if (string.IsNullOrEmpty(messageId))
      {
          return Resources.MessageIdEmpty;
      }

      // キーに合致するメッセージが存在しない
      var mRow = _messageTable.FindById(messageId);
      if (mRow == null)
      {
          // An unknown ID returns the resource text and the ID joined by a colon instead of
          // throwing.
          return string.Format(CultureInfo.CurrentCulture, "{0}:{1}", Resources.NoMessageId, messageId);
      }

      // メッセージを返す
      return mRow.Value;
    }
    #endregion メソッド
  }
}
