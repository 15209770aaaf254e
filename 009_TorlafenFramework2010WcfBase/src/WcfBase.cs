/*
 * Gives WCF services a shared EntityService and a log4net logger named after the concrete
 * subclass. Reading Entity connects the service with defaults when it cannot connect, and
 * GetEntity connects it through a named configuration entry. Assigning Entity swaps the service
 * and raises OnEntityChange.
 */
using System.Configuration;
using Torlafen.Framework2010.Entity;

namespace Torlafen.Framework2010.WcfBase
{
	public abstract class WcfBase
	{
		public delegate void EntityChange(EntityService newEntity);

		protected log4net.ILog _log4net;

		private EntityService _entityService;

		private string _entityConnectionString;

		public WcfBase()
		{
			this.GetLogger();
			this._entityService = new EntityService();
		}

		private void GetLogger()
		{
			// GetType returns the runtime subclass, so each derived service logs under its own
			// full type name.
			this._log4net = log4net.LogManager.GetLogger(base.GetType().FullName);
			this._log4net.Debug(base.GetType().Name);
		}

		public event WcfBase.EntityChange OnEntityChange;

		public EntityService Entity
		{
			get
			{
				if (!this._entityService.CanConnection)
				{
					this._entityService.InitializeEntityService();
				}
				return this._entityService;
			}
			set
			{
				this._entityService = value;
				// Without this reset, GetEntity would compare against a string that belonged to
				// the replaced service.
				this._entityConnectionString = null;
				if (this.OnEntityChange != null)
				{
					this.OnEntityChange(this._entityService);
				}
			}
		}

		public EntityService GetEntity(string connectionString, string db)
		{
			ConnectionStringSettings connectionStringSettings = ConfigurationManager.ConnectionStrings[connectionString];
			string text = connectionStringSettings.ConnectionString;
			// The {0} slot in the configured string takes db; with db "Sales", "Database={0}"
			// becomes "Database=Sales".
			text = string.Format(text, db);
			// The service is connected anew when it has no connection, or when this method connected it
			// with another string (another db); a service handed in through Entity is kept as it is.
			if (!this._entityService.CanConnection || (this._entityConnectionString != null && text != this._entityConnectionString))
			{
				this._entityService.InitializeEntityService(text, connectionStringSettings.ProviderName);
				this._entityConnectionString = text;
			}
			return this._entityService;
		}
	}
}
