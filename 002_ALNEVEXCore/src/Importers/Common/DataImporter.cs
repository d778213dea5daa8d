using System.Threading.Tasks;

using ALNEVEX.Core.Database;
using ALNEVEX.Core.Services.Common;

namespace ALNEVEX.Core.Importers.Common
{
    #region DataImporter

    /// <summary>
    /// Base of the importers that read a JSON array of T from one configured address and mirror it
    /// into the database.
    /// </summary>
    public abstract class DataImporter<T>
    {
        protected readonly IBMFDatabase db;
        protected readonly IDataImporterService<T> service;

        #region ctor

        protected DataImporter(IBMFDatabase db, IDataImporterServiceConfiguration config)
        {
            this.db = db;
            this.service = new DataImporterService<T>(config);
        }

        #endregion

        /// <summary>
        /// False when the service returned nothing; the table is then left as it was.
        /// </summary>
        public abstract Task<bool> ImportAsync();
    }

    #endregion
}
