/*
 * Serves as the base Form for dialogs: it adds keyboard navigation, function-key shortcuts and
 * error highlighting to whatever controls a derived dialog places on it. At Load, CheckAllControls
 * walks the control tree once. It makes each text box select all its text on entry and records
 * every FunctionButton in a 24-slot table. OnKeyDown later passes each key to FunctionClick, which
 * uses that table to turn F1–F12, with or without Shift, into button clicks. SetErrColor marks
 * fields or grid cells, and InitializeErrColor walks the containers again to clear those marks.
 * Most properties use static fields, so values such as JichitaiDBPath or KosinID are shared by
 * every dialog in the process.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CustomControls
{
    /// <summary>
    /// ダイアログフォームの基本形
    /// </summary>
    public class BaseFormDialog : Form
    {
        #region 定数
        /// <summary>
        /// ファンクションキーの最大インデックス
        /// </summary>
        private const int FUNCTION_MAX = 11;
        /// <summary>
        /// Shiftキー押下時に加算するインデックス
        /// </summary>
        private const int SHIFTADD = 12;
        #endregion

        #region メンバ変数
        /// <summary>
        /// 財政のソフトか？のフラグ
        /// </summary>
        private static bool _isFoundationSoft = false;
        /// <summary>
        /// 自治体データベースファイルのパス
        /// </summary>
        private static string _jichitaiDBPath = string.Empty;
        /// <summary>
        /// 自治体DBのパスワード
        /// </summary>
        private static string _jichitaiDBPassword = string.Empty;
        /// <summary>
        /// 自治体テーブル
        /// </summary>
        private static DataTable _jichitaiTbll = null;
        /// <summary>
        /// 自治体コード
        /// </summary>
        private static string _jchitaiCD = string.Empty;
        /// <summary>
        /// 自治体DB名
        /// </summary>
        private static string _jchitaiDB = string.Empty;
        /// <summary>
        /// ユーザID
        /// </summary>
        private static string _kosinID = string.Empty;
        /// <summary>
        /// 事業者ID
        /// </summary>
        private static string _jigyosyaID = string.Empty;
        /// <summary>
        /// 事業者名
        /// </summary>
        private static string _jigyosyaName = string.Empty;

        /// <summary>
        /// 管理種別 1:橋梁 2:舗装 3:コンクリートトンネル 4:山岳トンネル
        /// </summary>
        private static string _kanriSyubetsuID = string.Empty;

        /// <summary>
        /// 調査年度
        /// </summary>
        private static decimal _chosaNendo = 0;

        /// <summary>
        /// 調査年度
        /// </summary>
        private static decimal _currentChosaNendo = 0;

        /// <summary>
        /// EXCELファイルのパス （単価企画用　CSV取り込み時　使用）
        /// </summary>
        private static string _excelPath = string.Empty;

        /// <summary>
        /// 単価改訂用　EXCELファイルのパス
        /// </summary>
        private static string _excelOutPath = string.Empty;
        /// <summary>
        /// e点検支援保守者情報
        /// </summary>
        private static string _mstHosyuShokaiFlg = string.Empty;
        /// <summary>
        /// e保守情報
        /// </summary>
        private static string _mstComp_Code = string.Empty;
        /// <summary>
        /// e保守情報
        /// </summary>
        private static string _mstDeli_Code = string.Empty;
        /// <summary>
        /// e点検支援保守者情報
        /// </summary>
        private static string _juekisya_no_ = string.Empty;
        /// <summary>
        /// 管理種別テーブル
        /// </summary>
        private static DataTable _kanriSyubetsuTbl;
        /// <summary>
        /// 調査年度
        /// </summary>
        private static DataTable _chosaNendoTbl;
        #endregion

        #region コンポーネント内で使用
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the base class then disposes the form
            // and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseFormDialog));
            this.SuspendLayout();
            // 
            // BaseFormDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(238)))), ((int)(((byte)(245)))));
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "BaseFormDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BaseFormDialog";
            this.Load += new System.EventHandler(this.BaseFormDialog_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region インスタンス変数
        /// <summary>
        /// 遷移先の画面番号<br />
        /// </summary>
        private ReturnCode _nextFormNo = ReturnCode.NoSet;
        /// <summary>
        /// 遷移先のタブNo<br />
        /// </summary>
        private ReturnTabCode _nextTabNo = ReturnTabCode.NoSet;

        /// <summary>
        /// ファンクションボタン
        /// </summary>
        private FunctionButton[] _funcButtons = new FunctionButton[24];

        /// <summary>
        /// 次のＦＭ区分
        /// </summary>
        private int _nextKbn;

        /// <summary>
        /// ログ出力のオブジェクト
        /// </summary>
        private log4net.ILog _log4net;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BaseFormDialog()
        {
            // Runs before a derived class's constructor body, so the settings below (KeyPreview,
            // the Load hook) are in place for every derived dialog.
            InitializeComponent();

            // The logger is named after the runtime type, not BaseFormDialog, so each derived
            // dialog logs under its own full class name.
            _log4net = log4net.LogManager.GetLogger(this.GetType().FullName);
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// Like most properties here, this one is per instance in syntax but is backed by a static
        /// field, so a value set through one dialog is seen by every other instance and by dialogs
        /// opened later.
        /// </summary>
        public bool IsFoundationSoft
        {
            get { return _isFoundationSoft; }
            set { _isFoundationSoft = value; }
        }
        /// <summary>
        /// 自治体データベースファイルのパス
        /// </summary>
        public string JichitaiDBPath
        {
            // Shared across all instances through the static field; an empty string is the value
            // until something assigns it.
            get { return _jichitaiDBPath; }
            set { _jichitaiDBPath = value; }
        }

        /// <summary>
        /// 自治体DBのパスワード
        /// </summary>
        public string JichitaiDBPassword
        {
            get { return _jichitaiDBPassword; }
            set { _jichitaiDBPassword = value; }
        }

        /// <summary>
        /// 自治体テーブル
        /// </summary>
        public DataTable JichitaiTbl
        {
            // Stays null until assigned, so readers must handle a null table.
            get { return _jichitaiTbll; }
            set { _jichitaiTbll = value; }
        }

        /// <summary>
        /// 自治体コード
        /// </summary>
        public string JichitaiCD
        {
            get { return _jchitaiCD; }
            set { _jchitaiCD = value; }
        }

        /// <summary>
        /// 自治体DB名
        /// </summary>
        public string JichitaiDB
        {
            get { return _jchitaiDB; }
            set { _jchitaiDB = value; }
        }

        /// <summary>
        /// ユーザID
        /// </summary>
        public string KosinID
        {
            get { return _kosinID; }
            set { _kosinID = value; }
        }

        /// <summary>
        /// 事業者ID
        /// </summary>
        public string JigyosyaID
        {
            get { return _jigyosyaID; }
            set { _jigyosyaID = value; }
        }

        /// <summary>
        /// 事業者名
        /// </summary>
        public string JigyosyaName
        {
            get { return _jigyosyaName; }
            set { _jigyosyaName = value; }
        }

        /// <summary>
        /// 管理種別 1:橋梁 2:舗装 3:コンクリートトンネル 4:山岳トンネル
        /// </summary>
        public string KanriSyubetsuID
        {
            get { return _kanriSyubetsuID; }
            set { _kanriSyubetsuID = value; }
        }

        /// <summary>
        /// 調査年度
        /// </summary>
        public decimal ChosaNendo
        {
            // Starts at 0 until assigned and is shared process-wide like the other static-backed
            // properties.
            get { return _chosaNendo; }
            set { _chosaNendo = value; }
        }

        /// <summary>
        /// 調査年度
        /// </summary>
        public decimal CurrentChosaNendo
        {
            // Kept in a separate static field from ChosaNendo, so the two can hold different
            // values.
            get { return _currentChosaNendo; }
            set { _currentChosaNendo = value; }
        }

        /// <summary>
        /// 遷移先の画面番号<br />
        /// </summary>
        public ReturnCode NextFormNo
        {
            // Unlike the shared properties above, this is per instance and starts as
            // ReturnCode.NoSet; callers read it after the dialog closes to decide where to go
            // next, and KillProcess(false) sets it to SystemEnd.
            get { return _nextFormNo; }
            set { _nextFormNo = value; }
        }
        /// <summary>
        /// 遷移先のタブNo<br />
        /// </summary>
        public ReturnTabCode NextTabNo
        {
            // Per instance and starts as ReturnTabCode.NoSet.
            get { return _nextTabNo; }
            set { _nextTabNo = value; }
        }

        /// <summary>
        /// 次のＦＭ区分
        /// </summary>
        public int NextKbn
        {
            // Per instance and starts at 0, since the backing int field has no initializer.
            get { return _nextKbn; }
            set { _nextKbn = value; }
        }

        /// <summary>
        /// 管理種別テーブル
        /// </summary>
        public DataTable KanriSyubetsuTbl
        {
            // Static-backed and never initialized here, so it is null until some dialog assigns
            // it.
            get { return _kanriSyubetsuTbl; }
            set { _kanriSyubetsuTbl = value; }
        }

        /// <summary>
        /// 調査年度
        /// </summary>
        public DataTable ChosaNendoTbl
        {
            get { return _chosaNendoTbl; }
            set { _chosaNendoTbl = value; }
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// BaseFormDialog_Load<br />
        /// コントロールの初期化およびイベントハンドラの登録を行う。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">System.EventArgs</param>
        private void BaseFormDialog_Load(object sender, EventArgs e)
        {
            // Load fires after the derived constructor has added its controls, so the walk sees
            // the whole control tree of the concrete dialog.
            CheckAllControls(this);
        }

        /// <summary>
        /// TextBoxにフォーカスが入ると全て選択状態にする
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">System.EventArgs</param>
        private void TextBox_Enter(object sender, EventArgs e)
        {
            // Uses as rather than a cast, so a sender that is not a TextBox is ignored instead of
            // throwing.
            TextBox tb = sender as TextBox;
            if (tb == null)
            {
                return;
            }
            // Selecting everything on entry means the first keystroke replaces the old value,
            // which suits the Up, Down and Enter navigation in OnKeyDown.
            tb.SelectAll();
        }
        #endregion

        #region テキストボックスのテキスト初期化
        /// <summary>
        /// テキストボックスのテキスト初期化
        /// </summary>
        /// <param name="pnl"></param>
        protected void ClearText(System.Windows.Forms.Panel pnl)
        {
            // Looks only at the panel's direct children; text boxes inside nested panels or group
            // boxes keep their text.
            for (int i = 0; i < pnl.Controls.Count; i++)
            {
                if (pnl.Controls[i] is TextBox)
                {
                    ((TextBox)(pnl.Controls[i])).Text = "";
                }
            }
        }
        #endregion

        #region コントロールを再帰的に探すメソッド
        /// <summary>
        /// コントロールを再帰的に探すメソッド
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        protected Control FindControl(string control)
        {
            Control c = null;
            // Each top-level control is handed to FindControlSub, which compares only that
            // control's descendants; the top-level control's own Name is not compared. The first
            // match ends the search.
            for (int i = 0; i < this.Controls.Count; i++)
            {
                c = FindControlSub(this.Controls[i], control);
                if (c != null)
                {
                    break;
                }
            }
            return c;
        }

        /// <summary>
        /// コントロールを再帰的に探すメソッド
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="control"></param>
        /// <returns></returns>
        private Control FindControlSub(Control parent, string control)
        {
            // Searches depth-first and returns null when nothing has the name.
            Control c = null;

            // For each child, its subtree is searched before its own Name is compared, so a
            // matching descendant wins over a matching parent. TextBox and Button children are not
            // descended into.
            for (int i = 0; i < parent.Controls.Count; i++)
            {
                //子コントロールがあるか調べる
                if (parent.Controls[i].HasChildren
                    && !(parent.Controls[i] is TextBox) && !(parent.Controls[i] is Button))
                {
                    //子コントロールにも同じようにコントロールがないか調べる
                    c = FindControlSub(parent.Controls[i], control);
                    // A hit deeper in the tree stops the loop; on a miss, c is still null and the
                    // child's own name is checked next.
                    if (c != null)
                    {
                        break;
                    }
                }
                //同じ名前のコントロールがあるか調べる
                if (parent.Controls[i].Name == control)
                {
                    c = parent.Controls[i];
                    break;
                }
            }
            return c;
        }
        #endregion

        #region コントロールチェック
        /// <summary>
        /// コントロールが持つ全てのコントロールにイベントハンドラを設定
        /// </summary>
        /// <param name="target">対象コントロールもしくは親コントロール</param>
        private void CheckAllControls(Control target)
        {
            // Only the first branch that matches is taken for each control, so TextBox and
            // FunctionButton controls are never descended into; only other controls with children
            // are recursed.
            foreach (Control control in target.Controls)
            {
                //テキストボックスの場合
                if (control is TextBox)
                {
                    TextBox tb = (TextBox)control;
                    // Removing the handler before adding it keeps a text box from getting two
                    // handlers if the walk runs more than once for the same control.
                    tb.Enter -= new EventHandler(TextBox_Enter);
                    tb.Enter += new EventHandler(TextBox_Enter);
                }

                //ファンクションボタンの場合
                else if (control is FunctionButton)
                {
                    FunctionButton fb = (FunctionButton)control;
                    // Slot index is the FunctionKey value minus one: a button with FunctionKey
                    // value 3 goes to slot 2. If two buttons use the same key, the first one found
                    // in control order keeps the slot.
                    if (fb.FunctionKey != FunctionKeyID.NoSetting && _funcButtons[(int)fb.FunctionKey - 1] == null)
                    {
                        _funcButtons[(int)fb.FunctionKey - 1] = fb;
                    }
                }

                else if (control.HasChildren)
                {
                    CheckAllControls(control);
                }
            }
        }
        #endregion

        #region キーダウンイベント
        /// <summary>
        /// キーダウンイベント<br />
        /// テキストボックスの上下矢印キーでフォーカス移動を行い、Enterキーで次のコントロールに移動する。
        /// </summary>
        /// <param name="e">System.Windows.Forms.KeyEventArgs</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            //テキストボックス上の場合
            if (this.ActiveControl is TextBox)
            {
                //UPキー押下の場合
                if (e.KeyCode == Keys.Up)
                {
                    //前の入力可能なコントロールにフォーカスを移動
                    this.SelectNextControl(this.ActiveControl, false, true, true, true);
                    // Marking the key handled stops the text box from also acting on the arrow
                    // key.
                    e.Handled = true;
                }

                //DOWNキー押下の場合
                if (e.KeyCode == Keys.Down)
                {
                    //次の入力可能なコントロールにフォーカスを移動
                    this.SelectNextControl(this.ActiveControl, true, true, true, true);
                    // SelectNextControl's arguments here mean forward, tab stops only, nested
                    // containers included, and wrapping past the last control to the first.
                    e.Handled = true;
                }
            }

            //テキストボックス、コンボボックスまたはチェックボックスの場合
            if (this.ActiveControl is TextBox ||
                this.ActiveControl is ComboBox ||
                this.ActiveControl is CheckBox)
            {
                //Enterキー押下
                if (e.KeyCode == Keys.Enter)
                {
                    // Enter in a TextBox, ComboBox or CheckBox acts like Tab. Because Up and Down
                    // were checked first, a text box can get both kinds of handling only for
                    // different keys.
                    this.SelectNextControl(this.ActiveControl, true, true, true, true);
                    e.Handled = true;
                }
            }

            //ファンクションキーチェック
            FunctionClick(e);

            // FunctionClick runs for every key before the base handler, so derived dialogs that
            // override OnKeyDown and call base still get function-key clicks.
            base.OnKeyDown(e);
        }
        #endregion

       #region キー押下時処理endregion
        /// <summary>
        /// DialogProcessKey<br />
        /// ダイアログ中で最も優先処理を行う。
        /// </summary>
        /// <param name="keyData">System.Windows.Forms.Keys</param>
        /// <returns>処理結果[true:終了 false:継続]</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            //フォーカスがボタン上にある場合、▲▼キーでフォーカス移動を行う
            if (this.ActiveControl is Button)
            {
                //UPキー押下の場合
                if ((keyData & Keys.KeyCode) == Keys.Up)
                {
                    //前の入力可能なコントロールにフォーカスを移動
                    this.SelectNextControl(this.ActiveControl, false, true, true, true);
                    // Returning true consumes the key so the default dialog-key handling does not
                    // also move focus or act on the button.
                    return true;
                }

                //DOWNキー押下の場合
                else if ((keyData & Keys.KeyCode) == Keys.Down)
                {
                    //次の入力可能なコントロールにフォーカスを移動
                    this.SelectNextControl(this.ActiveControl, true, true, true, true);
                    // Masking with Keys.KeyCode strips Shift, Ctrl and Alt, so Shift+Down on a
                    // button also moves forward.
                    return true;
                }
            }

            // Other keys, and arrow keys when no Button is active, fall through to the standard
            // dialog-key processing.
            return base.ProcessDialogKey(keyData);
        }
        #endregion

        #region ファンクションキー押下時クリック判定

        /// <summary>
        /// ファンクションキー押下時クリック判定
        /// </summary>
        /// <param name="e"></param>
        private void FunctionClick(KeyEventArgs e)
        {
            //ダイアログ表示中の時
            if (Array.Exists(this.OwnedForms, f => f.Visible))
            {
                // While any form owned by this dialog is visible, function keys are ignored so the
                // dialog behind cannot be triggered.
                return;
            }

            //ファンクションキーIDの設定とチェック
            int fcn = (int)e.KeyCode - (int)Keys.F1;
            // The F1–F24 key codes are consecutive, so F1 gives 0 and F12 gives 11. Anything
            // outside 0–11, including F13 and above and ordinary keys that give negative values,
            // is rejected. KeyCode carries no modifier bits, so Shift+F5 still yields 4 here.
            if (fcn < 0 || fcn > FUNCTION_MAX)
            {
                return;
            }

            //BaseFormのValidateを実行
            // Under Mono, ContainerControl.Validate() is not implemented and always returns true,
            // so a Validating handler that cancels does not stop the click there.
            if (!Validate())
            {
                // A false result from Validate stops the shortcut, so no click happens while the
                // focused control fails validation.
                return;
            }

            //ShiftKeyが押されている場合はｲﾍﾞﾝﾄIDを判定し直す
            if (e.Shift)
            {
                // Shift moves the lookup into the upper half of the 24-slot table: Shift+F5 gives
                // 4 + 12 = 16, which holds the button whose FunctionKey value is 17.
                fcn = fcn + SHIFTADD;
            }

            // The range check and the Shift offset keep this index within 0–23, the size of the
            // table filled by CheckAllControls.
            Control btn = _funcButtons[fcn];

            //ファンクションキーボタン登録済みでない場合
            if (btn == null)
            {
                // No button was registered for this key on the dialog, so the key does nothing.
                return;
            }

            //表示かつ有効状態なら動作
            if (btn.Enabled && btn.Visible)
            {
                //ファンクションボタンをフォーカスとりクリック
                Application.DoEvents();
                // Focus goes to the button before the click, so the control that had focus loses
                // it first, just as when the button is clicked with the mouse.
                btn.Focus();
                ((Button)btn).PerformClick();
            }
        }
        #endregion

        #region ボタン有効無効切り替えendregion

        /// <summary>
        /// ボタン有効無効切り替え<br />
        /// また背景が存在すれば、背景画像も変更する。
        /// </summary>
        /// <param name="btn">System.Windows.Forms.Button</param>
        /// <param name="enable">有効或いは無効[true:有効, false:無効]</param>
        protected void BtnEnable(Button btn, bool enable)
        {
            // Enabled is set even when the button has no background image; the image swap below
            // runs only when one is already set.
            btn.Enabled = enable;
            //ボタンに背景画像が設定されているか調査
            if (btn.BackgroundImage != null)
            {
                string btnName = btn.Name;
                // The folder comes from the BtnImagePath app setting, and a trailing separator is
                // added when it is missing, so "img" and "img/" lead to the same file.
                string imagePath = System.Configuration.ConfigurationManager.AppSettings["BtnImagePath"];
                if (!imagePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    imagePath += System.IO.Path.DirectorySeparatorChar;
                }
                // The current image is held so it can be disposed only after the new one is in
                // place, so the button never refers to a disposed image.
                Image oldImage = btn.BackgroundImage;
                if (enable)
                {
                    // The image file is named after the button's Name, in the folder given by the
                    // BtnImagePath setting, joined with the platform's separator. For a button
                    // "btnSave" and a setting of "img", this loads "img/btnSave.png" when enabled
                    // and "img/btnSave_disable.png" when disabled ("img\..." on Windows).
                    // Image.FromFile throws when the file is missing.
                    btn.BackgroundImage = Image.FromFile(string.Format(@"{0}{1}.png", imagePath, btnName));
                }
                else
                {
                    // Both branches load the new image before the old one is disposed; if loading
                    // throws, the button keeps its old image and Enabled has already changed.
                    btn.BackgroundImage = Image.FromFile(string.Format(@"{0}{1}_disable.png", imagePath, btnName));
                }
                // The image replaced is released, and with it the file it was loaded from.
                oldImage.Dispose();
            }
        }
        #endregion
        #region エラー時の背景色


        /// <summary>
        /// コントロールの背景色を変更する<br />
        /// ★オーバーロードなので使用時は注意すること
        /// </summary>
        /// <param name="ctrl">コントロール</param>
        protected void SetErrColor(Control ctrl)
        {
            // The pink stays until InitializeErrColor resets the control; read-only text boxes are
            // skipped by that reset.
            ctrl.BackColor = Color.LightPink;
        }

        /// <summary>
        /// グリッドのコントロールの背景色を変更する<br />
        /// ★オーバーロードなので使用時は注意すること
        /// </summary>
        /// <param name="ctrl">グリッド</param>
        protected void SetErrColor(KokyoSuikeiDataGridView ctrl, int rowIndex, string cellName)
        {
            // Setting CurrentCell first moves the grid's selection to the faulty cell. cellName is
            // a column Name and rowIndex must be an existing row.
            ctrl.CurrentCell = ctrl[cellName, rowIndex];
            // The whole row gets a pale background through its default style, and the faulty cell
            // gets a stronger yellow through its own style, which overrides the row's.
            ctrl.Rows[rowIndex].DefaultCellStyle.BackColor = Color.LightYellow;
            // SetInitializeColor clears a cell's style only when it is exactly Color.Yellow, so
            // this value must stay in step with that check.
            ctrl[cellName, rowIndex].Style.BackColor = Color.Yellow;
        }

        #region 背景色を初期値に戻す

        /// <summary>
        /// 初期値の背景色に戻す
        /// </summary>
        protected void InitializeErrColor()
        {
            // Walks only the form's direct children: each Panel, GroupBox and TabControl is
            // searched recursively, and every child, containers included, then goes through
            // SetInitializeColor.
            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (this.Controls[i] is Panel)
                {
                    InitializeErrColor((Panel)this.Controls[i]);
                }
                if (this.Controls[i] is GroupBox)
                {
                    InitializeErrColor((GroupBox)this.Controls[i]);
                }

                if (this.Controls[i] is TabControl)
                {
                    InitializeErrColor((TabControl)this.Controls[i]);
                }


                // Called for containers too, but it changes only text boxes, CalenderControl,
                // ComboBox and the grid type, so other controls keep their colour.
                SetInitializeColor(this.Controls[i]);
            }
        }

        /// <summary>
        /// Resets one control's error colour; controls of any other type pass through unchanged.
        /// </summary>
        private void SetInitializeColor(Control ctl)
        {
            if (ctl is TextBox)
            {
                TextBox txt = (TextBox)ctl;
                // Read-only text boxes are left alone, so any colour they were given is kept.
                if (txt.ReadOnly)
                {
                    return;
                }
                ctl.BackColor = Color.White;
            }

            // CalenderControl and ComboBox go back to white whatever colour they had before.
            if (ctl is CalenderControl || ctl is ComboBox)
            {
                ctl.BackColor = Color.White;
            }

            if (ctl is KokyoSuikeiDataGridView)
            {
                KokyoSuikeiDataGridView grid = (KokyoSuikeiDataGridView)ctl;
                for (int i = 0; i < grid.RowCount; i++)
                {
                    // Row default styles go back to Color.Empty, which makes the row take the
                    // grid's normal colour again.
                    grid.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.Empty;
                    for (int j = 0; j < grid.ColumnCount; j++)
                    {
                        string colName = grid.Columns[j].Name;
                        // Cells are matched by exact colour, so a cell coloured some other way by
                        // the dialog keeps it.
                        if(grid[colName, i].Style.BackColor == System.Drawing.Color.Yellow)
                            grid[colName, i].Style.BackColor = System.Drawing.Color.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// The nested walk handles Panel and GroupBox but not TabControl, so a TabControl inside a
        /// panel is reset only as a single control, not its pages.
        /// </summary>
        protected void InitializeErrColor(Panel pnl)
        {
            for (int i = 0; i < pnl.Controls.Count; i++)
            {
                if (pnl.Controls[i] is Panel)
                {
                    InitializeErrColor((Panel)pnl.Controls[i]);
                }

                if (pnl.Controls[i] is GroupBox)
                {
                    InitializeErrColor((GroupBox)pnl.Controls[i]);
                }

                SetInitializeColor(pnl.Controls[i]);
            }
        }
        /// <summary>
        /// Same walk as the Panel overload: nested Panel and GroupBox children are searched again
        /// before each child itself is reset.
        /// </summary>
        protected void InitializeErrColor(GroupBox grp)
        {
            for (int i = 0; i < grp.Controls.Count; i++)
            {
                if (grp.Controls[i] is Panel)
                {
                    InitializeErrColor((Panel)grp.Controls[i]);
                }
                if (grp.Controls[i] is GroupBox)
                {
                    InitializeErrColor((GroupBox)grp.Controls[i]);
                }
                SetInitializeColor(grp.Controls[i]);
            }
        }

        /// <summary>
        /// A TabControl's children are its TabPages; TabPage derives from Panel, so each page is
        /// passed to the Panel overload and its contents are reset.
        /// </summary>
        protected void InitializeErrColor(System.Windows.Forms.TabControl tab)
        {
            for (int i = 0; i < tab.Controls.Count; i++)
            {
                if (tab.Controls[i] is Panel)
                {
                    InitializeErrColor((Panel)tab.Controls[i]);
                }
                if (tab.Controls[i] is GroupBox)
                {
                    InitializeErrColor((GroupBox)tab.Controls[i]);
                }
                SetInitializeColor(tab.Controls[i]);
            }
        }

        #endregion
        #endregion

        #region エラー書き込み
        /// <summary>
        /// エラー書き込み
        /// </summary>
        protected void WriteError(string methodName, Exception ex)
        {
            // A new Process object is made for each call, and the method name and exception are
            // passed straight to its LogOutput.
            Kokyosuikei.Wcf.Process process = new Kokyosuikei.Wcf.Process();
            process.LogOutput(methodName, ex);
        }
        #endregion

       #region プロセス強制終了endregion
        /// <summary>
        /// プロセス強制終了<br />
        /// ★オバｰロードなので使用時は注意すること
        /// </summary>
        protected void KillProcess()
        {
            // The parameterless form always shows the message and kills the process.
            KillProcess(true);
        }

        /// <summary>
        /// プロセス強制終了<br />
        /// ★エラーの流れを考えてからオーバーロードすること
        /// </summary>
        /// <param name="showMsg">エラー強制終了までの流れ[true:messageを表示, false:プロセスに従う]</param>
        protected void KillProcess(bool showMsg)
        {
            // With showMsg true, the message box is shown and then the current process is killed
            // at once: no form closing events run and nothing after this call executes.
            if (showMsg)
            {
                // The message is looked up by JigyosyaID and the code "9999" with the title "エラー";
                // the call blocks until the user closes it, and only then is the process killed.
                MessageClass.ShowMessage(this.JigyosyaID, "9999", "エラー", null);
                System.Diagnostics.Process myProcess = System.Diagnostics.Process.GetCurrentProcess();
                myProcess.Kill();
            }
            else
            {
                // With showMsg false, the dialog only records SystemEnd and closes, leaving it to
                // the caller that reads NextFormNo to end the program.
                NextFormNo = ReturnCode.SystemEnd;
                // Close runs the normal closing events, unlike the kill path above.
                this.Close();
            }
        }
        #endregion
    }
}
