/*
 * Registers the Oracle factory for data generator documents. The attributes set its .dgen
 * extension, identity GUID, feature and open-file filter. The constructor passes only the Oracle
 * provider id to the shared base factory.
 */
using System;
using System.Runtime.InteropServices;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.Shell;

namespace yrJN
{
    [DocumentFactoryExtension(Extension = "dgen", Order = 233)]
    [Guid("FB9F0031-5A7E-45B5-B593-4B5F0B03BE36")]
    [DocumentFactory("FB9F0031-5A7E-45B5-B593-4B5F0B03BE36", Feature = "DataGenerator")]
    [DocumentFactoryFilter(Name = "DocumentDataGeneratorFileFilter", Resource = typeof (DataGeneratorSR),
        Order = 8192, Usage = FilterUsages.Open)]
    internal class OracleDgDocumentFactory : Devart.SytaTor.DataGeneration.DocumentFactory
    {
        public OracleDgDocumentFactory()
            : base(Devart.SytaTor.Constants.OracleProviderId)
        {
        }
    }
}
