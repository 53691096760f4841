/*
 * Registers, through its attributes, a document factory for the DataGenerator feature: files with
 * the "dgen" extension, an open-file filter whose name comes from DataGeneratorSR resources, and
 * an identifier repeated as the COM Guid. The class itself only hands the MySQL provider id to its
 * base factory.
 */
namespace DataGeneratorDocuments
{
    using Devart.SytaTor;
    using Devart.SytaTor.DataGeneration;
    using Devart.SytaTor.DataGeneration.Generators;
    using Devart.SytaTor.MySql;
    using Devart.Shell;
    using Devart.Shell.Controls;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [DocumentFactoryAttribute("09051F3E-172F-4DB8-8488-C014A2F875AE", Feature="DataGenerator"), DocumentFactoryExtensionAttribute(Extension="dgen", Order=233), DocumentFactoryFilterAttribute(Name="DocumentDataGeneratorFileFilter", Resource=typeof(DataGeneratorSR), Order=0x2000, Usage=FilterUsages.Open), Guid("09051F3E-172F-4DB8-8488-C014A2F875AE")]
    internal class DataGeneratorDocumentFactory : Devart.SytaTor.DataGeneration.DocumentFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataGeneratorDocumentFactory() : base(Constants.MySqlProviderId)
        {
        }
    }
}
