/*
 * Holds the rows for one business operator, management type and survey year, and moves them
 * between the database and memory through an EntityService. A caller passes a service to the
 * constructor or sets Entity, then calls Fill to clear and reload the rows ordered by NENDO and
 * reads them through the table's Count and indexer. Delete removes the same key set from the
 * database. Fill and Delete first run CheckEntity, which relies on the logger that the default
 * constructor creates, and then build named parameters through the service so they match the SQL
 * placeholders.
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
    ///X703_Jyosui_KankeiNendoHaaku（上水道 年度別管径別延長 書式）の型付きデータセット。
    ///デザイナ部分（X703_Jyosui_KankeiNendoHaaku.Designer.cs）を補う部分。
    ///</summary>
    public partial class X703_Jyosui_KankeiNendoHaaku {

        public X703_Jyosui_KankeiNendoHaaku() {
            // BeginInit and EndInit wrap InitClass so the table is added while the dataset is in
            // its initializing state. GetLogger runs only after that, so the logger exists before
            // any call to CheckEntity.
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        public X703_Jyosui_KankeiNendoHaakuDataTable _X703_Jyosui_KankeiNendoHaaku {
            // Looks the table up by the name that the table's constructor assigns. If the two
            // strings ever differ, Tables returns null and every caller of this property gets
            // null.
            get { return (X703_Jyosui_KankeiNendoHaakuDataTable)base.Tables["X703_Jyosui_KankeiNendoHaaku"]; }
        }

        /// <summary>複製したテーブルの列フィールドを張り直して、型付きのデータセットを返す。</summary>
        public override DataSet Clone() {
            // DataSet.Clone creates its copy from the runtime type, so the cast to this class
            // holds. The copy has the schema but no rows.
            X703_Jyosui_KankeiNendoHaaku cln = (X703_Jyosui_KankeiNendoHaaku)base.Clone();
            cln._X703_Jyosui_KankeiNendoHaaku.InitVars();
            return cln;
        }

        private void InitClass() {
            // Names the dataset and adds its single table. The property above finds that table
            // again by its table name.
            this.DataSetName = "X703_Jyosui_KankeiNendoHaaku";
            base.Tables.Add(new X703_Jyosui_KankeiNendoHaakuDataTable());
        }

        /// <summary>
        /// Signature for the table's row events. The argument carries the typed row and the
        /// DataRowAction that was applied to it.
        /// </summary>
        public delegate void X703_Jyosui_KankeiNendoHaakuRowChangeEventHandler(object sender, X703_Jyosui_KankeiNendoHaakuRowChangeEvent e);

        public partial class X703_Jyosui_KankeiNendoHaakuDataTable {

            /// <summary>
            /// One field per column. The key columns come first, then NENDO, then a BACKCOLOR
            /// column for every NENDO, DOSUIKAN, SOSUIKAN and HAISUIKAN suffix. The FORECOLOR group
            /// repeats the same suffixes in the same order, and four registration and update
            /// columns follow it.
            /// </summary>
            private DataColumn columnJIGYOSYA_ID;
            private DataColumn columnKANRI_SYUBETSU_CD;
            private DataColumn columnCHOSA_NENDO;
            private DataColumn columnNENDO;
            private DataColumn columnNENDO_BACKCOLOR;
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
            /// <summary>
            /// The FORECOLOR columns mirror the BACKCOLOR list one for one. A column added to one
            /// group without the other leaves the two groups out of step.
            /// </summary>
            private DataColumn columnNENDO_FORECOLOR;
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
            /// Registration and update day and user columns. Fill and Delete never set them.
            /// </summary>
            private DataColumn columnTOROKU_DAY;
            private DataColumn columnTOROKU_ID;
            private DataColumn columnKOSIN_DAY;
            private DataColumn columnKOSIN_ID;

            // フィールド名とイベント名は交差しているが、登録側（イベントの add/remove）と通知側（OnRow*）で一致している：
            // RowChanged ↔ rowChangingHandler、RowDeleting ↔ rowDeletedHandler、RowDeleted ↔ rowDeletingHandler、
            // OnRowChanging → rowChangedHandler（公開イベントなし）。
            private X703_Jyosui_KankeiNendoHaakuRowChangeEventHandler rowChangingHandler;
            private X703_Jyosui_KankeiNendoHaakuRowChangeEventHandler rowChangedHandler;
            private X703_Jyosui_KankeiNendoHaakuRowChangeEventHandler rowDeletingHandler;
            private X703_Jyosui_KankeiNendoHaakuRowChangeEventHandler rowDeletedHandler;

            /// <summary>
            /// TableName is set before InitClass so the table is registered under the name that the
            /// dataset's property looks up.
            /// </summary>
            public X703_Jyosui_KankeiNendoHaakuDataTable() {
                this.TableName = "X703_Jyosui_KankeiNendoHaaku";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                // Row count of the table. It is 0 after a Fill that matched nothing.
                get { return this.Rows.Count; }
            }

            public X703_Jyosui_KankeiNendoHaakuRow this[int index] {
                // Casts the stored row to the typed row. An index outside 0 to Count - 1 throws
                // IndexOutOfRangeException from the row collection.
                get { return (X703_Jyosui_KankeiNendoHaakuRow)this.Rows[index]; }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class X703_Jyosui_KankeiNendoHaakuRow : DataRow {

            /// <summary>
            /// The constructor is internal, so code outside this assembly cannot create rows
            /// directly. Rows come from the table through a DataRowBuilder.
            /// </summary>
            internal X703_Jyosui_KankeiNendoHaakuRow(DataRowBuilder rb) : base(rb) {
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class X703_Jyosui_KankeiNendoHaakuRowChangeEvent : EventArgs {

            /// <summary>
            /// The row and the action are set once in the constructor and exposed only through
            /// getters, so an event argument does not change after it is raised.
            /// </summary>
            private X703_Jyosui_KankeiNendoHaakuRow eventRow;

            private DataRowAction eventAction;

            public X703_Jyosui_KankeiNendoHaakuRowChangeEvent(X703_Jyosui_KankeiNendoHaakuRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public X703_Jyosui_KankeiNendoHaakuRow Row {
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
            // The setter allows the service to be supplied after construction. The only check
            // happens later, in CheckEntity, at the moment Fill or Delete runs.
            get { return _entity; }
            set { _entity = value; }
        }
        /// <summary>
        /// Chains to the default constructor first, so the table and the logger already exist. Only
        /// then is the service stored. Passing null here is allowed and fails later, when Fill or
        /// Delete runs.
        /// </summary>
        public X703_Jyosui_KankeiNendoHaaku(EntityService entity)
            : this() {
            _entity = entity;
        }
        /// <summary>Log4net.</summary>
        private void GetLogger() {
            // The logger is named after the runtime type's full name. Every construction writes
            // the class name at Debug level.
            _log4net = LogManager.GetLogger(this.GetType().FullName);
            _log4net.Debug(this.GetType().Name);
        }
        /// <summary>エンティティ・サービスのチェック</summary>
        private void CheckEntity() {
            // A missing service is reported as an InvalidOperationException whose message is the
            // class name. It is logged at Debug level before being thrown, so Fill and Delete fail
            // before any SQL is built.
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // The parameter object comes from the service, so it has the provider type that the
            // service's Select and SqlDelete expect. The name must match a placeholder in the SQL
            // text exactly, including the @ sign.
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>事業者・管理種別・調査年度のデータを取得する。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            // Runs before any parameter is created, because CreateParameter dereferences _entity.
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            // SELECT * returns every column of the table. The WHERE clause fixes all three key
            // parts, so the rows differ only in NENDO, and the ORDER BY therefore returns them in
            // NENDO order.
            sql.Append("SELECT * FROM X703_Jyosui_KankeiNendoHaaku ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            sql.Append("ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO, NENDO");
            #endregion SQL

            #region パラメータ
            // One parameter for each of the three placeholders above. The values are passed as
            // given, including null strings.
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 管理種別コード
            parameters.Add(CreateParameter("@KANRI_SYUBETSU_CD", kanriSyubetsuCD));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            #endregion パラメータ

            // Clears every table in the dataset before loading. Without this, rows from an earlier
            // Fill for another key would remain next to the new ones.
            this.Clear();
            // Hands the typed table, the SQL and the parameters to the service and returns the
            // service's result unchanged.
            return _entity.Select(_X703_Jyosui_KankeiNendoHaaku, sql.ToString(), parameters);
        }

        /// <summary>事業者・管理種別・調査年度のデータを削除する。</summary>
        public int Delete(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            // Same service check as in Fill. A null service throws here before anything reaches
            // the database.
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            // Deletes every database row for the key triple, whatever its NENDO. Rows already
            // loaded into this dataset are not touched, so Fill must be called again to see the
            // change.
            sql.Append("DELETE FROM X703_Jyosui_KankeiNendoHaaku ");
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

            // Returns whatever SqlDelete reports for the statement.
            return _entity.SqlDelete(sql.ToString(), parameters);
        }
    }
}
