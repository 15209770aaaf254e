/*
 * Adds the JICHITAI_CD and JICHITAI_MENSEKI columns to the M01_JIGYOSYA table through the given
 * EntityService, unless JICHITAI_CD already exists there.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Torlafen.Framework2010.Entity;
using Kokyosuikei.Entity.Table;

namespace Kokyosuikei.Entity.Master
{
    public class AlterTable
    {
        private log4net.ILog _log4net;
        private EntityService _entity = null;

        public int Ver2014(EntityService entity)
        {
            this._entity = entity;

            // The logger must be loaded before the null check, because that check logs the
            // exception through it.
            GetLogger();

            if (_entity == null) { var e = new System.InvalidOperationException(GetType().Name); this._log4net.Debug(GetType().Name, e); throw e; }

            // 事前チェック
            TableDelete saku = new TableDelete();
            // Only JICHITAI_CD is checked, and when it exists the method returns 0 without running
            // the ALTER statement.
            if (saku.isExistColumn(this._entity, "M01_JIGYOSYA", "JICHITAI_CD")) { return 0; }

            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append("ALTER TABLE M01_JIGYOSYA ");
            sbSQL.Append("ADD JICHITAI_CD nvarchar(6)  ");
            sbSQL.Append(",   JICHITAI_MENSEKI numeric(10, 2)  ");

            // Returns whatever count SqlDelete reports for the ALTER statement, run with no
            // parameters.
            return this._entity.SqlDelete(sbSQL.ToString(), (List<DbParameter>)null);
        }

        /// <summary>
        /// クラスの情報を出力するドライバーを読み込む
        /// </summary>
        private void GetLogger()
        {
            this._log4net = log4net.LogManager.GetLogger(GetType().FullName);//ログの取得
            this._log4net.Debug(GetType().Name);//動作状況のデバッグ情報
        }
    }
}
