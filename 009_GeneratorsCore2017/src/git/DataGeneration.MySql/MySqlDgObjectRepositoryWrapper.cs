/*
 * Collects the member models of a requested type from every root database object in an object
 * repository, for data generation.
 */
using System.Collections.Generic;
using Devart.SytaTor.Repository;
using Devart.SytaTor.DataGeneration;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.MySql {
    public class MySqlDgObjectRepositoryWrapper: IDgObjectRepositoryWrapper {
        private IObjectRepository objectRepository;
        public MySqlDgObjectRepositoryWrapper(IObjectRepository repository) {
            objectRepository = repository;
        }

        /// <summary>
        /// Results from all databases are joined in the order the repository gives them. Duplicates
        /// are kept, and a repository with no databases gives an empty list.
        /// </summary>
        public List<IDbObjectModel> GetModels(DbObjectType type) {
            var databases = objectRepository.GetRootObjects(DbObjectType.Database);
            List<IDbObjectModel> models = new List<IDbObjectModel>();
            foreach (var database in databases) {
                models.AddRange(database.Members.GetMembersOfType(type));
            }
            return models;
        }
    }
}
