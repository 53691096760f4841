/*
 * Registers the data generation document factory for .dgen files under the DataGenerator feature,
 * tied to the MySQL provider through the base constructor.
 */
using System;
using System.Runtime.InteropServices;
using Devart.Common;
using Devart.Data.MySql;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Serialization;
using Devart.SytaTor.Repository;
using Devart.Shell;
using Newtonsoft.Json;
using Devart.SytaTor;
using Devart.SytaTor.MySql;

namespace DataGeneration.Support {
    /// <summary>
    /// The class Guid and the DocumentFactory identifier are the same string.
    /// </summary>
    [Guid("09051F3E-172F-4DB8-8488-C014A2F875AE")]
    [DocumentFactoryFilter(Name = "DocumentDataGeneratorFileFilter", Resource = typeof(DataGeneratorSR), Order = 8192, Usage = FilterUsages.Document)]
    [DocumentFactory("09051F3E-172F-4DB8-8488-C014A2F875AE", Feature = "DataGenerator")]
    [DocumentFactoryExtension(Extension = "dgen", Order = 233)]
    internal class DataGeneratorDocumentFactory: Devart.SytaTor.DataGeneration.DocumentFactory {
        public DataGeneratorDocumentFactory() : base(Devart.SytaTor.Constants.MySqlProviderId) {
        }
    }
}
