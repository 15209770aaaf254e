/*
 * Deletes rows from a named table through an EntityService, checking INFORMATION_SCHEMA first so
 * that a missing table returns 0 instead of running a DELETE. Each public delete method stores the
 * given service in _entity, gets a logger, and throws InvalidOperationException when the service
 * is null. It then builds a DELETE with the table name written into the SQL text and the filter
 * values passed as parameters. AllDelete empties the table, Delete removes the rows that match the
 * filters, and DeleteExcept removes one JIGYOSYA_ID's rows except those that match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using log4net;

using System.Data;
using System.Data.Common;
using Torlafen.Framework2010.Entity;
using log4net;

namespace Kokyosuikei.Entity.Table
{
	public class TableDelete
	{
		/// <summary>
		/// Replaced by GetLogger on every public call, and used to log the exception before it is
		/// thrown.
		/// </summary>
		private ILog _log4net;

		/// <summary>
		/// Reassigned by each public method and again by the existence checks from their own
		/// argument.
		/// </summary>
		private EntityService _entity;
		
		//--------------------------------------------
		// 処理
		//--------------------------------------------
		public int AllDelete(EntityService entity, string tableName)
		{
			_entity = entity;

			GetLogger();

			if (_entity == null)
			{
				InvalidOperationException ex=new InvalidOperationException(this.GetType().Name);
				_log4net.Debug(this.GetType().Name, ex);
				throw ex;
			}

			if (!isExistTable(_entity, tableName))
			{
				return 0;
			}
			
			StringBuilder sb = new StringBuilder();
			// There is no WHERE clause, so every row in the table is removed; the returned count
			// is whatever SqlDelete reports.
			sb.AppendFormat("DELETE FROM {0} ", tableName);

			// Null is passed because this statement has no placeholders.
			return _entity.SqlDelete(sb.ToString(), null);
		}

		//--------------------------------------------
		// 除外して削除
		//--------------------------------------------
		public int DeleteExcept(EntityService entity,
								string tableName, 
								string jigyosyaID, 
								string kanriSyubetsuCD, 
								decimal chosaNendo)
		{
			_entity = entity;

			GetLogger();

			if (_entity == null)
			{
				InvalidOperationException ex=new InvalidOperationException(this.GetType().Name);
				_log4net.Debug(this.GetType().Name, ex);
				throw ex;
			}

			// wk collects the conditions for rows to keep. A condition is added only when its
			// column exists and its value is not empty (for the code) or not zero (for the year).
			string wk=string.Empty;
			if (isExistColumn(_entity, tableName, "KANRI_SYUBETSU_CD") &&
			    kanriSyubetsuCD != string.Empty)
			{
				if (wk != string.Empty) wk += " AND ";
				wk += " KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ";
			}

			if (isExistColumn(_entity, tableName, "CHOSA_NENDO") &&
			    chosaNendo != 0)
			{
				if (wk != string.Empty) wk += " AND ";
				wk += " CHOSA_NENDO = @CHOSA_NENDO ";
			}

			if (!isExistTable(_entity, tableName))
			{
				return 0;
			}

			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("DELETE FROM {0} ", tableName);
			sb.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
			// If the table has both columns and the values are "01" and 5, only rows of that
			// JIGYOSYA_ID whose code and year are not both "01" and 5 are deleted. If wk is empty,
			// all of that JIGYOSYA_ID's rows are deleted.
			if (wk != string.Empty) sb.AppendFormat("AND NOT( {0} ) ", wk);
						
			List<DbParameter> parameter = new List<DbParameter>();

			DbParameter prm01 = _entity.CreateParameter();
			prm01.ParameterName = "@JIGYOSYA_ID";
			prm01.Value = jigyosyaID;
			prm01.DbType = DbType.String;
			parameter.Add(prm01);

			// All three parameters are added whether or not the SQL text references them.
			DbParameter prm02 = _entity.CreateParameter();
			prm02.ParameterName = "@KANRI_SYUBETSU_CD";
			prm02.Value = kanriSyubetsuCD;
			prm02.DbType = DbType.String;
			parameter.Add(prm02);
			
			DbParameter prm03 = _entity.CreateParameter();
			prm03.ParameterName = "@CHOSA_NENDO";
			prm03.Value = chosaNendo;
			prm03.DbType = DbType.Decimal;
			parameter.Add(prm03);

			return _entity.SqlDelete(sb.ToString(),parameter);

		}

		//--------------------------------------------
		// 削除
		//--------------------------------------------
		public int Delete(EntityService entity,
								string tableName, 
								string jigyosyaID, 
								string kanriSyubetsuCD, 
								decimal chosaNendo)
		{
			_entity = entity;

			GetLogger();

			if (_entity == null)
			{
				InvalidOperationException ex=new InvalidOperationException(this.GetType().Name);
				_log4net.Debug(this.GetType().Name, ex);
				throw ex;
			}

		
			if (!isExistTable(_entity, tableName))
			{
				return 0;
			}
			
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("DELETE FROM {0} ", tableName);
			sb.Append   ("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
			// Unlike DeleteExcept, this does not check that the column exists. An empty code or a
			// zero year adds no filter, so "" and 0 delete every row of the JIGYOSYA_ID.
			if(kanriSyubetsuCD != string.Empty) 	
				sb.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");

			if(chosaNendo != 0) 					
				sb.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");

			
			List<DbParameter> parameter = new List<DbParameter>();

			DbParameter prm01 = _entity.CreateParameter();
			prm01.ParameterName = "@JIGYOSYA_ID";
			prm01.Value = jigyosyaID;
			prm01.DbType = DbType.String;
			parameter.Add(prm01);

			DbParameter prm02 = _entity.CreateParameter();
			prm02.ParameterName = "@KANRI_SYUBETSU_CD";
			prm02.Value = kanriSyubetsuCD;
			prm02.DbType = DbType.String;
			parameter.Add(prm02);
			
			DbParameter prm03 = _entity.CreateParameter();
			prm03.ParameterName = "@CHOSA_NENDO";
			prm03.Value = chosaNendo;
			prm03.DbType = DbType.Decimal;
			parameter.Add(prm03);

			return _entity.SqlDelete(sb.ToString(),parameter);

		}

		//----------------------------------
		//ログ
		//----------------------------------
		private void GetLogger()
		{
			// The logger is named after the runtime type's full name, so a subclass logs under its
			// own name.
			_log4net =LogManager.GetLogger(this.GetType().FullName);
			_log4net.Debug(this.GetType().Name);
		
		}

		//---------------------------------------
		//テーブルあるかどうか
		//---------------------------------------
		private bool isExistTable(EntityService entity,string tblName)
		{
			_entity = entity;
			
			StringBuilder sb = new StringBuilder();
			sb.Append("SELECT TABLE_NAME ");
			sb.Append("FROM  INFORMATION_SCHEMA.TABLES ");
			sb.Append("WHERE TABLE_NAME = @TABLE_NAME ");
			
			List<DbParameter> prms = new List<DbParameter>();

			DbParameter prm1 = _entity.CreateParameter();
			prm1.ParameterName = "@TABLE_NAME";
			prm1.Value = tblName;
			prms.Add(prm1);

			// ExecuteScalar gives the first column of the first row. Any non-null result counts as
			// found, and only TABLE_NAME is matched, not the schema.
			object obj = _entity.ExecuteScalar(sb.ToString(), prms);
			if (obj == null) return false;

			return true;

		}

		//---------------------------------------
		//カラムあるかどうか
		//---------------------------------------
		public bool isExistColumn(EntityService entity,string tblName,string columnName)
		{
			_entity = entity;

			StringBuilder sb = new StringBuilder();
			sb.Append("SELECT COLUMN_NAME ");
			sb.Append("FROM   INFORMATION_SCHEMA.COLUMNS ");
			sb.Append("WHERE TABLE_NAME = @TABLE_NAME ");
			sb.Append("AND   COLUMN_NAME = @COLUMN_NAME ");

			List<DbParameter> prms = new List<DbParameter>();

			DbParameter prm1 = _entity.CreateParameter();
			prm1.ParameterName = "@TABLE_NAME";
			prm1.Value = tblName;
			prms.Add(prm1);

			DbParameter prm2 = _entity.CreateParameter();
			prm2.ParameterName = "@COLUMN_NAME";
			prm2.Value = columnName;
			prms.Add(prm2);

			// This is true when the table has a column with that name; it is false when either the
			// table or the column is missing.
			object obj = _entity.ExecuteScalar(sb.ToString(), prms);
			if (obj == null) return false;

			return true;

		}

	}
}
