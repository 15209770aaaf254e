/*
 * Holds rows of the X702_Jyosui_KankeiHaaku table in a typed DataSet and reads or deletes them in
 * the database through an EntityService. This part adds several things to the typed dataset:
 * construction, a Clone override, column fields, row event plumbing, a row-event argument type, a
 * logger, and the service-based Fill and Delete. Fill and Delete filter on JIGYOSYA_ID,
 * KANRI_SYUBETSU_CD and CHOSA_NENDO with bound parameters. Fill first clears the dataset and
 * orders the result by those same three columns. The service must be set through the constructor
 * or the Entity property before either call, or CheckEntity throws.
 */
namespace Kokyosuikei.Entity.Table {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;
    using log4net;
    using Torlafen.Framework2010.Entity;

    /// <summary>
    ///X702_Jyosui_KankeiHaaku（上水道 管径別延長 書式）の型付きデータセット。
    ///デザイナ部分（X702_Jyosui_KankeiHaaku.Designer.cs、RelationDataSet.Designer.cs）を補う部分。
    ///</summary>
    public partial class X702_Jyosui_KankeiHaaku {

        /// <summary>
        /// Runs schema setup between BeginInit and EndInit, then gets the logger. The constructor
        /// that takes a service chains here, so the logger is always set before _entity.
        /// </summary>
        public X702_Jyosui_KankeiHaaku() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        /// <summary>
        /// Finds the table by name on every call; the cast depends on InitClass having added an
        /// X702_Jyosui_KankeiHaakuDataTable under that name.
        /// </summary>
        public X702_Jyosui_KankeiHaakuDataTable _X702_Jyosui_KankeiHaaku {
            get { return (X702_Jyosui_KankeiHaakuDataTable)base.Tables["X702_Jyosui_KankeiHaaku"]; }
        }

        /// <summary>複製したテーブルの列フィールドを張り直して、型付きのデータセットを返す。</summary>
        public override DataSet Clone() {
            // The cast relies on base.Clone producing an instance of this type. The private
            // _entity field is not copied, so set Entity on the copy before calling Fill or Delete
            // on it.
            X702_Jyosui_KankeiHaaku cln = (X702_Jyosui_KankeiHaaku)base.Clone();
            // InitVars is called on the copy's table, not on this dataset's table.
            cln._X702_Jyosui_KankeiHaaku.InitVars();
            return cln;
        }

        /// <summary>
        /// Names the dataset and registers its only table; the property that exposes the table
        /// relies on this table name.
        /// </summary>
        private void InitClass() {
            this.DataSetName = "X702_Jyosui_KankeiHaaku";
            base.Tables.Add(new X702_Jyosui_KankeiHaakuDataTable());
        }

        /// <summary>
        /// Signature shared by the four handler fields, taking the sender and a typed event
        /// argument that carries the row and its DataRowAction.
        /// </summary>
        public delegate void X702_Jyosui_KankeiHaakuRowChangeEventHandler(object sender, X702_Jyosui_KankeiHaakuRowChangeEvent e);

        public partial class X702_Jyosui_KankeiHaakuDataTable {

            /// <summary>
            /// One field per column: the three key columns, 41 BACKCOLOR fields, 41 FORECOLOR
            /// fields, and four audit columns. Each BACKCOLOR field has a FORECOLOR field with the
            /// same prefix, covering ENCHO and each DOSUIKAN, SOSUIKAN and HAISUIKAN size,
            /// including the KEI totals.
            /// </summary>
            private DataColumn columnJIGYOSYA_ID;
            private DataColumn columnKANRI_SYUBETSU_CD;
            private DataColumn columnCHOSA_NENDO;
            private DataColumn columnENCHO_BACKCOLOR;
            private DataColumn columnDOSUIKAN_300_BACKCOLOR;
            private DataColumn columnDOSUIKAN_500_BACKCOLOR;
            private DataColumn columnDOSUIKAN_1000_BACKCOLOR;
            private DataColumn columnDOSUIKAN_1500_BACKCOLOR;
            private DataColumn columnDOSUIKAN_2000_BACKCOLOR;
            private DataColumn columnDOSUIKAN_2000IJYO_BACKCOLOR;
            private DataColumn columnDOSUIKAN_KEI_BACKCOLOR;
            private DataColumn columnSOSUIKAN_300_BACKCOLOR;
            private DataColumn columnSOSUIKAN_500_BACKCOLOR;
            private DataColumn columnSOSUIKAN_1000_BACKCOLOR;
            private DataColumn columnSOSUIKAN_1500_BACKCOLOR;
            private DataColumn columnSOSUIKAN_2000_BACKCOLOR;
            private DataColumn columnSOSUIKAN_2000IJYO_BACKCOLOR;
            private DataColumn columnSOSUIKAN_KEI_BACKCOLOR;
            private DataColumn columnHAISUIKAN_50_BACKCOLOR;
            private DataColumn columnHAISUIKAN_75_BACKCOLOR;
            private DataColumn columnHAISUIKAN_100_BACKCOLOR;
            private DataColumn columnHAISUIKAN_125_BACKCOLOR;
            private DataColumn columnHAISUIKAN_150_BACKCOLOR;
            private DataColumn columnHAISUIKAN_200_BACKCOLOR;
            private DataColumn columnHAISUIKAN_250_BACKCOLOR;
            private DataColumn columnHAISUIKAN_300_BACKCOLOR;
            private DataColumn columnHAISUIKAN_350_BACKCOLOR;
            private DataColumn columnHAISUIKAN_400_BACKCOLOR;
            private DataColumn columnHAISUIKAN_450_BACKCOLOR;
            private DataColumn columnHAISUIKAN_500_BACKCOLOR;
            private DataColumn columnHAISUIKAN_550_BACKCOLOR;
            private DataColumn columnHAISUIKAN_600_BACKCOLOR;
            private DataColumn columnHAISUIKAN_700_BACKCOLOR;
            private DataColumn columnHAISUIKAN_800_BACKCOLOR;
            private DataColumn columnHAISUIKAN_900_BACKCOLOR;
            private DataColumn columnHAISUIKAN_1000_BACKCOLOR;
            private DataColumn columnHAISUIKAN_1100_BACKCOLOR;
            private DataColumn columnHAISUIKAN_1200_BACKCOLOR;
            private DataColumn columnHAISUIKAN_1350_BACKCOLOR;
            private DataColumn columnHAISUIKAN_1500_BACKCOLOR;
            private DataColumn columnHAISUIKAN_1650_BACKCOLOR;
            private DataColumn columnHAISUIKAN_1800_BACKCOLOR;
            private DataColumn columnHAISUIKAN_2000_BACKCOLOR;
            private DataColumn columnHAISUIKAN_KEI_BACKCOLOR;
            private DataColumn columnENCHO_FORECOLOR;
            private DataColumn columnDOSUIKAN_300_FORECOLOR;
            private DataColumn columnDOSUIKAN_500_FORECOLOR;
            private DataColumn columnDOSUIKAN_1000_FORECOLOR;
            private DataColumn columnDOSUIKAN_1500_FORECOLOR;
            private DataColumn columnDOSUIKAN_2000_FORECOLOR;
            private DataColumn columnDOSUIKAN_2000IJYO_FORECOLOR;
            private DataColumn columnDOSUIKAN_KEI_FORECOLOR;
            private DataColumn columnSOSUIKAN_300_FORECOLOR;
            private DataColumn columnSOSUIKAN_500_FORECOLOR;
            private DataColumn columnSOSUIKAN_1000_FORECOLOR;
            private DataColumn columnSOSUIKAN_1500_FORECOLOR;
            private DataColumn columnSOSUIKAN_2000_FORECOLOR;
            private DataColumn columnSOSUIKAN_2000IJYO_FORECOLOR;
            private DataColumn columnSOSUIKAN_KEI_FORECOLOR;
            private DataColumn columnHAISUIKAN_50_FORECOLOR;
            private DataColumn columnHAISUIKAN_75_FORECOLOR;
            private DataColumn columnHAISUIKAN_100_FORECOLOR;
            private DataColumn columnHAISUIKAN_125_FORECOLOR;
            private DataColumn columnHAISUIKAN_150_FORECOLOR;
            private DataColumn columnHAISUIKAN_200_FORECOLOR;
            private DataColumn columnHAISUIKAN_250_FORECOLOR;
            private DataColumn columnHAISUIKAN_300_FORECOLOR;
            private DataColumn columnHAISUIKAN_350_FORECOLOR;
            private DataColumn columnHAISUIKAN_400_FORECOLOR;
            private DataColumn columnHAISUIKAN_450_FORECOLOR;
            private DataColumn columnHAISUIKAN_500_FORECOLOR;
            private DataColumn columnHAISUIKAN_550_FORECOLOR;
            private DataColumn columnHAISUIKAN_600_FORECOLOR;
            private DataColumn columnHAISUIKAN_700_FORECOLOR;
            private DataColumn columnHAISUIKAN_800_FORECOLOR;
            private DataColumn columnHAISUIKAN_900_FORECOLOR;
            private DataColumn columnHAISUIKAN_1000_FORECOLOR;
            private DataColumn columnHAISUIKAN_1100_FORECOLOR;
            private DataColumn columnHAISUIKAN_1200_FORECOLOR;
            private DataColumn columnHAISUIKAN_1350_FORECOLOR;
            private DataColumn columnHAISUIKAN_1500_FORECOLOR;
            private DataColumn columnHAISUIKAN_1650_FORECOLOR;
            private DataColumn columnHAISUIKAN_1800_FORECOLOR;
            private DataColumn columnHAISUIKAN_2000_FORECOLOR;
            private DataColumn columnHAISUIKAN_KEI_FORECOLOR;
            /// <summary>
            /// Audit columns TOROKU_DAY, TOROKU_ID, KOSIN_DAY and KOSIN_ID close the list.
            /// </summary>
            private DataColumn columnTOROKU_DAY;
            private DataColumn columnTOROKU_ID;
            private DataColumn columnKOSIN_DAY;
            private DataColumn columnKOSIN_ID;

            // フィールド名とイベント名は交差しているが、登録側（イベントの add/remove）と通知側（OnRow*）で一致している：
            // RowChanged ↔ rowChangingHandler、RowDeleting ↔ rowDeletedHandler、RowDeleted ↔ rowDeletingHandler、
            // OnRowChanging → rowChangedHandler（公開イベントなし）。
            private X702_Jyosui_KankeiHaakuRowChangeEventHandler rowChangingHandler;
            private X702_Jyosui_KankeiHaakuRowChangeEventHandler rowChangedHandler;
            private X702_Jyosui_KankeiHaakuRowChangeEventHandler rowDeletingHandler;
            private X702_Jyosui_KankeiHaakuRowChangeEventHandler rowDeletedHandler;

            /// <summary>
            /// Names the table before calling its InitClass inside BeginInit/EndInit, as the
            /// dataset's constructor does for the dataset.
            /// </summary>
            public X702_Jyosui_KankeiHaakuDataTable() {
                this.TableName = "X702_Jyosui_KankeiHaaku";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Same as Rows.Count, so rows marked deleted but not yet accepted are still counted.
            /// </summary>
            public int Count {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Zero-based typed access; an index outside 0 to Count - 1 throws
            /// IndexOutOfRangeException from the row collection.
            /// </summary>
            public X702_Jyosui_KankeiHaakuRow this[int index] {
                get { return (X702_Jyosui_KankeiHaakuRow)this.Rows[index]; }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class X702_Jyosui_KankeiHaakuRow : DataRow {

            /// <summary>
            /// Only code inside this assembly can call this constructor, so outside callers get
            /// rows from the table rather than by calling it.
            /// </summary>
            internal X702_Jyosui_KankeiHaakuRow(DataRowBuilder rb) : base(rb) {
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class X702_Jyosui_KankeiHaakuRowChangeEvent : EventArgs {

            /// <summary>
            /// Set once in the constructor and exposed read-only through Row and Action, so a
            /// handler cannot swap the row or the action it was given.
            /// </summary>
            private X702_Jyosui_KankeiHaakuRow eventRow;

            private DataRowAction eventAction;

            /// <summary>
            /// Holds the row and the DataRowAction as passed in; neither value is checked.
            /// </summary>
            public X702_Jyosui_KankeiHaakuRowChangeEvent(X702_Jyosui_KankeiHaakuRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public X702_Jyosui_KankeiHaakuRow Row {
                get { return this.eventRow; }
            }

            public DataRowAction Action {
                get { return this.eventAction; }
            }
        }

        // log4net
        private ILog _log4net;

        /// <summary>サービスを取得または設定します。</summary>
        private EntityService _entity;
        /// <summary>サービスを取得または設定します。</summary>
        public EntityService Entity {
            get { return _entity; }
            set { _entity = value; }
        }
        public X702_Jyosui_KankeiHaaku(EntityService entity)
            : this() {
            _entity = entity;
        }
        /// <summary>Log4net.</summary>
        private void GetLogger() {
            // The logger name is the runtime type's full name, so a subclass logs under its own
            // name; the debug line records each construction.
            _log4net = LogManager.GetLogger(this.GetType().FullName);
            _log4net.Debug(this.GetType().Name);
        }
        /// <summary>エンティティ・サービスのチェック</summary>
        private void CheckEntity() {
            // A null service stops Fill or Delete here, before CreateParameter would dereference
            // _entity.
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // The parameter object comes from the service so it suits the service's provider; the
            // name must match the @ placeholder in the SQL text.
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>事業者・管理種別・調査年度のデータを取得する。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM X702_Jyosui_KankeiHaaku ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            // All three ORDER BY columns are fixed by the WHERE clause, so this ordering does not
            // decide the order of the returned rows.
            sql.Append("ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 管理種別コード
            parameters.Add(CreateParameter("@KANRI_SYUBETSU_CD", kanriSyubetsuCD));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            #endregion パラメータ

            // Clears every table in the dataset so a repeated Fill replaces the earlier rows
            // rather than mixing them with the new ones.
            this.Clear();
            // Passes the typed table, the SQL text and the three parameters to the service and
            // returns the count it reports.
            return _entity.Select(_X702_Jyosui_KankeiHaaku, sql.ToString(), parameters);
        }

        /// <summary>事業者・管理種別・調査年度のデータを削除する。</summary>
        public int Delete(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("DELETE FROM X702_Jyosui_KankeiHaaku ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 管理種別コード
            parameters.Add(CreateParameter("@KANRI_SYUBETSU_CD", kanriSyubetsuCD));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            #endregion パラメータ

            // Runs the DELETE for the triple and returns the service's result. Rows already loaded
            // here are not removed, so refill to match the database.
            return _entity.SqlDelete(sql.ToString(), parameters);
        }
    }
}
