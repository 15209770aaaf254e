/*
 * Wraps an ADO.NET provider, chosen by its invariant name, so callers can select, insert, update
 * and delete through one connection and at most one transaction per instance. Initialization takes
 * a connection string either from the connectionStrings section by key or from the caller. It
 * builds the provider factory and an unopened connection, and ConnectionOpen runs it lazily on
 * first use. Commands are built by CreateDbCommand and have the current transaction attached, and
 * ConnectionClose leaves the connection open while a transaction exists. Most write paths start
 * their own transaction when none is open, then commit on success or roll back on failure, so a
 * caller's BeginTransaction/Commit/Rollback groups several writes into one unit; UpdateAutoCommit
 * starts none. The state shared by all members is _dbFactory, _connection and _transaction, and
 * IsTransaction only tests _transaction for null.
 */
using System;
using System.Reflection;
using System.Data;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Configuration;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using log4net;
using Torlafen.Framework2010.Entity.Properties;

namespace Torlafen.Framework2010.Entity
{
    /// <summary>
    /// DBとのデータ入出力の処理を共通化するサービスクラスです。
    /// </summary>
    public class EntityService
    {
        #region メンバ

        /// <summary>
        /// Named after the runtime type in GetLogger, so a derived class logs under its own full
        /// name.
        /// </summary>
        private ILog _log4net;
        /// <summary>
        /// Set only by SetConnection; a null value is how ConnectionOpen detects that no
        /// initialization has happened yet.
        /// </summary>
        private DbProviderFactory _dbFactory = null;
        /// <summary>
        /// The single connection reused by every operation of this instance; the key-based
        /// InitializeEntityService returns early once it is non-null.
        /// </summary>
        private DbConnection _connection = null;
        /// <summary>
        /// Non-null exactly while a transaction is active; BeginTransaction sets it, and Commit,
        /// Rollback and SetConnection reset it to null.
        /// </summary>
        private DbTransaction _transaction = null;
        /// <summary>
        /// A key into the connectionStrings section, not a connection string itself; only the
        /// parameterless InitializeEntityService reads it.
        /// </summary>
        private string _connectionString;
        #endregion

        /// <summary>
        /// データベースへの操作状態を表します。
        /// </summary>
        public enum UpdateState
        {
            /// <summary>挿入</summary>
            Insert = 0,
            /// <summary>更新</summary>
            Update = 1,
            /// <summary>削除</summary>
            Delete = 2,
        }

        /// <summary>
        /// デフォルトコンストラクタです。
        /// </summary>
        public EntityService()
        {
            this._connectionString = "ConnectionString"; // App.configの既定値を使う
            GetLogger();
        }

        /// <summary>
        /// コネクションストリングを指定してEntityServiceの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="connStr">コネクションストリング設定app.configのキー。コネクションストリングの設定は
        /// <connectionStrings>の配下でName、providerNameをキーとする形で行って下さい。</param>
        public EntityService(string connStr)
        {
            // Null or empty is accepted here; the key-based InitializeEntityService rejects it
            // with ConfigurationErrorsException when it later runs.
            this._connectionString = connStr;
            GetLogger();
        }

        /// <summary>
        /// ロガーを取得します。
        /// </summary>
        private void GetLogger()
        {
            this._log4net = log4net.LogManager.GetLogger(this.GetType().FullName);
            this._log4net.Debug(this.GetType().Name);
        }

        /// <summary>
        /// 接続情報を取得して、EntityServiceを初期化を行います。
        /// </summary>
        public void InitializeEntityService()
        {
            // すでに初期化済みの場合、初期化を再度実行しても意味がないのでここで終了
            if (_connection != null)
            {
                // A second call therefore never rebuilds the connection, even if the key field has
                // changed since the first call.
                return;
            }

            // App.configの指定文字列キーから同じ文字列の接続情報を取得
            if (string.IsNullOrEmpty(this._connectionString))
            {
                ConfigurationErrorsException exEmpty = new ConfigurationErrorsException(Properties.Resources.ConnectionStringKeyEmpty);
                this._log4net.Fatal(MethodBase.GetCurrentMethod().Name, exEmpty);
                throw exEmpty;
            }
            // The entry is looked up by the stored key, and its ProviderName is used below to pick
            // the provider factory.
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[this._connectionString];

            //  コネクションストリングにフォルダ名の置換指定がある場合には 共通アプリケーションデータ/manufacturer/productName に置換する
            string connectionString = settings.ConnectionString;
            // The whole string goes through string.Format, so any other literal brace in it must
            // be doubled. Example: "Data Source={0}\data.sdf" with manufacturer "Vendor" and
            // productName "Prod" becomes "<CommonApplicationData>\Vendor\Prod\data.sdf".
            if (0 <= connectionString.IndexOf("{0}"))
            {
                // A missing appSettings key yields null, which concatenates as an empty path
                // segment.
                string company = ConfigurationManager.AppSettings["manufacturer"];
                string productName = ConfigurationManager.AppSettings["productName"];
                connectionString = string.Format(connectionString,
                    Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)
                    + Path.DirectorySeparatorChar + company + Path.DirectorySeparatorChar + productName);
            }
            // The provider name from configuration must be an invariant name registered with
            // DbProviderFactories.
            SetConnection(connectionString, settings.ProviderName);
        }

        /// <summary>
        /// 与えられた接続情報を取得して、EntityServiceを初期化を行います。
        /// </summary>
        /// <param name="connectionString">接続文字列</param>
        /// <param name="providerName">プロバイダ名</param>
        public void InitializeEntityService(string connectionString, string providerName)
        {
            // 与えられた接続情報から新しいコネクションを作る
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                // Unlike the key-based overload, whitespace-only input is also rejected. The
                // provider name is not checked here, and GetFactory throws for an unknown name.
                ConfigurationErrorsException exEmpty = new ConfigurationErrorsException(Properties.Resources.ConnectionStringKeyEmpty);
                this._log4net.Fatal(MethodBase.GetCurrentMethod().Name, exEmpty);
                throw exEmpty;
            }

            // Runs even when a connection already exists, so it replaces the factory and
            // connection and clears _transaction.
            SetConnection(connectionString, providerName);
        }

        /// <summary>
        /// 与えられた接続情報から新しいコネクションを作る
        /// </summary>
        /// <param name="connectionString">接続文字列</param>
        /// <param name="providerName">プロバイダ名</param>
        private void SetConnection(string connectionString, string providerName)
        {
            // 指定されたコネクションストリングに必要なプロバイダクラス群を取得する
            this._dbFactory = DbProviderFactories.GetFactory(providerName);

            // 新しいコネクションオブジェクトを生成する
            this._connection = this._dbFactory.CreateConnection();
            // The connection is only configured here; ConnectionOpen opens it on demand.
            this._connection.ConnectionString = connectionString;

            // プロパティを初期化する
            //  (効率の観点からプロパティではなくメンバ変数を更新することとした
            this._transaction = null;
        }

        /// <summary>
        /// コネクションを開きます
        /// </summary>
        private void ConnectionOpen()
        {
            // Serviceクラス初期化を行っていない場合は初期化を実施
            if (this._dbFactory == null)
            {
                // Lazy initialization always takes the key-based path. A caller who wants an
                // explicit connection string must call the two-argument overload before any
                // operation.
                this.InitializeEntityService();
            }

            // Only a Closed connection is opened. An already open connection, typically one held
            // by a transaction, is reused as is.
            if (this._connection.State == ConnectionState.Closed)
            {
                this._connection.Open();
                this._log4net.Debug(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// コネクションを閉じます
        /// </summary>
        private void ConnectionClose()
        {
            // トランザクション処理中はコネクションを切らない
            if (!this.IsTransaction)
            {
                this._log4net.Debug(MethodBase.GetCurrentMethod().Name);
                // Skipped while a transaction is active, so the connection that the transaction is
                // bound to stays open until Commit or Rollback.
                this._connection.Close();
            }
        }

        /// <summary>
        /// トランザクションを開始します。（分離レベル：設定値、既定はSerializable）
        /// </summary>
        public void BeginTransaction()
        {
            // 分離レベル
            IsolationLevel level = this.GetIsolationLevel();

            // The isolation level is re-read from appSettings on every call, and the private
            // overload rejects nesting.
            this.BeginTransaction(level);
        }

        /// <summary>
        /// 分離レベルを取得する
        /// </summary>
        /// <returns>分離レベル</returns>
        private IsolationLevel GetIsolationLevel()
        {
            // app.configの設定から分離レベルを取得する
            string appValue = ConfigurationManager.AppSettings["IsolationLevel"];
            // 設定が無い場合はSerializableとする
            IsolationLevel level = IsolationLevel.Serializable;
            // The match is case-sensitive. For example, "ReadCommitted" selects ReadCommitted,
            // while "readcommitted" reaches the default branch and throws.
            if (string.IsNullOrEmpty(appValue) == false)
            {
                switch (appValue)
                {
                    case "Chaos":
                        level = IsolationLevel.Chaos;
                        break;
                    case "ReadCommitted":
                        level = IsolationLevel.ReadCommitted;
                        break;
                    case "ReadUncommitted":
                        level = IsolationLevel.ReadUncommitted;
                        break;
                    case "RepeatableRead":
                        level = IsolationLevel.RepeatableRead;
                        break;
                    case "Serializable":
                        level = IsolationLevel.Serializable;
                        break;
                    case "Snapshot":
                        level = IsolationLevel.Snapshot;
                        break;
                    case "Unspecified":
                        level = IsolationLevel.Unspecified;
                        break;
                    default:
                        // An unlisted value stops BeginTransaction before any transaction is
                        // created.
                        ConfigurationErrorsException setEx = new ConfigurationErrorsException(Properties.Resources.IsolationLevelError);
                        this._log4net.Fatal(MethodBase.GetCurrentMethod().Name, setEx);
                        throw setEx;
                }
            }
            return level;
        }

        /// <summary>
        /// トランザクションを開始します。
        /// </summary>
        /// <param name="isolationLevel">コネクションの分離レベル</param>
        private void BeginTransaction(IsolationLevel isolationLevel)
        {
            // すでにトランザクション処理が始まっている場合、新な単独のトランザクションを作成することはできない。
            // そのため、ネストした別トランザクション処理が発行された場合は例外を出力させる。

            this.ConnectionOpen();

            // The connection is opened before this check, so when it throws the open connection
            // still belongs to the existing transaction.
            if (this.IsTransaction)
            {
                InvalidOperationException isEx = new InvalidOperationException(Properties.Resources.NowTransaction);
                this._log4net.Fatal(MethodBase.GetCurrentMethod().Name, isEx);
                throw isEx;
            }
            // The transaction is bound to the shared connection. Every command built afterwards
            // must carry it in its Transaction property, which each caller sets from _transaction.
            this._transaction = this._connection.BeginTransaction(isolationLevel);
            this._log4net.Debug(MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// トランザクションをコミットします。
        /// </summary>
        public void Commit()
        {
            // トランザクション中でない場合は例外
            if (!this.IsTransaction)
            {
                // Calling Commit with no active transaction throws InvalidOperationException.
                InvalidOperationException ioe = new InvalidOperationException(Properties.Resources.TransactionEmpty);

                this._log4net.Fatal(MethodBase.GetCurrentMethod().Name, ioe);
                throw ioe;
            }

            this._transaction.Commit();
            // _transaction is cleared before ConnectionClose runs, so that IsTransaction is false
            // and the connection is actually closed.
            this._transaction = null;
            this._log4net.Debug(MethodBase.GetCurrentMethod().Name);

            // コネクションを切る
            this.ConnectionClose();
        }

        /// <summary>
        /// ロールバックを実行します。
        /// </summary>
        public void Rollback()
        {
            // トランザクション中でない場合は例外
            if (!this.IsTransaction)
            {
                InvalidOperationException ioe = new InvalidOperationException(Properties.Resources.TransactionEmpty);

                this._log4net.Fatal(MethodBase.GetCurrentMethod().Name, ioe);
                throw ioe;
            }

            this._transaction.Rollback();
            // Cleared for the same reason as in Commit: ConnectionClose closes only when no
            // transaction remains.
            this._transaction = null;
            this._log4net.Debug(MethodBase.GetCurrentMethod().Name);

            // コネクションを切る
            this.ConnectionClose();
        }

        /// <summary>
        /// DBの対象テーブルを更新します。更新した結果がデータベースに反映されます。
        /// </summary>
        /// <remarks>トランザクション処理中でない場合は、自動でコミット処理が行われます。</remarks>
        /// <param name="dataSet">更新情報を持つデータセット</param>
        /// <returns>データベースへの更新成功行数</returns>
        public int[] Update(DataSet dataSet)
        {
            // Uses the row states already present in the DataSet. Added, modified and deleted rows
            // produce statements, and unchanged rows produce none.
            return this.ExecNonQuery(dataSet);
        }

        /// <summary>
        /// データセットとデータベースをリンクさせて、更新した結果が指定した操作状態でデータベースに反映されます。
        /// </summary>
        /// <remarks>トランザクション処理中でない場合は、自動でコミット処理が行われます。</remarks>
        /// <param name="dataSet">更新情報を持つデータセット</param>
        /// <param name="updateState">データベースへの操作状態(挿入・更新・削除)</param>
        /// <returns>データベースへの更新成功行数</returns>
        public int[] Update(DataSet dataSet, UpdateState updateState)
        {
            if (dataSet == null)
            {
                ArgumentNullException ex = new ArgumentNullException(Properties.Resources.ParameterErrorDataSetNull);
                this._log4net.Fatal(MethodBase.GetCurrentMethod().Name, ex);
                throw ex;
            }

            //  指定された状態でデータベースに反映するためにデータセットを更新する
            foreach (DataTable dt in dataSet.Tables)
            {
                // Every row of every table is forced into the same state, whatever changes it
                // holds.
                foreach (DataRow dtRow in dt.Rows)
                {
                    switch (updateState)
                    {
                        case UpdateState.Insert:
                            // SetAdded and SetModified accept only rows in the Unchanged state,
                            // for example rows just filled or accepted. Rows in any other state
                            // make them throw InvalidOperationException.
                            dtRow.SetAdded();
                            break;
                        case UpdateState.Update:
                            dtRow.SetModified();
                            break;
                        case UpdateState.Delete:
                            // Marks the row Deleted, so the adapter later issues a DELETE for it.
                            dtRow.Delete();
                            break;
                    }
                }
            }

            return this.ExecNonQuery(dataSet);
        }

        /// <summary>
        /// DBの対象テーブルを更新します。更新は自動でコミットされます。
        /// </summary>
        /// <param name="dataSet">更新情報を持つデータセット</param>
        /// <returns>データベースへの更新成功行数</returns>
        public int[] UpdateAutoCommit(DataSet dataSet)
        {
            // Starts no transaction. It joins the caller's transaction when one is open; otherwise
            // rows written before a failure are not rolled back by this class.
            return ExecNonQueryAutoCommit(dataSet);
        }

        /// <summary>
        /// データベースに対してコマンドを発行し、最初の行の最初の列の値を取得します。
        /// </summary>
        /// <param name="commandString">ExecuteScalarで発行するコマンド</param>
        /// <param name="commandParams">パラメータ</param>
        /// <returns>取得した値</returns>
        public object ExecuteScalar(string commandString, List<DbParameter> commandParams)
        {
            object scalar;
            try
            {
                this.ConnectionOpen();
                // The command takes the shared connection and the configured timeout from
                // CreateDbCommand.
                using (System.Data.Common.DbCommand cmd = this.CreateDbCommand())
                {
                    cmd.CommandText = commandString;

                    if (commandParams != null)
                    {
                        foreach (DbParameter dp in commandParams)
                        {
                            // The caller's parameter objects are added directly to this command's
                            // collection.
                            cmd.Parameters.Add(dp);
                        }
                    }

                    // When no transaction is active this is null, and the command runs outside any
                    // transaction.
                    cmd.Transaction = this._transaction;
                    // ExecuteScalar returns null when the query yields no rows, and DBNull.Value
                    // when the first column holds a database null.
                    scalar = cmd.ExecuteScalar();
                    this._log4net.Debug(commandString);
                }
            }
            catch (DbException ex)
            {
                this._log4net.Fatal(commandString, ex);
                // Rethrowing with a bare throw keeps the original stack trace. Concurrency errors
                // are logged at Warn instead of Fatal.
                throw;
            }
            catch (DBConcurrencyException ex)
            {
                this._log4net.Warn(commandString, ex);
                throw;
            }
            finally
            {
                // Runs on success and on failure, but closes only when no transaction is active.
                this.ConnectionClose();
            }

            return scalar;
        }

        /// <summary>
        /// データベースからテーブルを持ってきます。
        /// </summary>
        /// <param name="table">検索結果を入れるテーブル</param>
        /// <param name="selectCommand">Selectコマンド</param>
        /// <param name="selectParams">パラメータリスト</param>
        /// <returns>取得した行数</returns>
        public int Select(DataTable table, string selectCommand, List<DbParameter> selectParams)
        {
            // The check is a case-insensitive substring search anywhere in the text. "SELECT *
            // FROM T" throws, while "select * from T Order By id" passes.
            if (selectCommand.ToLower().IndexOf("order by") < 0)
            {
                ArgumentNullException exEmpty = new ArgumentNullException(Properties.Resources.SetFieldEmpty);
                this._log4net.Fatal(MethodBase.GetCurrentMethod().Name, exEmpty);
                throw exEmpty;
            }

            int fillCount;
            try
            {
                this.ConnectionOpen();
                using (DbDataAdapter adapter = this._dbFactory.CreateDataAdapter())
                {
                    adapter.SelectCommand = this.CreateDbCommand();
                    adapter.SelectCommand.Transaction = this._transaction;
                    adapter.SelectCommand.CommandText = selectCommand;
                    if (selectParams != null)
                    {
                        foreach (DbParameter dp in selectParams)
                        {
                            adapter.SelectCommand.Parameters.Add(dp);
                        }
                    }
                    // Fill appends to whatever the table already holds (rows with a matching
                    // primary key are refreshed instead). The return value counts the rows added
                    // or refreshed by this call.
                    fillCount = adapter.Fill(table);

                    this._log4net.Debug(selectCommand);
                }
            }
            catch (DbException ex)
            {
                this._log4net.Fatal(selectCommand, ex);
                throw;
            }
            catch (DBConcurrencyException ex)
            {
                this._log4net.Warn(selectCommand, ex);
                throw;
            }
            finally
            {
                this.ConnectionClose();
            }

            return fillCount;
        }

        /// <summary>
        /// データベースから指定したデータセットに該当するテーブルを持ってきます。
        /// </summary>
        /// <param name="dataSet">検索条件に合致したテーブルを入れるデータセット</param>
        /// <param name="sort">ソート順(ORDER BY句の内容)</param>
        public void Select(DataSet dataSet, string sort)
        {
            if (dataSet == null)
            {
                ArgumentNullException exNull = new ArgumentNullException(Properties.Resources.ParameterErrorDataSetNull);
                this._log4net.Fatal(MethodBase.GetCurrentMethod().Name, exNull);
                throw exNull;
            }

            if (string.IsNullOrWhiteSpace(sort))
            {
                ArgumentNullException exEmpty = new ArgumentNullException(Properties.Resources.SetFieldEmpty);
                this._log4net.Fatal(MethodBase.GetCurrentMethod().Name, exEmpty);
                throw exEmpty;
            }
          
            try
            {             
                this.ConnectionOpen();
                foreach (DataTable dt in dataSet.Tables) 
                {
                    using (DbDataAdapter adapter = _dbFactory.CreateDataAdapter())
                    {
                        adapter.SelectCommand = this.CreateDbCommand();
                        adapter.SelectCommand.Transaction = this._transaction;
                        string selectCommand = "SELECT * FROM {0}";
                        // Each table's own name becomes the queried table, so DataTable names must
                        // match database table names.
                        selectCommand = string.Format(null, selectCommand, dt.TableName);
                        // The same sort text is appended for every table. For example, table
                        // "Items" with sort "Code" yields "SELECT * FROM Items ORDER BY Code", so
                        // every table needs the named columns.
                        selectCommand = selectCommand + string.Format(null, " ORDER BY {0}", sort);
                        adapter.SelectCommand.CommandText = selectCommand;
                        // Fills the existing DataTable of that name, so the Tables collection
                        // being enumerated gains no new table.
                        adapter.Fill(dataSet, dt.TableName);
                    }
                }
                
                this._log4net.Debug(MethodBase.GetCurrentMethod().Name);
            }
            catch (DbException ex)
            {
                this._log4net.Fatal(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            catch (DBConcurrencyException ex)
            {
                this._log4net.Warn(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            finally
            {
                this.ConnectionClose();
            }
        }

        /// <summary>
        /// データベースに対してInsertクエリを発行します。
        /// </summary>
        /// <param name="insertCommand">Insert用のストアド名</param>
        /// <param name="insertParams">パラメータリスト</param>
        /// <returns>適用された行数</returns>
        public int SqlInsert(string insertCommand, List<DbParameter> insertParams)
        {
            // The text runs through the string-based ExecNonQuery, which supplies its own
            // transaction when none is open.
            return this.ExecNonQuery(insertCommand, insertParams);
        }

        /// <summary>
        /// データベースに対してInsertを発行しますが、既に同じデータが存在する場合(PKバイオレーション)はスキップします。
        /// </summary>
        /// <param name="insertCommand">Insert用のストアド名</param>
        /// <param name="insertParams">パラメータリスト</param>
        /// <returns>適用された行数</returns>
        public int SqlInsertDisregardDuplicate(string insertCommand, List<DbParameter> insertParams)
        {
            // The true flag lets a primary-key violation reported by SqlClient come back as 0 rows
            // instead of an exception.
            return this.ExecNonQuery(insertCommand, insertParams, true);
        }

        /// <summary>
        /// データベースに対してUpdateクエリを発行します。
        /// </summary>
        /// <param name="updateCommand">Update用のストアド名</param>
        /// <param name="updateParams">パラメータリスト</param>
        /// <returns>適用された行数</returns>
        public int SqlUpdate(string updateCommand, List<DbParameter> updateParams)
        {
            return this.ExecNonQuery(updateCommand, updateParams);
        }

        /// <summary>
        /// データベースに対してDeleteクエリを発行します。
        /// </summary>
        /// <param name="deleteCommand">Delete用のストアド名</param>
        /// <param name="deleteParams">パラメータリスト</param>
        /// <returns>適用された行数</returns>
        public int SqlDelete(string deleteCommand, List<DbParameter> deleteParams)
        {
            return this.ExecNonQuery(deleteCommand, deleteParams);
        }

        #region 個別ロジック

        /// <summary>
        /// データベースに対して値を更新します（主にSQLText文の発行に用います）
        /// </summary>
        /// <param name="commandString">ExecuteNonQueryで発行するコマンド</param>
        /// <param name="commandParams">パラメータ</param>
        /// <param name="disregardDuplicate">INSERTでDUPKEYが発生した場合無視するならTrue</param>
        /// <returns>適用された行数</returns>
        private int ExecNonQuery(string commandString, List<DbParameter> commandParams, bool disregardDuplicate = false)
        {
            // Starts as true so that a failure before IsTransaction is read, such as in
            // ConnectionOpen, makes the catch blocks skip the rollback.
            bool isTran = true;
            int result;
            try
            {
                this.ConnectionOpen();
                using (System.Data.Common.DbCommand cmd = this.CreateDbCommand())
                {
                    cmd.CommandText = commandString;

                    if (commandParams != null)
                    {
                        foreach (DbParameter dp in commandParams)
                        {
                            cmd.Parameters.Add(dp);
                        }
                    }

                    // Records whether the caller already owns a transaction. Only a transaction
                    // started below is committed or rolled back by this method.
                    isTran = this.IsTransaction;

                    if (!isTran)
                    {
                        // This nested BeginTransaction finds the connection already open and reads
                        // the configured isolation level.
                        this.BeginTransaction();
                    }

                    cmd.Transaction = this._transaction;
                    result = cmd.ExecuteNonQuery();
                    this._log4net.Debug(commandString);

                    if (!isTran)
                    {
                        // Commit also closes the connection. In auto mode the connection is
                        // therefore closed here or by Rollback, and with a caller's transaction it
                        // stays open for later calls.
                        this.Commit();
                    }
                }
            }
            catch (SqlException ex)
            {
                // SqlException derives from DbException, so this block must come before the
                // DbException block. Any auto-started transaction is rolled back before the
                // duplicate check.
                if (!isTran && this.IsTransaction)
                {
                    this.Rollback();
                }
                // Only the first error in the collection is inspected. When the insert is ignored,
                // nothing is logged and the method returns 0.
                if (disregardDuplicate && ex.Errors[0].Number == 2627) // SQLServerの場合、PKバイオレーションが発生すると無視を行う
                {
                    result = 0; // 無視した処理行数は0として返却
                }
                else
                {
                    this._log4net.Fatal(commandString, ex);
                    throw;
                }
            }
            catch (DbException ex)
            {
                // Runs the same rollback as above, for provider errors that are not SqlException.
                if (!isTran && this.IsTransaction)
                {
                    this.Rollback();
                }
                this._log4net.Fatal(commandString, ex);
                throw;
            }
            catch (DBConcurrencyException ex)
            {
                if (!isTran && this.IsTransaction)
                {
                    this.Rollback();
                }
                this._log4net.Warn(commandString, ex);
                throw;
            } // コネクションは切らない

            // The value is the provider's affected-row count from ExecuteNonQuery, or 0 for an
            // ignored duplicate.
            return result;
        }

        /// <summary>
        /// ExecNonQueryの実処理
        /// </summary>
        /// <param name="dataSet">更新情報を持つデータセット</param>
        /// <returns>影響を受けた行数</returns>
        private int[] ExecNonQuery(DataSet dataSet)
        {
            if (dataSet == null)
            {
                ArgumentNullException exNull = new ArgumentNullException(Properties.Resources.ParameterErrorDataSetNull);
                this._log4net.Fatal(MethodBase.GetCurrentMethod().Name, exNull);
                throw exNull;
            }
            // A DataSet with no tables is rejected before any connection or transaction is
            // touched.
            if (dataSet.Tables.Count == 0)
            {
                ArgumentOutOfRangeException exEmpty = new ArgumentOutOfRangeException(Properties.Resources.ParameterErrorDataSetEmpty);
                this._log4net.Fatal(MethodBase.GetCurrentMethod().Name, exEmpty);
                throw exEmpty;
            }

            // Holds one count per table in Tables order; for example, two tables with 3 and 0
            // changed rows give {3, 0}.
            int[] results = new int[dataSet.Tables.Count];
            this.ConnectionOpen();

            // 現在の状態を保存しておく
            bool isTran = this.IsTransaction;

            // トランザクション処理中以外の場合はトランザクションを作成して、後に自動コミット処理をする
            if (!isTran)
            {
                // All tables share this single transaction. A failure on a later table therefore
                // also undoes the statements already sent for earlier tables.
                this.BeginTransaction();
            }

            int i = 0;
            foreach (DataTable dt in dataSet.Tables)
            {
                string tableName = dt.TableName;

                using (System.Data.Common.DbDataAdapter adapter = this._dbFactory.CreateDataAdapter())
                {
                    try
                    {
                        // SelectCommandだけは接続文字列を引き継げないので自分で作る
                        adapter.SelectCommand = this.CreateDbCommand();
                        adapter.SelectCommand.Transaction = this._transaction;
                        // The query is never run for its rows. The command builder reads its
                        // schema to generate INSERT, UPDATE and DELETE, which needs a primary or
                        // unique key for updates and deletes.
                        adapter.SelectCommand.CommandText = string.Format(null, "SELECT * FROM {0}", tableName);

                        // Builderオブジェクトに必要なコマンドを自動生成させる
                        System.Data.Common.DbCommandBuilder cb = this._dbFactory.CreateCommandBuilder();
                        // Attaching the builder makes the adapter ask it for commands during
                        // Update. Generated commands copy the connection and transaction of the
                        // SelectCommand, which is why the Transaction line above matters.
                        cb.DataAdapter = adapter;

                        // 非同期に対応しておらず同期処理で挿入を行う。
                        results[i] = cb.DataAdapter.Update(dataSet, tableName);
                        // The index advances only after a table's Update returns, keeping results
                        // aligned with Tables order.
                        ++i;
                    }
                    catch (DbException ex)
                    {
                        if (!isTran && this.IsTransaction)
                        {
                            // Rollback both clears _transaction and closes the connection before
                            // the exception is rethrown.
                            this.Rollback();
                        }
                        this._log4net.Fatal(tableName, ex);
                        throw;
                    }
                    catch (DBConcurrencyException ex)
                    {
                        if (!isTran && this.IsTransaction)
                        {
                            this.Rollback();
                        }
                        this._log4net.Warn(tableName, ex);
                        throw;
                    }
                    catch (Exception ex)
                    {
                        // コマンド生成の失敗（キー情報がない表など）でも、自動で開始したトランザクションは戻す
                        if (!isTran && this.IsTransaction)
                        {
                            // This catch comes last, so it receives only exceptions that are
                            // neither DbException nor DBConcurrencyException.
                            this.Rollback();
                        }
                        this._log4net.Fatal(tableName, ex);
                        throw;
                    }
                }
            }

            this._log4net.Debug(MethodBase.GetCurrentMethod().Name);

            // トランザクション処理中でなかった場合にはコミットを行う
            if (!isTran)
            {
                // Commit closes the connection. With a caller's transaction, nothing is committed
                // here and the connection stays open.
                this.Commit();
            }

            return results;
        }

        /// <summary>
        /// ExecNonQueryAutoCommitの実処理
        /// </summary>
        /// <param name="dataSet">更新情報を持つデータセット</param>
        /// <returns>影響を受けた行数</returns>
        private int[] ExecNonQueryAutoCommit(DataSet dataSet)
        {
            // The finally block also runs after the argument checks throw.
            try
            {
                if (dataSet == null)
                {
                    ArgumentNullException exNull = new ArgumentNullException(Properties.Resources.ParameterErrorDataSetNull);
                    this._log4net.Fatal(MethodBase.GetCurrentMethod().Name, exNull);
                    throw exNull;
                }
                if (dataSet.Tables.Count == 0)
                {
                    ArgumentOutOfRangeException exEmpty = new ArgumentOutOfRangeException(Properties.Resources.ParameterErrorDataSetEmpty);
                    this._log4net.Fatal(MethodBase.GetCurrentMethod().Name, exEmpty);
                    throw exEmpty;
                }

                int[] results = new int[dataSet.Tables.Count];
                this.ConnectionOpen();

                int i = 0;
                foreach (DataTable dt in dataSet.Tables)
                {
                    string tableName = dt.TableName;

                    using (System.Data.Common.DbDataAdapter adapter = this._dbFactory.CreateDataAdapter())
                    {
                        try
                        {
                            // SelectCommandだけは接続文字列を引き継げないので自分で作る
                            adapter.SelectCommand = this.CreateDbCommand();
                            // This is null unless the caller opened a transaction, so the
                            // generated commands then run without one.
                            adapter.SelectCommand.Transaction = this._transaction;
                            adapter.SelectCommand.CommandText = string.Format(null, "SELECT * FROM {0}", tableName);

                            // Builderオブジェクトに必要なコマンドを自動生成させる
                            System.Data.Common.DbCommandBuilder cb = this._dbFactory.CreateCommandBuilder();
                            cb.DataAdapter = adapter;

                            // 非同期に対応しておらず同期処理で挿入を行う。
                            results[i] = cb.DataAdapter.Update(dataSet, tableName);
                            ++i;
                        }
                        catch (DbException ex)
                        {
                            // No rollback happens here; the exception is logged and rethrown.
                            this._log4net.Fatal(tableName, ex);
                            throw;
                        }
                        catch (DBConcurrencyException ex)
                        {
                            this._log4net.Warn(tableName, ex);
                            throw;
                        }
                    }
                }

                // Exceptions other than DbException and DBConcurrencyException are not caught here
                // and propagate without being logged.
                this._log4net.Debug(MethodBase.GetCurrentMethod().Name);
                return results;
            }
            finally
            {
                // コネクションを切る
                this.ConnectionClose();
            }
        }

        #endregion

        #region ユーティリティ

        /// <summary>
        /// DBコマンドを作成します。コネクションの設定も行います
        /// </summary>
        /// <returns>作成したコマンド</returns>
        private System.Data.Common.DbCommand CreateDbCommand()
        {
            // Each command is bound to the one shared connection, so all commands of an instance
            // run on it in sequence.
            System.Data.Common.DbCommand sqlCommand = this._dbFactory.CreateCommand();
            sqlCommand.Connection = this._connection;
            // CommandTimeout is in seconds and is re-read from appSettings on every call. A
            // missing or empty value gives 30, "120" gives 120, and a non-numeric value makes
            // int.Parse throw FormatException.
            string dbCommandTimeOut = ConfigurationManager.AppSettings["DbCommandTimeOut"];
            if (dbCommandTimeOut == null || dbCommandTimeOut == String.Empty)
            {
                sqlCommand.CommandTimeout = 30;
            }
            else
            {
                sqlCommand.CommandTimeout = int.Parse(dbCommandTimeOut);
            }

            return sqlCommand;
        }

        /// <summary>
        /// コネクションが作成されているかを返却します。
        /// </summary>
        public bool CanConnection
        {
            get
            {
                // True as soon as a connection object exists, whether or not it has ever been
                // opened.
                return (this._connection != null);
            }
        }

        /// <summary>
        /// トランザクション中かを返却します。
        /// </summary>
        public bool IsTransaction
        {
            get
            {
                // Tested by Commit, Rollback, ConnectionClose and both write paths to decide
                // whether they own the transaction.
                return (this._transaction != null);
            }
        }

        /// <summary>
        /// パラメータ作成ファクトリクラスのインスタンスを作成します。
        /// </summary>
        /// <returns>パラメータクラス</returns>
        public DbParameter CreateParameter()
        {
            if (this._dbFactory != null)
            {
                return this._dbFactory.CreateParameter();
            }
            else
            {
                // Before initialization there is no factory, so callers that build parameters
                // before their first query should call InitializeEntityService first.
                return null;
            }
        }

        /// <summary>
        /// クエリー発行時の一度にバインドできるパラメータ数の最大値を返却します。
        /// </summary>
        /// <remarks>取得データベースに応じて値は異なる。</remarks>
        public int MaxParamCount
        {
            get
            {
                // Returned as a fixed value; the provider in _dbFactory is not consulted.
                return 2000; // SQLServer2008が最大2100なので、クエリー作成を考慮して2,000とする。
            }
        }

        #endregion
    }
}
