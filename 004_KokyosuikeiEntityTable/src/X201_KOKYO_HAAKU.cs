/*
 * Extends the typed DataSet X201_KOKYO_HAAKU with constructors, a schema-only Clone, cached access
 * to the table's columns, a row-change event argument type, and reads and deletes through an
 * EntityService. The parameterless constructor builds the schema and a logger, and the
 * EntityService constructor chains to it and then stores the service. Clone depends on the table's
 * InitVars to point the cached column fields at the copy's own columns. Fill and Delete call
 * CheckEntity before CreateParameter uses the service. Fill clears the DataSet and loads rows for
 * one JIGYOSYA_ID/KANRI_SYUBETSU_CD/CHOSA_NENDO triple ordered by NO, while Delete removes that
 * triple in the database only.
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
    ///X201_KOKYO_HAAKU（公共施設把握 書式）の型付きデータセット。
    ///デザイナ部分（X201_KOKYO_HAAKU.Designer.cs）を補う部分。
    ///</summary>
    public partial class X201_KOKYO_HAAKU {

        /// <summary>
        /// InitClass adds the table inside BeginInit/EndInit, and GetLogger runs last. Because the
        /// EntityService constructor chains here, every instance has a logger before CheckEntity
        /// can write to it.
        /// </summary>
        public X201_KOKYO_HAAKU() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        /// <summary>
        /// Looks the table up by name on every call, so it returns null if no table named
        /// X201_KOKYO_HAAKU is present.
        /// </summary>
        public X201_KOKYO_HAAKUDataTable _X201_KOKYO_HAAKU {
            get { return (X201_KOKYO_HAAKUDataTable)base.Tables["X201_KOKYO_HAAKU"]; }
        }

        /// <summary>複製したテーブルの列フィールドを張り直して、型付きのデータセットを返す。</summary>
        public override DataSet Clone() {
            // DataSet.Clone copies the schema but no rows. The copy's cached column fields must
            // then be rebound to the columns it actually holds, otherwise JIGYOSYA_IDColumn and
            // the other Column properties of the copy would not refer to its own columns. The copy
            // also gets no EntityService from this instance, so Entity must be set on it before
            // Fill or Delete.
            X201_KOKYO_HAAKU cln = (X201_KOKYO_HAAKU)base.Clone();
            cln._X201_KOKYO_HAAKU.InitVars();
            return cln;
        }

        /// <summary>
        /// Adds one new table to this DataSet; its table name is the key the _X201_KOKYO_HAAKU
        /// property uses for lookup.
        /// </summary>
        private void InitClass() {
            this.DataSetName = "X201_KOKYO_HAAKU";
            base.Tables.Add(new X201_KOKYO_HAAKUDataTable());
        }

        /// <summary>
        /// Signature shared by the four row events of the table, with the typed row and action
        /// passed in X201_KOKYO_HAAKURowChangeEvent.
        /// </summary>
        public delegate void X201_KOKYO_HAAKURowChangeEventHandler(object sender, X201_KOKYO_HAAKURowChangeEvent e);

        public partial class X201_KOKYO_HAAKUDataTable {

            /// <summary>
            /// These 68 fields cache the table's DataColumn objects. Each is bound by name in
            /// InitVars and read back by the Column properties below.
            /// </summary>
            private DataColumn columnJIGYOSYA_ID;
            private DataColumn columnKANRI_SYUBETSU_CD;
            private DataColumn columnCHOSA_NENDO;
            private DataColumn columnNO;
            private DataColumn columnNUMBER_BACKCOLOR;
            private DataColumn columnTATEMONO_BACKCOLOR;
            private DataColumn columnSYOZAICHI_BACKCOLOR;
            private DataColumn columnSHISETSU_NAME_BACKCOLOR;
            private DataColumn columnSYOKANKA_BACKCOLOR;
            private DataColumn columnKAIKEI_CD_BACKCOLOR;
            private DataColumn columnDAIBUNRUI_CD_BACKCOLOR;
            private DataColumn columnCYUBUNRUI_CD_BACKCOLOR;
            private DataColumn columnHAICHI_KEITAI_BACKCOLOR;
            private DataColumn columnTO_NAME_BACKCOLOR;
            private DataColumn columnDAIHYO_KENCHIKU_NENDO_BACKCOLOR;
            private DataColumn columnKENCHIKU_NENDO_INPUT_BACKCOLOR;
            private DataColumn columnKENCHIKU_NENDO_BACKCOLOR;
            private DataColumn columnSHIKICHI_MENSEKI_BACKCOLOR;
            private DataColumn columnKENCHIKU_MENSEKI_BACKCOLOR;
            private DataColumn columnTATEMONO_MENSEKI_BACKCOLOR;
            private DataColumn columnSHISETSU_MENSEKI_BACKCOLOR;
            private DataColumn columnKOZO_BACKCOLOR;
            private DataColumn columnCHIJYO_BACKCOLOR;
            private DataColumn columnCHIKA_BACKCOLOR;
            private DataColumn columnDAIKIBO_NENDO_INPUT_BACKCOLOR;
            private DataColumn columnDAIKIBO_NENDO_BACKCOLOR;
            private DataColumn columnTAISHIN_SHINDAN_KBN_BACKCOLOR;
            private DataColumn columnTAISHIN_HOKYO_KBN_BACKCOLOR;
            private DataColumn columnKEITAI_TOCHISYOYU_BACKCOLOR;
            private DataColumn columnKEITAI_TATEMONOSYOYU_BACKCOLOR;
            private DataColumn columnRENGO_FUTAN_BACKCOLOR;
            private DataColumn columnRENGO_SHISETSU_MENSEKI_BACKCOLOR;
            private DataColumn columnPLANT_BACKCOLOR;
            private DataColumn columnGRAPH_FLG_BACKCOLOR;
            private DataColumn columnNUMBER_FORECOLOR;
            private DataColumn columnTATEMONO_FORECOLOR;
            private DataColumn columnSYOZAICHI_FORECOLOR;
            private DataColumn columnSHISETSU_NAME_FORECOLOR;
            private DataColumn columnSYOKANKA_FORECOLOR;
            private DataColumn columnKAIKEI_CD_FORECOLOR;
            private DataColumn columnDAIBUNRUI_CD_FORECOLOR;
            private DataColumn columnCYUBUNRUI_CD_FORECOLOR;
            private DataColumn columnHAICHI_KEITAI_FORECOLOR;
            private DataColumn columnTO_NAME_FORECOLOR;
            private DataColumn columnDAIHYO_KENCHIKU_NENDO_FORECOLOR;
            private DataColumn columnKENCHIKU_NENDO_INPUT_FORECOLOR;
            private DataColumn columnKENCHIKU_NENDO_FORECOLOR;
            private DataColumn columnSHIKICHI_MENSEKI_FORECOLOR;
            private DataColumn columnKENCHIKU_MENSEKI_FORECOLOR;
            private DataColumn columnTATEMONO_MENSEKI_FORECOLOR;
            private DataColumn columnSHISETSU_MENSEKI_FORECOLOR;
            private DataColumn columnKOZO_FORECOLOR;
            private DataColumn columnCHIJYO_FORECOLOR;
            private DataColumn columnCHIKA_FORECOLOR;
            private DataColumn columnDAIKIBO_NENDO_INPUT_FORECOLOR;
            private DataColumn columnDAIKIBO_NENDO_FORECOLOR;
            private DataColumn columnTAISHIN_SHINDAN_KBN_FORECOLOR;
            private DataColumn columnTAISHIN_HOKYO_KBN_FORECOLOR;
            private DataColumn columnKEITAI_TOCHISYOYU_FORECOLOR;
            private DataColumn columnKEITAI_TATEMONOSYOYU_FORECOLOR;
            private DataColumn columnRENGO_FUTAN_FORECOLOR;
            private DataColumn columnRENGO_SHISETSU_MENSEKI_FORECOLOR;
            private DataColumn columnPLANT_FORECOLOR;
            private DataColumn columnGRAPH_FLG_FORECOLOR;
            private DataColumn columnTOROKU_DAY;
            private DataColumn columnTOROKU_ID;
            private DataColumn columnKOSIN_DAY;
            private DataColumn columnKOSIN_ID;

            /// <summary>
            /// Subscribers receive the sender and an X201_KOKYO_HAAKURowChangeEvent holding the
            /// typed row and its DataRowAction.
            /// </summary>
            public event X201_KOKYO_HAAKURowChangeEventHandler X201_KOKYO_HAAKURowChanging;
            public event X201_KOKYO_HAAKURowChangeEventHandler X201_KOKYO_HAAKURowChanged;
            public event X201_KOKYO_HAAKURowChangeEventHandler X201_KOKYO_HAAKURowDeleting;
            public event X201_KOKYO_HAAKURowChangeEventHandler X201_KOKYO_HAAKURowDeleted;

            /// <summary>
            /// TableName is assigned first, so the name the DataSet property looks up is in place.
            /// Schema creation then runs inside BeginInit/EndInit.
            /// </summary>
            public X201_KOKYO_HAAKUDataTable() {
                this.TableName = "X201_KOKYO_HAAKU";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Casts the untyped row; an index outside 0..Count-1 throws from the row collection.
            /// </summary>
            public X201_KOKYO_HAAKURow this[int index] {
                get { return (X201_KOKYO_HAAKURow)this.Rows[index]; }
            }

            /// <summary>
            /// The row is added through the base collection, so the table's schema rules apply to
            /// it as with any other added row.
            /// </summary>
            public void AddX201_KOKYO_HAAKURow(X201_KOKYO_HAAKURow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// These properties return the cached fields, so they are only valid once InitVars has
            /// run for this table instance.
            /// </summary>
            public DataColumn JIGYOSYA_IDColumn {
                get { return this.columnJIGYOSYA_ID; }
            }

            public DataColumn KANRI_SYUBETSU_CDColumn {
                get { return this.columnKANRI_SYUBETSU_CD; }
            }

            public DataColumn CHOSA_NENDOColumn {
                get { return this.columnCHOSA_NENDO; }
            }

            public DataColumn NOColumn {
                get { return this.columnNO; }
            }

            public DataColumn NUMBER_BACKCOLORColumn {
                get { return this.columnNUMBER_BACKCOLOR; }
            }

            public DataColumn TATEMONO_BACKCOLORColumn {
                get { return this.columnTATEMONO_BACKCOLOR; }
            }

            /// <summary>
            /// Binds each of the 68 fields by column name, in one pass and in the same order as the
            /// declarations. The column collection's name indexer returns null for an unknown name,
            /// so a column missing from the schema leaves its field, and any property reading it,
            /// null instead of raising an error.
            /// </summary>
            internal void InitVars() {
                this.columnJIGYOSYA_ID = base.Columns["JIGYOSYA_ID"];
                this.columnKANRI_SYUBETSU_CD = base.Columns["KANRI_SYUBETSU_CD"];
                this.columnCHOSA_NENDO = base.Columns["CHOSA_NENDO"];
                // NO is the last ORDER BY key in Fill, so loaded rows follow NO order within a
                // triple.
                this.columnNO = base.Columns["NO"];
                this.columnNUMBER_BACKCOLOR = base.Columns["NUMBER_BACKCOLOR"];
                this.columnTATEMONO_BACKCOLOR = base.Columns["TATEMONO_BACKCOLOR"];
                this.columnSYOZAICHI_BACKCOLOR = base.Columns["SYOZAICHI_BACKCOLOR"];
                this.columnSHISETSU_NAME_BACKCOLOR = base.Columns["SHISETSU_NAME_BACKCOLOR"];
                this.columnSYOKANKA_BACKCOLOR = base.Columns["SYOKANKA_BACKCOLOR"];
                this.columnKAIKEI_CD_BACKCOLOR = base.Columns["KAIKEI_CD_BACKCOLOR"];
                this.columnDAIBUNRUI_CD_BACKCOLOR = base.Columns["DAIBUNRUI_CD_BACKCOLOR"];
                this.columnCYUBUNRUI_CD_BACKCOLOR = base.Columns["CYUBUNRUI_CD_BACKCOLOR"];
                this.columnHAICHI_KEITAI_BACKCOLOR = base.Columns["HAICHI_KEITAI_BACKCOLOR"];
                this.columnTO_NAME_BACKCOLOR = base.Columns["TO_NAME_BACKCOLOR"];
                this.columnDAIHYO_KENCHIKU_NENDO_BACKCOLOR = base.Columns["DAIHYO_KENCHIKU_NENDO_BACKCOLOR"];
                this.columnKENCHIKU_NENDO_INPUT_BACKCOLOR = base.Columns["KENCHIKU_NENDO_INPUT_BACKCOLOR"];
                this.columnKENCHIKU_NENDO_BACKCOLOR = base.Columns["KENCHIKU_NENDO_BACKCOLOR"];
                this.columnSHIKICHI_MENSEKI_BACKCOLOR = base.Columns["SHIKICHI_MENSEKI_BACKCOLOR"];
                this.columnKENCHIKU_MENSEKI_BACKCOLOR = base.Columns["KENCHIKU_MENSEKI_BACKCOLOR"];
                this.columnTATEMONO_MENSEKI_BACKCOLOR = base.Columns["TATEMONO_MENSEKI_BACKCOLOR"];
                this.columnSHISETSU_MENSEKI_BACKCOLOR = base.Columns["SHISETSU_MENSEKI_BACKCOLOR"];
                this.columnKOZO_BACKCOLOR = base.Columns["KOZO_BACKCOLOR"];
                this.columnCHIJYO_BACKCOLOR = base.Columns["CHIJYO_BACKCOLOR"];
                this.columnCHIKA_BACKCOLOR = base.Columns["CHIKA_BACKCOLOR"];
                this.columnDAIKIBO_NENDO_INPUT_BACKCOLOR = base.Columns["DAIKIBO_NENDO_INPUT_BACKCOLOR"];
                this.columnDAIKIBO_NENDO_BACKCOLOR = base.Columns["DAIKIBO_NENDO_BACKCOLOR"];
                this.columnTAISHIN_SHINDAN_KBN_BACKCOLOR = base.Columns["TAISHIN_SHINDAN_KBN_BACKCOLOR"];
                this.columnTAISHIN_HOKYO_KBN_BACKCOLOR = base.Columns["TAISHIN_HOKYO_KBN_BACKCOLOR"];
                this.columnKEITAI_TOCHISYOYU_BACKCOLOR = base.Columns["KEITAI_TOCHISYOYU_BACKCOLOR"];
                this.columnKEITAI_TATEMONOSYOYU_BACKCOLOR = base.Columns["KEITAI_TATEMONOSYOYU_BACKCOLOR"];
                this.columnRENGO_FUTAN_BACKCOLOR = base.Columns["RENGO_FUTAN_BACKCOLOR"];
                this.columnRENGO_SHISETSU_MENSEKI_BACKCOLOR = base.Columns["RENGO_SHISETSU_MENSEKI_BACKCOLOR"];
                this.columnPLANT_BACKCOLOR = base.Columns["PLANT_BACKCOLOR"];
                this.columnGRAPH_FLG_BACKCOLOR = base.Columns["GRAPH_FLG_BACKCOLOR"];
                this.columnNUMBER_FORECOLOR = base.Columns["NUMBER_FORECOLOR"];
                this.columnTATEMONO_FORECOLOR = base.Columns["TATEMONO_FORECOLOR"];
                this.columnSYOZAICHI_FORECOLOR = base.Columns["SYOZAICHI_FORECOLOR"];
                this.columnSHISETSU_NAME_FORECOLOR = base.Columns["SHISETSU_NAME_FORECOLOR"];
                this.columnSYOKANKA_FORECOLOR = base.Columns["SYOKANKA_FORECOLOR"];
                this.columnKAIKEI_CD_FORECOLOR = base.Columns["KAIKEI_CD_FORECOLOR"];
                this.columnDAIBUNRUI_CD_FORECOLOR = base.Columns["DAIBUNRUI_CD_FORECOLOR"];
                this.columnCYUBUNRUI_CD_FORECOLOR = base.Columns["CYUBUNRUI_CD_FORECOLOR"];
                this.columnHAICHI_KEITAI_FORECOLOR = base.Columns["HAICHI_KEITAI_FORECOLOR"];
                this.columnTO_NAME_FORECOLOR = base.Columns["TO_NAME_FORECOLOR"];
                this.columnDAIHYO_KENCHIKU_NENDO_FORECOLOR = base.Columns["DAIHYO_KENCHIKU_NENDO_FORECOLOR"];
                this.columnKENCHIKU_NENDO_INPUT_FORECOLOR = base.Columns["KENCHIKU_NENDO_INPUT_FORECOLOR"];
                this.columnKENCHIKU_NENDO_FORECOLOR = base.Columns["KENCHIKU_NENDO_FORECOLOR"];
                this.columnSHIKICHI_MENSEKI_FORECOLOR = base.Columns["SHIKICHI_MENSEKI_FORECOLOR"];
                this.columnKENCHIKU_MENSEKI_FORECOLOR = base.Columns["KENCHIKU_MENSEKI_FORECOLOR"];
                this.columnTATEMONO_MENSEKI_FORECOLOR = base.Columns["TATEMONO_MENSEKI_FORECOLOR"];
                this.columnSHISETSU_MENSEKI_FORECOLOR = base.Columns["SHISETSU_MENSEKI_FORECOLOR"];
                this.columnKOZO_FORECOLOR = base.Columns["KOZO_FORECOLOR"];
                this.columnCHIJYO_FORECOLOR = base.Columns["CHIJYO_FORECOLOR"];
                this.columnCHIKA_FORECOLOR = base.Columns["CHIKA_FORECOLOR"];
                this.columnDAIKIBO_NENDO_INPUT_FORECOLOR = base.Columns["DAIKIBO_NENDO_INPUT_FORECOLOR"];
                this.columnDAIKIBO_NENDO_FORECOLOR = base.Columns["DAIKIBO_NENDO_FORECOLOR"];
                this.columnTAISHIN_SHINDAN_KBN_FORECOLOR = base.Columns["TAISHIN_SHINDAN_KBN_FORECOLOR"];
                this.columnTAISHIN_HOKYO_KBN_FORECOLOR = base.Columns["TAISHIN_HOKYO_KBN_FORECOLOR"];
                this.columnKEITAI_TOCHISYOYU_FORECOLOR = base.Columns["KEITAI_TOCHISYOYU_FORECOLOR"];
                this.columnKEITAI_TATEMONOSYOYU_FORECOLOR = base.Columns["KEITAI_TATEMONOSYOYU_FORECOLOR"];
                this.columnRENGO_FUTAN_FORECOLOR = base.Columns["RENGO_FUTAN_FORECOLOR"];
                this.columnRENGO_SHISETSU_MENSEKI_FORECOLOR = base.Columns["RENGO_SHISETSU_MENSEKI_FORECOLOR"];
                this.columnPLANT_FORECOLOR = base.Columns["PLANT_FORECOLOR"];
                this.columnGRAPH_FLG_FORECOLOR = base.Columns["GRAPH_FLG_FORECOLOR"];
                // The four audit columns, TOROKU_DAY, TOROKU_ID, KOSIN_DAY and KOSIN_ID, come
                // after the 64 key and colour columns.
                this.columnTOROKU_DAY = base.Columns["TOROKU_DAY"];
                this.columnTOROKU_ID = base.Columns["TOROKU_ID"];
                this.columnKOSIN_DAY = base.Columns["KOSIN_DAY"];
                this.columnKOSIN_ID = base.Columns["KOSIN_ID"];
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class X201_KOKYO_HAAKURowChangeEvent : EventArgs {

            /// <summary>
            /// Holds the typed row the event concerns.
            /// </summary>
            private X201_KOKYO_HAAKURow eventRow;

            /// <summary>
            /// Holds the DataRowAction describing what happened to that row, such as a change or a
            /// deletion.
            /// </summary>
            private DataRowAction eventAction;

            /// <summary>
            /// Both values are fixed at construction; the class exposes only getters, so handlers
            /// cannot alter them.
            /// </summary>
            public X201_KOKYO_HAAKURowChangeEvent(X201_KOKYO_HAAKURow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public X201_KOKYO_HAAKURow Row {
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
            // Replacing the service redirects later Fill and Delete calls to the new one.
            set { _entity = value; }
        }
        /// <summary>
        /// Chains to the parameterless constructor so the schema and logger exist before the
        /// service is stored. A null entity is accepted here and only fails at CheckEntity.
        /// </summary>
        public X201_KOKYO_HAAKU(EntityService entity)
            : this() {
            _entity = entity;
        }
        /// <summary>Log4net.</summary>
        private void GetLogger() {
            // The logger name is the full runtime type name, and a Debug entry records each
            // construction, including the one inside Clone when it runs a constructor.
            _log4net = LogManager.GetLogger(this.GetType().FullName);
            _log4net.Debug(this.GetType().Name);
        }
        /// <summary>エンティティ・サービスのチェック</summary>
        private void CheckEntity() {
            // Fill and Delete call this first because CreateParameter dereferences _entity. The
            // exception message is the type name, and it is logged at Debug level before it is
            // thrown.
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // The DbParameter comes from the service. Its name has to match an @ placeholder in
            // the SQL text exactly, or the statement will not receive the value.
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>事業者・管理種別・調査年度のデータを取得する。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            // A missing service raises InvalidOperationException before any SQL or parameter is
            // built.
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM X201_KOKYO_HAAKU ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            // Unlike a year-keyed sort, this one ends on NO, so the rows of one triple come back
            // in ascending NO order.
            sql.Append("ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO, NO");
            #endregion SQL

            #region パラメータ
            // Binding the three values as parameters keeps the SQL text identical for every call,
            // whatever the argument values are.
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 管理種別コード
            parameters.Add(CreateParameter("@KANRI_SYUBETSU_CD", kanriSyubetsuCD));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            #endregion パラメータ

            // Clear removes the rows of every table in this DataSet before the load, so the result
            // holds only the requested triple instead of being appended to an earlier Fill. The
            // method returns whatever _entity.Select returns.
            this.Clear();
            return _entity.Select(_X201_KOKYO_HAAKU, sql.ToString(), parameters);
        }

        /// <summary>事業者・管理種別・調査年度のデータを削除する。</summary>
        public int Delete(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("DELETE FROM X201_KOKYO_HAAKU ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            // There is no NO condition, so every row of the triple is deleted by one statement.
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

            // Only the database is changed; rows loaded earlier stay in this DataSet until the
            // next Fill or Clear.
            return _entity.SqlDelete(sql.ToString(), parameters);
        }
    }
}
