using System;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.Repository;
using Devart.SytaTor;
using System.Collections;

using Devart.SytaTor.DbObjectModels;

namespace Devart.SytaTor.DataGeneration.Oracle
{
    /// <summary>
    /// Oracle specific implementation of <see cref="IDgObjectRepositoryWrapper"/> interface.
    /// </summary>
    public class OracleDgObjectRepositoryWrapper : IDgObjectRepositoryWrapper
    {
        private IObjectRepository repository;

        /// <summary>
        /// Creates new instance of <see cref="OracleDgObjectRepositoryWrapper"/> class with specified object repository.
        /// </summary>
        /// <param name="repository">Object repository</param>
        public OracleDgObjectRepositoryWrapper(IObjectRepository repository)
        {
            this.repository = repository;
        }

        /// <summary>
        /// Get models from object repository.
        /// </summary>
        public List<IDbObjectModel> GetModels(DbObjectType type)
        {
            IList<IDbObjectModel> rootObjects = this.repository.GetRootObjects(DbObjectType.Server);
            List<IDbObjectModel> result = new List<IDbObjectModel>();

            foreach (IDbObjectModel item in rootObjects)
            {
                // schemas
                foreach (IDbObjectModel child in item.Members.GetMembersOfType(DbObjectType.Database))
                {
                    result.AddRange(child.Members.GetMembersOfType(type));
                }
            }

            return result;
        }
    }
}
